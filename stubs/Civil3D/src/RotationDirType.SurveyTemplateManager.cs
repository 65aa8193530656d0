// Stand-in for Autodesk.Civil.RotationDirType: the direction a description key rotates markers and labels.
namespace Autodesk.Civil
{
    public enum RotationDirType
    {
        Clockwise = 0,
        CounterClockwise = 1
    }
}
