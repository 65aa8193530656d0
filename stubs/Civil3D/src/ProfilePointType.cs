// Stand-in for Autodesk.Civil.ProfilePointType: the geometry points a profile label set can label (the values its
// callers key their texts by).
namespace Autodesk.Civil
{
    public enum ProfilePointType
    {
        BeginningOfCurve = 273,
        CurveEnd = 274,
        EndOfVerticalCurve = 275,
        PointOfCurvature = 276,
        PointOnCurve = 277,
        BeginningOfProfile = 278,
        EndOfProfile = 279,
        TangentPoint = 280,
        PointOfTangency = 281,
        PointOfTangentIntersection = 282,
        PointOfVerticalIntersection = 283,
        VerticalGeometryPoint = 284
    }
}
