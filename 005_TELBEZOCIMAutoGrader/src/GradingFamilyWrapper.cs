/*
 * Binds one grading family model to a multi-page WPF setup form and checks the user's input as it
 * arrives, implementing INotifyDataErrorInfo. Setters for the stationing option and the range
 * strings recompute station points and call the static counting methods, which store the number of
 * lines a run would create in LinesToCreateCount. OnPropertyChanged sends selected property names
 * to validators; their messages go into propErrors, and every change there recomputes HasErrors
 * and CanRun. SetUpPreviewImage links child lines by Anchor into a tree, turns each root-to-leaf
 * path into chart points, and sets the preview's axis bounds. Saving either builds a new model
 * (ConvertFromGradingFamilyWrapperToModel) or writes into the wrapped one (UpdateFamilyModel), and
 * both read the active AutoCAD drawing.
 */
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using TELBEZO.C3D.Shared;
using TELBEZO.C3D.Shared.Classes;
using TELBEZO.AutoCAD.Storage;
using TELBEZO.CIM.AutoGrader.Enums;
using LiveCharts;
using LiveCharts.Defaults;
using LiveCharts.Wpf;


using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Media;

using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.Settings;
using Autodesk.Civil;
using TELBEZO.Licensing;


namespace TELBEZO.CIM.AutoGrader
{
    /// <summary>
    /// Edits made through these properties stay in the wrapper's own fields until UpdateFamilyModel
    /// copies them into Model or ConvertFromGradingFamilyWrapperToModel builds a new model from
    /// them. When a property is added, it has to be added to InitializeSimpleProperties, to both
    /// save methods and, if it affects the line count, to the recount blocks in the stationing and
    /// range setters.
    /// </summary>
    public class GradingFamilyWrapper : ModelWrapper<GradingFamily>, INotifyDataErrorInfo
    {
        #region Properties
        // Preview Image values
        private SeriesCollection _previewSeriesCollection;
        /// <summary>
        /// Filled by SetUpPreviewImage with two LineSeries for each root-to-leaf chain of child
        /// lines: the labelled chain itself and a yellow overlay for the selected child's segment.
        /// </summary>
        public SeriesCollection PreviewSeriesCollection
        {
            get
            {
                return _previewSeriesCollection;
            }
            set
            {
                _previewSeriesCollection = value;
                RaisePropertyChanged("PreviewSeriesCollection");
            }
        }
        /// <summary>
        /// The four axis bounds are written by FindPreviewImageBounds: the smallest and largest
        /// plotted X and Y, each padded by 1, or 0 and 1 when there is nothing to plot.
        /// </summary>
        private double _minYVal;
        public double MinYVal
        {
            get
            {
                return _minYVal;
            }
            set
            {
                _minYVal = value;
                RaisePropertyChanged("MinYVal");
            }
        }
        private double _maxYVal;
        public double MaxYVal
        {
            get
            {
                return _maxYVal;
            }
            set
            {
                _maxYVal = value;
                RaisePropertyChanged("MaxYVal");
            }
        }
        private double _minXVal;
        public double MinXVal
        {
            get
            {
                return _minXVal;
            }
            set
            {
                _minXVal = value;
                RaisePropertyChanged("MinXVal");
            }
        }
        private double _maxXVal;
        public double MaxXVal
        {
            get
            {
                return _maxXVal;
            }
            set
            {
                _maxXVal = value;
                RaisePropertyChanged("MaxXVal");
            }
        }

        // Firstpage
        private string _familyName;
        public string FamilyName
        {
            get
            {
                return _familyName;
            }
            set
            {
                // A null value throws here before any notification is raised. Trimming first means
                // a whitespace-only name becomes empty, and the OnPropertyChanged call below then
                // records the "can not be empty" error for it.
                _familyName = value.Trim();
                OnPropertyChanged("FamilyName");
            }
        }

        private Guid _familyGuid;
        /// <summary>
        /// The setter raises no change notification, so a bound control does not refresh if the
        /// GUID is changed after loading.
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

        private GradingTypeEnum _gradingType;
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
        /// Read-only text for GradingType. None and any value not listed give an empty string.
        /// Nothing raises a notification for this name when GradingType changes, so a binding to it
        /// keeps the text it read first.
        /// </summary>
        public string GradingTypeString
        {
            get
            {
                switch (GradingType)
                {
                    case GradingTypeEnum.Parallel:
                        return "Parallel";
                    case GradingTypeEnum.Perpendicular:
                        return "Perpendicular";
                    case GradingTypeEnum.TemplateInsertion:
                        return "Template Insertion";
                    case GradingTypeEnum.None:
                        return "";
                    default:
                        return "";
                }
            }
        }

        // SecondPage
        private Handle _selectedSurface;
        /// <summary>
        /// The setter goes through OnPropertyChanged, so every assignment, including the one during
        /// initialization, runs ValidateSelectedSurface against the child lines' daylight surfaces.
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

        private string _selectedSurfaceName;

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

        private BreaklineSettingsWrapper _breaklineSettings;

        /// <summary>
        /// Assigned as a new wrapper over the model's settings in InitializeComplexProperties,
        /// which first creates the model settings if they are missing.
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

        // ThirdPage
        private ObservableCollection<Handle> _parentFeatureLines;
        /// <summary>
        /// Null is not accepted: the Count check below would throw. This collection controls the
        /// preview's start elevation, because CreatePreviewImagePoints reads the start Z of the
        /// first handle.
        /// </summary>
        public ObservableCollection<Handle> ParentFeatureLines
        {
            get
            {
                return _parentFeatureLines;
            }
            set
            {
                _parentFeatureLines = value;
                RaisePropertyChanged("ParentFeatureLines");
                // Runs after the field is assigned, so the preview reads the new first parent
                // handle.
                SetUpPreviewImage();
                // With two or more parents the stationing is forced to Full. The setter does this
                // here, and the HasMultipleParentLines setter does it again; the second assignment
                // has no effect because SelectedStationingOption ignores an unchanged value.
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

        private bool _hasMultipleParentLines;
        /// <summary>
        /// Setting this to true forces Full stationing and resets both range ends to 0. Setting it
        /// to false leaves the stationing option and the range as they were.
        /// </summary>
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
                if (HasMultipleParentLines)
                {
                    SelectedStationingOption = StationingSelectionEnum.Full;
                    // Each reset goes through the MinRange or MaxRange setter. Only when the value
                    // actually changes does it continue into the range-string setter, which
                    // validates the range and recounts lines again.
                    MinRange = 0;
                    MaxRange = 0;
                }
            }
        }

        /// <summary>
        /// Filter mode for choosing parent lines; defaults to NoLayer when the model supplies
        /// nothing else.
        /// </summary>
        private FilterSelectionEnum _selectedFilterOption = FilterSelectionEnum.NoLayer;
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
        /// Wraps the model's parent-line filter; a new FilterSettings object is built from it on
        /// save.
        /// </summary>
        private FilterSettingsWrapper _filterSettings;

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

