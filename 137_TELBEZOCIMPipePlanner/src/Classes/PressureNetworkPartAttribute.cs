/*
 * Builds a catalogue of properties for pressure network parts (pipes, fittings and appurtenances)
 * that can be shown and, in some cases, edited. Each entry holds labels, a group, a data kind and
 * a unit kind. Each entry also holds a GetValue delegate that reads a value from a part as text
 * and, when the entry is editable, a SetValue delegate that writes text back. GetAttributes builds
 * the whole catalogue again on every call. Its lambdas close over this instance and call the
 * private helpers below, which derive elevations, look up surfaces and alignments by name, and
 * rebuild point coordinates. Every delegate receives the part as a DBObject together with an open
 * Transaction, so callers must invoke them inside a live transaction, and setters need the part
 * open for write.
 */
using Autodesk.Civil.DatabaseServices;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.PipePlanner.Enums;
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;
using System;

namespace TELBEZO.CIM.PipePlanner.Classes
{
    /// <summary>
    /// Each instance is one row of the catalogue: settable metadata plus two delegate fields. The
    /// same class also acts as the factory through GetAttributes, so an instance is needed just to
    /// get the list, and every entry it returns stays tied to that instance through its lambdas.
    /// </summary>
    public class PressureNetworkPartAttribute
    {
        /// <summary>
        /// Numeric key of the entry. Within GetAttributes the values are unique but neither
        /// contiguous nor in order: the list starts 120, 2, 121, 4 and has no 1 or 3. Code that
        /// finds entries should match on this value and not on position.
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Holds the text that TR.GetString returns for a key. It is not unique across the
        /// catalogue: fitting entries 53 to 57 use the same keys as appurtenance entries 63 to 67.
        /// Only Id and PressureNetworkType tell those pairs apart.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// For entries that carry a unit, this is built with string.Format from the returned text
        /// and a unit label from PropUnitConverter. The string is built once, when GetAttributes
        /// runs, so a later change of units appears only after the list is built again.
        /// </summary>
        public string DisplayName { get; set; }
        /// <summary>
        /// Matches the delegates in every entry here: each entry marked false supplies SetValue,
        /// and each entry marked true leaves SetValue null. The flag is therefore a reliable guard
        /// before invoking SetValue.
        /// </summary>
        public bool IsReadOnly { get; set; }
        /// <summary>
        /// Section the entry belongs to. GetAttributes uses only General, Geometry and PartData.
        /// </summary>
        public PressureNetworkAttributeGroup AttributeGroup { get; set; }
        /// <summary>
        /// Part kind the entry applies to: Both for any PressurePart, or PressurePipe,
        /// PressureFitting or PressureAppurtenance. The type-specific getters test the type with a
        /// pattern match. Given another part kind, they return string.Empty, or null for the
        /// elevation entries 18, 19, 22 and 23.
        /// </summary>
        public NetworkType PressureNetworkType { get; set; }
        /// <summary>
        /// No entry built in GetAttributes assigns this, so every entry keeps the enum's default
        /// value.
        /// </summary>
        public AttributeType AttributeType { get; set; }
        /// <summary>
        /// Says whether the text stands for a string or a number. Editable double entries parse
        /// their input with Extend_RemoveQuotes. Entry 61 is marked StringAttribute although it
        /// shows a coefficient.
        /// </summary>
        public AttributeDataType DataType { get; set; }
        /// <summary>
        /// No entry built in GetAttributes assigns this, so it is false for all of them.
        /// </summary>
        public bool IsDynamicAttribute { get; set; }
        /// <summary>
        /// Unit kind of the value. Entries without unit scaling, such as slope (13) and the
        /// part-data entries 35, 36, 60, 61 and 62, leave it at the default.
        /// </summary>
        public UnitType UnitType { get; set; }

