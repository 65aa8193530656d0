/*
 * Builds and edits lists of stations (2D distances along feature lines) for the parent-line
 * entries held by a station settings wrapper, and returns a collection of ParentLineStationObject
 * entries. AddStationsClick is interactive: it highlights the known parent lines, asks for one
 * feature line and then a series of points, and turns each point into a station measured on a
 * temporary flattened copy of that line. AutomateGradeStations adds a station at every whole
 * multiple of the settings interval along each line, plus zero, while AutomateGridStations removes
 * those same multiples from the existing lists. Every method finds its lines in the active
 * document's database through their stored handles. Each resulting station list is sorted
 * ascending, and a new station is added only when no exactly equal value is already present.
 */
using Autodesk.Civil.DatabaseServices;
using TELBEZO.C3D.Shared.Extension;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using System.Linq;
using System.Windows.Forms;
using TELBEZO.Wpf.Shared;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.EditorInput;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Entity = Autodesk.Aec.DatabaseServices.Entity;

namespace TELBEZO.CIM.AutoGrader
{
    internal partial class AutoGrader : ProgressReporter
    {
        /// <summary>
        /// Runs the whole pick-line, pick-points, compute-stations flow inside one transaction and
        /// returns the updated entry list. A picked line that is already a parent line gets its
        /// entry replaced in place, and a new line gets a new entry appended. If the line pick
        /// fails or is cancelled, the list comes back unchanged.
        /// </summary>
        public static ObservableCollection<ParentLineStationObject> AddStationsClick(StationOptionSettingsWrapper settingsWrapper)
        {
            //Check StationFormat
            string stationFormat = StationFormatStatic();
            // This is the same collection instance as settingsWrapper.ParentLineStationObjects,
            // not a copy, so the replace and append steps below change the wrapper's own list.
            ObservableCollection<ParentLineStationObject> parentLineStationObjectsClone = settingsWrapper.ParentLineStationObjects;

            using Transaction tr = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction();
            // The transaction opened just above is the top transaction for every GetObject call in
            // this method, and it stays open until Commit at the end. Without that Commit it would
            // be disposed uncommitted, and its changes would roll back.
            Database curDb = Application.DocumentManager.MdiActiveDocument.Database;
            Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;

            //Collect the parent lines already in the settings
            List<Handle> parentLineStationObjectHandles = new();
            // Holds every line highlighted during the command, so that the final loop can remove
            // each highlight, including a line added by the new-line branch.
            List<ObjectId> highlightedLines = new();
            // For each existing entry, resolves the stored handle to an ObjectId without creating
            // one, then records both the handle and the id.
            foreach (ParentLineStationObject parentLineStationObject in settingsWrapper.ParentLineStationObjects)
            {
                ObjectId lineId = curDb.GetObjectId(false, parentLineStationObject.ParentLineHandle, 0);

                // Open the selection set object
                using FeatureLine selectedFeatEnt = lineId.GetObject(OpenMode.ForRead) as FeatureLine;

                //add parent line values
                parentLineStationObjectHandles.Add(selectedFeatEnt.Handle);
                highlightedLines.Add(lineId);
            }

            // Highlights the current parent lines so the user can see which lines already have
            // stations before picking.
            foreach (ObjectId x in highlightedLines)
            {
                // Open the selection set object
                using Entity selFeatEnt = tr.GetObject(x, OpenMode.ForRead) as Entity;
                if (selFeatEnt != null)
                {
                    selFeatEnt.Highlight();
                }
            }

            // SingleOnly makes the selection prompt return after a single pick, so only selObjs[0]
            // is used below.
            PromptSelectionOptions pOptionsSSet = new()
            {
                MessageForAdding = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1118),
                SingleOnly = true
            };

            // The filter passed to GetSelection is built from three looked-up strings and limits
            // which objects the pick accepts.
            SelectionFilter selectionFilter = SelectionFilter(new List<string>() { fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(378), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(416), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(464) });

