/*
 * Drives the dialog that edits one perpendicular grading family in Civil 3D. Its handlers read and
 * change the shared GradingFamily wrapper, which holds the parent line handles, the station
 * settings and range, the child line list with its parallel connectors, and the selected child
 * handles. Most settings dialogs get a converted copy of the relevant wrapper, and their result is
 * written back only when the dialog returns true. After an edit the handlers re-derive dependent
 * state in a fixed order: the selection from its filter settings, then station objects, and last
 * LinesToCreateCount through GradingFamilyWrapper.UpdatePerpLineCount. Run checks the family,
 * prunes stations to the range, grades it through AutoGrader and rebuilds the selections and the
 * count from the filters.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.C3D.Shared;
using TELBEZO.C3D.Shared.Classes;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.C3D.Shared.ViewModels.Windows;
using TELBEZO.CIM.AutoGrader;
using TELBEZO.CIM.AutoGrader.Enums;
using TELBEZO.CIM.AutoGrader.ViewModels;
using TELBEZO.CIM.AutoGrader.Windows;
using TELBEZO.Wpf.Shared;
using TELBEZO.Wpf.Shared.Commands;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using MessageBox = System.Windows.Forms.MessageBox;
using Point3d = Autodesk.AutoCAD.Geometry.Point3d;

namespace TELBEZO.CIM.AutoGrader
{
    /// <summary>
    /// The property setters do nothing beyond raising change notification and mirroring the
    /// selected child line into the family. All behaviour sits in the private handlers, each taking
    /// one object parameter that none of them reads, and in the public methods for drawing picks,
    /// filter dialogs, range edits and line-creation changes.
    /// </summary>
    public class EditPerpendicularViewModel : CivilViewModelBase
    {
        /// <summary>
        /// Backing fields for the command properties below. The shown code reads and writes them
        /// only through those properties, so they hold whatever command objects are assigned from
        /// outside.
        /// </summary>
        private ICommand _ParentLineSelectionCommand;
        private ICommand _ClearParentLineSelectionCommand;
        private ICommand _ZoomToGradingFamilyCommand;
        private ICommand _RangeSelectionMethodChangedCommand;
        private ICommand _SelectMinStationByUserCommand;
        private ICommand _SelectMaxStationByUserCommand;
        private ICommand _LinesToGradeMethodChangedCommand;
        private ICommand _OpenChildFormattingCommand;
        private ICommand _OpenChildStationSettingsCommand;
        private ICommand _ChildLineSelectionCommand;
        private ICommand _TargetLineSelectionCommand;
        private ICommand _ClearTargetLineSelectionCommand;
        private ICommand _OpenGradeExistingSettingsCommand;
        private ICommand _ClearChildLineSelectionCommand;
        private ICommand _OpenDaylightFrequencySettingsCommand;
        private ICommand _AddCreateParallelFormatCommand;
        private ICommand _AddChildFeatureLineCommand;
        private ICommand _RemoveChildFeatureLineCommand;
        private ICommand _CopyChildFeatureLineCommand;
        private ICommand _MoveUpChildFeatureLineCommand;
        private ICommand _MoveDownChildFeatureLineCommand;
        private ICommand _OpenSlopeSettingsCommand;
        private ICommand _OpenBreaklineSettingsCommand;
        private ICommand _RunCommand;
        /// <summary>
        /// Backing field of CivilDoc. The property setter raises change notification whenever it is
        /// assigned.
        /// </summary>
        private CivilDocument civilDocument;
        /// <summary>
        /// Owner view model, used only by OpenBreaklineSettings. It copies the family being edited,
        /// supplies the surface management settings collection, and gives the family list whose
        /// previous entry seeds breakline settings.
        /// </summary>
        private readonly MainViewModel mainVM;
        /// <summary>
        /// The family being edited. Nearly every handler reads and mutates it in place.
        /// OpenBreaklineSettings replaces the whole object through the property, which raises
        /// notification so bindings pick up the new instance.
        /// </summary>
        private GradingFamilyWrapper gradingFamily;
        /// <summary>
        /// Surface management settings that Run passes with the family to the AutoGrader grading
        /// call.
        /// </summary>
        private readonly SurfaceManagementSettingsWrapper surfacemanagementSettings;
        /// <summary>
        /// Child line that the target, slope, daylight, copy, move and remove handlers act on. The
        /// property keeps it mirrored into GradingFamily.SelectedChildFeatureLine.
        /// </summary>
        private ChildFeatureLineWrapper selectedChildFeatureLine;
        /// <summary>
        /// Surface combo items. AddChildFeatureLine copies them into a new line's TargetOptions,
        /// and CopyChildFeatureLine does the same for copies whose method is not line-based.
        /// </summary>
        private ObservableCollection<ComboBoxItemSurface> allSurfaces;
        /// <summary>
        /// Line combo items. CopyChildFeatureLine copies them into TargetOptions when the copied
        /// line targets feature lines or a polyline.
        /// </summary>
        private ObservableCollection<ComboBoxItemSurface> allLines;
        /// <summary>
        /// Anchor names offered for child lines. PopulateAnchorOptions fills it with "PLS" followed
        /// by each child line name.
        /// </summary>
        private ObservableCollection<string> anchorOptions;
        private string selectedFilterOption;
        /// <summary>
        /// The command properties are plain pass-throughs with no change notification, so assigning
        /// one after a view has bound to it is not announced to that binding.
        /// </summary>
        public ICommand ParentLineSelectionCommand
        {
            get => _ParentLineSelectionCommand;
            set => _ParentLineSelectionCommand = value;
        }
        public ICommand ClearParentLineSelectionCommand
        {
            get => _ClearParentLineSelectionCommand;
            set => _ClearParentLineSelectionCommand = value;
        }
        public ICommand ZoomToGradingFamilyCommand
        {
            get => _ZoomToGradingFamilyCommand;
            set => _ZoomToGradingFamilyCommand = value;
        }
        public ICommand RangeSelectionMethodChangedCommand
        {
            get => _RangeSelectionMethodChangedCommand;
            set => _RangeSelectionMethodChangedCommand = value;
        }
        public ICommand SelectMinStationByUserCommand
        {
            get => _SelectMinStationByUserCommand;
            set => _SelectMinStationByUserCommand = value;
        }
        public ICommand SelectMaxStationByUserCommand
        {
            get => _SelectMaxStationByUserCommand;
            set => _SelectMaxStationByUserCommand = value;
        }
        public ICommand LinesToGradeMethodChangedCommand
        {
            get => _LinesToGradeMethodChangedCommand;
            set => _LinesToGradeMethodChangedCommand = value;
        }
        public ICommand OpenChildFormattingCommand
        {
            get => _OpenChildFormattingCommand;
            set => _OpenChildFormattingCommand = value;
        }
        public ICommand OpenChildStationSettingsCommand
        {
            get => _OpenChildStationSettingsCommand;
            set => _OpenChildStationSettingsCommand = value;
        }
        public ICommand ChildLineSelectionCommand
        {
            get => _ChildLineSelectionCommand;
            set => _ChildLineSelectionCommand = value;
        }
        public ICommand TargetLineSelectionCommand
        {
            get => _TargetLineSelectionCommand;
            set => _TargetLineSelectionCommand = value;
        }
        public ICommand ClearTargetLineSelectionCommand
        {
            get => _ClearTargetLineSelectionCommand;
            set => _ClearTargetLineSelectionCommand = value;
        }
        public ICommand OpenGradeExistingSettingsCommand
        {
            get => _OpenGradeExistingSettingsCommand;
            set => _OpenGradeExistingSettingsCommand = value;
        }
        public ICommand ClearChildLineSelectionCommand
        {
            get => _ClearChildLineSelectionCommand;
            set => _ClearChildLineSelectionCommand = value;
        }
        public ICommand OpenDaylightFrequencySettingsCommand
        {
            get => _OpenDaylightFrequencySettingsCommand;
            set => _OpenDaylightFrequencySettingsCommand = value;
        }
        public ICommand AddCreateParallelFormatCommand
        {
            get => _AddCreateParallelFormatCommand;
            set => _AddCreateParallelFormatCommand = value;
        }
        public ICommand AddChildFeatureLineCommand
        {
            get => _AddChildFeatureLineCommand;
            set => _AddChildFeatureLineCommand = value;
        }
        public ICommand RemoveChildFeatureLineCommand
        {
            get => _RemoveChildFeatureLineCommand;
            set => _RemoveChildFeatureLineCommand = value;
        }
        public ICommand CopyChildFeatureLineCommand
        {
            get => _CopyChildFeatureLineCommand;
            set => _CopyChildFeatureLineCommand = value;
        }
        public ICommand MoveUpChildFeatureLineCommand
        {
            get => _MoveUpChildFeatureLineCommand;
            set => _MoveUpChildFeatureLineCommand = value;
        }
        public ICommand MoveDownChildFeatureLineCommand
        {
            get => _MoveDownChildFeatureLineCommand;
            set => _MoveDownChildFeatureLineCommand = value;
        }
        public ICommand OpenSlopeSettingsCommand
        {
            get => _OpenSlopeSettingsCommand;
            set => _OpenSlopeSettingsCommand = value;
        }
        public ICommand OpenBreaklineSettingsCommand
        {
            get => _OpenBreaklineSettingsCommand;
            set => _OpenBreaklineSettingsCommand = value;
        }
        public ICommand RunCommand
        {
            get => _RunCommand;
            set => _RunCommand = value;
        }
        public CivilDocument CivilDoc
        {
            get => civilDocument;
            set
            {
                civilDocument = value;
                this.RaisePropertyChanged(nameof(CivilDoc));
            }
        }
        /// <summary>
        /// Replacing the family raises notification for GradingFamily only. The stored
        /// selectedChildFeatureLine is not touched here, so it keeps pointing at whatever object it
        /// held before.
        /// </summary>
        public GradingFamilyWrapper GradingFamily
        {
            get => gradingFamily;
            set
            {
                gradingFamily = value;
                this.RaisePropertyChanged(nameof(GradingFamily));
            }
        }
        /// <summary>
        /// The inequality guard skips notification and the mirror write when the same line is
        /// assigned again. Every real change also reaches GradingFamily.SelectedChildFeatureLine,
        /// so GradingFamily must be set before this setter runs.
        /// </summary>
        public ChildFeatureLineWrapper SelectedChildFeatureLine
        {
            get => selectedChildFeatureLine;
            set
            {
                if (selectedChildFeatureLine != value)
                {
                    selectedChildFeatureLine = value;
                    this.RaisePropertyChanged(nameof(SelectedChildFeatureLine));
                    // Keeps the family's own record of the selected line in step with this view
                    // model's selection.
                    GradingFamily.SelectedChildFeatureLine = value;
                }
            }
        }
        /// <summary>
        /// Unlike most properties here, AllSurfaces and AllLines raise no change notification when
        /// they are replaced.
        /// </summary>
        public ObservableCollection<ComboBoxItemSurface> AllSurfaces
        {
            get => allSurfaces;
            set => allSurfaces = value;
        }
        public ObservableCollection<ComboBoxItemSurface> AllLines
        {
            get => allLines;
            set => allLines = value;
        }
        public ObservableCollection<string> AnchorOptions
        {
            get => anchorOptions;
            set
            {
                anchorOptions = value;
                this.RaisePropertyChanged(nameof(AnchorOptions));
            }
        }
        public string SelectedFilterOption
        {
            get => selectedFilterOption;
            set
            {
                selectedFilterOption = value;
                this.RaisePropertyChanged(nameof(SelectedFilterOption));
            }
        }
        /// <summary>
        /// Opens the parent line filter dialog, then sets HasMultipleParentLines from however many
        /// parent handles remain, even if the dialog was cancelled. For example, two handles set it
        /// to true, while one or zero handles set it to false.
        /// </summary>
        private void ParentLineSelection(object c)
        {
            try
            {
                OpenParentLineFilter();
                if (this.GradingFamily.ParentFeatureLines.Count > 1)
                {
                    this.GradingFamily.HasMultipleParentLines = true;
                }
                else
                {
                    this.GradingFamily.HasMultipleParentLines = false;
                }
            }
            catch (Exception ex)
            {
                // Each handler sends any exception to the ExceptionHandler obtained from
                // Commands.FFHMLLOCLBIHEIJKKAKJJFKJPOHAEDFFDGFE, so a failing command shows the
                // error instead of letting it propagate from the handler.
                Commands.FFHMLLOCLBIHEIJKKAKJJFKJPOHAEDFFDGFE().ExceptionHandler.Show(ex);
            }
        }
        /// <summary>
        /// Resets everything that depends on the parent lines: handles, per-parent station objects,
        /// a 0 to 0 range and Full stationing. It then recounts so the displayed count matches the
        /// emptied state.
        /// </summary>
        private void ClearParentLineSelection(object c)
        {
            try
            {
                this.GradingFamily.ParentFeatureLines.Clear();
                this.GradingFamily.StationOptionSettings.ParentLineStationObjects.Clear();
                this.GradingFamily.MinRange = 0;
                this.GradingFamily.MaxRange = 0;
                this.GradingFamily.SelectedStationingOption = StationingSelectionEnum.Full;
                // Under Grade Existing with the Filter selection method, the child selection is
                // cleared too. This is the same condition under which
                // SelectParentFeatureLinesFromDrawing rebuilds the child selection from parent
                // changes.
                if (this.GradingFamily.SelectedLinesToGradeOption == LinesToGradeEnum.GradeExisting && this.GradingFamily.SelectedPerpChildFilterOption == SelectionMethodEnum.Filter)
                {
                    this.GradingFamily.SelectedChildFeatureLines.Clear();
                }
                // Every input that UpdatePerpLineCount takes is passed fresh from the family, so
                // the count always reflects the state just written above it.
                this.GradingFamily.LinesToCreateCount = GradingFamilyWrapper.UpdatePerpLineCount(
                    this.GradingFamily.SelectedStationingOption, this.GradingFamily.MinRange, this.GradingFamily.MaxRange,
                    this.GradingFamily.StationOptionSettings, this.GradingFamily.ParentFeatureLines,
                    this.GradingFamily.ChildFeatureLines, this.GradingFamily.SelectedLinesToGradeOption,
                    this.GradingFamily.SelectedChildFeatureLines);
            }
            catch (Exception ex)
            {
                Commands.FFHMLLOCLBIHEIJKKAKJJFKJPOHAEDFFDGFE().ExceptionHandler.Show(ex);
            }
        }
        /// <summary>
        /// Does nothing when there are no parent lines. Otherwise
        /// AutoGrader.PGNLECHHIICCLFDCKLKEOCFKCHFBIAAGPCNG fills the two out extents from the
        /// family, and the view zooms to the box they describe.
        /// </summary>
        private void ZoomToGradingFamily(object c)
        {
            if (this.GradingFamily.ParentFeatureLines.Count > 0)
            {
                AutoGrader.PGNLECHHIICCLFDCKLKEOCFKCHFBIAAGPCNG(this.GradingFamily, out Point3d extentsMin, out Point3d extentsMax, true);
                TELBEZO.C3D.Shared.Utils.ZoomUtils.ZoomExtents(extentsMin, extentsMax);
            }
        }
        /// <summary>
        /// Only Grade Existing re-runs the child filter and rebuilds SelectedChildFeatureLines. Any
        /// other option, including GradeAll, goes straight to the recount with the current
        /// selection.
        /// </summary>
        private void RangeSelectionMethodChanged(object c)
        {
            try
            {
                if (this.GradingFamily.SelectedLinesToGradeOption != LinesToGradeEnum.GradeAll)
                {
                    if (this.GradingFamily.SelectedLinesToGradeOption == LinesToGradeEnum.GradeExisting)
                    {
                        // Only create selection if line creation method is Grade Existing Polylines
                        FilterObjectUpdater gFilterObjectUpdater = new FilterObjectUpdater();
                        // The five entity types a perpendicular child selection may contain. The
                        // same list is repeated in OpenGradeExistingSettings, Run,
                        // LineCreationMethodChanged, StationRangeChanged and OpenChildLineFilter,
                        // so a change must be made in all of them to keep results consistent.
                        List<Type> listOfSelectionTypes = new List<Type>() {
                            typeof(Autodesk.Civil.DatabaseServices.FeatureLine),
                            typeof(Autodesk.AutoCAD.DatabaseServices.Polyline),
                            typeof(Autodesk.AutoCAD.DatabaseServices.Line),
                            typeof(Autodesk.AutoCAD.DatabaseServices.Arc),
                            typeof(Autodesk.Civil.DatabaseServices.ParcelSegment)
                        };
                        // Re-evaluates the child filter model against the drawing for those types,
                        // using the same four false flags passed at every call in this class.
                        gFilterObjectUpdater.UpdateFilterObjects(this.GradingFamily.PerpChildFilterOptionSettings.Model, listOfSelectionTypes, false, false, false, false);
                        // workaround for input controls not registering entity selection
                        this.GradingFamily.PerpChildFilterOptionSettings = new FilterSettingsWrapper(this.GradingFamily.PerpChildFilterOptionSettings.Model);
                        // Manually picked handles come first, then filter-selected ones. Concat
                        // keeps duplicates, so a handle that is both picked and filtered appears
                        // twice in the list.
                        var tempHandleCollection = new ObservableCollection<Handle>(this.GradingFamily.PerpChildFilterOptionSettings.ManuallySelectedFeatureLines.Concat(this.GradingFamily.PerpChildFilterOptionSettings.FilterSelectedFeatureLines).ToList());
                        // The raw handles are stored before the next call because that call
                        // receives the whole family rather than this list. Its return value then
                        // replaces them.
                        this.GradingFamily.SelectedChildFeatureLines = tempHandleCollection;
                        this.GradingFamily.SelectedChildFeatureLines = AutoGrader.HNGFKKFDNKKMOMHEDANOEPDAFECBOHIFHOPH(this.GradingFamily);
                    }
                }
                this.GradingFamily.LinesToCreateCount = GradingFamilyWrapper.UpdatePerpLineCount(
                this.GradingFamily.SelectedStationingOption, this.GradingFamily.MinRange, this.GradingFamily.MaxRange,
                this.GradingFamily.StationOptionSettings, this.GradingFamily.ParentFeatureLines,
                this.GradingFamily.ChildFeatureLines, this.GradingFamily.SelectedLinesToGradeOption,
                this.GradingFamily.SelectedChildFeatureLines);
            }
            catch (Exception ex)
            {
                Commands.FFHMLLOCLBIHEIJKKAKJJFKJPOHAEDFFDGFE().ExceptionHandler.Show(ex);
            }
        }
        /// <summary>
        /// Sets MinRange from AutoGrader.CCFDOLGCKKIENIBGLHGNBIFANEBLILEKFGFJ given the parent
        /// handles. Unlike StationRangeChanged, it neither refreshes the child selection nor
        /// recounts lines.
        /// </summary>
        private void SelectMinStationByUser(object c)
        {
            try
            {
                double minRange = AutoGrader.CCFDOLGCKKIENIBGLHGNBIFANEBLILEKFGFJ(this.GradingFamily.ParentFeatureLines);
                this.GradingFamily.MinRange = minRange;
            }
            catch (Exception ex)
            {
                Commands.FFHMLLOCLBIHEIJKKAKJJFKJPOHAEDFFDGFE().ExceptionHandler.Show(ex);
            }
        }
        /// <summary>
        /// Same call as SelectMinStationByUser, with the result written to MaxRange. It also does
        /// no selection refresh or recount.
        /// </summary>
        private void SelectMaxStationByUser(object c)
        {
            try
            {
                double maxRange = AutoGrader.CCFDOLGCKKIENIBGLHGNBIFANEBLILEKFGFJ(this.GradingFamily.ParentFeatureLines);
                this.GradingFamily.MaxRange = maxRange;
            }
            catch (Exception ex)
            {
                Commands.FFHMLLOCLBIHEIJKKAKJJFKJPOHAEDFFDGFE().ExceptionHandler.Show(ex);
            }
        }
        private void LinesToGradeMethodChanged(object c)
        {
        }
        /// <summary>
        /// Converts the parallel connecting lines to models and re-wraps them, so the dialog edits
        /// new wrapper objects. The default template is placed in row 0. With three connectors, the
        /// dialog shows four rows, and on OK row 0 becomes DefaultChildLineTemplate and rows 1 to 3
        /// become the new ParallelConnectingLines. Cancel leaves the family unchanged.
        /// </summary>
        private void OpenChildFormatting(object c)
        {
            try
            {
                var multiplineWrapper = ChildFeatureLineWrapper.ConvertFromChildFeatureLineWrapperCollectionToModel(this.GradingFamily.ParallelConnectingLines);
                ObservableCollection<ChildFeatureLineWrapper> parallelConnectingLineWrapper = new ObservableCollection<ChildFeatureLineWrapper>();
                foreach (ChildFeatureLine line in multiplineWrapper)
                {
                    ChildFeatureLineWrapper childLine = new ChildFeatureLineWrapper(line, this.GradingFamily);
                    parallelConnectingLineWrapper.Add(childLine);
                }
                // The template goes through the same model round-trip, so dialog edits to row 0
                // reach the family only through the assignment on OK.
                ChildFeatureLineWrapper defaultLine = new ChildFeatureLineWrapper(ChildFeatureLineWrapper.ConvertFromChildFeatureLineWrapperToModel(this.GradingFamily.DefaultChildLineTemplate), this.GradingFamily);
                parallelConnectingLineWrapper.Insert(0, defaultLine);
                // Passed to the formatting dialog as true only when lines are created by grading
                // existing entities.
                bool gradeExistingChanges = false;
                if (this.GradingFamily.SelectedLinesToGradeOption == LinesToGradeEnum.GradeExisting)
                {
                    gradeExistingChanges = true;
                }

                ChildFormattingViewModel viewModel = new ChildFormattingViewModel(parallelConnectingLineWrapper, this.GradingFamily.GradingType, gradeExistingChanges);
                ChildFormattingWindow window = new ChildFormattingWindow(viewModel);
                bool? windowResult = window.ShowDialog();
                if (windowResult == true)
                {
                    this.GradingFamily.DefaultChildLineTemplate = viewModel.ChildFeatureLines[0];
                    // Row 0 must be removed before the list is assigned, or the template would
                    // also be stored as the first connector.
                    viewModel.ChildFeatureLines.RemoveAt(0);
                    this.GradingFamily.ParallelConnectingLines = viewModel.ChildFeatureLines;
                    // Anchor options are refreshed on each connector after the collection is
                    // replaced.
                    foreach (var item in this.GradingFamily.ParallelConnectingLines)
                    {
                        item.UpdateAnchorOptions(item);
                    }
                }
            }
            catch (Exception ex)
            {
                Commands.FFHMLLOCLBIHEIJKKAKJJFKJPOHAEDFFDGFE().ExceptionHandler.Show(ex);
            }
        }
        /// <summary>
        /// Requires at least one parent line, otherwise it only shows a message. In Range mode it
        /// first drops station values outside the range, so edited min or max values reach the
        /// station dialog. The dialog then edits a copy, and on OK the copy becomes the family's
        /// settings before the count is recomputed.
        /// </summary>
        private void OpenChildStationSettings(object c)
        {
            try
            {
                if (this.GradingFamily.ParentFeatureLines.Count > 0)
                {
                    if (this.GradingFamily.SelectedStationingOption == StationingSelectionEnum.Range)
                    {
                        // Remove any station values outside of the selected range
                        // Used for when user manually changes the min or max values, and for when for line creation to grade new/all lines
                        foreach (var plsObject in this.GradingFamily.StationOptionSettings.ParentLineStationObjects)
                        {
                            // Walks backwards so removing an entry does not shift entries not yet
                            // visited. Remove deletes the first entry equal to the value, which
                            // leaves the remaining values the same because the removed entry is
                            // equal.
                            for (int i = plsObject.StationValues.Count - 1; i >= 0; i--)
                            {
                                double stationValue = plsObject.StationValues[i];
                                // A normal range keeps the closed interval. With Min 10 and Max
                                // 50, stations 5 and 60 are removed while 10, 30 and 50 stay.
                                if (this.GradingFamily.MinRange < this.GradingFamily.MaxRange)
                                {
                                    if (stationValue < this.GradingFamily.MinRange || stationValue > this.GradingFamily.MaxRange)
                                    {
                                        plsObject.StationValues.Remove(stationValue);
                                    }
                                }
                                else
                                {
                                    // When Min is not below Max, only values strictly between Max
                                    // and Min are removed. With Min 80 and Max 20, 50 is removed
                                    // while 10 and 90 stay. With both at 0, as after clearing
                                    // parents, nothing is removed.
                                    if (stationValue < this.GradingFamily.MinRange && stationValue > this.GradingFamily.MaxRange)
                                    {
                                        plsObject.StationValues.Remove(stationValue);
                                    }
                                }
                            }
                        }
                    }
                    // All that range stuff is for is to make sure that the min/max range values can update the station list before opening the station dialog.
                    StationOptionSettingsWrapper stationSettings = new StationOptionSettingsWrapper(StationOptionSettingsWrapper.ConvertFromStationOptionSettingsWrapperToModel(this.GradingFamily.StationOptionSettings));
                    StationSettingsViewModel viewModel;
                    if (this.GradingFamily.SelectedStationingOption == StationingSelectionEnum.Full)
                    {
                        // A negative-infinity IncrementFrom is replaced before the dialog opens.
                        // Full stationing starts increments at 0, and Range stationing starts them
                        // at MinRange.
                        if (Double.IsNegativeInfinity(stationSettings.IncrementFrom))
                        {
                            stationSettings.IncrementFrom = 0;
                        }
                        // Full stationing passes NaN for both bounds, while Range passes the
                        // family's MinRange and MaxRange.
                        viewModel = new StationSettingsViewModel(stationSettings, double.NaN, double.NaN);
                    }
                    else
                    {
                        if (Double.IsNegativeInfinity(stationSettings.IncrementFrom))
                        {
                            stationSettings.IncrementFrom = this.GradingFamily.MinRange;
                        }
                        viewModel = new StationSettingsViewModel(stationSettings, this.GradingFamily.MinRange, this.GradingFamily.MaxRange);
                    }
                    // ShowModalWindow returns a nullable bool, so anything other than true,
                    // including null, discards the dialog's edits.
                    var result = Application.ShowModalWindow(new StationsWindow(viewModel));
                    if (result == true)
                    {
                        // The model is updated from the wrapper before the wrapper is assigned to
                        // the family, so both agree.
                        StationOptionSettingsWrapper.UpdateStationOptionSettingsModel(viewModel.StationOptionSettings);
                        this.GradingFamily.StationOptionSettings = viewModel.StationOptionSettings;
                        // Only a larger station object count triggers the merge. The Contains
                        // check stops a parent handle already listed from being added twice.
                        if (this.GradingFamily.StationOptionSettings.ParentLineStationObjects.Count > this.GradingFamily.ParentFeatureLines.Count)
                        {
                            // Add any parcel to the Parent Feature Lines if Parent Station Object Collection has more objects than Parent Feature Lines.
                            // This will be the case when stations are created by the grid and not the user.
                            foreach (var stationObject in this.GradingFamily.StationOptionSettings.ParentLineStationObjects)
                            {
                                if (!this.GradingFamily.ParentFeatureLines.Contains(stationObject.ParentLineHandle))
                                {
                                    this.GradingFamily.ParentFeatureLines.Add(stationObject.ParentLineHandle);
                                }
                            }
                        }
                    }
                    this.GradingFamily.LinesToCreateCount = GradingFamilyWrapper.UpdatePerpLineCount(
                                       this.GradingFamily.SelectedStationingOption,
                                       this.GradingFamily.MinRange,
                                       this.GradingFamily.MaxRange,
                                       this.GradingFamily.StationOptionSettings,
                                       this.GradingFamily.ParentFeatureLines,
                                       this.GradingFamily.ChildFeatureLines,
                                       this.GradingFamily.SelectedLinesToGradeOption,
                                       this.GradingFamily.SelectedChildFeatureLines);
                }
                else
                {
                    MessageBox.Show("Please select a gradeable entity first.");
                }
            }
            catch (Exception ex)
            {
                Commands.FFHMLLOCLBIHEIJKKAKJJFKJPOHAEDFFDGFE().ExceptionHandler.Show(ex);
            }
        }
        /// <summary>
        /// Opens the child filter dialog. Any failure inside it goes to the shared exception
        /// handler.
        /// </summary>
        private void ChildLineSelection(object c)
        {
            try
            {
                OpenChildLineFilter();
            }
            catch (Exception ex)
            {
                Commands.FFHMLLOCLBIHEIJKKAKJJFKJPOHAEDFFDGFE().ExceptionHandler.Show(ex);
            }
        }
        private void TargetLineSelection(object c)
        {
            // This opens the appropriate filter window for the target line selection (whether for target lines, or for polyline)
            try
            {
                // Any method other than these two does nothing. With no selected child line, the
                // property access throws and the exception goes to the shared handler.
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
                Commands.FFHMLLOCLBIHEIJKKAKJJFKJPOHAEDFFDGFE().ExceptionHandler.Show(ex);
            }
        }
        /// <summary>
        /// Only the handle list is cleared, and the child's FilterSettings stay as they were. Run
        /// rebuilds TargetLines from those settings for the target feature line and polyline
        /// methods.
        /// </summary>
        private void ClearTargetLineSelection(object c)
        {
            try
            {
                SelectedChildFeatureLine.TargetLines.Clear();
            }
            catch (Exception ex)
            {
                Commands.FFHMLLOCLBIHEIJKKAKJJFKJPOHAEDFFDGFE().ExceptionHandler.Show(ex);
            }
        }
        /// <summary>
        /// The dialog edits a model round-trip copy of GradeExistingSettings. On OK the settings
        /// are written back, and the child selection is re-run from its filter and recounted,
        /// because those settings can change which entities qualify.
        /// </summary>
        private void OpenGradeExistingSettings(object c)
        {
            try
            {
                GradeExistingSettingsWrapper gradeExistingWrapper = new GradeExistingSettingsWrapper(GradeExistingSettingsWrapper.ConvertFromGradeExistingSettingsWrapperToModel(this.GradingFamily.GradeExistingSettings));
                var canSelectSlopeFromBothEndPoints = true;
                // Slope From Both End Points is offered only while no child line already uses it.
                // For example, one child with that method makes the flag false for the dialog.
                if (this.GradingFamily.ChildFeatureLines.Any(line => line.SelectedMethod == MethodSelectionEnum.SlopeFromBothEndPoints)) // if there are already slope from both end points child feature lines
                {
                    canSelectSlopeFromBothEndPoints = false;
                }
                PerpendicularGradeExistingViewModel viewModel = new PerpendicularGradeExistingViewModel(gradeExistingWrapper, canSelectSlopeFromBothEndPoints);
                var result = Application.ShowModalWindow(new PerpendicularGradeExistingSettingsWindow(viewModel));
                if (result == true)
                {
                    GradeExistingSettingsWrapper.UpdateGradeExistingSettingsModel(viewModel.GradeExistingSettings);
                    this.GradingFamily.GradeExistingSettings = viewModel.GradeExistingSettings;

                    // Update selected lines using existing polyline dialog information
                    FilterObjectUpdater gFilterObjectUpdater = new FilterObjectUpdater();
                    List<Type> listOfSelectionTypes = new List<Type>() {
                            typeof(Autodesk.Civil.DatabaseServices.FeatureLine),
                            typeof(Autodesk.AutoCAD.DatabaseServices.Polyline),
                            typeof(Autodesk.AutoCAD.DatabaseServices.Line),
                            typeof(Autodesk.AutoCAD.DatabaseServices.Arc),
                            typeof(Autodesk.Civil.DatabaseServices.ParcelSegment)
                        };
                    // Same re-evaluation, wrapper rebuild and handle merge as in
                    // RangeSelectionMethodChanged, done here after new grade-existing settings are
                    // stored.
                    gFilterObjectUpdater.UpdateFilterObjects(this.GradingFamily.PerpChildFilterOptionSettings.Model, listOfSelectionTypes, false, false, false, false);
                    this.GradingFamily.PerpChildFilterOptionSettings = new FilterSettingsWrapper(this.GradingFamily.PerpChildFilterOptionSettings.Model);
                    var tempHandleCollection = new ObservableCollection<Handle>(this.GradingFamily.PerpChildFilterOptionSettings.ManuallySelectedFeatureLines.Concat(this.GradingFamily.PerpChildFilterOptionSettings.FilterSelectedFeatureLines).ToList());
                    this.GradingFamily.SelectedChildFeatureLines = tempHandleCollection;
                    this.GradingFamily.SelectedChildFeatureLines = AutoGrader.HNGFKKFDNKKMOMHEDANOEPDAFECBOHIFHOPH(this.GradingFamily);
                    this.GradingFamily.LinesToCreateCount = GradingFamilyWrapper.UpdatePerpLineCount(this.GradingFamily.SelectedStationingOption,
                                        this.GradingFamily.MinRange,
                                        this.GradingFamily.MaxRange,
                                        this.GradingFamily.StationOptionSettings,
                                        this.GradingFamily.ParentFeatureLines,
                                        this.GradingFamily.ChildFeatureLines,
                                        this.GradingFamily.SelectedLinesToGradeOption,
                                        this.GradingFamily.SelectedChildFeatureLines);
                }
            }
            catch (Exception ex)
            {
                Commands.FFHMLLOCLBIHEIJKKAKJJFKJPOHAEDFFDGFE().ExceptionHandler.Show(ex);
            }
        }
        /// <summary>
        /// Only the handle list is cleared, and PerpChildFilterOptionSettings stay intact. The next
        /// handler that re-runs the child filter, such as a range change or Run, fills the
        /// selection again from those settings.
        /// </summary>
        private void ClearChildLineSelection(object c)
        {
            try
            {
                this.GradingFamily.SelectedChildFeatureLines.Clear();
                this.GradingFamily.LinesToCreateCount = GradingFamilyWrapper.UpdatePerpLineCount(this.GradingFamily.SelectedStationingOption, this.GradingFamily.MinRange, this.GradingFamily.MaxRange,
                                                                    this.GradingFamily.StationOptionSettings, this.GradingFamily.ParentFeatureLines,
                                                                    this.GradingFamily.ChildFeatureLines, this.GradingFamily.SelectedLinesToGradeOption,
                                                                    this.GradingFamily.SelectedChildFeatureLines);
            }
            catch (Exception ex)
            {
                Commands.FFHMLLOCLBIHEIJKKAKJJFKJPOHAEDFFDGFE().ExceptionHandler.Show(ex);
            }
        }
        /// <summary>
        /// The window starts from the selected child's current AddTargetAsBreakline value. On OK
        /// the value is read back from the window's DataContext. Cancel leaves the child unchanged.
        /// </summary>
        private void OpenDaylightFrequencySettings(object c)
        {
            try
            {
                AddTargetAsBreaklineWindow addTargetAsBreaklineWindow = new AddTargetAsBreaklineWindow(SelectedChildFeatureLine.DaylightFrequencySettings.AddTargetAsBreakline);
                var result = addTargetAsBreaklineWindow.ShowDialog();
                if (result == true)
                {
                    AddTargetAsBreaklineWindow.AddTargetAsBreaklineViewModel viewModel = addTargetAsBreaklineWindow.DataContext as AddTargetAsBreaklineWindow.AddTargetAsBreaklineViewModel;
                    SelectedChildFeatureLine.DaylightFrequencySettings.AddTargetAsBreakline = viewModel.AddTargetAsBreakline;
                }
            }
            catch (Exception ex)
            {
                Commands.FFHMLLOCLBIHEIJKKAKJJFKJPOHAEDFFDGFE().ExceptionHandler.Show(ex);
            }
        }
        /// <summary>
        /// Keeps connectors in step with the selected child's CreateParallelLine flag, adding one
        /// when it is on and removing the matching one when it is off. Connectors follow the order
        /// of the parallel-enabled children, so the new connector's index is the selected child's
        /// position among them.
        /// </summary>
        private void AddCreateParallelFormat(object c)
        {
            try
            {
                if (SelectedChildFeatureLine != null)
                {
                    var index = this.GradingFamily.ChildFeatureLines.IndexOf(SelectedChildFeatureLine);
                    // The lookup returns the selected line itself, because IndexOf finds that same
                    // object.
                    var childLine = this.GradingFamily.ChildFeatureLines[index];

                    if (childLine.CreateParallelLine)
                    {
                        ChildFeatureLineWrapper template = this.GradingFamily.DefaultChildLineTemplate;
                        // A new connector takes the child's name and the default template's style,
                        // layer and site.
                        var parallelConnectingLine = new ChildFeatureLine()
                        {
                            GradingChildName = childLine.GradingChildName,
                            Style = template.Style,
                            Layer = template.Layer,
                            Site = template.Site
                        };
                        ChildFeatureLineWrapper connectorChild = new ChildFeatureLineWrapper(parallelConnectingLine, this.GradingFamily);
                        List<ChildFeatureLineWrapper> parallelLines = new List<ChildFeatureLineWrapper>();
                        foreach (var line in this.GradingFamily.ChildFeatureLines)
                        {
                            if (line.CreateParallelLine)
                            {
                                parallelLines.Add(line);
                            }
                        }
                        // For children A (parallel), B (not parallel) and C (parallel) with C
                        // selected, parallelLines is [A, C]. The connector is then inserted at
                        // index 1.
                        var connectorIndex = parallelLines.IndexOf(SelectedChildFeatureLine);
                        this.GradingFamily.ParallelConnectingLines.Insert(connectorIndex, connectorChild);
                    }
                    else
                    {
                        // Connectors are tied to children only by GradingChildName, so renaming a
                        // child without renaming its connector breaks the pairing. FirstOrDefault
                        // removes at most one match.
                        var connectorChild = this.GradingFamily.ParallelConnectingLines.Where(line => line.GradingChildName == childLine.GradingChildName).FirstOrDefault();
                        if (connectorChild != null)
                        {
                            this.GradingFamily.ParallelConnectingLines.Remove(connectorChild);
                        }
                    }
                    this.GradingFamily.LinesToCreateCount = GradingFamilyWrapper.UpdatePerpLineCount(this.GradingFamily.SelectedStationingOption,
                                        this.GradingFamily.MinRange,
                                        this.GradingFamily.MaxRange,
                                        this.GradingFamily.StationOptionSettings,
                                        this.GradingFamily.ParentFeatureLines,
                                        this.GradingFamily.ChildFeatureLines,
                                        this.GradingFamily.SelectedLinesToGradeOption,
                                        this.GradingFamily.SelectedChildFeatureLines);
                }
            }
            catch (Exception ex)
            {
                Commands.FFHMLLOCLBIHEIJKKAKJJFKJPOHAEDFFDGFE().ExceptionHandler.Show(ex);
            }
        }
        /// <summary>
        /// Builds a new child line from the default template under the first free generated name.
        /// It anchors the line to the previous last child, or to "PLS" when the list is empty,
        /// gives it the surface targets, then appends and selects it. Anchor options are refreshed
        /// on every line because the name set changed, and the count is recomputed.
        /// </summary>
        private void AddChildFeatureLine(object c)
        {
            try
            {
                var tempChildLineName = "Line";
                // The first name tried is "Line", then "Line2", "Line3" and so on, so "Line1" is
                // never produced. With "Line" and "Line2" taken, the loop tries "Line2" and then
                // settles on "Line3".
                var childLabelNum = 0;
                var existingChildLabel = this.GradingFamily.ChildFeatureLines.Any(childLine => childLine.GradingChildName == tempChildLineName);
                if (existingChildLabel)
                {
                    do
                    {
                        childLabelNum++;
                        tempChildLineName = "Line" + (childLabelNum + 1);
                        existingChildLabel = this.GradingFamily.ChildFeatureLines.Any(childLine => childLine.GradingChildName == tempChildLineName);
                    } while (existingChildLabel);
                }
                ChildFeatureLineWrapper template = this.GradingFamily.DefaultChildLineTemplate;
                ChildFeatureLine line = new ChildFeatureLine()
                {
                    GradingChildName = tempChildLineName,
                    Style = template.Style,
                    Layer = template.Layer,
                    Site = template.Site,
                    SelectedNamingConvention = NamingConvetionEnum.ComponentName
                };

                if (this.GradingFamily.ChildFeatureLines.Count > 0)
                {
                    // Update anchor to end of previous line
                    line.Anchor = this.GradingFamily.ChildFeatureLines[this.GradingFamily.ChildFeatureLines.Count - 1].GradingChildName;
                }
                else
                {
                    line.Anchor = "PLS";
                }
                ChildFeatureLineWrapper childLineWrapper = new ChildFeatureLineWrapper(line, this.GradingFamily)
                {
                    AllSurfaces = this.AllSurfaces,
                    AllLines = this.AllLines
                };
                // A new line's TargetOptions start with every entry in AllSurfaces.
                foreach (var surface in AllSurfaces)
                {
                    childLineWrapper.TargetOptions.Add(surface);
                }
                this.GradingFamily.ChildFeatureLines.Add(childLineWrapper);
                // Going through the property also updates GradingFamily.SelectedChildFeatureLine.
                this.SelectedChildFeatureLine = childLineWrapper; // Update final selection state to newly created line item

                foreach (var item in this.GradingFamily.ChildFeatureLines)
                {
                    item.UpdateAnchorOptions(item);
                }

                this.GradingFamily.LinesToCreateCount = GradingFamilyWrapper.UpdatePerpLineCount(
                    this.GradingFamily.SelectedStationingOption, this.GradingFamily.MinRange, this.GradingFamily.MaxRange,
                    this.GradingFamily.StationOptionSettings, this.GradingFamily.ParentFeatureLines,
                    this.GradingFamily.ChildFeatureLines, this.GradingFamily.SelectedLinesToGradeOption,
                    this.GradingFamily.SelectedChildFeatureLines);
            }
            catch (Exception ex)
            {
                Commands.FFHMLLOCLBIHEIJKKAKJJFKJPOHAEDFFDGFE().ExceptionHandler.Show(ex);
            }
        }
        /// <summary>
        /// The connector is removed first, while SelectedChildFeatureLine still names the deleted
        /// line, because the lookup reads that name. The index is taken before removal so the next
        /// selection can be chosen from it.
        /// </summary>
        private void RemoveChildFeatureLine(object c)
        {
            try
            {
                if (this.SelectedChildFeatureLine != null)
                {
                    if (this.SelectedChildFeatureLine.CreateParallelLine)
                    {
                        var connectingLine = this.GradingFamily.ParallelConnectingLines.Where(line => line.GradingChildName == this.SelectedChildFeatureLine.GradingChildName).FirstOrDefault();

                        if (connectingLine != null)
                        {
                            this.GradingFamily.ParallelConnectingLines.Remove(connectingLine);
                        }
                    }

                    // Find index of line in list
                    var index = this.GradingFamily.ChildFeatureLines.IndexOf(this.SelectedChildFeatureLine);
                    // delete line from list
                    this.GradingFamily.ChildFeatureLines.Remove(this.SelectedChildFeatureLine);

                    // Update selected line to new item at that index, or index - 1
                    if (this.GradingFamily.ChildFeatureLines.Count == 0)
                    {
                        // Perpendicular family should never reach this option, as the last remaining line cannot be deleted
                        this.SelectedChildFeatureLine = null;
                    }
                    else if (this.GradingFamily.ChildFeatureLines.Count == index)
                    {
                        // The removed line was last. With four lines and index 3 removed, three
                        // remain, so index 2 is selected.
                        this.SelectedChildFeatureLine = this.GradingFamily.ChildFeatureLines[index - 1];
                    }
                    else
                    {
                        // Otherwise the line that moved into the removed slot is selected.
                        // Removing index 1 of four selects the line that used to be at index 2.
                        this.SelectedChildFeatureLine = this.GradingFamily.ChildFeatureLines[index];
                    }
                    // Anchor options are refreshed because the set of names that can be anchored
                    // to has shrunk.
                    foreach (var item in this.GradingFamily.ChildFeatureLines)
                    {
                        item.UpdateAnchorOptions(item);
                    }
                    this.GradingFamily.LinesToCreateCount = GradingFamilyWrapper.UpdatePerpLineCount(this.GradingFamily.SelectedStationingOption,
                                                                        this.GradingFamily.MinRange,
                                                                        this.GradingFamily.MaxRange,
                                                                        this.GradingFamily.StationOptionSettings,
                                                                        this.GradingFamily.ParentFeatureLines,
                                                                        this.GradingFamily.ChildFeatureLines,
                                                                        this.GradingFamily.SelectedLinesToGradeOption,
                                                                        this.GradingFamily.SelectedChildFeatureLines);
                }
            }
            catch (Exception ex)
            {
                Commands.FFHMLLOCLBIHEIJKKAKJJFKJPOHAEDFFDGFE().ExceptionHandler.Show(ex);
            }
        }
        /// <summary>
        /// Duplicates the selected child under the name with " - Copy" appended, and appends it to
        /// the end of the list as the new selection. A parallel child also gets a copied connector
        /// appended to the end of ParallelConnectingLines. Two copies of the same line receive the
        /// same name.
        /// </summary>
        private void CopyChildFeatureLine(object c)
        {
            try
            {
                if (this.SelectedChildFeatureLine != null)
                {
                    if (this.SelectedChildFeatureLine.CreateParallelLine)
                    {
                        var existingConnectingLine = this.GradingFamily.ParallelConnectingLines.Where(line => line.GradingChildName == this.SelectedChildFeatureLine.GradingChildName).FirstOrDefault();
                        if (existingConnectingLine != null)
                        {
                            // The connector copy takes only the name, style, layer and site from
                            // the existing connector.
                            ChildFeatureLineWrapper connectingLine = new ChildFeatureLineWrapper(new ChildFeatureLine()
                            {
                                GradingChildName = existingConnectingLine.GradingChildName + " - Copy",
                                Style = existingConnectingLine.Style,
                                Layer = existingConnectingLine.Layer,
                                Site = existingConnectingLine.Site,
                            }, this.GradingFamily);

                            this.GradingFamily.ParallelConnectingLines.Add(connectingLine);
                        }
                    }
                    // The copy gets its own handle collection, so adding or clearing targets on
                    // one line does not change the other's list.
                    ObservableCollection<Handle> tempTargetLines = new ObservableCollection<Handle>();
                    foreach (var handle in this.SelectedChildFeatureLine.TargetLines)
                    {
                        tempTargetLines.Add(handle);
                    }

                    // Built with the parameterless constructor, so ParentGradingFamily is assigned
                    // here rather than passed in as the other wrappers do.
                    ChildFeatureLineWrapper duplicateChildLine = new ChildFeatureLineWrapper()
                    {
                        // Set values from original line
                        ParentGradingFamily = this.SelectedChildFeatureLine.ParentGradingFamily,
                        GradingChildName = this.SelectedChildFeatureLine.GradingChildName + " - Copy",
                        Anchor = this.SelectedChildFeatureLine.Anchor,
                        SelectedMethod = this.SelectedChildFeatureLine.SelectedMethod,
                        SelectedSide = this.SelectedChildFeatureLine.SelectedSide,
                        Distance = this.SelectedChildFeatureLine.Distance,
                        Slope = this.SelectedChildFeatureLine.Slope,
                        Elevation = this.SelectedChildFeatureLine.Elevation,
                        SelectedSurface = this.SelectedChildFeatureLine.SelectedSurface,
                        TargetOptions = new ObservableCollection<ComboBoxItemSurface>(),
                        TargetLines = tempTargetLines,
                        SelectedTargetSetting = this.SelectedChildFeatureLine.SelectedTargetSetting,
                        SelectedTarget = this.SelectedChildFeatureLine.SelectedTarget,
                        AllSurfaces = this.SelectedChildFeatureLine.AllSurfaces,
                        AllLines = this.SelectedChildFeatureLine.AllLines,
                        DaylightFrequencySettings = this.SelectedChildFeatureLine.DaylightFrequencySettings,
                        FilterSettings = new FilterSettingsWrapper(FilterSettingsWrapper.ConvertFromFilterSettingsWrapperToModel(this.SelectedChildFeatureLine.FilterSettings)),
                        CreateParallelLine = this.SelectedChildFeatureLine.CreateParallelLine,
                        MatchDefault = this.SelectedChildFeatureLine.MatchDefault,
                        Style = this.SelectedChildFeatureLine.Style,
                        Layer = this.SelectedChildFeatureLine.Layer,
                        Site = this.SelectedChildFeatureLine.Site,
                    };
                    // Line-based methods take their selected target from SelectedTargetSetting and
                    // list AllLines. Every other method takes it from SelectedSurface and lists
                    // AllSurfaces.
                    if (duplicateChildLine.SelectedMethod == MethodSelectionEnum.TargetFeatureLines ||
                        duplicateChildLine.SelectedMethod == MethodSelectionEnum.SlopeToPolyline)
                    {
                        duplicateChildLine.SelectedTarget = duplicateChildLine.SelectedTargetSetting;
                        foreach (var line in this.AllLines)
                        {
                            duplicateChildLine.TargetOptions.Add(line);
                        }
                    }
                    else
                    {
                        duplicateChildLine.SelectedTarget = duplicateChildLine.SelectedSurface;
                        foreach (var surface in this.AllSurfaces)
                        {
                            duplicateChildLine.TargetOptions.Add(surface);
                        }
                    }

                    this.GradingFamily.ChildFeatureLines.Add(duplicateChildLine);
                    this.SelectedChildFeatureLine = duplicateChildLine;
                    foreach (var item in this.GradingFamily.ChildFeatureLines)
                    {
                        item.UpdateAnchorOptions(item);
                    }
                    // The count is recomputed only when the copy creates a parallel line.
                    // Otherwise the stored LinesToCreateCount is kept.
                    if (duplicateChildLine.CreateParallelLine)
                    {
                        this.GradingFamily.LinesToCreateCount = GradingFamilyWrapper.UpdatePerpLineCount(this.GradingFamily.SelectedStationingOption,
                                            this.GradingFamily.MinRange,
                                            this.GradingFamily.MaxRange,
                                            this.GradingFamily.StationOptionSettings,
                                            this.GradingFamily.ParentFeatureLines,
                                            this.GradingFamily.ChildFeatureLines,
                                            this.GradingFamily.SelectedLinesToGradeOption,
                                            this.GradingFamily.SelectedChildFeatureLines);
                    }
                }
            }
            catch (Exception ex)
            {
                Commands.FFHMLLOCLBIHEIJKKAKJJFKJPOHAEDFFDGFE().ExceptionHandler.Show(ex);
            }
        }
        /// <summary>
        /// Does not move a line already at index 0, but still refreshes anchor options. A matching
        /// connector moves up one place as well, unless it is already first. Lines [A, B, C] with C
        /// selected become [A, C, B].
        /// </summary>
        private void MoveUpChildFeatureLine(object c)
        {
            try
            {
                if (this.SelectedChildFeatureLine != null)
                {
                    if (this.GradingFamily.ChildFeatureLines.IndexOf(this.SelectedChildFeatureLine) != 0)
                    {
                        this.GradingFamily.ChildFeatureLines.Move(this.GradingFamily.ChildFeatureLines.IndexOf(this.SelectedChildFeatureLine), this.GradingFamily.ChildFeatureLines.IndexOf(this.SelectedChildFeatureLine) - 1);
                    }
                    foreach (var item in this.GradingFamily.ChildFeatureLines)
                    {
                        item.UpdateAnchorOptions(item);
                    }
                    if (this.SelectedChildFeatureLine.CreateParallelLine)
                    {
                        var connectedLine = this.GradingFamily.ParallelConnectingLines.Where(line => line.GradingChildName == SelectedChildFeatureLine.GradingChildName).FirstOrDefault();
                        if (connectedLine != null)
                        {
                            if (this.GradingFamily.ParallelConnectingLines.IndexOf(connectedLine) != 0)
                            {
                                this.GradingFamily.ParallelConnectingLines.Move(this.GradingFamily.ParallelConnectingLines.IndexOf(connectedLine), this.GradingFamily.ParallelConnectingLines.IndexOf(connectedLine) - 1);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Commands.FFHMLLOCLBIHEIJKKAKJJFKJPOHAEDFFDGFE().ExceptionHandler.Show(ex);
            }
        }
        /// <summary>
        /// Mirror of MoveUpChildFeatureLine. The last line and a last connector stay put, and any
        /// other selected line swaps with the one below it.
        /// </summary>
        private void MoveDownChildFeatureLine(object c)
        {
            try
            {
                if (this.SelectedChildFeatureLine != null)
                {
                    if (this.GradingFamily.ChildFeatureLines.IndexOf(this.SelectedChildFeatureLine) != this.GradingFamily.ChildFeatureLines.Count - 1)
                    {
                        this.GradingFamily.ChildFeatureLines.Move(this.GradingFamily.ChildFeatureLines.IndexOf(this.SelectedChildFeatureLine), this.GradingFamily.ChildFeatureLines.IndexOf(this.SelectedChildFeatureLine) + 1);
                    }
                    foreach (var item in this.GradingFamily.ChildFeatureLines)
                    {
                        item.UpdateAnchorOptions(item);
                    }
                    if (SelectedChildFeatureLine.CreateParallelLine)
                    {
                        var connectedLine = this.GradingFamily.ParallelConnectingLines.Where(line => line.GradingChildName == SelectedChildFeatureLine.GradingChildName).FirstOrDefault();
                        if (connectedLine != null)
                        {
                            if (this.GradingFamily.ParallelConnectingLines.IndexOf(connectedLine) != this.GradingFamily.ParallelConnectingLines.Count - 1)
                            {
                                this.GradingFamily.ParallelConnectingLines.Move(this.GradingFamily.ParallelConnectingLines.IndexOf(connectedLine), this.GradingFamily.ParallelConnectingLines.IndexOf(connectedLine) + 1);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Commands.FFHMLLOCLBIHEIJKKAKJJFKJPOHAEDFFDGFE().ExceptionHandler.Show(ex);
            }
        }
        /// <summary>
        /// Works on a copy of the family from mainVM. Two pseudo rows are placed in front of its
        /// connectors: row 0 carries AddParentLinesToSurface, and row 1 is a converted copy of the
        /// default template. On OK both rows are unpacked back into family properties, and the
        /// edited copy replaces GradingFamily through a model round-trip.
        /// </summary>
        private void OpenBreaklineSettings(object c)
        {
            try
            {
                var tempGradingFamily = this.mainVM.CopyGradingFamilyWrapper(this.GradingFamily);
                ChildFeatureLineWrapper parentConnector = new ChildFeatureLineWrapper()
                {
                    GradingChildName = "PL - Parent Connector",
                    AddToSurface = this.GradingFamily.AddParentLinesToSurface
                };
                tempGradingFamily.ParallelConnectingLines.Insert(0, parentConnector);
                ChildFeatureLineWrapper defaultTemplate = new ChildFeatureLineWrapper(ChildFeatureLineWrapper.ConvertFromChildFeatureLineWrapperToModel(this.GradingFamily.DefaultChildLineTemplate), this.GradingFamily);
                tempGradingFamily.ParallelConnectingLines.Insert(1, defaultTemplate);
                // Surface settings are matched by SurfaceName against
                // AutoGrader.CJJEFPKLPFOICLAONMGGEDKNIPPEMPMJIHLL applied to the family's surface.
                // When no name matches, null is passed to the dialog.
                SurfaceManagementSettingsWrapper surfaceSettings = this.mainVM.SurfaceManagementSettingsCollection.Where(s => s.SurfaceName.Equals(AutoGrader.CJJEFPKLPFOICLAONMGGEDKNIPPEMPMJIHLL(this.GradingFamily.SelectedSurface))).FirstOrDefault();
                SurfaceSettingsViewModel viewModel;
                // The first family in mainVM's list gets no breakline seed. Any later family
                // starts from a deep clone of the previous family's breakline settings, so the
                // family at index 2 clones index 1's.
                if (this.mainVM.SelectedFamily == this.mainVM.GradingFamilies.First())
                {
                    viewModel = new SurfaceSettingsViewModel(tempGradingFamily, surfaceSettings, this.mainVM.SurfaceManagementSettingsCollection);
                }
                else
                {
                    var indexOfCurrentFamily = this.mainVM.GradingFamilies.IndexOf(this.mainVM.SelectedFamily);
                    BreaklineSettings breaklineSettings = new BreaklineSettings();
                    BreaklineSettingsWrapper breaklineSettingsWrapper = new BreaklineSettingsWrapper(breaklineSettings.DeepClone(this.mainVM.GradingFamilies[indexOfCurrentFamily - 1].BreaklineSettings.Model));
                    viewModel = new SurfaceSettingsViewModel(tempGradingFamily, surfaceSettings, this.mainVM.SurfaceManagementSettingsCollection, breaklineSettingsWrapper);
                }
                SurfaceSettingsWindow window = new SurfaceSettingsWindow(viewModel);
                bool? windowResult = window.ShowDialog();
                if (windowResult == true)
                {
                    viewModel.GradingFamily.AddParentLinesToSurface = viewModel.GradingFamily.ParallelConnectingLines[0].AddToSurface;
                    viewModel.GradingFamily.DefaultChildLineTemplate = viewModel.GradingFamily.ParallelConnectingLines[1];
                    // The template row is removed before row 0. Removing row 0 first would shift
                    // the template down to index 0 and leave the wrong row behind.
                    viewModel.GradingFamily.ParallelConnectingLines.RemoveAt(1); // Remove default template
                    viewModel.GradingFamily.ParallelConnectingLines.RemoveAt(0); // Remove parent connector
                    // The round-trip through the model gives a new wrapper, and the property
                    // setter raises notification so bindings switch to it.
                    GradingFamilyWrapper updatedGradingFamily = new GradingFamilyWrapper(GradingFamilyWrapper.ConvertFromGradingFamilyWrapperToModel(viewModel.GradingFamily));
                    this.GradingFamily = updatedGradingFamily;
                }
            }
            catch (Exception ex)
            {
                Commands.FFHMLLOCLBIHEIJKKAKJJFKJPOHAEDFFDGFE().ExceptionHandler.Show(ex);
            }
        }
        /// <summary>
        /// The dialog starts from the selected child's start and end slopes, and both values are
        /// written back only on OK.
        /// </summary>
        private void OpenSlopeSettings(object c)
        {
            try
            {
                EditSlopeSettingsViewModel viewModel = new EditSlopeSettingsViewModel(SelectedChildFeatureLine.SlopeFromStart, SelectedChildFeatureLine.SlopeFromEnd);
                EditSlopeSettingsWindow window = new EditSlopeSettingsWindow(viewModel);
                var windowResult = window.ShowDialog();
                if (windowResult == true)
                {
                    SelectedChildFeatureLine.SlopeFromStart = viewModel.SlopeFromStart;
                    SelectedChildFeatureLine.SlopeFromEnd = viewModel.SlopeFromEnd;
                }
            }
            catch (Exception ex)
            {
                Commands.FFHMLLOCLBIHEIJKKAKJJFKJPOHAEDFFDGFE().ExceptionHandler.Show(ex);
            }
        }
        /// <summary>
        /// Stops with a message when there are no parent lines or no child lines. Otherwise every
        /// check runs and sets canRun, and more than one message can appear. The grading and
        /// refresh steps run only if all checks pass, and CanRun is set back to true on every path,
        /// including the catch.
        /// </summary>
        private void Run(object obj)
        {
            try
            {
                FilterObjectUpdater gFilterObjectUpdater = new FilterObjectUpdater();
                if (this.GradingFamily.ParentFeatureLines.Count > 0)
                {
                    if (this.GradingFamily.ChildFeatureLines.Count > 0)
                    {
                        var canRun = true;
                        // Check for graded all entities, existing polylines, and length from existing is selected for the child line
                        if (this.GradingFamily.GradingType == GradingTypeEnum.Perpendicular &&
                            this.GradingFamily.SelectedLinesToGradeOption == LinesToGradeEnum.GradeExisting &&
                            this.GradingFamily.SelectedChildFeatureLines.Count == 0)
                        {
                            canRun = false;
                            MessageBox.Show("When choosing Line Creation Method as 'Grade Existing Polylines', please select at least one Parent Feature Line");
                        }

                        foreach (var childLine in this.GradingFamily.ChildFeatureLines)
                        {
                            if (childLine.SelectedMethod == MethodSelectionEnum.DistanceToSurface || childLine.SelectedMethod == MethodSelectionEnum.SlopeToSurface)
                            {
                                // A default Handle stands for no target surface chosen. The loop
                                // stops at the first failing child, so only one surface message is
                                // shown.
                                if (childLine.SelectedSurface == default(Handle))
                                {
                                    canRun = false;
                                    MessageBox.Show("Please select a surface to grade to.");
                                    break;
                                }
                                // Grading to the family's own surface is refused.
                                if (childLine.SelectedSurface == this.GradingFamily.SelectedSurface)
                                {
                                    canRun = false;
                                    MessageBox.Show("Cannot grade existing surface to itself, please make sure child surface is selected and parent surface is not.");
                                    break;
                                }
                            }
                            else if (childLine.SelectedMethod == MethodSelectionEnum.SlopeToEnd)
                            {
                                // Slope To End on any child but the last only warns, and the run
                                // still proceeds.
                                if (childLine != this.GradingFamily.ChildFeatureLines.Last())
                                {
                                    MessageBox.Show("Slope to End child lines can only be used as the last child line in a perpendicular family. This child line will still be graded, but it is using the direction from the second last child line to this one, rather than using the previous line. " +
                                        "If this is not what is desired, please change the 'Slope From' option to 'Length From Previous Line'.",
                                        "Warning", System.Windows.Forms.MessageBoxButtons.OK);
                                }
                            }

                        }
                        // Grading all lines needs at least one station inside the range, or any
                        // station when not in Range mode. These tests are strict: with Min 10 and
                        // Max 50, a station at 30 counts but one at 10 does not. The wrapped case
                        // Min 80 and Max 20 accepts 90 or 10.
                        if (this.GradingFamily.SelectedLinesToGradeOption == LinesToGradeEnum.GradeAll)
                        {
                            var foundParentStation = false;
                            foreach (var plsObject in this.GradingFamily.StationOptionSettings.ParentLineStationObjects)
                            {
                                if (this.GradingFamily.SelectedStationingOption == StationingSelectionEnum.Range)
                                {
                                    if (this.GradingFamily.MinRange < this.GradingFamily.MaxRange)
                                    {
                                        foreach (var item in plsObject.StationValues)
                                        {
                                            if (item > this.GradingFamily.MinRange && item < this.GradingFamily.MaxRange)
                                            {
                                                foundParentStation = true;
                                                // This break ends only the inner station loop, and
                                                // the outer loop carries on over the remaining
                                                // parent objects with the flag already set.
                                                break;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        foreach (var item in plsObject.StationValues)
                                        {
                                            if (item > this.GradingFamily.MinRange || item < this.GradingFamily.MaxRange)
                                            {
                                                foundParentStation = true;
                                                break;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    if (plsObject.StationValues.Count > 0)
                                    {
                                        foundParentStation = true;
                                        break;
                                    }
                                }
                            }
                            if (!foundParentStation)
                            {
                                canRun = false;
                                MessageBox.Show("Cannot find any stations in the selected range. Please try change the line creation method to grade existing polylines or select a new station range menu.");
                            }
                        }
                        // Once all checks have passed, CanRun is switched off for the rest of the
                        // run.
                        if (canRun)
                        {
                            // One more time check if min and max stations are out of range before running the command. MinRange and MaxRange will equal to 0 if graded all is selected and the parent line collection is overwritten.
                            this.GradingFamily.CanRun = false;
                            // Applies the same closed-interval and wrapped-range pruning as
                            // OpenChildStationSettings, so the grading call sees only stations
                            // inside the range.
                            if (this.GradingFamily.SelectedStationingOption == StationingSelectionEnum.Range)
                            {
                                foreach (var plsObject in this.GradingFamily.StationOptionSettings.ParentLineStationObjects)
                                {
                                    if (this.GradingFamily.MinRange < this.GradingFamily.MaxRange)
                                    {
                                        for (int i = plsObject.StationValues.Count - 1; i >= 0; i--)
                                        {
                                            double stationValue = plsObject.StationValues[i];
                                            if (stationValue < this.GradingFamily.MinRange || stationValue > this.GradingFamily.MaxRange)
                                            {
                                                plsObject.StationValues.Remove(stationValue);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        for (int i = plsObject.StationValues.Count - 1; i >= 0; i--)
                                        {
                                            double stationValue = plsObject.StationValues[i];
                                            if (stationValue < this.GradingFamily.MinRange && stationValue > this.GradingFamily.MaxRange)
                                            {
                                                plsObject.StationValues.Remove(stationValue);
                                            }
                                        }
                                    }
                                }
                            }
                            // before running the command, do an update on anything that uses a filter selection, if it's not using existing polylines and anything that uses a target selection
                            foreach (var childLine in this.GradingFamily.ChildFeatureLines)
                            {
                                // Feature line targets are re-run through their filter for
                                // FeatureLine only. TargetLines is then rebuilt as manual picks
                                // followed by filter results.
                                if (childLine.SelectedMethod == MethodSelectionEnum.TargetFeatureLines)
                                {
                                    List<Type> listOfSelectionTypes = new List<Type>() { typeof(Autodesk.Civil.DatabaseServices.FeatureLine) };
                                    gFilterObjectUpdater.UpdateFilterObjects(childLine.FilterSettings.Model, listOfSelectionTypes, false, false, false, false);
                                    childLine.FilterSettings = new FilterSettingsWrapper(childLine.FilterSettings.Model);
                                    childLine.TargetLines = new ObservableCollection<Handle>(childLine.FilterSettings.ManuallySelectedFeatureLines.Concat(childLine.FilterSettings.FilterSelectedFeatureLines).ToList());
                                }
                                else if (childLine.SelectedMethod == MethodSelectionEnum.SlopeToPolyline)
                                {
                                    // Polyline targets are refreshed the same way, with Polyline
                                    // as the only type.
                                    List<Type> listOfSelectionTypes = new List<Type>() { typeof(Autodesk.AutoCAD.DatabaseServices.Polyline) };
                                    gFilterObjectUpdater.UpdateFilterObjects(childLine.FilterSettings.Model, listOfSelectionTypes, false, false, false, false);
                                    childLine.FilterSettings = new FilterSettingsWrapper(childLine.FilterSettings.Model);
                                    childLine.TargetLines = new ObservableCollection<Handle>(childLine.FilterSettings.ManuallySelectedFeatureLines.Concat(childLine.FilterSettings.FilterSelectedFeatureLines).ToList());
                                }

                            }
                            // The wrapper's state is pushed into its model before the grading call
                            // receives the family.
                            GradingFamilyWrapper.UpdateFamilyModel(this.GradingFamily);
                            AutoGrader.LGMMHOCIOHBEIGNCPBCKDCPLENIBDDJDGHIK(this.GradingFamily, this.surfacemanagementSettings);
                            // After grading, the parent handles are cleared and rebuilt from the
                            // family's filter settings. They are passed, with the family name and
                            // GUID, to AutoGrader.KPDJKJCMNPIICIMDPPNLFIBPCEEFFJKAFAHB before
                            // being assigned.
                            this.GradingFamily.ParentFeatureLines.Clear();
                            FilterSettingsWrapper.UpdateFilterSettingsModel(this.GradingFamily.FilterSettings);
                            List<Type> listOfTypes = new List<Type>() { typeof(Autodesk.Civil.DatabaseServices.FeatureLine) };
                            gFilterObjectUpdater.UpdateFilterObjects(this.GradingFamily.FilterSettings.Model, listOfTypes, false, false, false, false);
                            // workaround for input controls not registering entity selection
                            this.GradingFamily.FilterSettings = new FilterSettingsWrapper(this.GradingFamily.FilterSettings.Model);
                            var tempHandleCollection = new ObservableCollection<Handle>(this.GradingFamily.FilterSettings.ManuallySelectedFeatureLines.Concat(this.GradingFamily.FilterSettings.FilterSelectedFeatureLines).ToList());
                            AutoGrader.KPDJKJCMNPIICIMDPPNLFIBPCEEFFJKAFAHB(tempHandleCollection, this.GradingFamily.FamilyName, this.GradingFamily.FamilyGuid);
                            this.GradingFamily.ParentFeatureLines = tempHandleCollection;

                            // Child Objects
                            this.GradingFamily.SelectedChildFeatureLines.Clear();
                            FilterSettingsWrapper.UpdateFilterSettingsModel(this.GradingFamily.PerpChildFilterOptionSettings);
                            List<Type> listOfChildSelectionTypes = new List<Type>() {
                            typeof(Autodesk.Civil.DatabaseServices.FeatureLine),
                            typeof(Autodesk.AutoCAD.DatabaseServices.Polyline),
                            typeof(Autodesk.AutoCAD.DatabaseServices.Line),
                            typeof(Autodesk.AutoCAD.DatabaseServices.Arc),
                            typeof(Autodesk.Civil.DatabaseServices.ParcelSegment)
                        };
                            gFilterObjectUpdater.UpdateFilterObjects(this.GradingFamily.PerpChildFilterOptionSettings.Model, listOfChildSelectionTypes, false, false, false, false);
                            // workaround for input controls not registering entity selection
                            this.GradingFamily.PerpChildFilterOptionSettings = new FilterSettingsWrapper(this.GradingFamily.PerpChildFilterOptionSettings.Model);
                            var tempChildCollection = new ObservableCollection<Handle>(this.GradingFamily.PerpChildFilterOptionSettings.ManuallySelectedFeatureLines.Concat(this.GradingFamily.PerpChildFilterOptionSettings.FilterSelectedFeatureLines).ToList());
                            this.GradingFamily.SelectedChildFeatureLines = tempChildCollection;

                            this.GradingFamily.SelectedChildFeatureLines = AutoGrader.HNGFKKFDNKKMOMHEDANOEPDAFECBOHIFHOPH(this.GradingFamily);
                            var newLineCount = GradingFamilyWrapper.UpdatePerpLineCount(this.GradingFamily.SelectedStationingOption,
                                this.GradingFamily.MinRange, this.GradingFamily.MaxRange,
                                this.GradingFamily.StationOptionSettings, this.GradingFamily.ParentFeatureLines,
                                this.GradingFamily.ChildFeatureLines, this.GradingFamily.SelectedLinesToGradeOption, this.GradingFamily.SelectedChildFeatureLines);
                            // The count from the rebuilt selections is compared with the one shown
                            // before the run. For example, 12 before and 10 after raises the
                            // notice, and the new value is stored either way.
                            if (newLineCount != this.GradingFamily.LinesToCreateCount)
                            {
                                MessageBox.Show("Lines to create has changed after running last command. Please verify proposed line counts for each child lines in the post run report.");
                            }
                            this.GradingFamily.LinesToCreateCount = newLineCount;
                        }
                    }
                    else
                    {
                        MessageBox.Show("Must select at least one child line in order to run command.");
                    }
                }
                else
                {
                    MessageBox.Show("Please select a gradeable entity first.");
                }
                // Reached after any message branch as well, so a check that fails leaves CanRun
                // true.
                this.GradingFamily.CanRun = true;
            }
            catch (Exception ex)
            {
                Commands.FFHMLLOCLBIHEIJKKAKJJFKJPOHAEDFFDGFE().ExceptionHandler.Show(ex);
                this.GradingFamily.CanRun = true;
            }
        }
        /// <summary>
        /// Empties the existing collection object before the property is pointed at the new one
        /// returned by AutoGrader.JLMODMELBFHEOCOAJHINEFOHGHAJFEJPDOBK. No change notification is
        /// raised.
        /// </summary>
        private void RefreshAllSurfaces()
        {
            this.AllSurfaces.Clear();
            AllSurfaces = AutoGrader.JLMODMELBFHEOCOAJHINEFOHGHAJFEJPDOBK();
        }
        /// <summary>
        /// Appends to AnchorOptions without clearing it, and expects the collection to exist
        /// already. With children "Line" and "Line2", the list gains "PLS", "Line" and "Line2".
        /// </summary>
        private void PopulateAnchorOptions()
        {
            AnchorOptions.Add("PLS");
            if (this.GradingFamily.ChildFeatureLines.Count > 0)
            {
                foreach (var childLine in this.GradingFamily.ChildFeatureLines)
                {
                    AnchorOptions.Add(childLine.GradingChildName);
                }
            }
        }
        /// <summary>
        /// GradeAll drops any child selection and rebuilds station objects for every parent line
        /// when there are any. Other options re-run the child filter and rebuild the selection.
        /// Both paths then recompute the count.
        /// </summary>
        public void LineCreationMethodChanged()
        {
            if (this.GradingFamily.SelectedLinesToGradeOption == LinesToGradeEnum.GradeAll)
            {
                this.GradingFamily.SelectedChildFeatureLines.Clear();
                if (this.GradingFamily.ParentFeatureLines.Count > 0)
                {
                    this.GradingFamily.StationOptionSettings.ParentLineStationObjects = StationOptionSettingsWrapper.ACDNDNDCNBBPDCJIEDMLCLCCAGLADGLNMKKO(this.GradingFamily, this.GradingFamily.ParentFeatureLines);
                }
            }
            else
            {
                this.GradingFamily.SelectedChildFeatureLines.Clear();
                FilterObjectUpdater gFilterObjectUpdater = new FilterObjectUpdater();
                List<Type> listOfSelectionTypes = new List<Type>() {
                    typeof(Autodesk.Civil.DatabaseServices.FeatureLine),
                    typeof(Autodesk.AutoCAD.DatabaseServices.Polyline),
                    typeof(Autodesk.AutoCAD.DatabaseServices.Line),
                    typeof(Autodesk.AutoCAD.DatabaseServices.Arc),
                    typeof(Autodesk.Civil.DatabaseServices.ParcelSegment)
                };
                gFilterObjectUpdater.UpdateFilterObjects(this.GradingFamily.PerpChildFilterOptionSettings.Model, listOfSelectionTypes, false, false, false, false);
                // workaround for input controls not registering entity selection
                this.GradingFamily.PerpChildFilterOptionSettings = new FilterSettingsWrapper(this.GradingFamily.PerpChildFilterOptionSettings.Model);
                var tempHandleCollection = new ObservableCollection<Handle>(this.GradingFamily.PerpChildFilterOptionSettings.ManuallySelectedFeatureLines.Concat(this.GradingFamily.PerpChildFilterOptionSettings.FilterSelectedFeatureLines).ToList());
                this.GradingFamily.SelectedChildFeatureLines = tempHandleCollection;
                this.GradingFamily.SelectedChildFeatureLines = AutoGrader.HNGFKKFDNKKMOMHEDANOEPDAFECBOHIFHOPH(this.GradingFamily);
            }
            this.GradingFamily.LinesToCreateCount = GradingFamilyWrapper.UpdatePerpLineCount(this.GradingFamily.SelectedStationingOption, this.GradingFamily.MinRange, this.GradingFamily.MaxRange,
                                                this.GradingFamily.StationOptionSettings, this.GradingFamily.ParentFeatureLines,
                                                this.GradingFamily.ChildFeatureLines, this.GradingFamily.SelectedLinesToGradeOption,
                                                this.GradingFamily.SelectedChildFeatureLines);
        }
        /// <summary>
        /// Merges the handles picked in the drawing into the parent list. Handles already listed
        /// stay where they are, and new ones are appended, so tempCollection ends holding only the
        /// new handles. A null result from the pick call skips everything.
        /// </summary>
        public void SelectParentFeatureLinesFromDrawing()
        {
            // Can only be activated by the polyline filter selection option, so no need to verify drawn selection methods
            var tempCollection = AutoGrader.EHDNIDALNMNANAJMBEFCFIBLEDAKBHLMBJAC(this.GradingFamily.ParentFeatureLines);
            if (tempCollection != null)
            {
                // Check for previously selected items to determine addition or removal of selection
                for (int i = tempCollection.Count - 1; i >= 0; i--)
                {
                    Handle handle = tempCollection[i];
                    // With parents [A] and picks [A, B], B is appended, A is dropped from
                    // tempCollection, and only B goes on to station generation.
                    if (this.GradingFamily.ParentFeatureLines.Contains(handle))
                    {
                        tempCollection.Remove(handle);
                    }
                    else
                    {
                        this.GradingFamily.ParentFeatureLines.Add(handle);
                    }
                }
                // Check if only one line is selected, if it is then override the min and max values.
                if (this.GradingFamily.ParentFeatureLines.Count == 1 && tempCollection.Count == 1)
                {
                    // Resolves the handle in the active document's database and opens it read-only
                    // inside a transaction. The transaction is committed even though nothing is
                    // written.
                    ObjectId parentLineId = Application.DocumentManager.MdiActiveDocument.Database.GetObjectId(false, tempCollection[0], 0);
                    using (Transaction transaction = parentLineId.Database.TransactionManager.StartTransaction())
                    {
                        FeatureLine l_Line = transaction.GetObject(parentLineId, OpenMode.ForRead) as FeatureLine;
                        // Length2D is truncated, not rounded, to two decimals: 123.4567 becomes
                        // 12345.67, truncates to 12345, and gives 123.45. MinRange is left as it
                        // was in this branch.
                        this.GradingFamily.MaxRange = Math.Truncate(l_Line.Length2D * 100) / 100;
                        transaction.Commit();
                    }
                }
                else
                {
                    // With more than one parent, or no new single pick, the range falls back to 0
                    // and 0.
                    this.GradingFamily.MinRange = 0;
                    this.GradingFamily.MaxRange = 0;
                }

                // Under Grade Existing with the Filter method, the child selection is rebuilt from
                // AutoGrader.PLIKKHAKNHGBMPDDFFGMHFHPBANEMHNOJOBB using the child filter settings.
                // It is then passed through the same family-level call used elsewhere.
                if (this.GradingFamily.SelectedLinesToGradeOption == LinesToGradeEnum.GradeExisting &&
                    this.GradingFamily.SelectedPerpChildFilterOption == SelectionMethodEnum.Filter)
                {
                    this.GradingFamily.SelectedChildFeatureLines = AutoGrader.PLIKKHAKNHGBMPDDFFGMHFHPBANEMHNOJOBB(this.GradingFamily.PerpChildFilterOptionSettings);
                    this.GradingFamily.SelectedChildFeatureLines = AutoGrader.HNGFKKFDNKKMOMHEDANOEPDAFECBOHIFHOPH(this.GradingFamily);
                }
                // Only the handles new in this pick are given to the station-object builder.
                this.GradingFamily.StationOptionSettings.ParentLineStationObjects = StationOptionSettingsWrapper.ACDNDNDCNBBPDCJIEDMLCLCCAGLADGLNMKKO(this.GradingFamily, tempCollection); //Update any new parent lines
                this.GradingFamily.LinesToCreateCount = GradingFamilyWrapper.UpdatePerpLineCount(this.GradingFamily.SelectedStationingOption, this.GradingFamily.MinRange, this.GradingFamily.MaxRange,
                                                    this.GradingFamily.StationOptionSettings, this.GradingFamily.ParentFeatureLines,
                                                    this.GradingFamily.ChildFeatureLines, this.GradingFamily.SelectedLinesToGradeOption,
                                                    this.GradingFamily.SelectedChildFeatureLines);
            }
        }
        /// <summary>
        /// Shows the parent filter for FeatureLine only, starting from a model copy of the family's
        /// filter settings. On OK the parent list is replaced by manual picks plus filter results.
        /// The range is set from a single line, or reset to 0 and 0 otherwise, and the child
        /// selection is refreshed under Grade Existing. Station objects are then built only for
        /// parents that were not listed before, and the count is recomputed.
        /// </summary>
        public void OpenParentLineFilter()
        {
            TELBEZO.C3D.Shared.Classes.FilterSettings settings = FilterSettingsWrapper.ConvertFromFilterSettingsWrapperToModel(this.GradingFamily.FilterSettings);
            FilterWindow window = new FilterWindow(new TELBEZO.C3D.Shared.ViewModels.Windows.FilterViewModel(Commands.FFHMLLOCLBIHEIJKKAKJJFKJPOHAEDFFDGFE(),
                     settings, new System.Collections.Generic.List<Type>() {
                    typeof(FeatureLine)
                },
                false, false, false, false));
            var result = Application.ShowModalWindow(window);
            if (result == true)
            {
                settings = (window.DataContext as FilterViewModel).Settings;
                this.GradingFamily.FilterSettings = new FilterSettingsWrapper(settings);
                // The previous parents are copied to a list before the collection is cleared, so
                // the later difference can still be computed.
                var originalSelectedLines = this.GradingFamily.ParentFeatureLines.ToList();
                this.GradingFamily.ParentFeatureLines.Clear();
                // workaround for input controls not registering entity selection
                var tempHandleCollection = new ObservableCollection<Handle>(this.GradingFamily.FilterSettings.ManuallySelectedFeatureLines.Concat(this.GradingFamily.FilterSettings.FilterSelectedFeatureLines).ToList());
                AutoGrader.KPDJKJCMNPIICIMDPPNLFIBPCEEFFJKAFAHB(tempHandleCollection, this.GradingFamily.FamilyName, this.GradingFamily.FamilyGuid);
                this.GradingFamily.ParentFeatureLines = tempHandleCollection;

                // Both counts refer to the same collection here, so the test means exactly one
                // parent line. Its length is then truncated to two decimals as the MaxRange.
                if (this.GradingFamily.ParentFeatureLines.Count == 1 && tempHandleCollection.Count == 1)
                {
                    ObjectId parentLineId = Application.DocumentManager.MdiActiveDocument.Database.GetObjectId(false, tempHandleCollection[0], 0);
                    using (FeatureLine l_Line = parentLineId.GetObject(OpenMode.ForRead) as FeatureLine)
                    {
                        this.GradingFamily.MaxRange = Math.Truncate(l_Line.Length2D * 100) / 100;
                    }
                }
                else
                {
                    this.GradingFamily.MinRange = 0;
                    this.GradingFamily.MaxRange = 0;
                }
                if (this.GradingFamily.SelectedLinesToGradeOption == LinesToGradeEnum.GradeExisting)
                {
                    // Update selected lines using existing polyline dialog information
                    FilterObjectUpdater gFilterObjectUpdater = new FilterObjectUpdater();
                    List<Type> listOfSelectionTypes = new List<Type>() {
                            typeof(Autodesk.Civil.DatabaseServices.FeatureLine),
                            typeof(Autodesk.AutoCAD.DatabaseServices.Polyline),
                            typeof(Autodesk.AutoCAD.DatabaseServices.Line),
                            typeof(Autodesk.AutoCAD.DatabaseServices.Arc),
                            typeof(Autodesk.Civil.DatabaseServices.ParcelSegment)
                        };
                    gFilterObjectUpdater.UpdateFilterObjects(this.GradingFamily.PerpChildFilterOptionSettings.Model, listOfSelectionTypes, false, false, false, false);
                    this.GradingFamily.PerpChildFilterOptionSettings = new FilterSettingsWrapper(this.GradingFamily.PerpChildFilterOptionSettings.Model);
                    var tempChildOptionCollection = new ObservableCollection<Handle>(this.GradingFamily.PerpChildFilterOptionSettings.ManuallySelectedFeatureLines.Concat(this.GradingFamily.PerpChildFilterOptionSettings.FilterSelectedFeatureLines).ToList());
                    this.GradingFamily.SelectedChildFeatureLines = tempChildOptionCollection;
                    this.GradingFamily.SelectedChildFeatureLines = AutoGrader.HNGFKKFDNKKMOMHEDANOEPDAFECBOHIFHOPH(this.GradingFamily);
                }
                // New handles are found by comparing Handle.Value. With originals [A, B] and a
                // result of [B, C], only C gets station objects.
                tempHandleCollection = new ObservableCollection<Handle>(tempHandleCollection.Where(l => !originalSelectedLines.Any(l2 => l2.Value == l.Value)));
                this.GradingFamily.StationOptionSettings.ParentLineStationObjects = StationOptionSettingsWrapper.ACDNDNDCNBBPDCJIEDMLCLCCAGLADGLNMKKO(this.GradingFamily, tempHandleCollection); //Only update new parent lines
                this.GradingFamily.LinesToCreateCount = GradingFamilyWrapper.UpdatePerpLineCount(this.GradingFamily.SelectedStationingOption, this.GradingFamily.MinRange, this.GradingFamily.MaxRange,
                                                    this.GradingFamily.StationOptionSettings, this.GradingFamily.ParentFeatureLines,
                                                    this.GradingFamily.ChildFeatureLines, this.GradingFamily.SelectedLinesToGradeOption,
                                                    this.GradingFamily.SelectedChildFeatureLines);
            }
        }
        /// <summary>
        /// Only the exact names "minRange" and "maxRange" change a bound. Any other name leaves
        /// both unchanged, but still refreshes the child selection when not grading all and still
        /// recomputes the count.
        /// </summary>
        public void StationRangeChanged(string rangeName, double rangeValue)
        {
            try
            {
                if (rangeName == "minRange")
                {
                    this.GradingFamily.MinRange = rangeValue;
                }
                else if (rangeName == "maxRange")
                {
                    this.GradingFamily.MaxRange = rangeValue;
                }
                if (this.GradingFamily.SelectedLinesToGradeOption != LinesToGradeEnum.GradeAll)
                {
                    // Update selected lines using existing polyline dialog information
                    FilterObjectUpdater gFilterObjectUpdater = new FilterObjectUpdater();
                    List<Type> listOfSelectionTypes = new List<Type>() {
                            typeof(Autodesk.Civil.DatabaseServices.FeatureLine),
                            typeof(Autodesk.AutoCAD.DatabaseServices.Polyline),
                            typeof(Autodesk.AutoCAD.DatabaseServices.Line),
                            typeof(Autodesk.AutoCAD.DatabaseServices.Arc),
                            typeof(Autodesk.Civil.DatabaseServices.ParcelSegment)
                        };
                    gFilterObjectUpdater.UpdateFilterObjects(this.GradingFamily.PerpChildFilterOptionSettings.Model, listOfSelectionTypes, false, false, false, false);
                    this.GradingFamily.PerpChildFilterOptionSettings = new FilterSettingsWrapper(this.GradingFamily.PerpChildFilterOptionSettings.Model);
                    var tempHandleCollection = new ObservableCollection<Handle>(this.GradingFamily.PerpChildFilterOptionSettings.ManuallySelectedFeatureLines.Concat(this.GradingFamily.PerpChildFilterOptionSettings.FilterSelectedFeatureLines).ToList());
                    this.GradingFamily.SelectedChildFeatureLines = tempHandleCollection;
                    this.GradingFamily.SelectedChildFeatureLines = AutoGrader.HNGFKKFDNKKMOMHEDANOEPDAFECBOHIFHOPH(this.GradingFamily);
                }
                this.GradingFamily.LinesToCreateCount = GradingFamilyWrapper.UpdatePerpLineCount(this.GradingFamily.SelectedStationingOption,
                                    this.GradingFamily.MinRange,
                                    this.GradingFamily.MaxRange,
                                    this.GradingFamily.StationOptionSettings,
                                    this.GradingFamily.ParentFeatureLines,
                                    this.GradingFamily.ChildFeatureLines,
                                    this.GradingFamily.SelectedLinesToGradeOption,
                                    this.GradingFamily.SelectedChildFeatureLines);
            }
            catch (Exception ex)
            {
                Commands.FFHMLLOCLBIHEIJKKAKJJFKJPOHAEDFFDGFE().ExceptionHandler.Show(ex);
            }
        }
        /// <summary>
        /// Merges picked child handles into SelectedChildFeatureLines. Picks that are already
        /// selected are ignored, and new ones are appended. The count is recomputed only when the
        /// pick call returns a collection.
        /// </summary>
        public void SelectChildLinesFromDrawing()
        {
            // Can only be activated by the polyline filter selection option, so no need to verify drawn selection methods
            var tempCollection = AutoGrader.FIKHALNCGFCMDLPLJBBDIDPDPBNMOPODNJBJ(this.GradingFamily.SelectedChildFeatureLines);
            if (tempCollection != null)
            {
                // Check for previously selected items to determine addition or removal of selection
                for (int i = tempCollection.Count - 1; i >= 0; i--)
                {
                    Handle handle = tempCollection[i];
                    if (this.GradingFamily.SelectedChildFeatureLines.Contains(handle))
                    {
                        tempCollection.Remove(handle);
                    }
                    else
                    {
                        this.GradingFamily.SelectedChildFeatureLines.Add(handle);
                    }
                }
                this.GradingFamily.LinesToCreateCount = GradingFamilyWrapper.UpdatePerpLineCount(this.GradingFamily.SelectedStationingOption, this.GradingFamily.MinRange, this.GradingFamily.MaxRange,
                                                    this.GradingFamily.StationOptionSettings, this.GradingFamily.ParentFeatureLines,
                                                    this.GradingFamily.ChildFeatureLines, this.GradingFamily.SelectedLinesToGradeOption,
                                                    this.GradingFamily.SelectedChildFeatureLines);
            }
        }
        /// <summary>
        /// Shows the child filter for the five perpendicular child types, starting from a model
        /// copy of PerpChildFilterOptionSettings. On OK the settings are replaced and re-run
        /// against the drawing. The selection is rebuilt as manual picks plus filter results, then
        /// passed through the family-level call and recounted.
        /// </summary>
        public void OpenChildLineFilter()
        {
            TELBEZO.C3D.Shared.Classes.FilterSettings settings = FilterSettingsWrapper.ConvertFromFilterSettingsWrapperToModel(this.GradingFamily.PerpChildFilterOptionSettings);
            FilterWindow window = new FilterWindow(new TELBEZO.C3D.Shared.ViewModels.Windows.FilterViewModel(Commands.FFHMLLOCLBIHEIJKKAKJJFKJPOHAEDFFDGFE(),
                     settings, new System.Collections.Generic.List<Type>()
                     {
                        typeof(Autodesk.Civil.DatabaseServices.FeatureLine),
                            typeof(Autodesk.AutoCAD.DatabaseServices.Polyline),
                            typeof(Autodesk.AutoCAD.DatabaseServices.Line),
                            typeof(Autodesk.AutoCAD.DatabaseServices.Arc),
                            typeof(Autodesk.Civil.DatabaseServices.ParcelSegment)
                     },
                     false, false, false, false));
            var result = Application.ShowModalWindow(window);
            if (result == true)
            {
                settings = (window.DataContext as FilterViewModel).Settings;
                this.GradingFamily.PerpChildFilterOptionSettings = new FilterSettingsWrapper(settings);
                this.GradingFamily.SelectedChildFeatureLines.Clear();
                // Update with selected lines from filter dialog
                FilterObjectUpdater gFilterObjectUpdater = new FilterObjectUpdater();
                List<Type> listOfSelectionTypes = new List<Type>() {
                            typeof(Autodesk.Civil.DatabaseServices.FeatureLine),
                            typeof(Autodesk.AutoCAD.DatabaseServices.Polyline),
                            typeof(Autodesk.AutoCAD.DatabaseServices.Line),
                            typeof(Autodesk.AutoCAD.DatabaseServices.Arc),
                            typeof(Autodesk.Civil.DatabaseServices.ParcelSegment)
                        };
                gFilterObjectUpdater.UpdateFilterObjects(this.GradingFamily.PerpChildFilterOptionSettings.Model, listOfSelectionTypes, false, false, false, false);
                // workaround for input controls not registering entity selection
                this.GradingFamily.PerpChildFilterOptionSettings = new FilterSettingsWrapper(this.GradingFamily.PerpChildFilterOptionSettings.Model);
                var tempChildCollection = new ObservableCollection<Handle>(this.GradingFamily.PerpChildFilterOptionSettings.ManuallySelectedFeatureLines.Concat(this.GradingFamily.PerpChildFilterOptionSettings.FilterSelectedFeatureLines).ToList());
                this.GradingFamily.SelectedChildFeatureLines = tempChildCollection;

                this.GradingFamily.SelectedChildFeatureLines = AutoGrader.HNGFKKFDNKKMOMHEDANOEPDAFECBOHIFHOPH(this.GradingFamily);

                this.GradingFamily.LinesToCreateCount = GradingFamilyWrapper.UpdatePerpLineCount(this.GradingFamily.SelectedStationingOption, this.GradingFamily.MinRange, this.GradingFamily.MaxRange,
                                                    this.GradingFamily.StationOptionSettings, this.GradingFamily.ParentFeatureLines,
                                                    this.GradingFamily.ChildFeatureLines, this.GradingFamily.SelectedLinesToGradeOption,
                                                    this.GradingFamily.SelectedChildFeatureLines);
            }
        }
        public void SelectTargetLinesFromDrawing()
        {
            // This determines whether filtered selection should exclude polylines or not (intersection polyline needs to allow Polylines, the rest do not)
            ObservableCollection<Handle> tempCollection = new ObservableCollection<Handle>();
            // Feature line targets pass false and polyline targets pass true to the pick call. Any
            // other method leaves tempCollection as an empty list, so nothing is added.
            if (SelectedChildFeatureLine.SelectedMethod == MethodSelectionEnum.TargetFeatureLines)
            {
                tempCollection = AutoGrader.OIABKPABAGCMOFGCJGBOECBHGLPJNJCKALFB(this.SelectedChildFeatureLine.TargetLines, false);
            }
            else if (SelectedChildFeatureLine.SelectedMethod == MethodSelectionEnum.SlopeToPolyline)
            {
                tempCollection = AutoGrader.OIABKPABAGCMOFGCJGBOECBHGLPJNJCKALFB(this.SelectedChildFeatureLine.TargetLines, true);
            }
            if (tempCollection != null)
            {
                // Check for previously selected items to determine addition or removal of selection
                for (int i = tempCollection.Count - 1; i >= 0; i--)
                {
                    Handle handle = tempCollection[i];
                    // Handles already among the targets are ignored, and new picks are appended to
                    // TargetLines in place.
                    if (SelectedChildFeatureLine.TargetLines.Contains(handle))
                    {
                        tempCollection.Remove(handle);
                    }
                    else
                    {
                        SelectedChildFeatureLine.TargetLines.Add(handle);
                    }
                }
            }
        }
        /// <summary>
        /// Limits the filter to FeatureLine and starts from a model copy of the child's filter
        /// settings. On OK the child gets a new settings wrapper and a new TargetLines collection
        /// of manual picks followed by filter results. Clear is applied to the old collection
        /// object first.
        /// </summary>
        public void OpenTargetFeatureLineFilter()
        {
            TELBEZO.C3D.Shared.Classes.FilterSettings settings = FilterSettingsWrapper.ConvertFromFilterSettingsWrapperToModel(SelectedChildFeatureLine.FilterSettings);
            FilterWindow window = new FilterWindow(new TELBEZO.C3D.Shared.ViewModels.Windows.FilterViewModel(Commands.FFHMLLOCLBIHEIJKKAKJJFKJPOHAEDFFDGFE(),
                     settings, new System.Collections.Generic.List<Type>()
                     {
                        typeof(Autodesk.Civil.DatabaseServices.FeatureLine),
                     },
                     false, false, false, false));
            var result = Application.ShowModalWindow(window);
            if (result == true)
            {
                settings = (window.DataContext as FilterViewModel).Settings;
                SelectedChildFeatureLine.FilterSettings = new FilterSettingsWrapper(settings);
                SelectedChildFeatureLine.TargetLines.Clear();
                var tempCollection = new ObservableCollection<Handle>(SelectedChildFeatureLine.FilterSettings.ManuallySelectedFeatureLines.Concat(SelectedChildFeatureLine.FilterSettings.FilterSelectedFeatureLines).ToList());
                SelectedChildFeatureLine.TargetLines = tempCollection;
            }
        }
        /// <summary>
        /// Same flow as OpenTargetFeatureLineFilter, with Polyline as the only allowed type.
        /// </summary>
        public void OpenTargetPolylineFilter()
        {
            TELBEZO.C3D.Shared.Classes.FilterSettings settings = FilterSettingsWrapper.ConvertFromFilterSettingsWrapperToModel(SelectedChildFeatureLine.FilterSettings);
            FilterWindow window = new FilterWindow(new TELBEZO.C3D.Shared.ViewModels.Windows.FilterViewModel(Commands.FFHMLLOCLBIHEIJKKAKJJFKJPOHAEDFFDGFE(),
                     settings, new System.Collections.Generic.List<Type>()
                     {
                        typeof(Autodesk.AutoCAD.DatabaseServices.Polyline),
                     },
                     false, false, false, false));
            var result = Application.ShowModalWindow(window);
            if (result == true)
            {
                settings = (window.DataContext as FilterViewModel).Settings;
                SelectedChildFeatureLine.FilterSettings = new FilterSettingsWrapper(settings);
                SelectedChildFeatureLine.TargetLines.Clear();
                var tempCollection = new ObservableCollection<Handle>(SelectedChildFeatureLine.FilterSettings.ManuallySelectedFeatureLines.Concat(SelectedChildFeatureLine.FilterSettings.FilterSelectedFeatureLines).ToList());
                SelectedChildFeatureLine.TargetLines = tempCollection;
            }
        }
    }
}
