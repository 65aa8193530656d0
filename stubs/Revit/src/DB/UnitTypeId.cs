// Stand-in for Revit's Autodesk.Revit.DB.UnitTypeId: the ids of units (those the family geometry names, and their kin).
namespace Autodesk.Revit.DB
{
    public static partial class UnitTypeId
    {
        public static ForgeTypeId Feet => new ForgeTypeId("autodesk.unit.unit:feet-1.0.1");

        public static ForgeTypeId Inches => new ForgeTypeId("autodesk.unit.unit:inches-1.0.1");

        public static ForgeTypeId Millimeters => new ForgeTypeId("autodesk.unit.unit:millimeters-1.0.1");

        public static ForgeTypeId CubicFeetPerMinute => new ForgeTypeId("autodesk.unit.unit:cubicFeetPerMinute-1.0.1");

        public static ForgeTypeId UsGallonsPerMinute => new ForgeTypeId("autodesk.unit.unit:usGallonsPerMinute-1.0.1");

        public static ForgeTypeId PoundsForcePerSquareInch => new ForgeTypeId("autodesk.unit.unit:poundsForcePerSquareInch-1.0.1");

        public static ForgeTypeId FeetOfWater39_2DegreesFahrenheit => new ForgeTypeId("autodesk.unit.unit:feetOfWater39.2DegreesFahrenheit-1.0.1");

        public static ForgeTypeId Volts => new ForgeTypeId("autodesk.unit.unit:volts-1.0.1");

        public static ForgeTypeId VoltAmperes => new ForgeTypeId("autodesk.unit.unit:voltAmperes-1.0.1");
    }
}
