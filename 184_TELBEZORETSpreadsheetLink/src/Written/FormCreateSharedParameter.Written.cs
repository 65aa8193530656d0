// FormCreateSharedParameter's answers under the names FormSpreadSheet reads them by: created = Valid, the group the
// parameter goes to, and its type: the shared parameters file's data type of the chosen parameter ("TEXT", "LENGTH",
// "YESNO", ...), which names Revit's ParameterType (case aside).
using System;
using Autodesk.Revit.DB;

namespace TELBEZO.RET.SpreadsheetLink
{
    partial class FormCreateSharedParameter
    {
        internal bool GetCreateParameter() => Valid;
        internal BuiltInParameterGroup GetRevitParameterGroup() => ParameterDestinationGroup;
        internal ParameterType GetRevitParameterType()
            => Enum.TryParse(NewParameterTypeBox.Text?.Trim(), true, out ParameterType type) ? type : ParameterType.Invalid;
    }
}
