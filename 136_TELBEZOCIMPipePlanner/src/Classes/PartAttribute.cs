/*
 * Builds the catalogue of part attributes for pipes, structures or both. Each PartAttribute pairs
 * fixed metadata (Id, Name, DisplayName, data type, unit type, read-only flag, NetworkType and
 * AttributeGroup) with delegates that read or write one value as text. Getters read from
 * part.XDataParts, part.Edge or part.Node, convert where needed with ConvertFromAutoCAD and
 * ToMillimeter, and return a string. Setters take the caller's transaction, two document objects,
 * the profile name and the new text, and return a bool. Many XData setters change the in-memory
 * XDataParts, hand it to TELBEZOPipePlannerXData.Set, then use a None check on its Properties to
 * decide whether to mirror the value into a part attribute with SetAttribute. Structure entries in
 * the Pipe_In and Pipe_Out groups use index-taking delegates that reach a connected pipe through
 * part.Edge(index) with null-conditional calls.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Enums;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Document = Autodesk.AutoCAD.ApplicationServices.Document;
using System.Runtime.CompilerServices;

namespace TELBEZO.CIM.PipePlanner.Classes
{
    public partial class PartAttribute
    {
        /// <summary>
        /// NoInlining stops the JIT from inlining this method into its callers, so it stays a
        /// separate frame in stack traces and profiles. Nothing in the method body depends on this
        /// attribute.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEnumerable<PartAttribute> GetAttributes()
        {
            // The array and every delegate in it are built anew on each call, so changing a
            // returned entry has no effect on later calls. Id values in the list are distinct but
            // not contiguous; for example 1, 48, 71 and 73 are absent. Name is reused:
            // XX_PP_PART_NAME appears under Ids 120, 88 and 99. A lookup by Name alone can
            // therefore match several entries, and NetworkType or AttributeGroup is needed to tell
            // them apart.
            return new PartAttribute[]
            {
                new PartAttribute()
                {
                    // Most entries in the list follow this shape. GetValue gets the part, the
                    // transaction and the profile name and returns text. SetValue also gets two
                    // document objects and the new text, and returns true when the write is
                    // accepted. Entries without SetValue, such as Id 121 just below, only offer
                    // reading.
                    Id = 120,
                    Name = "XX_PP_PART_NAME",
                    DisplayName = "XX_PP_PART_NAME",
                    DataType = AttributeDataType.StringAttribute,
                    IsReadOnly = false,
                    NetworkType = NetworkType.Both,
                    AttributeGroup = AttributeGroup.General,
                    GetValue = (part, tr, profileName) => part.XDataParts.Name,
                    SetValue = (part, tr, cDoc, doc, profileName, value) =>
                    {
                        // Order matters here. The in-memory XDataParts is changed first, so the
                        // Set call and the attribute write that follow both work from the new
                        // name. This lambda does no trimming or validation of the text before
                        // assigning it.
                        part.XDataParts.Name = value;
                        // TELBEZOPipePlannerXData.Set receives the whole XDataParts object, not
                        // just the changed field. Any other in-memory changes already made on that
                        // object are handed over in the same call.
                        TELBEZOPipePlannerXData.Set(part.XDataParts);

                        // The None check runs first. When it holds for a property named
                        // XX_PP_PART_NAME (compared ignoring case), || short-circuits and true is
                        // returned without calling SetAttribute. Otherwise the result is
                        // SetAttribute's bool. A false result therefore means the XData has
                        // already been changed and handed to Set, but the attribute write did not
                        // succeed.
                        return part.XDataParts.Properties.None(x => x.Name.Equals("XX_PP_PART_NAME", StringComparison.OrdinalIgnoreCase)) || part.SetAttribute("XX_PP_PART_NAME", value, tr);
                    }
                },
                new PartAttribute()
                {
                    Id = 2,
                    Name = "XX_PP_DESIGN_NAME",
                    DisplayName = "XX_PP_DESIGN_NAME",
                    DataType = AttributeDataType.StringAttribute,
                    IsReadOnly = false,
                    NetworkType = NetworkType.Both,
                    AttributeGroup = AttributeGroup.General,
                    GetValue = (part, tr, profileName) => part.XDataParts.DesignName,
                    SetValue = (part, tr, cDoc, doc, profileName, value) =>
                    {
                        // Design name uses the same three steps as the part name entry: set the
                        // in-memory field, pass the object to Set, then optionally mirror the
                        // value to the XX_PP_DESIGN_NAME attribute.
                        part.XDataParts.DesignName = value;
                        // Set runs before the attribute step. A later false result still leaves
                        // the XData changed, so callers cannot read false as "nothing happened".
                        TELBEZOPipePlannerXData.Set(part.XDataParts);
                        // The literal in the None check and the one passed to SetAttribute are the
                        // same as this entry's Name. Because the comparison ignores case, a
                        // property stored as xx_pp_design_name also counts as a match.
                        return part.XDataParts.Properties.None(x => x.Name.Equals("XX_PP_DESIGN_NAME", StringComparison.OrdinalIgnoreCase)) || part.SetAttribute("XX_PP_DESIGN_NAME", value, tr);
                    }
                },
                new PartAttribute()
                {
                    Id = 121,
                    Name = "XX_PP_FAMILY_NAME",
                    DisplayName = "XX_PP_FAMILY_NAME",
                    DataType = AttributeDataType.StringAttribute,
                    IsReadOnly = true,
                    NetworkType = NetworkType.Both,
                    AttributeGroup = AttributeGroup.General,
                    GetValue = (part, tr, profileName) => part.XDataParts.FamilyName,
                },
                new PartAttribute()
                {
                    Id = 3,
                    Name = "XX_PP_PIPE_DIAMETER",
                    DataType = AttributeDataType.StringAttribute,
                    DisplayName = "XX_PP_INNER_DIAMETER",
                    IsReadOnly = false,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.General,
                    GetValue = (part, tr, profileName) => part.XDataParts.InnerDiameter.ToString(),
                    SetValue = (part, tr, cDoc, doc, profileName, value) =>
                    {
                        // Worked inputs: "250mm" becomes "250" and parses to 250. "250 mm" becomes
                        // "250 ", which Float style accepts because trailing white space is
                        // allowed. "1e2" parses to 100 through the exponent flag. "1.5mm" gives
                        // 1.5. "1,5" fails because Float does not allow a group separator. Replace
                        // removes every "mm", not only a trailing one. A null value throws on
                        // Replace before any parsing happens.
                        decimal realDecimal;
                        //Remove possible mm at the end, and use invariant culture when parsing to decimal
                        if (!decimal.TryParse(value.Replace("mm", ""), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out realDecimal))
                            return false; //Invalid number

                        // This line runs only after a successful parse. A rejected input returns
                        // false and leaves InnerDiameter, the XData and the attribute untouched.
                        part.XDataParts.InnerDiameter = realDecimal;
                        // Set sees the new decimal before the attribute is synced, in the same
                        // order as the name entries.
                        TELBEZOPipePlannerXData.Set(part.XDataParts);

                        // The attribute receives realDecimal passed through ToInvariantString, not
                        // the raw input, so a "250mm" entry is written without its suffix.
                        // GetValue instead uses plain decimal.ToString, which formats with the
                        // current culture.
                        return part.XDataParts.Properties.None(x => x.Name.Equals("XX_PP_PIPE_DIAMETER", StringComparison.OrdinalIgnoreCase)) || part.SetAttribute("XX_PP_PIPE_DIAMETER", realDecimal.ToInvariantString(), tr);
                    }
                },
                new PartAttribute()
                {
                    Id = 4,
                    Name = "XX_PP_INSIDE_HEIGHT",
                    DataType = AttributeDataType.StringAttribute,
                    DisplayName = "XX_PP_INNER_HEIGHT",
                    IsReadOnly = false,
                    NetworkType = NetworkType.Both,
                    AttributeGroup = AttributeGroup.General,
                    GetValue = (part, tr, profileName) => part.XDataParts.InnerHeight.ToString(),
                    SetValue = (part, tr, cDoc, doc, profileName, value) =>
                    {
                        // Inner height parses the same way as inner diameter but is marked
                        // NetworkType.Both, so structure parts can use this setter too. For
                        // example, "0.8mm" stores 0.8. "0.8 m" fails because the remaining "m" is
                        // not part of a number.
                        decimal realDecimal;
                        //Remove possible mm at the end, and use invariant culture when parsing to decimal
                        if (!decimal.TryParse(value.Replace("mm", ""), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out realDecimal))
                            return false; //Invalid number

                        // Reached only for valid numbers. The decimal is stored as parsed, with no
                        // ConvertToAutoCAD step, unlike the elevation and station setters further
                        // down.
                        part.XDataParts.InnerHeight = realDecimal;
                        // Nothing from the Set call feeds the returned bool. The result depends
                        // only on the None check and on SetAttribute.
                        TELBEZOPipePlannerXData.Set(part.XDataParts);
                        // Example: input "1200" makes SetAttribute receive the invariant text of
                        // 1200 when the None check does not hold, and the result is that call's
                        // bool. When the None check holds, true comes back without any attribute
                        // write.
                        return part.XDataParts.Properties.None(x => x.Name.Equals("XX_PP_INSIDE_HEIGHT", StringComparison.OrdinalIgnoreCase)) || part.SetAttribute("XX_PP_INSIDE_HEIGHT", realDecimal.ToInvariantString(), tr);
                    }
                },
                new PartAttribute()
                {
                    Id = 5,
                    Name = "XX_PP_INSIDE_WIDTH",
                    DataType = AttributeDataType.StringAttribute,
                    DisplayName = "XX_PP_INNER_WIDTH",
                    IsReadOnly = false,
                    NetworkType = NetworkType.Both,
                    AttributeGroup = AttributeGroup.General,
                    GetValue = (part, tr, profileName) => part.XDataParts.InnerWidth.ToString(),
                    SetValue = (part, tr, cDoc, doc, profileName, value) =>
                    {
                        //Remove possible mm at the end, and use invariant culture when parsing to decimal
                        decimal realDecimal;
                        // Same parsing rule as the height setter: "600mm" yields 600, while "abc"
                        // returns false before any field is touched.
                        if (!decimal.TryParse(value.Replace("mm", ""), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out realDecimal))
                            return false; //Invalid number

                        // InnerWidth changes in memory only after the number is known to be valid.
                        part.XDataParts.InnerWidth = realDecimal;
                        // Because the object goes to Set before the attribute step, the width
                        // change has already been handed over even if the attribute write then
                        // fails.
                        TELBEZOPipePlannerXData.Set(part.XDataParts);
                        // The attribute text comes from the parsed decimal through
                        // ToInvariantString, so a typed unit suffix never reaches the attribute;
                        // the input is not copied verbatim.
                        return part.XDataParts.Properties.None(x => x.Name.Equals("XX_PP_INSIDE_WIDTH", StringComparison.OrdinalIgnoreCase)) || part.SetAttribute("XX_PP_INSIDE_WIDTH", realDecimal.ToInvariantString(), tr);
                    }
                },
                new PartAttribute()
                {
                    Id = 6,
                    Name = "XX_PP_INNER_SURFACE_AREA",
                    DataType = AttributeDataType.StringAttribute,
                    DisplayName = "XX_PP_INNER_SURFACE_AREA_FORM",
                    IsReadOnly = true,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.Geometry,
                    GetValue = (part, tr, profileName) => part.XDataParts.Area_Inner.ToString()
                },
                new PartAttribute()
                {
                    Id = 7,
                    Name = "XX_PP_INNER_VOLUME",
                    DataType = AttributeDataType.StringAttribute,
                    DisplayName = "XX_PP_INNER_VOLUME_FORM",
                    IsReadOnly = true,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.Geometry,
                    GetValue = (part, tr, profileName) => part.XDataParts.Volume_InnerPerLengthUnit.ToString()
                },
                new PartAttribute()
                {
                    Id = 8,
                    Name = "XX_PP_OUTER_SURFACE_AREA",
                    DataType = AttributeDataType.StringAttribute,
                    DisplayName = "XX_PP_OUTER_SURFACE_AREA",
                    IsReadOnly = true,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.Geometry,
                    GetValue = (part, tr, profileName) => part.XDataParts.Area_Outer.ToString()
                },
                new PartAttribute()
                {
                    Id = 9,
                    Name = "XX_PP_QUERY_OUTER_VOLUME",
                    DataType = AttributeDataType.StringAttribute,
                    DisplayName = "XX_PP_QUERY_OUTER_VOLUME_FORM",
                    IsReadOnly = true,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.Geometry,
                    GetValue = (part, tr, profileName) => part.XDataParts.Volume_OuterPerLengthUnit.ToString()
                },
                new PartAttribute()
                {
                    Id = 10,
                    Name = "XX_PP_QUERY_WEIGHT",
                    DataType = AttributeDataType.StringAttribute,
                    DisplayName = "XX_PP_QUERY_WEIGHT_FORM",
                    IsReadOnly = true,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.Geometry,
                    GetValue = (part, tr, profileName) => part.XDataParts.Weight.ToString()
                },
                new PartAttribute()
                {
                    Id = 11,
                    Name = "XX_PP_PIPE_LENGTH",
                    DisplayName = string.Format("XX_PP_PIPE_LENGTH_FORM", PropUnitConverter.DistanceUnit),
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Distance,
                    IsReadOnly = true,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.Geometry,
                    // ReSharper disable once ExceptionNotDocumented
                    GetValue = (part, tr, profileName) => part.Edge.OuterProfile.GetOuterProfileLength(tr).ConvertFromAutoCAD().ToString(),
                },
                new PartAttribute()
                {
                    Id = 12,
                    Name = "XX_PP_PLAN_LENGTH",
                    DisplayName = string.Format("XX_PP_PLAN_LENGTH_FORM", PropUnitConverter.DistanceUnit),
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Distance,
                    IsReadOnly = true,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.Geometry,
                    GetValue = (part, tr, profileName) => { return part.Edge.Length.ConvertFromAutoCAD().ToString(); }
                },
                new PartAttribute()
                {
                    Id = 13,
                    Name = "XX_PP_START_ELEVATION",
                    DisplayName = "XX_PP_START_ELEVATION_FORM",
                    DataType = AttributeDataType.DoubleAttribute,
                    IsReadOnly = false,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.Geometry,
                    GetValue = (part, tr, profileName) =>
                    {
                        // Start elevation is read through the edge with the caller's transaction,
                        // then converted with ConvertFromAutoCAD before it is formatted.
                        var edge = part.Edge;
                        // With a debugger attached, the text gains a level suffix, for example
                        // "12.5 (Level 3)". The displayed value then differs between debug
                        // sessions and normal runs, and the debug form is no longer a plain
                        // number.
                        if (Debugger.IsAttached)
                        {
                            // The interpolated elevation is formatted with the current culture,
                            // the same as the ToString call on the normal path.
                            return $"{edge.GetStartPointElevation(tr).ConvertFromAutoCAD()} (Level {edge.GetStartLevelNumber().ToString()})";
                        }
                        // Normal path: only the converted elevation is returned. Under a culture
                        // whose decimal separator is a comma, the text contains a comma.
                        return edge.GetStartPointElevation(tr).ConvertFromAutoCAD().ToString();
                    },
                    SetValue = (part, tr, cDoc, doc, profileName, value) => part.Edge.SetStartPointElevation(tr, value.ConvertToAutoCAD())
                },
                new PartAttribute()
                {
                    Id = 14,
                    Name = "XX_PP_END_ELEVATION",
                    DisplayName = "XX_PP_END_ELEVATION_FORM",
                    DataType = AttributeDataType.DoubleAttribute,
                    IsReadOnly = false,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.Geometry,
                    GetValue = (part, tr, profileName) =>
                    {
                        // End elevation works like the start entry, reading GetEndPointElevation
                        // with the same transaction.
                        var edge = part.Edge;
                        // Debugger-only detail: the end level number is appended, for example
                        // "11.9 (Level 2)".
                        if (Debugger.IsAttached)
                        {
                            // ToString is called explicitly inside the interpolation, so the
                            // number is formatted with the current culture before it is inserted.
                            return $"{edge.GetEndPointElevation(tr).ConvertFromAutoCAD().ToString()} (Level {edge.GetEndLevelNumber().ToString()})";
                        }
                        // Without a debugger, the result is just the converted end elevation as
                        // text.
                        return edge.GetEndPointElevation(tr).ConvertFromAutoCAD().ToString();
                    },
                    SetValue = (part, tr, cDoc, doc, profileName, value) => part.Edge.SetEndPointElevation(tr, value.ConvertToAutoCAD())
                },
                new PartAttribute()
                {
                    Id = 15,
                    Name = "XX_PP_CUSHION",
                    DisplayName = "XX_PP_CUSHION",
                    DataType = AttributeDataType.DoubleAttribute,
                    IsReadOnly = true,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.Geometry,
                    GetValue = (part, tr, profileName) => part.Edge.Cushion.ToString()
                },
                new PartAttribute()
                {
                    Id = 16,
                    Name = "XX_PP_SMALLEST_COVER",
                    DisplayName = string.Format("XX_PP_SMALLEST_COVER_HEIGHT_FORM", PropUnitConverter.ElevationUnit),
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Elevation,
                    IsReadOnly = false,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.Geometry,
                    GetValue = (part, tr, profileName) => part.Edge.SmallestCover.ToString(),
                    SetValue = (part, tr, cDoc, doc, profileName, value) => part.Edge.SetHydraulicSpecification(tr, minimumCover: value.ConvertToAutoCAD())
                },
                new PartAttribute()
                {
                    Id = 17,
                    Name = "XX_PP_FORCED_MAIN_MINIMUM_COVER",
                    DisplayName = string.Format("XX_PP_FORCED_MAIN_MINIMUM_COVER_FORM", PropUnitConverter.ElevationUnit),
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Elevation,
                    IsReadOnly = false,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.Geometry,
                    GetValue = (part, tr, profileName) => part.Edge.ForcedMainMinimumCover.ToString(),
                    SetValue = (part, tr, cDoc, doc, profileName, value) => part.Edge.SetHydraulicSpecification(tr, forcedMainMinimumCover: value.ConvertToAutoCAD())
                },
                new PartAttribute()
                {
                    Id = 18,
                    Name = "XX_PP_PIPE_MINIMUM_ELEVATION",
                    DisplayName = string.Format("XX_PP_PIPE_MINIMUM_ELEVATION_FORM", PropUnitConverter.ElevationUnit),
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Elevation,
                    IsReadOnly = false,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.Geometry,
                    GetValue = (part, tr, profileName) => part.Edge.MinCover.ToString(),
                    SetValue = (part, tr, cDoc, doc, profileName, value) => part.Edge.SetMinCover(tr, value.ConvertToAutoCAD())
                },
                new PartAttribute()
                {
                    Id = 19,
                    Name = "XX_PP_PIPE_MAXIMUM_ELEVATION",
                    DisplayName = string.Format("XX_PP_PIPE_MAXIMUM_ELEVATION_FORM", PropUnitConverter.ElevationUnit),
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Elevation,
                    IsReadOnly = false,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.Geometry,
                    GetValue = (part, tr, profileName) => part.Edge.MaxCover.ToString(),
                    SetValue = (part, tr, cDoc, doc, profileName, value) => part.Edge.SetMaxCover(tr, value.ConvertToAutoCAD())
                },
                new PartAttribute()
                {
                    Id = 20,
                    Name = "XX_PP_PIPE_ORIENTATION",
                    DisplayName = string.Format("XX_PP_PIPE_ORIENTATION_FORM", PropUnitConverter.CoordinateUnit),
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Coordinates,
                    IsReadOnly = true,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.Geometry,
                    GetValue = (part, tr, profileName) => part.Edge.Orientation.ConvertFromAutoCAD().ToString()
                },
                new PartAttribute()
                {
                    Id = 21,
                    Name = "XX_PP_PIPE_ABSOLUTE_ORIENTATION",
                    DisplayName = string.Format("XX_PP_PIPE_ABSOLUTE_ORIENTATION_FORM", PropUnitConverter.CoordinateUnit),
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Coordinates,
                    IsReadOnly = true,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.Geometry,
                    GetValue = (part, tr, profileName) => part.Edge.AbsoluteOrientation.ConvertFromAutoCAD().ToString()
                },
                new PartAttribute()
                {
                    Id = 22,
                    Name = "XX_PP_PIPE_LOCAL_ORIENTATION",
                    DisplayName = string.Format("XX_PP_PIPE_LOCAL_ORIENTATION_FORM", PropUnitConverter.CoordinateUnit),
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Coordinates,
                    IsReadOnly = true,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.Geometry,
                    GetValue = (part, tr, profileName) => part.Edge.Orientation.ConvertFromAutoCAD().ToString()
                },
                new PartAttribute()
                {
                    Id = 23,
                    Name = "XX_PP_PIPE_ABSOLUTE_LOCAL_ORIENTATION",
                    DisplayName = string.Format("XX_PP_PIPE_ABSOLUTE_LOCAL_ORIENTATION_FORM", PropUnitConverter.CoordinateUnit),
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Coordinates,
                    IsReadOnly = true,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.Geometry,
                    GetValue = (part, tr, profileName) => part.Edge.AbsoluteOrientation.ConvertFromAutoCAD().ToString()
                },
                new PartAttribute()
                {
                    Id = 24,
                    Name = "XX_PP_PIPE_UPSTREAM_STATION",
                    DisplayName = string.Format("XX_PP_PIPE_UPSTREAM_STATION_FORM", PropUnitConverter.ElevationUnit),
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Elevation,
                    IsReadOnly = false,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.Geometry,
                    GetValue = (part, tr, profileName) =>
                    {
                        // ReSharper disable once ExceptionNotDocumented
                        return part.Edge.PipeStationStart(tr).ConvertFromAutoCAD().ToString();
                    },
                    SetValue = (part, tr, cDoc, doc, profileName, value) => part.Edge.SetStart(tr, value.ConvertToAutoCAD())
                },
                new PartAttribute()
                {
                    Id = 25,
                    Name = "XX_PP_PIPE_DOWSTREAM_STATION",
                    DisplayName = string.Format("XX_PP_PIPE_DOWSTREAM_STATION_FORM", PropUnitConverter.ElevationUnit),
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Elevation,
                    IsReadOnly = false,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.Geometry,
                    GetValue = (part, tr, profileName) => part.Edge.PipeStationEnd(tr).ConvertFromAutoCAD().ToString(),
                    SetValue = (part, tr, cDoc, doc, profileName, value) => part.Edge.SetEnd(tr, value.ConvertToAutoCAD())
                },
                new PartAttribute()
                {
                    Id = 26,
                    Name = "XX_PP_PIPE_3D_LENGTH",
                    DisplayName = string.Format("XX_PP_PIPE_3D_LENGTH_FORM", PropUnitConverter.DistanceUnit),
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Distance,
                    IsReadOnly = true,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.Geometry,
                    GetValue = (part, tr, profileName) => part.Edge.Length3d.ConvertFromAutoCAD().ToString()
                },
                new PartAttribute()
                {
                    Id = 27,
                    Name = "XX_PP_PIPE_FIXED_LENGTH",
                    DisplayName = string.Format("XX_PP_PIPE_FIXED_LENGTH_FORM", PropUnitConverter.DistanceUnit),
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Distance,
                    IsReadOnly = true,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.Geometry,
                    GetValue = (part, tr, profileName) => part.Edge.Length.ConvertFromAutoCAD().ToString()
                },
                new PartAttribute()
                {
                    Id = 28,
                    Name = "XX_PP_PIPE_FIXED_3D_LENGTH",
                    DisplayName = string.Format("XX_PP_PIPE_FIXED_3D_LENGTH_FORM", PropUnitConverter.DistanceUnit),
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Distance,
                    IsReadOnly = true,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.Geometry,
                    GetValue = (part, tr, profileName) => part.Edge.Length3d.ConvertFromAutoCAD().ToString()
                },
                new PartAttribute()
                {
                    Id = 29,
                    Name = "XX_PP_PIPE_PLAN_STATION",
                    DisplayName = string.Format("XX_PP_PIPE_PLAN_STATION_FORM", PropUnitConverter.DistanceUnit),
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Distance,
                    IsReadOnly = true,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.Geometry,
                    // ReSharper disable once ExceptionNotDocumented
                    GetValue = (part, tr, profileName) => part.Edge.PipePlanStationStart(tr).ConvertFromAutoCAD().ToString()
                },
                new PartAttribute()
                {
                    Id = 30,
                    Name = "XX_PP_PIPE_PLAN_LENGTH",
                    DisplayName = string.Format("XX_PP_PIPE_PLAN_LENGTH_FORM", PropUnitConverter.DistanceUnit),
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Distance,
                    IsReadOnly = true,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.Geometry,
                    // ReSharper disable once ExceptionNotDocumented
                    GetValue = (part, tr, profileName) => part.Edge.GetOuterProfileLength(tr).ConvertFromAutoCAD().ToString()
                },
                new PartAttribute()
                {
                    Id = 31,
                    Name = "XX_PP_PIPE_PLAN_LENGTH_Of_CENTERLINE",
                    DisplayName = string.Format("XX_PP_PIPE_PLAN_LENGTH_Of_CENTERLINE_FORM", PropUnitConverter.DistanceUnit),
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Distance,
                    IsReadOnly = true,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.Geometry,
                    // ReSharper disable once ExceptionNotDocumented
                    GetValue = (part, tr, profileName) => part.Edge.Length.ConvertFromAutoCAD().ToString()
                },
                new PartAttribute()
                {
                    Id = 32,
                    Name = "XX_PP_PIPE_OUTER_LENGTH",
                    DisplayName = string.Format("XX_PP_PIPE_OUTER_LENGTH_FORM", PropUnitConverter.DistanceUnit),
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Distance,
                    IsReadOnly = true,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.Geometry,
                    GetValue = (part, tr, profileName) => part.Edge.OuterProfile.GetOuterProfileLength(tr).ConvertFromAutoCAD().ToString()
                },
                new PartAttribute()
                {
                    Id = 33,
                    Name = "XX_PP_PIPE_CENTERLINE_3D_LENGTH",
                    DisplayName = string.Format("XX_PP_PIPE_CENTERLINE_3D_LENGTH_FORM", PropUnitConverter.DistanceUnit),
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Distance,
                    IsReadOnly = true,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.Geometry,
                    GetValue = (part, tr, profileName) => part.Edge.Length3d.ConvertFromAutoCAD().ToString()
                },
                new PartAttribute()
                {
                    Id = 34,
                    Name = "XX_PP_USER_DEFINED_RESIZE_BEHAVIOUR",
                    DataType = AttributeDataType.StringAttribute,
                    DisplayName = "XX_PP_USER_DEFINED_RESIZE_BEHAVIOUR_FORM",
                    IsReadOnly = false,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.Resize_Behaviour,
                    GetValue = (part, tr, profileName) => part.XDataParts.GetPipeUserSetResizeBehaviourToString(),
                    SetValue = (part, tr, cDoc, doc, profileName, value) =>
                    {
                        // Enum.TryParse is used only to judge the input. The parsed value in res
                        // is not used after this.
                        ResizeBehaviour res;
                        // ignoreCase is true, so names that differ only in letter case both
                        // succeed. Enum.TryParse also succeeds for numeric text such as "2" and
                        // for comma-separated member names, and those count as success here.
                        bool parseSuccess = Enum.TryParse(value, true, out res);
                        // The XData is updated from the raw string whatever the parse result. How
                        // unknown text is handled is left to
                        // SetPipeUserSetResizeBehaviourFromString. This entry does not call
                        // TELBEZOPipePlannerXData.Set itself.
                        part.XDataParts.SetPipeUserSetResizeBehaviourFromString(value);
                        // && short-circuits. If the parse failed, SetXDataValue is not called and
                        // false is returned. If it succeeded, the result is whatever SetXDataValue
                        // reports for writing the raw text under
                        // XX_PP_USER_DEFINED_RESIZE_BEHAVIOUR.
                        return parseSuccess && part.SetXDataValue("XX_PP_USER_DEFINED_RESIZE_BEHAVIOUR", value, tr);
                    }
                },
                new PartAttribute()
                {
                    Id = 35,
                    Name = "XX_PP_MAXIMUM_VELOCITY",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Distance,
                    DisplayName = string.Format("XX_PP_MAXIMUM_VELOCITY_FORM", PropUnitConverter.DistanceUnit),
                    IsReadOnly = false,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.Hydraulic_Properties,
                    GetValue = (part, tr, profileName) => part.XDataParts.MaximumVelocity.ToString(),
                    SetValue = (part, tr, cDoc, doc, profileName, value) =>
                    {
                        // The condition is true for null, for "" and for text made only of white
                        // space such as "   ". All three take the clearing branch.
                        if (string.IsNullOrEmpty(value) || string.IsNullOrWhiteSpace(value))
                        {
                            // NaN marks the value as unset. This branch returns before
                            // TELBEZOPipePlannerXData.Set, so the cleared value is not saved
                            // through Set here.
                            part.XDataParts.MaximumVelocity = double.NaN;
                            // Returning true reports a blank input as an accepted clear rather
                            // than a failure.
                            return true;
                        }
                        // Text that does not parse as a number is refused below and leaves the
                        // velocity as it was.
                        double number;
                        // Letters at the end are stripped by RemoveLettersAtTheEnd first. Float
                        // style with the invariant culture then applies, so "2.5" gives 2.5, "1e1"
                        // gives 10, and "2,5" fails because a comma is not a decimal separator
                        // there.
                        bool parseSuccess = Double.TryParse(value.RemoveLettersAtTheEnd(),
                            System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out number);
                        // A failed parse returns here, before MaximumVelocity, Set or the
                        // attribute are touched.
                        if (!parseSuccess)
                            return false;

                        // A successful parse overwrites whatever was stored before, including a
                        // NaN marker left by an earlier blank input.
                        part.XDataParts.MaximumVelocity = number;
                        // Set is reached only on this numeric path, after the new velocity is in
                        // place.
                        TELBEZOPipePlannerXData.Set(part.XDataParts);
                        // The attribute text uses the invariant culture, so 1.5 is written as
                        // "1.5" even when the UI culture uses a comma. As in the other entries,
                        // the None check decides whether SetAttribute is called at all.
                        return part.XDataParts.Properties.None(x => x.Name.Equals("XX_PP_MAXIMUM_VELOCITY", StringComparison.OrdinalIgnoreCase))
                               || part.SetAttribute("XX_PP_MAXIMUM_VELOCITY", number.ToString(CultureInfo.InvariantCulture), tr);
                    }
                },
                new PartAttribute()
                {
                    Id = 36,
                    Name = "XX_PP_MINIMUM_VELOCITY",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Distance,
                    DisplayName = string.Format("XX_PP_MINIMUM_VELOCITY_FORM", PropUnitConverter.DistanceUnit),
                    IsReadOnly = false,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.Hydraulic_Properties,
                    GetValue = (part, tr, profileName) => part.XDataParts.MinimumVelocity.ToString(),
                    SetValue = (part, tr, cDoc, doc, profileName, value) =>
                    {
                        // Minimum velocity follows the same blank-clears pattern as the maximum:
                        // null, empty or white-space-only text sets the NaN marker.
                        if (string.IsNullOrEmpty(value) || string.IsNullOrWhiteSpace(value))
                        {
                            // On this branch the attribute is left as it was; only the in-memory
                            // MinimumVelocity changes.
                            part.XDataParts.MinimumVelocity = double.NaN;
                            // true tells the caller the blank input was accepted.
                            return true;
                        }
                        // Text that does not parse as a number is refused below, nothing changed.
                        double number;
                        // Parsing matches the maximum-velocity setter: letters at the end are
                        // removed first, then the invariant culture fixes the decimal separator.
                        // "0.6" parses to 0.6, and "0,6" is refused.
                        bool parseSuccess = Double.TryParse(value.RemoveLettersAtTheEnd(),
                            System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out number);
                        // Refusing here leaves MinimumVelocity, the XData and the attribute all
                        // unchanged.
                        if (!parseSuccess)
                            return false;

                        // The new minimum is not compared with MaximumVelocity here, so a minimum
                        // above the maximum is stored as given.
                        part.XDataParts.MinimumVelocity = number;
                        // Set is reached only after a valid number has been stored.
                        TELBEZOPipePlannerXData.Set(part.XDataParts);
                        // Example: 0.6 is written as "0.6" when the None check does not hold, and
                        // the result is SetAttribute's bool.
                        return part.XDataParts.Properties.None(x => x.Name.Equals("XX_PP_MINIMUM_VELOCITY", StringComparison.OrdinalIgnoreCase))
                               || part.SetAttribute("XX_PP_MINIMUM_VELOCITY", number.ToString(CultureInfo.InvariantCulture), tr);
                    }
                },
                new PartAttribute()
                {
                    Id = 37,
                    Name = "XX_PP_MAXIMUM_CAPACITY",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Distance,
                    DisplayName = string.Format("XX_PP_MAXIMUM_CAPACITY_FORM", PropUnitConverter.DistanceUnit),
                    IsReadOnly = false,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.Hydraulic_Properties,
                    GetValue = (part, tr, profileName) => part.XDataParts.MaximumCapacity.ToString(),
                    SetValue = (part, tr, cDoc, doc, profileName, value) =>
                    {
                        // Maximum capacity uses the same blank-clears rule: null, empty or
                        // white-space-only text maps to NaN.
                        if (string.IsNullOrEmpty(value) || string.IsNullOrWhiteSpace(value))
                        {
                            // After this, GetValue returns the NaN symbol as produced by
                            // double.ToString in the current culture.
                            part.XDataParts.MaximumCapacity = double.NaN;
                            // Accepted as a clear, so the caller gets true without any parse
                            // attempt.
                            return true;
                        }
                        // Text that is not a valid invariant-culture number is refused below,
                        // nothing changed.
                        double number;
                        // Worked example through this parse: "120" gives 120, "1.2e2" gives 120
                        // through the exponent flag, and "-5" gives -5 because a leading sign is
                        // allowed.
                        bool parseSuccess = Double.TryParse(value.RemoveLettersAtTheEnd(),
                            System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out number);
                        // A failed parse leaves MaximumCapacity as it was and returns false.
                        if (!parseSuccess)
                            return false;

                        // A parsed value replaces whatever was stored, including a NaN marker from
                        // an earlier blank input.
                        part.XDataParts.MaximumCapacity = number;
                        // Set runs after the assignment, so the XData it receives already holds
                        // the new capacity.
                        TELBEZOPipePlannerXData.Set(part.XDataParts);
                        // Because the attribute text uses invariant formatting, its form does not
                        // depend on the UI culture.
                        return part.XDataParts.Properties.None(x => x.Name.Equals("XX_PP_MAXIMUM_CAPACITY", StringComparison.OrdinalIgnoreCase))
                               || part.SetAttribute("XX_PP_MAXIMUM_CAPACITY", number.ToString(CultureInfo.InvariantCulture), tr);
                    }
                },
                new PartAttribute()
                {
                    Id = 38,
                    Name = "XX_PP_MINIMUM_CAPACITY",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Distance,
                    DisplayName = string.Format("XX_PP_MINIMUM_CAPACITY_FORM", PropUnitConverter.DistanceUnit),
                    IsReadOnly = false,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.Hydraulic_Properties,
                    GetValue = (part, tr, profileName) => part.XDataParts.MinimumCapacity.ToString(),
                    SetValue = (part, tr, cDoc, doc, profileName, value) =>
                    {
                        // Minimum capacity clears to NaN on null, empty or white-space-only text,
                        // like the other hydraulic limits.
                        if (string.IsNullOrEmpty(value) || string.IsNullOrWhiteSpace(value))
                        {
                            // Only the in-memory field changes on this branch; neither Set nor
                            // SetAttribute is called.
                            part.XDataParts.MinimumCapacity = double.NaN;
                            // A blank input counts as accepted, so true is returned.
                            return true;
                        }
                        // A value that fails to parse is refused below, nothing changed.
                        double number;
                        // Example: "0.25" parses to 0.25, while "0,25" fails under the invariant
                        // culture.
                        bool parseSuccess = Double.TryParse(value.RemoveLettersAtTheEnd(),
                            System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out number);
                        // Failure returns before any field changes.
                        if (!parseSuccess)
                            return false;

                        // The new minimum is not checked against MaximumCapacity; both are stored
                        // independently.
                        part.XDataParts.MinimumCapacity = number;
                        // Set receives the XData only after the valid number is in place.
                        TELBEZOPipePlannerXData.Set(part.XDataParts);
                        // The attribute text is the invariant form of the parsed number, for
                        // example "0.25".
                        return part.XDataParts.Properties.None(x => x.Name.Equals("XX_PP_MINIMUM_CAPACITY", StringComparison.OrdinalIgnoreCase))
                               || part.SetAttribute("XX_PP_MINIMUM_CAPACITY", number.ToString(CultureInfo.InvariantCulture), tr);
                    }
                },
                new PartAttribute()
                {
                    Id = 39,
                    Name = "XX_PP_REMARK",
                    DataType = AttributeDataType.DoubleAttribute,
                    DisplayName = "XX_PP_REMARK_FORM",
                    IsReadOnly = false,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.Hydraulic_Properties,
                    GetValue = (part, tr, profileName) => part.XDataParts.Remark.ToString(),
                    SetValue = (part, tr, cDoc, doc, profileName, value) =>
                    {
                        // Remark is stored as raw text. This lambda does no numeric parsing even
                        // though DataType is DoubleAttribute.
                        part.XDataParts.Remark = value;
                        // The object is handed to Set before the attribute mirror, as in the other
                        // text setters.
                        TELBEZOPipePlannerXData.Set(part.XDataParts);
                        // The raw text goes to SetAttribute unchanged, so the attribute holds
                        // exactly what was typed when that call is made.
                        return part.XDataParts.Properties.None(x => x.Name.Equals("XX_PP_REMARK", StringComparison.OrdinalIgnoreCase)) || part.SetAttribute("XX_PP_REMARK", value, tr);
                    }
                },
                new PartAttribute()
                {
                    Id = 40,
                    Name = "XX_PP_NETWORK_PIPE_NUMBER",
                    DataType = AttributeDataType.DoubleAttribute,
                    DisplayName = "XX_PP_NETWORK_PIPE_NUMBER_FORM",
                    IsReadOnly = false,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.Hydraulic_Properties,
                    GetValue = (part, tr, profileName) => part.XDataParts.NetworkPipeNumber.ToString(),
                    SetValue = (part, tr, cDoc, doc, profileName, value) =>
                    {
                        // The network pipe number is also taken as raw text, with no numeric check
                        // despite the DoubleAttribute data type.
                        part.XDataParts.NetworkPipeNumber = value;
                        // Set follows the assignment, so the new number is in the XData it
                        // receives.
                        TELBEZOPipePlannerXData.Set(part.XDataParts);
                        // As with the remark, the attribute receives the input text as given.
                        return part.XDataParts.Properties.None(x => x.Name.Equals("XX_PP_NETWORK_PIPE_NUMBER", StringComparison.OrdinalIgnoreCase)) || part.SetAttribute("XX_PP_NETWORK_PIPE_NUMBER", value, tr);
                    }
                },
                new PartAttribute()
                {
                    Id = 41,
                    Name = "XX_PP_NETWORK_PATH_NUMBER",
                    DataType = AttributeDataType.IntegerAttribute,
                    DisplayName = "XX_PP_NETWORK_PATH_NUMBER_FORM",
                    IsReadOnly = false,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.Hydraulic_Properties,
                    GetValue = (part, tr, profileName) => part.XDataParts.NetworkPath.ToString(),
                    SetValue = (part, tr, cDoc, doc, profileName, value) =>
                    {
                        // int.Parse uses the current culture and throws instead of returning
                        // false. It throws FormatException for text such as "3a",
                        // ArgumentNullException for null, and OverflowException beyond the Int32
                        // range, for example "3000000000". In every one of these cases the throw
                        // comes before the assignment, so NetworkPath is unchanged.
                        part.XDataParts.NetworkPath = int.Parse(value);
                        // Set runs only after a successful parse.
                        TELBEZOPipePlannerXData.Set(part.XDataParts);
                        // The attribute gets the original text, not the parsed int. Inputs "+7"
                        // and " 7 " are written as typed, while NetworkPath holds 7 because the
                        // default integer style allows a sign and surrounding white space.
                        return part.XDataParts.Properties.None(x => x.Name.Equals("XX_PP_NETWORK_PATH_NUMBER", StringComparison.OrdinalIgnoreCase)) || part.SetAttribute("XX_PP_NETWORK_PATH_NUMBER", value, tr);
                    }
                },
                new PartAttribute()
                {
                    Id = 42,
                    Name = "XX_PP_STRUCTURE_DOWNSTREAM_OUTLET_ID",
                    DataType = AttributeDataType.StringAttribute,
                    DisplayName = "XX_PP_STRUCTURE_DOWNSTREAM_OUTLET_ID_FORM",
                    IsReadOnly = true,
                    NetworkType = NetworkType.Both,
                    AttributeGroup = AttributeGroup.PartData,
                    GetValue = (part, tr, profileName) => part.XDataParts.EndStructureID.ToString()
                },
                new PartAttribute()
                {
                    Id = 43,
                    Name = "XX_PP_STRUCTURE_UPSTREAM_OUTLET_ID",
                    DataType = AttributeDataType.StringAttribute,
                    DisplayName = "XX_PP_STRUCTURE_UPSTREAM_OUTLET_ID_FORM",
                    IsReadOnly = true,
                    NetworkType = NetworkType.Both,
                    AttributeGroup = AttributeGroup.PartData,
                    GetValue = (part, tr, profileName) => part.XDataParts.StartStructureID.ToString()
                },
                new PartAttribute()
                {
                    Id = 44,
                    Name = "XX_PP_HASH",
                    DataType = AttributeDataType.StringAttribute,
                    DisplayName = "XX_PP_CALCULATED_HASH_FORM",
                    IsReadOnly = true,
                    NetworkType = NetworkType.Both,
                    AttributeGroup = AttributeGroup.PartData,
                    GetValue = (part, tr, profileName) => part.XDataParts.HashCode.ToString()
                },
                new PartAttribute()
                {
                    Id = 45,
                    Name = "XX_PP_PREVIOUS_HASH",
                    DataType = AttributeDataType.StringAttribute,
                    DisplayName = "XX_PP_PREVIOUS_HASH_FORM",
                    IsReadOnly = true,
                    NetworkType = NetworkType.Both,
                    AttributeGroup = AttributeGroup.PartData,
                    GetValue = (part, tr, profileName) => part.XDataParts.PreviousHash.ToString()
                },
                new PartAttribute()
                {
                    Id = 46,
                    Name = "XX_PP_PART_SIZE",
                    DataType = AttributeDataType.StringAttribute,
                    DisplayName = "XX_PP_FAMILY_FORM",
                    IsReadOnly = true,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.PartData,
                    GetValue = (part, tr, profileName) => part.XDataParts.Size
                },
                new PartAttribute()
                {
                    Id = 47,
                    Name = "XX_PP_PART_DIMENSIONS",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Dimension,
                    DisplayName = string.Format("XX_PP_PART_DIMENSIONS_FORM", PropUnitConverter.DimensionUnit),
                    IsReadOnly = true,
                    NetworkType = NetworkType.Both,
                    AttributeGroup = AttributeGroup.PartData,
                    GetValue = (part, tr, profileName) => part.XDataParts.Dimensions.ToMillimeter().ConvertFromAutoCAD().ToString()
                },
                new PartAttribute()
                {
                    Id = 49,
                    Name = "XX_PP_CUSTOM_PROPERTY_1",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Distance,
                    DisplayName = string.Format("XX_PP_CUSTOM_PROPERTY_FORM", PropUnitConverter.DistanceUnit),
                    IsReadOnly = false,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.PartData,
                    GetValue = (part, tr, profileName) => part.XDataParts.CustomPipeProperty1.ConvertFromAutoCAD().ToString(),
                    SetValue = (part, tr, cDoc, doc, profileName, value) =>
                    {
                        // Unlike the velocity setters, the raw value is parsed without
                        // RemoveLettersAtTheEnd, so a unit suffix makes the parse fail.
                        double parsedValue;
                        // When TryParse fails it sets parsedValue to 0. For "abc", success is
                        // false and parsedValue is 0.
                        bool success = Double.TryParse(value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out parsedValue);
                        // The assignment happens whether or not the parse succeeded. After a
                        // failure, the property receives ConvertToAutoCAD of 0.
                        part.XDataParts.CustomPipeProperty1 = parsedValue.ConvertToAutoCAD();
                        // Set is called on both outcomes, so the XData it receives already holds
                        // the value just assigned.
                        TELBEZOPipePlannerXData.Set(part.XDataParts);
                        // && binds tighter than ||, so this reads None(...) || (success &&
                        // SetAttribute(...)). Tracing "abc": if the None check holds the result is
                        // true; otherwise success is false, SetAttribute is skipped and false is
                        // returned. For "2.5", the attribute is written with the stored, converted
                        // value formatted in the invariant culture.
                        return part.XDataParts.Properties.None(x => x.Name.Equals("XX_PP_CUSTOM_PROPERTY_1", StringComparison.OrdinalIgnoreCase)) || success && part.SetAttribute("XX_PP_CUSTOM_PROPERTY_1", part.XDataParts.CustomPipeProperty1.ToString(System.Globalization.CultureInfo.InvariantCulture), tr);
                    }
                },
                new PartAttribute()
                {
                    Id = 50,
                    Name = "XX_PP_CUSTOM_PROPERTY_2",
                    DataType = AttributeDataType.StringAttribute,
                    DisplayName = "XX_PP_CUSTOM_PROPERTY_2_FORM",
                    IsReadOnly = false,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.PartData,
                    GetValue = (part, tr, profileName) => part.XDataParts.CustomPipeProperty2.ConvertFromAutoCAD().ToString(),
                    SetValue = (part, tr, cDoc, doc, profileName, value) =>
                    {
                        // Custom property 2 is declared a StringAttribute, yet this setter parses
                        // the text as a double in the invariant culture.
                        double parsedValue;
                        // Example: "12.75" parses to 12.75. "12,75" fails and leaves parsedValue
                        // at 0.
                        bool success = Double.TryParse(value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out parsedValue);
                        // The value is stored in converted form through ConvertToAutoCAD; GetValue
                        // reverses this with ConvertFromAutoCAD before formatting.
                        part.XDataParts.CustomPipeProperty2 = parsedValue.ConvertToAutoCAD();
                        // Set receives the object on both the success and the failure path.
                        TELBEZOPipePlannerXData.Set(part.XDataParts);
                        // The attribute text comes from the stored CustomPipeProperty2, not from
                        // the input. It is written only when parsing succeeded and the None check
                        // does not hold.
                        return part.XDataParts.Properties.None(x => x.Name.Equals("XX_PP_CUSTOM_PROPERTY_2", StringComparison.OrdinalIgnoreCase)) || success && part.SetAttribute("XX_PP_CUSTOM_PROPERTY_2", part.XDataParts.CustomPipeProperty2.ToString(System.Globalization.CultureInfo.InvariantCulture), tr);
                    }
                },
                new PartAttribute()
                {
                    Id = 51,
                    Name = "XX_PP_CUSTOM_PROPERTY_3",
                    DataType = AttributeDataType.StringAttribute,
                    DisplayName = "XX_PP_CUSTOM_PROPERTY_3_FORM",
                    IsReadOnly = false,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.PartData,
                    GetValue = (part, tr, profileName) => part.XDataParts.CustomPipeProperty3.ConvertFromAutoCAD().ToString(),
                    SetValue = (part, tr, cDoc, doc, profileName, value) =>
                    {
                        // Custom property 3 uses the same invariant parse with no suffix
                        // stripping, so "4.0" succeeds and "4.0m" fails.
                        double parsedValue;
                        // On failure parsedValue is 0, and that 0 still flows into the assignment
                        // below.
                        bool success = Double.TryParse(value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out parsedValue);
                        // Stored through ConvertToAutoCAD whether or not the parse succeeded.
                        part.XDataParts.CustomPipeProperty3 = parsedValue.ConvertToAutoCAD();
                        // The XData goes to Set after the assignment on every call.
                        TELBEZOPipePlannerXData.Set(part.XDataParts);
                        // Example: when the None check holds the result is true even for
                        // unparseable text; otherwise it is false for failed parses and
                        // SetAttribute's bool for valid ones.
                        return part.XDataParts.Properties.None(x => x.Name.Equals("XX_PP_CUSTOM_PROPERTY_3", StringComparison.OrdinalIgnoreCase)) || success && part.SetAttribute("XX_PP_CUSTOM_PROPERTY_3", part.XDataParts.CustomPipeProperty3.ToString(System.Globalization.CultureInfo.InvariantCulture), tr);
                    }
                },
                new PartAttribute()
                {
                    Id = 52,
                    Name = "XX_PP_CUSTOM_PROPERTY_4",
                    DataType = AttributeDataType.StringAttribute,
                    DisplayName = "XX_PP_CUSTOM_PROPERTY_4_FORM",
                    IsReadOnly = false,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.PartData,
                    GetValue = (part, tr, profileName) => part.XDataParts.CustomPipeProperty4.ConvertFromAutoCAD().ToString(),
                    SetValue = (part, tr, cDoc, doc, profileName, value) =>
                    {
                        // Custom property 4 repeats the custom-property pattern: parse in the
                        // invariant culture, assign, call Set, then possibly mirror.
                        double parsedValue;
                        // "7" parses to 7. An empty string fails and leaves parsedValue at 0.
                        bool success = Double.TryParse(value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out parsedValue);
                        // Assigned on both outcomes, in converted form.
                        part.XDataParts.CustomPipeProperty4 = parsedValue.ConvertToAutoCAD();
                        // Set always receives the updated object here, valid input or not.
                        TELBEZOPipePlannerXData.Set(part.XDataParts);
                        // The mirrored text is the invariant form of CustomPipeProperty4 as
                        // stored, so it reflects the conversion rather than the typed characters.
                        return part.XDataParts.Properties.None(x => x.Name.Equals("XX_PP_CUSTOM_PROPERTY_4", StringComparison.OrdinalIgnoreCase)) || success && part.SetAttribute("XX_PP_CUSTOM_PROPERTY_4", part.XDataParts.CustomPipeProperty4.ToString(System.Globalization.CultureInfo.InvariantCulture), tr);
                    }
                },
                new PartAttribute()
                {
                    Id = 53,
                    Name = "XX_PP_CUSTOM_PROPERTY_5",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Dimension,
                    DisplayName = string.Format("XX_PP_CUSTOM_PROPERTY_5_FORM", PropUnitConverter.DimensionUnit),
                    IsReadOnly = true,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.PartData,
                    GetValue = (part, tr, profileName) => part.XDataParts.CustomPipeProperty5.ConvertFromAutoCAD().ToString()
                },
                new PartAttribute()
                {
                    Id = 54,
                    Name = Common.ProfileName,
                    DataType = AttributeDataType.DoubleAttribute,
                    DisplayName = Common.ProfileName,
                    IsReadOnly = true,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.Calculated_Fields,
                    GetValue = (part, tr, profileName) => string.IsNullOrEmpty(profileName) ? "Unset" : profileName
                },
                new PartAttribute()
                {
                    Id = 55,
                    Name = "XX_PP_RIM_ELEVATION",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Elevation,
                    DisplayName = string.Format("XX_PP_RIM_ELEVATION_FORM", PropUnitConverter.ElevationUnit),
                    IsReadOnly = true,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.General,
                    GetValue = (part, tr, profileName) => part.Node.RimElevation.ConvertFromAutoCAD().ToString()
                },
                new PartAttribute()
                {
                    Id = 56,
                    Name = "XX_PP_CHAMBER_DIAMETER",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Angle,
                    DisplayName = string.Format("XX_PP_CHAMBER_DIAMETER_FORM", PropUnitConverter.AngleUnit),
                    IsReadOnly = false,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.Geometry,
                    GetValue = (part, tr, profileName) => part.Node.ChamberDiameter.ToString(),
                    SetValue = (part, tr, cDoc, doc, profileName, value) =>
                    {
                        // This setter writes to the structure's Node rather than to XDataParts,
                        // and calls neither TELBEZOPipePlannerXData.Set nor SetAttribute.
                        double number;
                        // Letters at the end are removed before an invariant-culture parse, so
                        // "1000" and "1.5" parse while "1,5" fails.
                        bool parseSuccess = Double.TryParse(value.RemoveLettersAtTheEnd(),
                            System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out number);

                        // ChamberDiameter is assigned on both outcomes. After a failed parse,
                        // number is 0, so the diameter becomes 0 while false is returned.
                        part.Node.ChamberDiameter = number;
                        // The bool only reports whether the text parsed; it does not undo the
                        // assignment above.
                        return parseSuccess;
                    }
                },
                new PartAttribute()
                {
                    Id = 57,
                    Name = "XX_PP_CIRCUMFERENCE",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Distance,
                    DisplayName = string.Format("XX_PP_CIRCUMFERENCE_FORM", PropUnitConverter.DistanceUnit),
                    IsReadOnly = true,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.Geometry,
                    GetValue = (part, tr, profileName) => part.Node.Circumference.ToString()
                },
                new PartAttribute()
                {
                    Id = 58,
                    Name = "XX_PP_AREA",
                    DataType = AttributeDataType.StringAttribute,
                    DisplayName = "XX_PP_AREA_FORM",
                    IsReadOnly = true,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.Geometry,
                    GetValue = (part, tr, profileName) => part.Node.Area.ToString()
                },
                new PartAttribute()
                {
                    Id = 59,
                    Name = "XX_PP_STRUCTURE_X_SHOP",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Coordinates,
                    DisplayName = string.Format("XX_PP_STRUCTURE_X_SHOP_FORM", PropUnitConverter.CoordinateUnit),
                    IsReadOnly = true,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.Geometry,
                    GetValue = (part, tr, profileName) => part.Node.ShopCoordinates.ConvertFromAutoCAD().X.ToString()
                },
                new PartAttribute()
                {
                    Id = 60,
                    Name = "XX_PP_STRUCTURE_Y_SHOP",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Coordinates,
                    DisplayName = string.Format("XX_PP_STRUCTURE_Y_SHOP_FORM", PropUnitConverter.CoordinateUnit),
                    IsReadOnly = true,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.Geometry,
                    GetValue = (part, tr, profileName) => part.Node.ShopCoordinates.ConvertFromAutoCAD().Y.ToString()
                },
                new PartAttribute()
                {
                    Id = 61,
                    Name = "XX_PP_STRUCTURE_ORIENTATION",
                    DataType = AttributeDataType.IntegerAttribute,
                    DisplayName = "XX_PP_STRUCTURE_ORIENTATION_FORM",
                    IsReadOnly = true,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.Geometry,
                    GetValue = (part, tr, profileName) => part.Node.Orientation.ToString()
                },
                 new PartAttribute()
                {
                    Id = 62,
                    Name = "XX_PP_INSERT_RIM_ELEVATION",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Elevation,
                    DisplayName = string.Format("XX_PP_INSERT_RIM_ELEVATION_FORM", PropUnitConverter.ElevationUnit),
                    IsReadOnly = true,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.Insert_Rim_Behaviour,
                    GetValue = (part, tr, profileName) => part.Node.InsertRim.ConvertFromAutoCAD().ToString()
                },
                new PartAttribute()
                {
                    Id = 63,
                    Name = "XX_PP_INSERT_RIM_OFFSET",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Elevation,
                    DisplayName = string.Format("XX_PP_INSERT_RIM_OFFSET_FORM", PropUnitConverter.ElevationUnit),
                    IsReadOnly = false,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.Insert_Rim_Behaviour,
                    GetValue = (part, tr, profileName) => part.Node.InsertRim_Offset.ConvertFromAutoCAD().ToString(),
                    SetValue = (part, tr, cDoc, doc, profileName, value) =>
                    {
                        // ConvertToAutoCAD on the text yields the double that is checked next.
                        double part3 = value.ConvertToAutoCAD();
                        // Both comparisons are strict, so the value must lie strictly between
                        // double.MinValue and double.MaxValue. Positive and negative infinity
                        // fail. NaN fails because every comparison with NaN is false. The two
                        // extreme finite values themselves are also refused.
                        if (part3 < double.MaxValue && part3 > double.MinValue) {
                            // Only the in-memory node offset changes; no XData Set call or
                            // attribute write follows.
                            part.Node.InsertRim_Offset = part3;
                            // true reports an accepted finite offset.
                            return true;
                        } else {
                            // A refused value leaves InsertRim_Offset untouched.
                            return false;
                        }
                    }
                },
                new PartAttribute()
                {
                    Id = 64,
                    Name = "XX_PP_INSERT_RIM_AUTO",
                    DataType = AttributeDataType.BooleanAttribute,
                    DisplayName = "XX_PP_INSERT_RIM_Auto_FROM_BOTTOM_FORM",
                    IsReadOnly = false,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.Insert_Rim_Behaviour,
                    GetValue = (part, tr, profileName) => part.Node.InsertRim_Auto.ToString(),
                    SetValue = (part, tr, cDoc, doc, profileName, value) => {part.Node.InsertRim_Auto = bool.Parse(value);return true;}
                },
                new PartAttribute()
                {
                    Id = 65,
                    Name = "XX_PP_INSERT_SUMP_HIEGHT",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Elevation,
                    DisplayName = string.Format("XX_PP_INSERT_SUMP_HIEGHT_FORM", PropUnitConverter.ElevationUnit),
                    IsReadOnly = false,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.Sump_Behaviour,
                    GetValue = (part, tr, profileName) => part.Node.SumpSize.ConvertFromAutoCAD().ToString(),
                    SetValue = (part, tr, cDoc, doc, profileName, value) => part.Node.SetSumpSize(tr, value.ConvertToAutoCAD())
                },
                new PartAttribute()
                {
                    Id = 66,
                    Name = "XX_PP_REQUIRED_HEIGHT_DROP",
                    DataType = AttributeDataType.DoubleAttribute,
                    DisplayName = "XX_PP_REQUIRED_HEIGHT_DROP_FORM",
                    IsReadOnly = false,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.Sump_Behaviour,
                    GetValue = (part, tr, profileName) => part.Node.RequiredHeightDrop.ToString(),
                    SetValue = (part, tr, cDoc, doc, profileName, value) => part.Node.SetRequiredHeightDrop(tr, value.ConvertToAutoCAD())
                },
                new PartAttribute()
                {
                    Id = 67,
                    Name = "XX_PP_ALIGNMENT_RULE",
                    DataType = AttributeDataType.StringAttribute,
                    DisplayName = "XX_PP_ALIGNMENT_RULE_FORM",
                    IsReadOnly = true,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.Sump_Behaviour,
                    GetValue = (p, tr, profileName) => p.Node.AlignmentRule.ToString(),
                    SetValue = (part, tr, cDoc, doc, profileName, value) =>
                    {
                        // Enum.Parse here is case-sensitive because no ignoreCase argument is
                        // passed, unlike the resize-behaviour setter. Unknown names throw
                        // ArgumentException and null throws ArgumentNullException. Numeric text
                        // such as "1" is accepted even if no member has that value.
                        part.Node.AlignmentRule = (AlignmentType)Enum.Parse(typeof(AlignmentType), value);
                        // Reaching this line means the parse succeeded, so failures show up as
                        // exceptions rather than as false.
                        return true;
                    }
                },
                new PartAttribute()
                {
                    Id = 68,
                    Name = "XX_PP_PART_SHOP_X_QUERY",
                    DataType = AttributeDataType.StringAttribute,
                    DisplayName = "XX_PP_PART_SHOP_X_QUERY_FORM",
                    IsReadOnly = true,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.PartData,
                    GetValue = (part, tr, profileName) => part.XDataParts.ShopX.ToString()
                },
                new PartAttribute()
                {
                    Id = 69,
                    Name = "XX_PP_PART_DIMENSIONS_QUERY",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Dimension,
                    DisplayName = string.Format("XX_PP_PART_DIMENSIONS_QUERY_FORM", PropUnitConverter.DimensionUnit),
                    IsReadOnly = true,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.PartData,
                    GetValue = (part, tr, profileName) => part.XDataParts.Dimensions.ToMillimeter().ConvertFromAutoCAD().ToString()
                },
                new PartAttribute()
                {
                    Id = 70,
                    Name = "XX_PP_CUSTOM_PROPERTY_1_QUERY",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Distance,
                    DisplayName = string.Format("XX_PP_CUSTOM_PROPERTY_FORM", PropUnitConverter.DistanceUnit),
                    IsReadOnly = false,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.PartData,
                    GetValue = (part, tr, profileName) => part.XDataParts.CustomNodeProperty1.ConvertFromAutoCAD().ToString(),
                    SetValue = (part, tr, cDoc, doc, profileName, value) =>
                    {
                        // Structure custom property 1 follows the pipe custom-property setters: a
                        // failed invariant parse leaves parsedValue at 0.
                        double parsedValue;
                        // Example: "3.2" sets success to true. "3,2" sets success to false and
                        // parsedValue to 0.
                        bool success = Double.TryParse(value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out parsedValue);
                        // The node-side custom value is stored whatever the parse outcome.
                        part.XDataParts.CustomNodeProperty1 = parsedValue.ConvertToAutoCAD();
                        // Set receives the updated XData on both paths.
                        TELBEZOPipePlannerXData.Set(part.XDataParts);
                        // Both the None check and SetAttribute use the key
                        // XX_PP_CUSTOM_PROPERTY_1, the same key the pipe entry with Id 49 uses,
                        // not this entry's Name XX_PP_CUSTOM_PROPERTY_1_QUERY.
                        return part.XDataParts.Properties.None(x => x.Name.Equals("XX_PP_CUSTOM_PROPERTY_1", StringComparison.OrdinalIgnoreCase)) || success && part.SetAttribute("XX_PP_CUSTOM_PROPERTY_1", part.XDataParts.CustomNodeProperty1.ToString(System.Globalization.CultureInfo.InvariantCulture), tr);
                    }
                },
                new PartAttribute()
                {
                    Id = 72,
                    Name = "XX_PP_PART_CHAMBER_DIAMETER_QUERY",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Dimension,
                    DisplayName = string.Format("XX_PP_PART_CHAMBER_DIAMETER_QUERY_FORM", PropUnitConverter.DimensionUnit),
                    IsReadOnly = true,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.PartData,
                    GetValue = (part, tr, profileName) => part.XDataParts.ChamberDiameter.ToMillimeter().ConvertFromAutoCAD().ToString(),
                    SetValue = (part, tr, cDoc, doc, profileName, value) =>
                    {
                        // The text is converted with ConvertToAutoCAD and stored directly; this
                        // lambda does no parse check. The getter applies ToMillimeter and then
                        // ConvertFromAutoCAD, while this setter applies only ConvertToAutoCAD.
                        part.XDataParts.ChamberDiameter = value.ConvertToAutoCAD();
                        // Set is called on every write through this entry.
                        TELBEZOPipePlannerXData.Set(part.XDataParts);
                        // true is returned unconditionally, so the bool does not show whether the
                        // text was a valid number.
                        return true;
                    }
                },
                new PartAttribute()
                {
                    Id = 74,
                    Name = "XX_PP_PART_STANDARD_QUERY",
                    DataType = AttributeDataType.StringAttribute,
                    DisplayName = "XX_PP_PART_STANDARD_QUERY",
                    IsReadOnly = false,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.PartData,
                    GetValue = (part, tr, profileName) => part.XDataParts.Standard,
                    SetValue = (part, tr, cDoc, doc, profileName, value) =>
                    {
                        // Standard is free text stored exactly as given.
                        part.XDataParts.Standard = value;
                        // Set follows the assignment, so the new standard is in the object it
                        // receives.
                        TELBEZOPipePlannerXData.Set(part.XDataParts);
                        // No attribute mirror exists for this entry, so true is returned with no
                        // further step.
                        return true;
                    }
                },
                new PartAttribute()
                {
                    Id = 75,
                    Name = "XX_PP_PART_QUERY_NUMBER",
                    DataType = AttributeDataType.StringAttribute,
                    DisplayName = "XX_PP_PART_QUERY_NUMBER",
                    IsReadOnly = false,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.PartData,
                    GetValue = (part, tr, profileName) => part.XDataParts.QueryNumber,
                    SetValue = (part, tr, cDoc, doc, profileName, value) =>
                    {
                        // The query number is kept as a string, so leading zeros or letters are
                        // kept as typed.
                        part.XDataParts.QueryNumber = value;
                        // The XData is handed to Set right after the change.
                        TELBEZOPipePlannerXData.Set(part.XDataParts);
                        // Returns true without any validation or attribute write.
                        return true;
                    }
                },
                new PartAttribute()
                {
                    Id = 76,
                    Name = "XX_PP_PART_QUERY_OWNER",
                    DataType = AttributeDataType.StringAttribute,
                    DisplayName = "XX_PP_PART_QUERY_OWNER",
                    IsReadOnly = false,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.PartData,
                    GetValue = (part, tr, profileName) => part.XDataParts.QueryOwner,
                    SetValue = (part, tr, cDoc, doc, profileName, value) =>
                    {
                        // The query owner is stored as raw text, with no trimming in this lambda.
                        part.XDataParts.QueryOwner = value;
                        // Set receives the object with the new owner in place.
                        TELBEZOPipePlannerXData.Set(part.XDataParts);
                        // The result is always true for this entry.
                        return true;
                    }
                },
                new PartAttribute()
                {
                    Id = 77,
                    Name = "XX_PP_PART_QUERY_DIAMETER",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Dimension,
                    DisplayName = string.Format("XX_PP_PART_QUERY_DIAMETER_FORM", PropUnitConverter.DimensionUnit),
                    IsReadOnly = true,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.PartData,
                    GetValue = (part, tr, profileName) => part.XDataParts.QueryDiameter.ToMillimeter().ConvertFromAutoCAD().ToString(),
                    SetValue = (part, tr, cDoc, doc, profileName, value) =>
                    {
                        // The query diameter is stored from ConvertToAutoCAD of the text, while
                        // the getter reads it back through ToMillimeter and then
                        // ConvertFromAutoCAD.
                        part.XDataParts.QueryDiameter = value.ConvertToAutoCAD();
                        // Set runs after the converted value is stored.
                        TELBEZOPipePlannerXData.Set(part.XDataParts);
                        // true is returned whatever the converted value turned out to be.
                        return true;
                    }
                },
                new PartAttribute()
                {
                    Id = 78,
                    Name = "XX_PP_PART_QUERY_HOR_ALIGNMENT",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Dimension,
                    DisplayName = string.Format("XX_PP_PART_QUERY_HOR_ALIGNMENT_FORM", PropUnitConverter.DimensionUnit),
                    IsReadOnly = true,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.PartData,
                    GetValue = (part, tr, profileName) => part.XDataParts.QueryHorAlignment.ToMillimeter().ConvertFromAutoCAD().ToString(),
                    SetValue = (part, tr, cDoc, doc, profileName, value) =>
                    {
                        // Horizontal alignment is stored in converted form, using the same
                        // read-back path as the query diameter.
                        part.XDataParts.QueryHorAlignment = value.ConvertToAutoCAD();
                        // The XData goes to Set with the new alignment value.
                        TELBEZOPipePlannerXData.Set(part.XDataParts);
                        // No check on the result; the entry reports success.
                        return true;
                    }
                },
                new PartAttribute()
                {
                    Id = 79,
                    Name = "XX_PP_PART_QUERY_VERT_ALIGNMENT",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Dimension,
                    DisplayName = string.Format("XX_PP_PART_QUERY_VERT_ALIGNMENT_FORM", PropUnitConverter.DimensionUnit),
                    IsReadOnly = false,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.PartData,
                    GetValue = (part, tr, profileName) => part.XDataParts.QueryVertAlignment.ToMillimeter().ConvertFromAutoCAD().ToString(),
                    SetValue = (part, tr, cDoc, doc, profileName, value) =>
                    {
                        // Vertical alignment is written the same way as horizontal alignment: the
                        // text is converted with ConvertToAutoCAD and stored in the XData.
                        part.XDataParts.QueryVertAlignment = value.ConvertToAutoCAD();
                        // Set is called after the assignment, as in the neighbouring query
                        // setters.
                        TELBEZOPipePlannerXData.Set(part.XDataParts);
                        // true is returned with no validation step.
                        return true;
                    }
                },
                new PartAttribute()
                {
                    Id = 80,
                    Name = "XX_PP_PART_INFALL_X",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Dimension,
                    DisplayName = string.Format("XX_PP_PART_INFALL_X_FORM", PropUnitConverter.DimensionUnit),
                    IsReadOnly = false,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.PartData,
                    GetValue = (part, tr, profileName) => part.XDataParts.InfallX.ToMillimeter().ConvertFromAutoCAD().ToString(),
                    SetValue = (part, tr, cDoc, doc, profileName, value) =>
                    {
                        // The X infall value is stored through ConvertToAutoCAD; GetValue reads it
                        // back through ToMillimeter and ConvertFromAutoCAD.
                        part.XDataParts.InfallX = value.ConvertToAutoCAD();
                        // Set receives the XData with the new infall value.
                        TELBEZOPipePlannerXData.Set(part.XDataParts);
                        // Success is reported unconditionally.
                        return true;
                    }
                },
                new PartAttribute()
                {
                    Id = 81,
                    Name = "XX_PP_PART_MIN_COVER",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Distance,
                    DisplayName = string.Format("XX_PP_PART_MIN_COVER_FORM", PropUnitConverter.DistanceUnit),
                    IsReadOnly = false,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.PartData,
                    GetValue = (part, tr, profileName) => part.XDataParts.TakeoffCover.ToString(),
                    SetValue = (part, tr, cDoc, doc, profileName, value) =>
                    {
                        // This line stores the converted input, but the getter returns
                        // TakeoffCover.ToString() without ConvertFromAutoCAD, so the value read
                        // back is the stored number as it is.
                        part.XDataParts.TakeoffCover = value.ConvertToAutoCAD();
                        // Set is handed the object after the cover value changes.
                        TELBEZOPipePlannerXData.Set(part.XDataParts);
                        // The entry reports true without checking the stored value.
                        return true;
                    }
                },
                new PartAttribute()
                {
                    Id = 82,
                    Name = "XX_PP_PART_SHOP_X",
                    DataType = AttributeDataType.StringAttribute,
                    UnitType = UnitType.Dimension,
                    DisplayName = string.Format("XX_PP_PART_SHOP_X_FORM", PropUnitConverter.DimensionUnit),
                    IsReadOnly = true,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.PartData,
                    GetValue = (part, tr, profileName) => part.XDataParts.ShopX.ToMillimeter().ConvertFromAutoCAD().ToString()
                },
                new PartAttribute()
                {
                    Id = 83,
                    Name = "XX_PP_PART_SHOP_Y",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Dimension,
                    DisplayName = string.Format("XX_PP_PART_SHOP_Y_FORM", PropUnitConverter.DimensionUnit),
                    IsReadOnly = false,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.PartData,
                    GetValue = (part, tr, profileName) => part.XDataParts.ShopY.ToMillimeter().ConvertFromAutoCAD().ToString(),
                    SetValue = (part, tr, cDoc, doc, profileName, value) =>
                    {
                        // ShopY is stored from ConvertToAutoCAD of the text; the getter applies
                        // ToMillimeter and then ConvertFromAutoCAD when reading.
                        part.XDataParts.ShopY = value.ConvertToAutoCAD();
                        // The updated XData is passed to Set.
                        TELBEZOPipePlannerXData.Set(part.XDataParts);
                        // true is returned whatever the input was.
                        return true;
                    }
                },
                new PartAttribute()
                {
                    Id = 84,
                    Name = "XX_PP_PART_WORKING_Z",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Dimension,
                    DisplayName = string.Format("XX_PP_PART_WORKING_Z_FORM", PropUnitConverter.DimensionUnit),
                    IsReadOnly = false,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.PartData,
                    GetValue = (part, tr, profileName) => part.XDataParts.WorkingZ.ToMillimeter().ConvertFromAutoCAD().ToString(),
                    SetValue = (part, tr, cDoc, doc, profileName, value) =>
                    {
                        // Working Z is written like ShopY: converted on the way in, and read back
                        // through ToMillimeter and ConvertFromAutoCAD.
                        part.XDataParts.WorkingZ = value.ConvertToAutoCAD();
                        // Set runs after the assignment so the new Z is included.
                        TELBEZOPipePlannerXData.Set(part.XDataParts);
                        // This ends the last SetValue in the list. The entries after it either
                        // only read, or use the index-based pipe accessors, whose setters compare
                        // against true. A null result from part.Edge(index) therefore gives false,
                        // and the conversion of value inside that ?. call is skipped.
                        return true;
                    }
                },
                new PartAttribute()
                {
                    Id = 85,
                    Name = "XX_PP_PART_ROTATION",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Dimension,
                    DisplayName = string.Format("XX_PP_PART_ROTATION_FORM", PropUnitConverter.DimensionUnit),
                    IsReadOnly = true,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.PartData,
                    GetValue = (part, tr, profileName) => part.XDataParts.Rotation.ToMillimeter().ConvertFromAutoCAD().ToString()
                },
                new PartAttribute()
                {
                    Id = 86,
                    Name = "XX_PP_PART_ANGLE_tERN",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Distance,
                    DisplayName = string.Format("XX_PP_PART_ANGLE_tERN_FORM", PropUnitConverter.DistanceUnit),
                    IsReadOnly = true,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.PartData,
                    GetValue = (part, tr, profileName) => part.XDataParts.AngleTERN.ToMillimeter().ConvertFromAutoCAD().ToString()
                },
                new PartAttribute()
                {
                    Id = 87,
                    Name = "XX_PP_PART_DEPTH_AUTO_FROM_PIPE",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Dimension,
                    DisplayName = string.Format("XX_PP_PART_DEPTH_AUTO_FROM_PIPE_FORM", PropUnitConverter.DimensionUnit),
                    IsReadOnly = true,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.PartData,
                    GetValue = (part, tr, profileName) => part.XDataParts.Depth.ToMillimeter().ConvertFromAutoCAD().ToString()
                },
                new PartAttribute()
                {
                    Id = 88,
                    Name = "XX_PP_PART_NAME",
                    DataType = AttributeDataType.StringAttribute,
                    DisplayName = "XX_PP_PART_NAME",
                    IsReadOnly = true,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.Pipe_In,
                    GetValuePipeInOut = (part, tr, profileName, index) => part.Edge(index)?.Name(tr)?.Localize(),
                    SetValuePipeInOut = (part, tr, cDoc, doc, profileName, value, index) => part.Edge(index)?.SetName(tr, value) == true,
                },
                new PartAttribute()
                {
                    Id = 89,
                    Name = "XX_PP_DESIGN_NAME",
                    DataType = AttributeDataType.StringAttribute,
                    DisplayName = "XX_PP_DESIGN_NAME",
                    IsReadOnly = true,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.Pipe_In,
                    GetValuePipeInOut = (part, tr, profileName, index) => part.Edge(index)?.DesignName(tr)?.Localize(),
                    SetValuePipeInOut = (part, tr, cDoc, doc, profileName, value, index) => part.Edge(index)?.SetDesignName(tr, value) == true,
                },
                new PartAttribute()
                {
                    Id = 90,
                    Name = "XX_PP_PIPE_DIAMETER_IN",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Dimension,
                    DisplayName = string.Format("XX_PP_PIPE_DIAMETER_IN_FORM", PropUnitConverter.DimensionUnit),
                    IsReadOnly = true,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.Pipe_In,
                    GetValuePipeInOut = (part, tr, profileName, index) => part.Edge(index)?.InnerDiameter(tr).ToMillimeter().ConvertFromAutoCAD().ToString(),
                    SetValuePipeInOut = (part, tr, cDoc, doc, profileName, value, index) => part.Edge(index)?.SetInnerDiameter(tr, value.ConvertToAutoCAD()) == true
                },
                new PartAttribute()
                {
                    Id = 91,
                    Name = "XX_PP_PIPE_INSIDE_HIEGHT_IN",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Dimension,
                    DisplayName = string.Format("XX_PP_PIPE_INSIDE_HIEGHT_IN_FORM", PropUnitConverter.DimensionUnit),
                    IsReadOnly = true,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.Pipe_In,
                    GetValuePipeInOut = (part, tr, profileName, index) => part.Edge(index)?.InnerHeight(tr)?.ToMillimeter()?.ConvertFromAutoCAD()?.ToString(),
                    SetValuePipeInOut = (part, tr, cDoc, doc, profileName, value, index) => part.Edge(index)?.SetInnerHeight(tr, value.ConvertToAutoCAD()) == true
                },
                new PartAttribute()
                {
                    Id = 92,
                    Name = "XX_PP_PIPE_INSIDE_WIDTH_IN",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Dimension,
                    DisplayName = string.Format("XX_PP_PIPE_INSIDE_WIDTH_IN_FORM", PropUnitConverter.DimensionUnit),
                    IsReadOnly = true,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.Pipe_In,
                    GetValuePipeInOut = (part, tr, profileName, index) => part.Edge(index)?.InnerWidth(tr)?.ToMillimeter()?.ConvertFromAutoCAD()?.ToString(),
                    SetValuePipeInOut = (part, tr, cDoc, doc, profileName, value, index) => part.Edge(index)?.SetInnerWidth(tr, value.ConvertToAutoCAD()) == true
                },
                new PartAttribute()
                {
                    Id = 93,
                    Name = "XX_PP_PIPE_OUT_ELEVATION_IN",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Elevation,
                    DisplayName = string.Format("XX_PP_PIPE_OUT_ELEVATION_IN_FORM", PropUnitConverter.PipeElevationUnit),
                    IsReadOnly = true,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.Pipe_In,
                    GetValuePipeInOut = (part, tr, profileName, index) => part.Edge(index)?.Start_PipeElevation(tr)?.ConvertFromAutoCAD()?.ToString(),
                    SetValuePipeInOut = (part, tr, cDoc, doc, profileName, value, index) => part.Edge(index)?.SetStart(tr, value.ConvertToAutoCAD()) == true
                },
                new PartAttribute()
                {
                    Id = 94,
                    Name = "XX_PP_PIPE_IN_ELEVATION_IN",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Elevation,
                    DisplayName = string.Format("XX_PP_PIPE_IN_ELEVATION_IN_FORM", PropUnitConverter.PipeElevationUnit),
                    IsReadOnly = true,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.Pipe_In,
                    GetValuePipeInOut = (part, tr, profileName, index) => part.Edge(index)?.End_PipeElevation(tr)?.ConvertFromAutoCAD()?.ToString(),
                    SetValuePipeInOut = (part, tr, cDoc, doc, profileName, value, index) => part.Edge(index)?.SetEnd(tr, value.ConvertToAutoCAD()) == true
                },
                new PartAttribute()
                {
                    Id = 95,
                    Name = "XX_PP_STRUCTURE_UPSTREAM_ELEVATION_OUT",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Elevation,
                    DisplayName = string.Format("XX_PP_STRUCTURE_UPSTREAM_ELEVATION_OUT_FORM", PropUnitConverter.PipeElevationUnit),
                    IsReadOnly = true,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.Pipe_In,
                    GetValuePipeInOut = (part, tr, profileName, index) => part.Edge(index)?.Start_ElevationOfStructure(tr)?.ConvertFromAutoCAD()?.ToString(),
                    SetValuePipeInOut = (part, tr, cDoc, doc, profileName, value, index) => part.Edge(index)?.SetStart(tr, value.ConvertToAutoCAD()) == true
                },
                new PartAttribute()
                {
                    Id = 96,
                    Name = "XX_PP_CUSHION",
                    DataType = AttributeDataType.DoubleAttribute,
                    DisplayName = "XX_PP_CUSHION",
                    IsReadOnly = true,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.Pipe_In,
                    GetValuePipeInOut = (part, tr, profileName, index) => part.Edge(index)?.OuterProfile?.GetExtentsXY(tr)?.MinPoint.X.ConvertFromAutoCAD().ToString()
                },
                new PartAttribute()
                {
                    Id = 97,
                    Name = "XX_PP_STRUCTURE_OUT_Y",
                    DataType = AttributeDataType.StringAttribute,
                    DisplayName = "XX_PP_STRUCTURE_OUT_Y_FORM",
                    IsReadOnly = true,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.Pipe_In,
                    GetValuePipeInOut = (part, tr, profileName, index) => part.Edge(index)?.OuterProfile?.GetExtentsXY(tr)?.MinPoint.Y.ConvertFromAutoCAD().ToString()
                },
                new PartAttribute()
                {
                    Id = 98,
                    Name = "XX_PP_STRUCTURE_OUT_ID",
                    DataType = AttributeDataType.StringAttribute,
                    DisplayName = "XX_PP_STRUCTURE_OUT_ID_FORM",
                    IsReadOnly = true,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.Pipe_In,
                    GetValuePipeInOut = (part, tr, profileName, index) => part.Edge(index)?.UpstreamInnerstructureId(tr).ToString()
                },
                new PartAttribute()
                {
                    Id = 99,
                    Name = "XX_PP_PART_NAME",
                    DataType = AttributeDataType.StringAttribute,
                    DisplayName = "XX_PP_PART_NAME",
                    IsReadOnly = true,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.Pipe_Out,
                    GetValuePipeInOut = (part, tr, profileName, index) => part.Edge(index)?.Name(tr)?.Localize(),
                    SetValuePipeInOut = (part, tr, cDoc, doc, profileName, value, index) => part.Edge(index)?.SetName(tr, value) == true,
                },
                new PartAttribute()
                {
                    Id = 100,
                    Name = "XX_PP_DESIGN_NAME",
                    DataType = AttributeDataType.StringAttribute,
                    DisplayName = "XX_PP_DESIGN_NAME",
                    IsReadOnly = true,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.Pipe_Out,
                    GetValuePipeInOut = (part, tr, profileName, index) => part.Edge(index)?.DesignName(tr)?.Localize(),
                    SetValuePipeInOut = (part, tr, cDoc, doc, profileName, value, index) => part.Edge(index)?.SetDesignName(tr, value) == true,
                },
                new PartAttribute()
                {
                    Id = 101,
                    Name = "XX_PP_PIPE_DIAMETER_IN",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Dimension,
                    DisplayName = string.Format("XX_PP_PIPE_DIAMETER_IN_FORM", PropUnitConverter.DimensionUnit),
                    IsReadOnly = true,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.Pipe_Out,
                    GetValuePipeInOut = (part, tr, profileName, index) => part.Edge(index)?.InnerDiameter(tr).ToMillimeter().ConvertFromAutoCAD().ToString(),
                    SetValuePipeInOut = (part, tr, cDoc, doc, profileName, value, index) => part.Edge(index)?.SetInnerDiameter(tr, value.ConvertToAutoCAD()) == true
                },
                new PartAttribute()
                {
                    Id = 102,
                    Name = "XX_PP_PIPE_INSIDE_HIEGHT_IN",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Dimension,
                    DisplayName = string.Format("XX_PP_PIPE_INSIDE_HIEGHT_IN_FORM", PropUnitConverter.DimensionUnit),
                    IsReadOnly = true,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.Pipe_Out,
                    GetValuePipeInOut = (part, tr, profileName, index) => part.Edge(index)?.InnerHeight(tr)?.ToMillimeter()?.ConvertFromAutoCAD()?.ToString(),
                    SetValuePipeInOut = (part, tr, cDoc, doc, profileName, value, index) => part.Edge(index)?.SetInnerHeight(tr, value.ConvertToAutoCAD()) == true
                },
                new PartAttribute()
                {
                    Id = 103,
                    Name = "XX_PP_PIPE_INSIDE_WIDTH_IN",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Dimension,
                    DisplayName = string.Format("XX_PP_PIPE_INSIDE_WIDTH_IN_FORM", PropUnitConverter.DimensionUnit),
                    IsReadOnly = true,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.Pipe_Out,
                    GetValuePipeInOut = (part, tr, profileName, index) => part.Edge(index)?.InnerWidth(tr)?.ToMillimeter()?.ConvertFromAutoCAD()?.ToString(),
                    SetValuePipeInOut = (part, tr, cDoc, doc, profileName, value, index) => part.Edge(index)?.SetInnerWidth(tr, value.ConvertToAutoCAD()) == true
                },
                new PartAttribute()
                {
                    Id = 104,
                    Name = "XX_PP_PIPE_OUT_ELEVATION_IN",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Elevation,
                    DisplayName = string.Format("XX_PP_PIPE_OUT_ELEVATION_IN_FORM", PropUnitConverter.ElevationUnit),
                    IsReadOnly = true,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.Pipe_Out,
                    GetValuePipeInOut = (part, tr, profileName, index) => part.Edge(index)?.Start_PipeElevation(tr)?.ConvertFromAutoCAD()?.ToString(),
                    SetValuePipeInOut = (part, tr, cDoc, doc, profileName, value, index) => part.Edge(index)?.SetStart(tr, value.ConvertToAutoCAD()) == true
                },
                new PartAttribute()
                {
                    Id = 105,
                    Name = "XX_PP_PIPE_IN_ELEVATION_IN",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Elevation,
                    DisplayName = string.Format("XX_PP_PIPE_IN_ELEVATION_IN_FORM", PropUnitConverter.ElevationUnit),
                    IsReadOnly = true,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.Pipe_Out,
                    GetValuePipeInOut = (part, tr, profileName, index) => part.Edge(index)?.End_PipeElevation(tr)?.ConvertFromAutoCAD()?.ToString(),
                    SetValuePipeInOut = (part, tr, cDoc, doc, profileName, value, index) => part.Edge(index)?.SetEnd(tr, value.ConvertToAutoCAD()) == true
                },
                new PartAttribute()
                {
                    Id = 106,
                    Name = "XX_PP_STRUCTURE_UPSTREAM_ELEVATION_OUT",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Elevation,
                    DisplayName = string.Format("XX_PP_STRUCTURE_UPSTREAM_ELEVATION_OUT_FORM", PropUnitConverter.ElevationUnit),
                    IsReadOnly = true,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.Pipe_Out,
                    GetValuePipeInOut = (part, tr, profileName, index) => part.Edge(index)?.Start_ElevationOfStructure(tr)?.ConvertFromAutoCAD()?.ToString(),
                    SetValuePipeInOut = (part, tr, cDoc, doc, profileName, value, index) => part.Edge(index)?.SetStart(tr, value.ConvertToAutoCAD()) == true
                },
                new PartAttribute()
                {
                    Id = 107,
                    Name = "XX_PP_CUSHION",
                    DataType = AttributeDataType.DoubleAttribute,
                    DisplayName = "XX_PP_CUSHION",
                    IsReadOnly = true,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.Pipe_Out,
                    GetValuePipeInOut = (part, tr, profileName, index) => part.Edge(index)?.OuterProfile?.GetExtentsXY(tr)?.MinPoint.X.ConvertFromAutoCAD().ToString()
                },
                new PartAttribute()
                {
                    Id = 108,
                    Name = "XX_PP_STRUCTURE_OUT_Y",
                    DataType = AttributeDataType.StringAttribute,
                    DisplayName = "XX_PP_STRUCTURE_OUT_Y_FORM",
                    IsReadOnly = true,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.Pipe_Out,
                    GetValuePipeInOut = (part, tr, profileName, index) => part.Edge(index)?.OuterProfile?.GetExtentsXY(tr)?.MinPoint.Y.ConvertFromAutoCAD().ToString()
                },
                new PartAttribute()
                {
                    Id = 109,
                    Name = "XX_PP_STRUCTURE_IN_ID",
                    DataType = AttributeDataType.StringAttribute,
                    DisplayName = "XX_PP_STRUCTURE_IN_ID_FORM",
                    IsReadOnly = true,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.Pipe_Out,
                    GetValuePipeInOut = (part, tr, profileName, index) => part.Edge(index)?.UpstreamInnerstructureId(tr).ToString()
                }
            };
        }
    }
}
