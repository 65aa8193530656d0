/*
 * Reads the active Civil 3D drawing's unit settings and caches, in static fields, each quantity's
 * display unit, a bracketed label for it and a factor relating drawing units to it. Until
 * SetUnitsAndConversionFactors runs, the fields keep imperial defaults with factors of 1, so it
 * must be called with a document open before the factors mean anything for that drawing. Each
 * setting is turned into a string, parsed by a GetXFromString method and labelled by a matching
 * abbreviation method. Its factor then comes from AutoCAD's UnitsConverter for lengths, or from
 * hand-written tables for angle, time, area and pressure. Text that matches no case falls back to
 * a default value rather than an error.
 */
using System;

namespace TELBEZO.CIM.PipePlanner.Classes
{
    /// <summary>
    /// All state is static, so every caller shares one set of units and each call to
    /// SetUnitsAndConversionFactors replaces it for all of them.
    /// </summary>
    internal class PropUnitConverter
    {
        /// <summary>
        /// Factors relating a value in drawing units to the matching display unit; all start at 1
        /// so values pass through unchanged before SetUnitsAndConversionFactors has run.
        /// </summary>
        internal static double DIMENSION_UNIT_FACTOR = 1.0d;
        internal static double DISTANCE_UNIT_FACTOR = 1.0d;
        internal static double ELEVATION_UNIT_FACTOR = 1.0d;
        internal static double COORDINATE_UNIT_FACTOR = 1.0d;
        /// <summary>
        /// Holds display angle units per radian, e.g. 180/π ≈ 57.2958 for degrees.
        /// </summary>
        internal static double ANGLE_UNIT_FACTOR = 1.0d;
        /// <summary>
        /// Holds display time units per hour, e.g. 60 for minutes.
        /// </summary>
        internal static double TIME_UNIT_FACTOR = 1.0d;
        internal static double STATION_UNIT_FACTOR = 1.0d;
        internal static double CATCHMENTAREA_UNIT_FACTOR = 1.0d;
        /// <summary>
        /// Relative to psi in a feet drawing and to kilopascals in any other, e.g. 0.01 for bar in
        /// a metric drawing.
        /// </summary>
        internal static double PRESSURE_UNIT_FACTOR = 1.0d;

        /// <summary>
        /// Defaults describe an imperial drawing: inches for dimensions, feet for lengths, radians,
        /// minutes, square feet and psi.
        /// </summary>
        internal static Autodesk.AutoCAD.DatabaseServices.UnitsValue DimensionUnits = Autodesk.AutoCAD.DatabaseServices.UnitsValue.Inches;
        internal static Autodesk.AutoCAD.DatabaseServices.UnitsValue DistanceUnits = Autodesk.AutoCAD.DatabaseServices.UnitsValue.Feet;
        internal static Autodesk.AutoCAD.DatabaseServices.UnitsValue ElevationUnits = Autodesk.AutoCAD.DatabaseServices.UnitsValue.Feet;
        internal static Autodesk.AutoCAD.DatabaseServices.UnitsValue CoordinateUnits = Autodesk.AutoCAD.DatabaseServices.UnitsValue.Feet;
        internal static Autodesk.Civil.AngleUnitType AngleUnits = Autodesk.Civil.AngleUnitType.Radian;
        internal static Autodesk.Civil.TimeUnitType TimeUnits = Autodesk.Civil.TimeUnitType.Minute;
        internal static Autodesk.Civil.AreaUnitType CatchmentAreaUnits = Autodesk.Civil.AreaUnitType.SquareFoot;
        internal static Autodesk.Civil.PressureUnitType PressureUnits = Autodesk.Civil.PressureUnitType.PoundPerSquareInch;

        /// <summary>
        /// Station unit, format, precision and delimiter are copied from the drawing's station
        /// ambient settings; precision starts at 2 until then.
        /// </summary>
        internal static Autodesk.AutoCAD.DatabaseServices.UnitsValue StationUnits = Autodesk.AutoCAD.DatabaseServices.UnitsValue.Feet;
        internal static Autodesk.Civil.StationFormatType StationFormat = Autodesk.Civil.StationFormatType.Ft_plus;
        internal static int StationPrecison = 2;
        internal static Autodesk.Civil.StationDelimiterCharacterType StationDelimiterCharacter = Autodesk.Civil.StationDelimiterCharacterType.Plus;
        internal static Autodesk.Civil.StationDelimiterPositionType StationDelimiterPosition = Autodesk.Civil.StationDelimiterPositionType.BeforeLowestUnits;

