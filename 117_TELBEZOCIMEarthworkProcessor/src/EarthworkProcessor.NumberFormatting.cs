/*
 * Turns raw earthwork quantities into display strings and supplies small drawing helpers for
 * labels. FormatNumber first tries to read the formatter's unit as an area unit, then as a volume
 * unit, then as a distance unit, and rescales the value with the first one that parses. It then
 * builds a number format from the user's digit settings, applies the chosen rounding and adds the
 * unit symbol when asked. The remaining helpers map justification values to MText attachment
 * points, collect MText ids from model space, and warn when labels are enabled but the label
 * column setup lacks a required column.
 */
namespace TELBEZO.CIM.EarthworkProcessor
{
    using TELBEZO.CIM.EarthworkProcessor.Classes.Bundles;
    using TELBEZO.CIM.EarthworkProcessor.Enums;
    using TELBEZO.CIM.EarthworkProcessor.Models;
    using TELBEZO.CIM.EarthworkProcessor.Wrappers;
    using TELBEZO.Util.LoggingTools;
    using TELBEZO.Wpf.Shared;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Windows;

    using Autodesk.AutoCAD.ApplicationServices;
    using Autodesk.AutoCAD.DatabaseServices;
    using Autodesk.AutoCAD.Geometry;
    using Autodesk.AutoCAD.Runtime;
    using Autodesk.Civil;
    using Autodesk.Civil.ApplicationServices;
    using Autodesk.Civil.DatabaseServices;
    using Autodesk.Civil.DatabaseServices.Styles;
    using Autodesk.Civil.Settings;

    using acApp2 = Autodesk.AutoCAD.ApplicationServices.Application;
    using gp = Autodesk.AutoCAD.Geometry.Point3d;
    
    partial class EarthworkProcessor : ProgressReporter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        static string FormatNumber(double value, NumericFieldFormattings formatter, bool fullsymbol = false, bool useFormatter = true)
        {
            // Stays empty when no unit is set or no parser accepts it, so nothing is appended to
            // the result.
            string symbol = string.Empty;

            // With a null unit the value is formatted as given, with no scaling.
            if (formatter.Unit != null)
            {
                bool success = false;

                // Order matters: a unit name that parses in more than one enum is taken as an area
                // unit first, and later parsers run only while success is still false. If none
                // parse, value and symbol are left unchanged.
                ConvertArea(ref value, formatter, ref symbol, ref success);
                if (!success)
                {
                    ConvertVolume(ref value, formatter, ref symbol, ref success);
                }
                if (!success)
                {
                    ConvertDistance(ref value, formatter, ref symbol, ref success);
                }
                // The value stays converted even when the symbol is dropped; only the suffix is
                // removed.
                if (!fullsymbol)
                {
                    symbol = string.Empty;
                }
            }

