/*
 * Edits lists of station values, which are distances along Civil 3D feature lines, held in the
 * ParentLineStationObject entries of a settings wrapper. The interactive routine lets the user
 * pick a feature line and then points in the drawing. It turns each point into a 2D distance along
 * a temporary flattened copy of that line, and merges the results into that line's entry or into a
 * new entry. The other two routines add or remove evenly spaced stations at multiples of the
 * settings' interval, up to the line's 2D length. All three resolve each entry's stored handle in
 * the active document's database and build fresh ParentLineStationObject instances stamped with
 * the current station format.
 */
using TELBEZO.C3D.Shared.Extension;
using TELBEZO.Util.DebugTools;
using TELBEZO.Wpf.Shared;
using System;
using System.Collections.Generic;
using System.Linq;


using Autodesk.AutoCAD.ApplicationServices;
using AAApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using System.Collections.ObjectModel;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.EditorInput;

using Autodesk.Civil.DatabaseServices;

using Autodesk.Aec.DatabaseServices;

using Autodesk.Civil.DatabaseServices.Styles;

using Database = Autodesk.AutoCAD.DatabaseServices.Database;
using Polyline = Autodesk.AutoCAD.DatabaseServices.Polyline;
using Entity = Autodesk.Aec.DatabaseServices.Entity;

using acApp = Autodesk.AutoCAD.ApplicationServices.Application;
using CivApp = Autodesk.Civil.ApplicationServices;
using System.IO;

