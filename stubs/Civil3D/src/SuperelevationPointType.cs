// Stand-in for Autodesk.Civil.SuperelevationPointType: the superelevation critical points a label set can label (the
// values its callers key their texts by).
namespace Autodesk.Civil
{
    public enum SuperelevationPointType
    {
        BeginRunoffPoint = 513,
        BeginNormalCrown = 514,
        ReverseCrown = 515,
        Critical = 516,
        Level = 517,
        Crown = 518,
        LevelAxis = 519,
        BeginFullSuper = 520,
        EndFullSuper = 521,
        EndNormalCrown = 522,
        BeginRateIncrease = 523,
        EndRateIncrease = 524,
        Peak = 525,
        BeginRunoff = 526,
        Dxd = 527
    }
}
