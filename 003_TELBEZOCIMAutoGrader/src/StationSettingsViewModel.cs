/*
 * Backs a station settings window for feature lines in the active drawing by keeping, for each
 * line, a list of station values measured along its 2D length and editing those lists in place.
 * Commands generate evenly spaced stations from a start offset and interval, remove such generated
 * stations, add or remove single chosen values, and take the start offset from the selected lines.
 * Each command walks the lines keyed in StationValuesToBeRemoved, finds the entry with the same
 * parent line handle in StationOptionSettings.ParentLineStationObjects, and reads the feature
 * line's Length2D inside a short read-only transaction. MinRange and MaxRange bound generated and
 * typed values: a NaN MaxRange turns the bound off, and a MinRange not below MaxRange describes a
 * range that wraps past the end of the line.
 */
#region Namespaces
using System.Windows.Controls;
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;

using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.Wpf.Shared;
using TELBEZO.Util.DebugTools;
using TELBEZO.C3D.Shared.ViewModels;
using Autodesk.Aec.Geometry;
using TELBEZO.CIM.AutoGrader.Windows;
using Autodesk.Aec.PropertyData.DatabaseServices;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;
#endregion

namespace TELBEZO.CIM.AutoGrader
{
    /// <summary>
    /// Only StationOptionSettings, SelectedParentLineStationObject and SelectedStationValue raise
    /// change notifications; every other property, the commands included, changes silently, so a
    /// bound view sees a new value only when it reads the property again.
    /// </summary>
    internal class StationSettingsViewModel : CivilViewModelBase
    {
        #region Commands

        /// <summary>
        /// Command slots are plain get/set properties without notification; whatever ICommand
        /// instance is assigned decides what runs.
        /// </summary>
        private ICommand _addStationByUserSelectionCommand;

        public ICommand AddStationByUserSelectionCommand
        {
            get { return _addStationByUserSelectionCommand; }
            set { _addStationByUserSelectionCommand = value; }
        }

        private ICommand _addStationIntervalsCommand;

        public ICommand AddStationIntervalsCommand
        {
            get { return _addStationIntervalsCommand; }
            set { _addStationIntervalsCommand = value; }
        }

        private ICommand _removeStationIntervalsCommand;

        public ICommand RemoveStationIntervalsCommand
        {
            get { return _removeStationIntervalsCommand; }
            set { _removeStationIntervalsCommand = value; }
        }



        private ICommand _pickIncrementFromCommand;

        public ICommand PickIncrementFromCommand
        {
            get { return _pickIncrementFromCommand; }
            set { _pickIncrementFromCommand = value; }
        }



        private ICommand _addSelectedStationCommand;

        public ICommand AddSelectedStationCommand {
            get {return _addSelectedStationCommand; }
            set { _addSelectedStationCommand = value; }
        }

        private ICommand _removeSelectedStationCommand;

        public ICommand RemoveSelectedStationCommand {
            get { return _removeSelectedStationCommand; }
            set { _removeSelectedStationCommand = value; }
        }

        private ICommand _loadParentLineStationsCommand;

        public ICommand LoadParentLineStationsCommand
        {
            get { return _loadParentLineStationsCommand; }
            set { _loadParentLineStationsCommand = value; }
        }

        private ICommand _addStationCommand;

        public ICommand AddStationCommand
        {
            get { return _addStationCommand; }
            set { _addStationCommand = value; }
        }

        private ICommand _removeStationCommand;

        public ICommand RemoveStationCommand
        {
            get { return _removeStationCommand; }
            set { _removeStationCommand = value; }
        }


        #endregion

        #region Properties

        /// <summary>
        /// Holds the interval, start offset, vertices and the per-line station objects that the
        /// commands search and edit; replacing it notifies the view.
        /// </summary>
        private StationOptionSettingsWrapper _stationOptionSettings;

        public StationOptionSettingsWrapper StationOptionSettings
        {
            get { return _stationOptionSettings; }
            set
            {
                _stationOptionSettings = value; RaisePropertyChanged("StationOptionSettings");
            }
        }

        private ParentLineStationObject _selectedParentLineStationObject;

        public ParentLineStationObject SelectedParentLineStationObject
        {
            get { return _selectedParentLineStationObject; }
            set { _selectedParentLineStationObject = value; RaisePropertyChanged("SelectedParentLineStationObject"); }
        }


        /// <summary>
        /// Separate from StationOptionSettings.ParentLineStationObjects, which is the list the
        /// commands in this class actually search and edit.
        /// </summary>
        private List<ParentLineStationObject> _parentLineStationObjects;

