/*
 * Ties a window to an AutoCAD Document and lets callers toggle its controls and window state; as
 * an IWin32Window it can own dialogs.
 */
using Autodesk.AutoCAD.ApplicationServices;
using System.Windows.Forms;

namespace TELBEZO.CIM.SheetGenerator
{
    internal interface ISheetGeneratorForm : IWin32Window
    {
        Document Document { get; set; }

        bool IsDisposed { get; }

        void EnableControls(bool bEnable);

        void Show();

        FormWindowState WindowState { get; set; }
    }
}
