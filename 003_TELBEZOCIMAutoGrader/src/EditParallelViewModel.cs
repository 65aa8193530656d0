/*
 * Backs an editing dialog for one grading family. Through it the user picks parent feature lines,
 * either through a filter window or directly in the drawing, sets a station range, maintains an
 * ordered list of child lines, opens modal dialogs for formatting, daylight frequency and
 * breakline settings, and runs the grading. Every edit to the child list follows the same
 * sequence: change ChildFeatureLines, update the selection, refresh each child's anchor options,
 * then rebuild the family preview image. All of these steps share the GradingFamily wrapper, which
 * the breakline dialog can replace as a whole, and the main view model supplies deep copies and
 * the neighbouring families. Most command handlers pass any exception to the add-in's exception
 * handler.
 */
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.AutoCAD.Storage2021;
using TELBEZO.C3D.Shared;
using TELBEZO.C3D.Shared.Classes;
using TELBEZO.C3D.Shared.Utils;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.C3D.Shared.ViewModels.Windows;
using TELBEZO.CIM.AutoGrader.Controls;
using TELBEZO.CIM.AutoGrader.Enums;
using TELBEZO.CIM.AutoGrader.Views;
using TELBEZO.Util.C3D.Shared;
using TELBEZO.Wpf.Shared;
using TELBEZO.Wpf.Shared.Commands;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

namespace TELBEZO.CIM.AutoGrader
{
    public class EditParallelViewModel : CivilViewModelBase
    {
        #region Variables

        private ICommand _parentLineSelectionCommand;
        private ICommand _clearParentLineSelectionCommand;
        private ICommand _zoomToGradingFamilyCommand;
        private ICommand _selectMinStationByUserCommand;
        private ICommand _selectMaxStationByUserCommand;

        private ICommand _openChildFormattingCommand;
        private ICommand _openDaylightFrequencySettingsCommand;
        private ICommand _addChildFeatureLineCommand;
        private ICommand _removeChildFeatureLineCommand;
        private ICommand _copyChildFeatureLineCommand;
        private ICommand _moveUpChildFeatureLineCommand;
        private ICommand _moveDownChildFeatureLineCommand;

        private ICommand _openBreaklineSettingsCommand;

        private ICommand _runCommand;
        private CivilDocument _civilDoc;
        /// <summary>
        /// The owning view model. It is used to deep-copy the family and to look up the family
        /// list, the selected family and the surface settings collection.
        /// </summary>
        private readonly MainViewModel _mainVM;
        private GradingFamilyWrapper _gradingFamily;

        /// <summary>
        /// Global surface settings. Run passes these to AutoGrader.RunGradingFamily together with
        /// the family.
        /// </summary>
        private readonly SurfaceManagementSettingsWrapper GlobalSettingsModel;

        /// <summary>
        /// Backing field for the selected child line. The property setter keeps it in step with
        /// GradingFamily.SelectedChildFeatureLine.
        /// </summary>
        private ChildFeatureLineWrapper _selectedChildFeatureLine;

        private ObservableCollection<ComboBoxItemSurface> _allSurfaces;
        private ObservableCollection<string> _anchorOptions;
        private string _selectedFilterOption;
        #endregion

        #region Commands
        /// <summary>
        /// The command properties are plain settable slots whose setters raise no change
        /// notification. A view bound to one of them only sees a command that was assigned before
        /// the binding first reads it.
        /// </summary>
        public ICommand ParentLineSelectionCommand
        {
            set { _parentLineSelectionCommand = value; }
            get { return _parentLineSelectionCommand; }
        }
        public ICommand ClearParentLineSelectionCommand
        {
            set { _clearParentLineSelectionCommand = value; }
            get { return _clearParentLineSelectionCommand; }
        }
        public ICommand ZoomToGradingFamilyCommand
        {
            set { _zoomToGradingFamilyCommand = value; }
            get { return _zoomToGradingFamilyCommand; }
        }
        public ICommand SelectMinStationByUserCommand
        {
            set { _selectMinStationByUserCommand = value; }
            get { return _selectMinStationByUserCommand; }
        }
        public ICommand SelectMaxStationByUserCommand
        {
            set { _selectMaxStationByUserCommand = value; }
            get { return _selectMaxStationByUserCommand; }
        }

