using System;
using System.Windows;
using System.Windows.Interop;

namespace TELBEZO.RET.ProjectActivityLogger
{
    /// <summary>A WPF window as the owner of a Windows Forms dialog (written from Common.ShowException's call).</summary>
    internal class WindowWrapper : System.Windows.Forms.IWin32Window
    {
        public WindowWrapper(Window window) { Handle = new WindowInteropHelper(window).Handle; }

        public IntPtr Handle { get; }
    }
}
