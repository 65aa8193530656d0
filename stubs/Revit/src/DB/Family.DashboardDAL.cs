// Stand-in for Revit's Autodesk.Revit.DB.Family (members the dashboard DAL calls): curtain panel, mass and structural
// properties of a family, as written in the document file.
namespace Autodesk.Revit.DB
{
    public partial class Family
    {
        public double CurtainPanelHorizontalSpacing { get; set; }
        public double CurtainPanelVerticalSpacing { get; set; }
        public TilePatternsBuiltIn CurtainPanelTilePattern { get; set; }
        public bool IsConceptualMassFamily { get; set; }
        public bool IsCurtainPanelFamily { get; set; }
        public bool ShowSpatialElementCalculationPoint { get; set; }
        public Structure.StructuralMaterialType StructuralMaterialType { get; set; } = Structure.StructuralMaterialType.Undefined;
    }
}