            // When exactly one parent line exists, it is set as the implied (pick-first) selection
            // so that it starts out preselected. Otherwise the implied selection is cleared, so an
            // earlier selection is not carried into the prompt.
            if (settingsWrapper.ParentLineStationObjects.Count == 1)
            {
                SelectionSet setObj = SelectionSet.FromObjectIds( new ObjectId[1] { curDb.GetObjectId(false, parentLineStationObjectHandles[0], 0) });

                ed.SetImpliedSelection(setObj);
            }
            else
            {
                ed.SetImpliedSelection(new ObjectId[0]);
            }

            // The prompt is filtered and single-pick. Any status other than OK skips straight to
            // the final unhighlight and commit.
            PromptSelectionResult selectionRes = ed.GetSelection(pOptionsSSet, selectionFilter);

            if (selectionRes.Status == PromptStatus.OK)
            {
                // Any exception in the picking and station work is reported through the add-in's
                // exception handler. The method then still unhighlights, commits and returns the
                // collection.
                try
                {
                    //unhighlight current
                    foreach (ObjectId x in highlightedLines)
                    {
                        // Open the selection set object
                        using Entity selFeatEnt = tr.GetObject(x, OpenMode.ForRead) as Entity;
                        if (selFeatEnt != null)
                        {
                            selFeatEnt.Unhighlight();
                        }
                    }

                    // Only the first picked id is used, since the prompt allows a single pick.
                    ObjectId[] selObjs = selectionRes.Value.GetObjectIds();
                    using FeatureLine selectedLine = selObjs[0].GetObject(OpenMode.ForRead) as FeatureLine;

                    //prompt user to pick points if feature line is a parent line
                    if (parentLineStationObjectHandles.Contains(selectedLine.Handle))
                    {
                        //HIGHLIGHT POINTS, MAKE OBJECT, FIND POINT LINE EQUIVALENTS ON OBJECT, ADD APPROPRIATE STATION
                        using (Entity selFeatEnt = tr.GetObject(selectedLine.ObjectId, OpenMode.ForRead) as Entity)
                        {
                            if (selFeatEnt != null)
                            {
                                selFeatEnt.Highlight();
                            }
                        }

                        // AllowNone lets the user press Enter to finish. The loop below keeps
                        // asking while each point is accepted, so Enter ends it with
                        // PromptStatus.None and a cancel ends it with Cancel.
                        PromptPointOptions pPtOpts = new(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1162))
                        {
                            AllowNone = true
                        };
                        PromptPointResult pPtRes;
                        List<Point3d> insertionPoints = new();


                        do
                        {
                            pPtRes = ed.GetPoint(pPtOpts);
                            // Test for Cancel ad don't continue

                            if (pPtRes.Status == PromptStatus.OK)
                            {
                                insertionPoints.Add(pPtRes.Value);
                            }

                        } while (pPtRes.Status == PromptStatus.OK);

                        // Stations are applied only when the point loop ended with Enter. A cancel
                        // discards every picked point, and the entry stays unchanged.
                        if (pPtRes.Status == PromptStatus.None)
                        {
                            // This always finds a match, because the picked handle was checked
                            // against handles taken from this same collection.
                            ParentLineStationObject parentLineStationToSet = settingsWrapper.ParentLineStationObjects.Where(x => x.ParentLineHandle == selectedLine.Handle).FirstOrDefault();
                            string featureName = selectedLine.Name + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(992) + selectedLine.StyleName;

                            // A fresh entry replaces the old one rather than editing it in place.
                            // Its display name is the line name, a looked-up separator and the
                            // style name, and it uses the station format read at the start.
                            ParentLineStationObject objectToAdd = new ParentLineStationObject() { DisplayName = featureName, ParentLineHandle = parentLineStationToSet.ParentLineHandle, ParentLineDisplayName = parentLineStationToSet.ParentLineHandle.ToString() + selectedLine.ObjectId.ToString(), StationFormat = stationFormat };
                            // The calculated values are passed by reference, so the new entry
                            // shares the old entry's object.
                            objectToAdd.CalculatedStationValues = parentLineStationToSet.CalculatedStationValues;
                            ParentLineStationObject objectToSet = objectToAdd;

                            // Starts from a copy of the existing stations, so the old entry's
                            // StationValues are never modified.
                            List<double> tempStationList = new();
                            foreach (double val in parentLineStationToSet.StationValues)
                            {
                                tempStationList.Add(val);
                            }

                            // join the new line to make it 2d
                            Polyline flattenedSelectStreamAlign = selectedLine.ConvertToFlatPoly(exceptLines: true);

                            // Create new alignment of original parent line
                            using (BlockTable bt = tr.GetObject(curDb.BlockTableId, OpenMode.ForRead) as BlockTable)
                            using (BlockTableRecord btr = tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord)
                            {
                                // The flattened polyline must be in model space and registered
                                // with the transaction before FeatureLine.Create can build a
                                // feature line from its ObjectId.
                                btr.AppendEntity(flattenedSelectStreamAlign);
                                tr.AddNewlyCreatedDBObject(flattenedSelectStreamAlign, true);
                            }
                            // The temporary feature line is the 2D measuring copy of the picked
                            // line. The polyline is erased straight after, since it is needed only
                            // to create it.
                            ObjectId pmId = FeatureLine.Create("", flattenedSelectStreamAlign.ObjectId);
                            flattenedSelectStreamAlign.Erase();

                            // Each picked point becomes one station on the flat copy, and the copy
                            // is erased after the loop, so it never remains in the drawing.
                            using (FeatureLine newPm = pmId.GetObject(OpenMode.ForWrite) as FeatureLine)
                            {
                                foreach (Point3d pnt in insertionPoints)
                                {
                                    _ = (Point3d)Application.GetSystemVariable(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1100));
                                    // GetPoint returns user coordinate system coordinates, and
                                    // this transform converts them to world coordinates, which the
                                    // feature line calls expect.
                                    Point3d pt = pnt.TransformBy(ed.CurrentUserCoordinateSystem);

                                    //If station is not already in list, add it and continue
                                    try
                                    {
                                        // This call's result is discarded, but if it or the next
                                        // call throws, control falls to the closest-point path.
                                        // The next call measures the station with the point
                                        // dropped to Z = 0 on the flat copy.
                                        _ = selectedLine.GetDistAtPoint(pt);
                                        double staTest = newPm.GetDistAtPoint(new Point3d(pt.X, pt.Y, 0));

                                        // A new station is stored and the point is finished. If
                                        // the value already exists, control falls through to the
                                        // closest-point path, which then also finds a duplicate
                                        // and adds nothing.
                                        if (!tempStationList.Contains(staTest))
                                        {
                                            tempStationList.Add(staTest);
                                            continue;
                                        }
                                    }
                                    catch { }

                                    //Else, find closest station
                                    Point3d ptFeat1 = new Point3d(pt.X, pt.Y, 0);
                                    // Projects the flattened point onto the flat copy without
                                    // extending it, so a point picked off the line still gets a
                                    // station. For example, a click 2 units to the side of a spot
                                    // 30 units along the line gives a station of 30.
                                    Point3d pt2c = newPm.GetClosestPointTo(ptFeat1, false);

                                    // Station equality here and above is exact double comparison,
                                    // so values that differ only slightly are both kept.
                                    double sta = newPm.GetDistAtPoint(pt2c);


                                    //If, station is in already in list, skip
                                    if (!tempStationList.Contains(sta))
                                    {
                                        tempStationList.Add(sta);
                                    }
                                }

                                newPm.Erase();
                            }

                            //add new stations from selected points
                            tempStationList.Sort();
                            // Sorting before wrapping keeps stations in ascending order along the
                            // line.
                            objectToSet.StationValues = new(tempStationList);

                            // RemoveAt followed by Insert at the same index keeps the entry's
                            // position in the list while swapping in the new object.
                            var indexToUpdate = parentLineStationObjectsClone.IndexOf(parentLineStationToSet);
                            parentLineStationObjectsClone.RemoveAt(indexToUpdate);
                            parentLineStationObjectsClone.Insert(indexToUpdate, objectToSet);

                        }
                    }
                    else
                    {
                        // The picked feature line is not yet a parent line. The message box lets
                        // the user confirm that it should be added, and Cancel leaves the list
                        // unchanged.
                        var result = MessageBox.Show(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1194), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1416), MessageBoxButtons.OKCancel);
                        if (result == DialogResult.OK)
                        {
                            using (Entity selFeatEnt = tr.GetObject(selectedLine.ObjectId, OpenMode.ForRead) as Entity)
                            {
                                if (selFeatEnt != null)
                                {
                                    // The line is added to highlightedLines so the final loop also
                                    // removes this highlight.
                                    highlightedLines.Add(selectedLine.ObjectId);
                                    selFeatEnt.Highlight();
                                }
                            }

                            PromptPointOptions pPtOpts = new(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1162))
                            {
                                AllowNone = true
                            };
                            List<Point3d> insertionPoints = new List<Point3d>();

