/*
 * Prepares and runs the occupant path search over plan points, rooms and target elements.
 * GetTargetElements turns candidate elements into target points with flow factor and max flow, and
 * returns null when the user aborts. RemoveInvalidStartPoints filters the plan points, asks the
 * user about doubtful elements and builds the visibility map and distances to targets; it returns
 * false to abort. FindCriticalPaths then reads those distances: it takes start points with
 * occupant loads from GetStartingPoints and picks a target per load, either one start at a time or
 * in parallel. Parallel work shares the static lock objects sharedObject2 and sharedObject3 and
 * the shared parallelOptions.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;
using System.Threading.Tasks;

using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI;

using TELBEZO.RET.OccupantFlowAnalyzer;

using Severity = TELBEZO.Util.LoggingTools.SeverityLevel;

namespace TELBEZO.RET.OccupantFlowAnalyzer
{
    internal static partial class OFA
    {
        /// <summary>
        /// Returns the OccupantPath list for the chosen PathSelection. Under PathSelection.Longest
        /// it holds at most the single overall longest path. Rooms that fail at any stage are
        /// gathered into one warning at the end.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static List<OccupantPath> FindCriticalPaths(OFASettings ofaSettings,
            List<LevelPoint> planPoints, List<RevitSpatialElement> spatialElements, List<TargetElement> targetElements)
        {
            // Get the starting points for this job.
            double overallMaxDistance = double.MinValue;
            // Stays null if no distance is ever compared, which skips the Longest-path step below.
            LoadedLevelPoint overallCriticalPoint = null;
            List<OccupantPath> results = new List<OccupantPath>();
            // Shared with GetStartingPoints, which adds rooms without a usable level point; this
            // method adds rooms whose loads find no target.
            List<RevitSpatialElement> failingStartSpatialElements = new List<RevitSpatialElement>();

            // Every occupant is kept as a start only when all paths are requested.
            List<LoadedLevelPoint> startPointsAndOccupantLoads =
                GetStartingPoints(planPoints, spatialElements, ofaSettings.PathSelection == PathSelection.All, failingStartSpatialElements);

            if (ofaSettings.ObserveMaxFlowLoads)
            {
                // Sequential mode: each pass either handles and removes one start, or removes
                // every start of a room that has no admissible target. This continues until the
                // list is empty.
                while (startPointsAndOccupantLoads.Count > 0)
                {
                    LoadedLevelPoint startPointToProcess = null;
                    // The start with the smallest path distance to its load-admissible target wins
                    // this pass.
                    double leastDistanceToTargetPoint = double.MaxValue;
                    foreach (LoadedLevelPoint loadedLevelPoint in startPointsAndOccupantLoads)
                    {
                        // Get target point for flow load.
                        LevelPoint targetPoint =
                            loadedLevelPoint.ParentLevelPoint().GetTargetElementPoints(targetElements, loadedLevelPoint.Load, false);

                        // The false flag asks for a target that can take this load; null means
                        // none can. The scan stops at once.
                        if (targetPoint == null)
                        {
                            // No target point with equal or higher max flow load.
                            startPointToProcess = loadedLevelPoint;
                            // -1 works as a flag for the failure branch below and is never
                            // compared as a distance.
                            leastDistanceToTargetPoint = -1;
                            break;
                        }

                        // Check if line-of-sight distance to target point.
                        if (loadedLevelPoint.ParentLevelPoint().DistancesToTargets[targetPoint].GetPathDistance() < leastDistanceToTargetPoint)
                        {
                            // Strict less-than means ties keep the earlier start in the list. With
                            // distances 12, 8 and 8, the second entry is chosen.
                            leastDistanceToTargetPoint = loadedLevelPoint.ParentLevelPoint().DistancesToTargets[targetPoint].GetPathDistance();
                            startPointToProcess = loadedLevelPoint;
                        }
                    }

                    // A room is reported once, and all of its starts are dropped together, so none
                    // of them is retried.
                    if (leastDistanceToTargetPoint < 0)
                    {
                        // If no valid target point, add to failure list.
                        failingStartSpatialElements.Add(startPointToProcess.ParentLevelPoint().SpatialElement);
                        // ToList takes a snapshot first, because removing from the list while
                        // enumerating the live Where query would throw.
                        foreach (LoadedLevelPoint loadedLevelPoint in startPointsAndOccupantLoads.Where(f => f.ParentLevelPoint().SpatialElement ==
                            startPointToProcess.ParentLevelPoint().SpatialElement).ToList())
                        {
                            // Removes starts by reference from the live list.
                            startPointsAndOccupantLoads.Remove(loadedLevelPoint);
                        }
                    }
                    else{
                        // Process flow load.
                        GetLongestFromStartPoint(targetElements, startPointToProcess, ofaSettings, ref overallMaxDistance,
                            ref overallCriticalPoint, results);
                        // Only the handled start is removed; other starts of the same room stay
                        // for later passes.
                        startPointsAndOccupantLoads.Remove(startPointToProcess);
                    }
                }
            }
            else
            {
                // Get parallel list of critical paths from same start-points and loads as the longest path analysis.
                Parallel.ForEach(startPointsAndOccupantLoads, parallelOptions, (startPointAndLoad) =>
                {
                    // Runs concurrently, so the shared results list and the running maximum are
                    // only touched under the locks inside GetLongestFromStartPoint.
                    GetLongestFromStartPoint(targetElements, startPointAndLoad, ofaSettings, ref overallMaxDistance,
                        ref overallCriticalPoint, results);
                });
            }

            // For Longest, the passes only tracked the winning start. Its target is looked up
            // again here with the flag set to true, and only this one path object is built.
            if (overallCriticalPoint != null && ofaSettings.PathSelection == PathSelection.Longest)
            {
                // Add the path of the overall critical point.
                LevelPoint overallTargetPoint = overallCriticalPoint.ParentLevelPoint().GetTargetElementPoints(targetElements, overallCriticalPoint.Load, true);
                results.Add(GetOccupantPathObject(overallCriticalPoint, overallTargetPoint));
            }
            // Rooms from both GetStartingPoints and the loop above are warned about together. The
            // warning does not abort; results are still returned.
            if (failingStartSpatialElements.Count > 0)
            {
                ShowMessage(Severity.Warning, OFAStrings.SpaceNoTargetTitle, OFAStrings.SpaceNoTargetShort, OFAStrings.SpaceNoTarget, failingStartSpatialElements, false);
            }

            return results;
        }

        /// <summary>
        /// For All or LongestPerElement, this builds the path for the start at once and appends it
        /// under sharedObject2. Without that lock, parallel calls could corrupt the list. Any other
        /// selection adds nothing here and only updates the running maximum, which
        /// FindCriticalPaths later turns into a path.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void GetLongestFromStartPoint(List<TargetElement> targetElements,
            LoadedLevelPoint startPointAndLoad, OFASettings ofaSettings, ref double overallMaxDistance,
            ref LoadedLevelPoint overallCriticalPoint, List<OccupantPath> results)
        {
            if (ofaSettings.PathSelection == PathSelection.All || ofaSettings.PathSelection == PathSelection.LongestPerElement)
            {
                // The flag is true here, as when FindCriticalPaths builds the final path object.
                // It is false when only a distance is needed.
                LevelPoint targetPoint = startPointAndLoad.ParentLevelPoint().GetTargetElementPoints(targetElements, startPointAndLoad.Load, true);
                OccupantPath path = GetOccupantPathObject(startPointAndLoad, targetPoint);
                lock (sharedObject2)
                {
                    results.Add(path);
                }
            }
            else
            {
                // Get the targetpoint this max flow load should go to.
                LevelPoint targetPoint = startPointAndLoad.ParentLevelPoint().GetTargetElementPoints(targetElements, startPointAndLoad.Load, false);
                // Delegates to the overload that compares distances.
                GetLongestFromStartPoint(startPointAndLoad, targetPoint, ref overallCriticalPoint, ref overallMaxDistance);
            }
        }

        /// <summary>
        /// The read and update of both ref values happen inside one sharedObject3 lock, so a
        /// parallel caller never pairs a point with another thread's distance. Strict greater-than
        /// means ties keep the point recorded first; in parallel mode, which one is first depends
        /// on scheduling. Example: with a maximum of 30, a distance of 30 leaves it unchanged and
        /// 31 replaces it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void GetLongestFromStartPoint(LoadedLevelPoint startPoint, LevelPoint targetPoint,
            ref LoadedLevelPoint overallCriticalPoint, ref double overallMaxDistance)
        {
            double distanceFromStartPointToTargetPoint =
                startPoint.ParentLevelPoint().DistancesToTargets[targetPoint].GetPathDistance();

            lock (sharedObject3)
            {
                if (distanceFromStartPointToTargetPoint > overallMaxDistance)
                {
                    overallCriticalPoint = startPoint;
                    overallMaxDistance = distanceFromStartPointToTargetPoint;
                }
            }

        }

        /// <summary>
        /// Builds one LoadedLevelPoint per qualifying room, in parallel. The load is an occupant
        /// estimate from room area, and the maximum comes from the room's max-flow parameter.
        /// Spatial elements that are not Room, and rooms with zero area, are skipped without being
        /// reported. The order of the result is not defined, because threads append as they finish.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static List<LoadedLevelPoint> GetStartingPoints(List<LevelPoint> planPoints, List<RevitSpatialElement> spatialElements,
            bool allOccupants, List<RevitSpatialElement> failingStartSpatialElements)
        {
            List<LoadedLevelPoint> result = new List<LoadedLevelPoint>();
            Parallel.ForEach(spatialElements, parallelOptions, (spatialElement) =>
            {
                // Check first if the room is enclosed at all.
                Room spatialElementAsRoom = spatialElement.SpatialElement as Room;
                // Non-Room spatial elements fall through silently and are neither loaded nor
                // counted as failing.
                if (spatialElementAsRoom != null)
                {
                    // Which level?
                    Level startPointLevel = spatialElementAsRoom.Level;

                    // Does it have an area value?
                    if (spatialElementAsRoom.Area > 0)
                    {
                        // Get start point from occupancy load.

                        // From wider type-catalog context -> Interior usage requires 0.2 m^2 / person, others 0.1.
                        Parameter usageParameter = spatialElementAsRoom.GetParameterFromName(OFAStrings.OccupancyTableOccupancyCategories);
                        // A parameter without a value gives an empty string, which falls into the
                        // 0.1 ratio.
                        string occupancyType = usageParameter.HasValue ? usageParameter.AsValueString() : string.Empty;
                        // The ratio is square metres per person, so dividing area by it gives
                        // persons.
                        double occupancyRatio = occupancyType == OFAStrings.OccupancyTableOccupancyCategoriesInterior ? 0.2 : 0.1;
                        // Revit reports Area in internal square feet, so it is converted before
                        // the per-person ratio is applied.
                        double occupiedAreaSquareMeters = UnitUtils.Convert(spatialElementAsRoom.Area, DisplayUnitType.DUT_SQUARE_FEET,
                            DisplayUnitType.DUT_SQUARE_METERS);
                        // Example: 215.28 sq ft converts to about 20 m². That gives 20 / 0.2 = 100
                        // occupants for the interior category and 20 / 0.1 = 200 otherwise.
                        double currentOccupancy = occupiedAreaSquareMeters / occupancyRatio;
                        double maxOccupancy = spatialElementAsRoom.GetParameterFromName(OFAStrings.OccupancyParamNameMaxFlow).AsDoubleByDUT(true, false);

                        // Finally store the occupant path load.
                        LevelPoint spatialElementPoint = RevitSpatialElement.GetLevelPointOfSpatialElement(spatialElement, planPoints);
                        // Area is positive here and both ratios are positive, so currentOccupancy
                        // is positive too. In practice only a missing level point sends a room to
                        // the failing list.
                        if (spatialElementPoint != null && (allOccupants || currentOccupancy > 0 || maxOccupancy <0))
                        {
                            LoadedLevelPoint loadedPoint = new LoadedLevelPoint(spatialElementPoint,
                               currentOccupancy, maxOccupancy);
                            // List<T> is not thread-safe. Both lists are appended under
                            // sharedObject3, the same lock the maximum comparison uses.
                            lock (sharedObject3)
                            {
                                result.Add(loadedPoint);
                            }
                        }
                        else
                        {
                            lock (sharedObject3)
                            {
                                failingStartSpatialElements.Add(spatialElement);
                            }
                        }
                    }
                }
            });
            return result;
        }

        /// <summary>
        /// Takes the candidates from the settings collection for the current phase, minus
        /// impassable elements. Each one's bounding box is projected onto every level it spans, and
        /// its centre is kept as a target point on levels where the floor test passes. Flow factor
        /// and max flow come from the settings overrides or element parameters. Problem elements
        /// are gathered, shown to the user, and may abort the run by returning null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static List<TargetElement> GetTargetElements(Document document, OFASettings ofaSettings,
            List<List<ElementPolygon>> floorHoledLevelPoints, List<RevitElement> impassableElements)
        {
            List<TargetElement> targetElements = new List<TargetElement>();

            GetPhaseAndPhaseIndex(document, ofaSettings.CurrentPhase);

            // The candidates are already filtered against impassableElements here, before the
            // per-element loop.
            List<RevitElement> systemTargetElements = ofaSettings.TargetElementCollection.GetElements(document,
                GetPhaseAndPhaseIndex(document, ofaSettings.CurrentPhase)).Where(e => !impassableElements.Contains(e)).ToList();

            List<RevitLevel> levels = GetAllLevels(document);
            List<RevitElement> noTargetPoints = new List<RevitElement>();
            List<RevitElement> targetsAsImpassable = new List<RevitElement>();
            List<RevitElement> targetNoLoad = new List<RevitElement>();

            // Get target points.
            foreach (RevitElement systemTargetElement in systemTargetElements)
            {
                // Is it not impassable?
                if (!impassableElements.Contains(systemTargetElement))
                {
                    // A null view asks for the model bounding box. Elements without one are
                    // reported as having no target points.
                    BoundingBoxXYZ boundingBox = systemTargetElement.BaseObject.get_BoundingBox(null);
                    if (boundingBox != null)
                    {
                        // Get project points from all 5 points in the element.
                        List<UV> boundingBoxPoints = new List<UV> { new UV(boundingBox.Min.X, boundingBox.Min.Y),
                                                                    new UV(boundingBox.Min.X, boundingBox.Max.Y),
                                                                    new UV(boundingBox.Max.X, boundingBox.Min.Y),
                                                                    new UV(boundingBox.Max.X, boundingBox.Max.Y)};

                        // Only plan X and Y are taken; the height of each candidate point comes
                        // from the level elevation.
                        UV boundingBoxCenter = new UV((boundingBox.Min.X + boundingBox.Max.X) / 2.0, (boundingBox.Min.Y + boundingBox.Max.Y) / 2.0);

                       
                        // Only add element's levels.
                        List<LevelPoint> levelPointsWithinElement = new List<LevelPoint>();
                        // Only levels within the box's vertical range, as chosen by
                        // GetLevelsFromMinMax, get a candidate point.
                        foreach (RevitLevel level in GetLevelsFromMinMax(levels, boundingBox.Min.Z, boundingBox.Max.Z, false))
                        {
                            LevelPoint centerLevelPoint = new LevelPoint(level.Elevation, boundingBoxCenter);
                            // The centre point counts if the centre itself lies within the
                            // floor-holed polygons.
                            bool centerIsValid = IsLevelPointWithinFloorHoledPolygons(new LevelPoint(level.Elevation, boundingBoxCenter), floorHoledLevelPoints);

                            foreach (UV bbPoint in boundingBoxPoints)
                            {
                                // Each corner is tested as is and mirrored outward by its offset
                                // from the centre, that is 2 × corner − centre. With the centre at
                                // (0,0) and a corner at (1,2), the points (1,2) and (2,4) are
                                // tested. Whichever point passes, only the centre point is stored.
                                centerIsValid = centerIsValid || IsLevelPointWithinFloorHoledPolygons(new LevelPoint(level.Elevation, bbPoint), floorHoledLevelPoints)
                                || IsLevelPointWithinFloorHoledPolygons(new LevelPoint(level.Elevation, bbPoint.Add( bbPoint.Subtract(boundingBoxCenter))), floorHoledLevelPoints);
                            }

                            if (centerIsValid)
                            {
                                // The stored point is flagged as a target, and
                                // RemoveInvalidStartPoints later counts and filters points by this
                                // flag.
                                centerLevelPoint.IsTargetPoint = true;
                                levelPointsWithinElement.Add(centerLevelPoint);
                            }
                        }

                        // An element with no passing level is reported under noTargetPoints rather
                        // than added without points.
                        if (levelPointsWithinElement.Count > 0)
                        {
                            double flowFactor = 0;
                            double maxFlow = 0;
                            // A settings override replaces the element's own parameter for every
                            // target alike.
                            if (ofaSettings.OverrideFlowFactor)
                            {
                                flowFactor = ofaSettings.FlowFactor;
                            }
                            else
                            {
                                flowFactor = GetParameterAsDouble(systemTargetElement.BaseObject, ofaSettings.FlowFactorParameter, true, false);
                            }
                            if (ofaSettings.OverrideMaxFlow)
                            {
                                maxFlow = ofaSettings.MaxFlow;
                            }
                            else
                            {
                                maxFlow = GetParameterAsDouble(systemTargetElement.BaseObject, ofaSettings.MaxFlowParameter, true, false);
                            }
                            if(ofaSettings.ObserveMaxFlowLoads)
                            {
                                // With max-flow loads observed, a non-positive factor or max flow
                                // is recorded. The element is still added, but the check at the
                                // end aborts the whole method.
                                if(flowFactor <= 0 || maxFlow <= 0)
                                {
                                    targetNoLoad.Add(systemTargetElement);
                                }
                            }
                            targetElements.Add(new TargetElement(systemTargetElement.BaseObject, levelPointsWithinElement, flowFactor, maxFlow, ofaSettings.ObserveMaxFlowLoads));
                        }
                        else
                        {
                            noTargetPoints.Add(systemTargetElement);
                        }
                    }
                    else
                    {
                        noTargetPoints.Add(systemTargetElement);
                    }
                }
                else
                {
                    targetsAsImpassable.Add(systemTargetElement);
                }
            }

            #region Warn user of faulty target elements. 

            if (noTargetPoints.Count > 0)
            {
                // When every candidate lacks target points, the method aborts; the user can only
                // choose to select the elements.
                if (noTargetPoints.Count == systemTargetElements.Count)
                {
                    // Abort; no target points at all - select all of them.
                    if (ShowErrorMessage(OFAStrings.NoElementFoundTitle, OFAStrings.NoTargetPointFoundOnTargetElementsShort,
                        OFAStrings.NoTargetPointFoundOnTargetElements, noTargetPoints, true) == TaskDialogResult.CommandLink1)
                    {
                        ElementSelection.SelectElementsInModel(noTargetPoints);
                    }
                    // Callers must treat a null return as an abort.
                    return null;
                }
                else
                {
                    // Yes continues without these elements. CommandLink1 selects them and aborts,
                    // and any other answer aborts without selecting.
                    TaskDialogResult result = LogMessage(Severity.Question, OFAStrings.NoElementFoundTitle, OFAStrings.NoTargetPointFoundOnTargetElementsQuestion,
                        OFAStrings.ProceedWithoutTargetPointsOnTargetElements, noTargetPoints, true);

                    if (result != TaskDialogResult.Yes)
                    {
                        if (result == TaskDialogResult.CommandLink1)
                        {
                            ElementSelection.SelectElementsInModel(noTargetPoints);
                        }
                        return null;
                    }
                }
            }
            if (targetsAsImpassable.Count > 0)
            {
                // When all candidates are also impassable, the method aborts, with optional
                // selection.
                if (targetsAsImpassable.Count == systemTargetElements.Count)
                {
                    // Abort; all target elements selected as impassable too - select all of them.
                    if (ShowErrorMessage(OFAStrings.NoElementFoundTitle, OFAStrings.TargetElementsFlaggedAsImpassableShort,
                        OFAStrings.TargetElementsFlaggedAsImpassable, targetsAsImpassable, true) == TaskDialogResult.CommandLink1)
                    {
                        ElementSelection.SelectElementsInModel(targetsAsImpassable);
                    }
                    return null;
                }
                else
                {
                    // Ask whether to proceed; only some of them are flagged as impassable.
                    if (LogMessage(Severity.Question, OFAStrings.NoElementFoundTitle, OFAStrings.TargetElementsFlaggedAsImpassableQuestion, OFAStrings.TargetElementsFlaggedAsImpassable2, targetsAsImpassable, true)
                         != TaskDialogResult.Yes)
                    {
                        // Here any answer other than Yes both selects the elements and aborts.
                        ElementSelection.SelectElementsInModel(targetsAsImpassable);
                        return null;
                    }
                }
            }

            if (targetNoLoad.Count > 0)
            {
                // Any target without loads aborts regardless of the answer; CommandLink1 only adds
                // the selection.
                if (ShowErrorMessage(OFAStrings.NoElementFoundTitle, OFAStrings.TargetElementsNoAssignedLoadsShort, OFAStrings.TargetElementsNoAssignedLoads, targetNoLoad, true) == TaskDialogResult.CommandLink1)
                {
                    ElementSelection.SelectElementsInModel(targetNoLoad);
                }
                return null;
            }

            #endregion

            return targetElements;
        }

        /// <summary>
        /// Builds impassable polygons and drops invalid plan points. It makes sure start and target
        /// points exist, then links points, builds the visibility map and fills distances to
        /// targets. Returns false when the user declines or no start or target exists. planPoints
        /// is reassigned locally, so the caller's list keeps the filtered-out points. Changes made
        /// to the LevelPoint objects are still seen by the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool RemoveInvalidStartPoints(Document document, RevitPhase ph, List<RevitElement> impassableElements,
            List<List<ElementPolygon>> floorHoledLevelPoints, List<LevelPoint> planPoints, List<RevitSpatialElement> spatialElements,
            List<WallOpening> wallOpenings, bool observingFireDoors)
        {
            Options geometryOptions = GetGeometryOptions(document);

            // Get current Revit document levels.
            List<RevitLevel> levels = GetAllLevels(document);

            // Init impassable points
            EchoProgressUpdate(OFAStrings.ProgressCollectingImpassableElements, -1);
            List<ElementPolygon> impassablePolygons = null;
            // impassableWithoutWalls receives elements the user must approve before the run
            // continues.
            impassablePolygons = GetImpassablePolygons(planPoints, impassableElements, wallOpenings,
                geometryOptions, levels, out List<RevitElement> impassableWithoutWalls, observingFireDoors, OFAStrings.ProgressCollectingImpassableElements);
            if (impassableWithoutWalls.Count > 0)
            {
                TaskDialogResult boldResult = LogMessage(Severity.Question, OFAStrings.NoElementFoundTitle, OFAStrings.OccupantImpassableElementIntersectionQuestion,
                    OFAStrings.OccupantImpassableElementIntersection, impassableWithoutWalls, true);
                // Yes continues; CommandLink1 selects the elements and aborts, and other answers
                // abort without selecting.
                if (boldResult != TaskDialogResult.Yes)
                {
                    if (boldResult == TaskDialogResult.CommandLink1)
                    {
                        ElementSelection.SelectElementsInModel(impassableWithoutWalls);
                    }
                    return false;
                }
            }

            EchoProgressUpdate(OFAStrings.ProgressProcessingLevelPoints, -1);

            // Reduce height of level points for non-slab type.
            Parallel.ForEach(planPoints, parallelOptions, (planPoint) =>
            {
                // Selected element types don't work with the actual heights. Reduce to avoid issues.
                planPoint.UpdateLevelPointIfInValidPoint(impassablePolygons);

            });
            // Keeps only points whose Z is at least zero after the adjustment above.
            planPoints = planPoints.Where(f => f.Coordinate().Z >= 0).ToList();

            EchoProgressUpdate(OFAStrings.ProgressProcessingLevelPoints, -1);

            // Apply fire door properties to the plan points.
            planPoints = ApplyFireDoorProperties(planPoints, UserSettings.GetCurrent().FireDoorProperties);
            // untinteredElements is reported in a question below.
            PopulateImpassablePolygons(document, ph, impassableElements, planPoints, impassablePolygons, geometryOptions,
                OFAStrings.ProgressProcessingLevelPoints, out List<INamedElement> untinteredElements);

            #region Warn erroneous floor points

            List<LevelPoint> targetPointsWithinImpassableObjects = new List<LevelPoint>();

            // Flag target points that are centered within an impassable item. 
            Parallel.ForEach(planPoints, parallelOptions, (planPoint) =>
            {
                planPoint.InvalidateTargetPoints(impassablePolygons, targetPointsWithinImpassableObjects);
            });

            // Grab only valid points for processing now on.
            planPoints = planPoints.Where(f => f.IsItValidPoint == true).ToList();

            // Without any start point, no path can begin, so the run aborts.
            if (planPoints.Count(p => p.IsStartingPoint == true) == 0)
            {
                // Can't proceed with this analysis -> no starting point on level points.
                ShowErrorMessage(OFAStrings.NoStartingPointExistsTitle, OFAStrings.NoStartingPointExistsShort, OFAStrings.NoStartingPointExists, null, false);
                return false;
            }

            // Without any target point, no path can end, so the run aborts.
            if (planPoints.Count(p => p.IsTargetPoint == true) == 0)
            {
                // Can't proceed with this analysis -> no target point on level points.
                ShowErrorMessage(OFAStrings.NoTargetPointTitle, OFAStrings.NoTargetPointShort, OFAStrings.NoTargetPoint, null, false);
                return false;
            }

            // Only an explicit No aborts here; unlike the earlier prompts, any other answer
            // continues.
            if (targetPointsWithinImpassableObjects.Count > 0 && LogMessage(Severity.Question, OFAStrings.TargetPointOutsideFloorTitle,
                OFAStrings.TargetPointsOutsideFloorShort, OFAStrings.TargetPointsOutsideFloor, null, false) == TaskDialogResult.No)
            {
                return false;
            }
            if (untinteredElements.Count > 0 && LogMessage(Severity.Question, OFAStrings.PointInElementTitle,
                OFAStrings.LevelInElementsShort, OFAStrings.LevelInElements, untinteredElements, false) == TaskDialogResult.No)
            {
                return false;
            }

            #endregion

            // Add point links in start points for linking props.
            EchoProgressUpdate(OFAStrings.ProgressLinkingPoints, -1);
            // Each point's own PointLinkedTo is added to its PointLinks before the visibility map
            // is built.
            foreach (LevelPoint pl in planPoints)
            {
                if (pl.PointLinkedTo != null)
                {
                    pl.PointLinks.Add(pl.PointLinkedTo);
                }
            }

            // Create visibility map.
            PopulateVisibilityMap(planPoints, planPoints, impassablePolygons, OFAStrings.ProgressCreatingVisibilityMap);

            // Create custom distance storage for starting points and target points.
            PopulateDistancesToTargets(planPoints, spatialElements, observingFireDoors, impassablePolygons, OFAStrings.ProgressCalculatingDistances);

            EchoProgressUpdate(OFAStrings.ProgressProcessingTargetPoints, -1);
            // Target points are taken after all filtering, so distances refer only to surviving
            // points.
            List<LevelPoint> targetPoints = planPoints.Where(p => p.IsTargetPoint == true).ToList();

            #region Add Spatial Element Points 

            // Populate Distances to Target
            foreach (LevelPoint point in planPoints)
            {
                // Runs sequentially for every point, weighted by the user's NumberOfSegmentsWeight
                // setting.
                point.PopulateDistanceToTargets(targetPoints,
                     UserSettings.GetCurrent().NumberOfSegmentsWeight);
            }
            #endregion

            // Despite its name, totalPlanPoints counts only target points, matching the progress
            // message below.
            int totalPlanPoints = targetPoints.Count;
            int currentPointCount = 0;

            // Update attributes for level points marked as target point. 
            Parallel.ForEach(targetPoints, parallelOptions, (planPoint) =>
            {
                // Each target point updates its distances against all plan points and the
                // impassable polygons.
                planPoint.UpdateDistanceToTargets(planPoints, impassablePolygons);
                EchoProgressUpdate("Processing distances to target, " + ++currentPointCount + " out of " + totalPlanPoints + " points.");
            });

            return true;
        }
    }
}
