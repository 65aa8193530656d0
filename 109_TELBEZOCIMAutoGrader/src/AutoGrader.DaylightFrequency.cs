/*
 * Adds extra PI points to a daylight feature line so that it follows the ground more closely. The
 * points are gathered from the parent feature line in up to three passes, each switched on by the
 * settings. The first spaces stations evenly along straight segments, the second spaces them along
 * curved segments, and the third spreads a fan of points around bends. The two spacing passes cast
 * a sloped ray from each parent station at the surface, keep only hits that lie on the surface,
 * and snap them onto the daylight line. Every pass adds to one list, and nothing is inserted into
 * the daylight line until all passes have run.
 */
namespace TELBEZO.CIM.AutoGrader
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using TELBEZO.CIM.AutoGrader.Enums;
    using Autodesk.AutoCAD.Geometry;
    using Autodesk.Civil;
    using Autodesk.Civil.DatabaseServices;
    using TELBEZO.Wpf.Shared;
    internal partial class AutoGrader : ProgressReporter
    {
        /// <summary>
        /// Reads the parent's vertices, the child's method, side, slope and distance, and the
        /// surface, but changes only the daylight line. Each switch in the settings is tested on
        /// its own, so any mix of passes can run in one call. A surface lookup that throws ends or
        /// skips only the current station or vertex, never the whole method. NoInlining stops the
        /// JIT from folding this method into its callers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void InsertDaylightFrequencyPoints(DaylightFrequencySettingsWrapper settings, ChildFeatureLineWrapper childLine, FeatureLine parentLine, FeatureLine daylightLine, TinSurface surface)
        {
            // All passes add to this one list. The points are never sorted, and only the bend pass
            // checks for a point already listed before adding it.
            List<Point3d> insertPoints = new List<Point3d>();
            // The straight-segment pass needs a positive spacing, because the station count is a
            // division by it. A method other than the two handled below adds nothing here.
            if (settings.InsertAlongLine && settings.LineDistanceValue > 0)
            {
                // With distance-to-surface, the sideways probe direction comes from the parallel
                // offset point for the child's side, not from the segment's own normal.
                if (childLine.SelectedMethod == MethodSelectionEnum.DistanceToSurface)
                {
                    // Each pair of consecutive vertices is one segment, so the loop stops one
                    // short of the point count. A line with fewer than two points yields no
                    // segments.
                    Point3dCollection points = parentLine.GetPoints(FeatureLinePointType.AllPoints);
                    for (int index = 0; index < points.Count - 1; index++)
                    {
                        Point3d startPoint = points[index];
                        Point3d endPoint = points[index + 1];
                        Point2d start2d = new Point2d(startPoint.X,startPoint.Y);
                        Point2d end2d = new Point2d(endPoint.X,endPoint.Y);
                        double chordLength = startPoint.DistanceTo(endPoint);
                        // The length along the line between the parameters at index and index + 1.
                        // The check below compares it with the chord to sort straight segments
                        // from curved ones.
                        double segmentLength = parentLine.GetDistanceAtParameter(index + 1) - parentLine.GetDistanceAtParameter(index);
                        // A segment counts as straight only when its chord equals the length
                        // between its two parameters, within the point tolerance. Any difference leaves it to the curve
                        // pass. For example, a quarter arc of radius 10 has a chord of 14.14 and a
                        // length of 15.71.
                        if (Math.Abs(chordLength - segmentLength) <= Tolerance.Global.EqualPoint)
                        {
                            // Truncation sets how many stations fit. A chord of 25 with spacing 10
                            // gives 2 stations, at 10 and 20 past the segment start. A chord of 20
                            // also gives 2, and the second lands on the end vertex.
                            int count = (int)(chordLength / settings.LineDistanceValue);
                            // The first station is one spacing past the segment start, so the
                            // start vertex itself never becomes a station.
                            double distance = parentLine.GetDistanceAtParameter(index) + settings.LineDistanceValue;
                            for (int step = 0; step < count; step++)
                            {
                                Point3d basePoint = parentLine.GetPointAtDist(distance);
                                Point3d offsetPoint = GetParallelFeatureLineStartingPoint(parentLine, childLine.SelectedSide, basePoint);
                                // A unit vector from the station toward its offset point. Adding
                                // it places the probe one unit beyond the offset point, on the
                                // same side.
                                Vector3d direction = basePoint.GetVectorTo(offsetPoint);
                                direction = direction.GetNormal();
                                Point3d probePoint = offsetPoint.Add(direction);
                                double groundElevation;
                                try
                                {
                                    // A failed lookup, such as a probe that falls off the surface,
                                    // ends this segment's stations through the break. Later
                                    // segments are still processed.
                                    groundElevation = surface.FindElevationAtXY(probePoint.X, probePoint.Y);
                                }
                                catch
                                {
                                    break;
                                }
                                // The child's slope is a percentage, and its magnitude over 100 is
                                // the rise per unit of run. For example, -33 and 33 both give
                                // 0.33, and the sign is ignored here.
                                double slope = Math.Abs(childLine.Slope) / 100;
                                Point3d slopePoint;
                                // If the ground is below the probe the ray has to fall, so the
                                // slope point drops by the rise. Otherwise it rises by the same
                                // amount.
                                if (groundElevation < probePoint.Z)
                                {
                                    slopePoint = new Point3d(probePoint.X, probePoint.Y, probePoint.Z - slope);
                                }
                                else
                                {
                                    slopePoint = new Point3d(probePoint.X, probePoint.Y, probePoint.Z + slope);
                                }
                                Vector3d ray = basePoint.GetVectorTo(slopePoint);
                                // The ray from the station through the slope point is only about
                                // one unit long. Multiplying it by 5000 lets the surface search
                                // reach ground far away from the line.
                                ray = ray * 5000;
                                Point3d intersection;
                                try
                                {
                                    intersection = surface.GetIntersectionPoint(basePoint, ray);
                                }
                                catch
                                {
                                    // A thrown search is recorded as the origin point, and the
                                    // test below drops any such result.
                                    intersection = Point3d.Origin;
                                }
                                if (intersection != Point3d.Origin)
                                {
                                    try
                                    {
                                        // A hit is kept only if its Z matches the surface
                                        // elevation at its own XY to 4 decimals. If that lookup
                                        // throws, the exception is swallowed and only this station
                                        // is lost.
                                        if (Math.Round(intersection.Z, 4) == Math.Round(surface.FindElevationAtXY(intersection.X, intersection.Y), 4))
                                        {
                                            // The hit is moved to the nearest point on the
                                            // daylight line without extending it, so the later
                                            // insert lies on that line.
                                            intersection = daylightLine.GetClosestPointTo(intersection, false);
                                            insertPoints.Add(intersection);
                                        }
                                    }
                                    catch
                                    {

                                    }
                                }
                                // Stations advance one spacing at a time from the segment start.
                                // They never pass the end vertex, because the count was cut down
                                // to what fits in the chord.
                                distance = distance + settings.LineDistanceValue;
                            }
                        }
                    }
                }
                else if (childLine.SelectedMethod == MethodSelectionEnum.SlopeToSurface)
                {
                    // With slope-to-surface, the probe goes along the segment's perpendicular, and
                    // this flag decides which way. Combined and Right keep the right-hand normal
                    // and Left flips it. Inwards keeps it only on a counterclockwise parent,
                    // Outwards only on a clockwise one, and any other side flips it.
                    bool keepDirection = false;
                    if (childLine.SelectedSide == ChildSideSelectionEnum.Combined)
                    {
                        keepDirection = true;
                    }
                    else if (childLine.SelectedSide == ChildSideSelectionEnum.Left)
                    {
                        keepDirection = false;
                    }
                    else if (childLine.SelectedSide == ChildSideSelectionEnum.Right)
                    {
                        keepDirection = true;
                    }
                    else
                    {
                        // The parent's winding decides which hand is inward. It is read once
                        // before the loop and holds for every segment.
                        bool counterClockwise = IsCounterClockwise(parentLine);
                        if (childLine.SelectedSide == ChildSideSelectionEnum.Inwards)
                        {
                            if (counterClockwise)
                            {
                                keepDirection = true;
                            }
                        }
                        else if (childLine.SelectedSide == ChildSideSelectionEnum.Outwards)
                        {
                            if (!counterClockwise)
                            {
                                keepDirection = true;
                            }
                        }
                    }
                    // The same segment walk and straightness test as the distance branch, so only
                    // straight segments get stations here.
                    Point3dCollection points = parentLine.GetPoints(FeatureLinePointType.AllPoints);
                    for (int index = 0; index < points.Count - 1; index++)
                    {
                        Point3d startPoint = points[index];
                        Point3d endPoint = points[index + 1];
                        Point2d start2d = new Point2d(startPoint.X,startPoint.Y);
                        Point2d end2d= new Point2d(endPoint.X,endPoint.Y);
                        double chordLength = startPoint.DistanceTo(endPoint);
                        double segmentLength = parentLine.GetDistanceAtParameter(index + 1) - parentLine.GetDistanceAtParameter(index);
                        if (Math.Abs(chordLength - segmentLength) <= Tolerance.Global.EqualPoint)
                        {
                            // The count and the first station follow the same rule as above:
                            // truncated chord over spacing, starting one spacing past the segment
                            // start.
                            int count = (int)(chordLength / settings.LineDistanceValue);
                            double distance = parentLine.GetDistanceAtParameter(index) + settings.LineDistanceValue;
                            for (int step = 0; step < count; step++)
                            {
                                Point3d basePoint = parentLine.GetPointAtDist(distance);
                                // The normalised tangent at the station, crossed with +Z, points
                                // to the right of travel. For example, a tangent of (1,0,0) gives
                                // (0,-1,0).
                                Vector3d normal = parentLine.GetFirstDerivative(basePoint);
                                normal = normal.GetNormal() * 1;
                                normal = normal.CrossProduct(Vector3d.ZAxis);
                                if(!keepDirection)
                                {
                                    // A half turn about Z negates the X and Y parts, which swings
                                    // the normal to the left-hand side.
                                    normal= normal.TransformBy(Matrix3d.Rotation(Math.PI, Vector3d.ZAxis, Point3d.Origin));
                                }
                                // The cross product with Z has no Z part, so the probe keeps the
                                // station's elevation. It lies at most one unit to the side, less
                                // where the tangent is steep.
                                Point3d probePoint = basePoint.Add(normal);
                                double groundElevation;
                                try
                                {
                                    // Unlike the distance branch, the ground is read at the
                                    // station itself and compared with the station's Z. A failed
                                    // lookup still ends the segment.
                                    groundElevation = surface.FindElevationAtXY(basePoint.X, basePoint.Y);
                                }
                                catch
                                {
                                    break;
                                }
                                double slope = Math.Abs(childLine.Slope) / 100;
                                Point3d slopePoint;
                                // The cut or fill choice comes from the station. The drop or rise
                                // is then applied at the probe, one step to the side.
                                if (groundElevation < basePoint.Z)
                                {
                                    slopePoint = new Point3d(probePoint.X, probePoint.Y, probePoint.Z - slope);
                                }
                                else
                                {
                                    slopePoint = new Point3d(probePoint.X, probePoint.Y, probePoint.Z + slope);
                                }
                                Vector3d ray = basePoint.GetVectorTo(slopePoint);
                                ray = ray * 5000;
                                Point3d intersection;
                                try
                                {
                                    intersection = surface.GetIntersectionPoint(basePoint, ray);
                                }
                                catch
                                {
                                    intersection = Point3d.Origin;
                                }
                                if (intersection != Point3d.Origin)
                                {
                                    try
                                    {
                                        // This is the same on-surface check and snap as the
                                        // distance branch. A failed check drops only this station.
                                        if (Math.Round(intersection.Z, 4) == Math.Round(surface.FindElevationAtXY(intersection.X, intersection.Y), 4))
                                        {
                                            Point3d closestPoint = daylightLine.GetClosestPointTo(intersection, false);
                                            insertPoints.Add(closestPoint);
                                        }
                                    }
                                    catch
                                    {

                                    }
                                }
                                distance = distance + settings.LineDistanceValue;
                            }
                        }
                    }
                }
            }
            // Curved segments are those whose length differs from the chord by more than the point
            // tolerance. This pass runs for both methods, and it always uses the offset-point
            // probe from the distance-to-surface branch.
            if (settings.InsertAlongCurve && settings.CurveDistanceValue > 0)
            {
                Point3dCollection points = parentLine.GetPoints(FeatureLinePointType.AllPoints);
                for (int index = 0; index < points.Count - 1; index++)
                {
                    Point3d startPoint = points[index];
                    Point3d endPoint = points[index + 1];
                    Point2d start2d = new Point2d(startPoint.X, startPoint.Y);
                    Point2d end2d = new Point2d(endPoint.X, endPoint.Y);
                    double chordLength = startPoint.DistanceTo(endPoint);
                    double segmentLength = parentLine.GetDistanceAtParameter(index + 1) - parentLine.GetDistanceAtParameter(index);
                    if (Math.Abs(chordLength - segmentLength) > Tolerance.Global.EqualPoint)
                    {
                        double segmentStart = parentLine.GetDistanceAtParameter(index);
                        double offset = settings.CurveDistanceValue;
                        // The count comes from the arc length, not the chord. For example, a
                        // length of 15.71 with spacing 5 gives 3 stations, at 5, 10 and 15 past
                        // the segment start.
                        int count = (int)(segmentLength / offset);
                        for (int step = 0; step < count; step++)
                        {
                            // The offset builds up from the segment start, so each station is
                            // measured along the curve itself.
                            Point3d basePoint = parentLine.GetPointAtDist(segmentStart + offset);
                            Point3d offsetPoint = GetParallelFeatureLineStartingPoint(parentLine, childLine.SelectedSide, basePoint);
                            Vector3d direction = basePoint.GetVectorTo(offsetPoint);
                            direction = direction.GetNormal();
                            Point3d probePoint = offsetPoint.Add(direction);
                            double groundElevation;
                            try
                            {
                                groundElevation = surface.FindElevationAtXY(probePoint.X, probePoint.Y);
                            }
                            catch
                            {
                                // A failed ground lookup ends this curved segment's stations.
                                // Later segments are still processed.
                                break;
                            }
                            double slope = Math.Abs(childLine.Slope) / 100;
                            Point3d slopePoint;
                            if (groundElevation < probePoint.Z)
                            {
                                slopePoint = new Point3d(probePoint.X, probePoint.Y, probePoint.Z - slope);
                            }
                            else
                            {
                                slopePoint = new Point3d(probePoint.X, probePoint.Y, probePoint.Z + slope);
                            }
                            Vector3d ray = basePoint.GetVectorTo(slopePoint);
                            ray = ray * 5000;
                            Point3d intersection;
                            try
                            {
                                intersection = surface.GetIntersectionPoint(basePoint, ray);
                            }
                            catch
                            {
                                intersection = Point3d.Origin;
                            }
                            if (intersection != Point3d.Origin)
                            {
                                try
                                {
                                    if (Math.Round(intersection.Z, 4) == Math.Round(surface.FindElevationAtXY(intersection.X, intersection.Y), 4))
                                    {
                                        intersection = daylightLine.GetClosestPointTo(intersection, false);
                                        // Curve hits are snapped to the daylight line like the
                                        // straight ones, and they are added without a duplicate
                                        // check.
                                        insertPoints.Add(intersection);
                                    }
                                }
                                catch
                                {

                                }
                            }
                            offset = offset + settings.CurveDistanceValue;
                        }
                    }
                }
            }
            // For each vertex, the bend pass finds the parallel offsets just before and just after
            // it. It locates them on the daylight line and fills the gap between them with points
            // spaced by BendAngle degrees of turn.
            if (settings.InsertAtBend && settings.BendAngle > 0)
            {
                double bendAngle = settings.BendAngle;
                Point3dCollection points = parentLine.GetPoints(FeatureLinePointType.AllPoints);
                // The loop stops before the last vertex, so an open line's end vertex is never
                // handled. On a closed line, vertex 0 stands for the join.
                for (int index = 0; index < points.Count - 1; index++)
                {
                    Point3d vertex = points[index];
                    ChildSideSelectionEnum side = childLine.SelectedSide;
                    // Inwards and Outwards are turned into Left or Right by the winding.
                    // Counterclockwise makes Inwards Right and Outwards Left, and clockwise does
                    // the reverse. This local copy only picks a branch below; the offset calls
                    // still get the child's own side.
                    if (side == ChildSideSelectionEnum.Inwards || side == ChildSideSelectionEnum.Outwards)
                    {
                        bool counterClockwise = IsCounterClockwise(parentLine);
                        if (side == ChildSideSelectionEnum.Inwards)
                        {
                            if (counterClockwise)
                            {
                                side = ChildSideSelectionEnum.Right;
                            }
                            else
                            {
                                side = ChildSideSelectionEnum.Left;
                            }
                        }
                        else if (side == ChildSideSelectionEnum.Outwards)
                        {
                            if (counterClockwise)
                            {
                                side = ChildSideSelectionEnum.Left;
                            }
                            else
                            {
                                side = ChildSideSelectionEnum.Right;
                            }
                        }
                    }
                    Point3d beforePoint;
                    Point3d afterPoint;
                    Vector3d inVector;
                    Vector3d outVector;
                    if (index == 0)
                    {
                        // An open line's first vertex has no incoming segment, so it is skipped.
                        if (!parentLine.Closed)
                        {
                            continue;
                        }
                        // On a closed line, the incoming sample is 0.1 before the end and the
                        // outgoing one is 0.1 after the start, which spans the join.
                        beforePoint = parentLine.GetPointAtDist(parentLine.Length2D - 0.1);
                        afterPoint = parentLine.GetPointAtDist(0.1);
                        // Both vectors point into the vertex, so a line that passes straight
                        // through gives opposite vectors.
                        inVector = beforePoint.GetVectorTo(vertex);
                        outVector = afterPoint.GetVectorTo(vertex);
                    }
                    else
                    {
                        // An inner vertex is found by its distance along the parent, and the two
                        // samples sit 0.1 on either side of it.
                        double vertexDistance = parentLine.GetDistAtPoint(vertex);
                        beforePoint = parentLine.GetPointAtDist(vertexDistance - 0.1);
                        afterPoint = parentLine.GetPointAtDist(vertexDistance + 0.1);
                        inVector = beforePoint.GetVectorTo(vertex);
                        outVector = afterPoint.GetVectorTo(vertex);
                    }
                    Point3d beforeOffset = GetParallelFeatureLineStartingPoint(parentLine, childLine.SelectedSide, beforePoint);
                    Point3d afterOffset = GetParallelFeatureLineStartingPoint(parentLine, childLine.SelectedSide, afterPoint);
                    // These are the directions from the vertex to the two offset points. With
                    // slope-to-surface they are used as they are, and the offsets stay where they
                    // were placed.
                    Vector3d beforeDirection = vertex.GetVectorTo(beforeOffset);
                    Vector3d afterDirection = vertex.GetVectorTo(afterOffset);
                    if (childLine.SelectedMethod == MethodSelectionEnum.DistanceToSurface)
                    {
                        // The offset direction is scaled by the fixed distance, and the resulting
                        // point is dropped onto the ground. A lookup failure here skips only this
                        // vertex.
                        beforeDirection = beforeDirection * childLine.Distance;
                        beforeOffset = vertex + beforeDirection;
                        double beforeElevation;
                        try
                        {
                            beforeElevation = surface.FindElevationAtXY(beforeOffset.X, beforeOffset.Y);
                        }
                        catch
                        {
                            continue;
                        }
                        // Only the elevation is replaced; X and Y stay at the scaled offset.
                        beforeOffset = new Point3d(beforeOffset.X, beforeOffset.Y, beforeElevation);
                        afterDirection = afterDirection * childLine.Distance;
                        afterOffset = vertex + afterDirection;
                        double afterElevation;
                        try
                        {
                            afterElevation = surface.FindElevationAtXY(afterOffset.X, afterOffset.Y);
                        }
                        catch
                        {
                            continue;
                        }
                        afterOffset = new Point3d(afterOffset.X, afterOffset.Y, afterElevation);
                    }
                    // Signed turn from in to out measured about -Z, in whole degrees from 0 to
                    // 360. AwayFromZero makes 179.5 round to 180. Straight gives 180; Combined
                    // and Right act only below it and Left only above it.
                    double bendDeflection = Math.Round(inVector.GetAngleTo(outVector, Vector3d.ZAxis.Negate()) * 180 / Math.PI, MidpointRounding.AwayFromZero);
                    // This is the unsigned angle between the two offset directions, from 0 to 180
                    // degrees after rounding. It decides how many steps the fan gets.
                    double spreadAngle = Math.Round(beforeDirection.GetAngleTo(afterDirection) * 180 / Math.PI, MidpointRounding.AwayFromZero);
                    if (side == ChildSideSelectionEnum.Combined || side == ChildSideSelectionEnum.Right)
                    {
                        if (bendDeflection < 180)
                        {
                            // Both ends of the fan are the offsets snapped onto the daylight line.
                            // They are added as well, unless they are already in the list.
                            Point3d firstPoint = daylightLine.GetClosestPointTo(beforeOffset, false);
                            if (!insertPoints.Contains(firstPoint))
                            {
                                insertPoints.Add(firstPoint);
                            }
                            double firstDistance = daylightLine.GetDistAtPoint(firstPoint);
                            Point3d secondPoint = daylightLine.GetClosestPointTo(afterOffset, false);
                            if (!insertPoints.Contains(secondPoint))
                            {
                                insertPoints.Add(secondPoint);
                            }
                            double secondDistance = daylightLine.GetDistAtPoint(secondPoint);
                            if (index == 0)
                            {
                                // At the closed join, the arc runs from the second point forward
                                // past the daylight line's end and on to the first point, so its
                                // length wraps around. For example, a total of 100 with the second
                                // point at 95 and the first at 5 gives 10.
                                double arcLength = daylightLine.Length3D - secondDistance + firstDistance;
                                // For example, a spread of 90 with BendAngle 20 gives 4 divisions
                                // and 3 inner points, each a quarter of the arc apart. A spread
                                // smaller than BendAngle gives 0 divisions, so the loop does not
                                // run and the infinite spacing is never used.
                                int divisions = (int)Math.Floor(spreadAngle / bendAngle);
                                double spacing = arcLength / divisions;
                                double current = secondDistance;
                                for (int step = 0; step < divisions - 1; step++)
                                {
                                    Point3d nextPoint;
                                    // A step that passes the line's end carries its overshoot back
                                    // to the start, so the walk continues across the join.
                                    if (current + spacing > daylightLine.Length3D)
                                    {
                                        double wrappedDistance = (current + spacing) - daylightLine.Length3D;
                                        nextPoint = daylightLine.GetPointAtDist(wrappedDistance);
                                        current = wrappedDistance;
                                    }
                                    else
                                    {
                                        nextPoint = daylightLine.GetPointAtDist(current + spacing);
                                        current = current + spacing;
                                    }
                                    if (!insertPoints.Contains(nextPoint))
                                    {
                                        insertPoints.Add(nextPoint);
                                    }
                                }
                            }
                            else
                            {
                                // Away from the join, the arc is the plain difference between the
                                // two distances, walked from the second point toward the first.
                                double arcLength = firstDistance - secondDistance;
                                int divisions = (int)Math.Floor(spreadAngle / bendAngle);
                                double spacing = arcLength / divisions;
                                double current = secondDistance;
                                for (int step = 0; step < divisions - 1; step++)
                                {
                                    Point3d nextPoint = daylightLine.GetPointAtDist(current + spacing);
                                    if (!insertPoints.Contains(nextPoint))
                                    {
                                        insertPoints.Add(nextPoint);
                                    }
                                    current = current + spacing;
                                }
                            }
                        }
                    }
                    else if (side == ChildSideSelectionEnum.Left)
                    {
                        // Left handles only turns whose deflection is above 180, the mirror of the
                        // Combined and Right test.
                        if (bendDeflection > 180)
                        {
                            Point3d firstPoint = daylightLine.GetClosestPointTo(beforeOffset, false);
                            if (!insertPoints.Contains(firstPoint))
                            {
                                insertPoints.Add(firstPoint);
                            }
                            double firstDistance = daylightLine.GetDistAtPoint(firstPoint);
                            Point3d secondPoint = daylightLine.GetClosestPointTo(afterOffset, false);
                            if (!insertPoints.Contains(secondPoint))
                            {
                                insertPoints.Add(secondPoint);
                            }
                            double secondDistance = daylightLine.GetDistAtPoint(secondPoint);
                            if (index == 0)
                            {
                                // Here the wrap runs from the first point forward past the end and
                                // on to the second. For example, a total of 100 with the first
                                // point at 92 and the second at 4 gives 12.
                                double arcLength = daylightLine.Length3D - firstDistance + secondDistance;
                                int divisions = (int)Math.Floor(spreadAngle / bendAngle);
                                double spacing = arcLength / divisions;
                                double current = firstDistance;
                                for (int step = 0; step < divisions - 1; step++)
                                {
                                    Point3d nextPoint = new Point3d();
                                    if (current + spacing > daylightLine.Length3D)
                                    {
                                        double wrappedDistance = (current + spacing) - daylightLine.Length3D;
                                        nextPoint = daylightLine.GetPointAtDist(wrappedDistance);
                                        current = wrappedDistance;
                                    }
                                    else
                                    {
                                        nextPoint = daylightLine.GetPointAtDist(current + spacing);
                                        current = current + spacing;
                                    }
                                    if (!insertPoints.Contains(nextPoint))
                                    {
                                        insertPoints.Add(nextPoint);
                                    }
                                }
                            }
                            else
                            {
                                // Away from the join, Left uses the same difference and starting
                                // point as the Right branch.
                                double arcLength = firstDistance - secondDistance;
                                int divisions = (int)Math.Floor(spreadAngle / bendAngle);
                                double spacing = arcLength / divisions;
                                double current = secondDistance;
                                for (int step = 0; step < divisions - 1; step++)
                                {
                                    Point3d nextPoint = daylightLine.GetPointAtDist(current + spacing);
                                    if (!insertPoints.Contains(nextPoint))
                                    {
                                        insertPoints.Add(nextPoint);
                                    }
                                    current = current + spacing;
                                }
                            }
                        }
                    }
                }
            }
            // Points are inserted one at a time, in the order they were collected. An insert that
            // throws is skipped so that the rest still go in.
            foreach (Point3d point in insertPoints)
            {
                try
                {
                    daylightLine.InsertPIPoint(point);
                }
                catch
                {
                }
            }
        }

    }
}
