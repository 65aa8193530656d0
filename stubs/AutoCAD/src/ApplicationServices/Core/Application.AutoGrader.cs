// Part of the stand-in for Autodesk.AutoCAD.ApplicationServices.Core.Application (members AutoGrader calls): a WPF
// window shown modally over the host.
using System;

namespace Autodesk.AutoCAD.ApplicationServices.Core
{
    public static partial class Application
    {
        public static bool? ShowModalWindow(System.Windows.Window formToShow) => formToShow.ShowDialog();

        public static bool? ShowModalWindow(IntPtr owner, System.Windows.Window formToShow, bool persistSizeAndPosition) => formToShow.ShowDialog();
    }
}
