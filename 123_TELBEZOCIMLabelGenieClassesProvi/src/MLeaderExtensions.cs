using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Labels
{
    /// <summary>
    /// A class that contains methods to get/set the scale of an MLeader.
    /// </summary>
    public static class MLeaderExtensions
    {
        /// <summary>
        /// A helper method to get the scale of an MLeader.
        /// </summary>
        /// <param name="mldr">An mleader object.</param>
        /// <returns>The scale of the mleader.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double GetScale(this MLeader mldr)
        {
            // IntPtr.Size is 8 in a 64-bit process and 4 in a 32-bit one, so this picks the import
            // whose mangled entry point exists in the loaded acdb21.dll.
            return IntPtr.Size > 4 ?
              AcDbMLeader64.acdbMLeaderScale((mldr.UnmanagedObject)) :
              AcDbMLeader.acdbMLeaderScale((mldr.UnmanagedObject));
        }

        /// <summary>
        /// A helper method to change the scale of an MLeader.
        /// </summary>
        /// <param name="mldr">An mleader object.</param>
        /// <param name="scale">The scale (double) to apply.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetScale(this MLeader mldr, double scale)
        {
            // The ErrorStatus returned by setScale is discarded here, so a rejected scale goes
            // unreported to the caller.
            if (IntPtr.Size > 4)
                AcDbMLeader64.acdbMLeaderSetScale((mldr.UnmanagedObject), scale);
            else
                AcDbMLeader.acdbMLeaderSetScale((mldr.UnmanagedObject), scale);
        }

        /// <summary>
        /// Windows 32-bit interop library.
        /// </summary>
        private static class AcDbMLeader
        {
            /// <summary>
            /// The object pointer travels as the implicit this argument, so UnmanagedObject must be
            /// a live native AcDbMLeader.
            /// </summary>
            [DllImport("acdb21.dll", EntryPoint = "?scale@AcDbMLeader@@QBENXZ", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.ThisCall)]
            [SuppressUnmanagedCodeSecurity]
            public static extern double acdbMLeaderScale(IntPtr p0);

            [DllImport("acdb21.dll", EntryPoint = "?setScale@AcDbMLeader@@QAE?AW4ErrorStatus@Acad@@N@Z", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.ThisCall)]
            public static extern ErrorStatus acdbMLeaderSetScale(IntPtr p0, double p1);
        }

        /// <summary>
        /// Windows 64-bit interop library.
        /// </summary>
        private static class AcDbMLeader64
        {
            /// <summary>
            /// The x64 entry names use the 64-bit C++ mangling (QEBA / QEAA in place of QBE / QAE),
            /// so these bindings only resolve in a 64-bit process; on x64 the ThisCall convention
            /// is ignored and the object pointer is passed as the first argument.
            /// </summary>
            [DllImport("acdb21.dll", EntryPoint = "?scale@AcDbMLeader@@QEBANXZ", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.ThisCall)]
            [SuppressUnmanagedCodeSecurity]
            public static extern double acdbMLeaderScale(IntPtr p0);

            [DllImport("acdb21.dll", EntryPoint = "?setScale@AcDbMLeader@@QEAA?AW4ErrorStatus@Acad@@N@Z", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.ThisCall)]
            public static extern ErrorStatus acdbMLeaderSetScale(IntPtr p0, double p1);
        }
    }
}