        public ICommand OpenChildFormattingCommand
        {
            set { _openChildFormattingCommand = value; }
            get { return _openChildFormattingCommand; }
        }

        public ICommand OpenDaylightFrequencySettingsCommand
        {
            set { _openDaylightFrequencySettingsCommand = value; }
            get { return _openDaylightFrequencySettingsCommand; }
        }

        public ICommand AddChildFeatureLineCommand
        {
            set { _addChildFeatureLineCommand = value; }
            get { return _addChildFeatureLineCommand; }
        }

        public ICommand RemoveChildFeatureLineCommand
        {
            set { _removeChildFeatureLineCommand = value; }
            get { return _removeChildFeatureLineCommand; }
        }
        public ICommand CopyChildFeatureLineCommand
        {
            set { _copyChildFeatureLineCommand = value; }
            get { return _copyChildFeatureLineCommand; }
        }

        public ICommand MoveUpChildFeatureLineCommand
        {
            set { _moveUpChildFeatureLineCommand = value; }
            get { return _moveUpChildFeatureLineCommand; }
        }
        public ICommand MoveDownChildFeatureLineCommand
        {
            set { _moveDownChildFeatureLineCommand = value; }
            get { return _moveDownChildFeatureLineCommand; }
        }

        public ICommand OpenBreaklineSettingsCommand
        {
            set { _openBreaklineSettingsCommand = value; }
            get { return _openBreaklineSettingsCommand; }
        }

        public ICommand RunCommand
        {
            set { _runCommand = value; }
            get { return _runCommand; }
        }
        #endregion

        #region Properties

        public CivilDocument CivilDoc
        {
            get { return _civilDoc; }
            set
            {
                _civilDoc = value;
                RaisePropertyChanged(nameof(CivilDoc));
            }
        }

        public GradingFamilyWrapper GradingFamily
        {
            get { return _gradingFamily; }
            set
            {
                _gradingFamily = value;
                RaisePropertyChanged(nameof(GradingFamily));
            }
        }

        public ChildFeatureLineWrapper SelectedChildFeatureLine
        {
            get { return _selectedChildFeatureLine; }
            // The equality guard skips the notification and the push to the family when the same
            // line is set again. When the value differs, it is mirrored into
            // GradingFamily.SelectedChildFeatureLine, so the family and this view model agree on
            // the current child.
            set
            {
                if (_selectedChildFeatureLine != value)
                {
                    _selectedChildFeatureLine = value;
                    RaisePropertyChanged(nameof(SelectedChildFeatureLine));
                    GradingFamily.SelectedChildFeatureLine = value;
                }
            }
        }

        /// <summary>
        /// The setter raises no notification. UpdateAllSurfaces raises it explicitly after it swaps
        /// in a new collection.
        /// </summary>
        public ObservableCollection<ComboBoxItemSurface> AllSurfaces
        {
            get { return _allSurfaces; }
            set { _allSurfaces = value; }
        }

        public ObservableCollection<string> AnchorOptions
        {
            get { return _anchorOptions; }
            set
            {
                _anchorOptions = value;
                RaisePropertyChanged(nameof(AnchorOptions));
            }
        }

        public string SelectedFilterOption
        {
            get { return _selectedFilterOption; }
            set
            {
                _selectedFilterOption = value;
                RaisePropertyChanged(nameof(SelectedFilterOption));
            }
        }
        #endregion

        #region Command Methods
        /// <summary>
        /// Handler for the parent-line selection command. It routes through the filter window
        /// rather than direct drawing selection, and it reports failures through the add-in's
        /// exception handler.
        /// </summary>
        private void SelectParentLineFromDrawing(object c)
        {
            try
            {
                OpenParentLineFilter();
            }
            catch (Exception ex)
            {
                ((AddIn)Commands.GetAddIn()).ExceptionHandler.Show(ex);
            }
        }

        /// <summary>
        /// Clears the parent handles in place, resets both range ends to 0 and sets stationing back
        /// to Full. This returns the family to its state before any parent lines were chosen.
        /// FilterSettings is not touched here.
        /// </summary>
        private void ClearSelectedParentLines(object c)
        {
            try
            {
                GradingFamily.ParentFeatureLines.Clear();
                GradingFamily.MinRange = 0.00D;
                GradingFamily.MaxRange = 0.00D;
                GradingFamily.SelectedStationingOption = StationingSelectionEnum.Full;
            }
            catch (Exception ex)
            {
                ((AddIn)Commands.GetAddIn()).ExceptionHandler.Show(ex);
            }
        }