            // A clone is needed because the invariant culture's NumberFormatInfo is read-only, and
            // the properties below are assigned. When dif is null, or useFormatter is false, this
            // invariant copy is used with only the decimal digits set.
            System.Globalization.NumberFormatInfo formatInfo =
                                        System.Globalization.CultureInfo.InvariantCulture.NumberFormat.Clone() as
                                            System.Globalization.NumberFormatInfo;
            if (useFormatter)
            {
                DigitFormattings dif = UserSettings.GetInstance().EarthworkProcessorSettings.DigitFormattings;
                if (dif != null)
                {
                    // Only the base culture comes from the current UI culture here. The decimal
                    // separator, group separator and group sizes set below still overwrite its
                    // values.
                    if (dif.DigitGrouping.Equals(DigitGrouping.UseOperatingSystemSetting.ToString()))
                    {
                        formatInfo = System.Globalization.CultureInfo.CurrentUICulture.NumberFormat.Clone() as
                                            System.Globalization.NumberFormatInfo;
                    }
                        
                    // Any decimal character setting other than Comma falls to the second resource
                    // string.
                    formatInfo.NumberDecimalSeparator = dif.DecimalCharacter.Equals(DecimalCharacter.Comma.ToString()) ? StringResources.Get(2094) : StringResources.Get(2006);

                    // Any grouping symbol other than Period or Space falls to the last branch.
                    if (dif.DigitGroupingSymbol.Equals(DigitGroupingSymbol.Period.ToString()))
                    {
                        formatInfo.NumberGroupSeparator = StringResources.Get(2006);
                    }
                    else if (dif.DigitGroupingSymbol.Equals(DigitGroupingSymbol.Space.ToString()))
                    {
                        formatInfo.NumberGroupSeparator = StringResources.Get(2100);
                    }
                    else
                    {
                        formatInfo.NumberGroupSeparator = StringResources.Get(2094);
                    }

                    // A sizes array of {3, 2} groups the first three digits and every later pair,
                    // so 12345678 is shown as 1,23,45,678 with a comma separator.
                    if (dif.DigitGrouping.Equals(DigitGrouping.Three.ToString()))
                    {
                        formatInfo.NumberGroupSizes = new int[] { 3 };
                    }
                    else if (dif.DigitGrouping.Equals(DigitGrouping.ThreeTwo.ToString()))
                    {
                        formatInfo.NumberGroupSizes = new int[] { 3, 2 };
                    }
                    else if (dif.DigitGrouping.Equals(DigitGrouping.Four.ToString()))
                    {
                        formatInfo.NumberGroupSizes = new int[] { 4 };
                    }
                    else
                    {
                        // Any other grouping value, including the operating-system setting, gets a
                        // single size of 0, which turns grouping off.
                        formatInfo.NumberGroupSizes = new int[] { 0 };
                    }
                }
            }

            // Precision is either a special resource value, which defers to GetVolumePrecision, or
            // a numeric string. int.Parse throws on anything else, and NumberDecimalDigits rejects
            // values outside 0 to 99.
            formatInfo.NumberDecimalDigits = formatter.Precision.Equals(StringResources.Get(2106)) ? int.Parse(GetVolumePrecision()) : int.Parse(formatter.Precision);

            string result;
            // Rounding is matched by enum name, so the formatter's Rounding and Precision must not
            // be null. Ceiling, Floor and Truncate all yield whole numbers before formatting, for
            // example 2.1 becomes 3, 2, and 2, and -2.7 becomes -2, -3, and -2.
            if (formatter.Rounding.Equals(Rounding.RoundUp.ToString()))
            {
                result = Math.Ceiling(value).ToString(StringResources.Get(2152), formatInfo);
            }
            else if (formatter.Rounding.Equals(Rounding.RoundDown.ToString()))
            {
                result = Math.Floor(value).ToString(StringResources.Get(2152), formatInfo);
            }
            else if (formatter.Rounding.Equals(Rounding.RoundNormal.ToString()))
            {                
                // Rounding to 8 places with midpoints away from zero pre-rounds the value, and the
                // format string then does the final rounding to NumberDecimalDigits.
                result = Math.Round(value, 8, MidpointRounding.AwayFromZero).ToString(StringResources.Get(2152), formatInfo);
            }
            else
            {
                result = Math.Truncate(value).ToString(StringResources.Get(2152), formatInfo);
            }

            return result + symbol;
        }

