/*
 * Reads the active Civil 3D drawing's unit settings and turns each one into three things kept in
 * static fields for other code to read: a unit enum, an uppercase abbreviation and a numeric
 * multiplier. SetUnitsOfMeasure is the entry point that fills them all. For each setting it takes
 * the setting's ToString text and passes that same text through a parser, an abbreviation lookup
 * and a multiplier lookup. Length-type multipliers come from AutoCAD's UnitsConverter relative to
 * the drawing units, the pressure and area tables branch on whether the drawing units are Feet,
 * and time and angle use fixed tables. Every string lookup lowercases and trims its input and
 * falls back to a default when nothing matches.
 */
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.Settings;

using System;


#pragma warning disable IDE0060 // Remove unused parameter
#pragma warning disable CA1303

namespace TELBEZO.CIM.PipePlanner.Classes
{
    /// <summary>
    /// Holds no instance state; everything lives in static fields and static methods, so every
    /// caller shares one set of values per process.
    /// </summary>
    internal class PropUnitConverter
    {
        /// <summary>
        /// Multipliers start at 1 and change only when SetUnitsOfMeasure runs. Until then these
        /// fields and those below keep their imperial defaults. Each call overwrites all of them
        /// for every reader.
        /// </summary>
        internal static double DimMultiplier                        = 1;
        internal static double DistMultiplier                       = 1;
        internal static double ElevMultiplier                       = 1;
        internal static double CoordMultiplier                      = 1;
        internal static double AngleMultiplier                      = 1;
        internal static double TimeMultiplier                       = 1;
        internal static double StaMultiplier                        = 1;
        internal static double ArealUnitMultiplier                  = 1;
        internal static double PressureMultiplier                   = 1;
        /// <summary>
        /// Target units for the length-type settings. SetUnitsOfMeasure replaces them with
        /// GetUnitsValue results, which are UnitsValue.Undefined when the setting text is not
        /// recognized.
        /// </summary>
        internal static UnitsValue DimUnitTo                        = UnitsValue.Inches;
        internal static UnitsValue DistUnitTo                       = UnitsValue.Feet;
        internal static UnitsValue ElevUnitTo                       = UnitsValue.Feet;
        internal static UnitsValue CoordUnitTo                      = UnitsValue.Feet;
        internal static AngleUnitType AngleType                     = AngleUnitType.Radian;
        internal static TimeUnitType TimeType                       = TimeUnitType.Minute;
        internal static Autodesk.Civil.AreaUnitType ArealUnitType   = Autodesk.Civil.AreaUnitType.SquareFoot;
        internal static PressureUnitType PressureType               = PressureUnitType.PoundPerSquareInch;
        internal static UnitsValue LabelUnitTo                      = UnitsValue.Feet;
        /// <summary>
        /// Station formatting values are copied straight from the station ambient settings as enums
        /// and an int, with no parsing or mapping.
        /// </summary>
        internal static StationFormatType StaFormat                 = StationFormatType.ONE_PLUS;
        internal static int StaPrecision                            = 2;
        internal static StationDelimiterCharacterType StaDelimiter  = StationDelimiterCharacterType.PlusSign;
        internal static StationDelimiterPositionType StaPosition    = StationDelimiterPositionType.Center;
        /// <summary>
        /// Abbreviations are uppercase words produced by the lookup methods below. The length, time
        /// and angle lookups give an empty string for unrecognized text, so these fields can end up
        /// empty after SetUnitsOfMeasure.
        /// </summary>
        internal static string DimAbbrevTo                          = "INCHES";
        internal static string DistAbbrevTo                         = "FEET";
        internal static string ElevAbbrevTo                         = "FEET";
        /// <summary>
        /// CoordAbbrevFrom is filled from the coordinate setting's unit by the same lookup as the
        /// To abbreviations.
        /// </summary>
        internal static string CoordAbbrevFrom                      = "FEET";
        internal static string AngleAbbrevTo                        = "GRADS";
        internal static string TimeAbbrev                           = "MIN";
        internal static string DistLabelAbbrevTo                    = "FEET";
        internal static string ArealUnitAbbreviation                = "SQ FT";
        internal static string PressureAbbrev                       = "PSI";

