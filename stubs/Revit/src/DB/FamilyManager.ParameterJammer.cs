// Stand-in for Revit's Autodesk.Revit.DB.FamilyManager (members ParameterJammer calls): replacing a shared parameter by
// a family parameter in one of the older groups.
namespace Autodesk.Revit.DB
{
    public partial class FamilyManager
    {
        public FamilyParameter ReplaceParameter(FamilyParameter currentParameter, string parameterName, BuiltInParameterGroup parameterGroup, bool isInstance)
            => ReplaceParameter(currentParameter, parameterName, BuiltInParameterGroups.ToGroupTypeId(parameterGroup), isInstance);
    }
}
