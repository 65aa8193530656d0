// 166's ParameterJammer adds rows to two of these tables in another form than 103's and 167's (see the README): its
// replacement row names the target parameter's type by name where the table takes IsInstance (which the replacement
// never reads: a replaced parameter stays instance or type as it is), and its change row gives the parameter's
// instance flag third and its type name seventh where the table takes IsShared and IsInstance (the parameters it
// changes are family parameters, not shared ones). Each form is written here onto the table's own columns.
namespace TELBEZO.Revit.FamilyUtilsData
{
    public partial class ReplaceWithSharedParamsDS
    {
        public partial class ReplaceParamsDataTable
        {
            public ReplaceParamsRow AddReplaceParamsRow(string CurrentName, string GUID, int ParameterType, string ParameterTypeName, string NewName,
                string SpecTypeIdVersionless, string SpecTypeIdName)
                => AddReplaceParamsRow(CurrentName, GUID, ParameterType, false, NewName, SpecTypeIdVersionless, SpecTypeIdName);
        }
    }

    public partial class ChangeParamsDS
    {
        public partial class ChangeParamDataTable
        {
            public ChangeParamRow AddChangeParamRow(string CurrentName, string NewName, bool IsInstance, int ChangeInstanceType, int NewGroupID,
                int NewParameterType, string NewParameterTypeName, string NewValue, string NewFormula, string NewGroupTypeIdVersionless,
                string NewGroupTypeIdName, string SpecTypeIdVersionless, string SpecTypeIdName)
                => AddChangeParamRow(CurrentName, NewName, false, ChangeInstanceType, NewGroupID, NewParameterType, IsInstance, NewValue, NewFormula,
                    NewGroupTypeIdVersionless, NewGroupTypeIdName, SpecTypeIdVersionless, SpecTypeIdName);
        }
    }
}
