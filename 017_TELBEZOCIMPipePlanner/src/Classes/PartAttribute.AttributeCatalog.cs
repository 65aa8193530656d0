/*
 * Builds the catalog of attributes shown for pipe-network parts in AutoCAD Civil 3D. Each entry
 * pairs display metadata with delegates that read or write one value on a database object. Every
 * entry carries an Id, a NetworkType that limits it to pipes, structures or both, and an
 * AttributeGroup that places it in a section. Getters cast the object with `as` and return a
 * display string, usually converted to user units by the ToXxxUnit extensions. Setters take the
 * entered text and pass it, often divided by a PropUnitConverter factor, to the SetXxx helpers of
 * this partial class.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.CIM.PipePlanner.Enums;
using TELBEZO.CIM.PipePlanner.HelperClasses;
using System;
using System.Collections.Generic;

namespace TELBEZO.CIM.PipePlanner.Classes
{
	public partial class PartAttribute
	{
		/// <summary>
		/// Builds a new array on every call, so callers never share entries. The PropUnitConverter
		/// abbreviations interpolated into DisplayName are read when the array is built, so a
		/// change of units shows only in catalogs built after it. Enumeration follows the array,
		/// not the Ids: Id 120 comes first, 121 comes third, and the Ids are unique but not
		/// contiguous. Several entries share a Name, for example "Name" under General, Pipe_In,
		/// Pipe_Out and Catchment, and "Slope" three times. Name alone therefore does not pick out
		/// an entry; Id does.
		/// </summary>
		public IEnumerable<PartAttribute> GetAttributes()
		{
			// Each entry fills one of three delegate pairs. GetValue/SetValue take the object, the
			// transaction `ts` and the attribute name, and the setter also takes the entered text.
			// GetValuePipeInOut/SetValuePipeInOut add the index of a connected pipe after the
			// text. GetCatchmentValue/SetCatchmentValue add a catchment index, but place it before
			// the text. Entries with no setter, such as Catchment Area, leave that delegate unset.
			// IsReadOnly is set separately from the delegates, and some entries marked read-only
			// still carry a setter.
			return new PartAttribute[]
			{
				new PartAttribute
				{
					// Id is the key of the entry. Name is the internal label. DisplayName is the
					// column header, where "\n" breaks the header over two lines and a unit
					// abbreviation is appended for numeric values with units.
					Id = 120,
					Name = "Name",
					DisplayName = "Name",
					DataType = AttributeDataType.StringAttribute,
					IsReadOnly = false,
					NetworkType = NetworkType.Both,
					AttributeGroup = AttributeGroup.General,
					GetValue =  (dbObject, ts, attrName) =>
					{
						// The cast is used without a null check, so this getter expects a Part;
						// NetworkType.Both lets pipes and structures share the column. Writes go
						// to SetPartName together with the transaction, because renaming needs
						// access to other database objects through `ts`.
						var part = dbObject as Part;
						return part.Name;
					},
					SetValue = (dbObject, ts, attrName, value) => SetPartName(dbObject, ts, value)
				},
				new PartAttribute
				{
					Id = 2,
					Name = "Description",
					DisplayName = "Description",
					DataType = AttributeDataType.StringAttribute,
					IsReadOnly = false,
					NetworkType = NetworkType.Both,
					AttributeGroup = AttributeGroup.General,
					GetValue =  (dbObject, ts, attrName) =>
					{
						// Reading returns the part description directly, again expecting a Part.
						// Writing does not store text on the part: the entered value goes to
						// SwapParts with the transaction, so editing this cell goes through the
						// part-swapping path.
						var part = dbObject as Part;
						return part.Description;
					},
					SetValue = (dbObject, ts, attrName, value) => SwapParts(dbObject, ts, value)
				},
				new PartAttribute
				{
					Id = 121,
					Name = "Network",
					DisplayName = "Network",
					DataType = AttributeDataType.StringAttribute,
					IsReadOnly = true,
					NetworkType = NetworkType.Both,
					AttributeGroup = AttributeGroup.General,
					GetValue = (dbObject, ts, attrName) =>
					{
						// Read-only, with no setter: the network name is read straight from the
						// part and shown for pipes and structures alike.
						var part = dbObject as Part;
						return part.NetworkName;
					}
				},
				new PartAttribute
				{
					Id = 3,
					Name = "Pipe Flow Direction Method",
					DisplayName = "Pipe Flow\nDirection Method",
					DataType = AttributeDataType.StringAttribute,
					IsReadOnly = false,
					NetworkType = NetworkType.Pipe,
					AttributeGroup = AttributeGroup.General,
					GetValue = (dbObject, ts, attrName) =>
					{
						// FlowDirectionMethod is shown by its enum name. The setter passes the raw
						// entered text to SetFlowDirection. That helper receives null when the
						// object is not a Pipe, because the cast uses `as`.
						var pipe = dbObject as Pipe;
						if(pipe == null)
						{
							return string.Empty;
						}
						return pipe.FlowDirectionMethod.ToString();
					},
					SetValue = (dbObject, ts, attrName, value) => SetFlowDirection(dbObject as Pipe, value)
				},
				new PartAttribute
				{
					Id = 4,
					Name = "Reference Surface",
					DisplayName = "Reference\nSurface",
					DataType = AttributeDataType.StringAttribute,
					IsReadOnly = false,
					NetworkType = NetworkType.Both,
					AttributeGroup = AttributeGroup.General,
					GetValue = (dbObject, ts, attrName) =>
					{
						// Common.NONE is returned when the object is not a Part and also when the
						// surface name is null, empty or whitespace, so this cell never shows an
						// empty string. The setter hands the entered text and the transaction to
						// SetRefSurfaceName.
						var part = dbObject as Part;
						if(part != null && !string.IsNullOrWhiteSpace(part.RefSurfaceName))
						{
							return part.RefSurfaceName;
						}
						return Common.NONE;
					},
					SetValue = (dbObject, ts, attrName, value) => SetRefSurfaceName(dbObject, ts, value)
				},
				new PartAttribute
				{
					Id = 5,
					Name = "Reference Alignment",
					DisplayName = "Reference\nAlignment",
					DataType = AttributeDataType.StringAttribute,
					IsReadOnly = false,
					NetworkType = NetworkType.Both,
					AttributeGroup = AttributeGroup.General,
					GetValue = (dbObject, ts, attrName) =>
					{
						// The test is on RefAlignmentId against ObjectId.Null rather than on the
						// name. A part whose alignment id is unset shows Common.NONE even if a
						// name string exists. The setter passes the entered text to
						// SetRefAlignment with the transaction.
						var part = dbObject as Part;
						if(part != null && part.RefAlignmentId != ObjectId.Null)
						{
							return part.RefAlignmentName;
						}
						return Common.NONE;
					},
					SetValue = (dbObject, ts, attrName, value) => SetRefAlignment(dbObject, ts, value)
				},
				new PartAttribute
				{
					Id = 6,
					Name = "Start Structure",
					DisplayName = "Start\nStructure",
					DataType = AttributeDataType.StringAttribute,
					IsReadOnly = true,
					NetworkType = NetworkType.Pipe,
					AttributeGroup = AttributeGroup.Geometry,
					GetValue = (dbObject, ts, attrName) =>
					{
						// A pipe refers to its structures by ObjectId, so the start structure is
						// opened for read through `ts` to get its name. An unset id, or an id
						// whose object does not cast to Structure, gives an empty string. This
						// getter therefore needs a live transaction whenever the id is set.
						var pipe = dbObject as Pipe;
						if(pipe != null && pipe.StartStructureId != ObjectId.Null)
						{
							var structure = (ts.GetObject(pipe.StartStructureId, OpenMode.ForRead) as Structure);
							if(structure != null)
							{
								return structure.Name;
							}
						}
						return string.Empty;
					}
				},
				new PartAttribute
				{
					Id = 7,
					Name = "End Structure",
					DisplayName = "End\nStructure",
					DataType = AttributeDataType.StringAttribute,
					IsReadOnly = true,
					NetworkType = NetworkType.Pipe,
					AttributeGroup = AttributeGroup.Geometry,
					GetValue = (dbObject, ts, attrName) =>
					{
						// Same lookup as the start structure, but through EndStructureId. It is
						// read-only, and the structure is opened only for read within the caller's
						// transaction.
						var pipe = dbObject as Pipe;
						if(pipe != null && pipe.EndStructureId != ObjectId.Null)
						{
							var structure = (ts.GetObject(pipe.EndStructureId, OpenMode.ForRead) as Structure);
							if(structure != null)
							{
								return structure.Name;
							}
						}
						return string.Empty;
					}
				},
				new PartAttribute
				{
					Id = 8,
					Name = "Bearing",
					DisplayName = "Bearing",
					DataType = AttributeDataType.StringAttribute,
					IsReadOnly = true,
					NetworkType = NetworkType.Pipe,
					AttributeGroup = AttributeGroup.Geometry,
					GetValue = (dbObject, ts, attrName) =>
					{
						// The cast result goes unchanged to GetPipeBearingValue, so that helper
						// receives null for anything that is not a Pipe. All formatting of the
						// bearing happens inside it.
						return GetPipeBearingValue(dbObject as Pipe);
					}
				},
				new PartAttribute
				{
					Id = 9,
					Name = "Start Station",
					DisplayName = "Start\nStation",
					DataType = AttributeDataType.StringAttribute,
					IsReadOnly = true,
					NetworkType = NetworkType.Pipe,
					AttributeGroup = AttributeGroup.Geometry,
					GetValue = (dbObject, ts, attrName) =>
					{
						// Stations are formatted by ToStationUnit and kept as a string attribute,
						// because a station is shown in station notation. Offsets below are
						// doubles with a distance unit instead.
						var pipe = dbObject as Pipe;
						if(pipe != null)
						{
							return pipe.StartStation.ToStationUnit();
						}
						return string.Empty;
					}
				},
				new PartAttribute
				{
					Id = 10,
					Name = "End Station",
					DisplayName = "End\nStation",
					DataType = AttributeDataType.StringAttribute,
					IsReadOnly = true,
					NetworkType = NetworkType.Pipe,
					AttributeGroup = AttributeGroup.Geometry,
					GetValue = (dbObject, ts, attrName) =>
					{
						var pipe = dbObject as Pipe;
						if(pipe != null)
						{
							return pipe.EndStation.ToStationUnit();
						}
						return string.Empty;
					}
				},
				new PartAttribute
				{
					Id = 11,
					Name = "Start Offset",
					DisplayName = $"Start\nOffset {PropUnitConverter.DistanceUnits_Abbreviation}",
					DataType = AttributeDataType.DoubleAttribute,
					UnitType = UnitType.Distance,
					IsReadOnly = true,
					NetworkType = NetworkType.Pipe,
					AttributeGroup = AttributeGroup.Geometry,
					GetValue = (dbObject, ts, attrName) =>
					{
						// The offset is converted by ToDistanceUnit, which matches the
						// DistanceUnits abbreviation in the header. Start and End Offset are
						// read-only and return an empty string for a non-pipe.
						var pipe = dbObject as Pipe;
						if(pipe == null)
						{
							return string.Empty;
						}
						return pipe.StartOffset.ToDistanceUnit();
					}
				},
				new PartAttribute
				{
					Id = 12,
					Name = "End Offset",
					DisplayName = $"End\nOffset {PropUnitConverter.DistanceUnits_Abbreviation}",
					DataType = AttributeDataType.DoubleAttribute,
					UnitType = UnitType.Distance,
					IsReadOnly = true,
					NetworkType = NetworkType.Pipe,
					AttributeGroup = AttributeGroup.Geometry,
					GetValue = (dbObject, ts, attrName) =>
					{
						var pipe = dbObject as Pipe;
						if(pipe == null)
						{
							return string.Empty;
						}
						return pipe.EndOffset.ToDistanceUnit();
					}
				},
				new PartAttribute
				{
					Id = 13,
					Name = "Pipe Slope(Hold Start)",
					DisplayName = "Pipe Slope\n(Hold Start)",
					DataType = AttributeDataType.DoubleAttribute,
					IsReadOnly = false,
					NetworkType = NetworkType.Pipe,
					AttributeGroup = AttributeGroup.Geometry,
					GetValue = (dbObject, ts, attrName) =>
					{
						// The sign comes from the invert elevations, not from the sign of
						// pipe.Slope. The magnitude Math.Abs(Slope) is kept and made negative when
						// the start invert is above the end invert. Example: Slope 0.02 or -0.02,
						// start invert 101.0 and end invert 100.5 gives "-0.02". Start 100.5 and
						// end 101.0 gives "0.02". Equal inverts also take the positive branch.
						var pipe = dbObject as Pipe;
						if(pipe != null)
						{
							var slope = Math.Abs(pipe.Slope);
							var startInvertElevation = GetPipeStartInvertElevation(pipe);
							var endInvertElevation = GetPipeEndInvertElevation(pipe);
							if(startInvertElevation.Value > endInvertElevation.Value)
							{
								return (slope * -1).ToString();
							}
							return (slope * 1).ToString();
						}
						return string.Empty;
					},
					SetValue = (dbObject, ts, attrName, value) => {
						// Any exception, from parsing the text in ToGetDouble or from
						// SetSlopeHoldStart, is caught and reported as false. The entered number
						// and pipe.Slope are both passed through ToRoundOff(8) before comparing.
						// When they match, nothing is written and false is returned, so false
						// means either "unchanged" or "failed". Only a differing value calls
						// SetSlopeHoldStart and returns true.
						try
						{
							var pipe = dbObject as Pipe;
							if(pipe != null)
							{
								var val = value.ToGetDouble();
								if(pipe.Slope.ToRoundOff(8) != val.ToRoundOff(8))
								{
									pipe.SetSlopeHoldStart(val);
									return true;
								}
							}
						}
						catch {}
						return false;
					}
				},
				new PartAttribute
				{
					Id = 14,
					Name = "Pipe Slope(Hold End)",
					DisplayName = "Pipe Slope\n(Hold End)",
					DataType = AttributeDataType.DoubleAttribute,
					IsReadOnly = false,
					NetworkType = NetworkType.Pipe,
					AttributeGroup = AttributeGroup.Geometry,
					GetValue = (dbObject, ts, attrName) =>
					{
						// The sign convention is the reverse of Hold Start: a start invert above
						// the end invert gives a positive value. For a pipe with Slope 0.02, start
						// invert 101.0 and end invert 100.5, this shows "0.02" while the Hold
						// Start column shows "-0.02".
						var pipe = dbObject as Pipe;
						if(pipe != null)
						{
							var slope = Math.Abs(pipe.Slope);
							var startInvertElevation = GetPipeStartInvertElevation(pipe);
							var endInvertElevation = GetPipeEndInvertElevation(pipe);
							if(startInvertElevation.Value > endInvertElevation.Value)
							{
								return (slope * 1).ToString();
							}
							return (slope * -1).ToString();
						}
						return string.Empty;
					},
					SetValue = (dbObject, ts, attrName, value) => {
						// Same guard and compare-then-write order as the Hold Start setter. The
						// only difference is that the change goes through SetSlopeHoldEnd.
						// Exceptions again turn into false.
						try
						{
							var pipe = dbObject as Pipe;
							if(pipe != null)
							{
								var val = value.ToGetDouble();
								if(pipe.Slope.ToRoundOff(8) != val.ToRoundOff(8))
								{
									pipe.SetSlopeHoldEnd(val);
									return true;
								}
							}
						}
						catch {}
						return false;
					}
				},
				new PartAttribute
				{
					Id = 15,
					Name = "Slope",
					DisplayName = "Slope",
					DataType = AttributeDataType.DoubleAttribute,
					IsReadOnly = true,
					NetworkType = NetworkType.Pipe,
					AttributeGroup = AttributeGroup.Geometry,
					GetValue = (dbObject, ts, attrName) =>
					{
						// Shows the pipe's own Slope with its stored sign, through double.ToString
						// and with no unit conversion. It is read-only, unlike the two Hold
						// columns, which rewrite the slope.
						var pipe = dbObject as Pipe;
						if(pipe == null)
						{
							return string.Empty;
						}
						return pipe.Slope.ToString();
					}
				},
				new PartAttribute
				{
					Id = 16,
					Name = "Start Invert Elevation",
					DisplayName = $"Start Invert\nElevation {PropUnitConverter.ElevationUnits_Abbreviation}",
					DataType = AttributeDataType.DoubleAttribute,
					UnitType = UnitType.Elevation,
					IsReadOnly = false,
					NetworkType = NetworkType.Pipe,
					AttributeGroup = AttributeGroup.Geometry,
					GetValue = (dbObject, ts, attrName) =>
					{
						// Invert is derived as StartPoint.Z minus half of InnerHeight, treating
						// the point's Z as the middle of the inner section. Example: Z 100.0 and
						// InnerHeight 1.2 give 99.4, which ToElevationUnit then converts for
						// display. The setter divides the entered number by ELEVATION_UNIT_FACTOR
						// before calling ElevationCalculation with all three flags false.
						var pipe = dbObject as Pipe;
						if(pipe == null)
						{
							return string.Empty;
						}
						return (pipe.StartPoint.Z - pipe.InnerHeight / 2).ToElevationUnit();
					},
					SetValue = (dbObject, ts, attrName, value) => ElevationCalculation((value.ToGetDouble() / PropUnitConverter.ELEVATION_UNIT_FACTOR), dbObject as Pipe, ts, false, false, false)
				},
				new PartAttribute
				{
					Id = 17,
					Name = "End Invert Elevation",
					DisplayName = $"End Invert\nElevation {PropUnitConverter.ElevationUnits_Abbreviation}",
					DataType = AttributeDataType.DoubleAttribute,
					UnitType = UnitType.Elevation,
					IsReadOnly = false,
					NetworkType = NetworkType.Pipe,
					AttributeGroup = AttributeGroup.Geometry,
					GetValue = (dbObject, ts, attrName) =>
					{
						// End counterpart: EndPoint.Z minus half of InnerHeight. Its setter
						// differs from the start invert only in the first ElevationCalculation
						// flag, which is true here.
						var pipe = dbObject as Pipe;
						if(pipe == null)
						{
							return string.Empty;
						}
						return (pipe.EndPoint.Z - pipe.InnerHeight / 2).ToElevationUnit();
					},
					SetValue = (dbObject, ts, attrName, value) => ElevationCalculation((value.ToGetDouble() / PropUnitConverter.ELEVATION_UNIT_FACTOR), dbObject as Pipe, ts, true, false, false)
				},
				new PartAttribute
				{
					Id = 18,
					Name = "Start Crown Elevation",
					DisplayName = $"Start Crown\nElevation {PropUnitConverter.ElevationUnits_Abbreviation}",
					DataType = AttributeDataType.DoubleAttribute,
					UnitType = UnitType.Elevation,
					IsReadOnly = false,
					NetworkType = NetworkType.Pipe,
					AttributeGroup = AttributeGroup.Geometry,
					GetValue = (dbObject, ts, attrName) =>
					{
						// The null-conditional call turns a missing value from
						// GetPipeStartCrownElevation into a null cell, not an empty string. Across
						// the six pipe elevation entries the ElevationCalculation flags follow one
						// pattern: the first is true for End values, the second for crown, the
						// third for centerline, and both false means invert. Here the flags are
						// false, true, false.
						return GetPipeStartCrownElevation(dbObject as Pipe)?.ToElevationUnit();
					},
					SetValue = (dbObject, ts, attrName, value) => ElevationCalculation((value.ToGetDouble() / PropUnitConverter.ELEVATION_UNIT_FACTOR), dbObject as Pipe, ts, false, true, false)
				},
				new PartAttribute
				{
					Id = 19,
					Name = "End Crown Elevation",
					DisplayName = $"End Crown\nElevation {PropUnitConverter.ElevationUnits_Abbreviation}",
					DataType = AttributeDataType.DoubleAttribute,
					UnitType = UnitType.Elevation,
					IsReadOnly = false,
					NetworkType = NetworkType.Pipe,
					AttributeGroup = AttributeGroup.Geometry,
					GetValue = (dbObject, ts, attrName) =>
					{
						// End crown elevation, with flags true, true, false, and the same null
						// passthrough when the helper has no value.
						return GetPipeEndCrownElevation(dbObject as Pipe)?.ToElevationUnit();
					},
					SetValue = (dbObject, ts, attrName, value) => ElevationCalculation((value.ToGetDouble() / PropUnitConverter.ELEVATION_UNIT_FACTOR), dbObject as Pipe, ts, true, true, false)
				},
				new PartAttribute
				{
					Id = 20,
					Name = "Pipe Start Easting",
					DisplayName = $"Pipe Start\nEasting {PropUnitConverter.CoordinateUnits_Abbreviation}",
					DataType = AttributeDataType.DoubleAttribute,
					UnitType = UnitType.Coordinates,
					IsReadOnly = true,
					NetworkType = NetworkType.Pipe,
					AttributeGroup = AttributeGroup.Geometry,
					GetValue = (dbObject, ts, attrName) =>
					{
						// Easting and northing are the X and Y of the pipe's start and end points,
						// converted with ToCoordinateUnit. All four are read-only, so none has a
						// setter.
						var pipe = dbObject as Pipe;
						if(pipe == null)
						{
							return string.Empty;
						}
						return pipe.StartPoint.X.ToCoordinateUnit();
					}
				},
				new PartAttribute
				{
					Id = 21,
					Name = "Pipe Start Northing",
					DisplayName = $"Pipe Start\nNorthing {PropUnitConverter.CoordinateUnits_Abbreviation}",
					DataType = AttributeDataType.DoubleAttribute,
					UnitType = UnitType.Coordinates,
					IsReadOnly = true,
					NetworkType = NetworkType.Pipe,
					AttributeGroup = AttributeGroup.Geometry,
					GetValue = (dbObject, ts, attrName) =>
					{
						var pipe = dbObject as Pipe;
						if(pipe == null)
						{
							return string.Empty;
						}
						return pipe.StartPoint.Y.ToCoordinateUnit();
					}
				},
				new PartAttribute
				{
					Id = 22,
					Name = "Pipe End Easting",
					DisplayName = $"Pipe End\nEasting {PropUnitConverter.CoordinateUnits_Abbreviation}",
					DataType = AttributeDataType.DoubleAttribute,
					UnitType = UnitType.Coordinates,
					IsReadOnly = true,
					NetworkType = NetworkType.Pipe,
					AttributeGroup = AttributeGroup.Geometry,
					GetValue = (dbObject, ts, attrName) =>
					{
						var pipe = dbObject as Pipe;
						if(pipe == null)
						{
							return string.Empty;
						}
						return pipe.EndPoint.X.ToCoordinateUnit();
					}
				},
				new PartAttribute
				{
					Id = 23,
					Name = "Pipe End Northing",
					DisplayName = $"Pipe End\nNorthing {PropUnitConverter.CoordinateUnits_Abbreviation}",
					DataType = AttributeDataType.DoubleAttribute,
					UnitType = UnitType.Coordinates,
					IsReadOnly = true,
					NetworkType = NetworkType.Pipe,
					AttributeGroup = AttributeGroup.Geometry,
					GetValue = (dbObject, ts, attrName) =>
					{
						var pipe = dbObject as Pipe;
						if(pipe == null)
						{
							return string.Empty;
						}
						return pipe.EndPoint.Y.ToCoordinateUnit();
					}
				},
				new PartAttribute
				{
					Id = 24,
					Name = "Start Centerline Elevation",
					DisplayName = $"Start Centerline\nElevation {PropUnitConverter.ElevationUnits_Abbreviation}",
					DataType = AttributeDataType.DoubleAttribute,
					UnitType = UnitType.Elevation,
					IsReadOnly = false,
					NetworkType = NetworkType.Pipe,
					AttributeGroup = AttributeGroup.Geometry,
					GetValue = (dbObject, ts, attrName) =>
					{
						// Centerline setters set the third flag. The start entry uses false,
						// false, true and the end entry below uses true, false, true. As with
						// crown, a null from the helper becomes a null cell.
						return GetPipeStartCenterlineElevation(dbObject as Pipe)?.ToElevationUnit();
					},
					SetValue = (dbObject, ts, attrName, value) => ElevationCalculation((value.ToGetDouble() / PropUnitConverter.ELEVATION_UNIT_FACTOR), dbObject as Pipe, ts, false, false, true)
				},
				new PartAttribute
				{
					Id = 25,
					Name = "End Centerline Elevation",
					DisplayName = $"End Centerline\nElevation {PropUnitConverter.ElevationUnits_Abbreviation}",
					DataType = AttributeDataType.DoubleAttribute,
					UnitType = UnitType.Elevation,
					IsReadOnly = false,
					NetworkType = NetworkType.Pipe,
					AttributeGroup = AttributeGroup.Geometry,
					GetValue = (dbObject, ts, attrName) =>
					{
						// End centerline elevation, read through GetPipeEndCenterlineElevation and
						// written with flags true, false, true after division by
						// ELEVATION_UNIT_FACTOR.
						return GetPipeEndCenterlineElevation(dbObject as Pipe)?.ToElevationUnit();
					},
					SetValue = (dbObject, ts, attrName, value) => ElevationCalculation((value.ToGetDouble() / PropUnitConverter.ELEVATION_UNIT_FACTOR), dbObject as Pipe, ts, true, false, true)
				},
				new PartAttribute
				{
					Id = 26,
					Name = "Minimum Cover",
					DisplayName = $"Minimum\nCover {PropUnitConverter.DistanceUnits_Abbreviation}",
					DataType = AttributeDataType.DoubleAttribute,
					UnitType = UnitType.Distance,
					IsReadOnly = true,
					NetworkType = NetworkType.Pipe,
					AttributeGroup = AttributeGroup.Geometry,
					GetValue = (dbObject, ts, attrName) =>
					{
						// Minimum and maximum cover, the four length variants, and start and end
						// cover share one read-only pattern. Each returns an empty string for a
						// non-pipe and otherwise the pipe property converted with ToDistanceUnit.
						// None of them has a setter.
						var pipe = dbObject as Pipe;
						if(pipe == null)
						{
							return string.Empty;
						}
						return pipe.MinimumCover.ToDistanceUnit();
					}
				},
				new PartAttribute
				{
					Id = 27,
					Name = "Maximum Cover",
					DisplayName = $"Maximum\nCover {PropUnitConverter.DistanceUnits_Abbreviation}",
					DataType = AttributeDataType.DoubleAttribute,
					UnitType = UnitType.Distance,
					IsReadOnly = true,
					NetworkType = NetworkType.Pipe,
					AttributeGroup = AttributeGroup.Geometry,
					GetValue = (dbObject, ts, attrName) =>
					{
						var pipe = dbObject as Pipe;
						if(pipe == null)
						{
							return string.Empty;
						}
						return pipe.MaximumCover.ToDistanceUnit();
					}
				},
				new PartAttribute
				{
					Id = 28,
					Name = "2D Length - Center to Center",
					DisplayName = $"2D Length\nCenter to Center {PropUnitConverter.DistanceUnits_Abbreviation}",
					DataType = AttributeDataType.DoubleAttribute,
					UnitType = UnitType.Distance,
					IsReadOnly = true,
					NetworkType = NetworkType.Pipe,
					AttributeGroup = AttributeGroup.Geometry,
					GetValue = (dbObject, ts, attrName) =>
					{
						// Center-to-center and inside-edge lengths are separate pipe properties,
						// each in a 2D and a 3D form, so the four columns are read independently
						// rather than derived from one another.
						var pipe = dbObject as Pipe;
						if(pipe == null)
						{
							return string.Empty;
						}
						return pipe.Length2DCenterToCenter.ToDistanceUnit();
					}
				},
				new PartAttribute
				{
					Id = 29,
					Name = "3D Length - Center to Center",
					DisplayName = $"3D Length\nCenter to Center {PropUnitConverter.DistanceUnits_Abbreviation}",
					DataType = AttributeDataType.DoubleAttribute,
					UnitType = UnitType.Distance,
					IsReadOnly = true,
					NetworkType = NetworkType.Pipe,
					AttributeGroup = AttributeGroup.Geometry,
					GetValue = (dbObject, ts, attrName) =>
					{
						var pipe = dbObject as Pipe;
						if(pipe == null)
						{
							return string.Empty;
						}
						return pipe.Length3DCenterToCenter.ToDistanceUnit();
					}
				},
				new PartAttribute
				{
					Id = 30,
					Name = "2D Length - To Inside Edges",
					DisplayName = $"2D Length\nTo Inside Edges {PropUnitConverter.DistanceUnits_Abbreviation}",
					DataType = AttributeDataType.DoubleAttribute,
					UnitType = UnitType.Distance,
					IsReadOnly = true,
					NetworkType = NetworkType.Pipe,
					AttributeGroup = AttributeGroup.Geometry,
					GetValue = (dbObject, ts, attrName) =>
					{
						var pipe = dbObject as Pipe;
						if(pipe == null)
						{
							return string.Empty;
						}
						return pipe.Length2DToInsideEdge.ToDistanceUnit();
					}
				},
				new PartAttribute
				{
					Id = 31,
					Name = "3D Length - To Inside Edges",
					DisplayName = $"3D Length\nTo Inside Edges {PropUnitConverter.DistanceUnits_Abbreviation}",
					DataType = AttributeDataType.DoubleAttribute,
					UnitType = UnitType.Distance,
					IsReadOnly = true,
					NetworkType = NetworkType.Pipe,
					AttributeGroup = AttributeGroup.Geometry,
					GetValue = (dbObject, ts, attrName) =>
					{
						var pipe = dbObject as Pipe;
						if(pipe == null)
						{
							return string.Empty;
						}
						return pipe.Length3DToInsideEdge.ToDistanceUnit();
					}
				},
				new PartAttribute
				{
					Id = 32,
					Name = "Start Cover",
					DisplayName = $"Start\nCover {PropUnitConverter.DistanceUnits_Abbreviation}",
					DataType = AttributeDataType.DoubleAttribute,
					UnitType = UnitType.Distance,
					IsReadOnly = true,
					NetworkType = NetworkType.Pipe,
					AttributeGroup = AttributeGroup.Geometry,
					GetValue = (dbObject, ts, attrName) =>
					{
						var pipe = dbObject as Pipe;
						if(pipe == null)
						{
							return string.Empty;
						}
						// Start and end cover come from CoverOfStartPoint and CoverOfEndpoint, the
						// pipe's own properties, rather than being computed here from surface and
						// crown elevations.
						return pipe.CoverOfStartPoint.ToDistanceUnit();
					}
				},
				new PartAttribute
				{
					Id = 33,
					Name = "End Cover",
					DisplayName = $"End\nCover {PropUnitConverter.DistanceUnits_Abbreviation}",
					DataType = AttributeDataType.DoubleAttribute,
					UnitType = UnitType.Distance,
					IsReadOnly = true,
					NetworkType = NetworkType.Pipe,
					AttributeGroup = AttributeGroup.Geometry,
					GetValue = (dbObject, ts, attrName) =>
					{
						var pipe = dbObject as Pipe;
						if(pipe == null)
						{
							return string.Empty;
						}
						return pipe.CoverOfEndpoint.ToDistanceUnit();
					}
				},
				new PartAttribute
				{
					Id = 34,
					Name = "On Resize, Hold",
					DisplayName = "On Resize,\nHold",
					DataType = AttributeDataType.StringAttribute,
					IsReadOnly = false,
					NetworkType = NetworkType.Pipe,
					AttributeGroup = AttributeGroup.Resize_Behaviour,
					GetValue = (dbObject, ts, attrName) =>
					{
						// HoldOnResizeType is shown by its enum name, and the entered text goes
						// unparsed to SetHoldOnResizeType. The cast uses `as`, so that helper
						// receives null for a non-pipe.
						var pipe = dbObject as Pipe;
						if(pipe == null)
						{
							return string.Empty;
						}
						return pipe.HoldOnResizeType.ToString();
					},
					SetValue = (dbObject, ts, attrName, value) => SetHoldOnResizeType(dbObject as Pipe, value)
				},
				new PartAttribute
				{
					Id = 35,
					Name = "Hydraulic Grade Line Up",
					DisplayName = $"Hydraulic Grade\nLine Up {PropUnitConverter.DistanceUnits_Abbreviation}",
					DataType = AttributeDataType.DoubleAttribute,
					UnitType = UnitType.Distance,
					IsReadOnly = false,
					NetworkType = NetworkType.Pipe,
					AttributeGroup = AttributeGroup.Hydraulic_Properties,
					GetValue = (dbObject, ts, attrName) =>
					{
						// Grade line values are shown through ToDistanceUnit and written back
						// after dividing the parsed number by DISTANCE_UNIT_FACTOR. The helper
						// thus gets a value in drawing units, not in the display units the user
						// typed. The three grade line entries below repeat this pattern.
						var pipe = dbObject as Pipe;
						if(pipe == null)
						{
							return string.Empty;
						}
						return pipe.HydraulicGradeLineUp.ToDistanceUnit();
					},
					SetValue = (dbObject, ts, attrName, value) => SetHydraulicGradeLineUp(dbObject as Pipe, value.ToGetDouble() / PropUnitConverter.DISTANCE_UNIT_FACTOR)
				},
				new PartAttribute
				{
					Id = 36,
					Name = "Hydraulic Grade Line Down",
					DisplayName = $"Hydraulic Grade\nLine Down {PropUnitConverter.DistanceUnits_Abbreviation}",
					DataType = AttributeDataType.DoubleAttribute,
					UnitType = UnitType.Distance,
					IsReadOnly = false,
					NetworkType = NetworkType.Pipe,
					AttributeGroup = AttributeGroup.Hydraulic_Properties,
					GetValue = (dbObject, ts, attrName) =>
					{
						var pipe = dbObject as Pipe;
						if(pipe == null)
						{
							return string.Empty;
						}
						return pipe.HydraulicGradeLineDown.ToDistanceUnit();
					},
					SetValue = (dbObject, ts, attrName, value) => SetHydraulicGradeLineDown(dbObject as Pipe, value.ToGetDouble() / PropUnitConverter.DISTANCE_UNIT_FACTOR)
				},
				new PartAttribute
				{
					Id = 37,
					Name = "Energy Grade Line Up",
					DisplayName = $"Energy Grade\nLine Up {PropUnitConverter.DistanceUnits_Abbreviation}",
					DataType = AttributeDataType.DoubleAttribute,
					UnitType = UnitType.Distance,
					IsReadOnly = false,
					NetworkType = NetworkType.Pipe,
					AttributeGroup = AttributeGroup.Hydraulic_Properties,
					GetValue = (dbObject, ts, attrName) =>
					{
						var pipe = dbObject as Pipe;
						if(pipe == null)
						{
							return string.Empty;
						}
						return pipe.EnergyGradeLineUp.ToDistanceUnit();
					},
					SetValue = (dbObject, ts, attrName, value) => SetEnergyGradeLineUp(dbObject as Pipe, value.ToGetDouble() / PropUnitConverter.DISTANCE_UNIT_FACTOR)
				},
				new PartAttribute
				{
					Id = 38,
					Name = "Energy Grade Line Down",
					DisplayName = $"Energy Grade\nLine Down {PropUnitConverter.DistanceUnits_Abbreviation}",
					DataType = AttributeDataType.DoubleAttribute,
					UnitType = UnitType.Distance,
					IsReadOnly = false,
					NetworkType = NetworkType.Pipe,
					AttributeGroup = AttributeGroup.Hydraulic_Properties,
					GetValue = (dbObject, ts, attrName) =>
					{
						// Unlike its neighbours, this getter returns null rather than string.Empty
						// when the object is not a Pipe, so callers see null for this column on
						// structures.
						var pipe = dbObject as Pipe;
						if(pipe == null)
						{
							return null;
						}
						return pipe.EnergyGradeLineDown.ToDistanceUnit();
					},
					SetValue = (dbObject, ts, attrName, value) => SetEnergyGradeLineDown(dbObject as Pipe, value.ToGetDouble() / PropUnitConverter.DISTANCE_UNIT_FACTOR)
				},
				new PartAttribute
				{
					Id = 39,
					Name = "Flow Rate",
					DisplayName = "Flow\nRate",
					DataType = AttributeDataType.DoubleAttribute,
					IsReadOnly = false,
					NetworkType = NetworkType.Pipe,
					AttributeGroup = AttributeGroup.Hydraulic_Properties,
					GetValue = (dbObject, ts, attrName) =>
					{
						// Flow rate, junction loss and return period are shown with plain ToString
						// and no unit conversion. Their setters receive the raw entered text, so
						// no parsing or unit division happens in these entries.
						var pipe = dbObject as Pipe;
						if(pipe == null)
						{
							return string.Empty;
						}
						return pipe.FlowRate.ToString();
					},
					SetValue = (dbObject, ts, attrName, value) => SetFlowRate(dbObject as Pipe, value)
				},
				new PartAttribute
				{
					Id = 40,
					Name = "Junction Loss",
					DisplayName = "Junction\nLoss",
					DataType = AttributeDataType.DoubleAttribute,
					IsReadOnly = false,
					NetworkType = NetworkType.Pipe,
					AttributeGroup = AttributeGroup.Hydraulic_Properties,
					GetValue = (dbObject, ts, attrName) =>
					{
						var pipe = dbObject as Pipe;
						if(pipe == null)
						{
							return string.Empty;
						}
						return pipe.JunctionLoss.ToString();
					},
					SetValue = (dbObject, ts, attrName, value) => SetJunctionLoss(dbObject as Pipe, value)
				},
				new PartAttribute
				{
					Id = 41,
					Name = "Return Period",
					DisplayName = "Return\nPeriod",
					DataType = AttributeDataType.IntegerAttribute,
					IsReadOnly = false,
					NetworkType = NetworkType.Pipe,
					AttributeGroup = AttributeGroup.Hydraulic_Properties,
					GetValue = (dbObject, ts, attrName) =>
					{
						// Declared as IntegerAttribute, while the value still travels as text both
						// ways: ToString for display, and the raw string to SetReturnPeriod.
						var pipe = dbObject as Pipe;
						if(pipe == null)
						{
							return string.Empty;
						}
						return pipe.ReturnPeriod.ToString();
					},
					SetValue = (dbObject, ts, attrName, value) => SetReturnPeriod(dbObject as Pipe, value)
				},
				new PartAttribute
				{
					Id = 42,
					Name = "Part Type",
					DisplayName = "Part\nType",
					DataType = AttributeDataType.StringAttribute,
					IsReadOnly = true,
					NetworkType = NetworkType.Both,
					AttributeGroup = AttributeGroup.PartData,
					GetValue = (dbObject, ts, attrName) =>
					{
						// Part Type, Subtype, Description and Size Name use the cast result
						// directly, so they expect a Part and apply to pipes and structures alike.
						// PartType is shown by its enum name; the other three are strings read
						// unchanged.
						return (dbObject as Part).PartType.ToString();
					}
				},
				new PartAttribute
				{
					Id = 43,
					Name = "Part Subtype",
					DisplayName = "Part\nSubType",
					DataType = AttributeDataType.StringAttribute,
					IsReadOnly = true,
					NetworkType = NetworkType.Both,
					AttributeGroup = AttributeGroup.PartData,
					GetValue = (dbObject, ts, attrName) =>
					{
						return (dbObject as Part).PartSubType;
					}
				},
				new PartAttribute
				{
					Id = 44,
					Name = "Part Description",
					DisplayName = "Part\nDescription",
					DataType = AttributeDataType.StringAttribute,
					IsReadOnly = true,
					NetworkType = NetworkType.Both,
					AttributeGroup = AttributeGroup.PartData,
					GetValue = (dbObject, ts, attrName) =>
					{
						return (dbObject as Part).PartDescription;
					}
				},
				new PartAttribute
				{
					Id = 45,
					Name = "Part Size Name",
					DisplayName = "Part Size\nName",
					DataType = AttributeDataType.StringAttribute,
					IsReadOnly = true,
					NetworkType = NetworkType.Both,
					AttributeGroup = AttributeGroup.PartData,
					GetValue = (dbObject, ts, attrName) =>
					{
						return (dbObject as Part).PartSizeName;
					}
				},
				new PartAttribute
				{
					Id = 46,
					Name = "Cross Sectional Shape",
					DisplayName = "Cross Sectional\nShape",
					DataType = AttributeDataType.StringAttribute,
					IsReadOnly = true,
					NetworkType = NetworkType.Pipe,
					AttributeGroup = AttributeGroup.PartData,
					GetValue = (dbObject, ts, attrName) =>
					{
						// CrossSectionalShape is shown by its enum name. It is read-only, so a
						// pipe's shape cannot be changed from this column.
						var pipe = dbObject as Pipe;
						if(pipe == null)
						{
							return string.Empty;
						}
						return pipe.CrossSectionalShape.ToString();
					}
				},
				new PartAttribute
				{
					Id = 47,
					Name = "Wall Thickness",
					DisplayName = $"Wall\nThickness {PropUnitConverter.DimensionUnits_Abbreviation}",
					DataType = AttributeDataType.DoubleAttribute,
					UnitType = UnitType.Dimension,
					IsReadOnly = true,
					NetworkType = NetworkType.Both,
					AttributeGroup = AttributeGroup.PartData,
					GetValue = (dbObject, ts, attrName) =>
					{
						// Wall thickness goes through ToDimensionUnit and then ToString. The entry
						// is declared for both pipes and structures and uses the cast result
						// without a null check.
						return (dbObject as Part).WallThickness.ToDimensionUnit().ToString();
					}
				},
				new PartAttribute
				{
					Id = 49,
					Name = "Minimum Curve Radius",
					DisplayName = $"Minimum Curve\nRadius {PropUnitConverter.DistanceUnits_Abbreviation}",
					DataType = AttributeDataType.DoubleAttribute,
					UnitType = UnitType.Distance,
					IsReadOnly = false,
					NetworkType = NetworkType.Pipe,
					AttributeGroup = AttributeGroup.PartData,
					GetValue = (dbObject, ts, attrName) =>
					{
						var pipe = dbObject as Pipe;
						if(pipe != null)
						{
							// The minimum curve radius is stored among the part's data fields and
							// looked up by PartContextType. The setter passes the DistanceUnits
							// name as a fourth argument to SetPartDataValue along with the entered
							// text, so the text is not divided by a factor here.
							return pipe.PartData.GetDataFieldBy(PartContextType.Pipe_MinimumCurveRadius).ToDistanceUnit();
						}
						return string.Empty;
					},
					SetValue = (dbObject, ts, attrName, value) => SetPartDataValue(dbObject, value, PartContextType.Pipe_MinimumCurveRadius, PropUnitConverter.DistanceUnits.ToString())
				},
				new PartAttribute
				{
					Id = 50,
					Name = "Manning Coefficient",
					DisplayName = $"Manning\nCoefficient",
					DataType = AttributeDataType.StringAttribute,
					IsReadOnly = false,
					NetworkType = NetworkType.Pipe,
					AttributeGroup = AttributeGroup.PartData,
					GetValue = (dbObject, ts, attrName) =>
					{
						var pipe = dbObject as Pipe;
						if(pipe == null)
						{
							return string.Empty;
						}
						// The coefficient is the Value of a part data field, shown with plain
						// ToString. SetPartDataValue is called without a unit argument. The Hazen
						// Williams and Darcy Weisbach entries below use the same form with their
						// own PartContextType.
						return pipe.PartData.GetDataFieldBy(PartContextType.Pipe_ManningCoefficient).Value.ToString();
					},
					SetValue = (dbObject, ts, attrName, value) => SetPartDataValue(dbObject, value, PartContextType.Pipe_ManningCoefficient)
				},
				new PartAttribute
				{
					Id = 51,
					Name = "Hazen Williams Coefficient",
					DisplayName = $"Hazen Williams\nCoefficient",
					DataType = AttributeDataType.StringAttribute,
					IsReadOnly = false,
					NetworkType = NetworkType.Pipe,
					AttributeGroup = AttributeGroup.PartData,
					GetValue = (dbObject, ts, attrName) =>
					{
						var pipe = dbObject as Pipe;
						if(pipe == null)
						{
							return string.Empty;
						}
						return pipe.PartData.GetDataFieldBy(PartContextType.Pipe_HazenWilliamsCoefficient).Value.ToString();
					},
					SetValue = (dbObject, ts, attrName, value) => SetPartDataValue(dbObject, value, PartContextType.Pipe_HazenWilliamsCoefficient)
				},
				new PartAttribute
				{
					Id = 52,
					Name = "Darcy Weisbach Factor",
					DisplayName = $"Darcy Weisbach\nFactor",
					DataType = AttributeDataType.StringAttribute,
					IsReadOnly = false,
					NetworkType = NetworkType.Pipe,
					AttributeGroup = AttributeGroup.PartData,
					GetValue = (dbObject, ts, attrName) =>
					{
						var pipe = dbObject as Pipe;
						if(pipe == null)
						{
							return string.Empty;
						}
						return pipe.PartData.GetDataFieldBy(PartContextType.Pipe_DarcyWeisbachFactor).Value.ToString();
					},
					SetValue = (dbObject, ts, attrName, value) => SetPartDataValue(dbObject, value, PartContextType.Pipe_DarcyWeisbachFactor)
				},
				new PartAttribute
				{
					Id = 53,
					Name = "Inner Pipe Diameter",
					DisplayName = $"Inner Pipe\nDiameter {PropUnitConverter.DimensionUnits_Abbreviation}",
					DataType = AttributeDataType.DoubleAttribute,
					UnitType = UnitType.Dimension,
					IsReadOnly = true,
					NetworkType = NetworkType.Pipe,
					AttributeGroup = AttributeGroup.PartData,
					GetValue = (dbObject, ts, attrName) =>
					{
						var pipe = dbObject as Pipe;
						if(pipe != null)
						{
							// The inner diameter comes from the Pipe_InnerDiameterOrWidth data
							// field through ToDimensionUnit. It is read-only here, while the
							// Pipe_In and Pipe_Out entries give the same field a setter.
							return pipe.PartData.GetDataFieldBy(PartContextType.Pipe_InnerDiameterOrWidth).ToDimensionUnit();
						}
						return string.Empty;
					}
				},
				new PartAttribute
				{
					Id = 54,
					Name = Common.DepthCalculationFieldName,
					DisplayName = Common.DepthCalculationFieldName,
					DataType = AttributeDataType.DoubleAttribute,
					IsReadOnly = true,
					NetworkType = NetworkType.Pipe,
					AttributeGroup = AttributeGroup.Calculated_Fields,
					GetValue = (dbObject, ts, attrName) =>
					{
						// Returns an empty string for every object and has no setter. The entry
						// provides only the column, named by Common.DepthCalculationFieldName, in
						// the Calculated_Fields group.
						return string.Empty;
					},
				},
				new PartAttribute
				{
					Id = 55,
					Name = "Surface Elevation at Insertion Point",
					DisplayName = $"Surface Elevation\nat Insertion Point {PropUnitConverter.ElevationUnits_Abbreviation}",
					DataType = AttributeDataType.DoubleAttribute,
					UnitType = UnitType.Elevation,
					IsReadOnly = true,
					NetworkType = NetworkType.Structure,
					AttributeGroup = AttributeGroup.General,
					GetValue = (dbObject, ts, attrName) =>
					{
						// From here on the entries use NetworkType.Structure and return an empty
						// string when the object is not a Structure. This value is read-only and
						// converted by ToElevationUnit.
						var structure = dbObject as Structure;
						if(structure == null)
						{
							return string.Empty;
						}
						return structure.SurfaceElevationAtInsertionPoint.ToElevationUnit();
					}
				},
				new PartAttribute
				{
					Id = 56,
					Name = "Structure Rotation Angle",
					DisplayName = $"Structure\nRotation Angle {PropUnitConverter.AngleUnits_Abbreviation}",
					DataType = AttributeDataType.DoubleAttribute,
					UnitType = UnitType.Angle,
					IsReadOnly = false,
					NetworkType =  NetworkType.Structure,
					AttributeGroup = AttributeGroup.Geometry,
					GetValue = (dbObject, ts, attrName) =>
					{
						var structure = dbObject as Structure;
						if(structure == null)
						{
							return string.Empty;
						}
						// Rotation is multiplied by ANGLE_UNIT_FACTOR for display, and the entered
						// number is divided by the same factor before SetRotationAngle. The two
						// conversions cancel: with a factor f, a stored rotation r shows as r·f,
						// and entering r·f writes r back.
						return (structure.Rotation * PropUnitConverter.ANGLE_UNIT_FACTOR).ToString();
					},
					SetValue = (dbObject, ts, attrName, value) => SetRotationAngle(dbObject as Structure, (value.ToGetDouble() / PropUnitConverter.ANGLE_UNIT_FACTOR))
				},
				 new PartAttribute
				 {
					Id = 57,
					Name = "Structure Offset",
					DisplayName = $"Structure\nOffset { PropUnitConverter.DistanceUnits_Abbreviation}",
					DataType = AttributeDataType.DoubleAttribute,
					UnitType = UnitType.Distance,
					IsReadOnly = true,
					NetworkType =  NetworkType.Structure,
					AttributeGroup = AttributeGroup.Geometry,
					GetValue = (dbObject, ts, attrName) =>
					{
						var structure = dbObject as Structure;
						if(structure == null)
						{
							return string.Empty;
						}
						// The structure offset is converted with ToDistanceUnit. It is read-only,
						// unlike rotation, so moving a structure sideways is not done through this
						// catalog.
						return structure.Offset.ToDistanceUnit();
					}
				},
				new PartAttribute
				{
					Id = 58,
					Name = "Structure Station",
					DisplayName = "Structure\nStation",
					DataType = AttributeDataType.StringAttribute,
					IsReadOnly = true,
					NetworkType =  NetworkType.Structure,
					AttributeGroup = AttributeGroup.Geometry,
					GetValue = (dbObject, ts, attrName) =>
					{
						var structure = dbObject as Structure;
						if(structure == null)
						{
							return string.Empty;
						}
						// The structure station uses the same ToStationUnit formatting as the pipe
						// start and end stations and is likewise a read-only string attribute.
						return structure.Station.ToStationUnit();
					}
				},
				new PartAttribute
				{
					Id = 59,
					Name = "Structure Northing",
					DisplayName = $"Structure\nNorthing { PropUnitConverter.CoordinateUnits_Abbreviation}",
					DataType = AttributeDataType.DoubleAttribute,
					UnitType = UnitType.Coordinates,
					IsReadOnly = true,
					NetworkType =  NetworkType.Structure,
					AttributeGroup = AttributeGroup.Geometry,
					GetValue = (dbObject, ts, attrName) =>
					{
						var structure = dbObject as Structure;
						if(structure == null)
						{
							return string.Empty;
						}
						// Northing and Easting are separate Structure properties, each converted
						// with ToCoordinateUnit. Northing carries the lower Id here, the reverse
						// of the pipe coordinate entries.
						return structure.Northing.ToCoordinateUnit();
					}
				},
				new PartAttribute
				{
					Id = 60,
					Name = "Structure Easting",
					DisplayName = $"Structure\nEasting { PropUnitConverter.CoordinateUnits_Abbreviation}",
					DataType = AttributeDataType.DoubleAttribute,
					UnitType = UnitType.Coordinates,
					IsReadOnly = true,
					NetworkType =  NetworkType.Structure,
					AttributeGroup = AttributeGroup.Geometry,
					GetValue = (dbObject, ts, attrName) =>
					{
						var structure = dbObject as Structure;
						if(structure == null)
						{
							return string.Empty;
						}
						return structure.Easting.ToCoordinateUnit();
					}
				},
				new PartAttribute
				{
					Id = 61,
					Name = "Connected Pipes",
					DisplayName = "Connected\nPipes",
					DataType = AttributeDataType.IntegerAttribute,
					IsReadOnly = true,
					NetworkType =  NetworkType.Structure,
					AttributeGroup = AttributeGroup.Geometry,
					GetValue = (dbObject, ts, attrName) =>
					{
						var structure = dbObject as Structure;
						if(structure == null)
						{
							return string.Empty;
						}
						// The count of connected pipes is read from ConnectedPipesCount and shown
						// with ToString. The Pipe_In and Pipe_Out entries below select individual
						// pipes by index.
						return structure.ConnectedPipesCount.ToString();
					}
				},
				new PartAttribute
				{
					Id = 62,
					Name = "Insertion Rim Elevation",
					DisplayName = $"Insertion Rim\nElevation { PropUnitConverter.ElevationUnits_Abbreviation}",
					DataType = AttributeDataType.DoubleAttribute,
					UnitType = UnitType.Elevation,
					IsReadOnly = false,
					NetworkType =  NetworkType.Structure,
					AttributeGroup = AttributeGroup.Insert_Rim_Behaviour,
					GetValue = (dbObject, ts, attrName) =>
					{
						var structure = dbObject as Structure;
						if(structure == null)
						{
							return string.Empty;
						}
						// Rim elevation is shown with ToElevationUnit. The setter divides the
						// entered number by ELEVATION_UNIT_FACTOR before calling
						// SetInsertionRimElevation, so the structure gets drawing units.
						return structure.RimElevation.ToElevationUnit();
					},
					SetValue = (dbObject, ts, attrName, value) => SetInsertionRimElevation(dbObject as Structure, value.ToGetDouble() / PropUnitConverter.ELEVATION_UNIT_FACTOR)
				},
				new PartAttribute
				{
					Id = 63,
					Name = "Surface Adjustment Value",
					DisplayName = $"Surface\nAdjustment Value { PropUnitConverter.ElevationUnits_Abbreviation}",
					DataType = AttributeDataType.DoubleAttribute,
					UnitType = UnitType.Elevation,
					IsReadOnly = false,
					NetworkType =  NetworkType.Structure,
					AttributeGroup = AttributeGroup.Insert_Rim_Behaviour,
					GetValue = (dbObject, ts, attrName) =>
					{
						var structure = dbObject as Structure;
						if(structure == null)
						{
							return string.Empty;
						}
						// The surface adjustment value uses the same elevation conversion in both
						// directions as the rim elevation, ending in SetSurfaceAdjustmentValue.
						return structure.SurfaceAdjustmentValue.ToElevationUnit();
					},
					SetValue = (dbObject, ts, attrName, value) => SetSurfaceAdjustmentValue(dbObject as Structure, value.ToGetDouble() / PropUnitConverter.ELEVATION_UNIT_FACTOR)
				},
				 new PartAttribute
				{
					Id = 64,
					Name = "Automatic Surface Adjustment",
					DisplayName = $"Automatic\nSurface Adjustment",
					DataType = AttributeDataType.BooleanAttribute,
					IsReadOnly = false,
					NetworkType =  NetworkType.Structure,
					AttributeGroup = AttributeGroup.Insert_Rim_Behaviour,
					GetValue = (dbObject, ts, attrName) =>
					{
						var structure = dbObject as Structure;
						if(structure == null)
						{
							return string.Empty;
						}
						// BooleanAttribute shown through bool.ToString, which yields "True" or
						// "False". The setter passes the entered text unparsed to
						// SetAutomaticSurfaceAdjustment.
						return structure.AutomaticRimSurfaceAdjustment.ToString();
					},
					SetValue = (dbObject, ts, attrName, value) => SetAutomaticSurfaceAdjustment(dbObject as Structure, value)
				},
				new PartAttribute
				{
					Id = 65,
					Name = "Sump Elevation",
					DisplayName = $"Sump\nElevation { PropUnitConverter.ElevationUnits_Abbreviation}",
					DataType = AttributeDataType.DoubleAttribute,
					UnitType = UnitType.Elevation,
					IsReadOnly = false,
					NetworkType =  NetworkType.Structure,
					AttributeGroup = AttributeGroup.Sump_Behaviour,
					GetValue = (dbObject, ts, attrName) =>
					{
						var structure = dbObject as Structure;
						if(structure == null)
						{
							return string.Empty;
						}
						// Sump elevation is converted for display with ToElevationUnit. On write
						// it is divided by ELEVATION_UNIT_FACTOR before reaching SetSumpElevation.
						return structure.SumpElevation.ToElevationUnit();
					},
					SetValue = (dbObject, ts, attrName, value) => SetSumpElevation(dbObject as Structure, value.ToGetDouble() / PropUnitConverter.ELEVATION_UNIT_FACTOR)
				},
				new PartAttribute
				{
					Id = 66,
					Name = "Sump Depth",
					DisplayName = $"Sump\nDepth",
					DataType = AttributeDataType.DoubleAttribute,
					IsReadOnly = false,
					NetworkType =  NetworkType.Structure,
					AttributeGroup = AttributeGroup.Sump_Behaviour,
					GetValue = (dbObject, ts, attrName) =>
					{
						var structure = dbObject as Structure;
						if(structure == null)
						{
							return string.Empty;
						}
						// Sump depth has no UnitType, is shown with plain ToString, and reaches
						// SetSumpDepth as raw text. No unit factor is applied in either direction
						// here.
						return structure.SumpDepth.ToString();
					},
					SetValue = (dbObject, ts, attrName, value) => SetSumpDepth(dbObject as Structure, value)
				},
				new PartAttribute
				{
					Id = 67,
					Name = "Control Sump By",
					DisplayName = $"Control\nSump By",
					DataType = AttributeDataType.StringAttribute,
					IsReadOnly = true,
					NetworkType =  NetworkType.Structure,
					AttributeGroup = AttributeGroup.Sump_Behaviour,
					GetValue = (dbObject, ts, attrName) =>
					{
						var structure = dbObject as Structure;
						if(structure == null)
						{
							return string.Empty;
						}
						// ControlSumpBy is shown by its enum name. The entry is flagged IsReadOnly
						// yet also supplies SetControlSumpBy, which receives the raw text.
						return structure.ControlSumpBy.ToString();
					},
					SetValue = (dbObject, ts, attrName, value) => SetControlSumpBy(dbObject as Structure, value)
				},
				new PartAttribute
				{
					Id = 68,
					Name = "Structure Shape",
					DisplayName = $"Structure\nShape",
					DataType = AttributeDataType.StringAttribute,
					IsReadOnly = true,
					NetworkType =  NetworkType.Structure,
					AttributeGroup = AttributeGroup.PartData,
					GetValue = (dbObject, ts, attrName) =>
					{
						var structure = dbObject as Structure;
						if(structure == null)
						{
							return string.Empty;
						}
						// Every occurrence of "BoundingShape_" is removed from the field's text,
						// so a value such as "BoundingShape_Box" is shown as "Box".
						return structure.PartData.GetDataFieldBy(PartContextType.Structure_StructureShape).Value.ToString().Replace("BoundingShape_", "");
					}
				},
				new PartAttribute
				{
					Id = 69,
					Name = "Vertical Pipe Clearance",
					DisplayName = $"Vertical Pipe\nClearance { PropUnitConverter.DimensionUnits_Abbreviation}",
					DataType = AttributeDataType.DoubleAttribute,
					UnitType = UnitType.Dimension,
					IsReadOnly = true,
					NetworkType =  NetworkType.Structure,
					AttributeGroup = AttributeGroup.PartData,
					GetValue = (dbObject, ts, attrName) =>
					{
						var structure = dbObject as Structure;
						if(structure != null)
						{
							// The vertical clearance comes from a part data field converted with
							// ToDimensionUnit and has no setter, so it is display-only.
							return structure.PartData.GetDataFieldBy(PartContextType.Structure_VerticalPipeClearance).ToDimensionUnit();
						}
						return string.Empty;
					}
				},
				new PartAttribute
				{
					Id = 70,
					Name = "Rim To Sump Height",
					DisplayName = $"Rim To Sump\nHeight { PropUnitConverter.DistanceUnits_Abbreviation}",
					DataType = AttributeDataType.DoubleAttribute,
					UnitType = UnitType.Distance,
					IsReadOnly = false,
					NetworkType =  NetworkType.Structure,
					AttributeGroup = AttributeGroup.PartData,
					GetValue = (dbObject, ts, attrName) =>
					{
						var structure = dbObject as Structure;
						if(structure != null)
						{
							// Rim-to-sump height is a distance, not a dimension. The setter passes
							// the DistanceUnits name to SetPartDataValue, matching the
							// ToDistanceUnit conversion used for display.
							return structure.PartData.GetDataFieldBy(PartContextType.Structure_RimToSumpHeight).ToDistanceUnit();
						}
						return string.Empty;
					},
					SetValue = (dbObject, ts, attrName, value) => SetPartDataValue(dbObject, value, PartContextType.Structure_RimToSumpHeight, PropUnitConverter.DistanceUnits.ToString())
				},
				new PartAttribute
				{
					Id = 72,
					Name = "Floor Thickness",
					DisplayName = $"Floor\nThickness { PropUnitConverter.DimensionUnits_Abbreviation}",
					DataType = AttributeDataType.DoubleAttribute,
					UnitType = UnitType.Dimension,
					IsReadOnly = true,
					NetworkType =  NetworkType.Structure,
					AttributeGroup = AttributeGroup.PartData,
					GetValue = (dbObject, ts, attrName) =>
					{
						var structure = dbObject as Structure;
						if(structure != null)
						{
							// Floor thickness is a dimension value, so the DimensionUnits name
							// goes to SetPartDataValue. The entry is flagged IsReadOnly although a
							// setter is supplied.
							return structure.PartData.GetDataFieldBy(PartContextType.Structure_FloorThickness).ToDimensionUnit();
						}
						return string.Empty;
					},
					SetValue = (dbObject, ts, attrName, value) => SetPartDataValue(dbObject, value, PartContextType.Structure_FloorThickness, PropUnitConverter.DimensionUnits.ToString())
				},
				new PartAttribute
				{
					Id = 74,
					Name = "Frame",
					DisplayName = $"Frame",
					DataType = AttributeDataType.StringAttribute,
					IsReadOnly = false,
					NetworkType =  NetworkType.Structure,
					AttributeGroup = AttributeGroup.PartData,
					GetValue = (dbObject, ts, attrName) =>
					{
						var structure = dbObject as Structure;
						if(structure == null)
						{
							return string.Empty;
						}
						// Frame, Grate and Cover are text fields from part data, shown with
						// ToString and written without a unit argument.
						return structure.PartData.GetDataFieldBy(PartContextType.Structure_Frame).Value.ToString();
					},
					SetValue = (dbObject, ts, attrName, value) => SetPartDataValue(dbObject, value, PartContextType.Structure_Frame)
				},
				new PartAttribute
				{
					Id = 75,
					Name = "Grate",
					DisplayName = $"Grate",
					DataType = AttributeDataType.StringAttribute,
					IsReadOnly = false,
					NetworkType =  NetworkType.Structure,
					AttributeGroup = AttributeGroup.PartData,
					GetValue = (dbObject, ts, attrName) =>
					{
						var structure = dbObject as Structure;
						if(structure == null)
						{
							return string.Empty;
						}
						return structure.PartData.GetDataFieldBy(PartContextType.Structure_Grate).Value.ToString();
					},
					SetValue = (dbObject, ts, attrName, value) => SetPartDataValue(dbObject, value, PartContextType.Structure_Grate)
				},
				new PartAttribute
				{
					Id = 76,
					Name = "Cover",
					DisplayName = $"Cover",
					DataType = AttributeDataType.StringAttribute,
					IsReadOnly = false,
					NetworkType =  NetworkType.Structure,
					AttributeGroup = AttributeGroup.PartData,
					GetValue = (dbObject, ts, attrName) =>
					{
						var structure = dbObject as Structure;
						if(structure == null)
						{
							return string.Empty;
						}
						return structure.PartData.GetDataFieldBy(PartContextType.Structure_Cover).Value.ToString();
					},
					SetValue = (dbObject, ts, attrName, value) => SetPartDataValue(dbObject, value, PartContextType.Structure_Cover)
				},
				new PartAttribute
				{
					Id = 77,
					Name = "Frame Height",
					DisplayName = $"Frame\nHeight { PropUnitConverter.DimensionUnits_Abbreviation}",
					DataType = AttributeDataType.DoubleAttribute,
					UnitType = UnitType.Dimension,
					IsReadOnly = true,
					NetworkType =  NetworkType.Structure,
					AttributeGroup = AttributeGroup.PartData,
					GetValue = (dbObject, ts, attrName) =>
					{
						var structure = dbObject as Structure;
						if(structure != null)
						{
							// Frame height and frame diameter are flagged read-only while
							// supplying setters that pass the DimensionUnits name. Frame length
							// and width below follow the same pattern but are editable.
							return structure.PartData.GetDataFieldBy(PartContextType.Structure_FrameHeight).ToDimensionUnit();
						}
						return string.Empty;
					},
					SetValue = (dbObject, ts, attrName, value) => SetPartDataValue(dbObject, value, PartContextType.Structure_FrameHeight, PropUnitConverter.DimensionUnits.ToString())
				},
				new PartAttribute
				{
					Id = 78,
					Name = "Frame Diameter",
					DisplayName = $"Frame\nDiameter { PropUnitConverter.DimensionUnits_Abbreviation}",
					DataType = AttributeDataType.DoubleAttribute,
					UnitType = UnitType.Dimension,
					IsReadOnly = true,
					NetworkType =  NetworkType.Structure,
					AttributeGroup = AttributeGroup.PartData,
					GetValue = (dbObject, ts, attrName) =>
					{
						var structure = dbObject as Structure;
						if(structure != null)
						{
							return structure.PartData.GetDataFieldBy(PartContextType.Structure_FrameDiameterOrWidth).ToDimensionUnit();
						}
						return string.Empty;
					},
					SetValue = (dbObject, ts, attrName, value) => SetPartDataValue(dbObject, value, PartContextType.Structure_FrameDiameterOrWidth, PropUnitConverter.DimensionUnits.ToString())
				},
				new PartAttribute
				{
					Id = 79,
					Name = "Frame Length",
					DisplayName = $"Frame\nLength { PropUnitConverter.DimensionUnits_Abbreviation}",
					DataType = AttributeDataType.DoubleAttribute,
					UnitType = UnitType.Dimension,
					IsReadOnly = false,
					NetworkType =  NetworkType.Structure,
					AttributeGroup = AttributeGroup.PartData,
					GetValue = (dbObject, ts, attrName) =>
					{
						var structure = dbObject as Structure;
						if(structure != null)
						{
							// The frame length comes from its own Structure_FrameLength field,
							// separate from the diameter-or-width field read for Frame Diameter.
							return structure.PartData.GetDataFieldBy(PartContextType.Structure_FrameLength).ToDimensionUnit();
						}
						return string.Empty;
					},
					SetValue = (dbObject, ts, attrName, value) => SetPartDataValue(dbObject, value, PartContextType.Structure_FrameLength, PropUnitConverter.DimensionUnits.ToString())
				},
				new PartAttribute
				{
					Id = 80,
					Name = "Frame Width",
					DisplayName = $"Frame\nWidth { PropUnitConverter.DimensionUnits_Abbreviation}",
					DataType = AttributeDataType.DoubleAttribute,
					UnitType = UnitType.Dimension,
					IsReadOnly = false,
					NetworkType =  NetworkType.Structure,
					AttributeGroup = AttributeGroup.PartData,
					GetValue = (dbObject, ts, attrName) =>
					{
						var structure = dbObject as Structure;
						if(structure != null)
						{
							return structure.PartData.GetDataFieldBy(PartContextType.Structure_FrameWidth).ToDimensionUnit();
						}
						return string.Empty;
					},
					SetValue = (dbObject, ts, attrName, value) => SetPartDataValue(dbObject, value, PartContextType.Structure_FrameWidth, PropUnitConverter.DimensionUnits.ToString())
				},
				new PartAttribute
				{
					Id = 81,
					Name = "Barrel height",
					DisplayName = $"Barrel\nHeight { PropUnitConverter.DistanceUnits_Abbreviation}",
					DataType = AttributeDataType.DoubleAttribute,
					UnitType = UnitType.Distance,
					IsReadOnly = false,
					NetworkType =  NetworkType.Structure,
					AttributeGroup = AttributeGroup.PartData,
					GetValue = (dbObject, ts, attrName) =>
					{
						var structure = dbObject as Structure;
						if(structure != null)
						{
							// Barrel height is treated as a distance, so it uses ToDistanceUnit
							// and the DistanceUnits name. The neighbouring frame and cone sizes
							// use dimension units instead.
							return structure.PartData.GetDataFieldBy(PartContextType.Structure_BarrelHeight).ToDistanceUnit();
						}
						return string.Empty;
					},
					SetValue = (dbObject, ts, attrName, value) => SetPartDataValue(dbObject, value, PartContextType.Structure_BarrelHeight, PropUnitConverter.DistanceUnits.ToString())
				},
				new PartAttribute
				{
					Id = 82,
					Name = "Barrel Pipe Clearance",
					DisplayName = $"Barrel Pipe\nClearance { PropUnitConverter.DimensionUnits_Abbreviation}",
					DataType = AttributeDataType.StringAttribute,
					UnitType = UnitType.Dimension,
					IsReadOnly = true,
					NetworkType =  NetworkType.Structure,
					AttributeGroup = AttributeGroup.PartData,
					GetValue = (dbObject, ts, attrName) =>
					{
						var structure = dbObject as Structure;
						if(structure != null)
						{
							// Declared as a StringAttribute with a Dimension UnitType. The value
							// is still produced by ToDimensionUnit from the
							// Structure_PipeBarrelClearance field.
							return structure.PartData.GetDataFieldBy(PartContextType.Structure_PipeBarrelClearance).ToDimensionUnit();
						}
						return string.Empty;
					}
				},
				new PartAttribute
				{
					Id = 83,
					Name = "Cone Height",
					DisplayName = $"Cone\nHeight { PropUnitConverter.DimensionUnits_Abbreviation}",
					DataType = AttributeDataType.DoubleAttribute,
					UnitType = UnitType.Dimension,
					IsReadOnly = false,
					NetworkType =  NetworkType.Structure,
					AttributeGroup = AttributeGroup.PartData,
					GetValue = (dbObject, ts, attrName) =>
					{
						var structure = dbObject as Structure;
						if(structure != null)
						{
							// Cone height and slab thickness are editable dimension fields written
							// through SetPartDataValue with the DimensionUnits name.
							return structure.PartData.GetDataFieldBy(PartContextType.Structure_ConeHeight).ToDimensionUnit();
						}
						return string.Empty;
					},
					SetValue = (dbObject, ts, attrName, value) => SetPartDataValue(dbObject, value, PartContextType.Structure_ConeHeight, PropUnitConverter.DimensionUnits.ToString())
				},
				new PartAttribute
				{
					Id = 84,
					Name = "Slab Thickness",
					DisplayName = $"Slab\nThickness { PropUnitConverter.DimensionUnits_Abbreviation}",
					DataType = AttributeDataType.DoubleAttribute,
					UnitType = UnitType.Dimension,
					IsReadOnly = false,
					NetworkType =  NetworkType.Structure,
					AttributeGroup = AttributeGroup.PartData,
					GetValue = (dbObject, ts, attrName) =>
					{
						var structure = dbObject as Structure;
						if(structure != null)
						{
							return structure.PartData.GetDataFieldBy(PartContextType.Structure_SlabThickness).ToDimensionUnit();
						}
						return string.Empty;
					},
					SetValue = (dbObject, ts, attrName, value) => SetPartDataValue(dbObject, value, PartContextType.Structure_SlabThickness, PropUnitConverter.DimensionUnits.ToString())
				},
				new PartAttribute
				{
					Id = 85,
					Name = "Inner Structure Diameter",
					DisplayName = $"Inner Structure\nDiameter { PropUnitConverter.DimensionUnits_Abbreviation}",
					DataType = AttributeDataType.DoubleAttribute,
					UnitType = UnitType.Dimension,
					IsReadOnly = true,
					NetworkType =  NetworkType.Structure,
					AttributeGroup = AttributeGroup.PartData,
					GetValue = (dbObject, ts, attrName) =>
					{
						var structure = dbObject as Structure;
						if(structure != null)
						{
							// The inner structure diameter, structure height and structure
							// diameter are all read-only part data lookups with no setter.
							return structure.PartData.GetDataFieldBy(PartContextType.Structure_InnerStructureDiameter).ToDimensionUnit();
						}
						return string.Empty;
					}
				},
				new PartAttribute
				{
					Id = 86,
					Name = "Structure Height",
					DisplayName = $"Structure\nHeight { PropUnitConverter.DistanceUnits_Abbreviation}",
					DataType = AttributeDataType.DoubleAttribute,
					UnitType = UnitType.Distance,
					IsReadOnly = true,
					NetworkType =  NetworkType.Structure,
					AttributeGroup = AttributeGroup.PartData,
					GetValue = (dbObject, ts, attrName) =>
					{
						var structure = dbObject as Structure;
						if(structure != null)
						{
							// The height shown is taken from the Minimum_StructureHeight part data
							// field, converted with ToDistanceUnit.
							return structure.PartData.GetDataFieldBy(PartContextType.Minimum_StructureHeight).ToDistanceUnit();
						}
						return string.Empty;
					}
				},
				new PartAttribute
				{
					Id = 87,
					Name = "Structure Diameter",
					DisplayName = $"Structure\nDiameter { PropUnitConverter.DimensionUnits_Abbreviation}",
					DataType = AttributeDataType.DoubleAttribute,
					UnitType = UnitType.Dimension,
					IsReadOnly = true,
					NetworkType =  NetworkType.Structure,
					AttributeGroup = AttributeGroup.PartData,
					GetValue = (dbObject, ts, attrName) =>
					{
						var structure = dbObject as Structure;
						if(structure != null)
						{
							return structure.PartData.GetDataFieldBy(PartContextType.Structure_StructureDiameter).ToDimensionUnit();
						}
						return string.Empty;
					}
				},
				new PartAttribute
				{
					Id = 88,
					Name = "Name",
					DisplayName = "Name",
					DataType = AttributeDataType.StringAttribute,
					IsReadOnly = true,
					NetworkType =  NetworkType.Structure,
					AttributeGroup = AttributeGroup.Pipe_In,
					GetValuePipeInOut = (dbObject, ts, attrName, idx) =>
					{
						// Pipe_In entries read one incoming pipe of the structure: GetPipeReadMode
						// receives true for incoming, plus the transaction and the index. Its
						// setters use GetPipeWriteMode with the same flag and index. `pipe?.Name`
						// gives null when no pipe is found.
						var pipe = GetPipeReadMode(dbObject as Structure, true, ts, idx);
						return pipe?.Name;
					},
					SetValuePipeInOut = (dbObject, ts, attrName, value, idx) => SetName(GetPipeWriteMode(dbObject as Structure, true, ts, idx), value)
				},
				new PartAttribute
				{
					Id = 89,
					Name = "Description",
					DisplayName = "Description",
					DataType = AttributeDataType.StringAttribute,
					IsReadOnly = true,
					NetworkType =  NetworkType.Structure,
					AttributeGroup = AttributeGroup.Pipe_In,
					GetValuePipeInOut = (dbObject, ts, attrName, idx) =>
					{
						var pipe = GetPipeReadMode(dbObject as Structure, true, ts, idx);
						// As with the General Description entry, writing the description of the
						// selected incoming pipe goes to SwapParts with the transaction.
						return pipe?.Description;
					},
					SetValuePipeInOut = (dbObject, ts, attrName, value, idx) => SwapParts(GetPipeWriteMode(dbObject as Structure, true, ts, idx), ts, value)
				},
				new PartAttribute
				{
					Id = 90,
					Name = "Inner Diameter",
					DisplayName = $"Inner\nDiameter { PropUnitConverter.DimensionUnits_Abbreviation}",
					DataType = AttributeDataType.DoubleAttribute,
					UnitType = UnitType.Dimension,
					IsReadOnly = true,
					NetworkType =  NetworkType.Structure,
					AttributeGroup = AttributeGroup.Pipe_In,
					GetValuePipeInOut = (dbObject, ts, attrName, idx)  => {

						// The incoming pipe's inner diameter is read from part data.
						// SetPartDataValue is called without a unit argument, unlike the General
						// Minimum Curve Radius entry.
						var pipe = GetPipeReadMode(dbObject as Structure, true, ts, idx);
						if(pipe != null)
						{
							return pipe.PartData.GetDataFieldBy(PartContextType.Pipe_InnerDiameterOrWidth).ToDimensionUnit();
						}
						return string.Empty;
					},
					SetValuePipeInOut = (dbObject, ts, attrName, value, idx) => {
						return SetPartDataValue(GetPipeWriteMode(dbObject as Structure, true, ts, idx), value, PartContextType.Pipe_InnerDiameterOrWidth);
					}
				},
				new PartAttribute
				{
					Id = 91,
					Name = "Inner Width",
					DisplayName = $"Inner\nWidth { PropUnitConverter.DimensionUnits_Abbreviation}",
					DataType = AttributeDataType.DoubleAttribute,
					UnitType = UnitType.Dimension,
					IsReadOnly = true,
					NetworkType =  NetworkType.Structure,
					AttributeGroup = AttributeGroup.Pipe_In,
					GetValuePipeInOut = (dbObject, ts, attrName, idx)  => {

						var pipe = GetPipeReadMode(dbObject as Structure, true, ts, idx);
						if(pipe != null)
						{
							// Width reads the Pipe_WidthOrThickness field, and the next entry
							// reads Pipe_Height. Each setter writes back to the same field it
							// reads.
							return pipe.PartData.GetDataFieldBy(PartContextType.Pipe_WidthOrThickness).ToDimensionUnit();
						}
						return string.Empty;
					},
					SetValuePipeInOut = (dbObject, ts, attrName, value, idx) => {
						return SetPartDataValue(GetPipeWriteMode(dbObject as Structure, true, ts, idx), value, PartContextType.Pipe_WidthOrThickness);
					}
				},
				new PartAttribute
				{
					Id = 92,
					Name = "Inner Height",
					DisplayName = $"Inner\nHeight { PropUnitConverter.DimensionUnits_Abbreviation}",
					DataType = AttributeDataType.DoubleAttribute,
					UnitType = UnitType.Dimension,
					IsReadOnly = true,
					NetworkType =  NetworkType.Structure,
					AttributeGroup = AttributeGroup.Pipe_In,
					GetValuePipeInOut = (dbObject, ts, attrName, idx)  => {

						var pipe = GetPipeReadMode(dbObject as Structure, true, ts, idx);
						if(pipe != null)
						{
							return pipe.PartData.GetDataFieldBy(PartContextType.Pipe_Height).ToDimensionUnit();
						}
						return string.Empty;
					},
					SetValuePipeInOut = (dbObject, ts, attrName, value, idx) => {
						return SetPartDataValue(GetPipeWriteMode(dbObject as Structure, true, ts, idx), value, PartContextType.Pipe_Height);
					}
				},
				new PartAttribute
				{
					Id = 93,
					Name = "Invert Elevation",
					DisplayName = $"Invert\nElevation {PropUnitConverter.ElevationUnits}",
					DataType = AttributeDataType.DoubleAttribute,
					UnitType = UnitType.Elevation,
					IsReadOnly = true,
					NetworkType =  NetworkType.Structure,
					AttributeGroup = AttributeGroup.Pipe_In,
					GetValuePipeInOut = (dbObject, ts, attrName, idx)  => {

						// For an incoming pipe the end-of-pipe invert is read, through
						// GetPipeEndInvertElevation. The number is shown with plain ToString, with
						// no ToElevationUnit. The setter also passes the parsed number with no
						// division by ELEVATION_UNIT_FACTOR, and uses flags true, false, false.
						var pipe = GetPipeReadMode(dbObject as Structure, true, ts, idx);

						var value = GetPipeEndInvertElevation(pipe);

						if(value != null)
						{
							return value.Value.ToString();
						}
						return string.Empty;
					},
					SetValuePipeInOut = (dbObject, ts, attrName, value, idx) =>
					{
						return ElevationCalculation(value.ToGetDouble(), GetPipeWriteMode(dbObject as Structure, true, ts, idx), ts,  true, false, false);
					}
				},
				new PartAttribute
				{
					Id = 94,
					Name = "Centerline Elevation",
					DisplayName = $"Centerline\nElevation {PropUnitConverter.ElevationUnits}",
					DataType = AttributeDataType.DoubleAttribute,
					UnitType = UnitType.Elevation,
					IsReadOnly = true,
					NetworkType =  NetworkType.Structure,
					AttributeGroup = AttributeGroup.Pipe_In,
					GetValuePipeInOut = (dbObject, ts, attrName, idx) =>
					{
						// Incoming centerline: reads the pipe's end centerline and writes with
						// flags true, false, true. It is shown and taken without unit conversion.
						var pipe = GetPipeReadMode(dbObject as Structure, true, ts, idx);
						var value = GetPipeEndCenterlineElevation(pipe);

						if(value != null)
						{
							return value.Value.ToString();
						}
						return string.Empty;
					},
					SetValuePipeInOut = (dbObject, ts, attrName, value, idx) =>
					{
						return ElevationCalculation(value.ToGetDouble(), GetPipeWriteMode(dbObject as Structure, true, ts, idx), ts,  true, false, true);
					},
				},
				new PartAttribute
				{
					Id = 95,
					Name = "Crown Elevation",
					DisplayName = $"Crown\nElevation {PropUnitConverter.ElevationUnits}",
					DataType = AttributeDataType.DoubleAttribute,
					UnitType = UnitType.Elevation,
					IsReadOnly = true,
					NetworkType =  NetworkType.Structure,
					AttributeGroup = AttributeGroup.Pipe_In,
					GetValuePipeInOut = (dbObject, ts, attrName, idx) =>
					{
						// Incoming crown: reads the pipe's end crown and writes with flags true,
						// true, false. An empty string is shown when the helper has no value.
						var pipe = GetPipeReadMode(dbObject as Structure, true, ts, idx);
						var value = GetPipeEndCrownElevation(pipe);

						if(value != null)
						{
							return value.Value.ToString();
						}
						return string.Empty;
					},
					SetValuePipeInOut = (dbObject, ts, attrName, value, idx) =>
					{
						return ElevationCalculation(value.ToGetDouble(), GetPipeWriteMode(dbObject as Structure, true, ts, idx), ts,  true, true, false);
					},
				},
				new PartAttribute
				{
					Id = 96,
					Name = "Slope",
					DisplayName = "Slope",
					DataType = AttributeDataType.DoubleAttribute,
					IsReadOnly = true,
					NetworkType =  NetworkType.Structure,
					AttributeGroup = AttributeGroup.Pipe_In,
					GetValuePipeInOut = (dbObject, ts, attrName, idx) => {

						// The incoming pipe's raw Slope with its stored sign; an empty string when
						// no pipe is found at this index.
						var pipe = GetPipeReadMode(dbObject as Structure, true, ts, idx);
						if(pipe == null)
						{
							return string.Empty;
						}
						return pipe.Slope.ToString();
					}
				},
				new PartAttribute
				{
					Id = 97,
					Name = "From Structure",
					DisplayName = "From\nStructure",
					DataType = AttributeDataType.StringAttribute,
					IsReadOnly = true,
					NetworkType =  NetworkType.Structure,
					AttributeGroup = AttributeGroup.Pipe_In,
					GetValuePipeInOut = (dbObject, ts, attrName, idx) => {
						// FromStructure resolves the structure for the incoming pipe through the
						// transaction. A null result gives a null cell, and anything else is shown
						// by its ToString.
						var structure = dbObject as Structure;
						var pipe = GetPipeReadMode(structure, true, ts, idx);
						var fromStructure = FromStructure(pipe, ts);

						if(fromStructure == null)
						{
							return null;
						}
						return fromStructure.ToString();
					}
				},
				new PartAttribute
				{
					Id = 98,
					Name = "Pipe direction",
					DisplayName = "Pipe\ndirection",
					IsReadOnly = true,
					DataType = AttributeDataType.StringAttribute,
					NetworkType =  NetworkType.Structure,
					AttributeGroup = AttributeGroup.Pipe_In,
					GetValuePipeInOut = (dbObject, ts, attrName, idx) => {

						// GetPipeDirection receives both the structure and the pipe, so the
						// direction is worked out relative to this structure. Its result is shown
						// by ToString.
						var structure = dbObject as Structure;
						var pipe = GetPipeReadMode(structure, true, ts, idx);
						var direction = GetPipeDirection(structure, pipe);
						return direction.ToString();
					}
				},
				new PartAttribute
				{
					Id = 99,
					Name = "Name",
					DisplayName = "Name",
					DataType = AttributeDataType.StringAttribute,
					IsReadOnly = true,
					NetworkType =  NetworkType.Structure,
					AttributeGroup = AttributeGroup.Pipe_Out,
					GetValuePipeInOut = (dbObject, ts, attrName, idx) =>
					{
						// Pipe_Out entries mirror Pipe_In with false passed to GetPipeReadMode and
						// GetPipeWriteMode, selecting the outgoing pipe at the given index.
						var pipe = GetPipeReadMode(dbObject as Structure, false, ts, idx);
						return pipe?.Name;
					},
					SetValuePipeInOut = (dbObject, ts, attrName, value, idx) => SetName(GetPipeWriteMode(dbObject as Structure, false, ts, idx), value)
				},
				new PartAttribute
				{
					Id = 100,
					Name = "Description",
					DisplayName = "Description",
					DataType = AttributeDataType.StringAttribute,
					IsReadOnly = true,
					NetworkType =  NetworkType.Structure,
					AttributeGroup = AttributeGroup.Pipe_Out,
					GetValuePipeInOut = (dbObject, ts, attrName, idx) =>
					{
						var pipe = GetPipeReadMode(dbObject as Structure, false, ts, idx);
						return pipe?.Description;
					},
					SetValuePipeInOut = (dbObject, ts, attrName, value, idx) => SwapParts(GetPipeWriteMode(dbObject as Structure, false, ts, idx), ts, value)
				},
				new PartAttribute
				{
					Id = 101,
					Name = "Inner Diameter",
					DisplayName = $"Inner\nDiameter { PropUnitConverter.DimensionUnits_Abbreviation}",
					DataType = AttributeDataType.DoubleAttribute,
					UnitType = UnitType.Dimension,
					IsReadOnly = true,
					NetworkType =  NetworkType.Structure,
					AttributeGroup = AttributeGroup.Pipe_Out,
					GetValuePipeInOut = (dbObject, ts, attrName, idx)  => {

						var pipe = GetPipeReadMode(dbObject as Structure, false, ts, idx);
						if(pipe != null)
						{
							return pipe.PartData.GetDataFieldBy(PartContextType.Pipe_InnerDiameterOrWidth).ToDimensionUnit();
						}
						return string.Empty;
					},
					SetValuePipeInOut = (dbObject, ts, attrName, value, idx) => {
						return SetPartDataValue(GetPipeWriteMode(dbObject as Structure, false, ts, idx), value, PartContextType.Pipe_InnerDiameterOrWidth);
					}
				},
				new PartAttribute
				{
					Id = 102,
					Name = "Inner Width",
					DisplayName = $"Inner\nWidth { PropUnitConverter.DimensionUnits_Abbreviation}",
					DataType = AttributeDataType.DoubleAttribute,
					UnitType = UnitType.Dimension,
					IsReadOnly = true,
					NetworkType =  NetworkType.Structure,
					AttributeGroup = AttributeGroup.Pipe_Out,
					GetValuePipeInOut = (dbObject, ts, attrName, idx)  => {

						var pipe = GetPipeReadMode(dbObject as Structure, false, ts, idx);
						if(pipe != null)
						{
							return pipe.PartData.GetDataFieldBy(PartContextType.Pipe_WidthOrThickness).ToDimensionUnit();
						}
						return string.Empty;
					},
					SetValuePipeInOut = (dbObject, ts, attrName, value, idx) => {
						return SetPartDataValue(GetPipeWriteMode(dbObject as Structure, false, ts, idx), value, PartContextType.Pipe_WidthOrThickness);
					}
				},
				new PartAttribute
				{
					Id = 103,
					Name = "Inner Height",
					DisplayName = $"Inner\nHeight { PropUnitConverter.DimensionUnits_Abbreviation}",
					DataType = AttributeDataType.DoubleAttribute,
					UnitType = UnitType.Dimension,
					IsReadOnly = true,
					NetworkType =  NetworkType.Structure,
					AttributeGroup = AttributeGroup.Pipe_Out,
					GetValuePipeInOut = (dbObject, ts, attrName, idx)  => {

						var pipe = GetPipeReadMode(dbObject as Structure, false, ts, idx);
						if(pipe != null)
						{
							return pipe.PartData.GetDataFieldBy(PartContextType.Pipe_Height).ToDimensionUnit();
						}
						return string.Empty;
					},
					SetValuePipeInOut = (dbObject, ts, attrName, value, idx) => {
						return SetPartDataValue(GetPipeWriteMode(dbObject as Structure, false, ts, idx), value, PartContextType.Pipe_Height);
					}
				},
				new PartAttribute
				{
					Id = 104,
					Name = "Invert Elevation",
					DisplayName = $"Invert\nElevation {PropUnitConverter.ElevationUnits_Abbreviation}",
					DataType = AttributeDataType.DoubleAttribute,
					UnitType = UnitType.Elevation,
					IsReadOnly = true,
					NetworkType =  NetworkType.Structure,
					AttributeGroup = AttributeGroup.Pipe_Out,
					GetValuePipeInOut = (dbObject, ts, attrName, idx)  => {

						var pipe = GetPipeReadMode(dbObject as Structure, false, ts, idx);

						// For an outgoing pipe the start-of-pipe invert is read, through
						// GetPipeStartInvertElevation. The setter still passes true as the first
						// ElevationCalculation flag, and the value is neither converted for
						// display nor divided on write.
						var value = GetPipeStartInvertElevation(pipe);

						if(value != null)
						{
							return value.Value.ToString();
						}
						return string.Empty;
					},
					SetValuePipeInOut = (dbObject, ts, attrName, value, idx) =>
					{
						return ElevationCalculation(value.ToGetDouble(), GetPipeWriteMode(dbObject as Structure, false, ts, idx), ts,  true, false, false);
					}
				},
				new PartAttribute
				{
					Id = 105,
					Name = "Centerline Elevation",
					DisplayName = $"Centerline\nElevation {PropUnitConverter.ElevationUnits_Abbreviation}",
					DataType = AttributeDataType.DoubleAttribute,
					UnitType = UnitType.Elevation,
					IsReadOnly = true,
					NetworkType =  NetworkType.Structure,
					AttributeGroup = AttributeGroup.Pipe_Out,
					GetValuePipeInOut = (dbObject, ts, attrName, idx) =>
					{
						var pipe = GetPipeReadMode(dbObject as Structure, false, ts, idx);
						// Outgoing centerline is read from the pipe's start and written with flags
						// true, false, true, the same flags as the incoming entry.
						var value = GetPipeStartCenterlineElevation(pipe);

						if(value != null)
						{
							return value.Value.ToString();
						}
						return string.Empty;
					},
					SetValuePipeInOut = (dbObject, ts, attrName, value, idx) =>
					{
						return ElevationCalculation(value.ToGetDouble(), GetPipeWriteMode(dbObject as Structure, false, ts, idx), ts,  true, false, true);
					},
				},
				new PartAttribute
				{
					Id = 106,
					Name = "Crown Elevation",
					DisplayName = $"Crown\nElevation {PropUnitConverter.ElevationUnits_Abbreviation}",
					DataType = AttributeDataType.DoubleAttribute,
					UnitType = UnitType.Elevation,
					IsReadOnly = true,
					NetworkType =  NetworkType.Structure,
					AttributeGroup = AttributeGroup.Pipe_Out,
					GetValuePipeInOut = (dbObject, ts, attrName, idx) =>
					{
						var pipe = GetPipeReadMode(dbObject as Structure, false, ts, idx);
						// Outgoing crown is read from the pipe's start and written with flags
						// true, true, false, without any unit factor.
						var value = GetPipeStartCrownElevation(pipe);

						if(value != null)
						{
							return value.Value.ToString();
						}
						return string.Empty;
					},
					SetValuePipeInOut = (dbObject, ts, attrName, value, idx) =>
					{
						return ElevationCalculation(value.ToGetDouble(), GetPipeWriteMode(dbObject as Structure, false, ts, idx), ts,  true, true, false);
					},
				},
				new PartAttribute
				{
					Id = 107,
					Name = "Slope",
					DisplayName = "Slope",
					DataType = AttributeDataType.DoubleAttribute,
					IsReadOnly = true,
					NetworkType =  NetworkType.Structure,
					AttributeGroup = AttributeGroup.Pipe_Out,
					GetValuePipeInOut = (dbObject, ts, attrName, idx) => {

						var pipe = GetPipeReadMode(dbObject as Structure, false, ts, idx);
						if(pipe == null)
						{
							return string.Empty;
						}
						return pipe.Slope.ToString();
					}
				},
				new PartAttribute
				{
					Id = 108,
					Name = "From Structure",
					DisplayName = "From\nStructure",
					DataType = AttributeDataType.StringAttribute,
					IsReadOnly = true,
					NetworkType =  NetworkType.Structure,
					AttributeGroup = AttributeGroup.Pipe_Out,
					GetValuePipeInOut = (dbObject, ts, attrName, idx) => {
						var structure = dbObject as Structure;
						var pipe = GetPipeReadMode(structure, false, ts, idx);
						// FromStructureOut resolves the structure for the outgoing pipe. Its
						// result is shown by calling ToString directly, without the null check the
						// incoming entry performs.
						var fromStructure = FromStructureOut(pipe, ts);

						return fromStructure.ToString();
					}
				},
				new PartAttribute
				{
					Id = 109,
					Name = "Pipe Direction",
					DisplayName = "Pipe\nDirection",
					IsReadOnly = true,
					DataType = AttributeDataType.StringAttribute,
					NetworkType =  NetworkType.Structure,
					AttributeGroup = AttributeGroup.Pipe_Out,
					GetValuePipeInOut = (dbObject, ts, attrName, idx) => {

						var structure = dbObject as Structure;
						var pipe = GetPipeReadMode(structure, false, ts, idx);
						// Same direction lookup as for incoming pipes. The Catchment entries that
						// follow instead pass the attribute name and index to
						// GetCatchmentAttributeValue and SetCatchmentValues, so each catchment
						// column is resolved inside those helpers by its Name.
						var direction = GetPipeDirection(structure, pipe);

						return direction.ToString();
					}
				},
				new PartAttribute
				{
					Id = 111,
					Name = "Name",
					DisplayName = "Name",
					DataType = AttributeDataType.StringAttribute,
					IsReadOnly = false,
					NetworkType =  NetworkType.Structure,
					AttributeGroup = AttributeGroup.Catchment,
					GetCatchmentValue = (dbObject, ts, attrName, idx) => GetCatchmentAttributeValue(dbObject as Structure, attrName, idx),
					SetCatchmentValue = (dbObject, ts, attrName, idx, value) => SetCatchmentValues(dbObject as Structure, ts, attrName, idx, value)
				},
				new PartAttribute
				{
					Id = 112,
					Name = "Area",
					DisplayName = $"Area {PropUnitConverter.CatchmentAreaUnits_Abbreviation}",
					DataType = AttributeDataType.DoubleAttribute,
					UnitType = UnitType.Area,
					IsReadOnly = true,
					NetworkType =  NetworkType.Structure,
					AttributeGroup = AttributeGroup.Catchment,
					GetCatchmentValue = (dbObject, ts, attrName, idx) => GetCatchmentAttributeValue(dbObject as Structure, attrName, idx)
				},
				new PartAttribute
				{
					Id = 113,
					Name = "Time of Concentration",
					DisplayName = $"Time of\nConcentration {PropUnitConverter.TimeUnits_Abbreviation}",
					DataType = AttributeDataType.DoubleAttribute,
					UnitType = UnitType.Time,
					IsReadOnly = false,
					NetworkType =  NetworkType.Structure,
					AttributeGroup = AttributeGroup.Catchment,
					GetCatchmentValue = (dbObject, ts, attrName, idx) => GetCatchmentAttributeValue(dbObject as Structure, attrName, idx),
					SetCatchmentValue = (dbObject, ts, attrName, idx, value) => SetCatchmentValues(dbObject as Structure, ts, attrName, idx, value)
				},
				new PartAttribute
				{
					Id = 114,
					Name = "Weighted Runoff Coefficient",
					DisplayName = $"Weighted Runoff\nCoefficient",
					DataType = AttributeDataType.DoubleAttribute,
					IsReadOnly = false,
					NetworkType =  NetworkType.Structure,
					AttributeGroup = AttributeGroup.Catchment,
					GetCatchmentValue = (dbObject, ts, attrName, idx) => GetCatchmentAttributeValue(dbObject as Structure, attrName, idx),
					SetCatchmentValue = (dbObject, ts, attrName, idx, value) => SetCatchmentValues(dbObject as Structure, ts, attrName, idx, value)
				},
			};
		}
	}
}
