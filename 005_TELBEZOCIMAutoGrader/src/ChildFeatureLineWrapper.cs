/*
 * Wraps a ChildFeatureLine model as a bindable, self-validating view model for one child line of a
 * grading family, and turns it back into a fresh model through two static conversion methods. The
 * Initialize overrides copy model values into the wrapper's properties. From then on, setters
 * raise change notifications, rebuild anchor and target lists, and ask the parent
 * GradingFamilyWrapper to redraw its preview. Text cells for distance, slope, elevation and
 * rotation are parsed by ConvertAndValidate methods that record errors by property name, and each
 * error is mirrored onto the parent family when one is set. Siblings share the parent's
 * ChildFeatureLines collection, which drives name uniqueness, anchor options and default-format
 * matching.
 */
using Autodesk.AutoCAD.Geometry;
using TELBEZO.C3D.Shared.Classes;
using TELBEZO.CIM.AutoGrader.Enums;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace TELBEZO.CIM.AutoGrader
{
    /// <summary>
    /// Child Feature Line Wrapper class
    /// </summary>
    public class ChildFeatureLineWrapper : ModelWrapper<ChildFeatureLine>, INotifyDataErrorInfo
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="model"></param>
        public ChildFeatureLineWrapper(ChildFeatureLine model, GradingFamilyWrapper parentGradingFamily) : base(model)
        {
            // Starts every list empty, including the combo-box sources that the SelectedMethod
            // setter refills. ChildFeatureLines is replaced by the family's shared list whenever
            // UpdateAnchorOptions runs.
            ChildFeatureLines = new ObservableCollection<ChildFeatureLineWrapper>();
            AnchorOptions = new ObservableCollection<string>();
            TargetOptions = new ObservableCollection<ComboBoxItemSurface>();
            AllSurfaces = new ObservableCollection<ComboBoxItemSurface>();
            AllLines = new ObservableCollection<ComboBoxItemSurface>();
            // With a parent set, edits trigger preview redraws, sibling checks and error mirroring
            // on that family. Without one, most of those steps are skipped.
            this.ParentGradingFamily = parentGradingFamily;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public ChildFeatureLineWrapper() : base(new ChildFeatureLine())
        {
            // The parameterless form builds a default model and has no parent family.
            // TargetOptions, AllSurfaces and AllLines therefore stay null, and the SelectedMethod
            // setter skips refilling targets.
            ChildFeatureLines = new ObservableCollection<ChildFeatureLineWrapper>();
            TargetLines = new ObservableCollection<Autodesk.AutoCAD.DatabaseServices.Handle>();
            AnchorOptions = new ObservableCollection<string>();
        }

        /// <summary>
        /// Initialize simple properties
        /// </summary>
        /// <param name="model"></param>
        protected override void InitializeSimpleProperties(ChildFeatureLine model)
        {
            // Values go through the public setters rather than the fields, so their side effects
            // run here too. GradingChildName passes through the sibling duplicate check.
            // SelectedMethod clears TargetLines when the value differs from the current one.
            // Setters with a parent present request a preview redraw.
            GradingChildName = model.GradingChildName;
            Anchor = model.Anchor;
            SelectedMethod = model.SelectedMethod;
            SelectedSide = model.SelectedSide;
            Distance = model.Distance;
            Slope = model.Slope;
            SlopeFromStart = model.SlopeFromStart;
            SlopeFromEnd = model.SlopeFromEnd;
            Elevation = model.Elevation;
            SelectedSurface = model.SelectedSurface;
            SelectedTargetSetting = model.SelectedTargetSetting;
            CreateParallelLine = model.CreateParallelLine;
            AddToSurface = model.AddToSurface;
            MatchDefault = model.MatchDefault;
            Style = model.Style;
            Layer = model.Layer;
            Site = model.Site;
            SelectedNamingConvention = model.SelectedNamingConvention;
            CustomName = model.CustomName;
            // The model stores the base point as three separate doubles. They are combined into
            // one Point3d here and split again into X, Y and Z by the conversion methods.
            BasePoint = new Point3d(model.BasePointX, model.BasePointY, model.BasePointZ);
            DegreesOfRotation = model.DegreesOfRotation;
            // The model property is named SelectedCalculateElevationFrom; the wrapper's name adds
            // an Enum suffix, and both conversions map it back.
            SelectedCalculateElevationFromEnum = model.SelectedCalculateElevationFrom;
            ElevationSite = model.ElevationSite;
        }

        /// <summary>
        /// Initialize collection properties
        /// </summary>
        /// <param name="model"></param>
        protected override void InitializeCollectionProperties(ChildFeatureLine model)
        {
            // With a parent, this wrapper holds the family's ChildFeatureLines instance by
            // reference. Sibling lookups in the name and anchor logic therefore see the same list
            // the family edits.
            if (this.ParentGradingFamily is not null)
            {
                this.ChildFeatureLines = this.ParentGradingFamily.ChildFeatureLines;
            }
            // TemplateObjects and TargetLines take the model's collection instances, not copies,
            // so edits through the wrapper also change the model's lists. A missing list is
            // replaced by a new empty one, which the model does not receive.
            if (model.TemplateObjects != null)
            {
                this.TemplateObjects = model.TemplateObjects;
            }
            else
            {
                TemplateObjects = new ObservableCollection<Autodesk.AutoCAD.DatabaseServices.Handle>();
            }
            if (model.TargetLines != null)
            {
                TargetLines = model.TargetLines;
            }
            else
            {
                TargetLines = new ObservableCollection<Autodesk.AutoCAD.DatabaseServices.Handle>();
            }
        }

        /// <summary>
        /// Initialize complex properties
        /// </summary>
        /// <param name="model"></param>
        protected override void InitializeComplexProperties(ChildFeatureLine model)
        {
            // A missing settings object is replaced by a wrapper around a new default model. After
            // this runs, DaylightFrequencySettings and FilterSettings both hold a wrapper.
            if (model.DaylightFrequencySettings != null)
            {
                DaylightFrequencySettings = new DaylightFrequencySettingsWrapper(model.DaylightFrequencySettings);
            }
            else
            {
                DaylightFrequencySettings = new DaylightFrequencySettingsWrapper(new DaylightFrequencySettings());
            }
            if (model.FilterSettings != null)
            {
                FilterSettings = new FilterSettingsWrapper(model.FilterSettings);
            }
            else
            {
                FilterSettings = new FilterSettingsWrapper(new FilterSettings());
            }
        }

        /// <summary>
        /// Collection of surfaces to for the use with 'Terminate at surface', 'Distance to surface' and 'Slope to surface'
        /// </summary>
        public ObservableCollection<ComboBoxItemSurface> TargetOptions { get; set; }

        /// <summary>
        /// Backing list of every surface. Under perpendicular grading, the SelectedMethod setter
        /// copies it into TargetOptions for any method that does not target lines.
        /// </summary>
        private ObservableCollection<ComboBoxItemSurface> _allSurfaces;

        /// <summary>
        /// Collection of all surfaces
        /// </summary>
        public ObservableCollection<ComboBoxItemSurface> AllSurfaces
        {
            get { return _allSurfaces; }
            set { _allSurfaces = value; }
        }

        /// <summary>
        /// Backing list of lines offered as targets, using the same ComboBoxItemSurface item type
        /// as the surface list. Under perpendicular grading it is copied into TargetOptions when
        /// the method is TargetFeatureLines or SlopeToPolyline.
        /// </summary>
        private ObservableCollection<ComboBoxItemSurface> _allLines;

        /// <summary>
        /// Collection of all lines
        /// </summary>
        public ObservableCollection<ComboBoxItemSurface> AllLines
        {
            get { return _allLines; }
            set { _allLines = value; }
        }

        private GradingFamilyWrapper _parentGradingFamily;

        /// <summary>
        /// To store the GradingFamilyWrapper to which the Child Feature Line belongs
        /// </summary>
        internal GradingFamilyWrapper ParentGradingFamily
        {
            get { return _parentGradingFamily; }
            set
            {
                if (_parentGradingFamily != value)
                {
                    _parentGradingFamily = value;
                    RaisePropertyChanged(nameof(ParentGradingFamily));
                }
            }
        }

        /// <summary>
        /// Sibling list used to build anchor options. UpdateAnchorOptions reassigns it to the
        /// parent family's list each time it runs.
        /// </summary>
        private ObservableCollection<ChildFeatureLineWrapper> _childFeatureLines;

        /// <summary>
        /// Collection of ChildFeatureLineWrappers to be assigned by reference to the same collection in GradingFamilyWrapper
        /// </summary>
        public ObservableCollection<ChildFeatureLineWrapper> ChildFeatureLines
        {
            get { return _childFeatureLines; }
            set
            {
                if (_childFeatureLines != value)
                {
                    _childFeatureLines = value;
                    RaisePropertyChanged(nameof(ChildFeatureLines));
                }
            }
        }

        /// <summary>
        /// Filled by UpdateAnchorOptions with "Parent" followed by the names of earlier siblings.
        /// The setter notifies on every assignment.
        /// </summary>
        private ObservableCollection<string> _anchorOptions;

        /// <summary>
        /// List of ChildFeatureLine names to which the ChildFeatureLine currently being processed can anchor
        /// </summary>
        public ObservableCollection<string> AnchorOptions
        {
            get { return _anchorOptions; }
            set
            {
                _anchorOptions = value;
                RaisePropertyChanged(nameof(AnchorOptions));
            }
        }

        private string _gradingChildName;

        /// <summary>
        /// Grading Child Name from ChildFeatureLine
        /// </summary>
        public string GradingChildName
        {
            get { return _gradingChildName; }
            set
            {
                // A null name is ignored entirely: the field keeps its old value, and no
                // notification or validation runs.
                if (value != null)
                {
                    // Any casing of "parent" is stored at once, bypassing the duplicate check and
                    // the anchor renaming below. ValidateGradingChildName, reached through
                    // OnPropertyChanged, then records it as an error.
                    if (value.ToLower() == "parent")
                    {
                        _gradingChildName = value;
                        OnPropertyChanged(nameof(GradingChildName));
                        return;
                    }

                    // A rename is refused silently when another entry in the family already uses
                    // the name: the setter returns without storing, notifying or validating.
                    // Entries are compared by list position, so this line's own current name never
                    // counts as a clash. The comparison is exact and case-sensitive, so "a" is
                    // accepted beside "A". Example: with siblings A and B, renaming B to A leaves
                    // B unchanged.
                    if (_gradingChildName != value)
                    {
                        if (ParentGradingFamily != null)
                        {
                            if (ParentGradingFamily.ChildFeatureLines.Count > 1)
                            {
                                var indexRentry = ParentGradingFamily.ChildFeatureLines.IndexOf(this);
                                foreach (var childFeatureLine in ParentGradingFamily.ChildFeatureLines)
                                {
                                    var index = ParentGradingFamily.ChildFeatureLines.IndexOf(childFeatureLine);
                                    if (indexRentry != index)
                                    {
                                        if (childFeatureLine.GradingChildName == value)
                                            return;
                                    }
                                }
                            }
                        }

                        // The matching parallel connecting line is found by the old name. It must
                        // therefore be renamed before the field changes below; afterwards no line
                        // would match.
                        if (CreateParallelLine)
                        {
                            var connectingLine = ParentGradingFamily.ParallelConnectingLines.Where
                                                    (line => line.GradingChildName == _gradingChildName).FirstOrDefault();
                            if (connectingLine != null)
                            {
                                connectingLine.GradingChildName = value;
                            }
                        }

                        // The old name is kept so that siblings anchored to it can be repointed
                        // after the change.
                        var oldGradingChildName = _gradingChildName;
                        _gradingChildName = value;
                        OnPropertyChanged(nameof(GradingChildName));

                        // Each sibling anchored to the old name is moved to the new one, and then
                        // every entry, this one included, rebuilds its anchor list, since that
                        // list shows earlier siblings' names. Example: with list A, B, C and C
                        // anchored to B, renaming B to D sets C's anchor to D, and C's options
                        // become Parent, A, D.
                        if (ParentGradingFamily != null)
                        {
                            foreach (var childFeatureLine in ParentGradingFamily.ChildFeatureLines)
                            {
                                if (childFeatureLine != this && childFeatureLine.Anchor == oldGradingChildName)
                                    childFeatureLine.Anchor = value;
                                childFeatureLine.UpdateAnchorOptions(childFeatureLine);
                            }
                            // One preview redraw follows the whole rename, although the Anchor
                            // setters above may each have requested one already.
                            ParentGradingFamily.SetUpPreviewImage();
                        }
                    }
                }
            }
        }

        private string _anchor;

        /// <summary>
        /// From ChildFeatureLine
        /// </summary>
        public string Anchor
        {
            get { return _anchor; }
            set
            {
                // Only a real change redraws the preview, but the notification is raised on every
                // assignment. This lets UpdateAnchorOptions re-raise it after rebuilding the
                // options, even when the anchor text is unchanged.
                if (_anchor != value)
                {
                    _anchor = value;
                    if (ParentGradingFamily != null)
                        ParentGradingFamily.SetUpPreviewImage();
                }
                RaisePropertyChanged(nameof(Anchor));
            }
        }

        /// <summary>
        /// Dynamic list of method selection options
        /// </summary>
        private ObservableCollection<ValueDescription> _methodSelectionOptions;
        /// <summary>
        /// The list is built fresh on every read from all MethodSelectionEnum values, then trimmed
        /// by matching their description text. A description whose text changes is therefore no
        /// longer filtered out. Non-perpendicular families lose five methods: the three terminal
        /// ones and the two line-target ones.
        /// </summary>
        public ObservableCollection<ValueDescription> MethodSelectionOptions
        {
            get
            {
                var methodSelectionOptionsList = EnumHelper.GetAllValuesAndDescriptions(typeof(MethodSelectionEnum));

                if (ParentGradingFamily.GradingType != GradingTypeEnum.Perpendicular )
                {
                    List<string> removeNames = new List<string>() { "Slope to end","Target feature lines", "Slope to polyline",
                                                                    "Terminate at surface", "Slope from both end points"};
                    methodSelectionOptionsList = methodSelectionOptionsList.Where(m => !removeNames.Contains(m.Description)).ToList();
                }

                else if (ParentGradingFamily.GradingType == GradingTypeEnum.Perpendicular)
                {
                    // Grading existing lines keeps Slope to end, Terminate at surface and Slope
                    // from both end points, and drops Target feature lines and Slope to polyline.
                    // Any other lines-to-grade option does the opposite.
                    if (ParentGradingFamily.SelectedLinesToGradeOption != LinesToGradeEnum.GradeExisting)
                    {
                        List<string> removeNames = new List<string>() { "Slope to end", "Terminate at surface", "Slope from both end points"};
                        methodSelectionOptionsList = methodSelectionOptionsList.Where(m => !removeNames.Contains(m.Description)).ToList();
                    }
                    else
                    {
                        List<string> removeNames = new List<string>() {"Target feature lines", "Slope to polyline" };
                        methodSelectionOptionsList = methodSelectionOptionsList.Where(m => !removeNames.Contains(m.Description)).ToList();
                    }
                }

                // A new collection is created on each read, so a bound list receives a different
                // instance every time the getter runs.
                _methodSelectionOptions = new ObservableCollection<ValueDescription>(methodSelectionOptionsList);
                return _methodSelectionOptions;
            }
        }

        private MethodSelectionEnum _selectedMethod;

        /// <summary>
        /// Selected method
        /// </summary>
        public MethodSelectionEnum SelectedMethod
        {
            get { return _selectedMethod; }
            set
            {
                if (_selectedMethod != value)
                {
                    // Target lines chosen earlier are cleared on every method change, whatever the
                    // new method is.
                    _selectedMethod = value;
                    if (TargetLines != null)
                    {
                        TargetLines.Clear();
                    }
                    RaisePropertyChanged(nameof(SelectedMethod));
                    // OnPropertyChanged reruns method validation for SelectedMethod and surface
                    // validation for SelectedSurface. The surface check runs too because whether a
                    // surface is required depends on the method.
                    OnPropertyChanged(nameof(SelectedMethod));
                    OnPropertyChanged(nameof(SelectedSurface));

                    if (ParentGradingFamily != null)
                        ParentGradingFamily.SetUpPreviewImage();

                    // Under perpendicular grading, the shared target combo is refilled with lines
                    // or surfaces to suit the new method. SelectedTarget is then restored from
                    // whichever stored handle belongs to that method. Because _selectedMethod is
                    // already updated, the SelectedTarget setter writes the value back into the
                    // same stored field.
                    if (TargetOptions != null && ParentGradingFamily != null 
                        && ParentGradingFamily.GradingType == GradingTypeEnum.Perpendicular)
                    {
                        if (_selectedMethod == MethodSelectionEnum.TargetFeatureLines || _selectedMethod == MethodSelectionEnum.SlopeToPolyline)
                        {
                            TargetOptions.Clear();
                            foreach (var item in AllLines)
                            {
                                TargetOptions.Add(item);
                            }
                            SelectedTarget = SelectedTargetSetting;
                        }
                        else
                        {
                            TargetOptions.Clear();
                            foreach (var item in AllSurfaces)
                            {
                                TargetOptions.Add(item);
                            }
                            SelectedTarget = SelectedSurface;
                        }
                        RaisePropertyChanged(nameof(SelectedTarget));
                    }

                    // Template insertion combined with Slope to curb moves a MeanPoint elevation
                    // source to Parent. Every other combination keeps the current choice.
                    if(ParentGradingFamily != null && ParentGradingFamily.GradingType == GradingTypeEnum.TemplateInsertion && 
                        _selectedMethod == MethodSelectionEnum.SlopeToCurb && SelectedCalculateElevationFromEnum == CalculateElevationFromEnum.MeanPoint)
                    {
                        SelectedCalculateElevationFromEnum = CalculateElevationFromEnum.Parent;
                    }

                    // Choosing Slope from both end points turns on PI point editing in the
                    // family's grade-existing settings. Switching to another method later does not
                    // turn it off.
                    if (ParentGradingFamily != null && _selectedMethod == MethodSelectionEnum.SlopeFromBothEndPoints)
                    {
                        this.ParentGradingFamily.GradeExistingSettings.EditPIPoints = true;
                    }
                }
            }
        }

        /// <summary>
        /// List of ValueDescriptions
        /// </summary>
        public IEnumerable<ValueDescription> SideSelectionOptions
        {
            // Recomputed on each read from the ChildSideSelectionEnum values and their
            // descriptions.
            get { return EnumHelper.GetAllValuesAndDescriptions(typeof(ChildSideSelectionEnum)); }
        }

        private ChildSideSelectionEnum _selectedSide;

        /// <summary>
        /// From ChildFeatureLine
        /// </summary>
        public ChildSideSelectionEnum SelectedSide
        {
            get { return _selectedSide; }
            set
            {
                if (_selectedSide != value)
                {
                    _selectedSide = value;
                    RaisePropertyChanged(nameof(SelectedSide));
                    if (ParentGradingFamily != null)
                        ParentGradingFamily.SetUpPreviewImage();
                }
            }
        }

        private double _distance;

        /// <summary>
        /// From ChildFeatureLine
        /// </summary>
        public double Distance
        {
            get { return _distance; }
            set
            {
                // Equal values are ignored, so re-entering the same distance neither notifies nor
                // redraws the preview. The other numeric setters that redraw follow the same
                // pattern.
                if (_distance != value)
                {
                    _distance = value;
                    RaisePropertyChanged(nameof(Distance));
                    if (ParentGradingFamily != null)
                        ParentGradingFamily.SetUpPreviewImage();
                }
            }
        }

        private string _distanceCellValue;

        /// <summary>
        /// String value of Distance with validation
        /// </summary>
        public string DistanceCellValue
        {
            // The text is seeded lazily from Distance on first read and afterwards holds the last
            // normalized entry. Later direct changes to Distance do not show in this text.
            get
            {
                if (_distanceCellValue == null)
                {
                    _distanceCellValue = Distance.ToString();
                }
                return _distanceCellValue;
            }
            // The stored text always becomes the parsed number's text, so "12,5m" is kept as the
            // text of 12.5. Rejected input returns the current Distance, so the cell reverts to
            // the old value while the error stays recorded.
            set
            {
                var newVal = ConvertAndValidateDistanceValue(value);
                Distance = newVal;
                _distanceCellValue = newVal.ToString();
                this.RaisePropertyChanged(nameof(DistanceCellValue));
            }
        }

        private double _slope;

        /// <summary>
        /// From ChildFeatureLine
        /// </summary>
        public double Slope
        {
            get { return _slope; }
            set
            {
                if (_slope != value)
                {
                    _slope = value;
                    RaisePropertyChanged(nameof(Slope));
                    if (ParentGradingFamily != null)
                        ParentGradingFamily.SetUpPreviewImage();
                }
            }
        }

        private string _slopeCellValue;

        /// <summary>
        /// String value of Slope with validation
        /// </summary>
        public string SlopeCellValue
        {
            get
            {
                if (_slopeCellValue == null)
                {
                    // Seeded once from Slope, like the other cell texts.
                    _slopeCellValue = Slope.ToString();
                }
                // The cached text is shown with a percent sign appended. When the text is typed
                // back, the setter's filter strips the sign again.
                return string.Format("{0:f2}", _slopeCellValue) + "%";
            }
            set
            {
                // The parsed slope is assigned even when an error was recorded. For text with no
                // digits the converter returns 0, so Slope becomes 0.
                var newVal = ConvertAndValidateSlopeValue(value);
                Slope = newVal;
                _slopeCellValue = newVal.ToString();
                this.RaisePropertyChanged(nameof(SlopeCellValue));
            }
        }

        private double _slopeFromStart;

        /// <summary>
        /// From ChildFeatureLine
        /// </summary>
        public double SlopeFromStart
        {
            get { return _slopeFromStart; }
            set
            {
                if (_slopeFromStart != value)
                {
                    _slopeFromStart = value;
                    RaisePropertyChanged(nameof(SlopeFromStart));
                    if (ParentGradingFamily != null)
                        ParentGradingFamily.SetUpPreviewImage();
                }
            }
        }

        private double _slopeFromEnd;

        /// <summary>
        /// From ChildFeatureLine
        /// </summary>
        public double SlopeFromEnd
        {
            get { return _slopeFromEnd; }
            set
            {
                if (_slopeFromEnd != value)
                {
                    _slopeFromEnd = value;
                    RaisePropertyChanged(nameof(SlopeFromEnd));
                    if (ParentGradingFamily != null)
                        ParentGradingFamily.SetUpPreviewImage();
                }
            }
        }

        private double _elevation;

        /// <summary>
        /// From ChildFeatureLine
        /// </summary>
        public double Elevation
        {
            get { return _elevation; }
            set
            {
                if (_elevation != value)
                {
                    _elevation = value;
                    RaisePropertyChanged(nameof(Elevation));
                    if (ParentGradingFamily != null)
                        ParentGradingFamily.SetUpPreviewImage();
                }
            }
        }

        private string _elevationCellValue;

        /// <summary>
        /// String value of Elevation with validation
        /// </summary>
        public string ElevationCellValue
        {
            get
            {
                if (_elevationCellValue == null)
                {
                    // Seeded once from Elevation. Afterwards the cell shows only what the setter
                    // last stored.
                    _elevationCellValue = Elevation.ToString();
                }
                return _elevationCellValue;
            }
            set
            {
                // Invalid text leaves Elevation unchanged and rewrites the cell with the current
                // value.
                var newVal = ConvertAndValidateElevationValue(value);
                Elevation = newVal;
                _elevationCellValue = newVal.ToString();
                this.RaisePropertyChanged(nameof(ElevationCellValue));
            }
        }

        private Autodesk.AutoCAD.DatabaseServices.Handle _selectedSurface;

        /// <summary>
        /// From ChildFeatureLine and used for the breakline surface for Template insertion
        /// </summary>
        public Autodesk.AutoCAD.DatabaseServices.Handle SelectedSurface
        {
            get { return _selectedSurface; }
            set
            {
                // There is no equality check here, so every assignment re-raises the notification
                // and reruns surface validation through OnPropertyChanged.
                _selectedSurface = value;
                OnPropertyChanged(nameof(SelectedSurface));
            }
        }

        private Autodesk.AutoCAD.DatabaseServices.Handle _selectedTargetSetting;

        /// <summary>
        /// From ChildFeatureLine
        /// </summary>
        public Autodesk.AutoCAD.DatabaseServices.Handle SelectedTargetSetting
        {
            get { return _selectedTargetSetting; }
            set
            {
                // OnPropertyChanged has no validation branch for this handle, so setting it only
                // raises the notification.
                _selectedTargetSetting = value;
                OnPropertyChanged(nameof(SelectedTargetSetting));
            }
        }

        private Autodesk.AutoCAD.DatabaseServices.Handle _selectedTarget;

        /// <summary>
        /// Used for grading by perpendicular
        /// </summary>
        public Autodesk.AutoCAD.DatabaseServices.Handle SelectedTarget
        {
            get { return _selectedTarget; }
            set
            {
                // Under perpendicular grading, one combo serves both kinds of target. The current
                // method routes the pick to SelectedTargetSetting for the two line-based methods
                // and to SelectedSurface otherwise. Only the routed field reaches the model, since
                // neither conversion copies SelectedTarget.
                if (_selectedTarget != value)
                {
                    _selectedTarget = value;
                    OnPropertyChanged(nameof(SelectedTarget));
                    if (SelectedMethod == MethodSelectionEnum.SlopeToPolyline || SelectedMethod == MethodSelectionEnum.TargetFeatureLines)
                    {
                        SelectedTargetSetting = _selectedTarget;
                    }
                    else
                    {
                        // Going through the SelectedSurface setter also reruns surface validation
                        // for the new pick.
                        SelectedSurface = _selectedTarget;
                    }
                }
            }
        }

        /// <summary>
        /// Plain storage with no change notification. Neither conversion method copies it to the
        /// model.
        /// </summary>
        private string _selectedSurfaceName;

        /// <summary>
        /// From ChildFeatureLine
        /// </summary>
        public string SelectedSurfaceName
        {
            get { return _selectedSurfaceName; }
            set { _selectedSurfaceName = value; }
        }

        private DaylightFrequencySettingsWrapper _daylightFrequencySettings;

        /// <summary>
        /// From ChildFeatureLine
        /// </summary>
        public DaylightFrequencySettingsWrapper DaylightFrequencySettings
        {
            get { return _daylightFrequencySettings; }
            set
            {
                _daylightFrequencySettings = value;
                RaisePropertyChanged(nameof(DaylightFrequencySettings));
            }
        }

        private bool _createParallelLine;

        /// <summary>
        /// From ChildFeatureLine
        /// </summary>
        public bool CreateParallelLine
        {
            get { return _createParallelLine; }
            set
            {
                // Read by the GradingChildName setter: when true, a rename also renames the
                // matching parallel connecting line on the parent.
                _createParallelLine = value;
                RaisePropertyChanged(nameof(CreateParallelLine));
            }
        }

        private bool _addToSurface;

        /// <summary>
        /// From ChildFeatureLine
        /// </summary>
        public bool AddToSurface
        {
            get { return _addToSurface; }
            set
            {
                _addToSurface = value;
                RaisePropertyChanged(nameof(AddToSurface));
            }
        }

        private FilterSettingsWrapper _filterSettings;

        /// <summary>
        /// From ChildFeatureLine
        /// </summary>
        public FilterSettingsWrapper FilterSettings
        {
            get { return _filterSettings; }
            set
            {
                _filterSettings = value;
                RaisePropertyChanged(nameof(FilterSettings));
            }
        }

        private ObservableCollection<Autodesk.AutoCAD.DatabaseServices.Handle> _targetLines;

        /// <summary>
        /// Target Feature Lines for the child
        /// </summary>
        public ObservableCollection<Autodesk.AutoCAD.DatabaseServices.Handle> TargetLines
        {
            get { return _targetLines; }
            set
            {
                // The list is usually the model's own instance, as assigned in
                // InitializeCollectionProperties. The SelectedMethod setter clears it in place,
                // which also empties the model's list while they are shared.
                _targetLines = value;
                RaisePropertyChanged(nameof(TargetLines));
            }
        }

        private ObservableCollection<Autodesk.AutoCAD.DatabaseServices.Handle> _templateObjects;

        /// <summary>
        /// From ChildFeatureLine
        /// </summary>
        public ObservableCollection<Autodesk.AutoCAD.DatabaseServices.Handle> TemplateObjects
        {
            get { return _templateObjects; }
            set
            {
                // Each assignment, including the initial one, runs ValidateTemplateObjects through
                // OnPropertyChanged. Items added to the collection later do not trigger it from
                // here.
                _templateObjects = value;
                OnPropertyChanged(nameof(TemplateObjects));
            }
        }

        /// <summary>
        /// From ChildFeatureLine
        /// </summary>
        public string TemplateObjectName
        {
            get
            {
                if (TemplateObjects != null)
                {
                    ValidateTemplateObjects();
                    if (TemplateObjects.Count == 0)
                    {
                        return "<none>";
                    }
                    else if (TemplateObjects.Count > 1)
                    {
                        return "<multiple>";
                    }
                    else
                    {
                        var featureLineName = AutoGrader.GetFeatureLineName(TemplateObjects[0]);
                        if (!string.IsNullOrEmpty(featureLineName))
                        {
                            return featureLineName;
                        }
                        return "<no name>";
                    }
                }
                return "<none>";
            }
        }

        private Point3d _basePoint;

        /// <summary>
        /// From ChildFeatureLine
        /// </summary>
        public Point3d BasePoint
        {
            get { return _basePoint; }
            set
            {
                _basePoint = value;
                RaisePropertyChanged(nameof(BasePoint));
            }
        }

        /// <summary>
        /// Point3d rounded to the precision setting
        /// </summary>
        public string BasePointName
        {
            get
            {
                var basePoint = BasePoint;

                int precision;

                // Precision comes from the user setting, or from the drawing when the setting
                // reads "Use Drawing Precision". Text that does not parse as an integer falls back
                // to 2.
                if (UserSettings.Default.Precision.Equals("Use Drawing Precision"))
                {
                    precision = Int32.TryParse(AutoGrader.DrawingPrecision, out int drawingPrecision) ? drawingPrecision : 2;
                }
                else
                {
                    precision = Int32.TryParse(UserSettings.Default.Precision, out int precisionSetting) ? precisionSetting : 2;
                }

                // Rounding is away from zero, so X = 1.25 at precision 1 gives "1.3" instead of
                // the round-to-even "1.2". The F format pads digits, so 3 at precision 2 gives
                // "3.00".
                string baseX = Math.Round(BasePoint.X, precision, MidpointRounding.AwayFromZero).ToString("F" + precision.ToString());
                string baseY = Math.Round(BasePoint.Y, precision, MidpointRounding.AwayFromZero).ToString("F" + precision.ToString());
                string baseZ = Math.Round(BasePoint.Z, precision, MidpointRounding.AwayFromZero).ToString("F" + precision.ToString());

                // The three coordinates are joined with a comma and space, for example "1.30,
                // 2.00, 0.00".
                return baseX + ", " + baseY + ", " + baseZ;
            }
        }

        private double _degreesOfRotation;

        /// <summary>
        /// From ChildFeatureLine
        /// </summary>
        public double DegreesOfRotation
        {
            get { return _degreesOfRotation; }
            set
            {
                _degreesOfRotation = value;
                RaisePropertyChanged(nameof(DegreesOfRotation));
            }
        }

        private string _degreesOfRotationCellValue;

        /// <summary>
        /// String value of DegreesOfRotation with validation
        /// </summary>
        public string DegreesOfRotationCellValue
        {
            get
            {
                if (_degreesOfRotationCellValue == null)
                {
                    // Seeded once from DegreesOfRotation. The cached text does not follow later
                    // direct changes to the angle.
                    _degreesOfRotationCellValue = DegreesOfRotation.ToString();
                }
                return _degreesOfRotationCellValue;
            }
            set
            {
                // Only text that fails to parse keeps the previous angle. An out-of-range number
                // is still stored while its error is recorded.
                var newVal = ConvertAndValidateDegreesOfRotation(value);
                DegreesOfRotation = newVal;
                _degreesOfRotationCellValue = newVal.ToString();
                this.RaisePropertyChanged(nameof(DegreesOfRotationCellValue));
            }
        }

        private string _elevationSite;

        /// <summary>
        /// From ChildFeatureLine
        /// </summary>
        public string ElevationSite
        {
            get { return _elevationSite; }
            set
            {
                _elevationSite = value;
                RaisePropertyChanged(nameof(ElevationSite));
            }
        }

        private CalculateElevationFromEnum _selectedCalculateElevationFromEnum;

        /// <summary>
        /// From ChildFeatureLine
        /// </summary>
        public CalculateElevationFromEnum SelectedCalculateElevationFromEnum
        {
            get { return _selectedCalculateElevationFromEnum; }
            set
            {
                if (_selectedCalculateElevationFromEnum != value)
                {
                    _selectedCalculateElevationFromEnum = value;
                    RaisePropertyChanged(nameof(SelectedCalculateElevationFromEnum));
                }
            }
        }

        private bool _matchDefault;

        /// <summary>
        /// From ChildFeatureLine
        /// </summary>
        public bool MatchDefault
        {
            get { return _matchDefault; }
            set
            {
                _matchDefault = value;
                RaisePropertyChanged(nameof(MatchDefault));
            }
        }

        private string _style;

        /// <summary>
        /// From ChildFeatureLine
        /// </summary>
        public string Style
        {
            get { return _style; }
            set
            {
                // The new style is stored first. If this line is the family's default template and
                // the family has more than one child, the style is then pushed to every child
                // marked MatchDefault. This line's notification is raised only after that cascade.
                _style = value;
                if (ParentGradingFamily != null)
                {
                    if (ParentGradingFamily.ChildFeatureLines is not null && ParentGradingFamily.ChildFeatureLines.Count > 1)
                    {
                        if (ParentGradingFamily.DefaultChildLineTemplate == this)
                        {
                            UpdateAllMatchDefaultFormats();
                        }
                    }
                }
                RaisePropertyChanged(nameof(Style));
            }
        }

        private string _layer;

        /// <summary>
        /// From ChildFeatureLine
        /// </summary>
        public string Layer
        {
            get { return _layer; }
            set
            {
                // Layer has no cascade of its own. It reaches matching children only when
                // UpdateAllMatchDefaultFormats runs.
                _layer = value;
                RaisePropertyChanged(nameof(Layer));
            }
        }

        private string _site;

        /// <summary>
        /// From ChildFeatureLine
        /// </summary>
        public string Site
        {
            get { return _site; }
            set
            {
                _site = value;
                RaisePropertyChanged(nameof(Site));
            }
        }

        private NamingConvetionEnum _selectedNamingConvention;

        /// <summary>
        /// From ChildFeatureLine
        /// </summary>
        public NamingConvetionEnum SelectedNamingConvention
        {
            get { return _selectedNamingConvention; }
            set
            {
                if (_selectedNamingConvention != value)
                {
                    _selectedNamingConvention = value;
                    RaisePropertyChanged(nameof(SelectedNamingConvention));
                }
            }
        }

        private string _customName;

        /// <summary>
        /// From ChildFeatureLine
        /// </summary>
        public string CustomName
        {
            get { return _customName; }
            set
            {
                _customName = value;
                RaisePropertyChanged(nameof(CustomName));
            }
        }

        /// <summary>
        /// Error messages keyed by property name. Each list keeps distinct messages in insertion
        /// order, and ClearErrors removes a key whole rather than emptying it.
        /// </summary>
        private readonly Dictionary<string, List<string>> propErrors = new Dictionary<string, List<string>>();
        /// <summary>
        /// Raised once for each add or clear that actually changes the stored errors.
        /// </summary>
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        private void AddError(string propertyName, string error)
        {
            // Duplicate messages are dropped, and only a message that is actually added raises
            // ErrorsChanged. Adding the same text twice gives one entry and one event.
            if (!propErrors.ContainsKey(propertyName))
            {
                propErrors[propertyName] = new List<string>();
            }
            if (!propErrors[propertyName].Contains(error))
            {
                propErrors[propertyName].Add(error);
                OnErrorsChanged(propertyName);
            }
        }

        private void ClearErrors(string propertyName)
        {
            // Clearing a key that holds no errors raises nothing, so validators can clear freely
            // before checking again.
            if (propErrors.ContainsKey(propertyName))
            {
                propErrors.Remove(propertyName);
                OnErrorsChanged(propertyName);
            }
        }

        private void OnErrorsChanged(string propertyName)
        {
            if (ErrorsChanged != null)
            {
                ErrorsChanged(this, new DataErrorsChangedEventArgs(propertyName));
            }
            // Each error change is followed by a HasErrors notification, so bindings on that flag
            // refresh too.
            RaisePropertyChanged(nameof(HasErrors));
        }

        public IEnumerable GetErrors(string? propertyName)
        {
            var errors = new List<string>();
            if (propertyName is not null)
            {
                // Returns the live list stored for the name. A name with no entry returns null,
                // because TryGetValue sets the out variable to its default on a miss; a null name
                // also returns null.
                propErrors.TryGetValue(propertyName, out errors);
                return errors;
            }
            return null!;
        }

        public bool HasErrors
        {
            get
            {
                try
                {
                    // True when any stored list holds at least one message. The catch path also
                    // reports true.
                    if (propErrors.Values.FirstOrDefault(r => r.Count > 0) is not null)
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
        /// Raises the notification first, then runs the matching validator for four property names.
        /// Every other name is only forwarded. Setters that call RaisePropertyChanged directly skip
        /// validation.
        /// </summary>
        public void OnPropertyChanged(string name)
        {
            RaisePropertyChanged(name);
            if (name == "GradingChildName")
            {
                ValidateGradingChildName();
            }
            else if (name == "SelectedMethod")
            {
                ValidateSelectedMethod();
            }
            else if (name == "SelectedSurface")
            {
                ValidateSelectedSurface();
            }
            else if (name == "TemplateObjects")
            {
                ValidateTemplateObjects();
            }
        }

        private void ValidateGradingChildName()
        {
            // Each error is mirrored on the parent family under the same key, so the family's
            // error state also reflects this line. Both sides are cleared before the check starts
            // again; the family's key is kept while a sibling still has a blank name.
            ClearErrors("GradingChildName");
            if (ParentGradingFamily != null && !ParentGradingFamily.ChildFeatureLines.Any(line => line != this && string.IsNullOrEmpty(line.GradingChildName))) ParentGradingFamily.ClearErrors("GradingChildName");
            if (string.IsNullOrEmpty(GradingChildName))
            {
                AddError("GradingChildName", "Grading Child Name can not be empty");

                if (ParentGradingFamily != null) ParentGradingFamily.AddError("GradingChildName", "Grading Child Name can not be empty");
            }
            else
            {
                // The comparison ignores case, matching the setter's own test, so "PARENT" is
                // rejected the same way.
                if (GradingChildName.ToLower() == "parent")
                {
                    AddError("GradingChildName", "Grading Child Name can not be Parent");
                    if (ParentGradingFamily != null) ParentGradingFamily.AddError("GradingChildName", "Grading Child Name can not be Parent");
                }
            }
        }

        private void ValidateSelectedMethod()
        {
            //the reason for this null check is that there are some methods where a child feature does not have a parent
            //such as import from file and grading lines
            ClearErrors("SelectedMethod");
            if (ParentGradingFamily != null) ParentGradingFamily.ClearErrors("SelectedMethod");
            // Only perpendicular families are checked. When grading ends, the three terminal
            // methods are errors, and the return skips the later checks.
            if (ParentGradingFamily != null && ParentGradingFamily.GradingType == GradingTypeEnum.Perpendicular)
            {
                if (ParentGradingFamily.SelectedLinesToGradeOption == LinesToGradeEnum.GradeEnd)
                {
                    if (SelectedMethod == MethodSelectionEnum.SlopeToEnd || SelectedMethod == MethodSelectionEnum.TerminateAtSurface
                        || SelectedMethod == MethodSelectionEnum.SlopeFromBothEndPoints)
                    {
                        AddError("SelectedMethod", "Selected method not found");
                        if (ParentGradingFamily != null) ParentGradingFamily.AddError("SelectedMethod", "Selected method not found");
                        return;
                    }
                }

                // For a line that is not last in the family, a terminal method shows a warning and
                // returns without recording an error. That return also skips the grade-existing
                // check below.
                if (ParentGradingFamily.ChildFeatureLines.Last() != this && SelectedMethod == MethodSelectionEnum.SlopeToEnd)
                {
                    System.Windows.Forms.MessageBox.Show("All components after a Slope to end method will be nullified.", "Slope to end");
                    return;
                }
                else if (ParentGradingFamily.ChildFeatureLines.Last() != this && (SelectedMethod == MethodSelectionEnum.TerminateAtSurface 
                    || SelectedMethod == MethodSelectionEnum.SlopeFromBothEndPoints))
                {
                    System.Windows.Forms.MessageBox.Show("All components after a Terminate at surface or Slope from both end points method will be nullified.", "Terminal method");
                    return;
                }

                // Reached only for the last line or a non-terminal method. Grading existing lines
                // rejects the two line-target methods, mirroring the filter in
                // MethodSelectionOptions.
                if (ParentGradingFamily.SelectedLinesToGradeOption == LinesToGradeEnum.GradeExisting)
                {
                    if (SelectedMethod == MethodSelectionEnum.TargetFeatureLines || SelectedMethod == MethodSelectionEnum.SlopeToPolyline)
                    {
                        AddError("SelectedMethod", "Selected method not found");
                        if (ParentGradingFamily != null) ParentGradingFamily.AddError("SelectedMethod", "Selected method not found");
                    }
                }
            }
        }

        private void ValidateSelectedSurface()
        {
            // Both keys are cleared on this line and on the family before checking. An error filed
            // under either key is therefore removed once the check no longer fails.
            ClearErrors("SelectedTarget");
            ClearErrors("SelectedSurface");
            if (ParentGradingFamily != null)
            {
                ParentGradingFamily.ClearErrors("SelectedTarget");
                ParentGradingFamily.ClearErrors("SelectedSurface");
            }
            if (ParentGradingFamily != null)
            {
                // A surface is required only for Distance to surface, Slope to surface and
                // Terminate at surface. Perpendicular families file the error under
                // SelectedTarget, template insertion under SelectedSurface, and other grading
                // types record none.
                if (SelectedMethod == MethodSelectionEnum.DistanceToSurface || SelectedMethod == MethodSelectionEnum.SlopeToSurface || SelectedMethod == MethodSelectionEnum.TerminateAtSurface)
                {
                    if (SelectedSurface == default)
                    {
                        if (ParentGradingFamily.GradingType == GradingTypeEnum.Perpendicular)
                        {
                            AddError("SelectedTarget", "Selected Surface can not be <none>");
                            ParentGradingFamily.AddError("SelectedTarget", "Selected Surface can not be <none>");
                        }
                        else if (ParentGradingFamily.GradingType == GradingTypeEnum.TemplateInsertion)
                        {
                            AddError("SelectedSurface", "Selected Surface can not be <none>");
                            ParentGradingFamily.AddError("SelectedSurface", "Selected Surface can not be <none>");
                        }
                    }
                    else
                    {
                        // The child's target surface may not be the family's own SelectedSurface,
                        // which the messages call the breakline surface.
                        if (SelectedSurface == ParentGradingFamily.SelectedSurface)
                        {
                            if (ParentGradingFamily.GradingType == GradingTypeEnum.Perpendicular)
                            {
                                AddError("SelectedTarget", "Selected Surface can not be the same as the Grading Family Breakline Surface");
                                ParentGradingFamily.AddError("SelectedTarget", "Selected Surface can not be the same as the Grading Family Breakline Surface");
                            }
                            else if (ParentGradingFamily.GradingType == GradingTypeEnum.TemplateInsertion)
                            {
                                AddError("SelectedSurface", "Selected Surface can not be the same as the Grading Family Breakline Surface");
                                ParentGradingFamily.AddError("SelectedSurface", "Selected Surface can not be the same as the Grading Family Breakline Surface");
                            }
                        }
                    }
                }
            }
        }

        private void ValidateTemplateObjects()
        {
            ClearErrors("TemplateObjects");
            if (ParentGradingFamily != null)
            {
                ParentGradingFamily.ClearErrors("TemplateObjects");
                // Only template insertion needs a source template. The message includes this
                // child's name, so family-level errors from different children are separate
                // entries rather than deduplicated.
                if (ParentGradingFamily.GradingType == GradingTypeEnum.TemplateInsertion)
                {
                    if (TemplateObjects.Count == 0)
                    {
                        AddError("TemplateObjects", "No source template exists for child instances " + GradingChildName);
                        if (ParentGradingFamily != null) ParentGradingFamily.AddError("TemplateObjects", "No source template exists for child instances " + GradingChildName);
                    }
                }
            }
        }

        private void ValidateDegreesOfRotation()
        {
            ClearErrors("DegreesOfRotation");
            if (ParentGradingFamily != null) ParentGradingFamily.ClearErrors("DegreesOfRotation");
            // The accepted range runs from 0 up to but not including 360: 359.9 passes and 360
            // fails.
            if (DegreesOfRotation < 0)
            {
                AddError("DegreesOfRotation", "Rotation can not be less than 0");
                if (ParentGradingFamily != null) ParentGradingFamily.AddError("DegreesOfRotation", "Rotation can not be less than 0");
            }
            else if (DegreesOfRotation >= 360)
            {
                AddError("DegreesOfRotation", "Rotation can not be greater than or equal to 360");
                if (ParentGradingFamily != null) ParentGradingFamily.AddError("DegreesOfRotation", "Rotation can not be greater than or equal to 360");
            }
        }

        /// <summary>
        /// Convert ChildFeatureLineWrapper Collection to ChildFeatureLine Collection
        /// </summary>
        /// <param name="wrappers"></param>
        /// <returns></returns>
        public static ObservableCollection<ChildFeatureLine> ConvertFromChildFeatureLineWrapperCollectionToModel(ObservableCollection<ChildFeatureLineWrapper> wrappers)
        {
            var newList = new ObservableCollection<ChildFeatureLine>();
            // A null or empty input yields a new empty collection. Otherwise one new model is
            // created per wrapper, in the same order, with the same field mapping as
            // ConvertFromChildFeatureLineWrapperToModel.
            if (wrappers != null && wrappers.Count > 0)
            {
                foreach (var wrapper in wrappers)
                {
                    var filterSettings = wrapper.FilterSettings;
                    // FilterSettings is rebuilt under the model's field names, for example
                    // LayerDescription to LayerDesc, Name to ObjectName and Style to ObjectStyle.
                    // TargetLines and TemplateObjects are passed as the same instances, so the new
                    // model shares them with the wrapper.
                    var newChildFeatureLine = new ChildFeatureLine()
                    {
                        GradingChildName = wrapper.GradingChildName,
                        Anchor = wrapper.Anchor,
                        SelectedMethod = wrapper.SelectedMethod,
                        SelectedSide = wrapper.SelectedSide,
                        Distance = wrapper.Distance,
                        Slope = wrapper.Slope,
                        SlopeFromStart = wrapper.SlopeFromStart,
                        SlopeFromEnd = wrapper.SlopeFromEnd,
                        Elevation = wrapper.Elevation,
                        SelectedSurface = wrapper.SelectedSurface,
                        SelectedTargetSetting = wrapper.SelectedTargetSetting,
                        FilterSettings = new FilterSettings()
                        {
                            Layer = filterSettings.Layer,
                            LayerDesc = filterSettings.LayerDescription,
                            ObjectName = filterSettings.Name,
                            ObjectDesc = filterSettings.ObjectDescription,
                            ObjectStyle = filterSettings.Style,
                            Site = filterSettings.Site,
                            ManuallySelectedObjects = filterSettings.ManuallySelectedFeatureLines,
                            FilterSelectedObjects = filterSettings.FilterSelectedFeatureLines
                        },
                        TargetLines = wrapper.TargetLines,
                        DaylightFrequencySettings = DaylightFrequencySettingsWrapper.ConvertFromDaylightFrequencySettingsWrapperToModel(wrapper.DaylightFrequencySettings),
                        CreateParallelLine = wrapper.CreateParallelLine,
                        AddToSurface = wrapper.AddToSurface,
                        MatchDefault = wrapper.MatchDefault,
                        Style = wrapper.Style,
                        Layer = wrapper.Layer,
                        Site = wrapper.Site,
                        SelectedNamingConvention = wrapper.SelectedNamingConvention,
                        CustomName = wrapper.CustomName,
                        TemplateObjects = wrapper.TemplateObjects,
                        BasePointX = wrapper.BasePoint.X,
                        BasePointY = wrapper.BasePoint.Y,
                        BasePointZ = wrapper.BasePoint.Z,
                        DegreesOfRotation = wrapper.DegreesOfRotation,
                        SelectedCalculateElevationFrom = wrapper.SelectedCalculateElevationFromEnum,
                        ElevationSite = wrapper.ElevationSite,
                    };
                    
                    newList.Add(newChildFeatureLine);
                }
            }
            return newList;
        }

        /// <summary>
        /// Convert ChildFeatureLineWrapper to ChildFeatureLine
        /// </summary>
        /// <param name="wrapper"></param>
        /// <returns></returns>
        public static ChildFeatureLine ConvertFromChildFeatureLineWrapperToModel(ChildFeatureLineWrapper wrapper)
        {
            var filterSettings = wrapper.FilterSettings;
            // Wrapper-only state such as SelectedTarget, SelectedSurfaceName, the cell texts and
            // the error lists is not carried over. The base point is split back into X, Y and Z.
            var newChildFeatureLine = new ChildFeatureLine()
            {
                GradingChildName = wrapper.GradingChildName,
                Anchor = wrapper.Anchor,
                SelectedMethod = wrapper.SelectedMethod,
                SelectedSide = wrapper.SelectedSide,
                Distance = wrapper.Distance,
                Slope = wrapper.Slope,
                SlopeFromStart = wrapper.SlopeFromStart,
                SlopeFromEnd = wrapper.SlopeFromEnd,
                Elevation = wrapper.Elevation,
                SelectedSurface = wrapper.SelectedSurface,
                SelectedTargetSetting = wrapper.SelectedTargetSetting,
                FilterSettings = new FilterSettings()
                {
                    Layer = filterSettings.Layer,
                    LayerDesc = filterSettings.LayerDescription,
                    ObjectName = filterSettings.Name,
                    ObjectDesc = filterSettings.ObjectDescription,
                    ObjectStyle = filterSettings.Style,
                    Site = filterSettings.Site,
                    ManuallySelectedObjects = filterSettings.ManuallySelectedFeatureLines,
                    FilterSelectedObjects = filterSettings.FilterSelectedFeatureLines,
                },
                TargetLines = wrapper.TargetLines,
                DaylightFrequencySettings = DaylightFrequencySettingsWrapper.ConvertFromDaylightFrequencySettingsWrapperToModel(wrapper.DaylightFrequencySettings),
                CreateParallelLine = wrapper.CreateParallelLine,
                AddToSurface = wrapper.AddToSurface,
                MatchDefault = wrapper.MatchDefault,
                Style = wrapper.Style,
                Layer = wrapper.Layer,
                Site = wrapper.Site,
                SelectedNamingConvention = wrapper.SelectedNamingConvention,
                CustomName = wrapper.CustomName,
                TemplateObjects = wrapper.TemplateObjects,
                BasePointX = wrapper.BasePoint.X,
                BasePointY = wrapper.BasePoint.Y,
                BasePointZ = wrapper.BasePoint.Z,
                DegreesOfRotation = wrapper.DegreesOfRotation,
                SelectedCalculateElevationFrom = wrapper.SelectedCalculateElevationFromEnum,
                ElevationSite = wrapper.ElevationSite,
            };
            return newChildFeatureLine;
        }

        /// <summary>
        /// To update ChildFeatureLine Anchor options
        /// </summary>
        /// <param name="childFeatureLine"></param>
        public void UpdateAnchorOptions(ChildFeatureLineWrapper childFeatureLine)
        {
            // The anchor is read first so it can be restored once the option list is rebuilt.
            var currentAnchor = childFeatureLine.Anchor;
            // Apart from this assignment, the method acts on the argument rather than on this
            // instance. ParentGradingFamily must be set, since it is read without a check.
            ChildFeatureLines = ParentGradingFamily.ChildFeatureLines;
            childFeatureLine.AnchorOptions.Clear();
            childFeatureLine.AnchorOptions.Add("Parent");
            // Options are "Parent" followed by the names of every line placed before the argument
            // in the family list. For A, B, C, line C gets Parent, A, B and line A gets only
            // Parent. A line not in the list gets index -1 and also only Parent.
            if (ChildFeatureLines.Count > 0)
            {
                var currentChildFeatureLineIndex = ChildFeatureLines.IndexOf(childFeatureLine);
                for (int i = 0; i < currentChildFeatureLineIndex; i++)
                {
                    childFeatureLine.AnchorOptions.Add(ChildFeatureLines[i].GradingChildName);
                }
            }

            // An anchor that is still offered is kept; otherwise it falls back to "Parent", the
            // first option. Either way the Anchor setter raises its notification.
            if (childFeatureLine.AnchorOptions.Contains(currentAnchor))
            {
                childFeatureLine.Anchor = childFeatureLine.AnchorOptions[childFeatureLine.AnchorOptions.IndexOf(currentAnchor)];
            }
            else
            {
                childFeatureLine.Anchor = childFeatureLine.AnchorOptions.First();
            }
        }

        /// <summary>
        /// Convert and validate distance input value
        /// </summary>
        /// <param name="inputValue"></param>
        /// <returns></returns>
        private double ConvertAndValidateDistanceValue(string inputValue)
        {
            ClearErrors("DistanceCellValue");
            if (ParentGradingFamily != null) ParentGradingFamily.ClearErrors("DistanceCellValue");
            // Commas become dots first, so "2,5" parses as 2.5. Then everything except digits and
            // dots is dropped, including signs and units, so "-5 ft" becomes 5. "1,234.5" turns
            // into "1.234.5", which fails to parse.
            var processedString = Regex.Replace(inputValue, @",", ".");
            processedString = Regex.Replace(processedString, @"[^0-9.]", "");

            // Unparsable text records an error and returns the current Distance, so the stored
            // value stays as it was.
            if (!double.TryParse(processedString, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out _))
            {
                AddError("DistanceCellValue", "Invalid distance value");
                if (ParentGradingFamily != null) ParentGradingFamily.AddError("DistanceCellValue", "Invalid distance value");
                return Distance;
            }
            var distance = double.Parse(processedString, CultureInfo.InvariantCulture);

            // Zero passes parsing but records an error. The 0 is still returned, and the caller
            // assigns it.
            if (distance <= 0)
            {
                AddError("DistanceCellValue", "Distance must be greater than 0");
                if (ParentGradingFamily != null) ParentGradingFamily.AddError("DistanceCellValue", "Distance must be greater than 0");
            }

            return distance;
        }

        /// <summary>
        /// Convert and validate slope input value
        /// </summary>
        /// <param name="inputValue"></param>
        /// <returns></returns>
        private double ConvertAndValidateSlopeValue(string inputValue)
        {
            ClearErrors("SlopeCellValue");
            if (ParentGradingFamily != null) ParentGradingFamily.ClearErrors("SlopeCellValue");
            double slope = 0;
            // The sign is taken from any "-" in the raw text, because the filters below remove it.
            bool isNegative = inputValue.Contains('-');

            // Empty text returns 0 without recording any error.
            if (string.IsNullOrEmpty(inputValue))
            {
                return slope;
            }

            // Ratio input "a:b" reads the first number as rise and the second as run, and gives
            // run divided by rise times 100. So "4:1" gives 25 and "2:1" gives 50.
            if (inputValue.Contains(':'))
            {
                var processedString = Regex.Replace(inputValue, @",", ".");
                processedString = Regex.Replace(processedString, @"[^0-9.:]", "");

                var split = processedString.Split(':');

                var rise = double.Parse(split[0], CultureInfo.InvariantCulture);
                var run = double.Parse(split[1], CultureInfo.InvariantCulture);

                slope = (run / rise) * 100;
            }
            else
            {
                // Plain input drops everything but digits and dots, so "2.5%" gives 2.5. Text with
                // no digits records an error and returns 0.
                var processedString = Regex.Replace(inputValue, @",", ".");
                processedString = Regex.Replace(processedString, @"[^0-9.]", "");

                if (processedString == "")
                {
                    AddError("SlopeCellValue", "Invalid slope value");
                    if (ParentGradingFamily != null) ParentGradingFamily.AddError("SlopeCellValue", "Invalid slope value");
                }
                if (Double.TryParse(processedString, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out double result))
                {
                    slope = Double.Parse(processedString, CultureInfo.InvariantCulture);
                }
                else
                {
                    return 0;
                }
            }

            // The sign from the raw text is applied only for Slope to curb, Slope to end and Slope
            // to polyline. For other methods, "-3" is stored as 3.
            if (SelectedMethod == MethodSelectionEnum.SlopeToCurb || SelectedMethod == MethodSelectionEnum.SlopeToEnd || SelectedMethod == MethodSelectionEnum.SlopeToPolyline)
            {
                if (isNegative)
                {
                    slope *= -1;
                }
            }

            return slope;
        }

        /// <summary>
        /// Convert and validate elevation input value
        /// </summary>
        /// <param name="inputValue"></param>
        /// <returns></returns>
        private double ConvertAndValidateElevationValue(string inputValue)
        {
            ClearErrors("ElevationCellValue");
            if (ParentGradingFamily != null) ParentGradingFamily.ClearErrors("ElevationCellValue");
            double elevation = 0;
            // The minus is detected anywhere in the raw text and reapplied after parsing, so
            // "-12,5" and "12.5-" both give -12.5.
            bool isNegative = inputValue.Contains('-');
            var processedString = Regex.Replace(inputValue, @",", ".");
            processedString = Regex.Replace(processedString, @"[^0-9.]", "");

            // Unparsable text records an error and returns the current Elevation unchanged.
            if (!double.TryParse(processedString, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out _))
            {
                AddError("ElevationCellValue", "Invalid elevation value");
                if (ParentGradingFamily != null) ParentGradingFamily.AddError("ElevationCellValue", "Invalid elevation value");
                return Elevation;
            }

            elevation = Double.Parse(processedString, CultureInfo.InvariantCulture);
            if (isNegative)
            {
                elevation *= -1;
            }
            return elevation;
        }

        /// <summary>
        /// Convert and validate DegreesOfRotation input value
        /// </summary>
        /// <param name="inputValue"></param>
        /// <returns></returns>
        private double ConvertAndValidateDegreesOfRotation(string inputValue)
        {
            ClearErrors("DegreesOfRotationCellValue");
            if (ParentGradingFamily != null) ParentGradingFamily.ClearErrors("DegreesOfRotationCellValue");
            double val = 0;
            // Uses the same filtering as distance: commas become dots and all other non-digit
            // characters are dropped. Unparsable text records an error and keeps the current
            // angle.
            var processedString = Regex.Replace(inputValue, @",", ".");
            processedString = Regex.Replace(processedString, @"[^0-9.]", "");

            if (!double.TryParse(processedString, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out _))
            {
                AddError("DegreesOfRotationCellValue", "Invalid rotation value");
                if (ParentGradingFamily != null) ParentGradingFamily.AddError("DegreesOfRotationCellValue", "Invalid rotation value");
                return DegreesOfRotation;
            }

            val = Double.Parse(processedString, CultureInfo.InvariantCulture);

            // The accepted range runs from 0 up to but not including 360. A value of 360 or more
            // records an error yet is still returned, so "400" yields 400.
            if (val < 0)
            {
                AddError("DegreesOfRotationCellValue", "Rotation can not be less than 0");
                if (ParentGradingFamily != null) ParentGradingFamily.AddError("DegreesOfRotationCellValue", "Rotation can not be less than 0");
            }
            else if (val >= 360)
            {
                AddError("DegreesOfRotationCellValue", "Rotation can not be greater than or equal to 360");
                if (ParentGradingFamily != null) ParentGradingFamily.AddError("DegreesOfRotationCellValue", "Rotation can not be greater than or equal to 360");
            }

            return val;
        }

        /// <summary>
        /// Copies Style, Layer and Site from the first entry in the family's list to every entry
        /// with MatchDefault set. Entries without the flag are left alone. The first entry is
        /// processed as well if it has the flag, reassigning its own values.
        /// </summary>
        public void UpdateAllMatchDefaultFormats()
        {
            var defaultChildLine = this.ParentGradingFamily.ChildFeatureLines[0];

            foreach (var childLine in this.ParentGradingFamily.ChildFeatureLines)
            {
                if (childLine.MatchDefault)
                {
                    // Assigning a different Style runs that setter again. It repeats this pass
                    // only when childLine is the family's default template.
                    if (childLine.Style != defaultChildLine.Style)
                        childLine.Style = defaultChildLine.Style;
                    // Layer and Site are assigned without a comparison. Their setters raise
                    // notifications even when the value is unchanged and start no cascade.
                    childLine.Layer = defaultChildLine.Layer;
                    childLine.Site = defaultChildLine.Site;
                }
            }
        }
    }
}
