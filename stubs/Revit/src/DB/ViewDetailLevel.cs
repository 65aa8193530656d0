// Stand-in for Revit's Autodesk.Revit.DB.ViewDetailLevel: the detail level of a view.
namespace Autodesk.Revit.DB
{
    public enum ViewDetailLevel
    {
        Undefined,
        Coarse,
        Medium,
        Fine
    }
}
