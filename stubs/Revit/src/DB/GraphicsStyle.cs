// Stand-in for Revit's Autodesk.Revit.DB.GraphicsStyle: a graphics style (line or fill style) element and the category it draws with.
namespace Autodesk.Revit.DB
{
    public class GraphicsStyle : Element
    {
        public Category GraphicsStyleCategory => Category;
    }
}
