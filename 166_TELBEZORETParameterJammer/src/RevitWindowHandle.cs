/*
 * Exposes Revit's main window handle as an IWin32Window, so it can be passed where WinForms
 * expects an owner window. The constructor reads the handle once and rejects a null application.
 */
namespace TELBEZO.RET.ParameterJammer
{
    using System;
    using Autodesk.Revit.UI;
    using System.Windows.Forms;

    internal class RevitWindowHandle : IWin32Window
    {
        readonly IntPtr mRevitWindowHandle;

        internal RevitWindowHandle(UIApplication pUiApplication)
        {
            if (pUiApplication == null)
            {
                throw new ArgumentNullException("pUiApplication");
            }

            mRevitWindowHandle = pUiApplication.MainWindowHandle;
        }

        public IntPtr Handle
        {
            get { return mRevitWindowHandle; }
        }
    }
}