namespace TELBEZO.CIM.AutoGrader
{
    partial class AutoGrader : ProgressReporter
    {
        /// <summary>
        /// Runs an interactive pick inside one transaction on the active document. The user selects
        /// one feature line, then picks points, and the resulting stations replace or extend that
        /// line's entry. The returned collection is the same instance passed in through
        /// stationOptionSettings, changed in place. Cancelling a prompt leaves it unchanged.
        /// </summary>
        public static ObservableCollection<ParentLineStationObject> AddUserSelectedStation(StationOptionSettingsWrapper stationOptionSettings)
        {
            string formatString = AutoGrader.GetStationStringFormat();
            // This is a reference to the caller's collection, not a copy, so the RemoveAt/Insert
            // and Add calls below change the settings object's list directly.
            ObservableCollection<ParentLineStationObject> returnCurrentSettings = stationOptionSettings.ParentLineStationObjects;
            using (Transaction tm = AAApp.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                Autodesk.AutoCAD.DatabaseServices.Database _Database = AAApp.DocumentManager.MdiActiveDocument.Database;
                Editor ed = AAApp.DocumentManager.MdiActiveDocument.Editor;

                //create a list of handles of the basic parent lines
                List<Handle> parentLineHandles = new List<Handle>();
                // Kept in step with parentLineHandles. The IDs drive highlighting, while the
                // handles are used to test whether the picked line is already a parent.
                List<ObjectId> parentLineObjectIDs = new List<ObjectId>();
                foreach (ParentLineStationObject ps in stationOptionSettings.ParentLineStationObjects)
                {
                    //get handle of selected parent feature line
                    Handle currentLine = ps.ParentLineHandle;
                    // Each stored handle is resolved back to an ObjectId in the current database,
                    // with no new ID created for it, before the feature line is opened through the
                    // top transaction.
                    ObjectId currentLineObjectID = _Database.GetObjectId(false, currentLine, 0);
                    using (Autodesk.Civil.DatabaseServices.FeatureLine l = currentLineObjectID.GetObject(OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.FeatureLine)
                    {
                        parentLineHandles.Add(l.Handle);
                        parentLineObjectIDs.Add(currentLineObjectID);
                    }
                }

                //Highlight the selected parent lines
                foreach (ObjectId o in parentLineObjectIDs)
                {
                    // Highlights every current parent line so the user can see which lines already
                    // carry stations before choosing one.
                    using (Entity eSel = tm.GetObject(o, OpenMode.ForRead) as Entity)
                    {
                        if (eSel != null)
                        {
                            eSel.Highlight();
                        }
                    }
                }

                //Ask for new parent line to add station values
                PromptSelectionOptions pso = new PromptSelectionOptions();
                pso.MessageForAdding = "\nSelect feature line";
                // SingleOnly ends the selection after one pick, so only one feature line is
                // handled per call.
                pso.SingleOnly = true;

                // Limits the pick to plain, auto and corridor feature line entity types, so the
                // FeatureLine cast of the first selected ID below is expected to succeed.
                Autodesk.AutoCAD.EditorInput.SelectionFilter sf = CreateSelectionFilterByName(new List<string> { "AECC_FEATURE_LINE", "AECC_AUTO_FEATURE_LINE", "AECC_AUTO_CORRIDOR_FEATURE_LINE" });

                // With exactly one parent line, that line is preselected through the implied
                // selection, so the selection prompt starts with it chosen. With zero or several
                // lines, any pickfirst set is cleared instead.
                if (stationOptionSettings.ParentLineStationObjects.Count == 1)
                {
                    SelectionSet selSet = SelectionSet.FromObjectIds(new ObjectId[] { _Database.GetObjectId(false, parentLineHandles[0], 0) });
                    ed.SetImpliedSelection(selSet);
                }
                else
                {
                    ed.SetImpliedSelection(new ObjectId[] { });
                }

                // Returns OK only when something passing the filter was chosen. On any other
                // status the whole edit is skipped, and the code falls through to the final
                // unhighlight and commit.
                Autodesk.AutoCAD.EditorInput.PromptSelectionResult psr = ed.GetSelection(pso, sf);

                if (psr.Status == PromptStatus.OK)
                {
                    try
                    {
                        // Clears the highlights set earlier before the picked line is highlighted
                        // on its own below.
                        foreach (ObjectId o in parentLineObjectIDs)
                        {
                            using (Entity eSel = tm.GetObject(o, OpenMode.ForRead) as Entity)
                            {
                                if (eSel != null)
                                {
                                    eSel.Unhighlight();
                                }
                            }
                        }

                        ObjectId[] oids = psr.Value.GetObjectIds();

                        using (Autodesk.Civil.DatabaseServices.FeatureLine selectedLine = oids[0].GetObject(OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.FeatureLine)
                        {
                            // The branch depends on whether the picked line's handle matches an
                            // existing entry. A match merges points into that entry, and a miss
                            // offers to create a new entry.
                            if (parentLineHandles.Contains(selectedLine.Handle))
                            {
                                using (Entity eSel = tm.GetObject(selectedLine.ObjectId, OpenMode.ForRead) as Entity)
                                {
                                    if (eSel != null)
                                    {
                                        eSel.Highlight();
                                    }
                                }
                                //seleect points
                                PromptPointOptions ppo = new PromptPointOptions("\nSelect Points");
                                // AllowNone lets Enter finish point entry with a None status.
                                // Escape gives Cancel instead, which ends the loop but fails the
                                // check below, so every picked point is dropped.
                                ppo.AllowNone = true;
                                PromptPointResult ppr;
                                List<Point3d> points = new List<Point3d>();
                                // Keeps collecting points until the user presses Enter or cancels.
                                // The points stay in the current UCS until they are transformed in
                                // the station loop.
                                do
                                {
                                    ppr = ed.GetPoint(ppo);
                                    if (ppr.Status == PromptStatus.OK)
                                    {
                                        points.Add(ppr.Value);
                                    }
                                } while (ppr.Status == PromptStatus.OK);

                                // Stations are only written when point entry ended with Enter, not
                                // Escape.
                                if (ppr.Status == PromptStatus.None)
                                {
                                    //find parent line in station obj settings
                                    ParentLineStationObject station = stationOptionSettings.ParentLineStationObjects.Where(p => p.ParentLineHandle == selectedLine.Handle).FirstOrDefault();
                                    //set display name
                                    string displayName = selectedLine.Name + " - " + selectedLine.StyleName;
                                    // The new entry keeps the existing handle and calculated
                                    // values but takes the current format string. It replaces the
                                    // old object rather than editing it in place.
                                    ParentLineStationObject newStationObj = new ParentLineStationObject() { DisplayName = displayName, ParentLineHandle = station.ParentLineHandle, ParentLineDisplayName = station.ParentLineHandle.ToString() + selectedLine.ObjectId.ToString(), StationFormat = formatString, CalculatedStationValues = station.CalculatedStationValues };
                                    //get original station values
                                    List<double> newStationValuesList = new List<double>();
                                    // Copies the existing stations so the new points are merged
                                    // into them, not put in their place.
                                    foreach (double s in station.StationValues)
                                    {
                                        newStationValuesList.Add(s);
                                    }

                                    //get feature line polyline object
                                    Polyline flPoly = selectedLine.ConvertToFlatPoly(true);
                                    // ConvertToFlatPoly(true) gives a 2D polyline of the line. It
                                    // must be appended to model space and added to the transaction
                                    // before FeatureLine.Create can use its ObjectId.
                                    using (BlockTable bt = tm.GetObject(_Database.BlockTableId, OpenMode.ForRead) as BlockTable)
                                    {
                                        using (BlockTableRecord btr = tm.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord)
                                        {
                                            btr.AppendEntity(flPoly);
                                            tm.AddNewlyCreatedDBObject(flPoly, true);
                                        }
                                    }

                                    // Builds a temporary feature line from the flat polyline. The
                                    // polyline is erased at once, and this copy is erased once all
                                    // stations are measured, so neither remains after commit.
                                    ObjectId featureLineId = Autodesk.Civil.DatabaseServices.FeatureLine.Create("", flPoly.ObjectId);
                                    flPoly.Erase();
                                    using (Autodesk.Civil.DatabaseServices.FeatureLine fl = featureLineId.GetObject(OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.FeatureLine)
                                    {
                                        foreach (Point3d p in points)
                                        {
                                            Point3d viewDirection = (Point3d)AAApp.GetSystemVariable("VIEWDIR");
                                            // Picked points come back in UCS coordinates.
                                            // Transforming by the current UCS matrix puts them in
                                            // world coordinates to match the database geometry.
                                            Point3d transP = p.TransformBy(ed.CurrentUserCoordinateSystem);
                                            try
                                            {
                                                // The result is discarded. If this call throws for a
                                                // point on the original line, control jumps to the
                                                // catch, and the station is then worked out by the
                                                // block after it.
                                                selectedLine.GetDistAtPoint(transP);
                                                // The station is the 2D distance along the flat copy
                                                // to the point nearest the pick dropped to Z = 0.
                                                // For example, a pick 3 units beside a straight
                                                // line, opposite its 40-unit mark, gives 40.
                                                double value = fl.GetDistAtPoint(fl.GetClosestPointTo(new Point3d(transP.X, transP.Y, 0), false));
                                                // Contains is an exact double comparison, so a value
                                                // is skipped only when an identical station already
                                                // exists. A point whose value was added goes
                                                // straight to the next one.
                                                if (!newStationValuesList.Contains(value))
                                                {
                                                    newStationValuesList.Add(value);
                                                    continue;
                                                }
                                            }
                                            catch{/*no op*/}
                                            // This is reached after an exception or a duplicate
                                            // value. It works out the same flattened closest-point
                                            // distance again and adds it only if it is still
                                            // absent.
                                            Point3d pNew = new Point3d(transP.X, transP.Y, 0);
                                            Point3d closestP = fl.GetClosestPointTo(pNew, false);

                                            double newValue = fl.GetDistAtPoint(closestP);
                                            if (!newStationValuesList.Contains(newValue))
                                            {
                                                newStationValuesList.Add(newValue);
                                            }
                                        }
                                        // Erases the temporary feature line while it is still open
                                        // for write, so it does not outlive the transaction.
                                        fl.Erase();
                                    }
                                    // Stations are kept in ascending order. For example, existing
                                    // {0, 50} plus picks at 20 and 75 give {0, 20, 50, 75}.
                                    newStationValuesList.Sort();

                                    newStationObj.StationValues = new ObservableCollection<double>(newStationValuesList);

                                    // Swapping the entry at the same index keeps the line's
                                    // position in the list. An observer of the
                                    // ObservableCollection gets a remove and then an insert.
                                    int index = returnCurrentSettings.IndexOf(station);
                                    returnCurrentSettings.RemoveAt(index);
                                    returnCurrentSettings.Insert(index, newStationObj);

                                }
                            }
                            else
                            {
                                // The picked line is not yet a parent. A Windows Forms Yes/No
                                // dialog decides whether it becomes a new entry, and choosing No
                                // ends the edit with nothing changed.
                                if (System.Windows.Forms.MessageBox.Show("This feature line is not one of the selected parent feature lines. Would you like to add it to the selection?", "Add new parent line?", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                                {
                                    using (Entity eSel = tm.GetObject(selectedLine.ObjectId, OpenMode.ForRead) as Entity)
                                    {
                                        if (eSel != null)
                                        {
                                            // Adding the ID here means the final unhighlight loop
                                            // also clears the highlight on the newly added line.
                                            parentLineObjectIDs.Add(selectedLine.ObjectId);
                                            eSel.Highlight();
                                        }
                                    }

                                    PromptPointOptions ppo = new PromptPointOptions("\nSelect Points");
                                    ppo.AllowNone = true;
                                    PromptPointResult ppr;
                                    List<Point3d> points = new List<Point3d>();
                                    do
                                    {
                                        ppr = ed.GetPoint(ppo);
                                        if (ppr.Status == PromptStatus.OK)
                                        {
                                            points.Add(ppr.Value);
                                        }
                                    } while (ppr.Status == PromptStatus.OK);

                                    // Same Enter-only rule as the existing-line branch. Escape
                                    // discards the picked points and no entry is added.
                                    if (ppr.Status == PromptStatus.None)
                                    {
                                        //create parent line
                                        //set display name
                                        string displayName = selectedLine.Name + " - " + selectedLine.StyleName;
                                        // A new parent line has no calculated values, so it starts
                                        // with an empty collection. Its stations come only from
                                        // the picked points.
                                        ParentLineStationObject newStationObj = new ParentLineStationObject() { DisplayName = displayName, ParentLineHandle = selectedLine.Handle, ParentLineDisplayName = selectedLine.Handle.ToString() + selectedLine.ObjectId.ToString(), StationFormat = formatString, CalculatedStationValues = new System.Collections.ObjectModel.ObservableCollection<double>() };

                                        List<double> newStationValuesList = new List<double>();

                                        //get feature line polyline object

                                        Polyline flPoly = selectedLine.ConvertToFlatPoly(true);
                                        using (BlockTable bt = tm.GetObject(_Database.BlockTableId, OpenMode.ForRead) as BlockTable)
                                        {
                                            using (BlockTableRecord btr = tm.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord)
                                            {
                                                btr.AppendEntity(flPoly);
                                                tm.AddNewlyCreatedDBObject(flPoly, true);
                                            }
                                        }

                                        // Same temporary flat feature line process as above. Note
                                        // that this list does not have 0 added, unlike the
                                        // interval routine.
                                        ObjectId featureLineId = Autodesk.Civil.DatabaseServices.FeatureLine.Create("", flPoly.ObjectId);
                                        flPoly.Erase();
                                        using (Autodesk.Civil.DatabaseServices.FeatureLine fl = featureLineId.GetObject(OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.FeatureLine)
                                        {
                                            foreach (Point3d p in points)
                                            {
                                                Point3d viewDirection = (Point3d)AAApp.GetSystemVariable("VIEWDIR");
                                                Point3d transP = p.TransformBy(ed.CurrentUserCoordinateSystem);
                                                try
                                                {
                                                    selectedLine.GetDistAtPoint(transP);
                                                    double value = fl.GetDistAtPoint(fl.GetClosestPointTo(new Point3d(transP.X, transP.Y, 0), false));
                                                    if (!newStationValuesList.Contains(value))
                                                    {
                                                        newStationValuesList.Add(value);
                                                        continue;
                                                    }
                                                }
                                                catch {/*no-op*/ }
                                                Point3d pNew = new Point3d(transP.X, transP.Y, 0);
                                                Point3d closestP = fl.GetClosestPointTo(pNew, false);

                                                double newValue = fl.GetDistAtPoint(closestP);
                                                if (!newStationValuesList.Contains(newValue))
                                                {
                                                    newStationValuesList.Add(newValue);
                                                }
                                            }
                                            fl.Erase();

                                        }
                                        newStationValuesList.Sort();
                                        newStationObj.StationValues = new ObservableCollection<double>(newStationValuesList);

                                        // New parents go at the end of the caller's collection.
                                        returnCurrentSettings.Add(newStationObj);
                                    }

                                }
                            }
                        }

                    }
                    catch (System.Exception exc)
                    {
                        // Any failure during the edit is reported through the add-in's exception
                        // handler and not rethrown. The transaction is still committed after the
                        // cleanup below.
                        Commands.CivilAddIn.ExceptionHandler.Show(exc, "Adding user selected station values");
                    }
                }

                //Unhighlight parent line objects
                foreach (ObjectId o in parentLineObjectIDs)
                {
                    // Runs whether or not the edit succeeded, clearing the highlight on every line
                    // that was highlighted, including a newly added parent.
                    using (Entity eSel = tm.GetObject(o, OpenMode.ForRead) as Entity)
                    {
                        if (eSel != null)
                        {
                            eSel.Unhighlight();
                        }
                    }
                }
                // Committing keeps any changes made in this transaction. The temporary polyline
                // and feature line were both erased inside it.
                tm.Commit();

            }

            return returnCurrentSettings;
        }

        /// <summary>
        /// For each entry, merges the stations at interval, 2×interval and so on, up to the line's
        /// 2D length, plus station 0, into the existing values. The result is a new collection. An
        /// entry whose processing throws is reported and left out of it.
        /// </summary>
        public static ObservableCollection<ParentLineStationObject> AddParentLineIntervalStations(StationOptionSettingsWrapper stationOptionSettings)
        {
            Database _Database = AAApp.DocumentManager.MdiActiveDocument.Database;
            string formatString = GetStationStringFormat();
            // A fresh collection is returned, so entries that failed are missing from the result
            // rather than kept unchanged.
            ObservableCollection<ParentLineStationObject> returnObj = new ObservableCollection<ParentLineStationObject>();
            foreach (ParentLineStationObject pso in stationOptionSettings.ParentLineStationObjects)
            {
                try
                {
                    //get handle of selected parent feature line
                    Handle currentLine = pso.ParentLineHandle;
                    ObjectId currentLineObjectID = _Database.GetObjectId(false, currentLine, 0);
                    using (Autodesk.Civil.DatabaseServices.FeatureLine parentLine = currentLineObjectID.GetObject(OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.FeatureLine)
                    {
                        // Gives the number of whole intervals that fit in the 2D length, with an
                        // interval of 0 giving no stations. For example, length 105.3 and interval
                        // 20 give Floor(5.265) = 5.
                        double sectionLength = stationOptionSettings.Intervals == 0 ? 0 : Math.Floor(parentLine.Length2D / stationOptionSettings.Intervals);
                        // Stations start at one interval, since station 0 is added separately
                        // below.
                        double nextStation = stationOptionSettings.Intervals;
                        string displayName = parentLine.Name + " - " + parentLine.StyleName;
                        ParentLineStationObject newStationObj = new ParentLineStationObject() { DisplayName = displayName, ParentLineHandle = pso.ParentLineHandle, ParentLineDisplayName = pso.ParentLineHandle.ToString() + currentLineObjectID.ToString(), StationFormat = formatString, CalculatedStationValues = pso.CalculatedStationValues};

                        List<double> stationValList = new List<double>();
                        foreach (double d in pso.StationValues)
                        {
                            stationValList.Add(d);
                        }
                        //add values
                        for (int i = 0; i < sectionLength; i++)
                        {
                            // With the example above, 20, 40, 60, 80 and 100 are each added once.
                            // Values already present, compared exactly, are not duplicated.
                            if (!stationValList.Contains(nextStation))
                            {
                                stationValList.Add(nextStation);
                            }
                            nextStation += stationOptionSettings.Intervals;
                        }

                        // Every result from this routine includes station 0, even when the
                        // interval is 0 and the loop adds nothing.
                        if (!stationValList.Contains(0))
                        {
                            stationValList.Add(0);
                        }
                        // Sorting restores ascending order after the interval values were added to
                        // the existing ones.
                        stationValList.Sort();
                        newStationObj.StationValues = new ObservableCollection<double>(stationValList);
                        returnObj.Add(newStationObj);
                    }
                }
                catch (System.Exception exc)
                {
                    // Errors are handled per line, so one bad entry does not stop the others from
                    // being processed.
                    Commands.CivilAddIn.ExceptionHandler.Show(exc, "Adding station values at intervals");
                }
            }
            return returnObj;
        }

        /// <summary>
        /// Reverses the interval addition: for each entry it removes stations at exact multiples of
        /// the interval up to the line's 2D length. Station 0 and any other values are kept. Unlike
        /// the add routine, exceptions here are not caught.
        /// </summary>
        public static ObservableCollection<ParentLineStationObject> RemoveParentLineIntervalStations(StationOptionSettingsWrapper stationOptionSettings)
        {
            Database _Database = AAApp.DocumentManager.MdiActiveDocument.Database;
            string formatString = GetStationStringFormat();
            ObservableCollection<ParentLineStationObject> returnObj = new ObservableCollection<ParentLineStationObject>();
            foreach (ParentLineStationObject pso in stationOptionSettings.ParentLineStationObjects)
            {
                //get handle of selected parent feature line
                Handle currentLine = pso.ParentLineHandle;
                ObjectId currentLineObjectID = _Database.GetObjectId(false, currentLine, 0);
                using (Autodesk.Civil.DatabaseServices.FeatureLine parentLine = currentLineObjectID.GetObject(OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.FeatureLine)
                {
                    double nextStation = stationOptionSettings.Intervals;
                    // Uses the same count as the add routine. For example, length 105.3 and
                    // interval 20 remove 20, 40, 60, 80 and 100 where present.
                    double sectionLength = stationOptionSettings.Intervals == 0 ? 0 : Math.Floor(parentLine.Length2D / stationOptionSettings.Intervals);
                    string displayName = parentLine.Name + " - " + parentLine.StyleName;
                    ParentLineStationObject newStationObj = new ParentLineStationObject() { DisplayName = displayName, ParentLineHandle = pso.ParentLineHandle, ParentLineDisplayName = pso.ParentLineHandle.ToString() + currentLineObjectID.ToString(), StationFormat = formatString, CalculatedStationValues = pso.CalculatedStationValues};

                    List<double> stationValList = new List<double>();
                    foreach (double d in pso.StationValues)
                    {
                        stationValList.Add(d);
                    }
                    //remove values
                    for (int i = 0; i < sectionLength; i++)
                    {
                        // Remove deletes only the first matching value, and only one exactly equal
                        // to the computed multiple.
                        if (stationValList.Contains(nextStation))
                        {
                            stationValList.Remove(nextStation);
                        }
                        nextStation += stationOptionSettings.Intervals;
                    }

                    // The list was already in order and removals do not change it. The sort keeps
                    // results consistent when the input order is not guaranteed.
                    stationValList.Sort();

                    newStationObj.StationValues = new ObservableCollection<double>(stationValList);
                    returnObj.Add(newStationObj);
                }
            }
            // A new collection with one rebuilt entry per input entry, in the input order.
            return returnObj;
        }
    }
}
