/*
 * Edits the lists of station values kept for parent feature lines in the active Civil 3D drawing.
 * selectCustomRefPoint and addParentLines turn user picks into stations. The two generate methods
 * add or remove stations spaced at a set interval. A station is a distance measured in plan along
 * a parent line. For picks, the code flattens the line into a polyline, builds a temporary feature
 * line from it, measures along that, and erases both temporary objects before the transaction
 * commits. addParentLines edits the settings' own collection in place, while the generate methods
 * return a new collection each time.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using TELBEZO.C3D.Shared.Extension;
using TELBEZO.Wpf.Shared;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Entity = Autodesk.AutoCAD.DatabaseServices.Entity;
using FeatureLine = Autodesk.Civil.DatabaseServices.FeatureLine;

namespace TELBEZO.CIM.AutoGrader
{
    partial class AutoGrader : ProgressReporter
    {
        /// <summary>
        /// Prompts for one point and returns its plan distance along the parent line named by
        /// parentLineHandle[0], measured to the point on the line nearest the pick. Only the first
        /// handle is used, so the collection must hold at least one handle. If the point prompt is
        /// cancelled, nothing is built and the method returns 0, the same value as a pick at the
        /// start of the line.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double selectCustomRefPoint(ObservableCollection<Autodesk.AutoCAD.DatabaseServices.Handle> parentLineHandle)
        {
            // Get Parent Line
            Double offsetFromParent = 0;
            // The transaction is committed on every path that returns normally, including a
            // cancelled pick. The temporary polyline and feature line are both erased before that
            // commit.
            using (Transaction Trans = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                Database DB = Application.DocumentManager.MdiActiveDocument.Database;
                Editor Ed = Application.DocumentManager.MdiActiveDocument.Editor;
                // Get Values for parent line
                PromptPointResult AlignReferencePointSelectionResult = Ed.GetPoint("Select Custom Reference Point");
                if (AlignReferencePointSelectionResult.Status == PromptStatus.OK)
                {
                    // The handle is only looked up, not created, and it must refer to a feature
                    // line. Otherwise the cast gives null and the next call fails.
                    ObjectId OID = DB.GetObjectId(false, parentLineHandle[0], 0);
                    using (FeatureLine FL = OID.GetObject(OpenMode.ForRead) as FeatureLine)
                    {
                        // Flattening gives the same plan geometry that the generate methods
                        // measure through Length2D. This keeps picked stations and interval
                        // stations on one scale.
                        Polyline FLPolyline = FL.ConvertToFlatPoly(true);
                        // Add new object to DB
                        using (BlockTable BT = Trans.GetObject(DB.BlockTableId, OpenMode.ForRead) as BlockTable)
                        {
                            // The polyline has to be in model space and registered with the
                            // transaction before FeatureLine.Create can take its ObjectId.
                            using (BlockTableRecord BTR = Trans.GetObject(BT[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord)
                            {
                                BTR.AppendEntity(FLPolyline);
                                Trans.AddNewlyCreatedDBObject(FLPolyline, true);
                            }
                        }

                        // Convert to Feature Line
                        ObjectId newCivilFeatureLine = Autodesk.Civil.DatabaseServices.FeatureLine.Create("", FLPolyline.ObjectId);
                        // Erase flat polyline
                        FLPolyline.Erase();
                        // The temporary line is opened for write only so that it can be erased
                        // once the distance has been read.
                        using (FeatureLine currentFeatureLine = newCivilFeatureLine.GetObject(OpenMode.ForWrite) as FeatureLine)
                        {
                            // Get custom reference point
                            Point3d currentPoint = AlignReferencePointSelectionResult.Value;
                            _ = (Point3d)Application.GetSystemVariable("UCSORG");
                            // GetPoint returns the pick in the current UCS. Transforming it gives
                            // world coordinates, which match the feature line's geometry.
                            currentPoint = currentPoint.TransformBy(Ed.CurrentUserCoordinateSystem);
                            // Z is dropped so that the closest-point search runs in plan against
                            // the flat line. With extend set to false, the closest point stays on
                            // the curve. For example, a pick beyond the end of a 120-long line
                            // snaps to that end and returns 120.
                            Point3d tempPoint = new Point3d(currentPoint.X, currentPoint.Y, 0);
                            // Get Location of Closest Point
                            Point3d closestPoint = currentFeatureLine.GetClosestPointTo(tempPoint, false);
                            // Get Station Value of Closest Point
                            offsetFromParent = currentFeatureLine.GetDistAtPoint(closestPoint);
                            // Erase the FL element
                            currentFeatureLine.Erase();
                        }
                    }
                }
                // Committing at this point keeps nothing new in the drawing, because both
                // temporary objects were already erased.
                Trans.Commit();
            }
            return offsetFromParent;
        }

        /// <summary>
        /// Lets the user pick one feature line and then any number of points, and turns those
        /// points into stations. If the picked line is already a parent line, the new stations are
        /// merged into its entry, which is replaced at the same position. Otherwise, after the user
        /// confirms, a new entry is appended. The returned collection is the settings' own
        /// collection, not a copy.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ObservableCollection<ParentLineStationObject> addParentLines(StationOptionSettingsWrapper settings)
        {
            // One generated name is stored as StationFormat on whichever entry this call builds.
            string generatedDisplayName = returnGeneratedDisplayName();
            // This is an alias, so every insert, remove or append below changes
            // settings.ParentLineStationObjects directly.
            ObservableCollection<ParentLineStationObject> newParentLineStationObjectCollection = settings.ParentLineStationObjects;

            using (Transaction Trans = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                Database DB = Application.DocumentManager.MdiActiveDocument.Database;
                Editor Ed = Application.DocumentManager.MdiActiveDocument.Editor;

                // lockedParentLines holds the handles of the current parent lines and is used to
                // decide whether the pick is an existing parent line. IDs holds their ObjectIds
                // for highlighting and later also receives a newly added line, so that the final
                // loop unhighlights it too.
                List<Handle> lockedParentLines = new List<Handle>();
                List<ObjectId> IDs = new List<ObjectId>();
                foreach (ParentLineStationObject currentParentLine in settings.ParentLineStationObjects)
                {
                    ObjectId OID = DB.GetObjectId(false, currentParentLine.ParentLineHandle, 0);
                    using (FeatureLine FL = OID.GetObject(OpenMode.ForRead) as FeatureLine)
                    {
                        lockedParentLines.Add(FL.Handle);
                        IDs.Add(OID);
                    }
                }
                // Current parent lines are highlighted so the user can see which picks will extend
                // an entry and which will create one.
                foreach (ObjectId id in IDs)
                {
                    using (Entity ent = (id.GetObject(OpenMode.ForRead) as Entity))
                    {
                        if (ent != null)
                        {
                            ent.Highlight();
                        }
                    }
                }

                // Select Parent Line
                PromptSelectionOptions SelectFeatureLineToBeAdded = new PromptSelectionOptions()
                {
                    MessageForAdding = "Select Feature Line to Add",
                    SingleOnly = true
                };
                // The selection prompt is limited by a filter built from these three Civil 3D type
                // names.
                SelectionFilter Filter = FeatureLineSelectionFilter(new List<string>()
                        {
                            "AeccFeatureLine",
                            "AeccAlignmentFeatureLine",
                            "AeccEdge"
                        });
                // With exactly one parent line, that line is placed in the implied selection so it
                // is ready when the prompt opens. Otherwise the implied selection is cleared, so
                // no earlier selection carries into the prompt.
                if (settings.ParentLineStationObjects.Count == 1)
                {
                    SelectionSet tempSet = SelectionSet.FromObjectIds(new ObjectId[] { DB.GetObjectId(false, lockedParentLines[0], 0) });
                    Ed.SetImpliedSelection(tempSet);
                }
                else
                {
                    Ed.SetImpliedSelection(new ObjectId[] { });
                }
                // SingleOnly ends the prompt after one pick. Any status other than OK skips all
                // editing and goes straight to unhighlighting and commit, which returns the
                // collection unchanged.
                PromptSelectionResult PSelectPL = Ed.GetSelection(SelectFeatureLineToBeAdded, Filter);
                if (PSelectPL.Status == PromptStatus.OK)
                {
                    try
                    {
                        // All parent lines are unhighlighted first, so that only the picked line
                        // is highlighted while stations are picked.
                        foreach (ObjectId ID in IDs)
                        {
                            using (Entity ent = (ID.GetObject(OpenMode.ForRead) as Entity))
                            {
                                if (ent != null)
                                {
                                    ent.Unhighlight();
                                }
                            }
                        }
                        ObjectId[] SelectedIDs = PSelectPL.Value.GetObjectIds();
                        // Because SingleOnly is set, only the first selected id is used.
                        using (FeatureLine selectedLine = SelectedIDs[0].GetObject(OpenMode.ForRead) as FeatureLine)
                        {
                            // The handle match decides between merging into an existing entry and
                            // appending a new one.
                            if (lockedParentLines.Contains(selectedLine.Handle))
                            {
                                // TopTransaction is the transaction opened at the start of this
                                // method, so the entity comes from the same transaction.
                                using (Entity ent = (Ed.Document.Database.TransactionManager.TopTransaction.GetObject(selectedLine.ObjectId, OpenMode.ForRead) as Entity))
                                {
                                    if (ent != null)
                                    {
                                        ent.Highlight();
                                    }
                                }
                                // AllowNone lets Enter end the loop with status None, which
                                // accepts the points. Escape ends it with Cancel, which throws
                                // away every point picked.
                                PromptPointOptions selectStations = new PromptPointOptions("Select Station Location")
                                {
                                    AllowNone = true
                                };
                                List<Autodesk.AutoCAD.Geometry.Point3d> newStations = new List<Autodesk.AutoCAD.Geometry.Point3d>();
                                PromptPointResult selectStationsResult;
                                do
                                {
                                    selectStationsResult = Ed.GetPoint(selectStations);

                                    if (selectStationsResult.Status == PromptStatus.OK)
                                    {
                                        newStations.Add(selectStationsResult.Value);
                                    }

                                }
                                while (selectStationsResult.Status == PromptStatus.OK);
                                // Only an Enter finish saves anything. A cancel leaves the entry
                                // as it was.
                                if (selectStationsResult.Status == PromptStatus.None)
                                {
                                    // The picked handle came from this same collection, so a
                                    // matching entry is found here.
                                    ParentLineStationObject existingParentLine = settings.ParentLineStationObjects.Where(plso => plso.ParentLineHandle == selectedLine.Handle).FirstOrDefault();
                                    string tempName = selectedLine.Name + ": " + selectedLine.StyleName;
                                    // The replacement keeps the old handle and refers to the old
                                    // CalculatedStationValues collection itself rather than a new
                                    // one.
                                    ParentLineStationObject tempParentLine = new ParentLineStationObject
                                    {
                                        DisplayName = tempName,
                                        ParentLineHandle = existingParentLine.ParentLineHandle,
                                        ParentLineDisplayName = existingParentLine.ParentLineHandle.ToString() + selectedLine.ObjectId.ToString(),
                                        StationFormat = generatedDisplayName,
                                        CalculatedStationValues = existingParentLine.CalculatedStationValues,
                                    };
                                    // Existing stations are copied first, so new picks are merged
                                    // with them rather than replacing them.
                                    List<double> tempStationValues = new List<double>();
                                    foreach (Double currentValue in existingParentLine.StationValues)
                                    {
                                        tempStationValues.Add(currentValue);
                                    }
                                    // The same flatten, append, create and erase sequence as in
                                    // selectCustomRefPoint produces a temporary plan-measured
                                    // feature line.
                                    Polyline flatPoly = selectedLine.ConvertToFlatPoly(true);
                                    using (BlockTable BT = ((BlockTable)Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.TopTransaction.GetObject(DB.BlockTableId, OpenMode.ForRead)))
                                    {
                                        using (BlockTableRecord BTR = ((BlockTableRecord)Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.TopTransaction.GetObject(BT[BlockTableRecord.ModelSpace], OpenMode.ForWrite)))
                                        {
                                            BTR.AppendEntity(flatPoly);
                                            Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.AddNewlyCreatedDBObject(flatPoly, true);
                                        }
                                    }
                                    ObjectId newCivilFeatureLine = Autodesk.Civil.DatabaseServices.FeatureLine.Create("", flatPoly.ObjectId);
                                    // Erase flat polyline
                                    flatPoly.Erase();
                                    using (FeatureLine currentFeatureLine = (newCivilFeatureLine.GetObject(OpenMode.ForWrite) as FeatureLine))
                                    {
                                        foreach (Autodesk.AutoCAD.Geometry.Point3d stations in newStations)
                                        {
                                            _ = (Point3d)Application.GetSystemVariable("UCSORG");
                                            // Each stored pick is moved from the UCS to world
                                            // coordinates before it is measured.
                                            Point3d currentPoint = stations.TransformBy(Ed.CurrentUserCoordinateSystem);
                                            try
                                            {
                                                // The first attempt checks that the point is on the
                                                // original line; its station is still measured in
                                                // plan on the flat copy. GetDistAtPoint throws when
                                                // the point is not on the line, and the empty catch
                                                // then sends the pick to the plan projection below.
                                                selectedLine.GetDistAtPoint(currentPoint);
                                                // A new value is added and the fallback is skipped
                                                // through continue. If the value is already present,
                                                // the fallback computes the same distance and again
                                                // adds nothing. Duplicates are checked by exact
                                                // double equality, so 50 and 50.0000001 both stay.
                                                double tempDist = currentFeatureLine.GetDistAtPoint(currentFeatureLine.GetClosestPointTo(new Point3d(currentPoint.X, currentPoint.Y, 0), false));
                                                if (!tempStationValues.Contains(tempDist))
                                                {
                                                    tempStationValues.Add(tempDist);
                                                    continue;
                                                }
                                            }
                                            catch { }
                                            // The fallback projects the pick to Z 0 and snaps it
                                            // to the nearest point on the flat line. A pick off
                                            // the line still becomes a station.
                                            Point3d tempPoint = new Point3d(currentPoint.X, currentPoint.Y, 0);
                                            // Get Location of Closest Point
                                            Point3d closestPoint = currentFeatureLine.GetClosestPointTo(tempPoint, false);
                                            // Get Station Value of Closest Point
                                            double offsetFromParent = currentFeatureLine.GetDistAtPoint(closestPoint);
                                            // Add new station to temp list
                                            if (!tempStationValues.Contains(offsetFromParent))
                                            {
                                                tempStationValues.Add(offsetFromParent);
                                            }
                                        }
                                        // The temporary feature line is erased inside the
                                        // transaction, so it never remains in the drawing.
                                        currentFeatureLine.Erase();
                                    }
                                    // Sorting puts the stations in ascending order along the line.
                                    // For example, existing 0 and 100 plus picks 75 and 25 become
                                    // 0, 25, 75, 100.
                                    tempStationValues.Sort();
                                    tempParentLine.StationValues = new ObservableCollection<double>(tempStationValues);
                                    // Replacing at the same index keeps the order of parent lines.
                                    // The observable collection raises a remove notification and
                                    // then an add notification.
                                    int index = newParentLineStationObjectCollection.IndexOf(existingParentLine);
                                    newParentLineStationObjectCollection.RemoveAt(index);
                                    newParentLineStationObjectCollection.Insert(index, tempParentLine);
                                }
                            }
                            else
                            {
                                // Cancelling this dialog leaves the collection unchanged.
                                // Highlights are still cleared below.
                                if (MessageBox.Show("The Selected Parent Line will be added as a new Parent Line for your track Do you want to continue?", "Confirm User Desire", MessageBoxButtons.OKCancel) == DialogResult.OK)
                                {
                                    using (Entity ent = (Ed.Document.Database.TransactionManager.TopTransaction.GetObject(selectedLine.ObjectId, OpenMode.ForRead) as Entity))
                                    {
                                        if (ent != null)
                                        {
                                            // The new line is added to IDs only so that the final
                                            // loop unhighlights it.
                                            IDs.Add(selectedLine.ObjectId);
                                            ent.Highlight();
                                        }
                                    }
                                    PromptPointOptions selectStations = new PromptPointOptions("Select Station Location")
                                    {
                                        AllowNone = true
                                    };
                                    List<Autodesk.AutoCAD.Geometry.Point3d> newStations = new List<Autodesk.AutoCAD.Geometry.Point3d>();
                                    PromptPointResult selectStationsResult;
                                    do
                                    {
                                        selectStationsResult = Ed.GetPoint(selectStations);

                                        if (selectStationsResult.Status == PromptStatus.OK)
                                        {
                                            newStations.Add(selectStationsResult.Value);
                                        }

                                    }
                                    while (selectStationsResult.Status == PromptStatus.OK);
                                    if (selectStationsResult.Status == PromptStatus.None)
                                    {
                                        string tempName = selectedLine.Name + ": " + selectedLine.StyleName;
                                        // A new entry starts with no stations and an empty
                                        // CalculatedStationValues collection, so its stations come
                                        // only from the picks.
                                        ParentLineStationObject tempParentLine = new ParentLineStationObject
                                        {
                                            DisplayName = tempName,
                                            ParentLineHandle = selectedLine.Handle,
                                            ParentLineDisplayName = selectedLine.Handle.ToString() + selectedLine.ObjectId.ToString(),
                                            StationFormat = generatedDisplayName,
                                            CalculatedStationValues = new ObservableCollection<double>(),

                                        };
                                        // templateParentLine refers to the same object as
                                        // tempParentLine, so setting StationValues on it fills the
                                        // entry being built.
                                        ParentLineStationObject templateParentLine = tempParentLine;
                                        List<double> tempStationValues = new List<double>();
                                        Polyline flatPoly = selectedLine.ConvertToFlatPoly(true);
                                        using (BlockTable BT = ((BlockTable)Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.TopTransaction.GetObject(DB.BlockTableId, OpenMode.ForRead)))
                                        {
                                            using (BlockTableRecord BTR = ((BlockTableRecord)Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.TopTransaction.GetObject(BT[BlockTableRecord.ModelSpace], OpenMode.ForWrite)))
                                            {
                                                BTR.AppendEntity(flatPoly);
                                                Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.AddNewlyCreatedDBObject(flatPoly, true);
                                            }
                                        }
                                        ObjectId newCivilFeatureLine = Autodesk.Civil.DatabaseServices.FeatureLine.Create("", flatPoly.ObjectId);
                                        flatPoly.Erase();
                                        using (FeatureLine currentFeatureLine = (newCivilFeatureLine.GetObject(OpenMode.ForWrite) as FeatureLine))
                                        {
                                            foreach (Autodesk.AutoCAD.Geometry.Point3d stations in newStations)
                                            {
                                                Point3d UCSORG = (Point3d)Application.GetSystemVariable("UCSORG");
                                                Point3d currentPoint = stations.TransformBy(Ed.CurrentUserCoordinateSystem);
                                                try
                                                {
                                                    // A point on the line is tried first, measured in
                                                    // plan like the fallback projection, which runs
                                                    // when it throws or the value repeats.
                                                    selectedLine.GetDistAtPoint(currentPoint);
                                                    // Same rule as in the merge branch: exact-equality
                                                    // duplicates are skipped, and the fallback runs when
                                                    // the on-line check throws.
                                                    double tempDist = currentFeatureLine.GetDistAtPoint(currentFeatureLine.GetClosestPointTo(new Point3d(currentPoint.X, currentPoint.Y, 0), false));
                                                    if (!tempStationValues.Contains(tempDist))
                                                    {
                                                        tempStationValues.Add(tempDist);
                                                        continue;
                                                    }
                                                }
                                                catch { }
                                                // The projection sets Z to 0 and snaps to the line,
                                                // so picks off the line still give a station.
                                                Point3d tempPoint = new Point3d(currentPoint.X, currentPoint.Y, 0);
                                                // Get Location of Closest Point
                                                Point3d closestPoint = currentFeatureLine.GetClosestPointTo(tempPoint, false);
                                                // Get Station Value of Closest Point
                                                double offsetFromParent = currentFeatureLine.GetDistAtPoint(closestPoint);
                                                // Add new station to temp list
                                                if (!tempStationValues.Contains(offsetFromParent))
                                                {
                                                    tempStationValues.Add(offsetFromParent);
                                                }
                                            }
                                            currentFeatureLine.Erase();
                                        }
                                        // The new entry's stations are sorted ascending and then
                                        // appended after all existing parent lines.
                                        tempStationValues.Sort();
                                        templateParentLine.StationValues = new ObservableCollection<double>(tempStationValues);
                                        newParentLineStationObjectCollection.Add(templateParentLine);
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // Any exception from the pick onward is reported as error 1010. The method
                        // then still unhighlights and commits.
                        AddIn.Instance.ExceptionHandler.Show(e, "Error 1010 - " + "Error adding new stations to parent line. Please contact support referencing this error code.");
                    }
                }

                // This runs on every path, including a cancelled selection, so no parent line is
                // left highlighted.
                foreach (ObjectId ID in IDs)
                {
                    using (Entity ent = (ID.GetObject(OpenMode.ForRead) as Entity))
                    {
                        if (ent != null)
                        {
                            ent.Unhighlight();
                        }
                    }
                }
                Trans.Commit();
            }
            // The same collection object that came in through settings is returned, now possibly
            // changed.
            return newParentLineStationObjectCollection;
        }

        /// <summary>
        /// Builds a new collection with one entry per parent line. Each entry holds the line's
        /// existing stations, every multiple of the interval up to Length2D, and station 0, sorted
        /// and without exact duplicates. A parent line whose processing throws is reported as error
        /// 1009 and left out of the result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ObservableCollection<ParentLineStationObject> generateStationsByNumber(StationOptionSettingsWrapper settings)
        {
            Database DB = Application.DocumentManager.MdiActiveDocument.Database;
            string generatedDisplayName = returnGeneratedDisplayName();
            // A fresh collection is returned, so the caller decides whether to replace the
            // settings' list with it.
            ObservableCollection<ParentLineStationObject> ManageParentLineList = new ObservableCollection<ParentLineStationObject>();
            foreach (ParentLineStationObject currentParentLine in settings.ParentLineStationObjects)
            {
                try
                {
                    var plHandle = DB.GetObjectId(false, currentParentLine.ParentLineHandle, 0);
                    using (FeatureLine currentFeatureLine = plHandle.GetObject(OpenMode.ForRead) as FeatureLine)
                    {
                        // This is the count of whole intervals that fit. For example, a length of
                        // 105 with an interval of 10 gives 10 stations at 10, 20, up to 100. An
                        // interval of 0 gives no interval stations. A negative
                        // interval gives a count below zero and no stations.
                        double amountOfStations = settings.Intervals == 0 ? 0 : Math.Floor(currentFeatureLine.Length2D / settings.Intervals);
                        // Counting starts one interval in, not at 0. Station 0 is added on its own
                        // after the loop.
                        double stationWIthGapLoc = (double)settings.Intervals;
                        string name = currentFeatureLine.Name + ": " + currentFeatureLine.StyleName;
                        ParentLineStationObject tempParentLine = new ParentLineStationObject
                        {
                            DisplayName = name,
                            ParentLineHandle = currentParentLine.ParentLineHandle,
                            ParentLineDisplayName = currentParentLine.ParentLineHandle.ToString() + plHandle.ToString(),
                            StationFormat = generatedDisplayName,
                            CalculatedStationValues = currentParentLine.CalculatedStationValues,
                        };
                        List<double> tempStationValues = new List<double>();
                        // Existing stations, including custom picks, are kept, and interval
                        // stations are added around them.
                        foreach (Double currentValue in currentParentLine.StationValues)
                        {
                            tempStationValues.Add(currentValue);
                        }
                        // Worked example: a length of 105 and an interval of 10 give a count of
                        // 10. The loop adds 10, 20, up to 100, skipping any that are already
                        // present.
                        for (int i = 0; i < amountOfStations; i++)
                        {
                            // Equality is exact. Values built by repeated addition of a fractional
                            // interval, such as 0.1 added three times, can differ slightly from a
                            // stored 0.3 and be added as a separate station.
                            if (!tempStationValues.Contains(stationWIthGapLoc))
                            {
                                tempStationValues.Add(stationWIthGapLoc);
                            }
                            stationWIthGapLoc += (double)settings.Intervals;
                        }
                        // The start of the line is always included as a station, even when the
                        // interval is 0 or negative.
                        if (!tempStationValues.Contains(0))
                        {
                            tempStationValues.Add(0);
                        }
                        // Sorting matters because copied stations and interval stations come from
                        // separate passes.
                        tempStationValues.Sort();
                        tempParentLine.StationValues = new ObservableCollection<double>(tempStationValues);
                        // The entry is only added once it is fully built, so an exception earlier
                        // in the loop body leaves this line out of the result.
                        ManageParentLineList.Add(tempParentLine);
                    }
                }
                catch (Exception generateStationsByNumberException)
                {
                    AddIn.Instance.ExceptionHandler.Show(generateStationsByNumberException, "Error 1009 - " + "Station generation failed. Please contact support referencing this error code to assist you with your issue.");
                }
            }
            return ManageParentLineList;
        }

        /// <summary>
        /// Removes from each parent line's stations every multiple of the interval up to Length2D,
        /// which are the same values generateStationsByNumber adds. Station 0 and stations off that
        /// spacing are kept. There is no catch here, so a failure on any parent line propagates to
        /// the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ObservableCollection<ParentLineStationObject> generateStationsByInterval(StationOptionSettingsWrapper settings)
        {
            Database DB = Application.DocumentManager.MdiActiveDocument.Database;
            string generatedDisplayName = returnGeneratedDisplayName();
            ObservableCollection<ParentLineStationObject> ManageParentLineList = new ObservableCollection<ParentLineStationObject>();
            foreach (ParentLineStationObject currentParentLine in settings.ParentLineStationObjects)
            {
                var plHandle = DB.GetObjectId(false, currentParentLine.ParentLineHandle, 0);
                using (FeatureLine currentFeatureLine = plHandle.GetObject(OpenMode.ForRead) as FeatureLine)
                {
                    double stationWIthGapLoc = (double)settings.Intervals;
                    // Uses the same count rule as generateStationsByNumber. For example, a length
                    // of 105 and an interval of 10 remove 10, 20, up to 100, and leave values such
                    // as 0 and 37.5.
                    double amountOfStations = settings.Intervals == 0 ? 0 : Math.Floor(currentFeatureLine.Length2D / settings.Intervals);
                    string name = currentFeatureLine.Name + ": " + currentFeatureLine.StyleName;
                    ParentLineStationObject tempParentLine = new ParentLineStationObject
                    {
                        DisplayName = name,
                        ParentLineHandle = currentParentLine.ParentLineHandle,
                        ParentLineDisplayName = currentParentLine.ParentLineHandle.ToString() + plHandle.ToString(),
                        StationFormat = generatedDisplayName,
                        CalculatedStationValues = currentParentLine.CalculatedStationValues,
                    };
                    List<double> tempStationValues = new List<double>();
                    // Stations are copied, so the input entry's own StationValues collection is
                    // not changed.
                    foreach (Double currentValue in currentParentLine.StationValues)
                    {
                        tempStationValues.Add(currentValue);
                    }
                    for (int i = 0; i < amountOfStations; i++)
                    {
                        // Removal matches by exact double equality and removes one occurrence per
                        // value. A station that drifted from an exact multiple stays.
                        if (tempStationValues.Contains(stationWIthGapLoc))
                        {
                            tempStationValues.Remove(stationWIthGapLoc);
                        }
                        stationWIthGapLoc += (double)settings.Intervals;
                    }
                    // Sorting keeps the order ascending for the returned entry, even if the input
                    // stations were not in order.
                    tempStationValues.Sort();
                    tempParentLine.StationValues = new ObservableCollection<double>(tempStationValues);
                    ManageParentLineList.Add(tempParentLine);
                }
            }
            // A fresh collection is returned with one entry per parent line, in the input order.
            return ManageParentLineList;
        }
    }
}
