// Stand-in for Revit's Autodesk.Revit.DB.Material (members the dashboard DAL calls): its class and pattern colours, as written in the document file.
namespace Autodesk.Revit.DB
{
    public partial class Material
    {
        public string MaterialClass { get; set; } = string.Empty;
        public Color CutForegroundPatternColor { get; set; }
        public Color SurfaceForegroundPatternColor { get; set; }
    }
}
