/*
 * Reads and edits pipe-network geometry and builds depth-based and connection-based attribute
 * columns. Compass direction and bearing strings come from the pipe and structure positions. Part
 * swaps and endpoint edits write into the drawing and then resize the structure at the edited end.
 * Depth work runs one way: a pipe object is turned into start and end elevations from the
 * measurement setting, sampled against its reference surface into cover values, and gathered
 * across all parts into depth bands that become new calculated attributes. Pipe-in and pipe-out
 * attributes are numbered per structure and kept unique by name across all structures.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Enums;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Wpf.Shared.Handles;
using Common = TELBEZO.CIM.PipePlanner.Classes.Common;

namespace TELBEZO.CIM.PipePlanner.Classes
{
    public partial class PartAttribute
    {
        /// <summary>
        /// Returns a compass octant string for the pipe as seen from the structure. The vector runs
        /// from the structure position to whichever pipe endpoint is farther from it, using XY
        /// only. A null pipe or structure gives an empty string.
        /// </summary>
        private string GetPipeDirection(Structure structure, Pipe pipe)
        {
            var direction = string.Empty;
            if (pipe == null || structure == null)
                return direction;

            // These are 3D distances, so endpoint elevation can affect which end is picked when
            // both ends lie at similar plan distances.
            var structurePipeStart = structure.Position.DistanceTo(pipe.StartPoint);
            var structurePipeEnd = structure.Position.DistanceTo(pipe.EndPoint);

            var structureStartPoint = new Point2d(structure.Position.X, structure.Position.Y);
            var structureEndPoint = structurePipeEnd > structurePipeStart ? new Point2d(pipe.EndPoint.X, pipe.EndPoint.Y) : new Point2d(pipe.StartPoint.X, pipe.StartPoint.Y);

            // The vector angle is converted from radians to degrees, counted counter-clockwise
            // from the positive X axis. For example, a vector of (1, 1) gives 45 degrees.
            var angle = structureStartPoint.GetVectorTo(structureEndPoint).Angle * 180 / Math.PI;

            // Folds the angle into the 0 to 360 range before the octant tests run.
            angle = angle > 360 ? angle - 360 : angle < 0 ? 360 + angle : angle;

            // Each octant is 45 degrees wide and centred on its compass point, so east covers both
            // 0 to 22.5 and 337.5 to 360. Tracing the earlier example, 45 degrees falls in 22.5 to
            // 67.5 and gives "NE", and 90 degrees gives "N".
            if (angle >= 0 && angle < 22.5)
                direction = "E";
            else if (angle >= 22.5 && angle < 67.5)
                direction = "NE";
            else if (angle >= 67.5 && angle < 112.5)
                direction = "N";
            else if (angle >= 112.5 && angle < 157.5)
                direction = "NW";
            else if (angle >= 157.5 && angle < 202.5)
                direction = "W";
            else if (angle >= 202.5 && angle < 247.5)
                direction = "SW";
            else if (angle >= 247.5 && angle < 292.5)
                direction = "S";
            else if (angle >= 292.5 && angle < 337.5)
                direction = "SE";
            else if (angle >= 337.5 && angle < 360)
                direction = "E";

            return direction;
        }
        /// <summary>
        /// Formats the pipe's bearing through the shared radian-to-bearing helper, or returns an
        /// empty string when the pipe is null.
        /// </summary>
        private string GetPipeBearingValue(Pipe pipe)
        {
            return pipe != null ? Common.RadianToBearing(pipe.Bearing) : string.Empty;
        }

        /// <summary>
        /// Changes a part to the family and size matching value, or stores value as the description
        /// when no match is found. It returns false when the object is not a Part, when value
        /// equals the current description, or when any step throws. Otherwise it returns true, even
        /// if no swap was needed.
        /// </summary>
        private bool SwapParts(DBObject dbObject, Transaction transaction, string value)
        {
            try
            {
                var dynPart = dbObject as Part;
                if (dynPart == null)
                    return false;
                if (value.Equals(dynPart.Description))
                    return false;
                var isPipe = dynPart is Pipe;
                // The network is opened to read its parts list name, and that name is then matched
                // against every parts list in the civil document's styles.
                var partsListName = (transaction.GetObject(dynPart.NetworkId, OpenMode.ForRead) as Network).PartsListName;
                PartsListCollection partsLists = Common.CivilDoc.Styles.PartsListSet;

                // FirstOrDefault gives ObjectId.Null when no parts list has that name, and the
                // search below then starts from a list holding only that null id.
                var networkPartListId = partsLists.Where(p => Common.CivilDoc.Styles.PartsListSet.GetName(p) == partsListName).FirstOrDefault();

                List<ObjectId> partsListIds = new List<ObjectId>() { networkPartListId };

                // Search order is the network's own parts list, then every other parts list, then
                // both again with the final argument set to false. The first non-null result stops
                // the search.
                var valueFamilyAndSizeIds = GetUpdatedPartFamilyAndSizeId(transaction, partsListIds, value, isPipe);
                if (valueFamilyAndSizeIds == null)
                {
                    var otherPartsLists = partsLists.Except(partsListIds).ToList();
                    valueFamilyAndSizeIds = GetUpdatedPartFamilyAndSizeId(transaction, otherPartsLists, value, isPipe);
                }
                if (valueFamilyAndSizeIds == null)
                {
                    valueFamilyAndSizeIds = GetUpdatedPartFamilyAndSizeId(transaction, partsListIds, value, isPipe, false);
                    if (valueFamilyAndSizeIds == null)
                    {
                        var otherPartsLists = partsLists.Except(partsListIds).ToList();
                        valueFamilyAndSizeIds = GetUpdatedPartFamilyAndSizeId(transaction, otherPartsLists, value, isPipe, false);
                    }
                }

                if (valueFamilyAndSizeIds != null)
                {
                    // Falls back to the part definition id when the part has no family id; see
                    // GetFamilyId.
                    var partFamilyId = GetFamilyId(dynPart);
                    var partFamily = transaction.GetObject(partFamilyId, OpenMode.ForRead, false, true) as PartFamily;
                    var currentPartSizeId = ObjectId.Null;
                    // Any failure while resolving the current size, such as a description missing
                    // from the family, is swallowed and leaves the id at Null. A Null id then
                    // forces the swap below.
                    try
                    {
                        currentPartSizeId = (transaction.GetObject(partFamily[dynPart.PartDescription], OpenMode.ForRead) as PartSize).Id;
                    }
                    catch
                    {
                    }

                    // The swap is skipped only when the current size resolves and is the same size
                    // that was found, which avoids rewriting a part that already matches.
                    if (currentPartSizeId == ObjectId.Null || currentPartSizeId != valueFamilyAndSizeIds.Item2)
                    {
                        dynPart.SwapPartFamilyAndSize(valueFamilyAndSizeIds.Item1, valueFamilyAndSizeIds.Item2);
                    }
                }
                else
                {
                    // When no parts list supplies a match, only the description text is changed
                    // and the part's family and size stay as they are.
                    dynPart.Description = value;
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the part's family id, or its part definition id when the family id is Null.
        /// </summary>
        private static ObjectId GetFamilyId(Part part)
        {
            var partFamilyId = ObjectId.Null;
            partFamilyId = part.PartFamilyId;
            if (partFamilyId == ObjectId.Null)
            {
                partFamilyId = part.PartDefId;
            }
            return partFamilyId;
        }

        /// <summary>
        /// Sets the Z of the pipe's start point, or of its end point when isEnd is true, from a
        /// crown, centreline or other elevation. It then resizes the structure attached to that
        /// end. The pipe must be open for write because its endpoint is assigned. Any exception
        /// returns false.
        /// </summary>
        private bool ElevationCalculation(double elevation, Pipe oPipe, Transaction transaction, bool isEnd, bool isCrown,bool isCenterline)
        {
            try
            {
                var objId = ObjectId.Null;

                if (!isEnd)
                {
                    // The value is converted to the elevation stored on the pipe end. Crown
                    // subtracts half the inner height, centreline uses the value as is, and
                    // anything else adds half the inner height.
                    var height = isCrown ? elevation - oPipe.InnerHeight / 2.0 : isCenterline ? elevation : elevation + oPipe.InnerHeight / 2.0;
                    // With a crown value of 100.0 and an inner height of 0.6, the stored Z is
                    // 100.0 - 0.3 = 99.7. Plan X and Y are kept.
                    Point3d pt = new Point3d(oPipe.StartPoint.X, oPipe.StartPoint.Y, height);
                    oPipe.StartPoint = pt;
                    objId = oPipe.StartStructureId;
                }
                else
                {
                    var height = isCrown ? elevation - oPipe.InnerHeight / 2.0 : isCenterline ? elevation : elevation + oPipe.InnerHeight / 2.0;
                    Point3d pt = new Point3d(oPipe.EndPoint.X, oPipe.EndPoint.Y, height);
                    oPipe.EndPoint = pt;
                    objId = oPipe.EndStructureId;
                }
                // A free pipe end has no structure id, so no resize happens there.
                if (objId != ObjectId.Null)
                {
                    var structure = transaction.GetObject(objId, OpenMode.ForWrite) as Structure;

                    // Automatic rim surface adjustment is switched off around ResizeByPipeDepths
                    // and is switched back on only if it was on before, so the structure's
                    // original setting is kept.
                    var referenceFl = false;
                    if (structure.AutomaticRimSurfaceAdjustment)
                    {
                        structure.AutomaticRimSurfaceAdjustment = false;
                        referenceFl = true;
                    }
                    structure.ResizeByPipeDepths();
                    if (referenceFl)
                    {
                        structure.AutomaticRimSurfaceAdjustment = true;
                    }
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Works like ElevationCalculation, but the parameter named elevation becomes the X
        /// coordinate of the chosen endpoint, while Y and Z are kept. The attached structure is
        /// then resized with the same rim-adjustment handling.
        /// </summary>
        private bool EastingCalculation(double elevation, Pipe oPipe, Transaction transaction, bool isEnd)
        {
            try
            {
                var objId = ObjectId.Null;

                if (!isEnd)
                {
                    Point3d pt = new Point3d(elevation, oPipe.StartPoint.Y, oPipe.StartPoint.Z);
                    oPipe.StartPoint = pt;
                    objId = oPipe.StartStructureId;
                }
                else
                {
                    Point3d pt = new Point3d(elevation, oPipe.EndPoint.Y, oPipe.EndPoint.Z);
                    oPipe.EndPoint = pt;
                    objId = oPipe.EndStructureId;
                }
                if (objId != ObjectId.Null)
                {
                    var structure = transaction.GetObject(objId, OpenMode.ForWrite) as Structure;

                    var referenceFl = false;
                    if (structure.AutomaticRimSurfaceAdjustment)
                    {
                        structure.AutomaticRimSurfaceAdjustment = false;
                        referenceFl = true;
                    }
                    structure.ResizeByPipeDepths();
                    if (referenceFl)
                    {
                        structure.AutomaticRimSurfaceAdjustment = true;
                    }
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Works like EastingCalculation, but the value replaces the Y coordinate of the chosen
        /// endpoint.
        /// </summary>
        private bool NorthingCalculation(double elevation, Pipe oPipe, Transaction transaction, bool isEnd)
        {
            try
            {
                var objId = ObjectId.Null;

                if (!isEnd)
                {
                    Point3d pt = new Point3d( oPipe.StartPoint.X, elevation, oPipe.StartPoint.Z);
                    oPipe.StartPoint = pt;
                    objId = oPipe.StartStructureId;
                }
                else
                {
                    Point3d pt = new Point3d(oPipe.EndPoint.X, elevation, oPipe.EndPoint.Z);
                    oPipe.EndPoint = pt;
                    objId = oPipe.EndStructureId;
                }
                if (objId != ObjectId.Null)
                {
                    var structure = transaction.GetObject(objId, OpenMode.ForWrite) as Structure;

                    var referenceFl = false;
                    if (structure.AutomaticRimSurfaceAdjustment)
                    {
                        structure.AutomaticRimSurfaceAdjustment = false;
                        referenceFl = true;
                    }
                    structure.ResizeByPipeDepths();
                    if (referenceFl)
                    {
                        structure.AutomaticRimSurfaceAdjustment = true;
                    }
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Samples the cover between the pipe's reference surface and the given start and end
        /// elevations. The sample count is the 2D centre-to-centre length divided by the
        /// sample-interval setting, truncated and raised to at least 2. For example, a length of 47
        /// with an interval of 10 gives 4 samples, and a length of 15 gives 1, which is raised to
        /// 2.
        /// </summary>
        private static List<decimal> GetPipeDepthAtSampleInterval(Pipe pipe, Transaction tr, double pipeStartElevation, double pipeEndElevation, List<string> errorPipes)
        {
            var depthValue = new List<decimal>();
            try
            {
                var surfaceId = pipe.RefSurfaceId;
                // The reference surface is read as a TinSurface, and the cast gives null when it
                // is some other surface type.
                var surface = tr.GetObject(surfaceId, OpenMode.ForRead) as TinSurface;
                bool slopError = false;
                var noOfPoints = 0;

                noOfPoints = (int)(pipe.Length2DCenterToCenter / UserSettings.Default.SampleInterval);
                if (noOfPoints < 2)
                {
                    noOfPoints = 2;
                }
                depthValue = GetMinCoverAlongPipe(pipe, pipeStartElevation, pipeEndElevation, noOfPoints, surface, pipe.Slope, out slopError);

            }
            catch (Autodesk.Civil.PointNotOnEntityException)
            {
                errorPipes.Add(pipe.Name);
                return null;
            }
            return depthValue;
        }

        /// <summary>
        /// Returns one cover value per sample: surface elevation minus pipe elevation at that
        /// point. A positive value means the surface lies above the pipe. Samples sit at parameters
        /// i * side for i from 0 to noOfPoints - 1, so the far end of the pipe is not sampled. For
        /// example, 4 samples on a polyline whose end parameter is 1 fall at 0, 0.25, 0.5 and 0.75.
        /// </summary>
        private static List<decimal> GetMinCoverAlongPipe(Pipe pipe, double startElv, double endElv, int noOfPoints, Autodesk.Civil.DatabaseServices.Surface tinSurface, double slope, out bool pnoeFound)
        {
            pnoeFound = false;
            var poly = new Autodesk.AutoCAD.DatabaseServices.Polyline3d();
            double side;
            // For sub-entity type 257, a two-vertex 3D polyline is built from the plan endpoints
            // at the supplied elevations. Pipe elevation at each sample is then read directly off
            // that line.
            if ((int)pipe.SubEntityType == 257)
            {
                var points = new Point3dCollection();
                var k = new Point3d(pipe.StartPoint.X, pipe.StartPoint.Y, startElv);
                var n = new Point3d(pipe.EndPoint.X, pipe.EndPoint.Y, endElv);
                points.Add(k);
                points.Add(n);
                poly = new Autodesk.AutoCAD.DatabaseServices.Polyline3d(Autodesk.AutoCAD.DatabaseServices.Poly3dType.SimplePoly, points, false);
                side = poly.EndParam / noOfPoints;
            }
            else
            {
                // In every other case, the pipe's 2D curve is divided by parameter, and elevation
                // is built from startElv plus slope times the length along the curve.
                side = pipe.Curve2d.GetParameterOf(pipe.Curve2d.EndPoint) / noOfPoints;
            }

            var minCovers = new List<decimal>();
            for (int i = 0; i < noOfPoints; i++)
            {
                if ((int)pipe.SubEntityType == 257)
                {
                    var point = poly.GetPointAtParameter(i * side);
                    var cover = tinSurface.FindElevationAtXY(point.X, point.Y) - point.Z;
                    minCovers.Add((decimal)cover);
                }
                else
                {
                    var point = pipe.Curve2d.EvaluatePoint(i * side);

                    var surfaceElevation = tinSurface.FindElevationAtXY(point.X, point.Y);

                    var segHeight = pipe.Curve2d.GetLength(pipe.Curve2d.GetParameterOf(pipe.Curve2d.StartPoint), pipe.Curve2d.GetParameterOf(point));

                    // Slope is a ratio, so it is multiplied directly by the distance along the
                    // curve. For example, a slope of 0.02 over 50 units gives a rise of 1.0 above
                    // startElv.
                    var conHeight = slope * segHeight;
                    var pipeElevation = startElv + conHeight;

                    double cover = surfaceElevation - pipeElevation;

                    minCovers.Add((decimal)cover);
                }
            }



            return minCovers;
        }
        /// <summary>
        /// Builds the "Length (Depth a-b)" calculated columns that cover the depth range of the
        /// given parts. Band bounds come either from a fixed interval or from the user's configured
        /// depth ranges. New ids count upward from attributeId. A band whose start and end already
        /// appear in partAttributes, or among the bands created in this call, is skipped. The
        /// result is sorted by StartRange.
        /// </summary>
        internal static List<PartAttribute> GetCalculatedAttributes(List<PipeNetworkPart> pipeNetworkParts, Document document, int attributeId, List<PartAttribute> partAttributes)
        {
            var calculatedAttributes = new List<PartAttribute>();
            using (var tr = document.Database.TransactionManager.StartTransaction())
            {
                var minDepth = decimal.MaxValue;
                var maxDepth = decimal.MinValue;
                List<string> errorPipes = new List<string>();
                foreach (var pipeNetworkPart in pipeNetworkParts)
                {
                    try
                    {
                        // Non-pipe parts and pipes off their surface come back as null and are
                        // skipped. Any other exception for a part, such as a missing elevation, is
                        // swallowed by the catch below, and that part is also skipped.
                        var lstPipeDepthsAtInterval = GetPipeDepthAtSampleInterval(Common.GetDbObjectFromHandleReadMode(pipeNetworkPart.NetworkPartId, tr), tr, errorPipes);
                        if (lstPipeDepthsAtInterval == null)
                        {
                            continue;
                        }
                        // The sampled cover values are stored on the part so later length-per-band
                        // work can use them.
                        pipeNetworkPart.LstPipeDepthsAtInterval = lstPipeDepthsAtInterval;
                        // The extents are rounded outward to whole units. For example, covers from
                        // 1.3 to 4.2 give a minimum of 1 and a maximum of 5, and the overall range
                        // keeps the lowest minimum and the highest maximum across all parts.
                        var minDepthExtents = Math.Floor(lstPipeDepthsAtInterval.Min());
                        var maxDepthExtents = Math.Ceiling(lstPipeDepthsAtInterval.Max());
                        if (minDepthExtents < minDepth)
                        {
                            minDepth = minDepthExtents;
                        }
                        if (maxDepthExtents > maxDepth)
                        {
                            maxDepth = maxDepthExtents;
                        }

                    }
                    catch
                    {
                    }

                }
                // The missing-surface report is shown before the early return below, so it still
                // appears when no pipe produced any depths.
                if (errorPipes.Count > 0)
                {
                    ShowPipeReferenceSurfaceNotFoundError(errorPipes);
                }

                // The sentinels remain only when no part produced a depth list, and then no bands
                // are created.
                if (minDepth == decimal.MaxValue || maxDepth == decimal.MinValue)
                {
                    return calculatedAttributes;
                }

                if (UserSettings.Default.RangeType == RangeType.Interval)
                {
                    var minRangeExtent = 0.0M;
                    var maxRangeExtent = 0.0M;
                    IEnumerable<PartAttribute> existingAttributes = partAttributes.Where((p) =>
                    {
                        return p.AttributeGroup == Enums.AttributeGroup.Calculated_Fields && p.IsDynamicAttribute;
                    });

                    // Existing dynamic calculated columns widen the range, so bands already shown
                    // keep their place within the interval grid. For example, depths 2 to 4 with
                    // an existing band starting at 0 make the loop start at 0.
                    if (existingAttributes.Count() > 0)
                    {
                        minRangeExtent = existingAttributes.Min((p) =>
                        {
                            return p.StartRange;
                        });
                        if (minDepth > minRangeExtent)
                        {
                            minDepth = minRangeExtent;
                        }

                        maxRangeExtent = existingAttributes.Max((p) =>
                        {
                            return p.EndRange;
                        });
                        if (maxDepth < maxRangeExtent)
                        {
                            maxDepth = maxRangeExtent;
                        }

                    }

                    var minDepthInterval = minDepth;
                    var maxDepthInterval = maxDepth;


                    var startRange = minDepthInterval;
                    var endRange = startRange + ((Decimal)UserSettings.Default.RangeInterval);
                    // The do-while loop always emits at least the first band, even when it reaches
                    // past maxDepth. Later bands are added while their start stays below maxDepth.
                    // For example, min 0, max 5 and interval 2 give 0-2, 2-4 and 4-6. A
                    // RangeInterval of zero or less would keep this loop from ending.
                    do
                    {
                        if (!calculatedAttributes.Any((a) => { return a.StartRange == startRange && a.EndRange == endRange; }) && !partAttributes.Any((a) => { return a.StartRange == startRange && a.EndRange == endRange; }))
                        {
                            calculatedAttributes.Add(new PartAttribute()
                            {
                                Id = ++attributeId,
                                Name = "Length (Depth " + startRange.ToString() + "-" + endRange.ToString() + ")",
                                DisplayName = "Length\n(Depth " + startRange.ToString() + "-" + endRange.ToString() + ")",
                                AttributeGroup = Enums.AttributeGroup.Calculated_Fields,
                                IsReadOnly = true,
                                NetworkType = NetworkType.Pipe,
                                EndRange = endRange,
                                StartRange = startRange,
                                DataType = AttributeDataType.DoubleAttribute,
                                IsDynamicAttribute = true,
                            });
                        }
                        startRange = endRange;
                        endRange = startRange + ((Decimal)UserSettings.Default.RangeInterval);
                    } while (startRange < maxDepthInterval);
                }
                else
                {
                    // Configured ranges are emitted as they are, whatever the measured depths.
                    // Only the duplicate check filters them.
                    foreach (DepthRange dr in UserSettings.Default.DepthRangeSettings)
                    {
                        decimal startRange = (decimal)dr.RangeStart;
                        decimal endRange = (decimal)dr.RangeEnd;

                        if (!calculatedAttributes.Any((a) => { return a.StartRange == startRange && a.EndRange == endRange; }) && !partAttributes.Any((a) => { return a.StartRange == startRange && a.EndRange == endRange; }))
                        {
                            calculatedAttributes.Add(new PartAttribute()
                            {
                                Id = ++attributeId,
                                Name = "Length (Depth " + startRange.ToString() + "-" + endRange.ToString() + ")",
                                DisplayName = "Length\n(Depth " + startRange.ToString() + "-" + endRange.ToString() + ")",
                                AttributeGroup = Enums.AttributeGroup.Calculated_Fields,
                                IsReadOnly = true,
                                NetworkType = NetworkType.Pipe,
                                EndRange = endRange,
                                StartRange = startRange,
                                DataType = AttributeDataType.DoubleAttribute,
                                IsDynamicAttribute = true,
                            });
                        }
                    }
                }


            }


            return calculatedAttributes.OrderBy((a) => { return a.StartRange; }).ToList();
        }

        /// <summary>
        /// Shows a modal report, owned by the planner edit window, that lists in a single PipeName
        /// column each pipe whose depth sampling failed. The caller only calls it when there is at
        /// least one name.
        /// </summary>
        private static void ShowPipeReferenceSurfaceNotFoundError(List<string> errorPipes)
        {
            System.Data.DataTable table = new System.Data.DataTable("Error");
            if (errorPipes.Count > 0)
                table.Columns.Add("PipeName");
            foreach (var error in errorPipes)
            {
                var errorDetails = table.NewRow();
                errorDetails["PipeName"] = error;
                table.Rows.Add(errorDetails);
            }

            var frmError = new DataTableReportForm(Commands.CivilAddIn.Environment.ApplicationDisplayName, "Pipe depth calculations could not be calculated for these pipes because some or all of the reference surfaces don't completely cover the pipes", table);
            frmError.ShowDialog(new Win32WinFormWrapper(PipePlannerEditWindow.Instance));
        }

        /// <summary>
        /// Turns a pipe into start and end elevations according to the measurement setting and then
        /// samples its cover. The exact type check means only objects whose runtime type is Pipe
        /// are sampled, and anything else returns null.
        /// </summary>
        private static List<decimal> GetPipeDepthAtSampleInterval(DBObject dBObject, Transaction tr, List<string> errorPipes)
        {
            if (dBObject.GetType() == typeof(Pipe))
            {
                var pipe = dBObject as Pipe;

                // A temporary instance is created only to call the instance elevation getters.
                var attribute = new PartAttribute();
                var pipeStartElevation = 0.0;
                var pipeEndElevation = 0.0;
                // Top adds the wall thickness to the crown and Bottom subtracts it from the
                // invert. For example, a crown of 98.50 with a 0.05 wall gives a top of 98.55. Any
                // other measurement value leaves both elevations at 0.0.
                if(UserSettings.Default.Measurement == Measurement.Top)
                {
                    // Value throws when a getter returns no elevation, and the caller's per-part
                    // catch then skips the pipe.
                    pipeStartElevation = attribute.GetPipeStartCrownElevation(pipe).Value + pipe.WallThickness;
                    pipeEndElevation = attribute.GetPipeEndCrownElevation(pipe).Value + pipe.WallThickness;
                }
                else if(UserSettings.Default.Measurement == Measurement.Crown)
                {
                    pipeStartElevation = attribute.GetPipeStartCrownElevation(pipe).Value;
                    pipeEndElevation = attribute.GetPipeEndCrownElevation(pipe).Value;
                }else if(UserSettings.Default.Measurement == Measurement.Invert)
                {
                    pipeStartElevation = attribute.GetPipeStartInvertElevation(pipe).Value;
                    pipeEndElevation = attribute.GetPipeEndInvertElevation(pipe).Value;
                }
                else if(UserSettings.Default.Measurement == Measurement.Bottom)
                {
                    pipeStartElevation = attribute.GetPipeStartInvertElevation(pipe).Value - pipe.WallThickness;
                    pipeEndElevation = attribute.GetPipeEndInvertElevation(pipe).Value - pipe.WallThickness;
                }
                return GetPipeDepthAtSampleInterval(pipe, tr, pipeStartElevation, pipeEndElevation, errorPipes);
            }
            return null;
        }

        /// <summary>
        /// Creates numbered pipe-in or pipe-out columns for structures. Numbering restarts at 1 on
        /// each structure and counts only connected pipes flowing in the direction that
        /// attributeGroup selects. Names are kept unique, so the result has as many columns as the
        /// largest such count on any one structure. For example, structures with 2 and 3 inflowing
        /// pipes give columns 1, 2 and 3. The transaction comes from the shared CAD document, not
        /// from a passed document.
        /// </summary>
        internal static List<PartAttribute> GetPipeInOutAttributes(List<PipeNetworkPart> pipeNetworkParts, int attributeId, string propertyName, AttributeGroup attributeGroup, PartAttribute partAttributePipeInOut)
        {
            var pipeInAttributes = new List<PartAttribute>();
            using (var tr = Common.CADDoc.Database.TransactionManager.StartTransaction())
            {
                var structures = pipeNetworkParts.Where((x) => { return x.Type == NetworkType.Structure; }).ToList();
                for (int i = 0; i < structures.Count(); i++)
                {
                    try
                    {
                        var dBObject = Common.GetDbObjectFromHandleReadMode(structures[i].NetworkPartId, tr);
                        if (dBObject.GetType() == typeof(Structure))
                        {
                            var structure = dBObject as Structure;
                            int n = 1;
                            for (int j = 0; j < structure.ConnectedPipesCount; j++)
                            {
                                var networkPart = tr.GetObject(structure.get_ConnectedPipe(j), OpenMode.ForRead);
                                // Groups other than Pipe_In and Pipe_Out match no pipe, so they
                                // yield no columns.
                                if ((attributeGroup == AttributeGroup.Pipe_In && structure.IsConnectedPipeFlowingIn(j)) || (attributeGroup == AttributeGroup.Pipe_Out && structure.IsConnectedPipeFlowingOut(j)))
                                {
                                    var name = propertyName + " " + n.ToString() + "(" + attributeGroup.ReplaceUnderScoreToBlank() + ")";

                                    var displayName = propertyName + " " + n.ToString() + "\n(" + attributeGroup.ReplaceUnderScoreToBlank() + ")";
                                    if (pipeInAttributes.Where((x) => { return x.Name == name; }).Count() == 0)
                                    {
                                        // Read-only state and data type are copied from the
                                        // template attribute passed in, and PipeIndex records
                                        // which numbered connection the column refers to.
                                        pipeInAttributes.Add(new PartAttribute
                                        {
                                            Id = ++attributeId,
                                            Name = name,
                                            DisplayName = displayName,
                                            AttributeGroup = attributeGroup,
                                            AttributeType = Enums.AttributeType.Custom,
                                            IsReadOnly = partAttributePipeInOut.IsReadOnly,
                                            NetworkType = NetworkType.Structure,
                                            PipeIndex = n,
                                            DataType = partAttributePipeInOut.DataType,
                                            IsDynamicAttribute = true,
                                        });
                                    }
                                    n = n + 1;
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            return pipeInAttributes;
        }
    }
}