        /// <summary>
        /// Bracketed labels paired with the units above; they are reassigned in the same steps as
        /// their units during each refresh.
        /// </summary>
        internal static string DimensionUnits_Abbreviation = "[in.]";
        internal static string DistanceUnits_Abbreviation = "[ft.]";
        internal static string ElevationUnits_Abbreviation = "[ft.]";
        internal static string CoordinateUnits_Abbreviation = "[ft.]";
        internal static string AngleUnits_Abbreviation = "[rad]";
        internal static string TimeUnits_Abbreviation = "[min]";
        internal static string StationUnits_Abbreviation = "[ft.]";
        internal static string CatchmentAreaUnits_Abbreviation = "[sq. ft]";
        internal static string PressureUnits_Abbreviation = "[psi.]";

        /// <summary>
        /// Dereferences CivilApplication.ActiveDocument throughout, so an open document is
        /// required. Drawing units are parsed first because every length factor is computed from
        /// them, e.g. a metre drawing with feet distances gets the metres-to-feet factor of about
        /// 3.2808. Angle and time factors do not use the drawing units at all, while the area and
        /// pressure tables re-read the drawing unit type on their own.
        /// </summary>
        internal static void SetUnitsAndConversionFactors()
        {
            var drawingSettings = Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument.Settings.DrawingSettings;
            var drawingUnits = Autodesk.AutoCAD.DatabaseServices.UnitsValue.Undefined;

            // The DrawingUnitType name, such as Feet or Meters, is matched as text; a name with no
            // case gives UnitsValue.Undefined, which is then passed into every length factor.
            drawingUnits = GetUnitsValueFromString(drawingSettings.UnitZoneSettings.DrawingUnits.ToString());

            var dimensionUnitString = drawingSettings.AmbientSettings.Dimension.Unit.Value.ToString();
            DimensionUnits = GetUnitsValueFromString(dimensionUnitString);
            DimensionUnits_Abbreviation = GetUnitsAbbreviation(dimensionUnitString);
            // Each length quantity follows the same three steps: parse the setting's name, build
            // its label from that same name, then take the UnitsConverter factor from drawing
            // units to that unit.
            DIMENSION_UNIT_FACTOR = Autodesk.AutoCAD.DatabaseServices.UnitsConverter.GetConversionFactor(drawingUnits, DimensionUnits);

            var distanceUnitString = drawingSettings.AmbientSettings.Distance.Unit.Value.ToString();
            DistanceUnits = GetUnitsValueFromString(distanceUnitString);
            DistanceUnits_Abbreviation = GetUnitsAbbreviation(distanceUnitString);
            DISTANCE_UNIT_FACTOR = Autodesk.AutoCAD.DatabaseServices.UnitsConverter.GetConversionFactor(drawingUnits, DistanceUnits);

            var elevationUnitString = drawingSettings.AmbientSettings.Elevation.Unit.Value.ToString();
            ElevationUnits = GetUnitsValueFromString(elevationUnitString);
            ElevationUnits_Abbreviation = GetUnitsAbbreviation(elevationUnitString);
            ELEVATION_UNIT_FACTOR = Autodesk.AutoCAD.DatabaseServices.UnitsConverter.GetConversionFactor(drawingUnits, ElevationUnits);

            var coordinateUnitString = drawingSettings.AmbientSettings.Coordinate.Unit.Value.ToString();
            CoordinateUnits = GetUnitsValueFromString(coordinateUnitString);
            CoordinateUnits_Abbreviation = GetUnitsAbbreviation(coordinateUnitString);
            COORDINATE_UNIT_FACTOR = Autodesk.AutoCAD.DatabaseServices.UnitsConverter.GetConversionFactor(drawingUnits, CoordinateUnits);

            var angleUnitString = drawingSettings.AmbientSettings.Angle.Unit.Value.ToString();
            AngleUnits = GetAngleUnitFromString(angleUnitString);
            AngleUnits_Abbreviation = GetAngleUnitsAbbreviation(angleUnitString);
            // Angle factors ignore drawing units and are measured from radians.
            ANGLE_UNIT_FACTOR = GetAngleUnitConversionFactor(AngleUnits);

            var timeUnitString = Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument.Settings.DrawingSettings.AmbientSettings.Time.Unit.Value.ToString();
            TimeUnits = GetTimeUnitFromString(timeUnitString);
            TimeUnits_Abbreviation = GetTimeUnitsAbbreviation(timeUnitString);
            // Time factors likewise ignore drawing units and are counted per hour.
            TIME_UNIT_FACTOR = GetTimeUnitConversionFactor(TimeUnits);

            var stationNofrmatString = drawingSettings.AmbientSettings.Station.Unit.Value.ToString();
            StationUnits = GetUnitsValueFromString(stationNofrmatString);
            StationUnits_Abbreviation = GetUnitsAbbreviation(stationNofrmatString);
            STATION_UNIT_FACTOR = Autodesk.AutoCAD.DatabaseServices.UnitsConverter.GetConversionFactor(drawingUnits, StationUnits);
            // Format, precision and delimiter are taken as enum or int values directly, with no
            // string parsing.
            StationFormat = drawingSettings.AmbientSettings.Station.Format.Value;
            StationPrecison = drawingSettings.AmbientSettings.Station.Precision.Value;
            StationDelimiterCharacter = drawingSettings.AmbientSettings.Station.StationDelimiterCharacter.Value;
            StationDelimiterPosition = drawingSettings.AmbientSettings.Station.StationDelimiterPosition.Value;

            // The catchment area unit comes from the alignment settings' Area entry, not from the
            // ambient settings used for the other quantities.
            var eclusingSetting = Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument.Settings.GetSettings<Autodesk.Civil.Settings.SettingsAlignment>();
            var catchmentAreaUnitString = eclusingSetting.Area.Unit.Value.ToString();

            CatchmentAreaUnits = GetAreaUnitFromString(catchmentAreaUnitString);
            CatchmentAreaUnits_Abbreviation = GetAreaUnitAbbreviation(catchmentAreaUnitString);
            CATCHMENTAREA_UNIT_FACTOR = GetAreaUnitConversionFactor(CatchmentAreaUnits);

            var pressureUnitString = drawingSettings.AmbientSettings.Pressure.Unit.Value.ToString();
            PressureUnits = GetPressureUnitsValueFromString(pressureUnitString);
            PressureUnits_Abbreviation = GetPressureUnitAbbreviation(pressureUnitString);
            PRESSURE_UNIT_FACTOR = GetPressureUnitConversionFactor(PressureUnits);
        }

