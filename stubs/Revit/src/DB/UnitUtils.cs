// Stand-in for Revit's Autodesk.Revit.DB.UnitUtils: the measurable specs and units the stand-in knows (length, area, volume and angle).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public static partial class UnitUtils
    {
        /// <summary>Each unit with the spec it measures and the symbols it can be shown with.</summary>
        internal static readonly string[][] Units =
        {
            new[] { "autodesk.unit.unit:feet-1.0.1", "autodesk.spec.aec:length-2.0.0", "autodesk.unit.symbol:footSingleQuote-1.0.1" },
            new[] { "autodesk.unit.unit:inches-1.0.1", "autodesk.spec.aec:length-2.0.0", "autodesk.unit.symbol:inchDoubleQuote-1.0.1", "autodesk.unit.symbol:inch-1.0.1" },
            new[] { "autodesk.unit.unit:meters-1.0.1", "autodesk.spec.aec:length-2.0.0", "autodesk.unit.symbol:meter-1.0.1" },
            new[] { "autodesk.unit.unit:millimeters-1.0.1", "autodesk.spec.aec:length-2.0.0", "autodesk.unit.symbol:millimeter-1.0.1" },
            new[] { "autodesk.unit.unit:squareFeet-1.0.1", "autodesk.spec.aec:area-2.0.0", "autodesk.unit.symbol:squareFoot-1.0.1" },
            new[] { "autodesk.unit.unit:squareMeters-1.0.1", "autodesk.spec.aec:area-2.0.0", "autodesk.unit.symbol:squareMeter-1.0.1" },
            new[] { "autodesk.unit.unit:cubicFeet-1.0.1", "autodesk.spec.aec:volume-2.0.0", "autodesk.unit.symbol:cubicFoot-1.0.1" },
            new[] { "autodesk.unit.unit:cubicMeters-1.0.1", "autodesk.spec.aec:volume-2.0.0", "autodesk.unit.symbol:cubicMeter-1.0.1" },
            new[] { "autodesk.unit.unit:degrees-1.0.1", "autodesk.spec.aec:angle-2.0.0", "autodesk.unit.symbol:degree-1.0.1" },
            new[] { "autodesk.unit.unit:radians-1.0.1", "autodesk.spec.aec:angle-2.0.0", "autodesk.unit.symbol:radian-1.0.1" }
        };

        public static IList<ForgeTypeId> GetAllMeasurableSpecs() => Units.Select(u => u[1]).Distinct().Select(s => new ForgeTypeId(s)).ToList();

        public static IList<ForgeTypeId> GetAllUnits() => Units.Select(u => new ForgeTypeId(u[0])).ToList();

        public static IList<ForgeTypeId> GetValidUnits(ForgeTypeId specTypeId) => Units.Where(u => u[1] == specTypeId.TypeId).Select(u => new ForgeTypeId(u[0])).ToList();

        public static bool IsMeasurableSpec(ForgeTypeId specTypeId) => Units.Any(u => u[1] == specTypeId.TypeId);

        public static bool IsUnit(ForgeTypeId unitTypeId) => Units.Any(u => u[0] == unitTypeId.TypeId);
    }
}