        public List<ParentLineStationObject> ParentLineStationObjects
        {
            get { return _parentLineStationObjects; }
            set { _parentLineStationObjects = value; }
        }


        /// <summary>
        /// Keys are the currently selected lines and values the station values picked on them. The
        /// commands treat the keys as the line selection and look up the real entry by
        /// ParentLineHandle; only RemoveSelectedStationCmd reads the value lists. An empty
        /// dictionary means nothing is selected.
        /// </summary>
        private Dictionary<ParentLineStationObject, List<double>> _stationValuesToBeRemoved;

        public Dictionary<ParentLineStationObject, List<double>> StationValuesToBeRemoved
        {
            get { return _stationValuesToBeRemoved; }
            set { _stationValuesToBeRemoved = value; }
        }



        private double _selectedStationValue;

        public double SelectedStationValue
        {
            get { return _selectedStationValue; }
            set { _selectedStationValue = value; RaisePropertyChanged("SelectedStationValue"); }
        }

        /// <summary>
        /// Lower bound for generated and typed stations, read together with MaxRange to choose
        /// between plain, wrap-around and unbounded handling.
        /// </summary>
        private double _minRange;

        private double MinRange
        {
            get { return _minRange; }
            set { _minRange = value; }
        }


        /// <summary>
        /// NaN means no bound. When MaxRange is not above MinRange the range wraps: valid stations
        /// run from MinRange to the line end and from the start up to MaxRange, so MinRange 70 with
        /// MaxRange 20 rejects only values v with 20 &lt; v &lt; 70.
        /// </summary>
        private double _maxRange;

        private double MaxRange
        {
            get { return _maxRange; }
            set { _maxRange = value; }
        }

        #endregion




        #region Methods

        /// <summary>
        /// Replaces the whole per-line list with the one AutoGrader.GetParentLineStations builds
        /// from the current settings; if that call throws, the assignment never happens, the old
        /// list stays, and the error goes to the add-in exception handler.
        /// </summary>
        private void AddStationIntervals(object c)
        {
            try
            {
                this.StationOptionSettings.ParentLineStationObjects = AutoGrader.GetParentLineStations(this.StationOptionSettings);
            }
            catch (Exception ex)
            {
                Commands.CivilAddInGlobal.ExceptionHandler.Show(ex, "Add Station Intervals", null);
            }
        }