        /// <summary>
        /// Distances are treated as metres unless the drawing unit is feet, and each branch picks a
        /// factor for that base.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void ConvertDistance(ref double value, NumericFieldFormattings formatter, ref string symbol, ref bool success)
        {
            try
            {
                // The parse ignores case, so "meter" and "Meter" both match. Any name that is not
                // a DistanceUnit member throws, and the catch leaves success, value and symbol as
                // they were.
                DistanceUnit distanceUnit = (DistanceUnit)Enum.Parse(typeof(DistanceUnit), formatter.Unit, true);

                // Set before the switch, so a parsed value that matches no case still counts as
                // success but leaves value and symbol unchanged.
                success = true;

                switch (distanceUnit)
                {
                    case DistanceUnit.Meter:
                        // Example: in a feet drawing, 32.81 becomes 32.81 / 3.281 = 10 metres. In
                        // any other drawing the value is kept.
                        value = GetDrawingUnits() == DrawingUnitType.Feet ? value / 3.281 : value * 1;
                        symbol = StringResources.Get(2158);
                        break;
                    case DistanceUnit.Kilometer:
                        value = GetDrawingUnits() == DrawingUnitType.Feet ? value / 3281 : value / Math.Pow(10, 3);
                        symbol = StringResources.Get(2166);
                        break;
                    case DistanceUnit.Decimeter:
                        value = GetDrawingUnits() == DrawingUnitType.Feet ? value * 3.048 : value * Math.Pow(10, 1);
                        symbol = StringResources.Get(2176);
                        break;
                    case DistanceUnit.Millimeter:
                        value = GetDrawingUnits() == DrawingUnitType.Feet ? value * 305 : value * Math.Pow(10, 3);
                        symbol = StringResources.Get(2186);
                        break;
                    case DistanceUnit.Foot:
                        // Example: in a non-feet drawing, 10 becomes 32.81 feet.
                        value = GetDrawingUnits() == DrawingUnitType.Feet ? value * 1 : value * 3.281;
                        symbol = StringResources.Get(2196);
                        break;
                    case DistanceUnit.Inch:
                        value = GetDrawingUnits() == DrawingUnitType.Feet ? value * 12 : value * 39.37;
                        symbol = StringResources.Get(2206);
                        break;
                    case DistanceUnit.Yard:
                        value = GetDrawingUnits() == DrawingUnitType.Feet ? value / 3 : value * 1.094;
                        symbol = StringResources.Get(2216);
                        break;
                    case DistanceUnit.Mile:
                        value = GetDrawingUnits() == DrawingUnitType.Feet ? value / 5280 : value / 1609;
                        symbol = StringResources.Get(2226);
                        break;
                }
            }
            catch
            {
                // ignored
            }
        }
        