                            PromptPointResult pPtRes;
                            do
                            {
                                pPtRes = ed.GetPoint(pPtOpts);
                                // Test for Cancel ad don't continue

                                if (pPtRes.Status == PromptStatus.OK)
                                {
                                    insertionPoints.Add(pPtRes.Value);
                                }

                            } while (pPtRes.Status == PromptStatus.OK);

                            // As in the parent-line branch, only an Enter-terminated point loop
                            // creates the entry, and a cancel adds nothing.
                            if (pPtRes.Status == PromptStatus.None)
                            {
                                string featureName = selectedLine.Name + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(992) + selectedLine.StyleName;

                                // The new entry takes its handle from the picked line itself,
                                // since no entry exists yet.
                                ParentLineStationObject objectToAdd = new() { DisplayName = featureName, ParentLineHandle = selectedLine.Handle, ParentLineDisplayName = selectedLine.Handle.ToString() + selectedLine.ObjectId.ToString(), StationFormat = stationFormat };
                                // A new line starts with an empty calculated-values object instead
                                // of sharing one.
                                objectToAdd.CalculatedStationValues = new();
                                ParentLineStationObject objectToSet = objectToAdd;

                                // Starts empty, so the new entry's stations come only from the
                                // picked points. Zero is not added automatically here.
                                List<double> tempStationList = new List<double>();

                                // join the new line to make it 2d
                                Polyline flattenedSelectStreamAlign = selectedLine.ConvertToFlatPoly(exceptLines: true);

                                // Create new alignment of original parent line
                                using (BlockTable bt = tr.GetObject(curDb.BlockTableId, OpenMode.ForRead) as BlockTable)
                                using (BlockTableRecord btr = tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord)
                                {
                                    btr.AppendEntity(flattenedSelectStreamAlign);
                                    tr.AddNewlyCreatedDBObject(flattenedSelectStreamAlign, true);
                                }
                                // Same temporary flatten, create and erase sequence as the
                                // parent-line branch, so stations are 2D distances along the
                                // picked line.
                                ObjectId pmId = FeatureLine.Create("", flattenedSelectStreamAlign.ObjectId);
                                flattenedSelectStreamAlign.Erase();

                                using (FeatureLine newPm = pmId.GetObject(OpenMode.ForWrite) as FeatureLine)
                                {
                                    foreach (Point3d pnt in insertionPoints)
                                    {
                                        _ = (Point3d)Application.GetSystemVariable(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1100));
                                        // Converts the picked point from user coordinates to world
                                        // coordinates before measuring.
                                        Point3d pt = pnt.TransformBy(ed.CurrentUserCoordinateSystem);

                                        //If station is not already in list, add it and continue
                                        try
                                        {
                                            // A throw from either measuring call sends control to
                                            // the closest-point fallback below.
                                            _ = selectedLine.GetDistAtPoint(pt);
                                            double staTest = newPm.GetDistAtPoint(new Point3d(pt.X, pt.Y, 0));

                                            if (!tempStationList.Contains(staTest))
                                            {
                                                tempStationList.Add(staTest);
                                                continue;
                                            }
                                        }
                                        catch { }

                                        //Else, find closest station
                                        Point3d ptFeat1 = new Point3d(pt.X, pt.Y, 0);
                                        Point3d pt2c = newPm.GetClosestPointTo(ptFeat1, false);

                                        // Measures the distance along the flat copy to the
                                        // projected point, and this becomes the station value.
                                        double sta = newPm.GetDistAtPoint(pt2c);


                                        //If, station is in already in list, skip
                                        if (!tempStationList.Contains(sta))
                                        {
                                            tempStationList.Add(sta);
                                        }
                                    }

                                    // Erases the temporary measuring line once all points are
                                    // converted.
                                    newPm.Erase();
                                }

