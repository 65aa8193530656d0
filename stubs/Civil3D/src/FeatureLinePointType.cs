// Stand-in for Autodesk.Civil.FeatureLinePointType.
namespace Autodesk.Civil
{
    public enum FeatureLinePointType
    {
        PIPoint = 1,
        ElevationPoint = 2,
        AllPoints = 3
    }
}
