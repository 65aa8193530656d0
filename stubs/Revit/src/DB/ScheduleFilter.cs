// Stand-in for Revit's Autodesk.Revit.DB.ScheduleFilter: a filter of a schedule: the field it tests, the test and the
// value, as written in the document file.
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public partial class ScheduleFilter
    {
        /// <summary>The place of the tested field in the schedule's fields.</summary>
        public int FieldIndex { get; set; }

        public ScheduleFilterType FilterType { get; set; } = ScheduleFilterType.Equal;

        public string Value { get; set; } = string.Empty;

        [JsonIgnore]
        public ScheduleFieldId FieldId => new ScheduleFieldId(FieldIndex);

        public string GetStringValue() => Value;
    }
}