        /// <summary>
        /// Reads the value as text. The arguments are the part, the transaction used for any
        /// further object lookups, and the attribute name. Most getters return string.Empty for the
        /// wrong part type, but entries 18, 19, 22 and 23 return null because they end in a
        /// null-conditional call.
        /// </summary>
        public Func<DBObject, Transaction, string, string> GetValue;
        /// <summary>
        /// Writes text back to the part and reports success. It is null on read-only entries, and
        /// invoking a null delegate throws, so callers must check IsReadOnly or null first. The
        /// arguments are the part, the transaction, the attribute name and the new text.
        /// </summary>
        public Func<DBObject, Transaction, string, string, bool> SetValue;
        /// <summary>
        /// Allocates a new array of new descriptors on each call. Several lambdas call private
        /// instance helpers, so each returned entry captures this instance and keeps it alive while
        /// the list is held.
        /// </summary>
        public IEnumerable<PressureNetworkPartAttribute> GetAttributes()
        {
            // The array order is the order the entries are produced in: general, then pipe
            // geometry, shared and pipe part data, then fitting geometry and part data, and
            // finally appurtenance geometry.
            return new PressureNetworkPartAttribute[]
            {
                // General
                new PressureNetworkPartAttribute() { Id = 120, Name = TR.GetString(10274), DisplayName = TR.GetString(10274), DataType = AttributeDataType.StringAttribute, IsReadOnly = false, PressureNetworkType = NetworkType.Both, AttributeGroup = PressureNetworkAttributeGroup.General,
                                                    GetValue = (dbObject, ts, attrName) =>
                                                    {
                                                        // Any PressurePart, pipe or fitting, yields its
                                                        // Name. The cast has no null check, so an object
                                                        // that is not a part raises NullReferenceException
                                                        // instead of returning empty text.
                                                        return (dbObject as PressurePart).Name;
                                                    },
                                                    SetValue = (dbObject, ts, attrName, strValue) =>
                                                    {
                                                        // Renaming goes through CheckEditedPartName, which
                                                        // first moves a clashing name elsewhere in the same
                                                        // network out of the way.
                                                        return CheckEditedPartName(dbObject, ts, strValue);
                                                    } },
                new PressureNetworkPartAttribute() { Id = 2, Name = TR.GetString(25581), DisplayName = TR.GetString(25581), DataType = AttributeDataType.StringAttribute, IsReadOnly = false, PressureNetworkType = NetworkType.Both, AttributeGroup = PressureNetworkAttributeGroup.General,
                                                    GetValue = (dbObject, ts, attrName) =>
                                                    {
                                                        // Description is read straight from the part, with
                                                        // the same cast behaviour as the name entry.
                                                        return (dbObject as PressurePart).Description;
                                                    },
                                                    SetValue = (dbObject, ts, attrName, strValue) =>
                                                    {
                                                        // The transaction is not passed on, because
                                                        // CheckEditedDescription only compares and assigns
                                                        // the text.
                                                        return CheckEditedDescription(dbObject, strValue);
                                                    } },
                new PressureNetworkPartAttribute() { Id = 121, Name = TR.GetString(25618), DisplayName = TR.GetString(25618), DataType = AttributeDataType.StringAttribute, IsReadOnly = true, PressureNetworkType = NetworkType.Both, AttributeGroup = PressureNetworkAttributeGroup.General,
                                                    GetValue = (dbObject, ts, attrName) =>
                                                    {
                                                        // Network name as stored on the part. The entry is
                                                        // read-only and has no setter.
                                                        return (dbObject as PressurePart).NetworkName;
                                                    } },
                new PressureNetworkPartAttribute() { Id = 4, Name = TR.GetString(17737), DisplayName = TR.GetString(25715), DataType = AttributeDataType.StringAttribute, IsReadOnly = false, PressureNetworkType = NetworkType.Both, AttributeGroup = PressureNetworkAttributeGroup.General,
                                                    GetValue = (dbObject, ts, attrName) =>
                                                    {
                                                        // A part without a reference surface shows
                                                        // Common.TELBEZO_EMPTY_DROPDOWN_VALUE rather than an
                                                        // empty name. CheckEditedReferenceSurface treats
                                                        // that same text, ignoring case, as a request to
                                                        // clear the link, so writing back the shown value
                                                        // round-trips.
                                                        if ((dbObject as PressurePart) is PressurePart pressurePart && (pressurePart).ReferenceSurfaceId != ObjectId.Null)
                                                        {
                                                            return pressurePart.ReferenceSurfaceName;
                                                        }
                                                        return Common.TELBEZO_EMPTY_DROPDOWN_VALUE;
                                                    },
                                                    SetValue = (dbObject, ts, attrName, strValue) =>
                                                    {
                                                        // The text is resolved to a surface by name inside
                                                        // the same transaction, through
                                                        // CheckEditedReferenceSurface.
                                                        return CheckEditedReferenceSurface(dbObject, ts, strValue);
                                                    } },
                new PressureNetworkPartAttribute() { Id = 5, Name = TR.GetString(17525), DisplayName = TR.GetString(25793), DataType = AttributeDataType.StringAttribute, IsReadOnly = false, PressureNetworkType = NetworkType.Both, AttributeGroup = PressureNetworkAttributeGroup.General,
                                                    GetValue = (dbObject, ts, attrName) =>
                                                    {
                                                        // Follows the surface pattern: a null
                                                        // ReferenceAlignmentId shows the empty dropdown
                                                        // marker, and CheckEditedReferenceAlignment reads
                                                        // that marker back as clearing the alignment.
                                                        if ((dbObject as PressurePart) is PressurePart pressurePart && (pressurePart).ReferenceAlignmentId != ObjectId.Null)
                                                        {
                                                            return pressurePart.ReferenceAlignmentName;
                                                        }
                                                        return Common.TELBEZO_EMPTY_DROPDOWN_VALUE;
                                                    },
                                                    SetValue = (dbObject, ts, attrName, strValue) =>
                                                    {
                                                        // The alignment is resolved by name inside the given
                                                        // transaction. An unknown name makes the setter
                                                        // return false and leaves the part unchanged.
                                                        return CheckEditedReferenceAlignment(dbObject, ts, strValue);
                                                    } },
                new PressureNetworkPartAttribute() { Id = 6, Name = TR.GetString(25841), DisplayName = TR.GetString(25865), DataType = AttributeDataType.StringAttribute, IsReadOnly = true, PressureNetworkType = NetworkType.PressurePipe, AttributeGroup = PressureNetworkAttributeGroup.Geometry,
                                                    GetValue = (dbObject, ts, attrName) =>
                                                    {
                                                        // Opens the start part for read through the
                                                        // transaction only when StartPartId is set. A null
                                                        // id, a non-pipe, or an object that is not a
                                                        // PressurePart leaves the cell empty instead of
                                                        // failing.
                                                        if ((dbObject as PressurePipe) is PressurePipe pressurePipe && pressurePipe.StartPartId != ObjectId.Null && ts.GetObject(pressurePipe.StartPartId, OpenMode.ForRead) is PressurePart startPart)
                                                        {
                                                            return startPart.Name;
                                                        }
                                                        // Empty text here, not the dropdown marker used by
                                                        // the reference entries.
                                                        return string.Empty;
                                                    } },
                new PressureNetworkPartAttribute() { Id = 7, Name = TR.GetString(25889), DisplayName = TR.GetString(25909), DataType = AttributeDataType.StringAttribute, IsReadOnly = true, PressureNetworkType = NetworkType.PressurePipe, AttributeGroup = PressureNetworkAttributeGroup.Geometry,
                                                    GetValue = (dbObject, ts, attrName) =>
                                                    {
                                                        // End-part counterpart of the start-part lookup,
                                                        // using EndPartId and the same fallback to empty
                                                        // text.
                                                        if ((dbObject as PressurePipe) is PressurePipe pressurePipe && pressurePipe.EndPartId != ObjectId.Null && ts.GetObject(pressurePipe.EndPartId, OpenMode.ForRead) is PressurePart endPart)
                                                        {
                                                            return endPart.Name;
                                                        }
                                                        return string.Empty;
                                                    } },
                new PressureNetworkPartAttribute() { Id = 8, Name = TR.GetString(25929), DisplayName = TR.GetString(25929), DataType = AttributeDataType.StringAttribute, IsReadOnly = true, PressureNetworkType = NetworkType.PressurePipe, AttributeGroup = PressureNetworkAttributeGroup.Geometry,
                                                    GetValue = (dbObject, ts, attrName) =>
                                                    {
                                                        // Calls GetVerticalAngle, which returns the pipe's
                                                        // Bearing formatted by Common.GetBearing. A non-pipe
                                                        // reaches it as null and gets empty text.
                                                        return GetVerticalAngle(dbObject as PressurePipe);
                                                    } },
                new PressureNetworkPartAttribute() { Id = 9, Name = TR.GetString(25947), DisplayName = TR.GetString(25977), DataType = AttributeDataType.StringAttribute, IsReadOnly = true, PressureNetworkType = NetworkType.PressurePipe, AttributeGroup = PressureNetworkAttributeGroup.Geometry,
                                                    GetValue = (dbObject, ts, attrName) =>
                                                    {
                                                        // The station text comes from
                                                        // ToStationStringForPressurePipes, and a non-pipe
                                                        // gets empty text. Entry 10 does the same for
                                                        // EndStation.
                                                        return ((dbObject as PressurePipe) is PressurePipe pressurePipe) ? pressurePipe.StartStation.ToStationStringForPressurePipes() : string.Empty;
                                                    } },
                new PressureNetworkPartAttribute() { Id = 10, Name = TR.GetString(25987), DisplayName = TR.GetString(26013), DataType = AttributeDataType.StringAttribute, IsReadOnly = true, PressureNetworkType = NetworkType.PressurePipe, AttributeGroup = PressureNetworkAttributeGroup.Geometry,
                                                    GetValue = (dbObject, ts, attrName) =>
                                                    {
                                                        return ((dbObject as PressurePipe) is PressurePipe pressurePipe) ? pressurePipe.EndStation.ToStationStringForPressurePipes() : string.Empty;
                                                    } },
                new PressureNetworkPartAttribute() { Id = 11, Name = TR.GetString(26039), DisplayName = string.Format(TR.GetString(26067), PropUnitConverter.DistanceMinorUserUnit), DataType = AttributeDataType.DoubleAttribute, UnitType = UnitType.Distance,IsReadOnly = true, PressureNetworkType =NetworkType.PressurePipe, AttributeGroup = PressureNetworkAttributeGroup.Geometry,
                                                    GetValue = (dbObject, ts, attrName) =>
                                                    {
                                                        // Offsets use the general ToDistanceString helper.
                                                        // Both offset entries are read-only.
                                                        return ((dbObject as PressurePipe) is PressurePipe pressurePipe) ? pressurePipe.StartOffset.ToDistanceString() : string.Empty;
                                                    } },
                new PressureNetworkPartAttribute() { Id = 12, Name = TR.GetString(26103), DisplayName = string.Format(TR.GetString(26127), PropUnitConverter.DistanceMinorUserUnit), DataType = AttributeDataType.DoubleAttribute, UnitType = UnitType.Distance,IsReadOnly = true, PressureNetworkType = NetworkType.PressurePipe, AttributeGroup = PressureNetworkAttributeGroup.Geometry,
                                                    GetValue = (dbObject, ts, attrName) =>
                                                    {
                                                        return ((dbObject as PressurePipe) is PressurePipe pressurePipe) ? pressurePipe.EndOffset.ToDistanceString() : string.Empty;
                                                    } },
                new PressureNetworkPartAttribute() { Id = 13, Name = TR.GetString(26347), DisplayName = TR.GetString(26347), DataType = AttributeDataType.DoubleAttribute, IsReadOnly = true, PressureNetworkType = NetworkType.PressurePipe, AttributeGroup = PressureNetworkAttributeGroup.Geometry,
                                                    GetValue = (dbObject, ts, attrName) =>
                                                    {
                                                        // Slope is formatted with plain double.ToString,
                                                        // with no unit helper, so it follows the current
                                                        // culture's number format.
                                                        return ((dbObject as PressurePipe) is PressurePipe pressurePipe) ? pressurePipe.Slope.ToString() : string.Empty;
                                                    } },
                new PressureNetworkPartAttribute() { Id = 14, Name = TR.GetString(26747), DisplayName = string.Format(TR.GetString(26787), PropUnitConverter.CoordinatesMinorUserUnit), DataType = AttributeDataType.DoubleAttribute, UnitType = UnitType.Coordinates,IsReadOnly = false, PressureNetworkType = NetworkType.PressurePipe, AttributeGroup = PressureNetworkAttributeGroup.Geometry,
                                                    GetValue = (dbObject, ts, attrName) =>
                                                    {
                                                        // Shows the X of StartPoint through the coordinate
                                                        // formatter for pressure pipes.
                                                        // CheckEditedStartPointX handles edits to it.
                                                        return ((dbObject as PressurePipe) is PressurePipe pressurePipe) ? pressurePipe.StartPoint.X.ToCoordinateStringForPressurePipes() : string.Empty;
                                                    },
                                                    SetValue = (dbObject, ts, attrName, strValue) =>
                                                    {
                                                        // Extend_RemoveQuotes turns the typed text into a
                                                        // number, which is divided by CoordinatesUnitFactor.
                                                        // With a factor of 1000, typing 2500 stores 2.5. The
                                                        // final true selects StartPoint inside
                                                        // CheckEditedStartPointX.
                                                        return CheckEditedStartPointX((dbObject as PressurePipe), strValue.Extend_RemoveQuotes() / PropUnitConverter.CoordinatesUnitFactor, true);
                                                    }},
                new PressureNetworkPartAttribute() { Id = 15, Name = TR.GetString(26801), DisplayName = string.Format(TR.GetString(26843), PropUnitConverter.CoordinatesMinorUserUnit), DataType = AttributeDataType.DoubleAttribute, UnitType = UnitType.Coordinates,IsReadOnly = false, PressureNetworkType = NetworkType.PressurePipe, AttributeGroup = PressureNetworkAttributeGroup.Geometry,
                                                    GetValue = (dbObject, ts, attrName) =>
                                                    {
                                                        // Start Y, read from StartPoint and formatted like
                                                        // the start X.
                                                        return ((dbObject as PressurePipe) is PressurePipe pressurePipe) ? pressurePipe.StartPoint.Y.ToCoordinateStringForPressurePipes() : string.Empty;
                                                    },
                                                    SetValue = (dbObject, ts, attrName, strValue) =>
                                                    {
                                                        // Same conversion for Y, and true again targets
                                                        // StartPoint, keeping its X and Z.
                                                        return CheckEditedStartPointY((dbObject as PressurePipe), strValue.Extend_RemoveQuotes() / PropUnitConverter.CoordinatesUnitFactor, true);
                                                    }},
                new PressureNetworkPartAttribute() { Id = 16, Name = TR.GetString(26893), DisplayName = string.Format(TR.GetString(26929), PropUnitConverter.CoordinatesMinorUserUnit), DataType = AttributeDataType.DoubleAttribute, UnitType = UnitType.Coordinates,IsReadOnly = false, PressureNetworkType = NetworkType.PressurePipe, AttributeGroup = PressureNetworkAttributeGroup.Geometry,
                                                    GetValue = (dbObject, ts, attrName) =>
                                                    {
                                                        // End X is read from EndPoint, while the setter
                                                        // below reuses the start-point helper.
                                                        return ((dbObject as PressurePipe) is PressurePipe pressurePipe) ? pressurePipe.EndPoint.X.ToCoordinateStringForPressurePipes() : string.Empty;
                                                    },
                                                    SetValue = (dbObject, ts, attrName, strValue) =>
                                                    {
                                                        // Passing false makes CheckEditedStartPointX rebuild
                                                        // EndPoint with the new X. The same helper therefore
                                                        // serves both pipe ends.
                                                        return CheckEditedStartPointX((dbObject as PressurePipe), strValue.Extend_RemoveQuotes() / PropUnitConverter.CoordinatesUnitFactor, false);
                                                    }},
                new PressureNetworkPartAttribute() { Id = 17, Name = TR.GetString(26973), DisplayName = string.Format(TR.GetString(27011), PropUnitConverter.CoordinatesMinorUserUnit), DataType = AttributeDataType.DoubleAttribute, UnitType = UnitType.Coordinates,IsReadOnly = false, PressureNetworkType = NetworkType.PressurePipe, AttributeGroup = PressureNetworkAttributeGroup.Geometry,
                                                    GetValue = (dbObject, ts, attrName) =>
                                                    {
                                                        // End Y, read from EndPoint.
                                                        return ((dbObject as PressurePipe) is PressurePipe pressurePipe) ? pressurePipe.EndPoint.Y.ToCoordinateStringForPressurePipes() : string.Empty;
                                                    },
                                                    SetValue = (dbObject, ts, attrName, strValue) =>
                                                    {
                                                        // false selects EndPoint in CheckEditedStartPointY,
                                                        // keeping that end's X and Z.
                                                        return CheckEditedStartPointY((dbObject as PressurePipe), strValue.Extend_RemoveQuotes() / PropUnitConverter.CoordinatesUnitFactor, false);
                                                    }},
                new PressureNetworkPartAttribute() { Id = 18, Name = TR.GetString(27077), DisplayName = string.Format(TR.GetString(27113), PropUnitConverter.ElevationMinorUserUnit), DataType = AttributeDataType.DoubleAttribute, UnitType = UnitType.Elevation,IsReadOnly = false, PressureNetworkType = NetworkType.PressurePipe, AttributeGroup = PressureNetworkAttributeGroup.Geometry,
                                                    GetValue = (dbObject, ts, attrName) =>
                                                    {
                                                        // Centre elevation of the start, taken directly from
                                                        // StartPoint.Z. For a non-pipe,
                                                        // GetStartPointElevation returns null and the
                                                        // null-conditional call leaves the cell null rather
                                                        // than empty.
                                                        return GetStartPointElevation(dbObject as PressurePipe)?.ToElevationString();
                                                    },
                                                    SetValue = (dbObject, ts, attrName, strValue) =>
                                                    {
                                                        // Divides by ElevationUnitFactor, then calls
                                                        // CheckEditedStartPointZ with canChangeCoordinate
                                                        // false (start), isMax false and isCenter true,
                                                        // which writes the number straight into
                                                        // StartPoint.Z. For the Z helper false means the
                                                        // start, the reverse of the X and Y helpers.
                                                        return CheckEditedStartPointZ((dbObject as PressurePipe), strValue.Extend_RemoveQuotes() / PropUnitConverter.ElevationUnitFactor, false, false, true);
                                                    }},
                new PressureNetworkPartAttribute() { Id = 19, Name = TR.GetString(27173), DisplayName = string.Format(TR.GetString(27225), PropUnitConverter.ElevationMinorUserUnit), DataType = AttributeDataType.DoubleAttribute, UnitType = UnitType.Elevation,IsReadOnly = false, PressureNetworkType = NetworkType.PressurePipe, AttributeGroup = PressureNetworkAttributeGroup.Geometry,
                                                    GetValue = (dbObject, ts, attrName) =>
                                                    {
                                                        // Centre elevation of the end, from EndPoint.Z, or
                                                        // null for a non-pipe.
                                                        return GetEndPointElevation(dbObject as PressurePipe)?.ToElevationString();
                                                    },
                                                    SetValue = (dbObject, ts, attrName, strValue) =>
                                                    {
                                                        // canChangeCoordinate true sends the same centre
                                                        // write to EndPoint.Z.
                                                        return CheckEditedStartPointZ((dbObject as PressurePipe), strValue.Extend_RemoveQuotes() / PropUnitConverter.ElevationUnitFactor, true, false, true);
                                                    }},
                new PressureNetworkPartAttribute() { Id = 20, Name = TR.GetString(27321), DisplayName = string.Format(TR.GetString(27369), PropUnitConverter.ElevationMinorUserUnit), DataType = AttributeDataType.DoubleAttribute, UnitType = UnitType.Elevation,IsReadOnly = false, PressureNetworkType = NetworkType.PressurePipe, AttributeGroup = PressureNetworkAttributeGroup.Geometry,
                                                    GetValue = (dbObject, ts, attrName) =>
                                                    {
                                                        // Shows the start centre Z lowered by half the inner
                                                        // diameter. For example, Z 10.0 and InnerDiameter
                                                        // 0.4 give 9.8.
                                                        return ((dbObject as PressurePipe) is PressurePipe pressurePipe) ? (pressurePipe.StartPoint.Z - pressurePipe.InnerDiameter / 2).ToElevationString() : string.Empty;
                                                    },
                                                    SetValue = (dbObject, ts, attrName, strValue) =>
                                                    {
                                                        // With isMax and isCenter both false, the helper
                                                        // adds half the inner diameter back, so entering 9.8
                                                        // for the pipe above restores Z 10.0. The read and
                                                        // write formulas invert each other exactly.
                                                        return CheckEditedStartPointZ((dbObject as PressurePipe), strValue.Extend_RemoveQuotes() / PropUnitConverter.ElevationUnitFactor, false, false, false);
                                                    }},
                new PressureNetworkPartAttribute() { Id = 21, Name = TR.GetString(27427), DisplayName = string.Format(TR.GetString(27471), PropUnitConverter.ElevationMinorUserUnit), DataType = AttributeDataType.DoubleAttribute, UnitType = UnitType.Elevation,IsReadOnly = false, PressureNetworkType = NetworkType.PressurePipe, AttributeGroup = PressureNetworkAttributeGroup.Geometry,
                                                    GetValue = (dbObject, ts, attrName) =>
                                                    {
                                                        // End counterpart: EndPoint.Z minus InnerDiameter /
                                                        // 2.
                                                        return ((dbObject as PressurePipe) is PressurePipe pressurePipe) ? (pressurePipe.EndPoint.Z - pressurePipe.InnerDiameter / 2).ToElevationString() : string.Empty;
                                                    },
                                                    SetValue = (dbObject, ts, attrName, strValue) =>
                                                    {
                                                        // canChangeCoordinate true applies the inverse
                                                        // offset to EndPoint.Z.
                                                        return CheckEditedStartPointZ((dbObject as PressurePipe), strValue.Extend_RemoveQuotes() / PropUnitConverter.ElevationUnitFactor, true, false, false);
                                                    }},
                new PressureNetworkPartAttribute() { Id = 22, Name = TR.GetString(27477), DisplayName = string.Format(TR.GetString(27499), PropUnitConverter.ElevationMinorUserUnit), DataType = AttributeDataType.DoubleAttribute, UnitType = UnitType.Elevation,IsReadOnly = false, PressureNetworkType = NetworkType.PressurePipe, AttributeGroup = PressureNetworkAttributeGroup.Geometry,
                                                    GetValue = (dbObject, ts, attrName) =>
                                                    {
                                                        // GetStartPointMinimumElevation works out to
                                                        // StartPoint.Z plus half the outer diameter. For
                                                        // example, Z 10.0 and OuterDiameter 0.5 show 10.25,
                                                        // and a non-pipe shows null.
                                                        return GetStartPointMinimumElevation(dbObject as PressurePipe)?.ToElevationString();
                                                    },
                                                    SetValue = (dbObject, ts, attrName, strValue) =>
                                                    {
                                                        // isMax true makes the helper subtract half the
                                                        // outer diameter, so entering 10.25 for the pipe
                                                        // above gives Z 10.0 and undoes the getter's offset.
                                                        return CheckEditedStartPointZ((dbObject as PressurePipe), strValue.Extend_RemoveQuotes() / PropUnitConverter.ElevationUnitFactor, false, true, false);
                                                    }},
                new PressureNetworkPartAttribute() { Id = 23, Name = TR.GetString(27527), DisplayName = string.Format(TR.GetString(27549), PropUnitConverter.ElevationMinorUserUnit), DataType = AttributeDataType.DoubleAttribute, UnitType = UnitType.Elevation,IsReadOnly = false, PressureNetworkType = NetworkType.PressurePipe, AttributeGroup = PressureNetworkAttributeGroup.Geometry,
                                                    GetValue = (dbObject, ts, attrName) =>
                                                    {
                                                        // End counterpart: EndPoint.Z plus OuterDiameter /
                                                        // 2, or null for a non-pipe.
                                                        return GetEndPointMinimumElevation(dbObject as PressurePipe)?.ToElevationString();
                                                    },
                                                    SetValue = (dbObject, ts, attrName, strValue) =>
                                                    {
                                                        // canChangeCoordinate and isMax both true: the
                                                        // helper subtracts OuterDiameter / 2 and writes
                                                        // EndPoint.Z.
                                                        return CheckEditedStartPointZ((dbObject as PressurePipe), strValue.Extend_RemoveQuotes() / PropUnitConverter.ElevationUnitFactor, true, true, false);
                                                    }},
                new PressureNetworkPartAttribute() { Id = 24, Name = TR.GetString(27603), DisplayName = string.Format(TR.GetString(27625), PropUnitConverter.DistanceMinorUserUnit), DataType = AttributeDataType.DoubleAttribute, UnitType = UnitType.Distance, IsReadOnly = true, PressureNetworkType = NetworkType.PressurePipe, AttributeGroup = PressureNetworkAttributeGroup.Geometry,
                                                    GetValue = (dbObject, ts, attrName) =>
                                                    {
                                                       // Read-only 2D centre-to-centre length through
                                                       // ToDistanceString. Entry 25 shows the 3D length the
                                                       // same way.
                                                       return ((dbObject as PressurePipe) is PressurePipe pressurePipe) ? pressurePipe.Length2DCenterToCenter.ToDistanceString() : string.Empty;
                                                    } },
                new PressureNetworkPartAttribute() { Id = 25, Name = TR.GetString(27655), DisplayName = string.Format(TR.GetString(27677), PropUnitConverter.DistanceMinorUserUnit), DataType = AttributeDataType.DoubleAttribute, UnitType = UnitType.Distance, IsReadOnly = true, PressureNetworkType = NetworkType.PressurePipe, AttributeGroup = PressureNetworkAttributeGroup.Geometry,
                                                    GetValue = (dbObject, ts, attrName) =>
                                                    {
                                                        return ((dbObject as PressurePipe) is PressurePipe pressurePipe) ? pressurePipe.Length3DCenterToCenter.ToDistanceString() : string.Empty;
                                                    } },
                new PressureNetworkPartAttribute() { Id = 26, Name = TR.GetString(27717), DisplayName = string.Format(TR.GetString(27747), PropUnitConverter.DistanceMinorUserUnit), DataType = AttributeDataType.DoubleAttribute, UnitType = UnitType.Distance, IsReadOnly = true, PressureNetworkType = NetworkType.PressurePipe, AttributeGroup = PressureNetworkAttributeGroup.Geometry,
                                                    GetValue = (dbObject, ts, attrName) =>
                                                    {
                                                        // Cover values are read as stored on the pipe, and
                                                        // neither cover entry has a setter.
                                                        return ((dbObject as PressurePipe) is PressurePipe pressurePipe) ? pressurePipe.MinimumCover.ToDistanceString() : string.Empty;
                                                    } },
                new PressureNetworkPartAttribute() { Id = 27, Name = TR.GetString(27785), DisplayName = string.Format(TR.GetString(27815), PropUnitConverter.DistanceMinorUserUnit), DataType = AttributeDataType.DoubleAttribute, UnitType = UnitType.Distance, IsReadOnly = true, PressureNetworkType = NetworkType.PressurePipe, AttributeGroup = PressureNetworkAttributeGroup.Geometry,
                                                    GetValue = (dbObject, ts, attrName) =>
                                                    {
                                                        return ((dbObject as PressurePipe) is PressurePipe pressurePipe) ? pressurePipe.MaximumCover.ToDistanceString() : string.Empty;
                                                    } },
                new PressureNetworkPartAttribute() { Id = 28, Name = TR.GetString(28075), DisplayName = TR.GetString(28097), DataType = AttributeDataType.StringAttribute, IsReadOnly = true, PressureNetworkType = NetworkType.Both, AttributeGroup = PressureNetworkAttributeGroup.PartData,
                                                    GetValue = (dbObject, ts, attrName) =>
                                                    {
                                                        // PartType is an enum, so ToString gives the
                                                        // member's identifier. The text is not passed
                                                        // through TR.GetString.
                                                        return (dbObject as PressurePart).PartType.ToString();
                                                    } },
                new PressureNetworkPartAttribute() { Id = 29, Name = TR.GetString(28127), DisplayName = TR.GetString(28163), DataType = AttributeDataType.StringAttribute, IsReadOnly = true, PressureNetworkType = NetworkType.Both, AttributeGroup = PressureNetworkAttributeGroup.PartData,
                                                    GetValue = (dbObject, ts, attrName) =>
                                                    {
                                                        // Shared by pipes and fittings, so the cast is to
                                                        // PressurePart.
                                                        return (dbObject as PressurePart).PartFamilyName;
                                                    } },
                new PressureNetworkPartAttribute() { Id = 30, Name = TR.GetString(28315), DisplayName = TR.GetString(28351), DataType = AttributeDataType.StringAttribute, IsReadOnly = true, PressureNetworkType = NetworkType.Both, AttributeGroup = PressureNetworkAttributeGroup.PartData,
                                                    GetValue = (dbObject, ts, attrName) =>
                                                    {
                                                        return (dbObject as PressurePart).PartDescription;
                                                    } },
                new PressureNetworkPartAttribute() { Id = 31, Name = TR.GetString(28183), DisplayName = string.Format(TR.GetString(28223), PropUnitConverter.DistanceMinorUserUnit), DataType = AttributeDataType.DoubleAttribute, UnitType = UnitType.Distance, IsReadOnly = true, PressureNetworkType = NetworkType.PressurePipe, AttributeGroup = PressureNetworkAttributeGroup.PartData,
                                                    GetValue = (dbObject, ts, attrName) =>
                                                    {
                                                        if ((dbObject as PressurePipe) is PressurePipe pressurePipe)
                                                        {
                                                            // Reads a numeric part-data property straight from
                                                            // PartData. When the property has no value, the cell
                                                            // stays empty rather than showing zero.
                                                            var property = pressurePipe.PartData.GetProperty(36176672);
                                                            if (property.HasValue)
                                                            {
                                                                // Quotes are stripped from the value's text by
                                                                // Extend_RemoveQuotes before ToDistanceString
                                                                // formats the number.
                                                                return property.Value.ToString().Extend_RemoveQuotes().ToDistanceString();
                                                            }
                                                        }
                                                        return string.Empty;
                                                    } },
                new PressureNetworkPartAttribute() { Id = 32, Name = TR.GetString(28247), DisplayName = string.Format(TR.GetString(28279), PropUnitConverter.RoughnessUserUnits), DataType = AttributeDataType.DoubleAttribute, UnitType = UnitType.Distance, IsReadOnly = true, PressureNetworkType = NetworkType.PressurePipe, AttributeGroup = PressureNetworkAttributeGroup.PartData,
                                                    GetValue = (dbObject, ts, attrName) =>
                                                    {
                                                        if ((dbObject as PressurePipe) is PressurePipe pressurePipe)
                                                        {
                                                            // Uses the same lookup, but the number is shown with
                                                            // ToCoefficientString, not as a distance.
                                                            // DisplayName carries the roughness unit label.
                                                            var property = pressurePipe.PartData.GetProperty(36176673);
                                                            if (property.HasValue)
                                                            {
                                                                return property.Value.ToString().Extend_RemoveQuotes().ToCoefficientString();
                                                            }
                                                        }
                                                        return string.Empty;
                                                    } },
                new PressureNetworkPartAttribute() { Id = 33, Name = TR.GetString(28377), DisplayName = string.Format(TR.GetString(28413), PropUnitConverter.RoughnessUserUnits), DataType = AttributeDataType.DoubleAttribute, UnitType = UnitType.Distance, IsReadOnly = true, PressureNetworkType = NetworkType.PressurePipe, AttributeGroup = PressureNetworkAttributeGroup.PartData,
                                                    GetValue = (dbObject, ts, attrName) =>
                                                    {
                                                        if ((dbObject as PressurePipe) is PressurePipe pressurePipe)
                                                        {
                                                            // Another coefficient value, read and formatted the
                                                            // same way as entry 32.
                                                            var property = pressurePipe.PartData.GetProperty(36176674);
                                                            if (property.HasValue)
                                                            {
                                                                return property.Value.ToString().Extend_RemoveQuotes().ToCoefficientString();
                                                            }
                                                        }
                                                        return string.Empty;
                                                    } },
                new PressureNetworkPartAttribute() { Id = 34, Name = TR.GetString(28457), DisplayName = TR.GetString(28493), DataType = AttributeDataType.StringAttribute, IsReadOnly = true, PressureNetworkType = NetworkType.Both, AttributeGroup = PressureNetworkAttributeGroup.PartData,
                                                    GetValue = (dbObject, ts, attrName) =>
                                                    {
                                                        // Goes through the private GetProperty helper, which
                                                        // returns the raw ToString of the value or empty
                                                        // text. Unlike the entries above, no quotes are
                                                        // stripped and no number formatting is applied.
                                                        return ((dbObject as PressurePart) is PressurePart pressurepart) ? GetProperty(pressurepart.PartData, 69731034) : string.Empty;
                                                    } },
                new PressureNetworkPartAttribute() { Id = 35, Name = TR.GetString(28529), DisplayName = string.Format(TR.GetString(28571), PropUnitConverter.DistanceMinorUserUnit), DataType = AttributeDataType.DoubleAttribute, IsReadOnly = true, PressureNetworkType = NetworkType.PressurePipe, AttributeGroup = PressureNetworkAttributeGroup.PartData,
                                                    GetValue = (dbObject, ts, attrName) =>
                                                    {
                                                        if ((dbObject as PressurePipe) is PressurePipe pressurePipe)
                                                        {
                                                            // Part-data distance with quote stripping and
                                                            // ToDistanceString. This entry sets no UnitType.
                                                            var property = pressurePipe.PartData.GetProperty(36176675);
                                                            if (property.HasValue)
                                                            {
                                                                return property.Value.ToString().Extend_RemoveQuotes().ToDistanceString();
                                                            }
                                                        }
                                                        return string.Empty;
                                                    } },
                new PressureNetworkPartAttribute() { Id = 36, Name = TR.GetString(28621), DisplayName = string.Format(TR.GetString(28643), PropUnitConverter.RoughnessUserUnits), DataType = AttributeDataType.DoubleAttribute, IsReadOnly = true, PressureNetworkType = NetworkType.PressurePipe, AttributeGroup = PressureNetworkAttributeGroup.PartData,
                                                    GetValue = (dbObject, ts, attrName) =>
                                                    {
                                                        if ((dbObject as PressurePipe) is PressurePipe pressurePipe)
                                                        {
                                                            // Coefficient value, formatted like entries 32 and
                                                            // 33.
                                                            var property = pressurePipe.PartData.GetProperty(36176676);
                                                            if (property.HasValue)
                                                            {
                                                                return property.Value.ToString().Extend_RemoveQuotes().ToCoefficientString();
                                                            }
                                                        }
                                                        return string.Empty;
                                                    } },
                new PressureNetworkPartAttribute() { Id = 37, Name = TR.GetString(28673), DisplayName = TR.GetString(28733), DataType = AttributeDataType.StringAttribute, IsReadOnly = true, PressureNetworkType = NetworkType.Both, AttributeGroup = PressureNetworkAttributeGroup.PartData,
                                                    GetValue = (dbObject, ts, attrName) =>
                                                    {
                                                        // Entries 37 to 52, except 41, take this form: any
                                                        // PressurePart hands one part-data property through
                                                        // GetProperty as raw text, or empty text when the
                                                        // property has no value.
                                                        return ((dbObject as PressurePart) is PressurePart fitting)? GetProperty(fitting.PartData, 69731014) : string.Empty;
                                                    } },
                new PressureNetworkPartAttribute() { Id = 38, Name = TR.GetString(26861), DisplayName = TR.GetString(28831), DataType = AttributeDataType.StringAttribute, IsReadOnly = true, PressureNetworkType = NetworkType.Both, AttributeGroup = PressureNetworkAttributeGroup.PartData,
                                                    GetValue = (dbObject, ts, attrName) =>
                                                    {
                                                        return ((dbObject as PressurePart) is PressurePart fitting)? GetProperty(fitting.PartData, 19399368) : string.Empty;
                                                    } },
                new PressureNetworkPartAttribute() { Id = 39, Name = TR.GetString(25928), DisplayName = TR.GetString(28869), DataType = AttributeDataType.StringAttribute, IsReadOnly = true, PressureNetworkType = NetworkType.Both, AttributeGroup = PressureNetworkAttributeGroup.PartData,
                                                    GetValue = (dbObject, ts, attrName) =>
                                                    {
                                                        return ((dbObject as PressurePart) is PressurePart pressurePart)? GetProperty(pressurePart.PartData, 19399369) : string.Empty;
                                                    } },
                new PressureNetworkPartAttribute() { Id = 40, Name = TR.GetString(26910), DisplayName = TR.GetString(26910), DataType = AttributeDataType.StringAttribute, IsReadOnly = true, PressureNetworkType = NetworkType.Both, AttributeGroup = PressureNetworkAttributeGroup.PartData,
                                                    GetValue = (dbObject, ts, attrName) =>
                                                    {
                                                        return ((dbObject as PressurePart) is PressurePart pressurePart)? GetProperty(pressurePart.PartData, 19399370) : string.Empty;
                                                    } },
                new PressureNetworkPartAttribute() { Id = 41, Name = TR.GetString(28923), DisplayName = string.Format(TR.GetString(28955), PropUnitConverter.PressureMinorUserUnit), DataType = AttributeDataType.DoubleAttribute, UnitType = UnitType.Pressure, IsReadOnly = true, PressureNetworkType = NetworkType.Both, AttributeGroup = PressureNetworkAttributeGroup.PartData,
                                                    GetValue = (dbObject, ts, attrName) =>
                                                    {
                                                        if ((dbObject as PressurePart) is PressurePart pressurePart)
                                                        {
                                                            // Pressure goes through GetProperty first, so a
                                                            // missing property arrives here as empty text.
                                                            var pressureValue = GetProperty(pressurePart.PartData, 36176588);
                                                            // Empty or whitespace text skips formatting, and the
                                                            // entry returns string.Empty.
                                                            if (!string.IsNullOrWhiteSpace(pressureValue))
                                                            {
                                                                // Quotes are stripped and the number is formatted by
                                                                // ToPressureString. Entry 41 is the only one in the
                                                                // 37 to 52 range that formats its value.
                                                                return pressureValue.Extend_RemoveQuotes().ToPressureString();
                                                            }
                                                        }
                                                        return string.Empty;
                                                    } },
                new PressureNetworkPartAttribute() { Id = 42, Name = TR.GetString(28995), DisplayName = TR.GetString(29031), DataType = AttributeDataType.StringAttribute, IsReadOnly = true, PressureNetworkType = NetworkType.Both, AttributeGroup = PressureNetworkAttributeGroup.PartData,
                                                    GetValue = (dbObject, ts, attrName) =>
                                                    {
                                                        return ((dbObject as PressurePart) is PressurePart fitting)? GetProperty(fitting.PartData, 36176589) : string.Empty;
                                                    } },
                new PressureNetworkPartAttribute() { Id = 43, Name = TR.GetString(29067), DisplayName = TR.GetString(29067), DataType = AttributeDataType.StringAttribute, IsReadOnly = true, PressureNetworkType = NetworkType.Both, AttributeGroup = PressureNetworkAttributeGroup.PartData,
                                                    GetValue = (dbObject, ts, attrName) =>
                                                    {
                                                        return ((dbObject as PressurePart) is PressurePart fitting)? GetProperty(fitting.PartData, 69731022) : string.Empty;
                                                    } },
                new PressureNetworkPartAttribute() { Id = 44, Name = TR.GetString(29103), DisplayName = TR.GetString(29103), DataType = AttributeDataType.StringAttribute, IsReadOnly = true, PressureNetworkType = NetworkType.Both, AttributeGroup = PressureNetworkAttributeGroup.PartData,
                                                    GetValue = (dbObject, ts, attrName) =>
                                                    {
                                                        return ((dbObject as PressurePart) is PressurePart fitting) ? GetProperty(fitting.PartData, 36176591) : string.Empty;
                                                    } },
                new PressureNetworkPartAttribute() { Id = 45, Name = TR.GetString(29113), DisplayName = TR.GetString(29113), DataType = AttributeDataType.StringAttribute, IsReadOnly = true, PressureNetworkType = NetworkType.Both, AttributeGroup = PressureNetworkAttributeGroup.PartData,
                                                    GetValue = (dbObject, ts, attrName) =>
                                                    {
                                                        return ((dbObject as PressurePart) is PressurePart fitting)? GetProperty(fitting.PartData, 69731024) : string.Empty;
                                                    } },
                new PressureNetworkPartAttribute() { Id = 46, Name = TR.GetString(29129), DisplayName = TR.GetString(29161), DataType = AttributeDataType.StringAttribute, IsReadOnly = true, PressureNetworkType = NetworkType.Both, AttributeGroup = PressureNetworkAttributeGroup.PartData,
                                                    GetValue = (dbObject, ts, attrName) =>
                                                    {
                                                        return ((dbObject as PressurePart) is PressurePart fitting)? GetProperty(fitting.PartData, 69731025) : string.Empty;
                                                    } },
                new PressureNetworkPartAttribute() { Id = 47, Name = TR.GetString(29193), DisplayName = TR.GetString(29227), DataType = AttributeDataType.StringAttribute, IsReadOnly = true, PressureNetworkType = NetworkType.Both, AttributeGroup = PressureNetworkAttributeGroup.PartData,
                                                    GetValue = (dbObject, ts, attrName) =>
                                                    {
                                                        return ((dbObject as PressurePart) is PressurePart fitting)? GetProperty(fitting.PartData, 69731026) : string.Empty;
                                                    } },
                new PressureNetworkPartAttribute() { Id = 48, Name = TR.GetString(29261), DisplayName = TR.GetString(29303), DataType = AttributeDataType.StringAttribute, IsReadOnly = true, PressureNetworkType = NetworkType.Both, AttributeGroup = PressureNetworkAttributeGroup.PartData,
                                                    GetValue = (dbObject, ts, attrName) =>
                                                    {
                                                        return ((dbObject as PressurePart) is PressurePart fitting)? GetProperty(fitting.PartData, 69731011) : string.Empty;
                                                    } },
                new PressureNetworkPartAttribute() { Id = 49, Name = TR.GetString(29345), DisplayName = TR.GetString(29393), DataType = AttributeDataType.StringAttribute, IsReadOnly = true, PressureNetworkType = NetworkType.Both, AttributeGroup = PressureNetworkAttributeGroup.PartData,
                                                    GetValue = (dbObject, ts, attrName) =>
                                                    {
                                                        return ((dbObject as PressurePart) is PressurePart fitting)? GetProperty(fitting.PartData, 19399364) : string.Empty;
                                                    } },
                new PressureNetworkPartAttribute() { Id = 50, Name = TR.GetString(29441), DisplayName = TR.GetString(29477), DataType = AttributeDataType.StringAttribute, IsReadOnly = true, PressureNetworkType = NetworkType.Both, AttributeGroup = PressureNetworkAttributeGroup.PartData,
                                                    GetValue = (dbObject, ts, attrName) =>
                                                    {
                                                        return ((dbObject as PressurePart) is PressurePart fitting)? GetProperty(fitting.PartData, 69731015) : string.Empty;
                                                    } },
                new PressureNetworkPartAttribute() { Id = 51, Name = TR.GetString(29513), DisplayName = TR.GetString(29537), DataType = AttributeDataType.StringAttribute, IsReadOnly = true, PressureNetworkType = NetworkType.Both, AttributeGroup = PressureNetworkAttributeGroup.PartData,
                                                    GetValue = (dbObject, ts, attrName) =>
                                                    {
                                                        return ((dbObject as PressurePart) is PressurePart fitting)? GetProperty(fitting.PartData, 69731019) : string.Empty;
                                                    } },
                new PressureNetworkPartAttribute() { Id = 52, Name = TR.GetString(29561), DisplayName = TR.GetString(29593), DataType = AttributeDataType.StringAttribute, IsReadOnly = true, PressureNetworkType = NetworkType.Both, AttributeGroup = PressureNetworkAttributeGroup.PartData,
                                                    GetValue = (dbObject, ts, attrName) =>
                                                    {
                                                        return ((dbObject as PressurePart) is PressurePart fitting)? GetProperty(fitting.PartData, 19399379) : string.Empty;
                                                    } },
                       
                new PressureNetworkPartAttribute() { Id = 53, Name = TR.GetString(29625), DisplayName = string.Format(TR.GetString(29675), PropUnitConverter.CoordinatesMinorUserUnit), DataType = AttributeDataType.DoubleAttribute, UnitType = UnitType.Coordinates, IsReadOnly = false, PressureNetworkType = NetworkType.PressureFitting, AttributeGroup = PressureNetworkAttributeGroup.Geometry,
                                                                                       GetValue = (dbObject, ts, attrName) =>
                                                                                       {
                                                                                           // The fitting's X is read from Position, but
                                                                                           // SetFitingPositionValueX writes Location and keeps
                                                                                           // Location's Y and Z.
                                                                                           return ((dbObject as PressureFitting) is PressureFitting fitting) ? fitting.Position.X.ToCoordinateStringForPressurePipes() : string.Empty;
                                                                                       },
                SetValue = (dbObject, ts, attrName, strValue) =>
                                                    {
                    // The typed text is converted with Extend_RemoveQuotes and divided by
                    // CoordinatesUnitFactor before it becomes the new X.
                    return SetFitingPositionValueX((dbObject as PressureFitting), strValue.Extend_RemoveQuotes() / PropUnitConverter.CoordinatesUnitFactor);
                } },
                new PressureNetworkPartAttribute() { Id = 54, Name = TR.GetString(29723), DisplayName = string.Format(TR.GetString(29775), PropUnitConverter.CoordinatesMinorUserUnit), DataType = AttributeDataType.DoubleAttribute, UnitType = UnitType.Coordinates,IsReadOnly = false, PressureNetworkType = NetworkType.PressureFitting, AttributeGroup = PressureNetworkAttributeGroup.Geometry,
                                                    GetValue = (dbObject, ts, attrName) =>
                                                    {
                                                        // Y of Position, with the same formatter and the
                                                        // same Location-based setter.
                                                        return ((dbObject as PressureFitting) is PressureFitting fitting) ? fitting.Position.Y.ToCoordinateStringForPressurePipes() : string.Empty;
                                                    },
                                                    SetValue = (dbObject, ts, attrName, strValue) =>
                                                    {
                                                        return SetFitingPositionValueY((dbObject as PressureFitting), strValue.Extend_RemoveQuotes() / PropUnitConverter.CoordinatesUnitFactor);
                                                    }},
                new PressureNetworkPartAttribute() { Id = 55, Name = TR.GetString(29835), DisplayName = string.Format(TR.GetString(29887), PropUnitConverter.CoordinatesMinorUserUnit), DataType = AttributeDataType.DoubleAttribute, UnitType = UnitType.Coordinates,IsReadOnly = false, PressureNetworkType = NetworkType.PressureFitting, AttributeGroup = PressureNetworkAttributeGroup.Geometry,
                                                    GetValue = (dbObject, ts, attrName) =>
                                                    {
                                                        // The fitting's Z uses the coordinate formatter, not
                                                        // the elevation formatter that the pipe entries use.
                                                        return ((dbObject as PressureFitting) is PressureFitting fitting) ? fitting.Position.Z.ToCoordinateStringForPressurePipes() : string.Empty;
                                                    },
                                                    SetValue = (dbObject, ts, attrName, strValue) =>
                                                    {
                                                        // Z is scaled by CoordinatesUnitFactor here, while
                                                        // pipe elevations use ElevationUnitFactor.
                                                        return SetFitingPositionValueZ((dbObject as PressureFitting), strValue.Extend_RemoveQuotes() / PropUnitConverter.CoordinatesUnitFactor);
                                                    }},
                new PressureNetworkPartAttribute() { Id = 56, Name = TR.GetString(29947), DisplayName = TR.GetString(29997), DataType = AttributeDataType.StringAttribute, IsReadOnly = true, PressureNetworkType = NetworkType.PressureFitting, AttributeGroup = PressureNetworkAttributeGroup.Geometry,
                                                    GetValue = (dbObject, ts, attrName) =>
                                                    {
                                                        // Station of the fitting's insertion point,
                                                        // read-only. Entry 57 shows its offset the same way.
                                                        return ((dbObject as PressureFitting) is PressureFitting fitting) ? fitting.InsertionPointStation.ToStationStringForPressurePipes() : string.Empty;
                                                    } },
                new PressureNetworkPartAttribute() { Id = 57, Name = TR.GetString(30063), DisplayName = string.Format(TR.GetString(30093), PropUnitConverter.DistanceMinorUserUnit), DataType = AttributeDataType.DoubleAttribute, UnitType = UnitType.Distance, IsReadOnly = true, PressureNetworkType = NetworkType.PressureFitting, AttributeGroup = PressureNetworkAttributeGroup.Geometry,
                                                    GetValue = (dbObject, ts, attrName) =>
                                                    {
                                                        return ((dbObject as PressureFitting) is PressureFitting fitting) ? fitting.InsertionPointOffset.ToDistanceString() : string.Empty;
                                                    } },
                new PressureNetworkPartAttribute() { Id = 58, Name = TR.GetString(30131), DisplayName = string.Format(TR.GetString(30169), PropUnitConverter.AngleMinorUserUnit), DataType = AttributeDataType.DoubleAttribute, UnitType = UnitType.Angle, IsReadOnly = true, PressureNetworkType = NetworkType.PressureFitting, AttributeGroup = PressureNetworkAttributeGroup.Geometry,
                                                    GetValue = (dbObject, ts, attrName) =>
                                                    {
                                                        // The angle is multiplied by
                                                        // PropUnitConverter.DegreePerRadian and printed with
                                                        // plain ToString, with no rounding or unit helper.
                                                        return ((dbObject as PressureFitting) is PressureFitting fitting) ? (fitting.ResultantHorizontalAngle * PropUnitConverter.DegreePerRadian).ToString() : string.Empty;
                                                    } },
                new PressureNetworkPartAttribute() { Id = 59, Name = TR.GetString(30223), DisplayName = string.Format(TR.GetString(30255), PropUnitConverter.AngleMinorUserUnit), DataType = AttributeDataType.DoubleAttribute, UnitType = UnitType.Angle, IsReadOnly = true, PressureNetworkType = NetworkType.PressureFitting, AttributeGroup = PressureNetworkAttributeGroup.Geometry,
                                                    GetValue = (dbObject, ts, attrName) =>
                                                    {
                                                        // Vertical counterpart of the angle above, scaled
                                                        // and printed the same way.
                                                        return ((dbObject as PressureFitting) is PressureFitting fitting) ? (fitting.ResultantVerticalAngle * PropUnitConverter.DegreePerRadian).ToString() : string.Empty;
                                                    } },
                new PressureNetworkPartAttribute() { Id = 60, Name = TR.GetString(30315), DisplayName = string.Format(TR.GetString(30343), PropUnitConverter.AngleMinorUserUnit), DataType = AttributeDataType.DoubleAttribute, IsReadOnly = true, PressureNetworkType = NetworkType.PressureFitting, AttributeGroup = PressureNetworkAttributeGroup.PartData,
                                                    GetValue = (dbObject, ts, attrName) =>
                                                    {
                                                        if ((dbObject as PressureFitting) is PressureFitting fitting)
                                                        {
                                                            // Fitting part-data values: entries 60 and 62 use
                                                            // ToVerticalAngleString and entry 61 uses
                                                            // ToCoefficientString. Each stays empty when the
                                                            // property has no value.
                                                            var property = fitting.PartData.GetProperty(36176722);
                                                            if (property.HasValue)
                                                            {
                                                                return property.Value.ToString().Extend_RemoveQuotes().ToVerticalAngleString();
                                                            }
                                                        }
                                                        return string.Empty;
                                                    } },
                new PressureNetworkPartAttribute() { Id = 61, Name = TR.GetString(30387), DisplayName = string.Format(TR.GetString(30415), PropUnitConverter.RoughnessUserUnits), DataType = AttributeDataType.StringAttribute, IsReadOnly = true, PressureNetworkType = NetworkType.PressureFitting, AttributeGroup = PressureNetworkAttributeGroup.PartData,
                                                    GetValue = (dbObject, ts, attrName) =>
                                                    {
                                                        if ((dbObject as PressureFitting) is PressureFitting fitting)
                                                        {
                                                            var property = fitting.PartData.GetProperty(36176725);
                                                            if (property.HasValue)
                                                            {
                                                                // Same lookup as the pipe coefficients, but this
                                                                // entry is marked StringAttribute.
                                                                return property.Value.ToString().Extend_RemoveQuotes().ToCoefficientString();
                                                            }
                                                        }
                                                        return string.Empty;
                                                    } },
                new PressureNetworkPartAttribute() { Id = 62, Name = TR.GetString(30451), DisplayName = string.Format(TR.GetString(30479), PropUnitConverter.AngleMinorUserUnit), DataType = AttributeDataType.DoubleAttribute, IsReadOnly = true, PressureNetworkType = NetworkType.PressureFitting, AttributeGroup = PressureNetworkAttributeGroup.PartData,
                                                    GetValue = (dbObject, ts, attrName) =>
                                                    {
                                                        if ((dbObject as PressureFitting) is PressureFitting fitting)
                                                        {
                                                            var property = fitting.PartData.GetProperty(36176726);
                                                            if (property.HasValue)
                                                            {
                                                                // Second angle value of the fitting, formatted like
                                                                // entry 60.
                                                                return property.Value.ToString().Extend_RemoveQuotes().ToVerticalAngleString();
                                                            }
                                                        }
                                                        return string.Empty;
                                                    } },
                new PressureNetworkPartAttribute() { Id = 63, Name = TR.GetString(29625), DisplayName = string.Format(TR.GetString(29675), PropUnitConverter.CoordinatesMinorUserUnit), DataType = AttributeDataType.DoubleAttribute, UnitType = UnitType.Coordinates, IsReadOnly = false, PressureNetworkType = NetworkType.PressureAppurtenance, AttributeGroup = PressureNetworkAttributeGroup.Geometry,
                                                        GetValue = (dbObject, ts, attrName) =>
                                                        {
                                                            // Appurtenance entries 63 to 67 mirror fitting
                                                            // entries 53 to 57 and share their labels. The
                                                            // displayed coordinate comes from Position.
                                                            return ((dbObject as PressureAppurtenance) is PressureAppurtenance appurtenance) ? appurtenance.Position.X.ToCoordinateStringForPressurePipes() : string.Empty;
                                                        },
                                                        SetValue = (dbObject, ts, attrName, strValue) =>
                                                        {
                                                            // The typed text is converted and divided by
                                                            // CoordinatesUnitFactor.
                                                            // CheckEditedAppurtenancePositionX then rebuilds
                                                            // Location with the new X.
                                                            return CheckEditedAppurtenancePositionX((dbObject as PressureAppurtenance), strValue.Extend_RemoveQuotes() / PropUnitConverter.CoordinatesUnitFactor);
                                                        } },
                new PressureNetworkPartAttribute() { Id = 64, Name = TR.GetString(29723), DisplayName = string.Format(TR.GetString(29775), PropUnitConverter.CoordinatesMinorUserUnit), DataType = AttributeDataType.DoubleAttribute, UnitType = UnitType.Coordinates,IsReadOnly = false, PressureNetworkType = NetworkType.PressureAppurtenance, AttributeGroup = PressureNetworkAttributeGroup.Geometry,
                                                    GetValue = (dbObject, ts, attrName) =>
                                                    {
                                                        // Y of Position. The setter below writes Location.
                                                        return ((dbObject as PressureAppurtenance) is PressureAppurtenance appurtenance) ? appurtenance.Position.Y.ToCoordinateStringForPressurePipes() : string.Empty;
                                                    } ,
                                                    SetValue = (dbObject, ts, attrName, strValue) =>
                                                    {
                                                        return CheckEditedAppurtenancePositionY((dbObject as PressureAppurtenance), strValue.Extend_RemoveQuotes() / PropUnitConverter.CoordinatesUnitFactor);
                                                    }},
                new PressureNetworkPartAttribute() { Id = 65, Name = TR.GetString(29835), DisplayName = string.Format(TR.GetString(29887), PropUnitConverter.CoordinatesMinorUserUnit), DataType = AttributeDataType.DoubleAttribute, UnitType = UnitType.Coordinates,IsReadOnly = false, PressureNetworkType = NetworkType.PressureAppurtenance, AttributeGroup = PressureNetworkAttributeGroup.Geometry,
                                                        GetValue = (dbObject, ts, attrName) =>
                                                        {
                                                            return ((dbObject as PressureAppurtenance) is PressureAppurtenance appurtenance) ? appurtenance.Position.Z.ToCoordinateStringForPressurePipes() : string.Empty;
                                                        },
                                                        SetValue = (dbObject, ts, attrName, strValue) =>
                                                        {
                                                            // Z is divided by CoordinatesUnitFactor, as for
                                                            // fittings.
                                                            return CheckEditedAppurtenancePositionZ((dbObject as PressureAppurtenance), strValue.Extend_RemoveQuotes() / PropUnitConverter.CoordinatesUnitFactor);
                                                        }},
                new PressureNetworkPartAttribute() { Id = 66, Name = TR.GetString(29947), DisplayName = TR.GetString(29997), DataType = AttributeDataType.StringAttribute, IsReadOnly = true, PressureNetworkType = NetworkType.PressureAppurtenance, AttributeGroup = PressureNetworkAttributeGroup.Geometry,
                                                    GetValue = (dbObject, ts, attrName) =>
                                                    {
                                                        // Station and offset of the appurtenance's insertion
                                                        // point. Both are read-only, and they are the last
                                                        // two entries in the list.
                                                        return ((dbObject as PressureAppurtenance) is PressureAppurtenance appurtenance) ? appurtenance.InsertionPointStation.ToStationStringForPressurePipes() : string.Empty;
                                                    } },
                new PressureNetworkPartAttribute() { Id = 67, Name = TR.GetString(30063), DisplayName = string.Format(TR.GetString(30093), PropUnitConverter.DistanceMinorUserUnit), DataType = AttributeDataType.DoubleAttribute, UnitType = UnitType.Distance, IsReadOnly = true, PressureNetworkType = NetworkType.PressureAppurtenance, AttributeGroup = PressureNetworkAttributeGroup.Geometry,
                                                    GetValue = (dbObject, ts, attrName) =>
                                                    {
                                                        return ((dbObject as PressureAppurtenance) is PressureAppurtenance appurtenance) ? appurtenance.InsertionPointOffset.ToDistanceString() : string.Empty;
                                                    } }
            };
        }
        /// <summary>
        /// Reads one part-data property as raw text: the value's ToString when HasValue is true,
        /// otherwise string.Empty. It calls GetProperty twice, once for the test and once for the
        /// value. Entries 32 and 33 skip this helper and read the property directly because they
        /// need formatting.
        /// </summary>
        private string GetProperty(PressureNetworkPartData partData, uint propId)
        {
            return partData.GetProperty(propId).HasValue ? partData.GetProperty(propId).Value.ToString() : string.Empty;
        }
        /// <summary>
        /// Returns the pipe's Bearing formatted by Common.GetBearing, which is the value shown for
        /// entry 8. A null pipe gives string.Empty.
        /// </summary>
        private string GetVerticalAngle(PressurePipe pressurePipe)
        {
            if (!(pressurePipe is null))
            {
                return Common.GetBearing(pressurePipe.Bearing);
            }
            return string.Empty;
        }
        /// <summary>
        /// Returns the start centre elevation as a nullable so callers can chain a null-conditional
        /// call. The default returned for a null pipe is null for double?.
        /// </summary>
        private double? GetStartPointElevation(PressurePipe pressurePipe)
        {
            if (pressurePipe is null)
            {
                return default;
            }
            return pressurePipe.StartPoint.Z;
        }
        /// <summary>
        /// End counterpart of GetStartPointElevation: EndPoint.Z, or null for a null pipe.
        /// </summary>
        private double? GetEndPointElevation(PressurePipe pressurePipe)
        {
            if (pressurePipe is null)
            {
                return default;
            }
            return pressurePipe.EndPoint.Z;
        }
        /// <summary>
        /// Returns StartPoint.Z minus half the outer diameter, or null for a null pipe. For
        /// example, Z 10.0 and OuterDiameter 0.5 give 9.75. GetStartPointMinimumElevation builds on
        /// this value.
        /// </summary>
        private double? GetStartPointMaximumElevation(PressurePipe pressurePipe)
        {
            if (pressurePipe is null)
            {
                return default;
            }
            return pressurePipe.StartPoint.Z - (double)pressurePipe.OuterDiameter / 2;
        }
        /// <summary>
        /// End counterpart: EndPoint.Z minus OuterDiameter / 2, or null for a null pipe.
        /// </summary>
        private double? GetEndPointMaximumElevation(PressurePipe pressurePipe)
        {
            if (pressurePipe is null)
            {
                return default;
            }
            return pressurePipe.EndPoint.Z - (double)pressurePipe.OuterDiameter / 2;
        }
        /// <summary>
        /// Adds the full outer diameter to the value from GetStartPointMaximumElevation, which nets
        /// to StartPoint.Z + OuterDiameter / 2. With Z 10.0 and a diameter of 0.5, that is 9.75 +
        /// 0.5 = 10.25. The HasValue test below fails only for a null pipe, which is already
        /// handled.
        /// </summary>
        private double? GetStartPointMinimumElevation(PressurePipe pressurePipe)
        {
            if (pressurePipe is null)
            {
                return default;
            }

            var startPointMaxElevation = GetStartPointMaximumElevation(pressurePipe);
            if (startPointMaxElevation.HasValue)
            {
                return startPointMaxElevation.Value + pressurePipe.OuterDiameter;
            }
            return default;
        }
        /// <summary>
        /// End counterpart: yields EndPoint.Z + OuterDiameter / 2, or null for a null pipe.
        /// </summary>
        private double? GetEndPointMinimumElevation(PressurePipe pressurePipe)
        {
            if (pressurePipe is null)
            {
                return default;
            }

            var endPointMaxElevation = GetEndPointMaximumElevation(pressurePipe);
            if (endPointMaxElevation.HasValue)
            {
                return endPointMaxElevation.Value + pressurePipe.OuterDiameter;
            }
            return default;
        }