        /// <summary>
        /// Returns display pressure units per base unit, where the base is psi in a feet drawing
        /// and kilopascals otherwise. For example, bar gives about 0.0689 in feet (1 psi ≈ 0.0689
        /// bar) and 0.01 in metric (1 kPa = 0.01 bar). A type with no case returns 1.
        /// </summary>
        internal static double GetPressureUnitConversionFactor(Autodesk.Civil.PressureUnitType pressureUnitType)
        {
            // Only DrawingUnitType.Feet picks the first value of each pair; any other drawing unit
            // picks the kilopascal-based one.
            Autodesk.Civil.Settings.DrawingUnitType unitType = Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument.Settings.DrawingSettings.UnitZoneSettings.DrawingUnits;
            switch (pressureUnitType)
            {
                case Autodesk.Civil.PressureUnitType.Pascals:
                    // With feet drawing units pressure is taken as psi, so one psi gives about
                    // 6894.757 Pa, while 6.895 kPa matches the same ratio.
                    return unitType == Autodesk.Civil.Settings.DrawingUnitType.Feet ? 6894.757000001181 : 1000;
                case Autodesk.Civil.PressureUnitType.Kilopascal:
                    return unitType == Autodesk.Civil.Settings.DrawingUnitType.Feet ? 6.894757 : 1;
                case Autodesk.Civil.PressureUnitType.Megapascal:
                    return unitType == Autodesk.Civil.Settings.DrawingUnitType.Feet ? 0.006894757 : 0.001;
                case Autodesk.Civil.PressureUnitType.PoundPerSquareInch:
                    // In a non-feet drawing psi gives about 0.145, since 1 kPa ≈ 0.145 psi.
                    return unitType == Autodesk.Civil.Settings.DrawingUnitType.Feet ? 1 : 0.14503774389725826;
                case Autodesk.Civil.PressureUnitType.Bar:
                    return unitType == Autodesk.Civil.Settings.DrawingUnitType.Feet ? 0.06894649751792609 : 0.01;
            }

            return 1;
        }

