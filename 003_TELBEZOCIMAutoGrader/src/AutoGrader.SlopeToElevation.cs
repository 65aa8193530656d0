/*
 * Builds a daylight feature line beside a parent feature line by projecting a line out from each
 * station on the parent, at the child's percent slope, and keeping the point where that line
 * reaches the child's elevation. Stations are the parent's PI points, plus optional points spaced
 * along straight and curved segments, plus optional intersections with other linework on the
 * target's site. Bend PIs can instead supply points computed earlier by GetBendPoints. A clone of
 * the parent takes the inserted stations while the unchanged original answers every distance and
 * tangent query. The collected points become a temporary 3D polyline, which is converted to a
 * feature line and given the parent's style and layer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil;
using TELBEZO.CIM.AutoGrader.Enums;
using Autodesk.Civil.DatabaseServices;

using TELBEZO.Wpf.Shared;

using Entity = Autodesk.AutoCAD.DatabaseServices.Entity;

namespace TELBEZO.CIM.AutoGrader
{
    internal partial class AutoGrader : ProgressReporter
    {
        #region Transaction Methods

        /// <summary>
        /// Runs inside the caller's transaction, which must already be open: it opens model space
        /// for write, appends a temporary polyline and leaves the new feature line in the drawing
        /// for the caller to commit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CreateDaylightFeatureLine(Transaction transaction, ObjectId parentId, ChildFeatureLineWrapper childFeatureLine, ObjectId targetId, ChildSideSelectionEnum side)
        {
            Document document = Application.DocumentManager.MdiActiveDocument;
            Database db = document.Database;
            using (BlockTable bt = (BlockTable)transaction.GetObject(db.BlockTableId, OpenMode.ForRead))
            {
                using (BlockTableRecord btr = (BlockTableRecord)transaction.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite))
                {
                    // These settings decide which station sources run: points at bends, points
                    // spaced along straight segments, points spaced along curves, and points at
                    // splits with other linework.
                    DaylightFrequencySettingsWrapper frequencySettings = childFeatureLine.DaylightFrequencySettings;
                    // Collects daylight points in the order stations are visited, so that order
                    // becomes the vertex order of the resulting line.
                    Point3dCollection daylightPoints = new Point3dCollection();
                    using (FeatureLine originalParentFeatureLine = (FeatureLine)parentId.GetObject(OpenMode.ForRead))
                    {
                        // Inserted PI points go only into this clone, so distances measured on the
                        // original stay fixed while the loops below run, and the drawn parent is
                        // not changed.
                        using (FeatureLine parentFeatureLine = (FeatureLine)originalParentFeatureLine.Clone())
                        {
                            // this is our store for the points that the bend will retain.     
                            Dictionary<Point3d, List<Point3d>> bendPoints = new Dictionary<Point3d, List<Point3d>>();
                            // A bend angle of zero or less turns bend handling off even when
                            // InsertAtBend is set.
                            if (frequencySettings.InsertAtBend && frequencySettings.BendAngle > 0)
                            {
                                // Index 0 is skipped below, and for an open line whose first and
                                // last PI differ the last PI is skipped too, because neither end
                                // point forms a bend.
                                Point3dCollection piPoints = originalParentFeatureLine.GetPoints(FeatureLinePointType.PIPoint);
                                int lastIndex = piPoints.Count;
                                if (!originalParentFeatureLine.Closed && piPoints[0] != piPoints[piPoints.Count - 1])
                                {
                                    lastIndex--;
                                }
                                for (int index = 1; index < lastIndex; index++)
                                {
                                    Point3d piPoint = piPoints[index];
                                    // Results are keyed by the exact PI point, so the station loop
                                    // later finds them only when a grade point equals that PI
                                    // exactly.
                                    List<Point3d> pointsAtBend = GetBendPoints(originalParentFeatureLine, piPoints, index, frequencySettings, childFeatureLine, side, null);
                                    if (pointsAtBend.Count > 0)
                                    {
                                        bendPoints.Add(piPoint, pointsAtBend);
                                    }
                                }
                            }
                            // Captured before any insertion, so both spacing passes below walk the
                            // parent's original PI segments and never treat inserted points as
                            // segment ends.
                            Point3dCollection parentPoints = parentFeatureLine.GetPoints(FeatureLinePointType.PIPoint);
                            // A spacing of zero or less turns this pass off, which also keeps the
                            // division below from dividing by zero.
                            if (frequencySettings.InsertAlongLine && frequencySettings.LineDistanceValue > 0)
                            {
                                for (int segment = 0; segment < parentPoints.Count - 1; segment++)
                                {
                                    Point3d start = parentPoints[segment];
                                    Point3d end = parentPoints[segment + 1];
                                    // On the final segment of a closed or self-joining line, the
                                    // end PI is the same point as the start of the line, so the
                                    // end is moved 0.0001 short of the full 2D length to keep it
                                    // distinct from the start.
                                    if (segment == parentPoints.Count - 2)
                                    {
                                        if (parentFeatureLine.Closed || parentPoints[0] == parentPoints[parentPoints.Count - 1])
                                        {
                                            end = parentFeatureLine.GetPointAtDist(parentFeatureLine.Length2D - 0.0001);
                                        }
                                    }
                                    Point2d start2d = new Point2d(start.X, start.Y);
                                    Point2d end2d = new Point2d(end.X, end.Y);
                                    // Chord and along-line distance are both rounded to two
                                    // decimals. When they match, the segment is treated as
                                    // straight and this pass handles it; when they differ, it is
                                    // left to the curve pass.
                                    double chordLength = Math.Round(start.DistanceTo(end), 2);
                                    double curveLength = Math.Round(originalParentFeatureLine.GetDistAtPoint(end) - originalParentFeatureLine.GetDistAtPoint(start), 2);
                                    if (chordLength == curveLength)
                                    {
                                        // The count is truncated, and spacing then spreads the
                                        // points evenly. Example: a chord of 25.0 with a spacing
                                        // value of 10 gives 2 inserts spaced 25/3 ≈ 8.33 apart, at
                                        // start+8.33 and start+16.67.
                                        int insertCount = (int)(chordLength / frequencySettings.LineDistanceValue);
                                        double spacing = chordLength / (insertCount + 1);
                                        double distance = originalParentFeatureLine.GetDistAtPoint(start) + spacing;
                                        for (int count = 0; count < insertCount; count++)
                                        {
                                            // Points past the end of the line are skipped.
                                            // Distance only advances inside this check, so once it
                                            // passes the length every remaining iteration does
                                            // nothing.
                                            if (distance < originalParentFeatureLine.Length2D)
                                            {
                                                // find the point along the curve based on the distance
                                                try
                                                {
                                                    // The point is found on the original and inserted
                                                    // into the clone. If either call throws for one
                                                    // point, that point is dropped and the loop goes on
                                                    // to the next spacing step.
                                                    Point3d insertPoint = originalParentFeatureLine.GetPointAtDist(distance);
                                                    parentFeatureLine.InsertPIPoint(insertPoint);
                                                }
                                                catch
                                                {
                                                }
                                                distance += spacing;
                                            }
                                        }
                                    }
                                }
                            }
                            // Uses the same segment walk as the line pass, but runs only on
                            // segments whose rounded chord and along-line lengths differ, which
                            // are arcs.
                            if (frequencySettings.InsertAlongCurve && frequencySettings.CurveDistanceValue > 0)
                            {
                                for (int segment = 0; segment < parentPoints.Count - 1; segment++)
                                {
                                    Point3d start = parentPoints[segment];
                                    Point3d end = parentPoints[segment + 1];
                                    if (segment == parentPoints.Count - 2)
                                    {
                                        if (parentFeatureLine.Closed || parentPoints[0] == parentPoints[parentPoints.Count - 1])
                                        {
                                            end = parentFeatureLine.GetPointAtDist(parentFeatureLine.Length2D - 0.0001);
                                        }
                                    }
                                    Point2d start2d = new Point2d(start.X, start.Y);
                                    Point2d end2d = new Point2d(end.X, end.Y);
                                    double chordLength = Math.Round(start.DistanceTo(end), 2);
                                    double curveLength = Math.Round(originalParentFeatureLine.GetDistAtPoint(end) - originalParentFeatureLine.GetDistAtPoint(start), 2);
                                    if (chordLength != curveLength)
                                    {
                                        // get distance along of our first internal point placement
                                        double startDistance = originalParentFeatureLine.GetDistAtPoint(start);
                                        // our insertion distance
                                        double curveDistance = frequencySettings.CurveDistanceValue;
                                        // The count and spacing use the arc length rather than the
                                        // chord. Example: an arc of 31.4 with a curve spacing of 5
                                        // gives 6 inserts spaced 31.4/7 ≈ 4.49 apart.
                                        int insertCount = (int)(curveLength / curveDistance);
                                        double spacing = curveLength / (insertCount + 1);
                                        double distance = startDistance + spacing;
                                        for (int count = 0; count < insertCount; count++)
                                        {
                                            if (distance < originalParentFeatureLine.Length2D)
                                            {
                                                // find the point along the curve based on the distance
                                                try
                                                {
                                                    Point3d insertPoint = originalParentFeatureLine.GetPointAtDist(distance);
                                                    parentFeatureLine.InsertPIPoint(insertPoint);
                                                }
                                                catch
                                                {
                                                }
                                                distance += spacing;
                                            }
                                        }
                                    }
                                }
                            }
                            // Reads every point of the clone, including any PIs inserted above.
                            // These are the stations that daylight points are built from.
                            Point3dCollection gradePoints = parentFeatureLine.GetPoints(FeatureLinePointType.AllPoints);
                            if (childFeatureLine.DaylightFrequencySettings.InsertAtSplit)
                            {
                                ObjectId siteId;

                                // Only the target's site is read here. Linework on other sites is
                                // skipped below.
                                using (FeatureLine targetFeatureLine = (FeatureLine)targetId.GetObject(OpenMode.ForRead))
                                {
                                    siteId = targetFeatureLine.SiteId;
                                }
                                RXClass rxFLineClass = RXObject.GetClass(typeof(FeatureLine));
                                RXClass rxSurFigClass = RXObject.GetClass(typeof(SurveyFigure));
                                // Candidates are every feature line and survey figure in model
                                // space, picked by their runtime class without opening them.
                                List<ObjectId> linework = btr.Cast<ObjectId>().Where(id => id.ObjectClass == rxFLineClass || id.ObjectClass == rxSurFigClass).ToList();
                                List<Point3d> intersections = new List<Point3d>();
                                foreach (ObjectId lineworkId in linework)
                                {
                                    // Avoid comparing internal entity to itself or original target linework
                                    if (lineworkId != originalParentFeatureLine.ObjectId && lineworkId != targetId)
                                    {
                                        if (lineworkId.ObjectClass == RXObject.GetClass(typeof(FeatureLine)))
                                        {
                                            using (FeatureLine featureLine = (FeatureLine)lineworkId.GetObject(OpenMode.ForRead))
                                            {
                                                if (featureLine.SiteId != siteId)
                                                {
                                                    continue;
                                                }
                                            }
                                        }
                                        if (lineworkId.ObjectClass == RXObject.GetClass(typeof(SurveyFigure)))
                                        {
                                            using (SurveyFigure surveyFigure = (SurveyFigure)lineworkId.GetObject(OpenMode.ForRead))
                                            {
                                                if (surveyFigure.SiteId != siteId)
                                                {
                                                    continue;
                                                }
                                            }
                                        }
                                        Entity entity = (Entity)transaction.GetObject(lineworkId, OpenMode.ForRead);
                                        Point3dCollection entityIntersections = new Point3dCollection();
                                        // Intersections are taken against the original parent, and
                                        // only points lying on both entities are returned.
                                        originalParentFeatureLine.IntersectWith(entity, Intersect.OnBothOperands, entityIntersections, IntPtr.Zero, IntPtr.Zero);
                                        foreach (Point3d intersection in entityIntersections)
                                        {
                                            intersections.Add(intersection);
                                        }
                                    }
                                }
                                // Dupes will occur especially for splits acting on pis that are spliting a single string
                                Point3DComparer comparer = new Point3DComparer();
                                // Distinct with the point comparer merges intersections reported
                                // more than once, as when one split touches several strings at the
                                // same place.
                                intersections = intersections.Distinct<Point3d>(comparer).ToList<Point3d>();
                                // Strip out any previous points from our subgrade linework
                                Point3dCollection parentAllPoints = originalParentFeatureLine.GetPoints(FeatureLinePointType.AllPoints);
                                List<Point3d> existingPoints = new List<Point3d>();
                                foreach (Point3d existingPoint in parentAllPoints)
                                {
                                    existingPoints.Add(existingPoint);
                                }
                                // Removes intersections that match a point already on the parent
                                // under the same comparer, so existing vertices are not added
                                // twice.
                                intersections = intersections.Except(existingPoints, comparer).ToList<Point3d>();
                                // append only new intersections to our frequency spacing
                                foreach (Point3d intersection in intersections)
                                {
                                    // This Contains test checks exact point equality, while the
                                    // comparer used above may match by a looser rule.
                                    if (!gradePoints.Contains(intersection))
                                    {
                                        gradePoints.Add(intersection);
                                    }
                                }
                                // Each station gets its distance along the original parent. The
                                // first occurrence of a point wins, so exact duplicates are kept
                                // once.
                                Dictionary<Point3d, double> pointDistances = new Dictionary<Point3d, double>();
                                foreach (Point3d gradePoint in gradePoints)
                                {
                                    double distanceAlong = originalParentFeatureLine.GetDistAtPoint(gradePoint);
                                    if (!pointDistances.Keys.Contains(gradePoint))
                                    {
                                        pointDistances.Add(gradePoint, distanceAlong);
                                    }
                                }
                                // Order our dictionary to put the points in flowline distance order
                                pointDistances = (from entry in pointDistances orderby entry.Value select entry).ToDictionary(entry => entry.Key, entry => entry.Value);
                                // clear our points collection in preparation of the points dictionary ordered
                                gradePoints.Clear();
                                for (int index = 0; index < pointDistances.Count; index++)
                                {
                                    Point3d orderedPoint = pointDistances.Keys.ElementAt(index);
                                    gradePoints.Add(orderedPoint);
                                }
                            }

                            // which side are we inserting on?
                            bool insertLeft = false;
                            // Left is kept as given. Any other side value is treated as right, by
                            // rotating the perpendicular below.
                            if (side == ChildSideSelectionEnum.Left)
                            {
                                insertLeft = true;
                            }
                            foreach (Point3d gradePoint in gradePoints)
                            {
                                Point3dCollection slopePoints = new Point3dCollection();
                                // At a bend PI, the precomputed bend points replace the single
                                // projected point, and points already collected are not added
                                // again.
                                if (frequencySettings.InsertAtBend && frequencySettings.BendAngle > 0 && bendPoints.Keys.Contains(gradePoint))
                                {
                                    for (int index = 0; index < bendPoints.Count; index++)
                                    {
                                        if (bendPoints.Keys.ElementAt(index) == gradePoint)
                                        {
                                            foreach (Point3d bendPoint in bendPoints.Values.ElementAt(index))
                                            {
                                                if (!daylightPoints.Contains(bendPoint))
                                                {
                                                    daylightPoints.Add(bendPoint);
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    Vector3d offset;
                                    // The last station of an open line sits exactly at the end
                                    // point, so its tangent is taken 0.001 before the end instead.
                                    if (gradePoint == gradePoints[gradePoints.Count - 1] && !originalParentFeatureLine.Closed
                                        && !originalParentFeatureLine.StartPoint.IsEqualTo(originalParentFeatureLine.EndPoint, Tolerance.Global))
                                    {
                                        Point3d nearEnd = originalParentFeatureLine.GetPointAtDist(originalParentFeatureLine.Length2D - 0.001);
                                        offset = originalParentFeatureLine.GetFirstDerivative(nearEnd);
                                    }
                                    else
                                    {
                                        offset = originalParentFeatureLine.GetFirstDerivative(gradePoint);
                                    }
                                    offset = offset.GetNormal() * 1; // where 1 is the distance from our first derivative point where we create our normalized?
                                    // Crossing the Z axis with the unit tangent gives a horizontal
                                    // perpendicular pointing to the left of the direction of
                                    // travel.
                                    offset = Vector3d.ZAxis.CrossProduct(offset);
                                    if (!insertLeft)
                                    {
                                        // Rotating 180 degrees about Z flips the perpendicular to
                                        // the right-hand side.
                                        offset = offset.TransformBy(Matrix3d.Rotation(180 * (Math.PI / 180), Vector3d.ZAxis, Point3d.Origin));
                                    }
                                    Point3d offsetPoint = gradePoint.Add(offset);
                                    // The slope is a percent, so this is the vertical change over
                                    // one unit of horizontal offset. Example: a slope of 50 gives
                                    // a rise of 0.5.
                                    double rise = Math.Abs(childFeatureLine.Slope) / 100;
                                    Point3d slopePoint;
                                    // The line heads down when the station is above the child's
                                    // elevation and up otherwise, so it always moves toward that
                                    // elevation.
                                    if (gradePoint.Z > childFeatureLine.Elevation)
                                    {
                                        slopePoint = new Point3d(offsetPoint.X, offsetPoint.Y, offsetPoint.Z - rise);
                                    }
                                    else
                                    {
                                        slopePoint = new Point3d(offsetPoint.X, offsetPoint.Y, offsetPoint.Z + rise);
                                    }
                                    Vector3d slopeVector = gradePoint.GetVectorTo(slopePoint);
                                    double targetElevation = childFeatureLine.Elevation;
                                    // Scale is the number of unit steps needed to cover the height
                                    // difference. Example: a station at Z 105, a target of 100 and
                                    // a slope of 50 give 5 / 0.5 = 10.
                                    double scale = Math.Abs(Math.Abs(gradePoint.Z - targetElevation) / (childFeatureLine.Slope / 100));
                                    slopeVector *= scale;
                                    // Adding the scaled vector to a point already one step out
                                    // puts the end 11 steps from the station in the example, at Z
                                    // 99.5 and 11 units out, just past the target. This means the
                                    // target elevation lies on the segment for the search below.
                                    slopePoint += slopeVector;
                                    slopePoints.Add(gradePoint);
                                    slopePoints.Add(slopePoint);
                                    Polyline3d slopeLine = new Polyline3d(Poly3dType.SimplePoly, slopePoints, false);
                                    // Starts a bisection at the middle of the segment. In the
                                    // example the middle sits at Z 102.25, still above 100.
                                    Point3d midPoint = slopeLine.GetPointAtDist(slopeLine.Length / 2);
                                    double midElevation = midPoint.Z;
                                    Line firstHalf = new Line(slopeLine.StartPoint, midPoint);
                                    Line secondHalf = new Line(midPoint, slopeLine.EndPoint);
                                    // The two branches mirror each other. When descending, a
                                    // midpoint below the target means the crossing lies in the
                                    // near half; when ascending, a midpoint above the target means
                                    // the same.
                                    if (gradePoint.Z > targetElevation)
                                    {
                                        // The loop stops when the midpoint elevation, rounded to
                                        // four decimals, equals the rounded target, so the result
                                        // is accurate to about 0.0001 in elevation.
                                        while (midElevation != Math.Round(targetElevation, 4))
                                        {
                                            if (midElevation < targetElevation)
                                            {
                                                // Keeps the near half: the new midpoint splits the
                                                // old first half, and the new second half runs from
                                                // there back to the old midpoint.
                                                midPoint = firstHalf.GetPointAtDist(firstHalf.Length / 2);
                                                firstHalf = new Line(firstHalf.StartPoint, midPoint);
                                                secondHalf = new Line(midPoint, secondHalf.StartPoint);
                                            }
                                            else
                                            {
                                                // Keeps the far half: the new first half runs from
                                                // the old midpoint to the new one, and the second
                                                // half from the new midpoint to the far end.
                                                midPoint = secondHalf.GetPointAtDist(secondHalf.Length / 2);
                                                secondHalf = new Line(midPoint, secondHalf.EndPoint);
                                                firstHalf = new Line(firstHalf.EndPoint, midPoint);
                                            }
                                            midElevation = midPoint.Z;
                                            midElevation = Math.Round(midElevation, 4);
                                        }
                                    }
                                    else
                                    {
                                        while (midElevation != Math.Round(targetElevation, 4))
                                        {
                                            if (midElevation > targetElevation)
                                            {
                                                midPoint = firstHalf.GetPointAtDist(firstHalf.Length / 2);
                                                firstHalf = new Line(firstHalf.StartPoint, midPoint);
                                                secondHalf = new Line(midPoint, secondHalf.StartPoint);
                                            }
                                            else
                                            {
                                                midPoint = secondHalf.GetPointAtDist(secondHalf.Length / 2);
                                                secondHalf = new Line(midPoint, secondHalf.EndPoint);
                                                firstHalf = new Line(firstHalf.EndPoint, midPoint);
                                            }
                                            midElevation = midPoint.Z;
                                            midElevation = Math.Round(midElevation, 4);
                                        }
                                    }
                                    slopePoints.Clear();
                                    // The point found by the bisection becomes this station's
                                    // daylight vertex.
                                    daylightPoints.Add(midPoint);
                                }
                            }
                        }
                        bool returnClosed = false;
                        // The daylight line is closed when the parent is closed or its start and
                        // end points coincide within the global tolerance.
                        if (originalParentFeatureLine.Closed || originalParentFeatureLine.StartPoint.IsEqualTo(originalParentFeatureLine.EndPoint, Tolerance.Global))
                        {
                            returnClosed = true;
                        }
                        // The collected points form a temporary 3D polyline, which is added to
                        // model space so it can be converted into a feature line.
                        Polyline3d daylightPolyline = new Polyline3d(Poly3dType.SimplePoly, daylightPoints, returnClosed);
                        btr.AppendEntity(daylightPolyline);
                        transaction.AddNewlyCreatedDBObject(daylightPolyline, true);
                        FeatureLine.Create("<unreadable>", daylightPolyline.ObjectId);
                        // The temporary polyline is erased once it has been converted. Only the
                        // new feature line stays in the drawing.
                        daylightPolyline.Erase();
                        // The new feature line is found by taking every feature line in model
                        // space, removing the ids that GetExistingFeatureLineIds returns, and
                        // keeping the last one left.
                        ObjectId createdId = btr.Cast<ObjectId>().Where(id => id.ObjectClass == RXObject.GetClass(typeof(FeatureLine))).ToList<ObjectId>().Except(GetExistingFeatureLineIds()).ToList<ObjectId>().Last();
                        ProcessCreatedFeatureLine(createdId);
                        // apply our style and layer
                        using (FeatureLine createdFeatureLine = (FeatureLine)createdId.GetObject(OpenMode.ForWrite))
                        {
                            // The daylight line takes the parent's style and layer after
                            // ProcessCreatedFeatureLine has run.
                            createdFeatureLine.StyleId = originalParentFeatureLine.StyleId;
                            createdFeatureLine.Layer = originalParentFeatureLine.Layer;
                            return;
                        }
                    }
                }// end of {btr}
            }// end of {bt}
        }// end of CreateDaylightFeatureLine()
        #endregion

    }
}
