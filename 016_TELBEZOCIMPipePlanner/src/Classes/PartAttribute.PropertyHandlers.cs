/*
 * Reads and writes pipe and structure properties from their text values, as part of the
 * PartAttribute class. Each Set…Property and Get…Property method has the same shape (object,
 * transaction, property name, value), so any of them can be used as a handler for a property. Each
 * one casts the object to a Pipe or Structure, turns display-unit text into drawing units with a
 * PropUnitConverter factor, and passes the result to a worker method. Setters return true or false
 * instead of throwing. Getters return formatted text, null when a crown or centerline elevation is
 * missing, or an empty string when the object is not a pipe.
 */
using System;
using Autodesk.Civil.DatabaseServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using TELBEZO.Util.UnitsConversions;
using static Autodesk.Civil.DatabaseServices.Part;

namespace TELBEZO.CIM.PipePlanner.Classes
{
    public partial class PartAttribute
    {
        /// <summary>
        /// Turns the text into a StructureControlSumpType and assigns it to ControlSumpBy. It
        /// returns false for a null structure, or when the parse or the assignment throws.
        /// </summary>
        private bool SetControlSumpBy(Structure structure, string value)
        {
            if (structure == null)
            {
                return false;
            }
            try
            {
                // The parse ignores case, so the lowered text matches the mixed-case enum
                // members. A null, unknown or numeric-but-undefined value
                // lands in the catch or sets that raw number, and the method returns false only on
                // exceptions.
                structure.ControlSumpBy = (StructureControlSumpType)Enum.Parse(typeof(StructureControlSumpType), value.ToLower(), true);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Sets or clears the part's reference surface by surface name. The name is resolved inside
        /// the caller's transaction, so the transaction must still be open.
        /// </summary>
        private bool SetReferenceSurface(DBObject obj, Transaction tr, string surfaceName)
        {
            if (obj == null)
            {
                return false;
            }
            try
            {
                // The "none" text is compared with invariant culture, ignoring case, so any casing
                // clears the reference without looking up a surface.
                if (surfaceName.Equals(Common.NoneText, StringComparison.InvariantCultureIgnoreCase))
                {
                    Part part = obj as Part;
                    if ((object)part != null)
                    {
                        part.RefSurfaceId = ObjectId.Null;
                    }
                    return true;
                }
                // A name that matches no surface gives a null id, and the method returns false.
                // The part keeps its current reference surface.
                ObjectId surfaceId = Common.GetSurfaceId(surfaceName, tr);
                if (surfaceId.IsNull)
                {
                    return false;
                }
                Part surfacePart = obj as Part;
                if ((object)surfacePart != null)
                {
                    surfacePart.RefSurfaceId = surfaceId;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Works like SetReferenceSurface but for alignments, except that an object that is not a
        /// Part returns false in both the clear branch and the assign branch.
        /// </summary>
        private bool SetReferenceAlignment(DBObject obj, Transaction tr, string alignmentName)
        {
            if (obj == null)
            {
                return false;
            }
            try
            {
                if (alignmentName.Equals(Common.NoneText, StringComparison.InvariantCultureIgnoreCase))
                {
                    Part part = obj as Part;
                    if ((object)part == null)
                    {
                        return false;
                    }
                    part.RefAlignmentId = ObjectId.Null;
                    return true;
                }
                // The lookup needs the same open transaction as the caller. An unknown name
                // returns false before anything on the part changes.
                ObjectId alignmentId = Common.GetAlignmentId(alignmentName, tr);
                if (alignmentId.IsNull)
                {
                    return false;
                }
                Part alignmentPart = obj as Part;
                if ((object)alignmentPart == null)
                {
                    return false;
                }
                alignmentPart.RefAlignmentId = alignmentId;
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Parameterless constructor, so the class can be created without arguments.
        /// </summary>
        public PartAttribute() { }

        /// <summary>
        /// The one-line wrappers from here on only adapt the shared handler signature to the worker
        /// methods. The transaction and property name are passed on only where the worker needs
        /// them.
        /// </summary>
        private bool SetNetworkProperty(DBObject obj, Transaction tr, string propertyName, string value)
        {
            return SetNetwork(obj, tr, value);
        }

        private bool SetStyleProperty(DBObject obj, Transaction tr, string propertyName, string value)
        {
            return SetStyle(obj, tr, value);
        }

        private bool SetFlowDirectionProperty(DBObject obj, Transaction tr, string propertyName, string value)
        {
            return SetFlowDirection(obj as Pipe, value);
        }

        private bool SetReferenceSurfaceProperty(DBObject obj, Transaction tr, string propertyName, string value)
        {
            return SetReferenceSurface(obj, tr, value);
        }

        private bool SetReferenceAlignmentProperty(DBObject obj, Transaction tr, string propertyName, string value)
        {
            return SetReferenceAlignment(obj, tr, value);
        }

        private string GetFlowDirectionProperty(DBObject obj, Transaction tr, string propertyName)
        {
            return GetFlowDirection(obj as Pipe);
        }

        /// <summary>
        /// Gives the pipe's slope a sign by comparing its two invert elevations instead of relying
        /// on the sign of pipe.Slope. The value is negative when the pipe runs downhill from its
        /// start.
        /// </summary>
        private string GetSlopeFromStartProperty(DBObject obj, Transaction tr, string propertyName)
        {
            Pipe pipe = obj as Pipe;
            if ((object)pipe != null)
            {
                double slope = Math.Abs(pipe.Slope);
                double? startInvert = GetStartInvert(pipe);
                double? endInvert = GetEndInvert(pipe);
                // Example: start invert 10.0, end invert 9.5 and slope 0.05 give "-0.05". If the
                // inverts are equal, this test is false and the result is positive.
                if (startInvert.Value > endInvert.Value)
                {
                    // ToString uses the current culture, so the decimal separator follows the
                    // user's locale.
                    return (-slope).ToString();
                }
                return slope.ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// Mirror of GetSlopeFromStartProperty: the same comparison with the opposite signs. With
        /// start 10.0 and end 9.5 this returns "0.05", and equal inverts give a negative value.
        /// </summary>
        private string GetSlopeFromEndProperty(DBObject obj, Transaction tr, string propertyName)
        {
            Pipe pipe = obj as Pipe;
            if ((object)pipe != null)
            {
                double slope = Math.Abs(pipe.Slope);
                double? startInvert = GetStartInvert(pipe);
                double? endInvert = GetEndInvert(pipe);
                if (startInvert.Value > endInvert.Value)
                {
                    return slope.ToString();
                }
                return (-slope).ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// The three flags passed to SetPipeElevation choose the target. The first selects the end
        /// (true) or the start (false), the second selects the crown and the third the centerline.
        /// When both of the last two are false, the invert is set.
        /// </summary>
        private bool SetStartInvertProperty(DBObject obj, Transaction tr, string propertyName, string value)
        {
            // Input is in display units and is divided by ElevationFactor to give drawing units.
            // For example, with a factor of 1000, the text "2500" becomes 2.5.
            return SetPipeElevation(Extensions.ToDouble(value) / PropUnitConverter.ElevationFactor, obj as Pipe, tr, false, false, false);
        }

        private bool SetEndInvertProperty(DBObject obj, Transaction tr, string propertyName, string value)
        {
            return SetPipeElevation(Extensions.ToDouble(value) / PropUnitConverter.ElevationFactor, obj as Pipe, tr, true, false, false);
        }

        /// <summary>
        /// Returns null rather than a number when no crown elevation is available, so callers can
        /// tell a missing value from zero.
        /// </summary>
        private string GetStartCrownProperty(DBObject obj, Transaction tr, string propertyName)
        {
            double? elevation = GetStartCrownElevation(obj as Pipe);
            if (!elevation.HasValue)
            {
                return null;
            }
            // GetValueOrDefault cannot fall back to the default here, because HasValue was checked
            // just above.
            return Extensions.FormatValue(elevation.GetValueOrDefault());
        }

        private bool SetStartCrownProperty(DBObject obj, Transaction tr, string propertyName, string value)
        {
            return SetPipeElevation(Extensions.ToDouble(value) / PropUnitConverter.ElevationFactor, obj as Pipe, tr, false, true, false);
        }

        private string GetEndCrownProperty(DBObject obj, Transaction tr, string propertyName)
        {
            double? elevation = GetEndCrownElevation(obj as Pipe);
            if (!elevation.HasValue)
            {
                return null;
            }
            return Extensions.FormatValue(elevation.GetValueOrDefault());
        }

        /// <summary>
        /// End crown uses flags (true, true, false): end side, crown.
        /// </summary>
        private bool SetEndCrownProperty(DBObject obj, Transaction tr, string propertyName, string value)
        {
            return SetPipeElevation(Extensions.ToDouble(value) / PropUnitConverter.ElevationFactor, obj as Pipe, tr, true, true, false);
        }

        /// <summary>
        /// Same null-or-formatted pattern as the crown getters, here for the centerline elevation
        /// at the start.
        /// </summary>
        private string GetStartCenterlineProperty(DBObject obj, Transaction tr, string propertyName)
        {
            double? elevation = GetStartCenterlineElevation(obj as Pipe);
            if (!elevation.HasValue)
            {
                return null;
            }
            return Extensions.FormatValue(elevation.GetValueOrDefault());
        }

        private bool SetStartCenterlineProperty(DBObject obj, Transaction tr, string propertyName, string value)
        {
            // Start centerline uses flags (false, false, true): start side, centerline.
            return SetPipeElevation(Extensions.ToDouble(value) / PropUnitConverter.ElevationFactor, obj as Pipe, tr, false, false, true);
        }

        private string GetEndCenterlineProperty(DBObject obj, Transaction tr, string propertyName)
        {
            double? elevation = GetEndCenterlineElevation(obj as Pipe);
            if (!elevation.HasValue)
            {
                return null;
            }
            return Extensions.FormatValue(elevation.GetValueOrDefault());
        }

        private bool SetEndCenterlineProperty(DBObject obj, Transaction tr, string propertyName, string value)
        {
            // End centerline uses flags (true, false, true): end side, centerline.
            return SetPipeElevation(Extensions.ToDouble(value) / PropUnitConverter.ElevationFactor, obj as Pipe, tr, true, false, true);
        }

        private bool SetPipeSizeProperty(DBObject obj, Transaction tr, string propertyName, string value)
        {
            // Pipe size is passed on as raw text, with no unit conversion, unlike the numeric
            // dimension setters below.
            return SetPipeSize(obj as Pipe, value);
        }

        private bool SetInnerDiameterProperty(DBObject obj, Transaction tr, string propertyName, string value)
        {
            // Pipe dimensions are divided by PipeSizeFactor rather than ElevationFactor, so sizes
            // and elevations can use different display units.
            return SetInnerDiameter(obj as Pipe, Extensions.ToDouble(value) / PropUnitConverter.PipeSizeFactor);
        }

        private bool SetInnerWidthProperty(DBObject obj, Transaction tr, string propertyName, string value)
        {
            return SetInnerWidth(obj as Pipe, Extensions.ToDouble(value) / PropUnitConverter.PipeSizeFactor);
        }

        private bool SetInnerHeightProperty(DBObject obj, Transaction tr, string propertyName, string value)
        {
            return SetInnerHeight(obj as Pipe, Extensions.ToDouble(value) / PropUnitConverter.PipeSizeFactor);
        }

        private bool SetWallThicknessProperty(DBObject obj, Transaction tr, string propertyName, string value)
        {
            return SetWallThickness(obj as Pipe, Extensions.ToDouble(value) / PropUnitConverter.PipeSizeFactor);
        }

        private bool SetPipeMaterialProperty(DBObject obj, Transaction tr, string propertyName, string value)
        {
            // Material, shape and description are passed on as text without conversion.
            return SetPipeMaterial(obj as Pipe, value);
        }

        private bool SetPipeShapeProperty(DBObject obj, Transaction tr, string propertyName, string value)
        {
            return SetPipeShape(obj as Pipe, value);
        }

        private bool SetPipeDescriptionProperty(DBObject obj, Transaction tr, string propertyName, string value)
        {
            return SetPipeDescription(obj as Pipe, value);
        }

        private bool SetDarcyWeisbachProperty(DBObject obj, Transaction tr, string propertyName, string value)
        {
            // Writes the value into the part data field chosen by the context code. Only this
            // coefficient also passes the current length unit name; the other three setters pass
            // null.
            return SetPartDataValue(obj, value, (PartContextType)405, PropUnitConverter.LengthUnit.ToString());
        }

        private bool SetHazenWilliamsProperty(DBObject obj, Transaction tr, string propertyName, string value)
        {
            return SetPartDataValue(obj, value, (PartContextType)406, null);
        }

        private bool SetManningProperty(DBObject obj, Transaction tr, string propertyName, string value)
        {
            return SetPartDataValue(obj, value, (PartContextType)407, null);
        }

        private bool SetFlowCoefficientProperty(DBObject obj, Transaction tr, string propertyName, string value)
        {
            return SetPartDataValue(obj, value, (PartContextType)408, null);
        }

        private bool SetStructureSizeProperty(DBObject obj, Transaction tr, string propertyName, string value)
        {
            // Structure size uses its own StructureSizeFactor, separate from both the elevation
            // and pipe-size factors.
            return SetStructureSize(obj as Structure, Extensions.ToDouble(value) / PropUnitConverter.StructureSizeFactor);
        }

        private bool SetRimElevationProperty(DBObject obj, Transaction tr, string propertyName, string value)
        {
            // Rim and sump elevations are divided by ElevationFactor, the same way as the pipe
            // elevations.
            return SetRimElevation(obj as Structure, Extensions.ToDouble(value) / PropUnitConverter.ElevationFactor);
        }

        private bool SetSumpElevationProperty(DBObject obj, Transaction tr, string propertyName, string value)
        {
            return SetSumpElevation(obj as Structure, Extensions.ToDouble(value) / PropUnitConverter.ElevationFactor);
        }

        private bool SetRimInsertionProperty(DBObject obj, Transaction tr, string propertyName, string value)
        {
            // Rim insertion is passed on as text and interpreted by SetRimInsertion.
            return SetRimInsertion(obj as Structure, value);
        }

        private bool SetSumpDepthProperty(DBObject obj, Transaction tr, string propertyName, string value)
        {
            // Sump depth is a length, but it is converted with ElevationFactor so it uses the same
            // unit as the elevations.
            return SetSumpDepth(obj as Structure, Extensions.ToDouble(value) / PropUnitConverter.ElevationFactor);
        }

        private bool SetSurfaceAdjustmentProperty(DBObject obj, Transaction tr, string propertyName, string value)
        {
            return SetSurfaceAdjustment(obj as Structure, value);
        }

        /// <summary>
        /// obj as Structure gives null for any other object, and SetControlSumpBy then returns
        /// false.
        /// </summary>
        private bool SetControlSumpByProperty(DBObject obj, Transaction tr, string propertyName, string value)
        {
            return SetControlSumpBy(obj as Structure, value);
        }
    }
}
