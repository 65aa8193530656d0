/*
 * Reads and writes properties of Civil 3D pipe network parts (pipes and structures) from string
 * values: sump settings, reference surface and alignment, slope, elevations, sizes, material,
 * style, rules and part data fields. The setters return true or false rather than throwing, and
 * the readers return formatted strings, or null or empty when there is no value. Surface and
 * alignment names are resolved to object ids through the civil document's id lists, reading
 * objects inside the caller's transaction. Most Apply and Read methods are thin adapters with one
 * shared signature that forward to helpers elsewhere in this partial class, dividing numeric input
 * by a unit factor first.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;

namespace TELBEZO.CIM.PipePlanner.Classes
{
    /// <summary>
    /// Params collection around Part object properties
    /// </summary>
    public partial class PartAttribute
    {
        /// <summary>
        /// Sets the sump depth of a structure from a string. Returns false for a null structure,
        /// and for any exception raised while parsing or assigning.
        /// </summary>
        private bool SetSumpDepth(Structure structure, String value)
        {
            if (structure == null)
            {
                return false;
            }
            try
            {
                // Depth is applied only while the sump is controlled by depth, so the mode is
                // switched first. As a result, setting a depth always leaves the structure in
                // ByDepth mode.
                if (structure.ControlSumpBy != StructureControlSumpType.ByDepth)
                {
                    structure.ControlSumpBy = StructureControlSumpType.ByDepth;
                }
                structure.SumpDepth = Extensions.ToGetDouble(value);
                return true;
            }
            catch
            {
                return false;
            }
        }

        private bool SetControlSumpBy(Structure structure, String value)
        {
            if (structure == null)
            {
                return false;
            }
            try
            {
                // Parsing ignores case, so "bydepth" and "ByDepth" both match. Enum.Parse also
                // accepts numeric strings. A null value fails in ToLower, and an unknown name
                // makes Parse throw; both cases end in the catch and return false.
                structure.ControlSumpBy = (StructureControlSumpType)Enum.Parse(typeof(StructureControlSumpType), value.ToLower(), true);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Points a structure or pipe at the surface with the given name. Returns false when the
        /// part is null, when no surface id is found, or when the assignment throws.
        /// </summary>
        private bool SetReferenceSurface(DBObject dbObject, CivilDocument civilDocument, Transaction transaction, String surfaceName)
        {
            if (dbObject == null)
            {
                return false;
            }
            try
            {
                ObjectId surfaceId = GetSurfaceId(surfaceName, civilDocument, transaction);
                if (!surfaceId.IsNull)
                {
                    // The test compares the exact runtime type, so only a Structure takes the
                    // first branch. Every other object is cast to Pipe, and a non-pipe gives null
                    // there, so the assignment throws and the catch returns false.
                    if (dbObject.GetType() == typeof(Structure))
                    {
                        (dbObject as Structure).RefSurfaceId = surfaceId;
                    }
                    else
                    {
                        (dbObject as Pipe).RefSurfaceId = surfaceId;
                    }
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Resolves a surface name to an ObjectId in two passes. The first pass looks for a
        /// case-sensitive exact match and stops at the first one. If none is found, the second pass
        /// makes a case-insensitive search over the TIN surfaces read during the first pass.
        /// </summary>
        private ObjectId GetSurfaceId(String name, CivilDocument civilDocument, Transaction transaction)
        {
            ObjectId result = ObjectId.Null;
            List<TinSurface> surfaces = new List<TinSurface>();
            foreach (ObjectId id in civilDocument.GetSurfaceIds())
            {
                try
                {
                    // Each id is read on its own inside a try. An id that fails to open is
                    // skipped, and the search goes on with the rest.
                    if (!id.IsNull)
                    {
                        // Surfaces that are not TinSurface come back as null from the cast, so
                        // they are never matched or collected.
                        TinSurface surface = transaction.GetObject(id, OpenMode.ForRead) as TinSurface;
                        if (surface != null)
                        {
                            if (surface.Name.Equals(name))
                            {
                                result = id;
                                break;
                            }
                            // A surface is collected only after its exact-name check fails. Once
                            // the loop ends without a break, the list holds every TIN surface that
                            // was read.
                            surfaces.Add(surface);
                        }
                    }
                }
                catch
                {
                }
            }
            // The fallback runs only when the exact pass found nothing. For example, with the name
            // "Existing" and surfaces "EXISTING" and "Proposed", the first pass finds no match,
            // both surfaces are collected, and this step returns the id of "EXISTING".
            if (result.IsNull && surfaces.Count > 0)
            {
                result = surfaces.FirstOrDefault(s => s.Name.Equals(name, StringComparison.OrdinalIgnoreCase)).Id;
            }
            return result;
        }

        /// <summary>
        /// Points a structure or pipe at the alignment with the given name, using the same
        /// Structure-or-Pipe branching as SetReferenceSurface.
        /// </summary>
        private bool SetReferenceAlignment(DBObject dbObject, CivilDocument civilDocument, Transaction transaction, String alignmentName)
        {
            if (dbObject == null)
            {
                return false;
            }
            try
            {
                ObjectId alignmentId = GetAlignmentId(alignmentName, civilDocument, transaction);
                if (!alignmentId.IsNull)
                {
                    if (dbObject.GetType() == typeof(Structure))
                    {
                        (dbObject as Structure).RefAlignmentId = alignmentId;
                    }
                    else
                    {
                        (dbObject as Pipe).RefAlignmentId = alignmentId;
                    }
                }
                // Unlike SetReferenceSurface, this returns true even when no alignment id was
                // found, and in that case the part is left unchanged. False comes only from a null
                // part or an exception.
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Follows the same two-pass lookup as GetSurfaceId: a case-sensitive exact match first,
        /// then a case-insensitive search over the alignments collected during the first pass.
        /// </summary>
        private ObjectId GetAlignmentId(String name, CivilDocument civilDocument, Transaction transaction)
        {
            ObjectId result = ObjectId.Null;
            List<Alignment> alignments = new List<Alignment>();
            foreach (ObjectId id in civilDocument.GetAlignmentIds())
            {
                try
                {
                    if (!id.IsNull)
                    {
                        Alignment alignment = transaction.GetObject(id, OpenMode.ForRead) as Alignment;
                        if (alignment != null)
                        {
                            if (alignment.Name.Equals(name))
                            {
                                result = id;
                                break;
                            }
                            alignments.Add(alignment);
                        }
                    }
                }
                catch
                {
                }
            }
            if (result.IsNull && alignments.Count > 0)
            {
                result = alignments.FirstOrDefault(a => a.Name.Equals(name, StringComparison.OrdinalIgnoreCase)).Id;
            }
            return result;
        }

        /// <summary>
        /// The Apply handlers from here on share one signature, so any of them fits a delegate of
        /// that shape. Each one uses only the parameters its target helper needs and ignores the
        /// rest.
        /// </summary>
        private bool ApplyPartData(DBObject dbObject, Transaction transaction, CivilDocument civilDocument, Autodesk.AutoCAD.ApplicationServices.Document document, String attributeName, String value)
        {
            return SetPartData(dbObject, transaction, value);
        }

        private bool ApplySwapParts(DBObject dbObject, Transaction transaction, CivilDocument civilDocument, Autodesk.AutoCAD.ApplicationServices.Document document, String attributeName, String value)
        {
            return SwapParts(civilDocument, dbObject, transaction, value);
        }

        private bool ApplyFlowDirection(DBObject dbObject, Transaction transaction, CivilDocument civilDocument, Autodesk.AutoCAD.ApplicationServices.Document document, String attributeName, String value)
        {
            // The as-cast passes null to the helper when the part is not a Pipe.
            return SetPipeFlowDirection(dbObject as Pipe, value);
        }

        private bool ApplyReferenceSurface(DBObject dbObject, Transaction transaction, CivilDocument civilDocument, Autodesk.AutoCAD.ApplicationServices.Document document, String attributeName, String value)
        {
            return SetReferenceSurface(dbObject, civilDocument, transaction, value);
        }

        private bool ApplyReferenceAlignment(DBObject dbObject, Transaction transaction, CivilDocument civilDocument, Autodesk.AutoCAD.ApplicationServices.Document document, String attributeName, String value)
        {
            return SetReferenceAlignment(dbObject, civilDocument, transaction, value);
        }

        private String ReadPipeValue(DBObject dbObject, Transaction transaction, String attributeName)
        {
            return GetPipeValue(dbObject as Pipe);
        }

        /// <summary>
        /// Returns the slope signed for travel from start to end. The magnitude comes from
        /// Pipe.Slope, and the sign is set by which end is higher. For example, with slope 0.02,
        /// start elevation 100.5 and end elevation 100.0, the result is "-0.02". Equal elevations
        /// give a positive value. Returns an empty string for a non-pipe.
        /// </summary>
        private String ReadSlopeStartToEnd(DBObject dbObject, Transaction transaction, String attributeName)
        {
            Pipe pipe = dbObject as Pipe;
            if (pipe != null)
            {
                double slope = Math.Abs(pipe.Slope);
                double? startElevation = GetStartElevation(pipe);
                double? endElevation = GetEndElevation(pipe);
                // Uses Value on both nullable elevations, so both getters must return values for
                // any Pipe passed in.
                if (startElevation.Value > endElevation.Value)
                {
                    return (slope * -1d).ToString();
                }
                return (slope * 1d).ToString();
            }
            return String.Empty;
        }

        /// <summary>
        /// Mirrors ReadSlopeStartToEnd with the sign reversed. With the same pipe (start 100.5, end
        /// 100.0, slope 0.02), the result is "0.02". Equal elevations give a negative value here.
        /// </summary>
        private String ReadSlopeEndToStart(DBObject dbObject, Transaction transaction, String attributeName)
        {
            Pipe pipe = dbObject as Pipe;
            if (pipe != null)
            {
                double slope = Math.Abs(pipe.Slope);
                double? startElevation = GetStartElevation(pipe);
                double? endElevation = GetEndElevation(pipe);
                if (startElevation.Value > endElevation.Value)
                {
                    return (slope * 1d).ToString();
                }
                return (slope * -1d).ToString();
            }
            return String.Empty;
        }

        private bool ApplyStartCenterElevation(DBObject dbObject, Transaction transaction, CivilDocument civilDocument, Autodesk.AutoCAD.ApplicationServices.Document document, String attributeName, String value)
        {
            // Input is parsed and divided by ElevationFactor before the calculation. Across these
            // elevation handlers, the first flag selects the end over the start, the second
            // selects invert, and the third selects top. With both of the last two false, the
            // center elevation is used.
            return ElevationCalculation(Extensions.ToGetDouble(value) / PropUnitConverter.ElevationFactor, dbObject as Pipe, transaction, false, false, false);
        }

        private bool ApplyEndCenterElevation(DBObject dbObject, Transaction transaction, CivilDocument civilDocument, Autodesk.AutoCAD.ApplicationServices.Document document, String attributeName, String value)
        {
            return ElevationCalculation(Extensions.ToGetDouble(value) / PropUnitConverter.ElevationFactor, dbObject as Pipe, transaction, true, false, false);
        }

        private String ReadEndCenterElevation(DBObject dbObject, Transaction transaction, String attributeName)
        {
            // Returns null when the getter has no value. Otherwise the number is formatted through
            // ToElevationUnit, so the start and end readers share the same output format.
            double? elevation = GetEndCenterElevation(dbObject as Pipe);
            if (!elevation.HasValue)
            {
                return null;
            }
            return Extensions.ToElevationUnit(elevation.GetValueOrDefault());
        }

        private bool ApplyStartInvertElevation(DBObject dbObject, Transaction transaction, CivilDocument civilDocument, Autodesk.AutoCAD.ApplicationServices.Document document, String attributeName, String value)
        {
            return ElevationCalculation(Extensions.ToGetDouble(value) / PropUnitConverter.ElevationFactor, dbObject as Pipe, transaction, false, true, false);
        }

        private String ReadStartInvertElevation(DBObject dbObject, Transaction transaction, String attributeName)
        {
            double? elevation = GetStartInvertElevation(dbObject as Pipe);
            if (!elevation.HasValue)
            {
                return null;
            }
            return Extensions.ToElevationUnit(elevation.GetValueOrDefault());
        }

        private bool ApplyEndInvertElevation(DBObject dbObject, Transaction transaction, CivilDocument civilDocument, Autodesk.AutoCAD.ApplicationServices.Document document, String attributeName, String value)
        {
            return ElevationCalculation(Extensions.ToGetDouble(value) / PropUnitConverter.ElevationFactor, dbObject as Pipe, transaction, true, true, false);
        }

        private String ReadEndInvertElevation(DBObject dbObject, Transaction transaction, String attributeName)
        {
            double? elevation = GetEndInvertElevation(dbObject as Pipe);
            if (!elevation.HasValue)
            {
                return null;
            }
            return Extensions.ToElevationUnit(elevation.GetValueOrDefault());
        }

        private bool ApplyStartTopElevation(DBObject dbObject, Transaction transaction, CivilDocument civilDocument, Autodesk.AutoCAD.ApplicationServices.Document document, String attributeName, String value)
        {
            return ElevationCalculation(Extensions.ToGetDouble(value) / PropUnitConverter.ElevationFactor, dbObject as Pipe, transaction, false, false, true);
        }

        private String ReadStartTopElevation(DBObject dbObject, Transaction transaction, String attributeName)
        {
            double? elevation = GetStartTopElevation(dbObject as Pipe);
            if (!elevation.HasValue)
            {
                return null;
            }
            return Extensions.ToElevationUnit(elevation.GetValueOrDefault());
        }

        private bool ApplyEndTopElevation(DBObject dbObject, Transaction transaction, CivilDocument civilDocument, Autodesk.AutoCAD.ApplicationServices.Document document, String attributeName, String value)
        {
            return ElevationCalculation(Extensions.ToGetDouble(value) / PropUnitConverter.ElevationFactor, dbObject as Pipe, transaction, true, false, true);
        }

        private bool ApplySlope(DBObject dbObject, Transaction transaction, CivilDocument civilDocument, Autodesk.AutoCAD.ApplicationServices.Document document, String attributeName, String value)
        {
            return SetPipeSlope(dbObject as Pipe, value);
        }

        private bool ApplyInnerDiameter(DBObject dbObject, Transaction transaction, CivilDocument civilDocument, Autodesk.AutoCAD.ApplicationServices.Document document, String attributeName, String value)
        {
            // Sizes are divided by SizeFactor, which turns the entered value into the unit the
            // setter receives. The width, height and wall thickness handlers below do the same.
            return SetPipeInnerDiameter(dbObject as Pipe, Extensions.ToGetDouble(value) / PropUnitConverter.SizeFactor);
        }

        private bool ApplyInnerWidth(DBObject dbObject, Transaction transaction, CivilDocument civilDocument, Autodesk.AutoCAD.ApplicationServices.Document document, String attributeName, String value)
        {
            return SetPipeInnerWidth(dbObject as Pipe, Extensions.ToGetDouble(value) / PropUnitConverter.SizeFactor);
        }

        private bool ApplyInnerHeight(DBObject dbObject, Transaction transaction, CivilDocument civilDocument, Autodesk.AutoCAD.ApplicationServices.Document document, String attributeName, String value)
        {
            return SetPipeInnerHeight(dbObject as Pipe, Extensions.ToGetDouble(value) / PropUnitConverter.SizeFactor);
        }

        private bool ApplyWallThickness(DBObject dbObject, Transaction transaction, CivilDocument civilDocument, Autodesk.AutoCAD.ApplicationServices.Document document, String attributeName, String value)
        {
            return SetPipeWallThickness(dbObject as Pipe, Extensions.ToGetDouble(value) / PropUnitConverter.SizeFactor);
        }

        private bool ApplyMaterial(DBObject dbObject, Transaction transaction, CivilDocument civilDocument, Autodesk.AutoCAD.ApplicationServices.Document document, String attributeName, String value)
        {
            return SetPipeMaterial(dbObject as Pipe, value);
        }

        private bool ApplyStyle(DBObject dbObject, Transaction transaction, CivilDocument civilDocument, Autodesk.AutoCAD.ApplicationServices.Document document, String attributeName, String value)
        {
            return SetPipeStyle(dbObject as Pipe, value);
        }

        private bool ApplyRules(DBObject dbObject, Transaction transaction, CivilDocument civilDocument, Autodesk.AutoCAD.ApplicationServices.Document document, String attributeName, String value)
        {
            return SetPipeRules(dbObject as Pipe, value);
        }

        private bool ApplyStructInnerDiameter(DBObject dbObject, Transaction transaction, CivilDocument civilDocument, Autodesk.AutoCAD.ApplicationServices.Document document, String attributeName, String value)
        {
            // Only the structure inner diameter passes the current length unit as a string to
            // SetPartDataField. The inner width and inner length handlers below pass null instead.
            return SetPartDataField(dbObject, value, PartContextType.StructInnerDiameter, PropUnitConverter.LengthUnit.ToString());
        }

        private bool ApplyStructInnerWidth(DBObject dbObject, Transaction transaction, CivilDocument civilDocument, Autodesk.AutoCAD.ApplicationServices.Document document, String attributeName, String value)
        {
            return SetPartDataField(dbObject, value, PartContextType.StructInnerWidth, null);
        }

        private bool ApplyStructInnerLength(DBObject dbObject, Transaction transaction, CivilDocument civilDocument, Autodesk.AutoCAD.ApplicationServices.Document document, String attributeName, String value)
        {
            return SetPartDataField(dbObject, value, PartContextType.StructInnerLength, null);
        }
    }
}
