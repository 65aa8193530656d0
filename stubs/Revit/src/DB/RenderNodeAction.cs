// Stand-in for Revit's Autodesk.Revit.DB.RenderNodeAction: whether an export context goes into a node or skips it.
namespace Autodesk.Revit.DB
{
    public enum RenderNodeAction
    {
        Proceed,
        Skip
    }
}
