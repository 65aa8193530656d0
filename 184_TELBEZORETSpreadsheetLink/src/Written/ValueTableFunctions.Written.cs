// The captured parameter values' cell text and system-unit value under the names the export and the filters give them.
using TELBEZO.Revit.DashboardData;

namespace TELBEZO.RET.SpreadsheetLink
{
    partial class FamilyParameterValueTableFunctions
    {
        internal static string GetFormattedValue(DashboardDS.ProjectFamilyParameterValueRow value, UserSettings2DS.CategoryRow categoryRow) => getConvertedCellStringValue(value, categoryRow);
        internal static decimal? GetValueInSystemUnits(DashboardDS.ProjectFamilyParameterValueRow value) => getConvertedDecimalNullable(value);
    }

    partial class FamilyTypeParameterValueTableFunctions
    {
        internal static string GetFormattedValue(DashboardDS.ProjectFamilyTypeParameterValueRow value, UserSettings2DS.CategoryRow categoryRow) => getConvertedCellStringValue(value, categoryRow);
        internal static decimal? GetValueInSystemUnits(DashboardDS.ProjectFamilyTypeParameterValueRow value) => getConvertedDecimalNullable(value);
    }

    partial class FamilyInstanceParameterValueTableFunctions
    {
        internal static decimal? GetValueInSystemUnits(DashboardDS.ProjectFamilyInstanceParameterValueRow value) => getConvertedDecimalNullable(value);
    }

    partial class ParameterItemFunctions
    {
        // The parameter item of a parameters list's row under the names the pieces give it.
        internal static ParameterItem GetParameterItemFromListViewItem(System.Windows.Forms.ListViewItem item) => GetParameterItem(item);
        internal static ParameterItem ProjectParameterItemfromListViewItem(System.Windows.Forms.ListViewItem item) => GetParameterItem(item);
        internal static ParameterItem FromListViewItem(System.Windows.Forms.ListViewItem item) => GetParameterItem(item);
    }
}
