// Stand-in for Autodesk.Civil.ContourSmoothingType: how extracted contours are smoothed.
namespace Autodesk.Civil
{
    public enum ContourSmoothingType
    {
        AddVertices = 1,
        SplineCurve = 2
    }
}
