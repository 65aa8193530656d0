/*
 * Reads and writes Civil 3D pipe network part properties as display strings, for use as the part's
 * attributes. Every reader takes the object, the caller's open transaction and an attribute name,
 * and the setters add the new value, so all of them share one call shape. Readers that need a Pipe
 * return an empty string for any other object, while the reference surface and alignment readers
 * fall back to Common.NoneText. Structure names are read by opening the connected structure in the
 * caller's transaction, so that transaction must still be active. The two slope setters return
 * true only when they actually changed the pipe.
 */
using Autodesk.AutoCAD;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil;
using Autodesk.Civil.DatabaseServices;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.Civil.Settings;
using Autodesk.AutoCAD.DatabaseServices.Styles;
using Autodesk.AutoCAD.Colors;

namespace TELBEZO.CIM.PipePlanner.Classes
{
    public partial class PartAttribute
    {
        /// <summary>
        /// Returns the Part's name as stored, with no formatting.
        /// </summary>
        private static string GetName(DBObject dbObject, Transaction ts, string attrName)
        {
            return (dbObject as Part).Name;
        }

        private static string GetDescription(DBObject dbObject, Transaction ts, string attrName)
        {
            return (dbObject as Part).Description;
        }

        private static string GetNetworkName(DBObject dbObject, Transaction ts, string attrName)
        {
            return (dbObject as Part).NetworkName;
        }

        /// <summary>
        /// The text is the enum member name from ToString, not a localized label.
        /// </summary>
        private static string GetFlowDirectionMethod(DBObject dbObject, Transaction ts, string attrName)
        {
            Pipe pipe = dbObject as Pipe;
            if (pipe == null)
            {
                return string.Empty;
            }
            return pipe.FlowDirectionMethod.ToString();
        }

        /// <summary>
        /// A name that is empty or only whitespace is treated the same as no reference surface.
        /// </summary>
        private static string GetReferenceSurface(DBObject dbObject, Transaction ts, string attrName)
        {
            Part part = dbObject as Part;
            if (part != null && !string.IsNullOrWhiteSpace(part.RefSurfaceName))
            {
                return part.RefSurfaceName;
            }
            return Common.NoneText;
        }

        /// <summary>
        /// Tests the alignment id rather than the name, so the name is returned only when an
        /// alignment is actually linked.
        /// </summary>
        private static string GetReferenceAlignment(DBObject dbObject, Transaction ts, string attrName)
        {
            Part part = dbObject as Part;
            if (part != null && part.RefAlignmentId != ObjectId.Null)
            {
                return part.RefAlignmentName;
            }
            return Common.NoneText;
        }

