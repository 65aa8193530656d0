// Stand-in for Autodesk.Civil.AlignmentPointType: the geometry points an alignment label set can label (the values
// its callers key their texts by).
namespace Autodesk.Civil
{
    public enum AlignmentPointType
    {
        CuspVerticalCurvePoint = 257,
        BeginningOfProfile = 258,
        EndOfProfile = 259,
        PrincipalPointOfVerticalCurve = 260,
        PointOfCurvature = 261,
        PointOfVerticalIntersection = 262,
        PrimaryPointOfReverseCurve = 263,
        PointOfTangency = 264,
        PointOfTangentIntersection = 265,
        SecondaryPointOfReverseCurve = 266,
        VerticalCurveHighPoint = 267,
        VerticalCurveLowPoint = 268,
        VerticalGeometryPoint = 269,
        ReferencePoint = 285
    }
}
