/*
 * Removes self-crossings from a feature line and computes the points that child feature lines are
 * seeded from, each found by moving an anchor point along a given perpendicular vector. The
 * crossing check flattens the feature line to a polyline and tests each segment against the whole
 * polyline. For each crossing it can pair with a later segment, it records the crossing point and
 * the vertices of the loop between the two segments. Only after this scan does it edit the feature
 * line, inserting each crossing and deleting those vertices. The seeder methods share one
 * signature and read distance, slope, elevation, surface handle or target handles from the
 * ChildFeatureLineWrapper, with slope taken as a percentage. The surface and target-line methods
 * return Point3d.Origin when they find no point, so Origin there stands for no result.
 */
using Autodesk.Aec.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.Civil.Settings;
using TELBEZO.C3D.Shared.Extension;
using TELBEZO.Products.Data;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization.Json;
using TELBEZO.Analytics.Shared;

namespace TELBEZO.CIM.AutoGrader
{
    using System.Data;
    using System.Drawing.Imaging;
    using System.Security.Cryptography;
    using Microsoft.Win32;
    using System.Windows;

    internal partial class AutoGrader : TELBEZO.Wpf.Shared.ProgressReporter
    {

        #region FeatureLine Checker

        /// <summary>
        /// Works in two passes. The scan only fills pointsToRemoveAtIntersection, and edits come
        /// afterwards, so the vertex indices read from createdPolyline stay valid while scanning.
        /// Example: vertices 0 to 5 where segment 1-2 crosses segment 3-4 at X give the entry X
        /// with vertices 2 and 3, and after the edit the line runs 0, 1, X, 4, 5.
        /// </summary>
        private static void CheckForOverlappingLine(ObjectId createdLineId)
        {
            // Keyed by the crossing point on the feature line, with the vertices to delete once
            // that point is inserted as its value.
            Dictionary<Point3d, List<Point3d>> pointsToRemoveAtIntersection = new Dictionary<Point3d, List<Point3d>>();

            // The feature line is held open for write for the whole method because the second pass
            // edits it.
            using (FeatureLine createdFeatureLine = createdLineId.GetObject(OpenMode.ForWrite) as FeatureLine)
            {
                using (Polyline createdPolyline = createdFeatureLine.ConvertToFlatPoly(true))
                {
                    Point3dCollection createdPoints = new Point3dCollection();

                    // Vertex i of the polyline sits at parameter i, which the later (int) casts of
                    // GetParameterAtPoint rely on to turn points back into vertex indices.
                    for (int i = 0; i < createdPolyline.NumberOfVertices; i++)
                    {
                        Point3d point = createdPolyline.GetPoint3dAt(i);

                        createdPoints.Add(point);
                    }

                    for (int i = 0; i < createdPoints.Count - 1; i++)
                    {
                        Point3d createdPoint = createdPoints[i];
                        Point3d createdPointNext = createdPoints[i + 1];

                        // Each segment is rebuilt as its own two-vertex polyline, so IntersectWith
                        // reports where this one segment meets the whole line.
                        Polyline pair = new Polyline();
                        pair.AddVertexAt(0, new Point2d(createdPoint.X, createdPoint.Y), 0, 0, 0);
                        pair.AddVertexAt(1, new Point2d(createdPointNext.X, createdPointNext.Y), 0, 0, 0);

                        Point3dCollection pIntersections = new Point3dCollection();

                        pair.IntersectWith(createdPolyline, Intersect.ExtendNone, pIntersections, IntPtr.Zero, IntPtr.Zero);

                        if (pIntersections.Count > 0)
                        {
                            foreach (Point3d p3d in pIntersections)
                            {
                                // Hits at the segment's own ends are where it joins its
                                // neighbours, not crossings, and a point already recorded as a key
                                // is skipped.
                                if (p3d.IsEqualTo(pair.StartPoint, Tolerance.Global) ||
                                    p3d.IsEqualTo(pair.EndPoint, Tolerance.Global) ||
                                    pointsToRemoveAtIntersection.ContainsKey(p3d))
                                {
                                    continue;
                                }

                                // Only segments from the end of the current one onward are
                                // searched, so a crossing is found from its earlier segment; j
                                // starts at vertex i+1 when the pair ends on a vertex.
                                for (int j = (int)createdPolyline.GetParameterAtPoint(pair.EndPoint); j < createdPoints.Count - 1; j++)
                                {
                                    var createdPoint1 = createdPoints[j];
                                    var createdPoint1Next = createdPoints[j + 1];


                                    Polyline secondaryPair = new Polyline();
                                    secondaryPair.AddVertexAt(0, new Point2d(createdPoint1.X, createdPoint1.Y), 0, 0, 0);
                                    secondaryPair.AddVertexAt(1, new Point2d(createdPoint1Next.X, createdPoint1Next.Y), 0, 0, 0);

                                    Point3dCollection spIntersections = new Point3dCollection();

                                    secondaryPair.IntersectWith(createdPolyline, Intersect.ExtendNone, spIntersections, IntPtr.Zero, IntPtr.Zero);

                                    foreach (Point3d p3d2 in spIntersections)
                                    {
                                        // The later segment must hit the very same point away from
                                        // its own ends, which shows it is the other half of the
                                        // crossing.
                                        if (p3d2.IsEqualTo(secondaryPair.StartPoint, Tolerance.Global) ||
                                            p3d2.IsEqualTo(secondaryPair.EndPoint, Tolerance.Global) ||
                                            !p3d2.IsEqualTo(p3d, Tolerance.Global))
                                        {
                                            continue;
                                        }

                                        List<Point3d> pointsToRemove = new List<Point3d>();

                                        Point3d startPointOfPair = pair.StartPoint;

                                        // When the first segment of a closed line, or of a line
                                        // that ends where it starts, is part of the crossing, the
                                        // loop runs through the start. In that case the start and
                                        // end points and the vertices after the later segment are
                                        // dropped instead.
                                        if (startPointOfPair.IsEqualTo(createdPolyline.StartPoint, Tolerance.Global) &&
                                            (createdPolyline.Closed || createdPolyline.StartPoint.IsEqualTo(createdPolyline.EndPoint, Tolerance.Global)))
                                        {
                                            pointsToRemove.Add(createdFeatureLine.StartPoint);

                                            pointsToRemove.Add(createdFeatureLine.EndPoint);

                                            // Runs from the far vertex of the later segment up to
                                            // EndParam. On an open polyline the last vertex is
                                            // left out here because it was already listed as the
                                            // end point.
                                            for (var pointIndex = (int)createdPolyline.GetParameterAtPoint(secondaryPair.EndPoint);
                                                 pointIndex < createdPolyline.EndParam;
                                                 pointIndex++)
                                            {
                                                // The polyline is flat, so distances along it are
                                                // plan distances. Its vertex indices are mapped back
                                                // through GetPointAtParameter on the feature line to
                                                // land on its 3D vertices.
                                                Point3d pointOnCreatedFeatureLine = createdFeatureLine.GetPointAtParameter(pointIndex);

                                                pointsToRemove.Add(pointOnCreatedFeatureLine);
                                            }

                                            var finalIntersectPoint = createdFeatureLine.GetPointAtParameter(createdPolyline.GetParameterAtPoint(p3d2));

                                            if (pointsToRemove.Count > 0)
                                            {
                                                pointsToRemoveAtIntersection.Add(finalIntersectPoint, pointsToRemove);
                                            }

                                            // This break ends only the scan of this later
                                            // segment's hits, and the search over the following
                                            // segments goes on.
                                            break;
                                        }

                                        // For an ordinary crossing, the vertices from the end of
                                        // the first segment up to the start of the later one form
                                        // the loop and are removed. For example, segments 0-1 and
                                        // 4-5 give vertices 1 to 4.
                                        for (var pointIndex = (int)createdPolyline.GetParameterAtPoint(pair.EndPoint);
                                             pointIndex < (int)createdPolyline.GetParameterAtPoint(secondaryPair.EndPoint);
                                             pointIndex++)
                                        {
                                            Point3d pointOnCreatedFeatureline = createdFeatureLine.GetPointAtParameter(pointIndex);

                                            pointsToRemove.Add(pointOnCreatedFeatureline);
                                        }

                                        // The crossing is taken at the same parameter on the
                                        // feature line, so the new point gets the feature line's
                                        // elevation there.
                                        var intersectPoint = createdFeatureLine.GetPointAtParameter(createdPolyline.GetParameterAtPoint(p3d2));

                                        if (pointsToRemove.Count > 0)
                                        {
                                            pointsToRemoveAtIntersection.Add(intersectPoint, pointsToRemove);
                                        }

                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                // Each crossing is inserted before its vertices are deleted, so the line keeps a
                // point at the crossing. Failed inserts or deletes are swallowed and the rest of
                // the list still runs.
                for (int i = 0; i < pointsToRemoveAtIntersection.Count; i++)
                {
                    // ElementAt on Keys and on Values at the same index reads the key and value of
                    // one entry together.
                    var intersectPoint = pointsToRemoveAtIntersection.Keys.ElementAt(i);
                    var pointsToRemove = pointsToRemoveAtIntersection.Values.ElementAt(i);

                    try
                    {
                        createdFeatureLine.InsertPIPoint(intersectPoint);
                    }
                    catch
                    {
                        // Ignored
                    }

                    foreach (var pointToRemove in pointsToRemove)
                    {
                        try
                        {
                            createdFeatureLine.DeletePIPoint(pointToRemove);
                        }
                        catch
                        {
                            // Ignored
                        }
                    }
                }
            }
        }

        #endregion FeatureLine Checker

        #region Child Feature Line Seeder

        /// <summary>
        /// Moves the anchor by Distance along perpVector and raises it by Slope percent of that
        /// distance. For example, Distance 10 and Slope -2 give a point 10 units out and 0.2 lower.
        /// The move equals Distance only if perpVector has unit length.
        /// </summary>
        private static Point3d CreatePerpendicularDistanceAtSlopePoint(Transaction transaction, Point3d anchorPoint, Vector3d perpVector, ChildFeatureLineWrapper childFeatureLine)
        {
            var distance = childFeatureLine.Distance;
            var elevation = childFeatureLine.Slope / 100 * distance;

            perpVector *= distance;
            Point3d unProjectedPoint = anchorPoint + perpVector;

            return new Point3d(unProjectedPoint.X, unProjectedPoint.Y, unProjectedPoint.Z + elevation);
        }

        /// <summary>
        /// Same move as the slope point, but the Z change is Elevation itself, added to the
        /// anchor's Z.
        /// </summary>
        private static Point3d CreatePerpendicularDistanceToRelativeElevationPoint(Transaction transaction, Point3d anchorPoint, Vector3d perpVector, ChildFeatureLineWrapper childFeatureLine)
        {
            var distance = childFeatureLine.Distance;
            var relativeElevation = childFeatureLine.Elevation;

            perpVector *= distance;
            Point3d unProjectedPoint = anchorPoint + perpVector;

            return new Point3d(unProjectedPoint.X, unProjectedPoint.Y, unProjectedPoint.Z + relativeElevation);
        }

        /// <summary>
        /// Same plan move, with Elevation used as an absolute Z, so the anchor's own Z and any Z in
        /// perpVector are dropped.
        /// </summary>
        private static Point3d CreatePerpendicularDistanceToElevationPoint(Transaction transaction, Point3d anchorPoint, Vector3d perpVector, ChildFeatureLineWrapper childFeatureLine)
        {
            var distance = childFeatureLine.Distance;
            var elevation = childFeatureLine.Elevation;

            perpVector *= distance;
            Point3d unProjectedPoint = anchorPoint + perpVector;

            return new Point3d(unProjectedPoint.X, unProjectedPoint.Y, elevation);
        }

        /// <summary>
        /// Casts a ray from the anchor that falls or rises by |Slope|/100 per length of perpVector,
        /// and returns where it meets the surface found by the SelectedSurface handle. The sign of
        /// Slope is ignored: the ray heads down when the surface under the anchor is below it,
        /// otherwise up.
        /// </summary>
        private static Point3d CreatePerpendicularSlopeToSurfacePoint(Transaction transaction, Point3d anchorPoint, Vector3d perpVector, ChildFeatureLineWrapper childFeatureLine)
        {
            var surfaceId = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.GetObjectId(false, childFeatureLine.SelectedSurface, 0);

            using (TinSurface tinSurface = surfaceId.GetObject(OpenMode.ForWrite) as TinSurface)
            {
                // perpVector is not scaled here, so the slope step below is per its length. For
                // example, a unit vector and Slope 50 give a change of 0.5 per unit out.
                Point3d unProjectedPoint = anchorPoint.Add(perpVector);
                var surfaceElevation = 0.0;

                try
                {
                    // Without an elevation under the anchor the direction cannot be chosen, so
                    // Origin is returned.
                    surfaceElevation = tinSurface.FindElevationAtXY(anchorPoint.X, anchorPoint.Y);
                }
                catch
                {
                    return Point3d.Origin;
                }

                var elevation = Math.Abs(childFeatureLine.Slope) / 100;
                var unProjectedPointWithProposedElevation = surfaceElevation < anchorPoint.Z
                    ? new Point3d(unProjectedPoint.X, unProjectedPoint.Y, unProjectedPoint.Z - elevation)
                    : new Point3d(unProjectedPoint.X, unProjectedPoint.Y, unProjectedPoint.Z + elevation);

                var vector = anchorPoint.GetVectorTo(unProjectedPointWithProposedElevation);
                vector *= 5000;

                Point3d projectedPoint;

                try
                {
                    // If finding the hit along the ray throws, Origin is returned.
                    projectedPoint = tinSurface.GetIntersectionPoint(anchorPoint, vector);
                }
                catch
                {
                    return Point3d.Origin;
                }

                return projectedPoint;
            }
        }

        /// <summary>
        /// Moves the anchor by Distance along perpVector and drops the point onto the surface found
        /// by SelectedSurface, taking the surface's Z there.
        /// </summary>
        private static Point3d CreatePerpendicularDistanceToSurfacePoint(Transaction transaction, Point3d anchorPoint, Vector3d perpVector, ChildFeatureLineWrapper childFeatureLine)
        {
            var surfaceId = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.GetObjectId(false, childFeatureLine.SelectedSurface, 0);

            using (TinSurface tinSurface = surfaceId.GetObject(OpenMode.ForWrite) as TinSurface)
            {
                var offsetDistance = childFeatureLine.Distance;

                perpVector *= offsetDistance;
                Point3d unProjectedPoint = anchorPoint + perpVector;
                var surfaceElevation = 0.0;

                try
                {
                    // The elevation is sampled under the offset point. Point3d.Origin again means
                    // the surface had no elevation there.
                    surfaceElevation = tinSurface.FindElevationAtXY(unProjectedPoint.X, unProjectedPoint.Y);

                    return new Point3d(unProjectedPoint.X, unProjectedPoint.Y, surfaceElevation);
                }
                catch
                {
                    return Point3d.Origin;
                }
            }
        }

        /// <summary>
        /// Works back from the rise, so the run is |Elevation / (Slope/100)|. For example,
        /// Elevation -1 at Slope 2 gives a run of 50 and a Z one lower than the anchor's. Slope
        /// must be non-zero for a finite run.
        /// </summary>
        private static Point3d CreatePerpendicularSlopeToRelativeElevationPoint(Transaction transaction, Point3d anchorPoint, Vector3d perpVector, ChildFeatureLineWrapper childFeatureLine)
        {
            var relativeElevation = childFeatureLine.Elevation;
            var slope = childFeatureLine.Slope / 100;

            var distance = Math.Abs(relativeElevation / slope);
            perpVector *= distance;
            Point3d unProjectedPoint = anchorPoint + perpVector;

            return new Point3d(unProjectedPoint.X, unProjectedPoint.Y, unProjectedPoint.Z + relativeElevation);
        }

        /// <summary>
        /// Runs out until a grade of Slope percent reaches the absolute Elevation. For example,
        /// anchor Z 105, Elevation 100 and Slope 5 give a run of 100 and a Z of 100. Direction
        /// comes only from perpVector, since the absolute value drops the sign.
        /// </summary>
        private static Point3d CreatePerpendicularSlopeToElevationPoint(Transaction transaction, Point3d anchorPoint, Vector3d perpVector, ChildFeatureLineWrapper childFeatureLine)
        {
            var elevationDiff = anchorPoint.Z - childFeatureLine.Elevation;
            var slope = childFeatureLine.Slope / 100;

            var distance = Math.Abs(elevationDiff / slope);
            perpVector *= distance;
            Point3d unProjectedPoint = anchorPoint + perpVector;

            return new Point3d(unProjectedPoint.X, unProjectedPoint.Y, childFeatureLine.Elevation);
        }

        /// <summary>
        /// Returns the nearest plan crossing between the ray from the anchor along perpVector and
        /// any of the target lines, and writes that line's id into targetedLineId. With no crossing
        /// it returns Origin and leaves targetedLineId as passed in.
        /// </summary>
        private static Point3d CreatePerpendicularTargetFeatureLinePoint(Transaction transaction, Point3d anchorPoint, Vector3d perpVector, ChildFeatureLineWrapper childFeatureLine, ref ObjectId targetedLineId)
        {
            Database database = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
            Point3d intersectPoint = Point3d.Origin;

            var startDictionary = new List<KeyValuePair<double, ObjectId>>();
            foreach (Handle targetLineHandle in childFeatureLine.TargetLines)
            {
                ObjectId targetedLineObjectId = database.GetObjectId(false, targetLineHandle, 0);

                using (FeatureLine fl = targetedLineObjectId.GetObject(OpenMode.ForWrite) as FeatureLine)
                {
                    // With false the line is not extended, so this is the 3D distance to the line
                    // itself.
                    var distance = fl.GetClosestPointTo(anchorPoint, false).DistanceTo(anchorPoint);
                    // Lines are kept with their distances, so they can be visited nearest first;
                    // two lines at the same distance are both kept.
                    startDictionary.Add(new KeyValuePair<double, ObjectId>(distance, fl.ObjectId));
                }
            }

            List<KeyValuePair<double, ObjectId>> orderedStartDictionary = startDictionary.OrderBy(i => i.Key).ToList();

            List<Tuple<double, Point3d, ObjectId>> pointDistance = new();

            for (int i = 0; i < orderedStartDictionary.Count; i++)
            {
                using (FeatureLine targetFeatureLine = orderedStartDictionary.ElementAt(i).Value.GetObject(OpenMode.ForWrite) as FeatureLine)
                {
                    // The target line and the ray are both projected onto the same flat plane at
                    // zero elevation, so they intersect in plan regardless of elevation.
                    Curve alignmentCurve = targetFeatureLine.BaseCurve.GetOrthoProjectedCurve(new Plane(new Point3d(anchorPoint.X, anchorPoint.Y, 0), Vector3d.ZAxis));

                    Point3dCollection projectedPoints = new Point3dCollection();
                    projectedPoints.Add(anchorPoint);
                    // The ray is a finite two-point line reaching perpVector times 5000 past the
                    // anchor, so crossings beyond its end are not found.
                    projectedPoints.Add(anchorPoint + (perpVector * 5000));

                    Curve ptsPerp = new Polyline3d(Poly3dType.SimplePoly, projectedPoints, false).GetOrthoProjectedCurve(new Plane(new Point3d(anchorPoint.X, anchorPoint.Y, 0), Vector3d.ZAxis));
                    Point3dCollection ixp = new Point3dCollection();

                    // ExtendNone keeps both curves at their own length, so hits past the target's
                    // ends or behind the anchor are not counted.
                    alignmentCurve.IntersectWith(ptsPerp, Intersect.ExtendNone, ixp, IntPtr.Zero, IntPtr.Zero);

                    if (ixp.Count <= 0)
                    {
                        continue;
                    }

                    foreach (Point3d newPoint in ixp)
                    {
                        try
                        {
                            // The crossing is taken back onto the real feature line along Z, so the
                            // returned point carries the target's own elevation. Hits that cannot be
                            // mapped are dropped.
                            Point3d pointOnFl = targetFeatureLine.GetClosestPointTo(newPoint, Vector3d.ZAxis, false);

                            Point2d x = new Point2d(anchorPoint.X, anchorPoint.Y);
                            Point2d y = new Point2d(pointOnFl.X, pointOnFl.Y);
                            // The distance is measured in plan, so the choice below ignores
                            // elevation differences.
                            var distance = x.GetDistanceTo(y);

                            pointDistance.Add(new Tuple<double, Point3d, ObjectId>(distance, pointOnFl, targetFeatureLine.ObjectId));
                        }
                        catch
                        {
                            // ignored
                        }
                    }
                }
            }

            if (pointDistance.Count != 0)
            {
                // OrderBy is stable, so when plan distances are equal, the hit from the line
                // visited first wins, which is the nearest line by 3D distance.
                pointDistance = pointDistance.OrderBy(t => t.Item1).ToList();
                intersectPoint = pointDistance.ElementAt(0).Item2;
                targetedLineId = pointDistance.ElementAt(0).Item3;
            }

            return intersectPoint;
        }

        #endregion Child Feature Line Seeder
    }
}