        /// <summary>
        /// Does nothing when there are no parent lines. Otherwise it gets the family's extents from
        /// AutoGrader and zooms to them. Unlike the other handlers, this one has no try/catch.
        /// </summary>
        private void ZoomToGradingFamily(object c)
        {
            if (GradingFamily.ParentFeatureLines.Count > 0)
            {
                Point3d minZoom;
                Point3d maxZoom;
                AutoGrader.GetGradingFamilyExtents(GradingFamily, out minZoom, out maxZoom, true);
                ZoomUtils.ZoomExtents(minZoom,maxZoom, 1.25);
            }
        }

        /// <summary>
        /// Lets the user pick a station on the current parent lines and stores it as the range
        /// start. The max-station handler uses the same picker, and neither handler checks that the
        /// start stays below the end.
        /// </summary>
        private void SelectMinStationByUser(object c)
        {
            try
            {
                double minStation = AutoGrader.SelectStationOnParentLines(GradingFamily.ParentFeatureLines);
                GradingFamily.MinRange = minStation;
            }
            catch (Exception ex)
            {
                ((AddIn)Commands.GetAddIn()).ExceptionHandler.Show(ex);
            }
        }

        private void SelectMaxStationByUser(object c)
        {
            try
            {
                double maxStation = AutoGrader.SelectStationOnParentLines(GradingFamily.ParentFeatureLines);
                GradingFamily.MaxRange = maxStation;
            }
            catch (Exception ex)
            {
                ((AddIn)Commands.GetAddIn()).ExceptionHandler.Show(ex);
            }
        }

        /// <summary>
        /// Each child wrapper is round-tripped through its model and wrapped again, so the dialog
        /// edits new wrapper instances rather than the ones held by GradingFamily. If the dialog is
        /// cancelled, these instances are discarded and the family's list is never reassigned.
        /// </summary>
        private void OpenChildFormatting(object c)
        {
            try
            {
                ObservableCollection<ChildFeatureLine> childFeatureLines = ChildFeatureLineWrapper.ConvertFromChildFeatureLineWrapperCollectionToModel(GradingFamily.ChildFeatureLines);
                ObservableCollection<ChildFeatureLineWrapper> childLineCollection = new ObservableCollection<ChildFeatureLineWrapper>();
                foreach (var childFeatureLine in childFeatureLines)
                {
                    ChildFeatureLineWrapper cl = new ChildFeatureLineWrapper(childFeatureLine, GradingFamily);
                    childLineCollection.Add(cl);
                }

                // The default child template is wrapped the same way and placed at index 0. The
                // dialog then edits it alongside the real child lines, and slot 0 is treated as
                // the template when the results are read back.
                ChildFeatureLineWrapper defaultChildline = new ChildFeatureLineWrapper(ChildFeatureLineWrapper.ConvertFromChildFeatureLineWrapperToModel(GradingFamily.DefaultChildLineTemplate), GradingFamily);
                childLineCollection.Insert(0, defaultChildline);

                ChildFormattingViewModel vm = new ChildFormattingViewModel(childLineCollection, GradingFamily.GradingType, false);
                ChildFormattingWindow window = new ChildFormattingWindow(vm);
                if (window.ShowDialog() == true)
                {
                    // Takes slot 0 back out as the new default template before assigning the list.
                    // If RemoveAt ran later, the template would end up as an extra child line.
                    GradingFamily.DefaultChildLineTemplate = vm.ChildFeatureLines[0];
                    vm.ChildFeatureLines.RemoveAt(0);
                    GradingFamily.ChildFeatureLines = vm.ChildFeatureLines;

                    // The list has been replaced, so each child rebuilds its anchor options from
                    // the new names and order.
                    foreach (ChildFeatureLineWrapper childLine in GradingFamily.ChildFeatureLines)
                    {
                        childLine.UpdateAnchorOptions(childLine);
                    }
                }
            }
            catch (Exception ex)
            {
                ((AddIn)Commands.GetAddIn()).ExceptionHandler.Show(ex);
            }
        }

