/*
 * Builds a table of properties for pressure network parts (pipes, fittings and appurtenances),
 * where each entry pairs display metadata with a getter delegate and, for editable entries, a
 * setter delegate. GetAttributes creates the table. Each entry carries PressureNetworkType and
 * AttributeGroup, so a list can be narrowed to one part kind or category, and GetValue or SetValue
 * is then called with a part and the open Transaction. Getters turn drawing values into display
 * strings through the unit extension methods. Setters parse a display string, divide it by the
 * matching PropUnitConverter factor and write it back to the part, returning a bool. The lambdas
 * call private helpers on the instance that built the table, so every delegate it returns goes
 * through that instance.
 */
using System;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using AcadGeometry = Autodesk.AutoCAD.Geometry;
using System.Collections;
using System.Collections.Generic;
using TELBEZO.Util;
using TELBEZO.CIM.PipePlanner.Enums;
using TELBEZO.CIM.PipePlanner.Classes.PropertiesService;
using TELBEZO.CIM.PipePlanner.Helpers;
using TELBEZO.Util.CAD;
using TELBEZO.Util.CAD.ComAPI;
using TELBEZO.Util.Excel;
using TELBEZO.Util.CAD.Helpers.PipeBuilder;

namespace TELBEZO.CIM.PipePlanner.Classes
{
    /// <summary>
    /// Serves both as a single attribute descriptor and, through GetAttributes, as the source of
    /// the full descriptor list. The GetValue delegate declared first receives the part, the
    /// transaction and the attribute name, and returns a display string. Entries that read other
    /// database objects, such as the start and end parts of a pipe, open them through that
    /// transaction.
    /// </summary>
    public class PressureNetworkPartAttribute
    {
        // Summary
        // This class is made to keep all the properties of all parts in one place in order to
        // make it easier to maintain and to add new properties if needed.
        // For everything NULL/default, there should be a None

        #region Properties

        #region Functions
        public Func<DBObject, Transaction, string, string> GetValue;
        /// <summary>
        /// Takes the part, the transaction, the attribute name and the entered display string. The
        /// meaning of its bool result depends on the helper: false can mean a failure or, for
        /// Description, an unchanged value. Read-only entries never assign it, so it is null for
        /// them and has to be checked before it is called. The setters assign AutoCAD object
        /// properties directly, so the part must be opened for write.
        /// </summary>
        public Func<DBObject, Transaction, string, string, bool> SetValue;
        #endregion

        #region ID
        /// <summary>
        /// Numeric key of the entry. It is set by hand in GetAttributes and does not follow array
        /// order, because the first entry uses 120. Nothing in this class checks that ids are
        /// unique.
        /// </summary>
        public int Id { get; set; }
        #endregion

        #region Name
        /// <summary>
        /// Internal attribute name. Different part kinds reuse the same Name, as "Insertion Point
        /// Easting" does for both fittings and appurtenances. Name alone therefore does not
        /// identify an entry; it has to be combined with PressureNetworkType.
        /// </summary>
        public string Name { get; set; }
        #endregion

        #region Display Name
        /// <summary>
        /// Header text for the user. It may contain \n to split the header over two lines, followed
        /// by a unit abbreviation from PropUnitConverter. Because the interpolation runs when
        /// GetAttributes builds the entry, a later unit change only shows up after the list is
        /// rebuilt.
        /// </summary>
        public string DisplayName { get; set; }
        #endregion

        #region IsOnlyRead
        /// <summary>
        /// Every entry that GetAttributes marks true has no SetValue, and every entry marked false
        /// supplies one.
        /// </summary>
        public bool IsReadOnly { get; set; } = false;
        #endregion

        #region Attribute Group
        /// <summary>
        /// Category of the entry. GetAttributes assigns only General, Geometry or PartData.
        /// </summary>
        public PressureNetworkAttributeGroup AttributeGroup { get; set; }
        #endregion

        #region Pressure Network Type
        /// <summary>
        /// Part kind the entry applies to: Both for any PressurePart, or one of PressurePipe,
        /// PressureFitting or PressureAppurtenance. Kind-specific getters return string.Empty when
        /// handed another kind, so filtering on this field keeps them from being called with the
        /// wrong part.
        /// </summary>
        public NetworkType PressureNetworkType { get; set; }
        #endregion

        #region AttributeType
        /// <summary>
        /// No entry in GetAttributes assigns this property, so every entry keeps the enum default.
        /// </summary>
        public AttributeType AttributeType { get; set; }
        #endregion

        #region AttributeDataType
        /// <summary>
        /// Either StringAttribute or DoubleAttribute. Double entries still return strings from
        /// GetValue, already converted to display units, so this field describes the value and not
        /// the delegate's return type.
        /// </summary>
        public AttributeDataType DataType { get; set; }
        #endregion

        #region IsDynamicAttribute
        /// <summary>
        /// No entry in GetAttributes sets this flag, so it stays false for all of them.
        /// </summary>
        public bool IsDynamicAttribute { get; set; } = false;
        #endregion

        #region Unit Type
        /// <summary>
        /// Unit category for entries that set it: Distance, Coordinates, Elevation, Pressure or
        /// Angle. Entries that leave it out keep the enum default, even when their DisplayName
        /// shows a unit abbreviation.
        /// </summary>
        public UnitType UnitType { get; set; }
        #endregion

        #endregion

