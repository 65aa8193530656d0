// Stand-in for Revit's Autodesk.Revit.DB.FilledRegionType (members ScheduleXL calls): its foreground pattern and colour.
namespace Autodesk.Revit.DB
{
    public partial class FilledRegionType
    {
        public ElementId ForegroundPatternId { get; set; } = ElementId.InvalidElementId;
        public Color ForegroundPatternColor { get; set; } = new Color(0, 0, 0);
    }
}
