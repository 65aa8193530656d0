/*
 * Reads single attribute values from Civil 3D pipe-network parts and returns them as display
 * strings. Every reader shares the GetAttributeData signature, so any of them can be referenced
 * through that delegate and called the same way. None of them uses the transaction or
 * attribute-name arguments. Pipe readers convert the object with `as Pipe`, and structure readers
 * with `as Structure`. Each returns an empty string when the object is not of its type, so a
 * reader can be called for any part without an exception from the cast. Numeric values go through
 * the Extensions formatting helpers (length, size, elevation, station, coordinate), while enums,
 * counts and a few numbers use plain ToString.
 */
using System;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;

// ReSharper disable InconsistentNaming

#pragma warning disable CS1591

namespace TELBEZO.CIM.PipePlanner.Classes
{
    /// <summary>
    /// Method used to get attribute data by the property name
    /// </summary>
    public delegate string GetAttributeData(DBObject dbObject, Transaction ts, string attrName);
    public partial class PartAttribute
    {

        /// <summary>
        /// Parameterless constructor with no body; the readers in this part of the class are static
        /// and need no instance.
        /// </summary>
        public PartAttribute()
        {
        }

        /// <summary>
        /// Pipe readers follow one pattern: convert with `as`, return an empty string for a
        /// non-pipe (including null), otherwise format one Pipe property. This one formats
        /// MaximumCover with the shared length formatter.
        /// </summary>
        private static string GetPipeMaximumCover(DBObject dbObject, Transaction ts, string attrName)
        {
            var pipe = dbObject as Pipe;
            if (pipe == null)
                return string.Empty;
            return Extensions.ToLengthString(pipe.MaximumCover);
        }

        /// <summary>
        /// The 2D center-to-center length goes through the same length formatter as the other
        /// length readers, so every length attribute uses one unit and precision rule.
        /// </summary>
        private static string GetPipeLength2DCenterToCenter(DBObject dbObject, Transaction ts, string attrName)
        {
            var pipe = dbObject as Pipe;
            if (pipe == null)
                return string.Empty;
            return Extensions.ToLengthString(pipe.Length2DCenterToCenter);
        }

        /// <summary>
        /// Same as the 2D center-to-center reader, but takes the 3D center-to-center length from
        /// the pipe.
        /// </summary>
        private static string GetPipeLength3DCenterToCenter(DBObject dbObject, Transaction ts, string attrName)
        {
            var pipe = dbObject as Pipe;
            if (pipe == null)
                return string.Empty;
            return Extensions.ToLengthString(pipe.Length3DCenterToCenter);
        }

        /// <summary>
        /// Inside-edge length measured in 2D, formatted as a length.
        /// </summary>
        private static string GetPipeLength2DToInsideEdge(DBObject dbObject, Transaction ts, string attrName)
        {
            var pipe = dbObject as Pipe;
            if (pipe == null)
                return string.Empty;
            return Extensions.ToLengthString(pipe.Length2DToInsideEdge);
        }

        /// <summary>
        /// Inside-edge length measured in 3D, formatted like the 2D version.
        /// </summary>
        private static string GetPipeLength3DToInsideEdge(DBObject dbObject, Transaction ts, string attrName)
        {
            var pipe = dbObject as Pipe;
            if (pipe == null)
                return string.Empty;
            return Extensions.ToLengthString(pipe.Length3DToInsideEdge);
        }

        /// <summary>
        /// Cover at the pipe's start point; a non-pipe gives an empty string rather than a
        /// formatted zero.
        /// </summary>
        private static string GetPipeCoverOfStartPoint(DBObject dbObject, Transaction ts, string attrName)
        {
            var pipe = dbObject as Pipe;
            if (pipe == null)
                return string.Empty;
            return Extensions.ToLengthString(pipe.CoverOfStartPoint);
        }

        /// <summary>
        /// Cover at the pipe's end point, the counterpart of the start-point reader.
        /// </summary>
        private static string GetPipeCoverOfEndpoint(DBObject dbObject, Transaction ts, string attrName)
        {
            var pipe = dbObject as Pipe;
            if (pipe == null)
                return string.Empty;
            return Extensions.ToLengthString(pipe.CoverOfEndpoint);
        }

