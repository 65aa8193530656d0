// ParameterFunctions' members under the other names the pieces call them by: whether a parameter name is one the
// add-in handles natively for a category (IsParameterOverridable), and whether an id names a built-in parameter.
using System;
using Autodesk.Revit.DB;

namespace TELBEZO.RET.SpreadsheetLink
{
    partial class ParameterFunctions
    {
        internal static bool ParameterExistsForCategory(Category category, string parameterName) => IsParameterOverridable(category, parameterName);

        internal static string GetParameterAsString(Parameter parameter, TELBEZO.Revit.DashboardData.DashboardDS unitTypeValues, bool useUnitTypeValues, out bool isLinkedUnitTypeValue)
            => GetParameterValueAsString(parameter, unitTypeValues, useUnitTypeValues, out isLinkedUnitTypeValue);

        // A column's row-1 text marks an instance parameter with "YES" (as SpreadsheetFunctions.IsInstanceRow reads it).
        internal static bool IsInstanceParameter(string instanceRowText) => instanceRowText.Contains("YES");

        internal static bool IsBuiltInParameter(BuiltInParameter parameter)
            => parameter != BuiltInParameter.INVALID && Enum.IsDefined(typeof(BuiltInParameter), parameter);
    }
}
