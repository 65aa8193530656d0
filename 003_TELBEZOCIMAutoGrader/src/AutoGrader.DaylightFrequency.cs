/*
 * Adds PI points to a reference feature line where a child line, projected from a source feature
 * line at a slope, meets a TIN surface. Up to three passes run in order, each enabled by its own
 * settings flag and positive value: evenly spaced stations on straight segments, evenly spaced
 * stations on curved segments, and fans of points around sharp bends. Every pass only collects
 * points into one shared list. The reference line is changed only at the end, so it stays
 * unchanged while the passes still read distances and closest points from it.
 */
namespace TELBEZO.CIM.AutoGrader
{
    using Autodesk.AutoCAD.DatabaseServices;
    using Autodesk.AutoCAD.Geometry;
    using TELBEZO.CIM.AutoGrader.Enums;
    using TELBEZO.Wpf.Shared;
    using System;
    using System.Collections.Generic;
    using Autodesk.Civil.DatabaseServices;
    using System.Runtime.CompilerServices;

    internal partial class AutoGrader : ProgressReporter
    {
        /// <summary>
        /// NoInlining keeps this method in its own stack frame. The reference line receives the new
        /// PI points, while the source line only supplies stations, directions and segments. The
        /// surface supplies elevations and ray hits.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void InsertDaylightFrequencyPoints(DaylightFrequencySettingsWrapper settings, ChildFeatureLineWrapper childLine, Autodesk.Civil.DatabaseServices.FeatureLine featureLine, Autodesk.Civil.DatabaseServices.FeatureLine referenceFeatureLine, Autodesk.Civil.DatabaseServices.TinSurface selected_base)
        {
            // Shared output of all three passes. The straight and curve passes add points without
            // checking for duplicates. The bend pass skips any point the list already contains.
            List<Point3d> list = new List<Point3d>();
            // A zero or negative spacing turns the straight pass off. This also keeps the station
            // count below from coming from a division by zero.
            if (settings.InsertAlongLine && (settings.LineDistanceValue > 0.0))
            {
                // SlopeToSurface has its own branch. Any other method value skips the straight
                // pass.
                if (childLine.SelectedMethod == MethodSelectionEnum.DistanceToSurface)
                {
                    // Consecutive PI points bound each segment, so segment j runs from parameter j
                    // to parameter j+1. A line with fewer than two PIs makes no segments.
                    Point3dCollection points = featureLine.GetPoints(Autodesk.Civil.FeatureLinePointType.PIPoint);
                    for (int j = 0; j < (points.Count - 1); j++)
                    {
                        Point3d segmentStart = points[j];
                        Point3d segmentEnd = points[j + 1];
                        Point2d start2d = new Point2d(segmentStart.X, segmentStart.Y);
                        Point2d end2d = new Point2d(segmentEnd.X, segmentEnd.Y);
                        double chordLength = segmentStart.DistanceTo(segmentEnd);
                        // Arc length along the line between the two PIs. For a straight segment it
                        // equals the 3D chord.
                        double segmentLength = featureLine.GetDistanceAtParameter((double)(j + 1)) - featureLine.GetDistanceAtParameter((double)j);
                        // Equality, within the global point tolerance, between the 3D chord and
                        // the arc length along the line is how a segment is classed as straight;
                        // any arc, even a shallow one, fails this test and is left to the curve pass.
                        if (Math.Abs(chordLength - segmentLength) <= Tolerance.Global.EqualPoint)
                        {
                            // Truncation sets how many stations fit. Example: a chord of 35 with
                            // spacing 10 gives 3 stations, at 10, 20 and 30 past the segment
                            // start. The segment's own end PI is never a station.
                            int count = (int)(chordLength / settings.LineDistanceValue);
                            // Stations are measured as distance along the whole line, so the
                            // segment's start distance is added.
                            double distance = featureLine.GetDistanceAtParameter((double)j) + settings.LineDistanceValue;
                            for (int n = 0; n < count; n++)
                            {
                                Point3d basePoint = featureLine.GetPointAtDist(distance);
                                // The point GetLineEndPoint returns for the chosen side gives the
                                // direction of the child line from this station.
                                Point3d lineEnd = GetLineEndPoint(featureLine, childLine.SelectedSide, basePoint);
                                Vector3d direction = basePoint.GetVectorTo(lineEnd);
                                direction = direction.GetNormal();
                                // A test point one unit beyond the line end, in the same
                                // direction. The surface elevation under it decides whether the
                                // ray should run down or up.
                                Point3d offsetPoint = lineEnd.Add(direction);
                                double surfaceElevation;
                                try
                                {
                                    surfaceElevation = selected_base.FindElevationAtXY(offsetPoint.X, offsetPoint.Y);
                                }
                                catch
                                {
                                    // If the surface has no elevation under the test point, the
                                    // rest of this segment is abandoned and the loop moves on to
                                    // the next segment.
                                    break;
                                }
                                double slopeOffset = Math.Abs(childLine.Slope) / 100.0;
                                // The ray target is dropped when the surface lies below the test
                                // point and raised otherwise, by |Slope|/100. Example: a slope of
                                // 2 gives an offset of 0.02.
                                Point3d targetPoint = (surfaceElevation < offsetPoint.Z) ? new Point3d(offsetPoint.X, offsetPoint.Y, offsetPoint.Z - slopeOffset) : new Point3d(offsetPoint.X, offsetPoint.Y, offsetPoint.Z + slopeOffset);
                                Vector3d projection = basePoint.GetVectorTo(targetPoint);
                                // The scale of 5000 stretches the short base-to-target vector into
                                // a long ray, so that it can reach the surface far from the line.
                                projection *= 5000.0;
                                Point3d intersection;
                                try
                                {
                                    intersection = selected_base.GetIntersectionPoint(basePoint, projection);
                                }
                                catch
                                {
                                    // The origin marks a ray that missed. The check below then
                                    // skips this station, while later stations still run.
                                    intersection = Point3d.Origin;
                                }
                                if (intersection != Point3d.Origin)
                                {
                                    try
                                    {
                                        // The hit is kept only if its Z matches the surface
                                        // elevation at its XY to four decimals. A failing lookup
                                        // drops the point without stopping the loop.
                                        if (Math.Round(intersection.Z, 4) == Math.Round(selected_base.FindElevationAtXY(intersection.X, intersection.Y), 4))
                                        {
                                            // The hit is snapped onto the reference line, so each
                                            // collected point already lies on the line that will
                                            // receive it.
                                            intersection = referenceFeatureLine.GetClosestPointTo(intersection, false);
                                            list.Add(intersection);
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                                // Spacing is added once per iteration, even when a station
                                // produced no point, so the stations stay on a fixed grid.
                                distance += settings.LineDistanceValue;
                            }
                        }
                    }
                }
                else if (childLine.SelectedMethod == MethodSelectionEnum.SlopeToSurface)
                {
                    // keepDirection decides whether the cross-product normal is used as is or
                    // turned 180 degrees; None and Right keep it, Left flips it, and
                    // Inwards/Outwards depend on the line's winding.
                    bool keepDirection = false;
                    // None and Right keep the raw cross-product direction.
                    if (childLine.SelectedSide == ChildSideSelectionEnum.None)
                    {
                        keepDirection = true;
                    }
                    else if (childLine.SelectedSide == ChildSideSelectionEnum.Right)
                    {
                        keepDirection = true;
                    }
                    else if (childLine.SelectedSide == ChildSideSelectionEnum.Left)
                    {
                        keepDirection = false;
                    }
                    else
                    {
                        // Only Inwards and Outwards reach this branch. The result of
                        // IsCurveClockwise decides whether they keep or flip the normal.
                        bool clockwise = IsCurveClockwise(featureLine);
                        if ((childLine.SelectedSide == ChildSideSelectionEnum.Inwards) && clockwise)
                        {
                            keepDirection = true;
                        }
                        else if ((childLine.SelectedSide == ChildSideSelectionEnum.Outwards) && !clockwise)
                        {
                            keepDirection = true;
                        }
                    }
                    // This is the same segment walk and straight-segment test as in the distance
                    // branch.
                    Point3dCollection points = featureLine.GetPoints(Autodesk.Civil.FeatureLinePointType.PIPoint);
                    for (int j = 0; j < (points.Count - 1); j++)
                    {
                        Point3d segmentStart = points[j];
                        Point3d segmentEnd = points[j + 1];
                        Point2d start2d = new Point2d(segmentStart.X, segmentStart.Y);
                        Point2d end2d = new Point2d(segmentEnd.X, segmentEnd.Y);
                        double chordLength = segmentStart.DistanceTo(segmentEnd);
                        double segmentLength = featureLine.GetDistanceAtParameter((double)(j + 1)) - featureLine.GetDistanceAtParameter((double)j);
                        if (Math.Abs(chordLength - segmentLength) <= Tolerance.Global.EqualPoint)
                        {
                            int count = (int)(chordLength / settings.LineDistanceValue);
                            double distance = featureLine.GetDistanceAtParameter((double)j) + settings.LineDistanceValue;
                            for (int n = 0; n < count; n++)
                            {
                                Point3d basePoint = featureLine.GetPointAtDist(distance);
                                // The first derivative at the station gives the direction of
                                // travel. It is made unit length so the side offset below is
                                // exactly one unit.
                                Vector3d tangent = featureLine.GetFirstDerivative(basePoint);
                                tangent = tangent.GetNormal() * 1.0;
                                // Tangent × Z is horizontal and perpendicular to travel. Example:
                                // a tangent of (1,0,0) gives (0,-1,0), which is the right-hand
                                // side when moving along +X.
                                tangent = tangent.CrossProduct(Vector3d.ZAxis);
                                if (!keepDirection)
                                {
                                    // A half-turn about Z reverses the normal to point to the
                                    // other side.
                                    tangent = tangent.TransformBy(Matrix3d.Rotation(3.1415926535897931, Vector3d.ZAxis, Point3d.Origin));
                                }
                                Point3d offsetPoint = basePoint.Add(tangent);
                                double surfaceElevation;
                                try
                                {
                                    // Unlike the distance branch, up or down is decided from the
                                    // surface directly under the station itself, not under a point
                                    // off to the side.
                                    surfaceElevation = selected_base.FindElevationAtXY(basePoint.X, basePoint.Y);
                                }
                                catch
                                {
                                    break;
                                }
                                double slopeOffset = Math.Abs(childLine.Slope) / 100.0;
                                // The target sits one unit to the side and |Slope|/100 up or down,
                                // so the ray carries that rise over run. Example: a slope of 50
                                // gives a drop of 0.5 per unit.
                                Point3d targetPoint = (surfaceElevation < basePoint.Z) ? new Point3d(offsetPoint.X, offsetPoint.Y, offsetPoint.Z - slopeOffset) : new Point3d(offsetPoint.X, offsetPoint.Y, offsetPoint.Z + slopeOffset);
                                Vector3d projection = basePoint.GetVectorTo(targetPoint);
                                projection *= 5000.0;
                                Point3d intersection;
                                try
                                {
                                    intersection = selected_base.GetIntersectionPoint(basePoint, projection);
                                }
                                catch
                                {
                                    intersection = Point3d.Origin;
                                }
                                if (intersection != Point3d.Origin)
                                {
                                    try
                                    {
                                        if (Math.Round(intersection.Z, 4) == Math.Round(selected_base.FindElevationAtXY(intersection.X, intersection.Y), 4))
                                        {
                                            Point3d closestPoint = referenceFeatureLine.GetClosestPointTo(intersection, false);
                                            list.Add(closestPoint);
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                                distance += settings.LineDistanceValue;
                            }
                        }
                    }
                }
            }
            // The curve pass runs for every method. It always aims along the GetLineEndPoint
            // direction, as the distance branch does.
            if (settings.InsertAlongCurve && (settings.CurveDistanceValue > 0.0))
            {
                Point3dCollection points = featureLine.GetPoints(Autodesk.Civil.FeatureLinePointType.PIPoint);
                for (int j = 0; j < (points.Count - 1); j++)
                {
                    Point3d segmentStart = points[j];
                    Point3d segmentEnd = points[j + 1];
                    Point2d start2d = new Point2d(segmentStart.X, segmentStart.Y);
                    Point2d end2d = new Point2d(segmentEnd.X, segmentEnd.Y);
                    double chordLength = segmentStart.DistanceTo(segmentEnd);
                    double segmentLength = featureLine.GetDistanceAtParameter((double)(j + 1)) - featureLine.GetDistanceAtParameter((double)j);
                    // This is the opposite of the straight test, so each segment is handled by
                    // only one of the two passes.
                    if (Math.Abs(chordLength - segmentLength) > Tolerance.Global.EqualPoint)
                    {
                        double segmentStartDistance = featureLine.GetDistanceAtParameter((double)j);
                        double distanceValue = settings.CurveDistanceValue;
                        // The count comes from the arc length, not the chord. Example: an arc of
                        // 25 with spacing 10 gives stations at 10 and 20 past the segment start.
                        int count = (int)(segmentLength / distanceValue);
                        for (int n = 0; n < count; n++)
                        {
                            // The offset from the segment start grows by the spacing each
                            // iteration. It is reset for each segment.
                            Point3d basePoint = featureLine.GetPointAtDist(segmentStartDistance + distanceValue);
                            Point3d lineEnd = GetLineEndPoint(featureLine, childLine.SelectedSide, basePoint);
                            Vector3d direction = basePoint.GetVectorTo(lineEnd);
                            direction = direction.GetNormal();
                            Point3d offsetPoint = lineEnd.Add(direction);
                            double surfaceElevation;
                            try
                            {
                                surfaceElevation = selected_base.FindElevationAtXY(offsetPoint.X, offsetPoint.Y);
                            }
                            catch
                            {
                                break;
                            }
                            double slopeOffset = Math.Abs(childLine.Slope) / 100.0;
                            Point3d targetPoint = (surfaceElevation < offsetPoint.Z) ? new Point3d(offsetPoint.X, offsetPoint.Y, offsetPoint.Z - slopeOffset) : new Point3d(offsetPoint.X, offsetPoint.Y, offsetPoint.Z + slopeOffset);
                            Vector3d projection = basePoint.GetVectorTo(targetPoint);
                            projection *= 5000.0;
                            Point3d intersection;
                            try
                            {
                                intersection = selected_base.GetIntersectionPoint(basePoint, projection);
                            }
                            catch
                            {
                                intersection = Point3d.Origin;
                            }
                            if (intersection != Point3d.Origin)
                            {
                                try
                                {
                                    if (Math.Round(intersection.Z, 4) == Math.Round(selected_base.FindElevationAtXY(intersection.X, intersection.Y), 4))
                                    {
                                        intersection = referenceFeatureLine.GetClosestPointTo(intersection, false);
                                        list.Add(intersection);
                                    }
                                }
                                catch
                                {
                                }
                            }
                            distanceValue += settings.CurveDistanceValue;
                        }
                    }
                }
            }
            // The bend pass places extra points on the reference line around vertices where the
            // source line turns. BendAngle is the largest angle each fan step may cover.
            if (settings.InsertAtBend && (settings.BendAngle > 0.0))
            {
                double bendAngle = settings.BendAngle;
                Point3dCollection points = featureLine.GetPoints(Autodesk.Civil.FeatureLinePointType.PIPoint);
                // Every PI except the last is visited. Index 0 is handled as a vertex only on a
                // closed line.
                for (int index = 0; index < (points.Count - 1); index++)
                {
                    Point3d vertex = points[index];
                    ChildSideSelectionEnum side = childLine.SelectedSide;
                    // Inwards and Outwards are turned into Right or Left using the line's winding.
                    // This lets the angle tests below deal only with None, Right and Left.
                    if (side == ChildSideSelectionEnum.Inwards || side == ChildSideSelectionEnum.Outwards)
                    {
                        bool clockwise = IsCurveClockwise(featureLine);
                        if (side == ChildSideSelectionEnum.Inwards)
                        {
                            if (clockwise)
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
                            if (clockwise)
                            {
                                side = ChildSideSelectionEnum.Left;
                            }
                            else
                            {
                                side = ChildSideSelectionEnum.Right;
                            }
                        }
                    }
                    Point3d previousPoint;
                    Point3d nextPoint;
                    Vector3d incomingVector;
                    Vector3d outgoingVector;
                    // An open line's first PI has no incoming segment, so it is skipped.
                    if (index == 0)
                    {
                        if (!featureLine.Closed)
                        {
                            continue;
                        }
                        // On a closed line, the point 0.1 before the end stands in for the
                        // approach to the first PI, and the point 0.1 after the start stands in
                        // for the departure.
                        previousPoint = featureLine.GetPointAtDist(featureLine.Length2D - 0.1);
                        nextPoint = featureLine.GetPointAtDist(0.1);
                        incomingVector = previousPoint.GetVectorTo(vertex);
                        // Both vectors point toward the vertex: one from just before it, one from
                        // just after it. The angle between them measures the turn.
                        outgoingVector = nextPoint.GetVectorTo(vertex);
                    }
                    else
                    {
                        double vertexDistance = featureLine.GetDistAtPoint(vertex);
                        previousPoint = featureLine.GetPointAtDist(vertexDistance - 0.1);
                        nextPoint = featureLine.GetPointAtDist(vertexDistance + 0.1);
                        incomingVector = previousPoint.GetVectorTo(vertex);
                        outgoingVector = nextPoint.GetVectorTo(vertex);
                    }
                    // These are child-line ends taken just before and just after the vertex. The
                    // offsets below are measured from the vertex to these ends.
                    Point3d previousEnd = GetLineEndPoint(featureLine, childLine.SelectedSide, previousPoint);
                    Point3d nextEnd = GetLineEndPoint(featureLine, childLine.SelectedSide, nextPoint);
                    Vector3d previousOffset = vertex.GetVectorTo(previousEnd);
                    Vector3d nextOffset = vertex.GetVectorTo(nextEnd);
                    if (childLine.SelectedMethod == MethodSelectionEnum.DistanceToSurface)
                    {
                        // For the distance method the offsets are scaled by the set distance and
                        // the ends dropped onto the surface; a failed lookup skips only this
                        // vertex.
                        previousOffset *= childLine.Distance;
                        previousEnd = vertex + previousOffset;
                        double previousElevation;
                        try
                        {
                            previousElevation = selected_base.FindElevationAtXY(previousEnd.X, previousEnd.Y);
                        }
                        catch
                        {
                            continue;
                        }
                        previousEnd = new Point3d(previousEnd.X, previousEnd.Y, previousElevation);
                        nextOffset *= childLine.Distance;
                        nextEnd = vertex + nextOffset;
                        double nextElevation;
                        try
                        {
                            nextElevation = selected_base.FindElevationAtXY(nextEnd.X, nextEnd.Y);
                        }
                        catch
                        {
                            continue;
                        }
                        nextEnd = new Point3d(nextEnd.X, nextEnd.Y, nextElevation);
                    }
                    // Turn angle in whole degrees, measured about -Z and rounded away from zero.
                    // Values below 180 and above 180 mark bends to opposite sides.
                    double turnAngle = Math.Round(((incomingVector.GetAngleTo(outgoingVector, Vector3d.ZAxis.Negate()) * 180.0) / 3.1415926535897931), MidpointRounding.AwayFromZero);
                    // Spread angle in whole degrees between the two child-line offsets. It is the
                    // angle the fan has to fill.
                    double spreadAngle = Math.Round(((previousOffset.GetAngleTo(nextOffset) * 180.0) / 3.1415926535897931), MidpointRounding.AwayFromZero);
                    // With no side or Right, only turns below 180 get a fan; with Left, only
                    // turns above 180.
                    if (side == ChildSideSelectionEnum.None || side == ChildSideSelectionEnum.Right)
                    {
                        if (turnAngle < 180.0)
                        {
                            // The two snapped fan ends are collected first. Their distances along
                            // the reference line bound the arc that gets divided.
                            Point3d firstPoint = referenceFeatureLine.GetClosestPointTo(previousEnd, false);
                            if (!list.Contains(firstPoint))
                            {
                                list.Add(firstPoint);
                            }
                            double firstDistance = referenceFeatureLine.GetDistAtPoint(firstPoint);
                            Point3d secondPoint = referenceFeatureLine.GetClosestPointTo(nextEnd, false);
                            if (!list.Contains(secondPoint))
                            {
                                list.Add(secondPoint);
                            }
                            double secondDistance = referenceFeatureLine.GetDistAtPoint(secondPoint);
                            if (index == 0)
                            {
                                // At the closed-line start the arc wraps through the reference
                                // line's end. Example: a length of 100, secondDistance 96 and
                                // firstDistance 4 give an arc of 8.
                                double arcLength = (referenceFeatureLine.Length3D - secondDistance) + firstDistance;
                                // Example: a spread of 90 with BendAngle 20 gives 4 divisions and
                                // 3 inner points, spaced arc/4. A spread below BendAngle gives 0
                                // divisions, so no inner points are placed.
                                int divisions = (int)Math.Floor((double)(spreadAngle / bendAngle));
                                double spacing = arcLength / ((double)divisions);
                                double currentDistance = secondDistance;
                                for (int n = 0; n < (divisions - 1); n++)
                                {
                                    Point3d insertPoint;
                                    // A step past the end wraps back to the start. In the example,
                                    // spacing 2 from 96 gives 98, then 100, and then 102 wraps to
                                    // 2.
                                    if ((currentDistance + spacing) > referenceFeatureLine.Length3D)
                                    {
                                        double wrappedDistance = (currentDistance + spacing) - referenceFeatureLine.Length3D;
                                        insertPoint = referenceFeatureLine.GetPointAtDist(wrappedDistance);
                                        currentDistance = wrappedDistance;
                                    }
                                    else
                                    {
                                        insertPoint = referenceFeatureLine.GetPointAtDist(currentDistance + spacing);
                                        currentDistance += spacing;
                                    }
                                    if (!list.Contains(insertPoint))
                                    {
                                        list.Add(insertPoint);
                                    }
                                }
                            }
                            else
                            {
                                // Away from the start, the arc runs from the point snapped from
                                // the next end up to the one snapped from the previous end. It is
                                // positive when the former lies earlier along the reference line.
                                double arcLength = firstDistance - secondDistance;
                                int divisions = (int)Math.Floor((double)(spreadAngle / bendAngle));
                                double spacing = arcLength / ((double)divisions);
                                double currentDistance = secondDistance;
                                for (int n = 0; n < (divisions - 1); n++)
                                {
                                    Point3d insertPoint = referenceFeatureLine.GetPointAtDist(currentDistance + spacing);
                                    if (!list.Contains(insertPoint))
                                    {
                                        list.Add(insertPoint);
                                    }
                                    currentDistance += spacing;
                                }
                            }
                        }
                    }
                    else if ((side == ChildSideSelectionEnum.Left) && (turnAngle > 180.0))
                    {
                        // The Left case mirrors the Right one but applies only to turns above 180.
                        Point3d firstPoint = referenceFeatureLine.GetClosestPointTo(previousEnd, false);
                        if (!list.Contains(firstPoint))
                        {
                            list.Add(firstPoint);
                        }
                        double firstDistance = referenceFeatureLine.GetDistAtPoint(firstPoint);
                        Point3d secondPoint = referenceFeatureLine.GetClosestPointTo(nextEnd, false);
                        if (!list.Contains(secondPoint))
                        {
                            list.Add(secondPoint);
                        }
                        double secondDistance = referenceFeatureLine.GetDistAtPoint(secondPoint);
                        if (index == 0)
                        {
                            // At the closed-line start, the Left fan wraps from firstDistance
                            // through the end to secondDistance. It runs in the reverse order of
                            // the Right case.
                            double arcLength = (referenceFeatureLine.Length3D - firstDistance) + secondDistance;
                            int divisions = (int)Math.Floor((double)(spreadAngle / bendAngle));
                            double spacing = arcLength / ((double)divisions);
                            double currentDistance = firstDistance;
                            for (int n = 0; n < (divisions - 1); n++)
                            {
                                Point3d insertPoint;
                                if ((currentDistance + spacing) > referenceFeatureLine.Length3D)
                                {
                                    double wrappedDistance = (currentDistance + spacing) - referenceFeatureLine.Length3D;
                                    insertPoint = referenceFeatureLine.GetPointAtDist(wrappedDistance);
                                    currentDistance = wrappedDistance;
                                }
                                else
                                {
                                    insertPoint = referenceFeatureLine.GetPointAtDist(currentDistance + spacing);
                                    currentDistance += spacing;
                                }
                                if (!list.Contains(insertPoint))
                                {
                                    list.Add(insertPoint);
                                }
                            }
                        }
                        else
                        {
                            // Away from the start, this uses the same arc and stepping as the
                            // Right case, from secondDistance toward firstDistance.
                            double arcLength = firstDistance - secondDistance;
                            int divisions = (int)Math.Floor((double)(spreadAngle / bendAngle));
                            double spacing = arcLength / ((double)divisions);
                            double currentDistance = secondDistance;
                            for (int n = 0; n < (divisions - 1); n++)
                            {
                                Point3d insertPoint = referenceFeatureLine.GetPointAtDist(currentDistance + spacing);
                                if (!list.Contains(insertPoint))
                                {
                                    list.Add(insertPoint);
                                }
                                currentDistance += spacing;
                            }
                        }
                    }
                }
            }
            // Points are inserted in the order collected: straight stations, then curve stations,
            // then bend fans.
            foreach (Point3d piPoint in list)
            {
                try
                {
                    // Each insertion stands alone. A point the feature line rejects is dropped
                    // without affecting the others.
                    referenceFeatureLine.InsertPIPoint(piPoint);
                }
                catch
                {
                }
            }
        }
    }
}