                                //add new stations from selected points
                                tempStationList.Sort();
                                // The sorted stations are stored on the new entry, which is then
                                // appended to the end of the wrapper's list.
                                objectToSet.StationValues = new(tempStationList);
                                parentLineStationObjectsClone.Add(objectToSet);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    ((AddIn)Commands.ParentVm).ExceptionHandler.Show(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1460));
                }
            }

            //remove highlight after selecting the stream parent lines
            foreach (ObjectId x in highlightedLines)
            {
                // Open the selection set object
                using (Entity selFeatEnt = tr.GetObject(x, OpenMode.ForRead) as Entity)
                {
                    // The entity is opened for read only to toggle its on-screen highlight.
                    if (selFeatEnt != null)
                    {
                        selFeatEnt.Unhighlight();
                    }
                }
            }

            // Commits the model-space additions and erasures made for the temporary measuring
            // lines.
            tr.Commit();
            // Returns the wrapper's own collection, which has possibly been modified above.
            return parentLineStationObjectsClone;
        }

        /// <summary>
        /// Builds a new collection with one entry per parent line. Each entry keeps its existing
        /// stations and gains stations at every whole multiple of Intervals up to the line's 2D
        /// length, plus 0. A line that fails is reported and left out of the result.
        /// </summary>
        public static ObservableCollection<ParentLineStationObject> AutomateGradeStations(StationOptionSettingsWrapper settingsWrapper)
        {
            Database curDb = Application.DocumentManager.MdiActiveDocument.Database;
            string stationFormat = StationFormatStatic();

            ObservableCollection<ParentLineStationObject> parentLineStationObservableCollection = new();

            //Loop through each parentlines to set up the stations at each 
            foreach (ParentLineStationObject parentLine in settingsWrapper.ParentLineStationObjects)
            {
                try
                {
                    ObjectId myObjId = curDb.GetObjectId(false, parentLine.ParentLineHandle, 0);
                    using (FeatureLine selectedFeatEnt = myObjId.GetObject(OpenMode.ForRead) as FeatureLine)
                    {
                        // Counts how many full intervals fit in the 2D length. For example, a
                        // length of 105 with Intervals 20 gives floor(5.25) = 5, which yields
                        // stations 20, 40, 60, 80 and 100. An interval of 0 gives 0 iterations, so
                        // only the existing stations and 0 remain.
                        double numLines = settingsWrapper.Intervals == 0 ? 0 : Math.Floor(selectedFeatEnt.Length2D / settingsWrapper.Intervals);

                        // The first generated station is one interval from the start, and each
                        // pass adds one interval. The start itself is covered by the explicit 0
                        // below.
                        double num = settingsWrapper.Intervals;

                        string featureName = selectedFeatEnt.Name + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(992) + selectedFeatEnt.StyleName;

                        ParentLineStationObject sObject = new() { DisplayName = featureName, ParentLineHandle = parentLine.ParentLineHandle, ParentLineDisplayName = parentLine.ParentLineHandle.ToString() + myObjId.ToString(), StationFormat = stationFormat, CalculatedStationValues = parentLine.CalculatedStationValues };

                        List<double> tempStationList = new List<double>();

                        foreach (double val in parentLine.StationValues)
                        {
                            tempStationList.Add(val);
                        }

                        // Existing values are copied without a duplicate check, but each generated
                        // multiple is added only if no exactly equal value is present.
                        for (int i = 0; i < numLines; i++)
                        {
                            if (!tempStationList.Contains(num))
                            { 
                                tempStationList.Add(num);
                            }
                            num += settingsWrapper.Intervals;
                        }

                        // The start of the line is always included as station 0.
                        if (!tempStationList.Contains(0))
                        {
                            tempStationList.Add(0);
                        }
                        // Sorting merges the user's existing stations and the generated ones into
                        // one ascending list.
                        tempStationList.Sort();

                        sObject.StationValues = new(tempStationList);
                        parentLineStationObservableCollection.Add(sObject);
                    }
                }
                catch (Exception ex)
                {
                    ((AddIn)Commands.ParentVm).ExceptionHandler.Show(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1534));
                }
            }

            return parentLineStationObservableCollection;
        }

        /// <summary>
        /// This is the inverse of AutomateGradeStations. It copies each parent line's stations and
        /// removes any value exactly equal to a whole multiple of Intervals up to the line's 2D
        /// length. Station 0 and all other values are kept. There is no try/catch here, so an
        /// exception from one line stops the whole method.
        /// </summary>
        public static ObservableCollection<ParentLineStationObject> AutomateGridStations(StationOptionSettingsWrapper settingsWrapper)
        {
            Database curDb = Application.DocumentManager.MdiActiveDocument.Database;
            string stationFormat = StationFormatStatic();

            ObservableCollection<ParentLineStationObject> parentLineStationObservableCollection = new();

            //Loop through each parentlines to set up the stations at each 
            foreach (ParentLineStationObject parentLine in settingsWrapper.ParentLineStationObjects)
            {
                // Resolves the stored handle without creating a new id.
                ObjectId myObjId = curDb.GetObjectId(false, parentLine.ParentLineHandle, 0);

                // Open the selection set object
                using (FeatureLine selectedFeatEnt = myObjId.GetObject(OpenMode.ForRead) as FeatureLine)
                {
                    double num = settingsWrapper.Intervals;
                    // Uses the same count as AutomateGradeStations. For example, a length of 105
                    // with Intervals 20 checks 20, 40, 60, 80 and 100. An interval of 0 checks
                    // nothing, so the list is returned unchanged apart from sorting.
                    double numLines = settingsWrapper.Intervals == 0 ? 0 : Math.Floor(selectedFeatEnt.Length2D / settingsWrapper.Intervals);

                    string featureName = $"{selectedFeatEnt.Name}{fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(992)}{selectedFeatEnt.StyleName}";

                    ParentLineStationObject sObject = new() { DisplayName = featureName, ParentLineHandle = parentLine.ParentLineHandle, ParentLineDisplayName = parentLine.ParentLineHandle.ToString() + myObjId.ToString(), StationFormat = stationFormat, CalculatedStationValues = parentLine.CalculatedStationValues };

                    List<double> tempStationList = new List<double>();

                    foreach (double val in parentLine.StationValues)
                    {
                        tempStationList.Add(val);
                    }

                    // List.Remove drops only the first matching value, so if an existing list held
                    // the same station twice, one copy would remain.
                    for (int i = 0; i < numLines; i++)
                    {
                        // Matching is exact double equality, so a manually picked station that is
                        // near a multiple, but not equal to it, is kept.
                        if (tempStationList.Contains(num))
                        {
                            tempStationList.Remove(num);
                        }
                        num = num + settingsWrapper.Intervals;

                    }

                    // Sorts what remains ascending before wrapping it in a new collection for the
                    // entry.
                    tempStationList.Sort();
                    
                    sObject.StationValues = new(tempStationList);
                    parentLineStationObservableCollection.Add(sObject);
                }
            }

            // Returns a new collection, leaving the wrapper's own list unchanged.
            return parentLineStationObservableCollection;
        }
    }
}
