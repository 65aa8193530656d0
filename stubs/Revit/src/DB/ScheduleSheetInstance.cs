// Stand-in for Revit's Autodesk.Revit.DB.ScheduleSheetInstance: a schedule placed on a sheet (the sheet is its owner
// view), as written in the document file.
namespace Autodesk.Revit.DB
{
    public class ScheduleSheetInstance : Element
    {
        public ElementId ScheduleId { get; set; } = ElementId.InvalidElementId;

        public bool IsTitleblockRevisionSchedule { get; set; }
    }
}