        /// <summary>
        /// Edits the daylight settings of the selected child on a rewrapped copy. It also passes
        /// the settings of the line directly before it in list order, for example index 1 for a
        /// selected line at index 2, while the first line gets null for that argument.
        /// </summary>
        private void OpenDaylightFrequencySettings(object c)
        {
            try
            {
                int selectedLineIndex = GradingFamily.ChildFeatureLines.IndexOf(SelectedChildFeatureLine);

                DaylightFrequencySettingsWrapper DaylightFrequencySettings = new DaylightFrequencySettingsWrapper(DaylightFrequencySettingsWrapper.ConvertFromDaylightFrequencySettingsWrapperToModel(SelectedChildFeatureLine.DaylightFrequencySettings));

                DaylightFrequencyViewModel daylightFrequencyViewModel;
                if (SelectedChildFeatureLine == GradingFamily.ChildFeatureLines.First())
                {
                    daylightFrequencyViewModel = new DaylightFrequencyViewModel(DaylightFrequencySettings, null);
                }
                else
                {
                    DaylightFrequencySettingsWrapper previousDaylightFrequencySettings = new DaylightFrequencySettingsWrapper(DaylightFrequencySettingsWrapper.ConvertFromDaylightFrequencySettingsWrapperToModel(GradingFamily.ChildFeatureLines[selectedLineIndex - 1].DaylightFrequencySettings));
                    daylightFrequencyViewModel = new DaylightFrequencyViewModel(DaylightFrequencySettings, previousDaylightFrequencySettings);
                }
                // The two flags depend on the grading method. SlopeToSurface and SlopeToElevation
                // set both flags. DistanceToSurface sets only the projection flag. Any other
                // method leaves both false.
                bool ProjectionIsSet = false;
                bool ToleranceIsSet = false;

                if (SelectedChildFeatureLine.SelectedMethod == MethodSelectionEnum.SlopeToSurface || SelectedChildFeatureLine.SelectedMethod == MethodSelectionEnum.SlopeToElevation)
                {
                    ProjectionIsSet = true;
                    ToleranceIsSet = true;
                }
                else if (SelectedChildFeatureLine.SelectedMethod == MethodSelectionEnum.DistanceToSurface)
                {
                    ProjectionIsSet = true;
                }

                DaylightFrequencySettingsWindow window = new DaylightFrequencySettingsWindow(daylightFrequencyViewModel, ProjectionIsSet, ToleranceIsSet);
                // Only an accepted dialog writes back: the model is updated from the edited
                // settings, and then the edited wrapper replaces the one on the selected line.
                if (window.ShowDialog() == true)
                {
                    DaylightFrequencySettingsWrapper.UpdateDaylightSettingsModel(daylightFrequencyViewModel.SelectedLineSettings);

                    SelectedChildFeatureLine.DaylightFrequencySettings = daylightFrequencyViewModel.SelectedLineSettings;
                }
            }
            catch (Exception ex)
            {
                ((AddIn)Commands.GetAddIn()).ExceptionHandler.Show(ex);
            }
        }
        