        /// <summary>
        /// Returns how many square drawing units make one display area unit, e.g. one acre is 43560
        /// sq ft in a feet drawing or about 4047 sq m otherwise. Types without a case give 1.
        /// </summary>
        internal static double GetAreaUnitConversionFactor(Autodesk.Civil.AreaUnitType catchmentAreaUnits)
        {
            // Only Feet selects the square-foot column; every other drawing unit uses the
            // square-metre column, e.g. hectare gives 10000.
            Autodesk.Civil.Settings.DrawingUnitType unitType = Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument.Settings.DrawingSettings.UnitZoneSettings.DrawingUnits;
            switch (catchmentAreaUnits)
            {
                case Autodesk.Civil.AreaUnitType.Acre:
                    return unitType == Autodesk.Civil.Settings.DrawingUnitType.Feet ? 43560 : 4047;
                case Autodesk.Civil.AreaUnitType.Hectare:
                    return unitType == Autodesk.Civil.Settings.DrawingUnitType.Feet ? 107639 : 10000;
                case Autodesk.Civil.AreaUnitType.SquareFoot:
                    return unitType == Autodesk.Civil.Settings.DrawingUnitType.Feet ? 1 : 0.0929;
                case Autodesk.Civil.AreaUnitType.SquareKilometer:
                    return unitType == Autodesk.Civil.Settings.DrawingUnitType.Feet ? 1.0764e+07 : 1e+06;
                case Autodesk.Civil.AreaUnitType.SquareMeter:
                    return unitType == Autodesk.Civil.Settings.DrawingUnitType.Feet ? 10.764 : 1;
                case Autodesk.Civil.AreaUnitType.SquareMile:
                    return unitType == Autodesk.Civil.Settings.DrawingUnitType.Feet ? 2.788e+07 : 2.59e+06;
                case Autodesk.Civil.AreaUnitType.SquareYard:
                    return unitType == Autodesk.Civil.Settings.DrawingUnitType.Feet ? 9 : 0.8361;
            }

            return 1;
        }

        /// <summary>
        /// Accepts lower-cased full names such as "squarefoot" and short labels such as "sq. m" or
        /// "ha", ignoring case and outer spaces. Anything else, including an empty string, becomes
        /// SquareFoot, while a null string throws at ToLower.
        /// </summary>
        internal static Autodesk.Civil.AreaUnitType GetAreaUnitFromString(string catchmentAreaUnit)
        {
            switch (catchmentAreaUnit.ToLower().Trim())
            {
                case "acre":
                    return Autodesk.Civil.AreaUnitType.Acre;

                case "hectare":
                case "ha":
                    return Autodesk.Civil.AreaUnitType.Hectare;

                case "squarefoot":
                case "sq. ft":
                    return Autodesk.Civil.AreaUnitType.SquareFoot;

                case "sq. km":
                case "squarekilometer":
                    return Autodesk.Civil.AreaUnitType.SquareKilometer;

                case "squaremeter":
                case "sq. m":
                    return Autodesk.Civil.AreaUnitType.SquareMeter;

                case "squaremile":
                case "sq. mi":
                    return Autodesk.Civil.AreaUnitType.SquareMile;

                case "squareyard":
                case "sq. yd":
                    return Autodesk.Civil.AreaUnitType.SquareYard;

                default:
                    return Autodesk.Civil.AreaUnitType.SquareFoot;
            }

        }

        /// <summary>
        /// Only full lower-cased names match, not symbols such as "kpa"; an unmatched name falls
        /// back to "[psi]", the same unit GetPressureUnitsValueFromString defaults to.
        /// </summary>
        private static string GetPressureUnitAbbreviation(string pressureUnit)
        {
            switch (pressureUnit.ToLower().Trim())
            {
                case "pascals":
                    return "[Pa]";

                case "kilopascal":
                    return "[kPa]";

                case "megapascal":
                    return "[MPa]";

                case "poundpersquareinch":
                    return "[psi]";

                case "bar":
                    return "[bar]";

                default:
                    return "[psi]";
            }
        }

        /// <summary>
        /// Only full names match here; short forms such as "sq. m" fall through to the "[sq. ft]"
        /// default.
        /// </summary>
        private static string GetAreaUnitAbbreviation(string catchmentAreaUnit)
        {
            switch (catchmentAreaUnit.ToLower().Trim())
            {
                case "acre":
                    return "[acre]";

                case "hectare":
                    return "[ha]";

                case "squarefoot":
                    return "[sq. ft]";

                case "squarekilometer":
                    return "[sq. km]";

                case "squaremeter":
                    return "[sq. m]";

                case "squaremile":
                    return "[sq. mi]";

                case "squareyard":
                    return "[sq. yd]";

                default:
                    return "[sq. ft]";


            }
        }


