/*
 * Rebuilds a Civil 3D feature line as a new one and then works on the copy. Vertex points and
 * per-vertex bulges are read from the source and laid into a temporary 2D Polyline.
 * FeatureLine.Create turns that polyline into a feature line, the polyline is erased, and the
 * source's vertex elevations and PI points are copied onto the new line. CombineLines then inserts
 * PI points at two stations, hands the line to QSELECTFLIP and returns its id, all inside a
 * transaction it commits itself. The two daylighting methods run inside the caller's transaction:
 * they shift the copy with _FEATURELINESHIFTALIGNMENT, optionally set elevations on feature lines
 * that are new in model space, and erase the copy at the end. They differ only in how the shift
 * offset is derived.
 */
using System.Collections.Generic;
using System.Linq;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil;
using Autodesk.Civil.DatabaseServices;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using TELBEZO.Wpf.Shared;
using TELBEZO.CIM.AutoGrader.Enums;

namespace TELBEZO.CIM.AutoGrader
{
    internal partial class AutoGrader : ProgressReporter
    {
        /// <summary>
        /// Returns the ObjectId of the rebuilt feature line. startStation and endStation are
        /// distances along the new line: PI points are inserted there, and both go to QSELECTFLIP
        /// in reverse order, end first.
        /// </summary>
        private static ObjectId CombineLines(ObjectId id, double startStation, double endStation)
        {
            Database database = id.Database;
            // The database comes from id, but the editor, and so the command run near the end,
            // belongs to the active document.
            Editor editor = AcadApp.DocumentManager.MdiActiveDocument.Editor;

            ObjectId outputFeatureLineId = ObjectId.Null;

            // This method owns its transaction. The polyline, the new feature line and the
            // polyline's erase take effect together at Commit. If anything throws first, disposing
            // the transaction without Commit rolls all of it back.
            using (Transaction tr = database.TransactionManager.StartTransaction())
            {
                using (BlockTable bt = tr.GetObject(database.BlockTableId, OpenMode.ForRead) as BlockTable)
                {
                    // Opened for write because the temporary polyline is appended to model space.
                    using (BlockTableRecord ms = tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord)
                    {
                        // ObjectId.GetObject opens through the top transaction, here tr. The
                        // source line is only read and never changed.
                        using (FeatureLine fl = id.GetObject(OpenMode.ForRead) as FeatureLine)
                        {
                            // These points give the polyline its XY. Their Z values are copied
                            // onto the new line later.
                            Point3dCollection coords = fl.GetPoints(FeatureLinePointType.AllPoints);
                            // Maps each vertex index to the bulge used for that vertex. Keys are
                            // added in order from 0 to Count-1, one per point.
                            var bulges = new Dictionary<int, double>();
                            // This nested transaction wraps the work on the clone and is never
                            // committed.
                            using (Transaction ta = database.TransactionManager.StartTransaction())
                            {
                                // Bulges are read from a clone, not from fl itself. The clone is
                                // disposed once the loop is done.
                                FeatureLine vertFL = fl.Clone() as FeatureLine;
                                Point3dCollection vertCoords = vertFL.GetPoints(FeatureLinePointType.AllPoints);

                                // Example: a line whose 5 points end where they start gets keys 0
                                // to 3 with their own bulges and key 4 with the bulge of segment
                                // 0. An open line of 5 points gets key 4 = 0, since no segment
                                // starts at its last vertex.
                                for (int i = 0; i < vertCoords.Count; i++)
                                {
                                    // A line is treated as closed when Closed is set or when its
                                    // start and end points are equal.
                                    if (fl.Closed || fl.StartPoint == fl.EndPoint)
                                    {
                                        if (i == vertCoords.Count - 1)
                                        {
                                            bulges.Add(i, vertFL.GetBulge(0));
                                            continue;
                                        }
                                    }

                                    if (i == vertCoords.Count - 1)
                                    {
                                        bulges.Add(i, 0);
                                        continue;
                                    }

                                    bulges.Add(i, vertFL.GetBulge(i));
                                }
                                vertFL.Dispose();
                            }
                            Polyline poly = new Polyline();
                            // The same closed/open split as the bulge loop. Each point becomes a
                            // 2D vertex at index i with zero start and end widths.
                            for (int i = 0; i < coords.Count; i++)
                            {
                                Point3d vertex = coords[i];
                                if (fl.Closed || fl.StartPoint == fl.EndPoint)
                                {
                                    if (i == coords.Count - 1)
                                    {
                                        // On a closed line the last vertex reuses the bulge stored
                                        // first, the one for key 0.
                                        poly.AddVertexAt(i, new Point2d(vertex.X, vertex.Y), bulges.Values.ElementAt(0), 0, 0);
                                        continue;
                                    }
                                }

                                if (i == coords.Count - 1)
                                {
                                    poly.AddVertexAt(i, new Point2d(vertex.X, vertex.Y), 0, 0, 0);
                                    continue;
                                }

                                // ElementAt picks by position in the dictionary's values. Entries
                                // were only added, in key order 0, 1, 2 and so on, so position i
                                // is used here as the bulge for vertex i.
                                poly.AddVertexAt(i, new Point2d(vertex.X, vertex.Y), bulges.Values.ElementAt(i), 0, 0);
                            }

                            // A new Polyline is open and Closed is never set here, so for a closed
                            // line this appends the start point as one more vertex. The outline
                            // ends back where it began. An open line gets no closing vertex.
                            if (fl.Closed && !poly.Closed)
                            {
                                poly.AddVertexAt(coords.Count, new Point2d(fl.StartPoint.X, fl.StartPoint.Y), 0, 0, 0);
                            }

                            // The polyline has to be in the database before its ObjectId can be
                            // handed to FeatureLine.Create.
                            ms.AppendEntity(poly);
                            tr.AddNewlyCreatedDBObject(poly, true);
                            // FeatureLine.Create is called with an empty name and takes the
                            // polyline's geometry. The polyline is erased right after and carries
                            // no elevations, so Z is set on the new line below.
                            ObjectId newFl = FeatureLine.Create("", poly.ObjectId);
                            poly.Erase();

                            using (FeatureLine newFlObj = newFl.GetObject(OpenMode.ForWrite) as FeatureLine)
                            {
                                // Copies each source vertex's Z onto the vertex with the same
                                // index on the new line. This relies on both lines listing their
                                // vertices in the same order.
                                Point3dCollection vertices = fl.GetPoints(FeatureLinePointType.AllPoints);
                                for (int i = 0; i < vertices.Count; i++)
                                {
                                    Point3d vertex = vertices[i];

                                    // An open line copies every index. A closed one skips its last
                                    // index: with 5 points, indices 0 to 3 get elevations and 4 is
                                    // left as the new line has it.
                                    if (!fl.Closed && !(fl.StartPoint == fl.EndPoint))
                                    {
                                        newFlObj.SetPointElevation(i, vertex.Z);
                                        continue;
                                    }

                                    if (i == vertices.Count - 1)
                                        continue;

                                    newFlObj.SetPointElevation(i, vertex.Z);

                                }

                                // Each PI point of the source is added as an elevation point on
                                // the new line. A failing insert is swallowed and the loop moves
                                // on, so one bad point does not stop the rest.
                                Point3dCollection piPoints = fl.GetPoints(FeatureLinePointType.PIPoint);
                                for (int i = 0; i < piPoints.Count; i++)
                                {
                                    Point3d vertex = piPoints[i];
                                    try
                                    {
                                        newFlObj.InsertElevationPoint(vertex);
                                    }
                                    catch
                                    {
                                    }
                                }

                                // Inserts PI points at startStation and endStation, measured along
                                // the new line. If GetPointAtDist or the insert throws, for
                                // example for a distance off the line, that point is just not
                                // added.
                                try
                                {
                                    newFlObj.InsertPIPoint(newFlObj.GetPointAtDist(startStation));
                                }
                                catch
                                {
                                }
                                try
                                {
                                    newFlObj.InsertPIPoint(newFlObj.GetPointAtDist(endStation));
                                }
                                catch { }
                                // Runs QSELECTFLIP synchronously on the new line with the _SE
                                // option, passing endStation before startStation.
                                editor.Command("_.QSELECTFLIP", newFlObj.ObjectId, "_SE", endStation, startStation);

                                // Set only after every step above has run. The id is returned once
                                // the transaction commits.
                                outputFeatureLineId = newFl;
                            }
                        }
                    }
                }
                tr.Commit();

            }
            return outputFeatureLineId;
        }

