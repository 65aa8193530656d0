// Stand-in for Revit's Autodesk.Revit.DB.ElevationMarker: the marker that holds elevation views.
namespace Autodesk.Revit.DB
{
    public class ElevationMarker : Element
    {
    }
}
