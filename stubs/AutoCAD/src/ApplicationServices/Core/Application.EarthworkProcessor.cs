// Part of the stand-in for Autodesk.AutoCAD.ApplicationServices.Core.Application: AutoCAD's main window.
namespace Autodesk.AutoCAD.ApplicationServices.Core
{
    public static partial class Application
    {
        public static Windows.Window MainWindow { get; } = new Windows.Window();
    }
}
