// ParameterFunctions' members under the other names the pieces call them by: whether a parameter name is one the
// add-in handles natively for a category (IsParameterOverridable), and whether an id names a built-in parameter.
using System;
using Autodesk.Revit.DB;

namespace TELBEZO.RET.SpreadsheetLink
{
    partial class ParameterFunctions
    {
        internal static bool ParameterExistsForCategory(Category category, string parameterName) => IsParameterOverridable(category, parameterName);

        internal static bool IsBuiltInParameter(BuiltInParameter parameter)
            => parameter != BuiltInParameter.INVALID && Enum.IsDefined(typeof(BuiltInParameter), parameter);
    }
}
