/*
 * Backs the editor for one grading family. It exposes settable ICommand properties, and its
 * private handlers take an object parameter to fit them. The handlers change the parent feature
 * line selection, the station range, the child feature lines and their dialog-edited settings, and
 * they start grading. Most handlers wrap their work in try/catch and report failures through
 * Commands.CivilAddIn.ExceptionHandler.Show with a short action phrase. Each child-list edit
 * changes GradingFamily.ChildFeatureLines, moves the selection, calls UpdateAnchorOptions on every
 * child and then rebuilds the preview image. Dialogs edit copies, and their results replace the
 * live data only when ShowDialog returns true.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using TELBEZO.C3D.Shared;
using TELBEZO.C3D.Shared.Utils;
using TELBEZO.CIM.AutoGrader.Enums;
using TELBEZO.Wpf.Shared;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.C3D.Shared.ViewModels.Windows;

namespace TELBEZO.CIM.AutoGrader
{
    public partial class EditParallelViewModel : CivilViewModelBase
    {
        private ICommand _openFeatureLineFilterCommand;
        /// <summary>
        /// The backing field is named _openFeatureLineFilterCommand, which does not match this
        /// property's name.
        /// </summary>
        public ICommand ParentLineSelectionCommand { get => _openFeatureLineFilterCommand; set => _openFeatureLineFilterCommand = value; }

        private ICommand _clearParentLineSelectionCommand;
        public ICommand ClearParentLineSelectionCommand { get => _clearParentLineSelectionCommand; set => _clearParentLineSelectionCommand = value; }

        private ICommand _zoomToGradingFamilyCommand;
        public ICommand ZoomToGradingFamilyCommand { get => _zoomToGradingFamilyCommand; set => _zoomToGradingFamilyCommand = value; }

        private ICommand _selectMinStationByUserCommand;
        public ICommand SelectMinStationByUserCommand { get => _selectMinStationByUserCommand; set => _selectMinStationByUserCommand = value; }

        private ICommand _selectMaxStationByUserCommand;
        public ICommand SelectMaxStationByUserCommand { get => _selectMaxStationByUserCommand; set => _selectMaxStationByUserCommand = value; }

        private ICommand _openChildFormattingCommand;
        public ICommand OpenChildFormattingCommand { get => _openChildFormattingCommand; set => _openChildFormattingCommand = value; }

        private ICommand _openDaylightFrequencySettingsCommand;
        public ICommand OpenDaylightFrequencySettingsCommand { get => _openDaylightFrequencySettingsCommand; set => _openDaylightFrequencySettingsCommand = value; }

        private ICommand _addChildFeatureLineCommand;
        public ICommand AddChildFeatureLineCommand { get => _addChildFeatureLineCommand; set => _addChildFeatureLineCommand = value; }

        private ICommand _removeChildFeatureLineCommand;
        public ICommand RemoveChildFeatureLineCommand { get => _removeChildFeatureLineCommand; set => _removeChildFeatureLineCommand = value; }

        private ICommand _copyChildFeatureLineCommand;
        public ICommand CopyChildFeatureLineCommand { get => _copyChildFeatureLineCommand; set => _copyChildFeatureLineCommand = value; }

        private ICommand _moveUpChildFeatureLineCommand;
        public ICommand MoveUpChildFeatureLineCommand { get => _moveUpChildFeatureLineCommand; set => _moveUpChildFeatureLineCommand = value; }

        private ICommand _moveDownChildFeatureLineCommand;
        public ICommand MoveDownChildFeatureLineCommand { get => _moveDownChildFeatureLineCommand; set => _moveDownChildFeatureLineCommand = value; }

        private ICommand _openBreaklineSettingsCommand;
        public ICommand OpenBreaklineSettingsCommand { get => _openBreaklineSettingsCommand; set => _openBreaklineSettingsCommand = value; }

        private ICommand _runCommand;
        public ICommand RunCommand { get => _runCommand; set => _runCommand = value; }

        private CivilDocument _civilDoc;
        /// <summary>
        /// Setting this raises PropertyChanged for CivilDoc every time, even when the value is
        /// unchanged.
        /// </summary>
        public CivilDocument CivilDoc { get => _civilDoc; set { _civilDoc = value; RaisePropertyChanged(nameof(CivilDoc)); } }

        /// <summary>
        /// OpenBreaklineSettings reads this to copy the family and to read the shared surface
        /// settings collection. It also uses the family list and its SelectedFamily to find the
        /// previous family.
        /// </summary>
        private readonly MainViewModel MainViewModel;

        private GradingFamilyWrapper _gradingFamily;
        public GradingFamilyWrapper GradingFamily { get => _gradingFamily; set { _gradingFamily = value; RaisePropertyChanged(nameof(GradingFamily)); } }

        /// <summary>
        /// Readonly. Run passes it unchanged to AutoGrader.RunParallelCommand.
        /// </summary>
        private readonly SurfaceManagementSettingsWrapper _surfaceSettings;

        private ChildFeatureLineWrapper _selectedChildFeatureLine;
        public ChildFeatureLineWrapper SelectedChildFeatureLine
        {
            get => _selectedChildFeatureLine;
            set
            {
                // The equality guard means assigning the wrapper that is already selected does
                // nothing. A real change is also copied into
                // GradingFamily.SelectedChildFeatureLine, so GradingFamily must be non-null
                // whenever a different value is assigned.
                if (_selectedChildFeatureLine != value)
                {
                    _selectedChildFeatureLine = value;
                    RaisePropertyChanged(nameof(SelectedChildFeatureLine));
                    GradingFamily.SelectedChildFeatureLine = value;
                }
            }
        }

        private ObservableCollection<ComboBoxItemSurface> _allSurfaces;
        /// <summary>
        /// Unlike most properties here, this setter raises no PropertyChanged. Replacing the
        /// collection in LoadSurfaces therefore sends no change notification.
        /// </summary>
        public ObservableCollection<ComboBoxItemSurface> AllSurfaces { get => _allSurfaces; set { _allSurfaces = value; } }

        private ObservableCollection<string> _anchorOptions;
        public ObservableCollection<string> AnchorOptions { get => _anchorOptions; set { _anchorOptions = value; RaisePropertyChanged(nameof(AnchorOptions)); } }

        private string _selectedFilterOption;
        public string SelectedFilterOption { get => _selectedFilterOption; set { _selectedFilterOption = value; RaisePropertyChanged(nameof(SelectedFilterOption)); } }

        private void ParentLineSelection(object obj)
        {
            try
            {
                // Adds exception reporting around OpenParentLineFilter, which is public and has no
                // try/catch of its own.
                OpenParentLineFilter();
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "selecting parent lines");
            }
        }

        private void ClearParentLineSelection(object obj)
        {
            try
            {
                // Only the parent handles, the station range and the stationing option are reset.
                // The range becomes 0 to 0 and the option becomes Full.
                // GradingFamily.FilterSettings keeps its manual and filter selections, so
                // reopening the filter can restore them.
                GradingFamily.ParentFeatureLines.Clear();
                GradingFamily.MinRange = 0;
                GradingFamily.MaxRange = 0;
                GradingFamily.SelectedStationingOption = StationingSelectionEnum.Full;
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "clearing parent line selection");
            }
        }

        private void ZoomToGradingFamily(object obj)
        {
            // With no parent lines there is nothing to frame, so the command does nothing.
            // Otherwise AutoGrader.GetExtentPoints supplies the two corners that
            // ZoomUtils.ZoomExtents frames.
            if (GradingFamily.ParentFeatureLines.Count > 0)
            {
                AutoGrader.GetExtentPoints(GradingFamily, out Point3d min, out Point3d max);
                ZoomUtils.ZoomExtents(min, max);
            }
        }

        private void SelectMinStationByUser(object obj)
        {
            try
            {
                // The picked station is stored as MinRange without being compared to MaxRange.
                var station = AutoGrader.GetUserSelectedStationValue(GradingFamily.ParentFeatureLines);
                GradingFamily.MinRange = station;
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
                // Mirrors SelectMinStationByUser but writes MaxRange. Neither handler checks that
                // MinRange stays at or below MaxRange.
                var station = AutoGrader.GetUserSelectedStationValue(GradingFamily.ParentFeatureLines);
                GradingFamily.MaxRange = station;
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "selecting maximum station value");
            }
        }

        private void OpenChildFormatting(object obj)
        {
            try
            {
                // Converting to models and wrapping them again gives the dialog copies, so
                // cancelling leaves the family's own children untouched. Each copy is wrapped with
                // GradingFamily as its family.
                var modelList = ChildFeatureLineWrapper.ConvertFromChildFeatureLineWrapperCollectionToModel(GradingFamily.ChildFeatureLines);
                var wrapperList = new ObservableCollection<ChildFeatureLineWrapper>();
                foreach (var modelChild in modelList)
                {
                    var wrapperChild = new ChildFeatureLineWrapper(modelChild, GradingFamily);
                    wrapperList.Add(wrapperChild);
                }

                var defaultChild = new ChildFeatureLineWrapper(ChildFeatureLineWrapper.ConvertFromChildFeatureLineWrapperToModel(GradingFamily.DefaultChildLineTemplate), GradingFamily);
                // The default template goes in at index 0, so the dialog shows it as its first
                // row. Example: three children produce a four-row list, the template at [0] and
                // the children at [1] to [3].
                wrapperList.Insert(0, defaultChild);

                var childFormattingViewModel = new ChildFormattingViewModel(wrapperList, GradingFamily.GradingType);
                var childFormattingWindow = new ChildFormattingWindow(childFormattingViewModel);
                bool? result = childFormattingWindow.ShowDialog();
                if (result == true)
                {
                    // Undoes the index-0 insert. Row 0 becomes the new template and is removed,
                    // and the remaining rows replace ChildFeatureLines as a new collection.
                    GradingFamily.DefaultChildLineTemplate = childFormattingViewModel.ChildFeatureLines[0];
                    childFormattingViewModel.ChildFeatureLines.RemoveAt(0);
                    GradingFamily.ChildFeatureLines = childFormattingViewModel.ChildFeatureLines;
                    foreach (ChildFeatureLineWrapper childLine in GradingFamily.ChildFeatureLines)
                    {
                        // Names or order may have changed in the dialog, so every child rebuilds
                        // its anchor choices from the new list.
                        childLine.UpdateAnchorOptions(childLine);
                    }
                }
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "opening child formatting");
            }
        }

        private void OpenDaylightFrequencySettings(object obj)
        {
            try
            {
                // A null or unlisted selection makes a later line throw, and the catch block
                // reports it. The first child gets no previous settings. Every other child gets a
                // copy of the settings of the line just above it: a selection at index 2 gets the
                // settings from index 1.
                int selectedChildLineIndex = GradingFamily.ChildFeatureLines.IndexOf(SelectedChildFeatureLine);
                // The settings are converted to a model and wrapped again, so the dialog edits a
                // copy rather than the line's live settings.
                var selectedLineSettings = new DaylightFrequencySettingsWrapper(DaylightFrequencySettingsWrapper.ConvertFromDaylightFrequencySettingsWrapperToModel(SelectedChildFeatureLine.DaylightFrequencySettings));
                DaylightFrequencyViewModel daylightUpdateSettingsModel;
                if (SelectedChildFeatureLine == GradingFamily.ChildFeatureLines.First())
                {
                    daylightUpdateSettingsModel = new DaylightFrequencyViewModel(selectedLineSettings, null);
                }
                else
                {
                    var previousLineSettings = new DaylightFrequencySettingsWrapper(DaylightFrequencySettingsWrapper.ConvertFromDaylightFrequencySettingsWrapperToModel(GradingFamily.ChildFeatureLines[selectedChildLineIndex - 1].DaylightFrequencySettings));
                    daylightUpdateSettingsModel = new DaylightFrequencyViewModel(selectedLineSettings, previousLineSettings);
                }
                // Both slope methods show the breakline section already expanded.
                // DistanceToSurface shows it collapsed, and every other method hides it.
                bool breaklineSectionVisible = false;
                bool breaklineSectionExpanded = false;
                if (SelectedChildFeatureLine.SelectedMethod == MethodSelectionEnum.SlopeToSurface || SelectedChildFeatureLine.SelectedMethod == MethodSelectionEnum.SlopeToElevation)
                {
                    breaklineSectionVisible = true;
                    breaklineSectionExpanded = true;
                }
                else if (SelectedChildFeatureLine.SelectedMethod == MethodSelectionEnum.DistanceToSurface)
                {
                    breaklineSectionVisible = true;
                }
                var daylightFrequencySettingsWindow = new DaylightFrequencySettingsWindow(daylightUpdateSettingsModel, breaklineSectionVisible, breaklineSectionExpanded);
                bool? result = daylightFrequencySettingsWindow.ShowDialog();
                if (result == true)
                {
                    // On OK the edited wrapper pushes its values into its model. It then replaces
                    // the selected line's settings object. Cancelling discards the copy.
                    DaylightFrequencySettingsWrapper.UpdateDaylightSettingsModel(daylightUpdateSettingsModel.SelectedLineSettings);
                    SelectedChildFeatureLine.DaylightFrequencySettings = daylightUpdateSettingsModel.SelectedLineSettings;
                }
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "opening daylight settings");
            }
        }

        private void AddChildFeatureLine(object obj)
        {
            try
            {
                // Finds an unused name. If the base name is taken, the loop starts at incrementer
                // 1 but appends incrementer + 1, so the first alternative is "New Child Feature
                // Line2". That name has no space before the digit, and the loop moves on to 3 and
                // higher while a match exists.
                string childLineName = "New Child Feature Line";
                int featureLineIncrementer = 0;
                bool nameMatchesExisting = GradingFamily.ChildFeatureLines.Any(childLine => childLine.GradingChildName == childLineName);
                if (nameMatchesExisting)
                {
                    do
                    {
                        featureLineIncrementer++;
                        childLineName = $"New Child Feature Line{featureLineIncrementer + 1}";
                        nameMatchesExisting = GradingFamily.ChildFeatureLines.Any(childLine => childLine.GradingChildName == childLineName);
                    }
                    while (nameMatchesExisting);
                }
                // The family's default template supplies style, layer and site. Every new line
                // starts with AddToSurface on and the ComponentName naming convention.
                ChildFeatureLineWrapper lineTemplate = GradingFamily.DefaultChildLineTemplate;
                var familyModel = new ChildFeatureLine
                {
                    GradingChildName = childLineName,
                    Style = lineTemplate.Style,
                    Layer = lineTemplate.Layer,
                    Site = lineTemplate.Site,
                    AddToSurface = true,
                    SelectedNamingConvention = NamingConvetionEnum.ComponentName,
                };
                // Each new line anchors to the current last child, which chains it after the
                // previous one. With no children yet it anchors to "Parent".
                if (GradingFamily.ChildFeatureLines.Count > 0)
                {
                    familyModel.Anchor = GradingFamily.ChildFeatureLines[GradingFamily.ChildFeatureLines.Count - 1].GradingChildName;
                }
                else
                {
                    familyModel.Anchor = "Parent";
                }
                var childFeatureLine = new ChildFeatureLineWrapper(familyModel, GradingFamily);
                //copy user setting values for daylight frequency settings to new child line
                childFeatureLine.DaylightFrequencySettings.InsertAlongLine = UserSettings.Default.InsertAtLines;
                childFeatureLine.DaylightFrequencySettings.InsertAlongCurve = UserSettings.Default.InsertAtCurves;
                childFeatureLine.DaylightFrequencySettings.InsertAtBend = UserSettings.Default.InsertAtBends;
                childFeatureLine.DaylightFrequencySettings.LineDistanceValue = UserSettings.Default.LinesDistance;
                childFeatureLine.DaylightFrequencySettings.CurveDistanceValue = UserSettings.Default.CurvesDistanceValue;
                childFeatureLine.DaylightFrequencySettings.BendAngle = UserSettings.Default.BendAngleValue;
                // Adding first and then selecting lets the SelectedChildFeatureLine setter also
                // update GradingFamily.SelectedChildFeatureLine.
                GradingFamily.ChildFeatureLines.Add(childFeatureLine);
                SelectedChildFeatureLine = childFeatureLine;
                foreach (ChildFeatureLineWrapper childLine in GradingFamily.ChildFeatureLines)
                {
                    // The new name must appear in every child's anchor choices, not only in the
                    // new line's.
                    childLine.UpdateAnchorOptions(childLine);
                }
                // Rebuilds the family preview so it reflects the changed child list.
                GradingFamily.SetUpPreviewImage();
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "adding child feature line");
            }
        }

        private void RemoveChildFeatureLine(object obj)
        {

            try
            {
                if (SelectedChildFeatureLine != null)
                {
                    // The index is captured before removal so the selection can move to a
                    // neighbour. If the list becomes empty, nothing is selected. If the last item
                    // was removed, the new last item is selected. Otherwise the item that shifted
                    // into the old slot is selected. Example: with four lines, removing index 3
                    // selects index 2, while removing index 1 selects the line formerly at index
                    // 2.
                    int selectedChildLineIndex = GradingFamily.ChildFeatureLines.IndexOf(SelectedChildFeatureLine);
                    GradingFamily.ChildFeatureLines.Remove(SelectedChildFeatureLine);
                    if (GradingFamily.ChildFeatureLines.Count == 0)
                    {
                        SelectedChildFeatureLine = null;
                    }
                    else if (GradingFamily.ChildFeatureLines.Count == selectedChildLineIndex)
                    {
                        SelectedChildFeatureLine = GradingFamily.ChildFeatureLines[selectedChildLineIndex - 1];
                    }
                    else
                    {
                        SelectedChildFeatureLine = GradingFamily.ChildFeatureLines[selectedChildLineIndex];
                    }

                    foreach (ChildFeatureLineWrapper childLine in GradingFamily.ChildFeatureLines)
                    {
                        childLine.UpdateAnchorOptions(childLine);
                    }
                    // Like the other list edits, the preview is rebuilt only when a line was
                    // actually selected.
                    GradingFamily.SetUpPreviewImage();
                }
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "removing child feature line");
            }
        }

        private void CopyChildFeatureLine(object obj)
        {
            try
            {
                if (SelectedChildFeatureLine != null)
                {
                    // Built with the parameterless constructor and the listed properties copied
                    // from the selection. The name gets a "(Copy)" suffix, and AddToSurface and
                    // the naming convention are not among the copied properties. The copy keeps
                    // the original's anchor and is appended at the end of the list, not beside the
                    // original.
                    var copiedChildLine = new ChildFeatureLineWrapper()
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
                        DaylightFrequencySettings = SelectedChildFeatureLine.DaylightFrequencySettings,
                        MatchDefault = SelectedChildFeatureLine.MatchDefault,
                        Style = SelectedChildFeatureLine.Style,
                        Layer = SelectedChildFeatureLine.Layer,
                        Site = SelectedChildFeatureLine.Site,                      
                    };
                    GradingFamily.ChildFeatureLines.Add(copiedChildLine);
                    SelectedChildFeatureLine = copiedChildLine;
                    foreach (ChildFeatureLineWrapper childLine in GradingFamily.ChildFeatureLines)
                    {
                        childLine.UpdateAnchorOptions(childLine);
                    }
                    GradingFamily.SetUpPreviewImage();
                }
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "copying child feature line");
            }
        }

        private void MoveUpChildFeatureLine(object obj)
        {
            try
            {
                if (SelectedChildFeatureLine != null)
                {
                    // The first line cannot move up, but anchor options and the preview are
                    // refreshed even when no move happens. Move(i, i - 1) swaps the selection with
                    // the line above, so the selected wrapper stays selected.
                    if (GradingFamily.ChildFeatureLines.IndexOf(SelectedChildFeatureLine) != 0)
                    {
                        GradingFamily.ChildFeatureLines.Move(GradingFamily.ChildFeatureLines.IndexOf(SelectedChildFeatureLine), GradingFamily.ChildFeatureLines.IndexOf(SelectedChildFeatureLine) - 1);
                    }
                    foreach (ChildFeatureLineWrapper childLine in GradingFamily.ChildFeatureLines)
                    {
                        childLine.UpdateAnchorOptions(childLine);
                    }
                    GradingFamily.SetUpPreviewImage();
                }
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "moving child feature line up");
            }
        }
        private void MoveDownChildFeatureLine(object obj)
        {
            try
            {
                if (SelectedChildFeatureLine != null)
                {
                    // Mirrors MoveUpChildFeatureLine: the last line cannot move down, and Move(i,
                    // i + 1) swaps the selection with the line below.
                    if (GradingFamily.ChildFeatureLines.IndexOf(SelectedChildFeatureLine) != GradingFamily.ChildFeatureLines.Count - 1)
                    {
                        GradingFamily.ChildFeatureLines.Move(GradingFamily.ChildFeatureLines.IndexOf(SelectedChildFeatureLine), GradingFamily.ChildFeatureLines.IndexOf(SelectedChildFeatureLine) + 1);
                    }
                    foreach (ChildFeatureLineWrapper childLine in GradingFamily.ChildFeatureLines)
                    {
                        childLine.UpdateAnchorOptions(childLine);
                    }
                    GradingFamily.SetUpPreviewImage();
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
                // The dialog edits a copy made by MainViewModel. The temporary "Parent Lines"
                // child at index 0 carries AddParentLinesToSurface, so the dialog can show the
                // parent lines' add-to-surface flag in the same list as the children.
                GradingFamilyWrapper surfaceUpdateSettingsModel = MainViewModel.CopyGradingFamilyWrapper(GradingFamily);
                var parentLinesChildLineTemplate = new ChildFeatureLineWrapper()
                {
                    GradingChildName = "Parent Lines",
                    AddToSurface = GradingFamily.AddParentLinesToSurface
                };
                surfaceUpdateSettingsModel.ChildFeatureLines.Insert(0, parentLinesChildLineTemplate);
                // The matching entry is found by surface name for the family's selected surface.
                // FirstOrDefault yields null when no entry has that name, and null is then passed
                // to the dialog.
                var surfaceSettings = MainViewModel.SurfaceManagementSettingsCollection.Where(s => s.SurfaceName.Equals(AutoGrader.GetSurfaceName(GradingFamily.SelectedSurface))).FirstOrDefault();

                SurfaceSettingsViewModel surfaceSettingsViewModel;
                // The position is taken from MainViewModel.SelectedFamily, not from this view
                // model's GradingFamily. The first family gets no previous breakline settings. Any
                // later family gets a deep clone of the previous family's settings, so the dialog
                // cannot change that family's stored model.
                if (MainViewModel.SelectedFamily == MainViewModel.GradingFamilies.First())
                {
                    surfaceSettingsViewModel = new SurfaceSettingsViewModel(surfaceUpdateSettingsModel, surfaceSettings, MainViewModel.SurfaceManagementSettingsCollection, null);
                }
                else
                {
                    int selectedGradingFamilyIndex = MainViewModel.GradingFamilies.IndexOf(MainViewModel.SelectedFamily);
                    BreaklineSettings originalBreaklineSettings = new BreaklineSettings();
                    originalBreaklineSettings = originalBreaklineSettings.DeepClone(MainViewModel.GradingFamilies[selectedGradingFamilyIndex - 1].BreaklineSettings.Model);
                    var previousBreaklineSettings = new BreaklineSettingsWrapper(originalBreaklineSettings);

                    surfaceSettingsViewModel = new SurfaceSettingsViewModel(surfaceUpdateSettingsModel, surfaceSettings, MainViewModel.SurfaceManagementSettingsCollection, previousBreaklineSettings);
                }
                var surfaceSettingsWindow = new SurfaceSettingsWindow(surfaceSettingsViewModel);

                bool? result = surfaceSettingsWindow.ShowDialog();
                if (result == true)
                {
                    SurfaceSettingsViewModel resultDataContext = surfaceSettingsViewModel;
                    // Reads the temporary row back into AddParentLinesToSurface and removes it.
                    // The leftover rows are then the real children again.
                    resultDataContext.GradingFamily.AddParentLinesToSurface = resultDataContext.GradingFamily.ChildFeatureLines[0].AddToSurface;
                    resultDataContext.GradingFamily.ChildFeatureLines.RemoveAt(0);
                    var newModel = GradingFamilyWrapper.ConvertFromGradingFamilyWrapperToModel(resultDataContext.GradingFamily);
                    // The edited copy is converted to a model and wrapped again. That new wrapper
                    // replaces GradingFamily, and the setter raises PropertyChanged for it.
                    GradingFamily = new GradingFamilyWrapper(newModel);
                }
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "opening breakline settings");
            }
        }

        private void Run(object obj)
        {
            try
            {
                // Run checks three things in order: at least one parent line, at least one child
                // line, then each child's surface.
                if (GradingFamily.ParentFeatureLines.Count > 0)
                {
                    if (GradingFamily.ChildFeatureLines.Count > 0)
                    {
                        bool readyToRun = true;
                        foreach (ChildFeatureLineWrapper childLine in GradingFamily.ChildFeatureLines)
                        {
                            // Only the two surface-based methods need a surface. The first child
                            // whose surface is the default Handle, or equal to the family's
                            // SelectedSurface, shows its message and stops the check.
                            if (childLine.SelectedMethod == MethodSelectionEnum.DistanceToSurface || childLine.SelectedMethod == MethodSelectionEnum.SlopeToSurface)
                            {
                                if (childLine.SelectedSurface == default(Handle))
                                {
                                    readyToRun = false;
                                    System.Windows.Forms.MessageBox.Show("No surface selected for Distance to Surface or Slope to Surface method. Please select a surface.");
                                    break;
                                }
                                else if (childLine.SelectedSurface == GradingFamily.SelectedSurface)
                                {
                                    readyToRun = false;
                                    System.Windows.Forms.MessageBox.Show("The families selected breakline surface matches a child line selected surface. Please reselect a surface.");
                                    break;
                                }
                            }
                        }
                        if (readyToRun)
                        {
                            //run parallel
                            GradingFamily.CanRun = false;
                            // CanRun is lowered before the model is synced from the wrapper.
                            // RunParallelCommand then receives the family together with the
                            // surface settings.
                            GradingFamilyWrapper.UpdateFamilyModel(GradingFamily);
                            AutoGrader.RunParallelCommand(GradingFamily, _surfaceSettings);
                            //update feature lines after grading to remove filter settings from newly graded feature lines
                            FilterObjectUpdater updater = new FilterObjectUpdater();
                            // Refreshes the stored filter model with the FeatureLine type and four
                            // false flags. The wrapper is then rebuilt from that model so its
                            // handle lists match it.
                            updater.UpdateFilterObjects(GradingFamily.FilterSettings.Model, new List<Type> { typeof(Autodesk.Civil.DatabaseServices.FeatureLine) }, false, false, false, false);
                            GradingFamily.FilterSettings = new FilterSettingsWrapper(GradingFamily.FilterSettings.Model);
                            // updates selected list in case any feature lines were removed by grading 
                            var combinedList = new ObservableCollection<Handle>(GradingFamily.FilterSettings.ManuallySelectedFeatureLines.Concat(GradingFamily.FilterSettings.FilterSelectedFeatureLines).ToList());
                            // Handles of feature lines created by this family, matched by name and
                            // GUID, are removed. Grading output therefore never becomes its own
                            // parent on the next run.
                            AutoGrader.RemoveSelectedFeatureLinesThatWereCreatedByFamily(combinedList, GradingFamily.FamilyName, GradingFamily.FamilyGuid);
                            GradingFamily.ParentFeatureLines = combinedList;
                        }
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("No child lines created. Please create a child line for this family.");
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("No parent line selected. Please select a parent feature line for this family.");
                }
                // Reached after a run and after every validation message, so the family can always
                // be run again. The catch block restores CanRun for failures.
                GradingFamily.CanRun = true;
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "running the grading family");
                GradingFamily.CanRun = true;
            }
        }

        private void LoadSurfaces()
        {
            // Clear runs on the old collection, so AllSurfaces must be non-null. The collection is
            // then replaced by the one AutoGrader returns.
            AllSurfaces.Clear();
            AllSurfaces = AutoGrader.GetAllSurfacesAsComboBoxItemSurfaces();
        }

        private void LoadAnchorOptions()
        {
            // Appends "Parent" and then each child's name in list order. Nothing is cleared first,
            // so the entries add to whatever AnchorOptions already holds.
            AnchorOptions.Add("Parent");
            if (GradingFamily.ChildFeatureLines.Count > 0)
            {
                foreach (ChildFeatureLineWrapper childLine in GradingFamily.ChildFeatureLines)
                {
                    AnchorOptions.Add(childLine.GradingChildName);
                }
            }
        }

        private void CheckChildLineSurface()
        {
            // Uses the database of the active document, so the surface handles are resolved
            // against the drawing open now.
            Autodesk.AutoCAD.DatabaseServices.Database db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
            foreach (ChildFeatureLineWrapper childLine in GradingFamily.ChildFeatureLines)
            {
                ObjectId surfaceIdCheck = ObjectId.Null;
                try
                {
                    // With createIfNotFound set to false, an unknown handle fails here. The empty
                    // catch then leaves surfaceIdCheck at ObjectId.Null.
                    surfaceIdCheck = db.GetObjectId(false, childLine.SelectedSurface, 0);
                }
                catch { }
                if (surfaceIdCheck == ObjectId.Null)
                {
                    // Resetting to the default Handle is the same state that Run reports as "No
                    // surface selected" for the surface methods.
                    childLine.SelectedSurface = default;
                }
            }
        }

        public void SelectParentFeatureLinesFromDrawing()
        {
            // The current parents are passed in, and a null result means the selection is left
            // unchanged. This method has no try/catch, so any failure here or in the length read
            // reaches the caller.
            var userSelectedFeatureLineHandles = AutoGrader.GetUserSelectedFeatureLines(GradingFamily.ParentFeatureLines);
            if (userSelectedFeatureLineHandles != null)
            {
                GradingFamily.ParentFeatureLines.Clear();
                GradingFamily.ParentFeatureLines = userSelectedFeatureLineHandles;
                //update range
                if (GradingFamily.ParentFeatureLines.Count == 1 && userSelectedFeatureLineHandles.Count != 0)
                {
                    ObjectId newAlignObjectId = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.GetObjectId(false, userSelectedFeatureLineHandles[0], 0);
                    // The feature line is opened in a transaction only to read its length.
                    using (Transaction transaction = newAlignObjectId.Database.TransactionManager.StartTransaction())
                    {
                        // The as-cast yields null when the handle is not a feature line, and the
                        // following Length2D read then throws.
                        var newFeatureLine = transaction.GetObject(newAlignObjectId, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.FeatureLine;
                        GradingFamily.MaxRange = Math.Truncate(newFeatureLine.Length2D * 100) / 100;
                        transaction.Commit();
                    }
                }
                else
                {
                    GradingFamily.MinRange = 0;
                    GradingFamily.MaxRange = 0;
                }
            }
        }

        public void OpenParentLineFilter()
        {
            // The dialog gets a model converted from the current filter settings and is limited to
            // feature lines. It is shown through AutoCAD's ShowModalWindow.
            var filterSettings = FilterSettingsWrapper.ConvertFromFilterSettingsWrapperToModel(GradingFamily.FilterSettings);
            FilterWindow filterWindow = new FilterWindow(new FilterViewModel(Commands.CivilAddIn, filterSettings, new List<Type> { typeof(Autodesk.Civil.DatabaseServices.FeatureLine) }));
            bool? result = Autodesk.AutoCAD.ApplicationServices.Core.Application.ShowModalWindow(filterWindow);
            if (result == true)
            {
                // The settings are read from the window's DataContext, since that is the
                // FilterViewModel that was edited.
                filterSettings = (filterWindow.DataContext as FilterViewModel).Settings;
                GradingFamily.FilterSettings = new FilterSettingsWrapper(filterSettings);
                GradingFamily.ParentFeatureLines.Clear();
                // The parent list is rebuilt as the manual handles followed by the filter-matched
                // handles. Lines created by this family, matched by name and GUID, are then
                // removed, as Run does after grading.
                var combinedList = new ObservableCollection<Handle>(GradingFamily.FilterSettings.ManuallySelectedFeatureLines.Concat(GradingFamily.FilterSettings.FilterSelectedFeatureLines).ToList());
                AutoGrader.RemoveSelectedFeatureLinesThatWereCreatedByFamily(combinedList, GradingFamily.FamilyName, GradingFamily.FamilyGuid);
                GradingFamily.ParentFeatureLines = combinedList;
            }
        }
    }
}