        /// <summary>
        /// HoldOnResizeType is not passed through a unit formatter; its ToString text is returned
        /// as is.
        /// </summary>
        private static string GetPipeHoldOnResizeType(DBObject dbObject, Transaction ts, string attrName)
        {
            var pipe = dbObject as Pipe;
            if (pipe == null)
                return string.Empty;
            return pipe.HoldOnResizeType.ToString();
        }

        /// <summary>
        /// Hydraulic grade line at the upstream end, formatted as a length.
        /// </summary>
        private static string GetPipeHydraulicGradeLineUp(DBObject dbObject, Transaction ts, string attrName)
        {
            var pipe = dbObject as Pipe;
            if (pipe == null)
                return string.Empty;
            return Extensions.ToLengthString(pipe.HydraulicGradeLineUp);
        }

        /// <summary>
        /// Hydraulic grade line at the downstream end, formatted like the upstream value.
        /// </summary>
        private static string GetPipeHydraulicGradeLineDown(DBObject dbObject, Transaction ts, string attrName)
        {
            var pipe = dbObject as Pipe;
            if (pipe == null)
                return string.Empty;
            return Extensions.ToLengthString(pipe.HydraulicGradeLineDown);
        }

        /// <summary>
        /// Energy grade line at the upstream end, formatted as a length.
        /// </summary>
        private static string GetPipeEnergyGradeLineUp(DBObject dbObject, Transaction ts, string attrName)
        {
            var pipe = dbObject as Pipe;
            if (pipe == null)
                return string.Empty;
            return Extensions.ToLengthString(pipe.EnergyGradeLineUp);
        }

        /// <summary>
        /// Energy grade line at the downstream end, formatted as a length.
        /// </summary>
        private static string GetPipeEnergyGradeLineDown(DBObject dbObject, Transaction ts, string attrName)
        {
            var pipe = dbObject as Pipe;
            if (pipe == null)
                return string.Empty;
            return Extensions.ToLengthString(pipe.EnergyGradeLineDown);
        }

        /// <summary>
        /// FlowRate skips the Extensions helpers: plain ToString, with no unit conversion or fixed
        /// precision.
        /// </summary>
        private static string GetPipeFlowRate(DBObject dbObject, Transaction ts, string attrName)
        {
            var pipe = dbObject as Pipe;
            if (pipe == null)
                return string.Empty;
            return pipe.FlowRate.ToString();
        }

        /// <summary>
        /// JunctionLoss is also returned through plain ToString, without a formatting helper.
        /// </summary>
        private static string GetPipeJunctionLoss(DBObject dbObject, Transaction ts, string attrName)
        {
            var pipe = dbObject as Pipe;
            if (pipe == null)
                return string.Empty;
            return pipe.JunctionLoss.ToString();
        }

        /// <summary>
        /// ReturnPeriod is returned through plain ToString.
        /// </summary>
        private static string GetPipeReturnPeriod(DBObject dbObject, Transaction ts, string attrName)
        {
            var pipe = dbObject as Pipe;
            if (pipe == null)
                return string.Empty;
            return pipe.ReturnPeriod.ToString();
        }

        /// <summary>
        /// The Part readers here read members of the Part base class, which both Pipe and Structure
        /// derive from, so one reader serves either kind of part. PartType is an enum and is
        /// returned as its ToString text.
        /// </summary>
        private static string GetPartType(DBObject dbObject, Transaction ts, string attrName)
        {
            return (dbObject as Part).PartType.ToString();
        }

        /// <summary>
        /// PartSubType is already a string and is returned without formatting.
        /// </summary>
        private static string GetPartSubType(DBObject dbObject, Transaction ts, string attrName)
        {
            return (dbObject as Part).PartSubType;
        }

        /// <summary>
        /// PartDescription is already a string and is returned without formatting.
        /// </summary>
        private static string GetPartDescription(DBObject dbObject, Transaction ts, string attrName)
        {
            return (dbObject as Part).PartDescription;
        }

        /// <summary>
        /// PartSizeName is already a string and is returned without formatting.
        /// </summary>
        private static string GetPartSizeName(DBObject dbObject, Transaction ts, string attrName)
        {
            return (dbObject as Part).PartSizeName;
        }