        #region Functions
        /// <summary>
        /// Creates a new array of descriptors on every call, so display names and unit
        /// abbreviations reflect the PropUnitConverter settings at that moment. The descriptors do
        /// not hold the part they describe; the part is passed to each GetValue or SetValue call.
        /// Because the lambdas call this instance's private helpers, they keep this instance alive
        /// for as long as the descriptors are held.
        /// </summary>
        public IEnumerable<PressureNetworkPartAttribute> GetAttributes()
        {

            // Getter conventions used in this list: - Entries for a single part kind test the type
            // with a pattern and return string.Empty on a mismatch. - The Name, Description,
            // Network, Part Type, Part Family Name and Part Description entries cast with as and
            // read the property straight through, so they expect a PressurePart. - Centerline and
            // crown elevation entries return a null string when the object is not a pipe. -
            // PartData entries return empty when the property is absent or has no value.
            var attributes = new[]
            {
            #region Part Name
            new PressureNetworkPartAttribute()

            {
                // Numeric setters in this list parse the entered text with ToGetDouble and divide
                // by the matching PropUnitConverter factor before writing. For example, with a
                // coordinate factor of 1000, an entered easting of 5000 is written as 5. The Name
                // setter goes through SetPartName, which also settles name clashes with other
                // parts of the same network before applying the new name.
                Id = 120,
                Name = "Name",
                DisplayName = "Name",
                DataType = AttributeDataType.StringAttribute,
                IsReadOnly = false,
                PressureNetworkType = NetworkType.Both,
                AttributeGroup = PressureNetworkAttributeGroup.General,
                GetValue = (dbObject, ts, attrName) => (dbObject as PressurePart).Name,
                SetValue = (dbObject, ts, attrName, value) => SetPartName(dbObject, ts, value),
            },
            #endregion

            #region Part Description
            new PressureNetworkPartAttribute()

            {
                Id = 2,
                Name = "Description",
                DisplayName = "Description",
                DataType = AttributeDataType.StringAttribute,
                IsReadOnly = false,
                PressureNetworkType = NetworkType.Both,
                AttributeGroup = PressureNetworkAttributeGroup.General,
                GetValue = (dbObject, ts, attrName) => (dbObject as PressurePart).Description,
                SetValue = (dbObject, ts, attrName, value) => SetDescription(dbObject,value),
            },
            #endregion

            #region Network
            new PressureNetworkPartAttribute()

            {
                Id = 121,
                Name = "Network",
                DisplayName = "Network",
                DataType = AttributeDataType.StringAttribute,
                IsReadOnly = true,
                PressureNetworkType = NetworkType.Both,
                AttributeGroup = PressureNetworkAttributeGroup.General,
                GetValue = (dbObject, ts, attrName) => (dbObject as PressurePart).NetworkName,
            },
            #endregion

            #region Reference Surface
            new PressureNetworkPartAttribute()

            {
                Id = 4,
                Name = "Reference Surface",
                DisplayName = "Reference\nSurface",
                DataType = AttributeDataType.StringAttribute,
                IsReadOnly = false,
                PressureNetworkType = NetworkType.Both,
                AttributeGroup = PressureNetworkAttributeGroup.General,
                GetValue = (dbObject, ts, attrName) => (dbObject as PressurePart) is PressurePart pPart &&
                            pPart.ReferenceSurfaceId != ObjectId.Null 
                            ? pPart.ReferenceSurfaceName : Common.NONE,
                SetValue = (dbObject, ts, attrName, value) => SetRefSurfaceName(dbObject, ts, value),
            },
            #endregion

            #region Reference Alignment
            new PressureNetworkPartAttribute()

            {
                Id = 5,
                Name = "Reference Alignment",
                DisplayName = "Reference\nAlignment",
                DataType = AttributeDataType.StringAttribute,
                IsReadOnly = false,
                PressureNetworkType = NetworkType.Both,
                AttributeGroup = PressureNetworkAttributeGroup.General,
                GetValue = (dbObject, ts, attrName) => (dbObject as PressurePart) is PressurePart pPart &&
                            pPart.ReferenceAlignmentId != ObjectId.Null
                            ? pPart.ReferenceAlignmentName : Common.NONE,
                SetValue = (dbObject, ts, attrName, value) => SetRefAlignment(dbObject, ts, value),
            },
            #endregion

            #region Start Part
            new PressureNetworkPartAttribute()

            {
                Id = 6,
                Name = "Start Part",
                DisplayName = "Start\nPart",
                DataType = AttributeDataType.StringAttribute,
                IsReadOnly = true,
                PressureNetworkType = NetworkType.PressurePipe,
                AttributeGroup = PressureNetworkAttributeGroup.Geometry,
                GetValue = (dbObject, ts, attrName) => dbObject is PressurePipe oPipe &&
                            oPipe.StartPartId != ObjectId.Null &&
                            ts.GetObject(oPipe.StartPartId, OpenMode.ForRead) is PressurePart pPart &&
                            !pPart.IsNull ? pPart.Name : string.Empty,
            },
            #endregion

            #region End Part
            new PressureNetworkPartAttribute()

            {
                Id = 7,
                Name = "End Part",
                DisplayName = "End\nPart",
                DataType = AttributeDataType.StringAttribute,
                IsReadOnly = true,
                PressureNetworkType = NetworkType.PressurePipe,
                AttributeGroup = PressureNetworkAttributeGroup.Geometry,
                GetValue = (dbObject, ts, attrName) => dbObject is PressurePipe oPipe &&
                            oPipe.EndPartId != ObjectId.Null &&
                            ts.GetObject(oPipe.EndPartId, OpenMode.ForRead) is PressurePart pPart &&
                            !pPart.IsNull ? pPart.Name : string.Empty,
            },
            #endregion

            #region Bearing
            new PressureNetworkPartAttribute()

            {
                Id = 8,
                Name = "Bearing",
                DisplayName = $"Bearing",
                DataType = AttributeDataType.StringAttribute,
                IsReadOnly = true,
                PressureNetworkType = NetworkType.PressurePipe,
                AttributeGroup = PressureNetworkAttributeGroup.Geometry,
                GetValue = (dbObject, ts, attrName) => GetPipeBearingValue(dbObject as PressurePipe),
            },
            #endregion

            #region Start Station
            new PressureNetworkPartAttribute()

            {
                Id = 9,
                Name = "Start Station",
                DisplayName = $"Start\nStation",
                DataType = AttributeDataType.StringAttribute,
                IsReadOnly = true,
                PressureNetworkType = NetworkType.PressurePipe,
                AttributeGroup = PressureNetworkAttributeGroup.Geometry,
                GetValue = (dbObject, ts, attrName) => dbObject is not PressurePipe oPipe ? string.Empty : oPipe.StartStation.ToStationUnit(),
            },
            #endregion

            #region End Station
            new PressureNetworkPartAttribute()

            {
                Id = 10,
                Name = "End Station",
                DisplayName = $"End\nStation",
                DataType = AttributeDataType.StringAttribute,
                IsReadOnly = true,
                PressureNetworkType = NetworkType.PressurePipe,
                AttributeGroup = PressureNetworkAttributeGroup.Geometry,
                GetValue = (dbObject, ts, attrName) => dbObject is not PressurePipe oPipe ? string.Empty : oPipe.EndStation.ToStationUnit(),
            },
            #endregion

            #region Start Offset
            new PressureNetworkPartAttribute()

            {
                Id = 11,
                Name = "Start Offset",
                DisplayName = $"Start\nOffset {PropUnitConverter.DistanceUnits_Abbreviation}",
                DataType = AttributeDataType.DoubleAttribute,
                UnitType = UnitType.Distance,
                IsReadOnly = true,
                PressureNetworkType = NetworkType.PressurePipe,
                AttributeGroup = PressureNetworkAttributeGroup.Geometry,
                GetValue = (dbObject, ts, attrName) => dbObject is not PressurePipe oPipe ? string.Empty : oPipe.StartOffset.ToDistanceUnit(),
            },
            #endregion

            #region End Offset
            new PressureNetworkPartAttribute()

            {
                Id = 12,
                Name = "End Offset",
                DisplayName = $"End\nOffset {PropUnitConverter.DistanceUnits_Abbreviation}",
                DataType = AttributeDataType.DoubleAttribute,
                UnitType = UnitType.Distance,
                IsReadOnly = true,
                PressureNetworkType = NetworkType.PressurePipe,
                AttributeGroup = PressureNetworkAttributeGroup.Geometry,
                GetValue = (dbObject, ts, attrName) => dbObject is not PressurePipe oPipe ? string.Empty : oPipe.EndOffset.ToDistanceUnit(),
            },
            #endregion

            #region Slope
            new PressureNetworkPartAttribute()

            {
                Id = 13,
                Name = "Slope",
                DisplayName = "Slope",
                DataType = AttributeDataType.DoubleAttribute,
                IsReadOnly = true,
                PressureNetworkType = NetworkType.PressurePipe,
                AttributeGroup = PressureNetworkAttributeGroup.Geometry,
                GetValue = (dbObject, ts, attrName) => dbObject is not PressurePipe oPipe ? string.Empty : oPipe.Slope.ToString(),
            },
            #endregion

            #region Pipe Start Easting
            new PressureNetworkPartAttribute()

            {
                Id = 14,
                Name = "Pipe Start Easting",
                DisplayName = $"Pipe Start\nEasting {PropUnitConverter.CoordinateUnits_Abbreviation}",
                DataType = AttributeDataType.DoubleAttribute,
                UnitType = UnitType.Coordinates,
                IsReadOnly = false,
                PressureNetworkType = NetworkType.PressurePipe,
                AttributeGroup = PressureNetworkAttributeGroup.Geometry,
                GetValue = (dbObject, ts, attrName) => dbObject is not PressurePipe oPipe ? string.Empty : oPipe.StartPoint.X.ToCoordinateUnit(),
                SetValue = (dbObject, ts, attrName, value) => SetPipeEasting(dbObject as PressurePipe, value.ToGetDouble() / PropUnitConverter.COORDINATE_UNIT_FACTOR, true),
            },
            #endregion

            #region Pipe Start Northing
            new PressureNetworkPartAttribute()

            {
                Id = 15,
                Name = "Pipe Start Northing",
                DisplayName = $"Pipe Start\nNorthing {PropUnitConverter.CoordinateUnits_Abbreviation}",
                DataType = AttributeDataType.DoubleAttribute,
                UnitType = UnitType.Coordinates,
                IsReadOnly = false,
                PressureNetworkType = NetworkType.PressurePipe,
                AttributeGroup = PressureNetworkAttributeGroup.Geometry,
                GetValue = (dbObject, ts, attrName) => dbObject is not PressurePipe oPipe ? string.Empty : oPipe.StartPoint.Y.ToCoordinateUnit(),
                SetValue = (dbObject, ts, attrName, value) => SetPipeNorthing(dbObject as PressurePipe, value.ToGetDouble() / PropUnitConverter.COORDINATE_UNIT_FACTOR, true),
            },
            #endregion

            #region Pipe End Easting
            new PressureNetworkPartAttribute()

            {
                Id = 16,
                Name = "Pipe End Easting",
                DisplayName = $"Pipe End\nEasting {PropUnitConverter.CoordinateUnits_Abbreviation}",
                DataType = AttributeDataType.DoubleAttribute,
                UnitType = UnitType.Coordinates,
                IsReadOnly = false,
                PressureNetworkType = NetworkType.PressurePipe,
                AttributeGroup = PressureNetworkAttributeGroup.Geometry,
                GetValue = (dbObject, ts, attrName) => dbObject is not PressurePipe oPipe ? string.Empty : oPipe.EndPoint.X.ToCoordinateUnit(),
                SetValue = (dbObject, ts, attrName, value) => SetPipeEasting(dbObject as PressurePipe, value.ToGetDouble() / PropUnitConverter.COORDINATE_UNIT_FACTOR),
            },
            #endregion

            #region Pipe End Northing
            new PressureNetworkPartAttribute()

            {
                Id = 17,
                Name = "Pipe End Northing",
                DisplayName = $"Pipe End\nNorthing {PropUnitConverter.CoordinateUnits_Abbreviation}",
                DataType = AttributeDataType.DoubleAttribute,
                UnitType = UnitType.Coordinates,
                IsReadOnly = false,
                PressureNetworkType = NetworkType.PressurePipe,
                AttributeGroup = PressureNetworkAttributeGroup.Geometry,
                GetValue = (dbObject, ts, attrName) => dbObject is not PressurePipe oPipe ? string.Empty : oPipe.EndPoint.Y.ToCoordinateUnit(),
                SetValue = (dbObject, ts, attrName, value) => SetPipeNorthing(dbObject as PressurePipe, value.ToGetDouble() / PropUnitConverter.COORDINATE_UNIT_FACTOR),
            },
            #endregion

            #region Start Centerline Elevation
            new PressureNetworkPartAttribute()

            {
                Id = 18,
                Name = "Start Centerline Elevation",
                DisplayName = $"Start Centerline\nElevation {PropUnitConverter.ElevationUnits_Abbreviation}",
                DataType = AttributeDataType.DoubleAttribute,
                UnitType = UnitType.Elevation,
                IsReadOnly = false,
                PressureNetworkType = NetworkType.PressurePipe,
                AttributeGroup = PressureNetworkAttributeGroup.Geometry,
                GetValue = (dbObject, ts, attrName) => GetPipeStartCenterlineElevation(dbObject as PressurePipe) is double sPipeCenterLineElev ? sPipeCenterLineElev.ToElevationUnit() : (string)null,
                SetValue = (dbObject, ts, attrName, value) => ElevationCalculation(value.ToGetDouble() / PropUnitConverter.ELEVATION_UNIT_FACTOR, dbObject as PressurePipe, false, false, true),
            },
            #endregion

            #region End Centerline Elevation
            new PressureNetworkPartAttribute()

            {
                Id = 19,
                Name = "End Centerline Elevation",
                DisplayName = $"End Centerline\nElevation {PropUnitConverter.ElevationUnits_Abbreviation}",
                DataType = AttributeDataType.DoubleAttribute,
                UnitType = UnitType.Elevation,
                IsReadOnly = false,
                PressureNetworkType = NetworkType.PressurePipe,
                AttributeGroup = PressureNetworkAttributeGroup.Geometry,
                GetValue = (dbObject, ts, attrName) => GetPipeEndCenterlineElevation(dbObject as PressurePipe) is double ePipeCenterLineElev ? ePipeCenterLineElev.ToElevationUnit() : (string)null,
                SetValue = (dbObject, ts, attrName, value) => ElevationCalculation(value.ToGetDouble() / PropUnitConverter.ELEVATION_UNIT_FACTOR, dbObject as PressurePipe, true, false, true),
            },
            #endregion

            #region Start Invert Elevation
            new PressureNetworkPartAttribute()

            {
                Id = 20,
                Name = "Start Invert Elevation",
                DisplayName = $"Start Invert\nElevation {PropUnitConverter.ElevationUnits_Abbreviation}",
                DataType = AttributeDataType.DoubleAttribute,
                UnitType = UnitType.Elevation,
                IsReadOnly = false,
                PressureNetworkType = NetworkType.PressurePipe,
                AttributeGroup = PressureNetworkAttributeGroup.Geometry,
                GetValue = (dbObject, ts, attrName) => dbObject is not PressurePipe oPipe ? string.Empty : (oPipe.StartPoint.Z - oPipe.InnerDiameter / 2).ToElevationUnit(),
                SetValue = (dbObject, ts, attrName, value) => ElevationCalculation(value.ToGetDouble() / PropUnitConverter.ELEVATION_UNIT_FACTOR, dbObject as PressurePipe, false, false, false),
            },
            #endregion

            #region End Invert Elevation
            new PressureNetworkPartAttribute()

            {
                Id = 21,
                Name = "End Invert Elevation",
                DisplayName = $"End Invert\nElevation {PropUnitConverter.ElevationUnits_Abbreviation}",
                DataType = AttributeDataType.DoubleAttribute,
                UnitType = UnitType.Elevation,
                IsReadOnly = false,
                PressureNetworkType = NetworkType.PressurePipe,
                AttributeGroup = PressureNetworkAttributeGroup.Geometry,
                GetValue = (dbObject, ts, attrName) => dbObject is not PressurePipe oPipe ? string.Empty : (oPipe.EndPoint.Z - oPipe.InnerDiameter / 2).ToElevationUnit(),
                SetValue = (dbObject, ts, attrName, value) => ElevationCalculation(value.ToGetDouble() / PropUnitConverter.ELEVATION_UNIT_FACTOR, dbObject as PressurePipe, true, false, false),
            },
            #endregion

            #region Start Outside Crown Elevation
            new PressureNetworkPartAttribute()

            {
                Id = 22,
                Name = "Start Outside Crown Elevation",
                DisplayName = $"Start Crown\nElevation {PropUnitConverter.ElevationUnits_Abbreviation}",
                DataType = AttributeDataType.DoubleAttribute,
                UnitType = UnitType.Elevation,
                IsReadOnly = false,
                PressureNetworkType = NetworkType.PressurePipe,
                AttributeGroup = PressureNetworkAttributeGroup.Geometry,
                GetValue = (dbObject, ts, attrName) => GetPipeStartCrownElevation(dbObject as PressurePipe) is double sCrownElev ? sCrownElev.ToElevationUnit() : (string)null,
                SetValue = (dbObject, ts, attrName, value) => ElevationCalculation(value.ToGetDouble() / PropUnitConverter.ELEVATION_UNIT_FACTOR, dbObject as PressurePipe, false, true, false),
            },
            #endregion

            #region End Outside Crown Elevation
            new PressureNetworkPartAttribute()

            {
                Id = 23,
                Name = "End Outside Crown Elevation",
                DisplayName = $"End Crown\nElevation {PropUnitConverter.ElevationUnits_Abbreviation}",
                DataType = AttributeDataType.DoubleAttribute,
                UnitType = UnitType.Elevation,
                IsReadOnly = false,
                PressureNetworkType = NetworkType.PressurePipe,
                AttributeGroup = PressureNetworkAttributeGroup.Geometry,
                GetValue = (dbObject, ts, attrName) => GetPipeEndCrownElevation(dbObject as PressurePipe) is double eCrownElev ? eCrownElev.ToElevationUnit() : (string)null,
                SetValue = (dbObject, ts, attrName, value) => ElevationCalculation(value.ToGetDouble() / PropUnitConverter.ELEVATION_UNIT_FACTOR, dbObject as PressurePipe, true, true, false),
            },
            #endregion

            #region Length 2D
            new PressureNetworkPartAttribute()

            {
                Id = 24,
                Name = "2D Length",
                DisplayName = $"2D Length {PropUnitConverter.DistanceUnits_Abbreviation}",
                DataType = AttributeDataType.DoubleAttribute,
                UnitType = UnitType.Distance,
                IsReadOnly = true,
                PressureNetworkType = NetworkType.PressurePipe,
                AttributeGroup = PressureNetworkAttributeGroup.Geometry,
                GetValue = (dbObject, ts, attrName) => dbObject is not PressurePipe oPipe ? string.Empty : oPipe.Length2DCenterToCenter.ToDistanceUnit(),
            },
            #endregion

            #region Length 3D
            new PressureNetworkPartAttribute()

            {
                Id = 25,
                Name = "3D Length",
                DisplayName = $"3D Length {PropUnitConverter.DistanceUnits_Abbreviation}",
                DataType = AttributeDataType.DoubleAttribute,
                UnitType = UnitType.Distance,
                IsReadOnly = true,
                PressureNetworkType = NetworkType.PressurePipe,
                AttributeGroup = PressureNetworkAttributeGroup.Geometry,
                GetValue = (dbObject, ts, attrName) => dbObject is not PressurePipe oPipe ? string.Empty : oPipe.Length3DCenterToCenter.ToDistanceUnit(),
            },
            #endregion

            #region Minimum Cover
            new PressureNetworkPartAttribute()
            {
                Id = 26,
                Name = "Minimum Cover",
                DisplayName = $"Minimum\nCover {PropUnitConverter.DistanceUnits_Abbreviation}",
                DataType = AttributeDataType.DoubleAttribute,
                UnitType = UnitType.Distance,
                IsReadOnly = true,
                PressureNetworkType = NetworkType.PressurePipe,
                AttributeGroup = PressureNetworkAttributeGroup.Geometry,
                GetValue = (dbObject, ts, attrName) => dbObject is not PressurePipe oPipe ? string.Empty : oPipe.MinimumCover.ToDistanceUnit(),
            },
            #endregion

            #region Maximum Cover
            new PressureNetworkPartAttribute()
            {
                Id = 27,
                Name = "Maximum Cover",
                DisplayName = $"Maximum\nCover {PropUnitConverter.DistanceUnits_Abbreviation}",
                DataType = AttributeDataType.DoubleAttribute,
                UnitType = UnitType.Distance,
                IsReadOnly = true,
                PressureNetworkType = NetworkType.PressurePipe,
                AttributeGroup = PressureNetworkAttributeGroup.Geometry,
                GetValue = (dbObject, ts, attrName) => dbObject is not PressurePipe oPipe ? string.Empty : oPipe.MaximumCover.ToDistanceUnit(),
            },
            #endregion

            #region Part Type
            new PressureNetworkPartAttribute()

            {
                Id = 28,
                Name = "Part Type",
                DisplayName = $"Part\nType",
                DataType = AttributeDataType.StringAttribute,
                IsReadOnly = true,
                PressureNetworkType = NetworkType.Both,
                AttributeGroup = PressureNetworkAttributeGroup.PartData,
                GetValue = (dbObject, ts, attrName) =>
                (dbObject as PressurePart).PartType.ToString(),
            },
            #endregion

            #region Part Family Name
            new PressureNetworkPartAttribute()

            {
                Id = 29,
                Name = "Part Family Name",
                DisplayName = $"Part Family\nName",
                DataType = AttributeDataType.StringAttribute,
                IsReadOnly = true,
                PressureNetworkType = NetworkType.Both,
                AttributeGroup = PressureNetworkAttributeGroup.PartData,
                GetValue = (dbObject, ts, attrName) =>
                (dbObject as PressurePart).PartFamilyName,
            },
            #endregion

            #region Part Description
            new PressureNetworkPartAttribute()

            {
                Id = 30,
                Name = "Part Description",
                DisplayName = $"Part\nDescription",
                DataType = AttributeDataType.StringAttribute,
                IsReadOnly = true,
                PressureNetworkType = NetworkType.Both,
                AttributeGroup = PressureNetworkAttributeGroup.PartData,
                GetValue = (dbObject, ts, attrName) =>
                (dbObject as PressurePart).PartDescription,
            },
            #endregion

            #region Cut Length
            new PressureNetworkPartAttribute()

            {
                Id = 31,
                Name = "Cut Length",
                DisplayName = $"Cut\nLength {PropUnitConverter.DistanceUnits_Abbreviation}",
                DataType = AttributeDataType.DoubleAttribute,
                UnitType = UnitType.Distance,
                IsReadOnly = true,
                PressureNetworkType = NetworkType.PressurePipe,
                AttributeGroup = PressureNetworkAttributeGroup.PartData,
                GetValue = (dbObject, ts, attrName) =>
                    dbObject is PressurePipe oPipe && oPipe.PartData.GetProperty(36176672) is PressurePartProperty cutLengthProp && cutLengthProp.HasValue 
                    ? cutLengthProp.Value.ToString().ToGetDouble().ToDistanceUnit() : string.Empty,
            },
            #endregion

            #region Diameter Inside
            new PressureNetworkPartAttribute()

            {
                Id = 32,
                Name = "Diameter Inside",
                DisplayName = $"Diameter\nInside {PropUnitConverter.DimensionUnits_Abbreviation}",
                DataType = AttributeDataType.DoubleAttribute,
                UnitType = UnitType.Distance,
                IsReadOnly = true,
                PressureNetworkType = NetworkType.PressurePipe,
                AttributeGroup = PressureNetworkAttributeGroup.PartData,
                GetValue = (dbObject, ts, attrName) =>
                    dbObject is PressurePipe oPipe && oPipe.PartData.GetProperty(36176673) is PressurePartProperty insideDiameterProp && insideDiameterProp.HasValue
                    ? insideDiameterProp.Value.ToString().ToGetDouble().ToDimensionUnit() : string.Empty,
            },
            #endregion

            #region Diameter Outside
            new PressureNetworkPartAttribute()

            {
                Id = 33,
                Name = "Diameter Outside",
                DisplayName = $"Diameter\nOutside {PropUnitConverter.DimensionUnits_Abbreviation}",
                DataType = AttributeDataType.DoubleAttribute,
                UnitType = UnitType.Distance,
                IsReadOnly = true,
                PressureNetworkType = NetworkType.PressurePipe,
                AttributeGroup = PressureNetworkAttributeGroup.PartData,
                GetValue = (dbObject, ts, attrName) =>
                dbObject is PressurePipe oPipe && oPipe.PartData.GetProperty(36176674) is PressurePartProperty insideDiameterProp && insideDiameterProp.HasValue
                ? insideDiameterProp.Value.ToString().ToGetDouble().ToDimensionUnit() : string.Empty,
            },
            #endregion

            #region Type Description
            new PressureNetworkPartAttribute()

            {
                Id = 34,
                Name = "Type Description",
                DisplayName = $"Type\nDescription",
                DataType = AttributeDataType.StringAttribute,
                IsReadOnly = true,
                PressureNetworkType = NetworkType.Both,
                AttributeGroup = PressureNetworkAttributeGroup.PartData,
                GetValue = (dbObject, ts, attrName) => dbObject is PressurePart oPart &&
                           oPart.PartData.GetProperty(69731034) is PressurePartProperty typeDescriptionProp && 
                           typeDescriptionProp.HasValue ? typeDescriptionProp.Value.ToString() : string.Empty,
            },
            #endregion

            #region Minimum Flex Radius
            new PressureNetworkPartAttribute()
            {
                Id = 35,
                Name = "Minimum Flex Radius",
                DisplayName = $"Minimum\nFlex Radius {PropUnitConverter.DistanceUnits_Abbreviation}",
                DataType = AttributeDataType.DoubleAttribute,
                IsReadOnly = true,
                PressureNetworkType = NetworkType.PressurePipe,
                AttributeGroup = PressureNetworkAttributeGroup.PartData,
                GetValue = (dbObject, ts, attrName) =>
                dbObject is PressurePipe oPipe && oPipe.PartData.GetProperty(36176675) is PressurePartProperty flexRadiusProp && flexRadiusProp.HasValue
                ? flexRadiusProp.Value.ToString().ToGetDouble().ToDistanceUnit() : string.Empty,
            },
            #endregion

            #region Thickness
            new PressureNetworkPartAttribute()
            {
                Id = 36,
                Name = "Thickness",
                DisplayName = $"Thickness {PropUnitConverter.DimensionUnits_Abbreviation}",
                DataType = AttributeDataType.DoubleAttribute,
                IsReadOnly = true,
                PressureNetworkType = NetworkType.PressurePipe,
                AttributeGroup = PressureNetworkAttributeGroup.PartData,
                GetValue = (dbObject, ts, attrName) =>
                dbObject is PressurePipe oPipe && oPipe.PartData.GetProperty(36176676) is PressurePartProperty flexRadiusProp && flexRadiusProp.HasValue
                ? flexRadiusProp.Value.ToString().ToGetDouble().ToDimensionUnit() : string.Empty,            },
            #endregion

            #region Nominal Diameter Description
            new PressureNetworkPartAttribute()

            {
                Id = 37,
                Name = "Nominal Diameter Description",
                DisplayName = $"Nominal Diameter\nDescription",
                DataType = AttributeDataType.StringAttribute,
                IsReadOnly = true,
                PressureNetworkType = NetworkType.Both,
                AttributeGroup = PressureNetworkAttributeGroup.PartData,
                GetValue = (dbObject, ts, attrName) => dbObject is not PressurePart oPart ? string.Empty : 
                GetPressurePartPropertyValue(oPart.PartData, 69731014),
            },
            #endregion

            #region Id Coating Inside
            new PressureNetworkPartAttribute()
            {
                Id = 38,
                Name = "Id Coating Inside",
                DisplayName = $"Id Coating\nInside",
                DataType = AttributeDataType.StringAttribute,
                IsReadOnly = true,
                PressureNetworkType = NetworkType.Both,
                AttributeGroup = PressureNetworkAttributeGroup.PartData,
                GetValue = (dbObject, ts, attrName) => dbObject is not PressurePart oPart ? string.Empty :
                GetPressurePartPropertyValue(oPart.PartData, 19399368),
            },
            #endregion

            #region Id Coating Outside
            new PressureNetworkPartAttribute()

            {
                Id = 39,
                Name = "Id Coating Outside",
                DisplayName = $"Id Coating\nOutside",
                DataType = AttributeDataType.StringAttribute,
                IsReadOnly = true,
                PressureNetworkType = NetworkType.Both,
                AttributeGroup = PressureNetworkAttributeGroup.PartData,
                GetValue = (dbObject, ts, attrName) => dbObject is not PressurePart oPart ? string.Empty :
                GetPressurePartPropertyValue(oPart.PartData, 19399369),
            },
            #endregion

            #region Id Material
            new PressureNetworkPartAttribute()

            {
                Id = 40,
                Name = "Id Material",
                DisplayName = $"Id Material",
                DataType = AttributeDataType.StringAttribute,
                IsReadOnly = true,
                PressureNetworkType = NetworkType.Both,
                AttributeGroup = PressureNetworkAttributeGroup.PartData,
                GetValue = (dbObject, ts, attrName) => dbObject is not PressurePart oPart ? string.Empty :
                GetPressurePartPropertyValue(oPart.PartData, 19399370),
            },
            #endregion

            #region Pressure Class
            new PressureNetworkPartAttribute()

            {
                Id = 41,
                Name = "Pressure Class",
                DisplayName = $"Pressure\nClass {PropUnitConverter.PressureUnits_Abbreviation}",
                DataType = AttributeDataType.DoubleAttribute,
                UnitType = UnitType.Pressure,
                IsReadOnly = true,
                PressureNetworkType = NetworkType.Both,
                AttributeGroup = PressureNetworkAttributeGroup.PartData,
                GetValue = (dbObject, ts, attrName) => dbObject is PressurePart oPart &&
                    GetPressurePartPropertyValue(oPart.PartData, 36176588) is string presureProp && !string.IsNullOrWhiteSpace(presureProp)
                    ? presureProp.ToGetDouble().ToPressureUnit() : string.Empty,
            },
            #endregion

            #region Maximum Pressure
            new PressureNetworkPartAttribute()

            {
                Id = 42,
                Name = "Maximum Pressure",
                DisplayName = $"Maximum\nPressure",
                DataType = AttributeDataType.StringAttribute,
                IsReadOnly = true,
                PressureNetworkType = NetworkType.Both,
                AttributeGroup = PressureNetworkAttributeGroup.PartData,
                GetValue = (dbObject, ts, attrName) => dbObject is not PressurePart oPart ? string.Empty : 
                GetPressurePartPropertyValue(oPart.PartData, 36176589),
            },
            #endregion

            #region Schedule
            new PressureNetworkPartAttribute()

            {
                Id = 43,
                Name = "Schedule",
                DisplayName = $"Schedule",
                DataType = AttributeDataType.StringAttribute,
                IsReadOnly = true,
                PressureNetworkType = NetworkType.Both,
                AttributeGroup = PressureNetworkAttributeGroup.PartData,
                GetValue = (dbObject, ts, attrName) => dbObject is not PressurePart oPart ? string.Empty : 
                GetPressurePartPropertyValue(oPart.PartData, 69731022),
            },
            #endregion

            #region SDR
            new PressureNetworkPartAttribute()

            {
                Id = 44,
                Name = "SDR",
                DisplayName = "SDR",
                DataType = AttributeDataType.StringAttribute,
                IsReadOnly = true,
                PressureNetworkType = NetworkType.Both,
                AttributeGroup = PressureNetworkAttributeGroup.PartData,
                GetValue = (dbObject, ts, attrName) => dbObject is not PressurePart oPart ? string.Empty : 
                GetPressurePartPropertyValue(oPart.PartData, 36176591),
            },
            #endregion

            #region Series
            new PressureNetworkPartAttribute()

            {
                Id = 45,
                Name = "Series",
                DisplayName = $"Series",
                DataType = AttributeDataType.StringAttribute,
                IsReadOnly = true,
                PressureNetworkType = NetworkType.Both,
                AttributeGroup = PressureNetworkAttributeGroup.PartData,
                GetValue = (dbObject, ts, attrName) => dbObject is not PressurePart oPart ? string.Empty : 
                GetPressurePartPropertyValue(oPart.PartData, 69731024),
            },
            #endregion

            #region Strength Class
            new PressureNetworkPartAttribute()

            {
                Id = 46,
                Name = "Strength Class",
                DisplayName = $"Strength\nClass",
                DataType = AttributeDataType.StringAttribute,
                IsReadOnly = true,
                PressureNetworkType = NetworkType.Both,
                AttributeGroup = PressureNetworkAttributeGroup.PartData,
                GetValue = (dbObject, ts, attrName) => dbObject is not PressurePart oPart ? string.Empty : 
                GetPressurePartPropertyValue(oPart.PartData, 69731025),
            },
            #endregion

            #region Thickness Class
            new PressureNetworkPartAttribute()

            {
                Id = 47,
                Name = "Thickness Class",
                DisplayName = $"Thickness\nClass",
                DataType = AttributeDataType.StringAttribute,
                IsReadOnly = true,
                PressureNetworkType = NetworkType.Both,
                AttributeGroup = PressureNetworkAttributeGroup.PartData,
                GetValue = (dbObject, ts, attrName) => dbObject is not PressurePart oPart ? string.Empty : 
                GetPressurePartPropertyValue(oPart.PartData, 69731026),
            },
            #endregion

            #region Compatible Standard
            new PressureNetworkPartAttribute()

            {
                Id = 48,
                Name = "Compatible Standard",
                DisplayName = $"Compatible\nStandard",
                DataType = AttributeDataType.StringAttribute,
                IsReadOnly = true,
                PressureNetworkType = NetworkType.Both,
                AttributeGroup = PressureNetworkAttributeGroup.PartData,
                GetValue = (dbObject, ts, attrName) => dbObject is not PressurePart oPart ? string.Empty : 
                GetPressurePartPropertyValue(oPart.PartData, 69731011),
            },
            #endregion

            #region Connection Point Count
            new PressureNetworkPartAttribute()

            {
                Id = 49,
                Name = "Connection Point Count",
                DisplayName = $"Connection\nPoint Count",
                DataType = AttributeDataType.StringAttribute,
                IsReadOnly = true,
                PressureNetworkType = NetworkType.Both,
                AttributeGroup = PressureNetworkAttributeGroup.PartData,
                GetValue = (dbObject, ts, attrName) => dbObject is not PressurePart oPart ? string.Empty : 
                GetPressurePartPropertyValue(oPart.PartData, 19399364),
            },
            #endregion

            #region Fid Manufacturer
            new PressureNetworkPartAttribute()

            {
                Id = 50,
                Name = "Fid Manufacturer",
                DisplayName = $"Fid\nManufacturer",
                DataType = AttributeDataType.StringAttribute,
                IsReadOnly = true,
                PressureNetworkType = NetworkType.Both,
                AttributeGroup = PressureNetworkAttributeGroup.PartData,
                GetValue = (dbObject, ts, attrName) => dbObject is not PressurePart oPart ? string.Empty : 
                GetPressurePartPropertyValue(oPart.PartData, 69731015),
            },
            #endregion

            #region Model Name
            new PressureNetworkPartAttribute()

            {
                Id = 51,
                Name = "Model Name",
                DisplayName = $"Model\nName",
                DataType = AttributeDataType.StringAttribute,
                IsReadOnly = true,
                PressureNetworkType = NetworkType.Both,
                AttributeGroup = PressureNetworkAttributeGroup.PartData,
                GetValue = (dbObject, ts, attrName) => dbObject is not PressurePart oPart ? string.Empty : 
                GetPressurePartPropertyValue(oPart.PartData, 69731019),
            },
            #endregion

            #region Version Number
            new PressureNetworkPartAttribute()

            {
                Id = 52,
                Name = "Version Number",
                DisplayName = $"Version\nNumber",
                DataType = AttributeDataType.StringAttribute,
                IsReadOnly = true,
                PressureNetworkType = NetworkType.Both,
                AttributeGroup = PressureNetworkAttributeGroup.PartData,
                GetValue = (dbObject, ts, attrName) => dbObject is not PressurePart oPart ? string.Empty : 
                GetPressurePartPropertyValue(oPart.PartData, 19399379),
            },
            #endregion

            #region Fitting Insertion Point Easting
            new PressureNetworkPartAttribute()

            {
                Id = 53,
                Name = "Insertion Point Easting",
                DisplayName = $"Insertion Point\nEasting {PropUnitConverter.CoordinateUnits_Abbreviation}",
                DataType = AttributeDataType.DoubleAttribute,
                UnitType = UnitType.Coordinates,
                IsReadOnly = false,
                PressureNetworkType = NetworkType.PressureFitting,
                AttributeGroup = PressureNetworkAttributeGroup.Geometry,
                GetValue = (dbObject, ts, attrName) => dbObject is not PressureFitting oFitting ? string.Empty : 
                oFitting.Position.X.ToCoordinateUnit(),
                SetValue = (dbObject, ts, attrName, value) => SetFittingEasting(dbObject as PressureFitting, value.ToGetDouble() / PropUnitConverter.COORDINATE_UNIT_FACTOR),
            },
            #endregion

            #region Fitting Insertion Point Northing
            new PressureNetworkPartAttribute()

            {
                Id = 54,
                Name = "Insertion Point Northing",
                DisplayName = $"Insertion Point\nNorthing {PropUnitConverter.CoordinateUnits_Abbreviation}",
                DataType = AttributeDataType.DoubleAttribute,
                UnitType = UnitType.Coordinates,
                IsReadOnly = false,
                PressureNetworkType = NetworkType.PressureFitting,
                AttributeGroup = PressureNetworkAttributeGroup.Geometry,
                GetValue = (dbObject, ts, attrName) => dbObject is not PressureFitting oFitting ? string.Empty : 
                oFitting.Position.Y.ToCoordinateUnit(),
                SetValue = (dbObject, ts, attrName, value) => SetFittingNorthing(dbObject as PressureFitting, value.ToGetDouble() / PropUnitConverter.COORDINATE_UNIT_FACTOR),
            },
            #endregion

            #region Fitting Insertion Point Elevation
            new PressureNetworkPartAttribute()

            {
                Id = 55,
                Name = "Insertion Point Elevation",
                DisplayName = $"Insertion Point\nElevation {PropUnitConverter.CoordinateUnits_Abbreviation}",
                DataType = AttributeDataType.DoubleAttribute,
                UnitType = UnitType.Coordinates,
                IsReadOnly = false,
                PressureNetworkType = NetworkType.PressureFitting,
                AttributeGroup = PressureNetworkAttributeGroup.Geometry,
                GetValue = (dbObject, ts, attrName) => dbObject is not PressureFitting oFitting ? string.Empty : 
                oFitting.Position.Z.ToCoordinateUnit(),
                SetValue = (dbObject, ts, attrName, value) => SetFittingElevation(dbObject as PressureFitting, value.ToGetDouble() / PropUnitConverter.COORDINATE_UNIT_FACTOR),
            },
            #endregion

            #region Fitting Insertion Point Station
            new PressureNetworkPartAttribute()

            {
                Id = 56,
                Name = "Insertion Point Station",
                DisplayName = $"Insertion Point\nStation",
                DataType = AttributeDataType.StringAttribute,
                IsReadOnly = true,
                PressureNetworkType = NetworkType.PressureFitting,
                AttributeGroup = PressureNetworkAttributeGroup.Geometry,
                GetValue = (dbObject, ts, attrName) => dbObject is not PressureFitting oFitting ? string.Empty : oFitting.InsertionPointStation.ToStationUnit(),
            },
            #endregion

            #region Fitting Insertion Point Offset
            new PressureNetworkPartAttribute()
            {
                Id = 57,
                Name = "Insertion Point Offset",
                DisplayName = $"Insertion Point\nOffset {PropUnitConverter.DistanceUnits_Abbreviation}",
                DataType = AttributeDataType.DoubleAttribute,
                UnitType = UnitType.Distance,
                IsReadOnly = true,
                PressureNetworkType = NetworkType.PressureFitting,
                AttributeGroup = PressureNetworkAttributeGroup.Geometry,
                GetValue = (dbObject, ts, attrName) => dbObject is not PressureFitting oFitting ? string.Empty : oFitting.InsertionPointOffset.ToDistanceUnit(),
            },
            #endregion

            #region Resultant Horizontal Angle
            new PressureNetworkPartAttribute()

            {
                Id = 58,
                Name = "Resultant Horizontal Angle",
                DisplayName = $"Resultant\nHorizontal Angle {PropUnitConverter.AngleUnits_Abbreviation}",
                DataType = AttributeDataType.DoubleAttribute,
                UnitType = UnitType.Angle,
                IsReadOnly = true,
                PressureNetworkType = NetworkType.PressureFitting,
                AttributeGroup = PressureNetworkAttributeGroup.Geometry,
                GetValue = (dbObject, ts, attrName) => dbObject is not PressureFitting oFitting ? string.Empty : 
                (oFitting.ResultantHorizontalAngle * PropUnitConverter.ANGLE_UNIT_FACTOR).ToString(),
            },
            #endregion

            #region Resultant Vertical Angle
            new PressureNetworkPartAttribute()

            {
                Id = 59,
                Name = "Resultant Vertical Angle",
                DisplayName = $"Resultant\nVertical Angle {PropUnitConverter.AngleUnits_Abbreviation}",
                DataType = AttributeDataType.DoubleAttribute,
                UnitType = UnitType.Angle,
                IsReadOnly = true,
                PressureNetworkType = NetworkType.PressureFitting,
                AttributeGroup = PressureNetworkAttributeGroup.Geometry,
                GetValue = (dbObject, ts, attrName) => dbObject is not PressureFitting oFitting ? string.Empty : 
                (oFitting.ResultantVerticalAngle * PropUnitConverter.ANGLE_UNIT_FACTOR).ToString(),
            },
            #endregion

            #region Angle
            new PressureNetworkPartAttribute()
            {
                Id = 60,
                Name = "Angle",
                DisplayName = $"Angle {PropUnitConverter.AngleUnits_Abbreviation}",
                DataType = AttributeDataType.DoubleAttribute,
                IsReadOnly = true,
                PressureNetworkType = NetworkType.PressureFitting,
                AttributeGroup = PressureNetworkAttributeGroup.PartData,
              GetValue = (dbObject, ts, attrName) => dbObject is PressureFitting oFitting &&
                 oFitting.PartData.GetProperty(36176722) is PressurePartProperty angleProp && angleProp.HasValue 
                 ? angleProp.Value.ToString().ToGetDouble().ToAngleUnit() : string.Empty,
            },
            #endregion

            #region Curve Radius
            new PressureNetworkPartAttribute()

            {
                Id = 61,
                Name = "Curve Radius",
                DisplayName = $"Curve\nRadius {PropUnitConverter.DimensionUnits_Abbreviation}",
                DataType = AttributeDataType.StringAttribute,
                IsReadOnly = true,
                PressureNetworkType = NetworkType.PressureFitting,
                AttributeGroup = PressureNetworkAttributeGroup.PartData,
                GetValue = (dbObject, ts, attrName) => dbObject is PressureFitting oFitting &&
                 oFitting.PartData.GetProperty(36176725) is PressurePartProperty curveProp && curveProp.HasValue
                 ? curveProp.Value.ToString().ToGetDouble().ToDimensionUnit() : string.Empty,
            },
            #endregion

            #region Cutback Angle
            new PressureNetworkPartAttribute()

            {
                Id = 62,
                Name = "Cutback Angle",
                DisplayName = $"Cutback\nAngle {PropUnitConverter.AngleUnits_Abbreviation}",
                DataType = AttributeDataType.DoubleAttribute,
                IsReadOnly = true,
                PressureNetworkType = NetworkType.PressureFitting,
                AttributeGroup = PressureNetworkAttributeGroup.PartData,
                GetValue = (dbObject, ts, attrName) => dbObject is PressureFitting oFitting &&
                 oFitting.PartData.GetProperty(36176726) is PressurePartProperty cutbackProp && cutbackProp.HasValue
                 ? cutbackProp.Value.ToString().ToGetDouble().ToAngleUnit() : string.Empty,
            },
            #endregion

            #region Appurtenance Insertion Point Easting
            new PressureNetworkPartAttribute()

            {
                Id = 63,
                Name = "Insertion Point Easting",
                DisplayName = $"Insertion Point\nEasting {PropUnitConverter.CoordinateUnits_Abbreviation}",
                DataType = AttributeDataType.DoubleAttribute,
                UnitType = UnitType.Coordinates,
                IsReadOnly = false,
                PressureNetworkType = NetworkType.PressureAppurtenance,
                AttributeGroup = PressureNetworkAttributeGroup.Geometry,
                GetValue = (dbObject, ts, attrName) => dbObject is not PressureAppurtenance oAppurtenance ? string.Empty : 
                oAppurtenance.Position.X.ToCoordinateUnit(),
                SetValue = (dbObject, ts, attrName, value) => SetAppurtenanceEasting(dbObject as PressureAppurtenance, value.ToGetDouble() / PropUnitConverter.COORDINATE_UNIT_FACTOR),
            },
            #endregion

            #region Appurtenance Insertion Point Northing
            new PressureNetworkPartAttribute()

            {
                Id = 64,
                Name = "Insertion Point Northing",
                DisplayName = $"Insertion Point\nNorthing {PropUnitConverter.CoordinateUnits_Abbreviation}",
                DataType = AttributeDataType.DoubleAttribute,
                UnitType = UnitType.Coordinates,
                IsReadOnly = false,
                PressureNetworkType = NetworkType.PressureAppurtenance,
                AttributeGroup = PressureNetworkAttributeGroup.Geometry,
                GetValue = (dbObject, ts, attrName) => dbObject is not PressureAppurtenance oAppurtenance ? string.Empty : 
                oAppurtenance.Position.Y.ToCoordinateUnit(),
                SetValue = (dbObject, ts, attrName, value) => SetAppurtenanceNorthing(dbObject as PressureAppurtenance, value.ToGetDouble() / PropUnitConverter.COORDINATE_UNIT_FACTOR),
            },
            #endregion

            #region Appurtenance Insertion Point Elevation
            new PressureNetworkPartAttribute()

            {
                Id = 65,
                Name = "Insertion Point Elevation",
                DisplayName = $"Insertion Point\nElevation {PropUnitConverter.CoordinateUnits_Abbreviation}",
                DataType = AttributeDataType.DoubleAttribute,
                UnitType = UnitType.Coordinates,
                IsReadOnly = false,
                PressureNetworkType = NetworkType.PressureAppurtenance,
                AttributeGroup = PressureNetworkAttributeGroup.Geometry,
                GetValue = (dbObject, ts, attrName) => dbObject is not PressureAppurtenance oAppurtenance ? string.Empty : 
                oAppurtenance.Position.Z.ToCoordinateUnit(),
                SetValue = (dbObject, ts, attrName, value) => SetAppurtenanceElevation(dbObject as PressureAppurtenance, value.ToGetDouble() / PropUnitConverter.COORDINATE_UNIT_FACTOR),
            },
            #endregion

            #region Appurtenance Insertion Point Station
            new PressureNetworkPartAttribute()

            {
                Id = 66,
                Name = "Insertion Point Station",
                DisplayName = $"Insertion Point\nStation",
                DataType = AttributeDataType.StringAttribute,
                IsReadOnly = true,
                PressureNetworkType = NetworkType.PressureAppurtenance,
                AttributeGroup = PressureNetworkAttributeGroup.Geometry,
                GetValue = (dbObject, ts, attrName) => dbObject is not PressureAppurtenance oAppurtenance ? string.Empty : 
                oAppurtenance.InsertionPointStation.ToStationUnit(),
            },
            #endregion

            #region Appurtenance Insertion Point Offset
            new PressureNetworkPartAttribute()
            {
                Id = 67,
                Name = "Insertion Point Offset",
                DisplayName = $"Insertion Point\nOffset {PropUnitConverter.DistanceUnits_Abbreviation}",
                DataType = AttributeDataType.DoubleAttribute,
                UnitType = UnitType.Distance,
                IsReadOnly = true,
                PressureNetworkType = NetworkType.PressureAppurtenance,
                AttributeGroup = PressureNetworkAttributeGroup.Geometry,
                GetValue = (dbObject, ts, attrName) => dbObject is not PressureAppurtenance oAppurtenance ? string.Empty : oAppurtenance.InsertionPointOffset.ToDistanceUnit(),
            },
            #endregion
        };

            // The array is returned as is. Its order mixes General, Geometry and PartData entries
            // and pipe, fitting and appurtenance entries, so any grouping has to come from the
            // fields. Reference Surface and Reference Alignment show Common.NONE when no object is
            // referenced; this is the same text their setters accept as a request to clear.
            // PartData entries look values up by numeric property id through
            // PressureNetworkPartData.GetProperty.
            return attributes;
        }

