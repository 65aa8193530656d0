// SharedParameterMapping's members the core and the form call that SharedParameterMapping.cs does not hold: the names
// they give its status test, its "mapped" rule (a mapping that still takes part: not complete nor taken out), its
// suggested replacement and its list of family parameters that can replace the shared parameter.
using System.ComponentModel;

namespace TELBEZO.RET.ParameterJammer
{
    public partial class SharedParameterMapping
    {
        internal bool IsInState(string state) => IsMappedOrUnMapped(state);
        internal bool HasStatus(string status) => IsMappedOrUnMapped(status);

        internal bool IsAvailableForReplacement() => IsMapped;
        internal bool IsReplaceable() => IsMapped;
        internal bool HasBeenChecked() => IsMapped;

        /// <summary>A family parameter of the shared parameter's name and type: the suggested replacement.</summary>
        internal void SetNamesEligibleForReplacementBasedOnFamilyParameterList(string familyParameterName) => ReplacementParameter = familyParameterName;

        internal void SetValidFamilyParameterNamesForReplacement(BindingList<string> names) => ReplacementFamilyParameterList = names;
        internal BindingList<string> GetValidFamilyParameterNamesForReplacement() => ReplacementFamilyParameterList;
        internal BindingList<string> GetAvailableReplacementNames() => ReplacementFamilyParameterList;
        internal BindingList<string> GetAvailableFamilyParameters() => ReplacementFamilyParameterList;
    }
}
