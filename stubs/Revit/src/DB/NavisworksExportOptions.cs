// Stand-in for Revit's Autodesk.Revit.DB.NavisworksExportOptions: the options of a Navisworks (NWC) export.
namespace Autodesk.Revit.DB
{
    public class NavisworksExportOptions
    {
        public ElementId ViewId { get; set; } = ElementId.InvalidElementId;
        public NavisworksParameters Parameters { get; set; } = NavisworksParameters.All;
        public NavisworksCoordinates Coordinates { get; set; }
        public NavisworksExportScope ExportScope { get; set; }
        public bool ExportLinks { get; set; }
        public bool ExportParts { get; set; }
        public bool ExportElementIds { get; set; } = true;
        public bool ExportUrls { get; set; } = true;
        public bool ExportRoomAsAttribute { get; set; } = true;
        public bool ExportRoomGeometry { get; set; } = true;
        public bool ConvertElementProperties { get; set; }
        public bool DivideFileIntoLevels { get; set; } = true;
        public bool FindMissingMaterials { get; set; } = true;
    }
}
