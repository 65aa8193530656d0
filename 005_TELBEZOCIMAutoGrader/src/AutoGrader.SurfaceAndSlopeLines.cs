/*
 * Builds child feature lines offset from an anchor feature line in the active Civil 3D drawing.
 * Both methods first rebuild the anchor as a temporary feature line. They read its bulges from a
 * clone, draw a flat polyline through its points, turn that polyline into a feature line, and copy
 * the anchor's elevations and PI points back onto it. That temporary copy is offset with the
 * OffsetFeature command, and the result is found by comparing model space with the shared
 * _AllFeatureLines set, which must already list the existing feature lines. The distance variant
 * can then add elevation points along the offset and takes its elevations from the chosen surface,
 * while the slope variant offsets by a distance derived from elevation and slope and can add split
 * point elevations; both erase the temporary copy at the end.
 */
#region Usings

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using AcApp = Autodesk.AutoCAD.ApplicationServices.Application;

using AcRx = Autodesk.AutoCAD.Runtime;
using AcDb = Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using System.Diagnostics.CodeAnalysis;
using TELBEZO.Wpf.Shared;
using TELBEZO.CIM.AutoGrader.Enums;
using Autodesk.Civil;
using Civil = Autodesk.Civil;
using System.Windows;
using System;
using System.Collections.Generic;
using System.Linq;

#endregion

namespace TELBEZO.CIM.AutoGrader {
    internal partial class AutoGrader : ProgressReporter {

