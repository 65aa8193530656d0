/*
 * Window contract for the generator form; as an IWin32Window it can own dialogs, and it carries
 * the active AutoCAD document.
 */
using System;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;

namespace TELBEZO.CIM.SheetGenerator
{
    internal interface ISheetGeneratorForm : IWin32Window
    {
        void EnableControls(Boolean value);
        void Show();

        FormWindowState WindowState { get; set; }

        Boolean IsDisposed { get; }

        Document Document { get; set; }
    }
}