        #region Utils
        /// <summary>
        /// Passes the pipe's Bearing, as radians, to Common.RadianToBearing to get the bearing
        /// text. A null pipe, which the as-cast produces for a non-pipe, gives an empty string.
        /// </summary>
        private string GetPipeBearingValue(PressurePipe pressurePipe) => pressurePipe is not null ? Common.RadianToBearing(pressurePipe.Bearing) : string.Empty;

        /// <summary>
        /// Centerline elevation is the Z of the start point. The result is null when no pipe is
        /// given, and the Start Centerline Elevation getter turns that into a null string.
        /// </summary>
        private double? GetPipeStartCenterlineElevation(PressurePipe pressurePipe) => pressurePipe is null ? null : pressurePipe.StartPoint.Z;

        /// <summary>
        /// End-point counterpart of the start centerline helper; it reads EndPoint.Z.
        /// </summary>
        private double? GetPipeEndCenterlineElevation(PressurePipe pressurePipe) => pressurePipe is null ? null : pressurePipe.EndPoint.Z;

        /// <summary>
        /// Subtracts half the outer diameter from the start centerline Z; for Z 100 and outer
        /// diameter 0.4 this gives 99.8. In this class it is called only by
        /// GetPipeStartCrownElevation. The Start Invert Elevation entry computes its value inline
        /// from InnerDiameter instead.
        /// </summary>
        private double? GetPipeStartInvertElevation(PressurePipe pressurePipe) => pressurePipe is null ? null : pressurePipe.StartPoint.Z - pressurePipe.OuterDiameter / 2;

