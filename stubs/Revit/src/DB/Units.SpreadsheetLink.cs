// Stand-in for Revit's Autodesk.Revit.DB.Units (members SpreadsheetLink calls): the format options of a unit kind named
// the pre-2021 way (UnitType), which are the options of its spec.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public partial class Units
    {
        private static readonly Dictionary<UnitType, ForgeTypeId> SpecByUnitType = new Dictionary<UnitType, ForgeTypeId>
        {
            { UnitType.UT_Length, SpecTypeId.Length },
            { UnitType.UT_Area, new ForgeTypeId("autodesk.spec.aec:area-2.0.0") },
            { UnitType.UT_Volume, new ForgeTypeId("autodesk.spec.aec:volume-2.0.0") },
            { UnitType.UT_Angle, new ForgeTypeId("autodesk.spec.aec:angle-2.0.0") }
        };

        public FormatOptions GetFormatOptions(UnitType unitType)
        {
            if (!SpecByUnitType.TryGetValue(unitType, out ForgeTypeId specTypeId))
                throw new Exceptions.ArgumentException("The unit type has no format options.");
            return GetFormatOptions(specTypeId);
        }
    }
}
