/*
 * Helpers for Civil 3D pipe network parts. They label the compass direction from a structure to a
 * pipe, format pipe bearings, and swap a part's family and size to match a description. They also
 * move a pipe endpoint's elevation, X or Y and then resize the connected structure.
 * GetC3DAttributes drives the depth work: it samples surface-minus-invert depths along each pipe,
 * stores the samples on each network part, finds the overall rounded depth range, and turns that
 * range into read-only depth-band attributes sorted by start range. Pipes whose positions cannot
 * be found on the surface are listed in a modal report dialog.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using TELBEZO.CIM.PipePlanner.Enums;

using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.Util.CommonDialogs;

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace TELBEZO.CIM.PipePlanner.Classes
{
    /// <summary>
    /// Pipe Attribute class which is used to hold attributes. This class is used in
    /// Pipe Planner to represent pipe attributes from the civil3d drawings. 
    /// </summary>
    public partial class PartAttribute
    {
        /// <summary>
        /// Returns a compass label such as "N" or "SE" for the horizontal direction from the
        /// structure toward the pipe. Only X and Y are used, so elevations have no effect.
        /// </summary>
        private string GetDirectionFromStructureToPipe(Structure structure, Pipe pipe)
        {
            string retValue = string.Empty;

            // A null pipe or structure gives an empty string rather than an exception.
            if (pipe == null || structure == null) { return retValue; }

            // Both endpoint distances are 3D, because the positions still carry Z here. They are
            // used only to decide which end is farther away.
            double distanceFromStratToStructure = structure.Position.DistanceTo(pipe.StartPoint);
            double distanceFromEndToStructure = structure.Position.DistanceTo(pipe.EndPoint);

            Point2d structurePoint2d = new Point2d(structure.Position.X, structure.Position.Y);
            // The farther endpoint is chosen, so the vector points from the structure along the
            // pipe's run instead of to the end touching the structure. When the two distances are
            // equal, the start point is used.
            Point2d pipePoint2d = distanceFromEndToStructure > distanceFromStratToStructure ? new Point2d(pipe.EndPoint.X, pipe.EndPoint.Y) :
               new Point2d(pipe.StartPoint.X, pipe.StartPoint.Y);

            // Vector2d.Angle is measured from the +X axis in radians. It is converted to a bearing
            // measured clockwise from north (+Y). Sectors are 45 degrees wide and centred on
            // multiples of 45, with 0 labelled N. For example, a bearing of 30° gives NE and
            // 350° gives N.
            double radians = structurePoint2d.GetVectorTo(pipePoint2d).Angle;
            double degrees = 90 - ((radians * 180) / Math.PI);
            // Vector2d.Angle lies in [0, 2π), so 90 minus it falls between -270 and 90. Only the
            // negative branch ever applies. For example, a vector toward -Y has an angle of 3π/2,
            // giving 90 - 270 = -180, which becomes 180 and maps to S.
            degrees = degrees > 360 ? degrees - 360 : (degrees < 0 ? 360 + degrees : degrees);

            // Each lower bound is inclusive and each upper bound is exclusive, so exactly 22.5
            // gives NE and exactly 67.5 gives E.
            if (degrees >= 0 && degrees < 22.5)
            {
                retValue = "N"; //North
            }
            else if (degrees >= 22.5 && degrees < 67.5)
            {
                retValue = "NE"; //Northeast
            }
            else if (degrees >= 67.5 && degrees < 112.5)
            {
                retValue = "E"; //East
            }
            else if (degrees >= 112.5 && degrees < 157.5)
            {
                retValue = "SE"; //Southeast
            }
            else if (degrees >= 157.5 && degrees < 202.5)
            {
                retValue = "S"; //South
            }
            else if (degrees >= 202.5 && degrees < 247.5)
            {
                retValue = "SW"; //Southwest
            }
            else if (degrees >= 247.5 && degrees < 292.5)
            {
                retValue = "W"; //West
            }
            else if (degrees >= 292.5 && degrees < 337.5)
            {
                retValue = "NW"; //Northwest
            }
            else if (degrees >= 337.5 && degrees < 360)
            {
                retValue = "N"; //North
            }
            return retValue;
        }

        /// <summary>
        /// Returns the pipe's Bearing formatted by Common.BearingToString, or an empty string when
        /// there is no pipe.
        /// </summary>
        private string GetBearing(Pipe pipe)
        {
            if (pipe != null)
            {
                return Common.BearingToString(pipe.Bearing);
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Applies a description to a pipe or structure part. It first tries to find a matching
        /// part family and size and swap to it. When no match exists, it only sets the Description
        /// text. Returns true when either change was made. Returns false for non-parts, for an
        /// unchanged description, or for any exception.
        /// </summary>
        private bool ApplyPartDescriptionForPart(DBObject dBObject, Transaction tr, string partDescription)
        {
            try
            {
                Part part = dBObject as Part;
                // Objects that are not Civil 3D parts are ignored.
                if (part == null) { return false; }

                //If the description is the same as the description that needs to be assigned
                // then return false, this prevent unnecessary repetitions of the same command.
                if (partDescription.Equals(part.Description)) { return false; }

                // Tells GetChangedPartFamilyAndSize whether to look among pipe families or
                // structure families.
                bool isPipePart = dBObject as Pipe != null;

                //Retrieve information about which parts list we are using 
                string partsListName = (tr.GetObject(part.NetworkId, OpenMode.ForRead) as Network).PartsListName;

                //Get C3D part part parts list from PartsListSet
                PartsListCollection partsListSet = Common.GetActiveDocument().Styles.PartsListSet;
                // Picks the parts list whose name matches the network's parts list. If none
                // matches, FirstOrDefault yields ObjectId.Null.
                ObjectId pipePartsList = partsListSet.Where((c) =>
                {
                    return (tr.GetObject(c, OpenMode.ForRead) as PartsList).Name == partsListName;
                }).FirstOrDefault();
                // This list holds only the network's own parts list and is searched first. The
                // remaining lists of the set are derived from it with Except.
                List<ObjectId> prioritizedPartsList = new List<ObjectId>() { pipePartsList };

                //Get changed Part Description.
                Tuple<ObjectId, ObjectId> partChanged = GetChangedPartFamilyAndSize(tr, prioritizedPartsList, partDescription, isPipePart, true);
                // The search runs in at most four passes and stops at the first hit: own list with
                // the flag true, other lists with true, own list with false, then other lists with
                // false.
                if (partChanged == null)
                {
                    List<ObjectId> prioritizedPartsListRestOfTheList = partsListSet.Except(prioritizedPartsList).ToList();
                    partChanged = GetChangedPartFamilyAndSize(tr, prioritizedPartsListRestOfTheList, partDescription, isPipePart, true);
                }
                if (partChanged == null)
                {
                    // Only reached when neither true-flag pass found a match.
                    partChanged = GetChangedPartFamilyAndSize(tr, prioritizedPartsList, partDescription, isPipePart, false);

                    if (partChanged == null)
                    {
                        List<ObjectId> prioritizedPartsListRestOfTheList = partsListSet.Except(prioritizedPartsList).ToList();
                        partChanged = GetChangedPartFamilyAndSize(tr, prioritizedPartsListRestOfTheList, partDescription, isPipePart, false);
                    }
                }

                // Item1 is the family ObjectId and Item2 is the size ObjectId passed to
                // SwapPartFamilyAndSize.
                if (partChanged != null)
                {
                    //Swap part size
                    ObjectId partFamilyId = GetPartFamilyOrDefinitionId(part);
                    // This GetObject overload is called with openErased false and
                    // forceOpenOnLockedLayer true, so parts on locked layers can still be read.
                    PartFamily partFamily = (tr.GetObject(partFamilyId, OpenMode.ForRead, false, true) as PartFamily);
                    ObjectId partSizeId = ObjectId.Null;
                    try
                    {
                        // The current size is looked up in the family by the part's current
                        // PartDescription. Any lookup failure is swallowed and leaves partSizeId
                        // as Null.
                        partSizeId = (tr.GetObject(partFamily[part.PartDescription], OpenMode.ForRead) as PartSize).Id;
                    }
                    catch { }
                    // A swap happens when the current size could not be resolved or differs from
                    // the target. This avoids a redundant swap when the part already has that
                    // size.
                    if (partSizeId == ObjectId.Null || partSizeId != partChanged.Item2)
                    {
                        part.SwapPartFamilyAndSize(partChanged.Item1, partChanged.Item2);
                    }

                }
                else
                {
                    // With no matching family and size anywhere, only the free-text Description
                    // changes, and the geometry stays as it is.
                    part.Description = partDescription;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Uses the part family id when set and otherwise falls back to the part definition id. It
        /// may still return Null if both are unset.
        /// </summary>
        private static ObjectId GetPartFamilyOrDefinitionId(Part part)
        {
            ObjectId retObjectId = ObjectId.Null;
            retObjectId = part.PartFamilyId;
            if (retObjectId == ObjectId.Null)
            {
                retObjectId = part.PartDefId;
            }
            return retObjectId;
        }
        /// <summary>
        /// Moves the pipe's start or end point to a Z derived from a new invert, then resizes the
        /// structure at that end. Returns false on any exception, and changes already made before
        /// the failure stay in place.
        /// </summary>
        private bool ChangePipeInvert(double newPipeInvert, Pipe pipe, Transaction tr, bool isEndPoint, bool isCrossPipe, bool isOpenCutPipe)
        {
            try
            {
                ObjectId objectIdToResize = ObjectId.Null;

                //Change the depth of directly connected structure 
                if (!isEndPoint)
                {
                    // Cross pipes place Z half the inner diameter or width below the invert,
                    // open-cut pipes use the invert directly, and all others place Z half the
                    // inner height above it. For example, invert 100.0 with inner height 0.6 gives
                    // Z 100.3.
                    double newStructureDepth = isCrossPipe ? newPipeInvert - pipe.InnerDiameterOrWidth / 2 : isOpenCutPipe ? newPipeInvert :
                                       (newPipeInvert + pipe.InnerHeight / 2);
                    Point3d basePoint = new Point3d(pipe.StartPoint.X, pipe.StartPoint.Y, newStructureDepth);
                    // Only the chosen endpoint's Z changes; X and Y are copied from the current
                    // point.
                    pipe.StartPoint = basePoint;
                    objectIdToResize = pipe.StartStructureId;
                }
                else
                {
                    double newStructureDepth = isCrossPipe ? newPipeInvert - pipe.InnerDiameterOrWidth / 2 : isOpenCutPipe ? newPipeInvert :
                                       (newPipeInvert + pipe.InnerHeight / 2);
                    Point3d basePoint = new Point3d(pipe.EndPoint.X, pipe.EndPoint.Y, newStructureDepth);
                    pipe.EndPoint = basePoint;
                    objectIdToResize = pipe.EndStructureId;
                }

                // A pipe end without a connected structure has a Null id, so only the point is
                // moved.
                if (objectIdToResize != ObjectId.Null)
                {
                    Structure structure = tr.GetObject(objectIdToResize, OpenMode.ForWrite) as Structure;

                    bool autieRimFlag = false;
                    // Automatic rim adjustment is switched off while ResizeByPipeDepths runs and
                    // switched back on afterwards, and only if it was on before.
                    if (structure.AutomaticRimSurfaceAdjustment)
                    {
                        structure.AutomaticRimSurfaceAdjustment = false;
                        autieRimFlag = true;
                    }
                    structure.ResizeByPipeDepths();
                    if (autieRimFlag)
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
        /// Same flow as ChangePipeInvert, but it replaces the X coordinate of the chosen endpoint
        /// with newStation and keeps Y and Z. It then resizes the connected structure with rim
        /// adjustment suspended.
        /// </summary>
        private bool ChangePipeStartStation(double newStation, Pipe pipe, Transaction tr, bool isEndPoint)
        {
            try
            {
                ObjectId objectIdToResize = ObjectId.Null;

                //Change the depth of directly connected structure 
                if (!isEndPoint)
                {
                    // The station value is written straight into X, so it is treated as a drawing
                    // X coordinate.
                    Point3d basePoint = new Point3d(newStation, pipe.StartPoint.Y, pipe.StartPoint.Z);
                    pipe.StartPoint = basePoint;
                    objectIdToResize = pipe.StartStructureId;
                }
                else
                {

                    Point3d basePoint = new Point3d(newStation, pipe.EndPoint.Y, pipe.EndPoint.Z);
                    pipe.EndPoint = basePoint;
                    objectIdToResize = pipe.EndStructureId;
                }

                if (objectIdToResize != ObjectId.Null)
                {
                    Structure structure = tr.GetObject(objectIdToResize, OpenMode.ForWrite) as Structure;

                    bool autieRimFlag = false;
                    if (structure.AutomaticRimSurfaceAdjustment)
                    {
                        structure.AutomaticRimSurfaceAdjustment = false;
                        autieRimFlag = true;
                    }
                    structure.ResizeByPipeDepths();
                    if (autieRimFlag)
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
        /// Same flow as ChangePipeStartStation, but it replaces Y with newNorthing and keeps X and
        /// Z.
        /// </summary>
        private bool ChangePipeStartNorthing(double newNorthing, Pipe pipe, Transaction tr, bool isEndPoint)
        {
            try
            {
                ObjectId objectIdToResize = ObjectId.Null;

                //Change the depth of directly connected structure 
                if (!isEndPoint)
                {
                    // Only Y changes for the start point, and the end point is handled the same
                    // way in the other branch.
                    Point3d basePoint = new Point3d(pipe.StartPoint.X, newNorthing, pipe.StartPoint.Z);
                    pipe.StartPoint = basePoint;
                    objectIdToResize = pipe.StartStructureId;
                }
                else
                {

                    Point3d basePoint = new Point3d(pipe.EndPoint.X, newNorthing, pipe.EndPoint.Z);
                    pipe.EndPoint = basePoint;
                    objectIdToResize = pipe.EndStructureId;
                }

                if (objectIdToResize != ObjectId.Null)
                {
                    Structure structure = tr.GetObject(objectIdToResize, OpenMode.ForWrite) as Structure;

                    bool autieRimFlag = false;
                    if (structure.AutomaticRimSurfaceAdjustment)
                    {
                        structure.AutomaticRimSurfaceAdjustment = false;
                        autieRimFlag = true;
                    }
                    structure.ResizeByPipeDepths();
                    if (autieRimFlag)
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
        /// Gets the depth of the Pipe at different interval along its length.
        /// </summary>
        private static List<decimal> GetPipeDepthsAtInterval(Pipe pipe, Transaction tr, double startPipeInvert, double endPipeInvert,
             List<string> pipesWithoutIntersection)
        {
            List<decimal> retList = new List<decimal>();
            try
            {
                // The pipe's reference surface is read as a TinSurface and becomes the ground
                // elevation source for every sample.
                ObjectId refSurfaceId = pipe.RefSurfaceId;
                TinSurface surface = (tr.GetObject(refSurfaceId, OpenMode.ForRead) as TinSurface);

                bool isCurve2d = false;
                int slicingCount = 0;
                // The cast truncates toward zero. For example, a length of 45 with a sample
                // interval of 10 gives 4 slices.
                slicingCount = (int)(pipe.Length2DCenterToCenter / UserSettings.Default.SampleInterval);
                // At least two samples are taken, so a pipe 15 long with an interval of 10 (1
                // slice) still gets 2.
                if (slicingCount < 2) { slicingCount = 2; }


                // Surface elevation minus invert is positive where ground lies above the invert. A
                // negative value means the invert sits above the surface.
                retList = GetPipeDepthsAtInterval(pipe, startPipeInvert, endPipeInvert, slicingCount, surface, pipe.Slope, out isCurve2d);

            }
            catch (Autodesk.Civil.PointNotOnEntityException)
            {
                // A sample point off the surface adds the pipe name to the caller's report list
                // and returns null so the caller skips this pipe. Other exceptions are not caught
                // here.
                pipesWithoutIntersection.Add(pipe.Name);
                return null;
            }

            return retList;
        }

        /// <summary> 
        /// Gets the depth of the Pipe at different interval along its length.
        /// </summary>
        /// <param name="slicingCount">Number of slices</param>
        private static List<decimal> GetPipeDepthsAtInterval(Pipe pipe, double startPipeInvert, double endPipeInvert, int slicingCount,
                                                                          Autodesk.Civil.DatabaseServices.Surface surface, double pipeSlope, out bool isCurve2d)
        {
            isCurve2d = false;
            // Used only for straight pipes, as a temporary 3D line from the start invert to the
            // end invert so Z can be interpolated.
            Polyline3d pipePolyline3d = new Polyline3d();
            double intervalParam = 0;

            if (pipe.SubEntityType == PipeSubEntityType.Straight)
            {
                Point3dCollection vertices = new Point3dCollection();
                Point3d startPoint = new Point3d(pipe.StartPoint.X, pipe.StartPoint.Y, startPipeInvert);
                Point3d endPoint = new Point3d(pipe.EndPoint.X, pipe.EndPoint.Y, endPipeInvert);
                vertices.Add(startPoint);
                vertices.Add(endPoint);

                pipePolyline3d = new Polyline3d(Poly3dType.SimplePoly, vertices, false);
                // Samples are spaced evenly by parameter, which on a two-vertex simple polyline is
                // proportional to distance along the line.
                intervalParam = pipePolyline3d.EndParam / slicingCount;
            }
            else
            {
                // Curved pipes are sampled along their 2D curve, with the step taken from the
                // parameter of the curve's end point.
                intervalParam = pipe.Curve2d.GetParameterOf(pipe.Curve2d.EndPoint) / slicingCount;
            }

            List<decimal> retList = new List<decimal>();

            // Samples run from i = 0 to slicingCount - 1, so the far end is never sampled. With 4
            // slices the samples fall at 0, 1/4, 1/2 and 3/4 of the run.
            for (int i = 0; i < slicingCount; i++)
            {
                if (pipe.SubEntityType == PipeSubEntityType.Straight)
                {
                    Point3d point = pipePolyline3d.GetPointAtParameter(i * intervalParam);

                    // On straight pipes the invert at each sample is the polyline's interpolated
                    // Z.
                    double diff_height = surface.FindElevationAtXY(point.X, point.Y) - point.Z;
                    retList.Add((decimal)diff_height);
                }
                else
                {

                    Autodesk.AutoCAD.Geometry.Point2d point = pipe.Curve2d.EvaluatePoint(i * intervalParam);
                    double surfaceElevation = surface.FindElevationAtXY(point.X, point.Y);

                    // Arc length from the curve start to the sample is used instead of
                    // straight-line distance, so the invert follows the curve.
                    double lengthFromStart = pipe.Curve2d.GetLength(pipe.Curve2d.GetParameterOf(pipe.Curve2d.StartPoint), pipe.Curve2d.GetParameterOf(point));
                    // Slope is taken as a rise-over-run ratio of the length from the start. For
                    // example, 0.02 over 50 units adds 1.0 to the start invert.
                    double incrementDepthForSlop = pipeSlope * lengthFromStart;

                    double structureInvert = startPipeInvert + incrementDepthForSlop;

                    // Depth is ground minus invert; for example, ground 105.0 over invert 101.0
                    // gives 4.0.
                    double diff_height = surfaceElevation - structureInvert;
                    retList.Add((decimal)diff_height);
                }
            }
            return retList;
        }

        /// <summary>
        /// Gets the C3D Attributes applicable for a model. Pipes with same range of depths counted
        /// and respective attributes are generated. 
        /// </summary>
        /// <param name="ReMainingAttributes">The calculated attribute based on the C3d model only. 
        /// Static Attribute will be added to this list at the end to form the C3D Attribute list.</param>
        internal static List<PartAttribute> GetC3DAttributes(List<PipeNetworkPart> networkParts, Autodesk.AutoCAD.ApplicationServices.Document activeDocument,
                                                                int UniqueId, List<PartAttribute> ReMainingAttributes)
        {

            // Collects only newly generated depth-band attributes; ReMainingAttributes is read but
            // never added to.
            List<PartAttribute> retPartAttributes = new List<PartAttribute>();

            // All network parts are read within this one transaction.
            using (Transaction tr = activeDocument.Database.TransactionManager.StartTransaction())
            {



                // Sentinel extremes. If no pipe yields depths, they stay unchanged and trigger the
                // empty return below.
                decimal minimumDepth = decimal.MaxValue;
                decimal maximumDepth = decimal.MinValue;

                List<string> pipesWithoutIntersection = new List<string>();

                foreach (PipeNetworkPart pipen in networkParts)
                {
                    try
                    {
                        // Resolves the network part record to its drawing Part before sampling.
                        Part part = Common.GetPartByPipeNetworkPartId(pipen.NetworkPartId, tr);
                        List<decimal> lstPipeDepthAtInterval = GetPipeDepthsAtInterval(part, tr, pipesWithoutIntersection);

                        // Null means the pipe was off the surface and already recorded for the
                        // report.
                        if (lstPipeDepthAtInterval == null) { continue; }
                        pipen.LstPipeDepthsAtInterval = lstPipeDepthAtInterval;
                        // Bounds are widened to whole units; for example, samples from 2.3 to 7.6
                        // give 2 and 8.
                        decimal minDepth = Math.Floor(lstPipeDepthAtInterval.Min());
                        decimal maxDepth = Math.Ceiling(lstPipeDepthAtInterval.Max());

                        if (minDepth < minimumDepth)
                        {
                            minimumDepth = minDepth;
                        }
                        if (maxDepth > maximumDepth)
                        {
                            maximumDepth = maxDepth;
                        }

                    }
                    catch { }
                }
                // The report opens as a modal dialog before any attributes are built.
                if (pipesWithoutIntersection.Count > 0)
                {
                    GenerateCannotResolveHeightReport(pipesWithoutIntersection);
                }

                // With no usable depths there is nothing to band, so the empty list is returned.
                if (minimumDepth == decimal.MaxValue || maximumDepth == decimal.MinValue) { return retPartAttributes; }

                // Interval mode builds fixed-width bands across the observed range. The other mode
                // uses the user-defined ranges as given.
                if (UserSettings.Default.RangeType == DepthRangeType.Interval)
                {
                    //consider the depth range as well when building the attribute list.

                    //Loop through attributes while calculating the min or max range
                    IEnumerable<PartAttribute> remainingAttributes = ReMainingAttributes.Where(attribute =>
                                                                    !attribute.IsDynamicAttribute);
                    // Non-dynamic attributes can widen the band range so their StartRange and
                    // EndRange are covered too. For example, pipe depths 2..8 with an attribute
                    // ending at 12 extend the range to 2..12.
                    if (remainingAttributes.Count() > 0)
                    {
                        decimal remainingAttributesMin = remainingAttributes.Min(attr => attr.StartRange);
                        if (minimumDepth > remainingAttributesMin)
                        { minimumDepth = remainingAttributesMin; }
                        decimal remainingAttributesMax = remainingAttributes.Max(attr => attr.EndRange);
                        if (maximumDepth < remainingAttributesMax)
                        { maximumDepth = remainingAttributesMax; }
                    }

                    decimal rangeStart = minimumDepth;
                    decimal rangeEnd = maximumDepth;
                    decimal rangeStartTemp = rangeStart;
                    //Subdepth 1 Generation
                    decimal mySubDepth1Start = rangeStartTemp;
                    // Each band is RangeInterval wide, and each band starts where the previous one
                    // ended.
                    decimal mySubDepth1End = mySubDepth1Start + (decimal)UserSettings.Default.RangeInterval;

                    // The do-while always emits at least one band, even when the interval exceeds
                    // the range. For example, with 3..8 and an interval of 2, it yields 3-5, 5-7
                    // and 7-9. It stops after 7-9 because the next band would start at 9, past 8.
                    do
                    {

                        // A band is skipped when an existing dynamic attribute already has exactly
                        // the same start and end, so repeated runs do not duplicate bands.
                        if (retPartAttributes.Any(p => p.Name == "Subdepth1-" + mySubDepth1Start.ToString() + "-" + mySubDepth1End.ToString() + "") || ReMainingAttributes.Any(attr => attr.IsDynamicAttribute && attr.StartRange == mySubDepth1Start && attr.EndRange == mySubDepth1End))
                        {
                            //If the record already exists then skip adding another record with the same depth.
                        }
                        else
                        {
                            // UniqueId is an int passed by value, so incrementing it gives each
                            // new attribute a distinct Id here without changing the caller's
                            // value.
                            retPartAttributes.Add(new PartAttribute()
                            {
                                Id = ++UniqueId,
                                Name = "Depth-" + mySubDepth1Start.ToString() + "-" + mySubDepth1End.ToString() + "ft",
                                DisplayName = "Depth-" + mySubDepth1Start.ToString() + "-" + mySubDepth1End.ToString() + "ft",
                                AttributeGroup = AttributeGroup.Calculated_Fields,
                                IsReadOnly = true,
                                NetworkType = NetworkType.Pipe,
                                EndRange = mySubDepth1End,
                                StartRange = mySubDepth1Start,
                                DataType = AttributeDataType.DoubleAttribute,
                                IsDynamicAttribute = true
                            });
                        }
                        // Bands are contiguous, so the next start equals the previous end.
                        mySubDepth1Start = mySubDepth1End;
                        mySubDepth1End = mySubDepth1Start + (decimal)UserSettings.Default.RangeInterval;

                    } while (mySubDepth1Start < rangeEnd);
                }
                else
                {
                    // User ranges are taken as configured and are not clipped to the observed pipe
                    // depths.
                    foreach (DepthRange dr in UserSettings.Default.DepthRangeSettings)
                    {
                        decimal rangeStart = (decimal)dr.RangeStart;
                        decimal rangeEnd = (decimal)dr.RangeEnd;

                        // Same duplicate rule as interval mode, comparing exact start and end
                        // values.
                        if (retPartAttributes.Any(p => p.Name == "Subdepth1-" + rangeStart.ToString() + "-" + rangeEnd.ToString() + "") || ReMainingAttributes.Any(attr => attr.IsDynamicAttribute && attr.StartRange == rangeStart && attr.EndRange == rangeEnd))
                        {
                            //If the record already exists then skip adding another record with the same depth.
                        }
                        else
                        {
                            retPartAttributes.Add(new PartAttribute()
                            {
                                Id = ++UniqueId,
                                Name = "Depth-" + rangeStart.ToString() + "-" + rangeEnd.ToString() + "ft",
                                DisplayName = "Depth-" + rangeStart.ToString() + "-" + rangeEnd.ToString() + "ft",
                                AttributeGroup = AttributeGroup.Calculated_Fields,
                                IsReadOnly = true,
                                NetworkType = NetworkType.Pipe,
                                EndRange = rangeEnd,
                                StartRange = rangeStart,
                                DataType = AttributeDataType.DoubleAttribute,
                                IsDynamicAttribute = true
                            });
                        }

                    }

                }
            }
            // Results are sorted by StartRange, so bands appear in depth order whichever mode
            // produced them.
            return retPartAttributes.OrderBy(p => p.StartRange).ToList();
        }

        /// <summary>
        /// Shows the names of pipes whose sample points fell off the surface in a one-column table
        /// inside a modal dialog.
        /// </summary>
        private static void GenerateCannotResolveHeightReport(List<string> pipesWithoutIntersection)
        {
            //Generate the Number of Pipes vs Sampling interval.
            DataTable dataTable = new DataTable("PipePlannerReport");
            // The PipeName column is added only when there are names. The caller only calls this
            // method with a non-empty list, so the rows below always have a column to fill.
            if (pipesWithoutIntersection.Count > 0)
            {
                dataTable.Columns.Add("PipeName");
            }

            foreach (string s in pipesWithoutIntersection)
            {
                // One row per pipe name, in the order the names were collected.
                DataRow dRow = dataTable.NewRow();
                dRow["PipeName"] = s;
                dataTable.Rows.Add(dRow);
            }

            //Show datatable in a form
            DataTableReportForm frm = new DataTableReportForm(Commands.NetworkingPlugin.Environment.ApplicationDisplayName,
                                            "Following Pipe(s) missing the intersection location, Please fix the data and try again.", dataTable);
            // The dialog is owned by the Pipe Planner edit window through a Win32 wrapper and
            // blocks until closed.
            frm.ShowDialog(new TELBEZO.Wpf.Shared.Handles.Win32WinFormWrapper(PipePlannerEditWindow.Instance));
        }
    }
}
