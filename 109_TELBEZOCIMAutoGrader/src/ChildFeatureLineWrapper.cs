using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using TELBEZO.CIM.AutoGrader.Enums;
using TELBEZO.C3D.Shared.Classes;
using TELBEZO.Util.LoggingTools;
using TELBEZO.Wpf.Shared;
using System.Windows.Forms;
using System.ComponentModel;

namespace TELBEZO.CIM.AutoGrader
{
    /// <summary>
    /// Wrapper for child feature line props
    /// </summary>
    public class ChildFeatureLineWrapper : ModelWrapper<ChildFeatureLine>, INotifyDataErrorInfo
    {
        #region Constructor
        /// <summary>
        /// Creates the wrapper for a child feature line of a grading family
        /// </summary>
        /// <param name="model">
        /// The child feature line model
        /// </param>
        /// <param name="parentGradingFamily">
        /// The grading family this child belongs to
        /// </param>
        public ChildFeatureLineWrapper(ChildFeatureLine model, GradingFamilyWrapper parentGradingFamily) : base(model)
        {
            ChildFeatureLines = new ObservableCollection<ChildFeatureLineWrapper>();
            AnchorOptions = new ObservableCollection<string>();
            TargetOptions = new ObservableCollection<ComboBoxItemSurface>();
            AllSurfaces = new ObservableCollection<ComboBoxItemSurface>();
            AllLines = new ObservableCollection<ComboBoxItemSurface>();
            ParentGradingFamily = parentGradingFamily;
        }

        /// <summary>
        /// Initializes the simple properties from the model
        /// </summary>
        /// <param name="model">
        /// The child feature line model
        /// </param>
        protected override void InitializeSimpleProperties(ChildFeatureLine model)
        {
            GradingChildName = model.GradingChildName;
            Anchor = model.Anchor;
            SelectedMethod = model.SelectedMethod;
            SelectedSide = model.SelectedSide;
            Distance = model.Distance;
            Slope = model.Slope;
            Elevation = model.Elevation;
            SelectedSurface = model.SelectedSurface;
            SelectedTargetSetting = model.SelectedTargetSetting;
            CreateParallelLine = model.CreateParallelLine;
            MatchDefault = model.MatchDefault;
            Style = model.Style;
            Layer = model.Layer;
            Site = model.Site;
            BasePoint = new Point3d(model.BasePointX, model.BasePointY, model.BasePointZ);
            DegreesOfRotation = model.DegreesOfRotation;
            SelectedCalculateElevationFromEnum = model.SelectedCalculateElevationFrom;
            ElevationSite = model.ElevationSite;
        }

        /// <summary>
        /// Initializes the collection properties from the model
        /// </summary>
        /// <param name="model">
        /// The child feature line model
        /// </param>
        protected override void InitializeCollectionProperties(ChildFeatureLine model)
        {
            // The family list is shared by reference, so all children see the same collection for
            // anchors and duplicate-name checks.
            if (ParentGradingFamily != null)
            {
                ChildFeatureLines = ParentGradingFamily.ChildFeatureLines;
            }

            if (model.TemplateObjects != null)
            {
                TemplateObjects = model.TemplateObjects;
            }
            else
            {
                TemplateObjects = new ObservableCollection<Handle>();
            }

            if (model.TargetLines != null)
            {
                TargetLines = model.TargetLines;
            }
            else
            {
                TargetLines = new ObservableCollection<Handle>();
            }
        }

        /// <summary>
        /// Initializes the complex properties from the model
        /// </summary>
        /// <param name="model">
        /// The child feature line model
        /// </param>
        protected override void InitializeComplexProperties(ChildFeatureLine model)
        {
            if (model.DaylightFrequencySettings != null)
            {
                // Missing settings are replaced with defaults so later conversion back to the
                // model never sees null.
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
                FilterSettings = new FilterSettingsWrapper(new TELBEZO.C3D.Shared.Classes.FilterSettings());
            }
        }
        #endregion

        #region OptionCollections
        /// <summary>
        /// Cache variable for comboboxes of possible surfaces/alignments referenced
        /// </summary>
        private ObservableCollection<ComboBoxItemSurface> fTargetOptions;
        /// <summary>
        /// Cache variable for comboboxes of possible surfaces referenced
        /// </summary>
        private ObservableCollection<ComboBoxItemSurface> fAllSurfaces;
        /// <summary>
        /// Cache variable for comboboxes of possible polylines referenced
        /// </summary>
        private ObservableCollection<ComboBoxItemSurface> fAllLines;
        /// <summary>
        /// Combobox options for surfaces/alignments referenced in this feature line
        /// </summary>
        public ObservableCollection<ComboBoxItemSurface> TargetOptions
        {
            get 
            { 
                return fTargetOptions; 
            }
            set 
            { 
                fTargetOptions = value;  
            }
        }

        /// <summary>
        /// Combobox options for surfaces referenced in this feature line
        /// </summary>
        public ObservableCollection<ComboBoxItemSurface> AllSurfaces
        {
            get
            {
                return fAllSurfaces;
            }
            set
            {
                fAllSurfaces = value;
            }
        }

