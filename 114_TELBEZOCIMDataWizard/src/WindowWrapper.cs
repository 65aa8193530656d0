using System;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Forms;

namespace TELBEZO.CIM.DataWizard
{
    /// <summary>
    /// Lets a WPF window or raw handle act as the owner of Windows Forms dialogs.
    /// </summary>
    public class WindowWrapper : System.Windows.Forms.IWin32Window
    {
        private IntPtr _hwnd;
        /// <summary>
        /// WindowWrapper constructor
        /// </summary>
        /// <param name="handle">Native window handle.</param>
        public WindowWrapper(IntPtr handle)
        {
            _hwnd = handle;
        }
        /// <summary>
        /// WindowWrapper constructor
        /// </summary>
        /// <param name="window">WPF window whose handle is wrapped.</param>
        public WindowWrapper(Window window)
        {
            // The handle is read once here; before the window is shown it has no handle yet and
            // this stays zero.
            _hwnd = new WindowInteropHelper(window).Handle;
        }
        /// <summary>
        /// WindowWrapper property
        /// </summary>
        public IntPtr Handle { get { return _hwnd; } }
    }
}
