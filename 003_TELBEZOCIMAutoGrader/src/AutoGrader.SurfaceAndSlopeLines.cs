/*
 * Builds child feature lines beside a parent Civil 3D feature line. One kind sits at a fixed
 * horizontal offset and takes its elevations from a surface; the other sits at the distance needed
 * to reach a target elevation change at a given slope percentage. Both methods rebuild the source
 * line as a fresh feature line through a temporary polyline that carries its bulges, copy the
 * point elevations and elevation points onto it, run the OFFSET command on that copy, and then
 * erase the copy. New entities from the command are found by taking the non-erased model-space ids
 * and removing those returned by GetPreviousObjectIds. Crossing points with other lines on the
 * parent's site are added before offsetting in the offset variant, and after offsetting through
 * GetSplitIntersections and InsertSplitPoints in the sloped variant.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.AutoCAD.CurveSlidingUtility;
using TELBEZO.AutoCAD.Storage2021;
using TELBEZO.C3D.Core;
using TELBEZO.CIM.AutoGrader.Enums;
using TELBEZO.Wpf.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace TELBEZO.CIM.AutoGrader
{
    internal partial class AutoGrader : ProgressReporter
    {
        #region Offset child line
        /// <summary>
        /// Creates a child feature line at childWrapper.Distance on childWrapper.SelectedSide of
        /// the source line. It can add split points where same-site lines cross the source, can add
        /// extra points along straight segments and arcs at the wrapper's spacings, and then takes
        /// elevations from the wrapper's selected surface. It runs inside the caller's transaction,
        /// which must belong to the active document's database, and it erases the intermediate copy
        /// before returning.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void CreateOffsetChildLine(Transaction transaction, ObjectId featureLineId, ChildFeatureLineWrapper childWrapper, ObjectId parentLineId)
        {
            // The active document supplies both the database that is searched and the editor that
            // runs OFFSET.
            Autodesk.AutoCAD.ApplicationServices.Document document = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Autodesk.AutoCAD.DatabaseServices.Database database = document.Database;
            Autodesk.AutoCAD.EditorInput.Editor editor = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;

            using (BlockTable blockTable = transaction.GetObject(database.BlockTableId, OpenMode.ForRead) as BlockTable)
            {
                // Model space is opened for write because the temporary polyline is appended to
                // it, and it is later scanned again for the ids the command creates.
                using (BlockTableRecord modelSpace = transaction.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord)
                {
                    using (FeatureLine FeatureLine = featureLineId.GetObject(OpenMode.ForRead) as FeatureLine)
                    {
                        Point3dCollection POints = FeatureLine.GetPoints(FeatureLinePointType.AllPoints);
                        // Keyed by vertex index, this map holds the bulge of the segment that
                        // starts at each vertex, so the rebuilt polyline keeps the source's arcs.
                        Dictionary<int, double> bulgeMapper = new Dictionary<int, double>();
                        // The bulges are read from a clone that is never added to the database, so
                        // the clone is disposed explicitly once the map is filled.
                        using (document.TransactionManager.StartTransaction())
                        {
                            FeatureLine closeToTempLine = FeatureLine.Clone() as FeatureLine;
                            Point3dCollection pointsInside = closeToTempLine.GetPoints(FeatureLinePointType.AllPoints);

                            for (int q = 0; q < pointsInside.Count; q++)
                            {
                                // When the line is closed, or its end meets its start, the last
                                // point repeats the start, so it is given the bulge of the first
                                // segment.
                                if (FeatureLine.Closed || FeatureLine.StartPoint == FeatureLine.EndPoint)
                                {
                                    if (q == pointsInside.Count - 1)
                                    {
                                        bulgeMapper.Add(q, closeToTempLine.GetBulge(0));
                                        continue;
                                    }
                                }

                                // On an open line the last point starts no segment, so its bulge
                                // is recorded as 0.
                                if (q == pointsInside.Count - 1)
                                {
                                    bulgeMapper.Add(q, 0);
                                    continue;
                                }
                                bulgeMapper.Add(q, closeToTempLine.GetBulge(q));
                            }
                            closeToTempLine.Dispose();
                        }
                        // This polyline copies the source's plan geometry only; elevations are
                        // restored afterwards on the feature line made from it.
                        Polyline polyline = new Polyline();

                        for (int y = 0; y < POints.Count; y++)
                        {
                            Autodesk.AutoCAD.Geometry.Point3d e = POints[y];
                            if (FeatureLine.Closed || FeatureLine.StartPoint == FeatureLine.EndPoint)
                            {
                                if (y == POints.Count - 1)
                                {
                                    // The final vertex of a closed line reuses the first recorded
                                    // bulge, which matches the entry stored for it above.
                                    polyline.AddVertexAt(y, new Autodesk.AutoCAD.Geometry.Point2d(e.X, e.Y), bulgeMapper.Values.ElementAt(0), 0, 0);
                                    continue;
                                }
                            }

                            if (y == POints.Count - 1)
                            {
                                polyline.AddVertexAt(y, new Autodesk.AutoCAD.Geometry.Point2d(e.X, e.Y), 0, 0, 0);
                            }
                            else
                            {
                                polyline.AddVertexAt(y, new Autodesk.AutoCAD.Geometry.Point2d(e.X, e.Y), bulgeMapper.Values.ElementAt(y), 0, 0);
                            }
                        }

                        // The polyline must be in the database before FeatureLine.Create can build
                        // a feature line from its id; after that it is erased, so only the new
                        // line remains.
                        modelSpace.AppendEntity(polyline);
                        transaction.AddNewlyCreatedDBObject(polyline, true);
                        ObjectId gfLINE2 = FeatureLine.Create("", polyline.ObjectId);

                        polyline.Erase();

                        using (FeatureLine e = gfLINE2.GetObject(OpenMode.ForWrite) as FeatureLine)
                        {
                            e.GetPoints(FeatureLinePointType.AllPoints);
                            // Elevations are copied by index from the source onto the rebuilt
                            // line, which has the same vertices in the same order.
                            Point3dCollection oldPoints = FeatureLine.GetPoints(FeatureLinePointType.AllPoints);

                            for (int y = 0; y < oldPoints.Count; y++)
                            {
                                Autodesk.AutoCAD.Geometry.Point3d e13 = oldPoints[y];

                                // For a closed or end-to-start line the last point is skipped,
                                // because it coincides with the first vertex, whose elevation has
                                // already been set.
                                if (FeatureLine.Closed || FeatureLine.StartPoint == FeatureLine.EndPoint)
                                {
                                    if (y == oldPoints.Count - 1)
                                    {
                                        continue;
                                    }
                                }

                                e.SetPointElevation(y, e13.Z);
                            }

                            // The source's elevation points are collected for insertion on the
                            // copy; when InsertAtSplit is on, crossing points are appended to this
                            // same collection first.
                            Point3dCollection elevationPoints = FeatureLine.GetPoints(FeatureLinePointType.ElevationPoint);
                            if (childWrapper.DaylightFrequencySettings.InsertAtSplit)
                            {
                                // Despite its name, this holds the parent line's SiteId, and only
                                // crossing objects on that same site are used.
                                ObjectId SurfaceId = new ObjectId();
                                using (FeatureLine R = parentLineId.GetObject(OpenMode.ForRead) as FeatureLine)
                                {
                                    SurfaceId = R.SiteId;
                                }

                                RXClass rxFLineClass = RXObject.GetClass(typeof(FeatureLine));
                                RXClass rxSurFigClass = RXObject.GetClass(typeof(SurveyFigure));

                                // Every feature line and survey figure in model space is a
                                // candidate for crossing the source line.
                                List<ObjectId> Lines = modelSpace.Cast<ObjectId>().Where(r =>
                           r.ObjectClass == rxFLineClass ||
                           r.ObjectClass == rxSurFigClass
                           ).ToList();

                                List<Point3d> intersectPoints2 = new List<Point3d>();

                                foreach (ObjectId line in Lines)
                                {
                                    // The source and parent lines are excluded, and any feature
                                    // line or survey figure on another site is skipped through the
                                    // continue statements.
                                    if (line != FeatureLine.ObjectId)
                                    {
                                        if (line != parentLineId)
                                        {
                                            if (line.ObjectClass == RXObject.GetClass(typeof(FeatureLine)))
                                            {
                                                using (FeatureLine l = line.GetObject(OpenMode.ForRead) as FeatureLine)
                                                {
                                                    if (l.SiteId != SurfaceId)
                                                    {
                                                        continue;
                                                    }
                                                }
                                            }

                                            if (line.ObjectClass == RXObject.GetClass(typeof(SurveyFigure)))
                                            {
                                                using (SurveyFigure l = line.GetObject(OpenMode.ForRead) as SurveyFigure)
                                                {
                                                    if (l.SiteId != SurfaceId)
                                                    {
                                                        continue;
                                                    }
                                                }
                                            }

                                            Autodesk.AutoCAD.DatabaseServices.Entity d = transaction.GetObject(line, OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.Entity;

                                            Point3dCollection intersectionPoints = new Point3dCollection();

                                            // OnBothOperands keeps only the points that lie on
                                            // both the source line and the other entity, not on
                                            // their extensions.
                                            FeatureLine.IntersectWith(d, Intersect.OnBothOperands, intersectionPoints, new IntPtr(0), new IntPtr(0));


                                            foreach (Point3d p in intersectionPoints)
                                            {
                                                intersectPoints2.Add(p);
                                            }
                                        }
                                    }
                                }

                                // Intersections gathered from several lines are merged with the
                                // comparer. Any that match the source's PI vertices are then
                                // removed, so no point is inserted on top of an existing vertex.
                                Point3DComparer comparer = new Point3DComparer();
                                intersectPoints2 = intersectPoints2.Distinct(comparer).ToList();
                                Point3dCollection vertices = FeatureLine.GetPoints(FeatureLinePointType.PIPoint);

                                List<Point3d> m = new List<Point3d>();
                                foreach (Point3d l in vertices)
                                {
                                    m.Add(l);
                                }

                                intersectPoints2 = intersectPoints2.Except(m, comparer).ToList();

                                foreach (Point3d point in intersectPoints2)
                                {
                                    // A crossing that is already an elevation point is not added a
                                    // second time.
                                    if (!elevationPoints.Contains(point))
                                    {
                                        elevationPoints.Add(point);
                                    }
                                }
                            }

                            // The copy receives every collected point before it is offset: the
                            // source's elevation points plus any new crossing points.
                            for (int y = 0; y < elevationPoints.Count; y++)
                            {
                                Autodesk.AutoCAD.Geometry.Point3d e13 = elevationPoints[y];
                                e.InsertElevationPoint(e13);
                            }

                            Point3d e2 = new Point3d();
                            // The side point tells OFFSET on which side of the copy to place the
                            // child, chosen from the wrapper's selected side.
                            e2 = GetOffsetSidePoint(e, childWrapper.SelectedSide, new Point3d());

                            double offsetDistance = childWrapper.Distance;

                            // The arguments answer the command's prompts in order: the distance,
                            // the object to offset, the side point, then 0 and an empty string.
                            editor.Command("_.OFFSET", offsetDistance, ((DBObject)e).ObjectId, e2, 0, "");

                            // The child line is taken to be the last non-erased model-space id
                            // that is not in GetPreviousObjectIds, which is the newest object left
                            // by the command.
                            ObjectId offsetLineId = modelSpace.Cast<ObjectId>().Where(r => !r.IsErased).ToList().Except(GetPreviousObjectIds()).ToList().Last();

                            using (FeatureLine v = offsetLineId.GetObject(OpenMode.ForWrite) as FeatureLine)
                            {
                                DaylightFrequencySettingsWrapper df = childWrapper.DaylightFrequencySettings;

                                // Extra points are added only when the along-line or along-curve
                                // option is set; otherwise the child keeps just the points
                                // produced by the offset.
                                if (df.InsertAlongLine || df.InsertAlongCurve)
                                {
                                    Point3dCollection resultList3 = v.GetPoints(FeatureLinePointType.AllPoints);

                                    // On a closed child the last point coincides with the start,
                                    // so a point 0.01 short of the 2D length replaces it. This
                                    // gives the last segment an end distance beyond its start
                                    // distance.
                                    if (v.Closed || v.StartPoint == v.EndPoint)
                                    {
                                        resultList3.RemoveAt(resultList3.Count - 1);
                                        Point3d p = v.GetPointAtDist(v.Length2D - 0.01);
                                        resultList3.Add(p);
                                    }

                                    // A spacing of zero or less skips this pass, which also keeps
                                    // the division below from being by zero.
                                    if (df.InsertAlongLine && df.LineDistanceValue > 0)
                                    {
                                        for (int i = 0; i < resultList3.Count - 1; i++)
                                        {
                                            Point3d point1 = resultList3[i];
                                            Point3d point2 = resultList3[i + 1];

                                            Point2d point121 = new Point2d(point1.X, point1.Y);
                                            Point2d point122 = new Point2d(point2.X, point2.Y);
                                            double a = point121.GetDistanceTo(point122);

                                            // This is the distance along the child between the two
                                            // vertices; for a straight segment it equals the 2D
                                            // chord a.
                                            double distanceBetweenPoints = v.GetDistAtPoint(point2) - v.GetDistAtPoint(point1);

                                            // A segment whose 2D chord matches its length along the
                                            // line, within the drawing tolerance, is treated as
                                            // straight. Any other segment is
                                            // treated as an arc and is handled in the curve pass
                                            // below.
                                            if (Math.Abs(a - distanceBetweenPoints) <= Autodesk.AutoCAD.Geometry.Tolerance.Global.EqualPoint)
                                            {
                                                // The segment is split into equal parts no longer
                                                // than the spacing. For example, a chord of 25 with
                                                // a spacing of 10 gives 2 points, each 25/3 ≈ 8.33
                                                // apart, at 8.33 and 16.67 from point1.
                                                int numberOfSegments = (int)(a / df.LineDistanceValue);
                                                double segmentDistance = a / (numberOfSegments + 1);
                                                double currentDistance = v.GetDistAtPoint(point1) + segmentDistance;

                                                for (int j = 0; j < numberOfSegments; j++)
                                                {
                                                    // Distances at or beyond the 2D length are not
                                                    // inserted, but the loop still counts them toward
                                                    // numberOfSegments.
                                                    if (currentDistance < v.Length2D)
                                                    {
                                                        // If inserting at one distance throws, that point is
                                                        // dropped and the spacing carries on.
                                                        try
                                                        {
                                                            Point3d point = v.GetPointAtDist(currentDistance);
                                                            v.InsertElevationPoint(point);
                                                        }
                                                        catch
                                                        {
                                                        }

                                                        currentDistance += segmentDistance;
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // This pass handles only segments whose length along the line
                                    // differs from their chord, and it spaces points by arc length
                                    // instead of by chord.
                                    if (df.InsertAlongCurve && df.CurveDistanceValue > 0)
                                    {
                                        for (int i = 0; i < resultList3.Count - 1; i++)
                                        {
                                            Point3d point1 = resultList3[i];
                                            Point3d point2 = resultList3[i + 1];

                                            Point2d point121 = new Point2d(point1.X, point1.Y);
                                            Point2d point122 = new Point2d(point2.X, point2.Y);

                                            double a = point121.GetDistanceTo(point122);
                                            double distanceBetweenPoints = v.GetDistAtPoint(point2) - v.GetDistAtPoint(point1);
                                            if (Math.Abs(a - distanceBetweenPoints) > Autodesk.AutoCAD.Geometry.Tolerance.Global.EqualPoint)
                                            {
                                                double firstPointDistance = v.GetDistAtPoint(point1);
                                                double secondPointDistance = v.GetDistAtPoint(point2);

                                                double sager = df.CurveDistanceValue;
                                                // For example, an arc 31.4 long with a curve spacing
                                                // of 5 gives 6 points, each 31.4/7 ≈ 4.49 apart
                                                // along the arc.
                                                int brojTacakaZaInsert = (int)(distanceBetweenPoints / sager);

                                                double segmentacija = distanceBetweenPoints / (brojTacakaZaInsert + 1);
                                                double tekucaUdaljenostt = firstPointDistance + segmentacija;

                                                for (int j = 0; j < brojTacakaZaInsert; j++)
                                                {
                                                    if (tekucaUdaljenostt < v.Length2D)
                                                    {
                                                        // As in the straight pass, a failed insertion is
                                                        // ignored and the next distance is still tried.
                                                        try
                                                        {
                                                            Point3d point = v.GetPointAtDist(tekucaUdaljenostt);
                                                            v.InsertElevationPoint(point);
                                                        }
                                                        catch
                                                        {
                                                        }

                                                        tekucaUdaljenostt += segmentacija;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                // SelectedSurface is used as a handle and resolved to an id in
                                // this database, without creating one. Every point on the child,
                                // including those just inserted, then takes its elevation from
                                // that surface.
                                ObjectId k = database.GetObjectId(false, childWrapper.SelectedSurface, 0);

                                v.AssignElevationsFromSurface(k, false);
                            }
                            // Only the intermediate copy is erased; the offset child stays in
                            // model space.
                            e.Erase();
                            return;
                        }
                    }
                }
            }
        }
        #endregion

        #region Sloped child line
        /// <summary>
        /// Creates a child feature line whose horizontal offset is the run needed to change by
        /// childWrapper.Elevation at childWrapper.Slope percent. The side comes from the side
        /// argument rather than the wrapper. The source is rebuilt and copied as in
        /// CreateOffsetChildLine, and elevations come through the OFFSET command rather than from a
        /// surface. Split points are added after the command on every new feature line, and the
        /// intermediate copy is erased before returning.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void CreateSlopedChildLine(Transaction transaction, ObjectId featureLineId, ChildFeatureLineWrapper childWrapper, ObjectId parentLineId, ChildSideSelectionEnum side)
        {
            Autodesk.AutoCAD.ApplicationServices.Document document = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Autodesk.AutoCAD.DatabaseServices.Database database = document.Database;
            Autodesk.AutoCAD.EditorInput.Editor editor = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;

            using (BlockTable blockTable = transaction.GetObject(database.BlockTableId, OpenMode.ForRead) as BlockTable)
            {
                using (BlockTableRecord modelSpace = transaction.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord)
                {

                    using (FeatureLine FeatureLine = featureLineId.GetObject(OpenMode.ForRead) as FeatureLine)
                    {
                        Point3dCollection POints = FeatureLine.GetPoints(FeatureLinePointType.AllPoints);
                        Dictionary<int, double> bulgeMapper = new Dictionary<int, double>();
                        using (document.TransactionManager.StartTransaction())
                        {
                            // The bulges are read from a clone outside the database, and the clone
                            // is disposed once the map is built, as in the offset variant.
                            FeatureLine closeToTempLine = FeatureLine.Clone() as FeatureLine;
                            Point3dCollection pointsInside = closeToTempLine.GetPoints(FeatureLinePointType.AllPoints);
                            for (int q = 0; q < pointsInside.Count; q++)
                            {
                                // A closed or end-to-start line gives its repeated last point the
                                // first segment's bulge; an open line gives it 0.
                                if (FeatureLine.Closed || FeatureLine.StartPoint == FeatureLine.EndPoint)
                                {
                                    if (q == pointsInside.Count - 1)
                                    {
                                        bulgeMapper.Add(q, closeToTempLine.GetBulge(0));
                                        continue;
                                    }
                                }

                                if (q == pointsInside.Count - 1)
                                {
                                    bulgeMapper.Add(q, 0);
                                    continue;
                                }
                                bulgeMapper.Add(q, closeToTempLine.GetBulge(q));
                            }
                            closeToTempLine.Dispose();
                        }
                        // The temporary polyline carries the plan shape and bulges;
                        // FeatureLine.Create turns it into a new feature line, after which the
                        // polyline is erased.
                        Polyline tempPolyLine = new Polyline();

                        for (int i = 0; i < POints.Count; i++)
                        {
                            Point3d point = POints[i];
                            if (FeatureLine.Closed || FeatureLine.StartPoint == FeatureLine.EndPoint)
                            {
                                if (i == POints.Count - 1)
                                {
                                    tempPolyLine.AddVertexAt(i, new Point2d(point.X, point.Y), bulgeMapper.Values.ElementAt(0), 0, 0);
                                    continue;
                                }
                            }

                            if (i == POints.Count - 1)
                            {
                                tempPolyLine.AddVertexAt(i, new Point2d(point.X, point.Y), 0, 0, 0);
                            }
                            else
                            {
                                tempPolyLine.AddVertexAt(i, new Point2d(point.X, point.Y), bulgeMapper.Values.ElementAt(i), 0, 0);
                            }
                        }

                        modelSpace.AppendEntity(tempPolyLine);
                        transaction.AddNewlyCreatedDBObject(tempPolyLine, true);
                        ObjectId gfLINE2 = FeatureLine.Create("", tempPolyLine.ObjectId);

                        tempPolyLine.Erase();

                        using (FeatureLine e = gfLINE2.GetObject(OpenMode.ForWrite) as FeatureLine)
                        {
                            Point3dCollection poo = e.GetPoints(FeatureLinePointType.AllPoints);
                            Point3dCollection oldPoints = FeatureLine.GetPoints(FeatureLinePointType.AllPoints);
                            // Point elevations are copied by index, skipping the repeated last
                            // point of a closed or end-to-start line.
                            for (int i = 0; i < oldPoints.Count; i++)
                            {
                                Point3d point = oldPoints[i];
                                if (FeatureLine.Closed || FeatureLine.StartPoint == FeatureLine.EndPoint)
                                {
                                    if (i == oldPoints.Count - 1)
                                    {
                                        continue;
                                    }
                                }

                                e.SetPointElevation(i, point.Z);
                            }

                            // Unlike the offset variant, no crossing points are added here; split
                            // handling happens after the command runs.
                            Point3dCollection elevationPoints = FeatureLine.GetPoints(FeatureLinePointType.ElevationPoint);

                            for (int i = 0; i < elevationPoints.Count; i++)
                            {
                                Point3d point = elevationPoints[i];
                                e.InsertElevationPoint(point);
                            }

                            Point3d e2 = new Point3d();
                            e2 = GetOffsetSidePoint(e, side, new Point3d());

                            double eleva = childWrapper.Elevation;
                            double SLOPE = childWrapper.Slope / 100;
                            // The slope is converted from a percentage to a ratio. For example, an
                            // elevation of -1.5 at a 2 percent slope gives |-1.5 / 0.02| = 75. A
                            // zero slope makes the quotient infinite in double arithmetic.
                            double ofsetajVrednost = Math.Abs(eleva / SLOPE);

                            // The elevation is passed as the fourth prompt value, where the offset
                            // variant passes 0.
                            editor.Command("_.OFFSET", ofsetajVrednost, ((DBObject)e).ObjectId, e2, eleva, "");

                            if (childWrapper.DaylightFrequencySettings.InsertAtSplit)
                            {

                                // Crossing points are computed for the source line and side; each
                                // point is paired with a vector, and both are passed to
                                // InsertSplitPoints.
                                Dictionary<Point3d, Vector3d> intersectPoints = GetSplitIntersections(transaction, modelSpace, parentLineId, FeatureLine, side);
                                // Every new object from the command is considered, not only the
                                // last one as in the offset variant.
                                List<ObjectId> newLineIds = modelSpace.Cast<ObjectId>().Where(r => !r.IsErased).ToList().Except(GetPreviousObjectIds()).ToList();

                                if (newLineIds.Count > 0)
                                {
                                    foreach (ObjectId a in newLineIds)
                                    {
                                        // Objects that are not feature lines come back null from
                                        // the cast and are skipped.
                                        using (FeatureLine R = a.GetObject(OpenMode.ForWrite) as FeatureLine)
                                        {
                                            if (R != null)
                                            {
                                                InsertSplitPoints(FeatureLine, R, intersectPoints, childWrapper);
                                            }
                                        }
                                    }
                                }
                            }

                            // The intermediate copy is erased, leaving only the objects created by
                            // OFFSET.
                            e.Erase();
                            return;
                        }
                    }
                }
            }
        }
        #endregion
    }
}