        /// <summary>
        /// Needs an active Civil document. It reads the drawing units once into conversionFrom, and
        /// every length-type factor below converts from those units to the setting's unit. For
        /// example, Feet drawing units with a Meters distance setting give
        /// GetConversionFactor(Feet, Meters), about 0.3048.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetUnitsOfMeasure()
        {
           var _drawingSettings = CivilApplication.ActiveDocument.Settings.DrawingSettings;


            // DrawingUnits is an enum, so ToString yields its name, such as Feet, which
            // GetUnitsValue then matches in lowercase.
            var civilUnits = _drawingSettings.UnitZoneSettings.DrawingUnits.ToString();            
            UnitsValue conversionFrom = GetUnitsValue(civilUnits);
            string dimUnitSetting = _drawingSettings.AmbientSettings.Dimension.Unit.Value.ToString();
            DimUnitTo = GetUnitsValue(dimUnitSetting);
            DimAbbrevTo = GetCivilUnitAbbrev(dimUnitSetting);
            // DimMultiplier scales a length in drawing units into the dimension unit. The three
            // fields above it are derived from the same setting text, so they stay consistent with
            // each other.
            DimMultiplier = Autodesk.AutoCAD.DatabaseServices.UnitsConverter.GetConversionFactor(conversionFrom, DimUnitTo);


            string distUnitSetting = _drawingSettings.AmbientSettings.Distance.Unit.Value.ToString(); 
            DistUnitTo = GetUnitsValue(distUnitSetting);
            DistAbbrevTo = GetCivilUnitAbbrev(distUnitSetting);
            DistMultiplier = Autodesk.AutoCAD.DatabaseServices.UnitsConverter.GetConversionFactor(conversionFrom, DistUnitTo);

            string elevUnitSetting = _drawingSettings.AmbientSettings.Elevation.Unit.Value.ToString();
            ElevUnitTo = GetUnitsValue(elevUnitSetting);
            ElevAbbrevTo = GetCivilUnitAbbrev(elevUnitSetting);
            ElevMultiplier = Autodesk.AutoCAD.DatabaseServices.UnitsConverter.GetConversionFactor(conversionFrom, ElevUnitTo);

            string coordUnitSetting = _drawingSettings.AmbientSettings.Coordinate.Unit.Value.ToString();            
            CoordUnitTo = GetUnitsValue(coordUnitSetting);
            // The coordinate abbreviation comes from the coordinate setting, the same text that
            // gives CoordUnitTo.
            CoordAbbrevFrom = GetCivilUnitAbbrev(coordUnitSetting);
            CoordMultiplier = Autodesk.AutoCAD.DatabaseServices.UnitsConverter.GetConversionFactor(conversionFrom, CoordUnitTo);

            string angleSetting = _drawingSettings.AmbientSettings.Angle.Unit.Value.ToString();
            AngleType = GetAngularUnits(angleSetting);
            AngleAbbrevTo = GetAngularAbbreviation(angleSetting);
            // AngleType is resolved first and then drives the multiplier, while the abbreviation
            // is looked up from the raw text. This lets DMS and decimal degrees share a multiplier
            // but differ in abbreviation.
            AngleMultiplier = GetAngularMultiplier(AngleType);

            // minutesInHour holds the time unit's text, not a number. It is read through the same
            // settings path as _drawingSettings.
            var minutesInHour = CivilApplication.ActiveDocument.Settings.DrawingSettings.AmbientSettings.Time.Unit.Value.ToString();
            TimeType = GetTimeType(minutesInHour);
            TimeAbbrev = SetTimeAbbrev(minutesInHour);
            // The multiplier follows TimeType, so any text GetTimeType cannot match falls back to
            // Minute and gives 60.
            TimeMultiplier = GetTimeMultiplier(TimeType);

            var labelUnitSettings = _drawingSettings.AmbientSettings.Station.Unit.Value.ToString();
            LabelUnitTo = GetUnitsValue(labelUnitSettings);
            DistLabelAbbrevTo = GetCivilUnitAbbrev(labelUnitSettings);
            // The station factor uses LabelUnitTo, which comes from the station unit setting
            // rather than the distance setting.
            StaMultiplier = Autodesk.AutoCAD.DatabaseServices.UnitsConverter.GetConversionFactor(conversionFrom, LabelUnitTo);

            StaFormat = _drawingSettings.AmbientSettings.Station.Format.Value;
            StaPrecision = _drawingSettings.AmbientSettings.Station.Precision.Value;
            StaDelimiter = _drawingSettings.AmbientSettings.Station.StationDelimiterCharacter.Value;
            StaPosition = _drawingSettings.AmbientSettings.Station.StationDelimiterPosition.Value;

            // The area unit is taken from the alignment settings, not from the ambient settings
            // that every other unit uses.
            var areaSetting = CivilApplication.ActiveDocument.Settings.GetSettings<SettingsAlignment>().Area.Unit.Value.ToString();

            ArealUnitType = GetAreaType(areaSetting);
            ArealUnitAbbreviation = GetAreaUnitAbbreviation(areaSetting);
            // GetAreaMultiplier reads the drawing units again by itself instead of using
            // conversionFrom.
            ArealUnitMultiplier = GetAreaMultiplier(ArealUnitType);

            var pressureSetting = _drawingSettings.AmbientSettings.Pressure.Unit.Value.ToString();
            PressureType = GetPressureType(pressureSetting);
            PressureAbbrev = GetPressureAbbreviation(pressureSetting);
            PressureMultiplier = GetPressureMultiplier(PressureType);
        }


