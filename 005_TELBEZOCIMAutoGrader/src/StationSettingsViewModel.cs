/*
 * Holds the state of the station settings dialog for a set of parent lines, each a
 * ParentLineStationObject with a StationValues list that the insert steps here keep in ascending
 * order. The constructor takes a StationOptionSettingsWrapper and an optional station range, and
 * builds relay commands whose handlers edit those lists. Stations can be added or removed by
 * stepping from IncrementFrom, added as one typed value, removed as the values checked in the
 * stations window, or picked through AutoGrader. The handlers act on the lines in
 * SelectedStationValues, which UpdateSelectedStations must supply first, and find each one's entry
 * in ParentLineStationObjects by ParentLineHandle. Feature line lengths are read from the active
 * drawing inside transactions, and exceptions are shown by the add-in's exception handler.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.AutoGrader.Windows;
using TELBEZO.Wpf.Shared.Commands;
using TELBEZO.Wpf.Shared.Handles;
using TELBEZO.Wpf.Shared.Models;
using TELBEZO.Wpf.Shared.ViewModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace TELBEZO.CIM.AutoGrader
{
    /// <summary>
    /// View model for the station settings dialog, passing the add-in, the "Station Settings" title
    /// and a wrapper around MainWindow.Instance as owner to CivilViewModelBase.
    /// </summary>
    internal class StationSettingsViewModel : CivilViewModelBase
    {
        /// <summary>
        /// minRange and maxRange default to NaN, which the handlers read as no range limit. A
        /// minRange above maxRange gives a range that wraps through station zero.
        /// </summary>
        public StationSettingsViewModel(StationOptionSettingsWrapper stationOptionSettings, double minRange = double.NaN, double maxRange = double.NaN) : base(Commands.CivilAddIn, "Station Settings", new Win32WinFormWrapper(MainWindow.Instance))
        {
            StationOptionSettings = stationOptionSettings;
            // With an empty ParentLineStationObjects list, SelectedParentLineStationObject stays
            // null.
            if (StationOptionSettings.ParentLineStationObjects.Count > 0)
            {
                SelectedParentLineStationObject = StationOptionSettings.ParentLineStationObjects[0];
            }
            MinRange = minRange;
            MaxRange = maxRange;
            foreach (var plineObject in StationOptionSettings.ParentLineStationObjects)
            {
                // Every line gets the station string format from AutoGrader, so its station values
                // display the same way.
                plineObject.StationFormat = AutoGrader.GetStationStringFormat();
            }
            // Create commands
            AddStationByUserSelectionCommand = new AddInRelayCommand(AddStationByUserSelection);
            // Each command is wrapped in AddInRelayCommand around a private handler below. The
            // property setters raise no change notification, so the commands are meant to be
            // assigned once, here.
            AddStationIntervalsCommand = new AddInRelayCommand(AddStationIntervals);
            RemoveStationIntervalsCommand = new AddInRelayCommand(RemoveStationIntervals);
            PickIncrementFromCommand = new AddInRelayCommand(PickIncrementFrom);

            OpenVerticesWindowCommand = new AddInRelayCommand(OpenVerticesWindow);

            AddVerticesStationsCommand = new AddInRelayCommand(AddVerticesStations);
            RemoveVerticesStationsCommand = new AddInRelayCommand(RemoveVerticesStations);

            AddSelectedStationCommand = new AddInRelayCommand(AddSelectedStation);
            RemoveSelectedStationCommand = new AddInRelayCommand(RemoveSelectedStation);
        }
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
        public ICommand AddSelectedStationCommand
        {
            get { return _addSelectedStationCommand; }
            set { _addSelectedStationCommand = value; }
        }
        private ICommand _removeSelectedStationCommand;
        public ICommand RemoveSelectedStationCommand
        {
            get { return _removeSelectedStationCommand; }
            set { _removeSelectedStationCommand = value; }
        }
        private ICommand _openVerticesWindowCommand;
        public ICommand OpenVerticesWindowCommand
        {
            get { return _openVerticesWindowCommand; }
            set { _openVerticesWindowCommand = value; }
        }
        private ICommand _addVerticesStationsCommand;
        public ICommand AddVerticesStationsCommand
        {
            get { return _addVerticesStationsCommand; }
            set { _addVerticesStationsCommand = value; }
        }
        private ICommand _removeVerticesStationsCommand;
        public ICommand RemoveVerticesStationsCommand
        {
            get { return _removeVerticesStationsCommand; }
            set { _removeVerticesStationsCommand = value; }
        }


        private StationOptionSettingsWrapper _stationOptionSettings;
        /// <summary>
        /// The only shared settings object: intervals, IncrementFrom, vertices and the per-line
        /// station lists all live in it, so every handler's edits show up in it directly.
        /// </summary>
        public StationOptionSettingsWrapper StationOptionSettings
        {
            get { return _stationOptionSettings; }
            set
            {
                _stationOptionSettings = value;
                RaisePropertyChanged("StationOptionSettings");
            }
        }
        private ParentLineStationObject _selectedParentLineStationObject;
        public ParentLineStationObject SelectedParentLineStationObject
        {
            get { return _selectedParentLineStationObject; }
            set
            {
                _selectedParentLineStationObject = value;
                RaisePropertyChanged("SelectedParentLineStationObject");
            }
        }
        private List<ParentLineStationObject> _selectedParentLineStationObjects;
        /// <summary>
        /// Always the key list of SelectedStationValues, refreshed together with it by
        /// UpdateSelectedStations.
        /// </summary>
        public List<ParentLineStationObject> SelectedParentLineStationObjects
        {
            get { return _selectedParentLineStationObjects; }
            set { _selectedParentLineStationObjects = value; }
        }
        private Dictionary<ParentLineStationObject, List<double>> _selectedStationValues;
        /// <summary>
        /// Maps each line checked in the stations window to the station values checked on it. It
        /// stays null until UpdateSelectedStations runs, and every handler that reads Count needs
        /// it set.
        /// </summary>
        public Dictionary<ParentLineStationObject, List<double>> SelectedStationValues
        {
            get { return _selectedStationValues; }
            set { _selectedStationValues = value; }
        }
        /// <summary>
        /// Takes the stations the stations window has checked, paired with their parent lines.
        /// </summary>
        internal void UpdateSelectedStations(Dictionary<ParentLineStationObject, List<double>> stationPair)
        {
            // Both properties are replaced, not merged. The handlers don't edit these key objects
            // directly but look up the entry in ParentLineStationObjects with the same
            // ParentLineHandle.
            SelectedStationValues = stationPair;
            SelectedParentLineStationObjects = stationPair.Keys.ToList();
        }
        private double _selectedStationValue;
        public double SelectedStationValue
        {
            get { return _selectedStationValue; }
            set
            {
                _selectedStationValue = value;
                RaisePropertyChanged("SelectedStationValue");
            }
        }
        /// <summary>
        /// Set once by the constructor. NaN in MaxRange turns off every range check in this class.
        /// </summary>
        private double MinRange { get; set; }
        private double MaxRange { get; set; }
        #region stationCommands
        private void AddStationByUserSelection(object obj)
        {
            try
            {
                // The whole station list is replaced by the list AutoGrader returns for these
                // settings.
                StationOptionSettings.ParentLineStationObjects = AutoGrader.AddUserSelectedStation(StationOptionSettings);
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "adding user selected station value");
            }
        }
        private void AddStationIntervals(object obj)
        {
            try
            {
                // With a zero interval the count would divide by zero and intervalValue would
                // never advance, so the step loop could not end.
                if (StationOptionSettings.Intervals == 0)
                {
                    MessageBox.Show("Interval must not be zero");
                    return;
                }
                if (SelectedStationValues.Count == 0)
                {
                    MessageBox.Show("No collection selected. Please select a collection.");
                    return;
                }

                Database database = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;

                for (int i = 0; i < SelectedStationValues.Count; i++)
                {
                    // The first entry with the same handle receives the stations. If none matches,
                    // the null entry throws, the exception is shown, and lines handled earlier
                    // keep the stations already added.
                    var plineObject = StationOptionSettings.ParentLineStationObjects.Where(plineObject => plineObject.ParentLineHandle == SelectedStationValues.Keys.ElementAt(i).ParentLineHandle).FirstOrDefault();

                    // The transaction only serves to open the feature line for reading its
                    // Length2D. Nothing is written, and it is disposed without Commit.
                    using (Transaction transaction = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
                    {
                        // The handle is resolved in the active drawing's database without creating
                        // a new id. If the object is not a FeatureLine, the cast yields null and
                        // reading Length2D throws into the catch below.
                        ObjectId featureLineId = database.GetObjectId(false, plineObject.ParentLineHandle, 0);
                        using (var featureLine = featureLineId.GetObject(OpenMode.ForRead) as FeatureLine)
                        {
                            // Is station increasing or decreasing?
                            // If range is in the format of 0-50, then station is increasing.
                            // If range is in the format of 50-0, then station is decreasing.
                            if (MinRange < MaxRange || double.IsNaN(MaxRange))
                            {
                                // When MinRange is below MaxRange, or no range is set,
                                // stations run upward from IncrementFrom. The count covers every
                                // step that still fits on the line. For example, with Length2D
                                // 100, IncrementFrom 10 and Intervals 20, floor(90 / 20) + 1 = 5
                                // gives stations 10, 30, 50, 70 and 90.
                                double numIntervals = Math.Floor((featureLine.Length2D - StationOptionSettings.IncrementFrom) / StationOptionSettings.Intervals) + 1;
                                double intervalValue = StationOptionSettings.IncrementFrom;
                                for (int stationCount = 0; stationCount < numIntervals; stationCount++)
                                {
                                    // This branch is also reached when MaxRange is NaN (no range),
                                    // and then every interval station up to the line length is
                                    // added.
                                    if (!double.IsNaN(MaxRange))
                                    {
                                        // A station below MinRange is skipped but still uses one
                                        // pass of the count, which covers the whole run from
                                        // IncrementFrom to the line end. So the stations that fit
                                        // in the range are still reached.
                                        if (intervalValue < MinRange)
                                        {
                                            intervalValue += StationOptionSettings.Intervals;
                                            continue;
                                        }
                                        else if (intervalValue > MaxRange)
                                        {
                                            // Stations only grow on this branch, so once one
                                            // passes MaxRange no later one can fall back in range.
                                            break;
                                        }
                                    }
                                   
                                    // Duplicates are found by exact double equality, so a value
                                    // that differs only by rounding is added again.
                                    if (!plineObject.StationValues.Contains(intervalValue))
                                    {
                                        if (plineObject.StationValues.Count == 0)
                                        {
                                            plineObject.StationValues.Add(intervalValue);
                                        }
                                        else
                                        {
                                            // Sorted insert: the value goes before the first
                                            // larger value, or is appended when the last index is
                                            // reached with nothing larger. With the list 10, 50,
                                            // the value 30 goes in at index 1 and 70 is appended.
                                            for (int valueIndex = 0; valueIndex < plineObject.StationValues.Count; valueIndex++)
                                            {
                                                if (plineObject.StationValues[valueIndex] > intervalValue)
                                                {
                                                    plineObject.StationValues.Insert(valueIndex, intervalValue);
                                                    break;
                                                }
                                                else if (valueIndex == plineObject.StationValues.Count - 1)
                                                {
                                                    plineObject.StationValues.Add(intervalValue);
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    intervalValue += StationOptionSettings.Intervals;
                                }
                            }
                            else
                            {
                                // Reached when MaxRange is set and MinRange is not below it, the
                                // case the comment above calls a decreasing range. Stations here
                                // run past the line end and wrap back to zero.
                                double totalLength = featureLine.Length2D;
                                // The count uses the full length rather than the length after
                                // IncrementFrom, since wrapped stations continue from zero. With
                                // Length2D 100, Intervals 30, IncrementFrom 80, MinRange 70 and
                                // MaxRange 20, the count is floor(100 / 30) + 1 = 4. The passes
                                // visit 80, 10 (110 wrapped), 40 (skipped) and 70, so 10, 70 and
                                // 80 are added.
                                double numIntervals = Math.Floor(featureLine.Length2D / StationOptionSettings.Intervals) + 1;
                                double intervalValue = StationOptionSettings.IncrementFrom;
                                for (int stationCount = 0; stationCount < numIntervals; stationCount++)
                                {
                                    // Skips only values inside the gap between MaxRange and
                                    // MinRange. Values at or above MinRange, and values at or
                                    // below MaxRange, are kept.
                                    if (intervalValue < MinRange && intervalValue > MaxRange)
                                    {
                                        intervalValue += StationOptionSettings.Intervals;
                                        continue;
                                    }
                                    if (!plineObject.StationValues.Contains(intervalValue))
                                    {
                                        if (plineObject.StationValues.Count == 0)
                                        {
                                            plineObject.StationValues.Add(intervalValue);
                                        }
                                        else
                                        {
                                            for (int valueIndex = 0; valueIndex < plineObject.StationValues.Count; valueIndex++)
                                            {
                                                if (plineObject.StationValues[valueIndex] > intervalValue)
                                                {
                                                    plineObject.StationValues.Insert(valueIndex, intervalValue);
                                                    break;
                                                }
                                                else if (valueIndex == plineObject.StationValues.Count - 1)
                                                {
                                                    plineObject.StationValues.Add(intervalValue);
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    intervalValue += StationOptionSettings.Intervals;
                                    // If the interval value goes beyond the alignment length, wrap it around 0-station
                                    if (intervalValue > totalLength)
                                    {
                                        // A step past the line length is brought back by
                                        // subtracting the length, so 110 on a 100 long line
                                        // becomes 10.
                                        intervalValue -= totalLength;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "adding station values by interval");
            }
        }
        /// <summary>
        /// Removes the stations that the same stepping from IncrementFrom would reach. This
        /// stepping always uses the full-length count and the wrap, and ignores MinRange and
        /// MaxRange.
        /// </summary>
        private void RemoveStationIntervals(object obj)
        {
            try
            {
                if (StationOptionSettings.Intervals == 0)
                {
                    MessageBox.Show("Interval must not be zero");
                    return;
                }
                if (SelectedStationValues.Count == 0)
                {
                    MessageBox.Show("No collection selected. Please select a collection.");
                    return;
                }

                Database database = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;

                for (int i = 0; i < SelectedStationValues.Count; i++)
                {
                    var plineObject = StationOptionSettings.ParentLineStationObjects.Where(plineObject => plineObject.ParentLineHandle == SelectedStationValues.Keys.ElementAt(i).ParentLineHandle).FirstOrDefault();
                    using (Transaction transaction = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
                    {
                        ObjectId featureLineId = database.GetObjectId(false, plineObject.ParentLineHandle, 0);
                        double totalLength = (featureLineId.GetObject(OpenMode.ForRead) as FeatureLine).Length2D;
                        // With Length2D 100, Intervals 25 and IncrementFrom 10, the count is
                        // floor(100 / 25) + 1 = 5. The steps visit 10, 35, 60, 85 and then 10
                        // again after 110 wraps.
                        double numIntervals = Math.Floor(totalLength / StationOptionSettings.Intervals) + 1;
                        double intervalValue = StationOptionSettings.IncrementFrom;
                        // A copy of the checked key's station list, so the membership test is
                        // unaffected by removals from the live entry list.
                        var existingValues = SelectedStationValues.Keys.ElementAt(i).StationValues.ToList();

                        for (int stationCount = 0; stationCount < numIntervals; stationCount++)
                        {
                            // Only step values that were already in that copy are removed from the
                            // live list. Other stations, such as user-picked ones off the interval
                            // grid, stay.
                            if (existingValues.Contains(intervalValue))
                            {
                                plineObject.StationValues.Remove(intervalValue);
                            }
                            intervalValue += StationOptionSettings.Intervals;
                            if (intervalValue > totalLength)
                            {
                                intervalValue -= totalLength;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "removing station values by interval");
            }
        }
        private void PickIncrementFrom(object obj)
        {
            // Unlike the other station commands, this handler has no try/catch, so an exception
            // here is not routed to the add-in's exception handler.
            double result = 0;
            // Get parentlines
            ObservableCollection<Handle> parentlineHandles = new ObservableCollection<Handle>();
            for (int i = 0; i < SelectedStationValues.Count; i++)
            {
                var plineObject = StationOptionSettings.ParentLineStationObjects.Where(plineObject => plineObject.ParentLineHandle == SelectedStationValues.Keys.ElementAt(i).ParentLineHandle).FirstOrDefault();
                // Collects the handle of every checked line's matching entry. The pick is then
                // limited to those lines.
                parentlineHandles.Add(plineObject.ParentLineHandle);
            }

            result = AutoGrader.GetUserSelectedStationValue(parentlineHandles);
            // The station the user picks becomes the start value for the next interval add or
            // remove.
            StationOptionSettings.IncrementFrom = result;
        }
        #endregion
        #region verticesCommands
        private void OpenVerticesWindow(object obj)
        {
            try
            {
                // The vertices window edits a view model built from the current Vertices.
                var vertexVm = new PerpendicularVerticesViewModel(StationOptionSettings.Vertices);
                PerpendicularVerticesWindow window = new PerpendicularVerticesWindow(vertexVm);
                var result = Autodesk.AutoCAD.ApplicationServices.Core.Application.ShowModalWindow(window);
                // Vertices are copied back only when the dialog returns true. Cancel or close
                // leaves the settings unchanged.
                if (result == true)
                {
                    StationOptionSettings.Vertices = vertexVm.Vertices;
                }
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "opening vertices window");
            }
        }
        private void AddVerticesStations(object obj)
        {
        }
        private void RemoveVerticesStations(object obj)
        {
        }
        #endregion
        #region userStationCommands
        private void AddSelectedStation(object obj)
        {
            try
            {
                // A typed value needs at least one checked line to receive it.
                if (SelectedStationValues.Count == 0)
                {
                    MessageBox.Show("No collection selected. Please select a collection.");
                    return;
                }
                var inputWindow = new AddUserStationValueWindow();
                var result = inputWindow.ShowDialog();
                if (result == true)
                {
                    // The typed station comes from the dialog's DataContext, cast to its
                    // AddStationModel.
                    var inputModel = inputWindow.DataContext as AddUserStationValueWindow.AddStationModel;
                    if (!double.IsNaN(MaxRange))
                    {
                        // For a wrapping range (MinRange above MaxRange), only values strictly
                        // between MaxRange and MinRange are rejected. Otherwise anything outside
                        // MinRange to MaxRange is rejected. With 70 and 20, the value 50 is
                        // rejected while 10 and 90 pass. With 0 and 50, the value 60 is rejected.
                        if (MinRange > MaxRange
                            ? (inputModel.StationValue < MinRange && inputModel.StationValue > MaxRange)
                            : (inputModel.StationValue < MinRange || inputModel.StationValue > MaxRange))
                        {
                            System.Windows.MessageBox.Show("Station value outside of station range.");
                            return;
                        }
                    }
                    Database database = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
                    for (int i = 0; i < SelectedStationValues.Count; i++)
                    {
                        var plineObject = StationOptionSettings.ParentLineStationObjects.Where(plineObject => plineObject.ParentLineHandle == SelectedStationValues.Keys.ElementAt(i).ParentLineHandle).FirstOrDefault();

                        using (Transaction transaction = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
                        {
                            ObjectId featureLineId = database.GetObjectId(false, plineObject.ParentLineHandle, 0);
                            FeatureLine featureLine = featureLineId.GetObject(OpenMode.ForRead) as FeatureLine;
                            // A value past this line's length is not added to this line. The
                            // continue leaves the using block, which disposes the transaction, and
                            // moves on to the next checked line.
                            if (inputModel.StationValue > featureLine.Length2D)
                            {
                                continue;
                            }
                        }
                        // The duplicate check and the sorted-insert position both come from the
                        // live list of the matching ParentLineStationObjects entry that receives
                        // the value.
                        var existingValues = plineObject.StationValues;
                        // The same exact-equality duplicate check and sorted insert as the
                        // interval add, applied to one value.
                        if (!existingValues.Contains(inputModel.StationValue))
                        {
                            if (existingValues.Count == 0)
                            {
                                plineObject.StationValues.Add(inputModel.StationValue);
                            }
                            else
                            {
                                for (int valueIndex = 0; valueIndex < existingValues.Count; valueIndex++)
                                {
                                    if (existingValues[valueIndex] > inputModel.StationValue)
                                    {
                                        plineObject.StationValues.Insert(valueIndex, inputModel.StationValue);
                                        break;
                                    }
                                    else if (valueIndex == existingValues.Count - 1)
                                    {
                                        // The append grows the live list, so the loop must end
                                        // here.
                                        plineObject.StationValues.Add(inputModel.StationValue);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "adding selected station value");
            }
        }
        private void RemoveSelectedStation(object obj)
        {
            try
            {
                if (SelectedStationValues.Count == 0)
                {
                    MessageBox.Show("Nothing is selected. Please make a selection.");
                    return;
                }
                // Keys.ElementAt(i) and Values.ElementAt(i) come from the same dictionary. Its
                // Keys and Values collections enumerate in matching order, so each value list is
                // removed from its own line.
                for (int i = 0; i < SelectedStationValues.Count; i++)
                {
                    var plineObject = StationOptionSettings.ParentLineStationObjects.Where(plineObject => plineObject.ParentLineHandle == SelectedStationValues.Keys.ElementAt(i).ParentLineHandle).FirstOrDefault();

                    foreach (var stationValue in SelectedStationValues.Values.ElementAt(i))
                    {
                        // Only the values checked in the stations window are removed. Other
                        // stations on the same line stay.
                        plineObject.StationValues.Remove(stationValue);
                    }
                }
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "removing selected station value");
            }
        }
        #endregion
    }
}
