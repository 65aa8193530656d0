// Stand-in for Revit's Autodesk.Revit.DB.TagOrientation: how a tag's text runs.
namespace Autodesk.Revit.DB
{
    public enum TagOrientation
    {
        Horizontal,
        Vertical,
        AnyModelDirection
    }
}
