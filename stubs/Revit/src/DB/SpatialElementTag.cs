// Stand-in for Revit's Autodesk.Revit.DB.SpatialElementTag: a room, area or space tag.
namespace Autodesk.Revit.DB
{
    public class SpatialElementTag : Element
    {
    }
}