        /// <summary>
        /// Builds a unique name by counting upward: it tries "Child", then "Child2", "Child3" and
        /// so on. For example, with "Child" and "Child2" taken, the first loop pass tries "Child2"
        /// and the second pass settles on "Child3". "Child1" is never generated.
        /// </summary>
        private void AddChildFeatureLine(object c)
        {
            try
            {
                var query = new
                {
                    childLineName = "Child"
                };

                int i = 0;
                while (GradingFamily.ChildFeatureLines.Any(childLine => childLine.GradingChildName == query.childLineName))
                {
                    i++;
                    query = new { childLineName = "Child" + (i + 1).ToString() };
                }

                // The new line takes its style, layer and site from the family's default child
                // template. It is always added to the surface and uses component-name naming.
                ChildFeatureLineWrapper defaultChildLine = GradingFamily.DefaultChildLineTemplate;

                ChildFeatureLine cfl = new ChildFeatureLine { GradingChildName = query.childLineName, Style = defaultChildLine.Style, Layer = defaultChildLine.Layer, Site = defaultChildLine.Site, AddToSurface = true, SelectedNamingConvention = NamingConvetionEnum.ComponentName };
                // A new line is anchored to the current last child, or to "Parent" when it is the
                // first. This chains each added line outward from the one before it.
                if (GradingFamily.ChildFeatureLines.Count > 0)
                {
                    cfl.Anchor = GradingFamily.ChildFeatureLines[GradingFamily.ChildFeatureLines.Count - 1].GradingChildName;
                }
                else
                {
                    cfl.Anchor = "Parent";
                }

                ChildFeatureLineWrapper newChildLine = new ChildFeatureLineWrapper(cfl, GradingFamily);
                // Daylight frequency defaults come from the stored user settings, not from the
                // template.
                newChildLine.DaylightFrequencySettings.InsertAlongLine = UserSettings.Default.InsertAtLines;
                newChildLine.DaylightFrequencySettings.InsertAlongCurve = UserSettings.Default.InsertAtCurves;
                newChildLine.DaylightFrequencySettings.InsertAtBend = UserSettings.Default.InsertAtBends;
                newChildLine.DaylightFrequencySettings.LineDistanceValue = UserSettings.Default.LinesDistance;
                newChildLine.DaylightFrequencySettings.CurveDistanceValue = UserSettings.Default.CurvesDistanceValue;
                newChildLine.DaylightFrequencySettings.BendAngle = UserSettings.Default.BendAngleValue;
                GradingFamily.ChildFeatureLines.Add(newChildLine);

                // Selecting the new line also pushes it into GradingFamily through the property
                // setter.
                SelectedChildFeatureLine = newChildLine;

                // The list changed, so every child's anchor choices are refreshed, including the
                // choices of lines that were already present.
                foreach (ChildFeatureLineWrapper childLine2 in GradingFamily.ChildFeatureLines)
                {
                    childLine2.UpdateAnchorOptions(childLine2);
                }

                GradingFamily.SetUpPreviewImage();
            }
            catch (Exception ex)
            {
                ((AddIn)Commands.GetAddIn()).ExceptionHandler.Show(ex);
            }
        }

        /// <summary>
        /// After a removal, the selection moves to a neighbour. For example, removing C at index 2
        /// from [A, B, C] leaves a count of 2 equal to the old index, so B is selected. Removing A
        /// at index 0 selects the new index 0, which is B. An emptied list clears the selection.
        /// </summary>
        private void RemoveChildFeatureLine(object c)
        {
            try
            {
                if (SelectedChildFeatureLine != null)
                {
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

                    foreach (ChildFeatureLineWrapper childLine in GradingFamily.ChildFeatureLines)
                    {
                        childLine.UpdateAnchorOptions(childLine);
                    }

                    GradingFamily.SetUpPreviewImage();
                }
            }
            catch (Exception ex)
            {
                ((AddIn)Commands.GetAddIn()).ExceptionHandler.Show(ex);
            }
        }

