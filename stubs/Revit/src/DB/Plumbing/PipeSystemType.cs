// Stand-in for Revit's Autodesk.Revit.DB.Plumbing.PipeSystemType: the system classification of a pipe connector.
namespace Autodesk.Revit.DB.Plumbing
{
    public enum PipeSystemType
    {
        UndefinedSystemType,
        SupplyHydronic,
        ReturnHydronic,
        Sanitary,
        DomesticHotWater,
        DomesticColdWater,
        OtherPipe,
        FireProtectWet,
        Global
    }
}
