/*
 * Station lists for Civil feature lines are built and edited here, with each feature line tracked
 * by its database handle inside a ParentLineStationObject. GetStationFromSurface and
 * AddncludeStationsPointsFromDrawing turn picked plan points into stations. They lift each point
 * to the line's mid elevation, snap it to the line and measure the distance along it.
 * AddIncludeStations and RemoveIncludeStations instead add or strip regular multiples of the
 * settings interval over each line's 2D length, returning a new collection. The two picking
 * methods open a transaction on the active document and never commit it, using it only to open
 * objects for read.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Internal;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Windows.ToolPalette;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Aec.DatabaseServices;
using Autodesk.Aec.Geometry;
using Autodesk.Aec.ApplicationServices;
using Autodesk.Aec.Styles;
using System.Collections.ObjectModel;
using System.Linq;
using TELBEZO.CIM.AutoCAD.Interfaces;
using TELBEZO.Util;
using TELBEZO.Util.ExceptionHandling;
using System.Windows.Forms;

namespace TELBEZO.CIM.AutoGrader
{
    partial class AutoGrader : ProgressReporter
    {
        /// <summary>
        ///  Gets the station along the first selected feature line at a picked location
        /// </summary>
        public static double GetStationFromSurface(ObservableCollection<Handle> selectedEntities)
        {
           // Stays 0 when the pick is not accepted, so a cancelled prompt and a real station of
           // zero both return 0.
           double station = 0;
            using (Autodesk.AutoCAD.DatabaseServices.Transaction trans = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                Autodesk.AutoCAD.DatabaseServices.Database db =
                    Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;

                Editor Ed = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
              
                // Get the pick location
                PromptPointResult picRes = Ed.GetPoint("\nPick a location along the Feature Line");
                if (picRes.Status == PromptStatus.OK)
                {
                    // Only the first handle in the list is used, so the list must hold at least
                    // one handle, and that handle must resolve to a feature line in this database.
                    Autodesk.AutoCAD.DatabaseServices.ObjectId featureLineObjId = db.GetObjectId(false,selectedEntities[0], 0);
                    using (Autodesk.Civil.DatabaseServices.FeatureLine featureLine = featureLineObjId.GetObject(Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.FeatureLine)
                    {
                        Autodesk.AutoCAD.Geometry.Point3d pickPoint2d = picRes.Value;
                        // The picked point lies in the current plane, so its Z is replaced with
                        // the midpoint of the line's elevation range before the closest-point
                        // test; with MaxElevation 110 and MinElevation 100 the test point sits at
                        // Z 105.
                        double z = (featureLine.MaxElevation + featureLine.MinElevation) / 2.0;
                        // GetClosestPointTo is called with extend false, so a pick beyond either
                        // end snaps to that end and GetDistAtPoint yields the start or end
                        // station.
                        Autodesk.AutoCAD.Geometry.Point3d pickPoint3d = new Autodesk.AutoCAD.Geometry.Point3d(pickPoint2d.X, pickPoint2d.Y, z);
                        //
                        // Get the closest point
                        //
                        var closestPoint = featureLine.GetClosestPointTo(pickPoint3d, false);
                        //
                        // Calculate station
                        //
                        station = featureLine.GetDistAtPoint(closestPoint);
                    }
                }
            }
            // The transaction is disposed without Commit, since it was only used to open the
            // feature line for read.
            return station;
        }

        /// <summary>
        /// Lets the user pick one feature line and then points along it, merging the resulting
        /// stations into the collection read from settings, which is edited and returned. Choosing
        /// a tracked line replaces its entry in place with the merged stations. Choosing an
        /// untracked line appends a new entry after an OK confirmation. Tracked lines are
        /// highlighted during selection, and the highlights are cleared before returning.
        /// </summary>
        public static ObservableCollection<ParentLineStationObject> AddncludeStationsPointsFromDrawing(StationOptionSettingsWrapper settings)
        {
            //get the current value from the appsetting for the station format
            string stationFormat = StationFormat();

            // The collection read from settings is the one that RemoveAt, Insert and Add change
            // below and that the method returns.
            ObservableCollection<ParentLineStationObject> parentLineStationObjects = settings.ParentLineStationObjects;

            using (Autodesk.AutoCAD.DatabaseServices.Transaction trans = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                Autodesk.AutoCAD.DatabaseServices.Database db =
                     Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;

                Editor Ed = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;

                //get the  existing length and station handles
                List<Handle> parentLineHandles = new List<Handle>();
                List<ObjectId > parentLineIds = new List<ObjectId>();
                // parentLineHandles and parentLineIds are filled in the same order, so an index in
                // one list finds the matching entry in the other; the existing-line lookup further
                // down relies on this.
                foreach (ParentLineStationObject parentLineStation in settings.ParentLineStationObjects)
                {
                    ObjectId featureLineObjId = db.GetObjectId(false, parentLineStation.ParentLineHandle, 0);
                    using (Autodesk.Civil.DatabaseServices.FeatureLine featureLine = featureLineObjId.GetObject(Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.FeatureLine)
                    {
                        parentLineHandles.Add(featureLine.Handle);
                        parentLineIds.Add(featureLineObjId);
                    }
                }

                //highlight the extisting objects
                foreach (ObjectId parentLineId in parentLineIds)
                {
                    // Only objects that cast to the Aec Entity type are highlighted; the null
                    // check skips any that do not.
                    using (Autodesk.Aec.DatabaseServices.Entity parentLine = trans.GetObject(parentLineId, OpenMode.ForRead) as Autodesk.Aec.DatabaseServices.Entity)
                    {
                        if (parentLine != null)
                        {
                            parentLine.Highlight();
                        }
                    }
                }

                //ask the user to select a new line
                PromptSelectionOptions opts = new PromptSelectionOptions();
                opts.MessageForAdding = "Select a Feature Line";
                // SingleOnly ends selection after one pick, and the string list passed to
                // CreateSelectionFilter names the feature line object types.
                opts.SingleOnly = true;
                SelectionFilter filter = CreateSelectionFilter(new List<string>() { "AECC_FEATURELINE,FEATURELINE", "<or", "and>" });

                // With exactly one tracked line, that line is preselected so the user can accept
                // it at once; otherwise any earlier implied selection is cleared so it cannot
                // carry into this prompt.
                if (settings.ParentLineStationObjects.Count == 1)
                {
                    SelectionSet set = SelectionSet.FromObjectIds(new ObjectId[1] { db.GetObjectId(false, parentLineHandles[0], 0) });
                    Ed.SetImpliedSelection(set);
                }
                else
                {
                    Ed.SetImpliedSelection( new ObjectId[] { });
                }

                PromptSelectionResult res = Ed.GetSelection(opts, filter);
              

                // When selection is cancelled or fails, nothing is changed and control falls
                // through to the final unhighlight loop.
                if (res.Status == PromptStatus.OK)
                {
                    try
                    {
                        //unhighlight the existing objects
                        foreach (ObjectId parentLineId in parentLineIds)
                        {
                            using (Autodesk.Aec.DatabaseServices.Entity parentLine = trans.GetObject(parentLineId, OpenMode.ForRead) as Autodesk.Aec.DatabaseServices.Entity)
                            {
                                if (parentLine != null)
                                {
                                    parentLine.Unhighlight();
                                }
                            }
                        }

                        //get the feature line selected
                        ObjectId[] ids = res.Value.GetObjectIds();

                        // Only the first selected id is read, which matches SingleOnly; this
                        // object is disposed in the finally block below.
                        Autodesk.Civil.DatabaseServices.FeatureLine selectedLine = 
                            ids[0].GetObject(Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.FeatureLine;
                        
                        try
                        {
                            //determine if is a new line or existing
                            if (parentLineHandles.Contains(selectedLine.Handle))
                            {
                                //is an existing so get the picks of add
                                using (Autodesk.Aec.DatabaseServices.Entity parentLine = trans.GetObject(selectedLine.ObjectId, OpenMode.ForRead) as Autodesk.Aec.DatabaseServices.Entity)
                                {
                                    if (parentLine != null)
                                    {
                                        parentLine.Highlight();
                                    }
                                }

                                PromptPointOptions options = new PromptPointOptions("Pick or Esc to exit");
                                // AllowNone lets an empty response end the pick loop with status
                                // None rather than re-prompting.
                                options.AllowNone = true;
                                
                                List<Autodesk.AutoCAD.Geometry.Point3d> pickedPoints = new List<Autodesk.AutoCAD.Geometry.Point3d>();
                                PromptPointResult result;
                                
                                //get the picks
                                do
                                {
                                    // Points are collected until the prompt returns any status
                                    // other than OK.
                                    result = Ed.GetPoint(options);
                                    if (result.Status == PromptStatus.OK)
                                    {
                                        pickedPoints.Add(result.Value);
                                    }

                                } while (result.Status == PromptStatus.OK);

                                // Only an empty response (Enter, status None) keeps the picks; any
                                // other ending status, such as Esc, leaves the collection
                                // untouched.
                                if (result.Status == PromptStatus.None)
                                {
                                    // determine which station file the existing uses
                                    var existingStations = parentLineStationObjects.Where(s => s.ParentLineHandle == parentLineHandles[parentLineIds.IndexOf(selectedLine.ObjectId)]).FirstOrDefault();

                                    // existingStations is found by taking the selected id's
                                    // position in parentLineIds and matching the handle at the
                                    // same index. The new entry keeps that handle and takes the
                                    // existing CalculatedStationValues.
                                    ParentLineStationObject newParentLineStation = new ParentLineStationObject()
                                    {
                                        DisplayName = selectedLine.Name + "-" + selectedLine.StyleName,
                                        ParentLineHandle = existingStations.ParentLineHandle,
                                        ParentLineDisplayName = (existingStations.ParentLineHandle).ToString() + selectedLine.ObjectId.ToString(),
                                        StationFormat = stationFormat,
                                        CalculatedStationValues = existingStations.CalculatedStationValues,
                                    };

                                    List<double> stationValues = new List<double>();
                                    // Existing stations go into a plain list first so the picks
                                    // can be merged and sorted before a new collection is built.
                                    foreach (double i in existingStations.StationValues)
                                    {
                                        stationValues.Add(i);
                                    }

                                    // Each plan pick is lifted to the line's mid elevation before
                                    // snapping, as in GetStationFromSurface.
                                    double testElevation = (selectedLine.MaxElevation + selectedLine.MinElevation) / 2.0;
                                    foreach (Autodesk.AutoCAD.Geometry.Point3d pickPoint2d in pickedPoints)
                                    {
                                        //
                                        // Construct a test 3d point for the closest point test
                                        //
                                        Autodesk.AutoCAD.Geometry.Point3d testPoint = new Autodesk.AutoCAD.Geometry.Point3d(pickPoint2d.X, pickPoint2d.Y, testElevation);
                                        //
                                        // Get the closest point
                                        //
                                        var closestPoint = selectedLine.GetClosestPointTo(testPoint, false);
                                        //
                                        // Calculate station
                                        //
                                        double station = selectedLine.GetDistAtPoint(closestPoint);

                                        // Duplicates are rejected by exact double equality: a pick
                                        // landing exactly on a stored station adds nothing, while
                                        // one differing in the last digit adds a second value.
                                        if (!stationValues.Contains(station))
                                        {
                                            stationValues.Add(station);
                                        }
                                    }

                                    // Sorting keeps stations ascending; for example, stored 0 and
                                    // 50 plus picks 75 and 20 become 0, 20, 50, 75.
                                    stationValues.Sort();

                                    newParentLineStation.StationValues = new ObservableCollection<double>(stationValues);

                                    //get the existing position
                                    int position = parentLineStationObjects.IndexOf(existingStations);
                                    
                                    //remove the current value and insert the updated value
                                    parentLineStationObjects.RemoveAt(position);
                                    // RemoveAt followed by Insert at the same index swaps in the
                                    // merged entry while keeping the line's position in the
                                    // collection.
                                    parentLineStationObjects.Insert(position, newParentLineStation);
                                }
                             }
                            else
                            {
                                //ask to add this item
                                if (MessageBox.Show("This is a new line, would you like to add this station format to the collection?", "Warning", MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK)
                                {
                                    //highlight the selected line
                                    using (Autodesk.Aec.DatabaseServices.Entity parentLine = trans.GetObject(selectedLine.ObjectId, OpenMode.ForRead) as Autodesk.Aec.DatabaseServices.Entity)
                                    {
                                        if (parentLine != null)
                                        {
                                            // The new line's id is added so the final loop also
                                            // unhighlights it.
                                            parentLineIds.Add(selectedLine.ObjectId);
                                            parentLine.Highlight();
                                        }
                                    }

                                    PromptPointOptions options = new PromptPointOptions("Pick or Esc to exit");
                                    options.AllowNone = true;
                                    List<Autodesk.AutoCAD.Geometry.Point3d> pickedPoints = new List<Autodesk.AutoCAD.Geometry.Point3d>();
                                    PromptPointResult result;
                                    do
                                    {
                                        result = Ed.GetPoint(options);
                                        if (result.Status == PromptStatus.OK)
                                        {
                                            pickedPoints.Add(result.Value);
                                        }

                                    } while (result.Status == PromptStatus.OK);

                                    if (result.Status == PromptStatus.None)
                                    {
                                        // A new entry starts with an empty CalculatedStationValues
                                        // and holds only the picked stations; unlike
                                        // AddIncludeStations, station 0 is not added here.
                                        ParentLineStationObject newParentLineStation = new ParentLineStationObject()
                                        {
                                            DisplayName = selectedLine.Name + "-" + selectedLine.StyleName,
                                            ParentLineHandle = selectedLine.Handle,
                                            ParentLineDisplayName = selectedLine.Handle.ToString() + selectedLine.ObjectId.ToString(),
                                            StationFormat = stationFormat,
                                            CalculatedStationValues = new ObservableCollection<double>(),
                                        };

                                        List<double> stationValues = new List<double>();
                                        double testElevation = (selectedLine.MaxElevation + selectedLine.MinElevation) / 2.0;
                                        foreach (Autodesk.AutoCAD.Geometry.Point3d pickPoint2d in pickedPoints)
                                        {
                                            //
                                            // Construct a test 3d point for the closest point test
                                            //
                                            Autodesk.AutoCAD.Geometry.Point3d testPoint = new Autodesk.AutoCAD.Geometry.Point3d(pickPoint2d.X, pickPoint2d.Y, testElevation);
                                            //
                                            // Get the closest point
                                            //
                                            var closestPoint = selectedLine.GetClosestPointTo(testPoint, false);
                                            //
                                            // Calculate station
                                            //
                                            double station = selectedLine.GetDistAtPoint(closestPoint);

                                            if (!stationValues.Contains(station))
                                            {
                                                stationValues.Add(station);
                                            }
                                        }

                                        stationValues.Sort();

                                        newParentLineStation.StationValues = new ObservableCollection<double>(stationValues);

                                        // New lines are appended at the end of the collection.
                                        parentLineStationObjects.Add(newParentLineStation);
                                    }
                                }
                            }
                        }
                        finally
                        {
                            // selectedLine is disposed here whichever branch ran or threw; the
                            // null check covers an id that does not cast to a feature line.
                            if (selectedLine != null)
                            {
                                selectedLine.Dispose();
                            }
                        }
                        
                    }
                    catch (System.Exception ex)
                    {
                        // Errors from either branch are reported and swallowed here, so the method
                        // still clears highlights and returns the collection.
                        Common.ShowException(ex,"Cannot select feature line", null);
                    }
                }

                //unhighlight  all by handle
                foreach (ObjectId parentLineId in parentLineIds)
                {
                    // This loop runs whatever the selection outcome, clearing highlights on the
                    // tracked lines and on any line added during this call.
                    using (Autodesk.Aec.DatabaseServices.Entity parentLine = trans.GetObject(parentLineId, OpenMode.ForRead) as Autodesk.Aec.DatabaseServices.Entity)
                    {
                        if (parentLine != null)
                        {
                            parentLine.Unhighlight();
                        }
                    }
                }

                return parentLineStationObjects;
            }
        }

        /// <summary>
        /// Builds a new collection with one entry per tracked line. Each entry holds the line's
        /// existing stations merged with every whole multiple of settings.Intervals that fits
        /// within its 2D length, plus station 0. The StationValues of the settings entries are only
        /// read, not changed.
        /// </summary>
        public static ObservableCollection<ParentLineStationObject> AddIncludeStations(StationOptionSettingsWrapper settings)
        {
            Autodesk.AutoCAD.DatabaseServices.Database db =  Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;

            //get the current value from the appsetting for the station format
            string stationFormat = StationFormat();

            ObservableCollection<ParentLineStationObject> result = new ObservableCollection<ParentLineStationObject>();
     
            foreach (ParentLineStationObject parentLine in settings.ParentLineStationObjects)
            {
                try
                {
                    // A line that cannot be opened or processed is reported and left out of the
                    // returned collection, because result.Add runs only inside the try.
                    ObjectId featureLineObjId = db.GetObjectId(false, parentLine.ParentLineHandle, 0);
                    using (Autodesk.Civil.DatabaseServices.FeatureLine featureLine = featureLineObjId.GetObject(Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.FeatureLine)
                    {
                        //get the number of intervals
                        double intervalCount = settings.Intervals == 0 ? 0 : Math.Floor(featureLine.Length2D / settings.Intervals);
                        // intervalCount is the number of whole intervals along the 2D length; with
                        // Length2D 105 and Intervals 25 it is floor(4.2) = 4, and the loop adds
                        // 25, 50, 75 and 100. A zero interval gives 0 and a negative one gives a
                        // count below 0, so in both cases no interval stations are added.
                        double station = settings.Intervals;
                        

                        string displayName = featureLine.Name + "-" + featureLine.StyleName;

                        ParentLineStationObject newStationObj = new ParentLineStationObject()
                        {
                            DisplayName = displayName,
                            ParentLineHandle = parentLine.ParentLineHandle,
                            ParentLineDisplayName = (parentLine.ParentLineHandle).ToString() + featureLineObjId.ToString(),
                            StationFormat = stationFormat,
                            CalculatedStationValues = parentLine.CalculatedStationValues
                        };

                        List<double> stationValues = new List<double>();

                        foreach (double d in parentLine.StationValues)
                        {
                            stationValues.Add(d);
                        }

                        // station starts at one interval rather than 0; station 0 is handled
                        // separately after the loop.
                        for (int i = 0; i < intervalCount; i++)
                        {
                            // Exact double equality decides duplicates, so a stored station equal
                            // to a multiple is not added twice.
                            if (!stationValues.Contains(station))
                            {
                                stationValues.Add(station);
                            }
                            
                            station = station + settings.Intervals;
                        }

                        // Every returned entry contains station 0, even when Intervals is 0 and
                        // the loop added nothing.
                        if (!stationValues.Contains(0))
                        {
                            stationValues.Add(0);
                        }
                        
                        //ensure they are sorted
                        stationValues.Sort();

                        newStationObj.StationValues = new ObservableCollection<double>(stationValues);

                        result.Add(newStationObj);
                    }
                }
                catch (System.Exception ex)
                {
                    Common.ShowException(ex,"Unable to add stations", null);
                }

            }

            return result;
        }

        /// <summary>
        /// Builds a new collection in which each tracked line keeps its existing stations minus the
        /// whole multiples of settings.Intervals up to its 2D length. Station 0 and any value that
        /// is not exactly one of those multiples, such as a picked station, remain.
        /// </summary>
        public static ObservableCollection<ParentLineStationObject> RemoveIncludeStations(StationOptionSettingsWrapper settings)
        {
            Autodesk.AutoCAD.DatabaseServices.Database db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;

            //get the current value from the appsetting for the station format
            string stationFormat = StationFormat();

            ObservableCollection<ParentLineStationObject> result = new ObservableCollection<ParentLineStationObject>();
            // There is no try/catch here, so a line that cannot be opened stops the whole method
            // with an exception instead of being skipped.
            foreach (ParentLineStationObject parentLine in settings.ParentLineStationObjects)
            {
                ObjectId featureLineObjId = db.GetObjectId(false, parentLine.ParentLineHandle, 0);
                using (Autodesk.Civil.DatabaseServices.FeatureLine featureLine = featureLineObjId.GetObject(Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.FeatureLine)
                {
                    //get the number of intervals
                    double intervalcount = settings.Intervals;
                    // intervalcount holds the station currently being removed, starting at one
                    // interval, and curRound holds the number of multiples. With Length2D 105 and
                    // Intervals 25, the loop removes 25, 50, 75 and 100 where present, and a zero
                    // interval removes nothing.
                    double curRound = settings.Intervals == 0 ? 0 : Math.Floor(featureLine.Length2D/ settings.Intervals);

                    string displayName = featureLine.Name + "-" + featureLine.StyleName;

                    ParentLineStationObject newStationObj = new ParentLineStationObject()
                    {
                        DisplayName = displayName,
                        ParentLineHandle = parentLine.ParentLineHandle,
                        ParentLineDisplayName=(parentLine.ParentLineHandle).ToString()+ featureLineObjId.ToString(),
                        StationFormat = stationFormat,
                        CalculatedStationValues = parentLine.CalculatedStationValues
                    };

                    List<double> stationValues = new List<double>();

                    foreach(double d in parentLine.StationValues)
                    {
                        stationValues.Add(d);
                    }

                    for(int i = 0; i < curRound; i++)
                    {
                        // Matching is exact double equality, and Remove drops only the first equal
                        // value for each multiple.
                        if(stationValues.Contains(intervalcount))
                        {
                            stationValues.Remove(intervalcount);
                        }

                        intervalcount = intervalcount + settings.Intervals;
                    }

                    //ensure they are sorted
                    stationValues.Sort();

                    // The remaining stations, sorted ascending, become the entry's new
                    // StationValues; CalculatedStationValues is taken from the input entry.
                    newStationObj.StationValues = new ObservableCollection<double>(stationValues);

                    result.Add(newStationObj);

                }
            }

            return result;
        }
    }
}
