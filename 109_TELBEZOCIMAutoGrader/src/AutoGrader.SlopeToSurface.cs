/*
 * Builds a daylight feature line by casting rays from the points of a source feature line onto a
 * TIN surface at a set slope. The source line is read and an in-memory clone is densified with
 * extra PI points on straight and curved segments, at the spacings held in the wrapper's
 * DaylightFrequencySettings. Bend points from GetPointsBetween can be precomputed, and crossings
 * with other feature lines or survey figures of the child line's site can be added; all points are
 * then ordered by distance along the source line. Each point is offset one unit sideways, tilted
 * down or up by the slope, and projected onto the surface, unless its precomputed bend points are
 * used in its place. The hits form a temporary 3D polyline in model space, which becomes a feature
 * line and is then erased, all inside the caller's transaction.
 */
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.CIM.AutoGrader.Enums;
using TELBEZO.Wpf.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Entity = Autodesk.AutoCAD.DatabaseServices.Entity;
using Math = System.Math;

namespace TELBEZO.CIM.AutoGrader {
    internal partial class AutoGrader : ProgressReporter {
        /// <summary>
        /// Despite its name, originalSurfaceId is opened as the source FeatureLine.
        /// childFeatureLineId supplies the site and the direction used for side selection. New
        /// objects are added through globalTransaction, so they last only if the caller commits it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CleanUp(Transaction globalTransaction, ObjectId originalSurfaceId, ChildFeatureLineWrapper childFeatureLineWrapper, ObjectId childFeatureLineId) {
            Database database = Application.DocumentManager.MdiActiveDocument.Database;
            _ = Application.DocumentManager.MdiActiveDocument.Editor;
            // Model space is opened for write because the temporary polyline is appended to it at
            // the end.
            using (BlockTable blockTable = globalTransaction.GetObject(database.BlockTableId, OpenMode.ForRead) as BlockTable)
            using (BlockTableRecord blockTableRecord = globalTransaction.GetObject(((SymbolTable)blockTable)[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord) {
                DaylightFrequencySettingsWrapper daylightFrequencySettings = childFeatureLineWrapper.DaylightFrequencySettings;
                // The clone receives every inserted PI point, while the source line stays
                // unchanged so distances along it can still be measured against its original
                // shape.
                using (FeatureLine featureLine = originalSurfaceId.GetObject(OpenMode.ForRead) as FeatureLine)
                using (FeatureLine featureLine2 = featureLine.Clone() as FeatureLine) {
                    // Maps a source vertex to the points GetPointsBetween found for it; in the
                    // projection loop these points replace that vertex's own daylight hit.
                    Dictionary<Point3d, List<Point3d>> dictionary = new Dictionary<Point3d, List<Point3d>>();
                    if (daylightFrequencySettings.InsertAtBend && daylightFrequencySettings.BendAngle > 0.0) {
                        Point3dCollection points = featureLine.GetPoints(FeatureLinePointType.AllPoints);
                        int num = points.Count;
                        // For an open line with 5 distinct-ended points, num is 4 and the loop
                        // covers vertices 1 to 3. For a closed line, or one whose first and last
                        // points coincide, num stays 5 and the last point is visited as well.
                        if (!featureLine.Closed && points[0] != points[points.Count - 1]) {
                            num--;
                        }
                        // The surface is found from the handle stored in SelectedSurface and is
                        // opened for write only for the duration of the bend pass.
                        ObjectId objectId = database.GetObjectId(false, childFeatureLineWrapper.SelectedSurface, 0);
                        using (TinSurface tinSurface = objectId.GetObject(OpenMode.ForWrite) as TinSurface) {
                            for (int i = 1; i < num; i++) {
                                Point3d point3d = points[i];
                                List<Point3d> value = GetPointsBetween(featureLine, points, i, daylightFrequencySettings, childFeatureLineWrapper, tinSurface);
                                if (value.Count > 0) {
                                    // Only vertices that yield points get an entry; a vertex
                                    // repeated with exactly the same coordinates would make Add
                                    // throw.
                                    dictionary.Add(point3d, value);
                                }
                            }
                        }
                    }
                    // Taken once before either insertion pass, so both passes walk the clone's
                    // original vertices and new PI points fall between them.
                    Point3dCollection clonePoints = featureLine2.GetPoints(FeatureLinePointType.AllPoints);
                    if (daylightFrequencySettings.InsertAlongLine && daylightFrequencySettings.LineDistanceValue > 0.0) {
                        for (int j = 0; j < clonePoints.Count - 1; j++) {
                            Point3d point3d2 = clonePoints[j];
                            Point3d point3d3 = clonePoints[j + 1];
                            // On a line that returns to its start, the last segment ends at a
                            // point 0.0001 short of the full length rather than at the shared
                            // start point, whose distance along the line would be taken as the
                            // start.
                            if (j == clonePoints.Count - 2) {
                                if (featureLine2.Closed) {
                                    point3d3 = featureLine2.GetPointAtDist(featureLine2.Length2D - 0.0001);
                                } else if (clonePoints[0] == clonePoints[clonePoints.Count - 1]) {
                                    point3d3 = featureLine2.GetPointAtDist(featureLine2.Length2D - 0.0001);
                                }
                            }
                            Point2d first = new Point2d(point3d2.X, point3d2.Y);
                            Point2d second = new Point2d(point3d3.X, point3d3.Y);
                            // A segment counts as straight when its 2D chord equals the distance
                            // along the line after rounding to two decimals. Any other segment is
                            // left for the curve pass.
                            double num2 = Math.Round(first.GetDistanceTo(second), 2);
                            double num3 = Math.Round(featureLine.GetDistAtPoint(point3d3) - featureLine.GetDistAtPoint(point3d2), 2);
                            if (num2 != num3) {
                                continue;
                            }
                            // Example: a 25-unit segment with a spacing of 10 gives num4 = 2 and a
                            // step of 25 / 3 ≈ 8.33, so points go in at 8.33 and 16.67 from the
                            // segment start. This spreads the points evenly instead of leaving a
                            // short remainder.
                            int num4 = (int)(num2 / daylightFrequencySettings.LineDistanceValue);
                            double num5 = num2 / (double)(num4 + 1);
                            double num6 = featureLine.GetDistAtPoint(point3d2) + num5;
                            for (int k = 0; k < num4; k++) {
                                // Distances at or beyond the line's length are skipped. An
                                // InsertPIPoint failure is ignored, so a point that cannot be
                                // inserted simply does not appear.
                                if (num6 < featureLine.Length2D) {
                                    try {
                                        Point3d pointAtDist = featureLine.GetPointAtDist(num6);
                                        featureLine2.InsertPIPoint(pointAtDist);
                                    } catch {
                                    }
                                    num6 += num5;
                                }
                            }
                        }
                    }
                    // Mirrors the straight pass but handles only segments whose chord and
                    // along-line distance differ, that is, arcs.
                    if (daylightFrequencySettings.InsertAlongCurve && daylightFrequencySettings.CurveDistanceValue > 0.0) {
                        for (int l = 0; l < clonePoints.Count - 1; l++) {
                            Point3d point3d4 = clonePoints[l];
                            Point3d point3d5 = clonePoints[l + 1];
                            if (l == clonePoints.Count - 2) {
                                if (featureLine2.Closed) {
                                    point3d5 = featureLine2.GetPointAtDist(featureLine2.Length2D - 0.0001);
                                } else if (clonePoints[0] == clonePoints[clonePoints.Count - 1]) {
                                    point3d5 = featureLine2.GetPointAtDist(featureLine2.Length2D - 0.0001);
                                }
                            }
                            Point2d first2 = new Point2d(point3d4.X, point3d4.Y);
                            Point2d second2 = new Point2d(point3d5.X, point3d5.Y);
                            double num7 = Math.Round(first2.GetDistanceTo(second2), 2);
                            double num8 = Math.Round(featureLine.GetDistAtPoint(point3d5) - featureLine.GetDistAtPoint(point3d4), 2);
                            if (num7 == num8) {
                                continue;
                            }
                            double distAtPoint = featureLine.GetDistAtPoint(point3d4);
                            featureLine.GetDistAtPoint(point3d5);
                            double curveDistanceValue = daylightFrequencySettings.CurveDistanceValue;
                            // The count uses the arc length num8, not the chord. Example: an arc
                            // of 15.7 with a spacing of 5 gives num9 = 3 and a step of 3.925, so
                            // points go in at 3.925, 7.85 and 11.775 past the arc start.
                            int num9 = (int)(num8 / curveDistanceValue);
                            double num10 = num8 / (double)(num9 + 1);
                            double num11 = distAtPoint + num10;
                            for (int m = 0; m < num9; m++) {
                                // Once a distance passes the line length, every later one does
                                // too, so the remaining iterations do nothing.
                                if (!(num11 < featureLine.Length2D)) {
                                    continue;
                                }
                                try {
                                    Point3d pointAtDist2 = featureLine.GetPointAtDist(num11);
                                    featureLine2.InsertPIPoint(pointAtDist2);
                                } catch {
                                }
                                num11 += num10;
                            }
                        }
                    }
                    // point3dCollection collects the daylight points for the result, and
                    // point3dCollection2 holds the densified clone points that drive the
                    // projection.
                    ObjectId objectId2 = database.GetObjectId(false, childFeatureLineWrapper.SelectedSurface, 0);
                    using (TinSurface tinSurface2 = objectId2.GetObject(OpenMode.ForWrite) as TinSurface) {
                        Point3dCollection point3dCollection = new Point3dCollection();
                        Point3dCollection point3dCollection2 = featureLine2.GetPoints(FeatureLinePointType.AllPoints);
                        // Split points are added only to the point list, not to the clone. They
                        // then get daylight rays like any other vertex.
                        if (childFeatureLineWrapper.DaylightFrequencySettings.InsertAtSplit) {
                            ObjectId siteId = default(ObjectId);
                            using (FeatureLine childFeatureLine = childFeatureLineId.GetObject(OpenMode.ForRead) as FeatureLine) {
                                siteId = childFeatureLine.SiteId;
                            }
                            RXClass rxFLineClass = RXObject.GetClass(typeof(FeatureLine));
                            RXClass rxSurFigClass = RXObject.GetClass(typeof(SurveyFigure));
                            // Candidates are every feature line or survey figure in model space.
                            // The source and child lines are excluded just below, and so is any
                            // candidate whose site differs from the child line's.
                            List<ObjectId> candidateIds = blockTableRecord.Cast<ObjectId>().Where(id => id.ObjectClass == rxFLineClass || id.ObjectClass == rxSurFigClass).ToList();
                            List<Point3d> splitPoints = new List<Point3d>();
                            foreach (ObjectId candidateId in candidateIds) {
                                if (candidateId == featureLine.ObjectId || candidateId == childFeatureLineId) {
                                    continue;
                                }
                                if (candidateId.ObjectClass == RXObject.GetClass(typeof(FeatureLine))) {
                                    using (FeatureLine otherFeatureLine = candidateId.GetObject(OpenMode.ForRead) as FeatureLine) {
                                        if (otherFeatureLine.SiteId != siteId) {
                                            continue;
                                        }
                                    }
                                } else if (candidateId.ObjectClass == RXObject.GetClass(typeof(SurveyFigure))) {
                                    using (SurveyFigure surveyFigure = candidateId.GetObject(OpenMode.ForRead) as SurveyFigure) {
                                        if (surveyFigure.SiteId != siteId) {
                                            continue;
                                        }
                                    }
                                }
                                Entity otherEntity = globalTransaction.GetObject(candidateId, OpenMode.ForRead) as Entity;
                                Point3dCollection intersections = new Point3dCollection();
                                // OnBothOperands keeps only crossings that lie on the actual
                                // extent of both entities.
                                featureLine.IntersectWith(otherEntity, Intersect.OnBothOperands, intersections, IntPtr.Zero, IntPtr.Zero);
                                foreach (Point3d intersection in intersections) {
                                    splitPoints.Add(intersection);
                                }
                            }
                            Point3DComparer comparer = new Point3DComparer();
                            splitPoints = splitPoints.Distinct(comparer).ToList();
                            Point3dCollection originalPoints = featureLine.GetPoints(FeatureLinePointType.ElevationPoint);
                            List<Point3d> originalPointList = new List<Point3d>();
                            foreach (Point3d originalPoint in originalPoints) {
                                originalPointList.Add(originalPoint);
                            }
                            // Duplicates, and crossings that coincide with the source line's
                            // elevation points, are removed with Point3DComparer. The later
                            // Contains check then stops exact repeats of existing points.
                            splitPoints = splitPoints.Except(originalPointList, comparer).ToList();
                            foreach (Point3d splitPoint in splitPoints) {
                                if (!point3dCollection2.Contains(splitPoint)) {
                                    point3dCollection2.Add(splitPoint);
                                }
                            }
                            Dictionary<Point3d, double> distances = new Dictionary<Point3d, double>();
                            foreach (Point3d point in point3dCollection2) {
                                double distance = featureLine.GetDistAtPoint(point);
                                if (!distances.Keys.Contains(point)) {
                                    distances.Add(point, distance);
                                }
                            }
                            // Sorting by distance along the source line puts the split points in
                            // their place between the existing vertices before the collection is
                            // rebuilt.
                            distances = distances.OrderBy(pair => pair.Value).ToDictionary(pair => pair.Key, pair => pair.Value);
                            point3dCollection2.Clear();
                            for (int index = 0; index < distances.Count; index++) {
                                Point3d orderedPoint = distances.Keys.ElementAt(index);
                                point3dCollection2.Add(orderedPoint);
                            }
                        }
                        // When flag is true the sideways offset keeps the tangent-cross-Z
                        // direction, which points to the right of travel. When false it is turned
                        // 180 degrees to the left.
                        bool flag = false;
                        switch (childFeatureLineWrapper.SelectedSide) {
                            case ChildSideSelectionEnum.BothSides:
                                flag = true;
                                break;
                            case ChildSideSelectionEnum.Left:
                                flag = false;
                                break;
                            // Inwards uses the right side when guessCW reports true for the child
                            // line; Outwards uses it when guessCW reports false. Every other case,
                            // including these with the opposite result, falls to the left.
                            default: {
                                bool isClockwise = false;
                                using (FeatureLine featureLine3 = childFeatureLineId.GetObject(OpenMode.ForWrite) as FeatureLine) {
                                    isClockwise = guessCW(featureLine3);
                                }
                                if (childFeatureLineWrapper.SelectedSide == ChildSideSelectionEnum.Inwards) {
                                    if (isClockwise) {
                                        flag = true;
                                    }
                                } else if (childFeatureLineWrapper.SelectedSide == ChildSideSelectionEnum.Outwards && !isClockwise) {
                                    flag = true;
                                }
                                break;
                            }
                        }
                        foreach (Point3d item in point3dCollection2) {
                            // A vertex with precomputed bend points adds those points, without
                            // repeats, and gets no daylight ray of its own.
                            if (daylightFrequencySettings.InsertAtBend && daylightFrequencySettings.BendAngle > 0.0 && dictionary.Keys.Contains(item)) {
                                for (int n = 0; n < dictionary.Count; n++) {
                                    if (dictionary.Keys.ElementAt(n) != item) {
                                        continue;
                                    }
                                    foreach (Point3d item2 in dictionary.Values.ElementAt(n)) {
                                        if (!point3dCollection.Contains(item2)) {
                                            point3dCollection.Add(item2);
                                        }
                                    }
                                }
                                continue;
                            }
                            Vector3d rightToLeftVector;
                            // For the final point, the tangent is sampled 0.001 before the end, so
                            // a line that returns to its start is not measured at the shared start
                            // point.
                            if (item == point3dCollection2[point3dCollection2.Count - 1]) {
                                Point3d pointAtDist3 = featureLine.GetPointAtDist(featureLine.Length2D - 0.001);
                                rightToLeftVector = featureLine.GetFirstDerivative(pointAtDist3);
                                rightToLeftVector = rightToLeftVector.GetNormal() * 1.0;
                                // Example: a tangent of (1,0,0) crossed with Z gives (0,-1,0), a
                                // unit vector to the right when heading along +X.
                                rightToLeftVector = rightToLeftVector.CrossProduct(Vector3d.ZAxis);
                            } else {
                                rightToLeftVector = featureLine.GetFirstDerivative(item);
                                rightToLeftVector = rightToLeftVector.GetNormal() * 1.0;
                                rightToLeftVector = rightToLeftVector.CrossProduct(Vector3d.ZAxis);
                            }
                            if (!flag) {
                                rightToLeftVector = rightToLeftVector.TransformBy(Matrix3d.Rotation(Math.PI, Vector3d.ZAxis, Point3d.Origin));
                            }
                            // The offset point lies exactly one unit sideways, so the slope below
                            // is applied per unit of horizontal run.
                            Point3d point3d6 = item.Add(rightToLeftVector);
                            double num12 = double.NaN;
                            // If the surface has no elevation under a vertex, that vertex is
                            // skipped and the loop goes on to the next one.
                            try {
                                num12 = tinSurface2.FindElevationAtXY(item.X, item.Y);
                            } catch {
                                continue;
                            }
                            // Example: a Slope of -25 gives 0.25. If the surface is below the
                            // vertex, the target drops 0.25 over the one-unit run (cut toward
                            // fill); otherwise it rises 0.25.
                            double num13 = Math.Abs(childFeatureLineWrapper.Slope) / 100.0;
                            Point3d point3d7 = num12 < item.Z ? new Point3d(point3d6.X, point3d6.Y, point3d6.Z - num13) : new Point3d(point3d6.X, point3d6.Y, point3d6.Z + num13);
                            Vector3d vector3d = item.GetVectorTo(point3d7);
                            // The unit-run direction is stretched 5000 times so the ray can reach
                            // the surface far from the vertex.
                            vector3d *= 5000.0;
                            Point3d point3d8;
                            try {
                                point3d8 = tinSurface2.GetIntersectionPoint(item, vector3d);
                            } catch {
                                // A failed intersection becomes the origin, which the next check
                                // treats as no hit; a real hit exactly at the origin would be
                                // dropped too.
                                point3d8 = Point3d.Origin;
                            }
                            if (!(point3d8 != Point3d.Origin)) {
                                continue;
                            }
                            try {
                                // A hit is kept only if its Z matches the surface elevation at its
                                // XY to four decimals. An error in that lookup drops the point
                                // silently.
                                if (Math.Round(point3d8.Z, 4) == Math.Round(tinSurface2.FindElevationAtXY(point3d8.X, point3d8.Y), 4)) {
                                    point3dCollection.Add(point3d8);
                                }
                            } catch {
                            }
                        }
                        bool spline = false;
                        // The third constructor argument closes the polyline; it is set when the
                        // source line is closed or starts and ends at the same point.
                        if (featureLine.Closed || featureLine.StartPoint == featureLine.EndPoint) {
                            spline = true;
                        }
                        Polyline3d entity = new Polyline3d(Poly3dType.SimplePoly, point3dCollection, spline);
                        _ = blockTableRecord.AppendEntity(entity);
                        globalTransaction.AddNewlyCreatedDBObject(entity, true);
                        // The feature line is created from the polyline with an empty name, and
                        // the returned id is not used.
                        _ = FeatureLine.Create("", entity.ObjectId);
                        // Erasing the polyline leaves only the new feature line as the lasting
                        // result.
                        entity.Erase();
                    }
                }
            }
        }
    }
}
