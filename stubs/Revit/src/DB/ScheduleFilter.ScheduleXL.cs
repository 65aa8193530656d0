// Stand-in for Revit's Autodesk.Revit.DB.ScheduleFilter (members ScheduleXL calls): a filter made from a field, a test and
// a value.
namespace Autodesk.Revit.DB
{
    public partial class ScheduleFilter
    {
        public ScheduleFilter() { }

        public ScheduleFilter(ScheduleFieldId fieldId, ScheduleFilterType filterType, string value)
        {
            FieldIndex = fieldId.IntegerValue;
            FilterType = filterType;
            Value = value;
        }
    }
}
