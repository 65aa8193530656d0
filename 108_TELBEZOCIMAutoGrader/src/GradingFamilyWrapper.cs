/*
 * Wraps a grading family model for a WPF view: it copies the model's values into properties that
 * raise change notification, keeps validation messages per property, predicts how many lines a run
 * would create, and draws a cross-section preview chart. Three init overrides fill the wrapper
 * from the model: plain values, then collections, then nested settings. UpdateFamilyModel or
 * ConvertFromGradingFamilyWrapperToModel later copy the values back out. The stationing and range
 * setters recount lines through the static count helpers, and for template families they first
 * rebuild the parent station objects through AutoGrader. Assigning the parent lines rebuilds the
 * preview: child lines form a tree by their Anchor names, each root-to-leaf path becomes one
 * LineSeries, and the axis limits are padded around every point.
 */
using Autodesk.AutoCAD.DatabaseServices;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.Civil;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.CIM.AutoGrader.Enums;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.Settings;
using System.Text.RegularExpressions;
using System;
using LiveCharts;
using LiveCharts.Wpf;
using LiveCharts.Defaults;

namespace TELBEZO.CIM.AutoGrader
{
    /// <summary>
    /// Most plain values are copied out of the model, so edits stay in the wrapper until
    /// UpdateFamilyModel writes them back. The parent and selected child handle collections are the
    /// model's own instances, so changes to their contents reach the model at once.
    /// </summary>
    public class GradingFamilyWrapper : ModelWrapper<GradingFamily>, INotifyDataErrorInfo
    {
        /// <summary>
        /// Series shown in the preview chart; SetUpPreviewImage rebuilds it with one LineSeries per
        /// root-to-leaf path of the child line tree.
        /// </summary>
        private SeriesCollection _previewSeriesCollection;
        /// <summary>
        /// Axis limits for the preview chart; SetMinAndMaxForGraph sets them to the extent of all
        /// preview points, padded by one unit on each side.
        /// </summary>
        private double _minYVal;
        private double _maxYVal;
        private double _minXVal;
        private double _maxXVal;
        private string _familyName;
        private Guid _familyGuid;
        private GradingTypeEnum _gradingType;
        private Handle _selectedSurface;
        private string _selectedSurfaceName;
        private BreaklineSettingsWrapper _breaklineSettings;
        private ObservableCollection<Handle> _parentFeatureLines;
        /// <summary>
        /// Kept in step with the ParentFeatureLines setter, which sets it to true for more than one
        /// line; ValidateRanges skips the parent length check while it is true.
        /// </summary>
        private bool _hasMultipleParentLines;
        private FilterSelectionEnum _selectedFilterOption;
        private FilterOptionSettingsWrapper _filterOptionSettings;
        private StationingSelectionEnum _selectedStationingOption;
        /// <summary>
        /// Read from the active document's grading station settings; it decides whether
        /// ReformatToStationFormat inserts a space and where.
        /// </summary>
        private StationDelimiterPositionType _stationDelimiterPosition;
        /// <summary>
        /// Stationing range bounds as plain numbers; MinRangeString and MaxRangeString show them in
        /// station format and parse edits back into these fields.
        /// </summary>
        private double _minRange;
        private double _maxRange;
        private StationOptionSettingsWrapper _stationOptionSettings;
        private GradeExistingSettingsWrapper _gradeExistingSettings;
        private LinesToGradeEnum _selectedLinesToGradeOption;
        private FamilySideSelectionEnum _familySelectedSideOption;
        /// <summary>
        /// Stays null when the model has no default template; both conversion methods pass it on as
        /// it is.
        /// </summary>
        private ChildFeatureLineWrapper _defaultChildLineTemplate;
        private ObservableCollection<ChildFeatureLineWrapper> _childFeatureLines;
        /// <summary>
        /// Predicted number of lines a run creates; it is a double because both count helpers
        /// return one.
        /// </summary>
        private double _linesToCreateCount;
        private ObservableCollection<ChildFeatureLineWrapper> _parallelConnectingLines;
        /// <summary>
        /// Handles of existing feature lines chosen for perpendicular grading;
        /// CalculatePerpLineCount counts them when lines are not created new.
        /// </summary>
        private ObservableCollection<Handle> _selectedChildFeatureLines;
        private FilterSelectionEnum _selectedPerpChildFilterOption;
        private FilterOptionSettingsWrapper _perpChildFilterOptionSettings;
        private bool _hasBeenRun;
        /// <summary>
        /// Validation messages keyed by property name. A key exists only while it holds at least
        /// one message: RemoveError drops the whole key, and AddError always adds a message to a
        /// list it has just created.
        /// </summary>
        private Dictionary<string, List<string>> errorsByPropertyName;

        /// <summary>
        /// Creates the empty error store that AddError, RemoveError, GetErrors and HasErrors all
        /// read and write.
        /// </summary>
        public GradingFamilyWrapper(GradingFamily model) : base(model)
        {
            errorsByPropertyName = new Dictionary<string, List<string>>();
        }

        /// <summary>
        /// Copies the plain values from the model through the property setters, so their side
        /// effects run here. FamilyName is trimmed and validated, SelectedSurface is validated, and
        /// the stationing and range setters recount lines only when StationOptionSettings is
        /// already set. The validators check their collections for null before they use them.
        /// </summary>
        protected override void InitializeSimpleProperties(GradingFamily model)
        {
            // The setter trims the name, so leading and trailing spaces in the model's name are
            // dropped, and a name of only spaces becomes empty and fails validation.
            FamilyName = model.FamilyName;
            FamilyGuid = model.FamilyGuid;
            GradingType = model.GradingType;
            SelectedSurface = model.SelectedSurface;
            SelectedFilterOption = model.SelectedFilterOption;
            SelectedStationingOption = model.SelectedStationingOption;
            // MinRange is set before MaxRange. Each setter acts only when the value differs from
            // the current one, and runs ValidateRanges through its string property. An error that
            // comes from a Min above a Max not yet loaded is rechecked when the next line sets
            // MaxRange.
            MinRange = model.MinRange;
            MaxRange = model.MaxRange;
            SelectedLinesToGradeOption = model.SelectedLinesToGradeOption;
            FamilySelectedSideOption = model.FamilySelectedSideOption;
            SelectedPerpChildFilterOption = model.SelectedPerpChildFilterOption;
            // Copied without change notification, because the HasBeenRun setter raises none.
            HasBeenRun = model.HasBeenRun;
        }

        /// <summary>
        /// Builds the collection properties. Every collection gets an empty instance before any
        /// model data is read, so the ParentFeatureLines setter, which rebuilds the preview and
        /// walks ChildFeatureLines, never meets a null child list.
        /// </summary>
        protected override void InitializeCollectionProperties(GradingFamily model)
        {
            PreviewSeriesCollection = new SeriesCollection();
            ChildFeatureLines = new ObservableCollection<ChildFeatureLineWrapper>();
            // Order matters here: this assignment runs the ParentFeatureLines setter, which calls
            // SetUpPreviewImage. ChildFeatureLines must already exist, or BuildPreviewTree would
            // iterate a null collection.
            ParentFeatureLines = new ObservableCollection<Handle>();
            ParallelConnectingLines = new ObservableCollection<ChildFeatureLineWrapper>();
            SelectedChildFeatureLines = new ObservableCollection<Handle>();

            if (model.ChildFeatureLines != null)
            {
                foreach (var childLine in model.ChildFeatureLines)
                {
                    ChildFeatureLineWrapper wrapper = new ChildFeatureLineWrapper(childLine, this);

                    ChildFeatureLines.Add(wrapper);
                }

                // Anchor options are refreshed in a second pass, after every child wrapper has
                // been added, rather than inside the creation loop.
                foreach (var childLine in ChildFeatureLines)
                {
                    childLine.UpdateAnchorOptions(childLine);
                }
            }
            if (model.ParallelConnectingLines != null)
            {
                foreach (var childLine in model.ParallelConnectingLines)
                {
                    ChildFeatureLineWrapper wrapper = new ChildFeatureLineWrapper(childLine, this);

                    ParallelConnectingLines.Add(wrapper);
                }
            }

            if (model.ParentFeatureLines != null)
            {
                // The model's handle collection itself is taken, not a copy, so changes to its
                // contents are shared with the model. The setter reruns the preview and updates
                // HasMultipleParentLines.
                ParentFeatureLines = model.ParentFeatureLines;
            }

            if (model.SelectedChildFeatureLines != null)
            {
                // Shares the model's collection instance in the same way as the parent lines; this
                // setter only raises change notification.
                SelectedChildFeatureLines = model.SelectedChildFeatureLines;
            }

            // Final preview rebuild. When the model has no parent lines, the only earlier rebuild
            // ran before the child lines were loaded.
            SetUpPreviewImage();
        }

