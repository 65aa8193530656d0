/*
 * Filters handle collections down to model-space feature lines and lightweight polylines that are
 * not erased and have nonzero length. It also builds evenly spaced station lists for grading
 * parent feature lines and trims stations that lie past a line's current length. The point-picking
 * methods prompt the user for a point, one returning the raw picked point and the other turning it
 * into a station along a feature line. The handle-filtering and picking methods open their own
 * transaction on the active document's database, while the station-list methods call
 * ObjectId.GetObject directly. A failure on one parent line is reported through the command's
 * exception handler, and the loop moves on.
 */
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using TELBEZO.C3D.Shared.Extension;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.CIM.AutoGrader
{
    partial class AutoGrader : TELBEZO.Wpf.Shared.ProgressReporter
    {
        /// <summary>
        /// Highlights every entity behind the given handles, prompts for a point, then removes the
        /// highlight and returns the picked point. If the prompt is cancelled or fails, it returns
        /// Point3d.Origin, so a caller cannot tell a cancel from a pick at the origin.
        /// </summary>
        public static Autodesk.AutoCAD.Geometry.Point3d GetTargetStationValueOrSelectStation(System.Collections.ObjectModel.ObservableCollection<Autodesk.AutoCAD.DatabaseServices.Handle> TargetStGeometryHandles)
        {
            Point3d selectedPoint = Point3d.Origin;
            using (Transaction tr = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                Autodesk.AutoCAD.DatabaseServices.Database db = Application.DocumentManager.MdiActiveDocument.Database;
                Autodesk.AutoCAD.EditorInput.Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;

                //Highlight the selected geometry 
                List<ObjectId> selectedObjectIds = new List<ObjectId>();
                foreach (Handle targetHandle in TargetStGeometryHandles)
                {
                    ObjectId sId = db.GetObjectId(false, targetHandle, 0);
                    selectedObjectIds.Add(sId);
                }

                foreach (ObjectId objectId in selectedObjectIds)
                {
                    // The cast is to the AEC Entity type, so an object that is not of that type
                    // comes back null and is neither highlighted nor unhighlighted.
                    using (Autodesk.Aec.DatabaseServices.Entity ent = tr.GetObject(objectId, OpenMode.ForRead) as Autodesk.Aec.DatabaseServices.Entity)
                    {
                        if (ent != null)
                        {
                            ent.Highlight();
                        }
                    }
                }

                //Ask user to select a point
                var result = ed.GetPoint($"Select a point");
                // The returned point is in current UCS coordinates, as Editor.GetPoint gives it;
                // it is passed back without conversion.
                if (result.Status == Autodesk.AutoCAD.EditorInput.PromptStatus.OK)
                {
                    selectedPoint = result.Value;
                }

                //Unhighlight the selected geometry 
                foreach (ObjectId objectId in selectedObjectIds)
                {
                    using (Autodesk.Aec.DatabaseServices.Entity ent = tr.GetObject(objectId, OpenMode.ForRead) as Autodesk.Aec.DatabaseServices.Entity)
                    {
                        if (ent != null)
                        {
                            ent.Unhighlight();
                        }
                    }
                }

                // Nothing was modified here; committing simply closes the read-only transaction
                // normally.
                tr.Commit();
            }

            return selectedPoint;
        }

        /// <summary>
        /// Returns the input handles that refer to model-space feature lines with a nonzero 2D
        /// length that are not erased. Input order and duplicates are kept: for input [A, B, A],
        /// where A is such a feature line and B is a polyline, the result is [A, A]. The
        /// transaction is disposed without a commit, which is harmless because every object is
        /// opened for read.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<Autodesk.AutoCAD.DatabaseServices.Handle> CheckifFLsareValid(System.Collections.ObjectModel.ObservableCollection<Autodesk.AutoCAD.DatabaseServices.Handle> handles)
        {
            System.Collections.ObjectModel.ObservableCollection<Autodesk.AutoCAD.DatabaseServices.Handle> validHandles = new System.Collections.ObjectModel.ObservableCollection<Autodesk.AutoCAD.DatabaseServices.Handle>();
            using (Transaction transaction = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                Autodesk.AutoCAD.DatabaseServices.Database db = Application.DocumentManager.MdiActiveDocument.Database;

                using (BlockTable blockTable =
                    transaction.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable)
                {
                    using (BlockTableRecord blockTableRecord
                    = transaction.GetObject(blockTable[BlockTableRecord.ModelSpace],
                                        OpenMode.ForRead) as BlockTableRecord)
                    {
                        // Selection compares the lowercase class name on each ObjectId with
                        // FeatureLine's runtime class name, so other entities are never opened.
                        // Only that exact class matches, and a derived class with its own name is
                        // left out.
                        List<ObjectId> myobjId = blockTableRecord.Cast<ObjectId>().Where(x => x.ObjectClass.Name.ToLower() == Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(Autodesk.Civil.DatabaseServices.FeatureLine)).Name.ToLower()).ToList();
                        List<Handle> tmpHandles = new List<Handle>();

                        foreach (ObjectId fl in myobjId)
                        {
                            using (Autodesk.Civil.DatabaseServices.FeatureLine m = fl.GetObject(OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.FeatureLine)
                            {
                                if (m != null)
                                {
                                    // A zero-length or erased feature line is treated as unusable,
                                    // and its handle does not count as valid.
                                    if (m.Length2D != 0 && !m.IsErased)
                                    {
                                        tmpHandles.Add(m.Handle);
                                    }
                                }
                            }
                        }

                        // Each lookup is a linear List.Contains, so the cost grows with input size
                        // times the number of feature lines in model space.
                        foreach (Handle targetHandle in handles)
                        {
                            if (tmpHandles.Contains(targetHandle))
                            {
                                validHandles.Add(targetHandle);
                            }
                        }
                    }
                }
            }

            return validHandles;
        }

        /// <summary>
        /// Combines the feature-line and polyline filters in one transaction, keeping the handles
        /// of usable feature lines and usable lightweight polylines. Feature lines are appended
        /// first and polylines second, so input [P1, F1] comes back as [F1, P1]. A handle cannot
        /// match both classes, so only duplicates already in the input are repeated.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<Autodesk.AutoCAD.DatabaseServices.Handle> PolyLinesOrFeaturelines(System.Collections.ObjectModel.ObservableCollection<Autodesk.AutoCAD.DatabaseServices.Handle> handles)
        {
            System.Collections.ObjectModel.ObservableCollection<Autodesk.AutoCAD.DatabaseServices.Handle> validHandles = new System.Collections.ObjectModel.ObservableCollection<Autodesk.AutoCAD.DatabaseServices.Handle>();
            using (Transaction transaction = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                Autodesk.AutoCAD.DatabaseServices.Database db = Application.DocumentManager.MdiActiveDocument.Database;

                using (BlockTable blockTable =
                    transaction.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable)
                {
                    using (BlockTableRecord blockTableRecord
                    = transaction.GetObject(blockTable[BlockTableRecord.ModelSpace],
                                        OpenMode.ForRead) as BlockTableRecord)
                    {
                        List<ObjectId> myobjId = blockTableRecord.Cast<ObjectId>().Where(x => x.ObjectClass.Name.ToLower() == Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(Autodesk.Civil.DatabaseServices.FeatureLine)).Name.ToLower()).ToList();
                        List<Handle> tmpHandles = new List<Handle>();

                        foreach (ObjectId fl in myobjId)
                        {
                            using (Autodesk.Civil.DatabaseServices.FeatureLine m = fl.GetObject(OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.FeatureLine)
                            {
                                if (m != null)
                                {
                                    // Feature lines are measured with Length2D (plan length),
                                    // while polylines below use Length.
                                    if (m.Length2D != 0 && !m.IsErased)
                                    {
                                        tmpHandles.Add(m.Handle);
                                    }
                                }
                            }
                        }

                        foreach (Handle targetHandle in handles)
                        {
                            if (tmpHandles.Contains(targetHandle))
                            {
                                validHandles.Add(targetHandle);
                            }
                        }

                        // The class-name match is against the lightweight Polyline class only, so
                        // 2D and 3D polyline entities have different class names and are not
                        // picked up.
                        List<ObjectId> myobjId2 = blockTableRecord.Cast<ObjectId>().Where(x => x.ObjectClass.Name.ToLower() == Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(Autodesk.AutoCAD.DatabaseServices.Polyline)).Name.ToLower()).ToList();
                        List<Handle> tmpHandles2 = new List<Handle>();

                        foreach (ObjectId polyline in myobjId2)
                        {
                            using (Autodesk.AutoCAD.DatabaseServices.Polyline m = polyline.GetObject(OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.Polyline)
                            {
                                if (m != null)
                                {
                                    if (m.Length != 0 && !m.IsErased)
                                    {
                                        tmpHandles2.Add(m.Handle);
                                    }
                                }
                            }
                        }

                        // This second pass runs over the full input again, so a polyline handle is
                        // appended after all of the matching feature-line handles.
                        foreach (Handle targetHandle in handles)
                        {
                            if (tmpHandles2.Contains(targetHandle))
                            {
                                validHandles.Add(targetHandle);
                            }
                        }
                    }
                }
            }
            return validHandles;
        }

        /// <summary>
        /// Same filter as CheckifFLsareValid, applied to model-space lightweight polylines: it
        /// keeps input handles whose polyline is not erased and has nonzero Length, in input order
        /// and with duplicates.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<Autodesk.AutoCAD.DatabaseServices.Handle> CheckifPolylinesValid(System.Collections.ObjectModel.ObservableCollection<Autodesk.AutoCAD.DatabaseServices.Handle> handles)
        {
            System.Collections.ObjectModel.ObservableCollection<Autodesk.AutoCAD.DatabaseServices.Handle> validHandles = new System.Collections.ObjectModel.ObservableCollection<Autodesk.AutoCAD.DatabaseServices.Handle>();
            using (Transaction transaction = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                Autodesk.AutoCAD.DatabaseServices.Database db = Application.DocumentManager.MdiActiveDocument.Database;

                using (BlockTable blockTable =
                    transaction.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable)
                {
                    using (BlockTableRecord blockTableRecord
                    = transaction.GetObject(blockTable[BlockTableRecord.ModelSpace],
                                        OpenMode.ForRead) as BlockTableRecord)
                    {
                        List<ObjectId> myobjId = blockTableRecord.Cast<ObjectId>().Where(x => x.ObjectClass.Name.ToLower() == Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(Autodesk.AutoCAD.DatabaseServices.Polyline)).Name.ToLower()).ToList();
                        List<Handle> tmpHandles = new List<Handle>();

                        foreach (ObjectId fl in myobjId)
                        {
                            using (Autodesk.AutoCAD.DatabaseServices.Polyline m = fl.GetObject(OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.Polyline)
                            {
                                if (m != null)
                                {
                                    if (m.Length != 0 && !m.IsErased)
                                    {
                                        tmpHandles.Add(m.Handle);
                                    }
                                }
                            }
                        }

                        foreach (Handle targetHandle in handles)
                        {
                            if (tmpHandles.Contains(targetHandle))
                            {
                                validHandles.Add(targetHandle);
                            }
                        }
                    }
                }
            }
            return validHandles;
        }

        public static System.Collections.ObjectModel.ObservableCollection<ParentLineStationObject> TransformIntoStationObject(GradingFamilyWrapper gradingFamilyWrapper)
        {
            Autodesk.AutoCAD.DatabaseServices.Database db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
            // Read once before the loop and shared by every station object built here.
            string stationFormat = GetStationFormat();
            System.Collections.ObjectModel.ObservableCollection<ParentLineStationObject> parentLineStationObjects = new System.Collections.ObjectModel.ObservableCollection<ParentLineStationObject>();
            foreach (Handle FL in gradingFamilyWrapper.ParentFeatureLines)
            {
                try
                {
                    // ObjectId.GetObject below uses whatever transaction is open around this call,
                    // since this method starts none.
                    ObjectId parentFLId = db.GetObjectId(false, FL, 0);
                    using (Autodesk.Civil.DatabaseServices.FeatureLine parentFL = parentFLId.GetObject(OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.FeatureLine)
                    {
                        // An interval of zero gives zero stations instead of a division by zero. A
                        // negative interval gives a negative count, so the loop below adds
                        // nothing.
                        double totalNumbers = gradingFamilyWrapper.StationOptionSettings.Intervals == 0 ? 0 : Math.Floor(parentFL.Length2D / gradingFamilyWrapper.StationOptionSettings.Intervals);
                        // The first station is one interval from the start, and the running value
                        // grows by adding the interval each step, so rounding can build up
                        // slightly over long lines.
                        double intervalsValues = gradingFamilyWrapper.StationOptionSettings.Intervals;
                        string DisplayName = parentFL.Name + " - " + parentFL.StyleName;
                        ParentLineStationObject parentLineStationObject = new ParentLineStationObject()
                        {
                            DisplayName = DisplayName,
                            ParentLineHandle = FL,
                            ParentLineDisplayName = FL.ToString() + parentFLId.ToString(),
                            StationFormat = stationFormat
                        };
                        for (int i = 0; i < totalNumbers; i++)
                        {
                            parentLineStationObject.StationValues.Add(intervalsValues);
                            // The loop bound is the floored count, so the last station never goes
                            // past the line's 2D length.
                            intervalsValues += gradingFamilyWrapper.StationOptionSettings.Intervals;
                        }
                        parentLineStationObjects.Add(parentLineStationObject);
                    }
                }
                catch (Exception ex)
                {
                    // Any exception while resolving or reading this line is shown with the "FL Not
                    // Found" caption. That line gets no station object, and the next handle is
                    // processed.
                    Commands.GetInstance().ExceptionHandler.Show(ex, "FL Not Found");
                }
            }
            return parentLineStationObjects;
        }

        /// <summary>
        /// Drops stations that no longer fit on each parent feature line, because the line may have
        /// been shortened since the stations were made. Both the interval stations and the
        /// calculated stations are filtered to those strictly below the current 2D length, then
        /// sorted ascending. Example: length 95 with stations [100, 20, 80] leaves [20, 80]; a
        /// station equal to the length is also removed.
        /// </summary>
        public static void RemoveStationNotAvailable(StationOptionSettingsWrapper StationOptionSettingProperty)
        {
            Autodesk.AutoCAD.DatabaseServices.Database db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
            foreach (ParentLineStationObject stationObject in StationOptionSettingProperty.ParentLineStationObjects)
            {
                try
                {
                    ObjectId parentFLId = db.GetObjectId(false, stationObject.ParentLineHandle, 0);
                    using (Autodesk.Civil.DatabaseServices.FeatureLine parentFL = parentFLId.GetObject(OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.FeatureLine)
                    {
                        // The length is read once per line and used for both lists, so the two
                        // lists are trimmed against the same value.
                        double flLength = parentFL.Length2D;
                        List<double> AvailableStationValues = new List<double>();
                        foreach (double station in stationObject.StationValues)
                        {
                            if (station < flLength)
                            {
                                AvailableStationValues.Add(station);
                            }
                        }

                        List<double> AvailablecalculatedStationValues = new List<double>();
                        foreach (double station in stationObject.CalculatedStationValues)
                        {
                            if (station < flLength)
                            {
                                AvailablecalculatedStationValues.Add(station);
                            }
                        }
                        // Sorting puts stations in ascending order even if the incoming
                        // collections were unordered.
                        AvailableStationValues.Sort();
                        AvailablecalculatedStationValues.Sort();
                        // New collections are built and assigned only after both loops finish, so
                        // the collections being enumerated are never modified during enumeration.
                        stationObject.StationValues = new System.Collections.ObjectModel.ObservableCollection<double>(AvailableStationValues);
                        stationObject.CalculatedStationValues = new System.Collections.ObjectModel.ObservableCollection<double>(AvailablecalculatedStationValues);
                    }
                }
                catch (Exception ex)
                {
                    // On failure the station object keeps its old lists unchanged, and the error
                    // is shown with the same caption as in TransformIntoStationObject.
                    Commands.GetInstance().ExceptionHandler.Show(ex, "FL Not Found");
                }
            }
        }
        /// <summary>
        /// Prompts for a point and returns its station along the feature line behind the first
        /// handle. The station is the plan distance from the line's start to the closest point on a
        /// temporary flattened copy of that line. It returns 0 if the prompt is cancelled.
        /// stGeometryHandles must hold at least one handle, and only the first is used.
        /// </summary>
        public static double GetStationValue(System.Collections.ObjectModel.ObservableCollection<Autodesk.AutoCAD.DatabaseServices.Handle> stGeometryHandles)
        {
            double stationValue = 0;
            using (Transaction tr = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                Autodesk.AutoCAD.DatabaseServices.Database db = Application.DocumentManager.MdiActiveDocument.Database;
                Autodesk.AutoCAD.EditorInput.Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;
                var result = ed.GetPoint($"Select a point");

                if (result.Status == Autodesk.AutoCAD.EditorInput.PromptStatus.OK)
                {
                    ObjectId ObjId = db.GetObjectId(false, stGeometryHandles[0], 0);
                    //Get station value
                    using (Autodesk.Civil.DatabaseServices.FeatureLine fL = ObjId.GetObject(OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.FeatureLine)
                    {
                        // Flattening first means the distance is measured in plan, consistent with
                        // the Length2D values used for station lists elsewhere in this class.
                        Autodesk.AutoCAD.DatabaseServices.Polyline flattenedPolyline = fL.ConvertToFlatPoly(true);

                        ObjectId tmpPolyId;
                        using (BlockTable blockTable =
                            tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable)
                        {
                            using (BlockTableRecord blockTableRecord
                            = tr.GetObject(blockTable[BlockTableRecord.ModelSpace],
                                                OpenMode.ForWrite) as BlockTableRecord)
                            {
                                // The flattened polyline has to be added to model space and the
                                // transaction so it has an ObjectId; FeatureLine.Create takes that
                                // id.
                                blockTableRecord.AppendEntity(flattenedPolyline);
                                tr.AddNewlyCreatedDBObject(flattenedPolyline, true);
                            }
                        }
                        tmpPolyId = Autodesk.Civil.DatabaseServices.FeatureLine.Create("", flattenedPolyline.ObjectId);
                        // Once the temporary feature line exists, the intermediate polyline is no
                        // longer needed and is erased in the same transaction.
                        flattenedPolyline.Erase();

                        using (Autodesk.Civil.DatabaseServices.FeatureLine tmpPolyLine = tmpPolyId.GetObject(OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.FeatureLine)
                        {
                            Point3d targetStPt = result.Value;

                            var res = Application.GetSystemVariable("UCSORG");
                            Point3d ptUCS = (Point3d)res;
                            // GetPoint returns UCS coordinates; applying the current UCS matrix
                            // converts the point to world coordinates, which the feature line
                            // geometry uses.
                            targetStPt = targetStPt.TransformBy(ed.CurrentUserCoordinateSystem);
                            // Z is set to zero so the closest-point search is done in plan against
                            // the flattened line.
                            Point3d pt1 = new Point3d(targetStPt.X, targetStPt.Y, 0);

                            // Passing false keeps the closest point on the curve itself instead of
                            // on an extension past its ends.
                            Point3d pt2 = tmpPolyLine.GetClosestPointTo(pt1, false);

                            // GetDistAtPoint measures along the curve from its start, so this
                            // distance is the station.
                            stationValue = tmpPolyLine.GetDistAtPoint(pt2);
                            //Delete the temp polyline
                            tmpPolyLine.Erase();
                        }
                    }
                }
                // Committing keeps the erasure of both temporary objects; a cancelled prompt also
                // reaches here, with no changes made.
                tr.Commit();
            }
            return stationValue;
        }
    }
}
