// Stand-in for Revit's Autodesk.Revit.DB.FamilySource: which version of a shared family is kept on a load.
namespace Autodesk.Revit.DB
{
    public enum FamilySource
    {
        Project = 0,
        Family = 1
    }
}