        /// <summary>
        /// Wraps the nested settings objects. Missing breakline and station settings are first
        /// created on the model itself, so the model gains default objects as a side effect.
        /// Missing perpendicular filter settings get a default wrapper, but the new object is not
        /// stored on the model. The method ends by reading the stationing delimiter, which needs an
        /// active Civil document.
        /// </summary>
        protected override void InitializeComplexProperties(GradingFamily model)
        {

            // Breakline Settings
            if (model.BreaklineSettings == null)
            {
                // Created on the model, not just in the wrapper, so the loaded model holds default
                // breakline settings from this point on.
                model.BreaklineSettings = new BreaklineSettings();

            }
            BreaklineSettings = new BreaklineSettingsWrapper(model.BreaklineSettings);

            //Filter Options
            FilterOptionSettings = new FilterOptionSettingsWrapper(model.FilterOptionSettings);

            // Station Options
            if (model.StationOptionSettings == null)
            {
                // Station settings are created on the model in the same way, so
                // StationOptionSettings is non-null after this pass, and the range setters can
                // recount from then on.
                model.StationOptionSettings = new StationOptionSettings();
            }

            StationOptionSettings = new StationOptionSettingsWrapper(model.StationOptionSettings);

            // Template Options
            if (model.DefaultChildLineTemplate != null)
            {
                DefaultChildLineTemplate = new ChildFeatureLineWrapper(model.DefaultChildLineTemplate, this);
            }

            // Grade Existing Settings
            GradeExistingSettings = new GradeExistingSettingsWrapper(model.GradeExistingSettings);          

            if (model.PerpChildFilterOptionSettings == null)
            {
                // A default wrapper only; the model keeps its null here until UpdateFamilyModel
                // writes converted settings back.
                PerpChildFilterOptionSettings = new FilterOptionSettingsWrapper(
                                                        new FilterOptionSettings());
            }
            else
            {
                PerpChildFilterOptionSettings = new FilterOptionSettingsWrapper(model.PerpChildFilterOptionSettings);
            }

            // Reads the delimiter last. Until then StationDelimiterPosition holds the enum's
            // default value, so any range string formatted earlier used that default.
            UpdateStationingDelimiter();
        }

        public SeriesCollection PreviewSeriesCollection
        {
            get { return _previewSeriesCollection; }
            set
            {
                _previewSeriesCollection = value;
                RaisePropertyChanged("PreviewSeriesCollection");
            }
        }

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

