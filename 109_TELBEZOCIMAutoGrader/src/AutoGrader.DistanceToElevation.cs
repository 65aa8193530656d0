using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.Settings;
using TELBEZO.CIM.AutoGrader;
using TELBEZO.CIM.AutoGrader.Enums;
using TELBEZO.CIM.AutoGrader2020.ViewModels;
using TELBEZO.CIM.AutoGrader2020.Views;
using TELBEZO.CIM.AutoGrader2020.Views.Shared.Panels;
using TELBEZO.Util.DebugTools;
using TELBEZO.Util.LoggingTools;
using TELBEZO.Wpf.Shared;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;

namespace TELBEZO.CIM.AutoGrader
{
    partial class AutoGrader : ProgressReporter
    {
        /// <summary>
        /// Builds a temporary copy of the parent feature line, projects it by child.Distance toward
        /// ChildSideSelection, optionally splits the result, then applies the tagged elevation,
        /// layer and style.
        /// </summary>
        static void InsertChildParent(Transaction trans, ObjectId parentFeature, ChildFeatureLineWrapper child, ObjectId selectedTag, ChildSideSelectionEnum ChildSideSelection)
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
            using (BlockTable acBlkTbl = trans.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable)
            {
                using (BlockTableRecord acBlkTblRec = trans.GetObject(acBlkTbl[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord)
                {
                    using (FeatureLine parentObj = parentFeature.GetObject(OpenMode.ForRead) as FeatureLine)
                    {
                        //Get the points of the parent alignment (3D) to add to the new Corridor
                        Point3dCollection inititalPoints = parentObj.GetPoints(FeatureLinePointType.AllPoints);
                        //Some feature lines will have arc data stored - this is read from a clone of the parent
                        Dictionary<int, double> dictBulge = new Dictionary<int, double>();
                        using (Transaction transAlignment = doc.TransactionManager.StartTransaction())
                        {
                            // Bulges are read from a clone so the parent stays opened for read
                            // only.
                            FeatureLine fLCopyBulge = parentObj.Clone() as FeatureLine;
                            Point3dCollection fLCopypointCollection = fLCopyBulge.GetPoints(FeatureLinePointType.AllPoints);
                            for (int i = 0; i < fLCopypointCollection.Count; i++)
                            {
                                // A line whose start and end coincide is handled like a closed one
                                // even if Closed is false.
                                if (parentObj.Closed || parentObj.StartPoint == parentObj.EndPoint)
                                {
                                    if (i == fLCopypointCollection.Count - 1)
                                    {
                                        // On a closed line the last index maps back to vertex 0,
                                        // so it reuses the first bulge. With 5 points, i = 4 gives
                                        // GetBulge(4 - 4) = GetBulge(0).
                                        dictBulge.Add(i, fLCopyBulge.GetBulge(i - (fLCopypointCollection.Count - 1)));
                                    }
                                    else
                                        dictBulge.Add(i, fLCopyBulge.GetBulge(i));
                                    continue;
                                }
                                //If this is the final point on a open FeatureLine, I do not want to copy in bulge data to the new object and must
                                //overrideit with 0 which gets rid of it
                                if (i == fLCopypointCollection.Count - 1)
                                    dictBulge.Add(i, 0);
                                else
                                    dictBulge.Add(i, fLCopyBulge.GetBulge(i));
                            }
                            fLCopyBulge.Dispose();
                        }
                        //Create an polyline in ACAD from the feature line points to aid in copying child alignments
                        Polyline pointsPolyline = new Polyline();
                        for (int i = 0; i < inititalPoints.Count; i++)
                        {
                            Point3d p1 = inititalPoints[i];
                            if (parentObj.Closed || parentObj.StartPoint == parentObj.EndPoint)
                            {
                                if (i == inititalPoints.Count - 1)
                                {
                                    // Closing vertex takes the first stored bulge, matching the
                                    // value read for index 0 above, so the closing segment keeps
                                    // the parent's first arc.
                                    pointsPolyline.AddVertexAt(i, new Point2d(p1.X, p1.Y), dictBulge.Values.ElementAt(0), 0, 0);
                                    continue;
                                }
                            }
                            if (i == inititalPoints.Count - 1)
                                //Don't add a bulge factor to the end point
                                pointsPolyline.AddVertexAt(i, new Point2d(p1.X, p1.Y), 0, 0, 0);
                            else
                                pointsPolyline.AddVertexAt(i, new Point2d(p1.X, p1.Y), dictBulge.Values.ElementAt(i), 0, 0);
                        }

                        // The polyline must be in the database before FeatureLine.Create can take
                        // its ObjectId.
                        acBlkTblRec.AppendEntity(pointsPolyline);
                        trans.AddNewlyCreatedDBObject(pointsPolyline, true);

                        //Create a feature line from the polyline
                        ObjectId ftLineChildID = FeatureLine.Create("", pointsPolyline.ObjectId);

                        //Erase original polylines created from parent alignments
                        pointsPolyline.Erase();

                        using (FeatureLine newCorridor = ftLineChildID.GetObject(OpenMode.ForWrite) as FeatureLine)
                        {
                            //Async transactions require a newCorridor = ... wrapper to actually change the elevations
                            Point3dCollection listPointAnns = newCorridor.GetPoints(FeatureLinePointType.AllPoints);

                            //Set the initial points to match the spring corridor's ELEVATIONS, require matching number of points, X and Y values, can't copy this from polylne
                            Point3dCollection initialPoints = parentObj.GetPoints(FeatureLinePointType.AllPoints);
                            for (int i = 0; i < initialPoints.Count; i++)
                            {
                                Point3d p3 = initialPoints[i];
                                // Closed lines report an extra closing point, so that last index
                                // is skipped. With 5 points on a closed line, elevations are set
                                // for indices 0 to 3 only.
                                if ((!parentObj.Closed && !(parentObj.StartPoint == parentObj.EndPoint)) || i != initialPoints.Count - 1) //If input feature lines are closed there is an extra point added when copying points
                                {
                                    newCorridor.SetPointElevation(i, p3.Z);
                                }
                            }

                            //If the new feature line is 3D and elevation points were used instead of raw points for the FL geometry, an issue occurs
                            //where the node shows circle.  To fix this the new FL is filled with elevations (not Just, which can also work)
                            Point3dCollection parentElevationPoints = parentObj.GetPoints(FeatureLinePointType.ElevationPoint);
                            // Elevation points go in after the vertex elevations are copied, so
                            // the child carries the parent's intermediate grade points as well.
                            for (int i = 0; i < parentElevationPoints.Count; i++)
                            {
                                Point3d p3 = parentElevationPoints[i];
                                newCorridor.InsertElevationPoint(p3);
                            }


                            Point3d nextCorridorPosition = new Point3d();
                            // The side point is derived from the copied line and the chosen side,
                            // not from the parent.
                            nextCorridorPosition = findCorridorPosition(newCorridor, ChildSideSelection, Point3d.Origin);



                            //Create the new child feature
                            var offsetDist = child.Distance;
                            var taggedElevation = child.Elevation;

                            // The temporary feature line is the command's source, so it must stay
                            // in the database until after this call. nextCorridorPosition picks
                            // the side to project toward.
                            ed.Command(LanguageHelper.GetValueForKey((int)LanguageKeywordsEnum.COM_FLPROJECTTO), offsetDist, newCorridor.ObjectId, nextCorridorPosition, 0, "");

                            //find initial generated feature line
                            List<ObjectId> initialGeneratedFeatureLines = acBlkTblRec.Cast<ObjectId>().Where(objId => objId != ftLineChildID && objId.GetObject(OpenMode.ForRead) is FeatureLine).ToList().Except(GetExistingFeatureLineIds()).ToList();
                            if (child.DaylightFrequencySettings.InsertAtSplit)
                            {

                                // Direction vectors are only collected when splitting is
                                // requested.
                                Dictionary<Point3d, Vector3d> daylightDirectionVectors = collectDaylightDirectionVectors(trans, acBlkTblRec, selectedTag, parentObj, ChildSideSelection);

                                if (initialGeneratedFeatureLines.Count > 0)
                                {
                                    foreach (var intialGeneratedFeatureLine in initialGeneratedFeatureLines)
                                    {
                                        // The as-cast yields null for an id that is not a
                                        // FeatureLine, so those ids are skipped.
                                        using (FeatureLine intialGeneratedFeatureLineToBreak = intialGeneratedFeatureLine.GetObject(OpenMode.ForWrite) as FeatureLine)
                                        {
                                            if (intialGeneratedFeatureLineToBreak != null)
                                            {
                                                BreakAtVertices(parentObj, intialGeneratedFeatureLineToBreak, daylightDirectionVectors, child);
                                            }
                                        }

                                    }
                                }
                            }

                            // Last() throws on an empty list, so the projection must have produced
                            // at least one feature line. Only this line gets the tagged elevation,
                            // layer and style, even after splitting.
                            var lastCreatedLine = initialGeneratedFeatureLines.Last();
                            using (FeatureLine lastCreatedLineForElevation = lastCreatedLine.GetObject(OpenMode.ForWrite) as FeatureLine)
                            {
                                // Every point is set to the same tagged elevation, so the child
                                // ends up flat regardless of the copied elevations.
                                for (int i = 0; i < lastCreatedLineForElevation.PointsCount; i++)
                                {
                                    lastCreatedLineForElevation.SetPointElevation(i, taggedElevation);
                                }
                                lastCreatedLineForElevation.Layer = parentObj.Layer;
                                lastCreatedLineForElevation.StyleId = parentObj.StyleId;
                            }

                            // Erased only after the command ran and the generated lines were
                            // collected, since both depend on it.
                            newCorridor.Erase();
                            return;
                        }
                    }
                }
            }
        }
    }
}
