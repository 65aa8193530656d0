using Autodesk.Civil.ApplicationServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.Eventing.Reader;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using MessageBox = System.Windows.Forms.MessageBox;
using System.Windows.Controls;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using System.Drawing.Drawing2D;
using LiveCharts.Defaults;
using LiveCharts.Wpf;
using LiveCharts;
using System.Windows.Input;
using TELBEZO.Util.DebugTools;
using Autodesk.Civil;
using TELBEZO.CIM.AutoGrader.Enums;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.C3D.Shared.Classes;
using TELBEZO.C3D.Shared.Utils;
using TELBEZO.C3D.Shared;
using TELBEZO.CIM.AutoGrader.ViewModels;
using TELBEZO.CIM.AutoGrader.Windows;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Autodesk.Civil;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.AutoGrader.Windows;
using TELBEZO.Util.DebugTools;

namespace TELBEZO.CIM.AutoGrader
{
    public partial class EditPerpendicularViewModel : CivilViewModelBase
    {
        #region Commands

        public ICommand ParentLineSelectionCommand { get; set; }
        public ICommand ClearParentLineSelectionCommand { get; set; }
        public ICommand ZoomToGradingFamilyCommand { get; set; }
        public ICommand RangeSelectionMethodChangedCommand { get; set; }
        public ICommand SelectMinStationByUserCommand { get; set; }
        public ICommand SelectMaxStationByUserCommand { get; set; }
        public ICommand LinesToGradeMethodChangedCommand { get; set; }
        public ICommand OpenChildFormattingCommand { get; set; }
        public ICommand OpenChildStationSettingsCommand { get; set; }
        public ICommand ChildLineSelectionCommand { get; set; }
        public ICommand TargetLineSelectionCommand { get; set; }
        public ICommand ClearTargetLineSelectionCommand { get; set; }
        public ICommand OpenGradeExistingSettingsCommand { get; set; }
        public ICommand ClearChildLineSelectionCommand { get; set; }
        public ICommand OpenDaylightFrequencySettingsCommand { get; set; }
        public ICommand AddCreateParallelFormatCommand { get; set; }
        public ICommand AddChildFeatureLineCommand { get; set; }
        public ICommand RemoveChildFeatureLineCommand { get; set; }
        public ICommand CopyChildFeatureLineCommand { get; set; }
        public ICommand MoveUpChildFeatureLineCommand { get; set; }
        public ICommand MoveDownChildFeatureLineCommand { get; set; }
        public ICommand OpenSlopeSettingsCommand { get; set; }
        public ICommand OpenBreaklineSettingsCommand { get; set; }
        public ICommand RunCommand { get; set; }

        #endregion

        #region Models

        private CivilDocument _civilDoc;
        public CivilDocument CivilDoc
        {
            get => _civilDoc;
            set
            {
                _civilDoc = value;
                RaisePropertyChanged("CivilDoc");
            }
        }

        private readonly MainViewModel MainViewModel;

        private GradingFamilyWrapper _gradingFamily;
        public GradingFamilyWrapper GradingFamily
        {
            get => _gradingFamily;
            set
            {
                _gradingFamily = value;
                RaisePropertyChanged("GradingFamily");
            }
        }

        private readonly SurfaceManagementSettingsWrapper _surfaceSettings;

        private ChildFeatureLineWrapper _selectedChildFeatureLine;
        public ChildFeatureLineWrapper SelectedChildFeatureLine
        {
            get { return _selectedChildFeatureLine; }
            set
            {
                // The change is mirrored into the family only when the value actually changes, so
                // setting the same line again does not notify.
                if (_selectedChildFeatureLine != value)
                {
                    _selectedChildFeatureLine = value;
                    RaisePropertyChanged("SelectedChildFeatureLine");
                    GradingFamily.SelectedChildFeatureLine = value;
                }
            }
        }

        private ObservableCollection<ComboBoxItemSurface> _allSurfaces;
        public ObservableCollection<ComboBoxItemSurface> AllSurfaces
        {
            get => _allSurfaces;
            set => _allSurfaces = value;
        }

        private ObservableCollection<ComboBoxItemSurface> _allLines;
        public ObservableCollection<ComboBoxItemSurface> AllLines
        {
            get => _allLines;
            set => _allLines = value;
        }

        private ObservableCollection<string> _anchorOptions;
        public ObservableCollection<string> AnchorOptions
        {
            get => _anchorOptions;
            set
            {
                _anchorOptions = value;
                RaisePropertyChanged("AnchorOptions");
            }
        }

        private string _selectedFilterOption;
        public string SelectedFilterOption
        {
            get => _selectedFilterOption;
            set
            {
                _selectedFilterOption = value;
                RaisePropertyChanged("SelectedFilterOption");
            }
        }

        #endregion

        #region Command Methods

        /// <summary>
        /// Method to update options based on the selection Method
        /// </summary>
        /// <param name="obj"></param>
        private void ParentLineSelection(object obj)
        {
            try
            {
                // Change method options available bthen you select a single option to anchor
                OpenParentLineFilter();

                // Check if multiple parent feature lines were selected
                if ((GradingFamily.ParentFeatureLines.Count > 1))
                {
                    GradingFamily.HasMultipleParentLines = true;
                }
                else
                {
                    GradingFamily.HasMultipleParentLines = false;
                }
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "selecting parent lines");
            }
        }

