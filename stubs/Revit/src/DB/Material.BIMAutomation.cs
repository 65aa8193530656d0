// Stand-in for Revit's Autodesk.Revit.DB.Material (members the material copier calls): its class and category, how it
// looks (smoothness, shininess, the colours and fill patterns of its cut and surface) and its appearance, structural
// and thermal assets, as written in the document file.
namespace Autodesk.Revit.DB
{
    public partial class Material
    {
        public string MaterialCategory { get; set; } = string.Empty;

        public string MaterialClass { get; set; } = string.Empty;

        public int Smoothness { get; set; } = 50;

        public int Shininess { get; set; } = 64;

        public Color CutBackgroundPatternColor { get; set; } = new Color(0, 0, 0);

        public Color CutForegroundPatternColor { get; set; } = new Color(0, 0, 0);

        public Color SurfaceBackgroundPatternColor { get; set; } = new Color(0, 0, 0);

        public Color SurfaceForegroundPatternColor { get; set; } = new Color(0, 0, 0);

        public ElementId CutBackgroundPatternId { get; set; } = ElementId.InvalidElementId;

        public ElementId CutForegroundPatternId { get; set; } = ElementId.InvalidElementId;

        public ElementId SurfaceBackgroundPatternId { get; set; } = ElementId.InvalidElementId;

        public ElementId SurfaceForegroundPatternId { get; set; } = ElementId.InvalidElementId;

        public ElementId AppearanceAssetId { get; set; } = ElementId.InvalidElementId;

        public ElementId StructuralAssetId { get; set; } = ElementId.InvalidElementId;

        public ElementId ThermalAssetId { get; set; } = ElementId.InvalidElementId;
    }
}
