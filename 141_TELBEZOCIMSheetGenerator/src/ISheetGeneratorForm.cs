/*
 * A form contract that extends IWin32Window so the form can own dialogs, and adds showing,
 * enabling controls, window state, a disposal check and the bound AutoCAD document.
 */
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;

namespace TELBEZO.CIM.SheetGenerator
{
    internal interface ISheetGeneratorForm : IWin32Window
    {
        void EnableControls(bool enabled);

        void Show();

        FormWindowState WindowState { get; set; }

        bool IsDisposed { get; }

        Autodesk.AutoCAD.ApplicationServices.Document Document { get; set; }
    }
}
