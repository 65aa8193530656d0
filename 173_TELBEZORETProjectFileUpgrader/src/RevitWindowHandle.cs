/*
 * Wraps the Revit main window handle as a WinForms IWin32Window, so Revit can be passed as the
 * owner of Windows Forms dialogs.
 */
using System;
using Autodesk.Revit.UI;
using System.Windows.Forms;

namespace TELBEZO.RET.ProjectFileUpgrader
{
    class RevitWindowHandle : IWin32Window
    {
        readonly IntPtr _handle;
        internal RevitWindowHandle(UIApplication uiApplication)
        {
            if (uiApplication == null)
            {
                throw new ArgumentNullException(ProtectedStrings.Get(8482));
            }
            // The handle is captured once, here.
            _handle = uiApplication.MainWindowHandle;
        }

        public IntPtr Handle
        {
            get
            {
                return _handle;
            }
        }
    }
}
