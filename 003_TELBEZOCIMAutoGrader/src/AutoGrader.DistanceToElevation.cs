/*
 * Turns a grading feature line into a temporary helper feature line in model space. The helper
 * copies the source's bulges, elevations and PI points. An editor command is then run on the
 * helper with the child wrapper's distance and a side point. The pieces it leaves are found by
 * scanning model space, can be edited at split locations, and the last one takes the wrapper's
 * elevation and the source's layer and style. It runs inside the caller's open transaction on the
 * active document, and the helper is erased at the end.
 */
#region Usings

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Aec.DatabaseServices;
using Autodesk.Aec.PropertyData.DatabaseServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.Civil.Land;

using System.Collections.Generic;

using TELBEZO.CIM.AutoGrader.Enums;
using TELBEZO.CIM.AutoGrader.Structures;

using System.Linq;
using System.Windows;
using TELBEZO.CIM.G2.Shared;
using Autodesk.Aec.Geometry;
using DMTextStyleEntry = TELBEZO.CIM.AutoGrader.Structures.DMTextStyleEntry;
using DMSettings = TELBEZO.CIM.AutoGrader.Structures.DMSettings;
using NSMDStyleSiteFilter = TELBEZO.CIM.AutoGrader.Structures.NSMDStyleSiteFilter;
using TELBEZO.CIM.AutoGrader.Constants;
using System.IO;
using TELBEZO.C3D.Shared2021.CloudModel.Session;
using TELBEZO.CIM.AutoGrader.AWS.S3;
using TELBEZO.Authentication.Shared;
using TELBEZO.Authentication.Shared.AWS;
using System.Net;
using TELBEZO.CIM.AutoGrader.AWS.Cognito.UserManagement;
using TELBEZO.CIM.AutoGrader.AWS.Cognito;
using TELBEZO.CIM.AutoGrader.AWS.Client;
using TELBEZO.Wpf.Shared;
using TELBEZO.AutoCAD.Storage2021;
using TELBEZO.AWS.Cognito.UserAuthentication;
using TELBEZO.C3D.Shared2021.CloudModel.Users;
using Autodesk.AutoCAD.Runtime;
using TELBEZO.C3D.Shared2021;
using TELBEZO.Accounts.Shared.Licensing;
using TELBEZO.C3D.Shared2021.Licensing.Plugins;
using TELBEZO.AWS.Cognito.IdentityPool;
using TELBEZO.CIM.AutoGrader.Controls.ChartForgeToken;
using TELBEZO.Wpf.Shared.AWS.S3;
using TELBEZO.Wpf.Shared.AWS;
using TELBEZO.Wpf.Shared.AWS.Cognito;
using TELBEZO.Wpf.Shared.AWS.Cognito.UserManagement;
using System.Linq.Expressions;
using TELBEZO.CIM.AutoGrader.Shared.AerialCRS;
#endregion
namespace TELBEZO.CIM.AutoGrader
{
    internal partial class AutoGrader : ProgressReporter
    {
        /// <summary>
        /// The ID must resolve to a FeatureLine, since the cast result is used without a null
        /// check. At least one piece must exist after the command, because Last() throws
        /// InvalidOperationException on an empty list.
        /// </summary>
        private static void ReverseCenterlineToMatchSurfaceDirection(Transaction trans, ObjectId surfaceGradeLineObjectID, ChildFeatureLineWrapper childFlWrapper, ObjectId childSurfaceBlockID, ChildSideSelectionEnum childSideSelection)
        {
            Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Database acCurDb = acDoc.Database;
            Editor ed = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
            using (BlockTable acBlkTbl = trans.GetObject(acCurDb.BlockTableId, OpenMode.ForRead) as BlockTable)
            {
                // Model space is opened for write because the helper polyline is appended to it.
                using (BlockTableRecord acBlkTblRec = trans.GetObject(acBlkTbl[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord)
                {
                    using (FeatureLine sourceFeatureLine = surfaceGradeLineObjectID.GetObject(OpenMode.ForRead) as FeatureLine)
                    {
                        // Holds every point of the source, PI and elevation points alike, in order
                        // and with Z. The same index order is reused for bulges, vertices and
                        // elevations below.
                        Point3dCollection mesh = sourceFeatureLine.GetPoints(FeatureLinePointType.AllPoints);

                        // Maps vertex index to the bulge of the segment that starts at that
                        // vertex.
                        var bulgeCache = new Dictionary<int, double>();
                        using (Transaction bulgeTransaction = acDoc.TransactionManager.StartTransaction())
                        {
                            // The clone is not added to the database. The transaction around it is
                            // never committed, so disposing it discards anything it opened.
                            FeatureLine sourceFeatureLineCopy = sourceFeatureLine.Clone() as FeatureLine;
                            Point3dCollection meshCopy = sourceFeatureLineCopy.GetPoints(FeatureLinePointType.AllPoints);

                            for (int j = 0; j < meshCopy.Count; j++)
                            {
                                // A line counts as closed if its Closed flag is set or its end
                                // points coincide. For example, with P0..P3 and P3 equal to P0,
                                // the cache becomes {0:b0, 1:b1, 2:b2, 3:b0}, so the last vertex
                                // reuses segment 0's bulge.
                                if (sourceFeatureLine.Closed || (sourceFeatureLine.StartPoint == sourceFeatureLine.EndPoint))
                                {
                                    if (j == meshCopy.Count - 1)
                                    {
                                        bulgeCache.Add(j, sourceFeatureLineCopy.GetBulge(0));
                                        continue;
                                    }
                                }
                                // On an open line the last vertex starts no segment, so its bulge
                                // is 0. Four open points give {0:b0, 1:b1, 2:b2, 3:0}.
                                if (j == meshCopy.Count - 1)
                                {
                                    bulgeCache.Add(j, 0);
                                } else
                                {
                                    bulgeCache.Add(j, sourceFeatureLineCopy.GetBulge(j));
                                }
                            }
                            // The clone is disposed explicitly because it never joined the
                            // database that would otherwise own it.
                            sourceFeatureLineCopy.Dispose();
                        }

                        // Vertices are added as Point2d, so the polyline is flat. Source
                        // elevations are written back onto the feature line created from it.
                        Polyline reversePoly = new Polyline();
                        for (int i = 0; i < mesh.Count; i++)
                        {
                            Point3d test = mesh[i];
                            if (sourceFeatureLine.Closed || (sourceFeatureLine.StartPoint == sourceFeatureLine.EndPoint))
                            {
                                if (i == mesh.Count - 1)
                                {
                                    // Keys were added in order 0..n-1, and ElementAt reads that
                                    // order as the value for the matching index.
                                    reversePoly.AddVertexAt(i, new Point2d(test.X, test.Y), bulgeCache.Values.ElementAt(0), 0, 0);
                                    continue;
                                }
                            }
                            if (i == mesh.Count - 1)
                            {
                                reversePoly.AddVertexAt(i, new Point2d(test.X, test.Y), 0, 0, 0);
                            }
                            else
                            {
                                reversePoly.AddVertexAt(i, new Point2d(test.X, test.Y), bulgeCache.Values.ElementAt(i), 0, 0);
                            }
                        }

                        // The polyline must be in the database with an ObjectId before
                        // FeatureLine.Create can build from it.
                        acBlkTblRec.AppendEntity(reversePoly);
                        trans.AddNewlyCreatedDBObject(reversePoly, true);

                        ObjectId reverseLine = FeatureLine.Create("", reversePoly.ObjectId);
                        // Only the feature line made from the polyline is kept, so the polyline is
                        // erased.
                        reversePoly.Erase();

                        using (FeatureLine flAux = reverseLine.GetObject(OpenMode.ForWrite) as FeatureLine)
                        {
                            Point3dCollection featurePoints = flAux.GetPoints(FeatureLinePointType.AllPoints);
                            // Elevations are copied by index. This assumes the new line has the
                            // same point order as the source.
                            Point3dCollection featurePointsZ = sourceFeatureLine.GetPoints(FeatureLinePointType.AllPoints);
                            for (int i = 0; i < featurePointsZ.Count; i++)
                            {
                                Point3d featurePoint = featurePointsZ[i];
                                if (sourceFeatureLine.Closed || (sourceFeatureLine.StartPoint == sourceFeatureLine.EndPoint))
                                {
                                    // On a closed line the last, repeated point gets no elevation
                                    // of its own here.
                                    if (i == featurePointsZ.Count - 1)
                                    {
                                        continue;
                                    }
                                }
                                flAux.SetPointElevation(i, featurePoint.Z);
                            }

                            // The source's PI points are added to the helper as elevation points
                            // at their 3D locations.
                            Point3dCollection insertPoints = sourceFeatureLine.GetPoints(FeatureLinePointType.PIPoint);
                            for (int i = 0; i < insertPoints.Count; i++)
                            {
                                Point3d insertPoint = insertPoints[i];
                                flAux.InsertElevationPoint(insertPoint);
                            }

                            Point3d splitterPoint = new Point3d();
                            // The default point is only a placeholder; GetSplitLocation supplies
                            // the side-dependent location used by the command.
                            splitterPoint = GetSplitLocation(flAux, childSideSelection, splitterPoint);

                            // The distance answers the command's first prompt. The command then
                            // receives the helper line, the split point, 0 and an empty string,
                            // which ends input. The elevation is kept for the last piece.
                            double firstSplitterOffsetValue = childFlWrapper.Distance;
                            double firstSplitterElevationValue = childFlWrapper.Elevation;

                            //split with, offset - elevation from selection.
                            ed.Command(CTLMCXAK.VTXRFXOC(0x1), firstSplitterOffsetValue, flAux.ObjectId, splitterPoint, 0, "");

                            // Every feature line in model space except the helper line and the
                            // excluded IDs counts as a piece of the split. This relies on the split
                            // pieces being the only other feature lines not in that exclusion list.
                            var splitObjectIds = acBlkTblRec.Cast<ObjectId>().Where(x => x != flAux.ObjectId && x.GetObject(OpenMode.ForRead) is FeatureLine).ToList().Except(GetExcludedObjectIds()).ToList();

                            // Pieces are edited against the computed split locations only when
                            // InsertAtSplit is set. Otherwise they keep what the command produced.
                            if (childFlWrapper.DaylightFrequencySettings.InsertAtSplit)
                            {
                                // Each split location maps a point to a vector. Both are computed
                                // from the source line and the child surface block on the chosen
                                // side.
                                Dictionary<Point3d, Vector3d> splitPoints = ProcessSplitLocations(trans, acBlkTblRec, childSurfaceBlockID, sourceFeatureLine, childSideSelection);

                                if (splitObjectIds.Count > 0)
                                {
                                    foreach (var splitId in splitObjectIds)
                                    {
                                        // Pieces are opened for write one at a time, and any ID
                                        // that is not a FeatureLine is skipped.
                                        using (FeatureLine featureLineToEdit = splitId.GetObject(OpenMode.ForWrite) as FeatureLine)
                                        {
                                            if (featureLineToEdit != null)
                                            {
                                                EditFeatureLineValues(sourceFeatureLine, featureLineToEdit, splitPoints, childFlWrapper);
                                            }
                                        }
                                    }
                                }
                            }

                            //add final FL style / elev from selected
                            ObjectId editSplitter = splitObjectIds.Last();
                            // The last piece is the last feature line found in model-space
                            // iteration order, after the exclusions are removed.
                            using (FeatureLine lastSplitterFl = editSplitter.GetObject(OpenMode.ForWrite) as FeatureLine)
                            {
                                for (int i = 0; i < lastSplitterFl.PointsCount; i++)
                                {
                                    // Every vertex of this piece is flattened to the wrapper's
                                    // elevation, whatever elevations the split or edits left.
                                    lastSplitterFl.SetPointElevation(i, firstSplitterElevationValue);
                                }
                                // The layer and style are taken from the source so the final piece
                                // looks like the line it came from.
                                lastSplitterFl.Layer = sourceFeatureLine.Layer;
                                lastSplitterFl.StyleId = sourceFeatureLine.StyleId;
                            }

                            // The helper is erased once the pieces are finished. The pieces and
                            // the source line stay in the drawing.
                            flAux.Erase();
                        }
                    }
                }
            }
        }
    }
}
