/*
 * Builds the catalogue of descriptors that say which attributes a pressure pipe network part
 * exposes and how each one is read or written. Each PartAttribute entry carries a numeric Id, a
 * Name, a DisplayName with a unit suffix, a data type and an optional UnitType. It also records a
 * read-only flag, the part kind it applies to (Pipe, Structure or Both), a display group, and
 * delegates that take the Civil 3D object, a transaction and a caller-supplied key. Structure
 * entries in the Pipe_In and Pipe_Out groups use the PipeInOut delegates instead, which take an
 * extra index that is passed to the Structure's GetConnectedPart methods.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.CIM.PipePlanner.Enums;
using TELBEZO.Util.DebugTools;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace TELBEZO.CIM.PipePlanner.Classes
{
    public partial class PartAttribute
    {
        /// <summary>
        /// The method is kept out of JIT inlining. It reads no instance state and builds a new
        /// array of new PartAttribute objects on every call. Descriptors from two calls are
        /// therefore never reference-equal, so compare them by Id. Cache the result if repeated
        /// allocation matters. Because DisplayName strings are built during the call, each call
        /// picks up whatever unit short codes PropUnitConverter reports at that moment. Names are
        /// not unique: "Internal Diameter" appears under Ids 11, 69, 72 and 79, and "Layer" under
        /// 4, 88 and 99. Only Id tells entries apart.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEnumerable<PartAttribute> GetAttributes()
        {
            // Element order is the order callers enumerate, and it is not Id order. Ids 120 and
            // 121 sit among the low numbers, and the numbering is not contiguous. Some getters
            // cast the object directly: Id 3 casts to PressurePipe, and every Pipe_In/Pipe_Out
            // getter that calls a GetConnectedPart method casts to Structure. These throw
            // InvalidCastException for another part type, while Id 47 uses a pattern match and
            // returns an empty string instead. IsReadOnly and the presence of a setter are
            // independent, since Ids 67, 72, 77, 78 and 88 are read-only yet assign one. Callers
            // must check both before writing.
            return new[]
            {
                new PartAttribute
                {
                    // Each entry is filled by object initialiser, so a property left out keeps the
                    // class default. For example, entries without UnitType or SetValue never
                    // assign them. Getters that use XData look the value up under the key argument
                    // and cast it with as string, so a stored value of another type comes back as
                    // null rather than throwing. For display text, Id 11 builds "Internal Diameter
                    // (" plus PropUnitConverter.DistanceShortCode plus ")". With a short code of
                    // mm, that gives "Internal Diameter (mm)", while Name stays the plain
                    // "Internal Diameter".
                    Id = 120,
                    Name = "Pipe Network <Do Not Use>",
                    DisplayName = "Pipe Network <Do Not Use>",
                    DataType = AttributeDataType.StringAttribute,
                    IsReadOnly = false,
                    NetworkType = NetworkType.Both,
                    AttributeGroup = AttributeGroup.General,
                    GetValue = (obj, trans, key) => string.Empty,
                    SetValue = (obj, trans, key, value) => true
                },
                new PartAttribute
                {
                    Id = 2,
                    Name = "Label",
                    DisplayName = "Label",
                    DataType = AttributeDataType.StringAttribute,
                    IsReadOnly = false,
                    NetworkType = NetworkType.Both,
                    AttributeGroup = AttributeGroup.General,
                    GetValue = (obj, trans, key) => obj.XData.GetValue(trans, key) as string,
                    SetValue = (obj, trans, key, value) => obj.XData.SetValue(trans, key, value)
                },
                new PartAttribute
                {
                    Id = 121,
                    Name = "Storm System",
                    DisplayName = "Storm System",
                    DataType = AttributeDataType.StringAttribute,
                    IsReadOnly = true,
                    NetworkType = NetworkType.Both,
                    AttributeGroup = AttributeGroup.General,
                    GetValue = (obj, trans, key) => string.Empty
                },
                new PartAttribute
                {
                    Id = 3,
                    Name = "DescKey",
                    DisplayName = "Type of Part",
                    DataType = AttributeDataType.StringAttribute,
                    IsReadOnly = false,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.General,
                    GetValue = (obj, trans, key) => ((PressurePipe)obj).PartSizeKey,
                    SetValue = (obj, trans, key, value) => true
                },
                new PartAttribute
                {
                    Id = 4,
                    Name = "Layer",
                    DisplayName = "Layer",
                    DataType = AttributeDataType.StringAttribute,
                    IsReadOnly = false,
                    NetworkType = NetworkType.Both,
                    AttributeGroup = AttributeGroup.General,
                    GetValue = (obj, trans, key) => obj.XData.GetValue(trans, key) as string,
                    SetValue = (obj, trans, key, value) => obj.XData.SetValue(trans, key, value)

                },
                new PartAttribute
                {
                    Id = 5,
                    Name = "Unique Id",
                    DisplayName = "Unique Id",
                    DataType = AttributeDataType.StringAttribute,
                    IsReadOnly = false,
                    NetworkType = NetworkType.Both,
                    AttributeGroup = AttributeGroup.General,
                    GetValue = (obj, trans, key) => obj.XData.GetValue(trans, key) as string,
                    SetValue = (obj, trans, key, value) => obj.XData.SetValue(trans, key,value)
                },
                new PartAttribute
                {
                    Id = 6,
                    Name = "Length",
                    DisplayName = "Length",
                    DataType = AttributeDataType.StringAttribute,
                    IsReadOnly = true,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.Geometry,
                    GetValue = (obj, trans, key) => string.Empty
                },
                new PartAttribute
                {
                    Id = 7,
                    Name="Length (Centre)",
                    DisplayName ="Length (Centre)",
                    DataType = AttributeDataType.StringAttribute,
                    IsReadOnly = true,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.Geometry,
                    GetValue = (obj, trans, key) => string.Empty
                },
                new PartAttribute
                {
                    Id = 8,
                    Name =  "Slope" ,
                    DisplayName = "Slope",
                    DataType = AttributeDataType.StringAttribute,
                    IsReadOnly = true,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.Geometry,
                    GetValue = (obj, trans, key) => string.Empty
                },
                new PartAttribute
                {
                    Id = 9,
                    Name = "Slope (Downhill)",
                    DisplayName = "Slope (Downhill)",
                    DataType = AttributeDataType.StringAttribute,
                    IsReadOnly = true,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.Geometry,
                    GetValue = (obj, trans, key) => string.Empty
                },
                new PartAttribute
                {
                    Id = 10,
                    Name = "Slope (Ratio)",
                    DisplayName = "Slope (Ratio)",
                    DataType = AttributeDataType.StringAttribute,
                    IsReadOnly = true,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.Geometry,
                    GetValue = (obj, trans, key) => string.Empty
                },
                new PartAttribute
                {
                    Id = 11,
                    Name = "Internal Diameter",
                    DisplayName = $"Internal Diameter ({PropUnitConverter.DistanceShortCode})",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Distance, 
                    IsReadOnly = true,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.Geometry,
                    GetValue = (obj, trans, key) => string.Empty
                },
                new PartAttribute
                {
                    Id = 12,
                    Name =  $"PN / SDR",
                    DisplayName = $"PN / SDR ({PropUnitConverter.DistanceShortCode})",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Distance, 
                    IsReadOnly = true,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.Geometry,
                    GetValue = (obj, trans, key) => string.Empty
                },
                new PartAttribute
                {
                    Id = 13,
                    Name = "IL (Upstream)",
                    DisplayName = "IL (Upstream)",
                    DataType = AttributeDataType.DoubleAttribute,
                    IsReadOnly = false,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.Geometry,
                    GetValue = (obj, trans, key) => string.Empty,
                    SetValue = (obj, trans, key, value) => true
                },
                new PartAttribute
                {
                    Id = 14,
                    Name = "IL (Downstream)",
                    DisplayName = "IL (Downstream)",
                    DataType = AttributeDataType.DoubleAttribute,
                    IsReadOnly = false,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.Geometry,
                    GetValue = (obj, trans, key) => string.Empty,
                    SetValue = (obj, trans, key, value) => true
                },
                new PartAttribute
                {
                    Id = 15,
                    Name = "Offsets (Symmetric)",
                    DisplayName = "Offsets (Symmetric)",
                    DataType = AttributeDataType.DoubleAttribute,
                    IsReadOnly = true,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.Geometry,
                    GetValue = (obj, trans, key) => string.Empty
               },
                new PartAttribute
                {
                    Id = 16,
                    Name = "Invert Level",
                    DisplayName = $"Invert Level ({PropUnitConverter.ElevationShortCode})",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Elevation, 
                    IsReadOnly = false,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.Geometry,
                    GetValue = (obj, trans, key) => string.Empty,
                    SetValue = (obj, trans, key, value) => true
                },
                new PartAttribute
                {
                    Id = 17,
                    Name =  "Obvert",
                    DisplayName = $"Obvert ({PropUnitConverter.ElevationShortCode})",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Elevation, 
                    IsReadOnly = false,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.Geometry,
                    GetValue = (obj, trans, key) => string.Empty,
                    SetValue = (obj, trans, key, value) => true
                },
                new PartAttribute
                {
                    Id = 18,
                    Name = "Crest Level",
                    DisplayName = $"Crest Level ({PropUnitConverter.ElevationShortCode})",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Elevation, 
                    IsReadOnly = false,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.Geometry,
                    GetValue = (obj, trans, key) => string.Empty,
                    SetValue = (obj, trans, key, value) => true
                },
                new PartAttribute
                {
                    Id = 19,
                    Name = "Soffit Level",
                    DisplayName = $"Soffit Level ({PropUnitConverter.ElevationShortCode})",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Elevation, 
                    IsReadOnly = false,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.Geometry,
                    GetValue = (obj, trans, key) => string.Empty,
                    SetValue = (obj, trans, key, value) => true
                },
                new PartAttribute
                {
                    Id = 20,
                    Name = "Offset (US FFL)",
                    DisplayName = $"Offset (US FFL) ({PropUnitConverter.CoordinatesShortCode})",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Coordinates, 
                    IsReadOnly = true,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.Geometry,
                    GetValue = (obj, trans, key) => string.Empty
                },
                new PartAttribute
                {
                    Id = 21,
                    Name = "Offset (DS FFL)",
                    DisplayName = $"Offset (DS FFL) ({PropUnitConverter.CoordinatesShortCode})",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Coordinates, 
                    IsReadOnly = true,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.Geometry,
                    GetValue = (obj, trans, key) => string.Empty
                },
                new PartAttribute
                {
                    Id = 22,
                    Name = "Offset (US TGL)",
                    DisplayName = $"Offset (US TGL) ({PropUnitConverter.CoordinatesShortCode})",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Coordinates, 
                    IsReadOnly = true,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.Geometry,
                    GetValue = (obj, trans, key) => string.Empty
                },
                new PartAttribute
                {
                    Id = 23,
                    Name = "Offset (DS TGL)",
                    DisplayName = $"Offset (DS TGL) ({PropUnitConverter.CoordinatesShortCode})",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Coordinates, 
                    IsReadOnly = true,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.Geometry,
                    GetValue = (obj, trans, key) => string.Empty
                },
                new PartAttribute
                {
                    Id = 24,
                    Name = "Depth (US IL)",
                    DisplayName = $"Depth (US IL) ({PropUnitConverter.ElevationShortCode})",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Elevation, 
                    IsReadOnly = false,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.Geometry,
                    GetValue = (obj, trans, key) => string.Empty,
                    SetValue = (obj, trans, key, value) => true
                },
                new PartAttribute
                {
                    Id = 25,
                    Name = "Depth (DS IL)",
                    DisplayName = $"Depth (DS IL) ({PropUnitConverter.ElevationShortCode})",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Elevation, 
                    IsReadOnly = false,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.Geometry,
                    GetValue = (obj, trans, key) => string.Empty,
                    SetValue = (obj, trans, key, value) => true
                },
                new PartAttribute
                {
                    Id = 26,
                    Name = "Depth (US FFL)",
                    DisplayName = $"Depth (US FFL) ({PropUnitConverter.DistanceShortCode})",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Distance, 
                    IsReadOnly = true,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.Geometry,
                    GetValue = (obj, trans, key) => string.Empty
                },
                new PartAttribute
                {
                    Id = 27,
                    Name = "Depth (DS FFL)",
                    DisplayName = $"Depth (DS FFL) ({PropUnitConverter.DistanceShortCode})",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Distance, 
                    IsReadOnly = true,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.Geometry,
                    GetValue = (obj, trans, key) => string.Empty
                },
                new PartAttribute
                {
                    Id = 28,
                    Name = "Depth (US TGL)",
                    DisplayName = $"Depth (US TGL) ({PropUnitConverter.DistanceShortCode})",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Distance, 
                    IsReadOnly = true,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.Geometry,
                    GetValue = (obj, trans, key) => string.Empty
                },
                new PartAttribute
                {
                    Id = 29,
                    Name = "Depth (DS TGL)",
                    DisplayName = $"Depth (DS TGL) ({PropUnitConverter.DistanceShortCode})",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Distance, 
                    IsReadOnly = true,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.Geometry,
                    GetValue = (obj, trans, key) => string.Empty
                },
                new PartAttribute
                {
                    Id = 30,
                    Name = "Height (US IL)",
                    DisplayName = $"Height (US IL) ({PropUnitConverter.DistanceShortCode})",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Distance, 
                    IsReadOnly = true,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.Geometry,
                    GetValue = (obj, trans, key) => string.Empty
                },
                new PartAttribute
                {
                    Id = 31,
                    Name = "Height (DS IL)",
                    DisplayName = $"Height (DS IL) ({PropUnitConverter.DistanceShortCode})",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Distance, 
                    IsReadOnly = true,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.Geometry,
                    GetValue = (obj, trans, key) => string.Empty
                },
                new PartAttribute
                {
                    Id = 32,
                    Name = "Height (US FFL)",
                    DisplayName = $"Height (US FFL) ({PropUnitConverter.DistanceShortCode})",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Distance, 
                    IsReadOnly = true,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.Geometry,
                    GetValue = (obj, trans, key) => string.Empty
                },
                new PartAttribute
                {
                    Id = 33,
                    Name = "Height (DS FFL)",
                    DisplayName = $"Height (DS FFL) ({PropUnitConverter.DistanceShortCode})",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Distance, 
                    IsReadOnly = true,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.Geometry,
                    GetValue = (obj, trans, key) => string.Empty
                },
                 new PartAttribute
                 {
                    Id = 34,
                    Name = "Ancillary",
                    DisplayName = "Ancillary",
                    DataType = AttributeDataType.StringAttribute,
                    IsReadOnly = false,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.Resize_Behaviour,
                    GetValue = (obj, trans, key) => string.Empty,
                    SetValue = (obj, trans, key, value) => true
                 },
                 new PartAttribute
                 {
                    Id = 35,
                    Name = "Wall Thickness",
                    DisplayName = $"Wall Thickness ({PropUnitConverter.DistanceShortCode})",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Distance, 
                    IsReadOnly = false,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.Hydraulic_Properties,
                    GetValue = (obj, trans, key) => string.Empty,
                    SetValue = (obj, trans, key, value) => true
                },
                new PartAttribute
                {
                    Id = 36,
                    Name = $"Roughness",
                    DisplayName = $"Roughness ({PropUnitConverter.DistanceShortCode})",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Distance, 
                    IsReadOnly = false,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.Hydraulic_Properties,
                    GetValue = (obj, trans, key) => string.Empty,
                    SetValue = (obj, trans, key, value) => true
                },
                new PartAttribute
                {
                    Id = 37,
                    Name = "Minimum Velocity",
                    DisplayName = $"Minimum Velocity ({PropUnitConverter.DistanceShortCode})",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Distance, 
                    IsReadOnly = false,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.Hydraulic_Properties,
                    GetValue = (obj, trans, key) => string.Empty,
                    SetValue = (obj, trans, key, value) => true
                },
                new PartAttribute
                {
                    Id = 38,
                    Name = $"Maximum Velocity",
                    DisplayName = $"Maximum Velocity  ({PropUnitConverter.DistanceShortCode})",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Distance, 
                    IsReadOnly = false,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.Hydraulic_Properties,
                    GetValue = (obj, trans, key) => string.Empty,
                    SetValue = (obj, trans, key, value) => true
                },
                new PartAttribute
                {
                    Id = 39,
                    Name = "Coefficient of Discharge",
                    DisplayName = "Coefficient of Discharge",
                    DataType = AttributeDataType.DoubleAttribute,
                    IsReadOnly = false,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.Hydraulic_Properties,
                    GetValue = (obj, trans, key) => string.Empty,
                    SetValue = (obj, trans, key, value) => true
                },
                new PartAttribute
                {
                    Id = 40,
                    Name = "Coefficient of Contraction",
                    DisplayName = "Coefficient of Contraction",
                    DataType = AttributeDataType.DoubleAttribute,
                    IsReadOnly = false,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.Hydraulic_Properties,
                    GetValue = (obj, trans, key) => string.Empty,
                    SetValue = (obj, trans, key, value) => true
                },
                new PartAttribute
                {
                    Id = 41,
                    Name = "Flap Valve",
                    DisplayName = "Flap Valve",
                    DataType = AttributeDataType.IntegerAttribute,
                    IsReadOnly = false,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup =AttributeGroup.Hydraulic_Properties,
                    GetValue = (obj, trans, key) => string.Empty,
                    SetValue = (obj, trans, key, value) => true
                },
                new PartAttribute
                {
                    Id=42,
                    Name = "Part Number",
                    DisplayName = "Part Number",
                    DataType = AttributeDataType.StringAttribute,
                    IsReadOnly = true,
                    NetworkType = NetworkType.Both,
                    AttributeGroup = AttributeGroup.PartData,
                    GetValue = (obj, trans, key) => string.Empty
                },
                new PartAttribute
                {
                    Id=43,
                    Name = "Part Name",
                    DisplayName = "Part Name",
                    DataType = AttributeDataType.StringAttribute,
                    IsReadOnly = true,
                    NetworkType = NetworkType.Both,
                    AttributeGroup =AttributeGroup.PartData,
                    GetValue = (obj, trans, key) => string.Empty
                },
                new PartAttribute
                {
                    Id=44,
                    Name = "Manufacturer",
                    DisplayName = "Manufacturer",
                    DataType = AttributeDataType.StringAttribute,
                    IsReadOnly = true,
                    NetworkType = NetworkType.Both,
                    AttributeGroup = AttributeGroup.PartData,
                    GetValue = (obj, trans, key) => string.Empty
                },
                new PartAttribute
                {
                    Id=45,
                    Name =  "Series Name" ,
                    DisplayName = "Series Name",
                    DataType = AttributeDataType.StringAttribute,
                    IsReadOnly = true,
                    NetworkType = NetworkType.Both,
                    AttributeGroup = AttributeGroup.PartData,
                    GetValue = (obj, trans, key) => string.Empty
                },
                new PartAttribute
                {
                    Id=46,
                    Name =  "Size Desc",
                    DisplayName = "Size Desc",
                    DataType = AttributeDataType.StringAttribute,
                    IsReadOnly = true,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.PartData,
                    GetValue = (obj, trans, key) => string.Empty
                },
                new PartAttribute
                {
                    Id = 47,
                    Name = "Diameter",
                    DisplayName = $"Diameter ({PropUnitConverter.DimensionShortCode})",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Dimension, 
                    IsReadOnly = true,
                    NetworkType = NetworkType.Both,
                    AttributeGroup = AttributeGroup.PartData,
                    GetValue = (obj, trans, key) => obj is PressurePipe pipe ? pipe.InnerDiameter.ToString() : string.Empty
                },
                new PartAttribute
                {
                    Id = 49,
                    Name = "Pipe Length",
                    DisplayName = $"Pipe Length ({PropUnitConverter.DistanceShortCode})",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Distance, 
                    IsReadOnly = false,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.PartData,
                    GetValue = (obj, trans, key) => string.Empty,
                    SetValue = (obj, trans, key, value) => true
                },
                new PartAttribute
                {
                    Id = 50,
                    Name = "Barcode",
                    DisplayName = "Barcode",
                    DataType = AttributeDataType.StringAttribute,
                    IsReadOnly = false,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.PartData,
                    GetValue = (obj, trans, key) => string.Empty,
                    SetValue = (obj, trans, key, value) => true
                },
                new PartAttribute
                {
                    Id = 51,
                    Name = "Door No",
                    DisplayName = "Door No",
                    DataType = AttributeDataType.StringAttribute,
                    IsReadOnly = false,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.PartData,
                    GetValue = (obj, trans, key) => string.Empty,
                    SetValue = (obj, trans, key, value) => true
                },
                new PartAttribute
                {
                    Id = 52,
                    Name = "User Data",
                    DisplayName = "User Data",
                    DataType = AttributeDataType.StringAttribute,
                    IsReadOnly = false,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.PartData,
                    GetValue = (obj, trans, key) => string.Empty,
                    SetValue = (obj, trans, key, value) => true
                },
                new PartAttribute
                {
                    Id = 53,
                    Name = "Pipe Ancillary Diameter",
                    DisplayName = $"Pipe Ancillary Diameter ({PropUnitConverter.DimensionShortCode})",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Dimension, 
                    IsReadOnly = true,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.PartData,
                    GetValue = (obj, trans, key) => string.Empty
                },
                new PartAttribute
                {
                    Id = 54,
                    Name = Common.PipePlannerLengthLabel,
                    DisplayName = Common.PipePlannerLengthLabel,
                    DataType = AttributeDataType.DoubleAttribute,
                    IsReadOnly = true,
                    NetworkType = NetworkType.Pipe,
                    AttributeGroup = AttributeGroup.Calculated_Fields,
                    GetValue = (obj, trans, key) => string.Empty
                },
                new PartAttribute
                {
                    Id=55,
                    Name = "Rim Level",
                    DisplayName = $"Rim Level ({PropUnitConverter.ElevationShortCode})",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Elevation, 
                    IsReadOnly = true,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup =AttributeGroup.General,
                    GetValue = (obj, trans, key) => string.Empty
                },
                new PartAttribute
                {
                    Id = 56,
                    Name = "Rotation",
                    DisplayName = $"Rotation ({PropUnitConverter.AngleShortCode})",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Angle, 
                    IsReadOnly = false,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.Geometry,
                    GetValue = (obj, trans, key) => string.Empty,
                    SetValue = (obj, trans, key, value) => true
                },
                new PartAttribute
                {
                    Id = 57,
                    Name =  "Diameter",
                    DisplayName = $"Diameter ({PropUnitConverter.DistanceShortCode})",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Distance, 
                    IsReadOnly = true,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.Geometry,
                    GetValue = (obj, trans, key) => string.Empty
                },
                new PartAttribute
                {
                    Id = 58,
                    Name =  "Barcode",
                    DisplayName = "Barcode",
                    DataType = AttributeDataType.StringAttribute,
                    IsReadOnly = true,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.Geometry,
                    GetValue = (obj, trans, key) => string.Empty
                },
                new PartAttribute
                {
                    Id = 59,
                    Name =  "X",
                    DisplayName = $"X ({PropUnitConverter.CoordinatesShortCode})",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Coordinates, 
                    IsReadOnly = true,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.Geometry,
                    GetValue = (obj, trans, key) => string.Empty
                },
                new PartAttribute
                {
                    Id = 60,
                    Name =  "Y",
                    DisplayName = $"Y ({PropUnitConverter.CoordinatesShortCode})",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Coordinates, 
                    IsReadOnly = true,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.Geometry,
                    GetValue = (obj, trans, key) => string.Empty
                },
                new PartAttribute
                {
                    Id = 61,
                    Name = "Quad ID",
                    DisplayName = "Quad ID",
                    DataType = AttributeDataType.IntegerAttribute,
                    IsReadOnly = true,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.Geometry,
                    GetValue = (obj, trans, key) => string.Empty
                },
                new PartAttribute
                {
                    Id = 62,
                    Name =  "Depth",
                    DisplayName = $"Depth ({PropUnitConverter.ElevationShortCode})",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Elevation, 
                    IsReadOnly = false,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.Insert_Rim_Behaviour,
                    GetValue = (obj, trans, key) => string.Empty,
                    SetValue = (obj, trans, key, value) => true
                },
                new PartAttribute
                {
                    Id = 63,
                    Name =  "Invert Level",
                    DisplayName = $"Invert Level ({PropUnitConverter.ElevationShortCode})",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Elevation, 
                    IsReadOnly = false,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.Insert_Rim_Behaviour,
                    GetValue = (obj, trans, key) => string.Empty,
                    SetValue = (obj, trans, key, value) => true
                },
                new PartAttribute()
                {
                    Id=64,
                    Name = "Dwelling",
                    DisplayName = "Dwelling",
                    DataType = AttributeDataType.BooleanAttribute,
                    IsReadOnly = false,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.Insert_Rim_Behaviour,
                    GetValue = (obj, trans, key) => string.Empty,
                    SetValue = (obj, trans, key, value) => true
                },
                new PartAttribute
                {
                    Id = 65,
                    Name =  "Pit Invert Level",
                    DisplayName = $"Pit Invert Level ({PropUnitConverter.ElevationShortCode})",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Elevation, 
                    IsReadOnly = false,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup =AttributeGroup.Sump_Behaviour,
                    GetValue = (obj, trans, key) => string.Empty,
                    SetValue = (obj, trans, key, value) => true
                },
                new PartAttribute
                {
                    Id = 66,
                    Name = "Eng Pit Depth",
                    DisplayName = "Eng Pit Depth",
                    DataType = AttributeDataType.DoubleAttribute,
                    IsReadOnly = false,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.Sump_Behaviour,
                    GetValue = (obj, trans, key) => string.Empty,
                    SetValue = (obj, trans, key, value) => true
                },
                new PartAttribute
                {
                    Id = 67,
                    Name = "Eng Pit Length",
                    DisplayName = "Eng Pit Length",
                    DataType = AttributeDataType.StringAttribute,
                    IsReadOnly = true,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.Sump_Behaviour,
                    GetValue = (obj, trans, key) => string.Empty,
                    SetValue = (obj, trans, key, value) => true
                },
                new PartAttribute
                {
                    Id = 68,
                    Name = "Remark",
                    DisplayName = "Remark",
                    DataType = AttributeDataType.StringAttribute,
                    IsReadOnly = true,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.PartData,
                    GetValue = (obj, trans, key) => string.Empty
                },
                new PartAttribute
                {
                    Id = 69,
                    Name =  "Internal Diameter",
                    DisplayName = $"Internal Diameter ({PropUnitConverter.DimensionShortCode})",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Dimension, 
                    IsReadOnly = true,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup =AttributeGroup.PartData,
                    GetValue = (obj, trans, key) => string.Empty
                },
                new PartAttribute
                {
                    Id = 70,
                    Name =  "Pipe Ancillary Diameter",
                    DisplayName = $"Pipe Ancillary Diameter ({PropUnitConverter.DistanceShortCode})",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Distance, 
                    IsReadOnly = false,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.PartData,
                    GetValue = (obj, trans, key) => string.Empty,
                    SetValue = (obj, trans, key, value) => true
                },
                new PartAttribute
                {
                    Id = 72,
                    Name =  "Internal Diameter",
                    DisplayName = $"Internal Diameter ({PropUnitConverter.DimensionShortCode})",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Dimension, 
                    IsReadOnly = true,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup =AttributeGroup.PartData,
                    GetValue = (obj, trans, key) => string.Empty,
                    SetValue = (obj, trans, key, value) => true
                },
                new PartAttribute
                {
                    Id = 74,
                    Name = "Link Manufacturer",
                    DisplayName = "Link Manufacturer",
                    DataType = AttributeDataType.StringAttribute,
                    IsReadOnly = false,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.PartData,
                    GetValue = (obj, trans, key) => string.Empty,
                    SetValue = (obj, trans, key, value) => true
                },
                new PartAttribute
                {
                    Id =75,
                    Name = "Link Part Number",
                    DisplayName = "Link Part Number",
                    DataType = AttributeDataType.StringAttribute,
                    IsReadOnly = false,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.PartData,
                    GetValue = (obj, trans, key) => string.Empty,
                    SetValue = (obj, trans, key, value) => true
                },
                new PartAttribute
                {
                    Id = 76,
                    Name = "Link Desc",
                    DisplayName = "Link Desc",
                    DataType = AttributeDataType.StringAttribute,
                    IsReadOnly = false,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.PartData,
                    GetValue = (obj, trans, key) => string.Empty,
                    SetValue = (obj, trans, key, value) => true
                },
                new PartAttribute
                {
                    Id = 77,
                    Name =  "Link Diameter",
                    DisplayName = $"Link Diameter ({PropUnitConverter.DimensionShortCode})",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Dimension, 
                    IsReadOnly = true,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.PartData,
                    GetValue = (obj, trans, key) => string.Empty,
                    SetValue = (obj, trans, key, value) => true
                },
                new PartAttribute
                {
                    Id = 78,
                    Name =  "Link Max Diameter",
                    DisplayName = $"Link Max Diameter ({PropUnitConverter.DimensionShortCode})",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Dimension, 
                    IsReadOnly = true,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.PartData,
                    GetValue = (obj, trans, key) => string.Empty,
                    SetValue = (obj, trans, key, value) => true
                },
                new PartAttribute
                {
                    Id = 79,
                    Name =  "Internal Diameter",
                    DisplayName = $"Internal Diameter ({PropUnitConverter.DimensionShortCode})",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Dimension, 
                    IsReadOnly = false,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.PartData,
                    GetValue = (obj, trans, key) => string.Empty,
                    SetValue = (obj, trans, key, value) => true
                },
                new PartAttribute
                {
                    Id = 80,
                    Name = "Quad Diameter",
                    DisplayName = $"Quad Diameter ({PropUnitConverter.DimensionShortCode})",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Dimension, 
                    IsReadOnly = false,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.PartData,
                    GetValue = (obj, trans, key) => string.Empty,
                    SetValue = (obj, trans, key, value) => true
                },
                new PartAttribute
                {
                    Id = 81,
                    Name =  "Step Rise",
                    DisplayName = $"Step Rise ({PropUnitConverter.DistanceShortCode})",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Distance, 
                    IsReadOnly = false,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.PartData,
                    GetValue = (obj, trans, key) => string.Empty,
                    SetValue = (obj, trans, key, value) => true
                },
                new PartAttribute
                {
                    Id = 82,
                    Name = "Ladder Height",
                    DisplayName = $"Ladder Height ({PropUnitConverter.DimensionShortCode})",
                    DataType = AttributeDataType.StringAttribute,
                    UnitType = UnitType.Dimension, 
                    IsReadOnly = true,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.PartData,
                    GetValue = (obj, trans, key) => string.Empty
                },
                new PartAttribute
                {
                    Id = 83,
                    Name = "Bench Height",
                    DisplayName = $"Bench Height ({PropUnitConverter.DimensionShortCode})",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Dimension, 
                    IsReadOnly = false,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.PartData,
                    GetValue = (obj, trans, key) => string.Empty,
                    SetValue = (obj, trans, key, value) => true
                },
                new PartAttribute
                {
                    Id = 84,
                    Name = "Sump Base Height",
                    DisplayName = $"Sump Base Height ({PropUnitConverter.DimensionShortCode})",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Dimension, 
                    IsReadOnly = false,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.PartData,
                    GetValue = (obj, trans, key) => string.Empty,
                    SetValue = (obj, trans, key, value) => true
                },
                new PartAttribute
                {
                    Id = 85,
                    Name = "Plinth Height",
                    DisplayName = $"Plinth Height ({PropUnitConverter.DimensionShortCode})",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Dimension, 
                    IsReadOnly = true,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.PartData,
                    GetValue = (obj, trans, key) => string.Empty
                },
                new PartAttribute
                {
                    Id = 86,
                    Name =  "Plinth Thickness",
                    DisplayName = $"Plinth Thickness ({PropUnitConverter.DistanceShortCode})",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Distance, 
                    IsReadOnly = true,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.PartData,
                    GetValue = (obj, trans, key) => string.Empty
                },
                new PartAttribute
                {
                    Id = 87,
                    Name =  "Step Iron Spacing",
                    DisplayName = $"Step Iron Spacing ({PropUnitConverter.DimensionShortCode})",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Dimension, 
                    IsReadOnly = true,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.PartData,
                    GetValue = (obj, trans, key) => string.Empty
                },
                new PartAttribute
                {
                    Id = 88,
                    Name = "Layer",
                    DisplayName = "Layer",
                    DataType = AttributeDataType.StringAttribute,
                    IsReadOnly = true,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.Pipe_In,
                    GetValuePipeInOut = (obj, trans, key, index) => obj.XData.GetValue(trans,key) as string,
                    SetValuePipeInOut = (obj, trans, key, value,index) => obj.XData.SetValue(trans, key, value)
                },
                new PartAttribute
                {
                    Id = 89,
                    Name = "Label",
                    DisplayName = "Label",
                    DataType = AttributeDataType.StringAttribute,
                    IsReadOnly = true,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.Pipe_In,
                    GetValuePipeInOut = (obj, trans, key,index) => obj.XData.GetValue(trans, key) as string,
                    SetValuePipeInOut = (obj, trans, key, value,index) => obj.XData.SetValue(trans, key, value)
                },
                new PartAttribute
                {
                    Id = 90,
                    Name = "Diameter",
                    DisplayName = $"Diameter ({PropUnitConverter.DimensionShortCode})",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Dimension, 
                    IsReadOnly = true,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.Pipe_In,
                    GetValuePipeInOut = (obj, trans, key,index) => ((Structure)obj).GetConnectedPartOuterDiameter(trans,index).ToString(),
                    SetValuePipeInOut = (obj, trans, key, value, index) => true
                },
                new PartAttribute
                {
                    Id = 91,
                    Name = "Max Diameter",
                    DisplayName = $"Max Diameter ({PropUnitConverter.DimensionShortCode})",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Dimension, 
                    IsReadOnly = true,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.Pipe_In,
                    GetValuePipeInOut =(obj, trans, key,index) => ((Structure)obj).GetConnectedPartMaxDiameter(trans,index).ToString(),
                    SetValuePipeInOut = (obj, trans, key, value,index) => true
                },
                new PartAttribute
                {
                    Id = 92,
                    Name ="Ext Diameter",
                    DisplayName = $"Ext Diameter ({PropUnitConverter.DimensionShortCode})",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Dimension, 
                    IsReadOnly = true,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.Pipe_In,
                    GetValuePipeInOut = (obj, trans, key,index) => ((Structure) obj).GetConnectedPartExtDiameter(trans,index).ToString(),
                    SetValuePipeInOut = (obj, trans, key, value, index) => true
                },
                new PartAttribute
                {
                    Id = 93,
                    Name = "Offset",
                    DisplayName = $"Offset ({PropUnitConverter.LevelShortCode})",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Elevation, 
                    IsReadOnly = true,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.Pipe_In,
                    GetValuePipeInOut = (obj, trans, key,index) => ((Structure) obj).GetConnectedPartObvert(trans,index).ToString(),
                    SetValuePipeInOut = (obj, trans, key, value, index) => true
                },
                new PartAttribute
                {
                    Id = 94,
                    Name = "Invert Level",
                    DisplayName = $"Invert Level ({PropUnitConverter.LevelShortCode})",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Elevation, 
                    IsReadOnly = true,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.Pipe_In,
                    GetValuePipeInOut = (obj, trans, key,index) => ((Structure) obj).GetConnectedPartInvert(trans,index).ToString(),
                    SetValuePipeInOut = (obj, trans, key, value, index) => true
                },
                new PartAttribute
                {
                    Id = 95,
                    Name = "Soffit Level",
                    DisplayName = $"Soffit Level ({PropUnitConverter.LevelShortCode})",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Elevation, 
                    IsReadOnly = true,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.Pipe_In,
                    GetValuePipeInOut = (obj, trans, key,index) => ((Structure) obj).GetConnectedPartSoffit(trans,index).ToString(),
                    SetValuePipeInOut = (obj, trans, key, value, index) => true
                },
                new PartAttribute
                {
                    Id = 96,
                    Name = "Slope",
                    DisplayName = "Slope",
                    DataType = AttributeDataType.DoubleAttribute,
                    IsReadOnly = true,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.Pipe_In,
                    GetValuePipeInOut = (obj, trans, key,index) => string.Empty
                },
                new PartAttribute
                {
                    Id = 97,
                    Name = "Ancillary",
                    DisplayName = "Ancillary",
                    DataType = AttributeDataType.StringAttribute,
                    IsReadOnly = true,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.Pipe_In,
                    GetValuePipeInOut = (obj, trans, key,index) => ((Structure) obj).GetConnectedPartAncillary(trans,index).ToString()
                },
                new PartAttribute
                {
                    Id = 98,
                    Name = "Pipe ID",
                    DisplayName = "Pipe ID",
                    IsReadOnly = true,
                    DataType = AttributeDataType.StringAttribute,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.Pipe_In,
                    GetValuePipeInOut = (obj, trans, key,index) => ((Structure) obj).GetConnectedPartId(trans,index)
                },
                new PartAttribute
                {
                    Id = 99,
                    Name = "Layer",
                    DisplayName = "Layer",
                    DataType = AttributeDataType.StringAttribute,
                    IsReadOnly = true,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.Pipe_Out,
                    GetValuePipeInOut = (obj, trans, key,index) => obj.XData.GetValue(trans,key) as string,
                    SetValuePipeInOut = (obj, trans, key, value,index) => obj.XData.SetValue(trans, key, value)
                },
                new PartAttribute
                {
                    Id = 100,
                    Name = "Label",
                    DisplayName = "Label",
                    DataType = AttributeDataType.StringAttribute,
                    IsReadOnly = true,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.Pipe_Out,
                    GetValuePipeInOut = (obj, trans, key,index) => obj.XData.GetValue(trans, key) as string,
                    SetValuePipeInOut = (obj, trans, key, value,index) => obj.XData.SetValue(trans, key, value)
                },
                new PartAttribute
                {
                    Id = 101,
                    Name = "Diameter",
                    DisplayName = $"Diameter ({PropUnitConverter.DimensionShortCode})",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Dimension, 
                    IsReadOnly = true,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.Pipe_Out,
                    GetValuePipeInOut = (obj, trans, key,index) => ((Structure)obj).GetConnectedPartOuterDiameter(trans,index).ToString(),
                    SetValuePipeInOut = (obj, trans, key, value, index) => true
                },
                new PartAttribute
                {
                    Id = 102,
                    Name =  "Max Diameter",
                    DisplayName = $"Max Diameter ({PropUnitConverter.DimensionShortCode})",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Dimension, 
                    IsReadOnly = true,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.Pipe_Out,
                    GetValuePipeInOut = (obj, trans, key,index) => ((Structure)obj).GetConnectedPartMaxDiameter(trans,index).ToString(),
                    SetValuePipeInOut = (obj, trans, key, value,index) => true
                },
                new PartAttribute
                {
                    Id = 103,
                    Name =  "Ext Diameter",
                    DisplayName = $"Ext Diameter ({PropUnitConverter.DimensionShortCode})",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Dimension, 
                    IsReadOnly = true,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.Pipe_Out,
                    GetValuePipeInOut = (obj, trans, key,index) => ((Structure) obj).GetConnectedPartExtDiameter(trans,index).ToString(),
                    SetValuePipeInOut = (obj, trans, key, value, index) => true
                },
                new PartAttribute
                {
                    Id = 104,
                    Name = "Offset",
                    DisplayName = $"Offset ({PropUnitConverter.ElevationShortCode})",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Elevation, 
                    IsReadOnly = true,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.Pipe_Out,
                    GetValuePipeInOut =(obj, trans, key,index) => ((Structure) obj).GetConnectedPartObvert(trans,index).ToString(),
                    SetValuePipeInOut = (obj, trans, key, value, index) => true
                },
                new PartAttribute
                {
                    Id=105,
                    Name = "Invert Level",
                    DisplayName = $"Invert Level ({PropUnitConverter.ElevationShortCode})",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Elevation, 
                    IsReadOnly = true,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.Pipe_Out,
                    GetValuePipeInOut = (obj, trans, key,index) => ((Structure) obj).GetConnectedPartInvert(trans,index).ToString(),
                    SetValuePipeInOut = (obj, trans, key, value, index) => true
                },
                new PartAttribute
                {
                    Id=106,
                    Name = "Soffit Level",
                    DisplayName = $"Soffit Level ({PropUnitConverter.ElevationShortCode})",
                    DataType = AttributeDataType.DoubleAttribute,
                    UnitType = UnitType.Elevation, 
                    IsReadOnly = true,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.Pipe_Out,
                    GetValuePipeInOut = (obj, trans, key,index) => ((Structure) obj).GetConnectedPartSoffit(trans,index).ToString(),
                    SetValuePipeInOut = (obj, trans, key, value, index) => true
                },
                new PartAttribute
                {
                    Id = 107,
                    Name = "Slope",
                    DisplayName = "Slope",
                    DataType = AttributeDataType.DoubleAttribute,
                    IsReadOnly = true,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.Pipe_Out,
                    GetValuePipeInOut = (obj, trans, key,index) => string.Empty
                },
                new PartAttribute
                {
                    Id = 108,
                    Name = "Ancillary",
                    DisplayName = "Ancillary",
                    DataType = AttributeDataType.StringAttribute,
                    IsReadOnly = true,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.Pipe_Out,
                    GetValuePipeInOut = (obj, trans, key,index) => ((Structure) obj).GetConnectedPartAncillary(trans,index).ToString()
                },
                new PartAttribute
                {
                    Id = 109,
                    Name = "Pipe ID",
                    DisplayName = "Pipe ID",
                    IsReadOnly = true,
                    DataType = AttributeDataType.StringAttribute,
                    NetworkType = NetworkType.Structure,
                    AttributeGroup = AttributeGroup.Pipe_Out,
                    GetValuePipeInOut = (obj, trans, key, index) => ((Structure) obj).GetConnectedPartId(trans,index)
                }
            };
        }
    }
}
