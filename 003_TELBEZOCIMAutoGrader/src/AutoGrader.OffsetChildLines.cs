/*
 * Builds working copies of Civil 3D feature lines and uses them to make child lines. Each copy is
 * rebuilt through a temporary 2D polyline that carries the source's PI positions and arc bulges,
 * then gets the source's PI elevations and elevation points. CopySingleFeatureLineMasterVertices
 * does this in its own transaction, which it commits. It then adds PI points at two distances and
 * runs a master-point deletion command on the copy. The two formatChildLineForDaylight methods
 * repeat the copy inside the caller's transaction, run a grading-at-offset command from it, can
 * pass each new model-space feature line to stealFeatureLineByChildPoint, and then erase the copy.
 * They differ only in how the grading elevation is found; childContingencyObjsIsValid is a
 * standalone check on an ObjectId.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.CIM.AutoGrader.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using Polyline = Autodesk.AutoCAD.DatabaseServices.Polyline;

namespace TELBEZO.CIM.AutoGrader
{

    partial class AutoGrader : TELBEZO.Wpf.Shared.ProgressReporter
    {
        /// <summary>
        /// This method creates a new feature line by copying the specific feature line given and then manually inserting a PI point at the master vertices.
        /// </summary>
        /// <param name="featureLineID"></param>
        /// <param name="beginStationChange"></param>
        /// <param name="endStationChange"></param>
        /// <returns>Returns an object ID for the newly made feature line.</returns>

        private static ObjectId CopySingleFeatureLineMasterVertices(ObjectId featureLineID, double beginStationChange, double endStationChange)
        {
            // Uses the source line's own database, so the copy lands in that database's model
            // space; only the Editor comes from the active document, and it is used just for the
            // final command.
            Database db = featureLineID.Database;
            Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;
            // Stays Null until the copied feature line exists; it is assigned just before the
            // outer transaction commits.
            ObjectId childFeatureLineID = ObjectId.Null;

            // The copy's creation and all later edits happen in this transaction and are kept only
            // by the Commit at the end of the method.
            using (Transaction myT = db.TransactionManager.StartTransaction())
            {
                using (BlockTable bt = myT.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable)
                {
                    // Model space is opened for write because the temporary polyline is appended
                    // to it.
                    using (BlockTableRecord btRec = myT.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord)
                    {
                        using (FeatureLine featLine = featureLineID.GetObject(OpenMode.ForRead) as FeatureLine)
                        {
                            // PI vertices of the source: their X and Y become the polyline
                            // vertices below, while their Z is applied later through
                            // SetPointElevation.
                            Point3dCollection pointsCollection = featLine.GetPoints(FeatureLinePointType.PIPoint);

                            //https://forums.autodesk.com/t5/autocad-civil-3d-forum/how-to-obtain-and-set-a-feature-line-s-bulge-angle/td-p/7688845

                            Dictionary<int, double> vertexBulgeDictionary = new Dictionary<int, double>();
                            // Bulges are read from a clone of the source inside a nested
                            // transaction; the clone is disposed and this transaction ends without
                            // a commit.
                            using (var t = db.TransactionManager.StartTransaction())
                            {
                                FeatureLine fl = featLine.Clone() as FeatureLine;
                                Point3dCollection pts = fl.GetPoints(FeatureLinePointType.PIPoint);

                                // Key i holds the bulge of the segment leaving PI i. For four PIs
                                // on an open line the result is {0:b0, 1:b1, 2:b2, 3:0}, since the
                                // last vertex starts no segment; on a closed or coincident-end
                                // line the last key gets GetBulge(0) instead, giving {0:b0, 1:b1,
                                // 2:b2, 3:b0}.
                                for (int i = 0; i < pts.Count; i++)
                                {
                                    // A line is treated as closed here when its Closed flag is set
                                    // or when its start and end points compare equal.
                                    if (featLine.Closed || featLine.StartPoint == featLine.EndPoint)
                                    {
                                        if (i == pts.Count - 1)
                                        {
                                            vertexBulgeDictionary.Add(i, fl.GetBulge(0));
                                            continue;
                                        }
                                    }

                                    if (i == pts.Count - 1)
                                    {
                                        vertexBulgeDictionary.Add(i, 0);
                                    }
                                    else
                                    {
                                        vertexBulgeDictionary.Add(i, fl.GetBulge(i));
                                    }

                                }
                                fl.Dispose();
                            }

                            // A new Polyline starts open; it serves only as the template for
                            // FeatureLine.Create and is erased once the feature line exists.
                            Polyline pline = new Polyline();

                            // Adds one 2D vertex per PI in the same index order, taking each bulge
                            // from the dictionary by position; Z is dropped at this stage.
                            for (int i = 0; i < pointsCollection.Count; i++)
                            {
                                Point3d pt = pointsCollection[i];

                                if (featLine.Closed || featLine.StartPoint == featLine.EndPoint)
                                {
                                    if (i == pointsCollection.Count - 1)
                                    {
                                        // On closed or coincident-end lines the last vertex takes
                                        // the first entry's bulge, the same value stored for the
                                        // last key above.
                                        pline.AddVertexAt(i, new Point2d(pt.X, pt.Y), vertexBulgeDictionary.Values.ElementAt(0), 0, 0);
                                        continue;
                                    }
                                }


                                if (i == pointsCollection.Count - 1)
                                {
                                    // On open lines the last vertex gets a zero bulge, because no
                                    // segment leaves it.
                                    pline.AddVertexAt(i, new Point2d(pt.X, pt.Y), 0, 0, 0);
                                }
                                else
                                {
                                    pline.AddVertexAt(i, new Point2d(pt.X, pt.Y), vertexBulgeDictionary.Values.ElementAt(i), 0, 0);

                                }

                            }

                            // pline.Closed is never set above, so this runs for every source with
                            // Closed set and appends its start point as an extra final vertex; a
                            // source whose ends only coincide gets no extra vertex.
                            if (featLine.Closed && pline.Closed == false)
                            {
                                pline.AddVertexAt(pointsCollection.Count, new Point2d(featLine.StartPoint.X, featLine.StartPoint.Y), 0, 0, 0);
                            }

                            // The polyline has to be in the database before FeatureLine.Create can
                            // take its ObjectId.
                            btRec.AppendEntity(pline);
                            myT.AddNewlyCreatedDBObject(pline, true);

                            // Creates the feature line from the polyline with an empty string as
                            // its name; this ID is what the method returns.
                            ObjectId copiedPolylineFeatureLineID = FeatureLine.Create("", pline.ObjectId);

                            // The template is erased right after the feature line is made from it,
                            // leaving only the new feature line in model space.
                            pline.Erase();

                            // ObjectId.GetObject opens the line through the top transaction, which
                            // here is myT.
                            using (FeatureLine copiedLine = copiedPolylineFeatureLineID.GetObject(OpenMode.ForWrite) as FeatureLine)
                            {
                                // Copies each source PI's Z to the same index on the copy. For
                                // closed or coincident-end lines the last index is skipped: with
                                // PIs 0 to 3, only 0, 1 and 2 are set.
                                Point3dCollection copyFlCollection = featLine.GetPoints(FeatureLinePointType.PIPoint);

                                for (int i = 0; i < copyFlCollection.Count; i++)
                                {
                                    Point3d point = copyFlCollection[i];
                                    if (featLine.Closed == false && !(featLine.StartPoint == featLine.EndPoint))
                                    {
                                        copiedLine.SetPointElevation(i, point.Z);
                                    }
                                    else
                                    {
                                        if (i == copyFlCollection.Count - 1)
                                        {
                                            continue;
                                        }
                                        copiedLine.SetPointElevation(i, point.Z);
                                    }
                                }

                                // Adds the source's elevation points to the copy one at a time; a
                                // point whose insertion throws is skipped silently and the rest
                                // are still inserted.
                                Point3dCollection copyMvCollection = featLine.GetPoints(FeatureLinePointType.ElevationPoint);
                                for (int i = 0; i < copyMvCollection.Count; i++)
                                {
                                    Point3d point = copyMvCollection[i];
                                    try
                                    {
                                        copiedLine.InsertElevationPoint(point);
                                    }
                                    catch { }
                                }



                                // Adds a PI at distance beginStationChange along the copy. If
                                // GetPointAtDist or InsertPIPoint throws, for example for a
                                // distance past the end of the line, no PI is added and the method
                                // carries on.
                                try
                                {
                                    Point3d pointToInsertStart = copiedLine.GetPointAtDist(beginStationChange);
                                    copiedLine.InsertPIPoint(pointToInsertStart);
                                }
                                catch
                                {

                                }

                                // Same for endStationChange; the two insertions are independent,
                                // so one can succeed while the other fails.
                                try
                                {
                                    Point3d pointToInsertEnd = copiedLine.GetPointAtDist(endStationChange);
                                    copiedLine.InsertPIPoint(pointToInsertEnd);
                                }
                                catch
                                {

                                }

                                // Runs the Civil 3D command on the copy, passing the delete option
                                // and then the end and begin distances in that order, while myT is
                                // still open and not yet committed.
                                ed.Command("_AeccDeleteMasterPoints", copiedLine.ObjectId, "_PointsToDelete=MasterAndGradePoints", endStationChange, beginStationChange);

                                // Reached only when every edit above has run without an uncaught
                                // exception.
                                childFeatureLineID = copiedPolylineFeatureLineID;
                            }
                        }
                    }
                }
                // The commit keeps the new feature line, its elevations and inserted PIs, and the
                // erasure of the template polyline.
                myT.Commit();
            }
            return childFeatureLineID;
        }


        //https://forums.autodesk.com/t5/autocad-civil-3d-forum/get-an-empty-objectid/td-p/7553893

        public static bool childContingencyObjsIsValid(ObjectId testObjectId)
        {
            // Returns true only when the ID is non-null, not erased, not effectively erased and
            // reports IsValid. The null check comes first, so a Null ID is rejected before any of
            // its properties are read.
            if (testObjectId != ObjectId.Null)
            {
                // If it has been erased...
                if (testObjectId.IsErased)
                {
                    // ... it's not valid...
                    return (false);
                }

                // If it has been effectively erased...
                if (testObjectId.IsEffectivelyErased)
                {
                    // ... it's not valid...
                    return (false);
                }

                // If it's valid...
                if (testObjectId.IsValid)
                {


                    // It's OKAY!
                    return (true);
                }
            }
            else
            {
                // Not valid, if it is ObjectId.Null

                return (false);
            }
            // Reached when a non-null ID is neither erased nor effectively erased but IsValid is
            // false.
            return false;
        }


        /// <summary>
        /// Builds the same working copy as CopySingleFeatureLineMasterVertices, but in the caller's
        /// transaction and in the active document's model space, then grades from it at an offset.
        /// The elevation comes from a slope percentage. The caller's transaction is not committed
        /// here, and the copy is erased at the end.
        /// </summary>
        private static void formatChildLineForDaylightMethodOld(Transaction transaction, ObjectId featureLineID, ChildFeatureLineWrapper childFeatureLineClass, ObjectId alignmentID, ChildSideSelectionEnum acSide)
        {
            // db is the active document's database, which may differ from featureLineID's; model
            // space is taken from it.
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;

            // ObjectId.GetObject opens the source through the database's top transaction rather
            // than through the transaction parameter directly.
            using (FeatureLine myFeatureLine = featureLineID.GetObject(OpenMode.ForRead) as FeatureLine)
            {
                using (BlockTable bt = transaction.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable)
                {
                    using (BlockTableRecord btRec = transaction.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord)
                    {
                        Point3dCollection pointsCollection = myFeatureLine.GetPoints(FeatureLinePointType.PIPoint);

                        //https://forums.autodesk.com/t5/autocad-civil-3d-forum/how-to-obtain-and-set-a-feature-line-s-bulge-angle/td-p/7688845

                        Dictionary<int, double> vertexBulgeDictionary = new Dictionary<int, double>();
                        // Bulges are captured as in CopySingleFeatureLineMasterVertices: from a
                        // clone in a nested transaction with no commit, one entry per PI. The last
                        // entry comes from index 0 on closed or coincident-end lines and is zero
                        // otherwise.
                        using (var t = doc.TransactionManager.StartTransaction())
                        {
                            FeatureLine fl = myFeatureLine.Clone() as FeatureLine;
                            Point3dCollection pts = fl.GetPoints(FeatureLinePointType.PIPoint);

                            for (int i = 0; i < pts.Count; i++)
                            {
                                if (myFeatureLine.Closed || myFeatureLine.StartPoint == myFeatureLine.EndPoint)
                                {
                                    if (i == pts.Count - 1)
                                    {
                                        vertexBulgeDictionary.Add(i, fl.GetBulge(0));
                                        continue;
                                    }
                                }

                                if (i == pts.Count - 1)
                                {
                                    vertexBulgeDictionary.Add(i, 0);
                                }
                                else
                                {
                                    vertexBulgeDictionary.Add(i, fl.GetBulge(i));
                                }

                            }
                            fl.Dispose();
                        }
                        //end https://forums.autodesk.com/t5/autocad-civil-3d-forum/how-to-obtain-and-set-a-feature-line-s-bulge-angle/td-p/7688845

                        Polyline pline = new Polyline();

                        // One 2D vertex per PI with the captured bulges; unlike
                        // CopySingleFeatureLineMasterVertices, no extra closing vertex is appended
                        // for lines with Closed set.
                        for (int i = 0; i < pointsCollection.Count; i++)
                        {
                            Point3d pt = pointsCollection[i];

                            if (myFeatureLine.Closed || myFeatureLine.StartPoint == myFeatureLine.EndPoint)
                            {
                                if (i == pointsCollection.Count - 1)
                                {
                                    pline.AddVertexAt(i, new Point2d(pt.X, pt.Y), vertexBulgeDictionary.Values.ElementAt(0), 0, 0);
                                    continue;
                                }
                            }


                            if (i == pointsCollection.Count - 1)
                            {
                                pline.AddVertexAt(i, new Point2d(pt.X, pt.Y), 0, 0, 0);
                            }
                            else
                            {
                                pline.AddVertexAt(i, new Point2d(pt.X, pt.Y), vertexBulgeDictionary.Values.ElementAt(i), 0, 0);

                            }

                        }

                        // Appended and registered with the caller's transaction so
                        // FeatureLine.Create can read it; it is erased right after.
                        btRec.AppendEntity(pline);
                        transaction.AddNewlyCreatedDBObject(pline, true);

                        ObjectId copiedPolylineFeatureLineID = FeatureLine.Create("", pline.ObjectId);

                        pline.Erase();

                        using (FeatureLine copiedLine = copiedPolylineFeatureLineID.GetObject(OpenMode.ForWrite) as FeatureLine)
                        {
                            copiedLine.GetPoints(FeatureLinePointType.PIPoint);
                            Point3dCollection copyFlCollection = myFeatureLine.GetPoints(FeatureLinePointType.PIPoint);

                            // PI elevations are copied by index, with the last index skipped on
                            // closed or coincident-end lines.
                            for (int i = 0; i < copyFlCollection.Count; i++)
                            {
                                Point3d point = copyFlCollection[i];
                                if (myFeatureLine.Closed == false && !(myFeatureLine.StartPoint == myFeatureLine.EndPoint))
                                {
                                    copiedLine.SetPointElevation(i, point.Z);
                                }
                                else
                                {
                                    if (i == copyFlCollection.Count - 1)
                                    {
                                        continue;
                                    }

                                    copiedLine.SetPointElevation(i, point.Z);
                                }
                            }


                            // Elevation points are copied one by one, and failed insertions are
                            // ignored.
                            Point3dCollection copyFlCollection2 = myFeatureLine.GetPoints(FeatureLinePointType.ElevationPoint);
                            for (int i = 0; i < copyFlCollection2.Count; i++)
                            {
                                Point3d point = copyFlCollection2[i];
                                try
                                {
                                    copiedLine.InsertElevationPoint(point);
                                }
                                catch { }
                            }

                            Point3d offsetPointWithElevation = new Point3d();
                            // OffsetFromAlignmentConvertPointBack supplies the point passed to the
                            // grading command, worked out from the copy and acSide.
                            offsetPointWithElevation = OffsetFromAlignmentConvertPointBack(copiedLine, acSide);

                            // Distance is both the grading offset and the run used for the
                            // slope-based elevation on the next line.
                            double offsetDistance = childFeatureLineClass.Distance;
                            // Slope is read as a percentage, so the value is Slope/100 times the
                            // distance: a slope of 2 at an offset of 10 gives 0.2, and a negative
                            // slope gives a negative value.
                            double elevationForGrading = (childFeatureLineClass.Slope / 100) * offsetDistance;
                            // Arguments answer the command's prompts in order: distance, the copy,
                            // the point and the elevation, then an empty string, which acts as
                            // Enter.
                            ed.Command("_GradingCreateAtOffsetAndElevation", offsetDistance, copiedLine.ObjectId, offsetPointWithElevation, elevationForGrading, "");

                            // Split handling runs only when the child's daylight frequency
                            // settings ask for insertion at splits.
                            if (childFeatureLineClass.DaylightFrequencySettings.InsertAtSplit)
                            {
                                // Gets a map from point to vector for the source line; the same
                                // map is passed unchanged to stealFeatureLineByChildPoint for
                                // every split piece.
                                Dictionary<Point3d, Vector3d> sideSlopesForFeatureLine = InsertingAtChildSplitPointsMethod(transaction, btRec, alignmentID, myFeatureLine, acSide);

                                //This gets a list of feature lines
                                var splitFeatureLinePolylines = btRec.Cast<ObjectId>().Where(n => n.ObjectClass == RXClass.GetClass(typeof(FeatureLine))).ToList().Except(InsertedChildPolylines()).ToList();

                                // Only feature lines in model space not already recorded by
                                // InsertedChildPolylines are treated as new split pieces.
                                if (splitFeatureLinePolylines.Count > 0)
                                {
                                    // Each piece is opened for write, and IDs that do not open as
                                    // a FeatureLine are skipped by the null check.
                                    foreach (var feat in splitFeatureLinePolylines)
                                    {
                                        using (FeatureLine object2 = feat.GetObject(OpenMode.ForWrite) as FeatureLine)
                                        {
                                            if (object2 != null)
                                            {
                                                // Called once per piece with the same source line,
                                                // slope map and child settings.
                                                stealFeatureLineByChildPoint(myFeatureLine, object2, sideSlopesForFeatureLine, childFeatureLineClass);

                                            }
                                        }
                                    }
                                }
                            }

                            // The working copy is erased within the caller's transaction once
                            // grading and split handling have used it.
                            copiedLine.Erase();
                        }
                    }
                }
            }

            return;
        }

        /// <summary>
        /// Same sequence as formatChildLineForDaylightMethodOld, except that the grading elevation
        /// is taken directly from the child settings' Elevation and is not derived from slope and
        /// distance.
        /// </summary>
        private static void formatChildLineForDaylightMethod(Transaction transaction, ObjectId featureLineID, ChildFeatureLineWrapper childFeatureLineClass, ObjectId alignmentID, ChildSideSelectionEnum acSide)
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;

            using (FeatureLine myFeatureLine = featureLineID.GetObject(OpenMode.ForRead) as FeatureLine)
            {
                using (BlockTable bt = transaction.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable)
                {
                    using (BlockTableRecord btRec = transaction.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord)
                    {
                        Point3dCollection pointsCollection = myFeatureLine.GetPoints(FeatureLinePointType.PIPoint);

                        //https://forums.autodesk.com/t5/autocad-civil-3d-forum/how-to-obtain-and-set-a-feature-line-s-bulge-angle/td-p/7688845

                        Dictionary<int, double> vertexBulgeDictionary = new Dictionary<int, double>();
                        // Per-PI bulges are captured exactly as in the other two methods, from a
                        // clone that is disposed before the nested transaction ends.
                        using (var t = doc.TransactionManager.StartTransaction())
                        {
                            FeatureLine fl = myFeatureLine.Clone() as FeatureLine;
                            Point3dCollection pts = fl.GetPoints(FeatureLinePointType.PIPoint);

                            for (int i = 0; i < pts.Count; i++)
                            {
                                if (myFeatureLine.Closed || myFeatureLine.StartPoint == myFeatureLine.EndPoint)
                                {
                                    if (i == pts.Count - 1)
                                    {
                                        vertexBulgeDictionary.Add(i, fl.GetBulge(0));
                                        continue;
                                    }
                                }

                                if (i == pts.Count - 1)
                                {
                                    vertexBulgeDictionary.Add(i, 0);
                                }
                                else
                                {
                                    vertexBulgeDictionary.Add(i, fl.GetBulge(i));
                                }

                            }
                            fl.Dispose();
                        }

                        Polyline pline = new Polyline();

                        // One 2D vertex per PI; as in the older variant, no closing vertex is
                        // appended for lines with Closed set.
                        for (int i = 0; i < pointsCollection.Count; i++)
                        {
                            Point3d pt = pointsCollection[i];

                            if (myFeatureLine.Closed || myFeatureLine.StartPoint == myFeatureLine.EndPoint)
                            {
                                if (i == pointsCollection.Count - 1)
                                {
                                    pline.AddVertexAt(i, new Point2d(pt.X, pt.Y), vertexBulgeDictionary.Values.ElementAt(0), 0, 0);
                                    continue;
                                }
                            }


                            if (i == pointsCollection.Count - 1)
                            {
                                pline.AddVertexAt(i, new Point2d(pt.X, pt.Y), 0, 0, 0);
                            }
                            else
                            {
                                pline.AddVertexAt(i, new Point2d(pt.X, pt.Y), vertexBulgeDictionary.Values.ElementAt(i), 0, 0);

                            }

                        }

                        // The template must be in the database before FeatureLine.Create can use
                        // its ID, and it is erased immediately afterwards.
                        btRec.AppendEntity(pline);
                        transaction.AddNewlyCreatedDBObject(pline, true);

                        ObjectId copiedPolylineFeatureLineID = FeatureLine.Create("", pline.ObjectId);

                        pline.Erase();

                        using (FeatureLine copiedLine = copiedPolylineFeatureLineID.GetObject(OpenMode.ForWrite) as FeatureLine)
                        {
                            copiedLine.GetPoints(FeatureLinePointType.PIPoint);
                            Point3dCollection copyFlCollection = myFeatureLine.GetPoints(FeatureLinePointType.PIPoint);

                            // Copies PI elevations by index; on closed or coincident-end lines the
                            // repeated last PI is not set.
                            for (int i = 0; i < copyFlCollection.Count; i++)
                            {
                                Point3d point = copyFlCollection[i];
                                if (myFeatureLine.Closed == false && !(myFeatureLine.StartPoint == myFeatureLine.EndPoint))
                                {
                                    copiedLine.SetPointElevation(i, point.Z);
                                }
                                else
                                {
                                    if (i == copyFlCollection.Count - 1)
                                    {
                                        continue;
                                    }

                                    copiedLine.SetPointElevation(i, point.Z);
                                }
                            }


                            // Elevation points whose insertion throws are skipped, so the copy may
                            // carry fewer of them than the source.
                            Point3dCollection copyFlCollection2 = myFeatureLine.GetPoints(FeatureLinePointType.ElevationPoint);
                            for (int i = 0; i < copyFlCollection2.Count; i++)
                            {
                                Point3d point = copyFlCollection2[i];
                                try
                                {
                                    copiedLine.InsertElevationPoint(point);
                                }
                                catch { }
                            }

                            Point3d offsetPointWithElevation = new Point3d();
                            offsetPointWithElevation = OffsetFromAlignmentConvertPointBack(copiedLine, acSide);

                            double offsetDistance = childFeatureLineClass.Distance;
                            // Elevation is used as given, with no scaling by distance: Distance 10
                            // and Elevation 0.5 pass 10 and 0.5 straight to the command.
                            double elevationForGrading = childFeatureLineClass.Elevation;
                            ed.Command("_GradingCreateAtOffsetAndElevation", offsetDistance, copiedLine.ObjectId, offsetPointWithElevation, elevationForGrading, "");

                            // Split handling is skipped entirely unless InsertAtSplit is set.
                            if (childFeatureLineClass.DaylightFrequencySettings.InsertAtSplit)
                            {
                                Dictionary<Point3d, Vector3d> sideSlopesForFeatureLine = InsertingAtChildSplitPointsMethod(transaction, btRec, alignmentID, myFeatureLine, acSide);

                                // The new split pieces are the model-space feature lines that are not
                                // in InsertedChildPolylines.
                                var splitFeatureLinePolylines = btRec.Cast<ObjectId>()
                                .Where(n => n.ObjectClass == RXClass.GetClass(typeof(FeatureLine))).ToList()
                                .Except(InsertedChildPolylines())
                                .ToList();

                                // Each new piece is passed to stealFeatureLineByChildPoint along
                                // with the source line, the slope map and the child settings.
                                if (splitFeatureLinePolylines.Count > 0)
                                {
                                    foreach (var feat in splitFeatureLinePolylines)
                                    {
                                        using (var object2 = feat.GetObject(OpenMode.ForWrite) as FeatureLine)
                                        {
                                            if (object2 != null)
                                            {
                                                stealFeatureLineByChildPoint(myFeatureLine, object2, sideSlopesForFeatureLine, childFeatureLineClass);
                                            }
                                        }
                                    }
                                }
                            }

                            // Erasing the copy here means only the grading results and any split
                            // handling remain once the caller commits.
                            copiedLine.Erase();
                        }
                    }
                }
            }
        }
    }
}
