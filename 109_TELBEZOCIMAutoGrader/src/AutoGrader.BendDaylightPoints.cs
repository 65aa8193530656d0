/*
 * Builds, for one vertex of a feature line, a fan of points where sloped rays from that vertex
 * meet a TIN surface, covering the gap at a bend. It finds a normal for the segment before the
 * vertex and one for the segment after. Each segment is treated as a line or an arc by comparing
 * its chord with its length along the feature line. It then measures and signs the turn between
 * the two normals. When the turn counts as positive and is wider than the configured bend angle,
 * it sweeps evenly spaced directions across it, casts a slope-tilted ray along each and keeps the
 * hits that lie on the surface.
 */
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using TELBEZO.C3D.Shared2020;
using TELBEZO.CIM.AutoGrader.Enums;
using TELBEZO.Wpf.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

namespace TELBEZO.CIM.AutoGrader
{
    partial class AutoGrader : ProgressReporter
    {
        /// <summary>
        /// Returns the surface hits for the bend at vertexPtIndex, or an empty list when the turn
        /// does not qualify. vertexPtIndex must be at least 1, and for an open line at most Count -
        /// 2, because the previous and next points are read directly. On a closed line, or one
        /// whose first and last points coincide, the last index wraps its next point to index 1,
        /// since index 0 repeats the last point.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static List<Point3d> GetSimulationPointCloudList(FeatureLine fl, Point3dCollection vertexPts, int vertexPtIndex, DaylightFrequencySettingsWrapper daylightSettings, ChildFeatureLineWrapper childFeatureLineSettings, TinSurface daylightingSurface)
        {
            List<Point3d> simulationPointCloudList = new List<Point3d>();

            ChildSideSelectionEnum nonClosedChildFeatureLineSelection = childFeatureLineSettings.SelectedSide;

            // isNonClosedInwards is the side flag behind every later flip. Inwards and Right set
            // it when IsFeatureLineClockwise is true, Left sets it when that is false, and any
            // other selection leaves it false.
            bool isNonClosedInwards = false;

            bool flInside = IsFeatureLineClockwise(fl);

            if (nonClosedChildFeatureLineSelection == ChildSideSelectionEnum.Inwards)
            {
                if (flInside)
                {
                    isNonClosedInwards = true;
                }
            }
            else if (nonClosedChildFeatureLineSelection == ChildSideSelectionEnum.Left)
            {
                if (!flInside)
                {
                    isNonClosedInwards = true;
                }
            }
            else if (nonClosedChildFeatureLineSelection == ChildSideSelectionEnum.Right)
            {
                if (flInside)
                {
                    isNonClosedInwards = true;
                }
            }

            Document doc = Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;

            // Model space is opened for write, but the method only reads the feature line and the
            // surface; the temporary polyline below is never added to it.
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                using (BlockTable bt = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable)
                {
                    using (BlockTableRecord btr = tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord)
                    {
                        Point3d p1 = vertexPts[vertexPtIndex - 1];
                        Point3d p2 = vertexPts[vertexPtIndex];
                        Point3d p3;
                        // Closure is tested both through fl.Closed and by coincident first and
                        // last points, and the same test recurs for bulges and segment lengths so
                        // closed shapes are handled alike throughout.
                        if (fl.Closed || vertexPts[0] == vertexPts[vertexPts.Count - 1])
                        {
                            if (vertexPtIndex == vertexPts.Count - 1)
                            {
                                p3 = vertexPts[1];
                            }
                            else
                            {
                                p3 = vertexPts[vertexPtIndex + 1];
                            }
                        }
                        else
                        {
                            p3 = vertexPts[vertexPtIndex + 1];
                        }

                        double p1Distance = fl.GetParameterAtPoint(p1);
                        double p2Distance = fl.GetParameterAtPoint(p2);

                        // Sampling half a parameter unit past p1 and p2 gives a point between each
                        // vertex and the next one, used as the middle point when that segment is
                        // rebuilt as an arc.
                        Point3d p1Derivative = fl.GetPointAtParameter(p1Distance + 0.5);
                        Point3d p2Derivative = fl.GetPointAtParameter(p2Distance + 0.5);

                        Point2d p1_2d = new Point2d(p1.X, p1.Y);
                        Point2d p1Derivative_2d = new Point2d(p1Derivative.X, p1Derivative.Y);
                        Point2d p2_2d = new Point2d(p2.X, p2.Y);
                        Point2d p2Derivative_2d = new Point2d(p2Derivative.X, p2Derivative.Y);
                        Point2d p3_2d = new Point2d(p3.X, p3.Y);

                        bool isFLClockWise = false;
                        // The vertices are copied into a throwaway 2D polyline only to get a
                        // signed area, and a negative area marks the shape as clockwise. Bulges
                        // are copied only for closed shapes, the repeated closing vertex gets zero
                        // bulge, and a failing GetBulge falls back to zero.
                        using (Polyline pl = new Polyline())
                        {
                            for (int i = 0; i < vertexPts.Count; i++)
                            {
                                double bulge = 0.0;
                                if (fl.Closed || vertexPts[0] == vertexPts[vertexPts.Count - 1])
                                {
                                    if (i != vertexPts.Count - 1)
                                    {
                                        try
                                        {
                                            bulge = fl.GetBulge(i);
                                        }
                                        catch { }
                                    }
                                }
                                pl.AddVertexAt(i, new Point2d(vertexPts[i].X, vertexPts[i].Y), bulge, 0, 0);
                            }
                            if (AlgebraicArea.GetPolyArea(pl) < 0)
                            {
                                isFLClockWise = true;
                            }
                        }
                        // A segment counts as straight when its 2D chord equals its length along
                        // the feature line, both rounded to two decimals. A quarter arc of radius
                        // 10 has chord 14.14 but length 15.71, so it takes the arc branch.
                        double length = Math.Round(p1_2d.GetDistanceTo(p2_2d), 2);
                        double length2;
                        if (fl.Closed || vertexPts[0] == vertexPts[vertexPts.Count - 1])
                        {
                            // When p2 is the last vertex of a closed shape it coincides with the
                            // start, where the distance along the line is 0, so the distance to
                            // the end is taken from Length2D instead.
                            if (vertexPtIndex == vertexPts.Count - 1)
                            {
                                length2 = Math.Round(fl.Length2D - fl.GetDistAtPoint(p1), 2);
                            }
                            else
                            {
                                length2 = Math.Round(fl.GetDistAtPoint(p2) - fl.GetDistAtPoint(p1), 2);
                            }
                        }
                        else
                        {
                            length2 = Math.Round(fl.GetDistAtPoint(p2) - fl.GetDistAtPoint(p1), 2);
                        }

                        Vector2d startTangentVector;
                        if (length == length2)
                        {
                            // Line
                            double p2param = fl.GetParameterAtPoint(p2);
                            // If p2's parameter is 0, as at the start point of a closed shape,
                            // EndParam is used so the sample still falls on the segment just
                            // before p2.
                            if (p2param == 0.0)
                                p2param = fl.EndParam;
                            // The derivative half a unit before p2 is the direction of the
                            // incoming segment; crossing it with the Z axis turns it 90 degrees
                            // clockwise in plan, giving its right-hand normal. A direction of
                            // (1,0) yields (0,-1).
                            Vector3d derivative = fl.GetFirstDerivative(p2param - 0.5);
                            derivative = derivative.GetNormal() * 1;
                            derivative = derivative.CrossProduct(Vector3d.ZAxis);
                            Vector2d perpendicularVector = new Vector2d(derivative.X, derivative.Y);
                            // The right-hand normal is flipped for a clockwise shape unless the
                            // side flag is set, and for a counterclockwise shape when the flag is
                            // set or Inwards is selected, so it points to the chosen side.
                            if (isFLClockWise == true)
                            {
                                if (isNonClosedInwards == false)
                                {
                                    perpendicularVector = perpendicularVector.RotateBy(Math.PI);
                                }
                            }
                            else
                            {
                                if (isNonClosedInwards == true)
                                {
                                    perpendicularVector = perpendicularVector.RotateBy(Math.PI);
                                }
                                else if (nonClosedChildFeatureLineSelection == ChildSideSelectionEnum.Inwards)
                                {
                                    perpendicularVector = perpendicularVector.RotateBy(Math.PI);
                                }
                            }
                            startTangentVector = perpendicularVector;
                            p2_2d.Add(perpendicularVector);
                        }
                        else
                        {
                            // Arc
                            using (CircularArc2d arc = new CircularArc2d(p2_2d, p1Derivative_2d, p1_2d))
                            {
                                // For an arc segment the normal is the reference vector of the arc
                                // through p2, the sampled middle point and p1, rotated by its
                                // start angle. Because this arc runs from p2 back to p1, the
                                // normal is flipped when the arc turns the same way as the shape,
                                // and flipped again when the side flag is set.
                                Vector2d rotatedVector = arc.ReferenceVector.RotateBy(arc.StartAngle);
                                if (arc.IsClockWise == isFLClockWise)
                                {
                                    rotatedVector = rotatedVector.RotateBy(Math.PI);
                                }
                                if (isNonClosedInwards)
                                {
                                    rotatedVector = rotatedVector.RotateBy(Math.PI);
                                }
                                startTangentVector = rotatedVector;
                            }
                        }

                        double length3 = Math.Round(p2_2d.GetDistanceTo(p3_2d), 2);
                        double length4;
                        if (fl.Closed || vertexPts[0] == vertexPts[vertexPts.Count - 1])
                        {
                            // Here the test is Count - 2: on a closed shape that makes p3 the
                            // closing point, whose distance along the line reads as 0, so the
                            // segment is measured to Length2D.
                            if (vertexPtIndex == vertexPts.Count - 2)
                            {
                                length4 = Math.Round(fl.Length2D - fl.GetDistAtPoint(p2), 2);
                            }
                            else
                            {
                                length4 = Math.Round(fl.GetDistAtPoint(p3) - fl.GetDistAtPoint(p2), 2);
                            }
                        }
                        else
                        {
                            length4 = Math.Round(fl.GetDistAtPoint(p3) - fl.GetDistAtPoint(p2), 2);
                        }
                        Vector2d endTangentVector;
                        if (length3 == length4)
                        {
                            // Line
                            double p2param = fl.GetParameterAtPoint(p2);
                            // Sampling half a unit after p2 gives the direction of the outgoing
                            // segment, which gets the same right-hand normal and the same flips as
                            // the incoming one.
                            Vector3d derivative = fl.GetFirstDerivative(p2param + 0.5);
                            derivative = derivative.GetNormal() * 1;
                            derivative = derivative.CrossProduct(Vector3d.ZAxis);
                            Vector2d perpendicularVector = new Vector2d(derivative.X, derivative.Y);
                            if (isFLClockWise == true)
                            {
                                if (isNonClosedInwards == false)
                                {
                                    perpendicularVector = perpendicularVector.RotateBy(Math.PI);
                                }
                            }
                            else
                            {
                                if (isNonClosedInwards == true)
                                {
                                    perpendicularVector = perpendicularVector.RotateBy(Math.PI);
                                }
                                else if (nonClosedChildFeatureLineSelection == ChildSideSelectionEnum.Inwards)
                                {
                                    perpendicularVector = perpendicularVector.RotateBy(Math.PI);
                                }
                            }
                            endTangentVector = perpendicularVector;
                            p2_2d.Add(perpendicularVector);
                        }
                        else
                        {
                            // Arc
                            using (CircularArc2d arc = new CircularArc2d(p2_2d, p2Derivative_2d, p3_2d))
                            {
                                // This arc runs forward from p2 to p3, so its flip test is the
                                // reverse of the incoming arc's: the normal flips when the turning
                                // senses differ.
                                Vector2d rotatedVector = arc.ReferenceVector.RotateBy(arc.StartAngle);
                                if (arc.IsClockWise != isFLClockWise)
                                {
                                    rotatedVector = rotatedVector.RotateBy(Math.PI);
                                }
                                if (isNonClosedInwards)
                                {
                                    rotatedVector = rotatedVector.RotateBy(Math.PI);
                                }
                                endTangentVector = rotatedVector;
                            }
                        }

                        // GetAngleTo is unsigned, from 0 to pi; p2ToP3_deg keeps that unsigned
                        // size in degrees for the sweep, while p2ToP3angle gets a sign next.
                        double p2ToP3angle = startTangentVector.GetAngleTo(endTangentVector);

                        double p2ToP3_deg = (p2ToP3angle * 180) / Math.PI;

                        // The sign comes from rotating one normal counterclockwise by the angle
                        // and checking whether it lands on the other: start onto end when the flag
                        // is set, otherwise end onto start. With start (1,0), end (0,1) and the
                        // flag set, 90 degrees stays positive.
                        if (isNonClosedInwards)
                        {
                            Vector2d startVecTest = startTangentVector.RotateBy(p2ToP3angle);
                            p2ToP3angle = p2ToP3angle * (startVecTest.IsEqualTo(endTangentVector) ? 1 : -1);
                        }
                        else
                        {
                            Vector2d endVecTest = endTangentVector.RotateBy(p2ToP3angle);
                            p2ToP3angle = p2ToP3angle * (endVecTest.IsEqualTo(startTangentVector) ? 1 : -1);
                        }

                        // positiveAngle marks a bend to fill. For a clockwise shape that means a
                        // positive signed angle. For a counterclockwise shape it means a positive
                        // angle with Inwards selected and a negative one otherwise.
                        bool positiveAngle = false;

                        if (isFLClockWise)
                        {
                            if (nonClosedChildFeatureLineSelection == ChildSideSelectionEnum.Inwards)
                            {
                                if (p2ToP3angle > 0)
                                {
                                    positiveAngle = true;
                                }
                            }
                            else
                            {
                                if (p2ToP3angle > 0)
                                {
                                    positiveAngle = true;
                                }
                            }
                        }
                        else
                        {
                            if (nonClosedChildFeatureLineSelection == ChildSideSelectionEnum.Inwards)
                            {
                                if (p2ToP3angle > 0)
                                {
                                    positiveAngle = true;
                                }
                            }
                            else
                            {
                                if (p2ToP3angle < 0)
                                {
                                    positiveAngle = true;
                                }
                            }
                        }

                        Vector3d startUnitVector = new Vector3d(startTangentVector.X, startTangentVector.Y, 0);
                        Vector3d endUnitVector = new Vector3d(endTangentVector.X, endTangentVector.Y, 0);

                        if (positiveAngle)
                        {
                            if (p2ToP3_deg > daylightSettings.BendAngle)
                            {
                                // The turn is split into equal steps smaller than BendAngle, and z
                                // runs from 0 to the step count inclusive so both end directions
                                // are cast. A 50 degree turn with BendAngle 15 gives Floor(3.33) +
                                // 1 = 4 steps of 12.5 degrees, and five rays at 0, 12.5, 25, 37.5
                                // and 50 degrees.
                                int pointOnCurveByGivenDegree = (int)Math.Floor(p2ToP3_deg / daylightSettings.BendAngle) + 1;
                                double smallerBendAngle = p2ToP3_deg / pointOnCurveByGivenDegree;
                                double distanceTraveled = 0.0;
                                for (int z = 0; z <= pointOnCurveByGivenDegree; z++)
                                {
                                    double distanceTraveledToRadians = distanceTraveled / 180 * Math.PI;

                                    Vector3d rotatedDirectionVector;
                                    // Each ray rotates one normal counterclockwise about Z. The
                                    // start normal is used for a clockwise shape with the flag
                                    // set, and for a counterclockwise shape with neither the flag
                                    // nor Inwards; every other case uses the end normal.
                                    if (isFLClockWise)
                                    {
                                        if (isNonClosedInwards)
                                        {
                                            rotatedDirectionVector = startUnitVector.RotateBy(distanceTraveledToRadians, Vector3d.ZAxis);
                                        }
                                        else
                                        {
                                            rotatedDirectionVector = endUnitVector.RotateBy(distanceTraveledToRadians, Vector3d.ZAxis);
                                        }
                                    }
                                    else
                                    {
                                        if (isNonClosedInwards || nonClosedChildFeatureLineSelection == ChildSideSelectionEnum.Inwards)
                                        {
                                            rotatedDirectionVector = endUnitVector.RotateBy(distanceTraveledToRadians, Vector3d.ZAxis);
                                        }
                                        else
                                        {
                                            rotatedDirectionVector = startUnitVector.RotateBy(distanceTraveledToRadians, Vector3d.ZAxis);
                                        }
                                    }

                                    // The angle advances before any skip below, so a ray lost to a
                                    // failed lookup does not shift the directions of later rays.
                                    distanceTraveled += smallerBendAngle;

                                    Point3d currentEndPoint = p2.Add(rotatedDirectionVector);

                                    double checkEndingPointElevation = double.NaN;
                                    try
                                    {
                                        // The surface elevation under p2 decides whether the ray
                                        // is tilted down or up; if this lookup throws, the ray is
                                        // skipped.
                                        checkEndingPointElevation = daylightingSurface.FindElevationAtXY(p2.X, p2.Y);
                                    }
                                    catch
                                    {
                                        continue;
                                    }

                                    // Slope is read as a percentage and applied as a Z offset at
                                    // the tip of the direction vector, so a slope of -25 or 25
                                    // both give 0.25.
                                    double deviationFromSlope = Math.Abs(childFeatureLineSettings.Slope) / 100d;

                                    Point3d vectorEnd;

                                    if (checkEndingPointElevation < p2.Z)
                                    {
                                        vectorEnd = new Point3d(currentEndPoint.X, currentEndPoint.Y, currentEndPoint.Z - deviationFromSlope);
                                    }
                                    else
                                    {
                                        vectorEnd = new Point3d(currentEndPoint.X, currentEndPoint.Y, currentEndPoint.Z + deviationFromSlope);
                                    }
                                    Vector3d vector = p2.GetVectorTo(vectorEnd);
                                    // Scaling by 5000 lengthens the ray so it can reach surface
                                    // ground far from p2.
                                    vector = vector * 5000d;

                                    Point3d intersectionPoint;

                                    try
                                    {
                                        intersectionPoint = daylightingSurface.GetIntersectionPoint(p2, vector);
                                    }
                                    catch
                                    {
                                        // A failed intersection is recorded as Point3d.Origin,
                                        // which the next test treats as no hit.
                                        intersectionPoint = Point3d.Origin;
                                    }

                                    if (intersectionPoint != Point3d.Origin)
                                    {
                                        try
                                        {
                                            // A hit is kept only if its Z matches the surface
                                            // elevation at its XY to four decimals; a failing
                                            // elevation lookup drops it without error.
                                            if (Math.Round(intersectionPoint.Z, 4) == Math.Round(daylightingSurface.FindElevationAtXY(intersectionPoint.X, intersectionPoint.Y), 4))
                                            {
                                                simulationPointCloudList.Add(intersectionPoint);
                                            }
                                        }
                                        catch { }
                                    }
                                }
                                // The list is reversed in exactly the cases where the sweep
                                // started from the end normal, so for those cases the ray cast
                                // along the end normal itself comes last.
                                if (isFLClockWise)
                                {
                                    if (!isNonClosedInwards)
                                    {
                                        simulationPointCloudList.Reverse();
                                    }
                                }
                                else if (isNonClosedInwards || nonClosedChildFeatureLineSelection == ChildSideSelectionEnum.Inwards)
                                {
                                    simulationPointCloudList.Reverse();
                                }
                            }
                        }
                    }
                }
                tr.Commit();
            }
            // The list is empty when the bend is not positive, not wider than BendAngle, or when
            // no ray produced a verified hit.
            return simulationPointCloudList;
        }
    }
}
