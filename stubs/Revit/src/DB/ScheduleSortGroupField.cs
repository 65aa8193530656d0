// Stand-in for Revit's Autodesk.Revit.DB.ScheduleSortGroupField: a field a schedule is sorted or grouped by, as written in
// the document file.
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public class ScheduleSortGroupField
    {
        /// <summary>The place of the field in the schedule's fields.</summary>
        public int FieldIndex { get; set; }

        public ScheduleSortOrder SortOrder { get; set; } = ScheduleSortOrder.Ascending;

        public bool ShowHeader { get; set; }

        public bool ShowFooter { get; set; }

        public bool ShowBlankLine { get; set; }

        [JsonIgnore]
        public ScheduleFieldId FieldId => new ScheduleFieldId(FieldIndex);
    }
}
