// Stand-in for Revit's Autodesk.Revit.DB.ScheduleFieldId: the id of a field of a schedule.
namespace Autodesk.Revit.DB
{
    public class ScheduleFieldId
    {
        public ScheduleFieldId(int id) { IntegerValue = id; }

        public int IntegerValue { get; }
    }
}
