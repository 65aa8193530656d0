/*
 * Backs the dialog for editing one grading family: its parent feature lines, station range and
 * station settings, its ordered list of child feature lines, and a Run action that validates the
 * family and hands it to AutoGrader.RunTemplateCommand. Each command handler reads and mutates the
 * shared GradingFamily wrapper. Most handlers finish in the same way: after a change to parent
 * lines, range or children, they rebuild the station points with AutoGrader.CalculateStationPoints
 * and store the result of GradingFamilyWrapper.UpdateTemplateLineCount in LinesToCreateCount.
 * Sub-dialogs are given converted or copied settings, and their results are written back into the
 * family only when the dialog returns true. Any change to the child list is followed by
 * UpdateAnchorOptions on every child, so anchor choices track current names and order.
 */
using System;
using System.Windows.Input;
using System.Linq;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using TELBEZO.CIM.AutoGrader.Windows;
using TELBEZO.CIM.AutoGrader.Enums;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.Civil.Settings;
using TELBEZO.C3D.Shared.ViewModels;
using capp = Autodesk.Civil.ApplicationServices.CivilApplication;
using TELBEZO.C3D.Shared;
using TELBEZO.C3D.Shared.Classes;
using TELBEZO.C3D.Shared.ViewModels.Windows;
using TELBEZO.C3D.Shared.Utils;

namespace TELBEZO.CIM.AutoGrader
{
    public partial class EditTemplateViewModel : CivilViewModelBase
    {
        #region Private Variables

        /// <summary>
        /// Backing fields for the command properties below. Each handler method in this class takes
        /// the command parameter as obj and ignores it, so the value a binding passes makes no
        /// difference.
        /// </summary>
        private ICommand _openFeatureLineFilterCommand;
        private ICommand _clearParentLineSelectionCommand;
        private ICommand _zoomToGradingFamilyCommand;
        private ICommand _selectMinStationByUserCommand;
        private ICommand _selectMaxStationByUserCommand;
        private ICommand _openChildFormattingCommand;
        private ICommand _openFeatureLineIntersectionCommand;
        private ICommand _openChildStationSettingsCommand;
        private ICommand _selectTemplateObjectsCommand;
        private ICommand _selectBasePointCommand;
        private ICommand _openElevationSettingsCommand;
        private ICommand _addChildFeatureLineCommand;
        private ICommand _removeChildFeatureLineCommand;
        private ICommand _copyChildFeatureLineCommand;
        private ICommand _moveUpChildFeatureLineCommand;
        private ICommand _moveDownChildFeatureLineCommand;
        private ICommand _openBreaklineSettingsCommand;
        private ICommand _runCommand;
        /// <summary>
        /// Only stored and exposed through CivilDoc. AddChildFeatureLine reads capp.ActiveDocument
        /// directly rather than this field.
        /// </summary>
        private CivilDocument _civilDoc;
        /// <summary>
        /// Read-only reference to the main view model. OpenBreaklineSettings uses it to copy the
        /// family, to look up surface management settings, and to find the family that comes before
        /// this one in GradingFamilies.
        /// </summary>
        private readonly MainViewModel MainViewModel;
        /// <summary>
        /// The family being edited, which every handler reads and changes. OpenBreaklineSettings
        /// replaces it with a new wrapper object, so a reference to the old wrapper taken before
        /// that call no longer points at the edited family.
        /// </summary>
        private GradingFamilyWrapper _gradingFamily;
        /// <summary>
        /// Passed unchanged to AutoGrader.RunTemplateCommand in Run; nothing else in this class
        /// reads it.
        /// </summary>
        private readonly SurfaceManagementSettingsWrapper _surfaceSettings;
        /// <summary>
        /// Target of the per-child commands (template objects, base point, elevation, remove, copy,
        /// move). It can be null, and most of those handlers check for null before doing anything.
        /// </summary>
        private ChildFeatureLineWrapper _selectedChildFeatureLine;
        /// <summary>
        /// Combo box items for the surfaces in the drawing, refilled by LoadSurfaces.
        /// </summary>
        private ObservableCollection<ComboBoxItemSurface> _allSurfaces;
        /// <summary>
        /// Names offered as anchors. LoadAnchorOptions fills it with "Parent" followed by the child
        /// line names.
        /// </summary>
        private ObservableCollection<string> _anchorOptions;
        private string _selectedFilterOption;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the ParentLineSelectionCommand.
        /// </summary>
        public ICommand ParentLineSelectionCommand
        {
            // Although the property is named ParentLineSelectionCommand, it is backed by
            // _openFeatureLineFilterCommand. Its handler, ParentLineSelection, calls
            // OpenParentLineFilter.
            get => _openFeatureLineFilterCommand;
            set => _openFeatureLineFilterCommand = value;
        }

        /// <summary>
        /// Gets or sets the ClearParentLineSelectionCommand.
        /// </summary>
        public ICommand ClearParentLineSelectionCommand
        {
            get => _clearParentLineSelectionCommand;
            set => _clearParentLineSelectionCommand = value;
        }
        
        /// <summary>
        /// Gets or sets the ZoomToGradingFamilyCommand.
        /// </summary>
        public ICommand ZoomToGradingFamilyCommand
        {
            get => _zoomToGradingFamilyCommand;
            set => _zoomToGradingFamilyCommand = value;
        }

        /// <summary>
        /// Gets or sets the SelectMinStationByUserCommand.
        /// </summary>
        public ICommand SelectMinStationByUserCommand
        {
            get => _selectMinStationByUserCommand;
            set => _selectMinStationByUserCommand = value;
        }

        /// <summary>
        /// Gets or sets the SelectMaxStationByUserCommand.
        /// </summary>
        public ICommand SelectMaxStationByUserCommand
        {
            get => _selectMaxStationByUserCommand;
            set => _selectMaxStationByUserCommand = value;
        }

        /// <summary>
        /// Gets or sets the OpenChildFormattingCommand.
        /// </summary>
        public ICommand OpenChildFormattingCommand
        {
            get => _openChildFormattingCommand;
            set => _openChildFormattingCommand = value;
        }

        /// <summary>
        /// Gets or sets the OpenFeatureLineIntersectionCommand.
        /// </summary>
        public ICommand OpenFeatureLineIntersectionCommand
        {
            get => _openFeatureLineIntersectionCommand;
            set => _openFeatureLineIntersectionCommand = value;
        }

        /// <summary>
        /// Gets or sets the OpenChildStationSettingsCommand.
        /// </summary>
        public ICommand OpenChildStationSettingsCommand
        {
            get => _openChildStationSettingsCommand;
            set => _openChildStationSettingsCommand = value;
        }

        /// <summary>
        /// Gets or sets the SelectTemplateObjectsCommand.
        /// </summary>
        public ICommand SelectTemplateObjectsCommand
        {
            get => _selectTemplateObjectsCommand;
            set => _selectTemplateObjectsCommand = value;
        }
        
        /// <summary>
        /// Gets or sets the SelectBasePointCommand.
        /// </summary>
        public ICommand SelectBasePointCommand
        {
            get => _selectBasePointCommand;
            set => _selectBasePointCommand = value;
        }
        
        /// <summary>
        /// Gets or sets the OpenElevationSettingsCommand.
        /// </summary>
        public ICommand OpenElevationSettingsCommand
        {
            get => _openElevationSettingsCommand;
            set => _openElevationSettingsCommand = value;
        }

        /// <summary>
        /// Gets or sets the AddChildFeatureLineCommand.
        /// </summary>
        public ICommand AddChildFeatureLineCommand
        {
            get => _addChildFeatureLineCommand;
            set => _addChildFeatureLineCommand = value;
        }

        /// <summary>
        /// Gets or sets the RemoveChildFeatureLineCommand.
        /// </summary>
        public ICommand RemoveChildFeatureLineCommand
        {
            get => _removeChildFeatureLineCommand;
            set => _removeChildFeatureLineCommand = value;
        }

