// FamilyInstanceParameterValueTableFunctions' cell text of a value under the name SpreadsheetFunctions calls it by.
using TELBEZO.Revit.DashboardData;

namespace TELBEZO.RET.SpreadsheetLink
{
    partial class FamilyInstanceParameterValueTableFunctions
    {
        internal static string GetParameterValueAsString(DashboardDS.ProjectFamilyInstanceParameterValueRow value, UserSettings2DS.CategoryRow category)
            => getConvertedCellStringValue(value, category);
    }
}
