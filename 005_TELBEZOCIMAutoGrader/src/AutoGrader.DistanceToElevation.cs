/*
 * Builds a graded copy of an anchor feature line, offset to one side by the child's distance and
 * set to the child's fixed elevation. The anchor's bulges are read from a throwaway clone and used
 * to rebuild its shape as a 2D polyline, which is turned into a feature line. The anchor's point
 * elevations and elevation points are then copied onto that new line. The AutoCAD OffsetFeature
 * command offsets it, and split-point elevation points may be inserted on the lines the offset
 * created. The last new line takes the child elevation and the anchor's layer and style, and the
 * intermediate polyline and feature line are erased.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.CIM.AutoGrader.Enums;
using TELBEZO.Wpf.Shared;

namespace TELBEZO.CIM.AutoGrader
{
    internal partial class AutoGrader : ProgressReporter
    {
        /// <summary>
        /// Create a parallel distance to elevation line that will grade at a custom slope
        /// </summary>
        /// <param name="transaction">The current MDI Database Transaction</param>
        /// <param name="anchorLineId">The AutoCAD Object Id of the FeatureLine used to anchor the Parallel to</param>
        /// <param name="childFeatureLine">The Settings which the created line should use</param>
        /// <param name="parentLineId">The AutoCAD Object Id of the parent Line</param>
        /// <param name="sideToUse">Indicates which side to create the parallel on</param>
        private static void CreateParallelDistanceToElevationLine(Transaction transaction, ObjectId anchorLineId, ChildFeatureLineWrapper childFeatureLine, ObjectId parentLineId, ChildSideSelectionEnum sideToUse)
        {
            // The editor and database both come from the active document, so the offset command
            // runs in the same drawing that the transaction edits.
            var doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            var db = doc.Database;
            var ed = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;

            using (var blockTable = transaction.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable)
            {
                // Model space is opened for write because the temporary polyline is appended here,
                // and its contents are scanned later to find the offset result.
                using (var modelSpaceRecord = transaction.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord)
                {
                    using (var anchorLine = anchorLineId.GetObject(OpenMode.ForRead) as FeatureLine)
                    {
                        // These points keep their Z values; they are reused below for the vertex
                        // positions and the elevations.
                        var anchorLinePoints = anchorLine.GetPoints(FeatureLinePointType.SurfaceShape);
                        // Holds one bulge per point index, in order. A closed anchor with 4 points
                        // gives {0:b0, 1:b1, 2:b2, 3:b0}. An open anchor gives {0:b0, 1:b1, 2:b2,
                        // 3:0}.
                        var bulgeDictionary = new Dictionary<int, double>();

                        // This nested transaction is never committed, so disposing it aborts
                        // anything done inside it.
                        using (doc.TransactionManager.StartTransaction())
                        {
                            // The clone is only read for its bulges; it is never added to the
                            // database, so the anchor stays unchanged; it is disposed once read.
                            var newLine = anchorLine.Clone() as FeatureLine;
                            var points = newLine.GetPoints(FeatureLinePointType.SurfaceShape);
                            for (int i = 0; i < points.Count; i++)
                            {
                                // A line counts as closed either by its flag or by exact equality
                                // of its start and end points.
                                if (anchorLine.Closed || anchorLine.StartPoint == anchorLine.EndPoint)
                                {
                                    if (i == points.Count - 1)
                                    {
                                        // The closing vertex reuses the first segment's bulge, so
                                        // the arc that joins back to the start keeps its
                                        // curvature.
                                        bulgeDictionary.Add(i, newLine.GetBulge(0));
                                        continue;
                                    }
                                }
                                if (i == points.Count - 1)
                                {
                                    // Skip these for some reason since bulge for last point seems to break it
                                    bulgeDictionary.Add(i, 0);
                                }
                                else
                                {
                                    bulgeDictionary.Add(i, newLine.GetBulge(i));
                                }
                            }
                            newLine.Dispose();
                        }

                        // The polyline is 2D, so Z is dropped here and restored later through
                        // SetPointElevation.
                        Polyline polyLine = new Polyline();

                        for (int i = 0; i < anchorLinePoints.Count; i++)
                        {
                            var p = anchorLinePoints[i];
                            // This uses the same closed-line test as the bulge loop, so a closing
                            // vertex gets the first segment's bulge.
                            if (anchorLine.Closed || anchorLine.StartPoint == anchorLine.EndPoint)
                            {
                                if (i == anchorLinePoints.Count - 1)
                                {
                                    // ElementAt reads the bulge by position, not by key, so it
                                    // depends on the entries having been added in index order.
                                    polyLine.AddVertexAt(i, new Point2d(p.X, p.Y), bulgeDictionary.Values.ElementAt(0), 0, 0);
                                    continue;
                                }
                            }
                            if (i == anchorLinePoints.Count - 1)
                            {
                                // An open line ends with a zero bulge, because no segment follows
                                // its final vertex.
                                polyLine.AddVertexAt(i, new Point2d(p.X, p.Y), 0, 0, 0);
                            }
                            else
                            {
                                polyLine.AddVertexAt(i, new Point2d(p.X, p.Y), bulgeDictionary.Values.ElementAt(i), 0, 0);
                            }
                        }

                        // The polyline must be in the database before FeatureLine.Create can take
                        // its ObjectId.
                        modelSpaceRecord.AppendEntity(polyLine);
                        transaction.AddNewlyCreatedDBObject(polyLine, true);

                        // The feature line is built from the polyline's geometry, so the temporary
                        // polyline can be erased right after.
                        var childFeatureLineId = FeatureLine.Create("", polyLine.ObjectId);
                        polyLine.Erase();

                        using (var newChildLine = childFeatureLineId.GetObject(OpenMode.ForWrite) as FeatureLine)
                        {
                            newChildLine.GetPoints(FeatureLinePointType.SurfaceShape);

                            // Elevations are copied point by point from the anchor, because the
                            // polyline carried only X and Y.
                            var sourcePoints = anchorLine.GetPoints(FeatureLinePointType.SurfaceShape);
                            for (int i = 0; i < sourcePoints.Count; i++)
                            {
                                var point = sourcePoints[i];
                                if ((anchorLine.Closed || anchorLine.StartPoint == anchorLine.EndPoint) && i == sourcePoints.Count - 1) continue; // Skip last point if closed so we don't have conflicts with Start/End Point Elevation
                                newChildLine.SetPointElevation(i, point.Z);
                            }

                            // Elevation points on the anchor are not in the SurfaceShape list.
                            // They are inserted separately so the copy's vertical profile matches
                            // the anchor's.
                            var elevationPoints = anchorLine.GetPoints(FeatureLinePointType.ElevationPoint);
                            for (int i = 0; i < elevationPoints.Count; i++)
                            {
                                var point = elevationPoints[i];
                                newChildLine.InsertElevationPoint(point);
                            }

                            var pointOnSideOfLine = new Point3d();
                            // Picks a location on the requested side of the copied line. The
                            // offset command uses it to decide which side to offset toward.
                            pointOnSideOfLine = GetPointOnSideOfLine(newChildLine, sideToUse, new Point3d());

                            var childDistance = childFeatureLine.Distance;
                            var childElevation = childFeatureLine.Elevation;
                            // The command is passed the child's distance, the line to offset and
                            // the side point, plus two further fixed arguments.
                            ed.Command("OffsetFeature", childDistance, newChildLine.ObjectId, pointOnSideOfLine, 0, "");

                            // Any feature line in model space that is not in _AllFeatureLines
                            // counts as created by the offset. Survey figures derive from
                            // FeatureLine and are left out, and so is the intermediate copy. The
                            // list keeps model space order, so the offset result is expected to be
                            // last.
                            var newFeatureLines = modelSpaceRecord.Cast<ObjectId>().Where(
                                    id => id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(FeatureLine)))
                                          && id.ObjectClass.Name != RXObject.GetClass(typeof(SurveyFigure)).Name
                                          && id != newChildLine.ObjectId
                                ).ToList().Except(_AllFeatureLines).ToList();

                            // Split-point elevation points are added only when the child's
                            // daylight frequency settings ask for them. They go on every line that
                            // the offset produced.
                            if (childFeatureLine.DaylightFrequencySettings.InsertAtSplit)
                            {
                                // The split points and vectors are gathered from the parent line
                                // on the chosen side, with the anchor also passed in. The same set
                                // is then applied to each new line.
                                var allParentSplitPointsAndVectors =
                                    GetAllSplitPointsAndVectors(transaction, modelSpaceRecord, parentLineId,
                                        anchorLine, sideToUse);
                                if (newFeatureLines.Count > 0)
                                {
                                    foreach (var newFeatureline in newFeatureLines)
                                    {
                                        using (var newFt = newFeatureline.GetObject(OpenMode.ForWrite) as FeatureLine)
                                        {
                                            // Ids whose objects do not open as a FeatureLine are
                                            // skipped.
                                            if (newFt != null)
                                            {
                                                InsertSplitPointElevationPoints(anchorLine, newFt,
                                                    allParentSplitPointsAndVectors, childFeatureLine);
                                            }
                                        }
                                    }
                                }
                            }

                            // At least one new line is needed here, because Last() throws on an
                            // empty list.
                            var lastLine = newFeatureLines.Last();
                            using (var lastLineWrite = lastLine.GetObject(OpenMode.ForWrite) as FeatureLine)
                            {
                                // Every point of the offset result gets the same child elevation.
                                // With an elevation of 100, each point's Z becomes 100, whatever
                                // elevations were copied from the anchor.
                                for (int i = 0; i < lastLineWrite.PointsCount; i++)
                                {
                                    lastLineWrite.SetPointElevation(i, childElevation);
                                }
                                // The result takes the anchor's layer and style, so it displays
                                // like its anchor.
                                lastLineWrite.Layer = anchorLine.Layer;
                                lastLineWrite.StyleId = anchorLine.StyleId;
                            }
                            // Only the offset result is kept; the intermediate copy used to
                            // produce it is erased.
                            newChildLine.Erase();

                        }
                    }
                }
            }
        }

    }
}
