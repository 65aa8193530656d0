// Part of the stand-in for Autodesk.AutoCAD.ApplicationServices.Application: AutoCAD's main window.
namespace Autodesk.AutoCAD.ApplicationServices
{
    public static partial class Application
    {
        public static Windows.Window MainWindow => Core.Application.MainWindow;
    }
}
