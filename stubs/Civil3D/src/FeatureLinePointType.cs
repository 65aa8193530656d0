// Stand-in for Autodesk.Civil.FeatureLinePointType.
namespace Autodesk.Civil
{
    public enum FeatureLinePointType
    {
        PIPoint = 1,
        ElevationPoint = 2,
        AllPoints = 3,
        // The names AutoGrader reads the same points by: the elevation points, and every point that shapes a surface.
        AllElevPoints = ElevationPoint,
        SurfaceShape = AllPoints
    }
}
