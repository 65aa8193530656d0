/*
 * Exposes the current process's main window handle, read once at construction, as an IWin32Window
 * so Windows Forms dialogs can use it as their owner.
 */
using Autodesk.AutoCAD.ApplicationServices;
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace TELBEZO.CIM.SheetGenerator
{
    internal class ACADWindowHandle : IWin32Window
    {
        private readonly IntPtr myHandle;

        internal ACADWindowHandle()
        {
            myHandle = Process.GetCurrentProcess().MainWindowHandle;
        }

        public IntPtr Handle => myHandle;
    }
}
