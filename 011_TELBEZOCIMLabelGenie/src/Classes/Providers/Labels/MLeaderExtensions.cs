/*
 * Reads and writes a multileader's scale by calling native member functions of the
 * drawing-database library through platform invoke, passing the wrapper's UnmanagedObject pointer
 * as the native object. Each public extension method checks IntPtr.Size to pick between two nested
 * import classes, one bound to 32-bit entry point names and one to 64-bit names, because the
 * exported symbol names differ between the two process widths. The MLeader must wrap a live native
 * object while these calls run.
 */
using System;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Labels
{
    using System;

    public static class MLeaderExtensions
    {
        /// <summary>
        /// Returns the value reported by the native scale getter of the object behind mldr, with no
        /// caching or conversion.
        /// </summary>
        public static double GetScale(this MLeader mldr)
        {
            // A 4-byte IntPtr means a 32-bit process, so the 32-bit entry point is used; any
            // larger size falls to the 64-bit one.
            return IntPtr.Size <= 4 ? (AcDbMLeader.AcdbMLeaderGetScale(mldr.UnmanagedObject)) : (AcDbMLeader64.AcdbMLeaderGetScale(mldr.UnmanagedObject));
        }

        /// <summary>
        /// Passes scale straight to the native setter; the ErrorStatus it returns is not examined
        /// here.
        /// </summary>
        public static void SetScale(this MLeader mldr, double scale)
        {
            // The test here is the reverse of the one in GetScale, but it splits the two process
            // widths the same way.
            if (IntPtr.Size > 4)
                AcDbMLeader64.AcdbMLeaderSetScale(mldr.UnmanagedObject, scale);
            else
                AcDbMLeader.AcdbMLeaderSetScale(mldr.UnmanagedObject, scale);
        }

        /// <summary>
        /// Imports for a 32-bit process, where ThisCall sends p0 as the native object pointer.
        /// </summary>
        static class AcDbMLeader
        {
            [System.Security.SuppressUnmanagedCodeSecurity]
            [System.Runtime.InteropServices.DllImport("acdb23.dll",
                                                      CallingConvention = System.Runtime.InteropServices
                                                                                .CallingConvention.ThisCall, CharSet =
                                                                              System.Runtime.InteropServices.CharSet
                                                                                     .Unicode,
                                                      EntryPoint = "?scale@AcDbMLeader@@QBENXZ")]
            public static extern double AcdbMLeaderGetScale(System.IntPtr p0);

            /// <summary>
            /// p0 is the native object and p1 the new scale; the result is the native status code.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("acdb23.dll",
                                                      CallingConvention = System.Runtime.InteropServices
                                                                                .CallingConvention.ThisCall, CharSet =
                                                                              System.Runtime.InteropServices.CharSet
                                                                                     .Unicode,
                                                      EntryPoint =
                                                              "?setScale@AcDbMLeader@@QAE?AW4ErrorStatus@Acad@@N@Z")]
            public static extern Autodesk.AutoCAD.Runtime.ErrorStatus AcdbMLeaderSetScale(System.IntPtr p0, double p1);
        }

        /// <summary>
        /// Imports with the same shape as the class above, bound to the names exported in a 64-bit
        /// process.
        /// </summary>
        static class AcDbMLeader64
        {
            [System.Security.SuppressUnmanagedCodeSecurity]
            [System.Runtime.InteropServices.DllImport("acdb23.dll",
                                                      CallingConvention = System.Runtime.InteropServices
                                                                                .CallingConvention.ThisCall, CharSet =
                                                                              System.Runtime.InteropServices.CharSet
                                                                                     .Unicode,
                                                      EntryPoint = "?scale@AcDbMLeader@@QEBANXZ")]
            public static extern double AcdbMLeaderGetScale(System.IntPtr p0);

            /// <summary>
            /// Same parameters as the 32-bit setter; only the entry point name differs.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("acdb23.dll",
                                                      CallingConvention = System.Runtime.InteropServices
                                                                                .CallingConvention.ThisCall, CharSet =
                                                                              System.Runtime.InteropServices.CharSet
                                                                                     .Unicode,
                                                      EntryPoint =
                                                              "?setScale@AcDbMLeader@@QEAA?AW4ErrorStatus@Acad@@N@Z")]
            public static extern Autodesk.AutoCAD.Runtime.ErrorStatus AcdbMLeaderSetScale(System.IntPtr p0, double p1);
        }
    }
}