        /// <summary>
        /// Generates stations at IncrementFrom, IncrementFrom + Intervals and so on for every
        /// selected line, and merges them into that line's StationValues in ascending order without
        /// duplicates.
        /// </summary>
        private void AddStationIntervalsCmd(object c)
        {
            try
            {
                // A zero interval would give an infinite step count and an increment that never
                // moves, so it is refused before any line is touched.
                if(this.StationOptionSettings.Intervals == 0)
                {
                    MessageBox.Show("Interval must not be zero");
                    return;
                }
                if(StationValuesToBeRemoved.Count == 0)
                {
                    MessageBox.Show("No selected plines");
                    return;
                }
                Database CurrentDatabase = Application.DocumentManager.MdiActiveDocument.Database;


                // ElementAt walks the dictionary from its start on each pass; the index stays
                // valid only because the dictionary is not changed inside the loop.
                for (int i = 0; i < StationValuesToBeRemoved.Count; i++)
                {
                    // The dictionary key supplies only the handle; the entry that gets edited is
                    // the one in StationOptionSettings.ParentLineStationObjects with the same
                    // ParentLineHandle.
                    ParentLineStationObject plineStationObject = this.StationOptionSettings.ParentLineStationObjects
                        .Where(plineObject => plineObject.ParentLineHandle == StationValuesToBeRemoved.ElementAt(i).Key.ParentLineHandle).FirstOrDefault();
                    // The transaction is used only to open the feature line and read its length,
                    // so disposing it without Commit changes nothing in the drawing.
                    using (Transaction tr1 = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
                    {
                        // Turns the stored handle back into an ObjectId in the active drawing,
                        // with createIfNotFound false so no new id is made for a missing handle.
                        ObjectId oId_1 = CurrentDatabase.GetObjectId(false, plineStationObject.ParentLineHandle, 0);
                        using (FeatureLine f = oId_1.GetObject(OpenMode.ForRead) as FeatureLine)
                        {
                            
                            // Plain mode covers both no bound (MaxRange NaN, where MinRange < NaN
                            // is false and the explicit check is needed) and an ordinary MinRange
                            // below MaxRange.
                            if(MinRange < MaxRange || Double.IsNaN(MaxRange))
                            {
                                // Counts the stations from IncrementFrom up to the line end, both
                                // ends included when they land exactly. Example: Length2D 100,
                                // IncrementFrom 10, Intervals 20 gives floor(90 / 20) + 1 = 5, so
                                // the stations are 10, 30, 50, 70, 90.
                                var n = Math.Floor((f.Length2D - this.StationOptionSettings.IncrementFrom) / this.StationOptionSettings.Intervals) + 1;
                                var increment = this.StationOptionSettings.IncrementFrom;

                                for (int j = 0; j < n; j++)
                                {

                                    // Stations below MinRange still use up one of the n steps. The
                                    // first station above MaxRange ends the line, since later ones
                                    // only grow.
                                    if (!Double.IsNaN(MaxRange))
                                    {
                                        if (increment < MinRange)
                                        {
                                            increment = increment + this.StationOptionSettings.Intervals;
                                            continue;
                                        }
                                        if (increment > MaxRange)
                                        {
                                            break;
                                        }
                                        
                                    }

                                    // only add when station does not already exist
                                    if (!plineStationObject.StationValues.Contains(increment))
                                    {
                                        // Keeps StationValues ascending, provided it already is:
                                        // the value goes before the first larger element, or is
                                        // appended once the last element is passed without one.
                                        // Example: [10, 50] with 30 inserts at index 1. The
                                        // Contains check above compares doubles exactly, so nearly
                                        // equal values are both kept.
                                        if (plineStationObject.StationValues.Count == 0)
                                        {
                                            plineStationObject.StationValues.Add(increment);
                                        }
                                        else
                                        {
                                            for (int k = 0; k < plineStationObject.StationValues.Count; k++)
                                            {
                                                if (plineStationObject.StationValues[k] > increment)
                                                {
                                                    plineStationObject.StationValues.Insert(k, increment);
                                                    break;
                                                }
                                                else
                                                {
                                                    if (k == plineStationObject.StationValues.Count - 1)
                                                    {
                                                        plineStationObject.StationValues.Add(increment);
                                                        break;
                                                    }
                                                }
                                            }

                                        }
                                    }

                                    // Advances even when the value was already present, so the
                                    // sequence stays aligned to IncrementFrom.
                                    increment = increment + this.StationOptionSettings.Intervals;
                                }
                            }
                            // else, wrap around end of station
                            else
                            {
                                // Wrap mode starts at IncrementFrom and continues from the line
                                // start after passing the end, so the count covers the full
                                // length. Example: Length2D 100, Intervals 30, IncrementFrom 80,
                                // MinRange 70, MaxRange 20 gives n = 4 and visits 80, 10, 40
                                // (skipped, in the gap), 70, adding 10, 70 and 80.
                                var plineLength = f.Length2D;
                                var n = Math.Floor(plineLength / this.StationOptionSettings.Intervals) + 1;
                                var increment = this.StationOptionSettings.IncrementFrom;

                                for (int j = 0; j < n; j++)
                                {
                                    // Skips only values inside the gap, that is above MaxRange and
                                    // below MinRange at the same time.
                                    if((increment < MinRange) && (increment > MaxRange))
                                    {
                                        increment = increment + this.StationOptionSettings.Intervals;
                                        continue;
                                    }
                                    // only add when station does not already exist
                                    if (!plineStationObject.StationValues.Contains(increment))
                                    {
                                        if (plineStationObject.StationValues.Count == 0)
                                        {
                                            plineStationObject.StationValues.Add(increment);
                                        }
                                        else
                                        {
                                            for (int k = 0; k < plineStationObject.StationValues.Count; k++)
                                            {
                                                if (plineStationObject.StationValues[k] > increment)
                                                {
                                                    plineStationObject.StationValues.Insert(k, increment);
                                                    break;
                                                }
                                                else
                                                {
                                                    if (k == plineStationObject.StationValues.Count - 1)
                                                    {
                                                        plineStationObject.StationValues.Add(increment);
                                                        break;
                                                    }
                                                }
                                            }

                                        }
                                    }

                                    increment = increment + this.StationOptionSettings.Intervals;
                                    if (increment > plineLength)
                                    {
                                        increment = increment - plineLength;
                                    }
                                }
                            }

                           

                        }


                       
                    }

                    
                }
            }catch(Exception ex)
            {
                Commands.CivilAddInGlobal.ExceptionHandler.Show(ex, "Add Station Intervals Command", null);
            }
        }

        /// <summary>
        /// Rebuilds the same sequence as the wrap-around branch of AddStationIntervalsCmd, from
        /// IncrementFrom over the full length and wrapping past the end, and removes each generated
        /// value that the selected key's own StationValues contains. No range is applied here.
        /// </summary>
        private void RemoveStationIntervalsCmd(object c)
        {
            try
            {
                if(this.StationOptionSettings.Intervals == 0)
                {
                    MessageBox.Show("Interval must not be zero");
                    return;
                }
                if (StationValuesToBeRemoved.Count == 0)
                {
                    MessageBox.Show("No selected plines");
                    return;
                }


                Database CurrentDatabase = Application.DocumentManager.MdiActiveDocument.Database;


                for (int i = 0; i < StationValuesToBeRemoved.Count; i++)
                {
                    ParentLineStationObject plineStationObject = this.StationOptionSettings.ParentLineStationObjects
                        .Where(plineObject => plineObject.ParentLineHandle == StationValuesToBeRemoved.ElementAt(i).Key.ParentLineHandle).FirstOrDefault();
                    using (Transaction tr1 = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
                    {
                        ObjectId oId_1 = CurrentDatabase.GetObjectId(false, plineStationObject.ParentLineHandle, 0);
                        FeatureLine f = oId_1.GetObject(OpenMode.ForRead) as FeatureLine;
                        {
                            var plineLength = f.Length2D;
                            // Example: Length2D 100, Intervals 25, IncrementFrom 0 gives n = 5 and
                            // tries 0, 25, 50, 75, 100.
                            var n = Math.Floor(plineLength / this.StationOptionSettings.Intervals) + 1;
                            var increment = this.StationOptionSettings.IncrementFrom;
                            // Snapshot of the dictionary key's StationValues, not of the
                            // dictionary's value list. ToList keeps the membership test fixed
                            // while values leave the live list, which can be the same list when
                            // the key is the matched entry itself.
                            var tempToBeRemoved = StationValuesToBeRemoved.Keys.ElementAt(i).StationValues.ToList();

                            for (int j = 0; j < n; j++)
                            {
                                if (tempToBeRemoved.Contains(increment))
                                {
                                    // List.Remove drops only the first equal value and ignores
                                    // absent ones; equality is exact, so only values produced by
                                    // the same arithmetic match.
                                    plineStationObject.StationValues.Remove(increment);
                                }
                                increment = increment + this.StationOptionSettings.Intervals;
                                if (increment > plineLength)
                                {
                                    increment = increment - plineLength;
                                }
                            }
                        }
                        
                       
                    }

                   

                }



            }
            catch (Exception ex)
            {
                Commands.CivilAddInGlobal.ExceptionHandler.Show(ex, "Remove Station Intervals Command", null);
            }
        }

        /// <summary>
        /// Sets IncrementFrom to whatever AutoGrader.GetStationValue computes from the handles of
        /// the selected lines' matched entries, collected in selection order. There is no
        /// try/catch, so any exception reaches the command's caller; with no selection an empty
        /// collection is passed.
        /// </summary>
        private void PickIncrementFromCmd(object c)
        {
            var totalStationValue = 0.0;
            ObservableCollection<Handle> handles = new ObservableCollection<Handle>();
            for(int i = 0; i < StationValuesToBeRemoved.Count; i++)
            {
                var plineStationObject = this.StationOptionSettings.ParentLineStationObjects
                        .Where(plineObject => plineObject.ParentLineHandle == StationValuesToBeRemoved.ElementAt(i).Key.ParentLineHandle).FirstOrDefault();
                handles.Add(plineStationObject.ParentLineHandle);
            }
            totalStationValue = AutoGrader.GetStationValue(handles);
            this.StationOptionSettings.IncrementFrom = totalStationValue;
        }

        /// <summary>
        /// Edits the settings' vertices in a modal window whose view model starts from the current
        /// vertices. The result is copied back only when the window returns true, so cancel or
        /// close leaves the vertices as they were.
        /// </summary>
        private void AddByUserSelection(object c)
        {
            try
            {
                PerpendicularVerticesViewModel pvvm = new PerpendicularVerticesViewModel(this.StationOptionSettings.Vertices);
                bool? winResult = Application.ShowModalWindow(new PerpendicularVerticesWindow(pvvm));
                if (winResult == true)
                {
                    this.StationOptionSettings.Vertices = pvvm.Vertices;
                }
            }
            catch (Exception ex)
            {
                Commands.CivilAddInGlobal.ExceptionHandler.Show(ex, "Load TIN Xml", null);
            }
        }

        private void AddStationCmd(object c)
        {
        }

        private void RemoveStationCmd(object c)
        {
        }

        /// <summary>
        /// Asks for one station value and inserts it, in order and without duplicates, into every
        /// selected line long enough to hold it.
        /// </summary>
        private void AddSelectedStationCmd(object c)
        {
            try
            {
                if (StationValuesToBeRemoved.Count == 0)
                {
                    MessageBox.Show("No selected plines");
                    return;
                }
            
                AddUserStationValueWindow addStationWindow = new AddUserStationValueWindow();
                // Only an explicit true counts as accept; false or null ends the command with
                // nothing changed.
                var result = addStationWindow.ShowDialog();
                if (result == true)
                {
                    // The dialog's DataContext carries the value the user typed.
                    var model = addStationWindow.DataContext as AddUserStationValueWindow.AddStationModel;
                    // The range check applies only when MaxRange is set. In a wrap-around setup
                    // only values in the gap after MaxRange and before MinRange are rejected.
                    if (!Double.IsNaN(MaxRange))
                    {
                        // Examples: MinRange 10, MaxRange 50 rejects 5 and 60; MinRange 70,
                        // MaxRange 20 rejects 40 but accepts 10 and 90.
                        if ((MinRange < MaxRange)
                            ? (model.StationValue < MinRange || model.StationValue > MaxRange)
                            : (model.StationValue < MinRange && model.StationValue > MaxRange))
                        {
                            MessageBox.Show("Station number out of range");
                            return;
                        }
                    }
                    
                    Database CurrentDatabase = Application.DocumentManager.MdiActiveDocument.Database;


                    for (int i = 0; i < StationValuesToBeRemoved.Count; i++)
                    {
                        ParentLineStationObject plineStationObject = this.StationOptionSettings.ParentLineStationObjects
                            .Where(plineObject => plineObject.ParentLineHandle == StationValuesToBeRemoved.ElementAt(i).Key.ParentLineHandle).FirstOrDefault();
                        using (Transaction tr1 = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
                        {
                            ObjectId oId_1 = CurrentDatabase.GetObjectId(false, plineStationObject.ParentLineHandle, 0);
                            FeatureLine f = oId_1.GetObject(OpenMode.ForRead) as FeatureLine;
                            {
                                // A value beyond this line's 2D length skips this line only:
                                // continue leaves the using block, which disposes the transaction,
                                // and moves on to the next selected line.
                                if (model.StationValue > f.Length2D)
                                    continue;
                            }
                            
                        }
                        // Duplicate check and insert position come from the matched object's live
                        // list, the one the value goes into.
                        var temp = plineStationObject.StationValues;
                            if (!temp.Contains(model.StationValue))
                            {

                                if (temp.Count == 0)
                                {
                                    plineStationObject.StationValues.Add(model.StationValue);
                                }
                                else
                                {
                                    // The append at the end grows the live list, so the loop
                                    // breaks after it.
                                    for (int j = 0; j < temp.Count; j++)
                                    {
                                        if (temp[j] > model.StationValue)
                                        {
                                            plineStationObject.StationValues.Insert(j, model.StationValue);
                                            break;
                                        }
                                        else
                                        {
                                            if (j == temp.Count - 1)
                                            {
                                                plineStationObject.StationValues.Add(model.StationValue);
                                                break;
                                            }

                                        }
                                }
                            }

                        }
                    }
                    
                }
            }
            catch (Exception ex)
            {
                Commands.CivilAddInGlobal.ExceptionHandler.Show(ex, "Add Selected Station Command", null);
            }
        }

        /// <summary>
        /// Removes, from each selected line's matched entry, the values the dictionary holds for
        /// that line; only in-memory lists change, so no drawing or transaction is needed.
        /// </summary>
        private void RemoveSelectedStationCmd(object c)
        {
            try
            {
                if (StationValuesToBeRemoved.Count == 0)
                {
                    MessageBox.Show("No selected plines");
                    return;
                }


                for (int i = 0; i < StationValuesToBeRemoved.Count; i++)
                {
                    ParentLineStationObject plineStationObject = this.StationOptionSettings.ParentLineStationObjects
                        .Where(plineObject => plineObject.ParentLineHandle == StationValuesToBeRemoved.ElementAt(i).Key.ParentLineHandle).FirstOrDefault();
                    // Keys and Values of an unchanged dictionary enumerate in the same order, so
                    // Values.ElementAt(i) belongs to the key matched above.
                    foreach(var value in StationValuesToBeRemoved.Values.ElementAt(i)){
                        plineStationObject.StationValues.Remove(value);
                    }
                }

            }
            catch (Exception ex)
            {
                Commands.CivilAddInGlobal.ExceptionHandler.Show(ex, "Remove Selected Station Command", null);
            }
        }




        
        #endregion
    }
}
