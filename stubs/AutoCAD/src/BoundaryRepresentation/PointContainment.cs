// Stand-in for Autodesk.AutoCAD.BoundaryRepresentation.PointContainment: where a point lies against a boundary.
namespace Autodesk.AutoCAD.BoundaryRepresentation
{
    public enum PointContainment
    {
        Inside = 0,
        OnBoundary = 1,
        Outside = 2
    }
}
