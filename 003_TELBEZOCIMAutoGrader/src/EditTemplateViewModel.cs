/*
 * Backs the window that edits one grading family template. It holds the family wrapper being
 * edited, the selected child feature line, and the surface and anchor lists, and it exposes
 * command properties whose callbacks change these. Parent feature lines come from a drawing pick
 * or a filter dialog. Each such change rebuilds the per-parent station objects through
 * AutoGrader.UpdateParentLineObjects, using NaN bounds for full stationing and MinRange/MaxRange
 * otherwise, and then recomputes LinesToCreateCount. Dialogs edit wrappers rebuilt from model
 * conversions, and their results are adopted only when the dialog returns true.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.Settings;
using TELBEZO.C3D.Shared;
using TELBEZO.C3D.Shared.Classes;
using TELBEZO.C3D.Shared.Utils;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.C3D.Shared.ViewModels.Windows;
using TELBEZO.CIM.AutoGrader;
using TELBEZO.CIM.AutoGrader.Enums;
using TELBEZO.CIM.AutoGrader.Windows;
using TELBEZO.Wpf.Shared.Controls;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;

namespace TELBEZO.CIM.AutoGrader
{
    /// <summary>
    /// View model for the template editor. All state it changes lives on GradingFamily and its
    /// child line wrappers, so replacing GradingFamily swaps everything the window shows. Every
    /// callback except the zoom one wraps its body in a try/catch that routes failures to
    /// Commands.AddIn.ExceptionHandler with the method name as context.
    /// </summary>
    public class EditTemplateViewModel : CivilViewModelBase
    {
        /// <summary>
        /// Backing fields for the commands the edit window binds to. Each field is read and written
        /// through the matching public property below.
        /// </summary>
        private ICommand _ParentLineSelectionCommand;
        private ICommand _ClearParentLineSelectionCommand;
        private ICommand _ZoomToGradingFamilyCommand;
        private ICommand _SelectMinStationByUserCommand;
        private ICommand _SelectMaxStationByUserCommand;
        private ICommand _OpenChildFormattingCommand;
        private ICommand _OpenFeatureLineIntersectionCommand;
        private ICommand _OpenChildStationSettingsCommand;
        private ICommand _SelectTemplateObjectsCommand;
        private ICommand _SelectBasePointCommand;
        private ICommand _OpenElevationSettingsCommand;
        private ICommand _AddChildFeatureLineCommand;
        private ICommand _RemoveChildFeatureLineCommand;
        private ICommand _CopyChildFeatureLineCommand;
        private ICommand _MoveUpChildFeatureLineCommand;
        private ICommand _MoveDownChildFeatureLineCommand;
        private ICommand _OpenBreaklineSettingsCommand;
        private ICommand _RunCommand;

        /// <summary>
        /// Unlike CivilDoc and GradingFamily, the command properties only store the value in their
        /// setters and raise no change notification.
        /// </summary>
        [NotifyPropertyChangedInvocator]
        public ICommand ParentLineSelectionCommand
        {
            get { return _ParentLineSelectionCommand; }
            set { _ParentLineSelectionCommand = value; }
        }

        [NotifyPropertyChangedInvocator]
        public ICommand ClearParentLineSelectionCommand
        {
            get { return _ClearParentLineSelectionCommand; }
            set { _ClearParentLineSelectionCommand = value; }
        }

        [NotifyPropertyChangedInvocator]
        public ICommand ZoomToGradingFamilyCommand
        {
            get { return _ZoomToGradingFamilyCommand; }
            set { _ZoomToGradingFamilyCommand = value; }
        }

        [NotifyPropertyChangedInvocator]
        public ICommand SelectMinStationByUserCommand
        {
            get { return _SelectMinStationByUserCommand; }
            set { _SelectMinStationByUserCommand = value; }
        }

        [NotifyPropertyChangedInvocator]
        public ICommand SelectMaxStationByUserCommand
        {
            get { return _SelectMaxStationByUserCommand; }
            set { _SelectMaxStationByUserCommand = value; }
        }

        [NotifyPropertyChangedInvocator]
        public ICommand OpenChildFormattingCommand
        {
            get { return _OpenChildFormattingCommand; }
            set { _OpenChildFormattingCommand = value; }
        }

        [NotifyPropertyChangedInvocator]
        public ICommand OpenFeatureLineIntersectionCommand
        {
            get { return _OpenFeatureLineIntersectionCommand; }
            set { _OpenFeatureLineIntersectionCommand = value; }
        }

        [NotifyPropertyChangedInvocator]
        public ICommand OpenChildStationSettingsCommand
        {
            get { return _OpenChildStationSettingsCommand; }
            set { _OpenChildStationSettingsCommand = value; }
        }

        [NotifyPropertyChangedInvocator]
        public ICommand SelectTemplateObjectsCommand
        {
            get { return _SelectTemplateObjectsCommand; }
            set { _SelectTemplateObjectsCommand = value; }
        }

        [NotifyPropertyChangedInvocator]
        public ICommand SelectBasePointCommand
        {
            get { return _SelectBasePointCommand; }
            set { _SelectBasePointCommand = value; }
        }

        [NotifyPropertyChangedInvocator]
        public ICommand OpenElevationSettingsCommand
        {
            get { return _OpenElevationSettingsCommand; }
            set { _OpenElevationSettingsCommand = value; }
        }

        [NotifyPropertyChangedInvocator]
        public ICommand AddChildFeatureLineCommand
        {
            get { return _AddChildFeatureLineCommand; }
            set { _AddChildFeatureLineCommand = value; }
        }

        [NotifyPropertyChangedInvocator]
        public ICommand RemoveChildFeatureLineCommand
        {
            get { return _RemoveChildFeatureLineCommand; }
            set { _RemoveChildFeatureLineCommand = value; }
        }

        [NotifyPropertyChangedInvocator]
        public ICommand CopyChildFeatureLineCommand
        {
            get { return _CopyChildFeatureLineCommand; }
            set { _CopyChildFeatureLineCommand = value; }
        }

        [NotifyPropertyChangedInvocator]
        public ICommand MoveUpChildFeatureLineCommand
        {
            get { return _MoveUpChildFeatureLineCommand; }
            set { _MoveUpChildFeatureLineCommand = value; }
        }

        [NotifyPropertyChangedInvocator]
        public ICommand MoveDownChildFeatureLineCommand
        {
            get { return _MoveDownChildFeatureLineCommand; }
            set { _MoveDownChildFeatureLineCommand = value; }
        }

        [NotifyPropertyChangedInvocator]
        public ICommand OpenBreaklineSettingsCommand
        {
            get { return _OpenBreaklineSettingsCommand; }
            set { _OpenBreaklineSettingsCommand = value; }
        }

        [NotifyPropertyChangedInvocator]
        public ICommand RunCommand
        {
            get { return _RunCommand; }
            set { _RunCommand = value; }
        }

        private CivilDocument _CivilDoc;

        [NotifyPropertyChangedInvocator]
        public CivilDocument CivilDoc
        {
            get => _CivilDoc;
            // Raises the notification on every assignment, even when the same document is assigned
            // again.
            set { _CivilDoc = value; RaisePropertyChanged("CivilDoc"); }
        }

        /// <summary>
        /// Owning main view model. It supplies the family copy helper, the shared surface
        /// management settings and the ordered family list that the breakline dialog uses to find
        /// the previous family.
        /// </summary>
        private readonly MainViewModel _Parent;
        /// <summary>
        /// Passed to AutoGrader.CreateFilterObjectsForFilterSettings during Run. Nothing else in
        /// this class reads it.
        /// </summary>
        private readonly SurfaceManagementSettingsWrapper _SurfaceSettings;

        /// <summary>
        /// The family being edited. Every callback reads and writes through the property rather
        /// than caching it, so after the breakline dialog replaces it, later commands act on the
        /// new wrapper.
        /// </summary>
        private GradingFamilyWrapper _GradingFamily;

        [NotifyPropertyChangedInvocator]
        public GradingFamilyWrapper GradingFamily
        {
            get { return _GradingFamily; }
            // Raises the notification on every assignment, including a reassignment of the same
            // wrapper.
            set { _GradingFamily = value; RaisePropertyChanged("GradingFamily"); }
        }

        private ChildFeatureLineWrapper _SelectedChildFeatureLine;
        [NotifyPropertyChangedInvocator]
        public ChildFeatureLineWrapper SelectedChildFeatureLine
        {
            get { return _SelectedChildFeatureLine; }
            set
            {
                // Reference comparison, so selecting the already selected wrapper raises no
                // notification. A different wrapper with equal contents still counts as a change.
                if (_SelectedChildFeatureLine != value)
                {
                    _SelectedChildFeatureLine = value;
                    RaisePropertyChanged("SelectedChildFeatureLine");
                }
            }
        }

        /// <summary>
        /// Surface choices for the window's combo boxes, filled by SetSurfaceComboBox from
        /// AutoGrader.GetAllSurfaceHandles.
        /// </summary>
        private ObservableCollection<ComboBoxItemSurface> _AllSurfaces;

        [NotifyPropertyChangedInvocator]
        public ObservableCollection<ComboBoxItemSurface> AllSurfaces
        {
            get => _AllSurfaces;
            set
            {
                _AllSurfaces = value;
                RaisePropertyChanged("AllSurfaces");
            }
        }

        /// <summary>
        /// Names offered as anchors. SetAnchorOptions fills it with "Just Daylight" followed by
        /// each child line's name.
        /// </summary>
        private ObservableCollection<string> _AnchorOptions;

        [NotifyPropertyChangedInvocator]
        public ObservableCollection<string> AnchorOptions
        {
            get => _AnchorOptions;
            set
            {
                _AnchorOptions = value;
                RaisePropertyChanged("AnchorOptions");
            }
        }

        /// <summary>
        /// Holds a filter option string for binding. This class only stores the value and raises
        /// the change notification.
        /// </summary>
        private string _SelectedFilterOption;

        [NotifyPropertyChangedInvocator]
        public string SelectedFilterOption
        {
            get => _SelectedFilterOption;
            set
            {
                _SelectedFilterOption = value;
                RaisePropertyChanged("SelectedFilterOption");
            }
        }

        /// <summary>
        /// Opens the parent line filter dialog and then sets the multiple-parent flag from the
        /// resulting count. For example, 2 parent handles set HasMultipleParentLines to true, while
        /// 1 or 0 set it to false. The flag is updated even when the dialog is cancelled, based on
        /// the unchanged list.
        /// </summary>
        private void ParentLineSelectionCallback(object c)
        {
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
            catch (Exception e)
            {
                Commands.AddIn.ExceptionHandler.Show(e, "EditTemplateViewModel.ParentLineSelectionCallback");
            }
        }

        /// <summary>
        /// Returns the family to a state with no parent lines. The order matters: the station
        /// objects are cleared together with the handles, and the range is reset to 0..0 with full
        /// stationing before the count is recomputed, so the count is based on the emptied
        /// settings.
        /// </summary>
        private void ClearParentLineSelectionCallback(object c)
        {
            try
            {
                GradingFamily.ParentFeatureLines.Clear();
                GradingFamily.StationOptionSettings.ParentLineStationObjects.Clear();
                GradingFamily.MinRange = 0;
                GradingFamily.MaxRange = 0;
                GradingFamily.SelectedStationingOption = StationingSelectionEnum.Full;
                GradingFamily.LinesToCreateCount = GradingFamilyWrapper.UpdateTemplateLineCount(GradingFamily.SelectedStationingOption, GradingFamily.MinRange, GradingFamily.MaxRange, GradingFamily.StationOptionSettings, GradingFamily.ChildFeatureLines);
            }
            catch (Exception e)
            {
                Commands.AddIn.ExceptionHandler.Show(e, "EditTemplateViewModel.ClearParentLineSelectionCallback");
            }
        }

        /// <summary>
        /// Zooms the view to the extents AutoGrader computes for the whole family. It does nothing
        /// when there are no parent lines. This is the only callback without a try/catch.
        /// </summary>
        private void ZoomToGradingFamilyCallback(object c)
        {
            if (GradingFamily.ParentFeatureLines.Count > 0)
            {
                AutoGrader.GetExtentsOfGradingFamily(GradingFamily, out Point3d p1, out Point3d p2);
                ZoomUtils.ZoomExtents(p1, p2);
            }
        }

        /// <summary>
        /// Lets the user pick a point on the parent lines and stores the returned station as the
        /// lower range bound. Station objects and LinesToCreateCount are not recomputed here.
        /// </summary>
        private void SelectMinStationByUserCallback(object c)
        {
            try
            {
                double min = AutoGrader.SelectStationFromDrawingByUser(GradingFamily.ParentFeatureLines);

                GradingFamily.MinRange = min;
            }
            catch (Exception e)
            {
                Commands.AddIn.ExceptionHandler.Show(e, "EditTemplateViewModel.SelectMinStationByUserCallback");
            }
        }

        /// <summary>
        /// Same as the min pick, but the returned station becomes MaxRange. MinRange may end up
        /// larger than MaxRange; the range filters elsewhere treat that case as a range that wraps
        /// around.
        /// </summary>
        private void SelectMaxStationByUserCallback(object c)
        {
            try
            {
                double max = AutoGrader.SelectStationFromDrawingByUser(GradingFamily.ParentFeatureLines);

                GradingFamily.MaxRange = max;
            }
            catch (Exception e)
            {
                Commands.AddIn.ExceptionHandler.Show(e, "EditTemplateViewModel.SelectMaxStationByUserCallback");
            }
        }

        /// <summary>
        /// Edits the station option settings in the feature line intersection dialog. The dialog
        /// receives a new wrapper built from the model conversion, so the live settings are
        /// replaced only when the user confirms.
        /// </summary>
        private void OpenFeatureLineIntersectionCallback(object c)
        {
            try
            {
                FeatureLineIntersectionViewModel vm = new FeatureLineIntersectionViewModel(new StationOptionSettingsWrapper(StationOptionSettingsWrapper.ConvertFromStationOptionSettingsWrapperToModel(GradingFamily.StationOptionSettings)));

                FeatureLineIntersectionWindow window = new FeatureLineIntersectionWindow(vm);

                bool? result = Autodesk.AutoCAD.ApplicationServices.Core.Application.ShowModalWindow(window);

                if (result == true)
                {
                    // The dialog's filter view model keeps its own settings. Copy them onto the
                    // station settings before the model update so the update includes the chosen
                    // filter.
                    vm.StationOptionSettings.FilterSettings = new FilterSettingsWrapper(vm.FilterVM.Settings);

                    StationOptionSettingsWrapper.UpdateStationOptionSettingsModel(vm.StationOptionSettings);

                    GradingFamily.StationOptionSettings = vm.StationOptionSettings;

                    // When the dialog produced more station objects than there are parent handles,
                    // any handle the family does not yet list is appended. This keeps
                    // ParentFeatureLines covering every parent that has station data. Duplicates
                    // are skipped through Contains.
                    if (GradingFamily.StationOptionSettings.ParentLineStationObjects.Count > GradingFamily.ParentFeatureLines.Count)
                    {
                        foreach (ParentLineStationObject plso in GradingFamily.StationOptionSettings.ParentLineStationObjects)
                        {
                            if (!GradingFamily.ParentFeatureLines.Contains(plso.ParentLineHandle))
                            {
                                GradingFamily.ParentFeatureLines.Add(plso.ParentLineHandle);
                            }
                        }
                    }

                    // Full stationing passes NaN for both bounds. Any other option passes the
                    // current MinRange/MaxRange, so station objects are rebuilt for the chosen
                    // span.
                    if (GradingFamily.SelectedStationingOption == StationingSelectionEnum.Full)
                    {
                        GradingFamily.StationOptionSettings.ParentLineStationObjects = AutoGrader.UpdateParentLineObjects(GradingFamily.StationOptionSettings, double.NaN, double.NaN);
                    }
                    else
                    {
                        GradingFamily.StationOptionSettings.ParentLineStationObjects = AutoGrader.UpdateParentLineObjects(GradingFamily.StationOptionSettings, GradingFamily.MinRange, GradingFamily.MaxRange);
                    }

                    // Recounted only inside the confirmed branch. Cancelling the dialog leaves
                    // both the settings and LinesToCreateCount untouched.
                    GradingFamily.LinesToCreateCount = GradingFamilyWrapper.UpdateTemplateLineCount(GradingFamily.SelectedStationingOption, GradingFamily.MinRange, GradingFamily.MaxRange, GradingFamily.StationOptionSettings, GradingFamily.ChildFeatureLines);
                }
            }
            catch (Exception e)
            {
                Commands.AddIn.ExceptionHandler.Show(e, "EditTemplateViewModel.OpenFeatureLineIntersectionFormCallback");
            }
        }

        /// <summary>
        /// Opens the stations dialog for the family's parent lines. Without any parent line it only
        /// shows a message.
        /// </summary>
        private void OpenChildStationSettingsCallback(object c)
        {
            try
            {
                if (GradingFamily.ParentFeatureLines.Count > 0)
                {

                    // In range mode, station values outside the range are pruned from the live
                    // settings before the dialog copy is made. This pruning stays even if the
                    // dialog is cancelled.
                    if (GradingFamily.SelectedStationingOption == StationingSelectionEnum.Range)
                    {
                        foreach (ParentLineStationObject plso in GradingFamily.StationOptionSettings.ParentLineStationObjects)
                        {
                            // Iterates backwards so that removing an entry does not shift the
                            // indexes still to be visited.
                            for (int i = plso.StationValues.Count - 1; i >= 0; i--)
                            {
                                double station = plso.StationValues[i];

                                // Normal range: drops stations below MinRange or above MaxRange.
                                // With min 100 and max 500, station 50 and station 600 are
                                // removed, while 100, 300 and 500 are kept.
                                if (GradingFamily.MinRange < GradingFamily.MaxRange)
                                {
                                    if ((station < GradingFamily.MinRange) || (station > GradingFamily.MaxRange))
                                    {
                                        plso.StationValues.Remove(station);
                                    }
                                }
                                else
                                {
                                    // Reversed range (MinRange >= MaxRange) is treated as wrapping
                                    // around. With min 500 and max 100, station 300 is below 500
                                    // and above 100, so it is removed, while stations 50 and 600
                                    // are kept.
                                    if ((station < GradingFamily.MinRange) && (station > GradingFamily.MaxRange))
                                    {
                                        plso.StationValues.Remove(station);
                                    }
                                }
                            }
                        }
                    }

                    // The dialog edits this rebuilt copy. The live settings change only if the
                    // dialog returns true.
                    StationOptionSettingsWrapper tempSettings = new StationOptionSettingsWrapper(StationOptionSettingsWrapper.ConvertFromStationOptionSettingsWrapperToModel(GradingFamily.StationOptionSettings));

                    StationSettingsViewModel vm;

                    if (GradingFamily.SelectedStationingOption == StationingSelectionEnum.Full)
                    {
                        // Negative infinity in IncrementFrom marks an unset start. For full
                        // stationing the start becomes station 0. Only the copy is changed, so the
                        // live settings keep the marker if the dialog is cancelled.
                        if (double.IsNegativeInfinity(tempSettings.IncrementFrom))
                        {
                            tempSettings.IncrementFrom = 0;
                        }

                        // NaN bounds tell the stations dialog that the whole parent length
                        // applies.
                        vm = new StationSettingsViewModel(tempSettings, double.NaN, double.NaN);
                    }
                    else
                    {
                        // For a range, an unset increment start defaults to the lower bound. For
                        // example, with MinRange 250 the increments begin at station 250.
                        if (double.IsNegativeInfinity(tempSettings.IncrementFrom))
                        {
                            tempSettings.IncrementFrom = GradingFamily.MinRange;
                        }

                        vm = new StationSettingsViewModel(tempSettings, GradingFamily.MinRange, GradingFamily.MaxRange);
                    }

                    StationsWindow window = new StationsWindow(vm);

                    bool? result = Autodesk.AutoCAD.ApplicationServices.Core.Application.ShowModalWindow(window);

                    if (result == true)
                    {
                        StationOptionSettingsWrapper.UpdateStationOptionSettingsModel(vm.StationOptionSettings);

                        GradingFamily.StationOptionSettings = vm.StationOptionSettings;

                        // Same reconciliation as after the intersection dialog: parents referenced
                        // by the new station objects but missing from ParentFeatureLines are
                        // appended.
                        if (GradingFamily.StationOptionSettings.ParentLineStationObjects.Count > GradingFamily.ParentFeatureLines.Count)
                        {
                            foreach (ParentLineStationObject plso in GradingFamily.StationOptionSettings.ParentLineStationObjects)
                            {
                                if (!GradingFamily.ParentFeatureLines.Contains(plso.ParentLineHandle))
                                {
                                    GradingFamily.ParentFeatureLines.Add(plso.ParentLineHandle);
                                }
                            }
                        }
                    }
                    // Runs whether or not the dialog was confirmed, so the count also reflects any
                    // range pruning done above.
                    GradingFamily.LinesToCreateCount = GradingFamilyWrapper.UpdateTemplateLineCount(GradingFamily.SelectedStationingOption, GradingFamily.MinRange, GradingFamily.MaxRange, GradingFamily.StationOptionSettings, GradingFamily.ChildFeatureLines);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Please select parent line.");
                }
            }
            catch (Exception e)
            {
                Commands.AddIn.ExceptionHandler.Show(e, "EditTemplateViewModel.OpenChildStationSettingsCallback");
            }
        }

        /// <summary>
        /// Edits the formatting of all child lines together with the default child template in one
        /// dialog. Each child is converted to its model and wrapped again as a new wrapper, so the
        /// dialog works on wrappers that are not the ones held by GradingFamily.
        /// </summary>
        private void OpenChildFormattingCallback(object c)
        {
            try
            {
                ObservableCollection<ChildFeatureLine> WrapperList = ChildFeatureLineWrapper.ConvertFromChildFeatureLineWrapperCollectionToModel(GradingFamily.ChildFeatureLines);

                ObservableCollection<ChildFeatureLineWrapper> CloneList = new ObservableCollection<ChildFeatureLineWrapper>();

                foreach (ChildFeatureLine wrapper in WrapperList)
                {
                    ChildFeatureLineWrapper clone = new ChildFeatureLineWrapper(wrapper, GradingFamily);
                    CloneList.Add(clone);
                }

                ChildFeatureLineWrapper defaultChildLine = new ChildFeatureLineWrapper(ChildFeatureLineWrapper.ConvertFromChildFeatureLineWrapperToModel(GradingFamily.DefaultChildLineTemplate), GradingFamily);

                // The default template goes at index 0. On OK it is read back from index 0 and
                // removed, so the remaining items match the family's child lines in their original
                // order.
                CloneList.Insert(0, defaultChildLine);

                ChildFormattingViewModel vm = new ChildFormattingViewModel(CloneList, GradingFamily.GradingType, true);

                ChildFormattingWindow window = new ChildFormattingWindow(vm);

                // Shown with WPF ShowDialog here, while other dialogs in this class go through
                // AutoCAD's ShowModalWindow.
                bool? result = window.ShowDialog();

                if (result == true)
                {
                    GradingFamily.DefaultChildLineTemplate = vm.ChildFeatureLines[0];
                    vm.ChildFeatureLines.RemoveAt(0);
                    GradingFamily.ChildFeatureLines = vm.ChildFeatureLines;

                    // Anchor choices depend on the set of child lines, so every child rebuilds its
                    // options after the list is replaced.
                    foreach (ChildFeatureLineWrapper childLine in GradingFamily.ChildFeatureLines)
                    {
                        childLine.UpdateAnchorOptions(childLine);
                    }
                }
            }
            catch (Exception e)
            {
                Commands.AddIn.ExceptionHandler.Show(e, "EditTemplateViewModel.OpenChildFormattingCallback");
            }
        }

        /// <summary>
        /// Replaces the selected child's template objects with a new pick from the drawing. The old
        /// objects and the base point are cleared first, so a cancelled or empty pick leaves the
        /// child with no template objects and a base point at the origin.
        /// </summary>
        private void SelectTemplateObjectsCallback(object c)
        {
            try
            {
                if (SelectedChildFeatureLine != null)
                {
                    SelectedChildFeatureLine.TemplateObjects.Clear();
                    SelectedChildFeatureLine.BasePoint = Point3d.Origin;
                    SelectedChildFeatureLine.RaisePropertyChanged("BasePoint");

                    // Receives the just-cleared collection. A null result means no selection was
                    // made, and the child then stays empty.
                    ObservableCollection<Handle> objects = AutoGrader.SelectParentFeatureLines(SelectedChildFeatureLine.TemplateObjects);

                    if (objects != null)
                    {
                        for (int i = 0; i < objects.Count; i++)
                        {
                            Handle handle = objects[i];
                            SelectedChildFeatureLine.TemplateObjects.Add(handle);
                        }
                        SelectedChildFeatureLine.RaisePropertyChanged("TemplateObjects");
                    }

                    // Recounted even when nothing was picked, because the child's template objects
                    // were cleared either way.
                    GradingFamily.LinesToCreateCount = GradingFamilyWrapper.UpdateTemplateLineCount(GradingFamily.SelectedStationingOption, GradingFamily.MinRange, GradingFamily.MaxRange, GradingFamily.StationOptionSettings, GradingFamily.ChildFeatureLines);
                }
            }
            catch (Exception e)
            {
                Commands.AddIn.ExceptionHandler.Show(e, "EditTemplateViewModel.SelectTemplateObjectsCallback");
            }
        }

        /// <summary>
        /// Asks the user for a base point among the selected child's template objects.
        /// </summary>
        private void SelectBasePointCallback(object c)
        {
            try
            {
                if (SelectedChildFeatureLine != null)
                {
                    Point3d basePoint = AutoGrader.SelectBasePointFromTemplateObjects(SelectedChildFeatureLine.TemplateObjects);

                    // A returned origin is taken as no pick, so the previous base point is kept.
                    // The notification is raised in both cases.
                    if (basePoint != Point3d.Origin)
                    {
                        SelectedChildFeatureLine.BasePoint = basePoint;
                    }

                    SelectedChildFeatureLine.RaisePropertyChanged("BasePoint");
                }
            }
            catch (Exception e)
            {
                Commands.AddIn.ExceptionHandler.Show(e, "EditTemplateViewModel.SelectBasePointCallback");
            }
        }
        
        /// <summary>
        /// Edits where the selected child's elevation is calculated from and its elevation site.
        /// SelectedMethod is passed in for the dialog's use only and is not written back.
        /// </summary>
        private void OpenElevationSettingsCallback(object c)
        {
            try
            {
                ElevationSettingsViewModel vm = new ElevationSettingsViewModel(SelectedChildFeatureLine.SelectedCalculateElevationFromEnum, SelectedChildFeatureLine.ElevationSite, SelectedChildFeatureLine.SelectedMethod);

                ElevationSettingsWindow window = new ElevationSettingsWindow(vm);

                bool? result = window.ShowDialog();

                if (result == true)
                {
                    SelectedChildFeatureLine.SelectedCalculateElevationFromEnum = vm.SelectedCalculateElevationFrom;
                    SelectedChildFeatureLine.ElevationSite = vm.SelectedElevationSite;
                }
            }
            catch (Exception e)
            {
                Commands.AddIn.ExceptionHandler.Show(e, "EditTemplateViewModel.OpenElevationSettingsCallback");
            }
        }

        /// <summary>
        /// Adds a new child line that uses the user's default feature line style, layer and site,
        /// falling back to the drawing's Civil 3D grading settings.
        /// </summary>
        private void AddChildFeatureLineCallback(object c)
        {
            try
            {
                CivilDocument currentDoc = CivilApplication.ActiveDocument;

                string style;
                string layer;
                string site;

                // Only null triggers the fallback. An empty string stored in the user settings is
                // used as is.
                if (UserSettings.Default.FeatureLineStyle != null)
                {
                    style = UserSettings.Default.FeatureLineStyle;
                }
                else
                {
                    // Fallback to the feature line style named in the drawing's grading settings.
                    style = currentDoc.Settings.GetSettings<SettingsGrading>().Styles.FeatureLineStyle.Value;
                }

                if (UserSettings.Default.FeatureLineLayer != null)
                {
                    layer = UserSettings.Default.FeatureLineLayer;
                }
                else
                {
                    // Fallback to the layer that the drawing's object layer settings assign to
                    // feature lines.
                    layer = currentDoc.Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(SettingsObjectLayerType.FeatureLine).LayerName;
                }

                if (UserSettings.Default.FeatureLineSite != null)
                {
                    site = UserSettings.Default.FeatureLineSite;
                }
                else
                {
                    // With no site configured, the child gets an empty site name.
                    site = "";
                }

                // Finds a unique name by adding a number. If "Child Line" is taken, count becomes
                // 1 and the candidate is "Child Line2". If that is also taken, the next is "Child
                // Line3", and so on. No space is inserted before the number.
                string childLineName = "Child Line";
               
                int count = 0;
                bool nameExists = GradingFamily.ChildFeatureLines.Any(childLine => childLine.GradingChildName == childLineName);

                if (nameExists)
                {
                    do
                    {
                        count++;
                        childLineName = "Child Line" + (count + 1);
                        nameExists = GradingFamily.ChildFeatureLines.Any(childLine => childLine.GradingChildName == childLineName);
                    } while (nameExists);
                }

                ChildFeatureLine cf = new ChildFeatureLine()
                 {
                     GradingChildName = childLineName,
                     Style = style,
                     Layer = layer,
                     Site = site
                 };

                ChildFeatureLineWrapper newChildLine = new ChildFeatureLineWrapper(cf, GradingFamily);
            
                GradingFamily.ChildFeatureLines.Add(newChildLine);
                // The new line becomes the selection so that the editor panels show it at once.
                SelectedChildFeatureLine = newChildLine;

                // Every child, including the new one, rebuilds its anchor options so that the new
                // line's name can be offered as an anchor.
                foreach (ChildFeatureLineWrapper childLineW in GradingFamily.ChildFeatureLines)
                {
                    childLineW.UpdateAnchorOptions(childLineW);
                }

                GradingFamily.SetUpPreviewImage();
            }
            catch (Exception e)
            {
                Commands.AddIn.ExceptionHandler.Show(e, "EditTemplateViewModel.AddChildFeatureLineCallback");
            }
        }

        /// <summary>
        /// Removes the selected child and then selects its neighbour, then refreshes anchors, the
        /// line count and the preview.
        /// </summary>
        private void RemoveChildFeatureLineCallback(object c)
        {
            try
            {
                if (SelectedChildFeatureLine != null)
                {
                    // Index captured before removal; it decides which item becomes selected next.
                    int i = GradingFamily.ChildFeatureLines.IndexOf(SelectedChildFeatureLine);

                    GradingFamily.ChildFeatureLines.Remove(SelectedChildFeatureLine);

                    if (GradingFamily.ChildFeatureLines.Count == 0)
                    {
                        SelectedChildFeatureLine = null;
                    }
                    else
                    {
                        // When the removed item was last, the new last item is selected. Otherwise
                        // the item that moved into the freed slot is selected. With [A,B,C],
                        // removing C (i=2, count 2) selects B, and removing A (i=0) also selects
                        // B.
                        if (GradingFamily.ChildFeatureLines.Count == i)
                        {
                            SelectedChildFeatureLine = GradingFamily.ChildFeatureLines[i-1];
                        }
                        else
                        {
                            SelectedChildFeatureLine = GradingFamily.ChildFeatureLines[i];
                        }
                    }

                    foreach (ChildFeatureLineWrapper childLine in GradingFamily.ChildFeatureLines)
                    {
                        childLine.UpdateAnchorOptions(childLine);
                    }

                    GradingFamily.LinesToCreateCount = GradingFamilyWrapper.UpdateTemplateLineCount(GradingFamily.SelectedStationingOption, GradingFamily.MinRange, GradingFamily.MaxRange, GradingFamily.StationOptionSettings, GradingFamily.ChildFeatureLines);
                    GradingFamily.SetUpPreviewImage();
                }
            }
            catch (Exception e)
            {
                Commands.AddIn.ExceptionHandler.Show(e, "EditTemplateViewModel.RemoveChildFeatureLineCallback");
            }
        }

        /// <summary>
        /// Duplicates the selected child line as a new wrapper added at the end of the list, and
        /// makes it the selection.
        /// </summary>
        private void CopyChildFeatureLineCallback(object c)
        {
            try
            {
                if (SelectedChildFeatureLine != null)
                {
                    // The template object handles go into a new collection so that editing the
                    // copy's template objects does not change the original's list.
                    ObservableCollection<Handle> handles = new ObservableCollection<Handle>();

                    foreach(Handle handle in SelectedChildFeatureLine.TemplateObjects)
                    {
                        handles.Add(handle);
                    }

                    ChildFeatureLineWrapper copy = new ChildFeatureLineWrapper
                    {
                        ParentGradingFamily = SelectedChildFeatureLine.ParentGradingFamily,
                        GradingChildName = SelectedChildFeatureLine.GradingChildName + " - copy",
                        Anchor = SelectedChildFeatureLine.Anchor,
                        TemplateObjects = handles,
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

                    GradingFamily.ChildFeatureLines.Add(copy);
                    SelectedChildFeatureLine = copy;

                    foreach (ChildFeatureLineWrapper childLine in GradingFamily.ChildFeatureLines)
                    {
                        childLine.UpdateAnchorOptions(childLine);
                    }

                    GradingFamily.LinesToCreateCount = GradingFamilyWrapper.UpdateTemplateLineCount(GradingFamily.SelectedStationingOption, GradingFamily.MinRange, GradingFamily.MaxRange, GradingFamily.StationOptionSettings, GradingFamily.ChildFeatureLines);
                    GradingFamily.SetUpPreviewImage();
                }
            }
            catch (Exception e)
            {
                Commands.AddIn.ExceptionHandler.Show(e, "EditTemplateViewModel.CopyChildFeatureLineCallback");
            }
        }

        /// <summary>
        /// Swaps the selected child with the one before it. A child already at index 0 is not
        /// moved, but anchors and the preview are still refreshed.
        /// </summary>
        private void MoveUpChildFeatureLineCallback(object c)
        {
            try
            {
                if (SelectedChildFeatureLine != null)
                {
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
            catch (Exception e)
            {
                Commands.AddIn.ExceptionHandler.Show(e, "EditTemplateViewModel.MoveUpChildFeatureLineCallback");
            }
        }

        /// <summary>
        /// Mirrors the move-up callback. The last child stays in place, and all others move one
        /// index later.
        /// </summary>
        private void MoveDownChildFeatureLineCallback(object c)
        {
            try
            {
                if (SelectedChildFeatureLine != null)
                {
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
            catch (Exception e)
            {
                Commands.AddIn.ExceptionHandler.Show(e, "EditTemplateViewModel.MoveDownChildFeatureLineCallback");
            }
        }

        /// <summary>
        /// Opens the surface and breakline settings dialog on a copy of the family, so the live
        /// family is replaced only when the dialog is confirmed.
        /// </summary>
        private void OpenBreaklineSettingsCallback(object c)
        {
            try
            {
                GradingFamilyWrapper WrapperClone = _Parent.CopyGradingFamilyWrapper(GradingFamily);

                // A placeholder row stands in for the parent lines. It carries the family's
                // AddParentLinesToSurface flag as its own AddToSurface, so the dialog can show
                // that flag next to the child lines.
                ChildFeatureLineWrapper TempLine = new ChildFeatureLineWrapper
                {
                    GradingChildName = "Temp Line",
                    AddToSurface = GradingFamily.AddParentLinesToSurface,
                };

                WrapperClone.ChildFeatureLines.Insert(0, TempLine);

                // Matches the shared surface management settings by the name of the family's
                // selected surface. The result is null when no entry has that name.
                SurfaceManagementSettingsWrapper wrapper = _Parent.SurfaceManagementSettingsCollection
                    .Where(SurfaceWrapper => SurfaceWrapper.SurfaceName.Equals(AutoGrader.GetSurfaceNameFromHandle(GradingFamily.SelectedSurface)))
                    .FirstOrDefault();

                SurfaceSettingsViewModel vm;

                // The first family in the main list gets no breakline settings passed in. Every
                // later family receives a deep clone of the previous family's breakline settings
                // model, taken from the entry just before the selected family.
                if (_Parent.SelectedFamily == _Parent.GradingFamilies.First())
                {
                    vm = new SurfaceSettingsViewModel(WrapperClone, wrapper, _Parent.SurfaceManagementSettingsCollection);
                }
                else
                {
                    int idx = _Parent.GradingFamilies.IndexOf(_Parent.SelectedFamily);

                    BreaklineSettings breaklineSettings = new BreaklineSettings();

                    BreaklineSettingsWrapper breaklineSettingsWrapper = new BreaklineSettingsWrapper(breaklineSettings.DeepClone(_Parent.GradingFamilies[idx - 1].BreaklineSettings.Model));

                    vm = new SurfaceSettingsViewModel(WrapperClone, wrapper, _Parent.SurfaceManagementSettingsCollection, breaklineSettingsWrapper);
                }

                SurfaceSettingsWindow window = new SurfaceSettingsWindow(vm);

                bool? result = window.ShowDialog();

                if (result == true)
                {
                    SurfaceSettingsViewModel surfaceVm = (SurfaceSettingsViewModel)window.DataContext;

                    // Reads the placeholder's flag back into the family and then removes the
                    // placeholder. This restores the child list to the real child lines.
                    vm.GradingFamily.AddParentLinesToSurface = vm.GradingFamily.ChildFeatureLines[0].AddToSurface;

                    vm.GradingFamily.ChildFeatureLines.RemoveAt(0);

                    // Round-trips the edited copy through its model to build a fresh wrapper,
                    // which then replaces GradingFamily and raises its change notification.
                    GradingFamilyWrapper updatedFamily = new GradingFamilyWrapper(GradingFamilyWrapper.ConvertFromGradingFamilyWrapperToModel(vm.GradingFamily));

                    GradingFamily = updatedFamily;
                }
            }
            catch (Exception e)
            {
                Commands.AddIn.ExceptionHandler.Show(e, "EditTemplateViewModel.OpenBreaklineSettingsCallback");
            }
        }

        /// <summary>
        /// Validates the family and then refreshes its station data, filter results and parent
        /// lines. It shows a message and makes no changes when a check fails.
        /// </summary>
        private void Run(object obj)
        {
            try
            {
                if (GradingFamily.ParentFeatureLines.Count > 0)
                {
                    if (GradingFamily.ChildFeatureLines.Count > 0)
                    {
                        bool allGood = true;

                        foreach (ChildFeatureLineWrapper childLine in GradingFamily.ChildFeatureLines)
                        {
                            // Only the distance-to-surface and slope-to-surface methods need a
                            // surface. The first failing child stops the loop with a single
                            // message.
                            if ((childLine.SelectedMethod == MethodSelectionEnum.DistanceToSurface) || (childLine.SelectedMethod == MethodSelectionEnum.SlopeToSurface))
                            {
                                // A default Handle means no surface has been chosen.
                                // CheckSelectedSurfaces also resets handles of deleted surfaces to
                                // this value.
                                if (childLine.SelectedSurface == default(Handle))
                                {
                                    allGood = false;
                                    System.Windows.Forms.MessageBox.Show("Please select a surface on all child lines using distance to surface.");
                                    break;
                                }
                                else if (childLine.SelectedSurface == GradingFamily.SelectedSurface)
                                {
                                    allGood = false;
                                    System.Windows.Forms.MessageBox.Show("Child lines may not be daylighted to the same surface as the mainline.");
                                    break;
                                }
                            }
                        }

                        // At least one station, taken from manual or calculated values on any
                        // parent, must remain in scope.
                        bool atLeastOneValidStation = false;
                        foreach (ParentLineStationObject plso in GradingFamily.StationOptionSettings.ParentLineStationObjects)
                        {
                            if (GradingFamily.SelectedStationingOption == StationingSelectionEnum.Range)
                            {
                                // Normal range: a station counts only when it lies strictly
                                // between the bounds. With min 100 and max 500, a station of 300
                                // qualifies, while 100 and 500 do not.
                                if (GradingFamily.MinRange < GradingFamily.MaxRange)
                                {
                                    foreach (double d in plso.StationValues)
                                    {
                                        if (d > GradingFamily.MinRange && d < GradingFamily.MaxRange)
                                        {
                                            atLeastOneValidStation = true;
                                            break;
                                        }
                                    }

                                    foreach (double d in plso.CalculatedStationValues)
                                    {
                                        if (d > GradingFamily.MinRange && d < GradingFamily.MaxRange)
                                        {
                                            atLeastOneValidStation = true;
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    // Reversed range: a station counts when it lies above MinRange
                                    // or below MaxRange. With min 500 and max 100, stations 600
                                    // and 50 qualify, while 300 does not.
                                    foreach (double d in plso.StationValues)
                                    {
                                        if (d > GradingFamily.MinRange || d < GradingFamily.MaxRange)
                                        {
                                            atLeastOneValidStation = true;
                                            break;
                                        }
                                    }

                                    foreach (double d in plso.CalculatedStationValues)
                                    {
                                        if (d > GradingFamily.MinRange || d < GradingFamily.MaxRange)
                                        {
                                            atLeastOneValidStation = true;
                                            break;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Full stationing accepts any parent with at least one manual or
                                // calculated station.
                                if (plso.StationValues.Count + plso.CalculatedStationValues.Count > 0)
                                {
                                    atLeastOneValidStation = true;
                                    break;
                                }
                            }
                        }

                        if (!atLeastOneValidStation)
                        {
                            allGood = false;
                            System.Windows.Forms.MessageBox.Show("No valid stations were found. Please check station settings and selected stations and try again.");
                        }

                        if (allGood)
                        {
                            // Cleared while the work runs. It is set back to true after the checks
                            // whether they passed or failed, and also in the catch block.
                            GradingFamily.CanRun = false;

                            if (GradingFamily.SelectedStationingOption == StationingSelectionEnum.Range)
                            {
                                foreach (ParentLineStationObject plso in GradingFamily.StationOptionSettings.ParentLineStationObjects)
                                {
                                    if (GradingFamily.MinRange < GradingFamily.MaxRange)
                                    {
                                        // Same pruning as in the station settings callback: for a
                                        // normal range, values outside [MinRange, MaxRange] are
                                        // dropped, keeping the endpoints.
                                        for (int i = plso.StationValues.Count - 1; i >= 0; i--)
                                        {
                                            double station = plso.StationValues[i];

                                            if ((station < GradingFamily.MinRange) || (station > GradingFamily.MaxRange))
                                            {
                                                plso.StationValues.Remove(station);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Reversed range: drops values that fall between MaxRange
                                        // and MinRange, keeping the wrapped-around portion.
                                        for (int i = plso.StationValues.Count - 1; i >= 0; i--)
                                        {
                                            double station = plso.StationValues[i];

                                            if ((station < GradingFamily.MinRange) && (station > GradingFamily.MaxRange))
                                            {
                                                plso.StationValues.Remove(station);
                                            }
                                        }
                                    }
                                }
                            }

                            // Writes the wrapper's state into its model before the filter objects
                            // are created from the family.
                            GradingFamilyWrapper.UpdateFamilyModel(GradingFamily);

                            AutoGrader.CreateFilterObjectsForFilterSettings(GradingFamily, _SurfaceSettings);

                            if (GradingFamily.SelectedStationingOption == StationingSelectionEnum.Full)
                            {
                                GradingFamily.StationOptionSettings.ParentLineStationObjects = AutoGrader.UpdateParentLineObjects(GradingFamily.StationOptionSettings, double.NaN, double.NaN);
                            }
                            else
                            {
                                GradingFamily.StationOptionSettings.ParentLineStationObjects = AutoGrader.UpdateParentLineObjects(GradingFamily.StationOptionSettings, GradingFamily.MinRange, GradingFamily.MaxRange);
                            }
                            // The filter update is limited to Civil 3D feature line objects.
                            List<Type> TypeList = new List<Type> { typeof(FeatureLine) };

                            FilterObjectUpdater filterSettingsUpdater = new FilterObjectUpdater();
                            filterSettingsUpdater.UpdateFilterObjects(GradingFamily.FilterSettings.Model, TypeList);
                            // Wrapped again so that the wrapper exposes the updated filter model's
                            // selections.
                            GradingFamily.FilterSettings = new FilterSettingsWrapper(GradingFamily.FilterSettings.Model);

                            // Parent lines become the union of the manually selected and the
                            // filter-selected handles, in that order, and are then passed to
                            // AutoGrader.HandleMultipleGradingFamilies together with this family's
                            // name and id.
                            ObservableCollection<Handle> filteredObjects = new ObservableCollection<Handle>(
                                                                            GradingFamily.FilterSettings.ManuallySelectedFeatureLines.Concat(
                                                                                GradingFamily.FilterSettings.FilterSelectedFeatureLines).ToList());

                            AutoGrader.HandleMultipleGradingFamilies(filteredObjects, GradingFamily.FamilyName, GradingFamily.FamilyGuid);

                            GradingFamily.ParentFeatureLines = filteredObjects;
                            double optionCount = GradingFamilyWrapper.UpdateTemplateLineCount(GradingFamily.SelectedStationingOption, GradingFamily.MinRange, GradingFamily.MaxRange, GradingFamily.StationOptionSettings, GradingFamily.ChildFeatureLines);

                            // Compares the recomputed count with the old one. A difference means
                            // the filters changed the parent set, so the user is asked to review
                            // before running again.
                            if (optionCount != GradingFamily.LinesToCreateCount)
                            {
                                System.Windows.Forms.MessageBox.Show("Parent features and filters were successfully updated. Please check stations and parameters before running again.");
                            }

                            GradingFamily.LinesToCreateCount = optionCount;
                        }
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("Please add at least 1 child feature line.");
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Please select parent line.");
                }

                GradingFamily.CanRun = true;
            }
            catch (Exception e)
            {
                Commands.AddIn.ExceptionHandler.Show(e, "EditTemplateViewModel.Run");

                GradingFamily.CanRun = true;
            }
        }

        /// <summary>
        /// Empties the current surface list and then replaces it with a new collection from
        /// AutoGrader. Bindings pick up the new collection through the property notification.
        /// </summary>
        private void SetSurfaceComboBox()
        {
            AllSurfaces.Clear();
            AllSurfaces = AutoGrader.GetAllSurfaceHandles();
        }

        /// <summary>
        /// Appends to whatever AnchorOptions already holds: "Just Daylight" first, then each child
        /// line's name in list order.
        /// </summary>
        private void SetAnchorOptions()
        {
            AnchorOptions.Add("Just Daylight");

            if (GradingFamily.ChildFeatureLines.Count > 0)
            {
                foreach (ChildFeatureLineWrapper childLine in GradingFamily.ChildFeatureLines)
                {
                    AnchorOptions.Add(childLine.GradingChildName);
                }
            }
        }

        /// <summary>
        /// Clears any child's surface handle that no longer resolves in the active drawing. This
        /// lets Run's default-handle check report the missing surface.
        /// </summary>
        private void CheckSelectedSurfaces()
        {
            Database db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;

            foreach (ChildFeatureLineWrapper child in GradingFamily.ChildFeatureLines)
            {
                ObjectId objid = ObjectId.Null;

                try
                {
                    // GetObjectId throws for handles that are unknown in the database. The
                    // exception is swallowed so that the ObjectId.Null check below handles both
                    // outcomes.
                    objid = db.GetObjectId(false, child.SelectedSurface, 0);
                }
                catch { }

                if (objid == ObjectId.Null)
                {
                    child.SelectedSurface = new Handle();
                }
            }
        }

        /// <summary>
        /// Adds parent feature lines picked in the drawing to the family and builds station objects
        /// for the newly added ones only.
        /// </summary>
        public void SelectParentFeatureLinesFromDrawing()
        {
            ObservableCollection<Handle> handles = AutoGrader.SelectParentFeatureLines(GradingFamily.ParentFeatureLines);

            //if we get new parent line(s)
            if (handles != null)
            {
                //remove duplicates
                for (int i = handles.Count - 1; i >= 0; i--)
                {
                    // Walking backwards lets already-known handles be removed from the pick.
                    // Afterwards handles holds only new lines, while ParentFeatureLines holds old
                    // and new together.
                    Handle handle = handles[i];

                    if (GradingFamily.ParentFeatureLines.Contains(handle))
                    {
                        handles.Remove(handle);
                    }
                    else
                    {
                        GradingFamily.ParentFeatureLines.Add(handle);
                    }
                }

                // When the only parent line is the one just picked, the range end becomes its 2D
                // length truncated to two decimals. MinRange is left as it was. Any other outcome
                // resets the range to 0..0.
                if (GradingFamily.ParentFeatureLines.Count == 1 && handles.Count != 0)
                {
                    ObjectId objid = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.GetObjectId(false, handles[0], 0);

                    using (Transaction transaction = objid.Database.TransactionManager.StartTransaction())
                    {
                        FeatureLine fLine = transaction.GetObject(objid, OpenMode.ForRead) as FeatureLine;
                        // Truncates instead of rounding so that MaxRange never exceeds the real
                        // length. For example, 123.4567 becomes 12345.67, then 12345, then 123.45.
                        GradingFamily.MaxRange = Math.Truncate(fLine.Length2D * 100) / 100;
                        transaction.Commit();
                    }
                }
                else
                {
                    GradingFamily.MinRange = 0;
                    GradingFamily.MaxRange = 0;
                }

                // Station objects are created for the new handles only. They must be assigned
                // before the update below, because that update reads them back from the settings.
                GradingFamily.StationOptionSettings.ParentLineStationObjects = StationOptionSettingsWrapper.CreateParentLineCollection(GradingFamily, handles);

                if (GradingFamily.SelectedStationingOption == StationingSelectionEnum.Full)
                {
                    GradingFamily.StationOptionSettings.ParentLineStationObjects = AutoGrader.UpdateParentLineObjects(GradingFamily.StationOptionSettings, double.NaN, double.NaN);
                }
                else
                {
                    GradingFamily.StationOptionSettings.ParentLineStationObjects = AutoGrader.UpdateParentLineObjects(GradingFamily.StationOptionSettings, GradingFamily.MinRange, GradingFamily.MaxRange);
                }

                // Recounted after the station objects are rebuilt, since the count uses them.
                GradingFamily.LinesToCreateCount = GradingFamilyWrapper.UpdateTemplateLineCount(GradingFamily.SelectedStationingOption, GradingFamily.MinRange, GradingFamily.MaxRange, GradingFamily.StationOptionSettings, GradingFamily.ChildFeatureLines);
            }
        }

        /// <summary>
        /// Replaces the parent lines with the result of the filter dialog and builds station
        /// objects only for lines that were not parents before.
        /// </summary>
        public void OpenParentLineFilter()
        {
            FilterSettings fs = FilterSettingsWrapper.ConvertFromFilterSettingsWrapperToModel(GradingFamily.FilterSettings);

            // The filter dialog works on a model converted from the current filter settings and is
            // limited to feature lines.
            FilterWindow window = new FilterWindow(new FilterViewModel(Commands.AddIn, fs, new List<Type>() { typeof(FeatureLine) }));
            bool? result = Autodesk.AutoCAD.ApplicationServices.Core.Application.ShowModalWindow(window);

            if (result == true)
            {
                fs = (window.DataContext as FilterViewModel).Settings;
                GradingFamily.FilterSettings = new FilterSettingsWrapper(fs);

                // Snapshot taken before clearing, used later to tell which filtered lines are new.
                List<Handle> originalSelectedLines = GradingFamily.ParentFeatureLines.ToList();
                GradingFamily.ParentFeatureLines.Clear();

                ObservableCollection<Handle> filteredObjects = new ObservableCollection<Handle>(
                                GradingFamily.FilterSettings.ManuallySelectedFeatureLines.Concat(
                                    GradingFamily.FilterSettings.FilterSelectedFeatureLines).ToList());
                // The union of manual and filter-selected handles is passed, with this family's
                // name and id, to AutoGrader.HandleMultipleGradingFamilies before it becomes the
                // parent list.
                AutoGrader.HandleMultipleGradingFamilies(filteredObjects, GradingFamily.FamilyName, GradingFamily.FamilyGuid);
                GradingFamily.ParentFeatureLines = filteredObjects;

                // With a single resulting parent line, MaxRange becomes its 2D length truncated to
                // two decimals, as in the drawing pick. Otherwise the range is reset to 0..0.
                if (GradingFamily.ParentFeatureLines.Count == 1 && filteredObjects.Count == 1)
                {
                    ObjectId objid = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.GetObjectId(false, filteredObjects[0], 0);

                    using (FeatureLine fLine = objid.GetObject(OpenMode.ForRead) as FeatureLine)
                    {
                        GradingFamily.MaxRange = Math.Truncate(fLine.Length2D * 100) / 100;
                    }
                }
                else
                {
                    GradingFamily.MinRange = 0;
                    GradingFamily.MaxRange = 0;
                }

                // Keeps only handles whose Value was not among the previous parents, so lines kept
                // through the filter do not get new station objects. With old parents {A,B} and
                // filtered {B,C}, only C remains.
                filteredObjects = new ObservableCollection<Handle>(filteredObjects.Where(l => !originalSelectedLines.Any(l2 => l2.Value == l.Value)));

                GradingFamily.StationOptionSettings.ParentLineStationObjects = StationOptionSettingsWrapper.CreateParentLineCollection(GradingFamily, filteredObjects);

                // Rebuilds the station objects from the new settings, with NaN bounds for full
                // stationing and the current range otherwise, before recounting the lines to
                // create.
                if (GradingFamily.SelectedStationingOption == StationingSelectionEnum.Full)
                {
                    GradingFamily.StationOptionSettings.ParentLineStationObjects = AutoGrader.UpdateParentLineObjects(GradingFamily.StationOptionSettings, double.NaN, double.NaN);
                }
                else
                {
                    GradingFamily.StationOptionSettings.ParentLineStationObjects = AutoGrader.UpdateParentLineObjects(GradingFamily.StationOptionSettings, GradingFamily.MinRange, GradingFamily.MaxRange);
                }

                GradingFamily.LinesToCreateCount = GradingFamilyWrapper.UpdateTemplateLineCount(GradingFamily.SelectedStationingOption, GradingFamily.MinRange, GradingFamily.MaxRange, GradingFamily.StationOptionSettings, GradingFamily.ChildFeatureLines);
            }
        }
    }
}
