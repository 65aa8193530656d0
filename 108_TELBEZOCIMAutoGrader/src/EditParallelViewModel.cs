/*
 * Backs a dialog that edits a parallel grading family: commands bound in the window change the
 * parent feature lines, the station range and the ordered list of child feature lines held by
 * GradingFamily, and Run passes the edited family to AutoGrader.CreateParallelGrading. The
 * constructor wires the commands, registers one handler for document and document-lock events,
 * then fills the surface list and anchor names and clears child surface handles that no longer
 * resolve in the active drawing. The add, remove, copy and move commands each change
 * GradingFamily.ChildFeatureLines, then refresh every child's anchor options and the family
 * preview image. Parent lines come either from a selection in the drawing or from a filter window,
 * depending on GradingFamily.SelectedFilterOption. Each command catches its own exceptions and
 * reports them through Common.ShowException.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.CIM.AppLicensingUtils;
using TELBEZO.CIM.AutoGrader.Enums;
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
    public partial class EditParallelViewModel : LicenseControlledViewModelBase
    {
        /// <summary>
        /// May be null when the optional constructor argument is omitted; it is only stored here
        /// and passed unchanged to CreateParallelGrading in Run.
        /// </summary>
        private SurfaceManagementSettingsWrapper _surfaceSettings;
        private CivilDocument _civilDoc;
        private GradingFamilyWrapper _gradingFamily;
        private ChildFeatureLineWrapper _selectedChildFeatureLine;
        private ObservableCollection<string> _anchorOptions;
        /// <summary>
        /// Backing field for SelectedFilterOption; parent line selection in ParentLineChanged and
        /// Run reads GradingFamily.SelectedFilterOption instead of this string.
        /// </summary>
        private string _selectedFilterOption;

        /// <summary>
        /// Base editor implemented view model for Edit Grading Family window
        /// </summary>
        public EditParallelViewModel(GradingFamilyWrapper model, CivilDocument document, 
            SurfaceManagementSettingsWrapper surfaceSettings = null)
        {
            // GradingFamily must be set before the load methods at the end of the constructor,
            // because they read its child feature lines.
            GradingFamily = model;
            _surfaceSettings = surfaceSettings;
            this.CivilDoc = document;

            // Created before ReloadAllSurfaceNamesInDrawing runs, since that method calls Clear on
            // this collection before replacing it.
            AllSurfaces = new ObservableCollection<ComboBoxItemSurface>();
            // The same handler is registered for both document events and document lock events
            // through AddinHelper.
            AddinHelper.AddDocEvents(AutoGrader_ReloadXrefsEvent);
            AddinHelper.AddDocLockEvents(AutoGrader_ReloadXrefsEvent);

            // Commands built with LicensedRelayCommand receive this view model and a CommandType;
            // the rest use a plain RelayCommand.
            ParentLineSelectionCommand = new LicensedRelayCommand(this, CommandType.ParentLineSelection, false, false, ParentLineChanged);
            ClearParentLineSelectionCommand = new RelayCommand(ClearParentLineSelection);
            SelectMinStationByUserCommand = new LicensedRelayCommand(this, CommandType.SelectMinStationInDrawing, 
                false, false, SelectMinStationInDrawing);
            SelectMaxStationByUserCommand = new LicensedRelayCommand(this, CommandType.SelectMaxStationInDrawing, 
                false, false, SelectMaxStationInDrawing);
            OpenChildFormattingCommand = new RelayCommand(OpenChildFormatting);
            OpenDaylightFrequencySettingsCommand = new RelayCommand(OpenDaylightFrequencySettings);
            AddChildFeatureLineCommand = new RelayCommand(AddChildFeatureLine);
            RemoveChildFeatureLineCommand = new RelayCommand(RemoveChildFeatureLine);
            CopyChildFeatureLineCommand = new RelayCommand(CopyChildFeatureLine);
            MoveUpChildFeatureLineCommand = new RelayCommand(MoveUpChildFeatureLine);
            MoveDownChildFeatureLineCommand = new RelayCommand(MoveDownChildFeatureLine);

            // Run expects the command parameter to be the ParallelGradingFamilyWindow so it can
            // toggle that window's buttons.
            RunCommand = new LicensedRelayCommand(this, CommandType.EditParallel, false, false, Run);

            // Must exist before LoadAnchorSelections adds entries to it.
            AnchorOptions = new ObservableCollection<string>();

            // Load data
            ReloadAllSurfaceNamesInDrawing();         
            // Anchor names are built from the child lines as loaded; UpdateSelectedSurfaces then
            // resets any child surface handle that cannot be resolved in the active drawing.
            LoadAnchorSelections();
            UpdateSelectedSurfaces();
        }

        /// <summary>
        /// For parent line selection ui
        /// </summary>
        public ICommand ParentLineSelectionCommand { get; set; }

        /// <summary>
        /// For parent line selection clear button
        /// </summary>
        public ICommand ClearParentLineSelectionCommand { get; set; }

        /// <summary>
        /// For selecting min range station by user
        /// </summary>
        public ICommand SelectMinStationByUserCommand { get; set; }

        /// <summary>
        /// For selecting max range station by user
        /// </summary>
        public ICommand SelectMaxStationByUserCommand { get; set; }

        /// <summary>
        /// For child line formatting ui
        /// </summary>
        public ICommand OpenChildFormattingCommand { get; set; }
        /// <summary>
        /// For opening daylight frequency settings window
        /// </summary>
        public ICommand OpenDaylightFrequencySettingsCommand { get; set; }

        /// <summary>
        /// For adding a new child feature line
        /// </summary>
        public ICommand AddChildFeatureLineCommand { get; set; }
        /// <summary>
        /// For removing selected child feature line
        /// </summary>
        public ICommand RemoveChildFeatureLineCommand { get; set; }
        /// <summary>
        /// For copying selected child feature line
        /// </summary>
        public ICommand CopyChildFeatureLineCommand { get; set; }
        /// <summary>
        /// For changing order of selected child feature line
        /// </summary>
        public ICommand MoveUpChildFeatureLineCommand { get; set; }
        /// <summary>
        /// For changing order of selected child feature line
        /// </summary>
        public ICommand MoveDownChildFeatureLineCommand { get; set; }

        /// <summary>
        /// Run command
        /// </summary>
        public ICommand RunCommand { get; set; }

        /// <summary>
        /// Civil3D project doc
        /// </summary>
        public CivilDocument CivilDoc
        {
            get => _civilDoc;
            set
            {
                _civilDoc = value;
                // Raises change notification on every set, even when the same document is assigned
                // again.
                RaisePropertyChanged(nameof(CivilDoc));
            }
        }

        /// <summary>
        /// Selected grading family
        /// </summary>
        public GradingFamilyWrapper GradingFamily
        {
            get => _gradingFamily;
            set
            {
                _gradingFamily = value;
                // Raises change notification on every set; bindings to the family's own properties
                // depend on the wrapper raising its own notifications.
                RaisePropertyChanged(nameof(GradingFamily));
            }
        }

        /// <summary>
        /// Currently selected child feature line to edit
        /// </summary>
        public ChildFeatureLineWrapper SelectedChildFeatureLine
        {
            get => _selectedChildFeatureLine;
            set
            {
                // Notification is raised only when a different reference is assigned, so
                // reselecting the same line does not refresh the bindings.
                if (_selectedChildFeatureLine != value)
                {
                    _selectedChildFeatureLine = value;
                    RaisePropertyChanged(nameof(SelectedChildFeatureLine));
                }
            }
        }

        /// <summary>
        /// List of selectable surfaces to daylight against
        /// </summary>
        public ObservableCollection<ComboBoxItemSurface> AllSurfaces { get; set; }

        /// <summary>
        /// List of Child Feature Line names, used to populate the anchor drop-down options
        /// </summary>
        public ObservableCollection<string> AnchorOptions
        {
            get => _anchorOptions;
            set
            {
                _anchorOptions = value;
                RaisePropertyChanged(nameof(AnchorOptions));
            }
        }

        /// <summary>
        /// Type of parent line filter the user is using
        /// </summary>
        public string SelectedFilterOption
        {
            get => _selectedFilterOption;
            set
            {
                _selectedFilterOption = value;
                RaisePropertyChanged(nameof(SelectedFilterOption));
            }
        }      
   
        private void ParentLineChanged(object e)
        {
            try
            {
                // Dispatches on the family's filter option: a drawing pick or the filter window;
                // any other option value does nothing.
                if (GradingFamily.SelectedFilterOption == FilterSelectionEnum.SelectInDrawing)
                {
                    SelectParentFeatureLinesFromDrawing();
                }
                else if (GradingFamily.SelectedFilterOption == FilterSelectionEnum.Filter)
                {
                    OpenParentLineFilter();
                }
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, Properties.nResources.BG_An_error_has_occurred_while_setting_parent_feature_lines);
            }
        }

        /// <summary>
        /// Clear all parent selections (for parent line clear button)
        /// </summary>
        /// <param name="e">Object sent by button</param>
        private void ClearParentLineSelection(object e)
        {
            try
            {
                // Clearing the parents also resets the range to 0–0 and stationing back to Full,
                // so no station range is left that points at lines that are no longer selected.
                GradingFamily.ParentFeatureLines.Clear();
                GradingFamily.MinRange = 0;
                GradingFamily.MaxRange = 0;
                GradingFamily.SelectedStationingOption = StationingSelectionEnum.Full;
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, Properties.nResources.BG_An_error_has_occurred_while_clearing_parent_selections);
            }
        }     
       
        /// <summary>
        /// Select mmin station by user command
        /// </summary>
        /// <param name="e">Object sent by button</param>
        private void SelectMinStationInDrawing(object e)
        {
            try
            {
                // The user picks a point on the current parent lines; the returned station is
                // stored as the minimum range as returned.
                var spot = AutoGrader.GetPointOnParentLine(GradingFamily.ParentFeatureLines);
                GradingFamily.MinRange = spot;
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, Properties.nResources.BG_An_error_has_occurred_while_picking_a_location_for_the_minimum_range);
            }
        }

        /// <summary>
        /// Select max station by user command
        /// </summary>
        /// <param name="e">Object sent by button</param>
        private void SelectMaxStationInDrawing(object e)
        {
            try
            {
                // Same pick as for the minimum, but the returned station is stored as the maximum
                // range.
                var spot = AutoGrader.GetPointOnParentLine(GradingFamily.ParentFeatureLines);
                GradingFamily.MaxRange = spot;
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, Properties.nResources.BG_An_error_has_occurred_while_picking_a_location_for_the_maximum_range);
            }
        }

        /// <summary>
        /// Open Child Formatting window command
        /// </summary>
        /// <param name="e">Object sent by button</param>
        private void OpenChildFormatting(object e)
        {
            try
            {
                // Child wrappers are converted to models and wrapped again as new
                // ChildFeatureLineWrapper objects, so the dialog edits wrappers that are not the
                // ones held in GradingFamily.ChildFeatureLines.
                ObservableCollection<ChildFeatureLine> childLineModels = ChildFeatureLineWrapper.ConvertFromChildFeatureLineWrapperCollectionToModel(
                    GradingFamily.ChildFeatureLines);
                var childLines = new ObservableCollection<ChildFeatureLineWrapper>();
                foreach (var childLine in childLineModels)
                {
                    var tmp = new ChildFeatureLineWrapper(childLine, GradingFamily);
                    childLines.Add(tmp);
                }
                // The default template goes in at index 0, so with three child lines the dialog
                // receives four items: the template first, then the children in their order.
                childLines.Insert(0, GradingFamily.DefaultChildLineTemplate);

                //each window needs own instance of vm
                var vm = new ChildFormattingViewModel(childLines, GradingFamily.GradingType);
                var popup = new ChildFormattingWindow(vm);
                if (popup.ShowDialog() == true)
                {
                    // After OK, item 0 is taken back as the template and removed, leaving only the
                    // child lines to replace the family's list; this relies on the dialog keeping
                    // the template at index 0.
                    GradingFamily.DefaultChildLineTemplate = vm.ChildFeatureLines[0];
                    vm.ChildFeatureLines.RemoveAt(0);
                    GradingFamily.ChildFeatureLines = vm.ChildFeatureLines;
                    //reset all anchor options so that format anchoring is updated
                    foreach (var childLine in GradingFamily.ChildFeatureLines)
                    {
                        // Formatting changes can affect anchoring, so each child's anchor options
                        // are rebuilt after the list is replaced.
                        childLine.UpdateAnchorOptions(childLine);
                    }
                }
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, Properties.nResources.BG_An_error_has_occurred_while_opening_Child_Formatting);
            }
        }

        /// <summary>
        /// OpenDaylightFrequencySettings Command
        /// </summary>
        /// <param name="e">Object sent by button</param>
        private void OpenDaylightFrequencySettings(object e)
        {
            try
            {
                // The index is used only to find the previous child line, whose settings are
                // passed as secondary settings.
                int index = GradingFamily.ChildFeatureLines.IndexOf(SelectedChildFeatureLine);

                // The dialog gets a new wrapper built from the converted model of the selected
                // line's settings, so cancelling leaves the line's own settings object untouched.
                var settings = new DaylightFrequencySettingsWrapper(DaylightFrequencySettingsWrapper.ConvertFromDaylightFrequencySettingsWrapperToModel(
                    SelectedChildFeatureLine.DaylightFrequencySettings));

                DaylightFrequencyViewModel vm;
                // The first child has no previous line, so null is passed as secondary; for a
                // selected line at index 2 the secondary settings come from the line at index 1.
                if (SelectedChildFeatureLine == GradingFamily.ChildFeatureLines.First())
                {
                    vm = new DaylightFrequencyViewModel(settings, null);
                }
                else
                {
                    var secondarySettings = new DaylightFrequencySettingsWrapper(DaylightFrequencySettingsWrapper.ConvertFromDaylightFrequencySettingsWrapperToModel(
                        GradingFamily.ChildFeatureLines[index - 1].DaylightFrequencySettings));
                    vm = new DaylightFrequencyViewModel(settings, secondarySettings);
                }

                var calledByDaylightToSurface = false;
                // The window is told whether the selected line uses SlopeToSurface, the only
                // method that sets this flag.
                if (SelectedChildFeatureLine.SelectedMethod == MethodSelectionEnum.SlopeToSurface) calledByDaylightToSurface = true;
                var popup = new DaylightFrequencySettingsWindow(vm, calledByDaylightToSurface);
                if (popup.ShowDialog() == true)
                {
                    // On OK the edited settings are written to their model first, then assigned to
                    // the selected child line.
                    DaylightFrequencySettingsWrapper.UpdateDaylightSettingsModel(vm.SelectedLineSettings);
                    SelectedChildFeatureLine.DaylightFrequencySettings = vm.SelectedLineSettings;
                }
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, Properties.nResources.BG_An_error_has_occurred_while_opening_the_Daylight_Frequency_Settings);
            }
        }

        /// <summary>
        /// Create new child line
        /// </summary>
        /// <param name="e">Object sent by button</param>
        private void AddChildFeatureLine(object e)
        {
            try
            {
                const string defaultName = "ChildLine";

                // Name search starts at "ChildLine"; on a clash the counter goes to 1 and the name
                // becomes "ChildLine2", then "ChildLine3", and so on. With ChildLine and
                // ChildLine2 already present, the new line is named ChildLine3.
                string childLineName = defaultName;
                int index = 0;
                var isDupsName = GradingFamily.ChildFeatureLines.Any(childLine => childLine.GradingChildName == childLineName);
                while (isDupsName)
                {
                    index++;
                    childLineName = defaultName + (index + 1);
                    isDupsName = GradingFamily.ChildFeatureLines.Any((childLine) => childLine.GradingChildName == childLineName);
                }

                // Style, layer and site come from the family's default template; other values are
                // not taken from it.
                var templateChildLine = GradingFamily.DefaultChildLineTemplate;
                var telbezoLine = new ChildFeatureLine
                {
                    GradingChildName = childLineName,
                    Style = templateChildLine.Style,
                    Layer = templateChildLine.Layer,
                    Site = templateChildLine.Site
                };

                // A new line anchors to the current last child line, or to the parent feature line
                // when the list is empty, so added lines build outward as a chain.
                if (GradingFamily.ChildFeatureLines.Count > 0)
                {
                    telbezoLine.Anchor = GradingFamily.ChildFeatureLines[GradingFamily.ChildFeatureLines.Count - 1].GradingChildName;
                }
                else
                {
                    telbezoLine.Anchor = Properties.nResources.ParentFeatureLine;
                }

                var line = new ChildFeatureLineWrapper(telbezoLine, GradingFamily);
                // Daylight insertion flags, distances and bend angle are seeded from the user's
                // saved defaults rather than from the template.
                line.DaylightFrequencySettings.InsertAlongLine = UserSettings.Default.InsertAtLines;
                line.DaylightFrequencySettings.InsertAlongCurve = UserSettings.Default.InsertAtCurves;
                line.DaylightFrequencySettings.InsertAtBend = UserSettings.Default.InsertAtBends;

                line.DaylightFrequencySettings.LineDistanceValue = UserSettings.Default.LinesDistance;
                line.DaylightFrequencySettings.CurveDistanceValue = UserSettings.Default.CurvesDistanceValue;
                line.DaylightFrequencySettings.BendAngle = UserSettings.Default.BendAngleValue;
                // The new line is appended at the end and selected, so the editor moves straight
                // to it.
                GradingFamily.ChildFeatureLines.Add(line);

                SelectedChildFeatureLine = line;

                // Every child's anchor list is rebuilt so the new name appears as an anchor option
                // for the others.
                foreach (var childLine in GradingFamily.ChildFeatureLines)
                {
                    childLine.UpdateAnchorOptions(childLine);
                }

                // The preview is redrawn after the list change.
                GradingFamily.SetUpPreviewImage();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, Properties.nResources.BG_An_error_has_occurred_while_adding_a_Child_Feature_Line);
            }
        }

        /// <summary>
        /// Remove selected child line
        /// </summary>
        /// <param name="e">Object sent by button</param>
        private void RemoveChildFeatureLine(object e)
        {
            try
            {
                if (SelectedChildFeatureLine != null)
                {
                    // The index is taken before removal to pick the next selection. With four
                    // lines, removing index 3 leaves count 3, equal to the index, so index 2 is
                    // selected; removing index 1 selects the line that moved into index 1;
                    // removing the only line clears the selection.
                    int index = GradingFamily.ChildFeatureLines.IndexOf(SelectedChildFeatureLine);
                    GradingFamily.ChildFeatureLines.Remove(SelectedChildFeatureLine);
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

                    //update anchor dropdown options
                    foreach (var childLine in GradingFamily.ChildFeatureLines)
                    {
                        childLine.UpdateAnchorOptions(childLine);
                    }

                    GradingFamily.SetUpPreviewImage();
                }
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, Properties.nResources.BG_An_error_has_occurred_while_removing_a_Child_Feature_Line);
            }
        }

        /// <summary>
        /// Copy selected child feature line
        /// </summary>
        /// <param name="e">Object sent by button</param>
        private void CopyChildFeatureLine(object e)
        {
            try
            {
                if (SelectedChildFeatureLine != null)
                {
                    // The copy takes every listed property from the selected line, and its name
                    // gets the DuplicateExtension suffix so it differs from the source.
                    var telbezoLine = new ChildFeatureLineWrapper()
                    {
                        ParentGradingFamily = SelectedChildFeatureLine.ParentGradingFamily,
                        GradingChildName = SelectedChildFeatureLine.GradingChildName + Properties.nResources.DuplicateExtension,
                        Anchor = SelectedChildFeatureLine.Anchor,
                        SelectedMethod = SelectedChildFeatureLine.SelectedMethod,
                        SelectedSide = SelectedChildFeatureLine.SelectedSide,
                        Distance = SelectedChildFeatureLine.Distance,
                        Slope = SelectedChildFeatureLine.Slope,
                        Elevation = SelectedChildFeatureLine.Elevation,
                        SelectedSurface = SelectedChildFeatureLine.SelectedSurface,
                        DaylightFrequencySettings = SelectedChildFeatureLine.DaylightFrequencySettings,
                        MatchDefault = SelectedChildFeatureLine.MatchDefault,
                        Style = SelectedChildFeatureLine.Style,
                        Layer = SelectedChildFeatureLine.Layer,
                        Site = SelectedChildFeatureLine.Site
                    };
                    // The copy is appended at the end of the list, not placed after its source,
                    // and becomes the selection.
                    GradingFamily.ChildFeatureLines.Add(telbezoLine);
                    SelectedChildFeatureLine = telbezoLine;
                    //update anchor dropdown options
                    foreach (var childLine in GradingFamily.ChildFeatureLines)
                    {
                        childLine.UpdateAnchorOptions(childLine);
                    }

                    GradingFamily.SetUpPreviewImage();
                }
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, Properties.nResources.BG_An_error_has_occurred_while_copying_a_Child_Feature_Line);
            }
        }

        /// <summary>
        /// Move up child feature line
        /// </summary>
        /// <param name="e">Object sent by button</param>
        private void MoveUpChildFeatureLine(object e)
        {
            try
            {
                if (SelectedChildFeatureLine != null)
                {
                    // A line already at index 0 is not moved, but the anchor refresh and preview
                    // redraw below still run.
                    if (GradingFamily.ChildFeatureLines.IndexOf(SelectedChildFeatureLine) != 0)
                    {
                        // ObservableCollection.Move shifts the selected line from its index to the
                        // one before it, so the UI sees a single move notification.
                        GradingFamily.ChildFeatureLines.Move(GradingFamily.ChildFeatureLines.IndexOf(
                            SelectedChildFeatureLine), (GradingFamily.ChildFeatureLines.IndexOf(SelectedChildFeatureLine) - 1));
                    }

                    //update anchor dropdown options
                    foreach (var childLine in GradingFamily.ChildFeatureLines)
                    {
                        childLine.UpdateAnchorOptions(childLine);
                    }

                    GradingFamily.SetUpPreviewImage();
                }
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, Properties.nResources.BG_An_error_has_occurred_while_moving_up_a_Child_Feature_Line);
            }
        }

        /// <summary>
        /// Move down child feature line
        /// </summary>
        /// <param name="e">Object sent by button</param>
        private void MoveDownChildFeatureLine(object e)
        {
            try
            {
                if (SelectedChildFeatureLine != null)
                {
                    // A line already at the last index is not moved; the refresh below still runs.
                    if (GradingFamily.ChildFeatureLines.IndexOf(SelectedChildFeatureLine) != GradingFamily.ChildFeatureLines.Count - 1)
                    {
                        // Moves the selected line one place toward the end of the list.
                        GradingFamily.ChildFeatureLines.Move(GradingFamily.ChildFeatureLines.IndexOf(
                            SelectedChildFeatureLine), (GradingFamily.ChildFeatureLines.IndexOf(SelectedChildFeatureLine) + 1));
                    }

                    //update anchor dropdown options
                    foreach (var childLine in GradingFamily.ChildFeatureLines)
                    {
                        childLine.UpdateAnchorOptions(childLine);
                    }

                    GradingFamily.SetUpPreviewImage();
                }
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, Properties.nResources.BG_An_error_has_occurred_while_moving_down_a_Child_Feature_Line);
            }
        }

        /// <summary>
        /// Run
        /// </summary>
        /// <param name="obj">Window object</param>
        private void Run(object obj)
        {
            var paraWindow = obj as ParallelGradingFamilyWindow;

            try
            {
                // Checks run in order: at least one parent line, at least one child line, then
                // each surface-based child line; the first failing check shows a message and
                // nothing is created.
                if (GradingFamily.ParentFeatureLines.Count > 0)
                {
                    if (GradingFamily.ChildFeatureLines.Count > 0)
                    {
                        bool isValid = true;
                        foreach (var childLine in GradingFamily.ChildFeatureLines)
                        {
                            // Only DistanceToSurface and SlopeToSurface lines need a target
                            // surface; other methods skip this check.
                            if (childLine.SelectedMethod == MethodSelectionEnum.DistanceToSurface ||
                                childLine.SelectedMethod == MethodSelectionEnum.SlopeToSurface)
                            {
                                // An unset handle is rejected, which includes handles reset by
                                // UpdateSelectedSurfaces because they no longer resolved in the
                                // drawing.
                                if (childLine.SelectedSurface == default)
                                {
                                    isValid = false;
                                    MessageBox.Show(Properties.nResources.none);
                                    break;
                                }
                                
                                // A child line may not target the same surface as the family's own
                                // selected surface.
                                if (childLine.SelectedSurface == GradingFamily.SelectedSurface)
                                {
                                    isValid = false;
                                    MessageBox.Show(Properties.nResources.no);
                                    break;
                                }
                            }
                        }


                        if (isValid)
                        {
                            // Run, Save and Close, and Cancel are disabled during grading and
                            // re-enabled after it finishes, whether the run completed, failed
                            // validation or threw.
                            paraWindow.btnRun.IsEnabled = false;
                            paraWindow.btnSaveAndClose.IsEnabled = false;
                            paraWindow.btnCancel.IsEnabled = false; 
                            // The wrapper's edits are pushed into the family model before grading,
                            // so CreateParallelGrading works from the current dialog state.
                            GradingFamilyWrapper.UpdateFamilyModel(GradingFamily);

                            AutoGrader.CreateParallelGrading(GradingFamily, _surfaceSettings);

                            // In Filter mode, grading is followed by rerunning the saved filter,
                            // so the parent list reflects the drawing as it stands after the run.
                            if (GradingFamily.SelectedFilterOption == FilterSelectionEnum.Filter)
                            {
                                GradingFamily.ParentFeatureLines.Clear();

                                // Filter settings are pushed to their model before
                                // ObtainFeatureLines queries with them.
                                FilterOptionSettingsWrapper.UpdateFilterSettingsModel(GradingFamily.FilterOptionSettings);
                                var selectedParents = AutoGrader.ObtainFeatureLines(GradingFamily.FilterOptionSettings,
                                    GradingFamily.FamilyGuid, GradingFamily.FamilyName, false);

                                GradingFamily.ParentFeatureLines = selectedParents;
                            }
                        }

                    }
                    else
                    {
                        MessageBox.Show(Properties.nResources.BG_There_are_no_child_feature_lines_to_create);
                    }
                }
                else
                {
                    MessageBox.Show(Properties.nResources.BG_There_are_no_parent_feature_lines_to_grade);
                }

                paraWindow.btnRun.IsEnabled = true;
                paraWindow.btnSaveAndClose.IsEnabled = true;
                paraWindow.btnCancel.IsEnabled = true;
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, Properties.nResources.BG_An_error_has_occurred_while_processing_the_Edit_Parallel_Grading_Family);
                // The buttons are re-enabled here too, so an exception does not leave the dialog
                // locked.
                paraWindow.btnRun.IsEnabled = true;
                paraWindow.btnSaveAndClose.IsEnabled = true;
                paraWindow.btnCancel.IsEnabled = true;
            }
        }

        #region Load Data methods
        /// <summary>
        /// Get all the surfaces in the drawing to populate the combobox
        /// </summary>
        private void ReloadAllSurfaceNamesInDrawing()
        {
            // Clears the existing collection and then replaces it with the collection returned by
            // GetAllSurfaceCombos.
            AllSurfaces.Clear();
            AllSurfaces = AutoGrader.GetAllSurfaceCombos();
        }

        /// <summary>
        /// Load all view selections from data model
        /// </summary>
        private void LoadAnchorSelections()
        {
            // The parent feature line option is always first, followed by child line names in list
            // order; this runs only at construction, and later list edits go through
            // UpdateAnchorOptions on each child.
            AnchorOptions.Add(Properties.nResources.ParentFeatureLine);
            if (GradingFamily.ChildFeatureLines.Count > 0)
            {
                foreach (var childLine in GradingFamily.ChildFeatureLines)
                {
                    AnchorOptions.Add(childLine.GradingChildName);
                }
            }
        }

        private void UpdateSelectedSurfaces()
        {
            // Child surfaces are stored as handles and are resolved against the active document's
            // database, not against CivilDoc.
            Database db = Application.DocumentManager.MdiActiveDocument.Database;
            foreach (var childLine in GradingFamily.ChildFeatureLines)
            {
                ObjectId oid = ObjectId.Null;
                try
                {
                    // With createIfNotFound false, a handle with no object in the database fails
                    // here; the exception is swallowed and the id stays null.
                    oid = db.GetObjectId(false, childLine.SelectedSurface, 0);
                }
                catch
                {
                    // ignored
                }

                if (oid == ObjectId.Null)
                {
                    // Unresolvable handles are reset to the default handle so Run reports the line
                    // as having no surface instead of grading against a missing one.
                    childLine.SelectedSurface = default(Handle);
                }
            }
        }
        #endregion

        #region filtering methods
        public void SelectParentFeatureLinesFromDrawing()
        {
            // The current parent list is passed in; a null result is treated as no new selection,
            // and the existing parents and range are left unchanged.
            var results = AutoGrader.SelectParentFeatureLinesFromDrawing(GradingFamily.ParentFeatureLines);
            if (results != null)
            {
                GradingFamily.ParentFeatureLines.Clear();
                GradingFamily.ParentFeatureLines = results;
                // When exactly one parent is selected, MaxRange becomes its 2D length truncated,
                // not rounded, to two decimals: 123.4567 gives 12345.67, truncated to 12345, then
                // 123.45. With several parents or none, MaxRange is set to 0; MinRange is not
                // changed in either case.
                if (GradingFamily.ParentFeatureLines.Count == 1 && results.Count != 0)
                {
                    ObjectId oid = Application.DocumentManager.MdiActiveDocument.Database.GetObjectId(false, results[0], 0);
                    // The feature line is opened read-only inside a transaction only to read its
                    // length; the transaction is then committed.
                    using (Transaction tr = oid.Database.TransactionManager.StartTransaction())
                    {
                        FeatureLine parent = tr.GetObject(oid, OpenMode.ForRead) as FeatureLine;
                        //return the length along the parent line
                        double roundedLength = Math.Truncate(parent.Length2D * 100) / 100;
                        GradingFamily.MaxRange = roundedLength;
                        tr.Commit();
                    }
                }
                else
                {
                    GradingFamily.MaxRange = 0;
                }
            }
        }

        /// <summary>
        /// Method that opens up filter parent line window
        /// </summary>
        public void OpenParentLineFilter()
        {
            // The filter window edits a new wrapper built from the converted model, so cancelling
            // leaves the family's filter settings untouched.
            var filterVm = new FilterOptionSettingsWrapper(FilterOptionSettingsWrapper.ConvertFromFilterSettingsWrapperToModel(GradingFamily.FilterOptionSettings));

            // Application.ShowModalWindow shows the filter window modally inside the host
            // application; only a true result applies the changes.
            var filter = Application.ShowModalWindow(new FeatureLineFilterWindow(filterVm, false, false));
            if (filter == true)
            {
                // On OK the parents are cleared, the edited filter replaces the family's settings
                // and is pushed to its model, and the parent list is rebuilt from
                // ObtainFeatureLines using the family's guid and name.
                GradingFamily.ParentFeatureLines.Clear();
                GradingFamily.FilterOptionSettings = filterVm;
                FilterOptionSettingsWrapper.UpdateFilterSettingsModel(GradingFamily.FilterOptionSettings);

                var parents = AutoGrader.ObtainFeatureLines(GradingFamily.FilterOptionSettings, GradingFamily.FamilyGuid,
                    GradingFamily.FamilyName, false);
                GradingFamily.ParentFeatureLines = parents;
            }
        }
        #endregion
    }
}
