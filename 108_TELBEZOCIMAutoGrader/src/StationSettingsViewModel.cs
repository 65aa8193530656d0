namespace TELBEZO.CIM.AutoGrader
{
    using Autodesk.Civil.DatabaseServices;
    using TELBEZO.CIM.AppLicensingUtils;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Input;
    using AcCore = Autodesk.AutoCAD.ApplicationServices.Core;

    /// <summary>
    /// Wrapper for updating the StationOptionSettings object within a WPF MVVM front-end.
    /// </summary>
    internal class StationSettingsViewModel : LicenseControlledViewModelBase
    {
        #region Window Settings Properties

        /// <summary>
        /// The station option settings wrapper object that the view binds to.
        /// </summary>
        private StationOptionSettingsWrapper stationOptionSettings;

        /// <summary>
        /// The ParentLineStationObject that the user currently has selected in the UI.
        /// </summary>
        private ParentLineStationObject selectedParentLineStationObject;

        /// <summary>
        /// The list of ParentLineStationObject that are used to populate the selectable choices of the UI.
        /// </summary>
        private List<ParentLineStationObject> plineObjects;

        /// <summary>
        /// The dictionary of sliced sublines len stations.
        /// </summary>
        private Dictionary<ParentLineStationObject, List<double>> slicedSublinesLenStations;

        /// <summary>
        /// The station value that has been selected by the user to be removed.
        /// </summary>
        private double selectedStationValue;

        /// <summary>
        /// The stations ranges from range min to range max.
        /// </summary>
        private double minRange;
        /// <summary>
        /// NaN in this field turns off all range checks.
        /// </summary>
        private double maxRange;
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the StationSettingsViewModel class.
        /// </summary>
        /// <param name="stationOptionSettings">The station option settings object that this view model wraps.</param>
        public StationSettingsViewModel(StationOptionSettingsWrapper stationOptionSettings, double minStation = double.NaN, double maxStation = double.NaN)
        {
            this.StationOptionSettings = stationOptionSettings;
            if (this.StationOptionSettings.ParentLineStationObjects.Count > 0)
            {
                // The first line is preselected so the view has a valid selection whenever lines
                // exist. With an empty list the selection stays null.
                this.SelectedParentLineStationObject = this.StationOptionSettings.ParentLineStationObjects[0];
            }

            // NaN is the default for both bounds and means no station range is applied.
            this.MinRange = minStation;
            this.MaxRange = maxStation;

            // Only this command goes through the licensed relay. The other commands run without a
            // license check.
            this.AddStationByUserSelectionCommand = new LicensedRelayCommand(
                            this,
                            "LICENSE_FEATURE_ID",
                            false,
                            false,
                            this.AddStationToPolylineByUserSelection);
            this.AddStationIntervalsCommand = new RelayCommand(this.AddStationIntervals, null);
            this.RemoveStationIntervalsCommand = new RelayCommand(this.RemoveStationIntervals, null);
            this.SetVerticesCommand = new RelayCommand(this.SetVertices, null);
            this.ContinueCommand = new RelayCommand(this.ContinueSettings, null);
            this.QuitCommand = new RelayCommand(this.FinishSettings, null);
            this.AddSelectedStationCommand = new RelayCommand(this.AddSelectedStation, null);
            this.RemoveSelectedStationCommand = new RelayCommand(this.RemoveSelectedStation, null);
        }
        #endregion

        #region Properties used by the View

        /// <summary>
        /// Gets or sets the command object for the Import All Stations button.
        /// </summary>
        public ICommand AddStationByUserSelectionCommand { get; set; }

        /// <summary>
        /// Gets or sets the command object for the Add Station Intervals button.
        /// </summary>
        public ICommand AddStationIntervalsCommand { get; set; }

        /// <summary>
        /// Gets or sets the command object for the Remove Station Intervals button.
        /// </summary>
        public ICommand RemoveStationIntervalsCommand { get; set; }

        /// <summary>
        /// Gets or sets the command object for the Add Selected Station button.
        /// </summary>
        public ICommand AddSelectedStationCommand { get; set; }

        /// <summary>
        /// Gets or sets the command object for the Remove Selected Station button.
        /// </summary>
        public ICommand RemoveSelectedStationCommand { get; set; }

        /// <summary>
        /// Gets or sets the command object for the Set Vertices button.
        /// </summary>
        public ICommand SetVerticesCommand { get; set; }

        /// <summary>
        /// Gets or sets the station option settings wrapper object that the view binds to.
        /// </summary>
        public StationOptionSettingsWrapper StationOptionSettings
        {
            get
            {
                return this.stationOptionSettings;
            }

            set
            {
                this.stationOptionSettings = value;
                // The notification lets bindings to the settings wrapper refresh when it is
                // replaced.
                this.RaisePropertyChanged("StationOptionSettings");
            }
        }

        /// <summary>
        /// Gets or sets the command object for the Continue button.
        /// </summary>
        public ICommand ContinueCommand { get; set; }

        /// <summary>
        /// Gets or sets the command object for the Quit button.
        /// </summary>
        public ICommand QuitCommand { get; set; }

        /// <summary>
        /// Gets or sets the ParentLineStationObject that the user currently has selected in the UI.
        /// </summary>
        public ParentLineStationObject SelectedParentLineStationObject
        {
            get
            {
                return this.selectedParentLineStationObject;
            }

            set
            {
                this.selectedParentLineStationObject = value;
                // The notification lets the view follow selection changes made from code.
                this.RaisePropertyChanged("SelectedParentLineStationObject");
            }
        }

        /// <summary>
        /// Gets or sets the list of ParentLineStationObject that are used to populate the selectable choices of the UI.
        /// </summary>
        public List<ParentLineStationObject> ParentLineStationObjects
        {
            get
            {
                return this.plineObjects;
            }

            set
            {
                // No change notification is raised here, so the view does not see a replacement
                // list.
                this.plineObjects = value;
            }
        }

        /// <summary>
        /// Gets or sets the dictionary of sliced sublines len stations.
        /// </summary>
        public Dictionary<ParentLineStationObject, List<double>> SlicedSublinesLenStations
        {
            get
            {
                return this.slicedSublinesLenStations;
            }

            set
            {
                // The dictionary must be assigned before any interval or station command runs.
                // Those commands read its Count first and would fail on null.
                this.slicedSublinesLenStations = value;
            }
        }

        /// <summary>
        /// Gets or sets the station value that has been selected by the user to be removed.
        /// </summary>
        public double SelectedStationValue
        {
            get
            {
                return this.selectedStationValue;
            }

            set
            {
                this.selectedStationValue = value;
                // The notification keeps the bound field in step when the value is set from code.
                this.RaisePropertyChanged("SelectedStationValue");
            }
        }

        /// <summary>
        /// Gets or sets the stations ranges from range min to range max.
        /// </summary>
        private double MinRange
        {
            // MinRange is only meaningful when MaxRange is a number, since every range check is
            // guarded by MaxRange.
            get => minRange;
            set => minRange = value;
        }

        private double MaxRange
        {
            get => maxRange;
            set => maxRange = value;
        }
        #endregion

        #region Create Station Command Backend
        /// <summary>
        /// This method updates the view model to add a station value where the user has clicked.
        /// </summary>
        /// <param name="obj">The parameter the ICommand object passes. Not used by this method.</param>
        private void AddStationToPolylineByUserSelection(object obj)
        { 
            try
            {
                // The whole list is replaced with the result of the selection routine, not merged
                // into it.
                this.StationOptionSettings.ParentLineStationObjects = AutoGrader.AddStationByUserSelection(this.StationOptionSettings);
            }
            catch (Exception ex) 
            {
                Common.ShowException(ex, "對於線站創造. 對於線站創造.CS, 42");
            }
        }

        /// <summary>
        /// This method updates the view model to add stations based on the option selected in the UI.
        /// </summary>
        /// <param name="obj">The parameter the ICommand object passes. Not used by this method.</param>
        private void AddStationIntervals(object obj)
        {
            try
            {
                if (this.StationOptionSettings.Intervals == 0)
                {
                    System.Windows.MessageBox.Show("Interval must not be zero");
                    return;
                }
                // An empty dictionary means interval data was never prepared, so the user is told
                // how to enable it and nothing else runs.
                if (this.SlicedSublinesLenStations.Count == 0)
                {
                    System.Windows.MessageBox.Show("To use intervals, please navigate to Option Settings and check the Use Intervals option.");
                }
                else
                {
                    // The database is read once per command, but each transaction below is started
                    // again from the active document.
                    Autodesk.AutoCAD.DatabaseServices.Database acCurDb = AcCore.Application.DocumentManager.MdiActiveDocument.Database;
                    for (int i = 0; i < this.SlicedSublinesLenStations.Count; i++)
                    {
                        // The sliced key is matched to the live settings object by
                        // ParentLineHandle. If none matches, FirstOrDefault gives null, and the
                        // following use throws into the catch below.
                        ParentLineStationObject sStationObject = this.StationOptionSettings.ParentLineStationObjects.Where(plineObject => plineObject.ParentLineHandle == this.SlicedSublinesLenStations.Keys.ElementAt(i).ParentLineHandle).FirstOrDefault();

                        // The transaction exists only so GetObject can open the feature line for
                        // reading. It is never committed, and disposing it ends it without
                        // changes.
                        using (AcCore.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
                        {
                            // The handle is resolved in the active document's database, so the
                            // feature lines must belong to the drawing that is current when the
                            // command runs.
                            Autodesk.AutoCAD.DatabaseServices.ObjectId plineObjectId = acCurDb.GetObjectId(false, sStationObject.ParentLineHandle, 0);
                            // The count includes both ends of the line. For example, a Length2D of
                            // 100 with Intervals of 10 gives floor(10) + 1 = 11 candidate
                            // stations: 0, 10, …, 100.
                            double maxStationCount = Math.Floor((plineObjectId.GetObject(Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as FeatureLine).Length2D / this.StationOptionSettings.Intervals) + 1;
                            double interval_Station = 0;

                            // This is a copy of the sliced key's station values, taken before the
                            // loop changes the live list.
                            List<double> slicedSubLineStationValues = this.SlicedSublinesLenStations.Keys.ElementAt(i).StationValues.ToList();
                            for (int j = 0; j < maxStationCount; j++)
                            {

                                // The range applies only when MaxRange is set. If MinRange alone
                                // is NaN, the comparison against it is always false, so nothing is
                                // skipped at the low end.
                                if (!double.IsNaN(maxRange))
                                {
                                    // Stations below the range still advance the running value
                                    // before continuing, so later stations stay on the same
                                    // interval grid that starts at 0.
                                    if (interval_Station < minRange)
                                    {
                                        // skip if the count didn't reach the minimum range
                                        interval_Station += this.StationOptionSettings.Intervals;
                                        continue;
                                    }
                                    // Stations grow with each step, so the first one past MaxRange
                                    // ends the walk for this line.
                                    if (interval_Station > maxRange)
                                    {
                                        // break if the count reached the maximum range
                                        break;
                                    }
                                }

                                // Exact equality stops duplicates. A value that differs only by
                                // rounding is still inserted.
                                if (!sStationObject.StationValues.Contains(interval_Station))
                                {
                                    if (sStationObject.StationValues.Count == 0)
                                    {
                                        sStationObject.StationValues.Add(interval_Station);
                                    }
                                    else
                                    {
                                        // This insertion keeps StationValues in ascending order,
                                        // assuming the list was already sorted. The value goes
                                        // before the first larger entry, or is appended when none
                                        // is larger.
                                        for (int a = 0; a < sStationObject.StationValues.Count; a++)
                                        {
                                            if (sStationObject.StationValues[a] > interval_Station)
                                            {
                                                sStationObject.StationValues.Insert(a, interval_Station);
                                                break;
                                            }
                                            else if (a == sStationObject.StationValues.Count - 1)
                                            {
                                                sStationObject.StationValues.Add(interval_Station);
                                                break;
                                            }
                                        }
                                    }
                                }

                                interval_Station += this.StationOptionSettings.Intervals;
                            }
                        }
                    }
                }
            }
            catch (Exception ex) 
            {
                // Errors are reported and swallowed, so stations inserted before a failure stay in
                // the list.
                Common.ShowException(ex, "在扫码器. 在扫码器.CS, 222");
            }
        }

        /// <summary>
        /// This method removes stations at intervals when the command is run from the UI.
        /// </summary>
        /// <param name="obj">The parameter the ICommand object passes. Not used by this method.</param>
        private void RemoveStationIntervals(object obj)
        {
            try
            {
                if (this.StationOptionSettings.Intervals == 0)
                {
                    System.Windows.MessageBox.Show("Interval must not be zero");
                    return;
                }
                if (this.SlicedSublinesLenStations.Count == 0)
                {
                    System.Windows.MessageBox.Show("To use intervals, please navigate to Option Settings and check the Use Intervals option.");
                }
                else
                {
                    Autodesk.AutoCAD.DatabaseServices.Database acCurDb = AcCore.Application.DocumentManager.MdiActiveDocument.Database;
                    for (int i = 0; i < this.SlicedSublinesLenStations.Count; i++)
                    {
                        ParentLineStationObject sStationObject = this.StationOptionSettings.ParentLineStationObjects.Where(plineObject => plineObject.ParentLineHandle == this.SlicedSublinesLenStations.Keys.ElementAt(i).ParentLineHandle).FirstOrDefault();

                        using (AcCore.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
                        {
                            Autodesk.AutoCAD.DatabaseServices.ObjectId plineObjectId = acCurDb.GetObjectId(false, sStationObject.ParentLineHandle, 0);
                            // Unlike adding, there is no + 1 and the walk starts at one interval.
                            // For a length of 100 with Intervals of 10, that is 10 candidates (10,
                            // 20, …, 100), so station 0 is never a candidate for removal here.
                            double maxStationCount = Math.Floor((plineObjectId.GetObject(Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as FeatureLine).Length2D / this.StationOptionSettings.Intervals);
                            // Starting at Intervals rather than 0 keeps the start station of each
                            // line in place when intervals are removed.
                            double interval_Station = this.StationOptionSettings.Intervals;

                            List<double> slicedSubLineStationValues = this.SlicedSublinesLenStations.Keys.ElementAt(i).StationValues.ToList();
                            for (int j = 0; j < maxStationCount; j++)
                            {
                                // Only values also found in the sliced subline's list are removed.
                                // Matching uses exact double equality, so a value must equal the
                                // accumulated interval sum bit for bit.
                                if (slicedSubLineStationValues.Contains(interval_Station))
                                {
                                    sStationObject.StationValues.Remove(interval_Station);
                                }

                                interval_Station += this.StationOptionSettings.Intervals;
                            }
                        }
                    }
                }
            }
            catch (Exception ex) 
            {
                // Errors are reported and swallowed, so removals made before a failure stay in
                // effect.
                Common.ShowException(ex, "在刷新刷新器. 对于刷新刷新, 0");
            }
        }

        /// <summary>
        /// This method updates the view model to set the vertices number.
        /// </summary>
        /// <param name="obj">The parameter the ICommand object passes. Not used by this method.</param>
        private void SetVertices(object obj)
        {
            try
            {
                // The editor gets the current vertices, and they are written back only when the
                // window closes with a true result. Cancel or close leaves the settings unchanged.
                PerpendicularVerticesViewModel vertexEditor = new PerpendicularVerticesViewModel(this.StationOptionSettings.Vertices);
                // ShowModalWindow is used so the dialog is parented to the host application
                // window.
                bool? result = AcCore.Application.ShowModalWindow(new Windows.PerpendicularVerticesWindow(vertexEditor));
                if (result == true)
                {
                    this.StationOptionSettings.Vertices = vertexEditor.Vertices;
                }
            }
            catch (Exception ex) 
            {
                Common.ShowException(ex, "用户可设置器. 用户创造速度. 对于线站创造, 30");
            }
        }

        /// <summary>
        /// This method handles the Continue button.
        /// </summary>
        /// <param name="obj">The parameter the ICommand object passes. Not used by this method.</param>
        private void ContinueSettings(object obj)
        {
        }

        /// <summary>
        /// This method handles the Quit button.
        /// </summary>
        /// <param name="obj">The parameter the ICommand object passes. Not used by this method.</param>
        private void FinishSettings(object obj)
        {
        }
        #endregion

        #region Accessory methods

        /// <summary>
        /// This method allows the user to add a station value to the station options.
        /// </summary>
        /// <param name="obj">The parameter the ICommand object passes. Not used by this method.</param>
        private void AddSelectedStation(object obj)
        {
            try
            {
                if (this.SlicedSublinesLenStations.Count == 0)
                {
                    System.Windows.MessageBox.Show("To use intervals, please navigate to Option Settings and check the Use Intervals option.");
                }
                else
                {
                    Windows.AddUserStationValueWindow addStationWindow = new Windows.AddUserStationValueWindow();
                    bool? dialogResult = addStationWindow.ShowDialog();
                    if(dialogResult == true)
                    {
                        Windows.AddUserStationValueWindow.AddStationModel stationModelData = addStationWindow.DataContext as Windows.AddUserStationValueWindow.AddStationModel;
                        // The typed value is checked against the range once, before any line is
                        // visited. An out-of-range value stops the whole command.
                        if (!double.IsNaN(maxRange))
                        {
                            if (stationModelData.StationValue < minRange || stationModelData.StationValue > maxRange)
                            {
                                System.Windows.MessageBox.Show("Station out of range");
                                return;
                            }
                        }
                        Autodesk.AutoCAD.DatabaseServices.Database acCurDb = AcCore.Application.DocumentManager.MdiActiveDocument.Database;
                        for (int i = 0; i < this.SlicedSublinesLenStations.Count; i++)
                        {
                            ParentLineStationObject sStationObject = this.StationOptionSettings.ParentLineStationObjects.Where(plineObject => plineObject.ParentLineHandle == this.SlicedSublinesLenStations.Keys.ElementAt(i).ParentLineHandle).FirstOrDefault();
                            using (AcCore.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
                            {
                                Autodesk.AutoCAD.DatabaseServices.ObjectId plineObjectId = acCurDb.GetObjectId(false, sStationObject.ParentLineHandle, 0);
                                FeatureLine plineOjb = plineObjectId.GetObject(Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as FeatureLine;
                                // Lines shorter than the typed station are skipped. The value is
                                // only added to lines long enough to contain it.
                                if (stationModelData.StationValue > plineOjb.Length2D)
                                {
                                    continue;
                                };
                            }
                            {
                                List<double> slicedSubLineStationValues = this.SlicedSublinesLenStations.Keys.ElementAt(i).StationValues.ToList();
                                // The duplicate check and the insert position both come from the
                                // live StationValues list that receives the value.
                                if (!sStationObject.StationValues.Contains(stationModelData.StationValue))
                                {
                                    // When the live list is empty, the value is simply appended.
                                    if (sStationObject.StationValues.Count == 0)
                                    {
                                        sStationObject.StationValues.Add(stationModelData.StationValue);
                                    }
                                    else
                                    {
                                        // The value goes before the first larger entry in the live
                                        // list. If no entry is larger, the value is appended after
                                        // the last one.
                                        for (int a = 0; a < sStationObject.StationValues.Count; a++)
                                        {
                                                if (sStationObject.StationValues[a] > stationModelData.StationValue)
                                                {
                                                    sStationObject.StationValues.Insert(a, stationModelData.StationValue);
                                                    break;
                                                }
                                                else if (a == sStationObject.StationValues.Count - 1)
                                                {
                                                    sStationObject.StationValues.Add(stationModelData.StationValue);
                                                    break;
                                                }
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
                // Errors are reported and swallowed, so lines already updated keep the added
                // station.
                Common.ShowException(ex, "与用户站源. 预期用户源. 对于用户的值");
            }
        }

        /// <summary>
        /// This method allows the user to remove stations from the station options.
        /// </summary>
        /// <param name="obj">The parameter the ICommand object passes. Not used by this method.</param>
        private void RemoveSelectedStation(object obj)
        {
            try
            {
                if (this.SlicedSublinesLenStations.Count == 0)
                {
                    // An empty dictionary means there is nothing recorded to remove, so the user
                    // is prompted instead.
                    System.Windows.MessageBox.Show("Please import polyline station values first. Switch to Polyline option and hit Inport button.");
                }
                else
                {
                    // The key and value of one entry are reached by the same index i, so both
                    // refer to the same dictionary entry.
                    for (int i = 0; i < this.SlicedSublinesLenStations.Count; i++)
                    {
                        ParentLineStationObject sStationObject = this.StationOptionSettings.ParentLineStationObjects.Where(plineObject => plineObject.ParentLineHandle == this.SlicedSublinesLenStations.Keys.ElementAt(i).ParentLineHandle).FirstOrDefault();
                        // Every value recorded for this sliced entry is removed from the matching
                        // live line. List.Remove drops only the first occurrence and ignores
                        // values that are absent.
                        foreach (double stationValue in this.SlicedSublinesLenStations.Values.ElementAt(i))
                        {
                            sStationObject.StationValues.Remove(stationValue);
                        }
                    }
                }
            }
            catch (Exception ex) 
            {
                // Errors are reported and swallowed, so values removed before the failure stay
                // removed.
                Common.ShowException(ex, "用户与用户器. 对于线站创造. 对于线站创造, 472");
            }
        }
        #endregion
    }
}
