// Stand-in for Revit's Autodesk.Revit.DB.GraphicsStyle: a graphics style (line or fill style) element.
namespace Autodesk.Revit.DB
{
    public class GraphicsStyle : Element
    {
    }
}