        /// <summary>
        /// CrossSectionalShape is returned through ToString, with no unit formatting.
        /// </summary>
        private static string GetPipeCrossSectionalShape(DBObject dbObject, Transaction ts, string attrName)
        {
            var pipe = dbObject as Pipe;
            if (pipe == null)
                return string.Empty;
            return pipe.CrossSectionalShape.ToString();
        }

        /// <summary>
        /// WallThickness is read from the Part base class and formatted with the size formatter
        /// rather than the length formatter.
        /// </summary>
        private static string GetPartWallThickness(DBObject dbObject, Transaction ts, string attrName)
        {
            return Extensions.ToSizeString((dbObject as Part).WallThickness).ToString();
        }

        /// <summary>
        /// Looks up a data field in the pipe's PartData by casting the integer 405 to
        /// PartContextType. The whole field is passed to the length formatter, not just its Value.
        /// The null check is inverted compared with most readers, but the results match: formatted
        /// text for a pipe, empty otherwise.
        /// </summary>
        private static string GetPipeDataField405(DBObject dbObject, Transaction ts, string attrName)
        {
            var pipe = dbObject as Pipe;
            if (pipe != null)
                return Extensions.ToLengthString(pipe.PartData.GetDataFieldBy((PartContextType)405));
            return string.Empty;
        }

        /// <summary>
        /// Reads the PartData field for context 406 and returns its Value through ToString, with no
        /// unit formatting.
        /// </summary>
        private static string GetPipeDataField406(DBObject dbObject, Transaction ts, string attrName)
        {
            var pipe = dbObject as Pipe;
            if (pipe == null)
                return string.Empty;
            return pipe.PartData.GetDataFieldBy((PartContextType)406).Value.ToString();
        }

        /// <summary>
        /// Same lookup as the 406 reader, for context 407: the field's Value as plain text.
        /// </summary>
        private static string GetPipeDataField407(DBObject dbObject, Transaction ts, string attrName)
        {
            var pipe = dbObject as Pipe;
            if (pipe == null)
                return string.Empty;
            return pipe.PartData.GetDataFieldBy((PartContextType)407).Value.ToString();
        }

        /// <summary>
        /// Same lookup for context 408, returned as the Value's plain text.
        /// </summary>
        private static string GetPipeDataField408(DBObject dbObject, Transaction ts, string attrName)
        {
            var pipe = dbObject as Pipe;
            if (pipe == null)
                return string.Empty;
            return pipe.PartData.GetDataFieldBy((PartContextType)408).Value.ToString();
        }

        /// <summary>
        /// The field for context 401 goes to the size formatter, like the wall-thickness reader,
        /// instead of the length formatter.
        /// </summary>
        private static string GetPipeDataField401(DBObject dbObject, Transaction ts, string attrName)
        {
            var pipe = dbObject as Pipe;
            if (pipe != null)
                return Extensions.ToSizeString(pipe.PartData.GetDataFieldBy((PartContextType)401));
            return string.Empty;
        }

        /// <summary>
        /// Ignores all three arguments and returns an empty string for any input, null included.
        /// </summary>
        private static string GetEmptyValue(DBObject dbObject, Transaction ts, string attrName)
        {
            return string.Empty;
        }

        /// <summary>
        /// Structure readers mirror the pipe readers: convert with `as Structure`, return an empty
        /// string for anything else. The surface elevation at the insertion point goes through the
        /// elevation formatter.
        /// </summary>
        private static string GetStructureSurfaceElevationAtInsertionPoint(DBObject dbObject, Transaction ts, string attrName)
        {
            var structure = dbObject as Structure;
            if (structure == null)
                return string.Empty;
            return Extensions.ToElevationString(structure.SurfaceElevationAtInsertionPoint);
        }

        /// <summary>
        /// Rotation is multiplied by PropUnitConverter.RadiansToDegrees and the product is printed
        /// with plain ToString. It is not rounded, so the text can carry full double precision.
        /// </summary>
        private static string GetStructureRotation(DBObject dbObject, Transaction ts, string attrName)
        {
            var structure = dbObject as Structure;
            if (structure == null)
                return string.Empty;
            return (structure.Rotation * PropUnitConverter.RadiansToDegrees).ToString();
        }

