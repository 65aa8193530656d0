// Stand-in for Revit's Autodesk.Revit.DB.ViewNode: the view being exported.
namespace Autodesk.Revit.DB
{
    public class ViewNode
    {
    }
}
