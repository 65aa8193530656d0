/*
 * Wraps the current process's main window handle as an IWin32Window, so WinForms calls that take
 * an owner window can use it. The handle is read once, in the constructor.
 */
using System;
using System.Runtime.CompilerServices;
using System.Diagnostics;
using System.Windows.Forms;


namespace TELBEZO.CIM.SheetGenerator
{
    internal class ACADWindowHandle : IWin32Window
    {
        private readonly IntPtr handle;

        public IntPtr Handle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return handle;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ACADWindowHandle()
        {
            // MainWindowHandle is IntPtr.Zero when the process has no main window, and the stored
            // value is never refreshed.
            handle = Process.GetCurrentProcess().MainWindowHandle;
        }
    }
}
