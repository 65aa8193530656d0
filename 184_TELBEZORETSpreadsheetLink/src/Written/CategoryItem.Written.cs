// CategoryItem's members under the names the pieces call them by: its element id (category or schedule), whether it
// lists types only, is a schedule, a multi-category schedule, and its key schedule's definition.
using TELBEZO.Revit.DashboardData;

namespace TELBEZO.RET.SpreadsheetLink
{
    partial class CategoryItem
    {
        internal int getElementIDIntegerValue() => Id;
        internal int GetCategoryId() => Id;
        internal int CategoryID() => Id;
        internal bool IsTypesOnly() => IsTypes;
        internal int GetElementIDWithUniqueToken() => Id;
        internal bool GetIsTypesOnlyWithUniqueToken() => IsTypes;
        internal bool IsViewTypesCategory => IsTypes;
        internal bool IsTypeCategory() => IsTypes;
        internal bool IsMultiCategorySchedule() => IsMultiCategory;
        internal DashboardDS.ProjectScheduleDefinitionRow KeySchedule() => ScheduleDefinition;
        internal DashboardDS.ProjectScheduleDefinitionRow GetScheduleDefinitionRow() => ScheduleDefinition;
    }
}
