/*
 * Adds daylight points to a Civil 3D feature line and builds a new feature line from where slope
 * rays meet a TIN surface. InsertDaylightFeatureLine works on a copy of the source line. It first
 * asks GetPointsAtBend for a fan of surface hits at each sharp vertex, then inserts evenly spaced
 * vertices on straight and curved segments. It then walks the copy's vertices and casts one graded
 * ray per vertex to the surface, using the bend fans where present. The hits become a temporary 3D
 * polyline that is turned into a feature line and then erased.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TELBEZO.Util;
using TELBEZO.CIM.AutoGrader.Enums;
using TELBEZO.CIM.AutoGrader.Settings;
using TELBEZO.CIM.AutoGrader.CAD_Data_Wrappers;
using TELBEZO.CIM.AutoGrader.ViewModels;
using System.IO;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.Civil;
using Autodesk.Civil.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using System.Runtime.CompilerServices;

namespace TELBEZO.CIM.AutoGrader
{
    partial class AutoGrader: ProgressReporter
    {
        
        /// <summary>
        /// Runs inside the caller's transaction and returns nothing. The only lasting result is the
        /// new feature line created in model space. The selected side, slope and frequency settings
        /// all come from childFeatureLine.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void InsertDaylightFeatureLine(Transaction transaction, ObjectId idFeatureLine, ChildFeatureLineWrapper childFeatureLine)
        {
            Database DB = Application.DocumentManager.MdiActiveDocument.Database;
            Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;


			using (
                BlockTable blockTable = transaction.GetObject(DB.BlockTableId, OpenMode.ForRead) as BlockTable)
            { 
				// Model space is opened for write because the temporary Polyline3d is appended
				// here near the end of the method.
				using (
                    BlockTableRecord blockTableRecord =
					    transaction.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord)
                {

                    //Get the user settings for creating the daylight feature line
                    DaylightFrequencySettingsWrapper daylightFrequencySettings = childFeatureLine.DaylightFrequencySettings;

                    // The source feature line is only read. Every distance and point lookup below
                    // is made against its geometry.
                    using (
                        FeatureLine featureLine = idFeatureLine.GetObject(OpenMode.ForRead) as FeatureLine)
                    {
                        // New vertices are inserted into this copy, not into the drawing's line.
                        // The distance lookups on featureLine therefore keep measuring the
                        // unchanged geometry while the copy grows.
                        using (
                            FeatureLine fl = featureLine.Clone() as FeatureLine)
                        {
                            fl.GetPoints(FeatureLinePointType.AllPoints);

							// Maps each bend vertex to its fan of daylight points. The drawing
							// loop later looks a vertex up here to decide whether to emit the fan
							// instead of a single ray.
							Dictionary<Point3d, List<Point3d>> pointsToAdd = new Dictionary<Autodesk.AutoCAD.Geometry.Point3d, List<Autodesk.AutoCAD.Geometry.Point3d>>();

							//INSERT POINTS AT BENDS
							if (daylightFrequencySettings.InsertAtBend && daylightFrequencySettings.BendAngle > 0)
                            {
                                // Bend vertices come from the source line. They therefore still
                                // match the copy's vertices exactly after the later insertions.
                                Point3dCollection p3dc = featureLine.GetPoints(FeatureLinePointType.AllPoints);
                                //bug fix to not double add point if last point the same as first point
                                int bendPointsCount = p3dc.Count;
                                // An open line with distinct ends loses its last index, because
                                // GetPointsAtBend reads index + 1 and the end has no bend. With 5
                                // points the loop visits 1 to 3. A closed or end-meets-start line
                                // keeps all 5 and visits 1 to 4, and the last index wraps to its
                                // neighbour inside GetPointsAtBend.
                                if (!featureLine.Closed && p3dc[0] != p3dc[p3dc.Count - 1])
                                    bendPointsCount--;

								//get the surface
								ObjectId surfaceId = DB.GetObjectId(false, childFeatureLine.SelectedSurface, 0);

								// The surface is resolved from the child's handle and passed to
								// every GetPointsAtBend call for its ray intersections.
								using (
                                    TinSurface tinSurface = surfaceId.GetObject(OpenMode.ForWrite) as TinSurface)
                                {
                                    //go through each point
                                    for (int pointCounter = 1; pointCounter < bendPointsCount; pointCounter += 1)
                                    {
                                        //get the point at the current parameter 
                                        Autodesk.AutoCAD.Geometry.Point3d currentPointToCheck = p3dc[pointCounter];
										
                                        // Returns an empty list when the turn is below the bend
                                        // angle or lies on the side that needs no fan.
                                        List<Autodesk.AutoCAD.Geometry.Point3d> points = GetPointsAtBend(featureLine, p3dc, pointCounter, daylightFrequencySettings, childFeatureLine, tinSurface);
										
										// A vertex with no fan is not stored here. It falls
										// through to the single perpendicular ray in the drawing
										// loop.
										if (points.Count > 0)
											pointsToAdd.Add(currentPointToCheck, points);
									}
                                }
                            }




                            // INSERT ON A DISTANCE ALONG THE LINE
                            Point3dCollection stage1p3dc = fl.GetPoints(FeatureLinePointType.AllPoints);
                            // Applies only when enabled with a positive spacing. A zero spacing
                            // would divide by zero in the count below.
                            if (daylightFrequencySettings.InsertAlongLine && daylightFrequencySettings.LineDistanceValue > 0)
                            {
                                //this loop will create the new feature line pts, we will only add new ones between the start points at least one unit apart
                                for (int pointCounter = 0; pointCounter < stage1p3dc.Count - 1; pointCounter += 1)
                                {

                                    Autodesk.AutoCAD.Geometry.Point3d firstPoint = stage1p3dc[pointCounter];
                                    Autodesk.AutoCAD.Geometry.Point3d secondPoint = stage1p3dc[pointCounter + 1];

                                    //bug fix for closed or end 0 = start
                                    if (pointCounter == stage1p3dc.Count - 2)
                                    {
                                        // On the last segment of a closed line, the closing point
                                        // reports a distance of 0 along the line. Stepping 0.0001
                                        // back from the full length gives a point whose distance
                                        // is near the end, so the along-line difference stays
                                        // positive.
                                        if (fl.Closed)
                                        {
                                            secondPoint = fl.GetPointAtDist(fl.Length2D - 0.0001);

                                        }
                                        else if (stage1p3dc[0] == stage1p3dc[stage1p3dc.Count - 1])
                                        {
                                            // Same substitution for an open line whose last vertex
                                            // sits on its first.
                                            secondPoint = fl.GetPointAtDist(fl.Length2D - 0.0001);
                                        }
                                    }


                                    // Only X and Y are used. The chord is then compared against
                                    // the plan length along the line.
                                    Autodesk.AutoCAD.Geometry.Point2d fpt2 = new Autodesk.AutoCAD.Geometry.Point2d(firstPoint.X, firstPoint.Y);
                                    Autodesk.AutoCAD.Geometry.Point2d spt2 = new Autodesk.AutoCAD.Geometry.Point2d(secondPoint.X, secondPoint.Y);
                                    //round distance to avoid issues with bulges
                                    double firstDistance = Math.Round(fpt2.GetDistanceTo(spt2), 2);
                                    // A straight segment has the same rounded chord and along-line
                                    // length. On an arc the path is longer than the chord.
                                    double secondDistance = Math.Round(featureLine.GetDistAtPoint(secondPoint) - featureLine.GetDistAtPoint(firstPoint), 2);
                                    // Values are rounded to two decimals before comparing. A very
                                    // flat arc whose length differs from its chord by less than
                                    // about 0.005 is treated as straight.
                                    if (firstDistance == secondDistance) //if we have a straight section check the distance
                                    {
                                        // For example, a 25 unit segment with a spacing of 10
                                        // gives 2 additions, 25 / 3 apart. New points land about
                                        // 8.33 and 16.67 past the segment start. A segment shorter
                                        // than the spacing gives 0 additions.
                                        int noOfAdditions = (int)(firstDistance / daylightFrequencySettings.LineDistanceValue);
                                        double DistanceToAdd = firstDistance / (noOfAdditions + 1);
                                        double dist = featureLine.GetDistAtPoint(firstPoint) + DistanceToAdd;
                                        for (int i = 0; i < noOfAdditions; i++)
                                        {

                                            // Distances at or beyond the line's plan length are
                                            // not inserted.
                                            if (dist < featureLine.Length2D)
                                            {
                                                // The point comes from the source line and is
                                                // inserted into the copy. An insert that throws is
                                                // skipped, and later spacings are still tried.
                                                try
                                                {

                                                    Autodesk.AutoCAD.Geometry.Point3d insertPoint = featureLine.GetPointAtDist(dist);
                                                    fl.InsertPIPoint(insertPoint);
                                                }
                                                catch { }

                                                dist = dist + DistanceToAdd;
                                            }
                                        }


                                    }
                                }
                            }


                            // INSERT ON A CURVE
                            if (daylightFrequencySettings.InsertAlongCurve && daylightFrequencySettings.CurveDistanceValue > 0)
                            {

                                // Reuses the first-stage vertex list, so the vertices added on
                                // straight runs do not split or shift the curve segments.
                                Point3dCollection stage2p3dc = stage1p3dc;
                                //this loop will create the new feature line pts, we will only add new ones between the start points at least one unit apart
                                for (int pointCounter = 0; pointCounter < stage2p3dc.Count - 1; pointCounter += 1)
                                {
                                    Autodesk.AutoCAD.Geometry.Point3d firstPoint = stage2p3dc[pointCounter];
                                    Autodesk.AutoCAD.Geometry.Point3d secondPoint = stage2p3dc[pointCounter + 1];

                                    //bug fix for closed or end 0 = start
                                    if (pointCounter == stage2p3dc.Count - 2)
                                    {
                                        if (fl.Closed)
                                        {
                                            secondPoint = fl.GetPointAtDist(fl.Length2D - 0.0001);
                                        }
                                        else if (stage2p3dc[0] == stage2p3dc[stage2p3dc.Count - 1])
                                        {
                                            secondPoint = fl.GetPointAtDist(fl.Length2D - 0.0001);
                                        }
                                    }

                                    Autodesk.AutoCAD.Geometry.Point2d fpt2 = new Autodesk.AutoCAD.Geometry.Point2d(firstPoint.X, firstPoint.Y);
                                    Autodesk.AutoCAD.Geometry.Point2d spt2 = new Autodesk.AutoCAD.Geometry.Point2d(secondPoint.X, secondPoint.Y);
                                    double firstDistance = Math.Round(fpt2.GetDistanceTo(spt2), 2);
                                    double secondDistance = Math.Round(featureLine.GetDistAtPoint(secondPoint) - featureLine.GetDistAtPoint(firstPoint), 2);

                                    // Only segments whose chord and path length differ, meaning
                                    // arcs, are subdivided here.
                                    if (firstDistance != secondDistance) //if we have a curve - with a bulge
                                    {

                                        double fpdist = featureLine.GetDistAtPoint(firstPoint);
                                        double spdist = featureLine.GetDistAtPoint(secondPoint);

                                        double distFromSettings = (double)daylightFrequencySettings.CurveDistanceValue;

                                        // The count and spacing use the arc length, not the chord.
                                        // For example, an arc 31.42 long with a spacing of 10 gets
                                        // 3 points about 7.86 apart along the curve.
                                        int noOfAdditions = (int)(secondDistance / distFromSettings);
                                        double DistanceToAdd = secondDistance / (noOfAdditions + 1);
                                        double dist = fpdist + DistanceToAdd;
                                        for (int i = 0; i < noOfAdditions; i++)
                                        {

                                            if (dist < featureLine.Length2D)
                                            {
                                                try
                                                {

                                                    Autodesk.AutoCAD.Geometry.Point3d insertPoint = featureLine.GetPointAtDist(dist);
                                                    fl.InsertPIPoint(insertPoint);
                                                }
                                                catch { }

                                                dist = dist + DistanceToAdd;
                                            }
                                        }
                                    }
                                }
                            }



                            //draw the laid out lines based on user settings

                            ObjectId surfId = DB.GetObjectId(false, childFeatureLine.SelectedSurface, 0);

                            // The surface is opened again for the final rays. The copy now holds
                            // every inserted vertex.
                            using (
                                TinSurface tinSurface = surfId.GetObject(OpenMode.ForWrite) as TinSurface)
                            {
                                //get the new collection of FL points after we have added to them.
                                Autodesk.AutoCAD.Geometry.Point3dCollection fldc = new Autodesk.AutoCAD.Geometry.Point3dCollection();
                                // Vertices of the copy after both insertion stages, in line order.
                                // Each one yields either a bend fan or at most one ray hit.
                                Autodesk.AutoCAD.Geometry.Point3dCollection stage3p3dc = fl.GetPoints(FeatureLinePointType.AllPoints);


                                // Both and Left resolve directly. Any other side value is resolved
                                // with the line's winding, and stays on the left unless the inward
                                // or outward rule below picks the right.
                                bool checkRight = false;
                                if (childFeatureLine.SelectedSide == ChildSideSelectionEnum.Both)
                                {
                                    checkRight = true;

                                } else if(childFeatureLine.SelectedSide == ChildSideSelectionEnum.Left){
                                    checkRight = false;
                                } else
                                {
                                    // Inwards maps to the right on a clockwise line and outwards
                                    // to the right on an anticlockwise one. A clockwise loop has
                                    // its inside on the right of travel.
                                    bool isClockwise = IsDaylightFeatureLineClockwise(featureLine);
                                    if (childFeatureLine.SelectedSide == ChildSideSelectionEnum.Inwards)
                                    {
                                      
                                        if(isClockwise) //Check if inwards
                                            checkRight = true;
                                        
                                    } else if (childFeatureLine.SelectedSide == ChildSideSelectionEnum.Outwards)
                                    {
                                        
                                        if (!isClockwise) //Check if outwards
                                            checkRight = true;
                                    }
                                }



                                // Output order follows the copy's vertex order, so the new line
                                // runs in the same direction as the source.
                                foreach (Autodesk.AutoCAD.Geometry.Point3d p3d in stage3p3dc)
                                {
									//test if p is at a bend point, if so check if we need to replot the ones in between the start and end.
									if (daylightFrequencySettings.InsertAtBend && daylightFrequencySettings.BendAngle > 0 && pointsToAdd.Keys.Contains(p3d))
                                    {
                                        // Scans the dictionary by position to find the entry whose
                                        // key equals this vertex, then appends its fan.
                                        for (int i = 0; i < pointsToAdd.Count; i++)
                                        {
                                            if(pointsToAdd.Keys.ElementAt(i) == p3d)
                                            {
                                                foreach (Point3d pt in pointsToAdd.Values.ElementAt(i))
                                                {
                                                    if(!fldc.Contains(pt)) //avoid dupe points
                                                        fldc.Add(pt);
                                                }
                                            }
                                        }
                                    }else {

                                        //first calculate the normal based on the first derivative
                                        Autodesk.AutoCAD.Geometry.Vector3d normal;

                                        // At the final vertex the tangent is taken from a point
                                        // 0.001 short of the end. On a closed line that vertex
                                        // coincides with the start, so this keeps the tangent on
                                        // the last segment.
                                        if (p3d == stage3p3dc[stage3p3dc.Count - 1])
                                        {
                                            Point3d newPoint = featureLine.GetPointAtDist((featureLine.Length2D - 0.001));
                                            normal = featureLine.GetFirstDerivative(newPoint);


                                            normal = normal.GetNormal() * 1;

                                            // The unit tangent crossed with +Z points to the right
                                            // of travel. For example, a tangent of (1,0,0) gives
                                            // (0,-1,0).
                                            normal = normal.CrossProduct(Vector3d.ZAxis);

                                        }
                                        else
                                        {
                                            normal = featureLine.GetFirstDerivative(p3d);


                                            normal = normal.GetNormal() * 1;

                                            normal = normal.CrossProduct(Vector3d.ZAxis);


                                        }


                                        //recalculate the normal if the user has selected right, may not be used
                                        if (!checkRight)
                                        {
                                            // A half turn about Z flips the right-hand
                                            // perpendicular to the left-hand one.
                                            normal = normal.TransformBy(Matrix3d.Rotation(Math.PI, Vector3d.ZAxis, Point3d.Origin));
                                        }

                                        //Create the point to test
                                        Point3d plotTestPoint = p3d.Add(normal);

                                        //test the point and ensure it lies on the the surface
                                        double testZ = Double.NaN;
                                        try
                                        {
                                            // The elevation under the vertex only decides whether
                                            // the ray goes down toward the surface or up toward
                                            // it.
                                            testZ = tinSurface.FindElevationAtXY(p3d.X, p3d.Y);
                                        }
                                        catch {
                                            // A failed elevation lookup skips only this point, so
                                            // the rest of the daylight line is still drawn.
                                            continue;
                                        }
                                        //Need to cater for if the testZ = nan and jump out the sub, as the cad objects May not be setup
                                        double factor = Math.Abs(childFeatureLine.Slope) / 100;


                                        // With a slope of 50 the factor is 0.5. The test point is
                                        // one unit out and 0.5 below the vertex when the surface
                                        // lies lower, or 0.5 above otherwise. That is a ray
                                        // falling or rising half a unit per unit of run.
                                        Point3d zTest;
                                        if (testZ < p3d.Z)
                                            zTest = new Point3d(plotTestPoint.X, plotTestPoint.Y, plotTestPoint.Z - factor);
                                        else
                                            zTest = new Point3d(plotTestPoint.X, plotTestPoint.Y, plotTestPoint.Z + factor);


                                        Vector3d normalXyz = p3d.GetVectorTo(zTest);
                                        // Scaling by 5000 lengthens the direction vector. With a
                                        // factor of 0.5 it becomes 5000 across and 2500 down or up
                                        // from the vertex.
                                        long mult = 5000;
                                        normalXyz = normalXyz * mult;

                                        Point3d intPoint = Point3d.Origin;
                                        try
                                        {
                                            intPoint = tinSurface.GetIntersectionPoint(p3d, normalXyz);
                                        }
                                        catch
                                        {
                                        }
                                        // The origin doubles as the failure marker, because a
                                        // failed intersection leaves intPoint unchanged. A ray
                                        // with no accepted hit adds no point for this vertex.
                                        if (intPoint != Point3d.Origin)
                                        {
                                            //Need to recheck that it is actually interscting at Z

                                            try
                                            {
                                                // A hit is kept only when its Z matches the surface
                                                // elevation at its XY to four decimals.
                                                if (Math.Round(intPoint.Z, 4) == Math.Round(tinSurface.FindElevationAtXY(intPoint.X, intPoint.Y), 4))
                                                {
                                                    fldc.Add(intPoint);
                                                }
                                            } catch { }
                                        }
									}
                                }
                                // The output is closed when the source is closed or when its ends
                                // coincide.
                                bool _isClosed = false;
                                if (featureLine.Closed || featureLine.StartPoint == featureLine.EndPoint)
                                    _isClosed = true;

                                // The collected hits become the vertices of a simple 3D polyline,
                                // in the order gathered.
                                Autodesk.AutoCAD.DatabaseServices.Polyline3d newFL = new Autodesk.AutoCAD.DatabaseServices.Polyline3d(Poly3dType.SimplePoly, fldc, _isClosed);

                                blockTableRecord.AppendEntity(newFL);
                                // The polyline must be database resident before a feature line can
                                // be created from its ObjectId.
                                transaction.AddNewlyCreatedDBObject(newFL, true);

                                // The feature line is created from the polyline with an empty
                                // name.
                                FeatureLine.Create("", newFL.ObjectId);



                                // The helper polyline is erased once the feature line exists, so
                                // only the new feature line is left in model space.
                                newFL.Erase();


                            }


                        }
                    }
                }

            }
        }



        /// <summary>
        /// Builds a fan of daylight directions at one vertex and returns the surface hits. It
        /// measures the turn between the outward perpendiculars of the incoming and outgoing
        /// segments. It then splits that turn into steps no larger than BendAngle and casts one
        /// graded ray per step. An empty list tells the caller to use a single perpendicular ray at
        /// this vertex.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Gets a collection of points along the daylight within a bend given the user settings
        /// </summary>
        /// <param name="featureLine">The feature line being daylighted</param>
        /// <param name="featureLinePoints">All points of the feature line</param>
        /// <param name="pointIndex">Index of the bend point</param>
        /// <param name="daylightFrequencySettings">The daylight frequency settings</param>
        /// <param name="childFeatureLine">The child feature line settings</param>
        /// <param name="tinSurface">The surface to daylight to</param>
        /// <returns>The daylight points at the bend</returns>
        private static List<Point3d> GetPointsAtBend(FeatureLine featureLine, Point3dCollection featureLinePoints, int pointIndex, DaylightFrequencySettingsWrapper daylightFrequencySettings, ChildFeatureLineWrapper childFeatureLine, TinSurface tinSurface)
        {
            //Setup the final list of points to draw in the end, which will be based upon the users settings.
            List<Point3d> pointsToPlot = new List<Point3d>();
            
            // checkLeft is set for Inwards on a clockwise line, Left on an anticlockwise line, and
            // Both on a clockwise line. Every other combination leaves it false.
            ChildSideSelectionEnum childSideSelectionEnum = childFeatureLine.SelectedSide;
            bool checkLeft = false;


            // This winding drives only checkLeft. The flips further down use the separately
            // computed isClockwise.
            bool isFLClockwise = IsDaylightFeatureLineClockwise(featureLine);

            if (childSideSelectionEnum == ChildSideSelectionEnum.Inwards)
            {
                if (isFLClockwise) //Check if inwards
                    checkLeft = true;

            }
            else if (childSideSelectionEnum == ChildSideSelectionEnum.Left)
            {
                if (!isFLClockwise) //Check if left
                    checkLeft = true;
            } else if (childSideSelectionEnum == ChildSideSelectionEnum.Both)
            {
                if (isFLClockwise)
                    checkLeft = true;
            }



            Database DB = Application.DocumentManager.MdiActiveDocument.Database;
            Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;


            // A separate transaction is opened here and committed at the end. The model space
            // records opened inside it are not written to.
            using (
                Transaction transaction = DB.TransactionManager.StartTransaction())
            {
                using (
                    BlockTable blockTable = transaction.GetObject(DB.BlockTableId, OpenMode.ForRead) as BlockTable)
                {
                    using (
                        BlockTableRecord blockTableRecord =
                            transaction.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as
                                BlockTableRecord)
                    {

                        // testPoint is the vertex before the bend and exitPoint is the bend
                        // itself. ePoint, set next, is the vertex after it.
                        Point3d testPoint = featureLinePoints[pointIndex - 1];
                        Point3d exitPoint = featureLinePoints[pointIndex];
                        //Need to get the exit point
                        //bug fix for closed or end 0 = start
                        Point3d ePoint;
                        // On a closed or end-meets-start line the last index shares its position
                        // with index 0. Its next vertex is therefore index 1, which skips the
                        // duplicate.
                        if (featureLine.Closed || featureLinePoints[0] == featureLinePoints[featureLinePoints.Count - 1])
                        {
                            if (pointIndex == featureLinePoints.Count - 1)
                            {
                                //at closed point
                                ePoint = featureLinePoints[1];
                            }
                            else
                            {
                                ePoint = featureLinePoints[pointIndex + 1];
                            }
                        }
                        else
                        {
                            ePoint = featureLinePoints[pointIndex + 1];
                        }




                        // These are the parameters of the vertices before and at the bend. The
                        // points half a parameter step further on give a third point on each
                        // segment for the arc fits below.
                        double tdist = featureLine.GetParameterAtPoint(testPoint);
                        double edist = featureLine.GetParameterAtPoint(exitPoint);

                        Point3d t2 = featureLine.GetPointAtParameter(tdist + 0.5);
                        Point3d e2 = featureLine.GetPointAtParameter(edist + 0.5);

                        Point2d tpt = new Point2d(testPoint.X, testPoint.Y);
                        Point2d t2pt = new Point2d(t2.X, t2.Y);
                        Point2d expt = new Point2d(exitPoint.X, exitPoint.Y);
                        Point2d e2pt = new Point2d(e2.X, e2.Y);
                        Point2d epPt = new Point2d(ePoint.X, ePoint.Y);


                        bool isClockwise = false;

                        // A 2D polyline of all vertices is built only to read its signed area.
                        // Bulges are copied only for closed or end-meets-start lines, and a bulge
                        // that cannot be read stays 0.
                        using (Polyline pline = new Polyline())
                        {
                            for (int h = 0; h < featureLinePoints.Count; h++)
                            {
                                double bulge = 0.0;
                                //Get the point on the PL
                                if (featureLine.Closed || featureLinePoints[0] == featureLinePoints[featureLinePoints.Count - 1])
                                {
                                    if (h != featureLinePoints.Count - 1)
                                    {
                                        try
                                        {
                                            bulge = featureLine.GetBulge(h);
                                        }
                                        catch { }
                                    }
                                }
                                pline.AddVertexAt(h, new Point2d(featureLinePoints[h].X, featureLinePoints[h].Y), bulge, 0.0, 0.0);

                            }


                            // A negative area from AlgebraicArea.GetPolyArea marks the vertex
                            // order as clockwise.
                            if (AlgebraicArea.GetPolyArea(pline) < 0)
                            {
                                isClockwise = true;
                            }
                        }



                        // Straight versus curved for the incoming segment is decided as in the
                        // insertion stages: chord against along-line length, both rounded to two
                        // decimals.
                        double first = Math.Round(tpt.GetDistanceTo(expt), 2);

                        double second;
                        Vector2d fpt;


                        if (featureLine.Closed || featureLinePoints[0] == featureLinePoints[featureLinePoints.Count - 1])
                        {
                            // At the closing vertex the along-line distance would read 0, so the
                            // incoming length is the full length minus the previous vertex's
                            // distance.
                            if (pointIndex == featureLinePoints.Count - 1)
                            {
                                //at closed point
                                second = Math.Round(featureLine.Length2D - featureLine.GetDistAtPoint(testPoint), 2);

                            }
                            else
                            {
                                second = Math.Round(featureLine.GetDistAtPoint(exitPoint) - featureLine.GetDistAtPoint(testPoint), 2);
                            }
                        }
                        else
                        {
                            second = Math.Round(featureLine.GetDistAtPoint(exitPoint) - featureLine.GetDistAtPoint(testPoint), 2);
                        }




                        // A straight incoming segment takes its perpendicular from the line's
                        // tangent.
                        if (first == second) //no bulge - at a corner
                        {
                            //corner
                            double newparam = featureLine.GetParameterAtPoint(exitPoint);
                            // The closing vertex of a closed line reports parameter 0. Using
                            // EndParam keeps the half step back on the last segment.
                            if (newparam == 0.0)
                                newparam = featureLine.EndParam;
                            // The derivative is read half a parameter before the bend, in the
                            // middle of the incoming segment. Normalising and crossing with +Z
                            // gives the right-hand perpendicular.
                            Vector3d firstDerivative = featureLine.GetFirstDerivative(newparam - 0.5);


                            firstDerivative = firstDerivative.GetNormal() * 1;

                            firstDerivative = firstDerivative.CrossProduct(Vector3d.ZAxis);


                            Vector2d fprpv = new Vector2d(firstDerivative.X, firstDerivative.Y);
                            // The perpendicular is turned by a half turn when the line is
                            // clockwise without checkLeft. On an anticlockwise line it is turned
                            // when checkLeft is set or the side is Inwards.
                            if (isClockwise)
                            {
                                if (!checkLeft)
                                {
                                    fprpv = fprpv.RotateBy((Math.PI));
                                }
                            }
                            else
                            {
                                if (checkLeft)
                                {
                                    fprpv = fprpv.RotateBy((Math.PI));
                                } else if (childSideSelectionEnum == ChildSideSelectionEnum.Inwards)
                                {
                                    fprpv = fprpv.RotateBy((Math.PI));
                                }
                            }

                            fpt = fprpv;
                            
                            epPt.Add(fprpv);

                        }
                        else
                        {

                            // A curved incoming segment is fitted with an arc through the bend,
                            // the point half a step after the previous vertex, and the previous
                            // vertex.
                            using (CircularArc2d firstArc = new CircularArc2d(expt, t2pt, tpt))
                            {

                                // The direction comes from the arc's reference vector turned by
                                // its start angle. It is then flipped against the winding and the
                                // side.
                                Vector2d fprpv = firstArc.ReferenceVector.RotateBy(firstArc.StartAngle);

                                // When the arc turns the same way as the whole line the direction
                                // is reversed. A checkLeft side reverses it once more.
                                if (firstArc.IsClockWise == isClockwise) //same direction
                                {
                                    fprpv = fprpv.RotateBy((Math.PI));
                                }

                                if (checkLeft)
                                {
                                    fprpv = fprpv.RotateBy((Math.PI));
                                }

                                fpt = fprpv;
                            }

                        }






                        // The outgoing segment, from the bend to ePoint, is tested for
                        // straightness in the same way.
                        double firstDist = Math.Round(expt.GetDistanceTo(epPt), 2);

                        double secondDist;
                        Vector2d spt;
                        if (featureLine.Closed || featureLinePoints[0] == featureLinePoints[featureLinePoints.Count - 1])
                        {
                            // When the next vertex is the closing one, its distance would read 0.
                            // The outgoing length is then the full length minus the bend's
                            // distance.
                            if (pointIndex == featureLinePoints.Count - 2)
                            {
                                secondDist = Math.Round(featureLine.Length2D - featureLine.GetDistAtPoint(exitPoint), 2);
                            }
                            else
                            {
                                secondDist = Math.Round(featureLine.GetDistAtPoint(ePoint) - featureLine.GetDistAtPoint(exitPoint), 2);
                            }
                        }
                        else
                        {
                            secondDist = Math.Round(featureLine.GetDistAtPoint(ePoint) - featureLine.GetDistAtPoint(exitPoint), 2);
                        }



                        // A straight outgoing segment takes its tangent half a parameter after the
                        // bend, in the middle of that segment.
                        if (firstDist == secondDist) // corner
                        {
                            double newparam = featureLine.GetParameterAtPoint(exitPoint);
                            Vector3d firstDerivative = featureLine.GetFirstDerivative(newparam + 0.5);


                            firstDerivative = firstDerivative.GetNormal() * 1;

                            firstDerivative = firstDerivative.CrossProduct(Vector3d.ZAxis);


                            Vector2d fprpv = new Vector2d(firstDerivative.X, firstDerivative.Y);

                            
                            
                            // The same flip rules as the incoming corner case apply, so both
                            // perpendiculars point to the same side.
                            if (isClockwise)
                            {
                                if (!checkLeft)
                                {
                                    fprpv = fprpv.RotateBy((Math.PI));
                                }
                            }
                            else
                            {
                                if (checkLeft)
                                {
                                    fprpv = fprpv.RotateBy((Math.PI));
                                }
                                else if (childSideSelectionEnum == ChildSideSelectionEnum.Inwards)
                                {
                                    fprpv = fprpv.RotateBy((Math.PI));
                                }
                            }

                            spt = fprpv;

                            
                            epPt.Add(fprpv);

                        }
                        else
                        {

                            // A curved outgoing segment is fitted through the bend, the point half
                            // a step after it, and the next vertex.
                            using (CircularArc2d firstArc = new CircularArc2d(expt, e2pt, epPt))
                            {

                                Vector2d fprpv = firstArc.ReferenceVector.RotateBy(firstArc.StartAngle);

                                // Unlike the incoming arc, this direction is reversed when the
                                // arc's turn differs from the line's winding. A checkLeft side
                                // reverses it once more.
                                if (firstArc.IsClockWise != isClockwise) //different direction
                                {
                                    fprpv = fprpv.RotateBy((Math.PI));
                                }

                                if (checkLeft)
                                {
                                    fprpv = fprpv.RotateBy((Math.PI));
                                }

                                spt = fprpv;
                            }
                        }



                        //Get the difference in angel here
                        double te = fpt.GetAngleTo(spt);
                        // GetAngleTo returns an unsigned angle from 0 to pi. Its degree form is
                        // what gets compared with BendAngle.
                        double te2 = te * 180 / Math.PI;

                       


                        // The sign is recovered by rotating one vector anticlockwise by the angle
                        // and checking whether it lands on the other. The result is positive on a
                        // match and negative otherwise.
                        if (checkLeft)
                        {
                            Vector2d tvec = fpt.RotateBy(te);
                            te = te * (tvec.IsEqualTo(spt) ? 1 : -1);
                        } else
                        {
                            Vector2d tvec = spt.RotateBy(te);
                            te = te * (tvec.IsEqualTo(fpt) ? 1 : -1);
                        }
                        

                        // The fan is built only when the signed turn opens toward the daylight
                        // side. A clockwise line or an Inwards side needs a positive turn, and
                        // every other case needs a negative one.
                        bool goodForPlotting = false;

                        if (isClockwise)
                        {
                            if (te > 0)
                            {
                                goodForPlotting = true;
                            }
                        } else if (childSideSelectionEnum == ChildSideSelectionEnum.Inwards)
                        {
                            if (te > 0)
                            {
                                goodForPlotting = true;
                            }
                        }
                        else
                        {
                            if (te < 0)
                            {
                                goodForPlotting = true;
                            }
                        }

                        Vector3d _fpt = new Vector3d(fpt.X, fpt.Y, 0);
                        Vector3d _spt = new Vector3d(spt.X, spt.Y, 0);


                        if (goodForPlotting == true)
                        {
                            // A turn no larger than BendAngle returns the list empty.
                            if (te2 > (double)daylightFrequencySettings.BendAngle) //note: we always add the points at the bend
                            {
                                //Work out amount of new pts:
                                int newPtsQuantity = (int)Math.Floor(te2 / daylightFrequencySettings.BendAngle) + 1;
                                // For example, a 50 degree turn with BendAngle 15 gives
                                // floor(3.33) + 1 = 4 steps of 12.5 degrees. The loop runs j from
                                // 0 to 4 inclusive, so rays go out at 0, 12.5, 25, 37.5 and 50
                                // degrees.
                                double te3 = te2 / newPtsQuantity;
                                double totalAngle = 0;
                                for (int j = 0; j <= newPtsQuantity; j++)
                                {
                                    double angleInRadians = totalAngle / 180 * Math.PI;
                                    Vector3d pt3;
                                    // The base vector that is rotated anticlockwise depends on
                                    // winding and side. The chosen branch picks the perpendicular
                                    // from which an anticlockwise sweep covers the turn.
                                    if (isClockwise)
                                    {
                                        if (checkLeft)
                                        {
                                            pt3 = _fpt.RotateBy(angleInRadians, Vector3d.ZAxis);
                                        } else
                                        {
                                            pt3 = _spt.RotateBy(angleInRadians, Vector3d.ZAxis);
                                        }
                                    }
                                    else if (checkLeft || childSideSelectionEnum== ChildSideSelectionEnum.Inwards)
                                    {

                                        pt3 = _spt.RotateBy(angleInRadians, Vector3d.ZAxis);
                                    }
                                    else
                                    {
                                        pt3 = _fpt.RotateBy(angleInRadians, Vector3d.ZAxis);
                                    }
                                    totalAngle += te3;



                                   // The test point is the bend vertex pushed along the rotated
                                   // direction. Every ray in the fan starts at the same vertex.
                                   Point3d pt4 = exitPoint.Add(pt3);


                                    double testZ = Double.NaN;
                                    try
                                    {
                                        // The elevation is always read under the bend vertex. A
                                        // failure here therefore repeats for every direction and
                                        // leaves the list empty.
                                        testZ = tinSurface.FindElevationAtXY(exitPoint.X, exitPoint.Y);
                                      
                                    }
                                    catch { continue; }
                                    //Need to cater for if the testZ = nan and jump out the sub, as the cad objects May not be setup
                                    double factor = Math.Abs(childFeatureLine.Slope) / 100;
                                    Point3d zTest;
                                    if (testZ < exitPoint.Z)
                                        zTest = new Point3d(pt4.X, pt4.Y, pt4.Z - factor);
                                    else
                                        zTest = new Point3d(pt4.X, pt4.Y, pt4.Z + factor);


                                    // From here each ray matches the per-vertex ray in
                                    // InsertDaylightFeatureLine: the vector is scaled by 5000, and
                                    // a hit is kept only if its Z agrees with the surface to four
                                    // decimals.
                                    Vector3d normalXyz = exitPoint.GetVectorTo(zTest);
                                    long mult = 5000;
                                    normalXyz = normalXyz * mult;

                                    Point3d intPoint = Point3d.Origin;
                                    try
                                    {
                                        intPoint = tinSurface.GetIntersectionPoint(exitPoint, normalXyz);
                                    }
                                    catch
                                    {
                                    }
                                    if (intPoint != Point3d.Origin)
                                    {
                                        //Need to recheck that it is actually intersecting at Z

                                        try
                                        {
                                            if (Math.Round(intPoint.Z, 4) == Math.Round(tinSurface.FindElevationAtXY(intPoint.X, intPoint.Y), 4))
                                            {
                                                pointsToPlot.Add(intPoint);
                                            }
                                        }
                                        catch { }
                                    }
                                }




                                // The fan is reversed in the same cases where the sweep started
                                // from the outgoing perpendicular. The points then run from the
                                // incoming side to the outgoing side, in line order, when the
                                // caller appends them.
                                if (isClockwise)
                                {
                                    if (!checkLeft)
                                        pointsToPlot.Reverse();
                                } else if (checkLeft || childSideSelectionEnum == ChildSideSelectionEnum.Inwards)
                                {
                                    pointsToPlot.Reverse();
                                }
                            }

                        }
                    }
                }
                // Commits the transaction opened at the start of this method.
                transaction.Commit();
            }

            
            // The list may be empty. This happens when the turn is small, lies on the other side,
            // or no ray produces an accepted hit.
            return pointsToPlot;
        }

    }

}
