/*
 * Wraps a GradingFamily model for a WPF view, mirroring its values into properties that notify on
 * change and validating them into a per-property error dictionary behind INotifyDataErrorInfo and
 * CanRun. Changes to stationing, range or the targeted lines rerun static estimators of how many
 * child lines a grading will create. SetUpPreviewImage turns the child lines' anchor links into a
 * tree, each root-to-leaf path into cross-section points, and those into LiveCharts series with
 * fitted axes. ConvertFromGradingFamilyWrapperToModel builds a new model, while UpdateFamilyModel
 * writes back into the wrapped one. Range checks and the preview read the first parent line from
 * the active drawing.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Autocad.Util;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.Settings;
using TELBEZO.C3D.Shared;
using TELBEZO.C3D.Shared.Classes;
using TELBEZO.CIM.AutoGrader.Classes;
using TELBEZO.CIM.AutoGrader.Enums;
using LiveCharts.Wpf;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace TELBEZO.CIM.AutoGrader
{
    /// <summary>
    /// Wrapper class for the Grading Family.
    /// </summary>
    ///
    public class GradingFamilyWrapper : ModelWrapper<GradingFamily>, INotifyDataErrorInfo
    {
        #region Private Variables

        /// <summary>
        /// Series shown by the cross-section preview. SetUpPreviewImage clears or recreates it and
        /// then adds one LineSeries for each anchor path.
        /// </summary>
        private LiveCharts.SeriesCollection _previewSeriesCollection;
        /// <summary>
        /// Axis limits for the preview chart. CalculateGridDimensions sets all four from the
        /// plotted points with one unit of padding on each side, or to fixed fallbacks when no
        /// point has been seen.
        /// </summary>
        private double _minYVal;
        private double _maxYVal;
        private double _maxXVal;
        private double _minXVal;

        private string _familyName;
        private Guid _familyGuid;
        private GradingTypeEnum _gradingType;
        /// <summary>
        /// Handle of the family-level surface. The SelectedSurface validation compares it with the
        /// surface of each child line that uses a surface-based method.
        /// </summary>
        private Handle _selectedSurface;
        private string _selectedSurfaceName;

        private BreaklineSettingsWrapper _breaklineSettings;

        /// <summary>
        /// Handles of the parent feature lines. Range validation and the preview's start elevation
        /// only look at the first entry.
        /// </summary>
        private ObservableCollection<Handle> _parentFeatureLines;
        /// <summary>
        /// Set by the ParentFeatureLines setter whenever a collection is assigned. While it is
        /// true, stationing is forced to Full and both range bounds are set to zero.
        /// </summary>
        private bool _hasMultipleParentLines;

        private FilterSelectionEnum _selectedFilterOption;
        private FilterSettingsWrapper _filterSettings;

        /// <summary>
        /// Stationing mode and range bounds feed the line-count estimators. MinRange and MaxRange
        /// are compared with the first parent line's 2D length in OnPropertyChanged.
        /// </summary>
        private StationingSelectionEnum _selectedStationingOption;
        /// <summary>
        /// Read from the drawing's grading settings in SetDefaultParameterValues.
        /// </summary>
        private Autodesk.Civil.StationDelimiterPositionType _stationDelimiterPosition;
        private double _minRange;
        private double _maxRange;
        private StationOptionSettingsWrapper _stationOptionSettings;

        private GradeExistingSettingsWrapper _gradeExistingSettings;

        /// <summary>
        /// Chooses the estimator branch. CreateNew counts stations on the parent lines, and any
        /// other value counts the selected existing child lines instead.
        /// </summary>
        private LinesToGradeEnum _selectedLinesToGradeOption;
        private FamilySideSelectionEnum _familySelectedSideOption;
        /// <summary>
        /// Stays null when the model has no template. Code that reads it has to check for null
        /// first.
        /// </summary>
        private ChildFeatureLineWrapper _defaultChildLineTemplate;

        private ObservableCollection<ChildFeatureLineWrapper> _childFeatureLines;
        /// <summary>
        /// Estimated number of lines a run will create. It is stored as a double because both
        /// estimators return double.
        /// </summary>
        private double _linesToCreateCount;
        private ObservableCollection<ChildFeatureLineWrapper> _parallelConnectingLines;

        /// <summary>
        /// Handles of existing lines that the perpendicular child lines target. In GradeExisting
        /// mode it is rebuilt from PerpChildFilterOptionSettings whenever the stationing mode or a
        /// range bound changes.
        /// </summary>
        private ObservableCollection<Handle> _selectedChildFeatureLines;

        private FilterSelectionEnum _selectedPerpChildFilterOption;
        private FilterSettingsWrapper _perpChildFilterSettings;

        /// <summary>
        /// Copied to and from the model. Its setter raises no change notification.
        /// </summary>
        private bool _hasBeenRun;

        /// <summary>
        /// Maps a property name to its distinct error messages. Only AddError and RemoveError write
        /// to it, and each real change goes through OnErrorsChanged.
        /// </summary>
        private readonly Dictionary<string, List<string>> _errors = new Dictionary<string, List<string>>();

        /// <summary>
        /// INotifyDataErrorInfo event, raised from OnErrorsChanged with the name of the affected
        /// property.
        /// </summary>
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        /// <summary>
        /// True when no error list holds a message. InitializeSimpleProperties sets it first, and
        /// OnErrorsChanged toggles it after that.
        /// </summary>
        private bool _canRun;

        #endregion Private Variables

        #region Constructor

        /// <summary>
        /// The body is empty, so all state comes from the base constructor and the Initialize
        /// overrides below.
        /// </summary>
        public GradingFamilyWrapper(GradingFamily model) : base(model)
        {
        }

        #endregion Constructor

        #region Initialization

        /// <summary>
        /// Copies scalar values through the public setters, so their side effects run too.
        /// FamilyName is trimmed and validated, SelectedSurface is checked against child lines, and
        /// the range setters re-parse and validate when a value differs from the current field.
        /// Setters that need StationOptionSettings, ChildFeatureLines or ParentFeatureLines check
        /// them for null first.
        /// </summary>
        protected override void InitializeSimpleProperties(GradingFamily model)
        {
            // Trim is called on the incoming value, so the model must carry a non-null FamilyName.
            // A name made only of spaces becomes empty and is flagged.
            this.FamilyName = model.FamilyName;
            this.FamilyGuid = model.FamilyGuid;
            this.GradingType = model.GradingType;
            // The SelectedSurface check loops over ChildFeatureLines only when that collection
            // exists and has entries.
            this.SelectedSurface = model.SelectedSurface;
            this.SelectedFilterOption = model.SelectedFilterOption;
            // The setter does nothing when the model value equals the field's current value. It
            // recounts lines only once StationOptionSettings exists.
            this.SelectedStationingOption = model.SelectedStationingOption;
            // This reaches validation through MinRangeString only when the value differs from the
            // current field. A zero range on a fresh wrapper is therefore not checked here.
            this.MinRange = model.MinRange;
            this.MaxRange = model.MaxRange;
            this.SelectedLinesToGradeOption = model.SelectedLinesToGradeOption;
            this.FamilySelectedSideOption = model.FamilySelectedSideOption;
            this.SelectedPerpChildFilterOption = model.SelectedPerpChildFilterOption;
            this.HasBeenRun = model.HasBeenRun;
            this.CanRun = true;
        }

        /// <summary>
        /// Creates empty collections first so that setters and SetUpPreviewImage never see null. It
        /// then wraps the model's child and parallel lines, adopts the model's handle collections,
        /// and rebuilds the preview once everything is in place.
        /// </summary>
        protected override void InitializeCollectionProperties(GradingFamily model)
        {
            this.PreviewSeriesCollection = new LiveCharts.SeriesCollection();
            // ChildFeatureLines must be assigned before ParentFeatureLines on the next line. That
            // setter calls SetUpPreviewImage, which enumerates ChildFeatureLines.
            this.ChildFeatureLines = new ObservableCollection<ChildFeatureLineWrapper>();
            // Assigning an empty collection here also rebuilds the preview and sets
            // HasMultipleParentLines to false.
            this.ParentFeatureLines = new ObservableCollection<Handle>();
            this.ParallelConnectingLines = new ObservableCollection<ChildFeatureLineWrapper>();
            this.SelectedChildFeatureLines = new ObservableCollection<Handle>();

            if (model.ChildFeatureLines != null)
            {
                foreach (var childFeature in model.ChildFeatureLines)
                {
                    // Each wrapper receives this family as its parent reference.
                    ChildFeatureLineWrapper childLine = new ChildFeatureLineWrapper(childFeature, this);
                    this.ChildFeatureLines.Add(childLine);
                }

                // Anchor options are updated in a second pass, which runs only after every model
                // line has been wrapped and added to ChildFeatureLines.
                foreach (ChildFeatureLineWrapper childFeatureWrapper in ChildFeatureLines)
                {
                    childFeatureWrapper.UpdateAnchorOptions(childFeatureWrapper);
                }
            }

            if (model.ParallelConnectingLines != null)
            {
                foreach (var parallelLine in model.ParallelConnectingLines)
                {
                    // Parallel connecting lines also get this family as parent, but no anchor pass
                    // runs for them.
                    ChildFeatureLineWrapper parallelLineWrapper = new ChildFeatureLineWrapper(parallelLine, this);
                    this.ParallelConnectingLines.Add(parallelLineWrapper);
                }
            }

            if (model.ParentFeatureLines != null)
            {
                // The model's collection instance is adopted as it is, so the wrapper and the
                // model hold the same collection. The setter reruns the preview and the
                // multiple-parent check.
                this.ParentFeatureLines = model.ParentFeatureLines;
            }
            if (model.SelectedChildFeatureLines != null)
            {
                // Here too the model's collection instance is shared rather than copied into a new
                // collection.
                this.SelectedChildFeatureLines = model.SelectedChildFeatureLines;
            }
            // Rebuilds the preview now that both child and parent lines are complete.
            SetUpPreviewImage();
        }

        /// <summary>
        /// Ensures the nested settings objects exist and wraps them. Missing BreaklineSettings and
        /// StationOptionSettings are created on the model itself. A missing PerpChildFilterSettings
        /// gets a fresh FilterSettings that only the wrapper holds until the model is written back.
        /// </summary>
        protected override void InitializeComplexProperties(GradingFamily model)
        {
            if (model.BreaklineSettings == null)
            {
                // The new settings object is stored on the model before it is wrapped, so the
                // model no longer has a null here.
                model.BreaklineSettings = new BreaklineSettings();
            }
            this.BreaklineSettings = new BreaklineSettingsWrapper(model.BreaklineSettings);
            this.FilterSettings = new FilterSettingsWrapper(model.FilterSettings);

            if (model.StationOptionSettings == null)
            {
                model.StationOptionSettings = new StationOptionSettings();
            }
            this.StationOptionSettings = new StationOptionSettingsWrapper(model.StationOptionSettings);

            // Left null when the model has no template. SelectedLinesToGradeOption checks for null
            // before filling in its defaults.
            if (model.DefaultChildLineTemplate != null)
            {
                this.DefaultChildLineTemplate = new ChildFeatureLineWrapper(model.DefaultChildLineTemplate, this);
            }

            this.GradeExistingSettings = new GradeExistingSettingsWrapper(model.GradeExistingSettings);
            if (model.PerpChildFilterSettings == null)
            {
                this.PerpChildFilterOptionSettings = new FilterSettingsWrapper(new TELBEZO.C3D.Shared.Classes.FilterSettings());
            }
            else
            {
                this.PerpChildFilterOptionSettings = new FilterSettingsWrapper(model.PerpChildFilterSettings);
            }

            // Needs an active Civil document, because it reads the drawing's grading settings.
            SetDefaultParameterValues();
        }

        #endregion Initialization

        public LiveCharts.SeriesCollection PreviewSeriesCollection
        {
            get => _previewSeriesCollection;
            set
            {
                _previewSeriesCollection = value;
                RaisePropertyChanged("PreviewSeriesCollection");
            }
        }

        /// <summary>
        /// Written only by CalculateGridDimensions. Each assignment raises a change notification.
        /// </summary>
        public double MinYVal
        {
            get { return _minYVal; }
            set
            {
                _minYVal = value;
                RaisePropertyChanged("MinYVal");
            }
        }

        public double MaxYVal
        {
            get { return _maxYVal; }
            set
            {
                _maxYVal = value;
                RaisePropertyChanged("MaxYVal");
            }
        }

        public double MinXVal
        {
            get { return _minXVal; }
            set
            {
                _minXVal = value;
                RaisePropertyChanged("MinXVal");
            }
        }

        public double MaxXVal
        {
            get { return _maxXVal; }
            set
            {
                _maxXVal = value;
                RaisePropertyChanged("MaxXVal");
            }
        }

        #region Grading Family Wrapper Properties

        /// <summary>
        ///  Name of the Grading Family
        /// </summary>
        public string FamilyName
        {
            get
            {
                return _familyName;
            }
            // Goes through OnPropertyChanged rather than RaisePropertyChanged, so every assignment
            // also reruns the empty-name check on the trimmed value.
            set
            {
                _familyName = value.Trim();
                OnPropertyChanged("FamilyName");
            }
        }

        /// <summary>
        /// GUID of the Grading Family
        /// </summary>
        public Guid FamilyGuid
        {
            get
            {
                return _familyGuid;
            }
            // Plain setter with no change notification and no validation.
            set
            {
                _familyGuid = value;
            }
        }

        /// <summary>
        /// Grading Type for the Family (Options are Normal, Perpendicular, Template Insertion.)
        /// </summary>
        public GradingTypeEnum GradingType
        {
            get
            {
                return _gradingType;
            }
            // Only GradingType is announced here. The preview anchors and the line counts pick up
            // the new type the next time SetUpPreviewImage or a stationing or range setter runs.
            set
            {
                _gradingType = value;
                RaisePropertyChanged("GradingType");
            }
        }

        /// <summary>
        /// Helper string to display the Grading Type within the View
        /// </summary>
        public string GradingTypeString
        {
            // Computed on every read from GradingType. Any value other than the three listed
            // returns an empty string.
            get
            {
                switch (GradingType)
                {
                    case GradingTypeEnum.Normal:
                        return "Normal";
                    case GradingTypeEnum.Perpendicular:
                        return "Perpendicular";
                    case GradingTypeEnum.TemplateInsertion:
                        return "Insert Template";
                    default:
                        return "";
                }
            }
        }

        public Handle SelectedSurface
        {
            get
            {
                return _selectedSurface;
            }
            // Routed through OnPropertyChanged, which flags the surface when a surface-based child
            // line uses the same handle.
            set
            {
                _selectedSurface = value;
                OnPropertyChanged("SelectedSurface");
            }
        }

        public string SelectedSurfaceName
        {
            get
            {
                return _selectedSurfaceName;
            }
            // Plain setter with no notification. Neither conversion method writes this value to
            // the model.
            set
            {
                _selectedSurfaceName = value;
            }
        }

        /// <summary>
        /// All the settings associated with the break lines functionality
        /// </summary>
        public BreaklineSettingsWrapper BreaklineSettings
        {
            get
            {
                return _breaklineSettings;
            }
            set
            {
                _breaklineSettings = value;
                RaisePropertyChanged("BreaklineSettings");
            }
        }

        /// <summary>
        /// List of the user-selected parent Feature Lines
        /// </summary>
        public ObservableCollection<Handle> ParentFeatureLines
        {
            get
            {
                return _parentFeatureLines;
            }
            // Only assigning a collection triggers the preview rebuild and the multiple-parent
            // check; adding handles to the existing collection does not. With more than one
            // parent, stationing is forced to Full here and again inside the
            // HasMultipleParentLines setter, which also zeroes the range.
            set
            {
                _parentFeatureLines = value;
                RaisePropertyChanged("ParentFeatureLines");
                SetUpPreviewImage();
                // Example: two parents give HasMultipleParentLines true, Full stationing and both
                // bounds at 0. One parent or none sets the flag false and leaves the range as it
                // was.
                if (ParentFeatureLines.Count > 1)
                {
                    HasMultipleParentLines = true;
                    SelectedStationingOption = StationingSelectionEnum.Full;
                }
                else
                {
                    HasMultipleParentLines = false;
                }
            }
        }

        public bool HasMultipleParentLines
        {
            get
            {
                return _hasMultipleParentLines;
            }
            // Setting true forces Full stationing and zeroes both bounds. Setting false changes
            // nothing else.
            set
            {
                _hasMultipleParentLines = value;
                RaisePropertyChanged("HasMultipleParentLines");
                // Zeroing goes through the MinRange and MaxRange setters, which act only when a
                // value changes. Each real change re-parses through the string setter, revalidates
                // and recounts.
                if (HasMultipleParentLines)
                {
                    SelectedStationingOption = StationingSelectionEnum.Full;
                    MinRange = 0;
                    MaxRange = 0;
                }
            }
        }

        /// <summary>
        /// Selected Child Feature Line Filter Option for Gradings.  ManualSelect or FilterSelect.
        /// </summary>
        public FilterSelectionEnum SelectedFilterOption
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
        /// Settings associated with the Filter Option, used to collect which lines, layers, styles, etc. have been selected for filtering.
        /// </summary>
        public FilterSettingsWrapper FilterSettings
        {
            get
            {
                return _filterSettings;
            }
            set
            {
                _filterSettings = value;
                RaisePropertyChanged("FilterSettings");
            }
        }

        /// <summary>
        /// The selected Station option for the Grading Family
        /// </summary>
        public StationingSelectionEnum SelectedStationingOption
        {
            get
            {
                return _selectedStationingOption;
            }
            // On a real change it refreshes the targeted lines and the estimate. Perpendicular
            // families in GradeExisting mode re-collect their child handles first. Template
            // insertion re-filters the parent station objects for the new mode before counting.
            set
            {
                // Assigning the same mode again does nothing, so the refresh below runs only on an
                // actual change.
                if (_selectedStationingOption != value)
                {
                    _selectedStationingOption = value;
                    RaisePropertyChanged("SelectedStationingOption");
                    // Without station settings nothing can be counted, so only the notification
                    // goes out.
                    if (StationOptionSettings != null)
                    {
                        // Normal gradings match neither branch and keep their current
                        // LinesToCreateCount.
                        if (GradingType == GradingTypeEnum.Perpendicular)
                        {
                            // In GradeExisting mode the targeted lines are collected again before
                            // counting, because the perpendicular estimate counts them directly.
                            if (SelectedLinesToGradeOption == LinesToGradeEnum.GradeExisting)
                            {
                                FilterObjectUpdater filterUpdater = new FilterObjectUpdater();
                                // Asks FilterObjectUpdater to refresh the filter model's object
                                // lists for feature lines, polylines, lines and arcs.
                                filterUpdater.UpdateFilterObjects(PerpChildFilterOptionSettings.Model, new List<Type>() { typeof(FeatureLine), typeof(Autodesk.AutoCAD.DatabaseServices.Polyline), typeof(Autodesk.AutoCAD.DatabaseServices.Line), typeof(Autodesk.AutoCAD.DatabaseServices.Arc) }, false);
                                // A new wrapper is built over the same model, which replaces the
                                // property and raises its change notification.
                                PerpChildFilterOptionSettings = new FilterSettingsWrapper(PerpChildFilterOptionSettings.Model);
                                // Manual picks come first, then filter matches. Concat keeps
                                // duplicates, so a handle in both lists appears twice.
                                var childHandles = new ObservableCollection<Handle>(PerpChildFilterOptionSettings.ManuallySelectedFeatureLines.Concat(PerpChildFilterOptionSettings.FilterSelectedFeatureLines).ToList());
                                // Assigned before the next call, so the wrapper handed to
                                // CheckIfSoute already holds the combined list. The result of that
                                // call then replaces it.
                                SelectedChildFeatureLines = childHandles;
                                SelectedChildFeatureLines = AutoGrader.CheckIfSoute(this);
                            }
                            // The estimate takes every input as an argument.
                            // UpdatePerpendicularLineCount explains how each mode is counted.
                            LinesToCreateCount = UpdatePerpLineCount(SelectedStationingOption, MinRange, MaxRange, StationOptionSettings, ParentFeatureLines, ChildFeatureLines, SelectedLinesToGradeOption, SelectedChildFeatureLines);
                        }
                        else if (GradingType == GradingTypeEnum.TemplateInsertion)
                        {
                            // Full stationing passes NaN for both bounds, while any other mode
                            // passes MinRange and MaxRange. The returned station objects replace
                            // ParentLineStationObjects.
                            if (SelectedStationingOption == StationingSelectionEnum.Full)
                            {
                                StationOptionSettings.ParentLineStationObjects = AutoGrader.FilterAndSetOffsetOnStationObjects(StationOptionSettings, double.NaN, double.NaN);
                            }
                            else
                            {
                                StationOptionSettings.ParentLineStationObjects = AutoGrader.FilterAndSetOffsetOnStationObjects(StationOptionSettings, MinRange, MaxRange);
                            }
                            // Counting has to follow the re-filtering above, because
                            // UpdateParallelLineCount reads ParentLineStationObjects.
                            LinesToCreateCount = UpdateTemplateLineCount(SelectedStationingOption, MinRange, MaxRange, StationOptionSettings, ChildFeatureLines);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Grading Station Delimiter Character
        /// </summary>
        public Autodesk.Civil.StationDelimiterPositionType StationDelimiterPosition
        {
            get
            {
                return _stationDelimiterPosition;
            }
            set
            {
                _stationDelimiterPosition = value;
                RaisePropertyChanged("StationDelimiterPosition");
            }
        }

        /// <summary>
        /// Min range for a range type of Station creation
        /// </summary>
        public double MinRange
        {
            get
            {
                return _minRange;
            }
            // Only a changed value is stored. It is then written back through MinRangeString,
            // which re-parses its text form, validates both bounds and refreshes the counts. All
            // range side effects live in the string setter.
            set
            {
                if (_minRange != value)
                {
                    _minRange = value;
                    RaisePropertyChanged("MinRange");
                    // Example: 12.5 becomes the text "12.5", which parses back to 12.5. The
                    // MinRangeString case in OnPropertyChanged then re-checks both bounds.
                    MinRangeString = MinRange.ToString();
                }
            }
        }

        public string MinRangeString
        {
            get
            {
                return _minRange.ToString();
            }
            // Accepts free text from the view. There is no change check, so every assignment
            // validates and recounts even when the number is the same. The refresh that follows
            // matches the one in SelectedStationingOption, with the new lower bound.
            set
            {
                // Text with no digits leaves an empty string, and double.Parse then throws a
                // FormatException before the field changes.
                _minRange = StringDecomposition(value);
                // Goes through OnPropertyChanged, so the range errors are rebuilt before the
                // counts are refreshed.
                OnPropertyChanged("MinRangeString");
                if (StationOptionSettings != null)
                {
                    if (GradingType == GradingTypeEnum.Perpendicular)
                    {
                        if (SelectedLinesToGradeOption == LinesToGradeEnum.GradeExisting)
                        {
                            FilterObjectUpdater filterUpdater = new FilterObjectUpdater();
                            filterUpdater.UpdateFilterObjects(PerpChildFilterOptionSettings.Model, new List<Type>() { typeof(FeatureLine), typeof(Autodesk.AutoCAD.DatabaseServices.Polyline), typeof(Autodesk.AutoCAD.DatabaseServices.Line), typeof(Autodesk.AutoCAD.DatabaseServices.Arc) }, false);
                            PerpChildFilterOptionSettings = new FilterSettingsWrapper(PerpChildFilterOptionSettings.Model);
                            var childHandles = new ObservableCollection<Handle>(PerpChildFilterOptionSettings.ManuallySelectedFeatureLines.Concat(PerpChildFilterOptionSettings.FilterSelectedFeatureLines).ToList());
                            SelectedChildFeatureLines = childHandles;
                            SelectedChildFeatureLines = AutoGrader.CheckIfSoute(this);
                        }
                        LinesToCreateCount = UpdatePerpLineCount(SelectedStationingOption, MinRange, MaxRange, StationOptionSettings, ParentFeatureLines, ChildFeatureLines, SelectedLinesToGradeOption, SelectedChildFeatureLines);
                    }
                    else if (GradingType == GradingTypeEnum.TemplateInsertion)
                    {
                        if (SelectedStationingOption == StationingSelectionEnum.Full)
                        {
                            StationOptionSettings.ParentLineStationObjects = AutoGrader.FilterAndSetOffsetOnStationObjects(StationOptionSettings, double.NaN, double.NaN);
                        }
                        else
                        {
                            StationOptionSettings.ParentLineStationObjects = AutoGrader.FilterAndSetOffsetOnStationObjects(StationOptionSettings, MinRange, MaxRange);

                        }
                        LinesToCreateCount = UpdateTemplateLineCount(SelectedStationingOption, MinRange, MaxRange, StationOptionSettings, ChildFeatureLines);
                    }
                }
            }
        }

        /// <summary>
        /// Max range for a range type of Station creation
        /// </summary>
        public double MaxRange
        {
            get
            {
                return _maxRange;
            }
            // Mirrors MinRange for the upper bound: it stores only a changed value and then routes
            // it through MaxRangeString for parsing, validation and recounting.
            set
            {
                if (_maxRange != value)
                {
                    _maxRange = value;
                    RaisePropertyChanged("MaxRange");
                    MaxRangeString = MaxRange.ToString();
                }
            }
        }

        public string MaxRangeString
        {
            get
            {
                return _maxRange.ToString();
            }
            // Accepts free text for the upper bound with no change check. It parses with
            // StringDecomposition, validates both bounds through OnPropertyChanged, then refreshes
            // the targeted lines and the estimate as in MinRangeString.
            set
            {
                _maxRange = StringDecomposition(value);
                OnPropertyChanged("MaxRangeString");
                if (StationOptionSettings != null)
                {
                    if (GradingType == GradingTypeEnum.Perpendicular)
                    {
                        if (SelectedLinesToGradeOption == LinesToGradeEnum.GradeExisting)
                        {
                            FilterObjectUpdater filterUpdater = new FilterObjectUpdater();
                            filterUpdater.UpdateFilterObjects(PerpChildFilterOptionSettings.Model, new List<Type>() { typeof(FeatureLine), typeof(Autodesk.AutoCAD.DatabaseServices.Polyline), typeof(Autodesk.AutoCAD.DatabaseServices.Line), typeof(Autodesk.AutoCAD.DatabaseServices.Arc) }, false);
                            PerpChildFilterOptionSettings = new FilterSettingsWrapper(PerpChildFilterOptionSettings.Model);
                            var childHandles = new ObservableCollection<Handle>(PerpChildFilterOptionSettings.ManuallySelectedFeatureLines.Concat(PerpChildFilterOptionSettings.FilterSelectedFeatureLines).ToList());
                            SelectedChildFeatureLines = childHandles;
                            SelectedChildFeatureLines = AutoGrader.CheckIfSoute(this);
                        }
                        LinesToCreateCount = UpdatePerpLineCount(SelectedStationingOption, MinRange, MaxRange, StationOptionSettings, ParentFeatureLines, ChildFeatureLines, SelectedLinesToGradeOption, SelectedChildFeatureLines);
                    }
                    else if (GradingType == GradingTypeEnum.TemplateInsertion)
                    {
                        if (SelectedStationingOption == StationingSelectionEnum.Full)
                        {
                            StationOptionSettings.ParentLineStationObjects = AutoGrader.FilterAndSetOffsetOnStationObjects(StationOptionSettings, double.NaN, double.NaN);
                        }
                        else
                        {
                            StationOptionSettings.ParentLineStationObjects = AutoGrader.FilterAndSetOffsetOnStationObjects(StationOptionSettings, MinRange, MaxRange);

                        }

                        LinesToCreateCount = UpdateTemplateLineCount(SelectedStationingOption, MinRange, MaxRange, StationOptionSettings, ChildFeatureLines);
                    }
                }
            }
        }

        /// <summary>
        /// All the Station and Offset Settings for the Grading Family.
        /// </summary>
        public StationOptionSettingsWrapper StationOptionSettings
        {
            get
            {
                return _stationOptionSettings;
            }
            set
            {
                _stationOptionSettings = value;
                RaisePropertyChanged("StationOptionSettings");
            }
        }

        /// <summary>
        /// All of the Grade Existing Settings for the Grading Family.
        /// </summary>
        public GradeExistingSettingsWrapper GradeExistingSettings
        {
            get
            {
                return _gradeExistingSettings;
            }
            set
            {
                _gradeExistingSettings = value;
                RaisePropertyChanged("GradeExistingSettings");
            }
        }

        public LinesToGradeEnum SelectedLinesToGradeOption
        {
            get
            {
                return _selectedLinesToGradeOption;
            }
            // Besides storing the option, this tells each child line to refresh, and in CreateNew
            // mode it fills blank fields of the default child-line template from user settings.
            set
            {
                _selectedLinesToGradeOption = value;
                RaisePropertyChanged("SelectedLinesToGradeOption");
                // Each child line raises SelectedLineTypeOption and HasErrors notifications. The
                // child's own OnPropertyChanged also runs for HasErrors.
                if (ChildFeatureLines != null)
                {
                    foreach (ChildFeatureLineWrapper item in ChildFeatureLines)
                    {
                        item.RaisePropertyChanged("SelectedLineTypeOption");
                        item.OnPropertyChanged("HasErrors");
                    }
                }
                // Only CreateNew fills defaults, and only fields holding exactly an empty string
                // are replaced from UserSettings.Default. A null Style, Layer or Site is left as
                // it is. Example: a template with Layer set and Style empty receives only the
                // default style.
                if (SelectedLinesToGradeOption == LinesToGradeEnum.CreateNew && DefaultChildLineTemplate != null)
                {
                    if (DefaultChildLineTemplate.Style == "")
                    {
                        DefaultChildLineTemplate.Style = UserSettings.Default.FeatureLineStyle;
                    }
                    if (DefaultChildLineTemplate.Layer == "")
                    {
                        DefaultChildLineTemplate.Layer = UserSettings.Default.FeatureLineLayer;
                    }
                    if (DefaultChildLineTemplate.Site == "")
                    {
                        DefaultChildLineTemplate.Site = UserSettings.Default.FeatureLineSite;
                    }
                }
            }
        }

        /// <summary>
        /// Family level Side Selection.  Perpindicular line creation and end conditions will be drawn from the Left or Right side of the selected side for all child line creations.
        /// </summary>
        public FamilySideSelectionEnum FamilySelectedSideOption
        {
            get
            {
                return _familySelectedSideOption;
            }
            set
            {
                _familySelectedSideOption = value;
                RaisePropertyChanged("FamilySelectedSideOption");
            }
        }

        /// <summary>
        /// Default Child Line Settings that are used when Child Lines are created New and grouped into new Template Insertion Grading
        /// </summary>
        public ChildFeatureLineWrapper DefaultChildLineTemplate
        {
            get
            {
                return _defaultChildLineTemplate;
            }
            set
            {
                _defaultChildLineTemplate = value;
                RaisePropertyChanged("DefaultChildLineTemplate");
            }
        }

        /// <summary>
        /// List of the Child Feature Lines to create or Label
        /// </summary>
        public ObservableCollection<ChildFeatureLineWrapper> ChildFeatureLines
        {
            get
            {
                return _childFeatureLines;
            }
            // Uses OnPropertyChanged, so assigning a collection re-checks whether any child line
            // has errors. Adding to the existing collection does not.
            set
            {
                _childFeatureLines = value;
                OnPropertyChanged("ChildFeatureLines");
            }
        }

        /// <summary>
        /// The amount of child lines to create based on the settings provided.
        /// </summary>
        public double LinesToCreateCount
        {
            get
            {
                return _linesToCreateCount;
            }
            // Within this class, only the stationing and range setters write this value, after
            // they call an estimator.
            set
            {
                _linesToCreateCount = value;
                RaisePropertyChanged("LinesToCreateCount");
            }
        }

        /// <summary>
        /// Parallel connecting lines for grading child lines.  These lines will be perpindicular to the parallel child line creation direction.
        /// </summary>
        public ObservableCollection<ChildFeatureLineWrapper> ParallelConnectingLines
        {
            get
            {
                return _parallelConnectingLines;
            }
            set
            {
                _parallelConnectingLines = value;
                RaisePropertyChanged("ParallelConnectingLines");
            }
        }

        /// <summary>
        /// List of the Feature Lines in the Drawing selected to be targeted by the Perpindicular Child Lines.
        /// </summary>
        public ObservableCollection<Handle> SelectedChildFeatureLines
        {
            get
            {
                return _selectedChildFeatureLines;
            }
            // The stationing and range setters replace this twice in a row: first with the
            // combined filter handles, then with CheckIfSoute's result.
            set
            {
                _selectedChildFeatureLines = value;
                RaisePropertyChanged("SelectedChildFeatureLines");
            }
        }

        public FilterSelectionEnum SelectedPerpChildFilterOption
        {
            get
            {
                return this._selectedPerpChildFilterOption;
            }
            set
            {
                this._selectedPerpChildFilterOption = value;
                RaisePropertyChanged("SelectedPerpChildFilterOption");
            }
        }

        public FilterSettingsWrapper PerpChildFilterOptionSettings
        {
            get
            {
                return _perpChildFilterSettings;
            }
            set
            {
                _perpChildFilterSettings = value;
                RaisePropertyChanged("PerpChildFilterOptionSettings");
            }
        }

        public bool HasBeenRun
        {
            get
            {
                return _hasBeenRun;
            }
            set
            {
                _hasBeenRun = value;
            }
        }

        #endregion Grading Family Wrapper Properties

        #region Errors

        /// <summary>
        /// Creates the list for a new property name, then adds the message only if that exact text
        /// is not already stored. Repeated validation therefore neither grows the list nor raises
        /// ErrorsChanged again. Example: adding the same range error twice leaves one entry and
        /// fires one notification.
        /// </summary>
        internal void AddError(string propertyName, string error)
        {
            if (!this._errors.ContainsKey(propertyName))
                this._errors[propertyName] = new List<string>();

            if (!this._errors[propertyName].Contains(error))
            {
                this._errors[propertyName].Add(error);
                this.OnErrorsChanged(propertyName);
            }
        }

        /// <summary>
        /// Drops every message for the property at once. A name with no entry raises nothing.
        /// OnPropertyChanged calls this before re-checking, so a property's errors reflect only its
        /// latest check.
        /// </summary>
        internal void RemoveError(string propertyName)
        {
            if (this._errors.ContainsKey(propertyName))
            {
                this._errors.Remove(propertyName);
                this.OnErrorsChanged(propertyName);
            }
        }

        /// <summary>
        /// Called only when the dictionary actually changed. It raises ErrorsChanged for the
        /// property, re-announces HasErrors and sets CanRun to the opposite of HasErrors. A single
        /// stored message anywhere therefore disables running until it is removed.
        /// </summary>
        private void OnErrorsChanged(string propertyName)
        {
            ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));
            RaisePropertyChanged("HasErrors");
            if (HasErrors)
            {
                CanRun = false;
            }
            else
            {
                CanRun = true;
            }
        }

        /// <summary>
        /// Returns the stored list for a property name. A null name returns null, so object-level
        /// errors are never reported. A name with no entry also returns null, because TryGetValue
        /// overwrites errorsForName with null when the key is missing.
        /// </summary>
        public IEnumerable GetErrors(string propertyName)
        {
            List<string> errorsForName = new List<string>();
            if (propertyName != null)
            {
                this._errors.TryGetValue(propertyName, out errorsForName);
                return errorsForName;
            }
            return null;
        }

        public bool HasErrors
        {
            get
            {
                // True when any stored list holds at least one message. If enumerating the
                // dictionary throws, the empty catch falls through and the getter returns true.
                try
                {
                    var t = (_errors.Values.FirstOrDefault(r => r.Count > 0) != null) ? true : false;
                    return t;
                }
                catch { }
                return true;
            }
        }

        public bool CanRun
        {
            get
            {
                return _canRun;
            }
            // Raises only on an actual change, so repeated OnErrorsChanged calls with the same
            // outcome stay quiet.
            set
            {
                if (_canRun != value)
                {
                    _canRun = value;
                    RaisePropertyChanged("CanRun");
                }
            }
        }

        #endregion Errors

        /// <summary>
        /// Used to determine if a new Error should be applied or an existing error should be removed based off of the provided parameter.
        /// </summary>
        /// <param name="name">The name of the string Property to be used when adding or removing an error</param>
        public void OnPropertyChanged(string name)
        {
            // Every name passed here is first announced, then its case clears and re-derives its
            // errors. Only FamilyName, SelectedSurface, MinRangeString, MaxRangeString and
            // ChildFeatureLines have cases; any other name is only raised.
            RaisePropertyChanged(name);
            switch (name)
            {
                #region Grading Family Name

                case "FamilyName":
                    {
                        // Cleared first so that a corrected name loses its old error. The setter
                        // has already trimmed the name, so a name of only spaces arrives empty
                        // here and fails.
                        RemoveError(nameof(FamilyName));
                        if (string.IsNullOrEmpty(FamilyName))
                        {
                            AddError(nameof(FamilyName), GradingFamilyErrors.NoGradingFamilyError);
                        }
                        break;
                    }

                #endregion Grading Family Name

                #region Surfaces

                case "SelectedSurface":
                    {
                        // A child line whose method targets a surface (DistanceToSurface or
                        // SlopeToSurface) must not use the family's own surface, compared by
                        // Handle equality. Each clash calls AddError, but the duplicate check
                        // stores the message only once.
                        RemoveError(nameof(SelectedSurface));
                        if (ChildFeatureLines != null && ChildFeatureLines.Count > 0)
                        {
                            foreach (ChildFeatureLineWrapper childLine in ChildFeatureLines)
                            {
                                if ((childLine.SelectedMethod == MethodSelectionEnum.DistanceToSurface || childLine.SelectedMethod == MethodSelectionEnum.SlopeToSurface))
                                {
                                    if (childLine.SelectedSurface == SelectedSurface)
                                        AddError(nameof(SelectedSurface), GradingFamilyErrors.DuplicateSurfaceErrror);
                                }
                            }
                        }
                        break;
                    }

                #endregion Surfaces

                #region Station / Offset

                case "MinRangeString":
                    {
                        // Both bound errors are cleared together, because changing either bound
                        // can make an ordering error on the other one appear or go away.
                        RemoveError(nameof(MinRange));
                        RemoveError(nameof(MaxRange));
                        
                        // Checks run only when there is a single parent; with several parents the
                        // range is zeroed elsewhere and not validated here. Only the first handle
                        // is resolved in the active drawing's database and opened for read.
                        if (!HasMultipleParentLines && ParentFeatureLines != null && ParentFeatureLines.Count > 0)
                        {
                            ObjectId lineId = Application.DocumentManager.MdiActiveDocument.Database.GetObjectId(false, ParentFeatureLines[0], 0);
                            using (FeatureLine parentFeature = lineId.GetObject(OpenMode.ForRead) as FeatureLine)
                            {
                                // The out-of-bounds message has the parent's 2D length appended.
                                // Example: on a line with Length2D 100, a MaxRange of 150 adds the
                                // message followed by 100.
                                if (MaxRange > parentFeature.Length2D)
                                {
                                    AddError(nameof(MaxRange), GradingFamilyErrors.MaxRangeOutOfBoundsError + parentFeature.Length2D);
                                }
                                // Ordering and negative-start checks apply only to open lines
                                // whose ends differ. On closed lines, a start above the end
                                // passes, matching the estimators: when minRange is not below
                                // maxRange they count stations at or above the start or at or
                                // below the end.
                                if (!parentFeature.Closed && parentFeature.StartPoint != parentFeature.EndPoint)
                                {
                                    // Example: MinRange 50 and MaxRange 30 on an open line add
                                    // both the MinRange and the MaxRange ordering errors, so each
                                    // field shows a message.
                                    if (MinRange > MaxRange)
                                    {
                                        AddError(nameof(MinRange), GradingFamilyErrors.MinRangeLessThanMaxRangeError);
                                    }
                                    if (MinRange < 0)
                                    {
                                        AddError(nameof(MinRange), GradingFamilyErrors.MinRangeOutOfBoundsError);
                                    }
                                    if(MaxRange < MinRange)
                                    {
                                        AddError(nameof(MaxRange), GradingFamilyErrors.MaxRangeLessThanMinRangeError);
                                    }
                                }
                            }

                        }
                        break;


                    }

                // Runs the same checks as the MinRangeString case, so editing either bound
                // re-validates the pair.
                case "MaxRangeString":
                    {
                        RemoveError(nameof(MinRange));
                        RemoveError(nameof(MaxRange));

                        if (!HasMultipleParentLines && ParentFeatureLines != null && ParentFeatureLines.Count > 0)
                        {
                            ObjectId lineId = Application.DocumentManager.MdiActiveDocument.Database.GetObjectId(false, ParentFeatureLines[0], 0);
                            using (FeatureLine parentFeature = lineId.GetObject(OpenMode.ForRead) as FeatureLine)
                            {
                                if (MaxRange > parentFeature.Length2D)
                                {
                                    AddError(nameof(MaxRange), GradingFamilyErrors.MaxRangeOutOfBoundsError + parentFeature.Length2D);
                                }
                                if (!parentFeature.Closed && parentFeature.StartPoint != parentFeature.EndPoint)
                                {
                                    if (MinRange > MaxRange)
                                    {
                                        AddError(nameof(MinRange), GradingFamilyErrors.MinRangeLessThanMaxRangeError);
                                    }
                                    if (MinRange < 0)
                                    {
                                        AddError(nameof(MinRange), GradingFamilyErrors.MinRangeOutOfBoundsError);
                                    }
                                    if (MaxRange < MinRange)
                                    {
                                        AddError(nameof(MaxRange), GradingFamilyErrors.MaxRangeLessThanMinRangeError);
                                    }
                                }
                            }

                        }
                        break;
                    }
                #endregion Station / Offset

                #region Child Feature Lines

                case "ChildFeatureLines":
                    {
                        // Stores at most one error however many child lines are invalid, because
                        // the inner break stops at the first child that has errors.
                        RemoveError(nameof(ChildFeatureLines));
                        foreach (ChildFeatureLineWrapper childLine in ChildFeatureLines)
                        {
                            if (childLine.HasErrors)
                            {
                                AddError(nameof(ChildFeatureLines), GradingFamilyErrors.ChildLineErrors);
                                break;
                            }
                        }
                        break;
                    }

                    #endregion Child Feature Lines
            }
        }

        #region Static Methods

        /// <summary>
        /// Builds a separate GradingFamily without touching wrapper.Model. Settings objects are
        /// rebuilt field by field and child lines go through ChildFeatureLineWrapper's converter.
        /// ParentFeatureLines and SelectedChildFeatureLines are assigned by reference, so the new
        /// model shares those collections. Preview data, axis limits, LinesToCreateCount,
        /// StationDelimiterPosition, SelectedSurfaceName, CanRun and the errors are not carried
        /// over.
        /// </summary>
        public static GradingFamily ConvertFromGradingFamilyWrapperToModel(GradingFamilyWrapper gradingFamilyWrapper)
        {
            BreaklineSettingsWrapper breaklineSettingsWrapper = gradingFamilyWrapper.BreaklineSettings;
            FilterSettingsWrapper filterSettingsWrapper = gradingFamilyWrapper.FilterSettings;
            StationOptionSettingsWrapper stationOptionSettingsWrapper = gradingFamilyWrapper.StationOptionSettings;
            // Dereferences StationOptionSettings, which InitializeComplexProperties always
            // creates.
            FilterSettingsWrapper stationFilterSettingsWrapper = gradingFamilyWrapper.StationOptionSettings.FilterSettings;
            GradeExistingSettingsWrapper gradeExistingSettingsWrapper = gradingFamilyWrapper.GradeExistingSettings;
            FilterSettingsWrapper perpChildFilterSettingsWrapper = gradingFamilyWrapper.PerpChildFilterOptionSettings;
            // Both line collections are converted before the initializer runs, so it can assign
            // the results directly.
            ObservableCollection<ChildFeatureLine> childFeatureLines = ChildFeatureLineWrapper.ConvertFromChildFeatureLineWrapperCollectionToModel(gradingFamilyWrapper.ChildFeatureLines);
            ObservableCollection<ChildFeatureLine> parallelConnectingLines = ChildFeatureLineWrapper.ConvertFromChildFeatureLineWrapperCollectionToModel(gradingFamilyWrapper.ParallelConnectingLines);

            GradingFamily gradingFamily = new GradingFamily()
            {
                FamilyName = gradingFamilyWrapper.FamilyName,
                FamilyGuid = gradingFamilyWrapper.FamilyGuid,
                GradingType = gradingFamilyWrapper.GradingType,
                SelectedSurface = gradingFamilyWrapper.SelectedSurface,
                BreaklineSettings = new BreaklineSettings()
                {
                    SelectedFamilyDescription = breaklineSettingsWrapper.SelectedFamilyDescription,
                    DescriptionText = breaklineSettingsWrapper.DescriptionText,
                    SelectedBreaklineType = breaklineSettingsWrapper.SelectedBreaklineType,
                    SuppDistanceCheck = breaklineSettingsWrapper.SuppDistanceCheck,
                    SuppDistanceValue = breaklineSettingsWrapper.SuppDistanceValue,
                    SuppMidOrdDistanceValue = breaklineSettingsWrapper.SuppMidOrdDistanceValue,
                    WeedingDistanceCheck = breaklineSettingsWrapper.WeedingDistanceCheck,
                    WeedingAngleCheck = breaklineSettingsWrapper.WeedingAngleCheck,
                    WeedingDistanceValue = breaklineSettingsWrapper.WeedingDistanceValue,
                    WeedingAngleValue = breaklineSettingsWrapper.WeedingAngleValue,
                },
                ParentFeatureLines = gradingFamilyWrapper.ParentFeatureLines,
                SelectedFilterOption = gradingFamilyWrapper.SelectedFilterOption,
                SelectedStationingOption = gradingFamilyWrapper.SelectedStationingOption,
                MinRange = gradingFamilyWrapper.MinRange,
                MaxRange = gradingFamilyWrapper.MaxRange,
                FilterSettings = new TELBEZO.C3D.Shared.Classes.FilterSettings()
                {
                    Layer = filterSettingsWrapper.Layer,
                    LayerDesc = filterSettingsWrapper.LayerDescription,
                    ObjectDesc = filterSettingsWrapper.ObjectDescription,
                    ObjectName = filterSettingsWrapper.Name,
                    ObjectStyle = filterSettingsWrapper.Style,
                    Site = filterSettingsWrapper.Site,
                    FilterSelectedObjects = filterSettingsWrapper.FilterSelectedFeatureLines,
                    ManuallySelectedObjects = filterSettingsWrapper.ManuallySelectedFeatureLines,
                },
                StationOptionSettings = new StationOptionSettings()
                {
                    Intervals = stationOptionSettingsWrapper.Intervals,
                    IncrementFrom = stationOptionSettingsWrapper.IncrementFrom,
                    Vertices = stationOptionSettingsWrapper.Vertices,
                    ParentLineStationObjects = stationOptionSettingsWrapper.ParentLineStationObjects,
                    FuzzFactor = stationOptionSettingsWrapper.FuzzFactor,
                    AddStationsAtIntersections = stationOptionSettingsWrapper.AddStationsAtIntersections,
                    AddStationsBetweenLines = stationOptionSettingsWrapper.AddStationsBetweenLines,
                    IgnoreWhenExceeds = stationOptionSettingsWrapper.IgnoreWhenExceeds,
                    IgnoreDistance = stationOptionSettingsWrapper.IgnoreDistance,
                    FilterSettings = new TELBEZO.C3D.Shared.Classes.FilterSettings()
                    {
                        Layer = stationFilterSettingsWrapper.Layer,
                        LayerDesc = stationFilterSettingsWrapper.LayerDescription,
                        ObjectName = stationFilterSettingsWrapper.Name,
                        ObjectDesc = stationFilterSettingsWrapper.ObjectDescription,
                        ObjectStyle = stationFilterSettingsWrapper.Style,
                        Site = stationFilterSettingsWrapper.Site,
                        FilterSelectedObjects = stationFilterSettingsWrapper.FilterSelectedFeatureLines,
                        ManuallySelectedObjects = stationFilterSettingsWrapper.ManuallySelectedFeatureLines,
                    }
                },
                GradeExistingSettings = new GradeExistingSettings()
                {
                    SelectedMeasureOption = gradeExistingSettingsWrapper.SelectedMeasureOption,
                    IntersectionFuzzFactor = gradeExistingSettingsWrapper.IntersectionFuzzFactor,
                    EditPIPoints = gradeExistingSettingsWrapper.EditPIPoints,
                },
                SelectedLinesToGradeOption = gradingFamilyWrapper.SelectedLinesToGradeOption,
                FamilySelectedSideOption = gradingFamilyWrapper.FamilySelectedSideOption,
                ChildFeatureLines = childFeatureLines,
                DefaultChildLineTemplate = ChildFeatureLineWrapper.ConvertFromChildFeatureLineWrapperToModel(gradingFamilyWrapper.DefaultChildLineTemplate),
                ParallelConnectingLines = parallelConnectingLines,
                SelectedChildFeatureLines = gradingFamilyWrapper.SelectedChildFeatureLines,
                SelectedPerpChildFilterOption = gradingFamilyWrapper.SelectedPerpChildFilterOption,
                PerpChildFilterSettings = new TELBEZO.C3D.Shared.Classes.FilterSettings()
                {
                    Layer = perpChildFilterSettingsWrapper.Layer,
                    LayerDesc = perpChildFilterSettingsWrapper.LayerDescription,
                    ObjectName = perpChildFilterSettingsWrapper.Name,
                    ObjectDesc = perpChildFilterSettingsWrapper.ObjectDescription,
                    ObjectStyle = perpChildFilterSettingsWrapper.Style,
                    Site = perpChildFilterSettingsWrapper.Site,
                    FilterSelectedObjects = perpChildFilterSettingsWrapper.FilterSelectedFeatureLines,
                    ManuallySelectedObjects = perpChildFilterSettingsWrapper.ManuallySelectedFeatureLines,
                },
                HasBeenRun = gradingFamilyWrapper.HasBeenRun,
            };

            return gradingFamily;
        }

        /// <summary>
        /// Writes the wrapper's values back into the wrapped model in place, replacing each nested
        /// settings object with its wrapper converter's result. Unlike
        /// ConvertFromGradingFamilyWrapperToModel, anything holding wrapper.Model sees the update.
        /// The handle collections are again assigned by reference.
        /// </summary>
        public static void UpdateFamilyModel(GradingFamilyWrapper wrapper)
        {
            wrapper.Model.FamilyName = wrapper.FamilyName;
            wrapper.Model.FamilyGuid = wrapper.FamilyGuid;
            wrapper.Model.GradingType = wrapper.GradingType;
            wrapper.Model.SelectedSurface = wrapper.SelectedSurface;
            wrapper.Model.BreaklineSettings = BreaklineSettingsWrapper.ConvertFromBreaklineSettingsWrapperToModel(wrapper.BreaklineSettings);
            wrapper.Model.ParentFeatureLines = wrapper.ParentFeatureLines;
            wrapper.Model.SelectedFilterOption = wrapper.SelectedFilterOption;
            wrapper.Model.FilterSettings = FilterSettingsWrapper.ConvertFromFilterSettingsWrapperToModel(wrapper.FilterSettings);
            wrapper.Model.SelectedStationingOption = wrapper.SelectedStationingOption;
            wrapper.Model.MinRange = wrapper.MinRange;
            wrapper.Model.MaxRange = wrapper.MaxRange;
            wrapper.Model.StationOptionSettings = StationOptionSettingsWrapper.ConvertFromStationOptionSettingsWrapperToModel(wrapper.StationOptionSettings);
            wrapper.Model.GradeExistingSettings = GradeExistingSettingsWrapper.ConvertFromGradeExistingSettingsWrapperToModel(wrapper.GradeExistingSettings);
            wrapper.Model.SelectedLinesToGradeOption = wrapper.SelectedLinesToGradeOption;
            wrapper.Model.FamilySelectedSideOption = wrapper.FamilySelectedSideOption;
            wrapper.Model.ChildFeatureLines = ChildFeatureLineWrapper.ConvertFromChildFeatureLineWrapperCollectionToModel(wrapper.ChildFeatureLines);
            wrapper.Model.DefaultChildLineTemplate = ChildFeatureLineWrapper.ConvertFromChildFeatureLineWrapperToModel(wrapper.DefaultChildLineTemplate);
            wrapper.Model.ParallelConnectingLines = ChildFeatureLineWrapper.ConvertFromChildFeatureLineWrapperCollectionToModel(wrapper.ParallelConnectingLines);
            wrapper.Model.SelectedChildFeatureLines = wrapper.SelectedChildFeatureLines;
            wrapper.Model.SelectedPerpChildFilterOption = wrapper.SelectedPerpChildFilterOption;
            wrapper.Model.PerpChildFilterSettings = FilterSettingsWrapper.ConvertFromFilterSettingsWrapperToModel(wrapper.PerpChildFilterOptionSettings);
            wrapper.Model.HasBeenRun = wrapper.HasBeenRun;
        }

        /// <summary>
        /// Reads the station delimiter position from the active Civil document's grading settings,
        /// so CivilApplication.ActiveDocument must be available during initialization.
        /// </summary>
        private void SetDefaultParameterValues()
        {
            CivilDocument doc = CivilApplication.ActiveDocument;
            StationDelimiterPosition = doc.Settings.GetSettings<SettingsGrading>().Station.StationDelimiterPosition.Value;
        }

        /// <summary>
        /// Strips every character other than digits and dots, including signs, then removes a
        /// leading dot and a trailing dot, and parses what remains. Example: "12.5 m" becomes
        /// "12.5" and 12.5, and "15." becomes "15" and 15.
        /// </summary>
        private double StringDecomposition(string inputValue)
        {
            inputValue = System.Text.RegularExpressions.Regex.Replace(inputValue, "[^.0-9]", "");
            inputValue = System.Text.RegularExpressions.Regex.Replace(inputValue, @"(^\.)|(\.$)", "");
            return double.Parse(inputValue);
        }

        /// <summary>
        /// Updates the estimated line count of the Grading Creation Based on the input settings.
        /// </summary>
        /// <param name="selectedStationingMode">The selected Station Settings Mode</param>
        /// <param name="minRange">The minimum range</param>
        /// <param name="maxRange">The maximum range</param>
        /// <param name="stationOptionSettings">The Station Options</param>
        /// <param name="parentFeatureLines">The parent feature lines</param>
        /// <param name="childFeatureLines">The child feature lines</param>
        /// <param name="selectedLinesToGrade">The line to grade settings</param>
        /// <param name="selectedChildFeatureLines">selected child feature lines</param>
        /// <returns>the calculated line count</returns>
        public static double UpdatePerpLineCount(
            StationingSelectionEnum selectedStationingMode,
            double minRange,
            double maxRange,
            StationOptionSettingsWrapper stationOptionSettings,
            ObservableCollection<Handle> parentFeatureLines,
            ObservableCollection<ChildFeatureLineWrapper> childFeatureLines,
            LinesToGradeEnum selectedLinesToGrade,
            ObservableCollection<Handle> selectedChildFeatureLines)
        {
            // Public entry point that forwards every argument unchanged to
            // UpdatePerpendicularLineCount.
            return GradingFamilyWrapper.UpdatePerpendicularLineCount(selectedStationingMode, minRange, maxRange, stationOptionSettings, parentFeatureLines, childFeatureLines, selectedLinesToGrade, selectedChildFeatureLines);
        }

        /// <summary>
        /// Updates the estimated line count of the Grading Creation Based on the input settings.
        /// </summary>
        /// <param name="selectedStationingMode">The selected Station Settings Mode</param>
        /// <param name="minRange">The minimum range</param>
        /// <param name="maxRange">The maximum range</param>
        /// <param name="stationOptionSettings">The Station Options</param>
        /// <param name="parentFeatureLines">The parent feature lines</param>
        /// <param name="childFeatureLines">The child feature lines</param>
        /// <param name="selectedLinesToGrade">The line to grade settings</param>
        /// <param name="selectedChildFeatureLines">selected child feature lines</param>
        /// <returns>the calculated line count</returns>
        private static double UpdatePerpendicularLineCount(StationingSelectionEnum selectedStationingMode, double minRange, double maxRange, StationOptionSettingsWrapper stationOptionSettings, ObservableCollection<Handle> parentFeatureLines, ObservableCollection<ChildFeatureLineWrapper> childFeatureLines, LinesToGradeEnum selectedLinesToGrade, ObservableCollection<Handle> selectedChildFeatureLines)
        {
            // Starts from zero and adds per parent station object in CreateNew mode, or per
            // selected existing line otherwise. Child lines with CreateParallelLine set add
            // connecting lines in both modes.
            double lineCount = 0;
            // In CreateNew, Full mode adds every station on each object, and Range mode adds only
            // the stations inside the bounds. Any other stationing mode adds no stations, but
            // connecting lines are still counted.
            if (selectedLinesToGrade == LinesToGradeEnum.CreateNew)
            {
                foreach (var item in stationOptionSettings.ParentLineStationObjects)
                {
                    if (item != null)
                    {
                        if (selectedStationingMode == StationingSelectionEnum.Full)
                        {
                            lineCount += item.StationValues.Count;
                        }
                        else if (selectedStationingMode == StationingSelectionEnum.Range)
                        {
                            foreach (double station in item.StationValues)
                            {
                                // Example with stations 0, 10, 20, 30, 40: min 10 and max 30 count
                                // 10, 20 and 30 (3). Min 30 and max 10 take the else branch and
                                // count 0, 10, 30 and 40 (4). Min and max both 20 also take the
                                // else branch and count all five.
                                if (minRange < maxRange)
                                {
                                    if (station >= minRange && station <= maxRange)
                                    {
                                        lineCount++;
                                    }
                                }
                                else if (station >= minRange || station <= maxRange)
                                {
                                    lineCount++;
                                }
                            }
                        }

                        // Added once per station object, not per station, and only when that
                        // object has more than one station. Example: two objects of 5 stations in
                        // Full mode with two parallel children give 5 + 2 + 5 + 2 = 14.
                        if (item.StationValues.Count > 1)
                        {
                            // Connecting lines are created at every station when create parallel is true.  Must add the station count to account for the connecting lines.
                            foreach (ChildFeatureLineWrapper line in childFeatureLines)
                            {
                                if (line.CreateParallelLine == true)
                                {
                                    lineCount += 1;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Any value other than CreateNew counts the chosen existing lines and ignores
                // stationing and range. Example: 3 selected lines, 2 parents and one parallel
                // child give 3 + 2 = 5. With only 1 selected line, parallel children add nothing.
                lineCount += selectedChildFeatureLines.Count;
                if(selectedChildFeatureLines.Count > 1)
                {
                    foreach (ChildFeatureLineWrapper line in childFeatureLines)
                    {
                        if (line.CreateParallelLine == true)
                        {
                            lineCount += parentFeatureLines.Count;

                        }
                    }
                }
            }
            return lineCount;
        }

        /// <summary>
        /// Updates the estimated line count of the Grading Creation Based on the input settings.
        /// </summary>
        /// <param name="selectedStationingMode">The selected Station Settings Mode</param>
        /// <param name="minRange">The minimum range</param>
        /// <param name="maxRange">The maximum range</param>
        /// <param name="stationOptionSettings">The Station Options</param>
        /// <param name="childFeatureLines">The child feature lines</param>
        /// <returns>the calculated line count</returns>
        public static double UpdateTemplateLineCount(StationingSelectionEnum selectedStationingMode, double minRange, double maxRange, StationOptionSettingsWrapper stationOptionSettings, ObservableCollection<ChildFeatureLineWrapper> childFeatureLines)
        {
            // Public entry point that forwards every argument unchanged to
            // UpdateParallelLineCount.
            return GradingFamilyWrapper.UpdateParallelLineCount(selectedStationingMode, minRange, maxRange, stationOptionSettings, childFeatureLines);
        }

        /// <summary>
        /// Updates the estimated line count of the Grading Creation Based on the input settings.
        /// </summary>
        /// <param name="selectedStationingMode">The selected Station Settings Mode</param>
        /// <param name="minRange">The minimum range</param>
        /// <param name="maxRange">The maximum range</param>
        /// <param name="stationOptionSettings">The Station Options</param>
        /// <param name="childFeatureLines">The child feature lines</param>
        /// <returns>the calculated line count</returns>
        private static double UpdateParallelLineCount(StationingSelectionEnum selectedStationingMode, double minRange, double maxRange, StationOptionSettingsWrapper stationOptionSettings, ObservableCollection<ChildFeatureLineWrapper> childFeatureLines)
        {
            // Estimates template-insertion lines. Each counted station, plain or calculated, gets
            // one line for each template object across all child lines, and connecting lines are
            // added for parallel children.
            double lineCount = 0;
            int templateCount = 0;
            foreach (ChildFeatureLineWrapper child in childFeatureLines)
            {
                templateCount += child.TemplateObjects.Count;
            }

            // With no template objects, the station settings are never read and the estimate stays
            // 0.
            if (templateCount != 0)
            {
                foreach (var item in stationOptionSettings.ParentLineStationObjects)
                {
                    if (item != null)
                    {
                        if (selectedStationingMode == StationingSelectionEnum.Full)
                        {
                            // In Full mode, every plain and calculated station gets one line per
                            // template object. For example, 4 stations, 2 calculated stations and
                            // templateCount 3 give (4 × 3) + (2 × 3) = 18. In Range mode below,
                            // each station in range adds one line per template object.
                            lineCount += (item.StationValues.Count * templateCount) + (item.CalculatedStationValues.Count * templateCount);
                        }
                        else if (selectedStationingMode == StationingSelectionEnum.Range)
                        {
                            // Uses the same bound rule as the perpendicular estimate. Example:
                            // templateCount 3, stations 0, 10 and 20, min 5 and max 15 add 3 for
                            // station 10 only.
                            foreach (double station in item.StationValues)
                            {
                                if (minRange < maxRange)
                                {
                                    if (station >= minRange && station <= maxRange)
                                    {
                                        lineCount += templateCount;
                                    }
                                }
                                else if (station >= minRange || station <= maxRange)
                                {
                                    lineCount += templateCount;
                                }
                            }
                            // Calculated stations go through the same bound test and add the same
                            // amount per station.
                            foreach (double station in item.CalculatedStationValues)
                            {
                                if (minRange < maxRange)
                                {
                                    if (station >= minRange && station <= maxRange)
                                    {
                                        lineCount += templateCount;
                                    }
                                }
                                else if (station >= minRange || station <= maxRange)
                                {
                                    lineCount += templateCount;
                                }
                            }
                        }

                        // Plain and calculated stations together decide whether connecting lines
                        // count. Example: one plain and one calculated station (2 in total) with
                        // one parallel child add 1.
                        if ((item.StationValues.Count + item.CalculatedStationValues.Count) > 1)
                        {
                            // Connecting lines are created at every station when create parallel is true.  Must add the station count to account for the connecting lines.
                            foreach (ChildFeatureLineWrapper line in childFeatureLines)
                            {
                                if (line.CreateParallelLine == true)
                                {
                                    lineCount += 1;
                                }
                            }
                        }
                    }
                }
            }

            return lineCount;
        }

        #endregion Static Methods

        /// <summary>
        /// Rebuilds the whole preview. It re-chains anchors for the ordered grading types, builds
        /// the anchor tree, turns each root-to-leaf path into points, adds one series per path and
        /// fits the axes. It runs whenever ParentFeatureLines is assigned and at the end of
        /// collection initialization.
        /// </summary>
        public void SetUpPreviewImage()
        {
            // Start by clearing the Series Collection.
            if (PreviewSeriesCollection == null)
                PreviewSeriesCollection = new LiveCharts.SeriesCollection();
            else if (PreviewSeriesCollection.Chart != null)
                PreviewSeriesCollection.Clear();

            // For Perpendicular and TemplateInsertion the anchors are overwritten so each child
            // follows the one before it in the list. The first anchors to Start Position, the
            // second to the first's GradingChildName, and so on, giving a single path. Normal
            // gradings keep their own anchors, which may branch.
            if(GradingType == GradingTypeEnum.Perpendicular || GradingType == GradingTypeEnum.TemplateInsertion)
            {
                foreach (ChildFeatureLineWrapper item in ChildFeatureLines)
                {
                    // The chain follows list order, so reordering ChildFeatureLines reorders the
                    // anchors on the next rebuild.
                    int index = ChildFeatureLines.IndexOf(item);
                    if (index == 0)
                    {
                        item.Anchor = "Start Position";
                    }
                    else
                    {
                        item.Anchor = ChildFeatureLines[index - 1].GradingChildName;
                    }
                }
            }

            List<Dictionary<string, LiveCharts.Defaults.ObservablePoint>> PreviewPoints = new List<Dictionary<string, LiveCharts.Defaults.ObservablePoint>>();
            TreeNode<string> Root;
            Root = CreateAnchorChart();

            // Each entry maps child names to points in path order, beginning with the Start
            // Position point.
            PreviewPoints = GenerateChartPoints(Root);

            foreach (Dictionary<string, LiveCharts.Defaults.ObservablePoint> previewPoints in PreviewPoints)
            {
                //Create the values for the current line
                LiveCharts.ChartValues<LiveCharts.Defaults.ObservablePoint> chartValuesBase = new LiveCharts.ChartValues<LiveCharts.Defaults.ObservablePoint>();

                // Points are added in the dictionary's enumeration order, the same order the label
                // lambda indexes through Keys.ElementAt, so each label stays with its point.
                for (int i = 0; i < previewPoints.Count; i++)
                {
                    chartValuesBase.Add(previewPoints.ElementAt(i).Value);
                }

                // chartIndex, chartValuesBase and previewPoints are declared inside the loop, so
                // each series' label lambda captures its own values.
                int chartIndex = PreviewPoints.IndexOf(previewPoints);

                // Straight segments (LineSmoothness 0), labelled points, and titles Line0, Line1
                // and so on by path index.
                var chartLine = new LineSeries
                {
                    Title = "Line" + chartIndex,
                    LineSmoothness = 0, //straight lines, 1 really smooth lines
                    Fill = System.Windows.Media.Brushes.White,
                    Stroke = System.Windows.Media.Brushes.CornflowerBlue,
                    FontWeight = System.Windows.FontWeight.FromOpenTypeWeight(2),
                    DataLabels = true,
                    Values = chartValuesBase,
                    LabelPoint = point =>
                    {
                        // Only the first series labels the shared start point. Later series leave
                        // it blank, so the same label is not drawn once per path. Every other
                        // point shows its child line's name.
                        LiveCharts.Defaults.ObservablePoint valueToGet = point.Instance as LiveCharts.Defaults.ObservablePoint;
                        int currentIndex = chartValuesBase.IndexOf(valueToGet);
                        if (currentIndex == 0)
                        {
                            if (chartIndex == 0)
                            {
                                return "Start Position";
                            }
                            else
                            {
                                return "";
                            }
                        }
                        return previewPoints.Keys.ElementAt(currentIndex).ToString();
                    }
                };

                PreviewSeriesCollection.Add(chartLine);
            }

            // Axis limits are fitted after all series are built, from the same point lists.
            CalculateGridDimensions(PreviewPoints);
        }

        /// <summary>
        /// Builds the anchor tree with Start Position as root. The root's children are the lines
        /// anchored to it, and GenerateChildNodeChangeCharts adds the deeper levels. A child line
        /// whose Anchor matches no node reachable from the root is left out of the preview.
        /// </summary>
        private TreeNode<string> CreateAnchorChart()
        {
            TreeNode<string> rootTree = new TreeNode<string>("Start Position");

            foreach (ChildFeatureLineWrapper childLine in ChildFeatureLines)
            {
                if (childLine.Anchor == rootTree.Value)
                {
                    if (rootTree.Children.Find(x => x.Value == childLine.Anchor) == null)
                    {
                        rootTree.AddChild(childLine.GradingChildName);
                    }
                }
            }

            // Enumerates all children of the root node to find all children of those children
            foreach (TreeNode<string> rootTreeChild in rootTree.Children)
            {
                GenerateChildNodeChangeCharts(rootTreeChild);
            }
            return rootTree;
        }

        /// <summary>
        /// Adds under the given node every child line anchored to that node's name, then recurses
        /// into each child, so depth follows the anchor chain. Example: A anchored to Start
        /// Position and B and C anchored to A give Start Position → A → {B, C}.
        /// </summary>
        private void GenerateChildNodeChangeCharts(TreeNode<string> treeNode)
        {
            foreach (ChildFeatureLineWrapper childLine in this.ChildFeatureLines)
            {
                if (childLine.Anchor == treeNode.Value)
                {
                    if (treeNode.Children.Find(x => x.Value == childLine.Anchor) == null)
                    {
                        treeNode.AddChild(childLine.GradingChildName);
                    }
                }
            }

            foreach (TreeNode<string> grandChild in treeNode.Children)
            {
                GenerateChildNodeChangeCharts(grandChild);
            }
        }

        /// <summary>
        /// Depth-first walk that appends one name path per leaf to resultList and returns the same
        /// list. Example: for Start Position → A → {B, C}, starting at A it adds the paths ending
        /// in B and then in C, each running up through the Parent links to the top node.
        /// </summary>
        private List<List<string>> GenerateParents(TreeNode<string> node, List<List<string>> resultList)
        {
            if (node.Children.Count > 0)
            {
                foreach (TreeNode<string> leaf in node.Children)
                {
                    GenerateParents(leaf, resultList);
                }
            }
            else
            {
                List<TreeNode<string>> parentList = GetAncestors(node, parent => parent.Parent).ToList();
                // The leaf is inserted first and the list reversed, so each path runs from the top
                // ancestor down to the leaf.
                parentList.Insert(0, node);

                List<string> resultParentList = new List<string>();
                foreach (TreeNode<string> parent in parentList)
                {
                    resultParentList.Add(parent.Value);
                }
                resultParentList.Reverse();
                resultList.Add(resultParentList);
            }
            return resultList;
        }

        /// <summary>
        /// Lazily yields the parent, grandparent and so on of item, not item itself, until
        /// getParentFunc returns null. Because this is an iterator, the null-argument check runs on
        /// the first MoveNext rather than at the call. A null item yields nothing.
        /// </summary>
        public static IEnumerable<TItem> GetAncestors<TItem>(TItem item, Func<TItem, TItem> getParentFunc)
        {
            if (getParentFunc == null)
                throw new ArgumentNullException(nameof(getParentFunc));

            if (item == null)
                yield break;

            TItem parent = getParentFunc(item);

            while (parent != null)
            {
                yield return parent;

                parent = getParentFunc(parent);
            }
        }

        /// <summary>
        /// Turns each anchor path into a chain of cross-section points. Every path starts from the
        /// same base point taken from the first parent line. Each following child line steps from
        /// the previous point according to its method, to the right for Right or Outwards and
        /// mostly to the left otherwise.
        /// </summary>
        private List<Dictionary<string, LiveCharts.Defaults.ObservablePoint>> GenerateChartPoints(TreeNode<string> Root)
        {
            // Read once per call, but each path reopens the parent line to read its start
            // elevation.
            Database db = Application.DocumentManager.MdiActiveDocument.Database;
            List<Dictionary<string, LiveCharts.Defaults.ObservablePoint>> pointsFinal = new List<Dictionary<string, LiveCharts.Defaults.ObservablePoint>>();
            List<List<string>> children = new List<List<string>>();
            foreach (TreeNode<string> childNode in Root.Children)
            {
                children = GenerateParents(childNode, children);
            }
            foreach (List<string> child in children)
            {
                Dictionary<string, LiveCharts.Defaults.ObservablePoint> pointsRow = new Dictionary<string, LiveCharts.Defaults.ObservablePoint>();
                LiveCharts.Defaults.ObservablePoint basePoint = new LiveCharts.Defaults.ObservablePoint();
                // -1 means no elevation was read: there are no parent lines, the handle is
                // default, or an exception occurred while opening the line, which the empty catch
                // swallows. A parent starting at exactly -1 is treated the same way.
                double elevation = -1;

                if (ParentFeatureLines.Count > 0)
                {
                    Handle selectedParentFeatureLine = ParentFeatureLines[0];
                    try
                    {
                        if (selectedParentFeatureLine != default)
                        {
                            ObjectId lineId = db.GetObjectId(false, selectedParentFeatureLine, 0);

                            using (FeatureLine parentFeature = lineId.GetObject(OpenMode.ForRead) as FeatureLine)
                            {
                                elevation = parentFeature.StartPoint.Z;
                            }
                        }
                    }
                    catch { }
                }
                // Without an elevation the base point is (5, 5). With one, X and Y both take the
                // elevation, so a line starting at Z = 120 begins the chart at (120, 120).
                basePoint.X = 5;
                if (elevation != -1)
                {
                    basePoint.Y = elevation;
                    basePoint.X = elevation;
                }
                else
                {
                    basePoint.Y = 5;
                }
                pointsRow.Add("Start Position", basePoint);
                LiveCharts.Defaults.ObservablePoint previousPoint = basePoint;
                // Names are taken from the path in order. The root name Start Position is already
                // in pointsRow, so it is skipped.
                foreach (string line in child)
                {
                    if (line != "Start Position")
                    {
                        // The first child line with this GradingChildName wins. The point is then
                        // added under that name, and Dictionary.Add throws if a path repeats a
                        // name.
                        ChildFeatureLineWrapper currentLine = ChildFeatureLines.Where(_ => _.GradingChildName == line).FirstOrDefault();
                        if (currentLine.SelectedSide == Enums.ChildSideSelectionEnum.Right || currentLine.SelectedSide == Enums.ChildSideSelectionEnum.Outwards)
                        {
                            double xVal = previousPoint.X;
                            double yVal = previousPoint.Y;

                            LiveCharts.Defaults.ObservablePoint newPoint = new LiveCharts.Defaults.ObservablePoint();

                            // Slope is a percentage: distance 10 at slope 2 moves the point 10
                            // across and 0.2 up.
                            if (currentLine.SelectedMethod == MethodSelectionEnum.SlopeDistance)
                            {
                                newPoint.X = xVal + currentLine.Distance;
                                newPoint.Y = yVal + (currentLine.Distance * (currentLine.Slope / 100));
                            }
                            else if (currentLine.SelectedMethod == MethodSelectionEnum.DistanceToRelativeElevation)
                            {
                                // DistanceToRelativeElevation adds Elevation to the previous
                                // height, while DistanceToElevation below sets the height to
                                // Elevation directly.
                                newPoint.X = xVal + currentLine.Distance;
                                newPoint.Y = yVal + currentLine.Elevation;
                            }
                            else if (currentLine.SelectedMethod == MethodSelectionEnum.DistanceToElevation)
                            {
                                newPoint.X = xVal + currentLine.Distance;
                                newPoint.Y = currentLine.Elevation;
                            }
                            else if (currentLine.SelectedMethod == MethodSelectionEnum.SlopeToSurface)
                            {
                                // Surface and target methods use fixed steps instead of values
                                // from the child line: 5 across and 5 down here, and 2 and 2 for
                                // DistanceToSurface.
                                newPoint.X = previousPoint.X + 5;
                                newPoint.Y = previousPoint.Y - 5;
                            }
                            else if (currentLine.SelectedMethod == MethodSelectionEnum.DistanceToSurface)
                            {
                                newPoint.X = previousPoint.X + 2;
                                newPoint.Y = previousPoint.Y - 2;
                            }
                            else if (currentLine.SelectedMethod == MethodSelectionEnum.SlopeToRelativeElevation)
                            {
                                if (currentLine.Slope != 0)
                                {
                                    // The run is rise divided by slope: elevation 1 at slope 4
                                    // gives |1 × 100 ÷ 4| = 25 across and 1 up.
                                    newPoint.X = xVal + Math.Abs((currentLine.Elevation * 100) / currentLine.Slope);
                                }
                                else
                                {
                                    // cannot divide by 0
                                    newPoint.X = xVal;
                                }
                                newPoint.Y = yVal + currentLine.Elevation;
                            }
                            else if (currentLine.SelectedMethod == MethodSelectionEnum.SlopeToElevation)
                            {
                                if (currentLine.Slope != 0)
                                {
                                    // The rise is measured from the previous height to the target:
                                    // going from 105 down to 100 at slope 2 gives |5 × 100 ÷ 2| =
                                    // 250 across and ends at height 100.
                                    newPoint.X = xVal + Math.Abs((yVal - currentLine.Elevation) * 100 / currentLine.Slope);
                                }
                                else
                                {
                                    // cannot divide by 0
                                    newPoint.X = xVal;
                                }
                                newPoint.Y = currentLine.Elevation;
                            }
                            else if (currentLine.SelectedMethod == MethodSelectionEnum.SlopeToEnd)
                            {
                                if (currentLine.Slope != 0)
                                {
                                    // Draws a fixed run of 10 at the line's slope, so slope 3 adds
                                    // (10, 0.3) to the previous point. A zero slope repeats the
                                    // previous point.
                                    newPoint.X = xVal + 10;
                                    newPoint.Y = yVal + (10 * (currentLine.Slope / 100));
                                }
                                else
                                {
                                    newPoint.X = xVal;
                                    newPoint.Y = yVal;
                                }
                            }
                            else if (currentLine.SelectedMethod == MethodSelectionEnum.TargetFeatureLines)
                            {
                                // TargetFeatureLines and SlopeToPolyline draw the same fixed step
                                // of 5 across and 5 down.
                                newPoint.X = previousPoint.X + 5;
                                newPoint.Y = previousPoint.Y - 5;
                            }
                            else if (currentLine.SelectedMethod == MethodSelectionEnum.SlopeToPolyline)
                            {
                                newPoint.X = previousPoint.X + 5;
                                newPoint.Y = previousPoint.Y - 5;
                            }
                            else if (currentLine.SelectedMethod == MethodSelectionEnum.TerminateAtSurface)
                            {
                                // TerminateAtSurface steps 5 across and keeps the previous height.
                                newPoint.X = previousPoint.X + 5;
                                newPoint.Y = previousPoint.Y;
                            }

                            // Each new point becomes the start of the next step, so the steps add
                            // up along the path.
                            pointsRow.Add(currentLine.GradingChildName, newPoint);

                            previousPoint = newPoint;
                        }
                        else
                        {
                            // Sides other than Right and Outwards use the branch below, where most
                            // methods subtract their horizontal run from X instead of adding it.
                            double xVal = previousPoint.X;
                            double yVal = previousPoint.Y;

                            LiveCharts.Defaults.ObservablePoint newPoint = new LiveCharts.Defaults.ObservablePoint();

                            if (currentLine.SelectedMethod == MethodSelectionEnum.SlopeDistance)
                            {
                                // Example: distance 10 at slope -2 moves the point 10 left and 0.2
                                // down.
                                newPoint.X = xVal - currentLine.Distance;
                                newPoint.Y = yVal + (currentLine.Distance * (currentLine.Slope / 100));
                            }
                            else if (currentLine.SelectedMethod == MethodSelectionEnum.DistanceToRelativeElevation)
                            {
                                newPoint.X = xVal - currentLine.Distance;
                                newPoint.Y = yVal + currentLine.Elevation;
                            }
                            else if (currentLine.SelectedMethod == MethodSelectionEnum.DistanceToElevation)
                            {
                                newPoint.X = xVal - currentLine.Distance;
                                newPoint.Y = currentLine.Elevation;
                            }
                            else if (currentLine.SelectedMethod == MethodSelectionEnum.SlopeToSurface)
                            {
                                newPoint.X = previousPoint.X - 5;
                                newPoint.Y = previousPoint.Y - 5;
                            }
                            else if (currentLine.SelectedMethod == MethodSelectionEnum.DistanceToSurface)
                            {
                                newPoint.X = previousPoint.X + 2;
                                newPoint.Y = previousPoint.Y - 2;
                            }
                            else if (currentLine.SelectedMethod == MethodSelectionEnum.SlopeToRelativeElevation)
                            {
                                if (currentLine.Slope != 0)
                                {
                                    newPoint.X = xVal - Math.Abs((currentLine.Elevation * 100) / currentLine.Slope);
                                }
                                else
                                {
                                    // cannot divide by 0
                                    newPoint.X = xVal;
                                }
                                newPoint.Y = yVal + currentLine.Elevation;
                            }
                            else if (currentLine.SelectedMethod == MethodSelectionEnum.SlopeToElevation)
                            {
                                if (currentLine.Slope != 0)
                                {
                                    newPoint.X = xVal - Math.Abs((yVal - currentLine.Elevation) * 100 / currentLine.Slope);
                                }
                                else
                                {
                                    // cannot divide by 0
                                    newPoint.X = xVal;
                                }
                                newPoint.Y = currentLine.Elevation;
                            }
                            else if (currentLine.SelectedMethod == MethodSelectionEnum.SlopeToEnd)
                            {
                                if (currentLine.Slope != 0)
                                {
                                    newPoint.X = xVal - 10;
                                    newPoint.Y = yVal - (10 * (currentLine.Slope / 100));
                                }
                                else
                                {
                                    newPoint.X = xVal;
                                    newPoint.Y = yVal;
                                }
                            }
                            else if (currentLine.SelectedMethod == MethodSelectionEnum.TargetFeatureLines)
                            {
                                newPoint.X = previousPoint.X - 5;
                                newPoint.Y = previousPoint.Y - 5;
                            }
                            else if (currentLine.SelectedMethod == MethodSelectionEnum.SlopeToPolyline)
                            {
                                newPoint.X = previousPoint.X - 5;
                                newPoint.Y = previousPoint.Y - 5;
                            }
                            else if (currentLine.SelectedMethod == MethodSelectionEnum.TerminateAtSurface)
                            {
                                newPoint.X = previousPoint.X + 5;
                                newPoint.Y = previousPoint.Y;
                            }

                            pointsRow.Add(currentLine.GradingChildName, newPoint);

                            previousPoint = newPoint;
                        }
                    }
                }
                // One dictionary per path, in the order GenerateParents produced the paths.
                pointsFinal.Add(pointsRow);
            }
            
            return pointsFinal;
        }

        /// <summary>
        /// Dynamically update the preview (chart) zooms based on the line placements
        /// </summary>
        /// <param name="previewPoints"></param>
        private void CalculateGridDimensions(List<Dictionary<string, LiveCharts.Defaults.ObservablePoint>> previewPoints)
        {
            // Setting the zoom will cause the canvas to appear as a grid like a "graph"
            // if settings are not modified when necessary your perpendicular lines will not look
            // perpendicular
            // but rather appear to be all zoomed in different levels
            //Set the max and min to the max and min points that exist
            MinYVal = 0;
            MaxYVal = 1;
            MinXVal = 0;
            MaxXVal = 1;
            // The running extremes start at the far ends of the double range, so the first point
            // replaces them. They are not reset between rows, so after the last row they cover
            // every point.
            double minY = double.MaxValue;
            double maxY = double.MinValue;
            double minX = double.MaxValue;
            double maxX = double.MinValue;
            foreach (var previewPoint in previewPoints)
            {
                for (int i = 0; i < previewPoint.Count; i++)
                {
                    LiveCharts.Defaults.ObservablePoint Point = previewPoint.Values.ElementAt(i);

                    if (Point.Y < minY)
                    {
                        minY = Point.Y;
                    }
                    if (Point.Y > maxY)
                    {
                        maxY = Point.Y;
                    }
                    if (Point.X < minX)
                    {
                        minX = Point.X;
                    }
                    if (Point.X > maxX)
                    {
                        maxX = Point.X;
                    }
                }
                // add one for padding
                if (minY != double.MaxValue)
                {
                    // Limits are reassigned after each row from the running extremes. Example:
                    // points (5, 5) and (15, 5.2) give X from 4 to 16 and Y from 4 to 6.2. The 4
                    // and 6 fallbacks apply only while no point has been seen yet, and with no
                    // rows at all the 0 and 1 defaults stay.
                    MinYVal = minY - 1;
                }
                else
                {
                    MinYVal = 4;
                }
                if (maxY != double.MinValue)
                {
                    MaxYVal = maxY + 1;
                }
                else
                {
                    MaxYVal = 6;
                }
                if (minX != double.MaxValue)
                {
                    MinXVal = minX - 1;
                }
                else
                {
                    MinXVal = 4;
                }
                if (maxX != double.MinValue)
                {
                    MaxXVal = maxX + 1;
                }
                else
                {
                    MaxXVal = 6;
                }
            }
        }
    }
}