        /// <summary>
        /// Yields an empty string when the object is not a pipe, when nothing is connected at the
        /// start, or when the id does not open as a Structure.
        /// </summary>
        private static string GetStartStructure(DBObject dbObject, Transaction ts, string attrName)
        {
            Pipe pipe = dbObject as Pipe;
            if (pipe != null && pipe.StartStructureId != ObjectId.Null)
            {
                // Opened read-only in the caller's transaction, so the caller controls its
                // lifetime and disposal.
                Structure structure = ts.GetObject(pipe.StartStructureId, OpenMode.ForRead) as Structure;
                if (structure != null)
                {
                    return structure.Name;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Same lookup as GetStartStructure, but through the pipe's end structure id.
        /// </summary>
        private static string GetEndStructure(DBObject dbObject, Transaction ts, string attrName)
        {
            Pipe pipe = dbObject as Pipe;
            if (pipe != null && pipe.EndStructureId != ObjectId.Null)
            {
                Structure structure = ts.GetObject(pipe.EndStructureId, OpenMode.ForRead) as Structure;
                if (structure != null)
                {
                    return structure.Name;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Station values are formatted by Extensions.ToStationString, so their text matches the
        /// other station displays.
        /// </summary>
        private static string GetStartStation(DBObject dbObject, Transaction ts, string attrName)
        {
            Pipe pipe = dbObject as Pipe;
            if (pipe != null)
            {
                return Extensions.ToStationString(pipe.StartStation);
            }
            return string.Empty;
        }

        private static string GetEndStation(DBObject dbObject, Transaction ts, string attrName)
        {
            Pipe pipe = dbObject as Pipe;
            if (pipe != null)
            {
                return Extensions.ToStationString(pipe.EndStation);
            }
            return string.Empty;
        }

        /// <summary>
        /// Offsets go through the distance formatter rather than the station formatter.
        /// </summary>
        private static string GetStartOffset(DBObject dbObject, Transaction ts, string attrName)
        {
            Pipe pipe = dbObject as Pipe;
            if (pipe == null)
            {
                return string.Empty;
            }
            return Extensions.ToDistanceString(pipe.StartOffset);
        }

        private static string GetEndOffset(DBObject dbObject, Transaction ts, string attrName)
        {
            Pipe pipe = dbObject as Pipe;
            if (pipe == null)
            {
                return string.Empty;
            }
            return Extensions.ToDistanceString(pipe.EndOffset);
        }

        /// <summary>
        /// Parses the text as a slope and applies it while the Civil 3D call holds the start end
        /// fixed. It returns false for non-pipes, for unchanged slopes, and for any exception from
        /// parsing or from the API, because the catch swallows it.
        /// </summary>
        private static bool SetSlopeHoldStart(DBObject dbObject, Transaction ts, string attrName, string value)
        {
            try
            {
                Pipe pipe = dbObject as Pipe;
                if (pipe != null)
                {
                    double slope = Extensions.ToDouble(value);
                    // Compares at 8 decimals so a value read back from GetSlope does not count as
                    // an edit. For example, a current slope of 0.02 and an input of "0.020000001"
                    // both round to 0.02000000, so nothing is set and the method returns false.
                    if (Extensions.RoundTo(pipe.Slope, 8) != Extensions.RoundTo(slope, 8))
                    {
                        pipe.SetSlopeHoldStart(slope);
                        return true;
                    }
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Mirror of SetSlopeHoldStart, using SetSlopeHoldEnd so the end is the fixed point. It has
        /// the same rounding check and the same swallowed exceptions.
        /// </summary>
        private static bool SetSlopeHoldEnd(DBObject dbObject, Transaction ts, string attrName, string value)
        {
            try
            {
                Pipe pipe = dbObject as Pipe;
                if (pipe != null)
                {
                    double slope = Extensions.ToDouble(value);
                    if (Extensions.RoundTo(pipe.Slope, 8) != Extensions.RoundTo(slope, 8))
                    {
                        pipe.SetSlopeHoldEnd(slope);
                        return true;
                    }
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Uses plain double.ToString in the current culture, unlike the other readers, which go
        /// through Extensions formatters.
        /// </summary>
        private static string GetSlope(DBObject dbObject, Transaction ts, string attrName)
        {
            Pipe pipe = dbObject as Pipe;
            if (pipe == null)
            {
                return string.Empty;
            }
            return pipe.Slope.ToString();
        }

        /// <summary>
        /// Treats StartPoint.Z as the centreline elevation and subtracts half the inner height to
        /// get the inside bottom. For example, Z 100.5 with an inner height of 0.6 gives 100.2.
        /// </summary>
        private static string GetStartInvert(DBObject dbObject, Transaction ts, string attrName)
        {
            Pipe pipe = dbObject as Pipe;
            if (pipe == null)
            {
                return string.Empty;
            }
            return Extensions.ToElevationString(pipe.StartPoint.Z - pipe.InnerHeight / 2d);
        }

        /// <summary>
        /// Same invert calculation as GetStartInvert, applied at the end point.
        /// </summary>
        private static string GetEndInvert(DBObject dbObject, Transaction ts, string attrName)
        {
            Pipe pipe = dbObject as Pipe;
            if (pipe == null)
            {
                return string.Empty;
            }
            return Extensions.ToElevationString(pipe.EndPoint.Z - pipe.InnerHeight / 2d);
        }

        /// <summary>
        /// Plan coordinates are read straight from the pipe's start and end points and formatted
        /// one axis at a time.
        /// </summary>
        private static string GetStartX(DBObject dbObject, Transaction ts, string attrName)
        {
            Pipe pipe = dbObject as Pipe;
            if (pipe == null)
            {
                return string.Empty;
            }
            return Extensions.ToCoordinateString(pipe.StartPoint.X);
        }

        private static string GetStartY(DBObject dbObject, Transaction ts, string attrName)
        {
            Pipe pipe = dbObject as Pipe;
            if (pipe == null)
            {
                return string.Empty;
            }
            return Extensions.ToCoordinateString(pipe.StartPoint.Y);
        }

        private static string GetEndX(DBObject dbObject, Transaction ts, string attrName)
        {
            Pipe pipe = dbObject as Pipe;
            if (pipe == null)
            {
                return string.Empty;
            }
            return Extensions.ToCoordinateString(pipe.EndPoint.X);
        }

        private static string GetEndY(DBObject dbObject, Transaction ts, string attrName)
        {
            Pipe pipe = dbObject as Pipe;
            if (pipe == null)
            {
                return string.Empty;
            }
            return Extensions.ToCoordinateString(pipe.EndPoint.Y);
        }

        /// <summary>
        /// Minimum cover is taken from the pipe's own property and formatted as a distance.
        /// </summary>
        private static string GetMinimumCover(DBObject dbObject, Transaction ts, string attrName)
        {
            Pipe pipe = dbObject as Pipe;
            if (pipe == null)
            {
                return string.Empty;
            }
            return Extensions.ToDistanceString(pipe.MinimumCover);
        }
    }
}
