// What a ChangeParamsDS row asks for a parameter's instance/type setting. -1 (ChangeNothing) is what
// the ParameterJammer callers pass to leave it as it is; the other values are not known from the tree.
namespace TELBEZO.Revit.FamilyUtilsData
{
    public enum ChangeInstanceType
    {
        ChangeNothing = -1,
        MakeType = 0,
        MakeInstance = 1
    }
}
