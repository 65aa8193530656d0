// Stand-in for Autodesk.AutoCAD.Interop.AcadApplication (the AutoCAD COM application object).
namespace Autodesk.AutoCAD.Interop
{
    public partial class AcadApplication
    {
        public string Version => Autodesk.AutoCAD.ApplicationServices.Core.Application.Version.ToString(2);
        public string Name => "AutoCAD";
    }
}