        /// <summary>
        /// Gets or sets the CopyChildFeatureLineCommand.
        /// </summary>
        public ICommand CopyChildFeatureLineCommand
        {
            get => _copyChildFeatureLineCommand;
            set => _copyChildFeatureLineCommand = value;
        }

        /// <summary>
        /// Gets or sets the MoveUpChildFeatureLineCommand.
        /// </summary>
        public ICommand MoveUpChildFeatureLineCommand
        {
            get => _moveUpChildFeatureLineCommand;
            set => _moveUpChildFeatureLineCommand = value;
        }

        /// <summary>
        /// Gets or sets the MoveDownChildFeatureLineCommand.
        /// </summary>
        public ICommand MoveDownChildFeatureLineCommand
        {
            get => _moveDownChildFeatureLineCommand;
            set => _moveDownChildFeatureLineCommand = value;
        }

        /// <summary>
        /// Gets or sets the OpenBreaklineSettingsCommand.
        /// </summary>
        public ICommand OpenBreaklineSettingsCommand
        {
            get => _openBreaklineSettingsCommand;
            set => _openBreaklineSettingsCommand = value;
        }

        /// <summary>
        /// Gets or sets the RunCommand.
        /// </summary>
        public ICommand RunCommand
        {
            get => _runCommand;
            set => _runCommand = value;
        }

        /// <summary>
        /// Gets or sets the CivilDoc.
        /// </summary>
        public CivilDocument CivilDoc
        {
            get => _civilDoc;
            set
            {
                // Raises PropertyChanged on every set, even when the same document is assigned
                // again.
                _civilDoc = value;
                RaisePropertyChanged(nameof(CivilDoc));
            }
        }

        /// <summary>
        /// Gets or sets the GradingFamily.
        /// </summary>
        public GradingFamilyWrapper GradingFamily
        {
            get => _gradingFamily;
            set
            {
                // Replacing the whole wrapper raises a single notification for GradingFamily.
                // Bindings to nested paths re-read from the new object, which is how the
                // replacement in OpenBreaklineSettings reaches the view.
                _gradingFamily = value;
                RaisePropertyChanged(nameof(GradingFamily));
            }
        }

        /// <summary>
        /// Gets or sets the SelectedChildFeatureLine.
        /// </summary>
        public ChildFeatureLineWrapper SelectedChildFeatureLine
        {
            get => _selectedChildFeatureLine;
            set
            {
                // Raises PropertyChanged only when a different reference is assigned, so
                // reselecting the same child does not notify.
                if (_selectedChildFeatureLine != value)
                {
                    _selectedChildFeatureLine = value;
                    RaisePropertyChanged(nameof(SelectedChildFeatureLine));
                }
            }
        }

        /// <summary>
        /// Gets or sets the AllSurfaces.
        /// </summary>
        public ObservableCollection<ComboBoxItemSurface> AllSurfaces
        {
            get => _allSurfaces;
            // Unlike the other data properties, this setter does not raise PropertyChanged.
            set => _allSurfaces = value;
        }

        /// <summary>
        /// Gets or sets the AnchorOptions.
        /// </summary>
        public ObservableCollection<string> AnchorOptions
        {
            get => _anchorOptions;
            set
            {
                // Raises PropertyChanged on replacement. Items added later to the same collection
                // notify through ObservableCollection itself.
                _anchorOptions = value;
                RaisePropertyChanged(nameof(AnchorOptions));
            }
        }

