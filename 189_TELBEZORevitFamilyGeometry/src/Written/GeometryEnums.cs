// The choices the geometry classes take (written from their callers).
namespace TELBEZO.Revit.FamilyGeometry
{
  public enum ExtrusionType { Solid, Void }

  public enum StandardDirectionTypes { Up, Down, Right, Left, Front, Back }

  public enum PipeConnectionTypes
  {
    ChilledWaterCoilIn, ChilledWaterCoilOut, CondensateDrainOut, DXCoilRefrigerantIn, DXCoilRefrigerantOut,
    HeaterGasSupplyIn, HotWaterCoilIn, HotWaterCoilOut, SteamCoilIn, SteamCoilOut
  }
}
