// Stand-in for Revit's Autodesk.Revit.DB.NavisworksCoordinates: which coordinates a Navisworks export writes.
namespace Autodesk.Revit.DB
{
    public enum NavisworksCoordinates { Shared, Internal }
}
