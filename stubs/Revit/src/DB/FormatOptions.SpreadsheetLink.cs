// Stand-in for Revit's Autodesk.Revit.DB.FormatOptions (members SpreadsheetLink reads): the display unit named the
// pre-2021 way (DisplayUnitType), from the options' unit.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public partial class FormatOptions
    {
        private static readonly Dictionary<string, DisplayUnitType> DisplayUnitByUnit = new Dictionary<string, DisplayUnitType>
        {
            { "autodesk.unit.unit:meters-1.0.1", DisplayUnitType.DUT_METERS },
            { "autodesk.unit.unit:centimeters-1.0.1", DisplayUnitType.DUT_CENTIMETERS },
            { "autodesk.unit.unit:millimeters-1.0.1", DisplayUnitType.DUT_MILLIMETERS },
            { "autodesk.unit.unit:feet-1.0.1", DisplayUnitType.DUT_DECIMAL_FEET },
            { "autodesk.unit.unit:feetFractionalInches-1.0.0", DisplayUnitType.DUT_FEET_FRACTIONAL_INCHES },
            { "autodesk.unit.unit:fractionalInches-1.0.0", DisplayUnitType.DUT_FRACTIONAL_INCHES },
            { "autodesk.unit.unit:inches-1.0.1", DisplayUnitType.DUT_DECIMAL_INCHES },
            { "autodesk.unit.unit:squareFeet-1.0.1", DisplayUnitType.DUT_SQUARE_FEET },
            { "autodesk.unit.unit:squareMeters-1.0.1", DisplayUnitType.DUT_SQUARE_METERS }
        };

        public DisplayUnitType DisplayUnits
            => unitTypeId != null && DisplayUnitByUnit.TryGetValue(unitTypeId.TypeId, out DisplayUnitType unit) ? unit : DisplayUnitType.DUT_CUSTOM;
    }
}