        /// <summary>
        /// Returns how many units of the target pressure make one base unit. The base is psi when
        /// the drawing units are Feet and kilopascal for any other drawing unit. For example,
        /// Pascal gives 6894.757 pascals per psi in a feet drawing and 1000 pascals per kilopascal
        /// otherwise.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetPressureMultiplier(PressureUnitType pressureUnit)
        {
            var civilUnit = CivilApplication.ActiveDocument.Settings.DrawingSettings.UnitZoneSettings.DrawingUnits;
            switch (pressureUnit)
            {
                case PressureUnitType.Pascal:
                    return civilUnit == Autodesk.Civil.Settings.DrawingUnitType.Feet ? 6894.757000001181 : 1000;
                case PressureUnitType.Kilopascal:
                    return civilUnit == Autodesk.Civil.Settings.DrawingUnitType.Feet ? 6.894757 : 1;
                case PressureUnitType.Megapascal:
                    return civilUnit == Autodesk.Civil.Settings.DrawingUnitType.Feet ? 0.006894757 : 0.001;
                case PressureUnitType.PoundPerSquareInch:
                    return civilUnit == Autodesk.Civil.Settings.DrawingUnitType.Feet ? 1 : 0.14503774389725826;
                case PressureUnitType.Bar:
                    return civilUnit == Autodesk.Civil.Settings.DrawingUnitType.Feet ? 0.06894649751792609 : 0.01;
            }
            // Pressure types without a case get 1.
            return 1;
        }


