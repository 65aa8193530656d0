/*
 * Wraps the Revit main window handle as an IWin32Window, so Windows Forms dialogs can take the
 * Revit window as their owner.
 */
using System;
using System.Windows.Forms;
using Autodesk.Revit.UI;

namespace TELBEZO.RET.RevisionManager
{
    class RevitWindowHandle : IWin32Window
    {
        readonly IntPtr _windowHandle;

        internal RevitWindowHandle(UIApplication uiApplication)
        {
            // A null application is rejected when the object is built, so the handle is always
            // read from a real application.
            if(uiApplication == null)
            {
                throw new ArgumentNullException("uiApplication");
            }
            _windowHandle = uiApplication.MainWindowHandle;
        }

        public IntPtr Handle
        {
            get { return _windowHandle; }
        }
    }
}
