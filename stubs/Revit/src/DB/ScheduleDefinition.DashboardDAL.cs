// Stand-in for Revit's Autodesk.Revit.DB.ScheduleDefinition (members the dashboard DAL calls): the kind of schedule
// the order of its fields, its filters and its sorting/grouping fields, as written in the document file.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class ScheduleDefinition
    {
        public bool HasEmbeddedSchedule { get; set; }
        public bool IncludeLinkedFiles { get; set; }
        public bool IsEmbedded { get; set; }
        public bool IsKeySchedule { get; set; }
        public bool IsItemized { get; set; } = true;
        public bool IsMaterialTakeoff { get; set; }
        public List<ScheduleFilter> Filters { get; set; } = new List<ScheduleFilter>();
        public List<ScheduleSortGroupField> SortGroupFields { get; set; } = new List<ScheduleSortGroupField>();

        public IList<ScheduleFilter> GetFilters() => new List<ScheduleFilter>(Filters);

        public IList<ScheduleSortGroupField> GetSortGroupFields() => new List<ScheduleSortGroupField>(SortGroupFields);

        /// <summary>The ids of the fields in their order (a field's id is its place in the definition).</summary>
        public IList<ScheduleFieldId> GetFieldOrder() => Fields.Select((f, i) => new ScheduleFieldId(i)).ToList();

        public ScheduleField GetField(ScheduleFieldId fieldId)
        {
            ScheduleField field = Fields[fieldId.IntegerValue];
            field.FieldIndex = fieldId.IntegerValue;
            return field;
        }
    }
}
