// The category's filter row and level filters under the names the pieces call them by: the level filters are replaced
// by the checked levels (UpdateLevelFilterRowsForCategoryRow) or all removed (DeleteAllLevelFilterRowsForCategoryRow).
using System.Collections.Generic;

namespace TELBEZO.RET.SpreadsheetLink
{
    internal partial class FilterTableFunctions
    {
        internal static UserSettings2DS.FilterRow getFilterRow(UserSettings2DS.CategoryRow categoryRow) => GetFilterRowForCategoryRow(categoryRow);
    }

    internal partial class LevelFilterTableFunctions
    {
        internal static void UpdateFilterLevel(UserSettings2DS.CategoryRow categoryRow, List<string> levels) => UpdateLevelFilterRowsForCategoryRow(categoryRow, levels);
        internal static void UpdateFilterLevel(UserSettings2DS.CategoryRow categoryRow) => DeleteAllLevelFilterRowsForCategoryRow(categoryRow);
        internal static void SetLevelFilters(UserSettings2DS.CategoryRow categoryRow, List<string> levels) => UpdateLevelFilterRowsForCategoryRow(categoryRow, levels);
        internal static void ClearLevelFilters(UserSettings2DS.CategoryRow categoryRow) => DeleteAllLevelFilterRowsForCategoryRow(categoryRow);
    }
}