        /// <summary>
        /// Follows the same parse, flag and scale pattern as ConvertDistance, with cubic feet as
        /// the base in feet drawings and cubic metres otherwise.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void ConvertVolume(ref double value, NumericFieldFormattings formatter, ref string symbol, ref bool success)
        {
            try
            {
                Enums.VolumeUnit volumeUnit = (Enums.VolumeUnit)Enum.Parse(typeof(Enums.VolumeUnit), formatter.Unit, true);

                success = true;

                switch (volumeUnit)
                {
                    case Enums.VolumeUnit.CubicMeter:
                        value = GetDrawingUnits() == DrawingUnitType.Feet ? value / 35.315 : value * 1;
                        symbol = StringResources.Get(2236);
                        break;
                    case Enums.VolumeUnit.CubicFoot:
                        value = GetDrawingUnits() == DrawingUnitType.Feet ? value * 1 : value * 35.315;
                        symbol = StringResources.Get(2246);
                        break;
                    case Enums.VolumeUnit.CubicYard:
                        // Example: 270 cubic feet in a feet drawing gives 270 / 27 = 10 cubic
                        // yards.
                        value = GetDrawingUnits() == DrawingUnitType.Feet ? value / 27 : value * 1.308;
                        symbol = StringResources.Get(2256);
                        break;
                }
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Tried first by FormatNumber, so its parse failure is the normal path for volume and
        /// distance units. The base is square feet in feet drawings and square metres otherwise.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void ConvertArea(ref double value, NumericFieldFormattings formatter, ref string symbol, ref bool success)
        {
            try
            {
                AreaUnit areaUnit = (AreaUnit)Enum.Parse(typeof(AreaUnit), formatter.Unit, true);

                success = true;

                switch (areaUnit)
                {
                    case Enums.AreaUnit.SquareMeter:
                        // Example: 1076.39 square feet in a feet drawing gives 1076.39 / 10.7639 =
                        // 100 square metres.
                        value = GetDrawingUnits() == DrawingUnitType.Feet ? value / 10.7639 : value * 1;
                        symbol = StringResources.Get(2266);
                        break;
                    case Enums.AreaUnit.SquareFoot:
                        value = GetDrawingUnits() == DrawingUnitType.Feet ? value * 1 : value * 10.7639;
                        symbol = StringResources.Get(2276);
                        break;
                    case Enums.AreaUnit.Acre:
                        value = GetDrawingUnits() == DrawingUnitType.Feet ? value / 43560 : value / 4047;
                        symbol = StringResources.Get(2286);
                        break;
                    case Enums.AreaUnit.Hectare:
                        // Example: 25000 square metres in a non-feet drawing gives 2.5 hectares.
                        value = GetDrawingUnits() == DrawingUnitType.Feet ? value / 107639 : value / 10000;
                        symbol = StringResources.Get(2296);
                        break;
                    case Enums.AreaUnit.SquareKilometer:
                        value = GetDrawingUnits() == DrawingUnitType.Feet ? value / 1.076e7 : value / (1000 * 1000);
                        symbol = StringResources.Get(2306);
                        break;
                    case Enums.AreaUnit.SquareMile:
                        value = GetDrawingUnits() == DrawingUnitType.Feet ? value / 2.788e7 : value / (1000 * 1000 * 2.59);
                        symbol = StringResources.Get(2318);
                        break;
                    case Enums.AreaUnit.SquareYard:
                        value = GetDrawingUnits() == DrawingUnitType.Feet ? value / 9 : value * 1.196;
                        symbol = StringResources.Get(2332);
                        break;
                }
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Maps each of the nine Justification values to the AttachmentPoint of the same name. Any
        /// other value, such as an out-of-range cast, throws an ArgumentException with a resource
        /// message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static AttachmentPoint ToAttachmentPoint(Justification justification)
        {
            switch (justification)
            {
                case Justification.TopLeft:
                    return AttachmentPoint.TopLeft;
                case Justification.TopCenter:
                    return AttachmentPoint.TopCenter;
                case Justification.TopRight:
                    return AttachmentPoint.TopRight;
                case Justification.MiddleLeft:
                    return AttachmentPoint.MiddleLeft;
                case Justification.MiddleCenter:
                    return AttachmentPoint.MiddleCenter;
                case Justification.MiddleRight:
                    return AttachmentPoint.MiddleRight;
                case Justification.BottomLeft:
                    return AttachmentPoint.BottomLeft;
                case Justification.BottomCenter:
                    return AttachmentPoint.BottomCenter;
                case Justification.BottomRight:
                    return AttachmentPoint.BottomRight;
                default:
                    throw new ArgumentException(StringResources.Get(2342));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static List<ObjectId> GetMTextIds(Transaction trans, Database db)
        {
            // Model space is opened for read only, and the bundle is disposed when the block
            // exits.
            using (ModelSpaceBundle msBundle = new ModelSpaceBundle(trans, db, OpenMode.ForRead, OpenMode.ForRead))
            {
                // The match is an exact class comparison, so only entities whose runtime class is
                // MText itself are collected. Checking ObjectId.ObjectClass avoids opening each
                // entity.
                RXClass rxClass = RXObject.GetClass(typeof(MText));
                // The list constructor enumerates model space at once, while the bundle is still
                // open. A deferred query returned from here would be enumerated only after
                // disposal.
                return new List<ObjectId>(from ObjectId id in msBundle.ModelSpace
                                          where id.ObjectClass == rxClass
                                          select id);
            }
        }
        
        /// <summary>
        /// Runs only a check and never changes settings. An empty list, or one where no set enables
        /// labels, shows nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CheckLabelColumns(List<EarthworkSetWrapper> earthworksets)
        {
            if (earthworksets.Exists(x => x.EnableLabel))
            {
                // The column is found by exact, case-sensitive name comparison with the enum
                // member's name.
                if (!UserSettings.GetInstance().EarthworkProcessorSettings.LabelSettings.DataColumns.Exists(x => x.Name.Equals(DataTransform.AEN.ToString())))
                {
                    // Only an information box is shown, and the caller's processing is not
                    // stopped.
                    MessageBox.Show(StringResources.Get(2372), StringResources.Get(1088), MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
        }
    }
}