        /// <summary>
        /// Returns time units per hour: seconds give 3600, days 1/24 and years 1/8760, i.e. 365 ×
        /// 24 hours. A type with no case returns 60, matching the Minute default of
        /// GetTimeUnitFromString.
        /// </summary>
        internal static double GetTimeUnitConversionFactor(Autodesk.Civil.TimeUnitType timeUnits)
        {
            switch (timeUnits)
            {
                case Autodesk.Civil.TimeUnitType.Second:
                    return 3600.0d;
                case Autodesk.Civil.TimeUnitType.Minute:
                    return 60.0d;
                case Autodesk.Civil.TimeUnitType.Hour:
                    return 1.0d;
                case Autodesk.Civil.TimeUnitType.Day:
                    return 1.0d / 24.0d;
                case Autodesk.Civil.TimeUnitType.Year:
                    return 1.0d / 8760.0d;
            }

            return 60.0d;
        }

        /// <summary>
        /// An unmatched name gives an empty label rather than a default one.
        /// </summary>
        private static string GetTimeUnitsAbbreviation(string timeUnit)
        {
            switch (timeUnit.ToLower().Trim())
            {
                case "second":
                    return "[s]";

                case "minute":
                    return "[min]";

                case "hour":
                    return "[hr]";

                case "day":
                    return "[d]";

                case "year":
                    return "[yr]";

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Accepts full names and short forms such as "hr" or "d"; anything else becomes Minute.
        /// </summary>
        internal static Autodesk.Civil.TimeUnitType GetTimeUnitFromString(string timeUnit)
        {
            switch (timeUnit.ToLower().Trim())
            {
                case "second":
                case "s":
                    return Autodesk.Civil.TimeUnitType.Second;

                case "minute":
                case "min":
                    return Autodesk.Civil.TimeUnitType.Minute;

                case "hour":
                case "hr":
                    return Autodesk.Civil.TimeUnitType.Hour;

                case "day":
                case "d":
                    return Autodesk.Civil.TimeUnitType.Day;

                case "year":
                case "yr":
                    return Autodesk.Civil.TimeUnitType.Year;

                default:
                    return Autodesk.Civil.TimeUnitType.Minute;
            }
        }

        /// <summary>
        /// "radian" has no case of its own and, like any unmatched text, reaches Radian through the
        /// default.
        /// </summary>
        internal static Autodesk.Civil.AngleUnitType GetAngleUnitFromString(string angleUnit)
        {
            switch (angleUnit.ToLower().Trim())
            {
                case "degree":
                case "deg":
                case "d":
                    return Autodesk.Civil.AngleUnitType.Degree;

                case "grad":
                case "g":
                    return Autodesk.Civil.AngleUnitType.Grad;

                default:
                    return Autodesk.Civil.AngleUnitType.Radian;
            }
        }

        /// <summary>
        /// Gives display angle units per radian: π rad equals 180° or 200 grad, so degrees give
        /// 180/π ≈ 57.2958 and grads 200/π ≈ 63.662; radians and any other type give 1.
        /// </summary>
        internal static double GetAngleUnitConversionFactor(Autodesk.Civil.AngleUnitType angleUnit)
        {
            switch (angleUnit)
            {
                case Autodesk.Civil.AngleUnitType.Degree:
                    return 180.0d / Math.PI;
                case Autodesk.Civil.AngleUnitType.Grad:
                    return 200.0d / Math.PI;
                default:
                    return 1.0d;
            }
        }

        /// <summary>
        /// Unlike the parser, this matches "radian" explicitly, and short forms such as "deg" get
        /// an empty label.
        /// </summary>
        private static string GetAngleUnitsAbbreviation(string angleUnit)
        {
            switch (angleUnit.ToLower().Trim())
            {
                case "degree":
                    return "[deg]";

                case "grad":
                    return "[grad]";

                case "radian":
                    return "[rad]";

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Maps names, plurals, abbreviations and the ' and " marks to AutoCAD UnitsValue members
        /// after lower-casing and trimming; unmatched text gives Undefined.
        /// </summary>
        internal static Autodesk.AutoCAD.DatabaseServices.UnitsValue GetUnitsValueFromString(string units)
        {
            switch (units.ToLower().Trim())
            {
                case "meter":
                case "meters":
                case "m":
                    return Autodesk.AutoCAD.DatabaseServices.UnitsValue.Meters;

                case "kilometer":
                case "kilometers":
                case "km":
                    return Autodesk.AutoCAD.DatabaseServices.UnitsValue.Kilometers;

                case "decimeter":
                case "decimeters":
                case "dm":
                    return Autodesk.AutoCAD.DatabaseServices.UnitsValue.Decimeters;

                case "centimeter":
                case "cm":
                case "centimeters":
                    return Autodesk.AutoCAD.DatabaseServices.UnitsValue.Centimeters;

                case "millimeter":
                case "mm":
                case "millimeters":
                    return Autodesk.AutoCAD.DatabaseServices.UnitsValue.Millimeters;

                case "ft":
                case "feet":
                case "foot":
                case "ft.":
                case "'":
                    return Autodesk.AutoCAD.DatabaseServices.UnitsValue.Feet;

                case "inches":
                case "in":
                case "inch":
                case "in.":
                case "\"":
                    return Autodesk.AutoCAD.DatabaseServices.UnitsValue.Inches;

                case "yards":
                case "yd":
                case "yard":
                    return Autodesk.AutoCAD.DatabaseServices.UnitsValue.Yards;

                case "miles":
                case "mi":
                case "mile":
                    return Autodesk.AutoCAD.DatabaseServices.UnitsValue.Miles;

                default:
                    return Autodesk.AutoCAD.DatabaseServices.UnitsValue.Undefined;
            }
        }

        /// <summary>
        /// Accepts full names and symbols such as "kpa"; anything else becomes PoundPerSquareInch.
        /// </summary>
        internal static Autodesk.Civil.PressureUnitType GetPressureUnitsValueFromString(string units)
        {
            switch (units.ToLower().Trim())
            {
                case "pascals":
                case "pa":
                    return Autodesk.Civil.PressureUnitType.Pascals;

                case "kilopascal":
                case "kpa":
                    return Autodesk.Civil.PressureUnitType.Kilopascal;

                case "megapascal":
                case "mpa":
                    return Autodesk.Civil.PressureUnitType.Megapascal;

                case "psi":
                case "poundpersquareinch":
                    return Autodesk.Civil.PressureUnitType.PoundPerSquareInch;

                case "bar":
                    return Autodesk.Civil.PressureUnitType.Bar;

                default:
                    return Autodesk.Civil.PressureUnitType.PoundPerSquareInch;
            }
        }

        /// <summary>
        /// Recognises the same spellings as GetUnitsValueFromString and returns the bracketed short
        /// form, with "[ft.]" and "[in.]" keeping a period; unmatched text gives an empty label.
        /// </summary>
        private static string GetUnitsAbbreviation(string unitString)
        {
            switch (unitString.ToLower().Trim())
            {
                case "meter":
                case "meters":
                case "m":
                    return "[m]";

                case "kilometer":
                case "kilometers":
                case "km":
                    return "[km]";

                case "decimeter":
                case "decimeters":
                case "dm":
                    return "[dm]";

                case "centimeter":
                case "cm":
                case "centimeters":
                    return "[cm]";

                case "millimeter":
                case "mm":
                case "millimeters":
                    return "[mm]";

                case "ft":
                case "feet":
                case "foot":
                case "ft.":
                case "'":
                    return "[ft.]";

                case "inches":
                case "in":
                case "inch":
                case "in.":
                case "\"":
                    return "[in.]";

                case "yards":
                case "yd":
                case "yard":
                    return "[yd]";

                case "miles":
                case "mi":
                case "mile":
                    return "[mi]";

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Turns an angle written in the given display unit back into radians as text by dividing
        /// by that unit's factor, e.g. "90" in degrees becomes 90 ÷ 57.2958 ≈ 1.5708. Blank or
        /// whitespace values return an empty string.
        /// </summary>
        internal static string GetRadianAngleString(string value, string unitString)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return string.Empty;
            }

            var unit = GetAngleUnitFromString(unitString.ReplaceBracsToBlank());
            // A Radian unit is skipped so the original text, with its own formatting, comes back
            // unchanged instead of being re-printed from a double.
            if (unit != Autodesk.Civil.AngleUnitType.Radian)
            {
                var factor = GetAngleUnitConversionFactor(unit);
                value = (value.ToGetDouble() / factor).ToString();
            }

            return value;
        }
    }
}