        private TELBEZO.CIM.AutoGrader.Enums.StationingSelectionEnum _selectedStationingOption = StationingSelectionEnum.Full;
        /// <summary>
        /// The guard means reassigning the current value does nothing. After a real change the line
        /// count is recomputed, but only while StationOptionSettings exists. Before it is assigned,
        /// the option is stored without recounting.
        /// </summary>
        public TELBEZO.CIM.AutoGrader.Enums.StationingSelectionEnum SelectedStationingOption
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
                    // This check decides whether the dependent recount can run at all. The same
                    // block appears, unchanged, in the MinRangeString and MaxRangeString setters,
                    // so an edit here must be made in all three places.
                    if ((StationOptionSettings) != null)
                    {
                        // Perpendicular does not recalculate station points here: the existing
                        // ParentLineStationObjects are reused, and the range is applied inside
                        // GetTotalPerpChildLineCount.
                        if (GradingType == GradingTypeEnum.Perpendicular)
                        {
                            if (this.SelectedLinesToGradeOption == LinesToGradeEnum.GradeExisting)
                            {
                                // For existing lines, the perpendicular child filter's model is
                                // refreshed for the four listed entity types. The four trailing
                                // false arguments are the same at all three call sites.
                                new FilterObjectUpdater().UpdateFilterObjects(PerpChildFilterOptionSettings.Model, new List<Type>()
                                {
                                    typeof(FeatureLine),
                                    typeof(Polyline),
                                    typeof(Line),
                                    typeof(Arc)
                                }, false, false, false, false);
                                // A new wrapper is built over the same model after
                                // UpdateFilterObjects has changed it. Assigning it raises the
                                // PerpChildFilterOptionSettings notification, so bound controls
                                // re-read it.
                                this.PerpChildFilterOptionSettings = new FilterSettingsWrapper(this.PerpChildFilterOptionSettings.Model);
                                // Concat puts the manually picked handles before the filter-picked
                                // ones and keeps any handle that appears in both lists twice.
                                ObservableCollection<Handle> selectedHandles = new ObservableCollection<Handle>(
                                    this.PerpChildFilterOptionSettings.ManuallySelectedFeatureLines
                                    .Concat(this.PerpChildFilterOptionSettings.FilterSelectedFeatureLines)
                                    .ToList());

                                // The merged list is stored on the wrapper first, because the
                                // wrapper itself is passed to
                                // AutoGrader.FilterSelectedChildFeatureLines and its result
                                // replaces the merged list on the next line.
                                this.SelectedChildFeatureLines = selectedHandles;

                                this.SelectedChildFeatureLines = AutoGrader.FilterSelectedChildFeatureLines(this);
                            }

                            // The perpendicular count is recomputed for CreateNew as well as
                            // GradeExisting. The stationing mode and range decide which stored
                            // station values are counted.
                            this.LinesToCreateCount = UpdatePerpLineCount(this.SelectedStationingOption, this.MinRange, this.MaxRange, this.StationOptionSettings, this.ParentFeatureLines, this.ChildFeatureLines, this.SelectedLinesToGradeOption, this.SelectedChildFeatureLines);
                        }
                        else if (GradingType == GradingTypeEnum.TemplateInsertion)
                        {
                            // For template insertion the station points are rebuilt before
                            // counting, because UpdateTemplateLineCount counts the entries in
                            // ParentLineStationObjects. Full passes NaN for both bounds instead of
                            // a range.
                            if (SelectedStationingOption == StationingSelectionEnum.Full)
                            {
                                this.StationOptionSettings.ParentLineStationObjects = AutoGrader.CalculateStationPoints(this.StationOptionSettings, double.NaN, double.NaN);
                            }
                            else
                            {
                                this.StationOptionSettings.ParentLineStationObjects = AutoGrader.CalculateStationPoints(this.StationOptionSettings, this.MinRange, this.MaxRange);
                            }
                            this.LinesToCreateCount = UpdateTemplateLineCount(this.SelectedStationingOption, this.MinRange, this.MaxRange, this.StationOptionSettings, this.ChildFeatureLines);
                        }
                    }
                }
            }
        }

        private StationDelimiterPositionType _stationDelimiterPosition;
        /// <summary>
        /// Filled from the drawing's grading settings by GetStationFormat during
        /// InitializeComplexProperties.
        /// </summary>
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

        private double _minRange;
        /// <summary>
        /// The inequality guard stops a loop between this setter and MinRangeString. The value is
        /// passed on as text, so it is converted back. Example: 12.5 gives "12,5" in a
        /// comma-decimal culture, and ConvertRangeToDouble turns that back into 12.5.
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
                    this.MinRangeString = this.MinRange.ToString();
                }
            }
        }

        /// <summary>
        /// The getter formats with the current culture, while the setter accepts a comma or a dot
        /// as the decimal mark.
        /// </summary>
        public string MinRangeString
        {
            get
            {
                return _minRange.ToString();
            }
            set
            {
                // The setter writes the field directly and skips the MinRange setter, so no
                // "MinRange" notification is raised here. OnPropertyChanged then runs
                // ValidateRange. If the text cannot be parsed, the exception is thrown before any
                // of this and the old value stays.
                _minRange = ConvertRangeToDouble(value);
                OnPropertyChanged("MinRangeString");

                // Same recount sequence as in SelectedStationingOption, run against the new
                // minimum.
                if ((StationOptionSettings) != null)
                {
                    if (this.GradingType == GradingTypeEnum.Perpendicular)
                    {
                        if (SelectedLinesToGradeOption == LinesToGradeEnum.GradeExisting)
                        {
                            new FilterObjectUpdater().UpdateFilterObjects(PerpChildFilterOptionSettings.Model, new List<Type>()
                                {
                                    typeof(FeatureLine),
                                    typeof(Polyline),
                                    typeof(Line),
                                    typeof(Arc)
                                }, false, false, false, false);
                            this.PerpChildFilterOptionSettings = new FilterSettingsWrapper(this.PerpChildFilterOptionSettings.Model);
                            ObservableCollection<Handle> selectedHandles = new ObservableCollection<Handle>(
                                    this.PerpChildFilterOptionSettings.ManuallySelectedFeatureLines
                                    .Concat(this.PerpChildFilterOptionSettings.FilterSelectedFeatureLines)
                                    .ToList());

                            this.SelectedChildFeatureLines = selectedHandles;

                            this.SelectedChildFeatureLines = AutoGrader.FilterSelectedChildFeatureLines(this);

                        }
                        this.LinesToCreateCount = UpdatePerpLineCount(this.SelectedStationingOption, this.MinRange, this.MaxRange, this.StationOptionSettings, this.ParentFeatureLines, this.ChildFeatureLines, this.SelectedLinesToGradeOption, this.SelectedChildFeatureLines);
                    }
                    else if (GradingType == GradingTypeEnum.TemplateInsertion)
                    {
                        if (SelectedStationingOption == StationingSelectionEnum.Full)
                        {
                            this.StationOptionSettings.ParentLineStationObjects = AutoGrader.CalculateStationPoints(this.StationOptionSettings, double.NaN, double.NaN);
                        }
                        else
                        {
                            this.StationOptionSettings.ParentLineStationObjects = AutoGrader.CalculateStationPoints(this.StationOptionSettings, this.MinRange, this.MaxRange);
                        }
                        this.LinesToCreateCount = UpdateTemplateLineCount(this.SelectedStationingOption, this.MinRange, this.MaxRange, this.StationOptionSettings, this.ChildFeatureLines);
                    }
                }
            }
        }

        private double _maxRange;
        /// <summary>
        /// Mirrors MinRange: when the value changes it is passed through MaxRangeString, so
        /// validation and recounting happen there.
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
                    this.MaxRangeString = this.MaxRange.ToString();
                }
            }
        }
        public string MaxRangeString
        {
            get
            {
                return _maxRange.ToString();
            }
            set
            {
                // Writes the field without raising "MaxRange" and then validates through
                // OnPropertyChanged("MaxRangeString"), exactly as MinRangeString does for the
                // minimum.
                _maxRange = ConvertRangeToDouble(value);
                OnPropertyChanged("MaxRangeString");

                // Same recount sequence as in SelectedStationingOption, run against the new
                // maximum.
                if ((StationOptionSettings) != null)
                {
                    if (this.GradingType == GradingTypeEnum.Perpendicular)
                    {
                        if (SelectedLinesToGradeOption == LinesToGradeEnum.GradeExisting)
                        {
                            new FilterObjectUpdater().UpdateFilterObjects(PerpChildFilterOptionSettings.Model, new List<Type>()
                                {
                                    typeof(FeatureLine),
                                    typeof(Polyline),
                                    typeof(Line),
                                    typeof(Arc)
                                }, false, false, false, false);
                            this.PerpChildFilterOptionSettings = new FilterSettingsWrapper(this.PerpChildFilterOptionSettings.Model);
                            ObservableCollection<Handle> selectedHandles = new ObservableCollection<Handle>(
                                    this.PerpChildFilterOptionSettings.ManuallySelectedFeatureLines
                                    .Concat(this.PerpChildFilterOptionSettings.FilterSelectedFeatureLines)
                                    .ToList());

                            this.SelectedChildFeatureLines = selectedHandles;

                            this.SelectedChildFeatureLines = AutoGrader.FilterSelectedChildFeatureLines(this);
                         
                        }
                        this.LinesToCreateCount = UpdatePerpLineCount(this.SelectedStationingOption, this.MinRange, this.MaxRange, this.StationOptionSettings, this.ParentFeatureLines, this.ChildFeatureLines, this.SelectedLinesToGradeOption, this.SelectedChildFeatureLines);
                    }
                    else if (GradingType == GradingTypeEnum.TemplateInsertion)
                    {
                        if (SelectedStationingOption == StationingSelectionEnum.Full)
                        {
                            this.StationOptionSettings.ParentLineStationObjects = AutoGrader.CalculateStationPoints(this.StationOptionSettings, double.NaN, double.NaN);
                        }
                        else
                        {
                            this.StationOptionSettings.ParentLineStationObjects = AutoGrader.CalculateStationPoints(this.StationOptionSettings, this.MinRange, this.MaxRange);
                        }
                        this.LinesToCreateCount = UpdateTemplateLineCount(this.SelectedStationingOption, this.MinRange, this.MaxRange, this.StationOptionSettings, this.ChildFeatureLines);
                    }
                }
            }
        }

        private StationOptionSettingsWrapper _stationOptionSettings;

        /// <summary>
        /// Holds ParentLineStationObjects, the per-parent station lists that both counting methods
        /// loop over. InitializeComplexProperties creates empty model settings when the model has
        /// none, so after loading this is not null.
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

        private GradeExistingSettingsWrapper _gradeExistingSettings;

        /// <summary>
        /// Wraps the model's GradeExistingSettings. The save methods copy back its measure option,
        /// start elevation, intersection fuzz factor and PI-point editing.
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

        // Fourth Page
        private LinesToGradeEnum _selectedLinesToGradeOption = LinesToGradeEnum.CreateNew;
        /// <summary>
        /// There is no equality guard, so every assignment, including the one at initialization,
        /// notifies every child line and checks the default template.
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

                // Update Child Featurelines to reflect new lines the family is now applied to
                if (ChildFeatureLines != null)
                {                   
                    // Both notifications are raised on every child wrapper whether or not the
                    // option changed, so each child re-reads its method list and its selected
                    // method.
                    foreach (ChildFeatureLineWrapper lineWrapper in ChildFeatureLines)
                    {
                        lineWrapper.RaisePropertyChanged("MethodSelectionOptions");
                        lineWrapper.OnPropertyChanged("SelectedMethod");
                    }
                       
                }

                if (SelectedLinesToGradeOption == LinesToGradeEnum.CreateNew)
                {
                    // The template may be null when the model had none. Style, layer and site are
                    // each replaced with the user default on their own, so a template with only
                    // one "Keep source" value changes only that value.
                    if (DefaultChildLineTemplate != null)
                    {
                        // "Keep source" values would break the grading, as new lines have no source
                        if (DefaultChildLineTemplate.Style == "Keep source")
                        {
                            DefaultChildLineTemplate.Style = UserSettings.Default.FeatureLineStyle;
                        }
                        if (DefaultChildLineTemplate.Layer == "Keep source")
                        {
                            DefaultChildLineTemplate.Layer = UserSettings.Default.FeatureLineLayer;
                        }
                        if (DefaultChildLineTemplate.Site == "Keep source")
                        {
                            DefaultChildLineTemplate.Site = UserSettings.Default.FeatureLineSite;
                        }
                    }
                }
               
            }
        }

        private FamilySideSelectionEnum _familySelectedSideOption;
        /// <summary>
        /// Family-level side choice, kept and saved as is. The preview's left/right placement reads
        /// each child's own SelectedSide.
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

        // Fifth Page
        private ChildFeatureLineWrapper _defaultChildLineTemplate;
        /// <summary>
        /// Set only when the model contains a template, so code that reads it has to allow for
        /// null, as the CreateNew branch above does.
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

        private ObservableCollection<ChildFeatureLineWrapper> _childFeatureLines;
        /// <summary>
        /// The setter goes through OnPropertyChanged, so assigning the collection runs
        /// ValidateChildFeatureLines. Adding or removing items later does not run this setter, so
        /// those changes are not validated here.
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

        private ChildFeatureLineWrapper _selectedChildFeatureLine;
        /// <summary>
        /// This setter raises no change notification; it only rebuilds the preview so the yellow
        /// overlay moves to the newly selected child and its anchor.
        /// </summary>
        public ChildFeatureLineWrapper SelectedChildFeatureLine
        {
            get
            {
                return _selectedChildFeatureLine;
            }
            set
            {
                _selectedChildFeatureLine = value;
                SetUpPreviewImage();
            }
        }

        private double _linesToCreateCount;
        /// <summary>
        /// For Parallel grading the getter ignores the stored value and returns the child count.
        /// Example: 3 children give 3. For the other types it returns whatever the last
        /// Update*Count call, or the model, stored.
        /// </summary>
        public double LinesToCreateCount
        {
            get
            {
                if (GradingType == GradingTypeEnum.Parallel)
                {
                    return ChildFeatureLines.Count;
                }
                return _linesToCreateCount;
            }
            set
            {
                _linesToCreateCount = value;

                RaisePropertyChanged("LinesToCreateCount");
            }
        }

        // Sixth Page
        private ObservableCollection<ChildFeatureLineWrapper> _parallelConnectingLines;
        /// <summary>
        /// Connecting lines for parallel grading, wrapped with this family as their parent and
        /// converted back on save by ChildFeatureLineWrapper.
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

        // Final Page
        private ObservableCollection<Handle> _selectedChildFeatureLines;
        /// <summary>
        /// Handles of existing lines to grade. In GradeExisting mode their count is the base of
        /// GetTotalPerpChildLineCount. The range and stationing setters rebuild this list from the
        /// perpendicular child filter.
        /// </summary>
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

        /// <summary>
        /// Filter mode for choosing existing child lines in perpendicular grading; defaults to
        /// NoLayer.
        /// </summary>
        private FilterSelectionEnum _selectedPerpChildFilterOption = FilterSelectionEnum.NoLayer;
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

        private FilterSettingsWrapper _perpChildFilterOptionSettings;

        /// <summary>
        /// The range and stationing setters replace this with a new wrapper over the same model
        /// each time, so anything holding the old wrapper instance no longer sees the current one.
        /// </summary>
        public FilterSettingsWrapper PerpChildFilterOptionSettings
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

        /// <summary>
        /// Restored from and saved to the model unchanged. No notification is raised when it
        /// changes.
        /// </summary>
        public bool HasBeenRun 
        { 
            get; 
            set; 
        }

        private string _lastRun;
        /// <summary>
        /// Null or empty input is stored as "Never", so a family loaded without a run time is saved
        /// back with "Never".
        /// </summary>
        public string LastRun
        {
            get
            {
                return _lastRun;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    _lastRun = "Never";
                }
                else
                {
                    _lastRun = value;
                }
                RaisePropertyChanged("LastRun");
            }
        }

        private bool _addParentLinesToSurface;
        /// <summary>
        /// Plain flag copied to and from the model by both save methods.
        /// </summary>
        public bool AddParentLinesToSurface
        {
            get
            {
                return _addParentLinesToSurface;
            }
            set
            {
                _addParentLinesToSurface = value;
                RaisePropertyChanged("AddParentLinesToSurface");
            }
        }
        #endregion

        #region Validation
        #region INotiftyDataErrorInfo
        /// <summary>
        /// Error messages keyed by property name. ClearErrors removes a whole key, and AddError
        /// creates the list for a key the first time an error is added to it.
        /// </summary>
        private readonly Dictionary<string, List<string>> propErrors = new Dictionary<string, List<string>>();
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;


        // Adding or removing an error for a property will raise a 'ErrorsChanged' event 
        internal void AddError(string propertyName, string error)
        {
            // A message that is already recorded for the property is ignored and raises no event,
            // so repeated validation does not stack copies.
            if (!propErrors.ContainsKey(propertyName)) { propErrors[propertyName] = new List<string>(); }

            if (!propErrors[propertyName].Contains(error))
            {
                propErrors[propertyName].Add(error);
                OnErrorsChanged(propertyName);
            }
        }
        /// <summary>
        /// Only raises ErrorsChanged when the property had an entry. Clearing a property without
        /// errors is silent.
        /// </summary>
        internal void ClearErrors(string propertyName)
        {
            if (propErrors.ContainsKey(propertyName))
            {
                propErrors.Remove(propertyName);
                OnErrorsChanged(propertyName);
            }
        }

        // Call any time the collection of errors is changed so they are updated within the UI
        private void OnErrorsChanged(string propertyName)
        {
            // ErrorsChanged tells the WPF binding to re-query GetErrors. HasErrors is then
            // re-read, and CanRun is set to its opposite, so any add or clear of an error updates
            // the run button's state.
            if (ErrorsChanged != null)
            {
                ErrorsChanged(this, new DataErrorsChangedEventArgs(propertyName));
            }

            RaisePropertyChanged("HasErrors");

            if (HasErrors == true)
            {
                CanRun = false;
            }
            else
            {
                CanRun = true;
            }
         }

        // For each property passed, any dictionary items that contain the propName and any value in the list of errors will be returned
        public IEnumerable GetErrors(string propertyName)
        {
            // TryGetValue replaces the initial empty list with null when the name has no entry, so
            // a property without errors also returns null, as a null name does.
            List<string> errorsForName = new List<string>();

            if (propertyName != null)
            {
                propErrors.TryGetValue(propertyName, out errorsForName);
                return errorsForName;
            }
            else
            {
                return null; 
            }
        }

        // Returns a boolean for if any properties have an error
        public bool HasErrors
        {
            get 
            {  
                // If scanning the dictionary throws, the catch falls through to return true, so a
                // failed check counts as having errors.
                try
                {
                    // This linq statement uses the FirstOrDefault method. This means it iterates the list of dictionary items values and returns the first one that evauates to
                    // true or the default element of the list, empty. If is returns the default element then it returns false.
                    if (propErrors.Values.FirstOrDefault(r => r.Count > 0) != null)
                    {
                        return true;
                    };
                    return false;
                }
                catch { }

                return true;
            }
        }
        #endregion

        private bool _canRun;
        /// <summary>
        /// The guard raises CanRun only on a real change. OnErrorsChanged sets it after each error
        /// change, and InitializeSimpleProperties sets it once.
        /// </summary>
        public bool CanRun
        {
            get
            {
                return _canRun;
            }
            set
            {
                if (_canRun != value)
                {
                    _canRun = value;
                    RaisePropertyChanged("CanRun");
                }
            }
        }

        /// <summary>
        /// Raises the notification first and then validates by name. Both range-string names run
        /// ValidateRange, which stores its errors under "MinRange" and "MaxRange", so those are the
        /// names to query with GetErrors.
        /// </summary>
        public void OnPropertyChanged(string name)
        {
            RaisePropertyChanged(name);
            if (name == "FamilyName") { ValidateFamilyName(); }
            else if (name == "SelectedSurface") { ValidateSelectedSurface(); }
            else if (name == "MinRangeString") { ValidateRange(); }
            else if (name == "MaxRangeString") { ValidateRange(); }
            else if (name == "ChildFeatureLines") { ValidateChildFeatureLines(); }

        }

        private void ValidateFamilyName()
        {
            // Clearing and then adding means an empty name raises ErrorsChanged twice on each
            // check: once for the removal and once for the new message.
            ClearErrors("FamilyName");

            if (string.IsNullOrEmpty(FamilyName))
            {
                AddError("FamilyName", "Family Name can not be empty");
            }
        }

        private void ValidateSelectedSurface()
        {
            // Only children whose method reads a daylight surface (DistanceToSurface or
            // SlopeToSurface) are compared, by Handle equality. Several matching children leave
            // one message, because AddError skips duplicates.
            ClearErrors("SelectedSurface");
            if (ChildFeatureLines != null)
            {
                if (ChildFeatureLines.Count > 0)
                {
                    foreach(ChildFeatureLineWrapper childLine in ChildFeatureLines)
                    {
                        if (childLine.SelectedMethod == MethodSelectionEnum.DistanceToSurface || childLine.SelectedMethod == MethodSelectionEnum.SlopeToSurface)
                        {
                            if (childLine.SelectedSurface == SelectedSurface) 
                            { 
                                AddError("SelectedSurface", "Selected Breakline Surface can not be the same as a Child Line Daylight Surface");
                            }
                        }
                    }
                }
            }
        }

        private void ValidateRange()
        {
            // Both keys are cleared before rechecking, so an error fixed by editing either end
            // disappears at once.
            ClearErrors("MinRange");
            ClearErrors("MaxRange");
            
            // Checks run only for a single parent line. With several parents the range is reset
            // and ignored, as HasMultipleParentLines forces Full stationing.
            if (!this.HasMultipleParentLines && ParentFeatureLines != null && ParentFeatureLines.Count > 0)
            {
                // Turns the stored handle into an ObjectId in the active drawing and opens it
                // read-only inside a using block, so the object is released after the checks.
                ObjectId id = Application.DocumentManager.MdiActiveDocument.Database.GetObjectId(false, ParentFeatureLines[0], 0);

                using (FeatureLine parentLine = id.GetObject(OpenMode.ForRead) as FeatureLine)
                {
                    // The maximum is checked against the 2D length for open and closed lines
                    // alike. Example: length 120 and MaxRange 150 gives the error.
                    if (this.MaxRange > parentLine.Length2D)
                    {
                        AddError("MaxRange", "Maximum Range can not be greater than the parent line length of " + parentLine.Length2D.ToString());
                    }

                    // The parent line is a closed line, or starts/ends in the same place
                    if (parentLine.Closed || parentLine.StartPoint == parentLine.EndPoint)
                    {
                        
                    }
                    else
                    {
                        // The order and sign checks apply only to open lines. A closed line may
                        // take minRange > maxRange, which the counting methods treat as a range
                        // that wraps past the end. Example: length 100, min 80, max 20 counts
                        // stations 90 and 10 but not 50.
                        if (this.MinRange > this.MaxRange)
                        {
                            AddError("MinRange", "Minimum Range can not be more than Maximum Range");
                        }
                        if (this.MinRange < 0)
                        {
                            AddError("MinRange", "Minimum Range can not be less than 0");
                        }

                        // This has the same condition as the first check but records the message
                        // under the MaxRange key, so both range fields show an error.
                        if (this.MaxRange < this.MinRange)
                        {
                            AddError("MaxRange", "Maximum Range can not be less than Minimum Range");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stops at the first child with errors, so at most one message is added. It is recorded
        /// under the "ChildFeatureLines" key, the same key that is cleared first.
        /// </summary>
        private void ValidateChildFeatureLines()
        {
            // Reads each child's HasErrors at the time of the call. Later changes to a child are
            // not seen here until ChildFeatureLines is assigned again. A null collection throws at
            // the foreach.
            ClearErrors("ChildFeatureLines");
            foreach (ChildFeatureLineWrapper childFeatureLine in ChildFeatureLines)
            {
                if (childFeatureLine.HasErrors == true)
                {
                    AddError("ChildFeatureLines", "A Child Feature Line has an error");
                    return;
                }
            }
         }
        #endregion

        #region Constructors
        public GradingFamilyWrapper(GradingFamily model) : base(model) { }
        #endregion

        #region ModelWrapper
        /// <summary>
        /// Every assignment goes through its setter, so validation and recount side effects run
        /// during loading. FamilyName throws if the model name is null, and the range setters run
        /// ValidateRange against whatever ParentFeatureLines holds at that moment.
        /// </summary>
        protected override void InitializeSimpleProperties(GradingFamily model)
        {
            this.FamilyName = model.FamilyName;
            this.FamilyGuid = model.FamilyGuid;
            this.GradingType = model.GradingType;
            this.SelectedSurface = model.SelectedSurface;
            this.SelectedFilterOption = model.SelectedFilterOption;
            // Because of the equality guard, the stationing recount runs only when the model's
            // option differs from the field's Full default.
            this.SelectedStationingOption = model.SelectedStationingOption;
            this.MinRange = model.MinRange;
            this.MaxRange = model.MaxRange;
            // The stored count is restored as saved rather than recomputed, so it reflects the
            // station objects as they were at the last save.
            this.LinesToCreateCount = model.LinesToCreateCount;
            this.SelectedLinesToGradeOption = model.SelectedLinesToGradeOption;
            this.FamilySelectedSideOption = model.FamilySelectedSideOption;
            this.SelectedPerpChildFilterOption = model.SelectedPerpChildFilterOption;
            this.HasBeenRun = model.HasBeenRun;
            this.LastRun = model.LastRun;
            this.AddParentLinesToSurface = model.AddParentLinesToSurface;

            // Validation
            this.CanRun = true;

        }
        protected override void InitializeCollectionProperties(GradingFamily model)
        {
            // Empty collections are created before anything is copied from the model. The order
            // matters: ChildFeatureLines is assigned before ParentFeatureLines, whose setter
            // already runs SetUpPreviewImage, which loops over the child lines.
            this.PreviewSeriesCollection = new SeriesCollection();
            this.ChildFeatureLines = new ObservableCollection<ChildFeatureLineWrapper>();
            this.ParentFeatureLines = new ObservableCollection<Handle>();
            this.ParallelConnectingLines = new ObservableCollection<ChildFeatureLineWrapper>();
            this.SelectedChildFeatureLines = new ObservableCollection<Handle>();
            if (model.ChildFeatureLines != null)
            {
                foreach (ChildFeatureLine childFeatureLine in model.ChildFeatureLines)
                {
                    // Each child wrapper receives this family as its parent, so children can reach
                    // family-level settings.
                    ChildFeatureLineWrapper childFeatureLineWrapper = new ChildFeatureLineWrapper(childFeatureLine, this);
                    ChildFeatureLines.Add(childFeatureLineWrapper);
                }

                // This isn't done in the ChildFeatureLineWrapper instantiation above because it creates an error that causes the program
                // to crash as it does a comparison with another ChildFeatureLine in the collection that doesn't exist yet.
                foreach (ChildFeatureLineWrapper childFeatureLineWrapper in ChildFeatureLines)
                {
                    childFeatureLineWrapper.UpdateAnchorOptions(childFeatureLineWrapper);
                }

            }

            if (model.ParallelConnectingLines != null)
            {
                foreach (ChildFeatureLine parallelConnectingLine in model.ParallelConnectingLines)
                {
                    ChildFeatureLineWrapper parallelConnectingLineWrapper = new ChildFeatureLineWrapper(parallelConnectingLine, this);
                    ParallelConnectingLines.Add(parallelConnectingLineWrapper);
                }
            }
            if (model.ParentFeatureLines != null)
            {
                // The model's collection instance is assigned as is, so wrapper and model share
                // one collection of handles. The setter also recomputes the multiple-parent flag
                // and the preview.
                ParentFeatureLines = model.ParentFeatureLines;
            }
            if (model.SelectedChildFeatureLines != null)
            {
                // This collection is also shared with the model rather than copied.
                SelectedChildFeatureLines = model.SelectedChildFeatureLines;
            }

            // Rebuilds the preview once every child and parent is loaded. The rebuild inside the
            // ParentFeatureLines setter ran before the final state was complete.
            this.SetUpPreviewImage();
        }
        protected override void InitializeComplexProperties(GradingFamily model)
        {
            // Missing breakline and station settings are created on the model itself, so loading
            // changes the model even before any save.
            if (model.BreaklineSettings == null)
            {
                model.BreaklineSettings = new BreaklineSettings();
            }
            this.BreaklineSettings = new BreaklineSettingsWrapper(model.BreaklineSettings);
            this.FilterSettings = new FilterSettingsWrapper(model.FilterSettings);
            if (model.StationOptionSettings == null)
            {
                model.StationOptionSettings = new StationOptionSettings();
            }
            this.StationOptionSettings = new StationOptionSettingsWrapper(model.StationOptionSettings);
            // The default template wrapper is created only when the model has one; otherwise the
            // property stays null.
            if (model.DefaultChildLineTemplate != null)
            {
                this.DefaultChildLineTemplate = new ChildFeatureLineWrapper(model.DefaultChildLineTemplate, this);
            }
            this.GradeExistingSettings = new GradeExistingSettingsWrapper(model.GradeExistingSettings);
            // A missing perpendicular child filter gets a new FilterSettings object that is
            // wrapped but not stored on the model; UpdateFamilyModel writes it back later.
            if (model.PerpChildFilterSettings == null)
            {
                PerpChildFilterOptionSettings = new FilterSettingsWrapper(new C3D.Shared.Classes.FilterSettings());
            }
            else
            {
                PerpChildFilterOptionSettings = new FilterSettingsWrapper(model.PerpChildFilterSettings);
            }

            // Needs an active Civil document; it reads the grading station settings from it.
            GetStationFormat();
        }

        // This method takes properties from the Wrapper (which is bound to UI and is what may have changed)
        // and puts them into the grading family model when saving.
        // This method or a converter method should be used every time this model is saved or loaded.
        public static GradingFamily ConvertFromGradingFamilyWrapperToModel(GradingFamilyWrapper gradingFamilyWrapper)
        {
            // Builds a separate model and leaves Model untouched. Nested settings are copied field
            // by field, but handle collections such as ParentFeatureLines and
            // SelectedChildFeatureLines are passed as references.
            BreaklineSettingsWrapper bl = gradingFamilyWrapper.BreaklineSettings;
            FilterSettingsWrapper fs = gradingFamilyWrapper.FilterSettings;
            StationOptionSettingsWrapper sos = gradingFamilyWrapper.StationOptionSettings;

            // The station options carry their own filter, which is copied into a new
            // FilterSettings below just as the family filters are.
            FilterSettingsWrapper soSettings = gradingFamilyWrapper.StationOptionSettings.FilterSettings;

            GradeExistingSettingsWrapper gesw = gradingFamilyWrapper.GradeExistingSettings;

            FilterSettingsWrapper pcfw = gradingFamilyWrapper.PerpChildFilterOptionSettings;
  
            // Child and connecting lines are converted by ChildFeatureLineWrapper before the
            // initializer, so the new model holds converted line objects rather than wrappers.
            ObservableCollection<ChildFeatureLine> childFeatureLines = ChildFeatureLineWrapper.ConvertFromChildFeatureLineWrapperCollectionToModel(gradingFamilyWrapper.ChildFeatureLines);
            ObservableCollection<ChildFeatureLine> parallelConnectingLines = ChildFeatureLineWrapper.ConvertFromChildFeatureLineWrapperCollectionToModel(gradingFamilyWrapper.ParallelConnectingLines);

            GradingFamily gradingFamily = new GradingFamily
            {
                FamilyName = gradingFamilyWrapper.FamilyName,
                FamilyGuid = gradingFamilyWrapper.FamilyGuid,
                GradingType = gradingFamilyWrapper.GradingType,
                SelectedSurface = gradingFamilyWrapper.SelectedSurface,
                BreaklineSettings = new BreaklineSettings
                {
                    SelectedSurfaceBuildOrder = bl.SelectedSurfaceBuildOrder,
                    SelectedBreaklineType = bl.SelectedBreaklineType,
                    SuppDistanceCheck = bl.SuppDistanceCheck,
                    SuppDistanceValue = bl.SuppDistanceValue,
                    SuppMidOrdDistanceValue = bl.SuppMidOrdDistanceValue,
                    WeedingDistanceCheck = bl.WeedingDistanceCheck,
                    WeedingAngleCheck = bl.WeedingAngleCheck,
                    WeedingDistanceValue = bl.WeedingDistanceValue,
                    WeedingAngleValue = bl.WeedingAngleValue
                },
                ParentFeatureLines = gradingFamilyWrapper.ParentFeatureLines,
                SelectedFilterOption = gradingFamilyWrapper.SelectedFilterOption,
                SelectedStationingOption = gradingFamilyWrapper.SelectedStationingOption,
                MinRange = gradingFamilyWrapper.MinRange,
                MaxRange = gradingFamilyWrapper.MaxRange,
                FilterSettings = new TELBEZO.C3D.Shared.Classes.FilterSettings
                {
                    Layer = fs.Layer,
                    LayerDesc = fs.LayerDescription,
                    ObjectDesc = fs.ObjectDescription,
                    ObjectName = fs.Name,
                    ObjectStyle = fs.Style,
                    Site = fs.Site,
                    FilterSelectedObjects = fs.FilterSelectedFeatureLines,
                    ManuallySelectedObjects = fs.ManuallySelectedFeatureLines
                },
                StationOptionSettings = new StationOptionSettings
                {
                    Intervals = sos.Intervals,
                    IncrementFrom = sos.IncrementFrom,
                    Vertices = sos.Vertices,
                    ParentLineStationObjects = sos.ParentLineStationObjects,
                    FuzzFactor = sos.FuzzFactor,
                    AddStationsAtIntersections = sos.AddStationsAtIntersections,
                    AddStationsBetweenLines = sos.AddStationsBetweenLines,
                    IgnoreWhenExceeds = sos.IgnoreWhenExceeds,
                    IgnoreDistance = sos.IgnoreDistance,
                    FilterSettings = new C3D.Shared.Classes.FilterSettings
                    {
                        Layer = soSettings.Layer,
                        LayerDesc = soSettings.LayerDescription,
                        ObjectName = soSettings.Name,
                        ObjectDesc = soSettings.ObjectDescription,
                        ObjectStyle = soSettings.Style,
                        Site = soSettings.Site,
                        FilterSelectedObjects = soSettings.FilterSelectedFeatureLines,
                        ManuallySelectedObjects = soSettings.ManuallySelectedFeatureLines
                    },
                },
                GradeExistingSettings = new GradeExistingSettings
                {
                    SelectedMeasureOption = gesw.SelectedMeasureOption,
                    SelectedChildStartElevation = gesw.SelectedChildStartElevation,
                    IntersectionFuzzFactor = gesw.IntersectionFuzzFactor,
                    EditPIPoints = gesw.EditPIPoints
                },
                SelectedLinesToGradeOption = gradingFamilyWrapper.SelectedLinesToGradeOption,
                FamilySelectedSideOption = gradingFamilyWrapper.FamilySelectedSideOption,
                ChildFeatureLines = childFeatureLines,
                LinesToCreateCount = gradingFamilyWrapper.LinesToCreateCount,
                DefaultChildLineTemplate = ChildFeatureLineWrapper.ConvertFromChildFeatureLineWrapperToModel(gradingFamilyWrapper.DefaultChildLineTemplate),
                ParallelConnectingLines = parallelConnectingLines,
                SelectedChildFeatureLines = gradingFamilyWrapper.SelectedChildFeatureLines,
                SelectedPerpChildFilterOption = gradingFamilyWrapper.SelectedPerpChildFilterOption,
                PerpChildFilterSettings = new C3D.Shared.Classes.FilterSettings
                {
                    Layer = pcfw.Layer,
                    LayerDesc = pcfw.LayerDescription, 
                    ObjectName = pcfw.Name,
                    ObjectDesc = pcfw.ObjectDescription,
                    ObjectStyle = pcfw.Style,
                    Site = pcfw.Site,
                    FilterSelectedObjects = pcfw.FilterSelectedFeatureLines,
                    ManuallySelectedObjects = pcfw.ManuallySelectedFeatureLines
                },
                HasBeenRun = gradingFamilyWrapper.HasBeenRun,
                LastRun = gradingFamilyWrapper.LastRun,
                AddParentLinesToSurface = gradingFamilyWrapper.AddParentLinesToSurface
            };

            return gradingFamily;
        }

        // This method takes properties from the Wrapper (which is bound to UI and is what may have changed)
        // and puts them into the grading family model when saving.
        // This method or a converter method should be used every time this model is saved or loaded.
        public static void UpdateFamilyModel(GradingFamilyWrapper wrapper)
        {
            // Writes into the existing Model in place. Unlike the method above, it hands nested
            // settings to each wrapper's own Convert...ToModel method, so a field added to a
            // settings wrapper is picked up here only through that converter.
            wrapper.Model.FamilyName = wrapper.FamilyName;
            wrapper.Model.FamilyGuid = wrapper.FamilyGuid;
            wrapper.Model.GradingType = wrapper.GradingType;
            wrapper.Model.SelectedSurface = wrapper.SelectedSurface;
            wrapper.Model.BreaklineSettings = BreaklineSettingsWrapper.ConvertFromBreaklineSettingsWrapperToModel(wrapper.BreaklineSettings);
            // Handle collections are shared by reference, so later edits to the wrapper's
            // collection also show on the model.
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
            wrapper.Model.LinesToCreateCount = wrapper.LinesToCreateCount;
            wrapper.Model.DefaultChildLineTemplate = ChildFeatureLineWrapper.ConvertFromChildFeatureLineWrapperToModel(wrapper.DefaultChildLineTemplate);
            wrapper.Model.ParallelConnectingLines = ChildFeatureLineWrapper.ConvertFromChildFeatureLineWrapperCollectionToModel(wrapper.ParallelConnectingLines);            
            wrapper.Model.SelectedChildFeatureLines = wrapper.SelectedChildFeatureLines;
            wrapper.Model.SelectedPerpChildFilterOption = wrapper.SelectedPerpChildFilterOption;
            wrapper.Model.PerpChildFilterSettings = FilterSettingsWrapper.ConvertFromFilterSettingsWrapperToModel(wrapper.PerpChildFilterOptionSettings);
            wrapper.Model.HasBeenRun = wrapper.HasBeenRun;
            wrapper.Model.LastRun = wrapper.LastRun;
            wrapper.Model.AddParentLinesToSurface = wrapper.AddParentLinesToSurface;
        }

        #endregion

        #region Class specific methods
        private void GetStationFormat()
        {
            // Uses the Civil active document, not the database this wrapper loaded from, so it
            // must run while the intended drawing is active.
            CivilDocument civDoc = CivilApplication.ActiveDocument;

            // The setting's value is unwrapped with .Value and stored as is; only the delimiter
            // position is read.
            this.StationDelimiterPosition = civDoc.Settings.GetSettings<SettingsGrading>().Station.StationDelimiterPosition.Value;
        }

        private double ConvertRangeToDouble(string value)
        {
            // Commas become dots, and then every character except digits and dots is removed.
            // Examples: "12,5" gives 12.5 and "1+250.5" gives 1250.5.
            value = Regex.Replace(value, ",", ".");
            // A minus sign is removed too, so "-5" parses as 5. Text with two separators, such as
            // "1,234.5", becomes "1.234.5", and Double.Parse throws a FormatException. Empty input
            // also throws.
            value = Regex.Replace(value, @"[^0-9.]", "");
            return Double.Parse(value, CultureInfo.InvariantCulture);
        }

        // This method is used when a file is opened or when certain source values are changed by the user in order to update the LinesToCreateCount variable which
        // is used across the system to display to the user the number of new featurelines that will be created when the grading family is run
        // The total number of Child lines in a perpendicular grading method changes based on the stationing mode, the selected range and
        // whether lines are created new or existing lines are graded.
        // For this reason the method must be called at each area where any value is changed. This is why the information is stored in the view model and recalculated when any event is called
        // rather than when required. 
        public static double UpdatePerpLineCount(StationingSelectionEnum selectedStationingMode, double minRange, double maxRange, StationOptionSettingsWrapper stationOptionSettings, ObservableCollection<Handle> parentFeatureLines, ObservableCollection<ChildFeatureLineWrapper> childFeatureLines, LinesToGradeEnum selectedLinesToGrade, ObservableCollection<Handle> selectedChildFeatureLines)
        {
            // Pure pass-through; all counting happens in GetTotalPerpChildLineCount, which is kept
            // private.
            return GetTotalPerpChildLineCount(selectedStationingMode, minRange, maxRange, stationOptionSettings, parentFeatureLines, childFeatureLines, selectedLinesToGrade, selectedChildFeatureLines);
        }

        private static double GetTotalPerpChildLineCount(StationingSelectionEnum selectedStationingMode, double minRange, double maxRange, StationOptionSettingsWrapper stationOptionSettings, ObservableCollection<Handle> parentFeatureLines, ObservableCollection<ChildFeatureLineWrapper> childFeatureLines, LinesToGradeEnum selectedLinesToGrade, ObservableCollection<Handle> selectedChildFeatureLines)
        {
            // CreateNew counts stations on each parent. GradeExisting starts from the selected
            // existing lines instead and ignores station values and the range.
            double totalCount = 0;



            if (selectedLinesToGrade == LinesToGradeEnum.CreateNew)
            {
                foreach (ParentLineStationObject parentLineObject in stationOptionSettings.ParentLineStationObjects)
                {
                    if (parentLineObject != null)
                    {
                        if (selectedStationingMode == StationingSelectionEnum.Full)
                        {
                            // Full mode counts every station value. Example: two parents with 5
                            // stations each give 10 before parallel lines are added.
                            totalCount += (parentLineObject.StationValues.Count);
                        }
                        else if (selectedStationingMode == StationingSelectionEnum.Range)
                        {
                            foreach (double stationValue in parentLineObject.StationValues)
                            {
                                // When minRange equals maxRange the wrap branch runs and counts
                                // every station. Example with stations {0,10,20,30}: range 5 to 25
                                // counts 10 and 20; range 25 to 5 counts 0 and 30.
                                if (minRange < maxRange)
                                {
                                    if (stationValue >= minRange && stationValue <= maxRange)
                                    {
                                        totalCount++;
                                    }
                                }
                                else
                                {
                                    if (stationValue >= minRange || stationValue <= maxRange)
                                    {
                                        totalCount++;
                                    }
                                }
                            }
                        }
                        // Add additional lines if the station has more than one instance
                        if (parentLineObject.StationValues.Count > 1)
                        {
                            foreach (ChildFeatureLineWrapper childLine in childFeatureLines)
                            {
                                if (childLine.CreateParallelLine == true)
                                {
                                    totalCount++;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // GradeExisting: one line per selected handle. With more than one selected, each
                // parallel-flagged child adds one line per parent. Example: 3 selected, 2 parents
                // and 1 parallel child give 3+2 = 5.
                totalCount += selectedChildFeatureLines.Count;
                if (selectedChildFeatureLines.Count > 1)
                {
                    foreach (ChildFeatureLineWrapper childLine in childFeatureLines)
                    {
                        if (childLine.CreateParallelLine == true)
                        {
                            totalCount += parentFeatureLines.Count;
                        }
                    }
                }
            }
             
            

            return totalCount;
        }

        // This method is used when a file is opened or when certain source values are changed by the user in order to update the LinesToCreateCount variable which
        // is used across the system to display to the user the number of new featurelines that will be created when the grading family is run
        // The total number of Child lines in a template grading method changes based on the number of parent lines and Child Templates.
        public static double UpdateTemplateLineCount(StationingSelectionEnum selectedStationingMode, double minRange, double maxRange, StationOptionSettingsWrapper stationOptionSettings, ObservableCollection<ChildFeatureLineWrapper> childFeatureLines)
        {
            // Pure pass-through to GetTotalTemplateChildLineCount. Callers rebuild
            // ParentLineStationObjects first, because this counts them.
            return GetTotalTemplateChildLineCount(selectedStationingMode, minRange, maxRange, stationOptionSettings, childFeatureLines);
        }

        private static double GetTotalTemplateChildLineCount(StationingSelectionEnum selectedStationingMode, double minRange, double maxRange, StationOptionSettingsWrapper stationOptionSettings, ObservableCollection<ChildFeatureLineWrapper> childFeatureLines)
        {
            double totalCount = 0;

            int totalChildCount = 0;

            // Template objects are summed across all child lines. Example: children with 2 and 1
            // template objects give 3 lines per station.
            foreach (ChildFeatureLineWrapper childFeatureLine in childFeatureLines)
            {
                totalChildCount += childFeatureLine.TemplateObjects.Count;
            }
            // With no template objects the count stays 0, and even parallel lines are not added.
            if(totalChildCount != 0)
            {
                foreach (ParentLineStationObject parentLineObject in stationOptionSettings.ParentLineStationObjects)
                {
                    if (parentLineObject != null)
                    {
                        if (selectedStationingMode == StationingSelectionEnum.Full)
                        {
                            // Both stored and calculated station values are multiplied by the
                            // template total. Example: 4 stored and 2 calculated stations with 3
                            // template objects give 18.
                            totalCount += (parentLineObject.StationValues.Count * totalChildCount) + (parentLineObject.CalculatedStationValues.Count * totalChildCount);
                        }
                        else if (selectedStationingMode == StationingSelectionEnum.Range)
                        {
                            // In Range mode each station value inside the range adds one line
                            // per template object across all child lines.
                            foreach (double stationValue in parentLineObject.StationValues)
                            {
                                // The same range and wrap-around rules as the perpendicular count
                                // apply to both station lists.
                                if (minRange < maxRange)
                                {
                                    if (stationValue >= minRange && stationValue <= maxRange)
                                    {
                                        totalCount += totalChildCount;
                                    }
                                }
                                else
                                {
                                    if (stationValue >= minRange || stationValue <= maxRange)
                                    {
                                        totalCount += totalChildCount;
                                    }
                                }
                            }
                            foreach (double stationValue in parentLineObject.CalculatedStationValues)
                            {
                                if (minRange < maxRange)
                                {
                                    if (stationValue >= minRange && stationValue <= maxRange)
                                    {
                                        totalCount += totalChildCount;
                                    }
                                }
                                else
                                {
                                    if (stationValue >= minRange || stationValue <= maxRange)
                                    {
                                        totalCount += totalChildCount;
                                    }
                                }
                            }
                        }
                        // Add additional lines if the station has more than one instance
                        if (parentLineObject.StationValues.Count + parentLineObject.CalculatedStationValues.Count > 1)
                        {
                            foreach (ChildFeatureLineWrapper childLine in childFeatureLines)
                            {
                                if (childLine.CreateParallelLine == true)
                                {
                                    totalCount++;
                                }
                            }
                        }
                    }
                }
            }
            
            return totalCount;
        }

        /// <summary>
        /// Existing series are cleared only when the collection is attached to a chart. An
        /// unattached collection keeps its old series, and the new ones are added after them.
        /// </summary>
        public void SetUpPreviewImage()
        {
            //If preview of image doesn't exist create one
            if (PreviewSeriesCollection == null)
            {
                PreviewSeriesCollection = new SeriesCollection();
            }
            //If the preview image already exists, delete it
            else if (PreviewSeriesCollection.Chart != null)
            {
                PreviewSeriesCollection.Clear();
            }

            // For perpendicular and template grading, anchors are rewritten into one chain in list
            // order. Example: children A, B, C get anchors Parent, A, B. Parallel families keep
            // the anchors already set on each child.
            if (GradingType == GradingTypeEnum.Perpendicular || GradingType == GradingTypeEnum.TemplateInsertion)
            {

                foreach (ChildFeatureLineWrapper childLine in ChildFeatureLines)
                {
                    int index = ChildFeatureLines.IndexOf(childLine);
                    if (index == 0)
                    {
                        childLine.Anchor = "Parent";
                    }
                    else
                    {
                        childLine.Anchor = ChildFeatureLines[index - 1].GradingChildName;
                    }
                }
            }



            List<Dictionary<string, ObservablePoint>> chartsValues = new List<Dictionary<string, ObservablePoint>>();

            // The anchor tree is built first, and then each root-to-leaf path becomes one
            // dictionary of named points.
            TreeNode<string> lineTree = CreateLineTrees();
            chartsValues = CreatePreviewImagePoints(lineTree);


            foreach (Dictionary<string, ObservablePoint> previewPoints in chartsValues)
            {
                ChartValues<ObservablePoint> previewPointValues = new ChartValues<ObservablePoint>();
                // Point order comes from walking the dictionary with ElementAt. LabelPoint below
                // uses the same index into Keys, so points and labels stay paired.
                for (int i = 0; i < previewPoints.Count; i++)
                {
                    previewPointValues.Add(previewPoints.ElementAt(i).Value); ;
                }


                ChartValues<ObservablePoint> selectedPointValues = new ChartValues<ObservablePoint>();
                // The overlay holds only the selected child's point and its anchor's point, and
                // only in a chain that contains both. In other chains the overlay series is empty.
                if (SelectedChildFeatureLine != null)
                {
                    ObservablePoint childPoint = null;
                    previewPoints.TryGetValue(SelectedChildFeatureLine.GradingChildName, out childPoint);
                    ObservablePoint parentPoint = null;
                    previewPoints.TryGetValue(SelectedChildFeatureLine.Anchor, out parentPoint);
                    if (childPoint != null && parentPoint != null)
                    {
                        selectedPointValues.Add(childPoint);
                        selectedPointValues.Add(parentPoint);
                    }
                }

                int chartIndex = chartsValues.IndexOf(previewPoints);
                LineSeries chart = new LineSeries
                {
                    Title = "Series " + chartIndex,
                    LineSmoothness = 0,
                    Fill = Brushes.White,
                    Stroke = Brushes.CornflowerBlue,
                    FontWeight = FontWeight.FromOpenTypeWeight(2),
                    DataLabels = true,
                    Values = previewPointValues,
                    LabelPoint = (point) =>
                    {
                        // Labels are looked up by the point's index in this series. The first
                        // point is the parent start, which is labelled only in series 0, so
                        // "Parent" appears once across the chart.
                        ObservablePoint observableValue = point.Instance as ObservablePoint;
                        int index = previewPointValues.IndexOf(observableValue);

                        if (index == 0)
                        {
                            if (chartIndex == 0)
                            {
                                return "Parent";
                            }
                            else
                            {
                                return "";
                            }
                        }
                        else
                        {
                            return previewPoints.Keys.ElementAt(index);
                        }
                    }
                };

                // A yellow overlay without labels, drawn in the same index slot as its chain, so
                // the selected segment sits on top of the blue line.
                LineSeries selectedChart = new LineSeries
                {
                    Title = "Series " + chartIndex,
                    LineSmoothness = 0,
                    Width = 2,
                    Fill = Brushes.White,
                    Stroke = Brushes.Yellow,
                    FontWeight = FontWeight.FromOpenTypeWeight(2),
                    DataLabels = false,
                    Values = selectedPointValues
                };

                PreviewSeriesCollection.Add(chart);
                PreviewSeriesCollection.Add(selectedChart);
            }

            // Bounds are computed from the same point dictionaries, so the axes cover every
            // plotted point.
            FindPreviewImageBounds(chartsValues);
        }

        private TreeNode<string> CreateLineTrees()
        {
            List<TreeNode<string>> lineTrees = new List<TreeNode<string>>();
            // The root's value is the literal "Parent", the anchor name used for lines attached
            // directly to the parent line.
            TreeNode<string> rootNode = new TreeNode<string>("Parent");
            foreach (ChildFeatureLineWrapper childLine in ChildFeatureLines)
            {
                if (childLine.Anchor == rootNode.Value)
                {
                    if (rootNode.Children.Find(x => x.Value == childLine.Anchor) == null)
                    {
                        rootNode.AddChild(childLine.GradingChildName);
                    }
                }
            }



            // Lines whose anchor chain never reaches "Parent", such as two lines anchored to each
            // other, are not reached from the root and do not appear in the preview.
            foreach(TreeNode<string> node in rootNode.Children)
            {
                PopulateChildren(node);
            }


            return rootNode;
        }

        /// <summary>
        /// Depth-first: it adds every child line anchored to this node's name and then recurses
        /// into each new node.
        /// </summary>
        private void PopulateChildren(TreeNode<string> parentNode)
        {
            foreach (ChildFeatureLineWrapper childLine in ChildFeatureLines)
            {
                if (childLine.Anchor == parentNode.Value)
                {
                    if (parentNode.Children.Find(x => x.Value == childLine.Anchor) == null)
                    {
                        parentNode.AddChild(childLine.GradingChildName);
                    }
                }
            }

            

            foreach (TreeNode<string> childNode in parentNode.Children)
            {
                PopulateChildren(childNode);
            }
        }

        private List<List<string>> FindLowestChild(TreeNode<string> treeNode, List<List<string>> allLineLists)
        {
            // Only leaves produce a path, so a branch with two leaves yields two chains that share
            // their leading names. Example: Parent→A→B and Parent→A→C give [Parent, A, B] and
            // [Parent, A, C].
            if (treeNode.Children.Count > 0)
            {
 
                foreach (TreeNode<string> childNode in treeNode.Children)
                {
                    FindLowestChild(childNode, allLineLists);
                }
            }
            else
            {
                // GetAncestors does not return the node itself, so the leaf is inserted at the
                // front. Reversing then gives the order from root to leaf.
                List<TreeNode<string>> lineList = GetAncestors(treeNode, x => x.Parent).ToList();
                lineList.Insert(0, treeNode);
                List<string> childNameList = new List<string>();
                foreach (var item in lineList)
                {
                    childNameList.Add(item.Value);
                }
                childNameList.Reverse();
                // The list passed in is added to and also returned, so the caller's reassignment
                // keeps the same instance.
                allLineLists.Add(childNameList);
                {
                    return allLineLists;
                }
            }
            return allLineLists;

        }

        public static IEnumerable<TItem> GetAncestors<TItem>(TItem item, Func<TItem, TItem> getParentFunc)
        {
            // Because this is an iterator method, the null check and the exception are deferred
            // until enumeration starts, not raised at the call.
            if (getParentFunc == null)
            {
                throw new ArgumentNullException("getParentFunc");
            }

            // Walks parent links until getParentFunc returns null. The item itself is not yielded.
            if (Equals(item, null)) yield break;
            for (var curItem = getParentFunc(item); !Equals(curItem, null); curItem = getParentFunc(curItem))
            {
                yield return curItem;
            }
        }



        private List<Dictionary<string, ObservablePoint>> CreatePreviewImagePoints(TreeNode<string> treeNode)
        {
            // Each call reads the active document's database to find the first parent line's start
            // elevation.
            Database db = Application.DocumentManager.MdiActiveDocument.Database;
            List <Dictionary<string, ObservablePoint>> totalPreviewPoints = new List <Dictionary<string, ObservablePoint>>();
            List<List<string>> allLineLists = new List<List<string>>();
            foreach (TreeNode<string> lineNode in treeNode.Children)
            {
                allLineLists = FindLowestChild(lineNode, allLineLists);
            }


            // Foreach subtree
            foreach (List<string> tree in allLineLists)
            {
                Dictionary<string, ObservablePoint> previewPoints = new Dictionary<string, ObservablePoint>();
                ObservablePoint previousPoints = new ObservablePoint();

                // -1 marks "no elevation found". It stays -1 when there is no parent, the handle
                // is default, or opening the object throws, since the catch swallows the
                // exception.
                double elevation = -1;

                if (ParentFeatureLines.Count > 0)
                {
                    Handle parentLineHandle = ParentFeatureLines[0];

                    try
                    {
                        if (parentLineHandle != default(Handle))
                        {
                            ObjectId parentLineId = db.GetObjectId(false, parentLineHandle, 0);

                            using (FeatureLine parentLineObject = parentLineId.GetObject(OpenMode.ForRead) as FeatureLine)
                            {
                                elevation = parentLineObject.StartPoint.Z;
                            }
                        }
                    }
                    catch
                    {
                    };
                }

                // Without a parent elevation the chain starts at (5, 5). Every later point is an
                // offset from the previous one, so only relative shape is meaningful.
                previousPoints.X = 5;
                if (elevation != -1)
                {
                    previousPoints.Y = elevation;
                    previousPoints.X = elevation;
                }
                else
                {
                    previousPoints.Y = 5;
                }

                

                // "Parent" is always the first key. A child line named "Parent" would make the
                // later Add throw, because Dictionary keys must be unique.
                previewPoints.Add("Parent", previousPoints);

                ObservablePoint tempPoint = previousPoints;

                // Foreach linename in tree
                foreach (string lineName in tree)
                {
                    //skip the Parent 
                    if (lineName != "Parent")
                    {
                        // Get matching child line from list
                        ChildFeatureLineWrapper childLine = ChildFeatureLines.Where(line => line.GradingChildName == lineName).FirstOrDefault();

                        // Plot child lines which occur on the left side. 
                        if (childLine.SelectedSide == ChildSideSelectionEnum.Inwards || childLine.SelectedSide == ChildSideSelectionEnum.Outwards)
                        {
                            double prevXPoint = tempPoint.X;
                            double prevYPoint = tempPoint.Y;
                            ObservablePoint newChartPoints = new ObservablePoint();


                            // Slopes are percentages. Example: from (5, 5), DistanceToSlope with
                            // Distance 10 and Slope -2 gives (15, 4.8).
                            if (childLine.SelectedMethod == MethodSelectionEnum.DistanceToSlope)
                            {
                                newChartPoints.X = prevXPoint + childLine.Distance;
                                newChartPoints.Y = prevYPoint + (childLine.Distance * (childLine.Slope / 100));
                            }
                            else if (childLine.SelectedMethod == MethodSelectionEnum.DistanceToRelativeElevation)
                            {
                                newChartPoints.X = prevXPoint + childLine.Distance;
                                // Relative elevation is added to the previous Y, while
                                // DistanceToElevation below sets Y to the absolute elevation.
                                newChartPoints.Y = prevYPoint + childLine.Elevation;
                            }
                            else if (childLine.SelectedMethod == MethodSelectionEnum.DistanceToElevation)
                            {
                                newChartPoints.X = prevXPoint + childLine.Distance;
                                newChartPoints.Y = childLine.Elevation;
                            }
                            else if (childLine.SelectedMethod == MethodSelectionEnum.SlopeToSurface)
                            {
                                newChartPoints.X = tempPoint.X + 5;
                                newChartPoints.Y = tempPoint.Y - 5;
                            }
                            else if (childLine.SelectedMethod == MethodSelectionEnum.DistanceToSurface)
                            {
                                newChartPoints.X = tempPoint.X + 2;
                                newChartPoints.Y = tempPoint.Y - 2;
                            }
                            else if (childLine.SelectedMethod == MethodSelectionEnum.SlopeToRelativeElevation)
                            {
                                if (childLine.Slope != 0)
                                {
                                    // The run is derived from the rise and the percent slope.
                                    // Example: Elevation -1 and Slope -2 give |(-1 × 100) / -2| =
                                    // 50 along X. A zero slope keeps X unchanged.
                                    newChartPoints.X = prevXPoint + Math.Abs((childLine.Elevation * 100) / (childLine.Slope));
                                }
                                else
                                {
                                    newChartPoints.X = prevXPoint;
                                }
                                newChartPoints.Y = prevYPoint + childLine.Elevation;
                            }
                            else if (childLine.SelectedMethod == MethodSelectionEnum.SlopeToElevation)
                            {
                                if (childLine.Slope != 0)
                                {
                                    // The rise is the drop from the previous Y to the target
                                    // elevation. Example: from Y 5 to 3 at 4 percent gives |(2 ×
                                    // 100) / 4| = 50.
                                    newChartPoints.X = prevXPoint + Math.Abs(((prevYPoint - childLine.Elevation) * 100) / (childLine.Slope));
                                }
                                else
                                {
                                    newChartPoints.X = prevXPoint;
                                }
                                newChartPoints.Y = childLine.Elevation;
                            }
                            else if (childLine.SelectedMethod == MethodSelectionEnum.SlopeToEnd)
                            {
                                if (childLine.Slope != 0)
                                {
                                    // SlopeToEnd draws a fixed 10-unit run at the child's slope.
                                    // Example: Slope 5 gives a rise of 0.5.
                                    newChartPoints.X = prevXPoint + 10;
                                    newChartPoints.Y = prevYPoint + (10 * (childLine.Slope / 100));
                                }
                                else
                                {
                                    newChartPoints.X = prevXPoint;
                                    newChartPoints.Y = prevYPoint;
                                }
                            }
                            else if (childLine.SelectedMethod == MethodSelectionEnum.TargetFeatureLines)
                            {
                                newChartPoints.X = tempPoint.X + 5;
                                newChartPoints.Y = tempPoint.Y - 5;
                            }
                            else if (childLine.SelectedMethod == MethodSelectionEnum.SlopeToPolyline)
                            {
                                newChartPoints.X = tempPoint.X + 5;
                                newChartPoints.Y = tempPoint.Y - 5;
                            }
                            else if (childLine.SelectedMethod == MethodSelectionEnum.TerminateAtSurface)
                            {
                                newChartPoints.X = tempPoint.X + 5;
                                newChartPoints.Y = tempPoint.Y;
                            }
                            else if (childLine.SelectedMethod == MethodSelectionEnum.SlopeFromBothEndPoints)
                            {
                                newChartPoints.X = tempPoint.X + 10;
                                newChartPoints.Y = tempPoint.X + childLine.SlopeFromStart / 100;
                                ObservablePoint endChartPoints = new ObservablePoint(newChartPoints.X + 10, newChartPoints.Y - childLine.SlopeFromEnd / 100);

                                // This method adds its own point and a fixed "End Point" key and
                                // does not move tempPoint, so the next line in the chain starts
                                // from the previous point. Two such lines in one chain would
                                // repeat "End Point" and make Add throw.
                                previewPoints.Add(childLine.GradingChildName, newChartPoints);
                                previewPoints.Add("End Point", endChartPoints);
                            }

                            // This skip avoids adding the SlopeFromBothEndPoints point a second
                            // time.
                            if (childLine.SelectedMethod != MethodSelectionEnum.SlopeFromBothEndPoints)
                            {
                                previewPoints.Add(childLine.GradingChildName, newChartPoints);
                                tempPoint = newChartPoints;
                            }

                        }
                        // Plot child lines which occur on the right side. 
                        else
                        {
                            // Children on the other sides mirror the left-side steps along
                            // negative X, with the exceptions visible in the branches below.
                            double prevXPoint = tempPoint.X;
                            double prevYPoint = tempPoint.Y;
                            ObservablePoint newChartPoints = new ObservablePoint();


                            if (childLine.SelectedMethod == MethodSelectionEnum.DistanceToSlope)
                            {
                                newChartPoints.X = prevXPoint - childLine.Distance;
                                newChartPoints.Y = prevYPoint + (childLine.Distance * (childLine.Slope / 100));
                            }
                            else if (childLine.SelectedMethod == MethodSelectionEnum.DistanceToRelativeElevation)
                            {
                                newChartPoints.X = prevXPoint - childLine.Distance;
                                newChartPoints.Y = prevYPoint + childLine.Elevation;
                            }
                            else if (childLine.SelectedMethod == MethodSelectionEnum.DistanceToElevation)
                            {
                                newChartPoints.X = prevXPoint - childLine.Distance;
                                newChartPoints.Y = childLine.Elevation;
                            }
                            else if (childLine.SelectedMethod == MethodSelectionEnum.SlopeToSurface)
                            {
                                newChartPoints.X = tempPoint.X - 5;
                                newChartPoints.Y = tempPoint.Y - 5;
                            }
                            else if (childLine.SelectedMethod == MethodSelectionEnum.DistanceToSurface)
                            {
                                newChartPoints.X = tempPoint.X + 2;
                                newChartPoints.Y = tempPoint.Y - 2;
                            }
                            else if (childLine.SelectedMethod == MethodSelectionEnum.SlopeToRelativeElevation)
                            {
                                if (childLine.Slope != 0)
                                {
                                    newChartPoints.X = prevXPoint - Math.Abs((childLine.Elevation * 100) / (childLine.Slope));
                                }
                                else
                                {
                                    newChartPoints.X = prevXPoint;
                                }
                                newChartPoints.Y = prevYPoint + childLine.Elevation;
                            }
                            else if (childLine.SelectedMethod == MethodSelectionEnum.SlopeToElevation)
                            {
                                if (childLine.Slope != 0)
                                {
                                    newChartPoints.X = prevXPoint - Math.Abs(((prevYPoint - childLine.Elevation) * 100) / (childLine.Slope));
                                }
                                else
                                {
                                    newChartPoints.X = prevXPoint;
                                }
                                newChartPoints.Y = childLine.Elevation;
                            }
                            else if (childLine.SelectedMethod == MethodSelectionEnum.SlopeToEnd)
                            {
                                if (childLine.Slope != 0)
                                {
                                    newChartPoints.X = prevXPoint - 10;
                                    // On this side SlopeToEnd subtracts the slope rise instead of
                                    // adding it. Example: Slope 5 from Y 5 gives 4.5.
                                    newChartPoints.Y = prevYPoint - (10 * (childLine.Slope / 100));
                                }
                                else
                                {
                                    newChartPoints.X = prevXPoint;
                                    newChartPoints.Y = prevYPoint;
                                }
                            }
                            else if (childLine.SelectedMethod == MethodSelectionEnum.TargetFeatureLines)
                            {
                                newChartPoints.X = tempPoint.X - 5;
                                newChartPoints.Y = tempPoint.Y - 5;
                            }
                            else if (childLine.SelectedMethod == MethodSelectionEnum.SlopeToPolyline)
                            {
                                newChartPoints.X = tempPoint.X - 5;
                                newChartPoints.Y = tempPoint.Y - 5;
                            }
                            else if (childLine.SelectedMethod == MethodSelectionEnum.TerminateAtSurface)
                            {
                                newChartPoints.X = tempPoint.X + 5;
                                newChartPoints.Y = tempPoint.Y;
                            }
                            else if (childLine.SelectedMethod == MethodSelectionEnum.SlopeFromBothEndPoints)
                            {
                                newChartPoints.X = tempPoint.X + 10;
                                newChartPoints.Y = tempPoint.X + childLine.SlopeFromStart / 100;
                                ObservablePoint endChartPoints = new ObservablePoint(newChartPoints.X + 10, newChartPoints.Y - childLine.SlopeFromEnd / 100);

                                previewPoints.Add(childLine.GradingChildName, newChartPoints);
                                previewPoints.Add("End Point", endChartPoints);
                            }

                            if (childLine.SelectedMethod != MethodSelectionEnum.SlopeFromBothEndPoints)
                            {
                                previewPoints.Add(childLine.GradingChildName, newChartPoints);
                                tempPoint = newChartPoints;
                            }

                        }
                    }
                }
                // One dictionary per root-to-leaf chain. Chains that share a prefix each get their
                // own copies of the shared points.
                totalPreviewPoints.Add(previewPoints);
            }
            return totalPreviewPoints;
        }

        private void FindPreviewImageBounds(List<Dictionary<string, ObservablePoint>> previewImagePoints)
        {
            // Defaults for an empty point list. The running extremes below are not reset between
            // chains, so the bounds written after the last chain cover every chain.
            MinYVal = 0;
            MaxYVal = 1;
            MinXVal = 0;
            MaxXVal = 1;

            double localMinYVal = double.MaxValue;
            double localMaxYVal = double.MinValue;
            double localMinXVal = double.MaxValue;
            double localMaxXVal = double.MinValue;
            foreach (Dictionary<string, ObservablePoint> previewPoints in previewImagePoints)
            {
                for (int i = 0; i < previewPoints.Count; i++)
                {
                    ObservablePoint previewPointValues = previewPoints.Values.ElementAt(i);
                    // Each point widens the running extremes. Example: points (5, 5) and (15, 4.8)
                    // give X from 5 to 15 and Y from 4.8 to 5.
                    if (previewPointValues.Y < localMinYVal)
                    {
                        localMinYVal = previewPointValues.Y;
                    }
                    if (previewPointValues.Y > localMaxYVal)
                    {
                        localMaxYVal = previewPointValues.Y;
                    }
                    if (previewPointValues.X < localMinXVal)
                    {
                        localMinXVal = previewPointValues.X;
                    }
                    if (previewPointValues.X > localMaxXVal)
                    {
                        localMaxXVal = previewPointValues.X;
                    }
                }

                if (localMinYVal != double.MaxValue)
                {
                    // Padding of 1 on each side. For the example above the axes become X 4 to 16
                    // and Y 3.8 to 6.
                    MinYVal = localMinYVal - 1;
                }
                else
                {
                    MinYVal = 4;
                }

                if (localMaxYVal != double.MinValue)
                {
                    MaxYVal = localMaxYVal + 1;
                }
                else
                {
                    MaxYVal = 6;
                }

                if (localMinXVal != double.MaxValue)
                {
                    MinXVal = localMinXVal - 1;
                }
                else
                {
                    MinXVal = 4;
                }

                if (localMaxXVal != double.MinValue)
                {
                    MaxXVal = localMaxXVal + 1;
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
