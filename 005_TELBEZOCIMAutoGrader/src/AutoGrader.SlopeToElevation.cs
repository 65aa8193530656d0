/*
 * Builds a slope-to-elevation daylight line beside an anchor Civil 3D feature line and adds it to
 * model space as a new feature line. The method adds PI points at even spacing along the straight
 * and curved segments of a clone of the anchor. It can also add points where other feature lines
 * or survey figures on the parent line's site cross the anchor, and it gets daylight points at
 * bends from FindDaylightPointsOnBend. For each resulting vertex it projects sideways at the child
 * line's slope and bisects that projection to the child's target elevation, keeping one point per
 * vertex, or the bend's own points. Those points become a 3D polyline that is turned into a
 * feature line, found by excluding _AllFeatureLines, passed to CheckForOverlappingLine and given
 * the anchor's style and layer.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.CIM.AutoGrader.Enums;
using TELBEZO.Wpf.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using Entity = Autodesk.AutoCAD.DatabaseServices.Entity;

namespace TELBEZO.CIM.AutoGrader
{
    internal partial class AutoGrader : ProgressReporter
    {
        /// <summary>
        /// Must run inside an open transaction on the active document's database, because the
        /// ObjectId.GetObject calls use the top transaction. sideToUse OppositeSide or Right
        /// projects to the right of the anchor's direction of travel, and any other value projects
        /// to the left. parentLineId supplies the site used to filter crossing lines, and both it
        /// and the anchor are left out of that search.
        /// </summary>
        private static void CreateParallelSlopeToElevationLine(Transaction transaction, ObjectId anchorLineId, ChildFeatureLineWrapper childFeatureLine, ObjectId parentLineId, ChildSideSelectionEnum sideToUse)
        {
            Database database = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
            Editor editor = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
            using (BlockTable blockTable = transaction.GetObject(database.BlockTableId, OpenMode.ForRead) as BlockTable)
            {
                // Model space is opened for write because the daylight polyline is appended to it,
                // and its ids are also scanned for crossing lines and for the new feature line.
                using (BlockTableRecord blockTableRecord = transaction.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord)
                {
                    DaylightFrequencySettingsWrapper dfs = childFeatureLine.DaylightFrequencySettings;
                    Point3dCollection solutionPolyPoints = new Point3dCollection();
                    using (FeatureLine anchorLine = anchorLineId.GetObject(OpenMode.ForRead) as FeatureLine)
                    {
                        // Keys are anchor vertices at bends, and values are the daylight points
                        // FindDaylightPointsOnBend returned for them; during projection such a
                        // vertex uses these points instead of its own slope projection.
                        Dictionary<Point3d, List<Point3d>> daylightOrigIntersectionPointPairs = new Dictionary<Point3d, List<Point3d>>();
                        // PI points are inserted into this clone, while positions and distances
                        // along the way are still measured on anchorLine.
                        using (FeatureLine clonedFeatureLine = anchorLine.Clone() as FeatureLine)
                        {
                            Point3dCollection flPoints;

                            #region Add Bends
                            if (dfs.InsertAtBend && dfs.BendAngle > 0)
                            {
                                Point3dCollection origPoints = anchorLine.GetPoints(FeatureLinePointType.AllPoints);
                                int count = origPoints.Count;
                                // Index 0 is always skipped. For an open line whose ends differ,
                                // the last vertex is also left out, so with 5 points i runs 1 to
                                // 3; otherwise i reaches the final index.
                                if (anchorLine.Closed == false && origPoints[0] != origPoints[origPoints.Count - 1])
                                {
                                    count -= 1;
                                }
                                for (int i = 1; i < count; i++)
                                {
                                    Point3d pt = origPoints[i];
                                    // Only non-empty results are stored, so a bend with no
                                    // daylight points falls back to the normal projection later.
                                    List<Point3d> daylightIntersectionPoints = FindDaylightPointsOnBend(anchorLine, origPoints, i, dfs, childFeatureLine, sideToUse);
                                    if (daylightIntersectionPoints.Count > 0)
                                    {
                                        daylightOrigIntersectionPointPairs.Add(pt, daylightIntersectionPoints);
                                    }
                                }
                            }
                            #endregion

                            // Both insertion passes iterate this snapshot of the clone's points,
                            // so PI points inserted during a pass never create new segments to
                            // examine.
                            flPoints = clonedFeatureLine.GetPoints(FeatureLinePointType.AllPoints);
                            #region Add Line Insertions
                            if (dfs.InsertAlongLine && dfs.LineDistanceValue > 0)
                            {
                                for (int i = 0; i < flPoints.Count - 1; i++)
                                {
                                    Point3d ptOne = flPoints[i];
                                    Point3d ptTwo = flPoints[i + 1];
                                    // On the final segment of a closed line, or one whose ends
                                    // coincide, the end is moved 0.0001 short of the 2D length
                                    // because that point shares its position with the start.
                                    if (i == flPoints.Count - 2)
                                    {
                                        if (clonedFeatureLine.Closed || flPoints[0] == flPoints[flPoints.Count - 1])
                                        {
                                            ptTwo = clonedFeatureLine.GetPointAtDist(clonedFeatureLine.Length2D - 0.0001);
                                        }
                                    }
                                    Point2d ptOneTwo = new Point2d(ptOne.X, ptOne.Y);
                                    Point2d ptTwoTwo = new Point2d(ptTwo.X, ptTwo.Y);
                                    // DistanceTo on Point3d is the 3D chord, and the difference of
                                    // GetDistAtPoint values is the length along the anchor between
                                    // the two points.
                                    double pt2d = Math.Round(ptOne.DistanceTo(ptTwo), 2);
                                    double pt3d = Math.Round(anchorLine.GetDistAtPoint(ptTwo) - anchorLine.GetDistAtPoint(ptOne), 2);
                                    // Straight segments are detected by comparing the 3D chord
                                    // with the distance along the anchor line, both rounded to 2
                                    // decimals. When they match, the segment is treated as
                                    // straight, and any curved segment goes to the curve pass
                                    // below.
                                    if (pt2d == pt3d)
                                    {
                                        // Example: a 25-unit segment with LineDistanceValue 10
                                        // gives a count of 2 and spacing 25/3 ≈ 8.33, so points go
                                        // in at 8.33 and 16.67 past ptOne. A segment shorter than
                                        // the set distance gets a count of 0 and nothing is
                                        // inserted.
                                        int lineInsertCount = (int)(pt2d / dfs.LineDistanceValue);
                                        double distanceToUse = pt2d / (lineInsertCount + 1);
                                        double currentDistance = anchorLine.GetDistAtPoint(ptOne) + distanceToUse;
                                        for (int j = 0; j < lineInsertCount; j++)
                                        {
                                            // currentDistance only advances inside this check, so
                                            // once a distance reaches Length2D the remaining
                                            // iterations insert nothing.
                                            if (currentDistance < anchorLine.Length2D)
                                            {
                                                // A failing GetPointAtDist or InsertPIPoint is
                                                // ignored, and the next spacing is still tried.
                                                try
                                                {
                                                    Point3d newPt = anchorLine.GetPointAtDist(currentDistance);
                                                    clonedFeatureLine.InsertPIPoint(newPt);
                                                }
                                                catch { }
                                                currentDistance += distanceToUse;
                                            }
                                        }
                                    }
                                }
                            }
                            #endregion
                            #region Add Curve Insertions
                            // Curve pass: it handles the segments that the straight test rejected
                            // and spaces its points by length along the anchor rather than by
                            // chord.
                            if (dfs.InsertAlongCurve && dfs.CurveDistanceValue > 0)
                            {
                                for (int i = 0; i < flPoints.Count - 1; i++)
                                {
                                    Point3d ptOne = flPoints[i];
                                    Point3d ptTwo = flPoints[i + 1];
                                    if (i == flPoints.Count - 2)
                                    {
                                        if (clonedFeatureLine.Closed || flPoints[0] == flPoints[flPoints.Count - 1])
                                        {
                                            ptTwo = clonedFeatureLine.GetPointAtDist(clonedFeatureLine.Length2D - 0.0001);
                                        }
                                    }
                                    Point2d ptOneTwo = new Point2d(ptOne.X, ptOne.Y);
                                    Point2d ptTwoTwo = new Point2d(ptTwo.X, ptTwo.Y);
                                    double pt2d = Math.Round(ptOne.DistanceTo(ptTwo), 2);
                                    double pt3d = Math.Round(anchorLine.GetDistAtPoint(ptTwo) - anchorLine.GetDistAtPoint(ptOne), 2);
                                    if (pt2d != pt3d)
                                    {
                                        double distOne = anchorLine.GetDistAtPoint(ptOne);
                                        double distTwo = anchorLine.GetDistAtPoint(ptTwo);
                                        double distValue = dfs.CurveDistanceValue; ;
                                        // Example: an arc 31.4 long with CurveDistanceValue 10
                                        // gives a count of 3 and spacing 7.85, so points land
                                        // 7.85, 15.7 and 23.55 past distOne.
                                        int lineInsertCount = (int)(pt3d / distValue);
                                        double distanceToUse = pt3d / (lineInsertCount + 1);
                                        double currentDistance = distOne + distanceToUse;
                                        for (int j = 0; j < lineInsertCount; j++)
                                        {
                                            if (currentDistance < anchorLine.Length2D)
                                            {
                                                try
                                                {
                                                    Point3d newPt = anchorLine.GetPointAtDist(currentDistance);
                                                    clonedFeatureLine.InsertPIPoint(newPt);
                                                }
                                                catch { }
                                                currentDistance += distanceToUse;
                                            }


                                        }
                                    }
                                }
                            }
                            #endregion
                            // Re-read after both passes, so flPoints now holds the inserted PI
                            // points along with the original vertices.
                            flPoints = clonedFeatureLine.GetPoints(FeatureLinePointType.ElevationPoint);

                            #region Add lines on fit lines
                            if (childFeatureLine.DaylightFrequencySettings.InsertAtSplit)
                            {
                                #region Get any splits from FeatureLines or SurveyFigures that cross this featureline.
                                // The parent line's site decides which crossing feature lines and
                                // survey figures count as splits.
                                ObjectId anchorSiteId;
                                using (FeatureLine flAnchor = parentLineId.GetObject(OpenMode.ForRead) as FeatureLine)
                                {
                                    anchorSiteId = flAnchor.SiteId;
                                }

                                Autodesk.AutoCAD.Runtime.RXClass rxFLineClass = RXObject.GetClass(typeof(FeatureLine));
                                Autodesk.AutoCAD.Runtime.RXClass rxSurFigClass = RXObject.GetClass(typeof(SurveyFigure));
                                // ObjectClass is compared for an exact match, so only entities
                                // whose class is exactly SurveyFigure or FeatureLine are
                                // collected.
                                List<ObjectId> entityIds = blockTableRecord.Cast<ObjectId>().Where(id => id.ObjectClass.Equals(rxSurFigClass) || id.ObjectClass.Equals(rxFLineClass)).ToList();
                                //get all intersections with the anchor line
                                List<Point3d> splitPoints = new List<Point3d>();
                                foreach (ObjectId objId in entityIds)
                                {
                                    //need to skip the anchor line and the parent line.
                                    if (objId != anchorLine.ObjectId && objId != parentLineId)
                                    {
                                        // A crossing entity on a different site is skipped by
                                        // continue before any intersection is computed.
                                        if (objId.ObjectClass == RXObject.GetClass(typeof(FeatureLine)))
                                        {
                                            //Skip featurelines that are not on the parent line's site.
                                            using (FeatureLine fl = objId.GetObject(OpenMode.ForRead) as FeatureLine)
                                            {
                                                if (fl.SiteId != anchorSiteId) { continue; }
                                            }
                                        }
                                        else if (objId.ObjectClass == RXObject.GetClass(typeof(SurveyFigure)))
                                        {
                                            //Skip survey figures that are not on the parent line's site.
                                            using (SurveyFigure sf = objId.GetObject(OpenMode.ForRead) as SurveyFigure)
                                            {
                                                if (sf.SiteId != anchorSiteId) { continue; }
                                            }
                                        }

                                        Entity ent = transaction.GetObject(objId, OpenMode.ForRead) as Entity;
                                        Point3dCollection intersectionPoints = new Point3dCollection();
                                        // Intersect.OnBothOperands keeps only points lying on both
                                        // the anchor and the crossing entity, not on their
                                        // extensions.
                                        anchorLine.IntersectWith(ent, Intersect.OnBothOperands, intersectionPoints, IntPtr.Zero, IntPtr.Zero);
                                        foreach (Point3d point in intersectionPoints)
                                        {
                                            splitPoints.Add(point);
                                        }
                                    }
                                }
                                // Point3DComparer decides which near-equal points are merged by
                                // Distinct and removed by Except.
                                Point3DComparer comparer = new Point3DComparer();

                                var unique = splitPoints.Distinct(comparer).ToList();
                                var remove = anchorLine.GetPoints(FeatureLinePointType.ElevationPoint);
                                List<Point3d> removePoints = new List<Point3d>();
                                foreach (Point3d point in remove) { removePoints.Add(point); }
                                // Crossings that coincide with the anchor's own elevation points
                                // are dropped, since those vertices are already in flPoints.
                                unique = unique.Except(removePoints, comparer).ToList();
                                foreach (Point3d point in unique)
                                {
                                    if (!flPoints.Contains(point))
                                    {
                                        flPoints.Add(point);
                                    }
                                }

                                #endregion

                                #region Sort points by distance of the curve.
                                // Points are keyed by position with their distance along the
                                // anchor, and a position already present is not added again.
                                // Example: vertices at distances 0, 20 and 40 plus a split at 12
                                // come out as 0, 12, 20, 40.
                                Dictionary<Point3d, double> ptAndDistances = new Dictionary<Point3d, double>();
                                foreach (Point3d pt in flPoints)
                                {
                                    double dist = anchorLine.GetDistAtPoint(pt);
                                    if (!ptAndDistances.Keys.Contains(pt))
                                    {
                                        ptAndDistances.Add(pt, dist);
                                    }
                                }

                                ptAndDistances = ptAndDistances.OrderBy(p => p.Value).ToDictionary(p => p.Key, p => p.Value);

                                flPoints.Clear();
                                for (int i = 0; i < ptAndDistances.Count; i++)
                                {
                                    Point3d pt = ptAndDistances.Keys.ElementAt(i);
                                    flPoints.Add(pt);
                                }

                                #endregion
                            }
                            #endregion

                            // oppositeSide true keeps the right-hand normal built below; false
                            // turns it to the left.
                            bool oppositeSide = false;
                            if (sideToUse == ChildSideSelectionEnum.OppositeSide || sideToUse == ChildSideSelectionEnum.Right)
                            {
                                oppositeSide = true;
                            }
                            #region Create the difference lines.
                            foreach (Point3d snapPoint in flPoints)
                            {
                                Point3dCollection intersectionPoints = new Point3dCollection();
                                // A vertex that was recorded as a bend adds its stored daylight
                                // points in place of a projection. Points already collected are
                                // skipped, so a shared daylight point appears once.
                                if (dfs.InsertAtBend && dfs.BendAngle > 0 && daylightOrigIntersectionPointPairs.Keys.Contains(snapPoint))
                                {
                                    for (int i = 0; i < daylightOrigIntersectionPointPairs.Count; i++)
                                    {
                                        if (daylightOrigIntersectionPointPairs.Keys.ElementAt(i) == snapPoint)
                                        {
                                            //the value is a list.
                                            List<Point3d> daylightIntPoints = daylightOrigIntersectionPointPairs.Values.ElementAt(i);
                                            // The loop scans every entry and compares keys to find
                                            // the list for this vertex.
                                            foreach (Point3d newPt in daylightIntPoints)
                                            {
                                                if (!solutionPolyPoints.Contains(newPt))
                                                {
                                                    solutionPolyPoints.Add(newPt);
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    Vector3d projecttoLine;
                                    // For the last point of an open line, the tangent is sampled
                                    // 0.001 before the 2D length when the ends differ, and at the
                                    // point itself when they coincide.
                                    if (snapPoint == flPoints[flPoints.Count - 1] && anchorLine.Closed == false)
                                    {
                                        if (anchorLine.StartPoint.IsEqualTo(anchorLine.EndPoint, Tolerance.Global) == false)
                                        {
                                            Point3d xPoint = anchorLine.GetPointAtDist(anchorLine.Length2D - 0.001);
                                            projecttoLine = anchorLine.GetFirstDerivative(xPoint);
                                            projecttoLine = projecttoLine.GetNormal() * (1);
                                            // Crossing the tangent with Z gives the horizontal
                                            // normal on the right. It is turned 180° unless the
                                            // right or opposite side was chosen.
                                            projecttoLine = projecttoLine.CrossProduct(Vector3d.ZAxis);
                                        }
                                        else
                                        {
                                            projecttoLine = anchorLine.GetFirstDerivative(snapPoint);
                                            projecttoLine = projecttoLine.GetNormal() * (1);
                                            projecttoLine = projecttoLine.CrossProduct(Vector3d.ZAxis);
                                        }
                                    }
                                    else
                                    {
                                        projecttoLine = anchorLine.GetFirstDerivative(snapPoint);
                                        projecttoLine = projecttoLine.GetNormal() * (1);
                                        projecttoLine = projecttoLine.CrossProduct(Vector3d.ZAxis);
                                    }

                                    if (oppositeSide == false)
                                    {
                                        // Rotating by π about the Z axis through the origin
                                        // reverses the horizontal direction vector, moving the
                                        // projection to the left side.
                                        projecttoLine = projecttoLine.TransformBy(Matrix3d.Rotation(Math.PI, Vector3d.ZAxis, Point3d.Origin));
                                    }
                                    // One step sideways from the vertex at the same elevation; the
                                    // slope is applied to this step next.
                                    Point3d ptPerpendicular = snapPoint.Add(projecttoLine);
                                    // Slope is a percent, so 25 becomes a rise or fall of 0.25 per
                                    // step.
                                    double slopeDirection = Math.Abs(childFeatureLine.Slope) / 100;
                                    Point3d ptPerpendicularChildSide;
                                    // The step's Z moves toward the target elevation: down when
                                    // the vertex is above it, up otherwise.
                                    if (snapPoint.Z > childFeatureLine.Elevation)
                                        ptPerpendicularChildSide = new Point3d(ptPerpendicular.X, ptPerpendicular.Y, ptPerpendicular.Z - slopeDirection);
                                    else
                                        ptPerpendicularChildSide = new Point3d(ptPerpendicular.X, ptPerpendicular.Y, ptPerpendicular.Z + slopeDirection);

                                    Vector3d slopeProjectVector = snapPoint.GetVectorTo(ptPerpendicularChildSide);
                                    double daylightElev = Math.Round(childFeatureLine.Elevation, 4);
                                    // Number of steps needed to close the elevation gap. Example:
                                    // a vertex at Z 110, a target of 100 and a slope of 25 give 10
                                    // / 0.25 = 40.
                                    double slopeAmt = Math.Abs(Math.Abs(snapPoint.Z - daylightElev) / (childFeatureLine.Slope / 100));
                                    slopeProjectVector *= slopeAmt;

                                    // The end point ends up one step plus slopeAmt steps from the
                                    // vertex. In the example that is 41 steps, reaching Z 110 −
                                    // 10.25 = 99.75, so the target elevation lies between the
                                    // vertex and this end point, which the bisection below needs.
                                    ptPerpendicularChildSide += slopeProjectVector;

                                    Point3dCollection pcollBuild = new Point3dCollection();
                                    pcollBuild.Add(snapPoint);
                                    pcollBuild.Add(ptPerpendicularChildSide);

                                    // polyBuild is never appended to the database; it only
                                    // supplies the midpoint used as the first guess.
                                    Polyline3d polyBuild = new Polyline3d(Poly3dType.SimplePoly, pcollBuild, false);
                                    Point3d pointToSearch = polyBuild.GetPointAtDist(polyBuild.Length / 2);
                                    double elevationToSearch = pointToSearch.Z;
                                    Line halfLineOne = new Line(polyBuild.StartPoint, pointToSearch);
                                    Line halfLineTwo = new Line(pointToSearch, polyBuild.EndPoint);

                                    // Falling case: elevation drops from the vertex toward the
                                    // end, and each pass halves the interval that holds the
                                    // target. The loop stops when the Z, rounded to 4 decimals,
                                    // equals daylightElev, which is also rounded to 4. The first
                                    // comparison uses the unrounded midpoint elevation.
                                    if (snapPoint.Z > daylightElev)
                                    {
                                        while (elevationToSearch != daylightElev)
                                        {
                                            // Below the target means the guess went too far, so
                                            // the next guess is the middle of the near half.
                                            // halfLineOne becomes start to new guess and
                                            // halfLineTwo becomes new guess to old guess.
                                            if (elevationToSearch < daylightElev)
                                            {
                                                pointToSearch = halfLineOne.GetPointAtDist(halfLineOne.Length / 2);
                                                halfLineOne = new Line(halfLineOne.StartPoint, pointToSearch);
                                                halfLineTwo = new Line(pointToSearch, halfLineTwo.StartPoint);
                                            }
                                            else
                                            {
                                                // Still above the target, so the search moves into
                                                // the far half. The new intervals are old guess to
                                                // new guess and new guess to the end.
                                                pointToSearch = halfLineTwo.GetPointAtDist(halfLineTwo.Length / 2);
                                                halfLineTwo = new Line(pointToSearch, halfLineTwo.EndPoint);
                                                halfLineOne = new Line(halfLineOne.EndPoint, pointToSearch);
                                            }
                                            elevationToSearch = pointToSearch.Z;
                                            elevationToSearch = Math.Round(elevationToSearch, 4);
                                        }
                                    }
                                    else
                                    {
                                        // Rising case, mirroring the one above: a guess above the
                                        // target means it went too far and the search moves back
                                        // toward the vertex.
                                        while (elevationToSearch != daylightElev)
                                        {
                                            if (elevationToSearch > daylightElev)
                                            {
                                                pointToSearch = halfLineOne.GetPointAtDist(halfLineOne.Length / 2);
                                                halfLineOne = new Line(halfLineOne.StartPoint, pointToSearch);
                                                halfLineTwo = new Line(pointToSearch, halfLineTwo.StartPoint);
                                            }
                                            else
                                            {
                                                pointToSearch = halfLineTwo.GetPointAtDist(halfLineTwo.Length / 2);
                                                halfLineTwo = new Line(pointToSearch, halfLineTwo.EndPoint);
                                                halfLineOne = new Line(halfLineOne.EndPoint, pointToSearch);
                                            }
                                            elevationToSearch = pointToSearch.Z;
                                            elevationToSearch = Math.Round(elevationToSearch, 4);
                                        }
                                    }
                                    pcollBuild.Clear();
                                    // The bisected point is added without the duplicate check used
                                    // for bend points, one per non-bend vertex, in flPoints order.
                                    solutionPolyPoints.Add(pointToSearch);
                                }

                            }
                            #endregion
                        }

                        #region Create the polyline result.
                        bool closed = false;
                        // The result is closed if the anchor is closed or its ends coincide within
                        // the global tolerance.
                        if (anchorLine.Closed || anchorLine.StartPoint.IsEqualTo(anchorLine.EndPoint, Tolerance.Global))
                        {
                            closed = true;
                        }
                        // The vertices follow the order of flPoints, so the daylight line runs in
                        // the same direction as the anchor.
                        Polyline3d daylightLine = new Polyline3d(Poly3dType.SimplePoly, solutionPolyPoints, closed);
                        blockTableRecord.AppendEntity(daylightLine);
                        transaction.AddNewlyCreatedDBObject(daylightLine, true);
                        #endregion

                        #region Turn the difference Polyline into a FeatureLine.
                        // The feature line is created from the polyline's ObjectId, and the
                        // polyline is then erased so only the feature line remains.
                        ObjectId daylightFeatureLineId = FeatureLine.Create("Test", daylightLine.ObjectId);
                        daylightLine.Erase();
                        #endregion

                        #region Set the daylightLine as the latest featureline in the model space.
                        // The new feature line is found by taking model-space ids whose class
                        // derives from FeatureLine and is not named as SurveyFigure, removing
                        // those in _AllFeatureLines, and taking the last one left. Last throws
                        // InvalidOperationException if none are left.
                        ObjectId newlyCreatedDaylightFeatureLine = blockTableRecord.Cast<ObjectId>().Where(id => id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(FeatureLine))) && id.ObjectClass.Name != RXObject.GetClass(typeof(SurveyFigure)).Name).ToList().Except(_AllFeatureLines).ToList().Last();
                        #endregion

                        #region Check to go through to attach the featureline to any intersecting featurelines at it's target slope endpoint.
                        CheckForOverlappingLine(newlyCreatedDaylightFeatureLine);
                        #endregion

                        #region Set the new FeatureLine style to the anchor line's style.
                        // The new line is opened for write through the top transaction to copy the
                        // anchor line's style and layer.
                        using (FeatureLine newFeatureLine = newlyCreatedDaylightFeatureLine.GetObject(OpenMode.ForWrite) as FeatureLine)
                        {
                            newFeatureLine.StyleId = anchorLine.StyleId;
                            newFeatureLine.Layer = anchorLine.Layer;
                        }
                        #endregion
                    }
                }
            }
        }
    }
}
