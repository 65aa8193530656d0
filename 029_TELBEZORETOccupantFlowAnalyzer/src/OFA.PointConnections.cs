/*
 * Assigns level points to the spatial elements that contain them and links points that can see
 * each other. It can also scatter extra interior points inside each element and connect them.
 * AssignPointsToSpatialElements fills each element, optionally samples new points, and passes them
 * to the list-based ConnectPoints. That overload runs the single-point ConnectPoints in parallel
 * over the shared parallelOptions. The single-point overload adds a link wherever no impassable
 * polygon blocks the line of sight, using GetObstructedRegion and ToPolar to drop targets hidden
 * behind the same obstacle. GetFloorPolygons separately gathers planar face outlines of floors,
 * roofs and certain stair landings.
 */
using Autodesk.Revit.UI;
using TELBEZO.Analytics.Client;
using TELBEZO.Client.Shared;
using TELBEZO.Products.Data;
using TELBEZO.RET.SuiteSettingsDAL;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util.LoggingTools;
using SpreadsheetGear;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading.Tasks;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using ElementId = Autodesk.Revit.DB.ElementId;
using Level = Autodesk.Revit.DB.Level;
namespace TELBEZO.RET.OccupantFlowAnalyzer
{
    internal static partial class OFA
    {
        /// <summary>
        /// Mutates its inputs: points gain any sampled interior points, and each point inside an
        /// element gets its SpatialElement and IsInSpatialElement set. When two elements overlap,
        /// the element that comes first in spatialElements claims a shared unassigned point.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void AssignPointsToSpatialElements(List<LevelPoint> points, List<RevitSpatialElement> spatialElements, bool addInteriorPoints, List<ElementPolygon> impassablePolygons, string statusString)
        {
            // Working copy of the still-unassigned points; entries are removed once claimed, so
            // later elements cannot take them.
            List<LevelPoint> unassignedPoints = new List<LevelPoint>(points.Where(IsUnassignedPoint));
            foreach (RevitSpatialElement spatialElement in spatialElements)
            {
                RevitSpatialElement startSpatialElement = spatialElement;
                List<LevelPoint> elementPoints = points.Where((LevelPoint p) => startSpatialElement.Contains(p)).ToList();
                // Iterates backwards so RemoveAt does not shift the entries still to be visited.
                for (int index = unassignedPoints.Count - 1; index > -1; index--)
                {
                    if (startSpatialElement.Contains(unassignedPoints[index]))
                    {
                        unassignedPoints[index].SpatialElement = startSpatialElement;
                        unassignedPoints[index].IsInSpatialElement = true;
                        if (!elementPoints.Contains(unassignedPoints[index]))
                        {
                            elementPoints.Add(unassignedPoints[index]);
                        }
                        unassignedPoints.RemoveAt(index);
                    }
                }
                if (addInteriorPoints)
                {
                    List<LevelPoint> samplePoints = new List<LevelPoint>(startSpatialElement.GetPoints());
                    // At least two seed points are needed, because each candidate is the average
                    // of three randomly picked seeds.
                    if (samplePoints.Count > 1)
                    {
                        Random random = new Random();
                        List<LevelPoint> newPoints = new List<LevelPoint>();
                        List<ElementPolygon> levelPolygons = impassablePolygons.Where((ElementPolygon q) => q.IsOnLevel(startSpatialElement.Level)).ToList();
                        // The target number of sample points scales with the element's area, and
                        // the loop gives up after twice that many rejections. For example, an area
                        // of 20 gives a target of 30 and allows at most 60 failed candidates.
                        double targetCount = startSpatialElement.Area * 1.5;
                        int failedAttempts = 0;
                        while (failedAttempts < targetCount * 2 && samplePoints.Count < targetCount)
                        {
                            // The three indices may repeat, so a candidate can be the midpoint of
                            // two seeds, or a seed itself, which the spacing check then rejects.
                            int[] indices = new int[] { random.Next(samplePoints.Count), random.Next(samplePoints.Count), random.Next(samplePoints.Count) };
                            double sumU = 0.0;
                            double sumV = 0.0;
                            double sampleCount = 0.0;
                            foreach (int sampleIndex in indices)
                            {
                                sumU += samplePoints[sampleIndex].Position.U;
                                sumV += samplePoints[sampleIndex].Position.V;
                                sampleCount++;
                            }
                            // The candidate is the centroid of the picked seeds. Accepted
                            // candidates join samplePoints, so later centroids can land deeper
                            // inside the element.
                            LevelPoint candidate = new LevelPoint(startSpatialElement.Level, new UV(sumU, sumV).Divide(sampleCount));
                            bool tooClose = false;
                            foreach (LevelPoint existing in elementPoints.Union(newPoints))
                            {
                                // Candidates closer than 1.0 to any existing or newly added point
                                // are rejected, which keeps a minimum spacing.
                                if (existing.Position.DistanceTo(candidate.Position) < 1.0)
                                {
                                    tooClose = true;
                                    break;
                                }
                            }
                            if (!tooClose && startSpatialElement.Contains(candidate) && !IsInsideAnyPolygon(candidate, levelPolygons))
                            {
                                samplePoints.Add(candidate);
                                newPoints.Add(candidate);
                                points.Add(candidate);
                            }
                            else
                            {
                                failedAttempts++;
                            }
                        }
                        // The new points come first in allPoints, so the list-based ConnectPoints,
                        // indexing by position, processes them as the starting points.
                        List<LevelPoint> allPoints = new List<LevelPoint>(newPoints);
                        allPoints.AddRange(elementPoints);
                        ConnectPoints(newPoints, allPoints, impassablePolygons, statusString);
                        foreach (LevelPoint newPoint in newPoints)
                        {
                            newPoint.SpatialElement = startSpatialElement;
                            newPoint.IsInSpatialElement = true;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Fans out over the new points with Parallel.For, indexing the combined list by i so that
        /// each worker links one leading point against every point in that list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ConnectPoints(List<LevelPoint> pointsToBeProcessed, List<LevelPoint> pointsToBeProcessedAndAdditionalTargetPointsInOrder, List<ElementPolygon> impassablePolygons, string statusString)
        {
            int count = pointsToBeProcessed.Count;
            int current = 0;
            int lastReportedCurrent = 0;
            int numberOfPointsMinus1 = pointsToBeProcessedAndAdditionalTargetPointsInOrder.Count - 1;
            Parallel.For(0, pointsToBeProcessed.Count, parallelOptions, delegate (int i)
            {
                ConnectPoints(pointsToBeProcessedAndAdditionalTargetPointsInOrder[i < numberOfPointsMinus1 ? i : 0], pointsToBeProcessedAndAdditionalTargetPointsInOrder, impassablePolygons);
            });
        }
        /// <summary>
        /// Each target must be a distinct object, and so must each polygon, because ToDictionary
        /// throws on duplicate keys. Both lists are sorted nearest-first, so obstacles are tested
        /// closest-first and pruning only removes farther targets.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ConnectPoints(LevelPoint startPoint, List<LevelPoint> targetPoints, List<ElementPolygon> impassablePolygons)
        {
            LevelPoint point = startPoint;
            List<LevelPoint> sortedTargets = targetPoints.ToDictionary((LevelPoint m) => m, (LevelPoint m) => point.Position.DistanceTo(m.Position)).OrderBy((KeyValuePair<LevelPoint, double> n) => n.Value).Select((KeyValuePair<LevelPoint, double> n) => n.Key).ToList();
            List<ElementPolygon> nearbyPolygons = impassablePolygons.Where((ElementPolygon m) => m.IsOnLevel(point.Level)).ToDictionary((ElementPolygon m) => m, (ElementPolygon m) => point.Position.DistanceTo(m.Position)).OrderBy((KeyValuePair<ElementPolygon, double> n) => n.Value).Select((KeyValuePair<ElementPolygon, double> n) => n.Key).ToList();
            for (int index = 0; index < sortedTargets.Count; index++)
            {
                LevelPoint target = sortedTargets[index];
                // Skips targets on another level and targets that coincide with the start point
                // within 1e-6.
                if (AreOnSameLevel(point.Level, target.Level) && point.Position.DistanceTo(target.Position) > 1E-06)
                {
                    bool visible = true;
                    foreach (ElementPolygon polygon in nearbyPolygons)
                    {
                        // Only the first, nearest blocking polygon is used. Its angular shadow
                        // then drops any later target inside that angle that is either past the
                        // polygon's farthest vertex or also blocked by it. This spares those
                        // targets their own polygon tests.
                        if (polygon.Obstructs(point, target))
                        {
                            visible = false;
                            PolarRegion region = GetObstructedRegion(point, polygon);
                            // Walks backwards from the end down to just past the current index, so
                            // removals do not disturb the outer loop's remaining order.
                            for (int otherIndex = sortedTargets.Count - 1; otherIndex > index; otherIndex--)
                            {
                                RTheta polar = ToPolar(point.Position, sortedTargets[otherIndex].Position);
                                if (region.ContainsAngle(polar.Theta) && (region.IsBeyond(polar.R) || polygon.Obstructs(point, sortedTargets[otherIndex])))
                                {
                                    sortedTargets.RemoveAt(otherIndex);
                                }
                            }
                            break;
                        }
                    }
                    if (visible)
                    {
                        PointLink link = new PointLink(point, target);
                        // The lock is needed because parallel workers can add links to the same
                        // target point at the same time.
                        lock (sharedObject1)
                        {
                            point.Links.Add(link);
                            target.Links.Add(link);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Builds the angular wedge a polygon covers as seen from the origin, plus the distance to
        /// its farthest vertex. Angles come from Atan2, in the range -π to π.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PolarRegion GetObstructedRegion(LevelPoint origin, ElementPolygon polygon)
        {
            double minTheta = double.MaxValue;
            double maxTheta = double.MinValue;
            double maxR = double.MinValue;
            foreach (UV vertex in polygon.Vertices)
            {
                RTheta polar = ToPolar(origin.Position, vertex);
                if (polar.Theta < minTheta)
                {
                    minTheta = polar.Theta;
                }
                if (polar.Theta > maxTheta)
                {
                    maxTheta = polar.Theta;
                }
                if (maxR < polar.R)
                {
                    maxR = polar.R;
                }
            }
            // The last argument is true when the angle span exceeds π. For example, vertices at
            // 170° and -170° give min -170°, max 170° and a span of 340°, even though the polygon
            // covers only 20° across the ±π seam.
            return new PolarRegion(origin.Position, minTheta, maxTheta, maxR, (maxTheta - minTheta > Math.PI));
        }
        /// <summary>
        /// R is the straight distance, and Theta is the angle from the +U axis. For example, from
        /// (0,0) to (0,2) gives R = 2 and Theta = π/2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static RTheta ToPolar(UV from, UV to)
        {
            return new RTheta
            {
                R = from.DistanceTo(to),
                Theta = Math.Atan2(to.V - from.V, to.U - from.U)
            };
        }
        /// <summary>
        /// Returns one polygon list per element: the outlines of the first planar face found on
        /// each floor or roof instance, then on qualifying stair landings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<List<ElementPolygon>> GetFloorPolygons(Document document, RevitPhase phase)
        {
            List<List<ElementPolygon>> polygons = new List<List<ElementPolygon>>();
            FilteredElementCollector collector = new FilteredElementCollector(document);
            Options options = GetGeometryOptions(document);
            ElementFilter filter = new LogicalOrFilter(new ElementCategoryFilter(BuiltInCategory.OST_Floors), new ElementCategoryFilter(BuiltInCategory.OST_Roofs));
            // The category filter also lets through other element kinds in those categories, so
            // the type test keeps only Floor and RoofBase instances.
            foreach (Element element in collector.WherePasses(filter).WhereElementIsNotElementType().Where((Element candidate) => candidate is Floor || candidate is RoofBase))
            {
                PlanarFace planarFace = GetFaces(element, options).FirstOrDefault((Face face) => face is PlanarFace) as PlanarFace;
                if (planarFace != null)
                {
                    polygons.Add(GetFacePolygons(planarFace));
                }
            }
            foreach (Autodesk.Revit.DB.Architecture.Stairs stairs in GetStairs(document, phase, false).Select((SimpleStairs m) => m.Element))
            {
                foreach (ElementId landingId in stairs.GetStairsLandings())
                {
                    StairsLanding landing = document.GetElement(landingId) as StairsLanding;
                    // Keeps a landing only if its base elevation plus the stair's base elevation
                    // equals the stair's top elevation, or if its own base elevation is zero, each
                    // within 1e-6. In other words, landings at the stair's top or bottom.
                    if (AreAlmostEqual(landing.BaseElevation + stairs.BaseElevation, stairs.TopElevation, 1E-06) || AreAlmostEqual(landing.BaseElevation, 0.0, 1E-06))
                    {
                        PlanarFace landingFace = GetFaces(landing, options).FirstOrDefault((Face face) => face is PlanarFace) as PlanarFace;
                        if (landingFace != null)
                        {
                            polygons.Add(GetFacePolygons(landingFace));
                        }
                    }
                }
            }
            return polygons;
        }
    }
}
