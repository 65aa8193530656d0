/*
 * Exposes the current process's main window handle as an IWin32Window, the form Windows Forms
 * accepts for an owner window.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace TELBEZO.RET.OccupantFlowAnalyzer
{
    internal class RevitWindowHandle : IWin32Window
    {
        private readonly IntPtr windowHandle;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal RevitWindowHandle()
        {
            // The handle is read only once, here, so Handle keeps returning it even if the main
            // window changes. It is IntPtr.Zero when the process has no main window.
            windowHandle = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle;
        }

        public IntPtr Handle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return windowHandle;
            }
        }
    }
}
