/*
 * Adds vertices to a child feature line, placing them by the geometry of its main feature line and
 * a TIN surface. Candidate points are gathered in one list and inserted as PI points on the child
 * line only at the end. Up to three passes fill the list, in order, and each runs only when its
 * flag is set and its spacing or angle value is positive: one spaces points along straight
 * segments of the main line, one along arc segments, and one fans points around each vertex. The
 * straight and arc passes cast a ray from a main-line point to the surface and snap the hit onto
 * the child line. The bend pass instead divides the child-line span between two points projected
 * from the vertex's neighbours.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using TELBEZO.CIM.AutoGrader.Enums;
using TELBEZO.CIM.AutoGrader.LogManagement;
using TELBEZO.CIM.AutoGrader.Properties;
using TELBEZO.Util.Common.Common.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using DispatcherProcessor;
using Autodesk.AutoCAD.Colors;

namespace TELBEZO.CIM.AutoGrader
{
    using TELBEZO.Products.Data;
    using TELBEZO.Products.Data.SharedEnums;
    using Generic = System.Collections.Generic;
    using HydroCAD;

    #region [ Class : AutoGrader ]

    /// <summary>
    /// The Class <c>AutoGrader</c>
    /// Responsible for breaklinegrader operationss
    /// </summary>
    internal partial class AutoGrader : TELBEZO.Util.ProgressReporter
    {
        /// <summary>
        /// Inserts along lines, along curves, and at bends.
        /// </summary>
        /// <param name="daylightFrequencySettingsWrapper">The daylight frequency settings wrapper.</param>
        /// <param name="childFeatureLineWrapper">The child feature line wrapper.</param>
        /// <param name="mainFeatureLine">The main feature line.</param>
        /// <param name="childFeatureLine">The child feature line.</param>
        /// <param name="tinSurface">The tin surface.</param>
        private static void InsertAlongLineCurveBend(DaylightFrequencySettingsWrapper daylightFrequencySettingsWrapper,
   ChildFeatureLineWrapper childFeatureLineWrapper, FeatureLine mainFeatureLine, FeatureLine childFeatureLine, TinSurface tinSurface)
        {
            // Shared by all three passes: every candidate point lands here and nothing touches the
            // child line until the final loop. Points from the straight and arc passes are added
            // without a duplicate check, while the bend pass checks with Contains before adding.
            List<Autodesk.AutoCAD.Geometry.Point3d> points = new List<Autodesk.AutoCAD.Geometry.Point3d>();
            // The positive check keeps the marker count below from dividing by zero or by a
            // negative spacing.
            if (daylightFrequencySettingsWrapper.InsertAlongLine && daylightFrequencySettingsWrapper.LineDistanceValue > 0)
            {
                // Only DistanceToSurface and SlopeToSurface have a straight-segment branch here.
                // With any other method this pass adds nothing.
                if (childFeatureLineWrapper.SelectedMethod == MethodSelectionEnum.DistanceToSurface)
                {
                    // Every vertex is read, and segment i runs from vertex i to vertex i + 1, so a
                    // line with n vertices gives n - 1 segments.
                    Point3dCollection vertices = mainFeatureLine.GetPoints(FeatureLinePointType.AllPoints);
                    for (int i = 0; i < vertices.Count - 1; i++)
                    {
                        Point3d startVertexPoint = vertices[i];
                        Point3d endVertexPoint = vertices[i + 1];
                        Point2d startVertexPoint2D = new Point2d(startVertexPoint.X, startVertexPoint.Y);
                        Point2d endVertexPoint2D = new Point2d(endVertexPoint.X, endVertexPoint.Y);
                        double cordDistance = startVertexPoint.DistanceTo(endVertexPoint);
                        // Treats parameter i as vertex i, so this difference is the path length of
                        // segment i along the main line.
                        double lineDistance = mainFeatureLine.GetDistanceAtParameter(i + 1) - mainFeatureLine.GetDistanceAtParameter(i);
                        // The path length equals the chord only on a straight segment, because an
                        // arc is longer than its chord. The comparison allows the global point tolerance. The curve pass
                        // uses the opposite test, so each segment is handled by only one of the
                        // two passes.
                        if (Math.Abs(cordDistance - lineDistance) <= Tolerance.Global.EqualPoint)
                        {
                            // The cast truncates. With a segment of 25 and a spacing of 10 this
                            // gives 2 markers, at 10 and 20 past the segment start. A segment of
                            // exactly 30 gives 3, the last one on the next vertex.
                            int NoOfMarkersForThisSegment = (int)(cordDistance / daylightFrequencySettingsWrapper.LineDistanceValue);
                            // Holds a distance from the start of the whole main line, not from the
                            // segment start, because GetPointAtDist measures from the line start.
                            double distance = mainFeatureLine.GetDistanceAtParameter(i) + daylightFrequencySettingsWrapper.LineDistanceValue;
                            for (int j = 0; j < NoOfMarkersForThisSegment; j++)
                            {
                                Point3d InsertFeatureLinePoint = mainFeatureLine.GetPointAtDist(distance);
                                // GetActualPoint supplies the offset point on the chosen side for
                                // this station. Only the direction from the main-line point to it
                                // is used below.
                                Point3d InsertBreaklinePoint = GetActualPoint(mainFeatureLine, childFeatureLineWrapper.SelectedSide, InsertFeatureLinePoint);
                                Vector3d vector = InsertFeatureLinePoint.GetVectorTo(InsertBreaklinePoint);
                                vector = vector.GetNormal();
                                // Steps one unit further out along that normalized direction, so
                                // the surface is sampled just beyond the offset point.
                                Point3d movedInsertBreaklinePoint = InsertBreaklinePoint.Add(vector);
                                double elevation;
                                try
                                {
                                    // A failed lookup, such as a point off the surface, ends the
                                    // marker loop for this segment only. The outer loop then moves
                                    // on to the next segment.
                                    elevation = tinSurface.FindElevationAtXY(movedInsertBreaklinePoint.X, movedInsertBreaklinePoint.Y);
                                }
                                catch
                                {
                                    break;
                                }
                                // Turns the Slope percentage into a rise per unit, so a Slope of
                                // 25 gives 0.25. The sign is dropped because the direction comes
                                // from the test below.
                                double offset = Math.Abs(childFeatureLineWrapper.Slope) / 100;
                                Point3d movedEndPoint;
                                // When the surface lies below the sampled point the ray tilts
                                // down, otherwise it tilts up, so it heads toward the surface.
                                if (elevation < movedInsertBreaklinePoint.Z)
                                {
                                    movedEndPoint = new Point3d(movedInsertBreaklinePoint.X, movedInsertBreaklinePoint.Y, movedInsertBreaklinePoint.Z - offset);
                                }
                                else
                                {
                                    movedEndPoint = new Point3d(movedInsertBreaklinePoint.X, movedInsertBreaklinePoint.Y, movedInsertBreaklinePoint.Z + offset);
                                }
                                // The ray starts at the main-line point and passes through the
                                // tilted end point. Its grade therefore depends on how far out
                                // that end point is.
                                Vector3d intersectionVector = InsertFeatureLinePoint.GetVectorTo(movedEndPoint);
                                intersectionVector *= 5000;
                                Point3d IntersectionPoint;
                                try
                                {
                                    // Any failure to find a hit falls back to the default point,
                                    // which the next test treats as no hit.
                                    IntersectionPoint = tinSurface.GetIntersectionPoint(InsertFeatureLinePoint, intersectionVector);
                                }
                                catch
                                {
                                    IntersectionPoint = new Point3d();
                                }
                                // The default point marks a missing hit, so such stations add
                                // nothing.
                                if (IntersectionPoint != new Point3d())
                                {
                                    try
                                    {
                                        // Keeps the hit only when its Z matches the surface
                                        // elevation at its XY to four decimals. A lookup failure
                                        // here skips the station without stopping the loop.
                                        if (Math.Round(IntersectionPoint.Z, 4) == Math.Round(tinSurface.FindElevationAtXY(IntersectionPoint.X, IntersectionPoint.Y), 4))
                                        {
                                            // Snaps the hit onto the child line without extending
                                            // it, so the inserted vertex lies on the existing
                                            // child geometry.
                                            IntersectionPoint = childFeatureLine.GetClosestPointTo(IntersectionPoint, false);
                                            points.Add(IntersectionPoint);
                                        }
                                    }
                                    catch { }
                                }
                                // Advances one spacing along the main line for the next marker in
                                // the same segment.
                                distance += daylightFrequencySettingsWrapper.LineDistanceValue;
                            }
                        }
                    }
                }
                else if (childFeatureLineWrapper.SelectedMethod == MethodSelectionEnum.SlopeToSurface)
                {
                    // IsLeft decides whether the normal below is turned half a turn. Both gives
                    // true and Left gives false. Inwards gives true only when
                    // IsMainFeatureLineClockwise returns true, and Outwards only when it returns
                    // false. Right gives true, and every other choice stays false.
                    bool IsLeft = false;
                    if (childFeatureLineWrapper.SelectedSide == ChildSideSelectionEnum.Both)
                    {
                        IsLeft = true;
                    }
                    else if (childFeatureLineWrapper.SelectedSide == ChildSideSelectionEnum.Left)
                    {
                        IsLeft = false;
                    }
                    else if (childFeatureLineWrapper.SelectedSide == ChildSideSelectionEnum.Right)
                    {
                        IsLeft = true;
                    }
                    else
                    {
                        // Computed only for Inwards and Outwards, since the other sides don't
                        // depend on the line's winding.
                        bool FromInside = IsMainFeatureLineClockwise(mainFeatureLine);
                        if (childFeatureLineWrapper.SelectedSide == ChildSideSelectionEnum.Inwards)
                        {
                            if (FromInside)
                            {
                                IsLeft = true;
                            }
                        }
                        else if (childFeatureLineWrapper.SelectedSide == ChildSideSelectionEnum.Outwards)
                        {
                            if (!FromInside)
                            {
                                IsLeft = true;
                            }
                        }
                    }
                    // Walks the same straight segments, with the same spacing, count and start as
                    // the DistanceToSurface branch above.
                    Point3dCollection vertices = mainFeatureLine.GetPoints(FeatureLinePointType.AllPoints);
                    for (int i = 0; i < vertices.Count - 1; i++)
                    {
                        Point3d startVertexPoint = vertices[i];
                        Point3d endVertexPoint = vertices[i + 1];
                        Point2d startVertexPoint2D = new Point2d(startVertexPoint.X, startVertexPoint.Y);
                        Point2d endVertexPoint2D = new Point2d(endVertexPoint.X, endVertexPoint.Y);
                        double cordDistance = startVertexPoint.DistanceTo(endVertexPoint);
                        double lineDistance = mainFeatureLine.GetDistanceAtParameter(i + 1) - mainFeatureLine.GetDistanceAtParameter(i);
                        if (Math.Abs(cordDistance - lineDistance) <= Tolerance.Global.EqualPoint)
                        {
                            int NoOfMarkersForThisSegment = (int)(cordDistance / daylightFrequencySettingsWrapper.LineDistanceValue);
                            double distance = mainFeatureLine.GetDistanceAtParameter(i) + daylightFrequencySettingsWrapper.LineDistanceValue;
                            for (int j = 0; j < NoOfMarkersForThisSegment; j++)
                            {
                                Point3d InsertFeatureLinePoint = mainFeatureLine.GetPointAtDist(distance);

                                // The first derivative at the station gives the direction of
                                // travel. It is normalized before the cross product so the
                                // sideways step has a fixed size.
                                Vector3d curveFirstDerivativeVector = mainFeatureLine.GetFirstDerivative(InsertFeatureLinePoint);
                                curveFirstDerivativeVector = (curveFirstDerivativeVector.GetNormal() * 1);
                                // Crossing with +Z gives a horizontal perpendicular. A tangent of
                                // (1, 0, 0) becomes (0, -1, 0), and the length is that of the
                                // tangent's plan part, one unit on a flat segment.
                                curveFirstDerivativeVector = curveFirstDerivativeVector.CrossProduct(new Vector3d(0, 0, 1));
                                // Half a turn about Z flips the perpendicular to the other side,
                                // so (0, -1, 0) becomes (0, 1, 0).
                                if (!IsLeft)
                                {
                                    curveFirstDerivativeVector = curveFirstDerivativeVector.TransformBy(Matrix3d.Rotation(System.Math.PI, new Vector3d(0, 0, 1), Point3d.Origin));
                                }

                                // The ray end point sits one sideways step from the main-line
                                // point, so the rise added below sets the ray's grade directly.
                                Point3d InsertBreaklinePoint = InsertFeatureLinePoint.Add(curveFirstDerivativeVector);
                                double elevation;
                                try
                                {
                                    // Unlike the DistanceToSurface branch, the surface is sampled
                                    // at the main-line point itself. A failed lookup ends this
                                    // segment's marker loop.
                                    elevation = tinSurface.FindElevationAtXY(InsertFeatureLinePoint.X, InsertFeatureLinePoint.Y);
                                }
                                catch
                                {
                                    break;
                                }
                                double offset = Math.Abs(childFeatureLineWrapper.Slope) / 100;
                                Point3d movedEndPoint;
                                // The comparison is against the main-line point's own Z. A surface
                                // below it makes the ray drop by the offset over the sideways
                                // step, so a Slope of 25 on a flat segment gives a 25 percent
                                // grade.
                                if (elevation < InsertFeatureLinePoint.Z)
                                {
                                    movedEndPoint = new Point3d(InsertBreaklinePoint.X, InsertBreaklinePoint.Y, InsertBreaklinePoint.Z - offset);
                                }
                                else
                                {
                                    movedEndPoint = new Point3d(InsertBreaklinePoint.X, InsertBreaklinePoint.Y, InsertBreaklinePoint.Z + offset);
                                }
                                // The ray runs from the main-line point through the raised or
                                // lowered side point, then its direction is scaled before the
                                // surface query.
                                Vector3d intersectionVector = InsertFeatureLinePoint.GetVectorTo(movedEndPoint);
                                intersectionVector *= 5000;
                                Point3d IntersectionPoint;
                                try
                                {
                                    // A failure falls back to the default point, which the next
                                    // test reads as no hit.
                                    IntersectionPoint = tinSurface.GetIntersectionPoint(InsertFeatureLinePoint, intersectionVector);
                                }
                                catch
                                {
                                    IntersectionPoint = new Point3d();
                                }
                                if (IntersectionPoint != new Point3d())
                                {
                                    try
                                    {
                                        // The same four-decimal elevation check as in the other
                                        // branch. An exception here drops only this station.
                                        if (Math.Round(IntersectionPoint.Z, 4) == Math.Round(tinSurface.FindElevationAtXY(IntersectionPoint.X, IntersectionPoint.Y), 4))
                                        {
                                            // The snapped point goes into the list even if an
                                            // equal point is already there.
                                            Point3d temp = childFeatureLine.GetClosestPointTo(IntersectionPoint, false);

                                            points.Add(temp);
                                        }
                                    }
                                    catch { }
                                }
                                // Moves to the next station on the same straight segment.
                                distance += daylightFrequencySettingsWrapper.LineDistanceValue;
                            }
                        }
                    }
                }
            }
            // Runs for any SelectedMethod, always through GetActualPoint. The positive check keeps
            // the marker count from dividing by zero.
            if (daylightFrequencySettingsWrapper.InsertAlongCurve && daylightFrequencySettingsWrapper.CurveDistanceValue > 0)
            {
                Point3dCollection vertices = mainFeatureLine.GetPoints(FeatureLinePointType.AllPoints);
                for (int i = 0; i < vertices.Count - 1; i++)
                {
                    Point3d startVertexPoint = vertices[i];
                    Point3d endVertexPoint = vertices[i + 1];
                    Point2d startVertexPoint2D = new Point2d(startVertexPoint.X, startVertexPoint.Y);
                    Point2d endVertexPoint2D = new Point2d(endVertexPoint.X, endVertexPoint.Y);
                    double cordDistance = startVertexPoint.DistanceTo(endVertexPoint);
                    double lineDistance = mainFeatureLine.GetDistanceAtParameter(i + 1) - mainFeatureLine.GetDistanceAtParameter(i);
                    // The opposite of the straight-segment test, so only segments whose path is
                    // longer than their chord, arcs, are handled here.
                    if (Math.Abs(cordDistance - lineDistance) > Tolerance.Global.EqualPoint)
                    {
                        double startDistance = mainFeatureLine.GetDistanceAtParameter(i);
                        double endDistance = mainFeatureLine.GetDistanceAtParameter(i + 1);
                        // Unlike the straight pass, this holds the offset from the segment start.
                        // The absolute station is startDistance + distance.
                        double distance = daylightFrequencySettingsWrapper.CurveDistanceValue;
                        // Counts by arc length, not chord. An arc of 35 with a spacing of 10 gives
                        // 3 markers, at 10, 20 and 30 along the arc.
                        int markers = (int)(lineDistance / distance);
                        for (int j = 0; j < markers; j++)
                        {
                            Point3d InsertFeatureLinePoint = mainFeatureLine.GetPointAtDist(startDistance + distance);
                            // From here each station follows the same ray cast as the
                            // DistanceToSurface straight branch: one unit past the offset point, a
                            // rise of the Slope over 100 toward the surface, then snapping the hit
                            // onto the child line.
                            Point3d InsertBreaklinePoint = GetActualPoint(mainFeatureLine, childFeatureLineWrapper.SelectedSide, InsertFeatureLinePoint);
                            Vector3d vector = InsertFeatureLinePoint.GetVectorTo(InsertBreaklinePoint);
                            vector = vector.GetNormal();
                            Point3d movedInsertBreaklinePoint = InsertBreaklinePoint.Add(vector);
                            double elevation;
                            try
                            {
                                elevation = tinSurface.FindElevationAtXY(movedInsertBreaklinePoint.X, movedInsertBreaklinePoint.Y);
                            }
                            catch
                            {
                                // A failed lookup stops the remaining markers on this arc only.
                                break;
                            }
                            double offset = Math.Abs(childFeatureLineWrapper.Slope) / 100;
                            Point3d movedEndPoint;
                            if (elevation < movedInsertBreaklinePoint.Z)
                            {
                                movedEndPoint = new Point3d(movedInsertBreaklinePoint.X, movedInsertBreaklinePoint.Y, movedInsertBreaklinePoint.Z - offset);
                            }
                            else
                            {
                                movedEndPoint = new Point3d(movedInsertBreaklinePoint.X, movedInsertBreaklinePoint.Y, movedInsertBreaklinePoint.Z + offset);
                            }
                            Vector3d intersectionVector = InsertFeatureLinePoint.GetVectorTo(movedEndPoint);
                            intersectionVector *= 5000;
                            Point3d IntersectionPoint;
                            try
                            {
                                // A failed query falls back to the default point, which the check
                                // below reads as no hit.
                                IntersectionPoint = tinSurface.GetIntersectionPoint(InsertFeatureLinePoint, intersectionVector);
                            }
                            catch
                            {
                                IntersectionPoint = new Point3d();
                            }
                            if (IntersectionPoint != new Point3d())
                            {
                                try
                                {
                                    if (Math.Round(IntersectionPoint.Z, 4) == Math.Round(tinSurface.FindElevationAtXY(IntersectionPoint.X, IntersectionPoint.Y), 4))
                                    {
                                        IntersectionPoint = childFeatureLine.GetClosestPointTo(IntersectionPoint, false);
                                        points.Add(IntersectionPoint);
                                    }
                                }
                                catch { }
                            }
                            // Steps the offset from the segment start by one curve spacing.
                            distance = distance + daylightFrequencySettingsWrapper.CurveDistanceValue;
                        }
                    }
                }
            }
            // BendAngle is the angle, in degrees, of each part a bend is divided into. The
            // positive check keeps the marker count from dividing by zero.
            if (daylightFrequencySettingsWrapper.InsertAtBend && daylightFrequencySettingsWrapper.BendAngle > 0)
            {
                double angle = daylightFrequencySettingsWrapper.BendAngle;
                Point3dCollection vertices = mainFeatureLine.GetPoints(FeatureLinePointType.AllPoints);
                // The bound stops before the final vertex, so vertex 0 is the only end vertex
                // considered. It is skipped on open lines.
                for (int i = 0; i < vertices.Count - 1; i++)
                {
                    Point3d midPoint = vertices[i];
                    Point3d StartPoint;
                    Point3d EndPoint;
                    Vector3d startVector;
                    Vector3d endVector;
                    // Inwards and Outwards are resolved to Right or Left from the winding, for
                    // example Inwards on a clockwise line becomes Right. This local copy only
                    // picks which angle branch runs below. GetActualPoint still receives the
                    // unresolved side from the wrapper.
                    ChildSideSelectionEnum SelectedSide = childFeatureLineWrapper.SelectedSide;
                    if (SelectedSide == ChildSideSelectionEnum.Inwards ||
                        SelectedSide == ChildSideSelectionEnum.Outwards)
                    {
                        bool IsClockwise = IsMainFeatureLineClockwise(mainFeatureLine);
                        if (SelectedSide == ChildSideSelectionEnum.Inwards)
                        {
                            if (IsClockwise)
                            {
                                SelectedSide = ChildSideSelectionEnum.Right;
                            }
                            else
                            {
                                SelectedSide = ChildSideSelectionEnum.Left;
                            }
                        }
                        else if (SelectedSide == ChildSideSelectionEnum.Outwards)
                        {
                            if (IsClockwise)
                            {
                                SelectedSide = ChildSideSelectionEnum.Left;
                            }
                            else
                            {
                                SelectedSide = ChildSideSelectionEnum.Right;
                            }
                        }
                    }
                    // Vertex 0 has no predecessor on an open line. On a closed line its neighbour
                    // before it lies just short of the end of the line.
                    if (i == 0)
                    {
                        if (!mainFeatureLine.Closed)
                        {
                            continue;
                        }
                        else
                        {
                            // Samples points 0.1 before and after the vertex. Both vectors point
                            // from those neighbours into the vertex, and they set the turn
                            // measured below.
                            StartPoint = mainFeatureLine.GetPointAtDist(mainFeatureLine.Length2D - 0.1);
                            EndPoint = mainFeatureLine.GetPointAtDist(0.1);
                            startVector = StartPoint.GetVectorTo(midPoint);
                            endVector = EndPoint.GetVectorTo(midPoint);
                        }
                    }
                    else
                    {
                        // Locates the vertex by its distance along the line and takes neighbours
                        // 0.1 either side of it.
                        double distance = mainFeatureLine.GetDistAtPoint(midPoint);
                        StartPoint = mainFeatureLine.GetPointAtDist(distance - 0.1);
                        EndPoint = mainFeatureLine.GetPointAtDist(distance + 0.1);
                        startVector = StartPoint.GetVectorTo(midPoint);
                        endVector = EndPoint.GetVectorTo(midPoint);
                    }
                    // Projects each neighbour to the chosen side. The vectors from the vertex to
                    // these projections span the fan that the in-between points fill.
                    Point3d left = GetActualPoint(mainFeatureLine, childFeatureLineWrapper.SelectedSide, StartPoint);
                    Point3d right = GetActualPoint(mainFeatureLine, childFeatureLineWrapper.SelectedSide, EndPoint);
                    Vector3d leftVector = midPoint.GetVectorTo(left);
                    Vector3d rightVector = midPoint.GetVectorTo(right);
                    // With DistanceToSurface, both vectors are scaled by Distance before the end
                    // points are dropped onto the surface. The vectors are not normalized first,
                    // so the reach is Distance times their length. With other methods the
                    // projected points are used as they are.
                    if (childFeatureLineWrapper.SelectedMethod == MethodSelectionEnum.DistanceToSurface)
                    {
                        leftVector *= childFeatureLineWrapper.Distance;
                        left = midPoint + leftVector;
                        double leftZ;
                        try
                        {
                            leftZ = tinSurface.FindElevationAtXY(left.X, left.Y);
                        }
                        catch
                        {
                            // A failed elevation lookup skips only this vertex, and the
                            // remaining vertices are still processed.
                            continue;
                        }
                        // Keeps the plan position but takes the Z from the surface.
                        left = new Point3d(left.X, left.Y, leftZ);
                        rightVector *= childFeatureLineWrapper.Distance;
                        right = midPoint + rightVector;
                        double rightZ;
                        try
                        {
                            rightZ = tinSurface.FindElevationAtXY(right.X, right.Y);
                        }
                        catch
                        {
                            // A failed lookup for the right point skips this vertex as well.
                            continue;
                        }
                        right = new Point3d(right.X, right.Y, rightZ);
                    }
                    Line anoLine = new Line(midPoint, left);
                    Line anoLine2 = new Line(midPoint, right);
                    // Measured about -Z, the result runs from 0 to 360 degrees and tells which way
                    // the line turns here. It is rounded to whole degrees, halves away from zero.
                    double startVectorEndVectorAngle = Math.Round((startVector.GetAngleTo(endVector, Vector3d.ZAxis.Negate()) * 180) / System.Math.PI, MidpointRounding.AwayFromZero);
                    // Without a reference axis, this angle between the two side vectors lies
                    // between 0 and 180 degrees. It is also rounded to whole degrees.
                    double leftVectorRightVectorAngle = Math.Round((leftVector.GetAngleTo(rightVector) * 180) / System.Math.PI, MidpointRounding.AwayFromZero);
                    if (SelectedSide == ChildSideSelectionEnum.Both || SelectedSide == ChildSideSelectionEnum.Right)
                    {
                        // With Both or Right, only bends measuring under 180 get points. With Left, only
                        // bends measuring over 180 get points.
                        if (startVectorEndVectorAngle < 180)
                        {
                            // Each side point is snapped onto the child line and added once. Its
                            // distance along the child line then bounds the span that is divided.
                            Point3d ClosestPointtoLeftBreakLine = childFeatureLine.GetClosestPointTo(left, false);
                            if (!points.Contains(ClosestPointtoLeftBreakLine))
                            {
                                points.Add(ClosestPointtoLeftBreakLine);
                            }
                            double ClosestPointtoLeftBreakLineLength = childFeatureLine.GetDistAtPoint(ClosestPointtoLeftBreakLine);

                            Point3d ClosestPointtoRightBreakLine = childFeatureLine.GetClosestPointTo(right, false);
                            if (!points.Contains(ClosestPointtoRightBreakLine))
                            {
                                points.Add(ClosestPointtoRightBreakLine);
                            }
                            double ClosestPointtoRightBreakLineLength = childFeatureLine.GetDistAtPoint(ClosestPointtoRightBreakLine);

                            if (i == 0)
                            {
                                // For vertex 0 of a closed line, the span between the two end
                                // points crosses the child line's start. It runs from the right
                                // point to the end, then on from the start to the left point. With
                                // Length3D 100, the right point at 95 and the left point at 3, the
                                // span is 100 - 95 + 3 = 8.
                                double length = childFeatureLine.Length3D - ClosestPointtoRightBreakLineLength + ClosestPointtoLeftBreakLineLength;
                                // Splits the fan angle into BendAngle steps. A 90 degree fan with
                                // a BendAngle of 30 gives 3 parts, and the span is divided evenly
                                // into them.
                                int markers = (int)Math.Floor(leftVectorRightVectorAngle / angle);
                                double distance = length / markers;
                                double Ldistance = ClosestPointtoRightBreakLineLength;
                                // Runs markers - 1 times, because the two end points are already
                                // in the list. With markers 0 or 1 nothing is added in between.
                                for (int j = 0; j < markers - 1; j++)
                                {
                                    Point3d insertPoint;
                                    // A position past Length3D wraps to the start by subtracting
                                    // Length3D. In the example above, with markers 4 the step is
                                    // 2, which gives 97, 99, then 101 wrapped to 1.
                                    Ldistance = Ldistance + distance;
                                    if (Ldistance > childFeatureLine.Length3D)
                                    {
                                        double tempLength = (Ldistance - childFeatureLine.Length3D);
                                        insertPoint = childFeatureLine.GetPointAtDist(tempLength);
                                        // Carries the wrapped position forward so later steps
                                        // continue from the child line's start.
                                        Ldistance = tempLength;
                                    }
                                    else
                                    {
                                        insertPoint = childFeatureLine.GetPointAtDist(Ldistance);
                                    }
                                    if (!points.Contains(insertPoint))
                                    {
                                        points.Add(insertPoint);
                                    }
                                }
                            }
                            else
                            {
                                // The span runs from the right point forward to the left point.
                                // With right at 40, left at 52 and markers 3, the step is 4, which
                                // adds points at 44 and 48.
                                double length = ClosestPointtoLeftBreakLineLength - ClosestPointtoRightBreakLineLength;
                                int markers = (int)Math.Floor(leftVectorRightVectorAngle / angle);
                                double distance = length / markers;
                                double Ldistance = ClosestPointtoRightBreakLineLength;
                                for (int j = 0; j < markers - 1; j++)
                                {
                                    Point3d insertPoint = childFeatureLine.GetPointAtDist(Ldistance + distance);
                                    if (!points.Contains(insertPoint))
                                    {
                                        points.Add(insertPoint);
                                    }
                                    Ldistance = Ldistance + distance;
                                }
                            }
                        }
                    }
                    else if (SelectedSide == ChildSideSelectionEnum.Left && startVectorEndVectorAngle > 180)
                    {
                        // Mirrors the Both and Right branch, but the span at vertex 0 runs forward
                        // from the left point instead of the right one.
                        Point3d ClosestPointtoLeftBreakLine = childFeatureLine.GetClosestPointTo(left, false);
                        if (!points.Contains(ClosestPointtoLeftBreakLine))
                        {
                            points.Add(ClosestPointtoLeftBreakLine);
                        }
                        double ClosestPointtoLeftBreakLineLength = childFeatureLine.GetDistAtPoint(ClosestPointtoLeftBreakLine);

                        Point3d ClosestPointtoRightBreakLine = childFeatureLine.GetClosestPointTo(right, false);
                        if (!points.Contains(ClosestPointtoRightBreakLine))
                        {
                            points.Add(ClosestPointtoRightBreakLine);
                        }
                        double ClosestPointtoRightBreakLineLength = childFeatureLine.GetDistAtPoint(ClosestPointtoRightBreakLine);
                        if (i == 0)
                        {
                            // The span runs from the left point to the child line's end, then from
                            // its start to the right point, so wrapping is handled as above.
                            double length = childFeatureLine.Length3D - ClosestPointtoLeftBreakLineLength + ClosestPointtoRightBreakLineLength;
                            int markers = (int)Math.Floor(leftVectorRightVectorAngle / angle);
                            double distance = length / markers;
                            // Stepping starts at the left point's distance, and positions past
                            // Length3D wrap back to the start.
                            double Ldistance = ClosestPointtoLeftBreakLineLength;
                            for (int j = 0; j < markers - 1; j++)
                            {
                                Point3d insertPoint;
                                Ldistance = Ldistance + distance;
                                if (Ldistance > childFeatureLine.Length3D)
                                {
                                    double tempLength = (Ldistance - childFeatureLine.Length3D);
                                    insertPoint = childFeatureLine.GetPointAtDist(tempLength);
                                    Ldistance = tempLength;
                                }
                                else
                                {
                                    insertPoint = childFeatureLine.GetPointAtDist(Ldistance);
                                }
                                if (!points.Contains(insertPoint))
                                {
                                    points.Add(insertPoint);
                                }
                            }
                        }
                        else
                        {
                            // Away from vertex 0 the span is measured from the right point to the
                            // left point, the same as in the other branch.
                            double length = ClosestPointtoLeftBreakLineLength - ClosestPointtoRightBreakLineLength;
                            int markers = (int)Math.Floor(leftVectorRightVectorAngle / angle);
                            double distance = length / markers;
                            double Ldistance = ClosestPointtoRightBreakLineLength;
                            for (int j = 0; j < markers - 1; j++)
                            {
                                Point3d insertPoint = childFeatureLine.GetPointAtDist(Ldistance + distance);
                                if (!points.Contains(insertPoint))
                                {
                                    points.Add(insertPoint);
                                }
                                Ldistance = Ldistance + distance;
                            }
                        }
                    }
                }
            }
            // Points are inserted in list order: straight-segment points first, then arc points,
            // then bend points.
            foreach (Point3d point in points)
            {
                try
                {
                    // A point that cannot be inserted is skipped silently, and the remaining
                    // points are still tried.
                    childFeatureLine.InsertPIPoint(point);
                }
                catch
                {
                }
            }
        }
    }

    #endregion Class
}
