/*
 * Computes daylight points fanned around the bend at one vertex of a feature line. For the segment
 * arriving at the vertex and the one leaving it, it builds an offset direction: a perpendicular
 * for straight segments and a radial vector for arcs. Each is turned by π according to the chosen
 * side, the result of DetermineCentroidSide and the sign from AlgebraicArea.GetPolyArea. When the
 * signed bend exceeds the BendAngle setting, evenly spaced directions between the two vectors are
 * projected along the child slope, either onto the TIN surface or to the child line's target
 * elevation.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using Civil = Autodesk.Civil.DatabaseServices;
using TELBEZO.Wpf.Shared;
using TELBEZO.CIM.AutoGrader.Enums;

namespace TELBEZO.CIM.AutoGrader
{
    internal partial class AutoGrader: ProgressReporter
    {
        /// <summary>
        /// Returns the daylight points for the bend at parentLinePts[checkPtIndex]. checkPtIndex
        /// must be at least 1 because p1 is read from the previous index, and on an open line a
        /// following point must exist. Parameters and distances are read from parentLine at these
        /// points, so the collection has to hold points lying on parentLine.
        /// </summary>
        static private List<Autodesk.AutoCAD.Geometry.Point3d> FindDaylightPointsOnBend(FeatureLine parentLine,
            Autodesk.AutoCAD.Geometry.Point3dCollection parentLinePts, int checkPtIndex,
            DaylightFrequencySettingsWrapper daylightSettings, ChildFeatureLineWrapper childLineWrapper,
            ChildSideSelectionEnum sideToUse, TinSurface selectedSurface = null)
        {
            List<Autodesk.AutoCAD.Geometry.Point3d> globalDaylightPts = new List<Point3d>();
            //Determine which side to work on
            ChildSideSelectionEnum childSideSelection = sideToUse;
            // && binds tighter than ||, so each row of the condition below is one case: Inwards
            // with the centroid on the right, Left with it not on the right, or Automatic with it
            // on the right. Every other selection leaves flipteSide false.
            bool flipteSide = false;
            //Determine if clockwise or counter-clockwise
            bool centroidRight = DetermineCentroidSide(parentLine);
            //The cases where tranforming the vectors will be needed
            if ((childSideSelection == ChildSideSelectionEnum.Inwards) && (centroidRight) ||
                            (childSideSelection == ChildSideSelectionEnum.Left) && (!centroidRight) ||
                            (childSideSelection == ChildSideSelectionEnum.Automatic) && (centroidRight))
            {
                flipteSide = true;
            }

            var doc = Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;

            using (Transaction ro = db.TransactionManager.StartTransaction())
            {
                using (BlockTable bt = ro.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable)
                {
                    using (BlockTableRecord btr = ro.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord)
                    {
                        // p1, p2 and p3 are the previous vertex, the bend vertex and the next
                        // vertex.
                        Autodesk.AutoCAD.Geometry.Point3d p1 = parentLinePts[checkPtIndex - 1];
                        Autodesk.AutoCAD.Geometry.Point3d p2 = parentLinePts[checkPtIndex];
                        Autodesk.AutoCAD.Geometry.Point3d p3;
                        //If it's a closed polyline, use the point at index 1 
                        if ((parentLine.Closed) || (parentLinePts[0] == parentLinePts[parentLinePts.Count - 1]))
                        {
                            // On a closed line the last point repeats point 0, so at that vertex
                            // the next distinct vertex is index 1. Example: with five points where
                            // pts[4] equals pts[0], checkPtIndex 4 gives p1 = pts[3], p2 = pts[4]
                            // and p3 = pts[1].
                            if (checkPtIndex == parentLinePts.Count - 1)
                            {
                                p3 = parentLinePts[1];
                            }
                            else
                            {
                                p3 = parentLinePts[checkPtIndex + 1];
                            }
                        }
                        //Use the next point
                        else
                        {
                            p3 = parentLinePts[checkPtIndex + 1];
                        }

                        //Get the first and second points between the three pnts
                        double p1AlongDist = parentLine.GetParameterAtPoint(p1);
                        double p2AlongDist = parentLine.GetParameterAtPoint(p2);
                        // These points lie half a parameter step past p1 and past p2. Each serves
                        // as the middle point when a CircularArc2d is fitted to a curved incoming
                        // or outgoing segment below.
                        Autodesk.AutoCAD.Geometry.Point3d firstMidPt = parentLine.GetPointAtParameter(p1AlongDist + 0.5);
                        Autodesk.AutoCAD.Geometry.Point3d secondMidPt = parentLine.GetPointAtParameter(p2AlongDist + 0.5);

                        //Create 2D geometry
                        Autodesk.AutoCAD.Geometry.Point2d startPt = new Autodesk.AutoCAD.Geometry.Point2d(p1.X, p1.Y);
                        Autodesk.AutoCAD.Geometry.Point2d firstMidPtTwoD = new Autodesk.AutoCAD.Geometry.Point2d(firstMidPt.X, firstMidPt.Y);
                        Autodesk.AutoCAD.Geometry.Point2d midPt = new Autodesk.AutoCAD.Geometry.Point2d(p2.X, p2.Y);
                        Autodesk.AutoCAD.Geometry.Point2d secondMidPtTwoD = new Autodesk.AutoCAD.Geometry.Point2d(secondMidPt.X, secondMidPt.Y);
                        Autodesk.AutoCAD.Geometry.Point2d endPt = new Autodesk.AutoCAD.Geometry.Point2d(p3.X, p3.Y);


                        // The winding of the whole line is found from the signed area of a flat
                        // copy of its vertices. A negative area from AlgebraicArea.GetPolyArea
                        // sets ccw.
                        Boolean ccw = false;

                        using (Polyline temp = new Polyline())
                        {
                            for (int kk = 0; kk < parentLinePts.Count; kk++)
                            {
                                double bulge = 0;
                                //If the polyline is closed and the point is not the closing point, get the bulge
                                if ((parentLine.Closed) || (parentLinePts[0] == parentLinePts[parentLinePts.Count - 1]))
                                {
                                    // Bulges are copied only on closed lines and never for the
                                    // final vertex. On open lines every temporary segment is
                                    // straight, and a GetBulge exception leaves the bulge at 0.
                                    if (kk != parentLinePts.Count - 1)
                                    {
                                        try
                                        {
                                            bulge = parentLine.GetBulge(kk);
                                        }
                                        catch
                                        {

                                        }
                                    }
                                }
                                // Each vertex is inserted at its own index, so temp keeps the
                                // order of parentLinePts, projected to plan.
                                temp.AddVertexAt(kk, new Point2d(parentLinePts[kk].X, parentLinePts[kk].Y), bulge, 0, 0);
                            }
                            if (AlgebraicArea.GetPolyArea(temp) < 0)
                            {
                                ccw = true;
                            }
                        }

                        // This tests whether the incoming segment is straight or curved. The chord
                        // from p1 to p2 is compared with the length along the line, both rounded
                        // to 2 places. Example: a straight segment gives 10.00 and 10.00, while an
                        // arc with chord 10.00 and arc length 10.47 takes the arc branch.
                        double startToMidDist = System.Math.Round(p1.DistanceTo(p2), 2);
                        double startToMidDist2 = -1;
                        //If closed polyline, get the alongdistance of midpt2 to end - alongdistance of start pt
                        if ((parentLine.Closed) || (parentLinePts[0] == parentLinePts[parentLinePts.Count - 1]))
                        {
                            if (checkPtIndex == parentLinePts.Count - 1)
                            {
                                // At the closing vertex, p2 sits at the end of a closed line. Its
                                // distance is the full length, because GetDistAtPoint would
                                // report 0 there.
                                startToMidDist2 = System.Math.Round(parentLine.GetDistanceAtParameter(parentLine.EndParam) - parentLine.GetDistAtPoint(p1), 2);
                            }
                            else
                            {
                                startToMidDist2 = System.Math.Round(parentLine.GetDistAtPoint(p2) - parentLine.GetDistAtPoint(p1), 2);
                            }
                        }
                        else
                        {
                            startToMidDist2 = System.Math.Round(parentLine.GetDistAtPoint(p2) - parentLine.GetDistAtPoint(p1), 2);
                        }
                        //If the lengths are the same, it's a straight section and we just use a normal line between the points
                        Autodesk.AutoCAD.Geometry.Vector2d firstVec;
                        Autodesk.AutoCAD.Geometry.Vector2d secondVec;
                        if (startToMidDist == startToMidDist2)
                        {
                            double midAlongDist = parentLine.GetParameterAtPoint(p2);
                            // A parameter of 0 at p2 means the bend is at the start or closing
                            // point. EndParam is used instead, so stepping back 0.5 lands on the
                            // last segment, which is the one arriving at p2.
                            if (midAlongDist == 0)
                            {
                                midAlongDist = parentLine.EndParam;
                            }
                            // The unit tangent halfway along the incoming segment, crossed with
                            // +Z, gives (ty, -tx, 0). That is the tangent turned 90° clockwise: a
                            // tangent of (1,0) becomes (0,-1).
                            Autodesk.AutoCAD.Geometry.Vector3d firstTan = parentLine.GetFirstDerivative(midAlongDist - 0.5);
                            firstTan = firstTan.GetNormal() * 1;
                            firstTan = firstTan.CrossProduct(Autodesk.AutoCAD.Geometry.Vector3d.ZAxis);
                            Autodesk.AutoCAD.Geometry.Vector2d firstSlope = new Autodesk.AutoCAD.Geometry.Vector2d(firstTan.X, firstTan.Y);

                            // The perpendicular is turned by π to face the daylight side. On ccw
                            // lines this happens when no flip is set. On the other winding it
                            // happens when a flip is set or Inwards is chosen.
                            if (ccw == true)
                            {
                                if (flipteSide == false)
                                {
                                    firstSlope = firstSlope.RotateBy(Math.PI);
                                }
                            }
                            else
                            {
                                if (flipteSide == true)
                                {
                                    firstSlope = firstSlope.RotateBy(Math.PI);
                                }
                                else if (childSideSelection == ChildSideSelectionEnum.Inwards)
                                {
                                    firstSlope = firstSlope.RotateBy(Math.PI);
                                }
                            }
                            firstVec = firstSlope;
                        }
                        else // It's a curve, get the arc and slope
                        {
                            // The arc runs from p2, through the point half a step past p1, to p1.
                            // ReferenceVector turned by StartAngle points from the arc's center
                            // toward its start, p2, so it is radial at the bend.
                            using (Autodesk.AutoCAD.Geometry.CircularArc2d circ = new Autodesk.AutoCAD.Geometry.CircularArc2d(midPt, firstMidPtTwoD, startPt))
                            {
                                Autodesk.AutoCAD.Geometry.Vector2d returnVector = circ.ReferenceVector.RotateBy(circ.StartAngle);
                                // The radial vector is turned by π when the arc's direction equals
                                // ccw, and turned again when flipteSide is set. The outgoing arc
                                // below uses the opposite test (!=) because it runs forward from
                                // p2 to p3 rather than back from p2 to p1.
                                if (circ.IsClockWise == ccw)
                                {
                                    returnVector = returnVector.RotateBy(Math.PI);
                                }
                                if (flipteSide == true)
                                {
                                    returnVector = returnVector.RotateBy(Math.PI);
                                }
                                firstVec = returnVector;
                            }
                        }

                        // The same straight-or-curved test is applied to the outgoing segment from
                        // p2 to p3.
                        double startToMidDist21 = System.Math.Round(p2.DistanceTo(p3), 2);
                        double startToMidDist22 = -1;
                        //If closed polyline, get the alongdistance of midpt2 to end - alongdistance of start pt
                        if ((parentLine.Closed) || (parentLinePts[0] == parentLinePts[parentLinePts.Count - 1]))
                        {
                            // On a closed line where p3 is the closing point, checkPtIndex is
                            // Count - 2. The along distance to p3 is then taken as the full
                            // length, since the distance at the closing point reads as 0.
                            if (checkPtIndex == parentLinePts.Count - 2)
                            {
                                startToMidDist22 = System.Math.Round(parentLine.GetDistanceAtParameter(parentLine.EndParam) - parentLine.GetDistAtPoint(p2), 2);
                            }
                            else
                            {
                                startToMidDist22 = System.Math.Round(parentLine.GetDistAtPoint(p3) - parentLine.GetDistAtPoint(p2), 2);
                            }
                        }
                        else
                        {
                            startToMidDist22 = System.Math.Round(parentLine.GetDistAtPoint(p3) - parentLine.GetDistAtPoint(p2), 2);
                        }
                        //If the lengths are the same, it's a straight section and we just use a normal line between the points
                        if (startToMidDist21 == startToMidDist22)
                        {
                            double midAlongDist2 = parentLine.GetParameterAtPoint(p2);
                            // The perpendicular is taken half a step after p2, on the outgoing
                            // segment, and oriented by the same rules as the incoming one.
                            Autodesk.AutoCAD.Geometry.Vector3d firstTan = parentLine.GetFirstDerivative(midAlongDist2 + 0.5);
                            firstTan = firstTan.GetNormal() * 1;
                            firstTan = firstTan.CrossProduct(Autodesk.AutoCAD.Geometry.Vector3d.ZAxis);
                            Autodesk.AutoCAD.Geometry.Vector2d firstSlope = new Autodesk.AutoCAD.Geometry.Vector2d(firstTan.X, firstTan.Y);

                            if (ccw == true)
                            {
                                if (flipteSide == false)
                                {
                                    firstSlope = firstSlope.RotateBy(Math.PI);
                                }
                            }
                            else
                            {
                                if (flipteSide == true)
                                {
                                    firstSlope = firstSlope.RotateBy(Math.PI);
                                }
                                else if (childSideSelection == ChildSideSelectionEnum.Inwards)
                                {
                                    firstSlope = firstSlope.RotateBy(Math.PI);
                                }
                            }
                            secondVec = firstSlope;
                        }
                        else // It's a curve, get the arc and slope
                        {
                            using (Autodesk.AutoCAD.Geometry.CircularArc2d circ = new Autodesk.AutoCAD.Geometry.CircularArc2d(midPt, secondMidPtTwoD, endPt))
                            {
                                Autodesk.AutoCAD.Geometry.Vector2d returnVector = circ.ReferenceVector.RotateBy(circ.StartAngle);
                                if (circ.IsClockWise != ccw)
                                {
                                    returnVector = returnVector.RotateBy(Math.PI);
                                }
                                if (flipteSide == true)
                                {
                                    returnVector = returnVector.RotateBy(Math.PI);
                                }
                                secondVec = returnVector;
                            }
                        }
                        // GetAngleTo gives an unsigned angle from 0 to π, and degAngle keeps that
                        // unsigned value in degrees. The sign is found by rotating one vector
                        // counterclockwise by the angle and checking whether it lands on the
                        // other. Example: firstVec (1,0) and secondVec (0,1) give π/2. Rotating
                        // firstVec by π/2 gives (0,1), so with flipteSide set the angle stays
                        // positive.
                        double angle = firstVec.GetAngleTo(secondVec);
                        double degAngle = angle * 180 / Math.PI;
                        if (flipteSide == true)
                        {
                            Autodesk.AutoCAD.Geometry.Vector2d rotatedFirstVec = firstVec.RotateBy(angle);
                            if (rotatedFirstVec.IsEqualTo(secondVec))
                            {
                                angle *= 1;
                            }
                            else
                            {
                                angle *= -1;
                            }
                        }
                        else
                        {
                            Autodesk.AutoCAD.Geometry.Vector2d rotatedFirstVec = secondVec.RotateBy(angle);
                            if (rotatedFirstVec.IsEqualTo(firstVec))
                            {
                                angle *= 1;
                            }
                            else
                            {
                                angle *= -1;
                            }
                        }

                        // ccwOrNah marks bends that open toward the daylight side, where a fan is
                        // built. It is set by a positive angle on ccw lines or with Inwards, and
                        // by a negative angle otherwise.
                        bool ccwOrNah = false;
                        if (ccw == true)
                        {
                            if (angle > 0)
                            {
                                ccwOrNah = true;
                            }

                        }
                        else
                        {
                            if (childSideSelection == ChildSideSelectionEnum.Inwards)
                            {
                                if (angle > 0)
                                {
                                    ccwOrNah = true;
                                }

                            }
                            else if (angle < 0)
                            {
                                ccwOrNah = true;
                            }

                        }

                        Autodesk.AutoCAD.Geometry.Vector3d firstVec3d = new Vector3d(firstVec.X, firstVec.Y, 0);
                        Autodesk.AutoCAD.Geometry.Vector3d secondVec3d = new Vector3d(secondVec.X, secondVec.Y, 0);

                        // A bend at or under BendAngle degrees, or one opening the other way, adds
                        // no points, and the list comes back empty.
                        if ((ccwOrNah == true) && (degAngle > daylightSettings.BendAngle))
                        {
                            // The bend is split into startOrEnd equal steps of divAngle, each no
                            // larger than BendAngle. Example: a 95° bend with BendAngle 30 gives
                            // floor(3.17) + 1 = 4 steps and a divAngle of 23.75.
                            int startOrEnd = (int)Math.Floor(degAngle / daylightSettings.BendAngle) + 1;
                            double divAngle = degAngle / startOrEnd;
                            double betweeenAngle = 0;
                            // The loop runs startOrEnd + 1 times, so both end directions are
                            // included. In the example above the angles are 0, 23.75, 47.5, 71.25
                            // and 95 degrees.
                            for (int n = 0; n <= startOrEnd; n++)
                            {
                                double checkAngle = (betweeenAngle / 180) * Math.PI;

                                // The sweep begins at firstVec or secondVec, depending on winding,
                                // flip and Inwards, and turns counterclockwise about Z. Both
                                // vectors have Z = 0, so rotationVec stays horizontal.
                                Autodesk.AutoCAD.Geometry.Vector3d rotationVec;
                                if (ccw == true)
                                {
                                    if (flipteSide == true)
                                    {
                                        rotationVec = firstVec3d.RotateBy(checkAngle, Autodesk.AutoCAD.Geometry.Vector3d.ZAxis);
                                    }
                                    else
                                    {
                                        rotationVec = secondVec3d.RotateBy(checkAngle, Autodesk.AutoCAD.Geometry.Vector3d.ZAxis);
                                    }
                                }
                                else
                                {
                                    if (flipteSide == true)
                                    {
                                        rotationVec = secondVec3d.RotateBy(checkAngle, Autodesk.AutoCAD.Geometry.Vector3d.ZAxis);
                                    }
                                    else if (childSideSelection == ChildSideSelectionEnum.Inwards)
                                    {
                                        rotationVec = secondVec3d.RotateBy(checkAngle, Autodesk.AutoCAD.Geometry.Vector3d.ZAxis);
                                    }
                                    else
                                    {
                                        rotationVec = firstVec3d.RotateBy(checkAngle, Autodesk.AutoCAD.Geometry.Vector3d.ZAxis);
                                    }
                                }

                                // The angle is advanced before any continue below, so a skipped
                                // direction does not shift the angles of later ones.
                                betweeenAngle += divAngle;
                                // In plan, checkPt lies one rotationVec away from the bend vertex.
                                Autodesk.AutoCAD.Geometry.Point3d checkPt = p2.Add(rotationVec);

                                //Get the elevation of the slope at the given XY value
                                if (selectedSurface != null)
                                {
                                    // The surface elevation at the bend vertex p2 decides whether
                                    // the slope runs down or up. If that lookup throws, this
                                    // direction is skipped.
                                    double surfaceElev = double.NaN;
                                    try
                                    {
                                        surfaceElev = selectedSurface.FindElevationAtXY(p2.X, p2.Y);
                                    }
                                    catch //If it doesn't intersect the surface, just move on
                                    {
                                        continue;
                                    }

                                    //Given the slope and vertical distance, get the distance in XY away from point 

                                    double delt = Math.Abs(childLineWrapper.Slope) / 100;
                                    // delt is Slope taken as a fraction, so a Slope of 50 gives
                                    // 0.5. The slope vector drops by delt when the surface is
                                    // below p2 and rises by delt otherwise.
                                    Autodesk.AutoCAD.Geometry.Point3d checkA;
                                    if (surfaceElev < p2.Z)
                                    {
                                        checkA = new Autodesk.AutoCAD.Geometry.Point3d(checkPt.X, checkPt.Y, checkPt.Z - delt);
                                    }
                                    else
                                    {
                                        checkA = new Autodesk.AutoCAD.Geometry.Point3d(checkPt.X, checkPt.Y, checkPt.Z + delt);
                                    }
                                    // The vector from p2 to checkA equals rotationVec with delt
                                    // added or removed in Z. Scaling it by 5000 keeps its
                                    // direction for the ray cast against the surface.
                                    Autodesk.AutoCAD.Geometry.Vector3d vec = p2.GetVectorTo(checkA);
                                    vec *= 5000;
                                    Autodesk.AutoCAD.Geometry.Point3d tinProj;
                                    try
                                    {
                                        tinProj = selectedSurface.GetIntersectionPoint(p2, vec);
                                    }
                                    catch //Wasn't on the TIN, don't add it as a daylightpt
                                    {
                                        // Point3d.Origin marks a missing intersection and is
                                        // tested just below.
                                        tinProj = Autodesk.AutoCAD.Geometry.Point3d.Origin;
                                    }

                                    if (tinProj != Autodesk.AutoCAD.Geometry.Point3d.Origin)
                                    {
                                        try
                                        {
                                            // A hit is kept only when its Z matches the surface
                                            // elevation at its own XY to 4 places. Any hit whose
                                            // elevation lookup throws is dropped.
                                            if (Math.Round(tinProj.Z, 4) == Math.Round(selectedSurface.FindElevationAtXY(tinProj.X, tinProj.Y), 4))
                                            {
                                                globalDaylightPts.Add(tinProj);
                                            }
                                        }
                                        catch// can't get the elev, move on
                                        {

                                        }
                                    }
                                }
                                else
                                {
                                    Point3dCollection slopeVerts = new Point3dCollection();
                                    //Given the slope and vertical distance, get the distance in XY away from point 

                                    double delt = Math.Abs(childLineWrapper.Slope) / 100;
                                    Point3d checkB;
                                    // Without a surface the target is childLineWrapper.Elevation.
                                    // The slope runs down when p2 is above it and up otherwise.
                                    if (p2.Z> childLineWrapper.Elevation)
                                    {
                                        checkB = new Point3d(checkPt.X, checkPt.Y, checkPt.Z - delt);
                                    }
                                    else
                                    {
                                        checkB = new Point3d(checkPt.X, checkPt.Y, checkPt.Z + delt);
                                    }
                                    Vector3d vec2 = p2.GetVectorTo(checkB);

                                    double elevation = childLineWrapper.Elevation;
                                    // flrLength is the run needed to reach the target: |p2.Z -
                                    // elevation| divided by Slope/100. endFLRPt is p2 plus (1 +
                                    // flrLength) times the p2-to-checkB vector, so its Z passes
                                    // the target by delt. Example: p2.Z 105, elevation 100 and
                                    // Slope 50 give delt 0.5, flrLength 10 and endFLRPt.Z = 105 -
                                    // 11 × 0.5 = 99.5, which brackets 100.
                                    double flrLength = Math.Abs(Math.Abs(p2.Z - elevation) / (childLineWrapper.Slope / 100));
                                    vec2 = vec2 * flrLength;
                                    Point3d endFLRPt = checkB + vec2;
                                    slopeVerts.Add(p2);
                                    slopeVerts.Add(endFLRPt);
                                    Polyline3d blah = new Polyline3d(Poly3dType.SimplePoly, slopeVerts, false);
                                    // The search starts at the midpoint of the 3D segment from p2
                                    // to endFLRPt, with firstBlah and secondBlah as the pieces on
                                    // either side of it.
                                    Point3d newestMidPt = blah.GetPointAtDist(blah.Length / 2);
                                    double newZ = newestMidPt.Z;

                                    Autodesk.AutoCAD.DatabaseServices.Line firstBlah = new Autodesk.AutoCAD.DatabaseServices.Line(blah.StartPoint, newestMidPt);
                                    Autodesk.AutoCAD.DatabaseServices.Line secondBlah = new Autodesk.AutoCAD.DatabaseServices.Line(newestMidPt, blah.EndPoint);
                                    if (p2.Z > elevation)
                                    {
                                        // Bisection on the 3D slope segment. Each pass keeps the
                                        // half whose end brackets the target elevation. The loop
                                        // ends only when the midpoint Z, rounded to 4 places,
                                        // equals elevation rounded the same way, so the target must
                                        // lie between p2.Z and endFLRPt.Z.
                                        while (newZ != System.Math.Round(elevation, 4))
                                        {
                                            // Going downhill, a midpoint below the target lies
                                            // past it, so the search splits firstBlah and moves
                                            // back toward p2. Otherwise it splits secondBlah and
                                            // moves on toward endFLRPt.
                                            if (newZ < elevation)
                                            {
                                                newestMidPt = firstBlah.GetPointAtDist(firstBlah.Length / 2);
                                                firstBlah = new Autodesk.AutoCAD.DatabaseServices.Line(firstBlah.StartPoint, newestMidPt);
                                                secondBlah = new Autodesk.AutoCAD.DatabaseServices.Line(newestMidPt, secondBlah.StartPoint);
                                            }
                                            else
                                            {
                                                newestMidPt = secondBlah.GetPointAtDist(secondBlah.Length / 2);
                                                secondBlah = new Autodesk.AutoCAD.DatabaseServices.Line(newestMidPt, secondBlah.EndPoint);
                                                firstBlah = new Autodesk.AutoCAD.DatabaseServices.Line(firstBlah.EndPoint, newestMidPt);
                                            }
                                            newZ = newestMidPt.Z;
                                            newZ = System.Math.Round(newZ, 4);
                                        }
                                    }
                                    else
                                    {
                                        // The uphill case is the mirror image: a midpoint above
                                        // the target moves back toward p2, and one below it moves
                                        // on.
                                        while (newZ != System.Math.Round(elevation, 4))
                                        {
                                            if (newZ > elevation)
                                            {
                                                newestMidPt = firstBlah.GetPointAtDist(firstBlah.Length / 2);
                                                firstBlah = new Autodesk.AutoCAD.DatabaseServices.Line(firstBlah.StartPoint, newestMidPt);
                                                secondBlah = new Autodesk.AutoCAD.DatabaseServices.Line(newestMidPt, secondBlah.StartPoint);
                                            }
                                            else
                                            {
                                                newestMidPt = secondBlah.GetPointAtDist(secondBlah.Length / 2);
                                                secondBlah = new Autodesk.AutoCAD.DatabaseServices.Line(newestMidPt, secondBlah.EndPoint);
                                                firstBlah = new Autodesk.AutoCAD.DatabaseServices.Line(firstBlah.EndPoint, newestMidPt);
                                            }
                                            newZ = newestMidPt.Z;
                                            newZ = System.Math.Round(newZ, 4);
                                        }
                                    }
                                    slopeVerts.Clear();
                                    // Each direction adds the point where the slope reaches the
                                    // target elevation to 4 places.
                                    globalDaylightPts.Add(newestMidPt);

                                }
                            }

                            // The list is reversed in exactly the cases where the sweep above
                            // began at secondVec. As a result, a point found in secondVec's
                            // direction ends the list instead of starting it.
                            if (ccw == true)
                            {
                                if (flipteSide != true)
                                {
                                    globalDaylightPts.Reverse();
                                }

                            }
                            else
                            {
                                if ((flipteSide == true) || (childSideSelection == ChildSideSelectionEnum.Inwards))
                                {
                                    globalDaylightPts.Reverse();
                                }

                            }
                        }
                    }
                }
                // Every path reaches this commit. The Polyline3d and Line objects built above stay
                // in memory and are not appended to model space.
                ro.Commit();
            }
            // The list is empty when the bend did not qualify or when no projection reached the
            // surface.
            return globalDaylightPts;
        }
    }
}