        /// <summary>
        /// Structure offset is formatted as a length, the same way as the pipe lengths.
        /// </summary>
        private static string GetStructureOffset(DBObject dbObject, Transaction ts, string attrName)
        {
            var structure = dbObject as Structure;
            if (structure == null)
                return string.Empty;
            return Extensions.ToLengthString(structure.Offset);
        }

        /// <summary>
        /// Station uses its own station formatter instead of the length formatter.
        /// </summary>
        private static string GetStructureStation(DBObject dbObject, Transaction ts, string attrName)
        {
            var structure = dbObject as Structure;
            if (structure == null)
                return string.Empty;
            return Extensions.ToStationString(structure.Station);
        }

        /// <summary>
        /// Northing uses the coordinate formatter, which Easting below shares.
        /// </summary>
        private static string GetStructureNorthing(DBObject dbObject, Transaction ts, string attrName)
        {
            var structure = dbObject as Structure;
            if (structure == null)
                return string.Empty;
            return Extensions.ToCoordinateString(structure.Northing);
        }

        /// <summary>
        /// Easting uses the coordinate formatter, the same one as Northing.
        /// </summary>
        private static string GetStructureEasting(DBObject dbObject, Transaction ts, string attrName)
        {
            var structure = dbObject as Structure;
            if (structure == null)
                return string.Empty;
            return Extensions.ToCoordinateString(structure.Easting);
        }

        /// <summary>
        /// ConnectedPipesCount is a count, so plain ToString is used with no unit formatting.
        /// </summary>
        private static string GetStructureConnectedPipesCount(DBObject dbObject, Transaction ts, string attrName)
        {
            var structure = dbObject as Structure;
            if (structure == null)
                return string.Empty;
            return structure.ConnectedPipesCount.ToString();
        }

        /// <summary>
        /// Rim elevation is formatted as an elevation, like the insertion-point surface elevation.
        /// </summary>
        private static string GetStructureRimElevation(DBObject dbObject, Transaction ts, string attrName)
        {
            var structure = dbObject as Structure;
            if (structure == null)
                return string.Empty;
            return Extensions.ToElevationString(structure.RimElevation);
        }

        /// <summary>
        /// SurfaceAdjustmentValue is also passed to the elevation formatter.
        /// </summary>
        private static string GetStructureSurfaceAdjustmentValue(DBObject dbObject, Transaction ts, string attrName)
        {
            var structure = dbObject as Structure;
            if (structure == null)
                return string.Empty;
            return Extensions.ToElevationString(structure.SurfaceAdjustmentValue);
        }

        /// <summary>
        /// AutomaticRimSurfaceAdjustment is returned through ToString, with no formatting helper.
        /// </summary>
        private static string GetStructureAutomaticRimSurfaceAdjustment(DBObject dbObject, Transaction ts, string attrName)
        {
            var structure = dbObject as Structure;
            if (structure == null)
                return string.Empty;
            return structure.AutomaticRimSurfaceAdjustment.ToString();
        }

        /// <summary>
        /// Sump elevation goes through the elevation formatter.
        /// </summary>
        private static string GetStructureSumpElevation(DBObject dbObject, Transaction ts, string attrName)
        {
            var structure = dbObject as Structure;
            if (structure == null)
                return string.Empty;
            return Extensions.ToElevationString(structure.SumpElevation);
        }

        /// <summary>
        /// SumpDepth skips the formatting helpers and returns its plain ToString text, unlike the
        /// sump elevation above.
        /// </summary>
        private static string GetStructureSumpDepth(DBObject dbObject, Transaction ts, string attrName)
        {
            var structure = dbObject as Structure;
            if (structure == null)
                return string.Empty;
            return structure.SumpDepth.ToString();
        }

        /// <summary>
        /// ControlSumpBy is returned through ToString, with no formatting helper.
        /// </summary>
        private static string GetStructureControlSumpBy(DBObject dbObject, Transaction ts, string attrName)
        {
            var structure = dbObject as Structure;
            if (structure == null)
                return string.Empty;
            return structure.ControlSumpBy.ToString();
        }

