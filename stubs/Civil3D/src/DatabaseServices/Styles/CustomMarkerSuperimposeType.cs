// Stand-in for Autodesk.Civil.DatabaseServices.Styles.CustomMarkerSuperimposeType: a circle, a square or both drawn
// around a custom point marker.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public enum CustomMarkerSuperimposeType
    {
        None = 0,
        Circle = 1,
        Square = 2,
        BothSquareAndCircle = 3
    }
}
