// Stand-in for Revit's Autodesk.Revit.DB.IFCExportOptions: the options of an IFC export.
namespace Autodesk.Revit.DB
{
    public class IFCExportOptions
    {
        public IFCVersion FileVersion { get; set; } = IFCVersion.Default;
        public ElementId FilterViewId { get; set; } = ElementId.InvalidElementId;
        public string FamilyMappingFile { get; set; } = string.Empty;
        public bool ExportBaseQuantities { get; set; }
        public bool WallAndColumnSplitting { get; set; }
        public int SpaceBoundaryLevel { get; set; }
    }
}
