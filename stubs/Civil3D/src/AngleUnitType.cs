// Stand-in for Autodesk.Civil.AngleUnitType (angle units).
namespace Autodesk.Civil
{
    public enum AngleUnitType
    {
        Degrees, Grads, Radians
    }
}
