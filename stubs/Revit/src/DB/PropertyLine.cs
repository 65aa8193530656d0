// Stand-in for Revit's Autodesk.Revit.DB.PropertyLine: a property line.
namespace Autodesk.Revit.DB
{
    public class PropertyLine : Element
    {
    }
}
