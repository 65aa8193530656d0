// Stand-in for Autodesk.Civil.VolumeUnitType (volume units).
namespace Autodesk.Civil
{
    public enum VolumeUnitType
    {
        CubicFoot, CubicMeter, CubicYard
    }
}
