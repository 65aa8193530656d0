// SharedParameter's members the core and the form call that SharedParameter.cs does not hold: other names for its own
// fields, and the mapping states as its status texts.
using Autodesk.Revit.DB;

namespace TELBEZO.RET.ParameterJammer
{
    public partial class SharedParameter
    {
        internal ParameterType DataType => ParameterType;
        internal string GUIDString => GUID;
        internal int GroupType => GroupId;
        /// <summary>Set when the shared parameter file holds the name and data type more than once.</summary>
        internal bool HasAliases => IsDuplicate;
        internal string SharedParameterNameField => Name;
        internal string SharedParameterGroupField => GroupId.ToString();

        /// <summary>A new mapping, not yet matched: it may still take a family parameter.</summary>
        internal static string StateAvailableForReplacement => NotMapped;
        /// <summary>The family already holds this shared parameter: nothing to do.</summary>
        internal static string StateComplete => Ignore;
        /// <summary>A built-in parameter has its name, or a read-only parameter was found: it is taken out of the run.</summary>
        internal static string StateInConflict => ToDelete;
        internal static string StateReadOnlyFound => ToDelete;
        internal static string PARAMETER_REMOVE_STATUS => ToDelete;
        /// <summary>A replacement that the user chose before, and that the family still offers.</summary>
        internal static string PARAMETER_EXISTS_STATUS => UnMapped;
    }
}
