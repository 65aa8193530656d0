// Stand-in for Autodesk.Civil.DatabaseServices.SurfaceSlopeLabelType: a slope at one point or between two.
namespace Autodesk.Civil.DatabaseServices
{
    public enum SurfaceSlopeLabelType
    {
        OnePoint = 0,
        TwoPoint = 1
    }
}