        /// <summary>
        /// Copies the child feature line at fLObjId, shifts the copy with
        /// _FEATURELINESHIFTALIGNMENT, optionally fixes elevations on new feature lines, then
        /// erases the copy. The shift uses fLObj.Distance and an offset of Slope percent of that
        /// distance. Everything happens in the caller's transaction tr, which is not committed
        /// here, so the caller decides whether any of it is kept.
        /// </summary>
        private static void CreateMultipleVertexOffsetWithDaylighting(Transaction tr, ObjectId fLObjId, ChildFeatureLineWrapper fLObj, ObjectId existingSurfaceId, ChildSideSelectionEnum side)
        {
            Document doc = AcadApp.DocumentManager.MdiActiveDocument;
            Database database = doc.Database;
            Editor editor = AcadApp.DocumentManager.MdiActiveDocument.Editor;
            // Opened through the top transaction. The source child line is only read.
            using (FeatureLine mainChildFL = fLObjId.GetObject(OpenMode.ForRead) as FeatureLine)
            {
                using (BlockTable bTable = tr.GetObject(database.BlockTableId, OpenMode.ForRead) as BlockTable)
                {
                    using (BlockTableRecord bTableRecord = tr.GetObject(bTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord)
                    {
                        Point3dCollection rawPoints = mainChildFL.GetPoints(FeatureLinePointType.AllPoints);
                        var bulges = new Dictionary<int, double>();
                        // The bulge table is built as in CombineLines. The last key of a closed or
                        // end-meets-start line gets segment 0's bulge; on an open line it gets 0.
                        using (Transaction ta = doc.TransactionManager.StartTransaction())
                        {
                            FeatureLine vertFL = mainChildFL.Clone() as FeatureLine;
                            Point3dCollection vertPoints = vertFL.GetPoints(FeatureLinePointType.AllPoints);

                            for (int i = 0; i < vertPoints.Count; i++)
                            {
                                if (mainChildFL.Closed || mainChildFL.StartPoint == mainChildFL.EndPoint)
                                {
                                    if (i == vertPoints.Count - 1)
                                    {
                                        bulges.Add(i, vertFL.GetBulge(0));
                                        continue;
                                    }
                                }
                                if (i == vertPoints.Count - 1)
                                {
                                    bulges.Add(i, 0);
                                    continue;
                                }
                                bulges.Add(i, vertFL.GetBulge(i));
                            }
                            vertFL.Dispose();
                        }

                        // Unlike CombineLines, no extra vertex back to the start point is appended
                        // for a closed line here.
                        Polyline poly = new Polyline();
                        for (int i = 0; i < rawPoints.Count; i++)
                        {
                            Point3d rawPoint = rawPoints[i];
                            if (mainChildFL.Closed || mainChildFL.StartPoint == mainChildFL.EndPoint)
                            {
                                if (i == rawPoints.Count - 1)
                                {
                                    poly.AddVertexAt(i, new Point2d(rawPoint.X, rawPoint.Y), bulges.Values.ElementAt(0), 0, 0);
                                    continue;
                                }
                            }

                            if (i == rawPoints.Count - 1)
                            {
                                poly.AddVertexAt(i, new Point2d(rawPoint.X, rawPoint.Y), 0, 0, 0);
                                continue;
                            }

                            poly.AddVertexAt(i, new Point2d(rawPoint.X, rawPoint.Y), bulges.Values.ElementAt(i), 0, 0);
                        }

                        bTableRecord.AppendEntity(poly);
                        tr.AddNewlyCreatedDBObject(poly, true);
                        // The polyline only carries the XY geometry. Once the feature line exists,
                        // the polyline is erased within tr.
                        ObjectId newFL = FeatureLine.Create("", poly.ObjectId);
                        poly.Erase();

                        using (FeatureLine newFLObj = newFL.GetObject(OpenMode.ForWrite) as FeatureLine)
                        {
                            newFLObj.GetPoints(FeatureLinePointType.AllPoints);
                            // Source elevations are copied by index. A closed line skips its last
                            // index; an open line sets every index.
                            Point3dCollection coordinates = mainChildFL.GetPoints(FeatureLinePointType.AllPoints);
                            for (int i = 0; i < coordinates.Count; i++)
                            {
                                Point3d c = coordinates[i];

                                if (!mainChildFL.Closed && !(mainChildFL.StartPoint == mainChildFL.EndPoint))
                                {
                                    newFLObj.SetPointElevation(i, c.Z);
                                    continue;
                                }

                                if (i == coordinates.Count - 1)
                                    continue;
                                newFLObj.SetPointElevation(i, c.Z);
                            }

                            // Each source PI point becomes an elevation point on the copy.
                            // Failures are swallowed one at a time.
                            Point3dCollection newPIs = mainChildFL.GetPoints(FeatureLinePointType.PIPoint);
                            for (int i = 0; i < newPIs.Count; i++)
                            {
                                Point3d c = newPIs[i];
                                try
                                {
                                    newFLObj.InsertElevationPoint(c);
                                }
                                catch {

                                }
                            }

                            Point3d elevTaggingPoint = new Point3d();

                            // GetElevationTaggingPoint chooses the point passed to the shift
                            // command from the copy and the chosen side. Its return value replaces
                            // the default Point3d passed in.
                            elevTaggingPoint = GetElevationTaggingPoint(newFLObj, side, elevTaggingPoint);

                            double frequency = fLObj.Distance;
                            // Slope is read as a percent of Distance. For example, Slope 2 and
                            // Distance 10 give 0.02 × 10 = 0.2. Distance itself is passed as
                            // frequency.
                            double offsetDistance = (fLObj.Slope / 100) * frequency;

                            // The command receives its inputs in this order: frequency, the copy's
                            // id, the tagging point and the offset, then an empty string to
                            // finish.
                            editor.Command("_FEATURELINESHIFTALIGNMENT", frequency, newFLObj.ObjectId, elevTaggingPoint, offsetDistance, "");

                            // Split elevations are computed and applied only when InsertAtSplit is
                            // set. Otherwise the shift result is left as it is.
                            if (fLObj.DaylightFrequencySettings.InsertAtSplit)
                            {
                                // Built from the source child line, the existing surface and the
                                // side. The resulting point-to-vector map is handed to
                                // SetElevationinNonVertexFeatureLine for each new line.
                                Dictionary<Point3d, Vector3d> splits = GetSplitElevationsWithTag(tr, bTableRecord, existingSurfaceId, mainChildFL, side);

                                // Finds feature lines in model space by DXF class name, compared
                                // upper-cased, and removes every id that
                                // GetExistingSurfaceFeatureLines returns. What remains is treated
                                // as newly created. The copy is not erased until after this loop.
                                List<ObjectId> newCreatedSFLIds = bTableRecord.Cast<ObjectId>().Where(n => n.ObjectClass.DxfName.ToUpper() == "AECC_FEATURE_LINE").ToList().Except(GetExistingSurfaceFeatureLines().ToList()).ToList();
                                if (newCreatedSFLIds.Count > 0)
                                {
                                    foreach (ObjectId sflId in newCreatedSFLIds)
                                    {
                                        // Opened for write so SetElevationinNonVertexFeatureLine
                                        // can change it. An id that does not open as a FeatureLine
                                        // is skipped by the null check.
                                        using (FeatureLine sfl = sflId.GetObject(OpenMode.ForWrite) as FeatureLine)
                                        {
                                            if (sfl != null)
                                            {
                                                SetElevationinNonVertexFeatureLine(mainChildFL, sfl, splits, fLObj);
                                            }
                                        }
                                    }
                                }
                            }

                            // The copy was only input for the shift command. It is erased in tr
                            // after any split elevations have been set.
                            newFLObj.Erase();

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same flow as CreateMultipleVertexOffsetWithDaylighting: rebuild a copy, copy
        /// elevations and PI points, shift, optionally fix split elevations, erase the copy. The
        /// only difference is the offset given to the shift command, which is fLObj.Elevation as
        /// given. Nothing is committed here; tr belongs to the caller.
        /// </summary>
        private static void CreateSingleOffsetWithDaylighting(Transaction tr, ObjectId fLObjId, ChildFeatureLineWrapper fLObj, ObjectId existingSurfaceId, ChildSideSelectionEnum side)
        {
            Document doc = AcadApp.DocumentManager.MdiActiveDocument;
            Database database = doc.Database;
            Editor editor = AcadApp.DocumentManager.MdiActiveDocument.Editor;
            using (FeatureLine mainChildFL = fLObjId.GetObject(OpenMode.ForRead) as FeatureLine)
            {
                using (BlockTable bTable = tr.GetObject(database.BlockTableId, OpenMode.ForRead) as BlockTable)
                {
                    using (BlockTableRecord bTableRecord = tr.GetObject(bTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord)
                    {
                        Point3dCollection rawPoints = mainChildFL.GetPoints(FeatureLinePointType.AllPoints);
                        var bulges = new Dictionary<int, double>();
                        // The bulge table and polyline follow the same closed/open rules as the
                        // other two methods. The last key of a closed line takes segment 0's
                        // bulge, and an open line's last vertex gets 0.
                        using (Transaction ta = doc.TransactionManager.StartTransaction())
                        {
                            FeatureLine vertFL = mainChildFL.Clone() as FeatureLine;
                            Point3dCollection vertPoints = vertFL.GetPoints(FeatureLinePointType.AllPoints);

                            for (int i = 0; i < vertPoints.Count; i++)
                            {
                                if (mainChildFL.Closed || mainChildFL.StartPoint == mainChildFL.EndPoint)
                                {
                                    if (i == vertPoints.Count - 1)
                                    {
                                        bulges.Add(i, vertFL.GetBulge(0));
                                        continue;
                                    }
                                }

                                if (i == vertPoints.Count - 1)
                                {
                                    bulges.Add(i, 0);
                                    continue;
                                }

                                bulges.Add(i, vertFL.GetBulge(i));
                            }
                            vertFL.Dispose();
                        }

                        // As in the multiple-vertex variant, no closing vertex back to the start
                        // point is appended for a closed line.
                        Polyline poly = new Polyline();
                        for (int i = 0; i < rawPoints.Count; i++)
                        {
                            Point3d rawPoint = rawPoints[i];
                            if (mainChildFL.Closed || mainChildFL.StartPoint == mainChildFL.EndPoint)
                            {
                                if (i == rawPoints.Count - 1)
                                {
                                    poly.AddVertexAt(i, new Point2d(rawPoint.X, rawPoint.Y), bulges.Values.ElementAt(0), 0, 0);
                                    continue;
                                }
                            }

                            if (i == rawPoints.Count - 1)
                            {
                                poly.AddVertexAt(i, new Point2d(rawPoint.X, rawPoint.Y), 0, 0, 0);
                                continue;
                            }
                            poly.AddVertexAt(i, new Point2d(rawPoint.X, rawPoint.Y), bulges.Values.ElementAt(i), 0, 0);
                        }

                        bTableRecord.AppendEntity(poly);
                        tr.AddNewlyCreatedDBObject(poly, true);
                        // The polyline is erased right after the feature line is created from it.
                        // Elevations come only from the copy loop below.
                        ObjectId newFL = FeatureLine.Create("", poly.ObjectId);
                        poly.Erase();

                        using (FeatureLine newFLObj = newFL.GetObject(OpenMode.ForWrite) as FeatureLine)
                        {
                            newFLObj.GetPoints(FeatureLinePointType.AllPoints);
                            // Elevations are copied by index from the source child line, with a
                            // closed line's last index skipped.
                            Point3dCollection coordinates = mainChildFL.GetPoints(FeatureLinePointType.AllPoints);
                            for (int i = 0; i < coordinates.Count; i++)
                            {
                                Point3d c = coordinates[i];

                                if (!mainChildFL.Closed && !(mainChildFL.StartPoint == mainChildFL.EndPoint))
                                {
                                    newFLObj.SetPointElevation(i, c.Z);
                                    continue;
                                }

                                if (i == coordinates.Count - 1)
                                    continue;
                                newFLObj.SetPointElevation(i, c.Z);
                            }

                            // Source PI points become elevation points on the copy. Any insert
                            // that throws is ignored and the next point is tried.
                            Point3dCollection newPIs = mainChildFL.GetPoints(FeatureLinePointType.PIPoint);
                            for (int i = 0; i < newPIs.Count; i++)
                            {
                                Point3d c = newPIs[i];

                                try
                                {
                                    newFLObj.InsertElevationPoint(c);
                                }
                                catch {

                                }
                            }

                            Point3d elevTaggingPoint = new Point3d();

                            elevTaggingPoint = GetElevationTaggingPoint(newFLObj, side, elevTaggingPoint);
                            double frequency = fLObj.Distance;

                            // Taken as is, with no slope math. An Elevation of 0.5 is passed as an
                            // offset of 0.5, whatever Distance is.
                            double offsetDistance = fLObj.Elevation;
                            // Same command and argument order as the multiple-vertex variant:
                            // frequency, copy id, tagging point, offset, then an empty string to
                            // end.
                            editor.Command("_FEATURELINESHIFTALIGNMENT", frequency, newFLObj.ObjectId, elevTaggingPoint, offsetDistance, "");

                            if (fLObj.DaylightFrequencySettings.InsertAtSplit)
                            {
                                // Only reached when InsertAtSplit is set. The split map comes from
                                // the source child line, the surface and the side.
                                Dictionary<Point3d, Vector3d> splits = GetSplitElevationsWithTag(tr, bTableRecord, existingSurfaceId, mainChildFL, side);

                                // New feature lines are found by DXF name minus those
                                // GetExistingSurfaceFeatureLines lists, while the copy is still in
                                // model space.
                                List<ObjectId> newCreatedSFLIds = bTableRecord.Cast<ObjectId>().Where(n => n.ObjectClass.DxfName.ToUpper() == "AECC_FEATURE_LINE").ToList().Except(GetExistingSurfaceFeatureLines().ToList()).ToList();
                                if (newCreatedSFLIds.Count > 0)
                                {
                                    foreach (ObjectId sflId in newCreatedSFLIds)
                                    {
                                        using (FeatureLine sfl = sflId.GetObject(OpenMode.ForWrite) as FeatureLine)
                                        {
                                            if (sfl != null)
                                            {
                                                SetElevationinNonVertexFeatureLine(mainChildFL, sfl, splits, fLObj);
                                            }
                                        }
                                    }
                                }
                            }
                            // Erases the temporary copy in the caller's transaction after the
                            // shift and any split-elevation updates.
                            newFLObj.Erase();
                        }
                    }
                }
            }
        }
    }
}
