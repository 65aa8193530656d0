// ParameterFunctions' members that SpreadsheetFunctions calls and no piece holds.
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;

namespace TELBEZO.RET.SpreadsheetLink
{
    internal partial class ParameterFunctions
    {
        // A built-in parameter is not written from the sheet: its column header says so and its cells are matched by id.
        internal static bool IsNotModifiable(BuiltInParameter parameter) => IsBuiltInParameter(parameter);

        /// <summary>A label without the " (...)" notes written after it ("Doors (Schedule) (Not Visible)" gives "Doors").</summary>
        internal static string GetRootLabel(string label)
        {
            int note = label.IndexOf(" (", System.StringComparison.Ordinal);
            return (note < 0 ? label : label.Substring(0, note)).Trim();
        }

        // A virtual parameter may be edited in the sheet when its value can be overridden.
        internal static bool IsModifiableWhenVirtual(DashboardDS.ProjectFamilyParameterDefinitionRow definition) => IsParameterOverridable(definition);
        internal static bool ParameterMayBeEditableViaSpreadsOption(DashboardDS.ProjectFamilyParameterDefinitionRow definition) => IsParameterOverridable(definition);
    }
}
