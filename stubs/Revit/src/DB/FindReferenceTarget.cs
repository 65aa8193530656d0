// Stand-in for Revit's Autodesk.Revit.DB.FindReferenceTarget: what a reference intersector looks for.
namespace Autodesk.Revit.DB
{
    public enum FindReferenceTarget
    {
        Element
    }
}
