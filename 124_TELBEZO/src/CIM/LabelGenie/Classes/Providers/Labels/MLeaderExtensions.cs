/*
 * Reads and writes the scale of an AutoCAD MLeader by calling the native object's methods directly
 * through P/Invoke. Each extension method passes the managed wrapper's unmanaged pointer as the
 * native object itself. At run time, each method checks the process pointer size and sends the
 * call to one of two nested binding classes. Both classes import the same acdb22.dll functions,
 * using the entry-point names for 32-bit and 64-bit builds. No state is kept between calls.
 */
using System;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Labels
{
    public static class MLeaderExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double GetScale(this MLeader mldr)
        {
            // IntPtr.Size is 4 in a 32-bit process and 8 in a 64-bit one, so this picks the
            // binding whose entry-point name exists in the loaded library.
            if (IntPtr.Size <= 4)
            {
                // UnmanagedObject is the native object's address, passed as the hidden this
                // pointer that the ThisCall convention expects.
                return MLeaderExtensions.AcDbMLeader.NativeGetScale(
                    mldr.UnmanagedObject);
            }
            return MLeaderExtensions.AcDbMLeader64.NativeGetScale(
                mldr.UnmanagedObject);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetScale(this MLeader mldr, double scale)
        {
            // Same pointer-size test as GetScale, so reads and writes always go through the same
            // binding set.
            if (IntPtr.Size <= 4)
            {
                MLeaderExtensions.AcDbMLeader.NativeSetScale(
                    mldr.UnmanagedObject,
                    scale);
            }
            else
            {
                MLeaderExtensions.AcDbMLeader64.NativeSetScale(
                    mldr.UnmanagedObject,
                    scale);
            }
        }

        /// <summary>
        /// Bindings used in 32-bit processes.
        /// </summary>
        private static class AcDbMLeader
        {
            [DllImport("acdb22.dll",
                CharSet = CharSet.Unicode,
                CallingConvention = CallingConvention.ThisCall,
                EntryPoint = "?scale@AcDbMLeader@@QBENXZ")]
            [SuppressUnmanagedCodeSecurity]
            public static extern double NativeGetScale(
                IntPtr p0);

            [DllImport("acdb22.dll",
                CharSet = CharSet.Unicode,
                CallingConvention = CallingConvention.ThisCall,
                EntryPoint = "?setScale@AcDbMLeader@@QAE?AW4ErrorStatus@Acad@@N@Z")]
            public static extern ErrorStatus NativeSetScale(
                IntPtr p0,
                double p1);
        }

        /// <summary>
        /// Bindings used in 64-bit processes; they differ from the 32-bit set only in the
        /// EntryPoint strings.
        /// </summary>
        private static class AcDbMLeader64
        {
            [DllImport("acdb22.dll",
                CharSet = CharSet.Unicode,
                CallingConvention = CallingConvention.ThisCall,
                EntryPoint = "?scale@AcDbMLeader@@QEBANXZ")]
            [SuppressUnmanagedCodeSecurity]
            public static extern double NativeGetScale(
                IntPtr p0);

            [DllImport("acdb22.dll",
                CharSet = CharSet.Unicode,
                CallingConvention = CallingConvention.ThisCall,
                EntryPoint = "?setScale@AcDbMLeader@@QEAA?AW4ErrorStatus@Acad@@N@Z")]
            public static extern ErrorStatus NativeSetScale(
                IntPtr p0,
                double p1);
        }
    }
}
