/*
 * View model behind the template-grading edit window. It holds one grading family wrapper and
 * exposes commands that let the user pick parent feature lines, either by selecting them in the
 * drawing or through a filter dialog. Other commands set a station range, edit station and
 * intersection settings in modal dialogs, and add, copy, remove and reorder child feature lines.
 * Most handlers change the shared GradingFamily and then recompute LinesToCreateCount through
 * GradingFamilyWrapper.UpdateTemplateLineCount, and edits to the child list also refresh every
 * child's anchor options and the preview image. Run checks parents, children, surfaces and
 * stations, pushes the wrapper into its model and passes the family to
 * AutoGrader.DetermineParentFeatureLines. Every command handler catches its own exceptions and
 * reports them through Common.ShowException.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.CIM.AutoGrader.Windows;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Input;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.Settings;
using TELBEZO.Util.Common;
using TELBEZO.CIM.AppLicensingUtils;
using TELBEZO.CIM.AutoGrader.Enums;

namespace TELBEZO.CIM.AutoGrader
{
    public partial class EditTemplateViewModel : LicenseControlledViewModelBase
    {
        /// <summary>
        /// Each command assigned in the constructor forwards its parameter to a private handler
        /// below. Those built as LicensedRelayCommand carry the FeatureKeys.TemplateGradingFeatures
        /// key; the others are plain RelayCommand instances.
        /// </summary>
        public ICommand ParentLineSelectionCommand { get; set; }
        public ICommand ClearParentLineSelectionCommand { get; set; }
        public ICommand SelectMinStationByUserCommand { get; set; }
        public ICommand SelectMaxStationByUserCommand { get; set; }
        public ICommand OpenChildFormattingCommand { get; set; }
        public ICommand OpenFeatureLineIntersectionCommand { get; set; }
        public ICommand OpenChildStationSettingsCommand { get; set; }
        public ICommand SelectTemplateObjectsCommand { get; set; }
        public ICommand SelectBasePointCommand { get; set; }
        public ICommand OpenDaylightFrequencySettingsCommand { get; set; }
        public ICommand AddChildFeatureLineCommand { get; set; }
        public ICommand RemoveChildFeatureLineCommand { get; set; }
        public ICommand CopyChildFeatureLineCommand { get; set; }
        public ICommand MoveUpChildFeatureLineCommand { get; set; }
        public ICommand MoveDownChildFeatureLineCommand { get; set; }
        public ICommand RunCommand { get; set; }

        private CivilDocument _civilDoc;
        /// <summary>
        /// Raises change notification on every set, even when the same document is assigned again,
        /// unlike SelectedChildFeatureLine.
        /// </summary>
        public CivilDocument CivilDoc
        {
            get { return _civilDoc; }
            set 
            { 
                _civilDoc = value;
                RaisePropertyChanged("CivilDoc");
            }
        }

        private GradingFamilyWrapper _gradingFamily;
        /// <summary>
        /// The grading family is the state that nearly every handler reads and changes: parent
        /// handles, station settings, range bounds, child lines and the line count all live on it.
        /// </summary>
        public GradingFamilyWrapper GradingFamily
        {
            get { return _gradingFamily; }
            set
            {
                _gradingFamily = value;
                RaisePropertyChanged("GradingFamily");
            }
        }

        #region VMPropertyControlSetup
        private ChildFeatureLineWrapper _selectedChildFeatureLine;

        /// <summary>
        /// Notification fires only when the reference actually changes. Add, copy and remove set
        /// this property to move the selection to the line they touched.
        /// </summary>
        public ChildFeatureLineWrapper SelectedChildFeatureLine
        {
            get { return _selectedChildFeatureLine; }
            set
            {
                if (_selectedChildFeatureLine != value)
                {
                    _selectedChildFeatureLine = value;
                    RaisePropertyChanged("SelectedChildFeatureLine");
                }
            }
        }

        private ObservableCollection<ComboBoxItemSurface> _allSurfaces;
        /// <summary>
        /// Unlike the other properties, this setter raises no change notification;
        /// CreateListOfSurfaces assigns a new collection through it.
        /// </summary>
        public ObservableCollection<ComboBoxItemSurface> AllSurfaces
        {
            get
            {
                return _allSurfaces;
            }
            set
            {
                _allSurfaces = value;
            }
        }

        private ObservableCollection<string> _anchorOptions;
        /// <summary>
        /// Filled once at construction by CreateListOfAnchors, with a placeholder entry at index 0.
        /// </summary>
        public ObservableCollection<string> AnchorOptions
        {
            get
            {
                return _anchorOptions;
            }
            set
            {
                _anchorOptions = value;
                RaisePropertyChanged("AnchorOptions");
            }
        }

        private string _selectedFilterOption; 
        public string SelectedFilterOption
        {
            get
            {
                return _selectedFilterOption;
            }
            set
            {
                _selectedFilterOption = value;
                RaisePropertyChanged("SelectedFilterOption");
            }
        }

        /// <summary>
        /// Kept from the constructor and used only when Run calls
        /// AutoGrader.DetermineParentFeatureLines.
        /// </summary>
        private SurfaceManagementSettingsWrapper _surfaceSettings;
        #endregion

        #region Constructor
        /// <summary>
        /// Order matters here. GradingFamily must be assigned before CreateListOfAnchors and
        /// UpdateTemplateLineCount read it. AllSurfaces and AnchorOptions must exist before
        /// CreateListOfSurfaces clears the first and CreateListOfAnchors adds to the second, or
        /// those calls would hit a null collection.
        /// </summary>
        public EditTemplateViewModel(GradingFamilyWrapper model, CivilDocument document, SurfaceManagementSettingsWrapper surfaceSettings)
        {
            GradingFamily = model;
            _surfaceSettings = surfaceSettings;
            CivilDoc = document;
            AllSurfaces = new ObservableCollection<ComboBoxItemSurface>();

            // The same handler, Plans_BeforeClosePlans, is registered for both the
            // before-plans-close event and the surface-removed event.
            AddinHelper.AddBeforePlansCloseEvent(new ProgressEventHandler(Plans_BeforeClosePlans));
            AddinHelper.AddOnSurfaceRemovedEvent(new ProgressEventHandler(Plans_BeforeClosePlans));
            ParentLineSelectionCommand = new LicensedRelayCommand(this, FeatureKeys.TemplateGradingFeatures, execute: x => SelectParentLines(x));
            ClearParentLineSelectionCommand = new RelayCommand(x => ClearParentLines(x));

            SelectMinStationByUserCommand = new LicensedRelayCommand(this, FeatureKeys.TemplateGradingFeatures, execute: x => SelectMinStationByUser(x));
            SelectMaxStationByUserCommand = new LicensedRelayCommand(this, FeatureKeys.TemplateGradingFeatures, execute: x => SelectMaxStationByUser(x));

            OpenChildFormattingCommand = new RelayCommand(x => OpenChildFormatting(x));
            OpenFeatureLineIntersectionCommand = new RelayCommand(x => OpenFeatureLineIntersection(x));
            OpenChildStationSettingsCommand = new RelayCommand(x => OpenChildStationSettings(x));

            SelectTemplateObjectsCommand = new LicensedRelayCommand(this, FeatureKeys.TemplateGradingFeatures, execute: x => SelectTemplateObjects(x));
            SelectBasePointCommand = new LicensedRelayCommand(this, FeatureKeys.TemplateGradingFeatures, execute: x => SelectBasePoint(x));

            AddChildFeatureLineCommand = new RelayCommand(x => AddChildLine(x));
            RemoveChildFeatureLineCommand = new RelayCommand(x => RemoveChildLine(x));
            CopyChildFeatureLineCommand = new RelayCommand(x => CopyChildLine(x));
            MoveUpChildFeatureLineCommand = new RelayCommand(x => MoveUpChildLine(x));
            MoveDownChildFeatureLineCommand = new RelayCommand(x => MoveDownChildLine(x));

            RunCommand = new LicensedRelayCommand(this, FeatureKeys.TemplateGradingFeatures, execute: x => Run(x));

            AnchorOptions = new ObservableCollection<string>();
            CreateListOfSurfaces();
            CreateListOfAnchors();

            // Computes the count from the family as loaded, so the window opens showing the lines
            // an unchanged run would create.
            GradingFamily.LinesToCreateCount = GradingFamilyWrapper.UpdateTemplateLineCount(GradingFamily.SelectedStationingOption, GradingFamily.MinRange, GradingFamily.MaxRange, GradingFamily.StationOptionSettings, GradingFamily.ChildFeatureLines);

            // Runs last, so any child whose surface handle no longer resolves in the drawing has
            // it reset before the user sees it.
            CheckIfSelectedSurfacesExist();
        }
        #endregion

        #region CommandActions
        /// <summary>
        /// Dispatches on the family's filter option. Any other option selects nothing, but the
        /// multiple-parents flag is still recomputed from the current parent list.
        /// </summary>
        private void SelectParentLines(object e)
        {
            try
            {
                if (GradingFamily.SelectedFilterOption == FilterSelectionEnum.SelectInDrawing)
                {
                    SelectParentFeatureLinesFromDrawing();
                }
                else if (GradingFamily.SelectedFilterOption == FilterSelectionEnum.Filter)
                {
                    OpenParentLineFilter();
                }

                // The flag is true only for two or more parents. One parent or none leaves it
                // false.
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
                Common.ShowException(ex, "SelectParentLines");
            }
        }

        /// <summary>
        /// Returns the family to an empty selection. Parents and station objects are cleared, the
        /// range is reset to 0..0 and stationing goes back to Full, and only then is the count
        /// recomputed on that empty state.
        /// </summary>
        private void ClearParentLines(object x)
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
            catch (Exception ex)
            {
                Common.ShowException(ex, "ClearParentLines");
            }
        }

        /// <summary>
        /// The user picks a point on the parent lines and AutoGrader turns it into a station. The
        /// value goes straight into MinRange, and the line count is not recomputed here.
        /// </summary>
        private void SelectMinStationByUser(object e)
        {
            try
            {
                double minStation = AutoGrader.SelectStationByUser(GradingFamily.ParentFeatureLines);

                GradingFamily.MinRange = minStation;
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "SelectMinStationByUser");
            }
        }

        /// <summary>
        /// Mirrors SelectMinStationByUser, storing the picked station in MaxRange.
        /// </summary>
        private void SelectMaxStationByUser(object e)
        {
            try
            {
                double maxStation = AutoGrader.SelectStationByUser(GradingFamily.ParentFeatureLines);

                GradingFamily.MaxRange = maxStation;
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "SelectMaxStationByUser");
            }
        }

        /// <summary>
        /// The dialog gets a new StationOptionSettingsWrapper built from the model converted out of
        /// the family's current settings. Only a true dialog result replaces the family's settings
        /// with the dialog's wrapper.
        /// </summary>
        private void OpenFeatureLineIntersection(object e)
        {
            try
            {
                FeatureLineIntersectionViewModel vm = new FeatureLineIntersectionViewModel(new StationOptionSettingsWrapper(StationOptionSettingsWrapper.ConvertFromStationOptionSettingsWrapperToModel(GradingFamily.StationOptionSettings)));

                var result = Autodesk.AutoCAD.ApplicationServices.Core.Application.ShowModalWindow(new FeatureLineIntersectionWindow(vm));
                if (result == true)
                {
                    StationOptionSettingsWrapper.UpdateStationOptionSettingsModel(vm.StationOptionSettings);
                    GradingFamily.StationOptionSettings = vm.StationOptionSettings;

                    // If the settings now hold more station objects than there are parents, each
                    // station object's parent handle that is missing from ParentFeatureLines is
                    // added. For example, with 3 station objects and 2 parents, the third object's
                    // handle is appended. With equal or fewer objects nothing is added.
                    if (GradingFamily.StationOptionSettings.ParentLineStationObjects.Count > GradingFamily.ParentFeatureLines.Count)
                    {
                        foreach (ParentLineStationObject p in GradingFamily.StationOptionSettings.ParentLineStationObjects)
                        {
                            if (!GradingFamily.ParentFeatureLines.Contains(p.ParentLineHandle))
                            {
                                GradingFamily.ParentFeatureLines.Add(p.ParentLineHandle);
                            }
                        }
                    }
                    // Station objects are regenerated after the edit. Full passes NaN for both
                    // bounds and Range passes MinRange and MaxRange; the same branch recurs
                    // wherever station objects are rebuilt in this class.
                    if (GradingFamily.SelectedStationingOption == StationingSelectionEnum.Full)
                    {
                        GradingFamily.StationOptionSettings.ParentLineStationObjects = AutoGrader.GetParentLineStationObjects(GradingFamily.StationOptionSettings, double.NaN, double.NaN);
                    }
                    else
                    {
                        GradingFamily.StationOptionSettings.ParentLineStationObjects = AutoGrader.GetParentLineStationObjects(GradingFamily.StationOptionSettings, GradingFamily.MinRange, GradingFamily.MaxRange);
                    }

                    GradingFamily.LinesToCreateCount = GradingFamilyWrapper.UpdateTemplateLineCount(GradingFamily.SelectedStationingOption, GradingFamily.MinRange, GradingFamily.MaxRange, GradingFamily.StationOptionSettings, GradingFamily.ChildFeatureLines);
                }
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "PIs between the parent lines");
            }
        }

        /// <summary>
        /// Needs at least one parent line. In Range mode the stored station values are trimmed in
        /// place before the dialog opens, so the trim sticks even if the user cancels.
        /// </summary>
        private void OpenChildStationSettings(object e)
        {
            try
            {
                if (GradingFamily.ParentFeatureLines.Count > 0)
                {
                    if(GradingFamily.SelectedStationingOption == StationingSelectionEnum.Range)
                    {
                        foreach(ParentLineStationObject p in GradingFamily.StationOptionSettings.ParentLineStationObjects)
                        {
                            // Walks backwards so removals do not shift the positions still to be
                            // visited. Bounds are inclusive: with MinRange 10 and MaxRange 50, the
                            // values [5, 20, 50, 60] become [20, 50].
                            for(int i = p.StationValues.Count - 1; i >= 0; i--)
                            {
                                double s = p.StationValues[i];
                                if(s < GradingFamily.MinRange || s > GradingFamily.MaxRange)
                                {
                                    p.StationValues.Remove(s);
                                }
                            }
                        }
                    }

                    var gradingFamilyModel = StationOptionSettingsWrapper.ConvertFromStationOptionSettingsWrapperToModel(GradingFamily.StationOptionSettings);

                    StationSettingsViewModel vm;

                    if (GradingFamily.SelectedStationingOption == StationingSelectionEnum.Full)
                    {
                        vm = new StationSettingsViewModel(new StationOptionSettingsWrapper(gradingFamilyModel), double.NaN, double.NaN);
                    }
                    else
                    {
                        vm = new StationSettingsViewModel(new StationOptionSettingsWrapper(gradingFamilyModel), GradingFamily.MinRange, GradingFamily.MaxRange);
                    }

                    // On a true result the dialog's settings replace the family's, and missing
                    // parent handles are added exactly as in OpenFeatureLineIntersection.
                    var result = Autodesk.AutoCAD.ApplicationServices.Core.Application.ShowModalWindow(new StationsWindow(vm));
                    if (result == true)
                    {
                        StationOptionSettingsWrapper.UpdateStationOptionSettingsModel(vm.StationOptionSettings);
                        GradingFamily.StationOptionSettings = vm.StationOptionSettings;

                        if (GradingFamily.StationOptionSettings.ParentLineStationObjects.Count > GradingFamily.ParentFeatureLines.Count)
                        {
                            foreach (ParentLineStationObject p in GradingFamily.StationOptionSettings.ParentLineStationObjects)
                            {
                                if (!GradingFamily.ParentFeatureLines.Contains(p.ParentLineHandle))
                                {
                                    GradingFamily.ParentFeatureLines.Add(p.ParentLineHandle);
                                }
                            }
                        }
                    }

                    // Recomputed whether the dialog was accepted or cancelled, because the Range
                    // trim above may already have changed the station values.
                    GradingFamily.LinesToCreateCount = GradingFamilyWrapper.UpdateTemplateLineCount(GradingFamily.SelectedStationingOption, GradingFamily.MinRange, GradingFamily.MaxRange, GradingFamily.StationOptionSettings, GradingFamily.ChildFeatureLines);

                }
                else
                {
                    MessageBox.Show("You must first select at least one parent feature line before continuing or viewing stations.");
                }
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "OpenChildStationSettings");
            }
        }

        /// <summary>
        /// The dialog edits a single list in which the family's DefaultChildLineTemplate sits at
        /// index 0, followed by wrappers rebuilt from the converted child models. The dialog must
        /// keep the default at that position, because the result is split by index.
        /// </summary>
        private void OpenChildFormatting(object x)
        {
            try
            {
                var childLinesModel = ChildFeatureLineWrapper.ConvertFromChildFeatureLineWrapperCollectionToModel(GradingFamily.ChildFeatureLines);
                var childLinesWrapper = new ObservableCollection<ChildFeatureLineWrapper>();
                foreach (ChildFeatureLine f in childLinesModel)
                {
                    var fWrapped = new ChildFeatureLineWrapper(f, GradingFamily);
                    childLinesWrapper.Add(fWrapped);
                }
                childLinesWrapper.Insert(0, GradingFamily.DefaultChildLineTemplate);
                var vm = new ChildFormattingViewModel(childLinesWrapper, GradingFamily.GradingType);
                ChildFormattingWindow w = new ChildFormattingWindow(vm);

                var result = w.ShowDialog();
                if (result == true)
                {
                    // Index 0 goes back to the default template and is removed, so the remaining
                    // entries become the child list in dialog order. Each child then refreshes its
                    // anchor options against the new list.
                    GradingFamily.DefaultChildLineTemplate = vm.ChildFeatureLines[0];
                    vm.ChildFeatureLines.RemoveAt(0);

                    GradingFamily.ChildFeatureLines = vm.ChildFeatureLines;

                    foreach (ChildFeatureLineWrapper child in GradingFamily.ChildFeatureLines)
                    {
                        child.UpdateAnchorOptions(child);
                    }
                }
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "OpenChildFormatting");
            }
        }

        /// <summary>
        /// Clears the selected child's template objects and resets its base point to the origin
        /// before asking for new geometry, so an old base point never carries over to a new
        /// selection.
        /// </summary>
        private void SelectTemplateObjects(object x)
        {
            try
            {
                if (SelectedChildFeatureLine != null)
                {
                    SelectedChildFeatureLine.TemplateObjects.Clear();
                    SelectedChildFeatureLine.BasePoint = Point3d.Origin;
                    SelectedChildFeatureLine.RaisePropertyChanged("BasePoint");

                    // Receives the collection that was just cleared. If the selection returns
                    // null, the child is left with no template objects.
                    var Objects = AutoGrader.SelectFeatureLines(SelectedChildFeatureLine.TemplateObjects);
                    if(Objects != null)
                    {
                        for (int i = 0; i < Objects.Count; i++)
                        {
                            var o = Objects[i];
                            SelectedChildFeatureLine.TemplateObjects.Add(o);
                        }

                        SelectedChildFeatureLine.RaisePropertyChanged("TemplateObjects");
                    }

                    // Recomputed even when nothing was selected, because the clear above has
                    // already changed the child.
                    GradingFamily.LinesToCreateCount = GradingFamilyWrapper.UpdateTemplateLineCount(GradingFamily.SelectedStationingOption, GradingFamily.MinRange, GradingFamily.MaxRange, GradingFamily.StationOptionSettings, GradingFamily.ChildFeatureLines);
                    
                }
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "SelectTemplateObjects");
            }
        }

        /// <summary>
        /// A point equal to Point3d.Origin is treated as no pick and the previous base point is
        /// kept, so a point picked exactly at the origin cannot be stored. Notification is raised
        /// in both cases.
        /// </summary>
        private void SelectBasePoint(object x)
        {
            try
            {
                if (SelectedChildFeatureLine != null)
                {
                    Point3d basePoint = AutoGrader.SelectBasePoint(SelectedChildFeatureLine.TemplateObjects);

                    if (basePoint != Point3d.Origin)
                    {
                        SelectedChildFeatureLine.BasePoint = basePoint;
                    }

                    SelectedChildFeatureLine.RaisePropertyChanged("BasePoint");
                }

            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "SelectBasePoint");
            }
        }

        /// <summary>
        /// Style, layer and site come from the user settings when those are non-null, otherwise
        /// from the drawing's grading style, the feature-line object layer and
        /// DrawingConstant.GradingName. An empty string in the user settings counts as set.
        /// </summary>
        private void AddChildLine(object e)
        {
            try
            {
                string childLineName;
                int number = 0;
                CivilDocument doc = CivilApplication.ActiveDocument;

                string style;
                if (UserSettings.Default.FeatureLineStyle != null)
                {
                    style = UserSettings.Default.FeatureLineStyle;
                }
                else
                {
                    style = doc.Settings.GetSettings<SettingsGrading>().Styles.FeatureLineStyle.Value;
                }

                string layer;
                if (UserSettings.Default.FeatureLineLayer != null)
                {
                    layer = UserSettings.Default.FeatureLineLayer;
                }
                else
                {
                    layer = doc.Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(Autodesk.Civil.Settings.SettingsObjectLayerType.FeatureLines).LayerName;
                }

                string site;
                if (UserSettings.Default.FeatureLineSite != null)
                {
                    site = UserSettings.Default.FeatureLineSite;
                }
                else
                {
                    site = DrawingConstant.GradingName;
                }

                childLineName = "Child Line ";
                if (GradingFamily.ChildFeatureLines.Any(childLine => childLine.GradingChildName == childLineName))
                {
                    do
                    {
                        number++;
                        childLineName = "Child Line " + (number + 1);
                    }
                    while (GradingFamily.ChildFeatureLines.Any(childLine => childLine.GradingChildName == childLineName));
                }

                var child = new ChildFeatureLine { GradingChildName = childLineName, Style = style, Layer = layer, Site = site };
                var childWrapper = new ChildFeatureLineWrapper(child, GradingFamily);
                GradingFamily.ChildFeatureLines.Add(childWrapper);
                SelectedChildFeatureLine = childWrapper;

                // Every child refreshes its anchor options because a new name has joined the list.
                // The line count is not recomputed here.
                foreach(ChildFeatureLineWrapper c in GradingFamily.ChildFeatureLines)
                {
                    c.UpdateAnchorOptions(c);
                }

                GradingFamily.SetUpPreviewImage();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "AddChildLine");
            }
        }

        /// <summary>
        /// The index is captured before removal so the selection can move to a neighbour.
        /// </summary>
        private void RemoveChildLine(object x)
        {
            try
            {
                if (SelectedChildFeatureLine != null)
                {
                    int index = GradingFamily.ChildFeatureLines.IndexOf(SelectedChildFeatureLine);

                    GradingFamily.ChildFeatureLines.Remove(SelectedChildFeatureLine);
                    // With three children, removing index 2 leaves a count of 2, equal to the
                    // index, so index 1 is selected. Removing index 0 selects the child that has
                    // moved into index 0. An empty list clears the selection.
                    if (GradingFamily.ChildFeatureLines.Count == 0)
                    {
                        SelectedChildFeatureLine = null;
                    }
                    else if (GradingFamily.ChildFeatureLines.Count == index)
                    {
                        SelectedChildFeatureLine = GradingFamily.ChildFeatureLines[index-1];
                    }
                    else
                    {
                        SelectedChildFeatureLine = GradingFamily.ChildFeatureLines[index];
                    }

                    // Anchor options are refreshed on every remaining child because the removed
                    // line's name is no longer available as an anchor.
                    foreach (ChildFeatureLineWrapper child in GradingFamily.ChildFeatureLines)
                    {
                        child.UpdateAnchorOptions(child);
                    }
                    GradingFamily.LinesToCreateCount = GradingFamilyWrapper.UpdateTemplateLineCount(GradingFamily.SelectedStationingOption, GradingFamily.MinRange, GradingFamily.MaxRange, GradingFamily.StationOptionSettings, GradingFamily.ChildFeatureLines);

                    GradingFamily.SetUpPreviewImage();
                }
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "RemoveChildLine");
            }
        }

        /// <summary>
        /// The copy gets the source's name plus " Copy" and is appended at the end of the list, not
        /// next to the original, and then selected. TemplateObjects is given a new collection
        /// holding the same handles.
        /// </summary>
        private void CopyChildLine(object x)
        {
            try
            {
                if (SelectedChildFeatureLine != null)
                {
                    var TemplateObjects = new ObservableCollection<Handle>();
                    foreach (Handle h in SelectedChildFeatureLine.TemplateObjects)
                    {
                        TemplateObjects.Add(h);
                    }

                    var copiedLine = new ChildFeatureLineWrapper()
                    {
                        ParentGradingFamily = SelectedChildFeatureLine.ParentGradingFamily,
                        GradingChildName = SelectedChildFeatureLine.GradingChildName + " Copy",
                        Anchor = SelectedChildFeatureLine.Anchor,
                        TemplateObjects = TemplateObjects,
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
                    GradingFamily.ChildFeatureLines.Add(copiedLine);
                    SelectedChildFeatureLine = copiedLine;
                    foreach (ChildFeatureLineWrapper child in GradingFamily.ChildFeatureLines)
                    {
                        child.UpdateAnchorOptions(child);
                    }
                    GradingFamily.LinesToCreateCount = GradingFamilyWrapper.UpdateTemplateLineCount(GradingFamily.SelectedStationingOption, GradingFamily.MinRange, GradingFamily.MaxRange, GradingFamily.StationOptionSettings, GradingFamily.ChildFeatureLines);
                    GradingFamily.SetUpPreviewImage();
                }
            }
            catch(Exception ex)
            {
                Common.ShowException(ex, "CopyChildLine");
            }
        }

        /// <summary>
        /// The first child cannot move up and is left in place. Anchors and the preview are
        /// refreshed in every case; the line count is not recomputed because reordering does not
        /// change it.
        /// </summary>
        private void MoveUpChildLine(object x)
        {
            try
            {
                if (SelectedChildFeatureLine != null)
                {
                    if (GradingFamily.ChildFeatureLines.IndexOf(SelectedChildFeatureLine) != 0)
                    {
                        GradingFamily.ChildFeatureLines.Move(GradingFamily.ChildFeatureLines.IndexOf(SelectedChildFeatureLine), GradingFamily.ChildFeatureLines.IndexOf(SelectedChildFeatureLine) - 1);
                    }

                    foreach (ChildFeatureLineWrapper child in GradingFamily.ChildFeatureLines)
                    {
                        child.UpdateAnchorOptions(child);
                    }

                    GradingFamily.SetUpPreviewImage();
                }
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "MoveUpChildLine");
            }
        }

        /// <summary>
        /// Mirrors MoveUpChildLine; the last child cannot move down.
        /// </summary>
        private void MoveDownChildLine(object x)
        {
            try
            {
                if (SelectedChildFeatureLine != null)
                {
                    if (GradingFamily.ChildFeatureLines.IndexOf(SelectedChildFeatureLine) != (GradingFamily.ChildFeatureLines.Count - 1))
                    {
                        GradingFamily.ChildFeatureLines.Move(GradingFamily.ChildFeatureLines.IndexOf(SelectedChildFeatureLine), GradingFamily.ChildFeatureLines.IndexOf(SelectedChildFeatureLine) + 1);
                    }
                    foreach (ChildFeatureLineWrapper child in GradingFamily.ChildFeatureLines)
                    {
                        child.UpdateAnchorOptions(child);
                    }

                    GradingFamily.SetUpPreviewImage();
                }
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "MoveDownChildLine");
            }
        }

        /// <summary>
        /// The command parameter is expected to be the TemplateGradingFamilyWindow whose Run,
        /// Save-and-close and Cancel buttons are disabled during the run. Checks run in this order:
        /// parents, children, per-child surfaces, then stations.
        /// </summary>
        private void Run(object obj)
        {
            var parentWindow = obj as TemplateGradingFamilyWindow;
            try
            {
                if (GradingFamily.ParentFeatureLines.Count > 0)
                {
                    if (GradingFamily.ChildFeatureLines.Count > 0)
                    {
                        bool runRunCommand = true;
                        foreach (ChildFeatureLineWrapper child in GradingFamily.ChildFeatureLines)
                        {
                            // Only DistanceToSurface and SlopeToSurface children need a surface. A
                            // default Handle, which CheckIfSelectedSurfacesExist sets for surfaces
                            // that no longer exist, blocks the run, and so does a surface equal to
                            // the family's own. The first failure stops the loop.
                            if (child.SelectedMethod == MethodSelectionEnum.DistanceToSurface || child.SelectedMethod == MethodSelectionEnum.SlopeToSurface)
                            {
                                if (child.SelectedSurface == new Handle())
                                {
                                    runRunCommand = false;
                                    MessageBox.Show("There is no selected surface. You must highlight the Distance to Surface or Slope to Surface row in the Drawing Settings Editor to select a surface.");
                                    break;
                                }
                                else if (child.SelectedSurface == GradingFamily.SelectedSurface)
                                {
                                    runRunCommand = false;
                                    MessageBox.Show("The matching surface cannot be the same as the selected surface. Please refer to the drawing settings editor.");
                                    break;
                                }
                            }
                        }

                        // In Range mode a station must lie strictly inside the range, unlike the
                        // inclusive trim. With MinRange 0 and MaxRange 100, stations at exactly 0
                        // and 100 do not count. The breaks leave only the inner loops, so in Range
                        // mode every parent is checked. In Full mode any manual or calculated
                        // station is enough.
                        bool existStations = false;
                        foreach (ParentLineStationObject p in GradingFamily.StationOptionSettings.ParentLineStationObjects)
                        {
                            if (GradingFamily.SelectedStationingOption == StationingSelectionEnum.Range)
                            {
                                foreach (double i in p.StationValues)
                                {
                                    if (i > GradingFamily.MinRange && i < GradingFamily.MaxRange)
                                    {
                                        existStations = true;
                                        break;
                                    }
                                }
                                foreach (double i in p.CalculatedStationValues)
                                {
                                    if (i > GradingFamily.MinRange && i < GradingFamily.MaxRange)
                                    {
                                        existStations = true;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                if (p.StationValues.Count + p.CalculatedStationValues.Count > 0)
                                {
                                    existStations = true;
                                    break;
                                }
                            }
                        }

                        // This check runs even after a surface failure, so the user can see both
                        // messages.
                        if (!existStations)
                        {
                            runRunCommand = false;
                            MessageBox.Show("There are no stations. Please refer to the Station Settings window.");
                        }

                        if (runRunCommand)
                        {
                            parentWindow.btnRun.IsEnabled = false;
                            parentWindow.btnSaveAndClose.IsEnabled = false;
                            parentWindow.btnCancel.IsEnabled = false;
                            // In Filter mode the filter is run again when Run is pressed, so the
                            // parents reflect the drawing as it is now. The station objects are
                            // rebuilt from those lines.
                            if(GradingFamily.SelectedFilterOption == FilterSelectionEnum.Filter)
                            {
                                GradingFamily.ParentFeatureLines.Clear();

                                FilterOptionSettingsWrapper.UpdateFilterSettingsModel(GradingFamily.FilterOptionSettings);
                                var filteredLines = AutoGrader.GetFeatureLinesUsingFilter(GradingFamily.FilterOptionSettings, GradingFamily.FamilyGuid, GradingFamily.FamilyName, false);
                                GradingFamily.ParentFeatureLines = filteredLines;

                                GradingFamily.StationOptionSettings.ParentLineStationObjects = StationOptionSettingsWrapper.CreateListOfParentLineStationObjects(GradingFamily, filteredLines);
                                if (GradingFamily.SelectedStationingOption == StationingSelectionEnum.Full)
                                {
                                    GradingFamily.StationOptionSettings.ParentLineStationObjects = AutoGrader.GetParentLineStationObjects(GradingFamily.StationOptionSettings, double.NaN, double.NaN);
                                }
                                else
                                {
                                    GradingFamily.StationOptionSettings.ParentLineStationObjects = AutoGrader.GetParentLineStationObjects(GradingFamily.StationOptionSettings, GradingFamily.MinRange, GradingFamily.MaxRange);
                                }
                            }
                            // The same inclusive trim as OpenChildStationSettings, applied again
                            // in case the station values changed since then.
                            if(GradingFamily.SelectedStationingOption == StationingSelectionEnum.Range)
                            {
                                foreach (ParentLineStationObject p in GradingFamily.StationOptionSettings.ParentLineStationObjects)
                                {
                                    for (int i = p.StationValues.Count - 1; i >= 0; i--)
                                    {
                                        double s = p.StationValues[i];
                                        if (s < GradingFamily.MinRange || s > GradingFamily.MaxRange)
                                        {
                                            p.StationValues.Remove(s);
                                        }
                                    }
                                }
                            }

                            // Pushes the wrapper's state into the family model before
                            // DetermineParentFeatureLines works on the family with the surface
                            // settings.
                            GradingFamilyWrapper.UpdateFamilyModel(GradingFamily);

                            AutoGrader.DetermineParentFeatureLines(GradingFamily, _surfaceSettings);

                            // Station objects are regenerated after the run has processed the
                            // parents.
                            if (GradingFamily.SelectedStationingOption == StationingSelectionEnum.Full)
                            {
                                GradingFamily.StationOptionSettings.ParentLineStationObjects = AutoGrader.GetParentLineStationObjects(GradingFamily.StationOptionSettings, double.NaN, double.NaN);
                            }
                            else
                            {
                                GradingFamily.StationOptionSettings.ParentLineStationObjects = AutoGrader.GetParentLineStationObjects(GradingFamily.StationOptionSettings, GradingFamily.MinRange, GradingFamily.MaxRange);
                            }
                            
                            // Only Filter mode warns when the count changes, because only there
                            // can the parent set change at run time. For example, a count of 12
                            // before the run and 15 after shows the message and stores 15.
                            if(GradingFamily.SelectedFilterOption == FilterSelectionEnum.Filter)
                            {
                                double newCount = GradingFamilyWrapper.UpdateTemplateLineCount(GradingFamily.SelectedStationingOption, GradingFamily.MinRange, GradingFamily.MaxRange, GradingFamily.StationOptionSettings, GradingFamily.ChildFeatureLines);
                                if (newCount != GradingFamily.LinesToCreateCount)
                                {
                                    MessageBox.Show("The number of lines to be drawn has changed. Please note that the update may take a few minutes.");
                                }
                                GradingFamily.LinesToCreateCount = newCount;
                            }
                            else
                            {
                                GradingFamily.LinesToCreateCount = GradingFamilyWrapper.UpdateTemplateLineCount(GradingFamily.SelectedStationingOption, GradingFamily.MinRange, GradingFamily.MaxRange, GradingFamily.StationOptionSettings, GradingFamily.ChildFeatureLines);
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show("There are no child feature lines. You must add at least 1 child feature line in order to run this command.");
                    }
                }
                else
                {
                    MessageBox.Show("You must first select at least one parent feature line before continuing or viewing stations.");
                }
                // Reached on every path through the try, including failed checks, so the buttons
                // are always re-enabled; the catch re-enables them as well.
                parentWindow.btnRun.IsEnabled = true;
                parentWindow.btnSaveAndClose.IsEnabled = true;
                parentWindow.btnCancel.IsEnabled = true;
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "Run");

                parentWindow.btnRun.IsEnabled = true;
                parentWindow.btnSaveAndClose.IsEnabled = true;
                parentWindow.btnCancel.IsEnabled = true;
            }

        }
        #endregion

        #region Functions

        /// <summary>
        /// Clears the existing collection and then replaces it with the one from AutoGrader. The
        /// Clear call depends on the constructor having created AllSurfaces first.
        /// </summary>
        private void CreateListOfSurfaces()
        {
            AllSurfaces.Clear();
            AllSurfaces = AutoGrader.GetAllAvailableSurfaces();            
        }

        /// <summary>
        /// The placeholder comes first so no child name sits at index 0, and the child names follow
        /// in list order. The list is built only once; later edits refresh each child through
        /// UpdateAnchorOptions instead.
        /// </summary>
        private void CreateListOfAnchors()
        {
            AnchorOptions.Add("---Select Anchor for Child---");
            if (GradingFamily.ChildFeatureLines.Count > 0)
            {
                foreach (ChildFeatureLineWrapper child in GradingFamily.ChildFeatureLines)
                {
                    AnchorOptions.Add(child.GradingChildName);
                }
            }
        }

        /// <summary>
        /// Looks up each child's surface handle in the active drawing's database. With
        /// createIfNotFound set to false, an unknown handle makes GetObjectId throw; the catch
        /// leaves the id as ObjectId.Null, so the handle is reset to a default Handle that Run
        /// later reports as a missing surface.
        /// </summary>
        private void CheckIfSelectedSurfacesExist()
        {
            var database = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
            
            foreach (ChildFeatureLineWrapper child in GradingFamily.ChildFeatureLines)
            {
                var surfaceObjectId = ObjectId.Null;

                try
                {
                    surfaceObjectId = database.GetObjectId(false, child.SelectedSurface, 0);
                }
                catch
                {
                    //do nothing
                }

                if(surfaceObjectId == ObjectId.Null)
                {
                    child.SelectedSurface = new Handle();
                }
            }
        }

        /// <summary>
        /// The selection call receives the current parents. The backward loop removes handles that
        /// are already parents from the result and appends each new one to ParentFeatureLines, so
        /// afterwards handles holds only the newly added lines, in reverse order of the selection
        /// list. If the selection returns null, nothing changes.
        /// </summary>
        public void SelectParentFeatureLinesFromDrawing()
        {
            var handles = AutoGrader.SelectFeatureLines(GradingFamily.ParentFeatureLines);
            
            if(handles != null)
            {
                for(int i = handles.Count -1; i >= 0; i--)
                {
                    Handle h = handles[i];
                    if (GradingFamily.ParentFeatureLines.Contains(h))
                    {
                        handles.Remove(h);
                    }
                    else
                    {
                        GradingFamily.ParentFeatureLines.Add(h);
                    }
                }

                // MaxRange is set from the line's 2D length only when the family has exactly one
                // parent and that parent was just added. The length is truncated to two decimals:
                // 123.456789 becomes 12345.6789, which truncates to 12345 and gives 123.45. Every
                // other case sets MaxRange to 0.
                if (GradingFamily.ParentFeatureLines.Count == 1 && handles.Count > 0)
                {
                    var fId = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.GetObjectId(false, handles[0], 0);
                    using (var fl = fId.GetObject(OpenMode.ForRead) as FeatureLine)
                    {
                        GradingFamily.MaxRange = Math.Truncate(fl.Length2D * 100) / 100;
                    }
                }
                else
                {
                    GradingFamily.MaxRange = 0;
                }

                // The station objects are replaced with a list built from the family and the newly
                // added handles, then regenerated for the current stationing option before the
                // count is recomputed.
                GradingFamily.StationOptionSettings.ParentLineStationObjects = StationOptionSettingsWrapper.CreateListOfParentLineStationObjects(GradingFamily, handles);


                if (GradingFamily.SelectedStationingOption == StationingSelectionEnum.Full)
                {
                    GradingFamily.StationOptionSettings.ParentLineStationObjects = AutoGrader.GetParentLineStationObjects(GradingFamily.StationOptionSettings, double.NaN, double.NaN);
                }
                else
                {
                    GradingFamily.StationOptionSettings.ParentLineStationObjects = AutoGrader.GetParentLineStationObjects(GradingFamily.StationOptionSettings, GradingFamily.MinRange, GradingFamily.MaxRange);
                }

                GradingFamily.LinesToCreateCount = GradingFamilyWrapper.UpdateTemplateLineCount(GradingFamily.SelectedStationingOption, GradingFamily.MinRange, GradingFamily.MaxRange, GradingFamily.StationOptionSettings, GradingFamily.ChildFeatureLines);
            }
        }

        /// <summary>
        /// The dialog edits a new wrapper built from the model converted out of the family's filter
        /// settings. Only a true result changes anything: the parents are replaced by the lines the
        /// filter now returns.
        /// </summary>
        public void OpenParentLineFilter()
        {
            var filterSettings = new FilterOptionSettingsWrapper(FilterOptionSettingsWrapper.ConvertFromFilterSettingsWrapperToModel(GradingFamily.FilterOptionSettings));
            var filterResult = Autodesk.AutoCAD.ApplicationServices.Core.Application.ShowModalWindow(new FeatureLineFilterWindow(filterSettings, false, false));
            if (filterResult == true)
            {
                GradingFamily.ParentFeatureLines.Clear();
                
                GradingFamily.FilterOptionSettings = filterSettings;

                FilterOptionSettingsWrapper.UpdateFilterSettingsModel(GradingFamily.FilterOptionSettings);
                var filteredLines = AutoGrader.GetFeatureLinesUsingFilter(GradingFamily.FilterOptionSettings, GradingFamily.FamilyGuid, GradingFamily.FamilyName, false);
                GradingFamily.ParentFeatureLines = filteredLines;
                // As in SelectParentFeatureLinesFromDrawing, a single matching line sets MaxRange
                // to its 2D length truncated to two decimals, and any other count sets it to 0.
                if (GradingFamily.ParentFeatureLines.Count == 1 && filteredLines.Count == 1)
                {
                    var fId = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.GetObjectId(false, filteredLines[0], 0);
                    using (var fl = fId.GetObject(OpenMode.ForRead) as FeatureLine)
                    {
                        GradingFamily.MaxRange = Math.Truncate(fl.Length2D * 100) / 100;
                    }
                }
                else
                {
                    GradingFamily.MaxRange = 0;
                }

                // Station objects are rebuilt from the filtered lines and regenerated with NaN
                // bounds for Full or the user range for Range, and the count is recomputed last
                // because it reads those objects.
                GradingFamily.StationOptionSettings.ParentLineStationObjects = StationOptionSettingsWrapper.CreateListOfParentLineStationObjects(GradingFamily, filteredLines);


                if (GradingFamily.SelectedStationingOption == StationingSelectionEnum.Full)
                {
                    GradingFamily.StationOptionSettings.ParentLineStationObjects = AutoGrader.GetParentLineStationObjects(GradingFamily.StationOptionSettings, double.NaN, double.NaN);
                }
                else
                {
                    GradingFamily.StationOptionSettings.ParentLineStationObjects = AutoGrader.GetParentLineStationObjects(GradingFamily.StationOptionSettings, GradingFamily.MinRange, GradingFamily.MaxRange);
                }
                GradingFamily.LinesToCreateCount = GradingFamilyWrapper.UpdateTemplateLineCount(GradingFamily.SelectedStationingOption, GradingFamily.MinRange, GradingFamily.MaxRange, GradingFamily.StationOptionSettings, GradingFamily.ChildFeatureLines);
            }
        }
        #endregion  
    }
}
