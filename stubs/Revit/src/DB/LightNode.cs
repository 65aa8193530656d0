// Stand-in for Revit's Autodesk.Revit.DB.LightNode: a light met while exporting a view.
namespace Autodesk.Revit.DB
{
    public class LightNode
    {
    }
}
