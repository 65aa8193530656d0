// Stand-in for Revit's Autodesk.Revit.DB.Mechanical.DuctSystemType: the system classification of a duct connector.
namespace Autodesk.Revit.DB.Mechanical
{
    public enum DuctSystemType
    {
        UndefinedSystemType,
        SupplyAir,
        ReturnAir,
        ExhaustAir,
        OtherAir,
        Fitting,
        Global
    }
}
