// Stand-in for Revit's Autodesk.Revit.DB.WorksetKind: the kinds of worksets.
namespace Autodesk.Revit.DB
{
    public enum WorksetKind
    {
        OtherWorkset = 0,
        FamilyWorkset = 1,
        StandardWorkset = 2,
        UserWorkset = 3,
        ViewWorkset = 4
    }
}
