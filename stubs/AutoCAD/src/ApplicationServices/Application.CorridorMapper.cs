// Part of the stand-in for Autodesk.AutoCAD.ApplicationServices.Application: shows an add-in's window
// without blocking the command, as AutoCAD does for a modeless dialog.
using System.Windows.Forms;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public static partial class Application
    {
        public static void ShowModelessDialog(Form formToShow) => formToShow.Show();
    }
}
