/*
 * Edits a perpendicular grading family through a GradingFamilyWrapper and exposes one command per
 * button, each routed to a private handler that changes the family's parent lines, station
 * settings, child items, target lines or parallel lines. Nearly every handler that changes what
 * will be graded ends by passing the same eight family values to
 * GradingFamilyWrapper.UpdatePerpLineCount and storing the result in LinesToCreateCount, so the
 * shown count follows each edit. Most settings windows are given a new wrapper rebuilt from the
 * model form of the current settings, and the family adopts it only when the window returns true.
 * Run checks the family, trims stations, resolves target lines and writes the wrapper back to its
 * model before handing it to AutoGrader with the surface settings.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.CIM.AutoGrader.Enums;
using TELBEZO.CIM.AutoGrader.Windows;
using TELBEZO.CIM.AutoGrader.Windows.AddTargetAsBreakline;
using TELBEZO.Util.Common;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using MessageBox = System.Windows.Forms.MessageBox;

namespace TELBEZO.CIM.AutoGrader
{
    /// <summary>
    /// View model for edit perpendicular form.
    /// </summary>
    public partial class EditPerpendicularViewModel : LicenseControlledViewModelBase
    {
        /// <summary>
        /// Private fields
        /// </summary>
        private CivilDocument _civilDocument;
        /// <summary>
        /// The family being edited; every handler reads and writes this wrapper directly, while the
        /// whole-family write-back through UpdateFamilyModel happens only in Run.
        /// </summary>
        private GradingFamilyWrapper _gradingFamily;
        /// <summary>
        /// Held only so that Run can pass it, together with the family, to
        /// AutoGrader.GetInformationPerpFamilyGuidGrader.
        /// </summary>
        private SurfaceManagementSettingsWrapper _surfaceManagementSettings;
        /// <summary>
        /// The row selected in the child item grid. The target and daylight handlers read it
        /// directly, while the remove, copy, move and parallel handlers do nothing when it is null.
        /// </summary>
        private ChildFeatureLineWrapper _selectedChildFeatureLine;
        /// <summary>
        /// Surfaces of the current document, offered as target options to child items whose method
        /// targets a surface.
        /// </summary>
        private ObservableCollection<ComboBoxItemSurface> _allSurfaces;
        /// <summary>
        /// Holds the fixed pair of entries built in the constructor, whose handles 0 and 1 choose
        /// how target lines are selected rather than naming drawing objects.
        /// </summary>
        private ObservableCollection<ComboBoxItemSurface> _allLines;
        /// <summary>
        /// Anchor names offered in the grid: the literal "Parent Line" followed by each child
        /// item's name, filled once in the constructor.
        /// </summary>
        private ObservableCollection<string> _anchorOptions;
        private string _selectedFilterOption;

        /// <summary>
        /// Public commands
        /// </summary>
        public ICommand ParentLineSelectionCommand { get; set; }
        /// <summary>
        /// Commands are created in the constructor and each forwards its parameter to the private
        /// handler with the same base name. Those that prompt in the drawing or start the run are
        /// LicensedRelayCommand instances.
        /// </summary>
        public ICommand ClearParentLineSelectionCommand { get; set; }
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
        public ICommand RunCommand { get; set; }

        // Getter and setter for Civil Document
        public CivilDocument CivilDoc
        {
            get
            {
                return _civilDocument;
            }
            set
            {
                _civilDocument = value;
                // The notification is raised under the name CurrentFilterParameters, so bindings
                // to that name re-read when a document is assigned.
                this.RaisePropertyChanged("CurrentFilterParameters");
            }
        }

        // Getter and Setter for GradingFamily model object
        public GradingFamilyWrapper GradingFamily
        {
            get
            {
                return _gradingFamily;
            }
            set
            {
                _gradingFamily = value;
                // Handlers reach the family through this property, so replacing it notifies
                // bindings that show family values.
                this.RaisePropertyChanged("GradingFamily");
            }
        }

        // Getter and Setter for SelectedChildFeatureLine model object
        public ChildFeatureLineWrapper SelectedChildFeatureLine
        {
            get
            {
                return _selectedChildFeatureLine;
            }
            set
            {
                // The equality guard skips the notification when the same row is assigned again,
                // which the add, copy and remove handlers can do when they set the selection.
                if (_selectedChildFeatureLine != value)
                {
                    _selectedChildFeatureLine = value;
                    this.RaisePropertyChanged("SelectedChildFeatureLine");
                }
            }
        }

        // Getter and Setter for AllSurfaces collection
        public ObservableCollection<ComboBoxItemSurface> AllSurfaces
        {
            get
            {
                return _allSurfaces;
            }
            set
            {
                // The setter raises no change notification, so a replacement collection is seen
                // only by code that reads the property afterwards. In the constructor,
                // PopulateAllSurfacesComboBox replaces it before any child item is given a
                // reference to it.
                _allSurfaces = value;
            }
        }

        // Getter and Setter for AllLines collection
        public ObservableCollection<ComboBoxItemSurface> AllLines
        {
            get
            {
                return _allLines;
            }
            set
            {
                // Also without notification; this class creates the collection once in the
                // constructor and never replaces it.
                _allLines = value;
            }
        }

        // AnchorOptions ObservableCollection getter and setter
        public ObservableCollection<string> AnchorOptions
        {
            get
            {
                return _anchorOptions;
            }
            set
            {
                _anchorOptions = value;
                this.RaisePropertyChanged("AnchorOptions");
            }
        }

        // Getter and Setter property for Selected filter option radiobuttons
        public string SelectedFilterOption
        {
            get
            {
                return _selectedFilterOption;
            }
            set
            {
                _selectedFilterOption = value;
                // Bindings are notified under the name IsManualOptionChecked, so views bound to
                // that name refresh when the option string changes.
                this.RaisePropertyChanged("IsManualOptionChecked");
            }
        }

        /// <summary>
        /// ViewModel constructor
        /// </summary>
        /// <param name="model">GradingFamilyWrapper object</param>
        /// <param name="document">CivilDocument object</param>
        /// <param name="surfaceSettings">SurfaceManagementSettingsWrapper object</param>
        public EditPerpendicularViewModel(GradingFamilyWrapper model, CivilDocument document, SurfaceManagementSettingsWrapper surfaceSettings)
        {
            // The family is assigned first because PopulateAnchorOptionsComboBox, the count
            // calculation and the child item loop below all read it.
            this.GradingFamily = model;
            _surfaceManagementSettings = surfaceSettings;
            CivilDoc = document;
 
            // This empty collection exists so that PopulateAllSurfacesComboBox can Clear it before
            // replacing it with the document's surfaces.
            AllSurfaces = new ObservableCollection<ComboBoxItemSurface>();
            // These two fixed entries act as choices, not real drawing objects.
            // TargetLineSelection picks lines in the drawing for handle 0 and opens a filter
            // window for handle 1, and Run reads SelectedTargetSetting the same way.
            AllLines = new ObservableCollection<ComboBoxItemSurface>{ new ComboBoxItemSurface() { SurfaceName = Strings.SEGMENT_TOPSURFACE_CONST, SurfaceHandle = new Handle(0) },
                                                                     new ComboBoxItemSurface() { SurfaceName = Strings.TARGET_FEATURE_LINES_CONST, SurfaceHandle = new Handle(1) }};

            // Both progress events are routed to the same handler.
            AddinHelper.ProgressFeatureLineSet += AddinHelper_ProgressFeatureLineSet;
            AddinHelper.ProgressSurfaceLineSet += AddinHelper_ProgressFeatureLineSet;

            // Create commands and set execution methods
            ParentLineSelectionCommand = new LicensedRelayCommand(this, "FTRLNBASE", false, false, obj => ParentLineSelection(obj));
            // Clear, settings, grid-editing and selection-changed commands are plain RelayCommand
            // instances with no extra arguments.
            ClearParentLineSelectionCommand = new RelayCommand(obj => ClearParentLineSelection(obj));
            RangeSelectionMethodChangedCommand = new RelayCommand(obj => RangeSelectionMethodChanged(obj));
            SelectMinStationByUserCommand = new LicensedRelayCommand(this, "FTRLNBASE", false, false, obj => SelectMinStationByUser(obj));
            SelectMaxStationByUserCommand = new LicensedRelayCommand(this, "FTRLNBASE", false, false, obj => SelectMaxStationByUser(obj));
            LinesToGradeMethodChangedCommand = new RelayCommand(obj => LinesToGradeMethodChanged(obj));
            OpenChildFormattingCommand = new RelayCommand(obj => OpenChildFormatting(obj));
            OpenChildStationSettingsCommand = new RelayCommand(obj => OpenChildStationSettings(obj));
            ChildLineSelectionCommand = new LicensedRelayCommand(this, "FTRLNBASE", false, false, obj => ChildLineSelection(obj));
            TargetLineSelectionCommand = new LicensedRelayCommand(this, "FTRLNBASE", false, false, obj => TargetLineSelection(obj));
            ClearTargetLineSelectionCommand = new RelayCommand(obj => ClearTargetLineSelection(obj));
            OpenGradeExistingSettingsCommand = new RelayCommand(obj => OpenGradeExistingSettings(obj));
            ClearChildLineSelectionCommand = new RelayCommand(obj => ClearChildLineSelection(obj));
            OpenDaylightFrequencySettingsCommand = new RelayCommand(obj => OpenDaylightFrequencySettings(obj));
            AddCreateParallelFormatCommand = new RelayCommand(obj => AddCreateParallelFormat(obj));
            AddChildFeatureLineCommand = new RelayCommand(obj => AddChildFeatureLine(obj));
            RemoveChildFeatureLineCommand = new RelayCommand(obj => RemoveChildFeatureLine(obj));
            CopyChildFeatureLineCommand = new RelayCommand(obj => CopyChildFeatureLine(obj));
            MoveUpChildFeatureLineCommand = new RelayCommand(obj => MoveUpChildFeatureLine(obj));
            MoveDownChildFeatureLineCommand = new RelayCommand(obj => MoveDownChildFeatureLine(obj));
            RunCommand = new LicensedRelayCommand(this, "FTRLNBASE", false, false, obj => Run(obj));

            // AnchorOptions must exist before PopulateAnchorOptionsComboBox adds to it. The
            // surfaces are loaded before the loop below hands AllSurfaces to each saved child
            // item.
            AnchorOptions = new ObservableCollection<string>();
            PopulateAllSurfacesComboBox();
            PopulateAnchorOptionsComboBox();

            // The count is computed once up front so the dialog opens showing the figure for the
            // family state it was given.
            this.GradingFamily.LinesToCreateCount = GradingFamilyWrapper.UpdatePerpLineCount(this.GradingFamily.SelectedStationingOption, this.GradingFamily.MinRange, this.GradingFamily.MaxRange, this.GradingFamily.StationOptionSettings, this.GradingFamily.ParentFeatureLines, this.GradingFamily.ChildFeatureLines, this.GradingFamily.SelectedLinesToGradeOption, this.GradingFamily.SelectedChildFeatureLines);

            // Populate GradingFamily.AllLines* collections - May have been saved from previous session
            foreach (ChildFeatureLineWrapper line in this.GradingFamily.ChildFeatureLines)
            {
                // Saved child items receive this view model's shared collections, so every row
                // sees the same surface list and the same two fixed line entries.
                line.AllSurfaces = this.AllSurfaces;
                line.AllLines = this.AllLines;

                // Line-targeting methods list the two fixed entries and show SelectedTargetSetting
                // as the current target. Every other method lists surfaces and shows
                // SelectedSurface. CopyChildFeatureLine applies the same rule to copied rows.
                if (line.SelectedMethod == MethodSelectionEnum.TargetFeatureLines || line.SelectedMethod == MethodSelectionEnum.SlopeToPolyline)
                {
                    line.SelectedTarget = line.SelectedTargetSetting;

                    foreach (ComboBoxItemSurface item in this.AllLines)
                    {
                        line.TargetOptions.Add(item);
                    }
                }
                else
                {
                    line.SelectedTarget = line.SelectedSurface;

                    foreach (ComboBoxItemSurface item in this.AllSurfaces)
                    {
                        line.TargetOptions.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// RelayCommand method associated with ParentLineSelectionCommand
        /// </summary>
        /// <param name="obj">None</param>
        private void ParentLineSelection(object obj)
        {
            // Exceptions from either selection path are shown in a message box instead of
            // propagating, which is the pattern the command handlers follow.
            try
            {
                #region Call the appropriate line selection method based on Line(s) Selection Method radio buttons
                // Only SelectInDrawing and LineFilters start a selection. Any other option value
                // leaves the parent list unchanged, but the flag below is still recomputed.
                if (this.GradingFamily.SelectedFilterOption == FilterSelectionEnum.SelectInDrawing)
                {
                    SelectParentFeatureLinesFromDrawing();
                }
                else if (this.GradingFamily.SelectedFilterOption == FilterSelectionEnum.LineFilters)
                {
                    // The filter path replaces the parent list as a whole, whereas the drawing
                    // path only appends new lines to it.
                    OpenParentLineFilter();
                }
                #endregion

                #region Check to see if the selected line(s) is multiple and set the flag accordingly.
                // The flag is recomputed from the list after selection, so it also turns false
                // when a filter returns one line or none.
                if (this.GradingFamily.ParentFeatureLines.Count > 1)
                {
                    this.GradingFamily.HasMultipleParentLines = true;
                }
                else
                {
                    this.GradingFamily.HasMultipleParentLines = false;
                }
                #endregion
            }
            catch (Exception exc)
            {
                Common.ShowException(exc, Strings.EXCEPTION_CAPTION_CONST, null);
            }
        }

        /// <summary>
        /// RelayCommand method associated with ClearParentLineSelectionCommand
        /// </summary>
        /// <param name="obj">None</param>
        private void ClearParentLineSelection(object obj)
        {
            try
            {
                #region Clear parent line ObservableCollection and station option settings as well
                // Station objects are cleared along with the handles because each is tied to a
                // parent line through ParentLineHandle, and they would otherwise describe lines
                // that are no longer selected.
                this.GradingFamily.ParentFeatureLines.Clear();
                this.GradingFamily.StationOptionSettings.ParentLineStationObjects.Clear();
                #endregion
                // With no parent line, the range collapses to 0 to 0 and stationing falls back to
                // Full.
                this.GradingFamily.MinRange = 0;
                this.GradingFamily.MaxRange = 0;
                this.GradingFamily.SelectedStationingOption = StationingSelectionEnum.Full;

                #region Clear ObservableCollection of selected child feature lines and update count of lines to create
                // Child lines are dropped only for GradeExisting with filter selection, because
                // elsewhere in this class that list is rebuilt from the filter and the parent
                // stations. Child lines picked by hand are kept.
                if (this.GradingFamily.SelectedLinesToGradeOption == LinesToGradeEnum.GradeExisting && this.GradingFamily.SelectedPerpChildFilterOption == FilterSelectionEnum.LineFilters)
                {
                    this.GradingFamily.SelectedChildFeatureLines.Clear();
                }

                this.GradingFamily.LinesToCreateCount = GradingFamilyWrapper.UpdatePerpLineCount(this.GradingFamily.SelectedStationingOption, this.GradingFamily.MinRange, this.GradingFamily.MaxRange, this.GradingFamily.StationOptionSettings, this.GradingFamily.ParentFeatureLines, this.GradingFamily.ChildFeatureLines, this.GradingFamily.SelectedLinesToGradeOption, this.GradingFamily.SelectedChildFeatureLines);
                #endregion
            }
            catch (Exception exc)
            {
                Common.ShowException(exc, Strings.EXCEPTION_CAPTION_CONST, null);
            }
        }

        /// <summary>
        /// RelayCommand method associated with RangeSelectionMethodChangedCommand
        /// </summary>
        /// <param name="obj">None</param>
        private void RangeSelectionMethodChanged(object obj)
        {
            #region Refresh Selected Child Feature Line count if line creation method is Grade Existing
            try
            {
                // Get child feature line based on filter settings if line creation option is Grade Existing
                if (this.GradingFamily.SelectedLinesToGradeOption != LinesToGradeEnum.CreateNew)
                {
                    // The outer test admits any option other than CreateNew, and the inner test
                    // narrows the refresh to GradeExisting with filter selection.
                    if (this.GradingFamily.SelectedLinesToGradeOption == LinesToGradeEnum.GradeExisting && this.GradingFamily.SelectedPerpChildFilterOption == FilterSelectionEnum.LineFilters)
                    {
                        // This is the two-step refresh used throughout this class. The filter
                        // result is stored first, so the family passed to
                        // GetParentFeatureLineStationsPerpendicular already holds it, and that
                        // call's result then replaces the list.
                        this.GradingFamily.SelectedChildFeatureLines = AutoGrader.GetPerpChildFeatureLinesFromFilter(this.GradingFamily.PerpChildFilterOptionSettings);
                        this.GradingFamily.SelectedChildFeatureLines = AutoGrader.GetParentFeatureLineStationsPerpendicular(this.GradingFamily);
                    }
                }

                // The count is recomputed even for CreateNew, where only the stationing choice has
                // changed.
                this.GradingFamily.LinesToCreateCount = GradingFamilyWrapper.UpdatePerpLineCount(this.GradingFamily.SelectedStationingOption, this.GradingFamily.MinRange, this.GradingFamily.MaxRange, this.GradingFamily.StationOptionSettings, this.GradingFamily.ParentFeatureLines, this.GradingFamily.ChildFeatureLines, this.GradingFamily.SelectedLinesToGradeOption, this.GradingFamily.SelectedChildFeatureLines);
            }
            catch (Exception exc)
            {
                Common.ShowException(exc, Strings.EXCEPTION_CAPTION_CONST, null);
            }
            #endregion
        }

        /// <summary>
        /// RelayCommand method associated with SelectMinStationByUserCommand
        /// </summary>
        /// <param name="obj">None</param>
        private void SelectMinStationByUser(object obj)
        {
            try
            {
                // SelectStationByUser receives all parent lines. The picked station is stored as
                // MinRange, and the line count is not recomputed here.
                double minStation = AutoGrader.SelectStationByUser(this.GradingFamily.ParentFeatureLines);
                this.GradingFamily.MinRange = minStation;
            }
            catch (Exception exc)
            {
                Common.ShowException(exc, Strings.EXCEPTION_CAPTION_CONST, null);
            }
        }

        /// <summary>
        /// RelayCommand method associated with SelectMaxStationByUserCommand
        /// </summary>
        /// <param name="obj">None</param>
        private void SelectMaxStationByUser(object obj)
        {
            try
            {
                // Uses the same picker as the minimum; the picked station becomes MaxRange, again
                // without recounting.
                double maxStation = AutoGrader.SelectStationByUser(this.GradingFamily.ParentFeatureLines);
                this.GradingFamily.MaxRange = maxStation;
            }
            catch (Exception exc)
            {
                Common.ShowException(exc, Strings.EXCEPTION_CAPTION_CONST, null);
            }
        }

        /// <summary>
        /// RelayCommand method associated with LinesToGradeMethodChangedCommand.
        /// </summary>
        /// <param name="obj">None</param>
        private void LinesToGradeMethodChanged(object obj)
        {
        }

        /// <summary>
        /// RelayCommand method associated with OpenChildFormattingCommand
        /// </summary>
        /// <param name="obj">None</param>
        private void OpenChildFormatting(object obj)
        {
            #region Open the Child Formatting window in edit mode
            try
            {
                // Create child feature line collection
                ObservableCollection<ChildFeatureLine> copy = ChildFeatureLineWrapper.ConvertFromChildFeatureLineWrapperCollectionToModel(this.GradingFamily.ParallelConnectingLines);
                ObservableCollection<ChildFeatureLineWrapper> lines = new ObservableCollection<ChildFeatureLineWrapper>();

                foreach (ChildFeatureLine line in copy)
                {
                    ChildFeatureLineWrapper childFeatureLine = new ChildFeatureLineWrapper(line, this.GradingFamily);
                    lines.Add(childFeatureLine);
                }

                // The default template is placed at index 0 of the same list so the window edits
                // it alongside the parallel lines. The template object itself is inserted, not a
                // rebuilt one.
                lines.Insert(0, this.GradingFamily.DefaultChildLineTemplate);

                // Create child formatting view model and child formatting window
                ChildFormattingViewModel viewmodel = new ChildFormattingViewModel(lines, this.GradingFamily.GradingType);
                ChildFormattingWindow window = new ChildFormattingWindow(viewmodel);
                
                // Show the child formatting window modally and wait for result
                if (window.ShowDialog() == true)
                {
                    // On OK, index 0 is taken back as the template and removed. The remaining
                    // entries are exactly the parallel lines, and they become the family's list.
                    this.GradingFamily.DefaultChildLineTemplate = viewmodel.ChildFeatureLines[0];
                    viewmodel.ChildFeatureLines.RemoveAt(0);
                    this.GradingFamily.ParallelConnectingLines = viewmodel.ChildFeatureLines;

                    foreach (ChildFeatureLineWrapper line in GradingFamily.ParallelConnectingLines)
                    {
                        // Each returned parallel line refreshes its own anchor options, passing
                        // itself as the argument.
                        line.UpdateAnchorOptions(line);
                    }
                }
            }
            catch (Exception exc)
            {
                Common.ShowException(exc, Strings.EXCEPTION_CAPTION_CONST, null);
            }
            #endregion
        }

        /// <summary>
        /// RelayCommand method associated with OpenChildStationSettingsCommand
        /// </summary>
        /// <param name="obj">None</param>
        private void OpenChildStationSettings(object obj)
        {
            #region Open the Station Options window
            try
            {
                // Station settings need at least one parent line. Without one, only a message is
                // shown and the count is left as it was.
                if (this.GradingFamily.ParentFeatureLines.Count > 0)
                {
                    // Remove stations outside of the range if the stationing option is set to range.
                    if (this.GradingFamily.SelectedStationingOption == StationingSelectionEnum.Range)
                    {
                        foreach (ParentLineStationObject line in this.GradingFamily.StationOptionSettings.ParentLineStationObjects)
                        {
                            // Walking backwards keeps the loop index valid after an element is
                            // removed.
                            for (int i = line.StationValues.Count - 1; i >= 0; i--)
                            {
                                double station = line.StationValues[i];
                                if (station < this.GradingFamily.MinRange || station > this.GradingFamily.MaxRange)
                                {
                                    line.StationValues.Remove(station);
                                }
                            }
                        }
                    }

                    // Create a wrapper object for each station option settings.
                    StationOptionSettingsWrapper clonedStationOptions = new StationOptionSettingsWrapper((StationOptionSettingsWrapper.ConvertFromStationOptionSettingsWrapperToModel(this.GradingFamily.StationOptionSettings)));

                    // Create a window object and pass the station option settings as well as the MinRange and MaxRange values.
                    StationSettingsViewModel viewModel;
                    // Full stationing passes NaN for both bounds, while Range passes the current
                    // MinRange and MaxRange.
                    if (this.GradingFamily.SelectedStationingOption == StationingSelectionEnum.Full)
                    {
                        viewModel = new StationSettingsViewModel(clonedStationOptions, double.NaN, double.NaN);
                    }
                    else
                    {
                        viewModel = new StationSettingsViewModel(clonedStationOptions, this.GradingFamily.MinRange, this.GradingFamily.MaxRange);
                    }

                    // Show the station option settings window modally and update the current station settings.
                    if (Application.ShowModalWindow(new TELBEZO.CIM.AutoGrader.Windows.StationsWindow(viewModel)) == true)
                    {
                        // On OK, the edited wrapper writes back to its model first and then
                        // becomes the family's station settings.
                        StationOptionSettingsWrapper.UpdateStationOptionSettingsModel(viewModel.StationOptionSettings);
                        this.GradingFamily.StationOptionSettings = viewModel.StationOptionSettings;

                        // Select all parent feature lines again as user may change the type of station options which will uncheck unselected parent feature lines.
                        if (this.GradingFamily.StationOptionSettings.ParentLineStationObjects.Count > this.GradingFamily.ParentFeatureLines.Count)
                        {
                            foreach (ParentLineStationObject parentLine in this.GradingFamily.StationOptionSettings.ParentLineStationObjects)
                            {
                                // A handle already in the parent list is left as it is, so
                                // repeated OKs do not grow the list.
                                if (!this.GradingFamily.ParentFeatureLines.Contains(parentLine.ParentLineHandle))
                                {
                                    this.GradingFamily.ParentFeatureLines.Add(parentLine.ParentLineHandle);
                                }
                            }
                        }
                    }

                    // The count is recomputed whether or not the window returned OK, since the
                    // range trim above may already have changed the stations.
                    this.GradingFamily.LinesToCreateCount = GradingFamilyWrapper.UpdatePerpLineCount(this.GradingFamily.SelectedStationingOption, this.GradingFamily.MinRange, this.GradingFamily.MaxRange, this.GradingFamily.StationOptionSettings, this.GradingFamily.ParentFeatureLines, this.GradingFamily.ChildFeatureLines, this.GradingFamily.SelectedLinesToGradeOption, this.GradingFamily.SelectedChildFeatureLines);
                }
                else
                {
                    // Run shows this same message when no parent line is selected.
                    MessageBox.Show(Strings.OPEN_STATION_SETTINGS_PERP_CONST);
                }
            }
            catch (Exception exc)
            {
                Common.ShowException(exc, Strings.EXCEPTION_CAPTION_CONST, null);
            }
            #endregion
        }

        /// <summary>
        /// RelayCommand method associated with ChildLineSelectionCommand
        /// </summary>
        /// <param name="obj">None</param>
        private void ChildLineSelection(object obj)
        {
            #region Call the appropriate child line selection method based on Child Lines(s) Selection Method radio buttons
            try
            {
                // Works like parent selection but is driven by SelectedPerpChildFilterOption. No
                // recount is done here, because both called methods recompute the count whenever
                // they change the list.
                if (this.GradingFamily.SelectedPerpChildFilterOption == FilterSelectionEnum.SelectInDrawing)
                {
                    SelectChildLinesFromDrawing();
                }
                else if (this.GradingFamily.SelectedPerpChildFilterOption == FilterSelectionEnum.LineFilters)
                {
                    OpenChildLineFilter();
                }
            }
            catch (Exception exc)
            {
                Common.ShowException(exc, Strings.EXCEPTION_CAPTION_CONST, null);
            }
            #endregion
        }

        /// <summary>
        /// RelayCommand method associated with TargetLineSelectionCommand
        /// </summary>
        /// <param name="obj">None</param>
        private void TargetLineSelection(object obj)
        {
            try
            {
                #region Opens (or calls) the appropriate target line selection method, depending on SelectedTarget child property
                // SelectedTarget holds one of the two fixed handles from AllLines. Handle 0 picks
                // lines in the drawing, handle 1 opens the filter that matches the row's method,
                // and any other handle does nothing.
                if (this.SelectedChildFeatureLine.SelectedTarget == new Handle(0))
                {
                    SelectTargetLinesFromDrawing();
                }
                else if (this.SelectedChildFeatureLine.SelectedTarget == new Handle(1))
                {
                    // With handle 1, only the two line-targeting methods have a filter window;
                    // other methods do nothing.
                    if (this.SelectedChildFeatureLine.SelectedMethod == MethodSelectionEnum.TargetFeatureLines)
                    {
                        OpenTargetFeatureLineFilter();
                    }
                    else if (this.SelectedChildFeatureLine.SelectedMethod == MethodSelectionEnum.SlopeToPolyline)
                    {
                        OpenTargetPolylineFilter();
                    }
                }
                #endregion
            }
            catch (Exception exc)
            {
                Common.ShowException(exc, Strings.EXCEPTION_CAPTION_CONST, null);
            }
        }

        /// <summary>
        /// RelayCommand method associated with ClearTargetLineSelectionCommand
        /// </summary>
        /// <param name="obj">None</param>
        private void ClearTargetLineSelection(object obj)
        {
            // Only the selected row's target list is emptied. Its filter settings and
            // SelectedTargetSetting stay, so Run refills the list from the filter when that
            // setting is handle 1.
            try
            {
                // Clear the currently selected child feature line ObservableCollection
                this.SelectedChildFeatureLine.TargetLines.Clear();
            }
            catch (Exception exc)
            {
                Common.ShowException(exc, Strings.EXCEPTION_CAPTION_CONST, null);
            }
        }

        /// <summary>
        /// RelayCommand method associated with OpenGradeExistingSettingsCommand
        /// </summary>
        /// <param name="obj">None</param>
        private void OpenGradeExistingSettings(object obj)
        {
            #region Open the existing settings window and update the grading family settings model
            // The window edits a new wrapper built from the model form of the current
            // grade-existing settings. If the window is cancelled, the family keeps its own
            // object.
            try
            {
                // Create a wrapper object for grade existing settings.
                PerpendicularGradeExistingViewModel viewmodel = new PerpendicularGradeExistingViewModel(new GradeExistingSettingsWrapper(GradeExistingSettingsWrapper.ConvertFromGradeExistingSettingsWrapperToModel(this.GradingFamily.GradeExistingSettings)));

                // Create the PerpExistingSettingsWindow, with view model as argument
                PerpendicularGradeExistingSettingsWindow window = new PerpendicularGradeExistingSettingsWindow(viewmodel);

                // Show the grade existing settings window modally and update the settings
                if (Autodesk.AutoCAD.ApplicationServices.Core.Application.ShowModalWindow(window) == true)
                {
                    // The model is updated before the wrapper is adopted. The child line list is
                    // then rebuilt with the two-step filter and stations refresh, without checking
                    // the child selection option, and the count follows.
                    GradeExistingSettingsWrapper.UpdateGradeExistingSettingsModel(viewmodel.GradeExistingSettings);
                    this.GradingFamily.GradeExistingSettings = viewmodel.GradeExistingSettings;

                    // Update the selected child feature line list
                    this.GradingFamily.SelectedChildFeatureLines = AutoGrader.GetPerpChildFeatureLinesFromFilter(this.GradingFamily.PerpChildFilterOptionSettings);
                    this.GradingFamily.SelectedChildFeatureLines = AutoGrader.GetParentFeatureLineStationsPerpendicular(this.GradingFamily);

                    // Refresh Selected Child Feature count 
                    this.GradingFamily.LinesToCreateCount = GradingFamilyWrapper.UpdatePerpLineCount(this.GradingFamily.SelectedStationingOption, this.GradingFamily.MinRange, this.GradingFamily.MaxRange, this.GradingFamily.StationOptionSettings, this.GradingFamily.ParentFeatureLines, this.GradingFamily.ChildFeatureLines, this.GradingFamily.SelectedLinesToGradeOption, this.GradingFamily.SelectedChildFeatureLines);

                }
            }
            catch (Exception exc)
            {
                Common.ShowException(exc, Strings.EXCEPTION_CAPTION_CONST, null);
            }
            #endregion
        }

        /// <summary>
        /// RelayCommand method associated with ClearChildLineSelectionCommand
        /// </summary>
        /// <param name="obj">None</param>
        private void ClearChildLineSelection(object obj)
        {
            #region Removes selected child feature lines, if any
            try
            {
                // The chosen existing lines are emptied whatever the selection option. In filter
                // mode they return on the next refresh that reruns the child filter.
                this.GradingFamily.SelectedChildFeatureLines.Clear();

                // Also update the count of new lines to be created
                this.GradingFamily.LinesToCreateCount = GradingFamilyWrapper.UpdatePerpLineCount(this.GradingFamily.SelectedStationingOption, this.GradingFamily.MinRange, this.GradingFamily.MaxRange, this.GradingFamily.StationOptionSettings, this.GradingFamily.ParentFeatureLines, this.GradingFamily.ChildFeatureLines, this.GradingFamily.SelectedLinesToGradeOption, this.GradingFamily.SelectedChildFeatureLines);
            }
            catch (Exception exc)
            {
                Common.ShowException(exc, Strings.EXCEPTION_CAPTION_CONST, null);
            }
            #endregion
        }

        /// <summary>
        /// RelayCommand method associated with OpenDaylightFrequencySettingsCommand
        /// </summary>
        /// <param name="obj">None</param>
        private void OpenDaylightFrequencySettings(object obj)
        {
            #region Show Add Target As Breakline Window
            try
            {
                // The window starts from the selected row's current AddTargetAsBreakline value.
                AddTargetAsBreaklineWindow window = new AddTargetAsBreaklineWindow(this.SelectedChildFeatureLine.DaylightFrequencySettings.AddTargetAsBreakline);

                // Any result other than true leaves the row's setting unchanged.
                if (window.ShowDialog() == true)
                {
                    // The new value is read from the window's DataContext, which must be its
                    // nested AddTargetAsBreaklineViewModel for the cast to yield an object.
                    AddTargetAsBreaklineWindow.AddTargetAsBreaklineViewModel viewmodel = window.DataContext as AddTargetAsBreaklineWindow.AddTargetAsBreaklineViewModel;

                    this.SelectedChildFeatureLine.DaylightFrequencySettings.AddTargetAsBreakline = viewmodel.AddTargetAsBreakline; 
                }
            }
            catch (Exception exc)
            {
                Common.ShowException(exc, Strings.EXCEPTION_CAPTION_CONST, null);
            }
            #endregion
        }

        /// <summary>
        /// RelayCommand method associated with AddCreateParallelFormatCommand
        /// </summary>
        /// <param name="obj">None</param>
        private void AddCreateParallelFormat(object obj)
        {
            #region Adds or removes parallel child formatting item for the selected grading child item based on the value of checkbox
            try
            {
                // The CreateParallelLine value already stored on the row decides whether a
                // parallel entry is added or removed.
                if (this.SelectedChildFeatureLine != null)
                {
                    // Find the selected row item in the data grid (ChildFeatureLines)
                    int index = this.GradingFamily.ChildFeatureLines.IndexOf(this.SelectedChildFeatureLine);
                    // The row is looked up by its index in the grid, which yields the selected row
                    // itself.
                    ChildFeatureLineWrapper childLine = this.GradingFamily.ChildFeatureLines[index];

                    // Get the CreateParallelLine value for that row, to check if it is selected or not
                    if (childLine.CreateParallelLine == true)
                    {
                        // The new parallel entry takes its name from the row and its Style, Layer
                        // and Site from the default template.
                        ChildFeatureLineWrapper templateChildLine = this.GradingFamily.DefaultChildLineTemplate;

                        // Add new ChildFeatureLineWrapper
                        ChildFeatureLineWrapper newLine = new ChildFeatureLineWrapper(new ChildFeatureLine()
                        {
                            GradingChildName = childLine.GradingChildName,
                            Style = templateChildLine.Style,
                            Layer = templateChildLine.Layer,
                            Site = templateChildLine.Site
                        },
                        this.GradingFamily);

                        // Parallel entries are kept in the order of the checked rows, so the
                        // insert position is the selected row's rank among checked rows. For
                        // example, rows A checked, B unchecked and C just checked give [A, C], so
                        // insertIndex is 1 and C's entry goes after A's.
                        List<ChildFeatureLineWrapper> parallelLines = new List<ChildFeatureLineWrapper>();

                        // Filter out grading child items that has CreateParallelLine checked
                        foreach (ChildFeatureLineWrapper line in this.GradingFamily.ChildFeatureLines)
                        {
                            if (line.CreateParallelLine)
                            {
                                parallelLines.Add(line);
                            }
                        }

                        // Get index of filtered list and insert the new ChildFeatureLineWrapper into the ParallelConnectingLines list
                        int insertIndex = parallelLines.IndexOf(this.SelectedChildFeatureLine);
                        this.GradingFamily.ParallelConnectingLines.Insert(insertIndex, newLine);
                    }
                    else
                    {
                        // Remove the parallel child item that matches the selected child item name
                        ChildFeatureLineWrapper toRemove = this.GradingFamily.ParallelConnectingLines.Where(line => line.GradingChildName == childLine.GradingChildName).FirstOrDefault();
                        if (toRemove != null)
                        {
                            // Nothing is removed when no parallel entry carries that name.
                            this.GradingFamily.ParallelConnectingLines.Remove(toRemove);
                        }
                    }

                    // Update count of new lines to be created
                    this.GradingFamily.LinesToCreateCount = GradingFamilyWrapper.UpdatePerpLineCount(this.GradingFamily.SelectedStationingOption, this.GradingFamily.MinRange, this.GradingFamily.MaxRange, this.GradingFamily.StationOptionSettings, this.GradingFamily.ParentFeatureLines, this.GradingFamily.ChildFeatureLines, this.GradingFamily.SelectedLinesToGradeOption, this.GradingFamily.SelectedChildFeatureLines);
                }
            }
            catch (Exception exc)
            {
                Common.ShowException(exc, Strings.EXCEPTION_CAPTION_CONST, null);
            }
            #endregion
        }

        /// <summary>
        /// RelayCommand method associated with AddChildFeatureLineCommand
        /// </summary>
        /// <param name="obj">None</param>
        private void AddChildFeatureLine(object obj)
        {
            #region Adds a default perpendicular child feature line item
            try
            {
                // New names start with "Perpendicular " with a trailing space. If that name is
                // taken, the loop tries "Perpendicular 2", "Perpendicular 3" and so on. For
                // example, with "Perpendicular " and "Perpendicular 2" present, count reaches 2
                // and the name becomes "Perpendicular 3".
                string strName = "Perpendicular ";
                int count = 0;

                #region Set the name for the line item
                bool exists = this.GradingFamily.ChildFeatureLines.Any(line => line.GradingChildName == strName);
                // The loop runs only when the base name itself exists, so after the base-named row
                // is removed the next new row takes the base name again, even if numbered names
                // remain.
                if (exists)
                {
                    bool nameAccepted = false;
                    while (!nameAccepted)
                    {
                        count++;

                        strName = "Perpendicular " + (count + 1);
                        nameAccepted = this.GradingFamily.ChildFeatureLines.Any(childLine => childLine.GradingChildName == strName) ? false : true;
                    }
                }
                #endregion

                // Get the template stored in panel
                ChildFeatureLineWrapper templateChildLine = this.GradingFamily.DefaultChildLineTemplate;

                // Add new ChildFeatureLineWrapper
                ChildFeatureLine childModel = new ChildFeatureLine()
                {
                    GradingChildName = strName,
                    Style = templateChildLine.Style,
                    Layer = templateChildLine.Layer,
                    Site = templateChildLine.Site,
                };

                // Set the Anchor Option for the new line to the last child line item created
                if (this.GradingFamily.ChildFeatureLines.Count > 0)
                {
                    // A new row anchors to the row that is currently last, or to "Parent Line"
                    // when the grid is empty, which matches the first entry of AnchorOptions.
                    childModel.Anchor = this.GradingFamily.ChildFeatureLines[this.GradingFamily.ChildFeatureLines.Count - 1].GradingChildName;
                }
                else
                {
                    childModel.Anchor = "Parent Line";
                }

                ChildFeatureLineWrapper newLine = new ChildFeatureLineWrapper(childModel, this.GradingFamily);
                // The new row shares the view model's collections and gets surfaces as its target
                // options, as the constructor does for rows without a line-targeting method.
                newLine.AllSurfaces = this.AllSurfaces;
                newLine.AllLines = this.AllLines;

                foreach (ComboBoxItemSurface item in AllSurfaces)
                {
                    newLine.TargetOptions.Add(item);
                }

                // The row is appended at the end, which is why its anchor was taken from the
                // previous last row.
                this.GradingFamily.ChildFeatureLines.Add(newLine);

                // Make the selected row item, newLine
                SelectedChildFeatureLine = newLine;

                // Update Anchor options
                foreach (ChildFeatureLineWrapper line in this.GradingFamily.ChildFeatureLines)
                {
                    // After the grid changes, every row refreshes its anchor options, passing
                    // itself as the argument.
                    line.UpdateAnchorOptions(line);
                }

                // Update the number of lines to create
                this.GradingFamily.LinesToCreateCount = GradingFamilyWrapper.UpdatePerpLineCount(this.GradingFamily.SelectedStationingOption, this.GradingFamily.MinRange, this.GradingFamily.MaxRange, this.GradingFamily.StationOptionSettings, this.GradingFamily.ParentFeatureLines, this.GradingFamily.ChildFeatureLines, this.GradingFamily.SelectedLinesToGradeOption, this.GradingFamily.SelectedChildFeatureLines);

            }
            catch (Exception exc)
            {
                Common.ShowException(exc, Strings.EXCEPTION_CAPTION_CONST, null);
            }
            #endregion
        }

        /// <summary>
        /// RelayCommand method associated with RemoveChildFeatureLineCommand
        /// </summary>
        /// <param name="obj">None</param>
        private void RemoveChildFeatureLine(object obj)
        {
            #region Removes the selected child feature line of data grid
            try
            {
                // The parallel entry is removed first, while SelectedChildFeatureLine still refers
                // to the row and its name.
                if (this.SelectedChildFeatureLine != null)
                {
                    // Assign a value because the selected item will not be known after deletion
                    int index;

                    // Also remove it from the parallel connecting list if CreateParallelLine was checked
                    if (this.SelectedChildFeatureLine.CreateParallelLine == true)
                    {
                        ChildFeatureLineWrapper toRemove = this.GradingFamily.ParallelConnectingLines.Where(line => line.GradingChildName == this.SelectedChildFeatureLine.GradingChildName).FirstOrDefault();
                        if (toRemove != null)
                        {
                            this.GradingFamily.ParallelConnectingLines.Remove(toRemove);
                        }
                    }

                    // The index is taken before removal and then picks the next selection.
                    // Removing the only row selects nothing. Removing index 2 of three leaves a
                    // count of 2, equal to the index, so index 1 is selected. Removing index 0 of
                    // three selects the row that moved into index 0.
                    index = this.GradingFamily.ChildFeatureLines.IndexOf(this.SelectedChildFeatureLine);
                    this.GradingFamily.ChildFeatureLines.Remove(this.SelectedChildFeatureLine);

                    // If there are no more items, set the selected item to null
                    if (this.GradingFamily.ChildFeatureLines.Count == 0)
                    {
                        SelectedChildFeatureLine = null;
                    }
                    // Set the selected index as the last item, if no more items are present
                    else if (this.GradingFamily.ChildFeatureLines.Count == index)
                    {
                        SelectedChildFeatureLine = this.GradingFamily.ChildFeatureLines[index - 1];
                    }
                    // If a child line was removed in between, set the selected index as the item in the same index
                    else
                    {
                        SelectedChildFeatureLine = this.GradingFamily.ChildFeatureLines[index];
                    }

                    // Update Anchor options
                    foreach (ChildFeatureLineWrapper line in this.GradingFamily.ChildFeatureLines)
                    {
                        // Anchor options are refreshed so no row keeps offering the removed row's
                        // name.
                        line.UpdateAnchorOptions(line);
                    }

                    // Update the number of lines to create
                    this.GradingFamily.LinesToCreateCount = GradingFamilyWrapper.UpdatePerpLineCount(this.GradingFamily.SelectedStationingOption, this.GradingFamily.MinRange, this.GradingFamily.MaxRange, this.GradingFamily.StationOptionSettings, this.GradingFamily.ParentFeatureLines, this.GradingFamily.ChildFeatureLines, this.GradingFamily.SelectedLinesToGradeOption, this.GradingFamily.SelectedChildFeatureLines);
                }
            }
            catch (Exception exc)
            {
                Common.ShowException(exc, Strings.EXCEPTION_CAPTION_CONST, null);
            }
            #endregion
        }

        /// <summary>
        /// RelayCommand method associated with CopyChildFeatureLineCommand
        /// </summary>
        /// <param name="obj">None</param>
        private void CopyChildFeatureLine(object obj)
        {
            #region Copies the selected row item into a new item in the datagrid
            try
            {
                if (this.SelectedChildFeatureLine != null)
                {
                    // Add the new copied row item into the ParallelConnectingLines if selected child line has CreateParallelLine value set
                    if (this.SelectedChildFeatureLine.CreateParallelLine == true)
                    {
                        // A checked row's parallel entry is copied too, with COPY_CONST appended
                        // to its name. The copy is added at the end of the parallel list, not next
                        // to the original.
                        ChildFeatureLineWrapper cloneParallelChildLine = this.GradingFamily.ParallelConnectingLines.Where(line => line.GradingChildName == this.SelectedChildFeatureLine.GradingChildName).FirstOrDefault();
                        if (cloneParallelChildLine != null)
                        {
                            ChildFeatureLineWrapper newParallelLine = new ChildFeatureLineWrapper(new ChildFeatureLine()
                            {
                                GradingChildName = cloneParallelChildLine.GradingChildName + Strings.COPY_CONST,
                                Style = cloneParallelChildLine.Style,
                                Layer = cloneParallelChildLine.Layer,
                                Site = cloneParallelChildLine.Site
                            },
                            this.GradingFamily);

                            this.GradingFamily.ParallelConnectingLines.Add(newParallelLine);
                        }
                    }

                    // Copy the TargetLines handles into a new ObservableCollection<Handle>
                    ObservableCollection<Handle> convertedTargetLines = new ObservableCollection<Handle>();
                    // Each handle is added to a new collection, so the copy's target list is a
                    // separate collection from the original's.
                    foreach (Handle targetLine in SelectedChildFeatureLine.TargetLines)
                    {
                        convertedTargetLines.Add(targetLine);
                    }

                    // Create a new ChildFeatureLineWrapper based on copied item's properties
                    ChildFeatureLineWrapper newLine = new ChildFeatureLineWrapper()
                    {
                        ParentGradingFamily = this.SelectedChildFeatureLine.ParentGradingFamily,
                        GradingChildName = this.SelectedChildFeatureLine.GradingChildName + Strings.COPY_CONST,
                        Anchor = this.SelectedChildFeatureLine.Anchor,
                        SelectedMethod = this.SelectedChildFeatureLine.SelectedMethod,
                        SelectedSide = this.SelectedChildFeatureLine.SelectedSide,
                        Distance = this.SelectedChildFeatureLine.Distance,
                        Slope = this.SelectedChildFeatureLine.Slope,
                        Elevation = this.SelectedChildFeatureLine.Elevation,
                        SelectedSurface = this.SelectedChildFeatureLine.SelectedSurface,
                        TargetOptions = new ObservableCollection<ComboBoxItemSurface>(),
                        TargetLines = convertedTargetLines,
                        SelectedTargetSetting = this.SelectedChildFeatureLine.SelectedTargetSetting,
                        SelectedTarget = this.SelectedChildFeatureLine.SelectedTarget,
                        AllSurfaces = this.SelectedChildFeatureLine.AllSurfaces,
                        AllLines = this.SelectedChildFeatureLine.AllLines,
                        DaylightFrequencySettings = this.SelectedChildFeatureLine.DaylightFrequencySettings,
                        FilterOptionSettings = new FilterOptionSettingsWrapper(FilterOptionSettingsWrapper.ConvertFromFilterSettingsWrapperToModel(this.SelectedChildFeatureLine.FilterOptionSettings)),
                        CreateParallelLine = this.SelectedChildFeatureLine.CreateParallelLine,
                        MatchDefault = this.SelectedChildFeatureLine.MatchDefault,
                        Style = this.SelectedChildFeatureLine.Style,
                        Layer = this.SelectedChildFeatureLine.Layer,
                        Site = this.SelectedChildFeatureLine.Site
                    };

                    #region Create target options collection based upon new child feature line's SelectedMethod property

                    // Copy the value of SelectedTargetSetting to SelectedTarget (for view purposes), if SelectedMethod is not equal to distance or slope to surface
                    if (newLine.SelectedMethod == MethodSelectionEnum.TargetFeatureLines || newLine.SelectedMethod == MethodSelectionEnum.SlopeToPolyline)
                    {
                        // TargetOptions was set to an empty collection in the initializer, so the
                        // options added on either branch are the only ones the copy has.
                        newLine.SelectedTarget = newLine.SelectedTargetSetting;

                        foreach (ComboBoxItemSurface item in AllLines)
                        {
                            newLine.TargetOptions.Add(item);
                        }
                    }
                    // Copy the value of SelectedSurface to SelectedTarget (for view purposes), if SelectedMethod is equal to distance or slope to surface
                    else
                    {
                        newLine.SelectedTarget = newLine.SelectedSurface;

                        foreach (ComboBoxItemSurface item in AllSurfaces)
                        {
                            newLine.TargetOptions.Add(item);
                        }
                    }
                    #endregion
                    
                    // Add new ChilfFeatureLineWrapper to the ChildFeatureLine collection
                    this.GradingFamily.ChildFeatureLines.Add(newLine);

                    // Make the selected row item, newLine
                    SelectedChildFeatureLine = newLine;

                    // Update Anchor options
                    foreach (ChildFeatureLineWrapper line in this.GradingFamily.ChildFeatureLines)
                    {
                        // Anchor options are refreshed so every row can offer the copy's name.
                        line.UpdateAnchorOptions(line);
                    }

                    // Update the number of lines to create, oNLY IF the copied child line has CreateParallelLine value set
                    if (newLine.CreateParallelLine == true)
                    {
                        // The count is recomputed only when the copy has CreateParallelLine set;
                        // other copies leave LinesToCreateCount as it was.
                        this.GradingFamily.LinesToCreateCount = GradingFamilyWrapper.UpdatePerpLineCount(this.GradingFamily.SelectedStationingOption, this.GradingFamily.MinRange, this.GradingFamily.MaxRange, this.GradingFamily.StationOptionSettings, this.GradingFamily.ParentFeatureLines, this.GradingFamily.ChildFeatureLines, this.GradingFamily.SelectedLinesToGradeOption, this.GradingFamily.SelectedChildFeatureLines);
                    }
                }
            }
            catch (Exception exc)
            {
                Common.ShowException(exc, Strings.EXCEPTION_CAPTION_CONST, null);
            }
            #endregion
        }

        /// <summary>
        /// RelayCommand method associated for MoveUpChildFeatureLineCommand
        /// </summary>
        /// <param name="obj">None</param>
        private void MoveUpChildFeatureLine(object obj)
        {
            #region Moves a row item up by one index
            try
            {
                if (this.SelectedChildFeatureLine != null)
                {
                    // The row at index 0 stays where it is. Any other row swaps with the one above
                    // through ObservableCollection.Move.
                    if (this.GradingFamily.ChildFeatureLines.IndexOf(this.SelectedChildFeatureLine) != 0)
                    {
                        this.GradingFamily.ChildFeatureLines.Move(this.GradingFamily.ChildFeatureLines.IndexOf(this.SelectedChildFeatureLine), this.GradingFamily.ChildFeatureLines.IndexOf(this.SelectedChildFeatureLine) - 1);
                    }

                    // Update Anchor options
                    foreach (ChildFeatureLineWrapper line in this.GradingFamily.ChildFeatureLines)
                    {
                        // Anchor options are refreshed even when nothing moved.
                        line.UpdateAnchorOptions(line);
                    }

                    //  Also move it in the ParenConnectingLines collection
                    if (this.SelectedChildFeatureLine.CreateParallelLine == true)
                    {
                        // The matching parallel entry moves up one place in its own list, checked
                        // only against that list's first index, whether or not the row itself
                        // moved.
                        ChildFeatureLineWrapper moveParallelLine = this.GradingFamily.ParallelConnectingLines.Where(line => line.GradingChildName == this.SelectedChildFeatureLine.GradingChildName).FirstOrDefault();
                        if (moveParallelLine != null)
                        {
                            if (this.GradingFamily.ParallelConnectingLines.IndexOf(moveParallelLine) != 0)
                            {
                                this.GradingFamily.ParallelConnectingLines.Move(this.GradingFamily.ParallelConnectingLines.IndexOf(moveParallelLine), this.GradingFamily.ParallelConnectingLines.IndexOf(moveParallelLine) - 1);
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                Common.ShowException(exc, Strings.EXCEPTION_CAPTION_CONST, null);
            }
            #endregion
        }

        /// <summary>
        /// RelayCommand method associated for MoveDownChildFeatureLineCommand
        /// </summary>
        /// <param name="obj">None</param>
        private void MoveDownChildFeatureLine(object obj)
        {
            #region Moves a row item down by one index
            try
            {
                if (this.SelectedChildFeatureLine != null)
                {
                    // The last row stays where it is. Any other row swaps with the one below.
                    if (this.GradingFamily.ChildFeatureLines.IndexOf(this.SelectedChildFeatureLine) != this.GradingFamily.ChildFeatureLines.Count - 1)
                    {
                        this.GradingFamily.ChildFeatureLines.Move(this.GradingFamily.ChildFeatureLines.IndexOf(this.SelectedChildFeatureLine), this.GradingFamily.ChildFeatureLines.IndexOf(this.SelectedChildFeatureLine) + 1);
                    }

                    // Update Anchor options
                    foreach (ChildFeatureLineWrapper line in this.GradingFamily.ChildFeatureLines)
                    {
                        line.UpdateAnchorOptions(line);
                    }

                    //  Also move it in the ParenConnectingLines collection
                    if (this.SelectedChildFeatureLine.CreateParallelLine == true)
                    {
                        // The paired parallel entry moves down one place unless it is already last
                        // in its own list.
                        ChildFeatureLineWrapper moveParallelLine = this.GradingFamily.ParallelConnectingLines.Where(line => line.GradingChildName == this.SelectedChildFeatureLine.GradingChildName).FirstOrDefault();
                        if (moveParallelLine != null)
                        {
                            if (this.GradingFamily.ParallelConnectingLines.IndexOf(moveParallelLine) != this.GradingFamily.ParallelConnectingLines.Count - 1)
                            {
                                this.GradingFamily.ParallelConnectingLines.Move(this.GradingFamily.ParallelConnectingLines.IndexOf(moveParallelLine), this.GradingFamily.ParallelConnectingLines.IndexOf(moveParallelLine) + 1);
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                Common.ShowException(exc, Strings.EXCEPTION_CAPTION_CONST, null);
            }
            #endregion
        }

        /// <summary>
        /// RelayCommand method associated with RunCommand
        /// </summary>
        /// <param name="obj">None</param>
        private void Run(object obj)
        {
            #region Cast the object passed as buttons are present on the form instead of the view model
            // The command parameter must be the PerpendicularGradingFamilyWindow, because the
            // handler enables and disables that window's btnRun, btnSaveAndClose and btnCancel
            // directly.
            PerpendicularGradingFamilyWindow view = obj as PerpendicularGradingFamilyWindow;
            #endregion

            try
            {
                // With no parent line or no child item, only a message is shown, and the buttons
                // are still re-enabled at the end.
                if (this.GradingFamily.ParentFeatureLines.Count > 0)
                {
                    if (this.GradingFamily.ChildFeatureLines.Count > 0)
                    {
                        // canRun collects the result of each check, so one click can show several
                        // messages, and the work below starts only if every check passes. The
                        // GradeExisting check also requires GradingType to be Perpendicular.
                        bool canRun = true;

                        // Grading existing lines requires child feature lines to be selected
                        if (this.GradingFamily.GradingType == GradingTypeEnum.Perpendicular && this.GradingFamily.SelectedLinesToGradeOption == LinesToGradeEnum.GradeExisting && this.GradingFamily.SelectedChildFeatureLines.Count == 0)
                        {
                            canRun = false;
                            MessageBox.Show("No child feature lines are selected to grade. Please select child feature lines or choose to create new lines.");
                        }

                        // Show MessageBox for exception in case there's a surface alignment and a filter option was used for target surface
                        foreach (ChildFeatureLineWrapper childLine in this.GradingFamily.ChildFeatureLines)
                        {
                            // Surface-targeting rows need a surface that is set and differs from
                            // the family's working surface. The first failing row stops the loop,
                            // so later rows are not checked.
                            if (childLine.SelectedMethod == MethodSelectionEnum.DistanceToSurface || childLine.SelectedMethod == MethodSelectionEnum.SlopeToSurface)
                            {
                                // default(Handle) is taken to mean that no surface has been chosen
                                // for the row.
                                if (childLine.SelectedSurface == default(Handle))
                                {
                                    canRun = false;
                                    MessageBox.Show(Strings.MSGBOX_TARGET_SURFACE_NOT_SELECTED_CONST);
                                    break;
                                }
                                else if (childLine.SelectedSurface == this.GradingFamily.SelectedSurface)
                                {
                                    canRun = false;
                                    MessageBox.Show(Strings.MSGBOX_TARGET_SAME_AS_WORKING_SURFACE_CONST);
                                    break;
                                }
                            }
                            else if (childLine.SelectedMethod == MethodSelectionEnum.SlopeToEnd && childLine != this.GradingFamily.ChildFeatureLines.Last())
                            {
                                // A SlopeToEnd row that is not the last row only triggers a
                                // warning. canRun is left unchanged, so the run can still go
                                // ahead.
                                MessageBox.Show("The selected Grading Child item is set to Terminate Line and either has successor child items or is not listed in last, which is incorrect.", "Incorrect Child Item Order for Terminate Method");
                            }
                        }

                        #region Validate line creation options to see if user has selected anything
                        // For CreateNew, at least one station must exist. In Range mode a station
                        // counts only when it lies strictly inside the bounds: with range 10 to
                        // 50, a line whose only stations are 10 and 50 does not qualify, while a
                        // station at 30 would. In Full mode any non-empty station list qualifies.
                        if (this.GradingFamily.SelectedLinesToGradeOption == LinesToGradeEnum.CreateNew)
                        {
                            bool creatationPossible = false;

                            // The first qualifying parent line ends the search, so the remaining
                            // lines are not inspected.
                            foreach (ParentLineStationObject parentLine in this.GradingFamily.StationOptionSettings.ParentLineStationObjects)
                            {
                                if (this.GradingFamily.SelectedStationingOption == StationingSelectionEnum.Range)
                                {
                                    foreach (double station in parentLine.StationValues)
                                    {
                                        if (station > this.GradingFamily.MinRange && station < this.GradingFamily.MaxRange)
                                        {
                                            creatationPossible = true;
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    if (parentLine.StationValues.Count > 0)
                                    {
                                        creatationPossible = true;
                                        break;
                                    }
                                }
                            }

                            if (creatationPossible == false)
                            {
                                canRun = false;
                                MessageBox.Show("Unable to create lines because no stations were found for the selected Parent Line. Please check settings for the stations or select a different parent line.");
                            }
                        }
                        #endregion

                        // The three buttons are disabled before the work starts. They are
                        // re-enabled after the outer branches, or in the catch block if an
                        // exception is thrown.
                        if (canRun)
                        {
                            // Disable execute buttons while action is being executed
                            view.btnRun.IsEnabled = false;
                            view.btnSaveAndClose.IsEnabled = false;
                            view.btnCancel.IsEnabled = false;

                            #region Remove any extra ending/beginning stations from stationvalues found as options are set to range
                            // Unlike the validation above, this trim keeps stations equal to
                            // MinRange or MaxRange and drops only those outside. It edits the
                            // family's station lists in place.
                            if (this.GradingFamily.SelectedStationingOption == StationingSelectionEnum.Range)
                            {
                                foreach (ParentLineStationObject line in this.GradingFamily.StationOptionSettings.ParentLineStationObjects)
                                {
                                    for (int i = line.StationValues.Count - 1; i >= 0; i--)
                                    {
                                        double station = line.StationValues[i];
                                        if (station < this.GradingFamily.MinRange || station > this.GradingFamily.MaxRange)
                                        {
                                            line.StationValues.Remove(station);
                                        }
                                    }
                                }
                            }
                            #endregion

                            #region Update Target lines and convert them to ObservableCollection<Handle>
                            // Line-targeting rows resolve their final handle list here;
                            // surface-targeting rows keep their TargetLines as they are.
                            foreach (ChildFeatureLineWrapper childLine in this.GradingFamily.ChildFeatureLines)
                            {
                                if (childLine.SelectedMethod == MethodSelectionEnum.TargetFeatureLines || childLine.SelectedMethod == MethodSelectionEnum.SlopeToPolyline)
                                {
                                    if (childLine.SelectedTargetSetting == new Handle(0))
                                    {
                                        // Handle 0 means the lines were picked in the drawing, so
                                        // the existing TargetLines are passed through
                                        // FilterComboBoxItemSurfaceGuidNullTargetLines.
                                        childLine.TargetLines = AutoGrader.FilterComboBoxItemSurfaceGuidNullTargetLines(childLine.TargetLines);
                                    }
                                    else if (childLine.SelectedTargetSetting == new Handle(1))
                                    {
                                        // Handle 1 means filter selection, so TargetLines is
                                        // replaced by a fresh FilterCriteria result from the row's
                                        // filter settings, queried with an empty Guid and no
                                        // family name.
                                        childLine.TargetLines = AutoGrader.FilterCriteria(childLine.FilterOptionSettings, Guid.Empty, null, false);
                                    }
                                }
                            }
                            #endregion

                            #region Update the model wrapper itself and underlying GradingFamily object
                            // The wrapper is written back to its model before AutoGrader receives
                            // the family with the surface settings.
                            GradingFamilyWrapper.UpdateFamilyModel(this.GradingFamily);
                            AutoGrader.GetInformationPerpFamilyGuidGrader(this.GradingFamily, _surfaceManagementSettings);
                            #endregion

                            #region Update the parent feature line, child feature line ObservableCollections to have objectidcollection before running the command if the selection method was line filters
                            // Update the parent feature line list 
                            if (this.GradingFamily.SelectedFilterOption == FilterSelectionEnum.LineFilters)
                            {
                                // After the grading call, filter-selected parent lines are queried
                                // again with the family's Guid and name, and the result replaces
                                // the parent list.
                                this.GradingFamily.ParentFeatureLines.Clear();
                                // The filter model is updated from its wrapper before
                                // FilterCriteria reads it.
                                FilterOptionSettingsWrapper.UpdateFilterSettingsModel(this.GradingFamily.FilterOptionSettings);
                                ObservableCollection<Handle> handleListWrapper = AutoGrader.FilterCriteria(this.GradingFamily.FilterOptionSettings, this.GradingFamily.FamilyGuid, this.GradingFamily.FamilyName, false);
                                this.GradingFamily.ParentFeatureLines = handleListWrapper;
                            }

                            // Update the child feature line collection and linecounter as filter creation method was selected
                            if (this.GradingFamily.SelectedPerpChildFilterOption == FilterSelectionEnum.LineFilters)
                            {
                                // Filter-selected child lines are rebuilt with the same two-step
                                // refresh used elsewhere in this class.
                                this.GradingFamily.SelectedChildFeatureLines.Clear();
                                FilterOptionSettingsWrapper.UpdateFilterSettingsModel(this.GradingFamily.PerpChildFilterOptionSettings);
                                ObservableCollection<Handle> handleListWrapper = AutoGrader.GetPerpChildFeatureLinesFromFilter(this.GradingFamily.PerpChildFilterOptionSettings);
                                this.GradingFamily.SelectedChildFeatureLines = handleListWrapper;
                                this.GradingFamily.SelectedChildFeatureLines = AutoGrader.GetParentFeatureLineStationsPerpendicular(this.GradingFamily);

                                // Refresh Selected Child Feature count in case the selected lines were empty
                                double selectedCount = GradingFamilyWrapper.UpdatePerpLineCount(this.GradingFamily.SelectedStationingOption, this.GradingFamily.MinRange, this.GradingFamily.MaxRange, this.GradingFamily.StationOptionSettings, this.GradingFamily.ParentFeatureLines, this.GradingFamily.ChildFeatureLines, this.GradingFamily.SelectedLinesToGradeOption, this.GradingFamily.SelectedChildFeatureLines);
                                // The message appears whenever the recomputed count differs from
                                // the stored count.
                                if (selectedCount != this.GradingFamily.LinesToCreateCount)
                                {
                                    MessageBox.Show("The filter applied to the Child Features returned no lines. Please change the filter or select 'Create new lines' instead of 'Grade existing lines' as the Line(s) Creation option in order to create new child feature lines.");
                                }
                                // The stored count is overwritten with the recomputed count in
                                // either case.
                                this.GradingFamily.LinesToCreateCount = selectedCount;
                            }
                            #endregion
                        }
                    }
                    else
                    {
                        MessageBox.Show("No grading child items were found. Please add at least one grading child item before running.");
                    }
                }
                else
                {
                    MessageBox.Show(Strings.OPEN_STATION_SETTINGS_PERP_CONST);
                }

                // Enable the buttons again
                view.btnRun.IsEnabled = true;
                view.btnSaveAndClose.IsEnabled = true;
                view.btnCancel.IsEnabled = true;
            }
            catch (Exception exc)
            {
                // On an exception, the message is shown and the three buttons are re-enabled so
                // the dialog remains usable.
                Common.ShowException(exc, Strings.EXCEPTION_CAPTION_CONST, null);
                view.btnRun.IsEnabled = true;
                view.btnSaveAndClose.IsEnabled = true;
                view.btnCancel.IsEnabled = true;
            }
        }

        /// <summary>
        /// Populate surface collection
        /// </summary>
        private void PopulateAllSurfacesComboBox()
        {
            // Clear empties the collection currently held, and then the property points to the new
            // collection from GetCurrentDocumentSurfaces, so anything still holding the old
            // reference sees an empty list.
            AllSurfaces.Clear();
            AllSurfaces = AutoGrader.GetCurrentDocumentSurfaces();
        }

        /// <summary>
        /// Populate anchor options
        /// </summary>
        private void PopulateAnchorOptionsComboBox()
        {
            // This fixed first entry matches the anchor that AddChildFeatureLine gives to the
            // first row.
            AnchorOptions.Add("Parent Line");

            if (this.GradingFamily.ChildFeatureLines.Count > 0)
            {
                foreach (ChildFeatureLineWrapper childLine in this.GradingFamily.ChildFeatureLines)
                {
                    AnchorOptions.Add(childLine.GradingChildName);
                }
            }
        }

        /// <summary>
        /// Method that launches when user selects line creation option (CreateNew or GradeExisting)
        /// </summary>
        public void LineCreationMethodChanged()
        {
            // Decides to set "All" or "Range" matrix values for each parent line as StationObjects (if at all parent line(s) are selected)
            if (this.GradingFamily.SelectedLinesToGradeOption == LinesToGradeEnum.CreateNew)
            {
                // Switching to CreateNew drops the chosen existing lines and rebuilds the station
                // objects from all selected parent lines. With no parent line, the station objects
                // are left as they were.
                this.GradingFamily.SelectedChildFeatureLines.Clear();
                if (this.GradingFamily.ParentFeatureLines.Count > 0)
                {
                    // Unlike the drawing and filter pickers, this passes the full parent list to
                    // GetAllMatrixValues.
                    this.GradingFamily.StationOptionSettings.ParentLineStationObjects = StationOptionSettingsWrapper.GetAllMatrixValues(this.GradingFamily, this.GradingFamily.ParentFeatureLines);
                }
            }
            else
            {
                // Get the child line (s) if line creation option is GradeExisting
                this.GradingFamily.SelectedChildFeatureLines.Clear();
                // In GradeExisting mode the list is refilled only for filter selection. With
                // drawing selection it stays empty until lines are picked again.
                if (this.GradingFamily.SelectedPerpChildFilterOption == FilterSelectionEnum.LineFilters)
                {
                    this.GradingFamily.SelectedChildFeatureLines = AutoGrader.GetPerpChildFeatureLinesFromFilter(this.GradingFamily.PerpChildFilterOptionSettings);
                    this.GradingFamily.SelectedChildFeatureLines = AutoGrader.GetParentFeatureLineStationsPerpendicular(this.GradingFamily);
                }
            }

            // Update lines to create count
            this.GradingFamily.LinesToCreateCount = GradingFamilyWrapper.UpdatePerpLineCount(this.GradingFamily.SelectedStationingOption, this.GradingFamily.MinRange, this.GradingFamily.MaxRange, this.GradingFamily.StationOptionSettings, this.GradingFamily.ParentFeatureLines, this.GradingFamily.ChildFeatureLines, this.GradingFamily.SelectedLinesToGradeOption, this.GradingFamily.SelectedChildFeatureLines);
        }

        #region Line Filters and Selectors

        /// <summary>
        /// Appends lines picked in the drawing to the parent list. The current list is passed to
        /// the picker, and a null result leaves the family unchanged.
        /// </summary>
        public void SelectParentFeatureLinesFromDrawing()
        {
            ObservableCollection<Handle> lines = AutoGrader.GetObjectIdPerpParentFeatureLinesGrader(this.GradingFamily.ParentFeatureLines);
            // Check if selectList is null, can occur if user cancels or presses escape in the drawing area
            if (lines != null)
            {
                // Go through the Handle ObservableCollection in reverse (to avoid index out of range exception)
                // and remove items that are already in handleListWrapper. Also add any new items to handleListWrapper
                for (int i = lines.Count - 1; i >= 0; i--)
                {
                    // After the reverse walk, lines holds only handles that were new, and each of
                    // them has been appended to ParentFeatureLines. Handles already present are
                    // dropped from lines instead of being added twice.
                    Handle selectedHandle = lines[i];

                    if (this.GradingFamily.ParentFeatureLines.Contains(selectedHandle))
                    {
                        lines.Remove(selectedHandle);
                    }
                    else
                    {
                        this.GradingFamily.ParentFeatureLines.Add(selectedHandle);
                    }
                }

                // Update Parent Line Selection Count label
                #region Update Parent Line Selection length 
                if (this.GradingFamily.ParentFeatureLines.Count == 1 && lines.Count == 1)
                {
                    // MaxRange is set to the line's length only when the single parent line was
                    // picked just now. Any other outcome, including adding a second line, resets
                    // MaxRange to 0.
                    ObjectId tempId = Application.DocumentManager.MdiActiveDocument.Database.GetObjectId(false, lines[0], 0);

                    using (FeatureLine featureLine = tempId.GetObject(OpenMode.ForRead) as FeatureLine)
                    {
                        // The length is truncated to two decimals. A 2D length of 123.4567 becomes
                        // 12345.67, truncates to 12345 and is stored as 123.45.
                        this.GradingFamily.MaxRange = Math.Truncate(featureLine.Length2D * 100) / 100;
                    }
                }
                else
                {
                    this.GradingFamily.MaxRange = 0;
                }
                #endregion

                // Select the child line (s) if Line Creation option is Grade Existing, as this involves minimum and maximum or full stations and thus
                // this will change the count of child feature lines selected.
                if (this.GradingFamily.SelectedLinesToGradeOption == LinesToGradeEnum.GradeExisting && this.GradingFamily.SelectedPerpChildFilterOption == FilterSelectionEnum.LineFilters)
                {
                    // Child lines chosen by filter depend on the parent stations, so they are
                    // refreshed with the two-step pattern after the parent list changes.
                    this.GradingFamily.SelectedChildFeatureLines = AutoGrader.GetPerpChildFeatureLinesFromFilter(this.GradingFamily.PerpChildFilterOptionSettings);
                    this.GradingFamily.SelectedChildFeatureLines = AutoGrader.GetParentFeatureLineStationsPerpendicular(this.GradingFamily);
                }

                // Finally, update the parent line station settings to have all or range matrix values based on if any line(s) were added
                this.GradingFamily.StationOptionSettings.ParentLineStationObjects = StationOptionSettingsWrapper.GetAllMatrixValues(this.GradingFamily, lines);

                // The count uses the station objects just rebuilt from lines, which at that point
                // holds only the handles added by this pick.
                this.GradingFamily.LinesToCreateCount = GradingFamilyWrapper.UpdatePerpLineCount(this.GradingFamily.SelectedStationingOption, this.GradingFamily.MinRange, this.GradingFamily.MaxRange, this.GradingFamily.StationOptionSettings, this.GradingFamily.ParentFeatureLines, this.GradingFamily.ChildFeatureLines, this.GradingFamily.SelectedLinesToGradeOption, this.GradingFamily.SelectedChildFeatureLines);
            }
        }

        /// <summary>
        /// Replaces the parent list with the lines that match the edited filter, queried with the
        /// family's Guid and name. The window flags here are false, false, while the child filter
        /// uses true, false and the target polyline filter uses false, true.
        /// </summary>
        public void OpenParentLineFilter()
        {
            // Create a cloned wrapper object of the filter options.
            FilterOptionSettingsWrapper clonedFilters = new FilterOptionSettingsWrapper((FilterOptionSettingsWrapper.ConvertFromFilterSettingsWrapperToModel(this.GradingFamily.FilterOptionSettings)));

            // Show the parent feature line filter window modally and update the current filter settings with user returned values.
            if (Application.ShowModalWindow(new FeatureLineFilterWindow(clonedFilters, false, false)) == true)
            {
                // On OK, the old list is cleared, the clone becomes the family's filter, and its
                // model is updated before FilterCriteria runs against it.
                this.GradingFamily.ParentFeatureLines.Clear();
                this.GradingFamily.FilterOptionSettings = clonedFilters;
                FilterOptionSettingsWrapper.UpdateFilterSettingsModel(this.GradingFamily.FilterOptionSettings);
                ObservableCollection<Handle> handleListWrapper = AutoGrader.FilterCriteria(this.GradingFamily.FilterOptionSettings, this.GradingFamily.FamilyGuid, this.GradingFamily.FamilyName, false);
                this.GradingFamily.ParentFeatureLines = handleListWrapper;

                // Update Parent Line Selection Count label
                #region Update Parent Line Selection length 
                if (this.GradingFamily.ParentFeatureLines.Count == 1 && handleListWrapper.Count == 1)
                {
                    // The list was just replaced, so a filter returning exactly one line sets
                    // MaxRange to that line's truncated length, and any other result sets it to 0.
                    ObjectId tempId = Application.DocumentManager.MdiActiveDocument.Database.GetObjectId(false, handleListWrapper[0], 0);

                    using (FeatureLine featureLine = tempId.GetObject(OpenMode.ForRead) as FeatureLine)
                    {
                        this.GradingFamily.MaxRange = Math.Truncate(featureLine.Length2D * 100) / 100;
                    }
                }
                else
                {
                    this.GradingFamily.MaxRange = 0;
                }
                #endregion

                // Select the child line (s) if Line Creation option is Grade Existing, as this involves minimum and maximum or full stations and thus
                // this will change the count of child feature lines selected.
                if (this.GradingFamily.SelectedLinesToGradeOption == LinesToGradeEnum.GradeExisting && this.GradingFamily.SelectedPerpChildFilterOption == FilterSelectionEnum.LineFilters)
                {
                    this.GradingFamily.SelectedChildFeatureLines = AutoGrader.GetPerpChildFeatureLinesFromFilter(this.GradingFamily.PerpChildFilterOptionSettings);
                    this.GradingFamily.SelectedChildFeatureLines = AutoGrader.GetParentFeatureLineStationsPerpendicular(this.GradingFamily);
                }

                // Finally, update the parent line station settings to have all or range matrix values based on if any line(s) were added
                this.GradingFamily.StationOptionSettings.ParentLineStationObjects = StationOptionSettingsWrapper.GetAllMatrixValues(this.GradingFamily, handleListWrapper);

                // Here the station objects were rebuilt from the whole filter result, not only
                // from lines that are new.
                this.GradingFamily.LinesToCreateCount = GradingFamilyWrapper.UpdatePerpLineCount(this.GradingFamily.SelectedStationingOption, this.GradingFamily.MinRange, this.GradingFamily.MaxRange, this.GradingFamily.StationOptionSettings, this.GradingFamily.ParentFeatureLines, this.GradingFamily.ChildFeatureLines, this.GradingFamily.SelectedLinesToGradeOption, this.GradingFamily.SelectedChildFeatureLines);
            }
        }

        /// <summary>
        /// Method that launches when the minimum or maximum station values on the UI under parent line selection section are changed.
        /// </summary>
        /// <param name="rangeName">The range option that the user changed (minimum or maximum)</param>
        /// <param name="rangeValue">The value of the range option</param>
        public void StationRangeChanged(string rangeName, double rangeValue)
        {
            try
            {
                // rangeName must equal Strings.MINIMUM_CONST or Strings.MAXIMUM_CONST to change a
                // bound. Any other name changes nothing but still triggers the refresh and
                // recount.
                if (rangeName == Strings.MINIMUM_CONST)
                {
                    this.GradingFamily.MinRange = rangeValue;
                }
                else if (rangeName == Strings.MAXIMUM_CONST)
                {
                    this.GradingFamily.MaxRange = rangeValue;
                }

                // Update selected child feature lines count
                if (this.GradingFamily.SelectedLinesToGradeOption != LinesToGradeEnum.CreateNew)
                {
                    // Aqcuire preliminary stations
                    if (this.GradingFamily.SelectedPerpChildFilterOption == FilterSelectionEnum.LineFilters)
                    {
                        // Only filter-chosen child lines depend on the range, so only they are
                        // recomputed, and only when the option is not CreateNew.
                        this.GradingFamily.SelectedChildFeatureLines = AutoGrader.GetPerpChildFeatureLinesFromFilter(this.GradingFamily.PerpChildFilterOptionSettings);
                        this.GradingFamily.SelectedChildFeatureLines = AutoGrader.GetParentFeatureLineStationsPerpendicular(this.GradingFamily);
                    }
                }

                #region Update the count of lines to be created
                // The count is recomputed even when no bound matched, so it always reflects the
                // current family state.
                this.GradingFamily.LinesToCreateCount = GradingFamilyWrapper.UpdatePerpLineCount(this.GradingFamily.SelectedStationingOption, this.GradingFamily.MinRange, this.GradingFamily.MaxRange, this.GradingFamily.StationOptionSettings, this.GradingFamily.ParentFeatureLines, this.GradingFamily.ChildFeatureLines, this.GradingFamily.SelectedLinesToGradeOption, this.GradingFamily.SelectedChildFeatureLines);
                #endregion
            }
            catch (Exception exc)
            {
                Common.ShowException(exc, Strings.EXCEPTION_CAPTION_CONST, null);
            }
        }

        /// <summary>
        /// Merges child lines picked in the drawing into SelectedChildFeatureLines the same way
        /// parent picking works. A null result from the picker leaves everything unchanged.
        /// </summary>
        public void SelectChildLinesFromDrawing()
        {
            // The current selection is passed to the picker, which receives the lines already
            // chosen.
            ObservableCollection<Handle> selectedChildFeatureLineHandles = AutoGrader.GetObjectIdPerpChildFeatureLinesGrader(this.GradingFamily.SelectedChildFeatureLines);

            // Check if selectList is null, can occur if user cancels or presses escape in the drawing area
            if (selectedChildFeatureLineHandles != null)
            {
                for (int i = selectedChildFeatureLineHandles.Count - 1; i >= 0; i--)
                {
                    Handle selectedLineHandle = selectedChildFeatureLineHandles[i];

                    if (this.GradingFamily.SelectedChildFeatureLines.Contains(selectedLineHandle))
                    {
                        // A handle that is already selected is dropped from the picked list, so
                        // picking the same line twice keeps a single entry.
                        selectedChildFeatureLineHandles.Remove(selectedLineHandle);
                    }
                    else
                    {
                        this.GradingFamily.SelectedChildFeatureLines.Add(selectedLineHandle);
                    }
                }

                // Update lines to create count
                this.GradingFamily.LinesToCreateCount = GradingFamilyWrapper.UpdatePerpLineCount(this.GradingFamily.SelectedStationingOption, this.GradingFamily.MinRange, this.GradingFamily.MaxRange, this.GradingFamily.StationOptionSettings, this.GradingFamily.ParentFeatureLines, this.GradingFamily.ChildFeatureLines, this.GradingFamily.SelectedLinesToGradeOption, this.GradingFamily.SelectedChildFeatureLines);
            }
        }

        /// <summary>
        /// Edits a clone of the child filter. On OK, the chosen lines are replaced by the filter
        /// result refined through the stations step, and the count follows. If the window is
        /// cancelled, the filter and the lines are left as they were.
        /// </summary>
        public void OpenChildLineFilter()
        {
            // Create a cloned wrapper object of the filter options.
            FilterOptionSettingsWrapper clonedFilters = new FilterOptionSettingsWrapper((FilterOptionSettingsWrapper.ConvertFromFilterSettingsWrapperToModel(this.GradingFamily.PerpChildFilterOptionSettings)));

            // Show the child feature line filter window modally and update the current filter settings with user returned values.
            if (Autodesk.AutoCAD.ApplicationServices.Core.Application.ShowModalWindow(new FeatureLineFilterWindow(clonedFilters, true, false)) == true)
            {
                // Remove any line(s) in the Selected Child Feature Lines ObservableCollection that were already added.
                this.GradingFamily.SelectedChildFeatureLines.Clear();
                // The clone is adopted and its model updated before
                // GetPerpChildFeatureLinesFromFilter reads the settings.
                this.GradingFamily.PerpChildFilterOptionSettings = clonedFilters;
                FilterOptionSettingsWrapper.UpdateFilterSettingsModel(this.GradingFamily.PerpChildFilterOptionSettings);

                // Update the selected child feature line list
                ObservableCollection<Handle> handleListWrapper = AutoGrader.GetPerpChildFeatureLinesFromFilter(this.GradingFamily.PerpChildFilterOptionSettings);
                this.GradingFamily.SelectedChildFeatureLines = handleListWrapper;
                this.GradingFamily.SelectedChildFeatureLines = AutoGrader.GetParentFeatureLineStationsPerpendicular(this.GradingFamily);

                // Refresh Selected Child Feature count 
                this.GradingFamily.LinesToCreateCount = GradingFamilyWrapper.UpdatePerpLineCount(this.GradingFamily.SelectedStationingOption, this.GradingFamily.MinRange, this.GradingFamily.MaxRange, this.GradingFamily.StationOptionSettings, this.GradingFamily.ParentFeatureLines, this.GradingFamily.ChildFeatureLines, this.GradingFamily.SelectedLinesToGradeOption, this.GradingFamily.SelectedChildFeatureLines);
            }
        }

        /// <summary>
        /// Adds lines picked in the drawing to the selected row's TargetLines. Unlike the other
        /// pickers, no line count is recomputed here.
        /// </summary>
        public void SelectTargetLinesFromDrawing()
        {
            // Create new ObservableCollection of Handles to store output from user's prompt
            ObservableCollection<Handle> listOfTargetFeatureLines = new ObservableCollection<Handle>();

            // Set output to be filtered from target lines if target method is to target feature line
            if (this.SelectedChildFeatureLine.SelectedMethod == MethodSelectionEnum.TargetFeatureLines)
            {
                // The picker's second argument is false for TargetFeatureLines and true for
                // SlopeToPolyline. For any other method the empty collection created above is kept
                // and nothing is added.
                listOfTargetFeatureLines = AutoGrader.GetObjectIdPerpParentFeatureLinesGrader(this.SelectedChildFeatureLine.TargetLines, false);
            }
            // Set output to be filtered from target polylines (old basepolylines) if target method is to slope to polyline
            else if (this.SelectedChildFeatureLine.SelectedMethod == MethodSelectionEnum.SlopeToPolyline)
            {
                listOfTargetFeatureLines = AutoGrader.GetObjectIdPerpParentFeatureLinesGrader(this.SelectedChildFeatureLine.TargetLines, true);
            }

            // Check if selectList is null, can occur if user cancels or presses escape in the drawing area
            if (listOfTargetFeatureLines != null)
            {
                // Go through the Handle ObservableCollection in reverse (to avoid index out of range exception)
                // and remove items that are already in SelectedChildFeatureLine.TargetLines. Also add any new items to SelectedChildFeatureLine.TargetLines
                for (int i = listOfTargetFeatureLines.Count - 1; i >= 0; i--)
                {
                    // New handles are appended to the row's TargetLines, and handles already
                    // present are skipped, so a line picked twice keeps one entry.
                    Handle selectedHandle = listOfTargetFeatureLines[i];

                    if (this.SelectedChildFeatureLine.TargetLines.Contains(selectedHandle))
                    {
                        listOfTargetFeatureLines.Remove(selectedHandle);
                    }
                    else
                    {
                        this.SelectedChildFeatureLine.TargetLines.Add(selectedHandle);
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the parent filter, FilterCriteria is called here with Guid.Empty and a null name,
        /// and the result replaces the row's TargetLines outright.
        /// </summary>
        public void OpenTargetFeatureLineFilter()
        {
            // Create a cloned wrapper object of the filter options.
            FilterOptionSettingsWrapper clonedFilters = new FilterOptionSettingsWrapper((FilterOptionSettingsWrapper.ConvertFromFilterSettingsWrapperToModel(this.SelectedChildFeatureLine.FilterOptionSettings)));

            // Show the target feature line filter window modally and update the current filter settings with user returned values.
            if (Application.ShowModalWindow(new FeatureLineFilterWindow(clonedFilters, false, false)) == true)
            {
                // Remove any line(s) in the Target Lines ObservableCollection that were already added.
                this.SelectedChildFeatureLine.TargetLines.Clear();
                // The row adopts the edited clone and updates its model before the query runs.
                this.SelectedChildFeatureLine.FilterOptionSettings = clonedFilters;
                FilterOptionSettingsWrapper.UpdateFilterSettingsModel(this.SelectedChildFeatureLine.FilterOptionSettings);

                // Update the target lines for this target method 
                ObservableCollection<Handle> handleListWrapper = AutoGrader.FilterCriteria(this.SelectedChildFeatureLine.FilterOptionSettings, Guid.Empty, null, false);
                this.SelectedChildFeatureLine.TargetLines = handleListWrapper;
            }
        }

        /// <summary>
        /// Follows the same flow as the feature line filter, but the window is opened with its
        /// third flag set to true and the handles come from GetIDsForPolylinesBaseGrader.
        /// </summary>
        public void OpenTargetPolylineFilter()
        {
            // Create a cloned wrapper object of the filter options.
            FilterOptionSettingsWrapper clonedFilters = new FilterOptionSettingsWrapper((FilterOptionSettingsWrapper.ConvertFromFilterSettingsWrapperToModel(this.SelectedChildFeatureLine.FilterOptionSettings)));

            // Show the target polyline filter window modally and update the current filter settings with user returned values.
            if (Application.ShowModalWindow(new FeatureLineFilterWindow(clonedFilters, false, true)) == true)
            {
                // Remove any line(s) in the Target Lines ObservableCollection that were already added.
                this.SelectedChildFeatureLine.TargetLines.Clear();
                // As with the feature line filter, the row's previous targets are discarded only
                // after the window returns OK.
                this.SelectedChildFeatureLine.FilterOptionSettings = clonedFilters;
                FilterOptionSettingsWrapper.UpdateFilterSettingsModel(this.SelectedChildFeatureLine.FilterOptionSettings);

                // Update the target lines for this target method 
                ObservableCollection<Handle> handleListWrapper = AutoGrader.GetIDsForPolylinesBaseGrader(this.SelectedChildFeatureLine.FilterOptionSettings, Guid.Empty, null);
                this.SelectedChildFeatureLine.TargetLines = handleListWrapper;
            }
        }
        #endregion
    }
}