        /// <summary>
        /// End-point counterpart of the start invert helper, and the input to
        /// GetPipeEndCrownElevation.
        /// </summary>
        private double? GetPipeEndInvertElevation(PressurePipe pressurePipe) => pressurePipe is null ? null : pressurePipe.EndPoint.Z - pressurePipe.OuterDiameter / 2;

        /// <summary>
        /// The crown is derived as the invert plus the full outer diameter, which equals the
        /// centerline Z plus half the outer diameter. Example: Z 100 with outer diameter 0.4 gives
        /// an invert of 99.8 and a crown of 100.2. When a crown value is entered,
        /// ElevationCalculation reverses this by subtracting half the outer diameter.
        /// </summary>
        private double? GetPipeStartCrownElevation(PressurePipe pressurePipe)
        {
            // A non-pipe object reaches here as null through the as-cast in the getter entry, and
            // the result is null instead of an exception.
            if (pressurePipe is null)
                return null;

            // With a non-null pipe the invert helper returns a value, so the addition below is the
            // normal path.
            var sInvertElev = GetPipeStartInvertElevation(pressurePipe);
            if (sInvertElev != null)
                return (double)sInvertElev + pressurePipe.OuterDiameter;

            return null;
        }

        /// <summary>
        /// End-point counterpart of the start crown method. It adds the outer diameter to the
        /// nullable invert directly, and lifted arithmetic keeps the sum null whenever the invert
        /// is null.
        /// </summary>
        private double? GetPipeEndCrownElevation(PressurePipe pressurePipe)
        {
            if (pressurePipe is null)
                return null;

            var eInvertElev = GetPipeEndInvertElevation(pressurePipe);
            // Example: an end centerline Z of 95 and outer diameter 0.3 give an invert of 94.85
            // and a crown of 95.15.
            return eInvertElev + pressurePipe.OuterDiameter;
        }

