// Stand-in for Revit's Autodesk.Revit.DB.NavisworksExportOptions: the options of a Navisworks (NWC) export.
namespace Autodesk.Revit.DB
{
    public class NavisworksExportOptions
    {
        public ElementId ViewId { get; set; } = ElementId.InvalidElementId;
        public NavisworksParameters Parameters { get; set; } = NavisworksParameters.All;
        public NavisworksCoordinates Coordinates { get; set; }
    }
}
