/*
 * Computes break points for grading feature lines: each method takes a start point por and returns
 * a candidate 3D point. Plan positions come from target polylines, stations along a target feature
 * line, or a TIN surface resolved from fL.SelectedSurface in the active document's database.
 * Elevations come from percentage slopes (value/100 per unit of run), from fL.Elevation, or from
 * the surface. Several methods build a small profile with plan distance on X and elevation on Z
 * and intersect two grade lines there. Many of them return Point3d.Origin when nothing is found,
 * so callers must read the origin as "no result".
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.DatabaseServices.Filters;
using Autodesk.AutoCAD.EditorInput;
using TELBEZO.Wpf.Shared;
using Autodesk.Civil;
using Autodesk.Civil.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace TELBEZO.CIM.AutoGrader
{
    partial class AutoGrader : ProgressReporter
    {
        
        /// <summary>
        /// Finds where a ray from por along vectorToMove first crosses any of fL's target polylines
        /// in plan, and raises that point by fL.Slope percent of the plan distance travelled.
        /// Point3d.Origin comes back when no target line is crossed.
        /// </summary>
        private static Point3d GetBestBrkPlcmt(Transaction myT, Point3d por, Vector3d vectorToMove, ChildFeatureLineWrapper fL)
        {
            Database acCurDb = Application.DocumentManager.MdiActiveDocument.Database;
            Point3d previousPoint = Point3d.Origin;
            List<KeyValuePair<double, ObjectId>> distToTargetLns = new List<KeyValuePair<double, ObjectId>>();

            foreach (Handle tl in fL.TargetLines)
            {
                // Each handle is resolved in the active document's database. The list is then
                // sorted nearest first, but the final pick at the end is made by distance along
                // the ray, not by this order.
                ObjectId poly = acCurDb.GetObjectId(false, tl, 0);
                using (Polyline targetLine = poly.GetObject(OpenMode.ForWrite) as Polyline)
                {
                    double distance = targetLine.GetClosestPointTo(por, false).DistanceTo(por);
                    // Two target lines at exactly the same distance from por are both kept.
                    distToTargetLns.Add(new KeyValuePair<double, ObjectId>(distance, targetLine.ObjectId));
                }
            }

            distToTargetLns = distToTargetLns.OrderBy(kvp => kvp.Key).ToList();

            Dictionary<double, Point3d> possiblePlacements = new Dictionary<double, Point3d>();

            for (int i = 0; i < distToTargetLns.Count; i++)
            {
                Polyline foundLn = distToTargetLns.ElementAt(i).Value.GetObject(OpenMode.ForWrite) as Polyline;
                try
                {
                    using (Polyline clone = foundLn.Clone() as Polyline)
                    {
                        // The clone is flattened to Z 0 so the plan intersection with the flat ray
                        // below works whatever the target's elevation. The database object itself
                        // is not changed.
                        clone.Elevation = 0;
                        Point3d slopePoint = new Point3d(por.X, por.Y, 0);
                        Vector3d direction = new Vector3d(vectorToMove.X, vectorToMove.Y, 0.0);
                        Poly3dType polyType = Poly3dType.SimplePoly;
                        Point3dCollection extLines = new Point3dCollection();
                        extLines.Add(slopePoint);
                        // The ray runs 5000 drawing units times the length of direction, and
                        // crossings further away are not found. With a unit direction, a target 12
                        // units away is hit at distance 12.
                        extLines.Add(slopePoint + direction * 5000);

                        Polyline3d extendLine = new Polyline3d(polyType, extLines, false);
                        Point3dCollection interPts = new Point3dCollection();
                        clone.IntersectWith(extendLine, Intersect.OnBothOperands, interPts, IntPtr.Zero, IntPtr.Zero);

                        if (interPts.Count > 0)
                        {
                            foreach (Point3d inPt in interPts)
                            {
                                try
                                {
                                    double distPrToInPt = slopePoint.DistanceTo(inPt);
                                    // Slope is a percentage: with Slope 2 and a hit 12 units away
                                    // the rise is 0.02 × 12 = 0.24. A negative slope lowers the
                                    // point.
                                    double height = fL.Slope / 100 * distPrToInPt;
                                    // The full 3D vectorToMove is scaled by the plan distance, so
                                    // the result sits on the crossing in X/Y only when
                                    // vectorToMove has unit plan length and no Z part.
                                    Vector3d newVecToMove = vectorToMove * (distPrToInPt);
                                    Point3d newPoint = por + newVecToMove;
                                    newPoint = new Point3d(newPoint.X, newPoint.Y, newPoint.Z + height);
                                    // Keys are plan distances. A second crossing at exactly the
                                    // same distance makes Add throw, and the empty catch skips it,
                                    // so the first crossing found is kept.
                                    possiblePlacements.Add(distPrToInPt, newPoint);
                                }
                                catch { }
                            }
                        }
                    }
                }
                finally { if (foundLn != null) foundLn.Dispose(); }
            }
            if (possiblePlacements.Count == 0) { return previousPoint; }
            // The crossing nearest to por over all target lines is returned.
            return possiblePlacements.OrderBy(kvp => kvp.Key).FirstOrDefault().Value;
        }


        /// <summary>
        /// Returns the point moved from por along the vector, at zero elevation
        /// </summary>
        private static Point3d GetBestBrkPlcmt2(Transaction myT, Point3d por, Vector3d vectorToMove)
        {
            Point3d movePoint = Point3d.Origin;

            // With velocity 1 the vector is unchanged, so the result is por + vectorToMove with Z
            // forced to 0. For example, por (5,5,3) and vector (1,0,0) give (6,5,0).
            double velocity = 1;
            double zCoord = 0;
            vectorToMove *= velocity;
            Point3d newPoint = por + vectorToMove;
            return new Point3d(newPoint.X, newPoint.Y, zCoord);
        }

        /// <summary>
        /// Returns the intersection of the start and end slope lines of the feature line
        /// </summary>
        private static Point3d GetBestBrkPlcmt3(Transaction myT, Point3d por, Vector3d vectorToMove, ChildFeatureLineWrapper fL, FeatureLine line)
        {
            Point3d movePoint = Point3d.Origin;

            Point3d newPoint = por + vectorToMove * line.Length2D;

            double zCoord;

            // zCoord is the elevation of the end opposite por. Any por that doesn't equal the
            // start point is treated as the end.
            if (por.Equals(line.StartPoint))
            {
                zCoord = line.EndPoint.Z;
            }
            else { zCoord = line.StartPoint.Z; }

            Point3d otherPoint = new Point3d(newPoint.X, newPoint.Y, zCoord);

            //test line   
            Point3d profStart = new Point3d(0, 0, por.Z);
            // Profile coordinates: X is plan distance from por and Z is elevation. The start grade
            // line leaves (0, por.Z), rises SlopeFromStart/100 per unit, and is extended 5000
            // units in X.
            Vector3d tayler = profStart.GetVectorTo(new Point3d(1, 0, por.Z + fL.SlopeFromStart / 100)) * 5000;

            Point3d tron = profStart + tayler;
            Point3d tesing = new Point3d(line.Length2D, 0, zCoord);

            // The end grade line leaves (Length2D, zCoord), heads back toward X 0 and rises
            // SlopeFromEnd/100 per unit. For example, Length2D 100 with both ends at 10 and both
            // slopes 2 gives 10 + 0.02x = 10 + 0.02(100 − x), so the lines meet at x 50, z 11.
            Vector3d testingVec = tesing.GetVectorTo(new Point3d(line.Length2D - 1, 0, zCoord + fL.SlopeFromEnd / 100)) * 5000;

            Point3d testingPoint = tesing + testingVec;

            Poly3dType polyType = Poly3dType.SimplePoly;
            Point3dCollection extLines = new Point3dCollection();
            extLines.Add(profStart);
            extLines.Add(tron);

            Polyline3d startLine = new Polyline3d(polyType, extLines, false);

            Poly3dType polyType2 = Poly3dType.SimplePoly;
            Point3dCollection extLines2 = new Point3dCollection();
            extLines2.Add(tesing);
            extLines2.Add(testingPoint);

            Polyline3d endLine = new Polyline3d(polyType2, extLines2, false);

            Point3dCollection globalIntersetCol = new Point3dCollection();

            // OnBothOperands reports a meeting only within both segments. Parallel grades, or
            // grades that don't meet within reach, give no point, and movePoint stays
            // Point3d.Origin.
            startLine.IntersectWith(endLine, Intersect.OnBothOperands, globalIntersetCol, IntPtr.Zero, IntPtr.Zero);

            if (globalIntersetCol.Count>0) 
            {
                // The profile X of the intersection is the distance from por along vectorToMove,
                // so the point is taken back there in plan, with the profile elevation.
                Point3d planPoint = por + vectorToMove * globalIntersetCol[0].X;
                movePoint = new Point3d(planPoint.X, planPoint.Y, globalIntersetCol[0].Z);
            }

            startLine.Dispose();
            endLine.Dispose();

            return movePoint;
        }

        private static Point3d GetBreakPoint(Transaction myT, Point3d por, FeatureLine targetFl, ChildFeatureLineWrapper fL, double elev)
        {
            #region determine the best breakpoint on flowline
            //first read the elevations 
            double distance = fL.Distance;

            // The plan point is taken at distance elev along targetFl, so the argument serves as a
            // distance. Z is por.Z plus Slope percent of fL.Distance: Slope −2 and Distance 50
            // give por.Z − 1.
            double newHeight = fL.Slope / 100 * distance;
            Point3d newPoint = targetFl.GetPointAtDist(elev);
            return new Point3d(newPoint.X, newPoint.Y, por.Z+newHeight);
            #endregion
        }

        /// <summary>
        /// The plan position is found as in GetBreakPoint, but fL.Elevation is added to por.Z as an
        /// offset instead of a slope-derived rise.
        /// </summary>
        private static Point3d GetBreakPont2(Transaction myT, Point3d por, FeatureLine targetFl, ChildFeatureLineWrapper fL, double elev)
        {
            #region determine the best breakpoint on flowline
            //first read the elevations 
            double newHeight = fL.Elevation;
            Point3d newPoint = targetFl.GetPointAtDist(elev);
            return new Point3d(newPoint.X, newPoint.Y, por.Z + newHeight);
            #endregion
        }

        /// <summary>
        /// fL.Elevation is used as the absolute Z, so por's elevation has no effect.
        /// </summary>
        private static Point3d GetBreakPont3(Transaction myT, Point3d por, FeatureLine targetFl, ChildFeatureLineWrapper fL, double elev)
        {
            #region determine the best breakpoint on flowline
            //first read the elevations 
            double newHeight = fL.Elevation;
            Point3d newPoint = targetFl.GetPointAtDist(elev);
            return new Point3d(newPoint.X, newPoint.Y, newHeight);
            #endregion
        }

        /// <summary>
        /// Shoots a ray from por across fL's TIN surface, tilted by fL.Slope toward the surface.
        /// The hit is then moved onto targetFl at the matching station and draped onto the surface.
        /// Any surface lookup failure returns Point3d.Origin.
        /// </summary>
        private static Point3d GetBreakPoint2(Transaction myT, Point3d por, FeatureLine targetFl, ChildFeatureLineWrapper fL, Vector3d vectorToMove)
        {
            Point3d movePoint = Point3d.Origin;

            Database acCurDb = Application.DocumentManager.MdiActiveDocument.Database;

            ObjectId poly = acCurDb.GetObjectId(false, fL.SelectedSurface, 0);
            using (TinSurface targetLine = poly.GetObject(OpenMode.ForWrite) as TinSurface)
            {
                Point3d slopePoint = por.Add(vectorToMove);
                double baseZ = 0.0;
                try
                {
                    // An XY outside the surface makes FindElevationAtXY throw, and that is
                    // reported as Point3d.Origin.
                    baseZ = targetLine.FindElevationAtXY(por.X, por.Y);
                }
                catch { return Point3d.Origin; }
                double slopeVal = Math.Abs(fL.Slope) / 100;
                Point3d interPoint;
                // When the surface lies below por the ray tilts down, otherwise up, by slopeVal
                // per unit of vectorToMove. With Slope −3 (abs gives 0.03) and a unit plan vector,
                // the ray falls 3 percent.
                if (baseZ < por.Z)
                {
                    interPoint = new Point3d(slopePoint.X, slopePoint.Y, slopePoint.Z - slopeVal);
                }
                else { interPoint = new Point3d(slopePoint.X, slopePoint.Y, slopePoint.Z + slopeVal); }

                Vector3d testVec = por.GetVectorTo(interPoint);
                // Scaling by 5000 lets GetIntersectionPoint search far along the tilted direction.
                // A miss throws, and the catch turns it into Point3d.Origin.
                testVec = testVec * 5000;
                try
                {
                    movePoint = targetLine.GetIntersectionPoint(por, testVec);
                }
                catch
                {
                    movePoint = Point3d.Origin;
                }
                // Origin marks a miss here, and only a hit that differs from it is refined onto
                // targetFl.
                if (movePoint != Point3d.Origin)
                {
                    double disPorToMove = por.DistanceTo(movePoint);

                    // The 3D distance from por to the hit is added to por's station on targetFl.
                    // For example, por at station 20 and a hit 15 away give station 35.
                    double disTargetLine = targetFl.GetDistAtPoint(por) + disPorToMove;
                    // Both values are rounded to whole units before comparing. Station 99.6 on a
                    // line of length 100 rounds to 100, which is not less, so the raw surface hit
                    // is returned instead of a point on targetFl.
                    if (Math.Round(disTargetLine, 0) < Math.Round(targetFl.Length2D, 0))
                    {
                        Point3d testPoint = targetFl.GetPointAtDist(disTargetLine);
                        double z2 = 0.0;
                        try
                        {
                            z2 = targetLine.FindElevationAtXY(testPoint.X, testPoint.Y);
                        }
                        catch { return Point3d.Origin; }
                        // The point on targetFl is draped onto the surface. A lookup failure there
                        // returns Point3d.Origin.
                        movePoint = new Point3d(testPoint.X, testPoint.Y, z2);
                    }
                }
            }
            return movePoint;
        }

        /// <summary>
        /// Drapes the point at distance dist along targetFl onto fL's surface. Point3d.Origin is
        /// returned when the surface has no elevation there.
        /// </summary>
        private static Point3d GetBreakPoint3(Transaction myT, Point3d por, FeatureLine targetFl, ChildFeatureLineWrapper fL, double dist)
        {
            Point3d movePoint = Point3d.Origin;

            Database acCurDb = Application.DocumentManager.MdiActiveDocument.Database;

            ObjectId poly = acCurDb.GetObjectId(false, fL.SelectedSurface, 0);
            using (TinSurface targetLine = poly.GetObject(OpenMode.ForWrite) as TinSurface)
            {
                Point3d slopePoint = targetFl.GetPointAtDist(dist);
                double baseZ = 0.0;
                try
                {
                    // The surface elevation is read at the point at dist along the target line,
                    // which also supplies the X/Y.
                    baseZ = targetLine.FindElevationAtXY(slopePoint.X, slopePoint.Y);
                }
                catch { return Point3d.Origin; }
                movePoint = new Point3d(slopePoint.X, slopePoint.Y, baseZ);
            }
            return movePoint;
        }

        /// <summary>
        /// Returns the same point as GetBreakPont2 for the same arguments: the station point, with
        /// fL.Elevation added to por.Z.
        /// </summary>
        private static Point3d GetBreakPoint4(Transaction myT, Point3d por, FeatureLine targetFl, ChildFeatureLineWrapper fL, double dist)
        {
            #region determine the best breakpoint on flowline
            //first read the elevations 
            double newHeight = fL.Elevation;
            Point3d newPoint = targetFl.GetPointAtDist(dist);
            return new Point3d(newPoint.X, newPoint.Y, por.Z + newHeight);
            #endregion
        }

        /// <summary>
        /// Returns the same point as GetBreakPont3: the station point, with fL.Elevation as its
        /// absolute Z.
        /// </summary>
        private static Point3d GetBreakPoint5(Transaction myT, Point3d por, FeatureLine targetFl, ChildFeatureLineWrapper fL, double dist)
        {
            #region determine the best breakpoint on flowline
            //first read the elevations 
            double newHeight = fL.Elevation;
            Point3d newPoint = targetFl.GetPointAtDist(dist);
            return new Point3d(newPoint.X, newPoint.Y, newHeight);
            #endregion
        }

        private static Point3d GetBreakPoint6(Transaction myT, Point3d por, FeatureLine targetFl, ChildFeatureLineWrapper fL, Point3d point, double dist)
        {
            #region determine the best breakpoint on flowline

            //first read the elevations 
            double elevationSlopeDist = fL.Slope / 100 * dist;

            // Keeps point's X/Y and sets Z to por.Z plus Slope percent of dist. For example, por.Z
            // 10, Slope 1.5 and dist 40 give 10.6.
            return new Point3d(point.X, point.Y, por.Z + elevationSlopeDist);
            #endregion
        }

        /// <summary>
        /// Drapes por's X/Y onto fL's surface, or returns Point3d.Origin when the surface has no
        /// elevation there.
        /// </summary>
        private static Point3d GetBreakPoint7(Transaction myT, FeatureLine targetFl, ChildFeatureLineWrapper fL, Point3d por)
        {
            Point3d movePoint = Point3d.Origin;
            Database acCurDb = Application.DocumentManager.MdiActiveDocument.Database;

            ObjectId poly = acCurDb.GetObjectId(false, fL.SelectedSurface, 0);
            using (TinSurface targetLine = poly.GetObject(OpenMode.ForWrite) as TinSurface)
            {
                double findZ = 0.0;
                try
                {
                    findZ = targetLine.FindElevationAtXY(por.X, por.Y);
                }
                catch { return Point3d.Origin; }
                movePoint = new Point3d(por.X, por.Y, findZ);
            }
            return movePoint;
        }


        /// <summary>
        /// Builds the same two-grade profile as GetBestBrkPlcmt3, but starts it at por's own end
        /// elevation. The meeting point is placed back on the feature line itself instead of along
        /// a move vector.
        /// </summary>
        private static Point3d GetBreakPoint8(Transaction myT, FeatureLine line, ChildFeatureLineWrapper fL, Point3d por)
        {
            Point3d location = Point3d.Origin;

            Point3d newPoint, newPoint2;
            double zCoord, zCoord2;


            // zCoord belongs to por's end and zCoord2 to the other end. Any por that doesn't equal
            // the start point is treated as the end.
            if (por.Equals(line.StartPoint))
            {
                zCoord = line.StartPoint.Z;
                zCoord2 = line.EndPoint.Z;
            }
            else
            {
                zCoord = line.EndPoint.Z;
                zCoord2 = line.StartPoint.Z;
            }

            Point3d testPoint = new Point3d(0, 0, zCoord);
            // Worked example: Length2D 80, por's end at Z 5, other end at 7, SlopeFromStart 3 and
            // SlopeFromEnd 1. Then 5 + 0.03x = 7 + 0.01(80 − x), which gives x 70 and z 7.1.
            Vector3d tayler = testPoint.GetVectorTo(new Point3d(1, 0, zCoord + fL.SlopeFromStart / 100)) * 5000;

            newPoint = testPoint + tayler;
            Point3d testingPoint2 = new Point3d(line.Length2D, 0, zCoord2);

            Vector3d testingVec2 = testingPoint2.GetVectorTo(new Point3d(line.Length2D - 1, 0, zCoord2 + fL.SlopeFromEnd / 100)) * 5000;

            newPoint2 = testingPoint2 + testingVec2;
            Poly3dType polyType = Poly3dType.SimplePoly;
            Point3dCollection extLines = new Point3dCollection();
            extLines.Add(testPoint);
            extLines.Add(newPoint);
            Polyline3d startLine = new Polyline3d(polyType, extLines, false);
            Poly3dType polyType2 = Poly3dType.SimplePoly;
            Point3dCollection extLines2 = new Point3dCollection();
            extLines2.Add(testingPoint2);
            extLines2.Add(newPoint2);
            Polyline3d endLine = new Polyline3d(polyType2, extLines2, false);
            Point3dCollection globalIntersetCol = new Point3dCollection();
            startLine.IntersectWith(endLine, Intersect.OnBothOperands, globalIntersetCol, IntPtr.Zero, IntPtr.Zero);
            if (globalIntersetCol.Count > 0)
            {
                Point3d interPt = globalIntersetCol[0];

                Point3d moveToFL;
                if (por.Equals(line.StartPoint))
                {
                    // X is measured from por's end, so from the end point it becomes Length2D − X
                    // before GetPointAtDist. In the example above, starting at the end point, that
                    // is station 10 from the start.
                    moveToFL = line.GetPointAtDist(interPt.X);
                }
                else
                {
                    moveToFL = line.GetPointAtDist(line.Length2D - interPt.X);
                }
                // The plan position comes from the feature line and the elevation from the profile
                // intersection.
                location = new Point3d(moveToFL.X, moveToFL.Y, interPt.Z);
            }

            startLine.Dispose();
            endLine.Dispose();

            return location;
        }

        /// <summary>
        /// Collects line's PI points and the points of nPtsList in one dictionary, each with its
        /// distance along line from GetDistAtPoint.
        /// </summary>
        private static void xTo3dPoint(FeatureLine line, Point3d por, List<Point3d> nPtsList)
        {
            Point3dCollection originalPoints = line.GetPoints(FeatureLinePointType.PIPoint);
            Dictionary<Point3d, double> ptsAndDist = new Dictionary<Point3d, double>();
            foreach (Point3d oP in originalPoints)
            {
                // Dictionary keys are points. A PI point that is repeated in nPtsList keeps a
                // single entry.
                ptsAndDist.Add(oP, line.GetDistAtPoint(oP));
            }
            foreach (Point3d nP in nPtsList)
            {
                ptsAndDist[nP] = line.GetDistAtPoint(nP);
            }
            var orderedPtsAndDist = ptsAndDist.OrderBy(kvp => kvp.Value).FirstOrDefault();

            if (por.Equals(line.EndPoint))
            {
                ptsAndDist.OrderBy(kvp => kvp.Value).Reverse();
            }

            Point3dCollection aboveMarks = line.GetPoints(FeatureLinePointType.AllPoints);
            for (int i = 1; i < aboveMarks.Count; i++)
            {
                Point3d foundNewPoint = line.GetPointAtParameter(i);
                bool isChecked = nPtsList.Contains(foundNewPoint);
            }
        }
    }
}