        /// <summary>
        /// Renames a pipe or fitting while avoiding a duplicate within its network. It scans the
        /// network's pipes (or fittings), and the first one already holding the requested name gets
        /// a fresh GUID string before the target takes the name. Appurtenances and other objects
        /// fall through both branches and still return true without any change.
        /// </summary>
        private bool CheckEditedPartName(DBObject dbObject, Transaction ts, string name)
        {
            if (dbObject is null)
            {
                return false;
            }

            // Any exception makes the method return false, including a null network from the
            // as-cast or a part that cannot be opened for write. A GUID rename made before the
            // failure is not undone by this method.
            try
            {
                if (dbObject is PressurePipe pressurePipe)
                {
                    // The network is opened read-only; only its member parts are opened for write.
                    var pressurePipeNetwork = ts.GetObject(pressurePipe.NetworkId, OpenMode.ForRead) as PressurePipeNetwork;
                    var pipeIds = pressurePipeNetwork.GetPipeIds();
                    foreach (var pipeId in pipeIds)
                    {
                        // Every pipe in the network is opened for write, including pipes whose
                        // names do not match. The transaction must therefore allow write access to
                        // all of them.
                        var tempPipe = ts.GetObject(pipeId, OpenMode.ForWrite) as PressurePipe;
                        // The == comparison is ordinal and case-sensitive, so P1 and p1 do not
                        // count as a clash.
                        if (tempPipe.Name == name)
                        {
                            // Moving the clashing part to a GUID frees the name. If the clashing
                            // part is the target pipe itself, it briefly holds the GUID and is
                            // renamed back below.
                            tempPipe.Name = Guid.NewGuid().ToString();
                            // Stops at the first match, so only one holder of the name is renamed
                            // even if the network already had duplicates.
                            break;
                        }
                    }
                    // Assigned last, after any clash has been cleared.
                    pressurePipe.Name = name;
                }
                else if (dbObject is PressureFitting fitting)
                {
                    // Fitting branch: the same clash handling over GetFittingIds. Pipes are not
                    // checked here, so a fitting can end up sharing a name with a pipe.
                    var pressurePipeNetwork = ts.GetObject(fitting.NetworkId, OpenMode.ForRead) as PressurePipeNetwork;
                    var fittingIds = pressurePipeNetwork.GetFittingIds();
                    foreach (var fittingId in fittingIds)
                    {
                        var tempFitting = ts.GetObject(fittingId, OpenMode.ForWrite) as PressureFitting;
                        if (tempFitting.Name == name)
                        {
                            tempFitting.Name = Guid.NewGuid().ToString();
                            break;
                        }
                    }
                    fitting.Name = name;
                }
                // Returns true whenever no exception occurred, even when neither branch matched.
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns false for a non-part object and for text equal to the current description, so an
        /// unchanged value causes no write. A null description throws from Equals rather than
        /// returning false, because nothing catches it here.
        /// </summary>
        private bool CheckEditedDescription(DBObject dbObject, string description)
        {
            if (!(dbObject is PressurePart pressurePart) || description.Equals(pressurePart.Description))
            {
                return false;
            }
            pressurePart.Description = description;
            return true;
        }

        /// <summary>
        /// Links the part to the surface named surfaceName, or clears the link when the text equals
        /// Common.TELBEZO_EMPTY_DROPDOWN_VALUE, ignoring case. An unknown name gives false and
        /// exceptions give false. A non-null object that is not a part gives true on both the clear
        /// path and the found path without changing anything.
        /// </summary>
        private bool CheckEditedReferenceSurface(DBObject dbObject, Transaction ts, string surfaceName)
        {
            if (dbObject is null)
            {
                return false;
            }

            try
            {
                // The clear check runs before the lookup, so the marker text is never searched for
                // as a surface name.
                if (surfaceName.Equals(Common.TELBEZO_EMPTY_DROPDOWN_VALUE, StringComparison.InvariantCultureIgnoreCase))
                {
                    if ((dbObject is PressurePart pressurePart))
                    {
                        pressurePart.ReferenceSurfaceId = ObjectId.Null;
                    }
                    return true;
                }
                // Common.GetSurfaceIdByName resolves the name inside the caller's transaction, and
                // a null id means no match.
                var surfaceId = Common.GetSurfaceIdByName(surfaceName, ts);
                if (!surfaceId.IsNull)
                {
                    if (dbObject is PressurePart pressurePart1)
                    {
                        pressurePart1.ReferenceSurfaceId = surfaceId;
                    }
                    return true;
                }
                // Unknown surface name: the part keeps its current reference surface.
                return false;

            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Alignment counterpart of CheckEditedReferenceSurface, with one difference. When a
        /// matching alignment is found, true is returned only if the object is a PressurePart and
        /// the id was assigned; an object that is not a part gets false there, while the clear path
        /// still returns true for it.
        /// </summary>
        private bool CheckEditedReferenceAlignment(DBObject dbObject, Transaction ts, string alignmentName)
        {
            if (dbObject is null)
            {
                return false;
            }
            try
            {
                if (alignmentName.Equals(Common.TELBEZO_EMPTY_DROPDOWN_VALUE, StringComparison.InvariantCultureIgnoreCase))
                {
                    if ((dbObject is PressurePart pressurePart))
                    {
                        pressurePart.ReferenceAlignmentId = ObjectId.Null;
                    }
                    return true;
                }
                // Common.GetAlignmentIdByName searches by name within the caller's transaction.
                var alignmentId = Common.GetAlignmentIdByName(alignmentName, ts);
                if (alignmentId != ObjectId.Null)
                {
                    if ((dbObject is PressurePart pressurePart1))
                    {
                        pressurePart1.ReferenceAlignmentId = alignmentId;
                        return true;
                    }
                }
                // Reached for an unknown name or an object that is not a part. The part's
                // alignment stays as it was.
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Replaces the X of one pipe end and keeps that end's Y and Z. canChangeCoordinate true
        /// selects StartPoint and false selects EndPoint, which lets entries 14 and 16 share it. It
        /// returns false only for a null pipe and has no try block, so an exception from the
        /// assignment reaches the caller.
        /// </summary>
        private bool CheckEditedStartPointX(PressurePipe pressurePipe, double startPointX, bool canChangeCoordinate = false)
        {
            if (pressurePipe is null)
            {
                return false;
            }

            if (canChangeCoordinate)
            {
                // Point3d is an immutable struct, so a new point is built and assigned back rather
                // than the existing point being changed.
                var tempPoint = new Point3d(startPointX, pressurePipe.StartPoint.Y, pressurePipe.StartPoint.Z);
                pressurePipe.StartPoint = tempPoint;
            }
            else
            {
                // End branch: keeps EndPoint's Y and Z, so the start end is untouched.
                var tempPoint = new Point3d(startPointX, pressurePipe.EndPoint.Y, pressurePipe.EndPoint.Z);
                pressurePipe.EndPoint = tempPoint;
            }
            return true;
        }

        /// <summary>
        /// Y counterpart of CheckEditedStartPointX, with the same flag meaning: true edits
        /// StartPoint and false edits EndPoint.
        /// </summary>
        private bool CheckEditedStartPointY(PressurePipe pressurePipe, double startPointY, bool canChangeCoordinate = false)
        {
            if (pressurePipe is null)
            {
                return false;
            }

            if (canChangeCoordinate)
            {
                var tempPoint = new Point3d(pressurePipe.StartPoint.X, startPointY, pressurePipe.StartPoint.Z);
                pressurePipe.StartPoint = tempPoint;
            }
            else
            {
                var tempPoint = new Point3d(pressurePipe.EndPoint.X, startPointY, pressurePipe.EndPoint.Z);
                pressurePipe.EndPoint = tempPoint;
            }
            return true;
        }
        /// <summary>
        /// Writes an elevation to one pipe end. Here canChangeCoordinate false selects StartPoint
        /// and true selects EndPoint, the reverse of the X and Y helpers. isMax takes priority over
        /// isCenter: isMax subtracts OuterDiameter / 2, isCenter uses the value as it is, and with
        /// neither flag InnerDiameter / 2 is added, inverting the matching getters.
        /// </summary>
        private bool CheckEditedStartPointZ(PressurePipe pressurePipe, double startPointZ, bool canChangeCoordinate = false, bool isMax = false, bool isCenter = false)
        {
            // The catch turns a null pipe, or any failure inside, into false; there is no separate
            // null check.
            try
            {
                if (!canChangeCoordinate)
                {
                    // For isMax, a value of 10.25 with an outer diameter of 0.5 gives 10.0. With
                    // neither flag, a value of 9.8 with an inner diameter of 0.4 also gives 10.0.
                    var newStartZ = isMax ? (startPointZ - pressurePipe.OuterDiameter / 2) : isCenter ? startPointZ : startPointZ + (double)pressurePipe.InnerDiameter / 2;
                    var tempPoint = new Point3d(pressurePipe.StartPoint.X, pressurePipe.StartPoint.Y, newStartZ);
                    pressurePipe.StartPoint = tempPoint;
                }
                else
                {
                    // The same formula applied to EndPoint, keeping its X and Y.
                    var newEndZ = isMax ? (startPointZ - pressurePipe.OuterDiameter / 2) : isCenter ? startPointZ : startPointZ + (double)pressurePipe.InnerDiameter / 2;
                    var tempPoint = new Point3d(pressurePipe.EndPoint.X, pressurePipe.EndPoint.Y, newEndZ);
                    pressurePipe.EndPoint = tempPoint;
                }
                return true;
            }
            catch (Exception ex) { return false; }
        }

        /// <summary>
        /// Rebuilds the fitting's Location with a new X, keeping Location's Y and Z, and returns
        /// false only for a null fitting. The getters for these entries read Position, while this
        /// helper writes Location.
        /// </summary>
        private bool SetFitingPositionValueX(PressureFitting fitting, double positionX)
        {
            if (fitting is null)
            {
                return false;
            }
            var tempPoint = new Point3d(positionX, fitting.Location.Y, fitting.Location.Z);
            fitting.Location = tempPoint;
            return true;
        }

        /// <summary>
        /// Y counterpart of SetFitingPositionValueX with the same rules.
        /// </summary>
        private bool SetFitingPositionValueY(PressureFitting fitting, double positionY)
        {
            if (fitting is null)
            {
                return false;
            }
            var tempPoint = new Point3d(fitting.Location.X, positionY, fitting.Location.Z);
            fitting.Location = tempPoint;
            return true;
        }

        /// <summary>
        /// Z counterpart. The value arrives already divided by CoordinatesUnitFactor.
        /// </summary>
        private bool SetFitingPositionValueZ(PressureFitting fitting, double positionZ)
        {
            if (fitting is null)
            {
                return false;
            }
            var tempPoint = new Point3d(fitting.Location.X, fitting.Location.Y, positionZ);
            fitting.Location = tempPoint;
            return true;
        }

        /// <summary>
        /// Appurtenance version of the fitting X setter: rebuilds Location with the new X and
        /// returns false only for a null appurtenance. Nothing here catches exceptions.
        /// </summary>
        private bool CheckEditedAppurtenancePositionX(PressureAppurtenance appurtenance, double positionX)
        {
            if (appurtenance is null)
            {
                return false;
            }
            var tempPoint = new Point3d(positionX, appurtenance.Location.Y, appurtenance.Location.Z);
            appurtenance.Location = tempPoint;
            return true;
        }
        /// <summary>
        /// Replaces Y and keeps X and Z, with the same null rule.
        /// </summary>
        private bool CheckEditedAppurtenancePositionY(PressureAppurtenance appurtenance, double positionY)
        {
            if (appurtenance is null)
            {
                return false;
            }
            var tempPoint = new Point3d(appurtenance.Location.X, positionY, appurtenance.Location.Z);
            appurtenance.Location = tempPoint;
            return true;
        }

        /// <summary>
        /// Replaces Z and keeps X and Y. The value was scaled by CoordinatesUnitFactor, not
        /// ElevationUnitFactor.
        /// </summary>
        private bool CheckEditedAppurtenancePositionZ(PressureAppurtenance appurtenance, double positionZ)
        {
            if (appurtenance is null)
            {
                return false;
            }
            var tempPoint = new Point3d(appurtenance.Location.X, appurtenance.Location.Y, positionZ);
            appurtenance.Location = tempPoint;
            return true;
        }
    }
}
