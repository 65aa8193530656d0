// Stand-in for Autodesk.AutoCAD.ApplicationServices.Application: showing a WPF window modally (LabelGenie).
namespace Autodesk.AutoCAD.ApplicationServices
{
    public static partial class Application
    {
        public static bool? ShowModalWindow(System.Windows.Window window) => window.ShowDialog();
    }
}
