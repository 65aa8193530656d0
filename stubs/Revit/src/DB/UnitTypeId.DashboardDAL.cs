// Stand-in for Revit's Autodesk.Revit.DB.UnitTypeId (ids the dashboard DAL reads): angle units.
namespace Autodesk.Revit.DB
{
    public static partial class UnitTypeId
    {
        public static ForgeTypeId Degrees => new ForgeTypeId("autodesk.unit.unit:degrees-1.0.1");

        public static ForgeTypeId Radians => new ForgeTypeId("autodesk.unit.unit:radians-1.0.1");
    }
}
