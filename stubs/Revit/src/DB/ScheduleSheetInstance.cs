// Stand-in for Revit's Autodesk.Revit.DB.ScheduleSheetInstance: a schedule placed on a sheet; its owner view is the sheet, its
// point the schedule's top left corner there, and its box the schedule's outline from that corner.
namespace Autodesk.Revit.DB
{
    public class ScheduleSheetInstance : Element
    {
        private XYZ point = XYZ.Zero;

        public ElementId ScheduleId { get; set; } = ElementId.InvalidElementId;

        public bool IsTitleblockRevisionSchedule { get; set; }

        public XYZ Point
        {
            get => point;
            set
            {
                Document?.CheckModifiable();
                point = value;
                if (Document?.GetElement(ScheduleId) is ViewSchedule schedule)
                {
                    BoundingBoxUV outline = schedule.Outline;
                    BoundingBox = new BoundingBoxXYZ { Min = new XYZ(value.X, value.Y - (outline.Max.V - outline.Min.V), 0), Max = new XYZ(value.X + outline.Max.U - outline.Min.U, value.Y, 0) };
                    Document.MarkModified(Id);
                }
            }
        }

        public static ScheduleSheetInstance Create(Document document, ElementId viewSheetId, ElementId scheduleId, XYZ origin)
        {
            ViewSchedule schedule = document.GetElement(scheduleId) as ViewSchedule;
            if (!(document.GetElement(viewSheetId) is ViewSheet) || schedule == null) throw new Exceptions.ArgumentException("The sheet or the schedule is not valid.");
            ScheduleSheetInstance instance = document.Add(new ScheduleSheetInstance { Name = schedule.Name, OwnerViewId = viewSheetId, ScheduleId = scheduleId, IsTitleblockRevisionSchedule = schedule.IsTitleblockRevisionSchedule });
            instance.Point = origin;
            return instance;
        }
    }
}