        /// <summary>
        /// Creates a child line a fixed horizontal distance from the anchor and gives it elevations
        /// from a surface. anchorLineId is the line that is offset, and parentLineId is the line
        /// whose site limits the intersection search; both are skipped in that search. All database
        /// work goes through the caller's transaction, which must be open and is not committed
        /// here.
        /// </summary>
        private static void CreateParallelDistanceToSurfaceLine(AcDb.Transaction transaction,
      ObjectId anchorLineId,
      ChildFeatureLineWrapper childFeatureLine, ObjectId parentLineId) {
            Document document = AcApp.DocumentManager.MdiActiveDocument;
            AcDb.Database database = document.Database;
            Editor editor = AcApp.DocumentManager.MdiActiveDocument.Editor;

            // Model space is opened for write because the temporary polyline is appended to it,
            // and it is scanned again after the offset to find the new feature line.
            using (AcDb.BlockTable acBlkTbl = transaction.GetObject(database.BlockTableId,
              AcDb.OpenMode.ForRead) as AcDb.BlockTable) {
                using (AcDb.BlockTableRecord acBlkTblRec = transaction.GetObject(acBlkTbl[AcDb.BlockTableRecord.ModelSpace],
                    AcDb.OpenMode.ForWrite) as AcDb.BlockTableRecord) {
                    using (FeatureLine parentFeatureLine = anchorLineId.GetObject(AcDb.OpenMode.ForRead) as FeatureLine) {
                        // This point list is read once and feeds the polyline loop below, so the
                        // polyline gets exactly one vertex per anchor point.
                        Point3dCollection originalPoints = parentFeatureLine.GetPoints(FeatureLinePointType.AllPoints);

                        Dictionary<int, double> offsetCurveVertexBulges = new Dictionary<int, double>();
                        // This inner transaction is disposed without Commit, so it is aborted; it
                        // only scopes reading bulges from an in-memory clone of the anchor.
                        using (AcApp.DocumentManager.MdiActiveDocument.TransactionManager.StartTransaction()) {
                            FeatureLine parentFeatureLineClone = parentFeatureLine.Clone() as FeatureLine;
                            Point3dCollection points = parentFeatureLineClone.GetPoints(FeatureLinePointType.AllPoints);
                            // One bulge per point, keyed by index. For an open line with three
                            // points the result is {0: b0, 1: b1, 2: 0}, since no segment follows
                            // the last point. For a closed line, or one ending where it starts,
                            // the last point repeats the first, so it takes the bulge of segment
                            // 0.
                            for (int idx = 0; idx < points.Count; ++idx) {
                                if ((parentFeatureLine.Closed || parentFeatureLine.StartPoint == parentFeatureLine.EndPoint) && idx == points.Count - 1) {
                                    offsetCurveVertexBulges.Add(idx, parentFeatureLineClone.GetBulge(0));
                                    continue;
                                }
                                if (idx == points.Count - 1) offsetCurveVertexBulges.Add(idx, 0);
                                else offsetCurveVertexBulges.Add(idx, parentFeatureLineClone.GetBulge(idx));
                            }
                            parentFeatureLineClone.Dispose();
                        }

                        // The polyline is flat, so vertex Z values are lost here and restored
                        // later with SetPointElevation.
                        AcDb.Polyline pline = new AcDb.Polyline();

                        for (int idx = 0; idx < originalPoints.Count; ++idx) {
                            Point3d point = originalPoints[idx];

                            if ((parentFeatureLine.Closed || parentFeatureLine.StartPoint == parentFeatureLine.EndPoint) && idx == originalPoints.Count - 1) {
                                // ElementAt assumes the dictionary's values come back in the order
                                // they were added, keys 0 upward with none removed, so that
                                // position idx holds the bulge stored for idx.
                                pline.AddVertexAt(idx, new Point2d(point.X, point.Y), offsetCurveVertexBulges.Values.ElementAt(0), 0, 0);
                                continue;
                            }
                            if (idx == originalPoints.Count - 1) pline.AddVertexAt(idx, new Point2d(point.X, point.Y), 0, 0, 0);
                            else pline.AddVertexAt(idx, new Point2d(point.X, point.Y), offsetCurveVertexBulges.Values.ElementAt(idx), 0, 0);
                        }

                        // The polyline has to be in the database, inside the caller's transaction,
                        // before FeatureLine.Create can take its ObjectId.
                        acBlkTblRec.AppendEntity(pline);
                        transaction.AddNewlyCreatedDBObject(pline, true);

                        // The feature line is built from the polyline, and the polyline is then
                        // erased so that only the feature line remains in model space.
                        ObjectId polylineId = FeatureLine.Create("", pline.ObjectId);
                        pline.Erase();

                        // newParentLine is the temporary copy that gets offset; it is erased at
                        // the end of this block.
                        using (FeatureLine newParentLine = polylineId.GetObject(AcDb.OpenMode.ForWrite) as FeatureLine) {
                            Point3dCollection newVertices = newParentLine.GetPoints(FeatureLinePointType.AllPoints);

                            Point3dCollection allOriginalPoints = parentFeatureLine.GetPoints(FeatureLinePointType.AllPoints);

                            // Elevations are copied by index, so this depends on the copy keeping
                            // the anchor's vertex order. For a closed line the repeated last point
                            // is skipped because it shares its vertex with index 0.
                            for (int idx = 0; idx < allOriginalPoints.Count; ++idx) {
                                Point3d originalPoint = allOriginalPoints[idx];
                                if ((parentFeatureLine.Closed || parentFeatureLine.StartPoint == parentFeatureLine.EndPoint) && idx == allOriginalPoints.Count - 1) continue;
                                newParentLine.SetPointElevation(idx, originalPoint.Z);
                            }

                            #region Split Point Handling 

                            // The anchor's PI points are always inserted again below. When
                            // InsertAtSplit is set, intersections with other lines are first added
                            // to this same collection.
                            Point3dCollection splitPoints = parentFeatureLine.GetPoints(FeatureLinePointType.PIPoint);
                            if (childFeatureLine.DaylightFrequencySettings.InsertAtSplit == true) {
                                // Only the parent line's site is used to filter candidates; the
                                // anchor's own site plays no part.
                                ObjectId parentSiteId = new ObjectId();
                                using (FeatureLine parentLine = parentLineId.GetObject(AcDb.OpenMode.ForRead) as FeatureLine) {
                                    parentSiteId = parentLine.SiteId;
                                }
                                AcRx.RXClass rxFLineClass = AcRx.RXObject.GetClass(typeof(FeatureLine));
                                AcRx.RXClass rxSurFigClass = AcRx.RXObject.GetClass(typeof(SurveyFigure));
                                // Candidates are the model space entities whose class is exactly
                                // FeatureLine or SurveyFigure.
                                List<ObjectId> allIds = acBlkTblRec.Cast<ObjectId>().Where(id => id.ObjectClass.Equals(rxSurFigClass) || id.ObjectClass.Equals(rxFLineClass)).ToList();

                                List<Point3d> allIntersectingPoints = new List<Point3d>();

                                foreach (ObjectId objId in allIds) {
                                    // The anchor and the parent line are never intersected with
                                    // themselves, and any candidate on a different site is
                                    // skipped.
                                    if (objId == parentFeatureLine.ObjectId || objId == parentLineId) continue;
                                    if (objId.ObjectClass == AcRx.RXObject.GetClass(typeof(FeatureLine))) {
                                        using (FeatureLine line = objId.GetObject(AcDb.OpenMode.ForRead) as FeatureLine) {
                                            if (line.SiteId != parentSiteId) continue;
                                        }
                                    } else if (objId.ObjectClass == AcRx.RXObject.GetClass(typeof(SurveyFigure))) {
                                        using (SurveyFigure fig = objId.GetObject(AcDb.OpenMode.ForRead) as SurveyFigure) {
                                            if (fig.SiteId != parentSiteId) continue;
                                        }
                                    }

                                    AcDb.Entity entity = transaction.GetObject(objId, AcDb.OpenMode.ForRead) as AcDb.Entity;
                                    Point3dCollection intersectingPoints = new Point3dCollection();
                                    // OnBothOperands keeps only points that lie on both the anchor
                                    // and the candidate, without extending either one.
                                    parentFeatureLine.IntersectWith(entity, AcDb.Intersect.OnBothOperands, intersectingPoints, IntPtr.Zero, IntPtr.Zero);
                                    foreach (Point3d point in intersectingPoints) allIntersectingPoints.Add(point);
                                }

                                Point3DComparer comparer = new Point3DComparer();

                                // Several candidates can meet the anchor at the same spot, so
                                // repeats are removed as Point3DComparer judges them.
                                allIntersectingPoints = allIntersectingPoints.Distinct(comparer).ToList();
                                Point3dCollection parentSplitPoints = parentFeatureLine.GetPoints(FeatureLinePointType.ElevationPoint);
                                List<Point3d> parentSplitPointsCol = new List<Point3d>();
                                foreach (Point3d point in parentSplitPoints) parentSplitPointsCol.Add(point);

                                // Intersections that already match an anchor elevation point are
                                // dropped so they are not inserted a second time.
                                allIntersectingPoints = allIntersectingPoints.Except(parentSplitPointsCol, comparer).ToList();

                                foreach (Point3d point in allIntersectingPoints) {
                                    // The Contains check keeps a point that is already one of the
                                    // PI points from being added twice.
                                    if (!splitPoints.Contains(point)) {
                                        splitPoints.Add(point);
                                    }
                                }
                            }
                            #endregion

                            // Each collected split point becomes an elevation point on the
                            // temporary copy before it is offset.
                            for (int idx = 0; idx < splitPoints.Count; ++idx) {
                                Point3d point = splitPoints[idx];
                                newParentLine.InsertElevationPoint(point);
                            }

                            Point3d offsetSidePoint = new Point3d();
                            // The side point tells OffsetFeature which side of the copy the offset
                            // goes on, based on the child's selected side.
                            offsetSidePoint = GetPointOnSideOfLine(newParentLine, childFeatureLine.SelectedSide);

                            double distanceUsed = childFeatureLine.Distance;

                            // The new offset line is not returned by the command. It is found
                            // afterwards as the last model space feature line, excluding survey
                            // figures and the temporary copy, that is not in _AllFeatureLines, so that set must hold
                            // every feature line that existed before this call.
                            editor.Command("OffsetFeature", distanceUsed, newParentLine.ObjectId, offsetSidePoint, 0, "");
                            // Among several new lines, the last one in model space order is taken.
                            // If there is none, Last throws InvalidOperationException.
                            ObjectId newFeatureLine = (from id in (from id in acBlkTblRec.Cast<ObjectId>().Where(id => id.ObjectClass.IsDerivedFrom(AcRx.RXObject.GetClass(typeof(FeatureLine))) &&
                                id.ObjectClass.Name != AcRx.RXObject.GetClass(typeof(SurveyFigure)).Name && id != newParentLine.ObjectId).ToList()
                                                                               select id).ToList().Except(_AllFeatureLines) select id).Last();

                            // The offset line is opened for write so that elevation points can be
                            // inserted and surface elevations assigned to it.
                            using (FeatureLine newLine = newFeatureLine.GetObject(AcDb.OpenMode.ForWrite) as FeatureLine) {
                                var daylightSettings = childFeatureLine.DaylightFrequencySettings;
                                if (daylightSettings.InsertAlongLine || daylightSettings.InsertAlongCurve) {
                                    // Segment end points are captured once. Points inserted during
                                    // the line pass therefore do not become segment bounds in the
                                    // curve pass.
                                    Point3dCollection points = newLine.GetPoints(FeatureLinePointType.AllPoints);

                                    // In a closed line of length 100, the duplicated end point is
                                    // replaced by one at distance 99.99 along the line.
                                    if (newLine.Closed || newLine.StartPoint == newLine.EndPoint) {
                                        points.RemoveAt(points.Count - 1); // remove last duplicated point
                                        Point3d endPoint = newLine.GetPointAtDist(newLine.GetDistanceAtParameter(newLine.EndParam) - 0.01); // get a point super close to the end (but not before the last point)
                                        points.Add(endPoint); // add endpoint
                                    }

                                    // A zero or negative LineDistanceValue skips this pass
                                    // altogether.
                                    if (daylightSettings.InsertAlongLine && daylightSettings.LineDistanceValue > 0) {
                                        for (int idx = 0; idx < points.Count - 1; ++idx) {
                                            Point3d point1 = points[idx];
                                            Point3d point2 = points[idx + 1];

                                            Point2d pnt1 = new Point2d(point1.X, point1.Y);
                                            Point2d pnt2 = new Point2d(point2.X, point2.Y);

                                            double planDistance = point1.DistanceTo(point2);
                                            double actualDistance = newLine.GetDistAtPoint(point2) - newLine.GetDistAtPoint(point1);

                                            // A segment counts as straight only when its 3D
                                            // chord equals, within the global point tolerance, the distance along the line between its
                                            // end points. Arcs are longer than their chord, so
                                            // they fail this test and are handled in the curve
                                            // pass below.
                                            if (Math.Abs(planDistance - actualDistance) <= Autodesk.AutoCAD.Geometry.Tolerance.Global.EqualPoint) {
                                                // This is the number of points that fit in the
                                                // segment, rounded down. For a segment of length 25
                                                // and an interval of 10 this gives 2 points spaced
                                                // 25/3 ≈ 8.33 apart, at 8.33 and 16.67 from point1.
                                                // A segment shorter than the interval gets none.
                                                int numVertices = (int)(planDistance / daylightSettings.LineDistanceValue);

                                                var distanceBetween = planDistance / (numVertices + 1);
                                                var insertDist = newLine.GetDistAtPoint(point1) + distanceBetween;

                                                for (int idx2 = 0; idx2 < numVertices; ++idx2) {
                                                    // Positions at or past the line's end are not
                                                    // inserted. If a single insert throws, the error is
                                                    // ignored and the next position is still tried.
                                                    if (insertDist < newLine.GetDistanceAtParameter(newLine.EndParam)) {
                                                        try {
                                                            Point3d newPoint = newLine.GetPointAtDist(insertDist);
                                                            newLine.InsertElevationPoint(newPoint);
                                                        } catch { }
                                                        insertDist += distanceBetween;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // A zero or negative CurveDistanceValue skips this pass.
                                    if (daylightSettings.InsertAlongCurve && daylightSettings.CurveDistanceValue > 0) {
                                        for (int idx = 0; idx < points.Count - 1; ++idx) {
                                            Point3d point1 = points[idx];
                                            Point3d point2 = points[idx + 1];

                                            Point2d pnt1 = new Point2d(point1.X, point1.Y);
                                            Point2d pnt2 = new Point2d(point2.X, point2.Y);

                                            double planDistance = point1.DistanceTo(point2);
                                            double actualDistance = newLine.GetDistAtPoint(point2) - newLine.GetDistAtPoint(point1);

                                            // This is the reverse of the straight test above, so
                                            // only segments whose chord and along-line length
                                            // differ, such as arcs, are densified here.
                                            if (Math.Abs(planDistance - actualDistance) > Autodesk.AutoCAD.Geometry.Tolerance.Global.EqualPoint) {
                                                var startingDist = newLine.GetDistAtPoint(point1);
                                                var endingDist = newLine.GetDistAtPoint(point2);

                                                var vertexInterval = daylightSettings.CurveDistanceValue;

                                                // The count comes from the arc length rather than
                                                // the chord. For an arc length of 31.4 and an
                                                // interval of 10 this gives 3 points spaced 7.85
                                                // apart.
                                                int numVertices = (int)(actualDistance / vertexInterval);

                                                var distanceBetween = actualDistance / (numVertices + 1);
                                                var insertDist = startingDist + distanceBetween;

                                                for (int idx2 = 0; idx2 < numVertices; ++idx2) {
                                                    if (insertDist < newLine.GetDistanceAtParameter(newLine.EndParam)) {
                                                        try {
                                                            Point3d newPoint = newLine.GetPointAtDist(insertDist);
                                                            newLine.InsertElevationPoint(newPoint);
                                                        } catch {

                                                        }
                                                        insertDist += distanceBetween;

                                                    }
                                                }
                                            }

                                        }
                                    }
                                }

                                // The child's SelectedSurface is looked up in this drawing's
                                // handle table, and false means no new id is created if it is
                                // absent.
                                ObjectId objId = database.GetObjectId(false, childFeatureLine.SelectedSurface, 0);

                                // Elevations are assigned after densification, so every inserted
                                // elevation point also takes its height from the surface.
                                newLine.AssignElevationsFromSurface(objId, false);
                            }

                            // Only the temporary copy is removed; the offset line stays in the
                            // drawing.
                            newParentLine.Erase();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates a child line that reaches a relative elevation at a given slope, offset by the
        /// horizontal distance that this implies. The side comes from sideToUse rather than from
        /// the child. Unlike the surface variant, there is no intersection search before the offset
        /// and no densification or surface draping afterwards. The caller's transaction must be
        /// open and is not committed here.
        /// </summary>
        private static void CreateParallelSlopeToRelativeElevationLine(AcDb.Transaction transaction,
           ObjectId anchorLineId,
           ChildFeatureLineWrapper childFeatureLine, ObjectId parentLineId, ChildSideSelectionEnum sideToUse) {
            Document document = AcApp.DocumentManager.MdiActiveDocument;
            AcDb.Database database = document.Database;
            Editor editor = AcApp.DocumentManager.MdiActiveDocument.Editor;

            using (AcDb.BlockTable acBlkTbl = transaction.GetObject(database.BlockTableId,
              AcDb.OpenMode.ForRead) as AcDb.BlockTable) {
                using (AcDb.BlockTableRecord acBlkTblRec = transaction.GetObject(acBlkTbl[AcDb.BlockTableRecord.ModelSpace],
                    AcDb.OpenMode.ForWrite) as AcDb.BlockTableRecord) {
                    using (FeatureLine parentFeatureLine = anchorLineId.GetObject(AcDb.OpenMode.ForRead) as FeatureLine) {
                        // The anchor is rebuilt into a temporary feature line in the same steps as
                        // in the surface variant, from the bulge table through the polyline to
                        // FeatureLine.Create.
                        Point3dCollection originalPoints = parentFeatureLine.GetPoints(FeatureLinePointType.AllPoints);

                        Dictionary<int, double> offsetCurveVertexBulges = new Dictionary<int, double>();
                        // The transaction is aborted on disposal because Commit is never called;
                        // it only covers reading bulges from the clone.
                        using (AcApp.DocumentManager.MdiActiveDocument.TransactionManager.StartTransaction()) {
                            FeatureLine parentFeatureLineClone = parentFeatureLine.Clone() as FeatureLine;
                            Point3dCollection points = parentFeatureLineClone.GetPoints(FeatureLinePointType.AllPoints);
                            for (int idx = 0; idx < points.Count; ++idx) {
                                if ((parentFeatureLine.Closed || parentFeatureLine.StartPoint == parentFeatureLine.EndPoint) && idx == points.Count - 1) {
                                    offsetCurveVertexBulges.Add(idx, parentFeatureLineClone.GetBulge(0));
                                    continue;
                                }
                                if (idx == points.Count - 1) offsetCurveVertexBulges.Add(idx, 0);
                                else offsetCurveVertexBulges.Add(idx, parentFeatureLineClone.GetBulge(idx));
                            }
                            parentFeatureLineClone.Dispose();
                        }

                        AcDb.Polyline pline = new AcDb.Polyline();

                        for (int idx = 0; idx < originalPoints.Count; ++idx) {
                            Point3d point = originalPoints[idx];

                            if ((parentFeatureLine.Closed || parentFeatureLine.StartPoint == parentFeatureLine.EndPoint) && idx == originalPoints.Count - 1) {
                                // The closing vertex of a closed line repeats the first point, so
                                // it reuses the first stored bulge.
                                pline.AddVertexAt(idx, new Point2d(point.X, point.Y), offsetCurveVertexBulges.Values.ElementAt(0), 0, 0);
                                continue;
                            }
                            if (idx == originalPoints.Count - 1) pline.AddVertexAt(idx, new Point2d(point.X, point.Y), 0, 0, 0);
                            else pline.AddVertexAt(idx, new Point2d(point.X, point.Y), offsetCurveVertexBulges.Values.ElementAt(idx), 0, 0);
                        }

                        acBlkTblRec.AppendEntity(pline);
                        transaction.AddNewlyCreatedDBObject(pline, true);

                        // The polyline is erased right after conversion, leaving only the feature
                        // line copy.
                        ObjectId polylineId = FeatureLine.Create("", pline.ObjectId);
                        pline.Erase();

                        using (FeatureLine newParentLine = polylineId.GetObject(AcDb.OpenMode.ForWrite) as FeatureLine) {
                            Point3dCollection newVertices = newParentLine.GetPoints(FeatureLinePointType.AllPoints);

                            Point3dCollection allOriginalPoints = parentFeatureLine.GetPoints(FeatureLinePointType.AllPoints);

                            // The anchor's Z values are written back by index, skipping the
                            // repeated last point of a closed line.
                            for (int idx = 0; idx < allOriginalPoints.Count; ++idx) {
                                Point3d originalPoint = allOriginalPoints[idx];
                                if ((parentFeatureLine.Closed || parentFeatureLine.StartPoint == parentFeatureLine.EndPoint) && idx == allOriginalPoints.Count - 1) continue;
                                newParentLine.SetPointElevation(idx, originalPoint.Z);
                            }

                            // Only the anchor's PI points are inserted here. Split points against
                            // other lines are handled after the offset through
                            // GetAllSplitPointsAndVectors.
                            Point3dCollection splitPoints = parentFeatureLine.GetPoints(FeatureLinePointType.PIPoint);
                            for (int idx = 0; idx < splitPoints.Count; ++idx) {
                                Point3d point = splitPoints[idx];
                                newParentLine.InsertElevationPoint(point);
                            }

                            Point3d offsetSidePoint = new Point3d();
                            offsetSidePoint = GetPointOnSideOfLine(newParentLine, sideToUse);

                            double elevation = childFeatureLine.Elevation;
                            // Slope is a percentage. An elevation of 2 at a slope of 50 gives 0.5
                            // and a distance of 4, and the absolute value makes an elevation of -2
                            // also give 4.
                            double percent = childFeatureLine.Slope / 100;

                            var distanceUsed = Math.Abs(elevation / percent);

                            // The value after the side point is the child's elevation, where the
                            // surface variant passes 0.
                            editor.Command("OffsetFeature", distanceUsed, newParentLine.ObjectId, offsetSidePoint, elevation, "");

                            if (childFeatureLine.DaylightFrequencySettings.InsertAtSplit == true) {
                                // Split point values are worked out from the anchor, the parent
                                // line and the chosen side, after the offset has been made.
                                var parentSplitPointValues = GetAllSplitPointsAndVectors(transaction, acBlkTblRec, parentLineId, parentFeatureLine, sideToUse);
                                // Every feature line added since _AllFeatureLines was captured,
                                // except the temporary copy, gets split point elevations, not only
                                // the line just made by this command.
                                var correspondingLines = acBlkTblRec.Cast<ObjectId>().Where(id => id.ObjectClass.IsDerivedFrom(AcRx.RXObject.GetClass(typeof(FeatureLine))) &&
                                id.ObjectClass.Name != AcRx.RXObject.GetClass(typeof(SurveyFigure)).Name && id != newParentLine.ObjectId).ToList().Except(_AllFeatureLines).ToList();

                                if (correspondingLines.Count > 0) {
                                    // Each new line is opened for write. The as cast yields null
                                    // for any id that is not a FeatureLine, and such ids are
                                    // skipped.
                                    foreach (var objId in correspondingLines) {
                                        using (FeatureLine crossingFeatureLine = objId.GetObject(OpenMode.ForWrite) as FeatureLine) {
                                            if (crossingFeatureLine != null) InsertSplitPointElevationPoints(parentFeatureLine, crossingFeatureLine, parentSplitPointValues, childFeatureLine);
                                        }
                                    }
                                }
                            }
                            // Only the temporary copy is erased, so the offset lines and their
                            // split point elevations remain.
                            newParentLine.Erase();
                        }
                    }
                }
            }
        }
    }
}
