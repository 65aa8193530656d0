/*
 * Exposes Revit's main window handle as an IWin32Window, so WinForms dialogs can be shown with
 * Revit as their owner.
 */
using System;

namespace TELBEZO.RET.PlotterAndExporter
{
    internal partial class RevitWindowHandle : System.Windows.Forms.IWin32Window
    {
        private readonly IntPtr handleWindow;

        internal RevitWindowHandle(Autodesk.Revit.UI.UIApplication applicationArg)
        {
            if (applicationArg == null)
            {
                throw new System.ArgumentNullException("applicationArg");
            }

            // The handle is read once here and never refreshed afterwards.
            this.handleWindow = applicationArg.MainWindowHandle;
        }

        public IntPtr Handle
        {
            get
            {
                return this.handleWindow;
            }
        }
    }
}