        /// <summary>
        /// Works in the opposite direction from the pressure table. Each value is the number of
        /// base square units in one unit of civilUnit, with square feet as the base in a feet
        /// drawing and square meters otherwise. For example, an acre is 43560 square feet or about
        /// 4047 square meters, and a square yard is 9 square feet or 0.83612736 square meters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetAreaMultiplier(AreaUnitType civilUnit)
        {
            var _drawingSettings = CivilApplication.ActiveDocument.Settings.DrawingSettings;
            var civilUnits = _drawingSettings.UnitZoneSettings.DrawingUnits;
            switch (civilUnit)
            {
                case AreaUnitType.Acre:
                    return (civilUnits == Autodesk.Civil.Settings.DrawingUnitType.Feet) ? 43560 : 4047;
                case AreaUnitType.Hectare:
                    return (civilUnits == Autodesk.Civil.Settings.DrawingUnitType.Feet) ? 107639 : 10000;
                case AreaUnitType.SquareFoot:
                    return (civilUnits == Autodesk.Civil.Settings.DrawingUnitType.Feet) ? 1 : 0.09290304;
                case AreaUnitType.SquareKilometer:
                    return (civilUnits == Autodesk.Civil.Settings.DrawingUnitType.Feet) ? 1.0764e+07 : 1e+06;
                case AreaUnitType.SquareMeter:
                    return (civilUnits == Autodesk.Civil.Settings.DrawingUnitType.Feet) ? 10.764 : 1;
                case AreaUnitType.SquareMile:
                    return (civilUnits == Autodesk.Civil.Settings.DrawingUnitType.Feet) ? 27880000 : 2590000; 
                case AreaUnitType.SquareYard:
                    return (civilUnits == Autodesk.Civil.Settings.DrawingUnitType.Feet) ? 9 : 0.83612736;
            }
            // Area types without a case return 1.
            return 1;
        }

