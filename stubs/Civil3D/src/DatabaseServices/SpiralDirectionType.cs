// Stand-in for Autodesk.Civil.SpiralDirectionType: which way a spiral turns.
namespace Autodesk.Civil.DatabaseServices
{
    public enum SpiralDirectionType
    {
        DirectionLeft = 0,
        DirectionRight = 1
    }
}