        /// <summary>
        /// The copy is built field by field with " - Copy" appended to the name and is added at the
        /// end of the list. DaylightFrequencySettings is assigned the same object that the source
        /// line holds. Unlike AddChildFeatureLine, this path does not set AddToSurface or the
        /// naming convention.
        /// </summary>
        private void CopyChildFeatureLine(object c)
        {
            try
            {
                if (SelectedChildFeatureLine != null)
                {
                    ChildFeatureLineWrapper copiedChildLine = new ChildFeatureLineWrapper
                    {
                        ParentGradingFamily = SelectedChildFeatureLine.ParentGradingFamily,
                        GradingChildName = SelectedChildFeatureLine.GradingChildName + " - Copy",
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

                    GradingFamily.ChildFeatureLines.Add(copiedChildLine);
                    SelectedChildFeatureLine = copiedChildLine;

                    foreach (ChildFeatureLineWrapper childLine2 in GradingFamily.ChildFeatureLines)
                    {
                        childLine2.UpdateAnchorOptions(childLine2);
                    }

                    GradingFamily.SetUpPreviewImage();
                }
            }
            catch (Exception ex)
            {
                ((AddIn)Commands.GetAddIn()).ExceptionHandler.Show(ex);
            }
        }

        /// <summary>
        /// Moves the selected line one slot toward the start. The line at index 0 stays put, but
        /// the anchor refresh and preview rebuild still run. IndexOf is evaluated again for each
        /// Move argument, and all of these calls read the same position before the move.
        /// </summary>
        private void MoveUpChildFeatureLine(object c)
        {
            try
            {
                if (SelectedChildFeatureLine != null)
                {
                    if (GradingFamily.ChildFeatureLines.IndexOf(SelectedChildFeatureLine) != 0)
                    {
                        GradingFamily.ChildFeatureLines.Move((GradingFamily.ChildFeatureLines.IndexOf(SelectedChildFeatureLine)), (GradingFamily.ChildFeatureLines.IndexOf(SelectedChildFeatureLine) - 1));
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
                ((AddIn)Commands.GetAddIn()).ExceptionHandler.Show(ex);
            }
        }

        /// <summary>
        /// This mirrors the move-up handler: the last line is left in place, and any other line
        /// swaps with its successor.
        /// </summary>
        private void MoveDownChildFeatureLine(object c)
        {
            try
            {
                if (SelectedChildFeatureLine != null)
                {
                    if (GradingFamily.ChildFeatureLines.IndexOf(SelectedChildFeatureLine) != GradingFamily.ChildFeatureLines.Count - 1)
                    {
                        GradingFamily.ChildFeatureLines.Move((GradingFamily.ChildFeatureLines.IndexOf(SelectedChildFeatureLine)), (GradingFamily.ChildFeatureLines.IndexOf(SelectedChildFeatureLine) + 1));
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
                ((AddIn)Commands.GetAddIn()).ExceptionHandler.Show(ex);
            }
        }

        /// <summary>
        /// Works on a deep copy of the family from the main view model, so nothing changes unless
        /// the dialog is accepted.
        /// </summary>
        private void OpenBreaklineSettings(object c)
        {
            try
            {
                GradingFamilyWrapper gradingFamilyDeepCopy = _mainVM.CopyGradingFamilyWrapper(GradingFamily);

                ChildFeatureLineWrapper parentChildLine = new ChildFeatureLineWrapper
                {
                    GradingChildName = AutoGrader_m.ParentLinesChildName,
                    AddToSurface = GradingFamily.AddParentLinesToSurface
                };

                gradingFamilyDeepCopy.ChildFeatureLines.Insert(0, parentChildLine);

                // The surface settings are matched by the name of the family's selected surface.
                // FirstOrDefault yields null when no entry has that name.
                SurfaceManagementSettingsWrapper surfaceManagementSettingsModel = _mainVM.SurfaceManagementSettingsCollection.Where(surface => surface.SurfaceName.Equals(AutoGrader.GetSurfaceName(GradingFamily.SelectedSurface))).FirstOrDefault();

                SurfaceSettingsViewModel breaklineSettingsViewModel;
                // The first and following cases are chosen from the main view model's selected
                // family, not from GradingFamily. A later family gets a deep clone of the
                // breakline settings of the family just before it in the list.
                if (_mainVM.SelectedFamily == _mainVM.GradingFamilies.First())
                {
                    breaklineSettingsViewModel = new SurfaceSettingsViewModel(gradingFamilyDeepCopy, surfaceManagementSettingsModel, _mainVM.SurfaceManagementSettingsCollection, null);
                }
                else
                {
                    int selectedFamilyIndex = _mainVM.GradingFamilies.IndexOf(_mainVM.SelectedFamily);
                    BreaklineSettings breaklineSettings = new BreaklineSettings();
                    BreaklineSettingsWrapper previousBreaklineSettings = new BreaklineSettingsWrapper(breaklineSettings.DeepClone(_mainVM.GradingFamilies[selectedFamilyIndex - 1].BreaklineSettings.Model));
                    breaklineSettingsViewModel = new SurfaceSettingsViewModel(gradingFamilyDeepCopy, surfaceManagementSettingsModel, _mainVM.SurfaceManagementSettingsCollection, previousBreaklineSettings);
                }

                SurfaceSettingsWindow window = new SurfaceSettingsWindow(breaklineSettingsViewModel);

                if (window.ShowDialog() == true)
                {
                    breaklineSettingsViewModel.GradingFamily.AddParentLinesToSurface = breaklineSettingsViewModel.GradingFamily.ChildFeatureLines[0].AddToSurface;
                    breaklineSettingsViewModel.GradingFamily.ChildFeatureLines.RemoveAt(0);

                    // The edited copy is round-tripped through its model into a new wrapper.
                    // Assigning it to GradingFamily raises the change notification, so bound views
                    // switch to the new instance.
                    var myGradingFamilyModel = GradingFamilyWrapper.ConvertFromGradingFamilyWrapperToModel(breaklineSettingsViewModel.GradingFamily);
                    GradingFamilyWrapper myGradingFamilyWrapper = new GradingFamilyWrapper(myGradingFamilyModel);

                    GradingFamily = myGradingFamilyWrapper;
                }
            }
            catch (Exception ex)
            {
                ((AddIn)Commands.GetAddIn()).ExceptionHandler.Show(ex);
            }
        }

        /// <summary>
        /// Runs the grading only when there is at least one parent line and one child line.
        /// Otherwise it shows a message box for whichever list is empty. CanRun is set true again
        /// at the end of every path, including both the validation failures and the exception path.
        /// </summary>
        private void Run(object obj)
        {
            try
            {
                if (GradingFamily.ParentFeatureLines.Count > 0)
                {
                    if (GradingFamily.ChildFeatureLines.Count > 0)
                    {
                        //Check if method is set to distance to surface or slope and the surface is the same as the parent line surface
                        bool noIssues = true;
                        // Only the surface-based methods are checked. The loop stops at the first
                        // offending line, so only one message is shown. A default Handle counts as
                        // no surface, and a surface equal to the parent lines' surface is
                        // rejected.
                        foreach (ChildFeatureLineWrapper cfl in GradingFamily.ChildFeatureLines)
                        {

                            if (cfl.SelectedMethod == MethodSelectionEnum.DistanceToSurface || cfl.SelectedMethod == MethodSelectionEnum.SlopeToSurface)
                            {
                                if (cfl.SelectedSurface == new Handle())
                                {
                                    noIssues = false;
                                    System.Windows.Forms.MessageBox.Show("No surface is selected, please select a surface.");
                                    break;
                                }
                                else if (cfl.SelectedSurface == GradingFamily.SelectedSurface)
                                {
                                    noIssues = false;
                                    System.Windows.Forms.MessageBox.Show("You cannot select the same surface as the one for your parent lines.");
                                    break;
                                }
                            }
                        }

                        if (noIssues)
                        {
                            // CanRun is cleared while the run is in progress. The wrapper's values
                            // are written into its model before AutoGrader.RunGradingFamily is
                            // called with it.
                            GradingFamily.CanRun = false;
                            GradingFamilyWrapper.UpdateFamilyModel(GradingFamily);
                            AutoGrader.RunGradingFamily(GradingFamily, GlobalSettingsModel);

                            //Need to reset filter settings to reflect the filtered parent lines since Grading Family does not recognize Parent Lines were filtered
                            var localFilterObject = new FilterObjectUpdater();
                            // Filter objects are re-evaluated for feature lines only, with the
                            // layer, distance/depth, elevation and bench-name filters turned off.
                            // The wrapper is then rebuilt from the refreshed model.
                            List<Type> allowedTypes = new List<Type> { typeof(FeatureLine) };
                            localFilterObject.UpdateFilterObjects(GradingFamily.FilterSettings.Model, allowedTypes, filterByLayer: false, filterByMinMaxDistanceDepth: false, filterByMinMaxElevation: false, filterByBenchName: false);
                            GradingFamily.FilterSettings = new FilterSettingsWrapper(GradingFamily.FilterSettings.Model);


                            // The new parent set is the manual selections followed by the filter
                            // results. Concat keeps a handle that appears in both lists twice. The
                            // lines are tagged with the family name and GUID before they become
                            // ParentFeatureLines.
                            ObservableCollection<Handle> ParentLinesHandle = new ObservableCollection<Handle>(GradingFamily.FilterSettings.ManuallySelectedFeatureLines.Concat(GradingFamily.FilterSettings.FilterSelectedFeatureLines).ToList());
                            AutoGrader.TagParentFeatureLines(ParentLinesHandle, GradingFamily.FamilyName, GradingFamily.FamilyGuid);
                            GradingFamily.ParentFeatureLines = ParentLinesHandle;
                        }
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("You do not have any child lines. Click on the Edit Child Lines/Surface Settings button to add child lines.");
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("You do not have any parent lines. Select the lines in the right hand corner of the command window to continue.");
                }
                GradingFamily.CanRun = true;
            }
            catch (Exception ex)
            {
                ((AddIn)Commands.GetAddIn()).ExceptionHandler.Show(ex);
                GradingFamily.CanRun = true;
            }
        }

        #endregion

        #region Other Methods
        private void UpdateAllSurfaces()
        {
            // The old collection is cleared before it is replaced, and a change notification is
            // raised so bound views move to the new instance.
            AllSurfaces.Clear();
            AllSurfaces = AutoGrader.GetAllSurfaces();
            RaisePropertyChanged(nameof(AllSurfaces));
        }

        private void UpdateAnchorOptions()
        {
            // Appends "Parent" and then each child name in list order, without clearing first, so
            // each call adds to whatever AnchorOptions already holds.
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
        /// Checks each child's surface handle against the active document's database. A handle that
        /// cannot be resolved makes GetObjectId throw, and the swallowed exception leaves the id
        /// Null. The handle is then reset to a default Handle, which Run later reports as "No
        /// surface is selected".
        /// </summary>
        private void CallBackUpdateStyleComboBox()
        {
            Database db = Application.DocumentManager.MdiActiveDocument.Database;

            foreach (ChildFeatureLineWrapper childLine in GradingFamily.ChildFeatureLines)
            {
                ObjectId laneId = ObjectId.Null;
                try
                {
                    laneId = db.GetObjectId(false, childLine.SelectedSurface, 0);
                }
                catch
                {
                    //Do Nothing
                }

                if (laneId == ObjectId.Null)
                {
                    childLine.SelectedSurface = new Handle();
                }
            }
        }
        #endregion

        /// <summary>
        /// The AutoGrader picker receives the current parent handles. A null result leaves the
        /// family unchanged, and a non-null result replaces the parent handles.
        /// </summary>
        public void SelectParentFeatureLinesFromDrawing()
        {
            ObservableCollection<Handle> ParentLines = AutoGrader.SelectParentFeatureLines(GradingFamily.ParentFeatureLines);
            if (ParentLines != null)
            {
                GradingFamily.ParentFeatureLines.Clear();
                GradingFamily.ParentFeatureLines = ParentLines;

                // With exactly one parent line, the range end is set to its 2D length truncated to
                // two decimals. For example, 123.4567 becomes 12345.67, then 12345, then 123.45.
                // MinRange is left as it is in that case. With any other count, both ends are
                // reset to 0.
                if (GradingFamily.ParentFeatureLines.Count == 1 && ParentLines.Count != 0)
                {
                    var objID = Application.DocumentManager.MdiActiveDocument.Database.GetObjectId(false, ParentLines[0], 0);
                    using (Transaction transaction = objID.Database.TransactionManager.StartTransaction())
                    {
                        // The line is opened read-only, only its length is read, and the
                        // transaction is then committed.
                        var line = transaction.GetObject(objID, OpenMode.ForRead) as FeatureLine;
                        GradingFamily.MaxRange = Math.Truncate(line.Length2D * 100) / 100;
                        transaction.Commit();
                    }
                }
                else
                {
                    GradingFamily.MinRange = 0.00D;
                    GradingFamily.MaxRange = 0.00D;
                }
            }
        }

        /// <summary>
        /// Edits a model converted from the family's filter settings in a modal filter window that
        /// is limited to feature lines. When the window is cancelled, nothing on the family
        /// changes.
        /// </summary>
        public void OpenParentLineFilter()
        {
            FilterSettings filterSettings = FilterSettingsWrapper.ConvertFromFilterSettingsWrapperToModel(GradingFamily.FilterSettings);
            FilterWindow window = new FilterWindow(new FilterViewModel(Commands.GetAddIn(), filterSettings, new List<Type> { typeof(FeatureLine) }, false, false, false, false));
            if (Application.ShowModalWindow(window) == true)
            {
                // Reads the settings back from the window's view model and wraps them again. The
                // parent handles are then rebuilt in the same way as after Run: manual selections
                // first, then filter results, tagged with the family name and GUID.
                filterSettings = (window.DataContext as FilterViewModel).Settings;
                GradingFamily.FilterSettings = new FilterSettingsWrapper(filterSettings);
                GradingFamily.ParentFeatureLines.Clear();

                ObservableCollection<Handle> ParentLinesHandle = new ObservableCollection<Handle>(GradingFamily.FilterSettings.ManuallySelectedFeatureLines.Concat(GradingFamily.FilterSettings.FilterSelectedFeatureLines).ToList());
                AutoGrader.TagParentFeatureLines(ParentLinesHandle, GradingFamily.FamilyName, GradingFamily.FamilyGuid);
                GradingFamily.ParentFeatureLines = ParentLinesHandle;
            }
        }
    }
}
