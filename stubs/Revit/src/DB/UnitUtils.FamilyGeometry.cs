// Stand-in for Revit's Autodesk.Revit.DB.UnitUtils (members the family geometry calls): conversion to Revit's
// internal units (feet, cubic feet per second, kilograms per foot-second squared, volts and kilovolts, volt-amperes).
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public static partial class UnitUtils
    {
        /// <summary>One of each unit in internal units.</summary>
        private static readonly Dictionary<string, double> InternalPerUnit = new Dictionary<string, double>
        {
            { "autodesk.unit.unit:feet-1.0.1", 1.0 },
            { "autodesk.unit.unit:inches-1.0.1", 1.0 / 12.0 },
            { "autodesk.unit.unit:meters-1.0.1", 1.0 / 0.3048 },
            { "autodesk.unit.unit:millimeters-1.0.1", 1.0 / 304.8 },
            { "autodesk.unit.unit:squareFeet-1.0.1", 1.0 },
            { "autodesk.unit.unit:squareMeters-1.0.1", 1.0 / (0.3048 * 0.3048) },
            { "autodesk.unit.unit:cubicFeetPerMinute-1.0.1", 1.0 / 60.0 },
            { "autodesk.unit.unit:usGallonsPerMinute-1.0.1", 0.133680556 / 60.0 },
            { "autodesk.unit.unit:poundsForcePerSquareInch-1.0.1", 6894.757 * 0.3048 },
            { "autodesk.unit.unit:feetOfWater39.2DegreesFahrenheit-1.0.1", 2988.98 * 0.3048 },
            { "autodesk.unit.unit:volts-1.0.1", 1.0 },
            { "autodesk.unit.unit:kilovolts-1.0.1", 1000.0 },
            { "autodesk.unit.unit:voltAmperes-1.0.1", 1.0 }
        };

        public static double ConvertToInternalUnits(double value, ForgeTypeId unitTypeId)
        {
            if (unitTypeId == null) throw new ArgumentNullException(nameof(unitTypeId));
            if (!InternalPerUnit.TryGetValue(unitTypeId.TypeId, out double factor)) throw new ArgumentException("The unit is not a unit: " + unitTypeId.TypeId);
            return value * factor;
        }

        public static double ConvertFromInternalUnits(double value, ForgeTypeId unitTypeId) => value / ConvertToInternalUnits(1.0, unitTypeId);
    }
}