        /// <summary>
        /// Gets or sets the SelectedFilterOption.
        /// </summary>
        public string SelectedFilterOption
        {
            get => _selectedFilterOption;
            set
            {
                // Raises PropertyChanged on every set, with no equality check.
                _selectedFilterOption = value;
                RaisePropertyChanged(nameof(SelectedFilterOption));
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Opens the parent line filter, saving the parent lines in the grading family. If multiple parent lines are selected, the family is flagged accordingly.
        /// </summary>
        /// <param name="obj"></param>
        private void ParentLineSelection(object obj)
        {
            // The multiple-parent flag is computed after the filter dialog closes. If the dialog
            // is cancelled the parent list is left as it was, and the flag is still recomputed
            // from that list. For example, three parents give true and one gives false.
            try
            {
                OpenParentLineFilter();
                if (GradingFamily.ParentFeatureLines.Count > 1)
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
                ((TELBEZO.Wpf.Shared.AddIn)Commands.CivilAddIn).ExceptionHandler.Show(ex, "selecting parent lines");
            }
        }

        /// <summary>
        /// Clears the selected parent lines for the grading family.
        /// </summary>
        /// <param name="obj"></param>
        private void ClearParentLineSelection(object obj)
        {
            try
            {
                // Resets everything that depends on the parent lines. The handles and their
                // station objects are emptied, the range goes back to 0 to 0, and stationing
                // returns to Full. FilterSettings is left as it is, so the next filter dialog
                // opens with its previous state.
                GradingFamily.ParentFeatureLines.Clear();
                GradingFamily.StationOptionSettings.ParentLineStationObjects.Clear();
                GradingFamily.MinRange = 0;
                GradingFamily.MaxRange = 0;
                GradingFamily.SelectedStationingOption = StationingSelectionEnum.Full;
                // With no parents and no station objects left, the recount is based on the emptied
                // settings.
                GradingFamily.LinesToCreateCount = GradingFamilyWrapper.UpdateTemplateLineCount(GradingFamily.SelectedStationingOption, GradingFamily.MinRange, GradingFamily.MaxRange, GradingFamily.StationOptionSettings, GradingFamily.ChildFeatureLines);
            }
            catch (Exception ex)
            {
                ((TELBEZO.Wpf.Shared.AddIn)Commands.CivilAddIn).ExceptionHandler.Show(ex, "clearing parent line selection");
            }
        }
        
        /// <summary>
        /// Zooms to the selected grading family.
        /// </summary>
        /// <param name="obj"></param>
        private void ZoomToGradingFamily(object obj)
        {
            // The zoom is skipped when there are no parent lines, because the extents are taken
            // from the family's geometry through GetExtentPoints.
            if (GradingFamily.ParentFeatureLines.Count > 0)
            {
                AutoGrader.GetExtentPoints(GradingFamily, out Point3d minPt, out Point3d maxPt, true);
                ZoomUtils.ZoomExtents(minPt, maxPt);
            }
        }

        /// <summary>
        /// Runs the SelectMinStationByUserCommand.
        /// </summary>
        /// <param name="obj"></param>
        private void SelectMinStationByUser(object obj)
        {
            try
            {
                // The user picks a station along the parent lines, and it is stored as the lower
                // bound without being compared to MaxRange. A MinRange greater than MaxRange is
                // allowed; OpenChildStationSettings and Run treat it as a wrapped range.
                double selectedStation = AutoGrader.GetUserSelectedStationValue(GradingFamily.ParentFeatureLines);
                GradingFamily.MinRange = selectedStation;
            }
            catch (Exception ex)
            {
                ((TELBEZO.Wpf.Shared.AddIn)Commands.CivilAddIn).ExceptionHandler.Show(ex, "selecting minimum station value");
            }
        }

        /// <summary>
        /// Runs the SelectMaxStationByUserCommand.
        /// </summary>
        /// <param name="obj"></param>
        private void SelectMaxStationByUser(object obj)
        {
            try
            {
                // Sets the upper bound in the same way, again without comparing it to MinRange. A
                // result below MinRange turns the range into the wrapped form handled in
                // OpenChildStationSettings and Run.
                double selectedStation = AutoGrader.GetUserSelectedStationValue(GradingFamily.ParentFeatureLines);
                GradingFamily.MaxRange = selectedStation;
            }
            catch (Exception ex)
            {
                ((TELBEZO.Wpf.Shared.AddIn)Commands.CivilAddIn).ExceptionHandler.Show(ex, "selecting maximum station value");
            }
        }
        
        /// <summary>
        /// Runs the OpenFeatureLineIntersectionCommand.
        /// </summary>
        /// <param name="obj"></param>
        private void OpenFeatureLineIntersection(object obj)
        {
            try
            {
                // The settings are converted to a model and wrapped again before the dialog gets
                // them. Edits made in the dialog go to this separate wrapper and reach
                // GradingFamily only on OK.
                StationOptionSettingsWrapper currentSettings = new StationOptionSettingsWrapper(StationOptionSettingsWrapper.ConvertFromStationOptionSettingsWrapperToModel(GradingFamily.StationOptionSettings));
                FeatureLineIntersectionViewModel viewModel = new FeatureLineIntersectionViewModel(currentSettings);
                // Shown through AutoCAD's ShowModalWindow, so the drawing is blocked until the
                // dialog closes. Only a result of true counts as acceptance; false and null both
                // discard the edits.
                bool? result = Autodesk.AutoCAD.ApplicationServices.Core.Application.ShowModalWindow(new FeatureLineIntersectionWindow(viewModel));
                
                if (result == true)
                {
                    // The filter chosen inside the intersection dialog is copied into the station
                    // settings before they are pushed to the model. Without this, the filter edits
                    // made in the dialog would not be kept.
                    viewModel.StationOptionSettings.FilterSettings = new FilterSettingsWrapper(viewModel.FilterViewModel.Settings);
                    // Writes the wrapper's values into its underlying model before the wrapper
                    // replaces the family's settings.
                    StationOptionSettingsWrapper.UpdateStationOptionSettingsModel(viewModel.StationOptionSettings);
                    GradingFamily.StationOptionSettings = viewModel.StationOptionSettings;
                    
                    // When the dialog produced station objects for more lines than the family
                    // lists as parents, every handle that is missing is appended, so that
                    // ParentFeatureLines covers all station objects. If the counts are equal or
                    // fewer, no handles are added, even where the two sets differ.
                    if (GradingFamily.StationOptionSettings.ParentLineStationObjects.Count > GradingFamily.ParentFeatureLines.Count)
                    {
                        foreach (ParentLineStationObject parentLineStationObject in GradingFamily.StationOptionSettings.ParentLineStationObjects)
                        {
                            if (!GradingFamily.ParentFeatureLines.Contains(parentLineStationObject.ParentLineHandle))
                            {
                                GradingFamily.ParentFeatureLines.Add(parentLineStationObject.ParentLineHandle);
                            }
                        }
                    }
                    
                    // NaN bounds ask CalculateStationPoints for the full length of each parent
                    // line. Range stationing passes the MinRange and MaxRange values instead; the
                    // same choice is made wherever station points are rebuilt in this class.
                    if (GradingFamily.SelectedStationingOption == StationingSelectionEnum.Full)
                    {
                        GradingFamily.StationOptionSettings.ParentLineStationObjects = AutoGrader.CalculateStationPoints(GradingFamily.StationOptionSettings, double.NaN, double.NaN);
                    }
                    else
                    {
                        GradingFamily.StationOptionSettings.ParentLineStationObjects = AutoGrader.CalculateStationPoints(GradingFamily.StationOptionSettings, GradingFamily.MinRange, GradingFamily.MaxRange);
                    }
                    // Recomputed after the station points change, so the shown count of lines to
                    // create matches the new stations.
                    GradingFamily.LinesToCreateCount = GradingFamilyWrapper.UpdateTemplateLineCount(GradingFamily.SelectedStationingOption, GradingFamily.MinRange, GradingFamily.MaxRange, GradingFamily.StationOptionSettings, GradingFamily.ChildFeatureLines);
                }
            }
            catch (Exception ex)
            {
                ((TELBEZO.Wpf.Shared.AddIn)Commands.CivilAddIn).ExceptionHandler.Show(ex, "opening feature line intersection");
            }
        }

        /// <summary>
        /// Runs the OpenChildStationSettingsCommand.
        /// </summary>
        /// <param name="obj"></param>
        private void OpenChildStationSettings(object obj)
        {
            try
            {
                // Station settings need at least one parent line; with none, a message is shown
                // and no dialog opens.
                if (GradingFamily.ParentFeatureLines.Count > 0)
                {
                    // For Range stationing, station values outside the range are removed from the
                    // live station objects before the dialog opens. These removals stay even if
                    // the dialog is later cancelled.
                    if (GradingFamily.SelectedStationingOption == StationingSelectionEnum.Range)
                    {
                        foreach (ParentLineStationObject parentLineStationObject in GradingFamily.StationOptionSettings.ParentLineStationObjects)
                        {
                            // The loop walks backwards, so removing an entry does not shift the
                            // indexes that are still to be visited.
                            for (int j = parentLineStationObject.StationValues.Count - 1; j >= 0; j--)
                            {
                                double stationValue = parentLineStationObject.StationValues[j];
                                // In a normal range, values below Min or above Max are dropped.
                                // For example, with Min 20 and Max 80, a station at 10 is removed
                                // and one at 50 stays.
                                if (GradingFamily.MinRange < GradingFamily.MaxRange)
                                {
                                    if (stationValue < GradingFamily.MinRange || stationValue > GradingFamily.MaxRange)
                                    {
                                        parentLineStationObject.StationValues.Remove(stationValue);
                                    }
                                }
                                else
                                {
                                    // A wrapped range (Min not below Max) drops only values that
                                    // lie strictly between Max and Min. For example, with Min 80
                                    // and Max 20, a station at 50 is removed while 10 and 90 stay.
                                    if (stationValue < GradingFamily.MinRange && stationValue > GradingFamily.MaxRange)
                                    {
                                        parentLineStationObject.StationValues.Remove(stationValue);
                                    }
                                }
                            }
                        }
                    }

                    // The dialog works on a round-tripped copy of the settings, so a cancel leaves
                    // the family's StationOptionSettings object unchanged, apart from the trimming
                    // above.
                    StationOptionSettingsWrapper tempStationOptionSettings = new StationOptionSettingsWrapper(StationOptionSettingsWrapper.ConvertFromStationOptionSettingsWrapperToModel(GradingFamily.StationOptionSettings));
                    StationSettingsViewModel stationSettingsViewModel;
                    if (GradingFamily.SelectedStationingOption == StationingSelectionEnum.Full)
                    {
                        // A negative-infinity IncrementFrom is treated as unset. For Full
                        // stationing it becomes 0, so increments start at the beginning of the
                        // line, and the dialog gets NaN bounds.
                        if (double.IsNegativeInfinity(tempStationOptionSettings.IncrementFrom))
                        {
                            tempStationOptionSettings.IncrementFrom = 0;
                        }
                        stationSettingsViewModel = new StationSettingsViewModel(tempStationOptionSettings, double.NaN, double.NaN);
                    }
                    else
                    {
                        if (double.IsNegativeInfinity(tempStationOptionSettings.IncrementFrom))
                        {
                            // For Range stationing an unset start becomes MinRange, for example
                            // 150, and the dialog is limited to the family's range.
                            tempStationOptionSettings.IncrementFrom = GradingFamily.MinRange;
                        }
                        stationSettingsViewModel = new StationSettingsViewModel(tempStationOptionSettings, GradingFamily.MinRange, GradingFamily.MaxRange);
                    }

                    // Only a result of true applies the edited settings; the recount below runs
                    // either way.
                    bool? result = Autodesk.AutoCAD.ApplicationServices.Core.Application.ShowModalWindow(new StationsWindow(stationSettingsViewModel));
                    if (result == true)
                    {
                        // On OK, the wrapper's values are pushed to its model first, and the
                        // edited wrapper then becomes the family's station settings.
                        StationOptionSettingsWrapper.UpdateStationOptionSettingsModel(stationSettingsViewModel.StationOptionSettings);
                        GradingFamily.StationOptionSettings = stationSettingsViewModel.StationOptionSettings;
                        // As in OpenFeatureLineIntersection, handles that appear only in the
                        // station objects are appended to ParentFeatureLines when there are more
                        // station objects than parents.
                        if (GradingFamily.StationOptionSettings.ParentLineStationObjects.Count > GradingFamily.ParentFeatureLines.Count)
                        {
                            foreach (ParentLineStationObject parentLineStationObject in GradingFamily.StationOptionSettings.ParentLineStationObjects)
                            {
                                if (!GradingFamily.ParentFeatureLines.Contains(parentLineStationObject.ParentLineHandle))
                                {
                                    GradingFamily.ParentFeatureLines.Add(parentLineStationObject.ParentLineHandle);
                                }
                            }
                        }
                    }
                    // Sits outside the OK branch, so the count is refreshed after a cancel too.
                    // This matters because the Range trimming above may already have removed
                    // station values.
                    GradingFamily.LinesToCreateCount = GradingFamilyWrapper.UpdateTemplateLineCount(GradingFamily.SelectedStationingOption, GradingFamily.MinRange, GradingFamily.MaxRange, GradingFamily.StationOptionSettings, GradingFamily.ChildFeatureLines);
                }
                else
                {
                    // Shown instead of the dialog whenever the family has no parent feature lines.
                    MessageBox.Show("No parent line selected. Please select a parent feature line for this family.");
                }
            }
            catch (Exception ex)
            {
                ((TELBEZO.Wpf.Shared.AddIn)Commands.CivilAddIn).ExceptionHandler.Show(ex, "opening child station settings");
            }
        }

        /// <summary>
        /// Runs the OpenChildFormattingCommand.
        /// </summary>
        /// <param name="obj"></param>
        private void OpenChildFormatting(object obj)
        {
            try
            {
                // The dialog is given new wrapper objects built from the children's models, so
                // edits made in the dialog do not touch the family's current wrappers until OK.
                ObservableCollection<ChildFeatureLine> modelChildFeatureLines = ChildFeatureLineWrapper.ConvertFromChildFeatureLineWrapperCollectionToModel(GradingFamily.ChildFeatureLines);
                ObservableCollection<ChildFeatureLineWrapper> childFeatureLineWrappers = new ObservableCollection<ChildFeatureLineWrapper>();
                foreach (ChildFeatureLine childFeatureLine in modelChildFeatureLines)
                {
                    ChildFeatureLineWrapper childTemp = new ChildFeatureLineWrapper(childFeatureLine, GradingFamily);
                    childFeatureLineWrappers.Add(childTemp);
                }
                // The family's default child template is placed at index 0 of the list the dialog
                // shows. The code after OK depends on it being at that position.
                ChildFeatureLineWrapper defaultChildLine = new ChildFeatureLineWrapper(ChildFeatureLineWrapper.ConvertFromChildFeatureLineWrapperToModel(GradingFamily.DefaultChildLineTemplate), GradingFamily);
                childFeatureLineWrappers.Insert(0, defaultChildLine);
                ChildFormattingViewModel childFormattingViewModel = new ChildFormattingViewModel(childFeatureLineWrappers, GradingFamily.GradingType, true);
                // Opened with the window's own ShowDialog rather than AutoCAD's ShowModalWindow.
                // Only a result of true applies the edits.
                bool? result = new ChildFormattingWindow(childFormattingViewModel).ShowDialog();
                if (result == true)
                {
                    // Index 0 is taken back as the default template and removed, and the remaining
                    // entries replace the family's children in the order the dialog left them.
                    GradingFamily.DefaultChildLineTemplate = childFormattingViewModel.ChildFeatureLines[0];
                    childFormattingViewModel.ChildFeatureLines.RemoveAt(0);
                    GradingFamily.ChildFeatureLines = childFormattingViewModel.ChildFeatureLines;
                    // Anchor options are rebuilt for every child, because renaming or reordering
                    // in the dialog can change which names each child may anchor to.
                    foreach (ChildFeatureLineWrapper childLine in GradingFamily.ChildFeatureLines)
                    {
                        childLine.UpdateAnchorOptions(childLine);
                    }
                }
            }
            catch (Exception ex)
            {
                ((TELBEZO.Wpf.Shared.AddIn)Commands.CivilAddIn).ExceptionHandler.Show(ex, "opening child formatting");
            }
        }

        /// <summary>
        /// Runs the SelectTemplateObjectsCommand.
        /// </summary>
        /// <param name="obj"></param>
        private void SelectTemplateObjects(object obj)
        {
            try
            {
                // Does nothing when no child is selected.
                if (SelectedChildFeatureLine != null)
                {
                    // The old template objects and base point are cleared before the prompt, so a
                    // base point picked for the previous objects does not remain with new ones.
                    // Because BasePointName is raised by hand, the display updates even though the
                    // name is a derived value.
                    SelectedChildFeatureLine.TemplateObjects.Clear();
                    SelectedChildFeatureLine.BasePoint = Point3d.Origin;
                    SelectedChildFeatureLine.RaisePropertyChanged("BasePointName");
                    // The now empty collection is passed to the selection routine, and the
                    // returned handles are copied into it one by one.
                    ObservableCollection<Handle> selectedVectors = AutoGrader.GetUserSelectedFeatureLines(SelectedChildFeatureLine.TemplateObjects);
                    
                    // A null result leaves the child with no template objects and the base point
                    // at the origin.
                    if (selectedVectors != null)
                    {
                        for (int i = 0; i < selectedVectors.Count; i++)
                        {
                            Handle handle = selectedVectors[i];
                            SelectedChildFeatureLine.TemplateObjects.Add(handle);
                        }
                        // TemplateObjectName is raised by hand after the additions, since the
                        // collection changes themselves do not notify that derived name.
                        SelectedChildFeatureLine.RaisePropertyChanged(nameof(SelectedChildFeatureLine.TemplateObjectName));
                    }
                    // The line count is refreshed whether or not anything was selected, because
                    // the template objects were cleared in every case.
                    GradingFamily.LinesToCreateCount = GradingFamilyWrapper.UpdateTemplateLineCount(GradingFamily.SelectedStationingOption, GradingFamily.MinRange, GradingFamily.MaxRange, GradingFamily.StationOptionSettings, GradingFamily.ChildFeatureLines);
                }
            }
            catch (Exception ex)
            {
                ((TELBEZO.Wpf.Shared.AddIn)Commands.CivilAddIn).ExceptionHandler.Show(ex, "selecting template objects");
            }
        }

        /// <summary>
        /// Runs the SelectBasePointCommand.
        /// </summary>
        /// <param name="obj"></param>
        private void SelectBasePoint(object obj)
        {
            try
            {
                if (SelectedChildFeatureLine != null)
                {
                    // Point3d.Origin returned from the pick is treated as no selection and leaves
                    // BasePoint unchanged, so a pick exactly at 0,0,0 is handled the same way.
                    Point3d p = AutoGrader.GetUserSelectedPoint3d(SelectedChildFeatureLine.TemplateObjects);
                    if (p != Point3d.Origin)
                    {
                        SelectedChildFeatureLine.BasePoint = p;
                    }
                    // Raised in both cases so the displayed name is reread.
                    SelectedChildFeatureLine.RaisePropertyChanged("BasePointName");
                }
            }
            catch (Exception ex)
            {
                ((TELBEZO.Wpf.Shared.AddIn)Commands.CivilAddIn).ExceptionHandler.Show(ex, "selecting base point");
            }
        }

        /// <summary>
        /// Runs the OpenElevationSettingsCommand.
        /// </summary>
        /// <param name="obj"></param>
        private void OpenElevationSettings(object obj)
        {
            try
            {
                // The dialog is seeded with the selected child's elevation source, elevation site
                // and grading method. There is no null check on SelectedChildFeatureLine here; a
                // failure falls into the catch below.
                ElevationSettingsViewModel viewModel = new ElevationSettingsViewModel(SelectedChildFeatureLine.SelectedCalculateElevationFromEnum, SelectedChildFeatureLine.ElevationSite, SelectedChildFeatureLine.SelectedMethod);
                bool? result = new ElevationSettingsWindow(viewModel).ShowDialog();
                if (result == true)
                {
                    // Only the elevation source and site are written back on OK. The method is
                    // passed to the dialog but not read back from it.
                    SelectedChildFeatureLine.SelectedCalculateElevationFromEnum = viewModel.SelectedCalculateElevationFrom;
                    SelectedChildFeatureLine.ElevationSite = viewModel.SelectedElevationSite;
                }
            }
            catch (Exception ex)
            {
                ((TELBEZO.Wpf.Shared.AddIn)Commands.CivilAddIn).ExceptionHandler.Show(ex, "opening elevation settings");
            }
        }

        /// <summary>
        /// Runs the AddChildFeatureLineCommand.
        /// </summary>
        /// <param name="obj"></param>
        private void AddChildFeatureLine(object obj)
        {
            try
            {
                // Supplies the drawing defaults used when the user settings hold no value.
                CivilDocument civilDoc = capp.ActiveDocument;
                
                string featureLineStyle;
                // Each of style, layer and site is taken from the user settings when those are
                // non-null, and otherwise from the drawing. An empty string counts as set, because
                // only null is tested.
                if (UserSettings.Default.FeatureLineStyle != null)
                {
                    featureLineStyle = UserSettings.Default.FeatureLineStyle;
                }
                else
                {
                    // Falls back to the drawing's grading feature line style.
                    featureLineStyle = civilDoc.Settings.GetSettings<SettingsGrading>().Styles.FeatureLineStyle.Value;
                }

                string featureLineLayer;
                if (UserSettings.Default.FeatureLineLayer != null)
                {
                    featureLineLayer = UserSettings.Default.FeatureLineLayer;
                }
                else
                {
                    // Falls back to the layer name of the drawing's object layer setting selected
                    // by this cast enum value.
                    featureLineLayer = civilDoc.Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting((SettingsObjectLayerType)6).LayerName;
                }

                string featureLineSite;
                if (UserSettings.Default.FeatureLineSite != null)
                {
                    featureLineSite = UserSettings.Default.FeatureLineSite;
                }
                else
                {
                    featureLineSite = "<none>";
                }

                // Picks a name that no child has yet. If "New Child Feature Line" is taken, the
                // loop tries "New Child Feature Line2", then 3, and so on, with no space before
                // the number. For example, when the base name and "…2" both exist, x goes to 2 and
                // the result is "…3".
                string childLineName = "New Child Feature Line";
                int x = 0;
                bool anyChildLineWithSameName = GradingFamily.ChildFeatureLines.Any(childLine => childLine.GradingChildName == childLineName);
                if (anyChildLineWithSameName == true)
                {
                    do 
                    {
                        x++;
                        childLineName = "New Child Feature Line" + (x + 1);
                        anyChildLineWithSameName = GradingFamily.ChildFeatureLines.Any(childLine => childLine.GradingChildName == childLineName);
                    } while (anyChildLineWithSameName == true);
                }
                
                // The new child starts with only its name, style, layer and site set; all other
                // values come from the model's defaults. It is given this family as its parent.
                ChildFeatureLineWrapper childFeatureLineWrapper = new ChildFeatureLineWrapper(new ChildFeatureLine
                {
                    GradingChildName = childLineName,
                    Style = featureLineStyle,
                    Layer = featureLineLayer,
                    Site = featureLineSite
                }, GradingFamily);
                GradingFamily.ChildFeatureLines.Add(childFeatureLineWrapper);
                // The new child becomes the selection, so the per-child commands act on it right
                // away.
                SelectedChildFeatureLine = childFeatureLineWrapper;
                // Every child's anchor options are rebuilt, so the new name becomes available as
                // an anchor to the others.
                foreach (ChildFeatureLineWrapper childLine in GradingFamily.ChildFeatureLines)
                {
                    childLine.UpdateAnchorOptions(childLine);
                }
                // The family preview image is refreshed to show the added child.
                GradingFamily.SetUpPreviewImage();
            }
            catch (Exception ex)
            {
                ((TELBEZO.Wpf.Shared.AddIn)Commands.CivilAddIn).ExceptionHandler.Show(ex, "adding child feature line");
            }
        }

        /// <summary>
        /// Runs the RemoveChildFeatureLineCommand.
        /// </summary>
        /// <param name="obj"></param>
        private void RemoveChildFeatureLine(object obj)
        {
            try
            {
                if (SelectedChildFeatureLine != null)
                {
                    // The index is read before removal, so that a neighbour can be selected
                    // afterwards.
                    int currentIndex = GradingFamily.ChildFeatureLines.IndexOf(SelectedChildFeatureLine);
                    GradingFamily.ChildFeatureLines.Remove(SelectedChildFeatureLine);
                    // Picks the next selection. An empty list selects nothing. If the last item
                    // was removed, the new last item is selected; otherwise the item that moved
                    // into the freed index is selected. For example, removing index 2 of 3 selects
                    // index 1, and removing index 0 of 3 selects the former index 1.
                    if (GradingFamily.ChildFeatureLines.Count == 0)
                    {
                        SelectedChildFeatureLine = null;
                    }
                    else if (GradingFamily.ChildFeatureLines.Count == currentIndex)
                    {
                        SelectedChildFeatureLine = GradingFamily.ChildFeatureLines[currentIndex - 1];
                    }
                    else
                    {
                        SelectedChildFeatureLine = GradingFamily.ChildFeatureLines[currentIndex];
                    }
                    // Anchor lists are rebuilt so the removed child's name is no longer offered.
                    foreach (ChildFeatureLineWrapper childLine in GradingFamily.ChildFeatureLines)
                    {
                        childLine.UpdateAnchorOptions(childLine);
                    }
                    // Both the line count and the preview are refreshed, since one child fewer
                    // changes how many lines a run creates.
                    GradingFamily.LinesToCreateCount = GradingFamilyWrapper.UpdateTemplateLineCount(GradingFamily.SelectedStationingOption, GradingFamily.MinRange, GradingFamily.MaxRange, GradingFamily.StationOptionSettings, GradingFamily.ChildFeatureLines);
                    GradingFamily.SetUpPreviewImage();
                }
            }
            catch (Exception ex)
            {
                ((TELBEZO.Wpf.Shared.AddIn)Commands.CivilAddIn).ExceptionHandler.Show(ex, "removing child feature line");
            }
        }

        /// <summary>
        /// Runs the CopyChildFeatureLineCommand.
        /// </summary>
        /// <param name="obj"></param>
        private void CopyChildFeatureLine(object obj)
        {
            try
            {
                if (SelectedChildFeatureLine != null)
                {
                    // The template handles go into a new collection, so adding or removing
                    // template objects on the copy leaves the original's list unchanged.
                    ObservableCollection<Handle> tempVectors = new ObservableCollection<Handle>();
                    foreach (Handle vector in SelectedChildFeatureLine.TemplateObjects)
                    {
                        tempVectors.Add(vector);
                    }
                    // Other values are assigned as they are, and the name gets "(Copy)" appended
                    // with no space. For example, "Ditch" becomes "Ditch(Copy)".
                    ChildFeatureLineWrapper childFeatureLine = new ChildFeatureLineWrapper
                    {
                        ParentGradingFamily = SelectedChildFeatureLine.ParentGradingFamily,
                        GradingChildName = SelectedChildFeatureLine.GradingChildName + "(Copy)",
                        Anchor = SelectedChildFeatureLine.Anchor,
                        TemplateObjects = tempVectors,
                        BasePoint = SelectedChildFeatureLine.BasePoint,
                        DegreesOfRotation = SelectedChildFeatureLine.DegreesOfRotation,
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
                    // The copy is added at the end, becomes the selection, and then the anchor
                    // lists, line count and preview are refreshed in the same order as after an
                    // add.
                    GradingFamily.ChildFeatureLines.Add(childFeatureLine);
                    SelectedChildFeatureLine = childFeatureLine;
                    foreach (ChildFeatureLineWrapper childLine in GradingFamily.ChildFeatureLines)
                    {
                        childLine.UpdateAnchorOptions(childLine);
                    }
                    GradingFamily.LinesToCreateCount = GradingFamilyWrapper.UpdateTemplateLineCount(GradingFamily.SelectedStationingOption, GradingFamily.MinRange, GradingFamily.MaxRange, GradingFamily.StationOptionSettings, GradingFamily.ChildFeatureLines);
                    GradingFamily.SetUpPreviewImage();
                }
            }
            catch (Exception ex)
            {
                ((TELBEZO.Wpf.Shared.AddIn)Commands.CivilAddIn).ExceptionHandler.Show(ex, "copying child feature line");
            }
        }

        /// <summary>
        /// Runs the MoveUpChildFeatureLineCommand.
        /// </summary>
        /// <param name="obj"></param>
        private void MoveUpChildFeatureLine(object obj)
        {
            try
            {
                if (SelectedChildFeatureLine != null)
                {
                    // At index 0 no move happens, but the anchor options and preview are still
                    // refreshed. The index is looked up again for each argument of Move.
                    if (GradingFamily.ChildFeatureLines.IndexOf(SelectedChildFeatureLine) != 0)
                    {
                        GradingFamily.ChildFeatureLines.Move(GradingFamily.ChildFeatureLines.IndexOf(SelectedChildFeatureLine), GradingFamily.ChildFeatureLines.IndexOf(SelectedChildFeatureLine) - 1);
                    }
                    foreach (ChildFeatureLineWrapper childLine in GradingFamily.ChildFeatureLines)
                    {
                        childLine.UpdateAnchorOptions(childLine);
                    }
                    // The preview is redrawn because child order is part of the template's layout.
                    GradingFamily.SetUpPreviewImage();
                }
            }
            catch (Exception ex)
            {
                ((TELBEZO.Wpf.Shared.AddIn)Commands.CivilAddIn).ExceptionHandler.Show(ex, "moving child feature line up");
            }
        }

        /// <summary>
        /// Runs the MoveDownChildFeatureLineCommand.
        /// </summary>
        /// <param name="obj"></param>
        private void MoveDownChildFeatureLine(object obj)
        {
            try
            {
                if (SelectedChildFeatureLine != null)
                {
                    // At the last index no move happens; otherwise the child swaps places with the
                    // one after it. Anchors and preview are refreshed in both cases.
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
                ((TELBEZO.Wpf.Shared.AddIn)Commands.CivilAddIn).ExceptionHandler.Show(ex, "moving child feature line down");
            }
        }

        /// <summary>
        /// Runs the OpenBreaklineSettingsCommand.
        /// </summary>
        /// <param name="obj"></param>
        private void OpenBreaklineSettings(object obj)
        {
            try
            {
                // The surface dialog works on the copy returned by CopyGradingFamilyWrapper.
                // GradingFamily is replaced only after OK.
                GradingFamilyWrapper tempGradingFamily = MainViewModel.CopyGradingFamilyWrapper(GradingFamily);
                // A pseudo child named "Parent Lines" is put first, so the dialog can show the
                // family's AddParentLinesToSurface choice as one more row. The code after OK reads
                // it back from index 0.
                ChildFeatureLineWrapper parentChildLine = new ChildFeatureLineWrapper
                {
                    GradingChildName = "Parent Lines",
                    AddToSurface = GradingFamily.AddParentLinesToSurface
                };
                tempGradingFamily.ChildFeatureLines.Insert(0, parentChildLine);

                // Looks up the surface management setting whose name matches the family's selected
                // surface. If none matches, FirstOrDefault gives null, and that value is passed to
                // the dialog.
                SurfaceManagementSettingsWrapper matchingSurfaceSetting = MainViewModel.SurfaceManagementSettingsCollection.Where(s => s.SurfaceName.Equals(AutoGrader.GetSurfaceName(GradingFamily.SelectedSurface))).FirstOrDefault();
                SurfaceSettingsViewModel surfaceSettingsViewModel;
                // The first family in the main list has no predecessor, so null is passed in place
                // of earlier breakline settings.
                if (MainViewModel.SelectedFamily == MainViewModel.GradingFamilies.First())
                {
                    surfaceSettingsViewModel = new SurfaceSettingsViewModel(tempGradingFamily, matchingSurfaceSetting, MainViewModel.SurfaceManagementSettingsCollection, null);
                }
                else
                {
                    // For any later family, the breakline settings of the family just before it
                    // are deep-cloned and passed in. This way the dialog cannot change that other
                    // family's model.
                    int selectedGradingFamilyIndex = MainViewModel.GradingFamilies.IndexOf(MainViewModel.SelectedFamily);
                    BreaklineSettings breaklineSettings = new BreaklineSettings();
                    BreaklineSettingsWrapper previousFamilyBreaklineSettings = new BreaklineSettingsWrapper(breaklineSettings.DeepClone(MainViewModel.GradingFamilies[selectedGradingFamilyIndex - 1].BreaklineSettings.Model));
                    surfaceSettingsViewModel = new SurfaceSettingsViewModel(tempGradingFamily, matchingSurfaceSetting, MainViewModel.SurfaceManagementSettingsCollection, previousFamilyBreaklineSettings);
                }
                
                SurfaceSettingsWindow mainView = new SurfaceSettingsWindow(surfaceSettingsViewModel);
                // Only a result of true applies the edits; otherwise the copy is dropped.
                bool? result = mainView.ShowDialog();

                if (result == true)
                {
                    _ = mainView.DataContext;
                    // The pseudo row's AddToSurface value is written back to the family flag, and
                    // the row is removed before the copy is turned into a model.
                    surfaceSettingsViewModel.GradingFamily.AddParentLinesToSurface = surfaceSettingsViewModel.GradingFamily.ChildFeatureLines[0].AddToSurface;
                    surfaceSettingsViewModel.GradingFamily.ChildFeatureLines.RemoveAt(0);
                    // A fresh wrapper is built from the edited copy's model and assigned through
                    // the GradingFamily setter, which notifies the view.
                    GradingFamilyWrapper updatedGradingFamily = new GradingFamilyWrapper(GradingFamilyWrapper.ConvertFromGradingFamilyWrapperToModel(surfaceSettingsViewModel.GradingFamily));
                    GradingFamily = updatedGradingFamily;
                }
            }
            catch (Exception ex)
            {
                ((TELBEZO.Wpf.Shared.AddIn)Commands.CivilAddIn).ExceptionHandler.Show(ex, "opening breakline settings");
            }
        }

        /// <summary>
        /// Runs the RunCommand.
        /// </summary>
        /// <param name="obj"></param>
        private void Run(object obj)
        {
            try
            {
                // A run needs at least one parent line and one child line; each missing part gets
                // its own message.
                if (GradingFamily.ParentFeatureLines.Count > 0)
                {
                    if (GradingFamily.ChildFeatureLines.Count > 0)
                    {
                        // Surface check: each child using a to-surface method must name a surface,
                        // and it must not be the family's own breakline surface. The first child
                        // that fails shows its message and ends the check.
                        bool surfaceSelectionOkay = true;
                        foreach (ChildFeatureLineWrapper childLine in GradingFamily.ChildFeatureLines)
                        {
                            if (childLine.SelectedMethod == MethodSelectionEnum.DistanceToSurface || childLine.SelectedMethod == MethodSelectionEnum.SlopeToSurface)
                            {
                                // A default value here means no surface was chosen for that child.
                                if (childLine.SelectedSurface == default)
                                {
                                    surfaceSelectionOkay = false;
                                    MessageBox.Show("No surface selected for Distance to Surface or Slope to Surface method. Please select a surface.");
                                    break;
                                }
                                // Rejects a child whose target surface is the same as the family's
                                // SelectedSurface.
                                if (childLine.SelectedSurface == GradingFamily.SelectedSurface)
                                {
                                    surfaceSelectionOkay = false;
                                    MessageBox.Show("The families selected breakline surface matches a child line selected surface. Please reselect a surface.");
                                    break;
                                }
                            }
                        }
                        // At least one station value has to fall inside the current stationing
                        // before the run may start. Once a qualifying value is found the flag
                        // stays true. If there are no station objects at all, it stays false.
                        bool stationsOkay = false;
                        foreach (ParentLineStationObject parentLineStationObject in GradingFamily.StationOptionSettings.ParentLineStationObjects)
                        {
                            if (GradingFamily.SelectedStationingOption == StationingSelectionEnum.Range)
                            {
                                // In a normal range, the test is strict on both ends. For example,
                                // with Min 20 and Max 80, a station at 50 counts while 20 and 80
                                // do not. Both the listed and the calculated station values are
                                // searched.
                                if (GradingFamily.MinRange < GradingFamily.MaxRange)
                                {
                                    foreach (double stationValue in parentLineStationObject.StationValues)
                                    {
                                        if (stationValue > GradingFamily.MinRange && stationValue < GradingFamily.MaxRange)
                                        {
                                            stationsOkay = true;
                                            break;
                                        }
                                    }
                                    foreach (double stationValue in parentLineStationObject.CalculatedStationValues)
                                    {
                                        if (stationValue > GradingFamily.MinRange && stationValue < GradingFamily.MaxRange)
                                        {
                                            stationsOkay = true;
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    // In a wrapped range, a value above Min or below Max counts.
                                    // For example, with Min 80 and Max 20, stations at 90 and 10
                                    // count.
                                    foreach (double stationValue in parentLineStationObject.StationValues)
                                    {
                                        if (stationValue > GradingFamily.MinRange || stationValue < GradingFamily.MaxRange)
                                        {
                                            stationsOkay = true;
                                            break;
                                        }
                                    }
                                    foreach (double stationValue in parentLineStationObject.CalculatedStationValues)
                                    {
                                        if (stationValue > GradingFamily.MinRange || stationValue < GradingFamily.MaxRange)
                                        {
                                            stationsOkay = true;
                                            break;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // For Full stationing, any listed or calculated value on any
                                // parent line is enough, and the search stops at the first such
                                // line.
                                if (parentLineStationObject.StationValues.Count + parentLineStationObject.CalculatedStationValues.Count > 0)
                                {
                                    stationsOkay = true;
                                    break;
                                }
                            }
                        }

                        // A failed station check blocks the run by clearing the same flag the
                        // surface check uses, so only one flag decides whether the run goes ahead.
                        if (stationsOkay == false)
                        {
                            surfaceSelectionOkay = false;
                            MessageBox.Show("There are no valid station values for this family. Please select valid station values.");
                        }

                        if (surfaceSelectionOkay == true)
                        {
                            // CanRun is cleared while the run is under way. It is set back to true
                            // after the nested checks, and also in the catch, so the family does
                            // not stay locked after an error.
                            GradingFamily.CanRun = false;
                            // Applies the same out-of-range trimming as OpenChildStationSettings,
                            // this time to the live station values, so the run sees only the
                            // stations inside the range.
                            if (GradingFamily.SelectedStationingOption == StationingSelectionEnum.Range)
                            {
                                foreach (ParentLineStationObject parentLineStationObject in GradingFamily.StationOptionSettings.ParentLineStationObjects)
                                {
                                    if (GradingFamily.MinRange < GradingFamily.MaxRange)
                                    {
                                        for (int j = parentLineStationObject.StationValues.Count - 1; j >= 0; j--)
                                        {
                                            double stationValue = parentLineStationObject.StationValues[j];
                                            if (stationValue < GradingFamily.MinRange || stationValue > GradingFamily.MaxRange)
                                            {
                                                parentLineStationObject.StationValues.Remove(stationValue);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        for (int j = parentLineStationObject.StationValues.Count - 1; j >= 0; j--)
                                        {
                                            double stationValue = parentLineStationObject.StationValues[j];
                                            if (stationValue < GradingFamily.MinRange && stationValue > GradingFamily.MaxRange)
                                            {
                                                parentLineStationObject.StationValues.Remove(stationValue);
                                            }
                                        }
                                    }
                                }
                            }

                            // The wrapper's state is written into the family model before the run
                            // is started.
                            GradingFamilyWrapper.UpdateFamilyModel(GradingFamily);
                            // Generates the family using the surface management settings held by
                            // this view model.
                            AutoGrader.RunTemplateCommand(GradingFamily, _surfaceSettings);
                            
                            // Station points are rebuilt after the run, with NaN bounds for Full
                            // stationing or the family's range otherwise.
                            if (GradingFamily.SelectedStationingOption == StationingSelectionEnum.Full)
                            {
                                GradingFamily.StationOptionSettings.ParentLineStationObjects = AutoGrader.CalculateStationPoints(GradingFamily.StationOptionSettings, double.NaN, double.NaN);
                            }
                            else
                            {
                                GradingFamily.StationOptionSettings.ParentLineStationObjects = AutoGrader.CalculateStationPoints(GradingFamily.StationOptionSettings, GradingFamily.MinRange, GradingFamily.MaxRange);
                            }
                            
                            // The filter is evaluated again for feature lines, since the run may
                            // have added new ones to the drawing. The wrapper is then rebuilt from
                            // the updated model so that it shows the new results.
                            FilterObjectUpdater filterObjectUpdater = new FilterObjectUpdater();
                            filterObjectUpdater.UpdateFilterObjects(GradingFamily.FilterSettings.Model, new List<Type>() { typeof(FeatureLine) }, false, false, false, false);
                            GradingFamily.FilterSettings = new FilterSettingsWrapper(GradingFamily.FilterSettings.Model);   //need to update wrapper after updating filter results
                            // The parent list is rebuilt from the manually selected lines followed
                            // by the filter matches. Lines identified as created by this family
                            // (by its name and GUID) are then dropped, so the family does not
                            // grade from its own output.
                            ObservableCollection<Handle> tempQueue = new ObservableCollection<Handle>(GradingFamily.FilterSettings.ManuallySelectedFeatureLines.Concat(GradingFamily.FilterSettings.FilterSelectedFeatureLines).ToList());
                            AutoGrader.RemoveSelectedFeatureLinesThatWereCreatedByFamily(tempQueue, GradingFamily.FamilyName, GradingFamily.FamilyGuid);
                            GradingFamily.ParentFeatureLines = tempQueue;
                            // The new count is compared with the one from before the run, and a
                            // warning is shown if it differs. The new value is stored in either
                            // case.
                            double newLineCount = GradingFamilyWrapper.UpdateTemplateLineCount(GradingFamily.SelectedStationingOption, GradingFamily.MinRange, GradingFamily.MaxRange, GradingFamily.StationOptionSettings, GradingFamily.ChildFeatureLines);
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
                // Reached after every message branch and after a completed run, so the family can
                // run again.
                GradingFamily.CanRun = true;
            }
            catch (Exception ex)
            {
                ((TELBEZO.Wpf.Shared.AddIn)Commands.CivilAddIn).ExceptionHandler.Show(ex, "running the grading family");
                // Set here as well because an exception skips the reset after the try block.
                GradingFamily.CanRun = true;
            }
        }

        private void LoadSurfaces()
        {
            // Empties the current collection and then replaces it with a newly built one.
            // AllSurfaces must already be non-null for Clear to succeed.
            AllSurfaces.Clear();
            AllSurfaces = AutoGrader.GetAllSurfacesAsComboBoxItemSurfaces();
        }
        
        /// <summary>
        /// Loads the Anchor Options.
        /// </summary>
        private void LoadAnchorOptions()
        {
            // Adds to the existing contents without clearing them: "Parent" first, then each child
            // name in list order. For example, children A and B give Parent, A, B.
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
        /// Checks the child line surface.
        /// </summary>
        private void CheckChildLineSurface()
        {
            // Uses the database of the active AutoCAD document to check whether each child's
            // stored surface handle still resolves.
            Database currentDatabase = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
            foreach (ChildFeatureLineWrapper childLine in GradingFamily.ChildFeatureLines)
            {
                ObjectId surfaceObjectId = ObjectId.Null;
                try
                {
                    // Any exception from the lookup is swallowed, so the id stays null.
                    surfaceObjectId = currentDatabase.GetObjectId(false, childLine.SelectedSurface, 0);
                }
                catch
                {
                }
                // A child whose surface could not be resolved has its selection reset to default.
                // Run then reports it if that child uses a to-surface method.
                if (surfaceObjectId == ObjectId.Null)
                {
                    childLine.SelectedSurface = default;
                }
            }
        }

        /// <summary>
        /// Selects feature lines from the active AutoCAD drawing and stores their handles in the parent line queue.
        /// </summary>
        public void SelectParentFeatureLinesFromDrawing()
        {
            // The current parent list is passed to the selection prompt, and the returned handles
            // are merged into it.
            ObservableCollection<Handle> selectedVectors = AutoGrader.GetUserSelectedFeatureLines(GradingFamily.ParentFeatureLines);

            if (selectedVectors != null)
            {
                // Walks backwards so that handles already in the family can be removed without
                // disturbing the indexes still to be visited. Only new handles remain in
                // selectedVectors, and they are appended to the parents in reverse pick order.
                for (int i = selectedVectors.Count - 1; i >= 0; i--)
                {
                    Handle handle = selectedVectors[i];
                    if (GradingFamily.ParentFeatureLines.Contains(handle))
                    {
                        selectedVectors.Remove(handle);
                    }
                    else
                    {
                        GradingFamily.ParentFeatureLines.Add(handle);
                    }
                }
                // A single new line as the only parent sets MaxRange to that line's 2D length.
                // Every other outcome resets the range to 0 to 0, including a one-parent family
                // where nothing new was picked.
                if (GradingFamily.ParentFeatureLines.Count == 1 && selectedVectors.Count != 0)
                {
                    Database currentDatabase = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
                    ObjectId selectedFeatureLine = currentDatabase.GetObjectId(false, selectedVectors[0], 0);
                    using (Transaction transaction = currentDatabase.TransactionManager.StartTransaction())
                    {
                        FeatureLine featureLine = transaction.GetObject(selectedFeatureLine, OpenMode.ForRead) as FeatureLine;
                        // The length is truncated, not rounded, to two decimals. For example,
                        // 123.4567 becomes 12345.67 after multiplying, 12345 after truncating, and
                        // 123.45 after dividing by 100.
                        GradingFamily.MaxRange = Math.Truncate(featureLine.Length2D * 100) / 100;
                        transaction.Commit();
                    }
                }
                else
                {
                    GradingFamily.MinRange = 0;
                    GradingFamily.MaxRange = 0;
                }
                // Station objects are added only for the newly picked handles, so the station
                // settings of existing parents are kept.
                GradingFamily.StationOptionSettings.ParentLineStationObjects = StationOptionSettingsWrapper.AddNewParentLineObjects(GradingFamily, selectedVectors);
                if (GradingFamily.SelectedStationingOption == StationingSelectionEnum.Full)
                {
                    GradingFamily.StationOptionSettings.ParentLineStationObjects = AutoGrader.CalculateStationPoints(GradingFamily.StationOptionSettings, double.NaN, double.NaN);
                }
                else
                {
                    GradingFamily.StationOptionSettings.ParentLineStationObjects = AutoGrader.CalculateStationPoints(GradingFamily.StationOptionSettings, GradingFamily.MinRange, GradingFamily.MaxRange);
                }
                // The count is refreshed after the station points are rebuilt, because it depends
                // on them.
                GradingFamily.LinesToCreateCount = GradingFamilyWrapper.UpdateTemplateLineCount(GradingFamily.SelectedStationingOption, GradingFamily.MinRange, GradingFamily.MaxRange, GradingFamily.StationOptionSettings, GradingFamily.ChildFeatureLines);
            }
        }
        
        /// <summary>
        /// Opens the parent line filter window to select parent feature lines.
        /// </summary>
        public void OpenParentLineFilter()
        {
            // The family's filter settings are converted to a model, which the filter window
            // edits.
            FilterSettings currentSettings = FilterSettingsWrapper.ConvertFromFilterSettingsWrapperToModel(GradingFamily.FilterSettings);
            // The filter is limited to feature lines; the four false flags are passed to the view
            // model as they are.
            FilterWindow filterWindow = new FilterWindow(new FilterViewModel(Commands.CivilAddIn, currentSettings, new List<Type>() { typeof(FeatureLine) }, false, false, false, false));
            bool? result = Autodesk.AutoCAD.ApplicationServices.Core.Application.ShowModalWindow(filterWindow);
            if (result == true)
            {
                currentSettings = (filterWindow.DataContext as FilterViewModel).Settings;
                GradingFamily.FilterSettings = new FilterSettingsWrapper(currentSettings);
                // The old parent handles are kept before clearing, so that lines that were already
                // parents can be recognised later.
                List<Handle> originalSelectedLines = GradingFamily.ParentFeatureLines.ToList();
                GradingFamily.ParentFeatureLines.Clear();
                // The new parent list is the manual selections followed by the filter matches,
                // minus any lines that this family created itself.
                ObservableCollection<Handle> tempQueue = new ObservableCollection<Handle>(GradingFamily.FilterSettings.ManuallySelectedFeatureLines.Concat(GradingFamily.FilterSettings.FilterSelectedFeatureLines).ToList());
                AutoGrader.RemoveSelectedFeatureLinesThatWereCreatedByFamily(tempQueue, GradingFamily.FamilyName, GradingFamily.FamilyGuid);
                GradingFamily.ParentFeatureLines = tempQueue;
                // As in SelectParentFeatureLinesFromDrawing, exactly one resulting parent sets
                // MaxRange to its truncated 2D length; any other count resets the range to 0 to 0.
                if (GradingFamily.ParentFeatureLines.Count == 1 && tempQueue.Count == 1)
                {
                    Database currentDatabase = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
                    ObjectId selectedFeatureLine = currentDatabase.GetObjectId(false, tempQueue[0], 0);
                    using (FeatureLine featureLine = selectedFeatureLine.GetObject(OpenMode.ForRead) as FeatureLine)
                    {
                        // The line is opened for read only to take its length. The using block
                        // disposes the object that was opened.
                        GradingFamily.MaxRange = Math.Truncate(featureLine.Length2D * 100) / 100;
                    }
                }
                else
                {
                    GradingFamily.MinRange = 0;
                    GradingFamily.MaxRange = 0;
                }
                // Handles are compared by Handle.Value, and only lines that were not parents
                // before remain. These get new station objects, while existing parents keep their
                // station settings.
                tempQueue = new ObservableCollection<Handle>(tempQueue.Where(l => !originalSelectedLines.Any(l2 => l2.Value == l.Value)));
                GradingFamily.StationOptionSettings.ParentLineStationObjects = StationOptionSettingsWrapper.AddNewParentLineObjects(GradingFamily, tempQueue);
                if (GradingFamily.SelectedStationingOption == StationingSelectionEnum.Full)
                {
                    GradingFamily.StationOptionSettings.ParentLineStationObjects = AutoGrader.CalculateStationPoints(GradingFamily.StationOptionSettings, double.NaN, double.NaN);
                }
                else
                {
                    GradingFamily.StationOptionSettings.ParentLineStationObjects = AutoGrader.CalculateStationPoints(GradingFamily.StationOptionSettings, GradingFamily.MinRange, GradingFamily.MaxRange);
                }
                // The line count is refreshed last, after the station points have been rebuilt for
                // the new parent set.
                GradingFamily.LinesToCreateCount = GradingFamilyWrapper.UpdateTemplateLineCount(GradingFamily.SelectedStationingOption, GradingFamily.MinRange, GradingFamily.MaxRange, GradingFamily.StationOptionSettings, GradingFamily.ChildFeatureLines);
            }
        }
        #endregion
    }
}