        /// <summary>
        /// Combobox options for polylines referenced in this feature line
        /// </summary>
        public ObservableCollection<ComboBoxItemSurface> AllLines
        {
            get
            {
                return fAllLines;
            }
            set
            {
                fAllLines = value;
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// The grading family (if any) that has this feature line as its first child linear grading object.
        /// </summary>
        private GradingFamilyWrapper fParentGradingFamily;
        /// <summary>
        /// The grading family (if any) that has this feature line as its first child linear grading object.
        /// </summary>
        internal GradingFamilyWrapper ParentGradingFamily
        {
            get { return fParentGradingFamily; }
            set
            {
                if (fParentGradingFamily != value)
                {
                    fParentGradingFamily = value;
                    RaisePropertyChanged("ParentGradingFamily");
                }
            }
        }

        /// <summary>
        /// The feature lines of the family this child is a member of
        /// </summary>
        private ObservableCollection<ChildFeatureLineWrapper> fChildFeatureLines;
        /// <summary>
        /// The feature lines of the family this child is a member of
        /// </summary>
        public ObservableCollection<ChildFeatureLineWrapper> ChildFeatureLines
        {
            get { return fChildFeatureLines; }
            set
            {
                if (fChildFeatureLines != value)
                {
                    fChildFeatureLines = value;
                    RaisePropertyChanged("ChildFeatureLines");
                }
            }
        }

        /// <summary>
        /// Options for the name of the child object referenced in a depth grading
        /// </summary>
        private ObservableCollection<string> fAnchorOptions;
        /// <summary>
        /// Options for the name of the child object referenced in a depth grading
        /// </summary>
        public ObservableCollection<string> AnchorOptions
        {
            get { return fAnchorOptions; }
            set { fAnchorOptions = value; RaisePropertyChanged("AnchorOptions"); }
        }
        
        /// <summary>
        /// Holds the grading child name of this child
        /// </summary>
        private string fGradingChildName;
        /// <summary>
        /// Holds the grading child name of this child
        /// </summary>
        public string GradingChildName
        {
            get 
            { 
                return fGradingChildName; 
            }
            set
            {
                if (value != null)
                {
                    // The reserved default-template key is stored before any other checks. The
                    // validation triggered by OnPropertyChanged then flags it as reserved, so the
                    // default template can carry the name while an ordinary child gets an error
                    // for it. The field now equals value, so the rename block below is skipped.
                    if (value.ToLower() == Constants.C_DEFAULT_CHILD_TEMPLATE_KEY)
                    {
                        fGradingChildName = value;
                        OnPropertyChanged("GradingChildName");
                    }

                    if (fGradingChildName != value)
                    {
                        // A rename that would duplicate a sibling's name is dropped silently: the
                        // old name stays and no error is raised. Siblings are compared by index
                        // rather than by reference so that this wrapper is never compared with
                        // itself.
                        if (ParentGradingFamily != null && ParentGradingFamily.ChildFeatureLines.Count > 1)
                        {
                            int iIndex = ParentGradingFamily.ChildFeatureLines.IndexOf(this);
                            foreach (ChildFeatureLineWrapper childLine in ParentGradingFamily.ChildFeatureLines)
                            {
                                int iChildIndex = ParentGradingFamily.ChildFeatureLines.IndexOf(childLine);
                                if (iIndex != iChildIndex && childLine.GradingChildName == value)
                                {
                                    return;
                                }
                            }
                        }

                        // A parallel connecting line is matched by the old name, so it must be
                        // renamed before fGradingChildName is overwritten. This branch also
                        // dereferences ParentGradingFamily without a null check.
                        if (CreateParallelLine)
                        {
                            ChildFeatureLineWrapper childFeatureLineWrapper = ParentGradingFamily.ParallelConnectingLines.Where(p => p.GradingChildName == fGradingChildName).FirstOrDefault();
                            if (childFeatureLineWrapper != null)
                            {
                                childFeatureLineWrapper.GradingChildName = value;
                            }
                        }

                        var oldGradingChildName = fGradingChildName;
                        fGradingChildName = value;
                        OnPropertyChanged("GradingChildName");

                        //If we updated the name, update the anchor options of all children in the family
                        if (ParentGradingFamily != null)
                        {
                            // Anchor options list only the names of earlier children, so every
                            // child's list has to be rebuilt after any rename, or it would keep
                            // offering the stale name.
                            foreach (ChildFeatureLineWrapper childLine in ParentGradingFamily.ChildFeatureLines)
                            {
                                if (childLine != this && childLine.Anchor == oldGradingChildName)
                                    childLine.Anchor = value;
                                childLine.UpdateAnchorOptions(childLine);
                            }

                            ParentGradingFamily.SetUpPreviewImage();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Name of the child referenced for (x,y,z) method calculation
        /// </summary>
        private string fAnchor;
        /// <summary>
        /// Name of the child referenced for (x,y,z) method calculation
        /// </summary>
        public string Anchor
        {
            get { return fAnchor; }
            set
            {
                if (fAnchor != value)
                {
                    fAnchor = value;
                    if (ParentGradingFamily != null)
                    {
                        ParentGradingFamily.SetUpPreviewImage();
                    }
                }
                // Raised even when the value is unchanged. UpdateAnchorOptions reassigns the same
                // string after clearing the options, and the combobox then needs the notification
                // to reselect it.
                RaisePropertyChanged("Anchor");          
            }
        }


        /// <summary>
        /// Cache of the option sources for the method combobox
        /// </summary>
        private ObservableCollection<ValueDescription> fMethodSelectionOptions;
        /// <summary>
        /// The option sources for the method combobox
        /// </summary>
        public ObservableCollection<ValueDescription> MethodSelectionOptions
        {
            get 
            {
                IEnumerable<ValueDescription> methodOptions = EnumHelper.GetAllValuesAndDescriptions(typeof(MethodSelectionEnum));
                // ParentGradingFamily is dereferenced here without a check, so this getter needs a
                // parent. A new collection is built on every read, so bindings get a fresh
                // instance each time.
                if (ParentGradingFamily.GradingType != GradingTypeEnum.Perpendicular)
                {
                    List<string> names = new List<string>
                    { 
                        Constants.C_TERMINATE, 
                        Constants.C_PARALLEL, 
                        Constants.C_SAME_AS_PARENT, 
                        Constants.C_SOLID_LAYOUT 
                    };
                    // Options are filtered by their Description text, so these constants must
                    // match the descriptions on MethodSelectionEnum exactly or the hidden options
                    // will reappear.
                    methodOptions = methodOptions.Where(m => !names.Contains(m.Description)).ToList();
                }
                else if (ParentGradingFamily.GradingType == GradingTypeEnum.Perpendicular && 
                         ParentGradingFamily.SelectedLinesToGradeOption != LinesToGradeEnum.GradeExisting)
                {
                    List<string> names = new List<string>
                    {
                        Constants.C_TERMINATE, 
                        Constants.C_SOLID_LAYOUT
                    };
                    methodOptions = methodOptions.Where(m => !names.Contains(m.Description)).ToList();
                }
                else if (ParentGradingFamily.GradingType == GradingTypeEnum.Perpendicular &&
                         ParentGradingFamily.SelectedLinesToGradeOption == LinesToGradeEnum.GradeExisting)
                {
                    List<string> names = new List<string>
                    { 
                        Constants.C_PARALLEL, 
                        Constants.C_SAME_AS_PARENT 
                    };
                    methodOptions = methodOptions.Where(m => !names.Contains(m.Description)).ToList();
                }
                
                fMethodSelectionOptions = new ObservableCollection<ValueDescription>(methodOptions);
                return fMethodSelectionOptions;
            }
            
        }

        /// <summary>
        /// The selected method for this child
        /// </summary>
        private MethodSelectionEnum fSelectedMethod;
        /// <summary>
        /// The selected method for this child
        /// </summary>
        public MethodSelectionEnum SelectedMethod
        {
            get { return fSelectedMethod; }
            set
            {
                if (fSelectedMethod != value)
                {
                    fSelectedMethod = value;
                    // Target lines chosen for the old method do not apply to the new one, so they
                    // are cleared on every method change.
                    if (TargetLines != null)
                    {
                        TargetLines.Clear();
                    }
                    RaisePropertyChanged("SelectedMethod");
                    // OnPropertyChanged raises the property change again and runs method
                    // validation. SelectedSurface is re-validated too, because whether a surface
                    // is required depends on the method.
                    OnPropertyChanged("SelectedMethod");
                    OnPropertyChanged("SelectedSurface");
                    if (ParentGradingFamily != null)
                    {
                        ParentGradingFamily.SetUpPreviewImage();
                    }

                    //Update target list options
                    if (TargetOptions != null && ParentGradingFamily.GradingType == GradingTypeEnum.Perpendicular)
                    {
                        if (fSelectedMethod == MethodSelectionEnum.TargetFeatureLines || fSelectedMethod == MethodSelectionEnum.SlopeToPolyline)
                        {
                            TargetOptions.Clear();
                            foreach (ComboBoxItemSurface comboBoxItemSurface in AllLines)
                            {
                                TargetOptions.Add(comboBoxItemSurface);
                            }
                            SelectedTarget = SelectedTargetSetting;
                        }
                        else
                        {
                            TargetOptions.Clear();
                            foreach (ComboBoxItemSurface comboBoxItemSurface in AllSurfaces)
                            {
                                TargetOptions.Add(comboBoxItemSurface);
                            }
                            SelectedTarget = SelectedSurface;
                        }

                        RaisePropertyChanged("SelectedTarget"); 
                    }

                    //Update elevation from option
                    if (ParentGradingFamily != null && ParentGradingFamily.GradingType == GradingTypeEnum.TemplateInsertion &&
                        fSelectedMethod == MethodSelectionEnum.NotSelected && SelectedCalculateElevationFromEnum == CalculateElevationFromEnum.MeanPoint)
                    {
                        SelectedCalculateElevationFromEnum = CalculateElevationFromEnum.Parent;
                    }
                }
            }
        }

        /// <summary>
        /// The option sources for the side combobox
        /// </summary>
        public IEnumerable<ValueDescription> SideSelectionOptions
        {
            get { return EnumHelper.GetAllValuesAndDescriptions(typeof(ChildSideSelectionEnum)); }
        }

        /// <summary>
        /// The selected side for this child
        /// </summary>
        private ChildSideSelectionEnum fSelectedSide;
        /// <summary>
        /// The selected side for this child
        /// </summary>
        public ChildSideSelectionEnum SelectedSide
        {
            get { return fSelectedSide; }
            set
            {
                if (fSelectedSide != value)
                {
                    fSelectedSide = value;
                    RaisePropertyChanged("SelectedSide");
                    if (ParentGradingFamily != null)
                    {
                        ParentGradingFamily.SetUpPreviewImage();
                    }
                }
            }
        }

        /// <summary>
        /// A storage value for distance
        /// </summary>
        private double fDistance;
        /// <summary>
        /// A storage value for distance
        /// </summary>
        public double Distance
        {
            get { return fDistance; }
            set
            {
                if (fDistance != value)
                {
                    fDistance = value;
                    RaisePropertyChanged("Distance");
                    if (ParentGradingFamily != null)
                    {
                        ParentGradingFamily.SetUpPreviewImage();
                    }
                }
            }
        }

        /// <summary>
        /// A storage value for distance that is updated
        /// when a new value is entered and is used to keep
        /// track of original value for edit check
        /// </summary>
        private string fDistanceCellValue;
        /// <summary>
        /// A storage value for distance that is updated
        /// when a new value is entered and is used to keep
        /// track of original value for edit check
        /// </summary>
        public string DistanceCellValue
        {

            get
            {
                // The text is cached on first read from the numeric value. Afterwards it holds the
                // last validated entry, not the raw input.
                if (fDistanceCellValue == null)
                {
                    fDistanceCellValue = Distance.ToString();
                }

                return fDistanceCellValue;
            }
            set
            {
                double distance = CheckDistanceValueForErrors(value);
                Distance = distance;
                fDistanceCellValue = distance.ToString();
                RaisePropertyChanged("DistanceCellValue");
            }
        }

        /// <summary>
        /// A storage value for slope
        /// </summary>
        private double fSlope;
        /// <summary>
        /// A storage value for slope
        /// </summary>
        public double Slope
        {
            get { return fSlope; }
            set
            {
                if (fSlope != value)
                {
                    fSlope = value;
                    RaisePropertyChanged("Slope");
                    if (ParentGradingFamily != null)
                    {
                        ParentGradingFamily.SetUpPreviewImage();
                    }
                }
            }
        }

        /// <summary>
        /// A storage value for slope that is updated
        /// when a new value is entered and is used to keep
        /// track of original value for edit check
        /// </summary>
        private string fSlopeCellValue;
        /// <summary>
        /// A storage value for slope that is updated
        /// when a new value is entered and is used to keep
        /// track of original value for edit check
        /// </summary>
        public string SlopeCellValue
        {
            get 
            {
                if (fSlopeCellValue == null)
                {
                    fSlopeCellValue = Slope.ToString();
                }

                // A percent sign is appended for display only. The setter's cleaning is expected
                // to strip it again when the edited text comes back.
                return string.Format("{0}", fSlopeCellValue) + "%";     
            }
            set
            {
                double slope = CheckSlopeValueForErrors(value);
                Slope = slope;
                fSlopeCellValue = slope.ToString();
                RaisePropertyChanged("SlopeCellValue");
            }
        }

        /// <summary>
        /// A storage value for elevation
        /// </summary>
        private double fElevation;
        /// <summary>
        /// A storage value for elevation
        /// </summary>
        public double Elevation
        {
            get { return fElevation; }
            set
            {
                if (fElevation != value)
                {
                    fElevation = value;
                    RaisePropertyChanged("Elevation");
                    if (ParentGradingFamily != null)
                    {
                        ParentGradingFamily.SetUpPreviewImage();
                    }
                }
            }
        }

        /// <summary>
        /// A storage value for elevation that is updated
        /// when a new value is entered and is used to keep
        /// track of original value for edit check
        /// </summary>
        private string fElevationCellValue;
        /// <summary>
        /// A storage value for elevation that is updated
        /// when a new value is entered and is used to keep
        /// track of original value for edit check
        /// </summary>
        public string ElevationCellValue
        {

            get
            {
                if (fElevationCellValue == null)
                {
                    fElevationCellValue = Elevation.ToString();
                }
                               
                return fElevationCellValue;
            }
            set
            {
                double elevation = CheckElevationValueForErrors(value);
                Elevation = elevation;
                fElevationCellValue = elevation.ToString();
                RaisePropertyChanged("ElevationCellValue");
            }
        }


        /// <summary>
        /// Stores the selected surface for method calculation
        /// </summary>
        private Handle fSelectedSurface;
        /// <summary>
        /// Stores the selected surface for method calculation
        /// </summary>
        public Handle SelectedSurface
        {
            get { return fSelectedSurface; }
            set
            {
                fSelectedSurface = value;
                OnPropertyChanged("SelectedSurface");
            }
        }

        /// <summary>
        /// Stores the selected target setting for method calculation
        /// </summary>
        private Handle fSelectedTargetSetting;
        /// <summary>
        /// Stores the selected target setting for method calculation
        /// </summary>
        public Handle SelectedTargetSetting
        {
            get { return fSelectedTargetSetting; }
            set
            {
                fSelectedTargetSetting = value;
                OnPropertyChanged("SelectedTargetSetting");
            }
        }


        /// <summary>
        /// Stores the selected target value for poplulating the target combobox
        /// </summary>
        private Handle fSelectedTarget;
        /// <summary>
        /// Stores the selected target value for poplulating the target combobox
        /// </summary>
        public Handle SelectedTarget
        {
            get { return fSelectedTarget; }
            set
            {
                // The combobox selection is written through to whichever stored handle matches the
                // current method. The mapping must stay in step with the method test in
                // SelectedMethod, or the selection would be saved to the wrong field.
                if (fSelectedTarget != value)
                {
                    fSelectedTarget = value;
                    OnPropertyChanged("SelectedTarget");
                    if (SelectedMethod == MethodSelectionEnum.SlopeToPolyline || SelectedMethod == MethodSelectionEnum.TargetFeatureLines)
                    {
                        SelectedTargetSetting = fSelectedTarget;
                    }
                    else
                    {
                        SelectedSurface = fSelectedTarget;
                    }
                }
            }

        }

        /// <summary>
        /// Stores the name of the surface for easy access
        /// </summary>
        private string fSelectedSurfaceName;
        /// <summary>
        /// Stores the name of the surface for easy access
        /// </summary>
        public string SelectedSurfaceName
        {
            get { return fSelectedSurfaceName; }
            set
            {
                fSelectedSurfaceName = value;                
            }
        }

        /// <summary>
        /// Stores the settings for daylight grading
        /// </summary>
        private DaylightFrequencySettingsWrapper fDaylightFrequencySettings;
        /// <summary>
        /// Stores the settings for daylight grading
        /// </summary>
        public DaylightFrequencySettingsWrapper DaylightFrequencySettings
        {
            get { return fDaylightFrequencySettings; }
            set
            {
                fDaylightFrequencySettings = value;
                RaisePropertyChanged("DaylightFrequencySettings");
            }
        }

        /// <summary>
        /// Stores the bool determining if a parallel feature line should be created
        /// </summary>
        private bool fCreateParallelLine;
        /// <summary>
        /// Stores the bool determining if a parallel feature line should be created
        /// </summary>
        public bool CreateParallelLine
        {
            get { return fCreateParallelLine; }
            set
            {
                fCreateParallelLine = value;
                RaisePropertyChanged("CreateParallelLine");
            }
        }

        /// <summary>
        /// Stores the feature line filter settings
        /// </summary>
        private FilterSettingsWrapper fFilterSettings;
        /// <summary>
        /// Stores the feature line filter settings
        /// </summary>
        public FilterSettingsWrapper FilterSettings
        {
            get { return fFilterSettings; }
            set
            {
                fFilterSettings = value;
                RaisePropertyChanged("FilterSettings");
            }
        }

        /// <summary>
        /// The target lines for gradings not requiring a target or filter
        /// </summary>
        private ObservableCollection<Handle> fTargetLines;
        /// <summary>
        /// The target lines for gradings not requiring a target or filter
        /// </summary>
        public ObservableCollection<Handle> TargetLines
        {
            get { return fTargetLines; }
            set
            {
                fTargetLines = value;
                RaisePropertyChanged("TargetLines");
            }
        }

        /// <summary>
        /// The template objects for template insertion/build land gradings
        /// </summary>
        private ObservableCollection<Handle> fTemplateObjects;
        /// <summary>
        /// The template objects for template insertion/build land gradings
        /// </summary>
        public ObservableCollection<Handle> TemplateObjects
        {
            get { return fTemplateObjects; }
            set
            {
                fTemplateObjects = value;
                OnPropertyChanged("TemplateObjects");
            }
        }

        /// <summary>
        /// The name of the template object for template insertion
        /// </summary>
        public string TemplateObjectName
        {
            get
            {
                if (TemplateObjects != null)
                {
                    // Reading the name for display also re-runs template validation, so the error
                    // state follows whenever the binding refreshes. An empty collection reads
                    // "None" and flags an error for template insertion.
                    UpdateTemplateObjectsErrors();
                    if (TemplateObjects.Count == 0)
                    {
                        return "None";
                    }

                    if (TemplateObjects.Count > 1)
                    {
                        return "Multiple Selected";
                    }

                    string templateName = AutoGrader.GetTemplateObjectName(TemplateObjects[0]);
                    if (!(string.IsNullOrEmpty(templateName)))
                    {
                        return templateName;
                    }
                    return "Unable to find object name.";
                }

                return "None";
            }
        }

        /// <summary>
        /// The base point for rotation in template insertion/build land gradings
        /// </summary>
        private Point3d fBasePoint;
        /// <summary>
        /// The base point for rotation in template insertion/build land gradings
        /// </summary>
        public Point3d BasePoint
        {
            get { return fBasePoint; }
            set
            {
                fBasePoint = value;
                RaisePropertyChanged("BasePoint");
            }
        }

        /// <summary>
        /// The name of the base point for template insertion
        /// </summary>
        public string BasePointName
        {
            get
            {
                // This discard does nothing.
                _ = BasePoint;

                int roundingValue = 2;
                if (UserSettings.Default.Precision.Equals("Auto"))
                {
                    // "Auto" takes the drawing's elevation precision, and any unparsable setting
                    // falls back to 2 decimals.
                    roundingValue = Int32.TryParse(AutoGrader.GetElevationPrecision(), out roundingValue) ? roundingValue : 2;
                }
                else
                {
                    roundingValue = int.TryParse(UserSettings.Default.Precision, out int precision) ? precision : 2;
                }

                // The format string is "0." followed by the digit count, not a run of zeros. With
                // precision 2 it is "0.2", so a literal '2' is appended after the integer part
                // rather than 2 decimals being printed.
                string x = Math.Round(BasePoint.X, roundingValue, MidpointRounding.AwayFromZero)
                    .ToString("0." + roundingValue.ToString());
                string y = Math.Round(BasePoint.Y, roundingValue, MidpointRounding.AwayFromZero)
                    .ToString("0." + roundingValue.ToString());
                string z = Math.Round(BasePoint.Z, roundingValue, MidpointRounding.AwayFromZero)
                    .ToString("0." + roundingValue.ToString());


                return x + ", " + y + ", " + z;
            }
        }

        /// <summary>
        /// The degrees of rotation for template insertion/build land gradings
        /// </summary>
        private double fDegreesOfRotation;
        /// <summary>
        /// The degrees of rotation for template insertion/build land gradings
        /// </summary>
        public double DegreesOfRotation
        {
            get { return fDegreesOfRotation; }
            set
            {
                fDegreesOfRotation = value;
                RaisePropertyChanged("DegreesOfRotation");
            }
        }

        /// <summary>
        /// A storage value for degrees of rotation that is updated
        /// when a new value is entered and is used to keep
        /// track of original value for edit check in template insertion/build land gradings
        /// </summary>
        private string fDegreesOfRotationCellValue;
        /// <summary>
        /// A storage value for degrees of rotation that is updated
        /// when a new value is entered and is used to keep
        /// track of original value for edit check in template insertion/build land gradings
        /// </summary>
        public string DegreesOfRotationCellValue
        {
            get
            {
                if (fDegreesOfRotationCellValue == null)
                {
                    fDegreesOfRotationCellValue = DegreesOfRotation.ToString();
                }

                return fDegreesOfRotationCellValue;
            }
            set
            {
                double value1 = CheckDegreesOfRotationForErrors(value);
                DegreesOfRotation = value1;
                fDegreesOfRotationCellValue = value1.ToString();
                RaisePropertyChanged("DegreesOfRotationCellValue");
            }
        }

        /// <summary>
        /// The site name of the object referenced to calculate the elevation of the link at its start and end stations
        /// </summary>
        private string fElevationSite;
        /// <summary>
        /// The site name of the object referenced to calculate the elevation of the link at its start and end stations
        /// </summary>
        public string ElevationSite
        {
            get
            {
                return fElevationSite;
            }
            set
            {
                fElevationSite = value;
                RaisePropertyChanged("ElevationSite");
            }
        }

        /// <summary>
        /// The selected method for elevation calculation
        /// </summary>
        private CalculateElevationFromEnum fSelectedCalculateElevationFromEnum;
        /// <summary>
        /// The selected method for elevation calculation
        /// </summary>
        public CalculateElevationFromEnum SelectedCalculateElevationFromEnum
        {
            get 
            { 
                return fSelectedCalculateElevationFromEnum; 
            }
            set
            {
                if (fSelectedCalculateElevationFromEnum != value)
                {
                    fSelectedCalculateElevationFromEnum = value;
                    RaisePropertyChanged("SelectedCalculateElevationFromEnum");
                }
            }
        }

        /// <summary>
        /// Wether or not gradings should match this grading's style, layer and site
        /// </summary>
        private bool fMatchDefault;
        /// <summary>
        /// Wether or not gradings should match this grading's style, layer and site
        /// </summary>
        public bool MatchDefault
        {
            get
            {
                return fMatchDefault;
            }
            set
            {
                fMatchDefault = value;
                RaisePropertyChanged("MatchDefault");
            }
        }

        /// <summary>
        /// The style to use for the grading
        /// </summary>
        private string fStyle;
        /// <summary>
        /// The style to use for the grading
        /// </summary>
        public string Style
        {
            get
            {
                return fStyle;
            }
            set
            {
                fStyle = value;
                // Style changes are only passed on when this child is the family's default
                // template and there are other children to update.
                if (ParentGradingFamily != null && ParentGradingFamily.ChildFeatureLines != null && 
                    ParentGradingFamily.ChildFeatureLines.Count > 1 && ParentGradingFamily.DefaultChildLineTemplate == this)
                {
                    UpdateAllMatchDefaultFormats();
                }
                RaisePropertyChanged("Style");
            }
        }

        /// <summary>
        /// The layer to use for the grading
        /// </summary>
        private string fLayer;
        /// <summary>
        /// The layer to use for the grading
        /// </summary>
        public string Layer
        {
            get
            {
                return fLayer;
            }
            set
            {
                fLayer = value;
                RaisePropertyChanged("Layer");
            }
        }

        /// <summary>
        /// The site to use for the grading
        /// </summary>
        private string fSite;
        /// <summary>
        /// The site to use for the grading
        /// </summary>
        public string Site
        {
            get
            {
                return fSite;
            }
            set
            {
                fSite = value;
                RaisePropertyChanged("Site");
            }
        }
        #endregion

        #region INotifyDataErrorInfo members event
        /// <summary>
        /// Raised when the errors change, used to gray out the OK button depending on wether or not
        /// the data is valid
        /// </summary>
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;
        #endregion

        #region Data Validation
        /// <summary>
        /// Error collection for graying out of the OK button
        /// </summary>
        private readonly Dictionary<string, List<string>> fPropertyErros = new Dictionary<string, List<string>>();

        /// <summary>
        /// Method AddError
        /// </summary>
        /// <param name="propertyName">
        /// Property name to update
        /// </param>
        /// <param name="error">
        /// Error
        /// </param>
        private void AddError(string propertyName, string error)
        {
            if (!fPropertyErros.ContainsKey(propertyName))
            {
                // Duplicate messages are not added, and ErrorsChanged fires only when the list
                // actually changes.
                fPropertyErros[propertyName] = new List<string>();
            }
            if (!fPropertyErros[propertyName].Contains(error))
            {
                fPropertyErros[propertyName].Add(error);
                OnErrorsChanged(propertyName);
            }
        }

        /// <summary>
        /// Method RemoveError
        /// </summary>
        /// <param name="propertyName">
        /// Property name to update
        /// </param>
        private void RemoveError(string propertyName)
        {
            if (fPropertyErros.ContainsKey(propertyName))
            {
                fPropertyErros.Remove(propertyName);
                OnErrorsChanged(propertyName);
            }
        }

        /// <summary>
        /// Method OnErrorsChanged
        /// </summary>
        /// <param name="propertyName">
        /// Property name to update
        /// </param>
        private void OnErrorsChanged(string propertyName)
        {
            if (ErrorsChanged != null)
            {
                ErrorsChanged(this, new DataErrorsChangedEventArgs(propertyName));
            }
            // HasErrors is computed, so it is raised here to let bindings, such as the OK button,
            // refresh.
            RaisePropertyChanged("HasErrors");
        }

        /// <summary>
        /// Interface implementation GetErrors
        /// </summary>
        /// <param name="propertyName">
        /// Property name to update
        /// </param>
        /// <returns>
        /// If data is valid or not
        /// </returns>
        public System.Collections.IEnumerable GetErrors(string propertyName)
        {
            List<string> errorsForName = new List<string>();
            if (propertyName != null)
            {
                // For an unknown name TryGetValue sets errorsForName to null, so null is returned,
                // not an empty list.
                fPropertyErros.TryGetValue(propertyName, out errorsForName);
                return errorsForName;
            }
            return null;
        }

        /// <summary>
        /// Interface implementation HasErrors
        /// </summary>
        /// <returns>
        /// If data is valid or not
        /// </returns>
        public bool HasErrors
        {
            get 
            {
                try
                {
                    // Any property with a non-empty error list counts as an error.
                    if (fPropertyErros.Values.FirstOrDefault(r => r.Count > 0) != null)
                    {
                        return true;
                    }
                      
                    return false;
                }
                catch
                {
                }

                // Only reached after an exception, and it then treats the data as invalid.
                return true;
            }
        }

        /// <summary>
        /// Validation function for data grid
        /// </summary>
        /// <param name="name">
        /// Proeprty name
        /// </param>
        public void OnPropertyChanged(string name)
        {
            RaisePropertyChanged(name);

            if (name == "GradingChildName")
            {
                UpdateGradingChildNameErrors();
            }
            else if (name == "SelectedMethod")
            {
                UpdateSelectedMethodErrors();
            }
            else if (name == "SelectedSurface")
            {
                UpdateSelectedSurfaceErrors();
            }
            else if (name == "TemplateObjects")
            {
                UpdateTemplateObjectsErrors();
            }
        }

        /// <summary>
        /// Validation for GradingChildName
        /// </summary>
        private void UpdateGradingChildNameErrors()
        {
            // Each error is mirrored on the parent family so the family dialog can gate on all of
            // its children. Both copies must be cleared and added together under the same key.
            // Because the keys are shared, the family's entry is kept while a sibling still has a
            // blank name.
            RemoveError("GradingChildName");
            if (ParentGradingFamily != null && !ParentGradingFamily.ChildFeatureLines.Any(line => line != this && string.IsNullOrEmpty(line.GradingChildName)))
            {
                ParentGradingFamily.RemoveError("GradingChildName");
            }

            if (string.IsNullOrEmpty(fGradingChildName))
            {
                AddError("GradingChildName", "Invalid input for GradingChildName");
                if (ParentGradingFamily != null)
                {
                    ParentGradingFamily.AddError("GradingChildName", "Invalid input for GradingChildName");
                }
            }
            else if (fGradingChildName.ToLower() == Constants.C_DEFAULT_CHILD_TEMPLATE_KEY)
            {
                AddError("GradingChildName", "Cannot use the reserved name: " + Constants.C_DEFAULT_CHILD_TEMPLATE_KEY);
                if (ParentGradingFamily != null)
                {
                    ParentGradingFamily.AddError("GradingChildName", "Cannot use the reserved name: " + Constants.C_DEFAULT_CHILD_TEMPLATE_KEY);
                }
            }
        }

        /// <summary>
        /// Validation for SelectedMethod
        /// </summary>
        private void UpdateSelectedMethodErrors()
        {
            RemoveError("SelectedMethod");
            if (ParentGradingFamily != null)
            {
                ParentGradingFamily.RemoveError("SelectedMethod");
            }

            if (ParentGradingFamily != null && ParentGradingFamily.GradingType == GradingTypeEnum.Perpendicular)
            {
                if (ParentGradingFamily.SelectedLinesToGradeOption == LinesToGradeEnum.CreateNew)
                {
                    if (SelectedMethod == MethodSelectionEnum.SlopeToEnd || SelectedMethod == MethodSelectionEnum.TerminateAtSurface)
                    {
                        AddError("SelectedMethod", "Please select a valid target");
                        if (ParentGradingFamily != null)
                        {
                            ParentGradingFamily.AddError("SelectedMethod", "Please select a valid target");
                        }
                        return;
                    }
                }

                // Message boxes are only warnings. No error is recorded, and the GradeExisting
                // check below is skipped.
                if (ParentGradingFamily.ChildFeatureLines.Last() != this && SelectedMethod == MethodSelectionEnum.SlopeToEnd)
                {
                    System.Windows.Forms.MessageBox.Show("Only the last grading child can use this method.", Constants.C_TERMINATE, System.Windows.Forms.MessageBoxButtons.OK);
                    return;
                }

                if (ParentGradingFamily.ChildFeatureLines.Last() != this && SelectedMethod == MethodSelectionEnum.TerminateAtSurface)
                {
                    System.Windows.Forms.MessageBox.Show("Only the last grading child can terminate at a surface.", Constants.C_SOLID_LAYOUT, System.Windows.Forms.MessageBoxButtons.OK);
                    return;
                }

                if (ParentGradingFamily.SelectedLinesToGradeOption == LinesToGradeEnum.GradeExisting)
                {
                    if (SelectedMethod == MethodSelectionEnum.TargetFeatureLines || SelectedMethod == MethodSelectionEnum.SlopeToPolyline)
                    {
                        AddError("SelectedMethod", "Please select a valid target");
                        if (ParentGradingFamily != null)
                        {
                            ParentGradingFamily.AddError("SelectedMethod", "Please select a valid target");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Validation for SelectedSurface
        /// </summary>
        private void UpdateSelectedSurfaceErrors()
        {
            RemoveError("SelectedTarget");
            RemoveError("SelectedSurface");
            if (ParentGradingFamily != null)
            {
                ParentGradingFamily.RemoveError("SelectedTarget");
                ParentGradingFamily.RemoveError("SelectedSurface");
            }

            if (ParentGradingFamily != null)
            {
                if (SelectedMethod == MethodSelectionEnum.DistanceToSurface || SelectedMethod == MethodSelectionEnum.SlopeToSurface ||
                    SelectedMethod == MethodSelectionEnum.TerminateAtSurface)
                {
                    // A surface is required for the surface methods and must differ from the
                    // family surface. The error key depends on the grading type, so that it lands
                    // on the control actually bound: SelectedTarget for perpendicular,
                    // SelectedSurface for template insertion.
                    if (SelectedSurface == default(Handle))
                    {
                        if (ParentGradingFamily.GradingType == GradingTypeEnum.Perpendicular)
                        {
                            AddError("SelectedTarget", "Invalid input for SelectedSurface");
                            ParentGradingFamily.AddError("SelectedTarget", "Invalid input for SelectedSurface");
                        }

                        if (ParentGradingFamily.GradingType == GradingTypeEnum.TemplateInsertion)
                        {
                            AddError("SelectedSurface", "Invalid input for SelectedSurface");
                            ParentGradingFamily.AddError("SelectedSurface", "Invalid input for SelectedSurface");
                        }
                    }
                    else if (SelectedSurface == ParentGradingFamily.SelectedSurface)
                    {
                        if (ParentGradingFamily.GradingType == GradingTypeEnum.Perpendicular)
                        {
                            AddError("SelectedTarget", "Surface cannot match the family default");
                            ParentGradingFamily.AddError("SelectedTarget", "Surface cannot match the family default");
                        }

                        if (ParentGradingFamily.GradingType == GradingTypeEnum.TemplateInsertion)
                        {
                            AddError("SelectedSurface", "Surface cannot match the family default");
                            ParentGradingFamily.AddError("SelectedSurface", "Surface cannot match the family default");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Validation for TemplateObjects
        /// </summary>
        private void UpdateTemplateObjectsErrors()
        {
            RemoveError("TemplateObjects");
            if (ParentGradingFamily != null)
            {
                ParentGradingFamily.RemoveError("TemplateObjects");
            }

            if (ParentGradingFamily != null)
            {
                // TemplateObjects is assumed non-null, which InitializeCollectionProperties
                // guarantees.
                if (ParentGradingFamily.GradingType == GradingTypeEnum.TemplateInsertion && TemplateObjects.Count == 0)
                {
                    AddError("TemplateObjects", "Invalid input for TemplateObjects for " + GradingChildName);
                    if (ParentGradingFamily != null)
                    {
                        ParentGradingFamily.AddError("TemplateObjects", "Invalid input for TemplateObjects for " + GradingChildName);
                    }
                }
            }
        }

        /// <summary>
        /// Validation for DegreesOfRotation
        /// </summary>
        private void UpdateDegreesOfRotationErrors()
        {
            RemoveError("DegreesOfRotation");
            if (ParentGradingFamily != null)
            {
                ParentGradingFamily.RemoveError("DegreesOfRotation");
            }

            if (DegreesOfRotation < 0)
            {
                AddError("DegreesOfRotation", "Degrees of Rotation cannot be less than zero");
                if (ParentGradingFamily != null)
                {
                    ParentGradingFamily.AddError("DegreesOfRotation", "Degrees of Rotation cannot be less than zero");
                }
            }
            else if (DegreesOfRotation >= 360)
            {
                AddError("DegreesOfRotation", "Degrees of Rotation should be less than 360");
                if (ParentGradingFamily != null)
                {
                    ParentGradingFamily.AddError("DegreesOfRotation", "Degrees of Rotation should be less than 360");
                }
            }
        }
        #endregion

        /// <summary>
        /// Converts a collection of wrappers to a child feature line model
        /// </summary>
        /// <param name="wrappers">
        /// Wrapper
        /// </param>
        /// <returns>
        /// Child feature line model
        /// </returns>
        public static ObservableCollection<ChildFeatureLine> ConvertFromChildFeatureLineWrapperCollectionToModel(ObservableCollection<ChildFeatureLineWrapper> wrappers)
        {
            ObservableCollection<ChildFeatureLine> childFeatureLines = new ObservableCollection<ChildFeatureLine>();
            if (wrappers != null)
            {
                if (wrappers.Count > 0)
                {
                    foreach (ChildFeatureLineWrapper wrapper in wrappers)
                    {
                        FilterSettingsWrapper filterSettingsWrapper = wrapper.FilterSettings;
                        // This collection overload also copies Site and ObjectDesc from the filter
                        // settings; the single-item overload below does not. TargetLines and
                        // TemplateObjects are passed by reference, not copied.
                        ChildFeatureLine childFeatureLine = new ChildFeatureLine
                        {
                            GradingChildName = wrapper.GradingChildName,
                            Anchor = wrapper.Anchor,
                            SelectedMethod = wrapper.SelectedMethod,
                            SelectedSide = wrapper.SelectedSide,
                            Distance = wrapper.Distance,
                            Slope = wrapper.Slope,
                            Elevation = wrapper.Elevation,
                            SelectedSurface = wrapper.SelectedSurface,
                            SelectedTargetSetting = wrapper.SelectedTargetSetting,
                            FilterSettings = new TELBEZO.C3D.Shared.Classes.FilterSettings
                            {
                                Layer = filterSettingsWrapper.Layer,
                                LayerDesc = filterSettingsWrapper.LayerDescription,
                                ObjectName = filterSettingsWrapper.Name,
                                ObjectDesc = filterSettingsWrapper.ObjectDescription,
                                ObjectStyle = filterSettingsWrapper.Style,
                                Site = filterSettingsWrapper.Site,
                                ManuallySelectedObjects = filterSettingsWrapper.ManuallySelectedFeatureLines,
                                FilterSelectedObjects = filterSettingsWrapper.FilterSelectedFeatureLines
                            },
                            TargetLines = wrapper.TargetLines,
                            DaylightFrequencySettings = DaylightFrequencySettingsWrapper.ConvertFromDaylightFrequencySettingsWrapperToModel(wrapper.DaylightFrequencySettings),
                            CreateParallelLine = wrapper.CreateParallelLine,
                            MatchDefault = wrapper.MatchDefault,
                            Style = wrapper.Style,
                            Layer = wrapper.Layer,
                            Site = wrapper.Site,
                            TemplateObjects = wrapper.TemplateObjects,
                            BasePointX = wrapper.BasePoint.X,
                            BasePointY = wrapper.BasePoint.Y,
                            BasePointZ = wrapper.BasePoint.Z,
                            DegreesOfRotation = wrapper.DegreesOfRotation,                   
                            SelectedCalculateElevationFrom = wrapper.SelectedCalculateElevationFromEnum,
                            ElevationSite = wrapper.ElevationSite
                        };
                        childFeatureLines.Add(childFeatureLine);
                    }                                     
                }
            }

            return childFeatureLines;
        }

        /// <summary>
        /// Converts a  wrapper to a child feature line model
        /// </summary>
        /// <param name="wrapper">
        /// Target wrapper
        /// </param>
        /// <returns>
        /// Child feature line
        /// </returns>
        public static ChildFeatureLine ConvertFromChildFeatureLineWrapperToModel(ChildFeatureLineWrapper wrapper)
        {

            FilterSettingsWrapper filterSettingsWrapper = wrapper.FilterSettings;
            ChildFeatureLine childFeatureLine = new ChildFeatureLine
            {
                GradingChildName = wrapper.GradingChildName,
                Anchor = wrapper.Anchor,
                SelectedMethod = wrapper.SelectedMethod,
                SelectedSide = wrapper.SelectedSide,
                Distance = wrapper.Distance,
                Slope = wrapper.Slope,
                Elevation = wrapper.Elevation,
                SelectedSurface = wrapper.SelectedSurface,
                SelectedTargetSetting = wrapper.SelectedTargetSetting,
                FilterSettings = new TELBEZO.C3D.Shared.Classes.FilterSettings
                {
                    Layer = filterSettingsWrapper.Layer,
                    LayerDesc = filterSettingsWrapper.LayerDescription,
                    ObjectName = filterSettingsWrapper.Name,
                    ObjectDesc = filterSettingsWrapper.ObjectDescription,
                    ObjectStyle = filterSettingsWrapper.Style,
                    Site = filterSettingsWrapper.Site,
                    ManuallySelectedObjects = filterSettingsWrapper.ManuallySelectedFeatureLines,
                    FilterSelectedObjects = filterSettingsWrapper.FilterSelectedFeatureLines
                },
                TargetLines = wrapper.TargetLines,
                DaylightFrequencySettings = DaylightFrequencySettingsWrapper.ConvertFromDaylightFrequencySettingsWrapperToModel(wrapper.DaylightFrequencySettings),
                CreateParallelLine = wrapper.CreateParallelLine,
                MatchDefault = wrapper.MatchDefault,
                Style = wrapper.Style,
                Layer = wrapper.Layer,
                Site = wrapper.Site,
                TemplateObjects = wrapper.TemplateObjects,
                BasePointX = wrapper.BasePoint.X,
                BasePointY = wrapper.BasePoint.Y,
                BasePointZ = wrapper.BasePoint.Z,
                DegreesOfRotation = wrapper.DegreesOfRotation,
                SelectedCalculateElevationFrom = wrapper.SelectedCalculateElevationFromEnum,
                ElevationSite = wrapper.ElevationSite 
            };

            return childFeatureLine;
        }

        /// <summary>
        /// Method to update the anchor options to reference unique child names
        /// </summary>
        /// <param name="childFeatureLine">
        /// The child to update
        /// </param>
        public void UpdateAnchorOptions(ChildFeatureLineWrapper childFeatureLine)
        {
            string sPreviousAnchor = childFeatureLine.Anchor;
            // ParentGradingFamily is required here.
            ChildFeatureLines = ParentGradingFamily.ChildFeatureLines;
            childFeatureLine.AnchorOptions.Clear();
            childFeatureLine.AnchorOptions.Add("None");
            if (ChildFeatureLines.Count > 0)
            {
                int iAnchorIndex = ChildFeatureLines.IndexOf(childFeatureLine);
                // Only children earlier in the list can be anchors, which keeps anchors from
                // pointing forward or forming cycles. "None" is always first.
                for (int i = 0; i < iAnchorIndex; i++)
                {
                    childFeatureLine.AnchorOptions.Add(ChildFeatureLines[i].GradingChildName);
                }
            }

            // The previous anchor is kept if it is still valid; otherwise it falls back to "None".
            // Assigning Anchor can refresh the parent preview.
            if (childFeatureLine.AnchorOptions.Contains(sPreviousAnchor))
            {
                childFeatureLine.Anchor = childFeatureLine.AnchorOptions[childFeatureLine.AnchorOptions.IndexOf(sPreviousAnchor)];
            }
            else
            {
                childFeatureLine.Anchor = childFeatureLine.AnchorOptions.First();
            }
        }

        /// <summary>
        /// Validation to ensure that a distance that is being passed in is a valid double that is larger than zero
        /// </summary>
        /// <param name="sValue"></param>
        /// <returns></returns>
        private double CheckDistanceValueForErrors(string sValue)
        {
            RemoveError("DistanceCellValue");
            if (ParentGradingFamily != null)
            {
                ParentGradingFamily.RemoveError("DistanceCellValue");
            }

            //Remove any alpha characters
            string cleanValue = Regex.Replace(Regex.Replace(sValue, RegexSearchPattern.C_STRING_FOR_NUMBERS, string.Empty), Strings.C_UNIT_SYMBOL, string.Empty);
            if (!double.TryParse(cleanValue, out _))
            {
                AddError("DistanceCellValue", "Invalid input for Distance");
                if (ParentGradingFamily != null)
                {
                    ParentGradingFamily.AddError("DistanceCellValue", "Invalid input for Distance");
                }
                return this.Distance;
            }

            double Distance = double.Parse(cleanValue);
            // Zero is rejected as well as negatives, since the test is <= 0. The parsed value is
            // still returned and assigned to Distance, so an invalid entry changes the model while
            // the error keeps the family's OK button disabled.
            if (Distance <= 0)
            {
                AddError("DistanceCellValue", "Distance cannot be less than zero");
                if (ParentGradingFamily != null)
                {
                    ParentGradingFamily.AddError("DistanceCellValue", "Distance cannot be less than zero");
                }
            }

            return Distance;
        }

        /// <summary>
        /// Validation to ensure that a slope that is being passed in is a valid double
        /// </summary>
        /// <param name="sValue"></param>
        /// <returns></returns>
        private double CheckSlopeValueForErrors(string sValue)
        {
            RemoveError("SlopeCellValue");
            if (ParentGradingFamily != null)
            {
                ParentGradingFamily.RemoveError("SlopeCellValue");
            }

            double Slope = 0;
            // The sign is captured before cleaning because the number pattern may strip the minus.
            // It is only reapplied further down for some methods; for all other methods the slope
            // is kept positive whatever was typed.
            bool bWasNegative = sValue.Contains('-');
            // This null check comes after sValue.Contains has already been called, so a null input
            // throws before reaching it. An empty string returns 0.
            if (string.IsNullOrEmpty(sValue))
            {
                return Slope;
            }

            string cleanValue;
            // Ratio input "H:V" is converted to percent as V / H * 100. For example "4:1" gives 1
            // / 4 * 100 = 25. A horizontal of 0 gives an infinite or NaN slope, since double
            // division does not throw.
            if (sValue.Contains(':'))
            {
                cleanValue = Regex.Replace(sValue, RegexSearchPattern.C_STRING_FOR_NUMBERS, string.Empty);
                cleanValue = Regex.Replace(cleanValue, RegexSearchPattern.C_STRING_FOR_ALPHAS, string.Empty);
                // The split expects exactly one colon with digits on both sides. A missing side
                // makes double.Parse throw, and an index past the end throws
                // IndexOutOfRangeException.
                string[] splitSlope = cleanValue.Split(':');
                double horizontal = double.Parse(splitSlope[0]);
                Slope = double.Parse(splitSlope[1]) / horizontal * 100.0;
            }
            else
            {
                cleanValue = Regex.Replace(sValue, RegexSearchPattern.C_STRING_FOR_NUMBERS, string.Empty);
                cleanValue = Regex.Replace(cleanValue, Strings.C_UNIT_SYMBOL, string.Empty);
                if (cleanValue == string.Empty)
                {
                    AddError("SlopeCellValue", "Invalid input for Slope");
                    if (ParentGradingFamily != null)
                    {
                        ParentGradingFamily.AddError("SlopeCellValue", "Invalid input for Slope");
                    }
                }

                // TryParse already fills Slope; the Parse that follows repeats the work with the
                // same result. When parsing fails, 0 is returned and the empty-input error added
                // above stays in place.
                if (double.TryParse(cleanValue, out Slope))
                {
                    Slope = double.Parse(cleanValue);
                }
                else
                {
                    return 0;
                }
            }

            // Only these methods keep a typed minus sign. For the surface and target methods the
            // slope magnitude is stored, and direction is decided elsewhere.
            if (SelectedMethod == MethodSelectionEnum.NotSelected || SelectedMethod == MethodSelectionEnum.SlopeToEnd ||
                SelectedMethod == MethodSelectionEnum.SlopeToPolyline)
            {
                if (bWasNegative)
                {
                    Slope *= -1;
                }
            }

            return Slope;
        }

        /// <summary>
        /// Validation to ensure that a elevation that is being passed in is a valid double
        /// </summary>
        /// <param name="sValue"></param>
        /// <returns></returns>
        private double CheckElevationValueForErrors(string sValue)
        {
            RemoveError("ElevationCellValue");
            if (ParentGradingFamily != null)
            {
                ParentGradingFamily.RemoveError("ElevationCellValue");
            }

            double Elevation = 0;
            bool bWasNegative = sValue.Contains('-');
            string cleanValue = Regex.Replace(Regex.Replace(sValue, RegexSearchPattern.C_STRING_FOR_NUMBERS, string.Empty), Strings.C_UNIT_SYMBOL, string.Empty);
            if (!double.TryParse(cleanValue, out _))
            {
                AddError("ElevationCellValue", "Invalid input for Elevation");
                if (ParentGradingFamily != null)
                {
                    ParentGradingFamily.AddError("ElevationCellValue", "Invalid input for Elevation");
                }
                return this.Elevation;
            }

            Elevation = double.Parse(cleanValue);
            if (bWasNegative)
            {
                Elevation *= -1;
            }
            return Elevation;
        }

        /// <summary>
        /// Validation to ensure that a degrees of rotation value that is being passed in is a valid double
        /// </summary>
        /// <param name="sValue"></param>
        /// <returns></returns>
        private double CheckDegreesOfRotationForErrors(string sValue)
        {
            RemoveError("DegreesOfRotationCellValue");
            if (ParentGradingFamily != null)
            {
                ParentGradingFamily.RemoveError("DegreesOfRotationCellValue");
            }

            double Degrees = 0;
            string cleanValue = Regex.Replace(Regex.Replace(sValue, RegexSearchPattern.C_STRING_FOR_NUMBERS, string.Empty), Strings.C_UNIT_SYMBOL, string.Empty);
            if (!double.TryParse(cleanValue, out _))
            {
                AddError("DegreesOfRotationCellValue", "Invalid input for Degrees of Rotation");
                if (ParentGradingFamily != null)
                {
                    ParentGradingFamily.AddError("DegreesOfRotationCellValue", "Invalid input for Degrees of Rotation");
                }
                return DegreesOfRotation;
            }

            // Out-of-range values such as 360 or -5 are still returned and stored, with only the
            // error flagging them.
            Degrees = double.Parse(cleanValue);
            if (Degrees < 0)
            {
                AddError("DegreesOfRotationCellValue", "Degrees of Rotation cannot be less than zero");
                if (ParentGradingFamily != null)
                {
                    ParentGradingFamily.AddError("DegreesOfRotationCellValue", "Degrees of Rotation cannot be less than zero");
                }
            }
            else if (Degrees >= 360)
            {
                AddError("DegreesOfRotationCellValue", "Degrees of Rotation should be less than 360");
                if (ParentGradingFamily != null)
                {
                    ParentGradingFamily.AddError("DegreesOfRotationCellValue", "Degrees of Rotation should be less than 360");
                }
            }
            return Degrees;
        }

        /// <summary>
        /// Updates the match default values of all grading children to match this grading
        /// </summary>
        public void UpdateAllMatchDefaultFormats()
        {
            // Values always come from the first child, which the Style setter treats as the
            // default template. Children with MatchDefault copy that style, layer and site;
            // setting Style on them does not cascade again unless they are the default template.
            ChildFeatureLineWrapper defaultTemplate = ParentGradingFamily.ChildFeatureLines[0];
            foreach (ChildFeatureLineWrapper child in ParentGradingFamily.ChildFeatureLines)
            {
                if (child.MatchDefault)
                {
                    if (child.Style != defaultTemplate.Style)
                        child.Style = defaultTemplate.Style;
                    child.Layer = defaultTemplate.Layer;
                    child.Site = defaultTemplate.Site;                        
                }
            }
        }
    }
}
