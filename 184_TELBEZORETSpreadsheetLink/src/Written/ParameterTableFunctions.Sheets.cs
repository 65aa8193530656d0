// ParameterTableFunctions' look-up of a parameter row under the name SpreadsheetFunctions calls it by.
namespace TELBEZO.RET.SpreadsheetLink
{
    partial class ParameterTableFunctions
    {
        internal static UserSettings2DS.ParameterRow GetParameterFromName(int categoryId, bool isTypesOnly, string name, bool isInstanceParameter, UserSettings2DS settings)
            => GetParameterRowByCategoryNameAndIsTypesOnly(categoryId, isTypesOnly, name, isInstanceParameter, settings);
    }
}
