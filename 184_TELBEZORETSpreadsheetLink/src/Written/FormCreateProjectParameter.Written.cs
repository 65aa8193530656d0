// FormCreateProjectParameter's answers under the names its callers read them by: accepted = Validated (set by OK),
// the parameter's type and group as chosen.
using Autodesk.Revit.DB;

namespace TELBEZO.RET.SpreadsheetLink
{
    partial class FormCreateProjectParameter
    {
        internal bool IsAccepted() => Validated;
        internal ParameterType GetParameterType() => ParameterType;
        internal ParameterType GetRevitParameterType() => ParameterType;
        internal BuiltInParameterGroup GetParameterGroup() => ParameterGroup;
        internal BuiltInParameterGroup GetRevitParameterGroup() => ParameterGroup;
    }
}
