using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil;

namespace TELBEZO.CIM.PipePlanner.Classes
{
    /// <summary>
    /// The units and factors AnalyzeOfCurentDrawing reads from the drawing, under the names their callers use, and the
    /// conversions of a column's unit into the drawing's.
    /// </summary>
    partial class PropUnitConverter
    {
        /// <summary>Reads the drawing's units (the commands call it before any window opens).</summary>
        internal static void SetUnit() => AnalyzeOfCurentDrawing();

        internal static UnitsValue LengthUnit => s_LengthUnit;
        internal static UnitsValue DimensionUnit => s_LengthUnit;
        internal static UnitsValue DistanceUnit => s_DistanceUnit;
        internal static UnitsValue PipeNetworkUnit => s_DistanceUnit;
        internal static UnitsValue ElevationUnit => s_ElevationUnit;
        internal static UnitsValue PipeElevationUnit => s_ElevationUnit;
        internal static UnitsValue CoordinateUnit => s_CoordinateUnit;
        internal static UnitsValue CoordinatesUnit => s_CoordinateUnit;
        internal static UnitsValue DimensionDesignUnitType => s_LengthUnit;
        internal static UnitsValue FeetDesignUnitType => UnitsValue.Feet;
        internal static TimeUnitType TimeUnit => s_TimeUnit;
        internal static AreaUnitType AreaUnit => s_AreaUnit;

        /// <summary>The label of the drawing's angle unit ("Degrees", "Grads", "Radians").</summary>
        internal static string AngleUnit => s_UnitStr_Angle;

        /// <summary>Drawing value times these gives the value in the shown unit.</summary>
        internal static double DimensionUnitToInternalConversion => s_DrawingToLengthConverter;
        internal static double DistanceUnitToInternalConversion => s_DrawingToDistanceConverter;
        internal static double ElevationUnitToInternalConversion => s_DrawingToElevationConverter;
        internal static double CoordinateUnitToInternalConversion => s_DrawingToCoordinateConverter;
        internal static double StationUnitToInternalConversion => s_DrawingToStationConverter;

        /// <summary>Shown value divided by these gives the drawing value.</summary>
        internal static double ElevationFactor => s_DrawingToElevationConverter;
        internal static double SizeFactor => s_DrawingToLengthConverter;

        internal static double DegreeToRadian => System.Math.PI / 180.0;

        internal static StationDelimiterCharacterType StationFormatDelimiterCharacter => s_StationDelimiterCharacterType;
        internal static int StationUnitPrecision => s_StationFormatTypePrecision;

        internal static StationDelimiterLocationType StationUnitSecondaryDelimiterLocation =>
            s_StationDelimiterCharacterType == StationDelimiterCharacterType.None ? StationDelimiterLocationType.None : StationDelimiterLocationType.Behind;

        internal static StationPrimaryDistance StationUnitsPrimaryDistance =>
            s_StationUnit == UnitsValue.Feet || s_StationUnit == UnitsValue.Inches || s_StationUnit == UnitsValue.Yards || s_StationUnit == UnitsValue.Miles
                ? StationPrimaryDistance.Distance_100 : StationPrimaryDistance.Distance_1000;

        internal static UnitsValue ToEnumDistanceUnitType(string unit) => ToUnitsValue(unit);
        internal static TimeUnitType ToEnumTimeUnitType(string unit) => ToTimeUnitType(unit);
        internal static AreaUnitType ToEnumAreaUnitType(string unit) => ToAreaUnitType(unit);

        /// <summary>The unit a part data field's value is in ("mm", "in", ...).</summary>
        internal static UnitsValue ToDesignUnit(string unit) => ToUnitsValue(unit ?? string.Empty);

        /// <summary>Factor from a value in the given time unit to the drawing's time unit.</summary>
        internal static double ToTimeUnitFactor(TimeUnitType unit)
        {
            double target = GetConverterToSeconds(s_TimeUnit);
            return target == 0 ? 1.0 : GetConverterToSeconds(unit) / target;
        }

        /// <summary>Factor from a value in the given area unit to the drawing's area unit.</summary>
        internal static double ToAreaUnitFactor(AreaUnitType unit) => GetAreaConvertRate(unit) / GetAreaConvertRate(s_AreaUnit);

        /// <summary>An angle written in the given unit, in radians.</summary>
        internal static string ConvertToAngle(string value, string unit) => FormatAngle(value, unit);
    }
}
