// Stand-in for Revit's Autodesk.Revit.DB.UnitTypeId (the units the family utilities name).
namespace Autodesk.Revit.DB
{
    public static partial class UnitTypeId
    {
        public static ForgeTypeId FeetFractionalInches => new ForgeTypeId("autodesk.unit.unit:feetFractionalInches-1.0.0");
        public static ForgeTypeId FractionalInches => new ForgeTypeId("autodesk.unit.unit:fractionalInches-1.0.0");
    }
}
