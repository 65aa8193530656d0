// Stand-in for Revit's Autodesk.Revit.DB.RevisionVisibility: what of a revision's clouds and tags is shown.
namespace Autodesk.Revit.DB
{
    public enum RevisionVisibility
    {
        Hidden = 0,
        TagVisible = 1,
        CloudAndTagVisible = 2
    }
}