        /// <summary>
        /// Keys are lowercase setting names. Square feet is matched only as "squarefeet", the other
        /// square units only in singular form, and hectare also accepts "ha".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static AreaUnitType GetAreaType(string civilUnit)
        {
            switch (civilUnit.ToLower().Trim())
            {
                case "acre":
                    return AreaUnitType.Acre;
                case "hectare":
                case "ha":
                    return AreaUnitType.Hectare;
                case "squarefeet":
                    return AreaUnitType.SquareFoot;
                case "squarekilometer":
                    return AreaUnitType.SquareKilometer;
                case "squaremeter":
                    return AreaUnitType.SquareMeter;
                case "squaremile":
                    return AreaUnitType.SquareMile;
                case "squareyard":
                    return AreaUnitType.SquareYard;
            }
            // Unmatched text becomes SquareFoot, the same default as the ArealUnitType field and
            // the "SQ FT" fallback in GetAreaUnitAbbreviation.
            return AreaUnitType.SquareFoot;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string GetPressureAbbreviation(string civilUnit)
        {
            // Only the long pascal forms "pascals" and "pascal" map to "PA". The short aliases
            // accepted by GetPressureType fall through to "PSI".
            switch (civilUnit.ToLower().Trim())
            {
                case "pascals":
                case "pascal":
                    return "PA";
                case "kilopascal":
                    return "KPA";
                case "megapascal":
                    return "MPA";
                case "bar":
                    return "BAR";
            }
            // Both "psi" itself and any unmatched text land here.
            return "PSI";
        }
        /// <summary>
        /// Only full words match, so short aliases that GetTimeType accepts, such as "s" or "min",
        /// get an empty abbreviation.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string SetTimeAbbrev(string time)
        {
            switch (time.ToLower().Trim())
            {
                case "second":
                    return "SEC";
                case "minute":
                    return "MIN";
                case "hour":
                    return "HOUR";
                case "day":
                    return "DAY";
                case "year":
                    return "YEAR";
            }
            // Unmatched text gives an empty string here, while GetTimeType maps the same text to
            // Minute.
            return string.Empty;
        }

        /// <summary>
        /// Accepts both long names and short symbols for each unit.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static PressureUnitType GetPressureType(string civilUnit)
        {
            switch (civilUnit.ToLower().Trim())
            {
                case "pascals":
                case "pascal":
                case "pa":
                    return PressureUnitType.Pascal;
                case "kilopascal":
                case "kpa":
                    return PressureUnitType.Kilopascal;
                case "megapascal":
                case "mpa":
                    return PressureUnitType.Megapascal;
                case "psi":
                    return PressureUnitType.PoundPerSquareInch;
                case "bar":
                    return PressureUnitType.Bar;
            }
            // The psi fallback pairs with a multiplier of 1 in a feet drawing, so unknown pressure
            // text leaves values unscaled there.
            return PressureUnitType.PoundPerSquareInch;
        }


        /// <summary>
        /// The base unit is the hour, and each value is the number of target units in one hour:
        /// 3600 seconds, 60 minutes, 1/24 of a day.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetTimeMultiplier(TimeUnitType time)
        {
            switch (time)
            {
                case TimeUnitType.Second:
                    return 3600;
                case TimeUnitType.Minute:
                    return 60;
                case TimeUnitType.Hour:
                    return 1;
                case TimeUnitType.Day:
                    // The 1.0 numerator forces floating division; 1 / 24 in integers would be 0.
                    return 1.0 / 24; 
                case TimeUnitType.Year:
                    // 24 * 365 is first computed as the integer 8760, then 1.0 / 8760 gives about
                    // 0.000114 years per hour, counting a year as 365 days.
                    return 1.0 / (24 * 365); 
            }
            // The default of 60 matches the Minute fallback of GetTimeType.
            return 60;
        }

        /// <summary>
        /// Keys are the full names that GetAreaType matches. The hectare label is the plural
        /// "HECTARES" and the others are short forms.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string GetAreaUnitAbbreviation(string area)
        {
            switch (area.ToLower().Trim())
            {
                case "acre":
                    return "ACRE";
                case "hectare":
                    return "HECTARES";
                case "squarefeet":
                    return "SQ FT";
                case "squarekilometer":
                    return "SQ KM";
                case "squaremeter":
                    return "SQ M";
                case "squaremile":
                    return "SQ MILE";
                case "squareyard":
                    return "SQ YD";
            }
            return "SQ FT";
        }

        /// <summary>
        /// Each unit accepts its full name and one short alias, for example "hr" for Hour.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static TimeUnitType GetTimeType(string time)
        {
            switch (time.ToLower().Trim())
            {
                case "second":
                case "s":
                    return TimeUnitType.Second;
                case "minute":
                case "min":
                    return TimeUnitType.Minute;
                case "hour":
                case "hr":
                    return TimeUnitType.Hour;
                case "day":
                case "d":
                    return TimeUnitType.Day;
                case "year":
                case "yr":
                    return TimeUnitType.Year;
            }

            // Minute is also the initial value of the TimeType field.
            return TimeUnitType.Minute;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static AngleUnitType GetAngularUnits(string unitsStr)
        {
            // The matching is on lowercased display titles and enum names. Any title not listed
            // here, including "gradians", resolves to Radian.
            switch (unitsStr.ToLower().Trim())
            {
                case "degrees (dec)":
                case "nou_debree_des":
                case "decimal degrees":
                case "degree":
                    return AngleUnitType.Degree;

                // Degrees-minutes-seconds titles also map to Degree, so the enum cannot tell DMS
                // from decimal degrees. Only GetAngularAbbreviation keeps that difference, through
                // "DMS DEGREES".
                case "degrees (dms)":
                case "degrees minutes seconds":
                    return AngleUnitType.Degree;

                case "grad":
                    return AngleUnitType.Grad;
            }
            return AngleUnitType.Radian;
        }

        /// <summary>
        /// Returns target angle units per radian: 180/π ≈ 57.2958 degrees or 200/π ≈ 63.662 grads.
        /// For example, 1.5708 radians × 57.2958 ≈ 90 degrees.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetAngularMultiplier(AngleUnitType angleType)
        {
            switch (angleType)
            {
                case AngleUnitType.Degree:
                    return 57.295779513082320876798154814105;
                case AngleUnitType.Grad:
                    return 63.661977236758134307553505349005;
            }
            // Radian and any other value return 1, leaving radian values unchanged.
            return 1;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string GetAngularAbbreviation(string unitsStr)
        {
            switch (unitsStr.ToLower().Trim())
            {
                case "degrees (dec)":
                case "degree":
                    return "DECIMAL DEGREES";
                case "degrees (dms)":
                    return "DMS DEGREES";
                case "gradians":
                case "grad":
                    return "GRADS";
            }
            // Radian titles and unmatched text give an empty abbreviation.
            return string.Empty;
        }


        /// <summary>
        /// Accepts plural, singular and short forms, plus the prime symbols ' for feet and " for
        /// inches. The plural keys for decimeter and centimeter use the "metres" spelling.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static UnitsValue GetUnitsValue(string unitsStr)
        {
            switch (unitsStr.ToLower().Trim())
            {
                case "feet":
                case "foot":
                case "ft":
                case "'":
                    return UnitsValue.Feet;
                case "miles":
                case "mile":
                case "mi":
                    return UnitsValue.Miles;
                case "inches":
                case "inch":
                case "in":
                case "\"":
                    return UnitsValue.Inches;
                case "meters":
                case "meter":
                case "m":
                    return UnitsValue.Meters;
                case "millimeters":
                case "millimeter":
                case "mm":
                    return UnitsValue.Millimeters;
                case "kilometers":
                case "kilometer":
                case "km":
                    return UnitsValue.Kilometers;
                case "yards":
                case "yard":
                case "yd":
                    return UnitsValue.Yards;
                case "decimetres":
                case "decimeter":
                case "dm":
                    return UnitsValue.Decimeters;
                case "centimetres":
                case "centimeter":
                case "cm":
                    return UnitsValue.Centimeters;
            }

            // Undefined goes straight into GetConversionFactor in SetUnitsOfMeasure when the
            // setting text is not recognized.
            return UnitsValue.Undefined;
        }

        /// <summary>
        /// Uses the same key set as GetUnitsValue, so a text that resolves to a unit also gets its
        /// matching name. Any new unit added to one switch must be added to the other to keep the
        /// enum and abbreviation fields paired.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string GetCivilUnitAbbrev(string unitStr)
        {
            switch (unitStr.ToLower().Trim())
            {
                case "feet":
                case "foot":
                case "ft":
                case "'":
                    return "FEET";
                case "miles":
                case "mile":
                case "mi":
                    return "MILES";
                case "inches":
                case "inch":
                case "in":
                case "\"":
                    return "INCHES";
                case "meters":
                case "meter":
                case "m":
                    return "METERS";
                case "millimeters":
                case "millimeter":
                case "mm":
                    return "MILLIMETERS";
                case "kilometers":
                case "kilometer":
                case "km":
                    return "KILOMETERS";
                case "yards":
                case "yard":
                case "yd":
                    return "YARDS";
                case "decimetres":
                case "decimeter":
                case "dm":
                    return "DECIMETERS";
                case "centimetres":
                case "centimeter":
                case "cm":
                    return "CENTIMETERS";
            }

            // Unmatched text gives an empty abbreviation, paired with Undefined from
            // GetUnitsValue.
            return string.Empty;
        }
        /// <summary>
        /// Reuses the angle lookups to turn a value shown in degrees or grads back into radians,
        /// and returns the result as a string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ConvertMetricToImperialAngle(string value, string angleType)
        {
            // Null, empty or whitespace input returns an empty string instead of the original
            // input.
            if (string.IsNullOrWhiteSpace(value))
            {
                return string.Empty;
            }

            // angleType passes through GetTitle first, so the switch in GetAngularUnits matches
            // against that title text.
            var angleUnitType = GetAngularUnits(angleType.GetTitle());
            // Radians need no conversion, and any title GetAngularUnits does not match also counts
            // as radians, so the input string comes back unchanged.
            if (angleUnitType != AngleUnitType.Radian)
            {
                var multiplier = GetAngularMultiplier(angleUnitType);
                // Dividing by the multiplier undoes GetAngularMultiplier; for example, "90" with a
                // degree title becomes 90 / 57.2958 ≈ 1.5708. ToString without a format uses the
                // current culture.
                value = (value.GetDoubleValue() / multiplier).ToString();
            }
            return value;
        }
    }
}