        /// <summary>
        /// Both the trimming and the validation run on every set. OnPropertyChanged is used instead
        /// of RaisePropertyChanged so that ValidateName runs after each change.
        /// </summary>
        public string FamilyName
        {
            get
            {
                return _familyName;
            }
            set
            {
                _familyName = value.Trim();
                OnPropertyChanged("FamilyName");
            }
        }
        /// <summary>
        /// Raises no change notification; both conversion methods copy it straight through, and it
        /// identifies the family.
        /// </summary>
        public Guid FamilyGuid
        {
            get
            {
                return _familyGuid;
            }
            set
            {
                _familyGuid = value;
            }
        }
        public GradingTypeEnum GradingType
        {
            get
            {
                return _gradingType;
            }
            set
            {
                _gradingType = value;
                RaisePropertyChanged("GradingType");
            }
        }
        /// <summary>
        /// Short label for the grading type: "Perimeter", "Perp" or "Template". Any other value
        /// gives an empty string. No notification is raised for it when GradingType changes.
        /// </summary>
        public string GradingTypeString
        {
            get
            {
                if (GradingType == GradingTypeEnum.Perimeter)
                {
                    return "Perimeter";

                }
                else if (GradingType == GradingTypeEnum.Perpendicular)
                {
                    return "Perp";

                }
                else if (GradingType == GradingTypeEnum.TemplateInsertion)
                {
                    return "Template";
                }

                return "";
            }
        }
        /// <summary>
        /// The set goes through OnPropertyChanged, so ValidateSelectedSurface checks the new handle
        /// against every child line that grades to a surface.
        /// </summary>
        public Handle SelectedSurface
        {
            get
            {
                return _selectedSurface;
            }
            set
            {
                _selectedSurface = value;
                OnPropertyChanged("SelectedSurface");
            }
        }
        /// <summary>
        /// Display name only: it raises no notification, and neither conversion method copies it.
        /// </summary>
        public string SelectedSurfaceName
        {
            get
            {
                return _selectedSurfaceName;
            }
            set
            {
                _selectedSurfaceName = value;
            }
        }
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
        public ObservableCollection<Handle> ParentFeatureLines
        {
            get
            {
                return _parentFeatureLines;
            }
            // Every assignment rebuilds the preview and then sets HasMultipleParentLines from the
            // count. For a perimeter family, more than one parent line forces Full stationing
            // through the SelectedStationingOption setter. With zero or one line, the stationing
            // option is left as it was.
            set
            {
                _parentFeatureLines = value;
                RaisePropertyChanged("ParentFeatureLines");
                SetUpPreviewImage();
                if (ParentFeatureLines.Count > 1)
                {
                    HasMultipleParentLines = true;
                    if (GradingType == GradingTypeEnum.Perimeter)
                    {
                        SelectedStationingOption = StationingSelectionEnum.Full;
                    }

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
            set
            {
                _hasMultipleParentLines = value;
                RaisePropertyChanged("HasMultipleParentLines");
            }
        }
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
        public FilterOptionSettingsWrapper FilterOptionSettings
        {
            get
            {
                return _filterOptionSettings;
            }
            set
            {
                _filterOptionSettings = value;
                RaisePropertyChanged("FilterOptionSettings");
            }
        }
        /// <summary>
        /// Acts only on a real change. Perpendicular families may refilter the selected child
        /// lines, then recount from the station objects already stored. Template families first
        /// rebuild the station objects and then count from them, so the count matches the objects
        /// just stored. Perimeter families only raise the change.
        /// </summary>
        public StationingSelectionEnum SelectedStationingOption
        {
            get
            {
                return _selectedStationingOption;
            }
            set
            {
                if (_selectedStationingOption != value)
                {
                    _selectedStationingOption = value;
                    RaisePropertyChanged("SelectedStationingOption");
                    if (this.StationOptionSettings != null)
                    {
                        if (GradingType == GradingTypeEnum.Perpendicular)
                        {
                            // The selected child lines are recomputed only when existing lines are
                            // graded with the all-feature-lines filter. The second call's result
                            // replaces the first on the property.
                            if (SelectedLinesToGradeOption == LinesToGradeEnum.GradeExisting &&
                                SelectedPerpChildFilterOption == FilterSelectionEnum.AllFeatureLines)
                            {
                                SelectedChildFeatureLines = AutoGrader.UpdateFilteredPerpChildFeatureLines(PerpChildFilterOptionSettings);

                                SelectedChildFeatureLines = AutoGrader.FilterOutCorridorWidthLinesFromCurrentFamily(this);
                            }
                            // The perpendicular count reads the station objects already held in
                            // StationOptionSettings; this branch does not rebuild them.
                            LinesToCreateCount = UpdatePerpLineCount(SelectedStationingOption, MinRange, MaxRange,
                                                                    StationOptionSettings,
                                                                    ParentFeatureLines,
                                                                    ChildFeatureLines,
                                                                    SelectedLinesToGradeOption,
                                                                    SelectedChildFeatureLines);
                        }

                        else if (GradingType == GradingTypeEnum.TemplateInsertion)
                        {
                            // Full mode passes NaN for both bounds; Range mode passes the current
                            // MinRange and MaxRange.
                            if (SelectedStationingOption == StationingSelectionEnum.Full)
                            {
                                StationOptionSettings.ParentLineStationObjects = AutoGrader.GetParentLineStationObjects(
                                                                                    StationOptionSettings, 
                                                                                    double.NaN, double.NaN);
                            }
                            else
                            {
                                StationOptionSettings.ParentLineStationObjects = AutoGrader.GetParentLineStationObjects(
                                                                                    StationOptionSettings, 
                                                                                    MinRange, MaxRange);
                            }

                            // Must follow the refresh above, because CalculateTemplateLineCount
                            // iterates ParentLineStationObjects.
                            LinesToCreateCount = UpdateTemplateLineCount(SelectedStationingOption, MinRange, MaxRange,
                                                                    StationOptionSettings,
                                                                    ChildFeatureLines);
                        }
                    }
                }
            }
        }
        public StationDelimiterPositionType StationDelimiterPosition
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
        /// Changes only when the value differs. It then pushes the value through MinRangeString,
        /// whose setter parses the formatted text back into the field, runs ValidateRanges and
        /// recounts lines.
        /// </summary>
        public double MinRange
        {
            get
            {
                return _minRange;
            }
            set
            {
                if (_minRange != value)
                {
                    _minRange = value;
                    RaisePropertyChanged("MinRange");
                    // This round trip rounds the stored value to three decimals: 12.34567 is
                    // formatted as "0012.346" and parsed back as 12.346.
                    MinRangeString = ReformatToStationFormat(MinRange);
                }
            }
        }
        /// <summary>
        /// The getter formats the field on every read, so a changed StationDelimiterPosition shows
        /// up the next time the value is read.
        /// </summary>
        public string MinRangeString
        {
            get
            {
                return ReformatToStationFormat(_minRange);
            }
            set
            {
                // Writes the field directly and bypasses the MinRange setter, so an edit from the
                // UI raises no "MinRange" change event. Text that is still not a number after
                // removing '+' and spaces makes Double.Parse throw here, before any validation
                // runs.
                _minRange = FormatFromStationFormat(value);
                // Through OnPropertyChanged this runs ValidateRanges, which rechecks both bounds
                // together.
                OnPropertyChanged("MinRangeString");

                // Same recount as in the SelectedStationingOption setter, but it runs on every
                // set, even when the parsed value has not changed.
                if (this.StationOptionSettings != null)
                {
                    if (GradingType == GradingTypeEnum.Perpendicular)
                    {
                        if (SelectedLinesToGradeOption == LinesToGradeEnum.GradeExisting &&
                                SelectedPerpChildFilterOption == FilterSelectionEnum.AllFeatureLines)
                        {
                            SelectedChildFeatureLines = AutoGrader.UpdateFilteredPerpChildFeatureLines(PerpChildFilterOptionSettings);

                            SelectedChildFeatureLines = AutoGrader.FilterOutCorridorWidthLinesFromCurrentFamily(this);
                        }
                        LinesToCreateCount = UpdatePerpLineCount(SelectedStationingOption, MinRange, MaxRange,
                                                                StationOptionSettings,
                                                                ParentFeatureLines,
                                                                ChildFeatureLines,
                                                                SelectedLinesToGradeOption,
                                                                SelectedChildFeatureLines);
                    }

                    else if (GradingType == GradingTypeEnum.TemplateInsertion)
                    {
                        if (SelectedStationingOption == StationingSelectionEnum.Full)
                        {
                            StationOptionSettings.ParentLineStationObjects = AutoGrader.GetParentLineStationObjects(
                                                                                StationOptionSettings,
                                                                                double.NaN, double.NaN);
                        }
                        else
                        {
                            StationOptionSettings.ParentLineStationObjects = AutoGrader.GetParentLineStationObjects(
                                                                                StationOptionSettings,
                                                                                MinRange, MaxRange);
                        }

                        LinesToCreateCount = UpdateTemplateLineCount(SelectedStationingOption, MinRange, MaxRange,
                                                                StationOptionSettings,
                                                                ChildFeatureLines);
                    }
                }
            }
        }
        /// <summary>
        /// Mirrors MinRange: the value is set only when it differs, then formatted and parsed back
        /// through MaxRangeString, which validates and recounts.
        /// </summary>
        public double MaxRange
        {
            get
            {
                return _maxRange;
            }
            set
            {
                if (_maxRange != value)
                {
                    _maxRange = value;
                    RaisePropertyChanged("MaxRange");
                    MaxRangeString = ReformatToStationFormat(MaxRange);
                }
            }
        }
        public string MaxRangeString
        {
            get
            {
                return ReformatToStationFormat(_maxRange);
            }
            set
            {
                // Writes the field directly, as the MinRangeString setter does; text that cannot
                // be parsed throws before validation.
                _maxRange = FormatFromStationFormat(value);
                OnPropertyChanged("MaxRangeString");
                // Recounts with the new upper bound. Template families rebuild the station objects
                // first, exactly as on the other range and stationing setters.
                if (this.StationOptionSettings != null)
                {
                    if (GradingType == GradingTypeEnum.Perpendicular)
                    {
                        if (SelectedLinesToGradeOption == LinesToGradeEnum.GradeExisting &&
                                SelectedPerpChildFilterOption == FilterSelectionEnum.AllFeatureLines)
                        {
                            SelectedChildFeatureLines = AutoGrader.UpdateFilteredPerpChildFeatureLines(PerpChildFilterOptionSettings);

                            SelectedChildFeatureLines = AutoGrader.FilterOutCorridorWidthLinesFromCurrentFamily(this);
                        }
                        LinesToCreateCount = UpdatePerpLineCount(SelectedStationingOption, MinRange, MaxRange,
                                                                StationOptionSettings,
                                                                ParentFeatureLines,
                                                                ChildFeatureLines,
                                                                SelectedLinesToGradeOption,
                                                                SelectedChildFeatureLines);
                    }

                    else if (GradingType == GradingTypeEnum.TemplateInsertion)
                    {
                        if (SelectedStationingOption == StationingSelectionEnum.Full)
                        {
                            StationOptionSettings.ParentLineStationObjects = AutoGrader.GetParentLineStationObjects(
                                                                                StationOptionSettings,
                                                                                double.NaN, double.NaN);
                        }
                        else
                        {
                            StationOptionSettings.ParentLineStationObjects = AutoGrader.GetParentLineStationObjects(
                                                                                StationOptionSettings,
                                                                                MinRange, MaxRange);
                        }

                        LinesToCreateCount = UpdateTemplateLineCount(SelectedStationingOption, MinRange, MaxRange,
                                                                StationOptionSettings,
                                                                ChildFeatureLines);
                    }
                }
            }
        }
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
        /// <summary>
        /// Besides its own notification, it makes every child wrapper re-raise two of its
        /// properties, so bindings on each child line re-read them after this option changes.
        /// </summary>
        public LinesToGradeEnum SelectedLinesToGradeOption
        {
            get
            {
                return _selectedLinesToGradeOption;
            }
            set
            {
                _selectedLinesToGradeOption = value;
                RaisePropertyChanged("SelectedLinesToGradeOption");

                if (this.ChildFeatureLines != null)
                {
                    foreach (ChildFeatureLineWrapper familyChildLine in ChildFeatureLines)
                    {
                        familyChildLine.RaisePropertyChanged("SelectedFixedOptionsStackPanelIsEnabled");
                        familyChildLine.OnPropertyChanged("AnchorOptions");
                    }
                }
            }
        }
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
        /// The set goes through OnPropertyChanged, so ValidateChildFeatureLines runs. Replacing the
        /// collection neither rebuilds the preview nor recounts lines.
        /// </summary>
        public ObservableCollection<ChildFeatureLineWrapper> ChildFeatureLines
        {
            get
            {
                return _childFeatureLines;
            }
            set
            {
                _childFeatureLines = value;
                OnPropertyChanged("ChildFeatureLines");
            }
        }

        /// <summary>
        /// Written by the stationing and range setters from UpdatePerpLineCount or
        /// UpdateTemplateLineCount.
        /// </summary>
        public double LinesToCreateCount
        {
            get
            {
                return _linesToCreateCount;
            }
            set
            {
                _linesToCreateCount = value;
                RaisePropertyChanged("LinesToCreateCount");
            }
        }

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

        public ObservableCollection<Handle> SelectedChildFeatureLines
        {
            get
            {
                return _selectedChildFeatureLines;
            }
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
                return _selectedPerpChildFilterOption;
            }
            set
            {
                _selectedPerpChildFilterOption = value;
                RaisePropertyChanged("SelectedPerpChildFilterOption");
            }
        }
        public FilterOptionSettingsWrapper PerpChildFilterOptionSettings
        {
            get
            {
                return _perpChildFilterOptionSettings;
            }
            set
            {
                _perpChildFilterOptionSettings = value;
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

        #region Validation

        /// <summary>
        /// Raised by OnErrorsChanged with the property name whenever a message is added or a
        /// property's messages are cleared.
        /// </summary>
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        /// <summary>
        /// Adds a message under a property and creates its list on first use. A message already
        /// present is ignored and raises nothing, so a validator that finds the same problem on
        /// several child lines records it once.
        /// </summary>
        internal void AddError(string propertyName, string error)
        {
            if (!errorsByPropertyName.ContainsKey(propertyName))
            {
                errorsByPropertyName[propertyName] = new List<string>();
            }

            if (!errorsByPropertyName[propertyName].Contains(error))
            {
                errorsByPropertyName[propertyName].Add(error);
                OnErrorsChanged(propertyName);
            }

        }
        /// <summary>
        /// Drops every message for the property at once. It raises ErrorsChanged only if the key
        /// existed, so clearing a property that has no errors stays silent.
        /// </summary>
        internal void RemoveError(string propertyName)
        {
            if (errorsByPropertyName.ContainsKey(propertyName))
            {
                errorsByPropertyName.Remove(propertyName);
                OnErrorsChanged(propertyName);
            }
        }
        /// <summary>
        /// Notifies bindings on the property itself, then re-raises HasErrors so that any binding
        /// to the overall error state also re-reads.
        /// </summary>
        private void OnErrorsChanged(string propertyName)
        {
            if (ErrorsChanged != null)
            {
                ErrorsChanged(this, new DataErrorsChangedEventArgs(propertyName));
            }
            RaisePropertyChanged("HasErrors");
        }
        /// <summary>
        /// Returns the live list for the named property, not a copy. A name with no entry returns
        /// null, because TryGetValue overwrites the empty list with null on a miss. A null name
        /// also returns null, so callers get null rather than an empty sequence in both cases.
        /// </summary>
        public IEnumerable GetErrors(string propertyName)
        {
            List<string> errors = new List<string>();
            if (propertyName != null)
            {
                errorsByPropertyName.TryGetValue(propertyName, out errors);
                return errors;
            }
            return null;
        }
        /// <summary>
        /// True when any property's list holds a message. Any exception thrown while reading the
        /// dictionary falls through to the final return, which reports true.
        /// </summary>
        public bool HasErrors
        {
            get
            {
                try
                {
                    if (errorsByPropertyName.Values.FirstOrDefault(r => r.Count > 0) != null)
                    {
                        return true;
                    }

                    return false;

                }
                catch 
                {

                }

                return true;
            }
        }

        /// <summary>
        /// Raises the change event, then runs the validator tied to that name. Five names trigger
        /// validation. Both range strings run ValidateRanges, which checks the pair together, and
        /// every other name only raises the event.
        /// </summary>
        public void OnPropertyChanged(string name)
        {
            RaisePropertyChanged(name);
            if (name == "FamilyName")
            {
                ValidateName();
            }
            else if (name == "SelectedSurface")
            {
                ValidateSelectedSurface();
            }
            else if (name == "MinRangeString")
            {
                ValidateRanges();
            }
            else if (name == "MaxRangeString")
            {
                ValidateRanges();
            }
            else if (name == "ChildFeatureLines")
            {
                ValidateChildFeatureLines();
            }
        }
        /// <summary>
        /// Clears first, so a corrected name removes the old message. Both null and empty names
        /// fail.
        /// </summary>
        private void ValidateName()
        {
            RemoveError("FamilyName");

            if (string.IsNullOrEmpty(FamilyName))
            {
                AddError("FamilyName", "Family name is required");
            }
        }
        /// <summary>
        /// Flags the family surface when a child line that grades to a surface uses the same
        /// handle. Only DistanceToSurface and SlopeToSurface children are checked. Thanks to
        /// AddError's duplicate check, the message is recorded once even if several children match.
        /// </summary>
        private void ValidateSelectedSurface()
        {
            RemoveError("SelectedSurface");

            if (ChildFeatureLines != null && ChildFeatureLines.Count > 0)
            {
                foreach (ChildFeatureLineWrapper childLine in ChildFeatureLines)
                {
                    if (childLine.SelectedMethod == MethodSelectionEnum.DistanceToSurface ||
                        childLine.SelectedMethod == MethodSelectionEnum.SlopeToSurface)
                    {
                        if (childLine.SelectedSurface == SelectedSurface)
                        {
                            AddError("SelectedSurface", "Child line surface cannot match the family surface.");
                        }
                    }
                }
            }
        }

        private void ValidateRanges()
        {
            RemoveError("MinRangeString");
            RemoveError("MaxRangeString");

            if (MinRange > MaxRange)
            {
                AddError("MinRangeString", "Starting Range cannot be greater than Ending Range.");
            }

            if (MaxRange < MinRange)
            {
                AddError("MaxRangeString", "Ending Range is less than Starting Range.");
            }

            if (!HasMultipleParentLines && ParentFeatureLines != null && ParentFeatureLines.Count > 0)
            {
                // Needs an open active document. The first parent handle is resolved to an object,
                // opened read-only and disposed by the using block.
                Database db = Application.DocumentManager.MdiActiveDocument.Database;
                ObjectId objectId = db.GetObjectId(false, ParentFeatureLines[0], 0);

                using (FeatureLine parentLine = objectId.GetObject(OpenMode.ForRead) as FeatureLine)
                {
                    if (MaxRange > parentLine.Length2D)
                    {
                        AddError("MaxRangeString", "Ending Range cannot be greater than the length of the parent line: " +
                                                   parentLine.Length2D.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Records one family-level message as soon as one child wrapper reports errors, then stops
        /// scanning. It reads the children's current error state and does not revalidate them.
        /// </summary>
        private void ValidateChildFeatureLines()
        {
            RemoveError("ChildFeatureLines");

            foreach (var childLine in ChildFeatureLines)
            {
                if (childLine.HasErrors)
                {
                    AddError("ChildFeatureLines", "Invalid child line.");
                    return;
                }
            }

        }

        /// <summary>
        /// Always null; the indexer below returns the messages for each range string instead.
        /// </summary>
        public string Error
        {
            get
            {
                return null;
            }
        }
        public string this[string columnName]
        {
            get
            {
                if (ParentFeatureLines.Count > 0)
                {
                    Database db = Application.DocumentManager.MdiActiveDocument.Database;
                    ObjectId objectId = db.GetObjectId(false, ParentFeatureLines[0], 0);

                    using (FeatureLine parentLine = objectId.GetObject(OpenMode.ForRead) as FeatureLine)
                    {
                        if (columnName == "MinRangeString")
                        {
                            if (_minRange > parentLine.Length2D)
                            {
                                return "Starting Range is not valid.";
                            }
                            else if (_minRange > _maxRange)
                            {
                                return "Starting Range cannot be greater than Ending Range.";
                            }
                            else if (_minRange < _maxRange && _maxRange < parentLine.Length2D)
                            {
                                return null;
                            }
                        }
                        else if (columnName == "MaxRangeString")
                        {
                            if (_maxRange > parentLine.Length2D)
                            {
                                return "Ending Range is not valid.";
                            }
                            else if (_maxRange < _minRange)
                            {
                                return "Ending Range is less than Starting Range.";
                            }
                            else if (_maxRange > _minRange)
                            {
                                return null;
                            }
                        }
                    }
                }

                return null;
            }
        }
        #endregion

        /// <summary>
        /// Builds a fresh model from the wrapper's current values and leaves wrapper.Model
        /// untouched. Nested settings are copied property by property into new objects. The handle
        /// collections, ParentLineStationObjects and the child line models from the converter are
        /// assigned as references. Each nested wrapper read here is dereferenced, including the
        /// station settings' own filter settings, so none of them may be null.
        /// </summary>
        public static GradingFamily ConvertFromGradingFamilyWrapperToModel(GradingFamilyWrapper gradingFamilyWrapper)
        {
            //Breakline Settings
            BreaklineSettingsWrapper breaklineSettings = gradingFamilyWrapper.BreaklineSettings;

            //Filter Options
            FilterOptionSettingsWrapper filterOptionSettings = gradingFamilyWrapper.FilterOptionSettings;

            // Station Options
            StationOptionSettingsWrapper stationOptionSettings = gradingFamilyWrapper.StationOptionSettings;
            // The station settings carry their own filter settings, which are copied into a
            // separate nested FilterOptionSettings below.
            FilterOptionSettingsWrapper stationFilterOptionSettings = gradingFamilyWrapper.StationOptionSettings.FilterOptionSettings;

            //Grade Existing Settings
            GradeExistingSettingsWrapper gradeExistingSettings = gradingFamilyWrapper.GradeExistingSettings;

            //Perpendicular Filter Settings
            FilterOptionSettingsWrapper perpChildLineFilterSettings = gradingFamilyWrapper.PerpChildFilterOptionSettings;

            //Child Features Lines
            ObservableCollection<ChildFeatureLine> childFeaturelines =
                ChildFeatureLineWrapper.ConvertFromChildFeatureLineWrapperCollectionToModel(gradingFamilyWrapper.ChildFeatureLines);

            //Parallel Connecting Lines
            ObservableCollection<ChildFeatureLine> parallelConnectingLines =
                ChildFeatureLineWrapper.ConvertFromChildFeatureLineWrapperCollectionToModel(gradingFamilyWrapper.ParallelConnectingLines);

            // The perpendicular child filter copy takes only the include and exclude layer, layer
            // description, name and style values. GradeExistingSettings takes the measure option,
            // the intersection fuzz factor and the PI point editing flag.
            GradingFamily gradingFamily = new GradingFamily
            {
                FamilyName = gradingFamilyWrapper.FamilyName,
                FamilyGuid = gradingFamilyWrapper.FamilyGuid,
                GradingType = gradingFamilyWrapper.GradingType,

                SelectedSurface = gradingFamilyWrapper.SelectedSurface,
                BreaklineSettings = new BreaklineSettings
                {
                    SelectedFamilyDescription = breaklineSettings.SelectedFamilyDescription,
                    DescriptionText = breaklineSettings.DescriptionText,
                    SelectedBreaklineType = breaklineSettings.SelectedBreaklineType,
                    SuppDistanceCheck = breaklineSettings.SuppDistanceCheck,
                    SuppDistanceValue = breaklineSettings.SuppDistanceValue,
                    SuppMidOrdDistanceValue = breaklineSettings.SuppMidOrdDistanceValue,
                    WeedingDistanceCheck = breaklineSettings.WeedingDistanceCheck,
                    WeedingAngleCheck = breaklineSettings.WeedingAngleCheck,
                    WeedingDistanceValue = breaklineSettings.WeedingDistanceValue,
                    WeedingAngleValue = breaklineSettings.WeedingAngleValue
                },
                ParentFeatureLines = gradingFamilyWrapper.ParentFeatureLines,

                SelectedFilterOption = gradingFamilyWrapper.SelectedFilterOption,
                FilterOptionSettings = new FilterOptionSettings
                {
                    IncludeLayer = filterOptionSettings.IncludeLayer,
                    IncludeLayerDescription = filterOptionSettings.IncludeLayerDescription,
                    IncludeObjectDescription = filterOptionSettings.IncludeObjectDescription,
                    IncludeName = filterOptionSettings.IncludeName,
                    IncludeStyle = filterOptionSettings.IncludeStyle,
                    IncludeSite = filterOptionSettings.IncludeSite,
                    ExcludeLayer = filterOptionSettings.ExcludeLayer,
                    ExcludeLayerDescription = filterOptionSettings.ExcludeLayerDescription,
                    ExcludeObjectDescription = filterOptionSettings.ExcludeObjectDescription,
                    ExcludeName = filterOptionSettings.ExcludeName,
                    ExcludeStyle = filterOptionSettings.ExcludeStyle,
                    ExcludeSite = filterOptionSettings.ExcludeSite
                },

                SelectedStationingOption = gradingFamilyWrapper.SelectedStationingOption,
                MinRange = gradingFamilyWrapper.MinRange,
                MaxRange = gradingFamilyWrapper.MaxRange,
                StationOptionSettings = new StationOptionSettings
                {
                    Intervals = stationOptionSettings.Intervals,
                    Vertices = stationOptionSettings.Vertices,
                    ParentLineStationObjects = stationOptionSettings.ParentLineStationObjects,
                    FuzzFactor = stationOptionSettings.FuzzFactor,
                    AddStationsAtIntersections = stationOptionSettings.AddStationsAtIntersections,
                    AddStationsBetweenLines = stationOptionSettings.AddStationsBetweenLines,
                    IgnoreWhenExceeds = stationOptionSettings.IgnoreWhenExceeds,
                    IgnoreDistance = stationOptionSettings.IgnoreDistance,
                    FilterOptionSettings = new FilterOptionSettings
                    {
                        IncludeLayer = stationFilterOptionSettings.IncludeLayer,
                        IncludeLayerDescription = stationFilterOptionSettings.IncludeLayerDescription,
                        IncludeName = stationFilterOptionSettings.IncludeName,
                        IncludeObjectDescription = stationFilterOptionSettings.IncludeObjectDescription,
                        IncludeStyle = stationFilterOptionSettings.IncludeStyle,
                        IncludeSite = stationFilterOptionSettings.IncludeSite,
                        ExcludeLayer = stationFilterOptionSettings.ExcludeLayer,
                        ExcludeLayerDescription = stationFilterOptionSettings.ExcludeLayerDescription,
                        ExcludeName = stationFilterOptionSettings.ExcludeName,
                        ExcludeObjectDescription = stationFilterOptionSettings.ExcludeObjectDescription,
                        ExcludeStyle = stationFilterOptionSettings.ExcludeStyle,
                        ExcludeSite = stationFilterOptionSettings.ExcludeSite
                    }
                },

                GradeExistingSettings = new GradeExistingSettings
                {
                    SelectedMeasureOption = gradeExistingSettings.SelectedMeasureOption,
                    IntersectionFuzzFactor = gradeExistingSettings.IntersectionFuzzFactor,
                    EditPIPoints = gradeExistingSettings.EditPIPoints,
                },

                SelectedLinesToGradeOption = gradingFamilyWrapper.SelectedLinesToGradeOption,
                FamilySelectedSideOption = gradingFamilyWrapper.FamilySelectedSideOption,

                ChildFeatureLines = childFeaturelines,
                DefaultChildLineTemplate = ChildFeatureLineWrapper.ConvertFromChildFeatureLineWrapperToModel(gradingFamilyWrapper.DefaultChildLineTemplate),
                    
                ParallelConnectingLines = parallelConnectingLines,

                SelectedChildFeatureLines = gradingFamilyWrapper.SelectedChildFeatureLines,

                SelectedPerpChildFilterOption = gradingFamilyWrapper.SelectedPerpChildFilterOption,
                PerpChildFilterOptionSettings = new FilterOptionSettings
                {
                        IncludeLayer = perpChildLineFilterSettings.IncludeLayer,
                        IncludeLayerDescription = perpChildLineFilterSettings.IncludeLayerDescription,
                        IncludeName = perpChildLineFilterSettings.IncludeName,

                        IncludeStyle = perpChildLineFilterSettings.IncludeStyle,

                        ExcludeLayer = perpChildLineFilterSettings.ExcludeLayer,
                        ExcludeLayerDescription = perpChildLineFilterSettings.ExcludeLayerDescription,
                        ExcludeName = perpChildLineFilterSettings.ExcludeName,

                        ExcludeStyle = perpChildLineFilterSettings.ExcludeStyle
                },


                HasBeenRun = gradingFamilyWrapper.HasBeenRun
            };

            return gradingFamily;
        }
        /// <summary>
        /// Writes the wrapper's values back into its own Model and replaces each nested settings
        /// object with one made by that wrapper's converter. Unlike
        /// ConvertFromGradingFamilyWrapperToModel, it updates the existing model in place, so any
        /// code holding wrapper.Model sees the changes. The handle collections are assigned as the
        /// same instances.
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
            wrapper.Model.FilterOptionSettings = FilterOptionSettingsWrapper.ConvertFromFilterSettingsWrapperToModel(wrapper.FilterOptionSettings);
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
            wrapper.Model.PerpChildFilterOptionSettings = FilterOptionSettingsWrapper.ConvertFromFilterSettingsWrapperToModel( wrapper.PerpChildFilterOptionSettings);
            wrapper.Model.HasBeenRun = wrapper.HasBeenRun;
        }


        /// <summary>
        /// Reads the delimiter position from the active Civil document's grading settings.
        /// Assigning it raises change notification, and the range strings pick up the new format
        /// the next time they are read.
        /// </summary>
        private void UpdateStationingDelimiter()
        {
            CivilDocument civDoc = CivilApplication.ActiveDocument;

            //Access the Settings for Grading
            SettingsGrading gradingSettings = (SettingsGrading)civDoc.Settings.
                                                GetSettings<SettingsGrading>();

            // Accessing Stationing settings
            var stationingSettings = gradingSettings.Station;

            StationDelimiterPosition = stationingSettings.StationDelimiterPosition.Value;
        }


        /// <summary>
        /// Formats a station with at least four integer digits and three decimals, so 12.5 becomes
        /// "0012.500". When a delimiter position is set, the enum's name without its first nine
        /// characters gives a length L, and a space is inserted L + 2 characters from the end. If
        /// that remainder were one character long, "1234.500" would become "1234. 500".
        /// </summary>
        private string ReformatToStationFormat(double varDouble)
        {
            string formattedString = varDouble.ToString("0000.000");

            // With no delimiter the padded number is returned unchanged.
            if (StationDelimiterPosition != StationDelimiterPositionType.None)
            {
                // Only the length of this remainder matters; its text itself is never used.
                string stationingDelimiter = StationDelimiterPosition.ToString().Substring(9);

                if (formattedString.Length > (stationingDelimiter.Length + 2))
                {
                    string first = formattedString.Substring(0, (formattedString.Length) - (stationingDelimiter.Length + 2));
                    string second = formattedString.Substring((formattedString.Length) - (stationingDelimiter.Length + 2));


                    formattedString = first + " " + second;
                }
                else if (formattedString.Length == (stationingDelimiter.Length + 2))
                {
                    formattedString = "0" + formattedString;
                }
                else
                {
                    // Shorter text is padded with zeros up to L + 2 characters, and one more zero
                    // is added after the loop.
                    int missingDigits = (stationingDelimiter.Length + 2) - formattedString.Length;
                    for (int i = 0; i < missingDigits; i++)
                    {
                        formattedString = "0" + formattedString;
                    }
                    formattedString = "0" + formattedString;
                }
            }
            
            return formattedString;
        }

        /// <summary>
        /// Reverses the station format: it strips every '+' and every space, then parses the rest
        /// with the current culture. "12+34.500" and "12 34.500" both give 1234.5. Empty or
        /// non-numeric text throws from Double.Parse, and a null argument throws from
        /// Regex.Replace.
        /// </summary>
        private double FormatFromStationFormat(string varText)
        {
            varText = Regex.Replace(varText, "[+]", "");

            varText = Regex.Replace(varText, "[ ]", "");

            return Double.Parse(varText);
        }

        /// <summary>
        /// Public entry point for the perpendicular count. It takes every input as an argument, so
        /// it needs no instance, and it forwards them unchanged to CalculatePerpLineCount.
        /// </summary>
        public static double UpdatePerpLineCount(StationingSelectionEnum selectedStationingMode, double minRange, double maxRange,
                                                 StationOptionSettingsWrapper stationOptionSettings,
                                                 ObservableCollection<Handle> parentFeatureLines,
                                                 ObservableCollection<ChildFeatureLineWrapper> childFeatureLines,
                                                 LinesToGradeEnum selectedLinesToGrade,
                                                 ObservableCollection<Handle> selectedChildFeatureLines)
        {
            return CalculatePerpLineCount(selectedStationingMode, minRange, maxRange, stationOptionSettings,
                                          parentFeatureLines, childFeatureLines, selectedLinesToGrade, selectedChildFeatureLines);
        }

        /// <summary>
        /// Returns the predicted number of perpendicular lines. For new lines, each station object
        /// adds its stations, plus one line for each child with CreateParallelLine when the object
        /// has more than one station. In Full mode, objects with 4 and 1 stations and two parallel
        /// children give 4 + 2 + 1 = 7. For existing lines, the count is the selected lines, plus
        /// the parent line count for each parallel child when more than one line is selected: 3
        /// selected, 2 parents and 2 parallel children give 3 + 4 = 7.
        /// </summary>
        private static double CalculatePerpLineCount(StationingSelectionEnum selectedStationingMode, double minRange, double maxRange,
                                                     StationOptionSettingsWrapper stationOptionSettings,
                                                     ObservableCollection<Handle> parentFeatureLines,
                                                     ObservableCollection<ChildFeatureLineWrapper> childFeatureLines,
                                                     LinesToGradeEnum selectedLinesToGrade,
                                                     ObservableCollection<Handle> selectedChildFeatureLines)
        {
            double lineCount = 0;

            if (selectedLinesToGrade == LinesToGradeEnum.CreateNew)
            {
                // Null station objects are skipped, but the collection itself is iterated directly
                // and so must exist.
                foreach (ParentLineStationObject stationObject in stationOptionSettings.ParentLineStationObjects)
                {
                    if (stationObject != null)
                    {
                        if (selectedStationingMode == StationingSelectionEnum.Full)
                        {
                            lineCount += stationObject.StationValues.Count;
                        }
                        else if (selectedStationingMode == StationingSelectionEnum.Range)
                        {
                            foreach (double station in stationObject.StationValues)
                            {
                                // Range bounds are inclusive: stations 0, 50, 100 and 150 with a
                                // range of 50 to 100 count 2.
                                if (station >= minRange && station <= maxRange)
                                {
                                    lineCount++;
                                }
                            }
                        }

                        // The parallel-line check uses the object's full station count in both
                        // stationing modes.
                        if (stationObject.StationValues.Count > 1)
                        {
                            foreach (ChildFeatureLineWrapper childLine in childFeatureLines)
                            {
                                if (childLine.CreateParallelLine)
                                {
                                    lineCount++;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // When existing lines are graded, the station objects and the stationing mode play
                // no part in the count.
                lineCount += selectedChildFeatureLines.Count;

                if (selectedChildFeatureLines.Count > 1)
                {
                    foreach (ChildFeatureLineWrapper childLine in childFeatureLines)
                    {
                        if (childLine.CreateParallelLine)
                        {
                            lineCount += parentFeatureLines.Count;
                        }
                    }
                }
            }

            return lineCount;
        }

        /// <summary>
        /// Public entry point for the template count; it forwards its arguments unchanged to
        /// CalculateTemplateLineCount.
        /// </summary>
        public static double UpdateTemplateLineCount(StationingSelectionEnum selectedStationingMode, double minRange, double maxRange,
                                                     StationOptionSettingsWrapper stationOptionSettings,
                                                     ObservableCollection<ChildFeatureLineWrapper> childFeatureLines)
        {
            return CalculateTemplateLineCount(selectedStationingMode, minRange, maxRange, stationOptionSettings, childFeatureLines);
        }

        /// <summary>
        /// Counts template insertions. The TemplateObjects of every child line are summed into one
        /// template count, and each counted station, listed or calculated, adds that many lines.
        /// With no templates the result is zero, and the station objects are never read.
        /// </summary>
        private static double CalculateTemplateLineCount(StationingSelectionEnum selectedStationingMode, double minRange, double maxRange,
                                                         StationOptionSettingsWrapper stationOptionSettings,
                                                         ObservableCollection<ChildFeatureLineWrapper> childFeatureLines)
        {
            double lineCount = 0;
            int templateCount = 0;

            foreach (ChildFeatureLineWrapper childLine in childFeatureLines)
            {
                templateCount += childLine.TemplateObjects.Count;
            }

            if (templateCount != 0)
            {
                foreach (ParentLineStationObject stationObject in stationOptionSettings.ParentLineStationObjects)
                {
                    if (stationObject != null)
                    {
                        if (selectedStationingMode == StationingSelectionEnum.Full)
                        {
                            // Full mode multiplies both station lists by the template count. For
                            // example, 3 stations, 2 calculated stations and 2 templates give 10.
                            // Range mode counts each in-range station once per template.
                            lineCount += stationObject.StationValues.Count * templateCount +
                                         stationObject.CalculatedStationValues.Count * templateCount;
                        }
                        else if (selectedStationingMode == StationingSelectionEnum.Range)
                        {
                            // In Range mode, with 3 templates, listed stations 10 and 60 and a
                            // calculated station 55, a range of 50 to 100 gives 2 × 3 = 6.
                            foreach (double station in stationObject.StationValues)
                            {
                                if (station >= minRange && station <= maxRange)
                                {
                                    lineCount += templateCount;
                                }
                            }

                            foreach (double station in stationObject.CalculatedStationValues)
                            {
                                if (station >= minRange && station <= maxRange)
                                {
                                    lineCount += templateCount;
                                }
                            }
                        }

                        // Parallel lines here depend on the listed and calculated stations
                        // together, so one of each is enough to add them.
                        if (stationObject.StationValues.Count + stationObject.CalculatedStationValues.Count > 1)
                        {
                            foreach (ChildFeatureLineWrapper childLine in childFeatureLines)
                            {
                                if (childLine.CreateParallelLine)
                                {
                                    lineCount++;
                                }
                            }
                        }
                    }
                }
            }

            return lineCount;
        }

        #region Preview


        /// <summary>
        /// Rebuilds the preview. It resets the series collection, rechains the anchors for
        /// perpendicular and template families, builds the anchor tree and converts every
        /// root-to-leaf path into a point list. It then adds one LineSeries per list and finally
        /// recomputes the axis limits. An existing collection is cleared only when a chart is
        /// attached to it.
        /// </summary>
        public void SetUpPreviewImage()
        {
            if (PreviewSeriesCollection == null)
            {
                PreviewSeriesCollection = new SeriesCollection();
            }
            else if (PreviewSeriesCollection.Chart != null)
            {
                PreviewSeriesCollection.Clear();
            }

            List<Dictionary<string, ObservablePoint>> previewBigArray;

            // For these two types the anchors are rewritten on every rebuild, so the child lines
            // always form one chain in list order. With A, B and C, A anchors to the parent, B to
            // A and C to B, giving a single series. Perimeter families keep their own anchors, so
            // their tree may branch.
            if (GradingType == GradingTypeEnum.Perpendicular
                || GradingType == GradingTypeEnum.TemplateInsertion)
            {
                foreach (ChildFeatureLineWrapper childLine in ChildFeatureLines)
                {
                    int childLineIndex = ChildFeatureLines.IndexOf(childLine);
                    // The first child line will be anchored to the parent line
                    if (childLineIndex == 0)
                    {
                        childLine.Anchor = "<Parent Line>";
                    }
                    // The following child lines are anchored to the previous child line
                    else
                    {
                        childLine.Anchor = ChildFeatureLines[childLineIndex - 1].GradingChildName;
                    }
                }
            }

            previewBigArray = new List<Dictionary<string, ObservablePoint>>();
            // The tree's root is named "<Parent Line>", the same text the anchor chain and the
            // labels use, so all three must stay in step.
            TreeNode<string> tree1 = BuildPreviewTree();

            previewBigArray = GetListOfLines(tree1);
            foreach (Dictionary<string, ObservablePoint> previewPoints in previewBigArray)
            {
                ChartValues<ObservablePoint> chartValues = new ChartValues<ObservablePoint>();

                for (int i = 0; i < previewPoints.Count; i++)
                {
                    // Points are added in the dictionary's enumeration order, which is the order
                    // the label callback relies on when it maps an index back to a name.
                    chartValues.Add(previewPoints.ElementAt(i).Value);
                }

                // Series index; only the first series labels its start point as the parent line.
                int chartIndex = previewBigArray.IndexOf(previewPoints);

                LineSeries lineSeries = new LineSeries
                {
                    Title = "Series " + chartIndex.ToString(),

                    LineSmoothness = 0,
                    Fill = System.Windows.Media.Brushes.White,
                    Stroke = System.Windows.Media.Brushes.CornflowerBlue,

                    FontWeight = System.Windows.FontWeight.FromOpenTypeWeight(2),

                    DataLabels = true,
                    Values = chartValues,
                    LabelPoint = point =>
                    {
                        // Finds the point's position in this series and returns the dictionary key
                        // at the same position, which is the child line name.
                        ObservablePoint observable = point.Instance as ObservablePoint;

                        int pointIndex = chartValues.IndexOf(observable);

                        // Every series starts at the same parent point. Only the first series
                        // labels it, so the name is not drawn again for each path.
                        if (pointIndex == 0)
                        {
                            if (chartIndex == 0)
                            {
                                return "<Parent Line>";
                            }
                            else
                            {
                                return "";
                            }
                        }
                        else
                        {
                            return previewPoints.Keys.ElementAt(pointIndex);
                        }
                    }
                };

                PreviewSeriesCollection.Add(lineSeries);
            }

            // The limits are computed after every series has been added, from the same point
            // lists.
            SetMinAndMaxForGraph(previewBigArray);
        }

        /// <summary>
        /// Builds a tree of names from the anchors. The root is the parent line, its children are
        /// the lines anchored to it, and SetChildLinesForParentNode adds the deeper levels. Nodes
        /// hold names only, and GetListOfLines looks the wrappers up again by name.
        /// </summary>
        private TreeNode<string> BuildPreviewTree()
        {
            TreeNode<string> rootTree = new TreeNode<string>("<Parent Line>");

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

            foreach (var child in rootTree.Children)
            {
                SetChildLinesForParentNode(child);
            }

            return rootTree;
        }
        /// <summary>
        /// Adds as children the lines whose Anchor equals this node's name, then recurses into
        /// them. A line whose anchor chain never reaches the parent line never becomes a node, so
        /// it is left out of the preview.
        /// </summary>
        private void SetChildLinesForParentNode(TreeNode<string> currentLocation)
        {
            foreach (ChildFeatureLineWrapper childLine in ChildFeatureLines)
            {
                if (childLine.Anchor == currentLocation.Value)
                {
                    if (currentLocation.Children.Find(x => x.Value == childLine.Anchor) == null)
                    {
                        currentLocation.AddChild(childLine.GradingChildName);
                    }
                }
            }

            foreach (var child in currentLocation.Children)
            {
                SetChildLinesForParentNode(child);
            }
        }
        /// <summary>
        /// Depth-first walk that appends one name list per leaf, ordered from the top ancestor
        /// down. A tree with A under the parent line and both B and C under A yields one list
        /// ending in B and one ending in C, both passing through A, so A's point appears in both
        /// series.
        /// </summary>
        private List<List<string>> GetHierarchyList(TreeNode<string> currentLocation, List<List<string>> outputList)
        {
            if (currentLocation.Children.Count > 0)
            {
                foreach (var child in currentLocation.Children)
                {
                    GetHierarchyList(child, outputList);
                }
            }
            else
            {
                // Ancestors come nearest first. The leaf is put in front and the whole list is
                // then reversed, so the top ancestor comes first.
                List<TreeNode<string>> hierarchy = GetAncestors(currentLocation, x => x.Parent).ToList();

                hierarchy.Insert(0, currentLocation);

                List<string> hierarchyNames = new List<string>();

                foreach (var family in hierarchy)
                {
                    hierarchyNames.Add(family.Value);
                }

                hierarchyNames.Reverse();
                outputList.Add(hierarchyNames);
            }

            return outputList;
        }
        /// <summary>
        /// Lazily yields each ancestor, nearest first, until the parent function returns null. As
        /// an iterator, it runs its argument checks only when enumeration starts, so a null
        /// function throws at the ToList call, not at the call itself. A null item yields nothing.
        /// </summary>
        public static IEnumerable<TItem> GetAncestors<TItem>(TItem item, Func<TItem, TItem> getParentFunc)
        {
            if (getParentFunc == null)
            {
                throw new ArgumentNullException("getParentFunc");
            }
            else if (item == null)
            {
                yield break;
            }

            var parent = getParentFunc(item);

            while (parent != null)
            {
                yield return parent;
                parent = getParentFunc(parent);
            }
        }

        /// <summary>
        /// Turns each path into points of a cross section. A start point stands for the parent
        /// line, then each child line adds one point computed from the previous point with that
        /// line's method and values. Left and Outwards lines mostly step in +X, and every other
        /// side mostly steps in -X.
        /// </summary>
        private List<Dictionary<string, ObservablePoint>> GetListOfLines(TreeNode<string> currentLocation)
        {
            // Needs an open active document, even when there are no parent lines.
            Database db = Application.DocumentManager.MdiActiveDocument.Database;
            List<Dictionary<string, ObservablePoint>> previewBigArray = new List<Dictionary<string, ObservablePoint>>();

            List<List<string>> preview = new List<List<string>>();

            foreach (var child in currentLocation.Children)
            {
                preview = GetHierarchyList(child, preview);
            }

            foreach (List<string> pre in preview)
            {
                Dictionary<string, ObservablePoint> previewPoints = new Dictionary<string, ObservablePoint>();

                ObservablePoint point = new ObservablePoint();

                // A value of -1 marks that no elevation was read. It stays when there is no parent
                // line, when the handle is the default handle, or when opening the line throws,
                // since the catch swallows the error.
                double parentElev = -1;

                if (ParentFeatureLines.Count > 0)
                {
                    Handle parentLineHandle = ParentFeatureLines[0];
                    try
                    {
                        if (parentLineHandle != new Handle())
                        {
                            ObjectId objectId = db.GetObjectId(false, parentLineHandle, 0);
                            using (FeatureLine parentLine = objectId.GetObject(OpenMode.ForRead) as FeatureLine)
                            {
                                parentElev = parentLine.StartPoint.Z;
                            }
                        }
                    }
                    catch
                    {

                    }
                }

                // Without an elevation the start sits at (5, 5). With one, both coordinates take
                // the elevation: a start elevation of 120 places it at (120, 120).
                point.X = 5;   
                if (parentElev != -1)
                {
                    point.Y = parentElev;
                    point.X = parentElev;
                }
                else
                {
                    point.Y = 5;
                }
                
                previewPoints.Add("<Parent Line>", point);

                // Each child point is computed from the one before it, so the points chain outward
                // from the parent point along the path.
                ObservablePoint previousPoint = point;

                foreach (var l in pre)
                {
                    // The root's name is skipped if it appears in a path, because the parent point
                    // is already in place.
                    if (l != "<Parent Line>")
                    {
                        // Takes the first child wrapper with this name. Names must be unique
                        // within a path, since Dictionary.Add below throws on a repeated key.
                        ChildFeatureLineWrapper line = ChildFeatureLines.Where(
                                                        delegate (ChildFeatureLineWrapper child)
                                                        {
                                                            return child.GradingChildName == l;
                                                        }).FirstOrDefault();

                        if (line.SelectedSide == ChildSideSelectionEnum.Left || line.SelectedSide == ChildSideSelectionEnum.Outwards)
                        {
                            double x = previousPoint.X;
                            double y = previousPoint.Y;

                            ObservablePoint nextPoint = new ObservablePoint();

                            // Slope is a percentage: a Distance of 10 with a Slope of -2 moves 10
                            // right and 0.2 down.
                            if (line.SelectedMethod == MethodSelectionEnum.Slope)
                            {
                                nextPoint.X = x + line.Distance;
                                nextPoint.Y = y + (line.Distance * (line.Slope / 100));
                            }
                            else if (line.SelectedMethod == MethodSelectionEnum.DistanceToRelativeElevation)
                            {
                                nextPoint.X = x + line.Distance;
                                // Relative elevation is added to the previous Y;
                                // DistanceToElevation below sets Y to the elevation itself.
                                nextPoint.Y = y + line.Elevation;
                            }
                            else if (line.SelectedMethod == MethodSelectionEnum.DistanceToElevation)
                            {
                                nextPoint.X = x + line.Distance;
                                nextPoint.Y = line.Elevation;
                            }
                            else if (line.SelectedMethod == MethodSelectionEnum.SlopeToSurface)
                            {
                                // Surface, target and polyline methods draw a fixed symbolic step,
                                // because no surface or target geometry is read here.
                                nextPoint.X = previousPoint.X + 5;
                                nextPoint.Y = previousPoint.Y - 5;
                            }
                            else if (line.SelectedMethod == MethodSelectionEnum.DistanceToSurface)
                            {
                                nextPoint.X = previousPoint.X + 2;
                                nextPoint.Y = previousPoint.Y - 2;
                            }
                            else if (line.SelectedMethod == MethodSelectionEnum.SlopeToRelativeElevation)
                            {
                                // The horizontal run is |rise × 100 / slope|, so an Elevation of 2
                                // at 4 percent gives a run of 50. A zero slope keeps X instead of
                                // dividing by zero.
                                if (line.Slope != 0)
                                {
                                    nextPoint.X = x + Math.Abs(line.Elevation* 100/line.Slope);
                                }
                                else
                                {
                                    nextPoint.X = x;
                                }
                                nextPoint.Y = y + line.Elevation;
                            }
                            else if (line.SelectedMethod == MethodSelectionEnum.SlopeToElevation)
                            {
                                if (line.Slope != 0)
                                {
                                    // The run covers the drop from the previous Y to the target:
                                    // from 100 down to 98 at 2 percent gives 100.
                                    nextPoint.X = x + Math.Abs((y- line.Elevation) *100/ line.Slope);
                                }
                                else
                                {
                                    nextPoint.X = x;
                                }
                                nextPoint.Y = line.Elevation;
                            }
                            else if (line.SelectedMethod == MethodSelectionEnum.SlopeToEnd)
                            {
                                if (line.Slope != 0)
                                {
                                    // SlopeToEnd draws a fixed run of 10 at the given slope, so 5
                                    // percent adds 0.5 to Y.
                                    nextPoint.X = x + 10;
                                    nextPoint.Y = y + 10 * (line.Slope / 100);
                                }
                                else
                                {
                                    nextPoint.X = x;
                                    nextPoint.Y = y;
                                }
                            }
                            else if (line.SelectedMethod == MethodSelectionEnum.TargetFeatureLines)
                            {
                                nextPoint.X = previousPoint.X + 5;
                                nextPoint.Y = previousPoint.Y - 5;
                            }
                            else if (line.SelectedMethod == MethodSelectionEnum.SlopeToPolyline)
                            {
                                nextPoint.X = previousPoint.X + 5;
                                nextPoint.Y = previousPoint.Y - 5;
                            }
                            
                            // Stored under the child's name, so the label callback can show that
                            // name at this point.
                            previewPoints.Add(line.GradingChildName, nextPoint);

                            previousPoint = nextPoint;
                        }
                        else
                        {
                            double x = previousPoint.X;
                            double y = previousPoint.Y;

                            ObservablePoint nextPoint = new ObservablePoint();

                            // The right-side branch mirrors the left one, with X stepping the
                            // other way for most methods.
                            if (line.SelectedMethod == MethodSelectionEnum.Slope)
                            {
                                nextPoint.X = x - line.Distance;
                                nextPoint.Y = y + (line.Distance * (line.Slope / 100));
                            }
                            else if (line.SelectedMethod == MethodSelectionEnum.DistanceToRelativeElevation)
                            {
                                nextPoint.X = x - line.Distance;
                                nextPoint.Y = y + line.Elevation;
                            }
                            else if (line.SelectedMethod == MethodSelectionEnum.DistanceToElevation)
                            {
                                nextPoint.X = x - line.Distance;
                                nextPoint.Y = line.Elevation;
                            }
                            else if (line.SelectedMethod == MethodSelectionEnum.SlopeToSurface)
                            {
                                nextPoint.X = previousPoint.X - 5;
                                nextPoint.Y = previousPoint.Y - 5;
                            }
                            else if (line.SelectedMethod == MethodSelectionEnum.DistanceToSurface)
                            {
                                nextPoint.X = previousPoint.X + 2;
                                nextPoint.Y = previousPoint.Y - 2;
                            }
                            else if (line.SelectedMethod == MethodSelectionEnum.SlopeToRelativeElevation)
                            {
                                if (line.Slope != 0)
                                {
                                    nextPoint.X = x - Math.Abs(line.Elevation * 100 / line.Slope);
                                }
                                else
                                {
                                    nextPoint.X = x;
                                }
                                nextPoint.Y = y + line.Elevation;
                            }
                            else if (line.SelectedMethod == MethodSelectionEnum.SlopeToElevation)
                            {
                                if (line.Slope != 0)
                                {
                                    // Uses the same run formula as the left side, subtracted from
                                    // X.
                                    nextPoint.X = x - Math.Abs((y - line.Elevation) * 100 / line.Slope);
                                }
                                else
                                {
                                    nextPoint.X = x;
                                }
                                nextPoint.Y = line.Elevation;
                            }
                            else if (line.SelectedMethod == MethodSelectionEnum.SlopeToEnd)
                            {
                                if (line.Slope != 0)
                                {
                                    nextPoint.X = x - 10;
                                    nextPoint.Y = y - 10 * (line.Slope / 100);
                                }
                                else
                                {
                                    nextPoint.X = x;
                                    nextPoint.Y = y;
                                }
                            }
                            else if (line.SelectedMethod == MethodSelectionEnum.TargetFeatureLines)
                            {
                                nextPoint.X = previousPoint.X - 5;
                                nextPoint.Y = previousPoint.Y - 5;
                            }
                            else if (line.SelectedMethod == MethodSelectionEnum.SlopeToPolyline)
                            {
                                nextPoint.X = previousPoint.X - 5;
                                nextPoint.Y = previousPoint.Y - 5;
                            }

                            previewPoints.Add(line.GradingChildName, nextPoint);

                            previousPoint = nextPoint;
                        }
                    }                   
                }

                // One dictionary per path; its first entry is always the parent point.
                previewBigArray.Add(previewPoints);
            }

            return previewBigArray;
        }
        /// <summary>
        /// Sets the axis limits to the smallest and largest X and Y over all points, padded by one
        /// unit. Points (5, 5) and (15, 3) give X from 4 to 16 and Y from 2 to 6. With no paths the
        /// limits stay at 0 to 1.
        /// </summary>
        private void SetMinAndMaxForGraph(List<Dictionary<string, ObservablePoint>> previewBigArray)
        {
            MinYVal = 0;
            MaxYVal = 1;

            MinXVal = 0;
            MaxXVal = 1;

            // The MaxValue and MinValue sentinels ensure the first real point replaces them.
            double varMinY = double.MaxValue;
            double varMaxY = double.MinValue;

            double varMinX = double.MaxValue;
            double varMaxX = double.MinValue;

            foreach (Dictionary<string, ObservablePoint> previewPoints in previewBigArray)
            {
                for (int i = 0; i < previewPoints.Count; i++)
                {
                    ObservablePoint point = previewPoints.Values.ElementAt(i);

                    if (point.Y < varMinY)
                    {
                        varMinY = point.Y;
                    }

                    if (point.Y > varMaxY)
                    {
                        varMaxY = point.Y;
                    }

                    if (point.X < varMinX)
                    {
                        varMinX = point.X;
                    }

                    if (point.X > varMaxX)
                    {
                        varMaxX = point.X;
                    }
                }

                // The limits are rewritten after each path from the running extremes, so the last
                // write covers every path. The fallbacks of 4 and 6 apply only while no point has
                // been seen.
                if (varMinY != double.MaxValue)
                {
                    MinYVal = varMinY - 1;
                }
                else
                {
                    MinYVal = 4;
                }

                if (varMaxY != double.MinValue)
                {
                    MaxYVal = varMaxY + 1;
                }
                else
                {
                    MaxYVal  = 6;
                }

                if (varMinX != double.MaxValue)
                {
                    MinXVal = varMinX - 1;
                }
                else
                {
                    MinXVal = 4;
                }

                if (varMaxX != double.MinValue)
                {
                    MaxXVal = varMaxX + 1;
                }
                else
                {
                    MaxXVal = 6;
                }
            }
        }
        #endregion
    }
}
