// Stand-in for Revit's Autodesk.Revit.DB.ScheduleDefinition (members ScheduleXL calls): clearing its fields, filters and
// sorting, and setting its filters.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public partial class ScheduleDefinition
    {
        public void ClearFields() => Fields.Clear();
        public void ClearFilters() => Filters.Clear();
        public void ClearSortGroupFields() => SortGroupFields.Clear();
        public void SetFilters(IList<ScheduleFilter> filters) => Filters = new List<ScheduleFilter>(filters);
    }
}
