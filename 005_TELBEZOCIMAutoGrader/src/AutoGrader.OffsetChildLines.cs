/*
 * Builds temporary copies of a Civil 3D feature line and derives new feature lines from them.
 * Three methods share one pattern. They read the source line's per-vertex bulges from an
 * uncommitted clone, rebuild the plan shape as a lightweight Polyline in model space, turn that
 * polyline into a feature line and erase the polyline. They then copy the source's point
 * elevations and elevation points onto the copy. The station method adds PI points at two
 * distances, runs BreakFeatures, commits and returns the copy's id; the two offset methods run
 * OffsetFeature from the copy toward a chosen side, can add split-point elevations to the
 * resulting lines, and erase the copy inside the caller's transaction. IsObjectIdValid is a
 * standalone check on an id.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using TELBEZO.CIM.AutoGrader.Enums;
using TELBEZO.Wpf.Shared;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.CIM.AutoGrader
{
    /// <summary>
    /// Main AutoGrader class.
    /// </summary>
    internal partial class AutoGrader : ProgressReporter
    {
        #region Constructors and Public Properties

        /// <summary>
        /// Gets the current AutoCAD Document object.
        /// </summary>

        private static ObjectId CreateTemporaryParentLineByStation(ObjectId parentLineId, double minRange, double maxRange)
        {
            // Copies the parent feature line and breaks the copy at two distances measured along
            // it from its start, using and committing its own transaction; the returned id is the
            // copy that was passed to BreakFeatures. Unlike the offset methods, a closed parent
            // gets one extra closing vertex here.
            Database db = parentLineId.Database;
            // The editor comes from the active document while db comes from the id, so both are
            // expected to be the same drawing; the editor is only used to send BreakFeatures.
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            ObjectId pLineId = ObjectId.Null;
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                BlockTable bt = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
                using (BlockTable blockTable = bt)
                {
                    // Model space is opened for write because the temporary polyline is appended
                    // to it.
                    BlockTableRecord btr = tr.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;
                    using (BlockTableRecord blockTableRecord = btr)
                    {
                        // GetObject without a transaction argument opens through the top
                        // transaction, which here is tr.
                        FeatureLine parentLine = parentLineId.GetObject(OpenMode.ForRead) as FeatureLine;
                        using (FeatureLine parentLineToUse = parentLine)
                        {
                            // The count of these points sets how many vertices the polyline gets,
                            // and the bulge loop below walks the clone's points with the same
                            // last-index rule.
                            Point3dCollection pts = parentLine.GetPoints(FeatureLinePointType.AllPoints);
                            Dictionary<int, double> parentLineBulges = new Dictionary<int, double>();

                            // The clone is only read for its bulges and is never added to the
                            // database, so it is disposed here. This inner transaction holds no
                            // writes and is never committed.
                            using (Transaction tr2 = db.TransactionManager.StartTransaction())
                            {
                                FeatureLine parentLineClone = parentLine.Clone() as FeatureLine;
                                Point3dCollection parentLineClonePts = parentLineClone.GetPoints(FeatureLinePointType.AllPoints);
                                for (int i = 0; i < parentLineClonePts.Count; i++)
                                {
                                    // A closed parent, or one whose end lands on its start, gives
                                    // its last index the bulge of segment 0; with 4 points, keys 0
                                    // to 2 get GetBulge(0) to GetBulge(2) and key 3 gets
                                    // GetBulge(0).
                                    if (parentLine.Closed || (parentLine.StartPoint == parentLine.EndPoint))
                                    {
                                        if (i == parentLineClonePts.Count - 1)
                                        {
                                            parentLineBulges.Add(i, parentLineClone.GetBulge(0));
                                            continue;
                                        }
                                    }

                                    // On an open line no segment follows the last vertex, so its
                                    // bulge is recorded as 0; with 4 points, key 3 gets 0.
                                    if (i == parentLineClonePts.Count - 1)
                                    {
                                        parentLineBulges.Add(i, 0);
                                        continue;
                                    }

                                    parentLineBulges.Add(i, parentLineClone.GetBulge(i));
                                }
                                parentLineClone.Dispose();
                            }

                            // The polyline is built in XY only; each point's Z is dropped here and
                            // restored on the feature line with SetPointElevation later.
                            Polyline pLine = new Polyline();

                            for (int i = 0; i < pts.Count; i++)
                            {
                                Point3d pt = pts[i];
                                if (parentLine.Closed || (parentLine.StartPoint == parentLine.EndPoint))
                                {
                                    if (i == pts.Count - 1)
                                    {
                                        // The last vertex of a closed or self-meeting parent takes
                                        // the first recorded bulge, matching the bulge-loop rule
                                        // above.
                                        pLine.AddVertexAt(i, new Point2d(pt.X, pt.Y), parentLineBulges.Values.ElementAt(0), 0, 0);
                                        continue;
                                    }
                                }

                                if (i == pts.Count - 1)
                                {
                                    pLine.AddVertexAt(i, new Point2d(pt.X, pt.Y), 0, 0, 0);
                                    continue;
                                }

                                // Each other vertex takes the i-th recorded bulge, so vertex i
                                // bends the segment to vertex i + 1 as it did on the parent.
                                pLine.AddVertexAt(i, new Point2d(pt.X, pt.Y), parentLineBulges.Values.ElementAt(i), 0, 0);
                            }

                            // For a closed parent the new polyline, which is never marked closed,
                            // gets the parent's start point as one extra vertex after the copied
                            // points. An open parent gets no closing vertex.
                            if (parentLine.Closed && pLine.Closed == false)
                            {
                                pLine.AddVertexAt(pts.Count, new Point2d(parentLine.StartPoint.X, parentLine.StartPoint.Y), 0, 0, 0);
                            }
                            // The polyline must be in the database before FeatureLine.Create,
                            // because Create takes its ObjectId.
                            blockTableRecord.AppendEntity(pLine);
                            tr.AddNewlyCreatedDBObject(pLine, true);

                            // The feature line is made from the polyline with an empty name.
                            ObjectId duplicatedParentLine = FeatureLine.Create("", pLine.ObjectId);
                            // Once the feature line exists the polyline is erased, so only the
                            // feature line stays; the erase takes effect when tr commits.
                            pLine.Erase();
                            using (FeatureLine duplicatedFeatureLine = duplicatedParentLine.GetObject(OpenMode.ForWrite) as FeatureLine)
                            {
                                // Elevations are copied by index, so the copy must list its
                                // vertices in the parent's order; for a closed or self-meeting
                                // parent the last index is skipped, so with 5 points indices 0 to
                                // 3 are set.
                                Point3dCollection alignmentLineMainPoints = parentLine.GetPoints(FeatureLinePointType.AllPoints);
                                for (int i = 0; i < alignmentLineMainPoints.Count; i++)
                                {
                                    Point3d pt = alignmentLineMainPoints[i];
                                    if (parentLine.Closed || (parentLine.StartPoint == parentLine.EndPoint))
                                    {
                                        if (i == alignmentLineMainPoints.Count - 1)
                                        {
                                            continue;
                                        }
                                    }
                                    duplicatedFeatureLine.SetPointElevation(i, pt.Z);
                                }

                                // Elevation points lie between the PI vertices and are inserted
                                // one at a time; a point that throws, such as one already present,
                                // is skipped so the rest are still copied.
                                Point3dCollection alignmentElevationPoints = parentLine.GetPoints(FeatureLinePointType.AllElevPoints);
                                for (int i = 0; i < alignmentElevationPoints.Count; i++)
                                {
                                    Point3d pt = alignmentElevationPoints[i];
                                    try
                                    {
                                        duplicatedFeatureLine.InsertElevationPoint(pt);
                                    }
                                    catch
                                    {
                                        //Do nothing due to being the same as the last
                                    }
                                }

                                try
                                {
                                    // A PI point is added at minRange along the copy; if the
                                    // distance is off the line or the insert fails, the exception
                                    // is swallowed and no vertex is added there.
                                    duplicatedFeatureLine.InsertPIPoint(duplicatedFeatureLine.GetPointAtDist(minRange));
                                }
                                catch
                                {
                                    //do nothing
                                }

                                try
                                {
                                    // Same for maxRange; the two inserts are independent, so
                                    // either can fail alone.
                                    duplicatedFeatureLine.InsertPIPoint(duplicatedFeatureLine.GetPointAtDist(maxRange));
                                }
                                catch
                                {
                                    //do nothing
                                }

                                // BreakFeatures gets the copy's id, the "F" option and then
                                // maxRange before minRange; Editor.Command runs synchronously, so
                                // its changes exist before tr commits.
                                ed.Command(
                                    "BreakFeatures",
                                    duplicatedFeatureLine.ObjectId,
                                    "F",
                                    maxRange,
                                    minRange
                                );
                                // The id recorded is the copy that was created and broken; pLineId
                                // stays ObjectId.Null only until this line runs.
                                pLineId = duplicatedParentLine;
                            }
                        }
                    }
                }
                // Committing keeps the copy, the polyline's erasure and the break results; without
                // it, disposing tr would abort all of them.
                tr.Commit();
            }
            return pLineId;
        }

        public static bool IsObjectIdValid(ObjectId id)
        {
            // All four tests must pass; a null id, an erased id or an id whose owner is erased
            // returns false.
            if (id != ObjectId.Null && id.IsErased == false && id.IsEffectivelyErased == false && id.IsValid)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Creates a parallel child feature line from the referenced child feature line based on the Relative Slope with the distance specified offset from the child feature line.
        /// </summary>
        /// <param name="transaction"></param>
        /// <param name="anchorLineId"></param>
        /// <param name="childFeatureLine"></param>
        /// <param name="parentLineId"></param>
        /// <param name="sideToUse"></param>
        private static void CreateParallelDistanceAtSlopeLine(Transaction transaction, ObjectId anchorLineId, ChildFeatureLineWrapper childFeatureLine, ObjectId parentLineId, ChildSideSelectionEnum sideToUse)
        {
            // Uses the caller's transaction for the block table and every new object and never
            // commits it, so the copy, the offset lines and the erasures all stand or fall with
            // the caller's commit. The copy is built from the anchor line; parentLineId is used
            // only to collect split points.
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;
            // The anchor line is opened through the top transaction and disposed when the whole
            // method ends, so it stays readable for the split-point pass.
            using (FeatureLine anchorLine = anchorLineId.GetObject(OpenMode.ForRead) as FeatureLine)
            {
                BlockTable bt = transaction.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
                using (BlockTable blockTable = bt)
                {
                    BlockTableRecord btr = transaction.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;
                    using (BlockTableRecord blockTableRecord = btr)
                    {
                        Point3dCollection pts = anchorLine.GetPoints(FeatureLinePointType.AllPoints);
                        Dictionary<int, double> parentLineBulges = new Dictionary<int, double>();

                        // This nested transaction only frames the clone read; it is disposed
                        // without a commit, and the clone is disposed explicitly because it was
                        // never added to the database.
                        using (Transaction tr = doc.TransactionManager.StartTransaction())
                        {
                            FeatureLine parentLineClone = anchorLine.Clone() as FeatureLine;
                            Point3dCollection parentLineClonePts = parentLineClone.GetPoints(FeatureLinePointType.AllPoints);
                            // Same bulge rule as the station method: a closed or self-meeting
                            // anchor repeats segment 0's bulge at its last index, and an open
                            // anchor gets 0 there.
                            for (int i = 0; i < parentLineClonePts.Count; i++)
                            {
                                if (anchorLine.Closed || (anchorLine.StartPoint == anchorLine.EndPoint))
                                {
                                    if (i == parentLineClonePts.Count - 1)
                                    {
                                        parentLineBulges.Add(i, parentLineClone.GetBulge(0));
                                        continue;
                                    }
                                }

                                if (i == parentLineClonePts.Count - 1)
                                {
                                    parentLineBulges.Add(i, 0);
                                    continue;
                                }

                                parentLineBulges.Add(i, parentLineClone.GetBulge(i));
                            }
                            parentLineClone.Dispose();
                        }

                        // No closing vertex is appended after this loop, so a closed anchor yields
                        // an open polyline with exactly pts.Count vertices.
                        Polyline pLine = new Polyline();

                        for (int i = 0; i < pts.Count; i++)
                        {
                            Point3d pt = pts[i];
                            if (anchorLine.Closed || (anchorLine.StartPoint == anchorLine.EndPoint))
                            {
                                if (i == pts.Count - 1)
                                {
                                    pLine.AddVertexAt(i, new Point2d(pt.X, pt.Y), parentLineBulges.Values.ElementAt(0), 0, 0);
                                    continue;
                                }
                            }

                            if (i == pts.Count - 1)
                            {
                                pLine.AddVertexAt(i, new Point2d(pt.X, pt.Y), 0, 0, 0);
                                continue;
                            }

                            pLine.AddVertexAt(i, new Point2d(pt.X, pt.Y), parentLineBulges.Values.ElementAt(i), 0, 0);
                        }

                        // Appending through the caller's transaction is required before
                        // FeatureLine.Create can take the polyline's id.
                        blockTableRecord.AppendEntity(pLine);
                        transaction.AddNewlyCreatedDBObject(pLine, true);

                        ObjectId duplicatedParentLine = FeatureLine.Create("", pLine.ObjectId);
                        // The polyline is erased right after conversion, leaving only the
                        // temporary feature line.
                        pLine.Erase();
                        using (FeatureLine duplicatedFeatureLine = duplicatedParentLine.GetObject(OpenMode.ForWrite) as FeatureLine)
                        {
                            Point3dCollection alignmentLineMainPoints = duplicatedFeatureLine.GetPoints(FeatureLinePointType.AllPoints);
                            Point3dCollection parentLineMainPoints = anchorLine.GetPoints(FeatureLinePointType.AllPoints);
                            // Anchor Z values are set by index onto the copy, with the last index
                            // skipped for a closed or self-meeting anchor.
                            for (int i = 0; i < parentLineMainPoints.Count; i++)
                            {
                                Point3d pt = parentLineMainPoints[i];
                                if (anchorLine.Closed || (anchorLine.StartPoint == anchorLine.EndPoint))
                                {
                                    if (i == parentLineMainPoints.Count - 1)
                                    {
                                        continue;
                                    }
                                }
                                duplicatedFeatureLine.SetPointElevation(i, pt.Z);
                            }

                            Point3dCollection alignmentElevationPoints = anchorLine.GetPoints(FeatureLinePointType.AllElevPoints);
                            for (int i = 0; i < alignmentElevationPoints.Count; i++)
                            {
                                Point3d pt = alignmentElevationPoints[i];
                                try
                                {
                                    // Per-point failures are swallowed so one rejected elevation
                                    // point does not stop the others.
                                    duplicatedFeatureLine.InsertElevationPoint(pt);
                                }
                                catch
                                {
                                    //Do nothing due to being the same as the last
                                }
                            }

                            //Create new feature line
                            Point3d centerPt = new Point3d();
                            // centerPt starts at the origin and is replaced by the point
                            // GetPointOnSideOfLine returns for sideToUse; OffsetFeature takes it
                            // as the side to offset toward.
                            centerPt = GetPointOnSideOfLine(duplicatedFeatureLine, sideToUse, centerPt);
                            double frequency = childFeatureLine.Distance;
                            // The slope is a percentage applied over the offset distance: Slope 2
                            // and Distance 10 give 2 / 100 * 10 = 0.2; a negative slope gives a
                            // negative value.
                            double distance = childFeatureLine.Slope / 100.0 * frequency;
                            // OffsetFeature takes the offset distance, the copy's id, the side
                            // point and the slope-derived value, and the trailing empty string
                            // ends the command; the copy must still exist here as the offset
                            // source.
                            ed.Command(
                                "OffsetFeature",
                                frequency,
                                duplicatedFeatureLine.ObjectId,
                                centerPt,
                                distance,
                                ""
                            );

                            // Split-point elevations are only added when the child's daylight
                            // settings ask for them.
                            if (childFeatureLine.DaylightFrequencySettings.InsertAtSplit)
                            {
                                // Split points are collected against the parent line and the
                                // anchor on the chosen side, before the new lines are searched.
                                Dictionary<Point3d, Vector3d> splitPoints = GetAllSplitPointsAndVectors(transaction, blockTableRecord, parentLineId, anchorLine, sideToUse);
                                // New feature lines are found as every model-space feature line
                                // that is not a SurveyFigure and not already in _AllFeatureLines.
                                // The temporary copy is left out by its id, as it is about to be
                                // erased.
                                List<ObjectId> allFeatureLines = blockTableRecord.Cast<ObjectId>().Where(id => id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(FeatureLine))) && id.ObjectClass.Name != RXObject.GetClass(typeof(SurveyFigure)).Name && id != duplicatedFeatureLine.ObjectId).ToList().Except(_AllFeatureLines).ToList();
                                // Lines counted as new are any feature lines not held in
                                // _AllFeatureLines, so every line left out of that collection also
                                // receives split-point elevation points.
                                if (allFeatureLines.Count > 0)
                                {
                                    foreach (ObjectId featureLineId in allFeatureLines)
                                    {
                                        using (FeatureLine newFeatureLine = featureLineId.GetObject(OpenMode.ForWrite) as FeatureLine)
                                        {
                                            // The as cast yields null for an object that is not a
                                            // FeatureLine, and such an id is skipped.
                                            if (newFeatureLine != null)
                                            {
                                                InsertSplitPointElevationPoints(anchorLine, newFeatureLine, splitPoints, childFeatureLine);
                                            }
                                        }
                                    }
                                }
                            }

                            // The temporary copy is erased last, after the offset and split-point
                            // steps that read it, within the caller's transaction.
                            duplicatedFeatureLine.Erase();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates a parallel child feature line from the referenced child feature line based on the Relative Slope with the distance specified offset from the child feature line.
        /// </summary>
        /// <param name="transaction"></param>
        /// <param name="anchorLineId"></param>
        /// <param name="childFeatureLine"></param>
        /// <param name="parentLineId"></param>
        /// <param name="sideToUse"></param>
        private static void CreateParallelDistanceToRelativeElevationLine(Transaction transaction, ObjectId anchorLineId, ChildFeatureLineWrapper childFeatureLine, ObjectId parentLineId, ChildSideSelectionEnum sideToUse)
        {
            // Same flow as the slope method, except the value passed to OffsetFeature is the
            // child's Elevation taken as given, with no slope calculation.
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;
            using (FeatureLine anchorLine = anchorLineId.GetObject(OpenMode.ForRead) as FeatureLine)
            {
                BlockTable bt = transaction.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
                using (BlockTable blockTable = bt)
                {
                    BlockTableRecord btr = transaction.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;
                    using (BlockTableRecord blockTableRecord = btr)
                    {
                        Point3dCollection pts = anchorLine.GetPoints(FeatureLinePointType.AllPoints);
                        Dictionary<int, double> parentLineBulges = new Dictionary<int, double>();

                        // The clone is only read for its bulges; this transaction is disposed
                        // without a commit.
                        using (Transaction tr = doc.TransactionManager.StartTransaction())
                        {
                            FeatureLine parentLineClone = anchorLine.Clone() as FeatureLine;
                            Point3dCollection parentLineClonePts = parentLineClone.GetPoints(FeatureLinePointType.AllPoints);
                            // Closed or self-meeting anchors repeat segment 0's bulge at the last
                            // index; open anchors get 0 there.
                            for (int i = 0; i < parentLineClonePts.Count; i++)
                            {
                                if (anchorLine.Closed || (anchorLine.StartPoint == anchorLine.EndPoint))
                                {
                                    if (i == parentLineClonePts.Count - 1)
                                    {
                                        parentLineBulges.Add(i, parentLineClone.GetBulge(0));
                                        continue;
                                    }
                                }

                                if (i == parentLineClonePts.Count - 1)
                                {
                                    parentLineBulges.Add(i, 0);
                                    continue;
                                }

                                parentLineBulges.Add(i, parentLineClone.GetBulge(i));
                            }
                            parentLineClone.Dispose();
                        }

                        Polyline pLine = new Polyline();

                        // Vertices get the anchor's XY and the recorded bulges; no extra closing
                        // vertex is added for a closed anchor.
                        for (int i = 0; i < pts.Count; i++)
                        {
                            Point3d pt = pts[i];
                            if (anchorLine.Closed || (anchorLine.StartPoint == anchorLine.EndPoint))
                            {
                                if (i == pts.Count - 1)
                                {
                                    pLine.AddVertexAt(i, new Point2d(pt.X, pt.Y), parentLineBulges.Values.ElementAt(0), 0, 0);
                                    continue;
                                }
                            }

                            if (i == pts.Count - 1)
                            {
                                pLine.AddVertexAt(i, new Point2d(pt.X, pt.Y), 0, 0, 0);
                                continue;
                            }

                            pLine.AddVertexAt(i, new Point2d(pt.X, pt.Y), parentLineBulges.Values.ElementAt(i), 0, 0);
                        }

                        // The polyline must be in the database before FeatureLine.Create can take
                        // its id.
                        blockTableRecord.AppendEntity(pLine);
                        transaction.AddNewlyCreatedDBObject(pLine, true);

                        ObjectId duplicatedParentLine = FeatureLine.Create("", pLine.ObjectId);
                        // Only the feature line made from the polyline is kept.
                        pLine.Erase();
                        using (FeatureLine duplicatedFeatureLine = duplicatedParentLine.GetObject(OpenMode.ForWrite) as FeatureLine)
                        {
                            Point3dCollection alignmentLineMainPoints = duplicatedFeatureLine.GetPoints(FeatureLinePointType.AllPoints);
                            Point3dCollection parentLineMainPoints = anchorLine.GetPoints(FeatureLinePointType.AllPoints);
                            // Z values are copied by index, skipping the last index of a closed or
                            // self-meeting anchor.
                            for (int i = 0; i < parentLineMainPoints.Count; i++)
                            {
                                Point3d pt = parentLineMainPoints[i];
                                if (anchorLine.Closed || (anchorLine.StartPoint == anchorLine.EndPoint))
                                {
                                    if (i == parentLineMainPoints.Count - 1)
                                    {
                                        continue;
                                    }
                                }
                                duplicatedFeatureLine.SetPointElevation(i, pt.Z);
                            }

                            Point3dCollection alignmentElevationPoints = anchorLine.GetPoints(FeatureLinePointType.AllElevPoints);
                            for (int i = 0; i < alignmentElevationPoints.Count; i++)
                            {
                                Point3d pt = alignmentElevationPoints[i];
                                try
                                {
                                    // Rejected elevation points are skipped one by one.
                                    duplicatedFeatureLine.InsertElevationPoint(pt);
                                }
                                catch
                                {
                                    //Do nothing due to being the same as the last
                                }
                            }

                            //Create new feature line
                            Point3d centerPt = new Point3d();
                            // The side point from GetPointOnSideOfLine tells OffsetFeature which
                            // side of the copy to use.
                            centerPt = GetPointOnSideOfLine(duplicatedFeatureLine, sideToUse, centerPt);
                            double frequency = childFeatureLine.Distance;
                            // The elevation is passed unchanged: an Elevation of 1.5 reaches the
                            // command as 1.5 whatever the offset distance is.
                            double elevation = childFeatureLine.Elevation;
                            // The argument order matches the slope method, with the child's
                            // Elevation in place of the slope-derived value, and the empty string
                            // ends the command.
                            ed.Command(
                                "OffsetFeature",
                                frequency,
                                duplicatedFeatureLine.ObjectId,
                                centerPt,
                                elevation,
                                ""
                            );

                            // Split-point elevations are added only when InsertAtSplit is set.
                            if (childFeatureLine.DaylightFrequencySettings.InsertAtSplit)
                            {
                                Dictionary<Point3d, Vector3d> splitPoints = GetAllSplitPointsAndVectors(transaction, blockTableRecord, parentLineId, anchorLine, sideToUse);
                                // New lines are every model-space feature line that is not a
                                // SurveyFigure, not the temporary copy and not in
                                // _AllFeatureLines.
                                List<ObjectId> allFeatureLines = blockTableRecord.Cast<ObjectId>().Where(id => id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(FeatureLine))) && id.ObjectClass.Name != RXObject.GetClass(typeof(SurveyFigure)).Name && id != duplicatedFeatureLine.ObjectId).ToList().Except(_AllFeatureLines).ToList();
                                if (allFeatureLines.Count > 0)
                                {
                                    foreach (ObjectId featureLineId in allFeatureLines)
                                    {
                                        using (FeatureLine newFeatureLine = featureLineId.GetObject(OpenMode.ForWrite) as FeatureLine)
                                        {
                                            // Ids that do not open as a FeatureLine are skipped.
                                            if (newFeatureLine != null)
                                            {
                                                InsertSplitPointElevationPoints(anchorLine, newFeatureLine, splitPoints, childFeatureLine);
                                            }
                                        }
                                    }
                                }
                            }

                            // The copy is erased only after the offset and split-point passes are
                            // done with it.
                            duplicatedFeatureLine.Erase();
                        }
                    }
                }
            }
        }
    }

    #endregion Constructors and Public Properties
}