        /// <summary>
        /// Clear parent line selection
        /// </summary>
        /// <param name="obj"></param>
        private void ClearParentLineSelection(object obj)
        {
            try
            {
                GradingFamily.ParentFeatureLines.Clear();
                GradingFamily.StationOptionSettings.ParentLineStationObjects.Clear();
                GradingFamily.MinRange = 0.0;
                GradingFamily.MaxRange = 0.0;
                GradingFamily.SelectedStationingOption = StationingSelectionEnum.Full;

                // Children are cleared only when grading existing lines from a preselection, since
                // that selection depends on the parents. The range resets to 0 to 0 under the Full
                // option.
                if ((GradingFamily.SelectedLinesToGradeOption == LinesToGradeEnum.GradeExisting) &&
                    (GradingFamily.SelectedPerpChildFilterOption == FilterSelectionEnum.SelectInDrawing))
                {
                    GradingFamily.SelectedChildFeatureLines.Clear();
                }
                GradingFamily.LinesToCreateCount = GradingFamilyWrapper.UpdatePerpLineCount(GradingFamily.SelectedStationingOption, GradingFamily.MinRange, GradingFamily.MaxRange, GradingFamily.StationOptionSettings, GradingFamily.ParentFeatureLines, GradingFamily.ChildFeatureLines, GradingFamily.SelectedLinesToGradeOption, GradingFamily.SelectedChildFeatureLines);
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "clearing parent line selection");
            }
        }

        private void ZoomToGradingFamily(object obj)
        {
            // Zooming happens only when there are parent lines. With none, the command does
            // nothing.
            if (GradingFamily.ParentFeatureLines.Count > 0)
            {
                Point3d corner1;
                Point3d corner2;

                AutoGrader.GetExtentPoints(GradingFamily, out corner1, out corner2);
                ZoomUtils.ZoomExtents(corner1, corner2);
            }
        }

        /// <summary>
        /// Update filter summary and select AutoCAD objects
        /// </summary>
        /// <param name="obj"></param>
        private void RangeSelectionMethodChanged(object obj)
        {
            try
            {
                // Check line creation method and process accordingly
                if (GradingFamily.SelectedLinesToGradeOption == LinesToGradeEnum.GradeExisting)
                {
                    // Update child filter object options
                    FilterObjectUpdater filterObjectUpdater = new FilterObjectUpdater();
                    filterObjectUpdater.UpdateFilterObjects(GradingFamily.PerpChildFilterOptionSettings.Model, new List<Type>
                    {
                        typeof(FeatureLine),
                        typeof(Polyline),
                        typeof(Line),
                        typeof(Arc),
                        typeof(ParcelSegment)
                    }, false, false, false, false);
                    GradingFamily.PerpChildFilterOptionSettings = new FilterSettingsWrapper(GradingFamily.PerpChildFilterOptionSettings.Model);

                    // Get updated object list and set selected child lines
                    ObservableCollection<Handle> childLines = new ObservableCollection<Handle>(GradingFamily.PerpChildFilterOptionSettings.ManuallySelectedFeatureLines
                        .Concat(GradingFamily.PerpChildFilterOptionSettings.FilterSelectedFeatureLines)
                        .ToList());
                    GradingFamily.SelectedChildFeatureLines = childLines;
                    GradingFamily.SelectedChildFeatureLines = AutoGrader.FilterSelectedChildFeatureLines(GradingFamily);
                }

                // Update line count
                GradingFamily.LinesToCreateCount = GradingFamilyWrapper.UpdatePerpLineCount(GradingFamily.SelectedStationingOption, GradingFamily.MinRange, GradingFamily.MaxRange, GradingFamily.StationOptionSettings, GradingFamily.ParentFeatureLines, GradingFamily.ChildFeatureLines, GradingFamily.SelectedLinesToGradeOption, GradingFamily.SelectedChildFeatureLines);
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "changing range method");
            }
        }

        private void SelectMinStationByUser(object obj)
        {
            try
            {
                // Prompt user to select a station value in drawing
                double stationValue = AutoGrader.GetUserSelectedStationValue(GradingFamily.ParentFeatureLines);

                // Update station range min
                GradingFamily.MinRange = stationValue;
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "selecting minimum station value");
            }
        }

        private void SelectMaxStationByUser(object obj)
        {
            try
            {
                // Prompt user to select a station value in drawing
                double stationValue = AutoGrader.GetUserSelectedStationValue(GradingFamily.ParentFeatureLines);

                // Update station range max
                GradingFamily.MaxRange = stationValue;
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "selecting maximum station value");
            }
        }

        private void LinesToGradeMethodChanged(object obj)
        {
        }

        private void OpenChildFormatting(object obj)
        {
            try
            {
                // Prep the collection of wrapped child feature lines
                ObservableCollection<ChildFeatureLine> CildFearureLineModelCollection = ChildFeatureLineWrapper.ConvertFromChildFeatureLineWrapperCollectionToModel(GradingFamily.ParallelConnectingLines);
                ObservableCollection<ChildFeatureLineWrapper> ChildFeatureLines = new ObservableCollection<ChildFeatureLineWrapper>();
                foreach (ChildFeatureLine childLine in CildFearureLineModelCollection)
                {
                    ChildFeatureLineWrapper childFeatureLine = new ChildFeatureLineWrapper(childLine, GradingFamily);
                    ChildFeatureLines.Add(childFeatureLine);
                }

                // The default template is converted through the model into a separate wrapper, so
                // edits are applied to the family only if the dialog returns OK.
                ChildFeatureLineWrapper parentLineChildFeatureLine = new ChildFeatureLineWrapper(ChildFeatureLineWrapper.ConvertFromChildFeatureLineWrapperToModel(GradingFamily.DefaultChildLineTemplate), GradingFamily);
                ChildFeatureLines.Insert(0, parentLineChildFeatureLine);

                // The flag is true only for GradeExisting, despite its name. It is passed to the
                // formatting window as is.
                bool isLinesToCreate = false;
                if (GradingFamily.SelectedLinesToGradeOption == LinesToGradeEnum.GradeExisting)
                {
                    isLinesToCreate = true;
                }

                ChildFormattingViewModel windowscope = new ChildFormattingViewModel(ChildFeatureLines, GradingFamily.GradingType, isLinesToCreate);
                ChildFormattingWindow window = new ChildFormattingWindow(windowscope);

                bool? result = window.ShowDialog(); // Await user interaction

                if (result == true)
                {
                    // Extract the updated child line and mandatory for function settings
                    GradingFamily.DefaultChildLineTemplate = windowscope.ChildFeatureLines[0];
                    // Remove assecory line from enumeration perfrom operations
                    windowscope.ChildFeatureLines.RemoveAt(0);
                    // Set reference object to the updated /edited settings
                    GradingFamily.ParallelConnectingLines = windowscope.ChildFeatureLines;

                    // refresh the anchor options
                    foreach (ChildFeatureLineWrapper childLine in GradingFamily.ParallelConnectingLines)
                    {
                        childLine.UpdateAnchorOptions(childLine);
                    }
                }
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "opening child line formatting");
            }
        }

        private void OpenChildStationSettings(object obj)
        {
            try
            {
                // Station settings need at least one parent line. Under the Range option, stations
                // outside the range are trimmed first, so the dialog shows only usable values.
                if (GradingFamily.ParentFeatureLines.Count > 0)
                {
                    //  Remove range objects that are not in the range values             
                    if (GradingFamily.SelectedStationingOption == StationingSelectionEnum.Range)
                    {
                        foreach (ParentLineStationObject stationObject in GradingFamily.StationOptionSettings.ParentLineStationObjects)
                        {
                            //Check if value falls outside of the min and max value
                            for (int i = stationObject.StationValues.Count - 1; i >= 0; i--)
                            {
                                double val = stationObject.StationValues[i];
                                // Same trimming rule as in Run. An ordered range keeps the
                                // inclusive [MinRange, MaxRange]. A reversed range drops only
                                // values strictly between MaxRange and MinRange. This edits the
                                // shared StationValues lists in place before the settings are
                                // copied for the dialog.
                                if (GradingFamily.MinRange < GradingFamily.MaxRange)
                                {
                                    if (val < GradingFamily.MinRange || val > GradingFamily.MaxRange)
                                    {
                                        stationObject.StationValues.Remove(val);
                                    }
                                }
                                else if (val < GradingFamily.MinRange && val > GradingFamily.MaxRange)
                                {
                                    stationObject.StationValues.Remove(val);
                                }
                            }
                        }
                    }

                    StationOptionSettingsWrapper stationSettingWrapper = new StationOptionSettingsWrapper(StationOptionSettingsWrapper.ConvertFromStationOptionSettingsWrapperToModel(GradingFamily.StationOptionSettings));

                    StationSettingsViewModel viewmodel;

                    if (GradingFamily.SelectedStationingOption == StationingSelectionEnum.Full)
                    {
                        // Negative infinity is treated as an unset start. It starts at 0 under
                        // Full and at MinRange under Range, and the Full option passes NaN bounds
                        // to the window.
                        if (double.IsNegativeInfinity(stationSettingWrapper.IncrementFrom))
                        {
                            stationSettingWrapper.IncrementFrom = 0.0;
                        }
                        viewmodel = new StationSettingsViewModel(stationSettingWrapper, Double.NaN, Double.NaN);
                    }
                    else
                    {
                        if (double.IsNegativeInfinity(stationSettingWrapper.IncrementFrom))
                        {
                            stationSettingWrapper.IncrementFrom = GradingFamily.MinRange;
                        }
                        viewmodel = new StationSettingsViewModel(stationSettingWrapper, GradingFamily.MinRange, GradingFamily.MaxRange);
                    }

                    // The dialog edits a copy made through the model. Cancel leaves the family's
                    // settings untouched, and only OK replaces them.
                    bool? result = Application.ShowModalWindow(new StationsWindow(viewmodel)); // Await user interaction

                    if (result == true)
                    {
                        // Extract and set new values for Station Range Settings
                        StationOptionSettingsWrapper.UpdateStationOptionSettingsModel(viewmodel.StationOptionSettings);
                        GradingFamily.StationOptionSettings = viewmodel.StationOptionSettings;

                        // If the dialog returned station objects for more parent lines than are
                        // selected, the missing parent handles are added. The count is only a
                        // cheap trigger, and the Contains check prevents duplicates.
                        if (GradingFamily.StationOptionSettings.ParentLineStationObjects.Count > GradingFamily.ParentFeatureLines.Count)
                        {
                            foreach (ParentLineStationObject statObj in GradingFamily.StationOptionSettings.ParentLineStationObjects)
                            {
                                // Look to see if parent feature line for this station object is not already in the ParentFeatureLines collection
                                if (!GradingFamily.ParentFeatureLines.Contains(statObj.ParentLineHandle))
                                {
                                    GradingFamily.ParentFeatureLines.Add(statObj.ParentLineHandle);
                                }
                            }
                        }
                    }

                    // Update line count
                    GradingFamily.LinesToCreateCount = GradingFamilyWrapper.UpdatePerpLineCount(GradingFamily.SelectedStationingOption, GradingFamily.MinRange, GradingFamily.MaxRange, GradingFamily.StationOptionSettings, GradingFamily.ParentFeatureLines, GradingFamily.ChildFeatureLines, GradingFamily.SelectedLinesToGradeOption, GradingFamily.SelectedChildFeatureLines);
                }
                else
                {
                    MessageBox.Show("No parent line selected. Please select a parent feature line for this family.");
                }
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "opening child station settings");
            }
        }

        private void ChildLineSelection(object obj)
        {
            try
            {
                OpenChildLineFilter();
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "selecting child lines");
            }
        }

        private void TargetLineSelection(object obj)
        {
            try
            {
                // Determine method for source of OBJECT as LINE to grade to
                if (SelectedChildFeatureLine.SelectedMethod == MethodSelectionEnum.TargetFeatureLines)
                {
                    OpenTargetFeatureLineFilter();
                }
                else if (SelectedChildFeatureLine.SelectedMethod == MethodSelectionEnum.SlopeToPolyline)
                {
                    OpenTargetPolylineFilter();
                }
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "selecting target lines");
            }
        }

        private void ClearTargetLineSelection(object obj)
        {
            try
            {
                SelectedChildFeatureLine.TargetLines.Clear();
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "clearing target lines");
            }
        }

        private void OpenGradeExistingSettings(object obj)
        {
            try
            {
                GradeExistingSettingsWrapper tempGrdSettings = new GradeExistingSettingsWrapper(GradeExistingSettingsWrapper.ConvertFromGradeExistingSettingsWrapperToModel(GradingFamily.GradeExistingSettings));

                bool daylightIsEnabled = true;
                // Daylight is turned off in the settings window if any child uses
                // SlopeFromBothEndPoints.
                if (GradingFamily.ChildFeatureLines.Any(c => c.SelectedMethod == MethodSelectionEnum.SlopeFromBothEndPoints)) daylightIsEnabled = false;

                PerpendicularGradeExistingViewModel windowScope = new PerpendicularGradeExistingViewModel(tempGrdSettings, daylightIsEnabled); // Create ViewModel to pass to the window
                bool? result = Application.ShowModalWindow(new PerpendicularGradeExistingSettingsWindow(windowScope)); // Await user interaction

                if (result == true)
                {
                    // Extract and set new values for Station Range Settings
                    GradeExistingSettingsWrapper.UpdateGradeExistingSettingsModel(windowScope.GradeExistingSettings);
                    // The grade existing settings change which child objects qualify. The child
                    // filter and selection are therefore rebuilt and the count refreshed.
                    GradingFamily.GradeExistingSettings = windowScope.GradeExistingSettings;

                    // Update filter object options
                    FilterObjectUpdater filterObjectUpdater = new FilterObjectUpdater();
                    filterObjectUpdater.UpdateFilterObjects(GradingFamily.PerpChildFilterOptionSettings.Model, new List<Type>
                    {
                        typeof(FeatureLine),
                        typeof(Polyline),
                        typeof(Line),
                        typeof(Arc),
                        typeof(ParcelSegment)
                    }, false, false, false, false);
                    GradingFamily.PerpChildFilterOptionSettings = new FilterSettingsWrapper(GradingFamily.PerpChildFilterOptionSettings.Model);

                    // Get updated object list and set selected child lines
                    ObservableCollection<Handle> childLines = new ObservableCollection<Handle>(GradingFamily.PerpChildFilterOptionSettings.ManuallySelectedFeatureLines
                        .Concat(GradingFamily.PerpChildFilterOptionSettings.FilterSelectedFeatureLines)
                        .ToList());
                    GradingFamily.SelectedChildFeatureLines = childLines;
                    GradingFamily.SelectedChildFeatureLines = AutoGrader.FilterSelectedChildFeatureLines(GradingFamily);

                    // Update line count
                    GradingFamily.LinesToCreateCount = GradingFamilyWrapper.UpdatePerpLineCount(GradingFamily.SelectedStationingOption, GradingFamily.MinRange, GradingFamily.MaxRange, GradingFamily.StationOptionSettings, GradingFamily.ParentFeatureLines, GradingFamily.ChildFeatureLines, GradingFamily.SelectedLinesToGradeOption, GradingFamily.SelectedChildFeatureLines);
                }
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "opening grade existing settings");
            }
        }

        private void ClearChildLineSelection(object obj)
        {
            try
            {
                GradingFamily.SelectedChildFeatureLines.Clear();

                // Update line count
                GradingFamily.LinesToCreateCount = GradingFamilyWrapper.UpdatePerpLineCount(GradingFamily.SelectedStationingOption, GradingFamily.MinRange, GradingFamily.MaxRange, GradingFamily.StationOptionSettings, GradingFamily.ParentFeatureLines, GradingFamily.ChildFeatureLines, GradingFamily.SelectedLinesToGradeOption, GradingFamily.SelectedChildFeatureLines);
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "clearing child line selection");
            }
        }

        private void OpenDaylightFrequencySettings(object obj)
        {
            try
            {
                // The dialog works on the current AddTargetAsBreakline value. The value is written
                // back only on OK.
                AddTargetAsBreaklineWindow window = new AddTargetAsBreaklineWindow(SelectedChildFeatureLine.DaylightFrequencySettings.AddTargetAsBreakline);
                bool? result = window.ShowDialog();

                if (result == true)
                {
                    AddTargetAsBreaklineWindow.AddTargetAsBreaklineViewModel viewModel = window.DataContext as AddTargetAsBreaklineWindow.AddTargetAsBreaklineViewModel;
                    SelectedChildFeatureLine.DaylightFrequencySettings.AddTargetAsBreakline = viewModel.AddTargetAsBreakline;
                }
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "opening add target as breakline");
            }
        }

        /// <summary>
        /// Method to create a Parallel Format option for the specified child line.
        /// </summary>
        /// <param name="obj"></param>
        private void AddCreateParallelFormat(object obj)
        {
            try
            {
                // Check that the method button was clicked for a selected child line
                if (SelectedChildFeatureLine != null)
                {
                    // Get the index of the Selected feature line
                    int lineIndex = GradingFamily.ChildFeatureLines.IndexOf(SelectedChildFeatureLine);

                    // Store the child line a variable
                    ChildFeatureLineWrapper childLine = GradingFamily.ChildFeatureLines[lineIndex];

                    // Check to see if the current Child Line Create Parallel property is set to true or false
                    if (childLine.CreateParallelLine == true)
                    {
                        // Create a new child ConnectingLine using the default settings and child line name
                        // Get default child line template
                        ChildFeatureLineWrapper defaultChildLineTemplate = GradingFamily.DefaultChildLineTemplate;

                        ChildFeatureLine tempChildFeatureLine = new ChildFeatureLine()
                        {
                            GradingChildName = childLine.GradingChildName,

                            Style = defaultChildLineTemplate.Style,
                            Layer = defaultChildLineTemplate.Layer,
                            Site = defaultChildLineTemplate.Site,
                        };

                        ChildFeatureLineWrapper childFeatureLine = new ChildFeatureLineWrapper(tempChildFeatureLine, GradingFamily);

                        // Get the index of the child line in the parallel list
                        List<ChildFeatureLineWrapper> parallelChildLines = new List<ChildFeatureLineWrapper>();

                        foreach (ChildFeatureLineWrapper childConnectingLine in GradingFamily.ChildFeatureLines)
                        {
                            if (childConnectingLine.CreateParallelLine) parallelChildLines.Add(childConnectingLine);
                        }

                        // The parallel list is expected to follow the order of the children that
                        // have CreateParallelLine set. The new parallel line's position is the
                        // selected child's rank among those children.
                        int newIndex = parallelChildLines.IndexOf(SelectedChildFeatureLine);
                        GradingFamily.ParallelConnectingLines.Insert(newIndex, childFeatureLine);
                    }
                    else
                    {
                        // Remove the associated child ConnectingLine from the parallel list
                        ChildFeatureLineWrapper? lineToRemove = GradingFamily.ParallelConnectingLines.Where(line => line.GradingChildName == childLine.GradingChildName).FirstOrDefault();
                        if (lineToRemove != null) GradingFamily.ParallelConnectingLines.Remove(lineToRemove);
                    }

                    // Update line count
                    GradingFamily.LinesToCreateCount = GradingFamilyWrapper.UpdatePerpLineCount(GradingFamily.SelectedStationingOption, GradingFamily.MinRange, GradingFamily.MaxRange, GradingFamily.StationOptionSettings, GradingFamily.ParentFeatureLines, GradingFamily.ChildFeatureLines, GradingFamily.SelectedLinesToGradeOption, GradingFamily.SelectedChildFeatureLines);
                }
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "adding create parallel format");
            }
        }

        /// <summary>
        /// Method to add a new row to the datagrid for a Child Feature Line
        /// </summary>
        /// <param name="obj"></param>
        private void AddChildFeatureLine(object obj)
        {
            try
            {
                // The first default name has no number. Later ones start at 2. Example: if "New
                // Child Feature Line" and "...2" exist, the next is "...3".
                String childLineName = "New Child Feature Line";
                int counter = 0;
                bool exists = GradingFamily.ChildFeatureLines.Any(childLine => childLine.GradingChildName == childLineName);
                if (exists)
                {
                    do
                    {
                        counter++;
                        childLineName = "New Child Feature Line" + (counter + 1).ToString();
                        exists = GradingFamily.ChildFeatureLines.Any(childLine => childLine.GradingChildName == childLineName);
                    } while (exists);
                }

                // Create a new child feature line using the default settings and child line name
                // Get default child line template
                ChildFeatureLineWrapper defaultChildLineTemplate = GradingFamily.DefaultChildLineTemplate;

                ChildFeatureLine tempChildFeatureLine = new ChildFeatureLine()
                {
                    GradingChildName = childLineName,

                    // Copy settings from default child line template
                    Style = defaultChildLineTemplate.Style,
                    Layer = defaultChildLineTemplate.Layer,
                    Site = defaultChildLineTemplate.Site,

                    // Create new object
                    SelectedNamingConvention = NamingConvetionEnum.ComponentName
                };

                // Anchor new child line to previous child line in the list (or "parent" if new child is first)
                if (GradingFamily.ChildFeatureLines.Count > 0)
                {
                    tempChildFeatureLine.Anchor = GradingFamily.ChildFeatureLines[GradingFamily.ChildFeatureLines.Count - 1].GradingChildName;
                }
                else
                {
                    tempChildFeatureLine.Anchor = "Parent";
                }

                ChildFeatureLineWrapper childFeatureLine = new ChildFeatureLineWrapper(tempChildFeatureLine, GradingFamily);

                // Update surface collection on family tree
                childFeatureLine.AllSurfaces = AllSurfaces;
                childFeatureLine.AllLines = AllLines;

                // Update surface or line collection on child line
                foreach (ComboBoxItemSurface surface in AllSurfaces)
                {
                    childFeatureLine.TargetOptions.Add(surface);
                }

                // Add the new child feature line to the list
                GradingFamily.ChildFeatureLines.Add(childFeatureLine);

                // Set Newly created line as the selected
                SelectedChildFeatureLine = childFeatureLine;

                // Update all anchor options available
                foreach (ChildFeatureLineWrapper childline in GradingFamily.ChildFeatureLines)
                {
                    childline.UpdateAnchorOptions(childline);
                }

                // Update line count
                GradingFamily.LinesToCreateCount = GradingFamilyWrapper.UpdatePerpLineCount(GradingFamily.SelectedStationingOption, GradingFamily.MinRange, GradingFamily.MaxRange, GradingFamily.StationOptionSettings, GradingFamily.ParentFeatureLines, GradingFamily.ChildFeatureLines, GradingFamily.SelectedLinesToGradeOption, GradingFamily.SelectedChildFeatureLines);
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "adding child feature line");
            }
        }

        /// <summary>
        /// Method to remove a child feature line from the datagrid
        /// </summary>
        /// <param name="obj"></param>
        private void RemoveChildFeatureLine(object obj)
        {
            try
            {
                // Check that the method button was clicked for a selected child line
                if (SelectedChildFeatureLine != null)
                {
                    // Remove any Parallel child lines
                    if (SelectedChildFeatureLine.CreateParallelLine == true)
                    {
                        ChildFeatureLineWrapper? lineToRemove = GradingFamily.ParallelConnectingLines.Where(line => line.GradingChildName == SelectedChildFeatureLine.GradingChildName).FirstOrDefault();
                        if (lineToRemove != null) GradingFamily.ParallelConnectingLines.Remove(lineToRemove);
                    }

                    // Remove the selected child line from the datagrid
                    int index = GradingFamily.ChildFeatureLines.IndexOf(SelectedChildFeatureLine);
                    GradingFamily.ChildFeatureLines.Remove(SelectedChildFeatureLine);

                    // After removal the selection moves to the row now at the same index. If the
                    // removed row was last, it moves to the row before, and it becomes null when
                    // the list is empty.
                    if (GradingFamily.ChildFeatureLines.Count == 0)
                    {
                        SelectedChildFeatureLine = null;
                    }
                    else if (GradingFamily.ChildFeatureLines.Count == index)
                    {
                        SelectedChildFeatureLine = GradingFamily.ChildFeatureLines[index - 1];
                    }
                    else
                    {
                        SelectedChildFeatureLine = GradingFamily.ChildFeatureLines[index];
                    }

                    // Update all anchor options available
                    foreach (ChildFeatureLineWrapper childline in GradingFamily.ChildFeatureLines)
                    {
                        childline.UpdateAnchorOptions(childline);
                    }

                    // Update line count
                    GradingFamily.LinesToCreateCount = GradingFamilyWrapper.UpdatePerpLineCount(GradingFamily.SelectedStationingOption, GradingFamily.MinRange, GradingFamily.MaxRange, GradingFamily.StationOptionSettings, GradingFamily.ParentFeatureLines, GradingFamily.ChildFeatureLines, GradingFamily.SelectedLinesToGradeOption, GradingFamily.SelectedChildFeatureLines);
                }
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "removing child feature line");
            }
        }

        /// <summary>
        /// Method to copy the request child feature line to the end of the datagrid
        /// </summary>
        /// <param name="obj"></param>
        private void CopyChildFeatureLine(object obj)
        {
            try
            {
                // Check that the method button was clicked for a selected child line
                if (SelectedChildFeatureLine != null)
                {
                    // Handle logic for copying the Parallel child lines if it exists
                    if (SelectedChildFeatureLine.CreateParallelLine == true)
                    {
                        ChildFeatureLineWrapper? lineToCopy = GradingFamily.ParallelConnectingLines.Where(line => line.GradingChildName == SelectedChildFeatureLine.GradingChildName).FirstOrDefault();
                        if (lineToCopy != null)
                        {
                            ChildFeatureLineWrapper? parallelChildLine = new ChildFeatureLineWrapper(new ChildFeatureLine()
                            {
                                // Create pseudo correct formats and new name for the associated parallel connected line
                                GradingChildName = lineToCopy.GradingChildName + "(Copy)",
                                Style = lineToCopy.Style,
                                Layer = lineToCopy.Layer,
                                Site = lineToCopy.Site,
                            }, GradingFamily);

                            GradingFamily.ParallelConnectingLines.Add(parallelChildLine);
                        }
                    }

                    // Copy the target lines
                    ObservableCollection<Handle> copiedTargetLines = new ObservableCollection<Handle>();
                    foreach (Handle targetLine in SelectedChildFeatureLine.TargetLines)
                    {
                        copiedTargetLines.Add(targetLine);
                    }

                    // Copy the selected child line
                    ChildFeatureLineWrapper copiedChildFeatureLine = new ChildFeatureLineWrapper()
                    {
                        ParentGradingFamily = SelectedChildFeatureLine.ParentGradingFamily,
                        GradingChildName = SelectedChildFeatureLine.GradingChildName + "(Copy)",
                        Anchor = SelectedChildFeatureLine.Anchor,
                        SelectedMethod = SelectedChildFeatureLine.SelectedMethod,
                        SelectedSide = SelectedChildFeatureLine.SelectedSide,
                        Distance = SelectedChildFeatureLine.Distance,
                        Slope = SelectedChildFeatureLine.Slope,
                        Elevation = SelectedChildFeatureLine.Elevation,
                        SelectedSurface = SelectedChildFeatureLine.SelectedSurface,
                        TargetOptions = new ObservableCollection<ComboBoxItemSurface>(),
                        TargetLines = copiedTargetLines,
                        SelectedTargetSetting = SelectedChildFeatureLine.SelectedTargetSetting,
                        SelectedTarget = SelectedChildFeatureLine.SelectedTarget,
                        AllSurfaces = SelectedChildFeatureLine.AllSurfaces,
                        AllLines = SelectedChildFeatureLine.AllLines,
                        DaylightFrequencySettings = SelectedChildFeatureLine.DaylightFrequencySettings,
                        FilterSettings = new FilterSettingsWrapper(FilterSettingsWrapper.ConvertFromFilterSettingsWrapperToModel(SelectedChildFeatureLine.FilterSettings)),
                        CreateParallelLine = SelectedChildFeatureLine.CreateParallelLine,
                        MatchDefault = SelectedChildFeatureLine.MatchDefault,
                        Style = SelectedChildFeatureLine.Style,
                        Layer = SelectedChildFeatureLine.Layer,
                        Site = SelectedChildFeatureLine.Site,
                    };

                    // Line-based methods list lines as target options, and all other methods list
                    // surfaces. The selected target follows the same split.
                    if ((copiedChildFeatureLine.SelectedMethod == MethodSelectionEnum.TargetFeatureLines) || (copiedChildFeatureLine.SelectedMethod == MethodSelectionEnum.SlopeToPolyline))
                    {
                        copiedChildFeatureLine.SelectedTarget = copiedChildFeatureLine.SelectedTargetSetting;
                        foreach (ComboBoxItemSurface line in AllLines) copiedChildFeatureLine.TargetOptions.Add(line);
                    }
                    else
                    {
                        copiedChildFeatureLine.SelectedTarget = copiedChildFeatureLine.SelectedSurface;
                        foreach (ComboBoxItemSurface surface in AllSurfaces) copiedChildFeatureLine.TargetOptions.Add(surface);
                    }

                    // Add the copied child feature line to the end of the list
                    GradingFamily.ChildFeatureLines.Add(copiedChildFeatureLine);

                    // Set Newly copied line as the selected
                    SelectedChildFeatureLine = copiedChildFeatureLine;

                    // Update all anchor options available
                    foreach (ChildFeatureLineWrapper childline in GradingFamily.ChildFeatureLines)
                    {
                        childline.UpdateAnchorOptions(childline);
                    }

                    // Update line count
                    if (copiedChildFeatureLine.CreateParallelLine == true)
                    {
                        GradingFamily.LinesToCreateCount = GradingFamilyWrapper.UpdatePerpLineCount(GradingFamily.SelectedStationingOption, GradingFamily.MinRange, GradingFamily.MaxRange, GradingFamily.StationOptionSettings, GradingFamily.ParentFeatureLines, GradingFamily.ChildFeatureLines, GradingFamily.SelectedLinesToGradeOption, GradingFamily.SelectedChildFeatureLines);
                    }
                }
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "copying child feature line");
            }
        }

        /// <summary>
        /// Method to move a child feature line up within the datagrid
        /// </summary>
        /// <param name="obj"></param>
        private void MoveUpChildFeatureLine(object obj)
        {
            try
            {
                // Check that the method button was clicked for a selected child line
                if (SelectedChildFeatureLine != null)
                {
                    // Move up the main child line
                    int currentIndex = GradingFamily.ChildFeatureLines.IndexOf(SelectedChildFeatureLine);
                    // The index is looked up again for Move, and the selected child is not moved
                    // when it is already first. Its parallel line is moved on its own and is not
                    // realigned with the child.
                    if ((currentIndex) != 0)
                    {
                        GradingFamily.ChildFeatureLines.Move(GradingFamily.ChildFeatureLines.IndexOf(SelectedChildFeatureLine), GradingFamily.ChildFeatureLines.IndexOf(SelectedChildFeatureLine) - 1);
                    }

                    // Update the Anchor Options afte the selection below has been changed
                    foreach (ChildFeatureLineWrapper childLine in GradingFamily.ChildFeatureLines)
                    {
                        childLine.UpdateAnchorOptions(childLine);
                    }

                    // Move up the parallel line if it exists
                    if (SelectedChildFeatureLine.CreateParallelLine == true)
                    {
                        ChildFeatureLineWrapper? lineToMove = GradingFamily.ParallelConnectingLines.Where(line => line.GradingChildName == SelectedChildFeatureLine.GradingChildName).FirstOrDefault();

                        if (lineToMove != null)
                        {
                            // Check to see if the index is already at top of ParallelConnectingLines collection
                            if ((GradingFamily.ParallelConnectingLines.IndexOf(lineToMove)) != 0)
                            {
                                GradingFamily.ParallelConnectingLines.Move(GradingFamily.ParallelConnectingLines.IndexOf(lineToMove), GradingFamily.ParallelConnectingLines.IndexOf(lineToMove) - 1);
                            }
                        }                    
                    }   
                }
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "moving child feature line up");
            }
        }

        /// <summary>
        /// Method to move a child feature line down within the datagrid
        /// </summary>
        /// <param name="obj"></param>
        private void MoveDownChildFeatureLine(object obj)
        {
            try
            {
                // Check that the method button was clicked for a selected child line
                if (SelectedChildFeatureLine != null)
                {
                    // Move down the main child line
                    int currentIndex = GradingFamily.ChildFeatureLines.IndexOf(SelectedChildFeatureLine);
                    // The selected child is not moved when it is already last. Like moving up, the
                    // parallel line is moved separately within its own list.
                    if ((currentIndex) != GradingFamily.ChildFeatureLines.Count -1)
                    {
                        GradingFamily.ChildFeatureLines.Move(GradingFamily.ChildFeatureLines.IndexOf(SelectedChildFeatureLine), GradingFamily.ChildFeatureLines.IndexOf(SelectedChildFeatureLine) + 1);
                    }

                    // Update the Anchor Options afte the selection below has been changed
                    foreach (ChildFeatureLineWrapper childLine in GradingFamily.ChildFeatureLines)
                    {
                        childLine.UpdateAnchorOptions(childLine);
                    }

                    // Move down the parallel line if it exists
                    if (SelectedChildFeatureLine.CreateParallelLine == true)
                    {
                        ChildFeatureLineWrapper? lineToMove = GradingFamily.ParallelConnectingLines.Where(line => line.GradingChildName == SelectedChildFeatureLine.GradingChildName).FirstOrDefault();

                        if (lineToMove != null)
                        {
                            // Check to see if the index is already at bottom of ParallelConnectingLines collection
                            if ((GradingFamily.ParallelConnectingLines.IndexOf(lineToMove)) != GradingFamily.ParallelConnectingLines.Count - 1)
                            {
                                GradingFamily.ParallelConnectingLines.Move(GradingFamily.ParallelConnectingLines.IndexOf(lineToMove), GradingFamily.ParallelConnectingLines.IndexOf(lineToMove) + 1);
                            }
                        }                    
                    }  
                }
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "moving child feature line down");
            }
        }

        private void OpenBreaklineSettings(object obj)
        {
            try
            {
                // Create a copy of the temp tree with an initial child line to edit the parent line formatting

                // Create GradingFamilyModel
                GradingFamilyWrapper tempGradingFamilyWrapper = MainViewModel.CopyGradingFamilyWrapper(GradingFamily);

                // Create pseudo ChildFeatureLine with the Parent's properties
                ChildFeatureLineWrapper copyParentFeatureLineWrapper = new ChildFeatureLineWrapper()
                {
                    GradingChildName = "Parent Lines",
                    AddToSurface = this.GradingFamily.AddParentLinesToSurface,
                };
                tempGradingFamilyWrapper.ParallelConnectingLines.Insert(0, copyParentFeatureLineWrapper);

                ChildFeatureLineWrapper defaultFeatureLineWrapper = new ChildFeatureLineWrapper(ChildFeatureLineWrapper.ConvertFromChildFeatureLineWrapperToModel(GradingFamily.DefaultChildLineTemplate), GradingFamily);
                tempGradingFamilyWrapper.ParallelConnectingLines.Insert(1, defaultFeatureLineWrapper);

                // Get the corresponding surface settings
                SurfaceManagementSettingsWrapper surfaceSettings = MainViewModel.SurfaceManagementSettingsCollection.Where(s => s.SurfaceName.Equals(AutoGrader.GetSurfaceName(GradingFamily.SelectedSurface))).FirstOrDefault();

                // Check if whether it is the first grading family since there is no breakline layouts to copy from
                SurfaceSettingsViewModel windowScope;

                // The first family has no family above it to inherit breakline layouts from. Every
                // later family starts from a deep clone of the previous family's breakline
                // settings, so edits made here do not alter that family.
                if (MainViewModel.SelectedFamily == MainViewModel.GradingFamilies.First())
                {
                    windowScope = new SurfaceSettingsViewModel(tempGradingFamilyWrapper, surfaceSettings, MainViewModel.SurfaceManagementSettingsCollection); // Create ViewModel to pass to the window
                }
                else
                {
                    // If not first, pass the breakline settigns of the family above. Get index, the current index of MainViewModel.SelectedFamily
                    int currentIndex = MainViewModel.GradingFamilies.IndexOf(MainViewModel.SelectedFamily);
                    BreaklineSettings model = new BreaklineSettings();
                    BreaklineSettingsWrapper breaklineSettings = new BreaklineSettingsWrapper(model.DeepClone(MainViewModel.GradingFamilies[currentIndex - 1].BreaklineSettings.Model));

                    windowScope = new SurfaceSettingsViewModel(tempGradingFamilyWrapper, surfaceSettings, MainViewModel.SurfaceManagementSettingsCollection, breaklineSettings);
                }

                SurfaceSettingsWindow window = new SurfaceSettingsWindow(windowScope); // Create window

                bool? result = window.ShowDialog(); // Await user interaction

                if (result == true)
                {
                    var dataContext = window.DataContext;

                    // Update tempGroundFamily created with the parent formatting
                    windowScope.GradingFamily.AddParentLinesToSurface = windowScope.GradingFamily.ParallelConnectingLines[0].AddToSurface;

                    windowScope.GradingFamily.DefaultChildLineTemplate = windowScope.GradingFamily.ParallelConnectingLines[1];

                    // Cleanup by removing the pseudo entities
                    windowScope.GradingFamily.ParallelConnectingLines.RemoveAt(1);
                    windowScope.GradingFamily.ParallelConnectingLines.RemoveAt(0);


                    // Convert the ViewModel's grading family model back to the wrapper, update observable collections and set new grading family
                    GradingFamilyWrapper updatedGradingFamily = new GradingFamilyWrapper(GradingFamilyWrapper.ConvertFromGradingFamilyWrapperToModel(windowScope.GradingFamily));
                    GradingFamily = updatedGradingFamily;
                }
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "opening breakline settings");
            }
        }

        private void OpenSlopeSettings(object obj)
        {
            try
            {
                // Both slopes are written back only when the dialog returns OK.
                // SelectedChildFeatureLine must not be null.
                EditSlopeSettingsViewModel windowScope = new EditSlopeSettingsViewModel(SelectedChildFeatureLine.SlopeFromStart, SelectedChildFeatureLine.SlopeFromEnd); // Create ViewModel to pass to the window
                EditSlopeSettingsWindow window = new EditSlopeSettingsWindow(windowScope); // Create window

                bool? result = window.ShowDialog(); // Await user interaction

                if (result == true)
                {
                    SelectedChildFeatureLine.SlopeFromStart = windowScope.SlopeFromStart;
                    SelectedChildFeatureLine.SlopeFromEnd = windowScope.SlopeFromEnd;
                }
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "opening slope settings");
            }
        }

        /// <summary>
        /// A run needs at least one parent line and one child line; missing either only shows a
        /// message. After validation it trims stations to the range, refreshes child targets,
        /// grades, rebuilds the selections from the filters and recounts the lines.
        /// </summary>
        private void Run(object obj)
        {
            try
            {
                FilterObjectUpdater filterObjectUpdater = new FilterObjectUpdater();

                if (GradingFamily.ParentFeatureLines.Count > 0)
                {
                    if (GradingFamily.ChildFeatureLines.Count > 0)
                    {
                        // Block certain actions when getting validated
                        bool proceedWithRunningFamily = true;

                        // Check if grading lines are missing selections.
                        if ((GradingFamily.GradingType == GradingTypeEnum.Perpendicular) && (GradingFamily.SelectedLinesToGradeOption == LinesToGradeEnum.GradeExisting) && (GradingFamily.SelectedChildFeatureLines.Count == 0))
                        {
                            proceedWithRunningFamily = false;
                            MessageBox.Show("No child entities are defined or referenced in the family. No feature lines were created or edited.");
                        }

                        // Check for problems with selected surfaces with Distance to Surface or Slope to Surface
                        foreach (ChildFeatureLineWrapper childLine in GradingFamily.ChildFeatureLines)
                        {
                            // A surface-based child must have a surface. That surface must also
                            // differ from the family's breakline surface. The first problem found
                            // stops the loop and blocks the run.
                            if ((childLine.SelectedMethod == MethodSelectionEnum.DistanceToSurface) || (childLine.SelectedMethod == MethodSelectionEnum.SlopeToSurface))
                            {
                                // Check that a Surface was selected
                                if (childLine.SelectedSurface != default)
                                {
                                    // Check if the surface selected matches the breakline surface for the genearted feature lines
                                    if (childLine.SelectedSurface == GradingFamily.SelectedSurface)
                                    {
                                        proceedWithRunningFamily = false;
                                        MessageBox.Show("The family's selected breakline surface matches a child line selected surface. Please reselect a surface.");
                                        break;
                                    }
                                }
                                else
                                {
                                    proceedWithRunningFamily = false;
                                    MessageBox.Show("No surface selected for Distance to Surface or Slope to Surface method. Please select a surface.");
                                    break;
                                }
                            }
                            else
                            {
                                // Warning for when slope to end child line is not last
                                if ((childLine.SelectedMethod == MethodSelectionEnum.SlopeToEnd) && (childLine != GradingFamily.ChildFeatureLines.Last()))
                                {
                                    MessageBox.Show("All components after a Slope to end method will be nullified.", "Slope to End", System.Windows.Forms.MessageBoxButtons.OK);
                                }
                            }                                                   
                        }

                        // Check that there's station range defined to at least one parent line when creating lines
                        if (GradingFamily.SelectedLinesToGradeOption == LinesToGradeEnum.Create)
                        {
                            bool validStationValue = false;
                            foreach (ParentLineStationObject station in GradingFamily.StationOptionSettings.ParentLineStationObjects)
                            {
                                // Validate with Range option
                                if (GradingFamily.SelectedStationingOption == StationingSelectionEnum.Range)
                                {
                                    // This validation uses strict inequalities, while the trimming
                                    // before grading keeps stations equal to MinRange or MaxRange.
                                    // A family whose only stations sit exactly on the bounds
                                    // therefore fails this check.
                                    if (GradingFamily.MinRange < GradingFamily.MaxRange)
                                    {
                                        foreach (double value in station.StationValues)
                                        {
                                            // Check value is within range
                                            if (value > GradingFamily.MinRange && value < GradingFamily.MaxRange)
                                            {
                                                validStationValue = true;
                                                break;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        foreach (double value in station.StationValues)
                                        {
                                            // Check value is within range
                                            if (value > GradingFamily.MinRange || value < GradingFamily.MaxRange)
                                            {
                                                validStationValue = true;
                                                break;
                                            }
                                        }
                                    }                                    
                                }
                                // else Validate with Full option
                                else 
                                {
                                    // Under the Full option, a single parent object with at least
                                    // one station is enough, so the scan stops at the first one
                                    // found.
                                    if (station.StationValues.Count > 0)
                                    {
                                        validStationValue = true;
                                        break;
                                    }
                                }                                
                            }

                            if (!validStationValue)
                            {
                                proceedWithRunningFamily = false;
                                MessageBox.Show("There are no valid station values for this family. Please select valid station values.");
                            }                                     
                        }

                        // proceed to grading feature lines if all checks passed
                        if (proceedWithRunningFamily)
                        {
                            // CanRun is cleared only once validation passes. It is set back to
                            // true on every exit path, including the catch below, so the command
                            // never stays disabled after a failure.
                            GradingFamily.CanRun = false;

                            // Verify the Min and Max range values based on whether Range option is selected for Stations
                            if (GradingFamily.SelectedStationingOption == StationingSelectionEnum.Range)
                            {
                                foreach (ParentLineStationObject tempParentLineObject in GradingFamily.StationOptionSettings.ParentLineStationObjects)
                                {
                                    //Remove stations that are not in the range
                                    if (GradingFamily.MinRange < GradingFamily.MaxRange)
                                    {
                                        // Iterates backwards so a removal does not shift the
                                        // indices still to be visited. Remove(val) deletes the
                                        // first equal value, which is the same value as index i
                                        // even when it occurs more than once.
                                        for (int i = tempParentLineObject.StationValues.Count - 1; i >= 0; i--)
                                        {
                                            double val = tempParentLineObject.StationValues[i];

                                            if (val < GradingFamily.MinRange || val > GradingFamily.MaxRange)
                                            {
                                                tempParentLineObject.StationValues.Remove(val);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        for (int j = tempParentLineObject.StationValues.Count - 1; j >= 0; j--)
                                        {
                                            double val = tempParentLineObject.StationValues[j];

                                            if (val < GradingFamily.MinRange && val > GradingFamily.MaxRange)
                                            {
                                                tempParentLineObject.StationValues.Remove(val);
                                            }
                                        }
                                    }
                                }
                            }

                            // Update each child line candidate list and target object collection based on updated filter options if target using filter method
                            foreach (ChildFeatureLineWrapper childLine in GradingFamily.ChildFeatureLines)
                            {
                                if (childLine.SelectedMethod == MethodSelectionEnum.TargetFeatureLines)
                                {
                                    // Update filter object options
                                    filterObjectUpdater.UpdateFilterObjects(childLine.FilterSettings.Model, new List<Type>
                                    {
                                        typeof(FeatureLine),
                                    }, false, false, false, false);
                                    childLine.FilterSettings = new FilterSettingsWrapper(childLine.FilterSettings.Model);

                                    // Get updated object list and set selected child lines
                                    ObservableCollection<Handle> targetLines = new ObservableCollection<Handle>(childLine.FilterSettings.ManuallySelectedFeatureLines
                                        .Concat(childLine.FilterSettings.FilterSelectedFeatureLines)
                                        .ToList());
                                    childLine.TargetLines = targetLines;
                                }
                                else if (childLine.SelectedMethod == MethodSelectionEnum.SlopeToPolyline)
                                {
                                    // Update filter object options
                                    filterObjectUpdater.UpdateFilterObjects(childLine.FilterSettings.Model, new List<Type>
                                    {
                                        typeof(Polyline),
                                    }, false, false, false, false);
                                    childLine.FilterSettings = new FilterSettingsWrapper(childLine.FilterSettings.Model);

                                    // Get updated object list and set selected child lines
                                    ObservableCollection<Handle> targetLines = new ObservableCollection<Handle>(childLine.FilterSettings.ManuallySelectedFeatureLines
                                        .Concat(childLine.FilterSettings.FilterSelectedFeatureLines)
                                        .ToList());
                                    childLine.TargetLines = targetLines;
                                }
                            }

                            // Convert the wrapped ViewModel's grading family to the model format
                            GradingFamilyWrapper.UpdateFamilyModel(GradingFamily);

                            // Create Feature Lines
                            AutoGrader.RunPerpendicularCommand(GradingFamily, _surfaceSettings);

                            // Update Select Parent Lines filter object options
                            GradingFamily.ParentFeatureLines.Clear();
                            FilterSettingsWrapper.UpdateFilterSettingsModel(GradingFamily.FilterSettings);
                            filterObjectUpdater.UpdateFilterObjects(GradingFamily.FilterSettings.Model, new List<Type>
                            {
                                typeof(FeatureLine),
                            }, false, false, false, false);
                            GradingFamily.FilterSettings = new FilterSettingsWrapper(GradingFamily.FilterSettings.Model);

                            // Get Select Parent Lines updated object list
                            ObservableCollection<Handle> parentLineSelection = new ObservableCollection<Handle>(GradingFamily.FilterSettings.ManuallySelectedFeatureLines
                                .Concat(GradingFamily.FilterSettings.FilterSelectedFeatureLines)
                                .ToList());
                            // Lines this family just created would match the parent filter again.
                            // They are removed by family name and GUID, so the next run does not
                            // treat its own output as parents.
                            AutoGrader.RemoveSelectedFeatureLinesThatWereCreatedByFamily(parentLineSelection, GradingFamily.FamilyName, GradingFamily.FamilyGuid);
                            GradingFamily.ParentFeatureLines = parentLineSelection;

                            // Update Selected Child Lines filter object options
                            GradingFamily.SelectedChildFeatureLines.Clear();
                            FilterSettingsWrapper.UpdateFilterSettingsModel(GradingFamily.PerpChildFilterOptionSettings);
                            filterObjectUpdater.UpdateFilterObjects(GradingFamily.PerpChildFilterOptionSettings.Model, new List<Type>
                            {
                                typeof(FeatureLine),
                                typeof(Polyline),
                                typeof(Line),
                                typeof(Arc),
                                typeof(ParcelSegment)
                            }, false, false, false, false);
                            GradingFamily.PerpChildFilterOptionSettings = new FilterSettingsWrapper(GradingFamily.PerpChildFilterOptionSettings.Model);

                            // Get Select Child Lines updated object list
                            ObservableCollection<Handle> childLines = new ObservableCollection<Handle>(GradingFamily.PerpChildFilterOptionSettings.ManuallySelectedFeatureLines
                                .Concat(GradingFamily.PerpChildFilterOptionSettings.FilterSelectedFeatureLines)
                                .ToList());
                            GradingFamily.SelectedChildFeatureLines = childLines;
                            GradingFamily.SelectedChildFeatureLines = AutoGrader.FilterSelectedChildFeatureLines(GradingFamily);

                            // The count is recomputed after the parent and child selections have
                            // been rebuilt from the filters. Any difference from the count shown
                            // before the run is reported, because a run can change which objects
                            // the filters pick up.
                            double newLineCount = GradingFamilyWrapper.UpdatePerpLineCount(GradingFamily.SelectedStationingOption, GradingFamily.MinRange, GradingFamily.MaxRange, GradingFamily.StationOptionSettings, GradingFamily.ParentFeatureLines, GradingFamily.ChildFeatureLines, GradingFamily.SelectedLinesToGradeOption, GradingFamily.SelectedChildFeatureLines);
                            if (newLineCount != GradingFamily.LinesToCreateCount)
                            {
                                MessageBox.Show("The number of referenced child feature lines has been reduced due to the formatting settings applied. Ensure that formatting settings don't accidentally remove child feature lines from the grading family filter settings.");
                            }
                            GradingFamily.LinesToCreateCount = newLineCount;
                        }
                    }
                    else
                    {
                        MessageBox.Show("No child lines created. Please create a child line for this family.");
                    }
                }
                else
                {
                    MessageBox.Show("No parent line selected. Please select a parent feature line for this family.");
                }
                GradingFamily.CanRun = true;
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "running grading family");

                GradingFamily.CanRun = true;
            }
        }

        #endregion

        #region Independent Methods

        /// <summary>
        /// The collection is replaced, not refilled. This property raises no change notification,
        /// and children that already hold the old collection keep that old one.
        /// </summary>
        private void LoadSurfaces()
        {
            AllSurfaces.Clear();
            AllSurfaces = AutoGrader.GetAllSurfacesAsComboBoxItemSurfaces();
        }

        /// <summary>
        /// The options are appended without being cleared first. A second call would duplicate
        /// "Parent" and every child name.
        /// </summary>
        private void LoadAnchorOptions()
        {
            AnchorOptions.Add("Parent");

            if (GradingFamily.ChildFeatureLines.Count > 0)
            {
                foreach (ChildFeatureLineWrapper childLine in GradingFamily.ChildFeatureLines)
                {
                    AnchorOptions.Add(childLine.GradingChildName);
                }
            }
        }

        /// <summary>
        /// Run on changed event for LinesToGradeMethod 
        /// </summary>
        public void LineCreationMethodChanged()
        {
            // Reset the child filter settings based based on the selected method
            // If creating new lines
            if (GradingFamily.SelectedLinesToGradeOption == LinesToGradeEnum.Create)
            {
                GradingFamily.SelectedChildFeatureLines.Clear();

                if (GradingFamily.ParentFeatureLines.Count > 0)
                {
                    GradingFamily.StationOptionSettings.ParentLineStationObjects = StationOptionSettingsWrapper.AddNewParentLineObjects(GradingFamily, GradingFamily.ParentFeatureLines);
                }
            }
            // If grading on existing lines
            else
            {
                GradingFamily.SelectedChildFeatureLines.Clear();

                // Update child filter object options
                FilterObjectUpdater filterObjectUpdater = new FilterObjectUpdater();
                filterObjectUpdater.UpdateFilterObjects(GradingFamily.PerpChildFilterOptionSettings.Model, new List<Type>
                {
                    typeof(FeatureLine),
                    typeof(Polyline),
                    typeof(Line),
                    typeof(Arc),
                    typeof(ParcelSegment)
                }, false, false, false, false);
                GradingFamily.PerpChildFilterOptionSettings = new FilterSettingsWrapper(GradingFamily.PerpChildFilterOptionSettings.Model);

                // Get updated object list and set selected child lines
                ObservableCollection<Handle> childLines = new ObservableCollection<Handle>(GradingFamily.PerpChildFilterOptionSettings.ManuallySelectedFeatureLines
                    .Concat(GradingFamily.PerpChildFilterOptionSettings.FilterSelectedFeatureLines)
                    .ToList());
                GradingFamily.SelectedChildFeatureLines = childLines;
                GradingFamily.SelectedChildFeatureLines = AutoGrader.FilterSelectedChildFeatureLines(GradingFamily);
            }

            // Update line count
            GradingFamily.LinesToCreateCount = GradingFamilyWrapper.UpdatePerpLineCount(GradingFamily.SelectedStationingOption, GradingFamily.MinRange, GradingFamily.MaxRange, GradingFamily.StationOptionSettings, GradingFamily.ParentFeatureLines, GradingFamily.ChildFeatureLines, GradingFamily.SelectedLinesToGradeOption, GradingFamily.SelectedChildFeatureLines);
        }

        /// <summary>
        /// Adds parent lines picked in the drawing without duplicates, resets or derives the
        /// station range, and creates station objects only for the new parents.
        /// </summary>
        public void SelectParentFeatureLinesFromDrawing()
        {
            // Select handle of feature lines from the drawing
            ObservableCollection<Handle> handles = AutoGrader.GetUserSelectedFeatureLines(GradingFamily.ParentFeatureLines);

            // Add handles to the parent feature lines list observable collection
            if (handles != null)
            {
                // Remove Selected Ground Lines Already in the List if they are being selected to use again
                for (int i = handles.Count - 1; i >= 0; i--)
                {
                    Handle selectedHandle = handles[i];
                    if (GradingFamily.ParentFeatureLines.Contains(selectedHandle))
                    {
                        handles.Remove(selectedHandle);
                    }
                    else
                    {
                        GradingFamily.ParentFeatureLines.Add(selectedHandle);
                    }
                }

                // Update the station range collection if FL count is standing at 1 and the user selected 1 FL
                if ((GradingFamily.ParentFeatureLines.Count == 1) && (handles.Count == 1))
                {
                    var ObjectId = Application.DocumentManager.MdiActiveDocument.Database.GetObjectId(false, handles[0], 0);
                    // With a null cast result, reading Length2D would throw. The handle is
                    // therefore expected to be a feature line.
                    using (Transaction transaction = ObjectId.Database.TransactionManager.StartTransaction())
                    {
                        var DBObject = transaction.GetObject(ObjectId, OpenMode.ForRead) as FeatureLine;
                        // Round off to 2 decimals and chop all decimals after 2 places (2nd position is the hundreths position). I.E. (double)Math.Truncate(valueDouble  * 100) / 100
                        GradingFamily.MaxRange = (double)Math.Truncate(DBObject.Length2D * 100) / 100;
                        transaction.Commit();
                    }                  
                }
                // Reset to 0.00 if the user selected more than 1 FL
                else
                {
                    GradingFamily.MinRange = 0.0;
                    GradingFamily.MaxRange = 0.0;
                }

                // If grading on existing lines - then update the child filter objects
                if ((GradingFamily.SelectedLinesToGradeOption == LinesToGradeEnum.GradeExisting) && (GradingFamily.SelectedPerpChildFilterOption == FilterSelectionEnum.SelectInDrawing))
                {
                    GradingFamily.SelectedChildFeatureLines = AutoGrader.GetFilterSelectedFeatureLinesAndNonFeatureLines(GradingFamily.PerpChildFilterOptionSettings);
                    GradingFamily.SelectedChildFeatureLines = AutoGrader.FilterSelectedChildFeatureLines(GradingFamily);
                }

                // Update Station Option Settings based on the parent lines
                GradingFamily.StationOptionSettings.ParentLineStationObjects = StationOptionSettingsWrapper.AddNewParentLineObjects(GradingFamily, handles);

                // Update line count
                GradingFamily.LinesToCreateCount = GradingFamilyWrapper.UpdatePerpLineCount(GradingFamily.SelectedStationingOption, GradingFamily.MinRange, GradingFamily.MaxRange, GradingFamily.StationOptionSettings, GradingFamily.ParentFeatureLines, GradingFamily.ChildFeatureLines, GradingFamily.SelectedLinesToGradeOption, GradingFamily.SelectedChildFeatureLines);
            }
        }

        /// <summary>
        /// Opens the filter dialog for parent lines, limited to feature lines. On OK,
        /// ParentFeatureLines is rebuilt from the manual picks followed by the filter picks, minus
        /// the lines this family created. Cancel leaves everything unchanged.
        /// </summary>
        public void OpenParentLineFilter()
        {
            // Convert current filter settings to model classes for usage by the filter window
            TELBEZO.C3D.Shared.Classes.FilterSettings filterSettings = FilterSettingsWrapper.ConvertFromFilterSettingsWrapperToModel(GradingFamily.FilterSettings);

            // Ability to limit the types of objects to be selected. Tip: a null parameter will allow all queryable entities to show in the objects filter option in the filter list
            bool restrictClosedObjects = false;
            bool restrictOpenObjects = false;
            bool isSildePopupWindow = false;
            bool canViewTransientEntities = false;

            // Instantiate the filter viewmodel with all necessary parameters
            TELBEZO.C3D.Shared.ViewModels.Windows.FilterViewModel windowscope = new TELBEZO.C3D.Shared.ViewModels.Windows.FilterViewModel(Commands.CivilAddIn, filterSettings, new List<Type>
            {
                typeof(FeatureLine),
            }, restrictClosedObjects, restrictOpenObjects, isSildePopupWindow, canViewTransientEntities);

            // Instantiate the target filter window
            FilterWindow window = new FilterWindow(windowscope);

            // Await user interaction
            bool? result = Application.ShowModalWindow(window);

            // Have acknowledged user's ok, changes to the model setting OK
            if (result.GetValueOrDefault() == true)
            {
                // Get the settings from the view model after its updated
                filterSettings = (window.DataContext as TELBEZO.C3D.Shared.ViewModels.Windows.FilterViewModel).Settings;

                // Update the filter settings wrapper object for binding purposes
                GradingFamily.FilterSettings = new FilterSettingsWrapper(filterSettings);

                // Capture previous ParentFeatureLines before overridng
                List<Handle> originalSelectedLines = GradingFamily.ParentFeatureLines.ToList();
                
                // Update handles in the observable collection binded to the datagrid
                GradingFamily.ParentFeatureLines.Clear();
                ObservableCollection<Handle> parentLineSelection = new ObservableCollection<Handle>(GradingFamily.FilterSettings.ManuallySelectedFeatureLines
                    .Concat(GradingFamily.FilterSettings.FilterSelectedFeatureLines)
                    .ToList());
                AutoGrader.RemoveSelectedFeatureLinesThatWereCreatedByFamily(parentLineSelection, GradingFamily.FamilyName, GradingFamily.FamilyGuid);

                GradingFamily.ParentFeatureLines = parentLineSelection;

                // Update the station range collection if FL count is standing at 1 and the user selected 1 FL
                if ((GradingFamily.ParentFeatureLines.Count == 1) && (parentLineSelection.Count == 1))
                {
                    var ObjectId = Application.DocumentManager.MdiActiveDocument.Database.GetObjectId(false, parentLineSelection[0], 0);
                    using (var DBObject = ObjectId.GetObject(OpenMode.ForRead) as FeatureLine)
                    {
                        // Round off to 2 decimals and chop all decimals after 2 places (2nd position is the hundreths position). I.E. (double)Math.Truncate(valueDouble  * 100) / 100
                        GradingFamily.MaxRange = (double)Math.Truncate(DBObject.Length2D * 100) / 100;
                    }

                }
                // Reset to 0.00 if the user selected more than 1 FL
                else
                {
                    GradingFamily.MinRange = 0.0;
                    GradingFamily.MaxRange = 0.0;
                }

                // If grading on existing lines - then update the child filter objects
                if (GradingFamily.SelectedLinesToGradeOption == LinesToGradeEnum.GradeExisting)
                {
                    // Update child filter object options
                    FilterObjectUpdater filterObjectUpdater = new FilterObjectUpdater();
                    filterObjectUpdater.UpdateFilterObjects(GradingFamily.PerpChildFilterOptionSettings.Model, new List<Type>
                    {
                        typeof(FeatureLine),
                        typeof(Polyline),
                        typeof(Line),
                        typeof(Arc),
                        typeof(ParcelSegment)
                    }, false, false, false, false);
                    GradingFamily.PerpChildFilterOptionSettings = new FilterSettingsWrapper(GradingFamily.PerpChildFilterOptionSettings.Model);

                    // Get updated object list and set selected child lines
                    ObservableCollection<Handle> childLines = new ObservableCollection<Handle>(GradingFamily.PerpChildFilterOptionSettings.ManuallySelectedFeatureLines
                        .Concat(GradingFamily.PerpChildFilterOptionSettings.FilterSelectedFeatureLines)
                        .ToList());
                    GradingFamily.SelectedChildFeatureLines = childLines;
                    GradingFamily.SelectedChildFeatureLines = AutoGrader.FilterSelectedChildFeatureLines(GradingFamily);
                }

                // Check that capture station values matches current station values selected for on parent feature lines
                parentLineSelection = new ObservableCollection<Handle>(parentLineSelection.Where(l =>
                    !originalSelectedLines.Any(l2 => l2.Value == l.Value)
                )
                );

                // Update Station Option Settings based on the parent lines
                GradingFamily.StationOptionSettings.ParentLineStationObjects = StationOptionSettingsWrapper.AddNewParentLineObjects(GradingFamily, parentLineSelection);

                GradingFamily.LinesToCreateCount = GradingFamilyWrapper.UpdatePerpLineCount(GradingFamily.SelectedStationingOption, GradingFamily.MinRange, GradingFamily.MaxRange, GradingFamily.StationOptionSettings, GradingFamily.ParentFeatureLines, GradingFamily.ChildFeatureLines, GradingFamily.SelectedLinesToGradeOption, GradingFamily.SelectedChildFeatureLines);
            }
        }

        public void StationRangeChanged(string rangeName, double rangeValue)
        {
            try
            {
                // Update station range values in the wrapper
                if (rangeName == "txtMinRange")
                {
                    GradingFamily.MinRange = rangeValue;
                }
                else if (rangeName == "txtMaxRange")
                {
                    GradingFamily.MaxRange = rangeValue;
                }

                // Update child filter selection if grading existing lines
                if (GradingFamily.SelectedLinesToGradeOption != LinesToGradeEnum.Create)
                {
                    // Update child filter object options
                    FilterObjectUpdater filterObjectUpdater = new FilterObjectUpdater();
                    filterObjectUpdater.UpdateFilterObjects(GradingFamily.PerpChildFilterOptionSettings.Model, new List<Type>
                    {
                        typeof(FeatureLine),
                        typeof(Polyline),
                        typeof(Line),
                        typeof(Arc),
                        typeof(ParcelSegment)
                    }, false, false, false, false);
                    GradingFamily.PerpChildFilterOptionSettings = new FilterSettingsWrapper(GradingFamily.PerpChildFilterOptionSettings.Model);

                    // Get updated object list and set selected child lines
                    ObservableCollection<Handle> childLines = new ObservableCollection<Handle>(GradingFamily.PerpChildFilterOptionSettings.ManuallySelectedFeatureLines
                        .Concat(GradingFamily.PerpChildFilterOptionSettings.FilterSelectedFeatureLines)
                        .ToList());
                    GradingFamily.SelectedChildFeatureLines = childLines;
                    GradingFamily.SelectedChildFeatureLines = AutoGrader.FilterSelectedChildFeatureLines(GradingFamily);
                }

                // Update line count
                GradingFamily.LinesToCreateCount = GradingFamilyWrapper.UpdatePerpLineCount(GradingFamily.SelectedStationingOption, GradingFamily.MinRange, GradingFamily.MaxRange, GradingFamily.StationOptionSettings, GradingFamily.ParentFeatureLines, GradingFamily.ChildFeatureLines, GradingFamily.SelectedLinesToGradeOption, GradingFamily.SelectedChildFeatureLines);
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "changing station range");
            }
        }

        public void SelectChildLinesFromDrawing()
        {
            // Select handle of feature lines from the drawing
            ObservableCollection<Handle> handles = AutoGrader.GetUserSelectedChildLineObjects(GradingFamily.SelectedChildFeatureLines);

            // Add handles to the selected child lines list observable collection
            if (handles != null)
            {
                // Remove Selected Ground Lines Already in the List if they are being selected to use again
                for (int i = handles.Count - 1; i >= 0; i--)
                {
                    Handle selectedHandle = handles[i];
                    if (GradingFamily.SelectedChildFeatureLines.Contains(selectedHandle))
                    {
                        handles.Remove(selectedHandle);
                    }
                    else
                    {
                        GradingFamily.SelectedChildFeatureLines.Add(selectedHandle);
                    }
                }

                // Update line count
                GradingFamily.LinesToCreateCount = GradingFamilyWrapper.UpdatePerpLineCount(GradingFamily.SelectedStationingOption, GradingFamily.MinRange, GradingFamily.MaxRange, GradingFamily.StationOptionSettings, GradingFamily.ParentFeatureLines, GradingFamily.ChildFeatureLines, GradingFamily.SelectedLinesToGradeOption, GradingFamily.SelectedChildFeatureLines);
            }
        }

        /// <summary>
        /// Opens the filter for existing child lines. The allowed types are feature lines,
        /// polylines, lines, arcs and parcel segments, and the same list is used wherever the
        /// perpendicular child filter is refreshed.
        /// </summary>
        public void OpenChildLineFilter()
        {
            // Convert current filter settings to model classes for usage by the filter window
            TELBEZO.C3D.Shared.Classes.FilterSettings filterSettings = FilterSettingsWrapper.ConvertFromFilterSettingsWrapperToModel(GradingFamily.PerpChildFilterOptionSettings);

            // Ability to limit the types of objects to be selected. Tip: a null parameter will allow all queryable entities to show in the objects filter option in the filter list
            bool restrictClosedObjects = false;
            bool restrictOpenObjects = false;
            bool isSildePopupWindow = false;
            bool canViewTransientEntities = false;

            // Instantiate the filter viewmodel with all necessary parameters
            TELBEZO.C3D.Shared.ViewModels.Windows.FilterViewModel windowscope = new TELBEZO.C3D.Shared.ViewModels.Windows.FilterViewModel(Commands.CivilAddIn, filterSettings, new List<Type>
            {
                typeof(FeatureLine),
                typeof(Polyline),
                typeof(Line),
                typeof(Arc),
                typeof(Autodesk.Civil.DatabaseServices.ParcelSegment)

            }, restrictClosedObjects, restrictOpenObjects, isSildePopupWindow, canViewTransientEntities);

            // Instantiate the target filter window
            FilterWindow window = new FilterWindow(windowscope);

            // Await user interaction
            bool? result = Application.ShowModalWindow(window);

            // Have acknowledged user's ok, changes to the model setting OK
            if (result.GetValueOrDefault() == true)
            {
                // Get the settings from the view model after its updated
                filterSettings = (window.DataContext as TELBEZO.C3D.Shared.ViewModels.Windows.FilterViewModel).Settings;

                // Update the filter settings wrapper object for binding purposes
                GradingFamily.PerpChildFilterOptionSettings = new FilterSettingsWrapper(filterSettings);

                // Update handles in the observable collection binded to the datagrid
                GradingFamily.SelectedChildFeatureLines.Clear();

                // Update child filter object options
                FilterObjectUpdater filterObjectUpdater = new FilterObjectUpdater();
                filterObjectUpdater.UpdateFilterObjects(GradingFamily.PerpChildFilterOptionSettings.Model, new List<Type>
                {
                    typeof(FeatureLine),
                    typeof(Polyline),
                    typeof(Line),
                    typeof(Arc),
                    typeof(Autodesk.Civil.DatabaseServices.ParcelSegment)

                }, false, false, false, false);
                GradingFamily.PerpChildFilterOptionSettings = new FilterSettingsWrapper(GradingFamily.PerpChildFilterOptionSettings.Model);

                // Get updated object list and set selected child lines
                ObservableCollection<Handle> childLines = new ObservableCollection<Handle>(GradingFamily.PerpChildFilterOptionSettings.ManuallySelectedFeatureLines
                    .Concat(GradingFamily.PerpChildFilterOptionSettings.FilterSelectedFeatureLines)
                    .ToList());
                GradingFamily.SelectedChildFeatureLines = childLines;
                GradingFamily.SelectedChildFeatureLines = AutoGrader.FilterSelectedChildFeatureLines(GradingFamily);

                // Update line count
                GradingFamily.LinesToCreateCount = GradingFamilyWrapper.UpdatePerpLineCount(GradingFamily.SelectedStationingOption, GradingFamily.MinRange, GradingFamily.MaxRange, GradingFamily.StationOptionSettings, GradingFamily.ParentFeatureLines, GradingFamily.ChildFeatureLines, GradingFamily.SelectedLinesToGradeOption, GradingFamily.SelectedChildFeatureLines);
            }
        }

        public void SelectTargetLinesFromDrawing()
        {
            // Select handle of feature lines from the drawing
            ObservableCollection<Handle> handles = new ObservableCollection<Handle>();

            // For any method other than the two target methods, handles stays empty and nothing is
            // added. The bool argument is true only for the polyline target path.
            if (SelectedChildFeatureLine.SelectedMethod == MethodSelectionEnum.TargetFeatureLines)
            {
                handles = AutoGrader.GetUserSelectedTargetLines(SelectedChildFeatureLine.TargetLines, false);
            }
            else if (SelectedChildFeatureLine.SelectedMethod == MethodSelectionEnum.SlopeToPolyline)
            {
                handles = AutoGrader.GetUserSelectedTargetLines(SelectedChildFeatureLine.TargetLines, true);
            }

            // Add handles to the corresponding target lines list observable collection
            if (handles != null)
            {
                // Remove Selected Ground Lines Already in the List if they are being selected to use again
                for (int i = handles.Count - 1; i >= 0; i--)
                {
                    Handle selectedHandle = handles[i];
                    if (SelectedChildFeatureLine.TargetLines.Contains(selectedHandle))
                    {
                        handles.Remove(selectedHandle);
                    }
                    else
                    {
                        SelectedChildFeatureLine.TargetLines.Add(selectedHandle);
                    }
                }
            }
        }

        /// <summary>
        /// Target filter for TargetFeatureLines children, limited to feature lines. The filter
        /// settings and targets belong to the selected child line, which must not be null.
        /// </summary>
        public void OpenTargetFeatureLineFilter()
        {
            // Convert current filter settings to model classes for usage by the filter window
            TELBEZO.C3D.Shared.Classes.FilterSettings filterSettings = FilterSettingsWrapper.ConvertFromFilterSettingsWrapperToModel(SelectedChildFeatureLine.FilterSettings);


            // Ability to limit the types of objects to be selected. Tip: a null parameter will allow all queryable entities to show in the objects filter option in the filter list
            bool restrictClosedObjects = false;
            bool restrictOpenObjects = false;
            bool isSildePopupWindow = false;
            bool canViewTransientEntities = false;

            // Instantiate the filter viewmodel with all necessary parameters
            TELBEZO.C3D.Shared.ViewModels.Windows.FilterViewModel windowscope = new TELBEZO.C3D.Shared.ViewModels.Windows.FilterViewModel(Commands.CivilAddIn, filterSettings, new List<Type>
            {
                typeof(FeatureLine),
            }, restrictClosedObjects, restrictOpenObjects, isSildePopupWindow, canViewTransientEntities);

            // Instantiate the target filter window
            FilterWindow window = new FilterWindow(windowscope);

            // Await user interaction
            bool? result = Application.ShowModalWindow(window);

            // Have acknowledged user's ok, changes to the model setting OK
            if (result.GetValueOrDefault() == true)
            {
                // Get the settings from the view model after its updated
                filterSettings = (window.DataContext as TELBEZO.C3D.Shared.ViewModels.Windows.FilterViewModel).Settings;

                // Update the filter settings wrapper object for binding purposes
                SelectedChildFeatureLine.FilterSettings = new FilterSettingsWrapper(filterSettings);

                // Update handles in the observable collection binded to the datagrid
                SelectedChildFeatureLine.TargetLines.Clear();
                ObservableCollection<Handle> childTargets = new ObservableCollection<Handle>(SelectedChildFeatureLine.FilterSettings.ManuallySelectedFeatureLines
                    .Concat(SelectedChildFeatureLine.FilterSettings.FilterSelectedFeatureLines)
                    .ToList());
                SelectedChildFeatureLine.TargetLines = childTargets;
            }
        }

        /// <summary>
        /// Target filter for SlopeToPolyline children, limited to polylines. Otherwise it behaves
        /// like the feature line target filter.
        /// </summary>
        public void OpenTargetPolylineFilter()
        {
            // Convert current filter settings to model classes for usage by the filter window
            TELBEZO.C3D.Shared.Classes.FilterSettings filterSettings = FilterSettingsWrapper.ConvertFromFilterSettingsWrapperToModel(SelectedChildFeatureLine.FilterSettings);


            // Ability to limit the types of objects to be selected. Tip: a null parameter will allow all queryable entities to show in the objects filter option in the filter list
            bool restrictClosedObjects = false;
            bool restrictOpenObjects = false;
            bool isSildePopupWindow = false;
            bool canViewTransientEntities = false;

            // Instantiate the filter viewmodel with all necessary parameters
            TELBEZO.C3D.Shared.ViewModels.Windows.FilterViewModel windowscope = new TELBEZO.C3D.Shared.ViewModels.Windows.FilterViewModel(Commands.CivilAddIn, filterSettings, new List<Type>
            {
                typeof(Polyline),
            }, restrictClosedObjects, restrictOpenObjects, isSildePopupWindow, canViewTransientEntities);

            // Instantiate the target filter window
            FilterWindow window = new FilterWindow(windowscope);

            // Await user interaction
            bool? result = Application.ShowModalWindow(window);

            // Have acknowledged user's ok, changes to the model setting OK
            if (result.GetValueOrDefault() == true)
            {
                // Get the settings from the view model after its updated
                filterSettings = (window.DataContext as TELBEZO.C3D.Shared.ViewModels.Windows.FilterViewModel).Settings;

                // Update the filter settings wrapper object for binding purposes
                SelectedChildFeatureLine.FilterSettings = new FilterSettingsWrapper(filterSettings);

                // Update handles in the observable collection binded to the datagrid
                SelectedChildFeatureLine.TargetLines.Clear();
                ObservableCollection<Handle> childTargets = new ObservableCollection<Handle>(SelectedChildFeatureLine.FilterSettings.ManuallySelectedFeatureLines
                    .Concat(SelectedChildFeatureLine.FilterSettings.FilterSelectedFeatureLines)
                    .ToList());
                SelectedChildFeatureLine.TargetLines = childTargets;
            }
        }


        #endregion
    }
}