        /// <summary>
        /// Reads the structure's PartData field for context 500 and converts its Value to text.
        /// </summary>
        private static string GetStructureDataField500(DBObject dbObject, Transaction ts, string attrName)
        {
            var structure = dbObject as Structure;
            if (structure == null)
                return string.Empty;
            // Replace removes every occurrence of a fixed substring from that text. If the
            // substring is not present, the text comes back unchanged.
            return structure.PartData.GetDataFieldBy((PartContextType)500).Value.ToString().Replace("<unreadable>", "");
        }

        /// <summary>
        /// The field for context 530 is passed whole to the size formatter.
        /// </summary>
        private static string GetStructureDataField530(DBObject dbObject, Transaction ts, string attrName)
        {
            var structure = dbObject as Structure;
            if (structure != null)
                return Extensions.ToSizeString(structure.PartData.GetDataFieldBy((PartContextType)530));
            return string.Empty;
        }

        /// <summary>
        /// The field for context 505 is passed whole to the length formatter, as in the pipe reader
        /// for 405.
        /// </summary>
        private static string GetStructureDataField505(DBObject dbObject, Transaction ts, string attrName)
        {
            var structure = dbObject as Structure;
            if (structure != null)
                return Extensions.ToLengthString(structure.PartData.GetDataFieldBy((PartContextType)505));
            return string.Empty;
        }

        /// <summary>
        /// The field for context 302 is formatted with the size formatter.
        /// </summary>
        private static string GetStructureDataField302(DBObject dbObject, Transaction ts, string attrName)
        {
            var structure = dbObject as Structure;
            if (structure != null)
                return Extensions.ToSizeString(structure.PartData.GetDataFieldBy((PartContextType)302));
            return string.Empty;
        }

        /// <summary>
        /// Contexts 514, 515 and 516 each return the field's Value through plain ToString, with no
        /// formatting helper.
        /// </summary>
        private static string GetStructureDataField514(DBObject dbObject, Transaction ts, string attrName)
        {
            var structure = dbObject as Structure;
            if (structure == null)
                return string.Empty;
            return structure.PartData.GetDataFieldBy((PartContextType)514).Value.ToString();
        }

        /// <summary>
        /// Same plain Value text as the 514 reader, for context 515.
        /// </summary>
        private static string GetStructureDataField515(DBObject dbObject, Transaction ts, string attrName)
        {
            var structure = dbObject as Structure;
            if (structure == null)
                return string.Empty;
            return structure.PartData.GetDataFieldBy((PartContextType)515).Value.ToString();
        }

        /// <summary>
        /// Same plain Value text, for context 516.
        /// </summary>
        private static string GetStructureDataField516(DBObject dbObject, Transaction ts, string attrName)
        {
            var structure = dbObject as Structure;
            if (structure == null)
                return string.Empty;
            return structure.PartData.GetDataFieldBy((PartContextType)516).Value.ToString();
        }

        /// <summary>
        /// Contexts 511, 512 and 513 each pass the field to the size formatter and return an empty
        /// string for a non-structure.
        /// </summary>
        private static string GetStructureDataField511(DBObject dbObject, Transaction ts, string attrName)
        {
            var structure = dbObject as Structure;
            if (structure != null)
                return Extensions.ToSizeString(structure.PartData.GetDataFieldBy((PartContextType)511));
            return string.Empty;
        }

        /// <summary>
        /// Size-formatted field for context 512, same pattern as 511.
        /// </summary>
        private static string GetStructureDataField512(DBObject dbObject, Transaction ts, string attrName)
        {
            var structure = dbObject as Structure;
            if (structure != null)
                return Extensions.ToSizeString(structure.PartData.GetDataFieldBy((PartContextType)512));
            return string.Empty;
        }

        /// <summary>
        /// Size-formatted field for context 513, the last reader of this group.
        /// </summary>
        private static string GetStructureDataField513(DBObject dbObject, Transaction ts, string attrName)
        {
            var structure = dbObject as Structure;
            if (structure != null)
                return Extensions.ToSizeString(structure.PartData.GetDataFieldBy((PartContextType)513));
            return string.Empty;
        }
    }
}
