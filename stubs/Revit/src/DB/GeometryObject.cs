// Stand-in for Revit's Autodesk.Revit.DB.GeometryObject: a piece of an element's geometry.
namespace Autodesk.Revit.DB
{
    public abstract class GeometryObject
    {
    }
}