        /// <summary>
        /// Shared lookup for text PartData entries. It calls GetProperty with the numeric id and
        /// returns the value's ToString when the property exists and HasValue is set, and
        /// string.Empty otherwise. The Pressure Class entry parses the returned text as a double
        /// and treats empty or whitespace text as no value.
        /// </summary>
        private string GetPressurePartPropertyValue(PressureNetworkPartData partData, uint propertyId) =>
            partData.GetProperty(propertyId) is PressurePartProperty partProperty && partProperty.HasValue ? partProperty.Value.ToString() : string.Empty;

        /// <summary>
        /// Renames a pipe or fitting while keeping names distinct within its network. Before
        /// assigning the name, it scans the network's pipes (or fittings) and gives the first one
        /// that already carries the requested name a fresh GUID string. Pipes are compared only
        /// with pipes, and fittings only with fittings. It returns false for a null object or when
        /// any step throws. Otherwise it returns true, including for part kinds it does not handle.
        /// </summary>
        private bool SetPartName(DBObject dbObject, Transaction ts, string value)
        {
            if (dbObject is null)
                return false;

            // An exception from opening the network or its members becomes false. A rename already
            // applied to another part stays in the transaction, and whether it is kept depends on
            // how the caller ends the transaction.
            try
            {
                // The network is found by opening the part's NetworkId as a PressurePipeNetwork,
                // and only its pipe ids are scanned.
                if (dbObject is PressurePipe oPipe)
                {
                    // Checking if name is dublicate
                    foreach (var pipeId in (ts.GetObject(oPipe.NetworkId, OpenMode.ForRead) as PressurePipeNetwork).GetPipeIds())
                    {
                        // Every pipe in the network is opened for write, including the one being
                        // renamed, so a match can be renamed in place. For example, renaming pipe
                        // A to P-1 while pipe B is named P-1 first gives B a GUID name and then
                        // gives A the name P-1.
                        var network = (ts.GetObject(pipeId, OpenMode.ForWrite) as PressurePipe);
                        // Names are compared with the ordinal == operator, so two names that
                        // differ only in letter case are not treated as a clash.
                        if (network.Name == value)
                        {
                            // The displaced part gets a new GUID string, which is practically
                            // unique, so it cannot collide with another name in the network.
                            network.Name = Guid.NewGuid().ToString(); //Random guid to avoid conflicts
                            // The loop stops at the first match, so at most one other pipe is
                            // renamed per call.
                            break;
                        }
                    }

                    // If this pipe already had the requested name, the loop first renamed it to a
                    // GUID. This line then restores the requested name, and the network ends up as
                    // it was.
                    oPipe.Name = value;
                    return true;
                }

                // Fittings go through the same steps, checked only against the network's fitting
                // ids.
                if (dbObject is PressureFitting oFitting)
                {
                    // Checking if name is dublicate
                    foreach (var fittingId in (ts.GetObject(oFitting.NetworkId, OpenMode.ForRead) as PressurePipeNetwork).GetFittingIds())
                    {
                        var network = (ts.GetObject(fittingId, OpenMode.ForWrite) as PressureFitting);
                        if (network.Name == value)
                        {
                            // As with pipes, only the first fitting with the requested name is
                            // moved to a GUID name.
                            network.Name = Guid.NewGuid().ToString(); //Random guid to avoid conflicts
                            break;
                        }
                    }

                    // The name is assigned after the scan, so the displaced fitting no longer
                    // shares it when this fitting takes it.
                    oFitting.Name = value;
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }

            // Reached for parts that are neither pipes nor fittings, such as appurtenances. No
            // name is written, but the call still returns true.
            return true;
        }

        /// <summary>
        /// Writes the description of any PressurePart. A false result means either a non-part
        /// object or an unchanged value, and the result alone cannot tell these apart. The check
        /// uses ordinal, case-sensitive string.Equals, so changing only the letter case still
        /// counts as a change and is written.
        /// </summary>
        private bool SetDescription(DBObject dbObject, string value)
        {
            // The pattern match rejects both null and non-part objects, and binds the typed
            // variable used below.
            if (dbObject is not PressurePart pPart)
                return false;

            else
            {
                // Comparing first skips writing an identical value. The value must not be null,
                // because Equals is called on it.
                if (value.Equals(pPart.Description))
                    return false;
                else
                {
                    pPart.Description = value;
                    return true;
                }
            }
        }

        /// <summary>
        /// Sets or clears the part's reference surface by surface name. Common.NONE, compared
        /// ignoring case, clears the reference. Any other text is resolved with Common.GetSurfaceID
        /// in the given transaction and assigned when a surface is found. Returns false when the
        /// name does not resolve or an exception occurs.
        /// </summary>
        private bool SetRefSurfaceName(DBObject dBObject, Transaction transaction, string value)
        {
            if (dBObject is null)
                return false;

            // A null value throws on the Equals call below, and the catch reports it as false.
            try
            {
                // Any letter-case variant of Common.NONE counts as a clear request. This matches
                // the text the getter shows when the part has no surface, so the displayed value
                // round-trips.
                if (value.Equals(Common.NONE, StringComparison.InvariantCultureIgnoreCase))
                {
                    // A non-part object skips the assignment, but the method still returns true
                    // below.
                    if (dBObject is PressurePart pPart)
                        pPart.ReferenceSurfaceId = ObjectId.Null;

                    return true;
                }

                // A name that matches no surface gives a null id. The method then returns false
                // and the current reference is left unchanged.
                var objId = Common.GetSurfaceID(value, transaction);
                if (!objId.IsNull)
                {
                    // As in the clear branch, a surface found for a non-part object still returns
                    // true without any assignment.
                    if (dBObject is PressurePart pPart2)
                        pPart2.ReferenceSurfaceId = objId;

                    return true;
                }
                else return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Same flow as SetRefSurfaceName, but for alignments, resolved with Common.GetAlignmentID.
        /// The clear branch returns true for any object. After a successful lookup, however, this
        /// method returns true only when the object is a PressurePart; any other object falls
        /// through to false.
        /// </summary>
        private bool SetRefAlignment(DBObject dBObject, Transaction transaction, string value)
        {
            if (dBObject is null)
                return false;

            // A null value throws on Equals and is caught as false, as in the surface setter.
            try
            {
                if (value.Equals(Common.NONE, StringComparison.InvariantCultureIgnoreCase))
                {
                    if (dBObject is PressurePart pPart)
                        pPart.ReferenceAlignmentId = ObjectId.Null;

                    return true;
                }

                var objId = Common.GetAlignmentID(value, transaction);
                if (objId != ObjectId.Null)
                {
                    if (dBObject is PressurePart pPart2)
                    {
                        pPart2.ReferenceAlignmentId = objId;
                        return true;
                    }

                }

                // Reached when the alignment name resolves to no alignment or the object is not a
                // PressurePart.
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        #region Pipe Methods
        /// <summary>
        /// Replaces only the X of the start or end point and keeps Y and Z. The value is already in
        /// drawing units, because the entry divided by COORDINATE_UNIT_FACTOR. isStart defaults to
        /// false, so the end-point entries call it without the flag. A null pipe from the as-cast
        /// returns false.
        /// </summary>
        private bool SetPipeEasting(PressurePipe pressurePipe, double value, bool isStart = false)
        {
            if (pressurePipe is null)
                return false;

            if (isStart)
            {
                // Point3d coordinates are read-only, so a new point is built and assigned back
                // through StartPoint to move that end of the pipe.
                var sPointNew = new AcadGeometry.Point3d(value, pressurePipe.StartPoint.Y, pressurePipe.StartPoint.Z);
                pressurePipe.StartPoint = sPointNew;
            }
            else
            {
                // Only the end point moves; the start point is left as it was.
                var ePointNew = new AcadGeometry.Point3d(value, pressurePipe.EndPoint.Y, pressurePipe.EndPoint.Z);
                pressurePipe.EndPoint = ePointNew;
            }
            return true;
        }

        /// <summary>
        /// Northing counterpart of SetPipeEasting. It changes only the Y of the chosen end and uses
        /// the same isStart default and null handling.
        /// </summary>
        private bool SetPipeNorthing(PressurePipe pressurePipe, double value, bool isStart = false)
        {
            if (pressurePipe is null)
                return false;

            if (isStart)
            {
                // X and Z come from the current start point, so only the northing of the start
                // changes.
                var sPointNew = new AcadGeometry.Point3d(pressurePipe.StartPoint.X, value, pressurePipe.StartPoint.Z);
                pressurePipe.StartPoint = sPointNew;
            }
            else
            {
                var ePointNew = new AcadGeometry.Point3d(pressurePipe.EndPoint.X, value, pressurePipe.EndPoint.Z);
                pressurePipe.EndPoint = ePointNew;
            }
            return true;
        }

        /// <summary>
        /// Converts an entered elevation, given as centerline, invert or outside crown, to the
        /// centerline Z that the pipe stores, then moves the start or end point vertically. Crown
        /// subtracts half the outer diameter, invert adds half the inner diameter, and centerline
        /// is used as entered. Example: a crown of 101.0 with outer diameter 0.5 gives Z 100.75; an
        /// invert of 99.0 with inner diameter 0.4 gives Z 99.2.
        /// </summary>
        private bool ElevationCalculation(double elevation, PressurePipe oPipe, bool isEnd, bool isCrown, bool isCenterline)
        {
            try
            {
                // isEnd false selects the start point. The Start entries pass false and the End
                // entries pass true.
                if (!isEnd) // For Start Part
                {
                    // isCrown is tested before isCenterline, so the crown rule would win if both
                    // were true. No caller in GetAttributes passes both as true.
                    var newElev = isCrown ? elevation - (oPipe.OuterDiameter / 2) : isCenterline ? elevation : elevation + (oPipe.InnerDiameter / 2); // Get start centerline elevation
                    var sPointNew = new AcadGeometry.Point3d(oPipe.StartPoint.X, oPipe.StartPoint.Y, newElev);
                    // Only the start point is replaced; X and Y are kept, so the pipe end moves
                    // straight up or down.
                    oPipe.StartPoint = sPointNew;
                }
                else // For End Part
                {
                    var newElev = isCrown ? elevation - (oPipe.OuterDiameter / 2) : isCenterline ? elevation : elevation + (oPipe.InnerDiameter / 2); // Get end centerline elevation
                    var ePointNew = new AcadGeometry.Point3d(oPipe.EndPoint.X, oPipe.EndPoint.Y, newElev);
                    oPipe.EndPoint = ePointNew;
                }
                return true;
            }
            catch
            {
                // Any exception, including the null pipe that the as-cast produces for a non-pipe,
                // is returned as false instead of being thrown.
                return false;
            }
        }
        #endregion Pipe Methods

        #region Fitting Methods
        /// <summary>
        /// Moves a fitting horizontally by replacing the X of its Location. The matching getter
        /// reads Position, so the displayed value and the edited value come from different
        /// properties of the fitting. A null fitting returns false.
        /// </summary>
        private bool SetFittingEasting(PressureFitting pressureFitting, double value)
        {
            if (pressureFitting is null)
                return false;

            else
            {
                // The current Y and Z of Location are kept, so only the easting changes.
                var pNewPoint = new AcadGeometry.Point3d(value, pressureFitting.Location.Y, pressureFitting.Location.Z);
                pressureFitting.Location = pNewPoint;
                return true;
            }
        }

        /// <summary>
        /// Replaces only the Y of the fitting's Location and keeps X and Z. A null fitting returns
        /// false.
        /// </summary>
        private bool SetFittingNorthing(PressureFitting pressureFitting, double value)
        {
            if (pressureFitting is null)
                return false;

            else
            {
                var pNewPoint = new AcadGeometry.Point3d(pressureFitting.Location.X, value, pressureFitting.Location.Z);
                pressureFitting.Location = pNewPoint;
                return true;
            }
        }

        /// <summary>
        /// Replaces only the Z of the fitting's Location. Its entry divides the input by
        /// COORDINATE_UNIT_FACTOR, the factor whose abbreviation the Insertion Point Elevation
        /// header shows and whose ToCoordinateUnit the getter uses.
        /// </summary>
        private bool SetFittingElevation(PressureFitting pressureFitting, double value)
        {
            if (pressureFitting is null)
                return false;

            // X and Y are carried over from Location, so the fitting moves only vertically.
            var pNewPoint = new AcadGeometry.Point3d(pressureFitting.Location.X, pressureFitting.Location.Y, value);
            pressureFitting.Location = pNewPoint;
            return true;
        }
        #endregion Fitting Methods

        #region Appuretenace Methods
        /// <summary>
        /// The appurtenance setters mirror the fitting ones: each rebuilds Location with one
        /// component replaced, while the matching getters read Position. The value arrives already
        /// divided by COORDINATE_UNIT_FACTOR.
        /// </summary>
        private bool SetAppurtenanceEasting(PressureAppurtenance pressureAppurtenance, double value)
        {
            if (pressureAppurtenance is null)
                return false;

            // A new Point3d is built because its coordinates cannot be set one at a time. Y and Z
            // are kept from the current Location.
            var pNewPoint = new AcadGeometry.Point3d(value, pressureAppurtenance.Location.Y, pressureAppurtenance.Location.Z);
            pressureAppurtenance.Location = pNewPoint;
            return true;
        }

        /// <summary>
        /// Changes only the Y of the appurtenance's Location. A null appurtenance from the as-cast
        /// returns false.
        /// </summary>
        private bool SetAppurtenanceNorthing(PressureAppurtenance pressureAppurtenance, double value)
        {
            if (pressureAppurtenance is null)
                return false;

            var pNewPoint = new AcadGeometry.Point3d(pressureAppurtenance.Location.X, value, pressureAppurtenance.Location.Z);
            pressureAppurtenance.Location = pNewPoint;
            return true;
        }

        /// <summary>
        /// Changes only the Z of the appurtenance's Location. As with fittings, the entry scales
        /// the input by COORDINATE_UNIT_FACTOR before calling.
        /// </summary>
        private bool SetAppurtenanceElevation(PressureAppurtenance pressureAppurtenance, double value)
        {
            if (pressureAppurtenance is null)
                return false;

            // X and Y are carried over, so the appurtenance moves only vertically.
            var pNewPoint = new AcadGeometry.Point3d(pressureAppurtenance.Location.X, pressureAppurtenance.Location.Y, value);
            pressureAppurtenance.Location = pNewPoint;
            return true;
        }
        #endregion Appuretenace Methods
        #endregion Utils
        #endregion
    }
}
