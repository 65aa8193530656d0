// Common's members that SpreadsheetFunctions' pieces call and no piece holds: the spreadsheet
// form that holds the merged workbook, a schedule's fields by the schedule's id or name, the cached category data by a
// sheet's code (its category id), whether anyone can answer a dialog, and whether an id names a category.
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;

namespace TELBEZO.RET.SpreadsheetLink
{
    partial class Common
    {
        internal static FormSpreadSheet GetRevitSettingsObject() => FormSpreadsheet;

        /// <summary>Whether the id names a schedule of the document (whose fields a column can be taken from).</summary>
        internal static bool ScheduledCategoryContainsField(int scheduleId) => GetViewSchedule(scheduleId) != null;
        internal static List<ScheduleField> GetFields(int scheduleId) => GetScheduleFields(scheduleId);

        /// <summary>The fields of the document's schedule of that name (none when there is no such schedule).</summary>
        internal static List<ScheduleField> GetSchedulableFields(string scheduleName)
        {
            ViewSchedule schedule = new FilteredElementCollector(Document).OfClass(typeof(ViewSchedule)).Cast<ViewSchedule>().FirstOrDefault(s => s.Name == scheduleName);
            return schedule == null ? new List<ScheduleField>() : GetScheduleFields(schedule.Id.IntegerValue);
        }

        // A sheet's data is the category data cached under its category id (CategoryFunctions.GetProjectData); a sheet
        // whose category has no cached data is read from the model (the "legacy" path).
        internal static bool IsDashboardDataTableNamed(int categoryId)
            => !DoesCachedDashboardDSObjectExist(categoryId, false) && !DoesCachedDashboardDSObjectExist(categoryId, true);
        internal static DashboardDS GetProjectDataSetByCode(int categoryId, bool isTypes) => GetCachedDashboardDSObject(categoryId, isTypes);

        /// <summary>No one can answer a dialog when the process runs without a user session.</summary>
        internal static bool IsUserHeadless() => !System.Environment.UserInteractive;

        /// <summary>Whether the id names a category of the document (and not a schedule, whose values keep their units).</summary>
        internal static bool IsNumericCategory(int id) => id < 0 && System.Enum.IsDefined(typeof(BuiltInCategory), id);
    }
}
