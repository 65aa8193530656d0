// Stand-in for Revit's Autodesk.Revit.DB.UnitUtils (member OccupantFlowAnalyzer calls): converting between the older
// display units (lengths and areas).
using System;

namespace Autodesk.Revit.DB
{
    public static partial class UnitUtils
    {
        public static double Convert(double value, DisplayUnitType currentDisplayUnit, DisplayUnitType desiredDisplayUnit)
            => value * FeetPer(currentDisplayUnit) / FeetPer(desiredDisplayUnit);

        /// <summary>How many feet (square feet for an area unit) one unit is.</summary>
        private static double FeetPer(DisplayUnitType unit)
        {
            switch (unit)
            {
                case DisplayUnitType.DUT_DECIMAL_FEET:
                case DisplayUnitType.DUT_FEET_FRACTIONAL_INCHES: return 1.0;
                case DisplayUnitType.DUT_DECIMAL_INCHES: return 1.0 / 12.0;
                case DisplayUnitType.DUT_METERS: return 1.0 / 0.3048;
                case DisplayUnitType.DUT_CENTIMETERS: return 1.0 / 30.48;
                case DisplayUnitType.DUT_MILLIMETERS: return 1.0 / 304.8;
                case DisplayUnitType.DUT_SQUARE_FEET: return 1.0;
                case DisplayUnitType.DUT_SQUARE_METERS: return 1.0 / (0.3048 * 0.3048);
                default: throw new Exceptions.ArgumentException("The unit " + unit + " is not a unit the stand-in converts.");
            }
        }
    }
}
