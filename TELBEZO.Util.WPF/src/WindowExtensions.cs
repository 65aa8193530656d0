using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;

namespace TELBEZO.Util.WPF
{
    public static class WindowExtensions
    {
        private const int GWL_EXSTYLE = -20;
        private const int WS_EX_TOOLWINDOW = 0x00000080;

        [DllImport("user32.dll")]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll")]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        /// <summary>
        /// Makes the window a tool window, which Alt+Tab does not list. Before the window has a handle
        /// the change waits for it.
        /// </summary>
        public static void HideFromAltTab(this Window window)
        {
            IntPtr handle = new WindowInteropHelper(window).Handle;
            if (handle == IntPtr.Zero)
            {
                window.SourceInitialized += (s, e) => HideFromAltTab(window);
                return;
            }
            SetWindowLong(handle, GWL_EXSTYLE, GetWindowLong(handle, GWL_EXSTYLE) | WS_EX_TOOLWINDOW);
        }
    }
}
