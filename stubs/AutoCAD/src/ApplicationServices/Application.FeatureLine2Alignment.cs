// Part of the stand-in for Autodesk.AutoCAD.ApplicationServices.Application: a modal dialog over AutoCAD.
using System.Windows.Forms;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public static partial class Application
    {
        public static DialogResult ShowModalDialog(Form formToShow) => formToShow.ShowDialog();
    }
}
