/*
 * Wraps one child feature line of a grading family for a data-bound editor, holding its settings
 * as notifying properties and validating what the user types. The text cell properties for
 * distance, slope, elevation and rotation parse typed text into numbers and store the result. They
 * keep per-property messages in a dictionary that INotifyDataErrorInfo exposes, and copy each
 * message into the parent family. The wrapper shares the parent's list of sibling lines: a name
 * change is checked against siblings, may rename a matching parallel line, rebuilds every
 * sibling's anchor options and redraws the parent's preview. A method change swaps the target list
 * between lines and surfaces. The Initialize overrides load a model through the property setters,
 * and the static converters build models back from wrappers.
 */
namespace TELBEZO.SELTEVIA.AutoGrader
{
   using System;
   using System.Collections;
   using System.Collections.Generic;
   using System.Collections.ObjectModel;
   using System.ComponentModel;
   using System.Linq;
   using System.Text.RegularExpressions;
   using System.Windows.Controls;
   using System.Windows.Forms;
   using Autodesk.AutoCAD.DatabaseServices;
   using Autodesk.AutoCAD.Geometry;
   using Autodesk.AutoCAD.Runtime;
   using Autodesk.Civil.ApplicationServices;
   using Autodesk.Civil.DatabaseServices;
   using TELBEZO.SELTEVIA.AutoGrader.Enums;
   using TELBEZO.Util.Common;

   /// <summary>
   ///     Model for a child feature line
   /// </summary>
   public class ChildFeatureLineWrapper : ModelWrapper<ChildFeatureLine>, INotifyDataErrorInfo
    {
      /// <summary>
      /// Choices shown in the target combo box. For perpendicular grading the SelectedMethod setter
      /// refills it in place with the items of either AllLines or AllSurfaces, so at any time it
      /// mirrors one of those two lists.
      /// </summary>
      private ObservableCollection<ComboBoxItemSurface> targetOptions;
      private ObservableCollection<ComboBoxItemSurface> allSurfaces;
      private ObservableCollection<ComboBoxItemSurface> allLines;
      private GradingFamilyWrapper parentGradingFamily;
      /// <summary>
      /// After InitializeCollectionProperties or UpdateAnchorOptions runs, this refers to the
      /// parent family's own list instance, so the sibling order seen here is the parent's order.
      /// </summary>
      private ObservableCollection<ChildFeatureLineWrapper> childFeatureLines;
      private ObservableCollection<string> anchorOptions;
      private string gradingChildName;
      private string anchor;
      /// <summary>
      /// Holds the last list built by MethodSelectionOptions; the getter rebuilds it on every read,
      /// so it keeps no state between reads.
      /// </summary>
      private ObservableCollection<ValueDescription> methodSelectionOptions;
      private MethodSelectionEnum selectedMethod;
      private ChildSideSelectionEnum selectedSide;
      private double distance;
      /// <summary>
      /// Cell text cache. Null means the cell has not been read yet, and the getter then fills it
      /// from the numeric field; the slope, elevation and rotation cell fields follow the same
      /// pattern.
      /// </summary>
      private string distanceCellValue;
      private double slope;
      private string slopeCellValue;
      private double elevation;
      private string elevationCellValue;
      /// <summary>
      /// SelectedSurface remembers the surface target used by the surface methods, and
      /// SelectedTargetSetting remembers the line target used by TargetFeatureLines and
      /// SlopeToPolyline.
      /// </summary>
      private Handle selectedSurface;
      private Handle selectedTargetSetting;
      /// <summary>
      /// The handle bound to the target combo box. Its setter writes through to one of the two
      /// remembered handles above, chosen by SelectedMethod, so switching methods back and forth
      /// restores each earlier choice.
      /// </summary>
      private Handle selectedTarget;
      private string selectedSurfaceName;
      private DaylightFrequencySettingsWrapper daylightFrequencySettings;
      private bool createParallelLine;
      private FilterOptionSettingsWrapper filterOptionSettings;
      private ObservableCollection<Handle> targetLines;
      private ObservableCollection<Handle> templateObjects;
      private Point3d basePoint;
      private double degreesOfRotation;
      private string degreesOfRotationCellValue;
      private bool matchDefault;
      private string style;
      private string layer;
      private string site;
      /// <summary>
      /// Validation messages keyed by the bound property name, such as DistanceCellValue or
      /// SelectedTarget; each key maps to a list of distinct messages that GetErrors looks up.
      /// </summary>
      private Dictionary<string, List<string>> errorCollection = new Dictionary<string, List<string>>();
      /// <summary>
      /// Backing delegate for ErrorsChanged; it is raised only through NotifyErrorsChanged.
      /// </summary>
      private EventHandler<DataErrorsChangedEventArgs> errorsChanged;

      /// <summary>
      ///     Initializes a new instance of the <see cref="ChildFeatureLineWrapper"/> class.
      /// </summary>
      /// <param name="model"> The ChildFeatureLine model </param>
      /// <param name="parentGradingFamily"> The Parent Grading Family (GradingFamilyWrapper)</param>
      public ChildFeatureLineWrapper(ChildFeatureLine model, GradingFamilyWrapper parentGradingFamily) : base(model)
        {
            // All collections are created empty here, so none of them is null before a parent list
            // or model data is attached.
            this.ChildFeatureLines = new ObservableCollection<ChildFeatureLineWrapper>();
            this.AnchorOptions = new ObservableCollection<string>();
            this.TargetOptions = new ObservableCollection<ComboBoxItemSurface>();
            this.AllSurfaces = new ObservableCollection<ComboBoxItemSurface>();
            this.AllLines = new ObservableCollection<ComboBoxItemSurface>();
            // Later setters use the parent to redraw the preview and to copy validation errors,
            // and most of them skip that step when the parent is null.
            this.ParentGradingFamily = parentGradingFamily;
        }

      /// <summary>
      ///     Gets or sets the TargetOptions
      /// </summary>
      public ObservableCollection<ComboBoxItemSurface> TargetOptions
      {
         // The setters of TargetOptions, AllSurfaces and AllLines raise no change notification, so
         // bound views follow only in-place changes to these collections, as the SelectedMethod
         // setter makes them.
         get { return this.targetOptions; }
         set { this.targetOptions = value; }
      }

      /// <summary>
      ///     Gets or sets the AllSurfaces
      /// </summary>
      public ObservableCollection<ComboBoxItemSurface> AllSurfaces
      {
         get { return this.allSurfaces; }
         set { this.allSurfaces = value; }
      }

      /// <summary>
      ///     Gets or sets the AllLines
      /// </summary>
      public ObservableCollection<ComboBoxItemSurface> AllLines
      {
         get { return this.allLines; }
         set { this.allLines = value; }
      }

      /// <summary>
      ///     Gets or sets the Parent Grading Family (GradingFamilyWrapper)
      /// </summary>
      internal GradingFamilyWrapper ParentGradingFamily
      {
         get { return this.parentGradingFamily; }
         set
         {
            if (this.parentGradingFamily != value)
            {
               this.parentGradingFamily = value;
               this.RaisePropertyChanged("ParentGradingFamily");
            }
         }
      }

      /// <summary>
      ///     Gets or sets the Child Feature Lines
      /// </summary>
      public ObservableCollection<ChildFeatureLineWrapper> ChildFeatureLines
      {
         get { return this.childFeatureLines; }
         set
         {
            if (this.childFeatureLines != value)
            {
               this.childFeatureLines = value;
               this.RaisePropertyChanged("ChildFeatureLines");
            }
         }
      }

      /// <summary>
      ///     Gets or sets the anchor options
      /// </summary>
      public ObservableCollection<string> AnchorOptions
      {
         get { return this.anchorOptions; }
         set
         {
            // Notifies on every assignment, even when the same instance is assigned again.
            this.anchorOptions = value;
            this.RaisePropertyChanged("AnchorOptions");
         }
      }

      /// <summary>
      ///     Gets or sets the Grading Child Name
      /// </summary>
      public string GradingChildName
      {
         get
         {
            return this.gradingChildName;
         }

         set
         {
            // A name already used by another sibling is refused silently: the setter returns
            // before storing it, so the field keeps the old name and no error is recorded.
            if (this.gradingChildName != value)
            {
               if (this.ParentGradingFamily != null && this.ParentGradingFamily.ChildFeatureLines.Count > 1)
               {
                  // Siblings are told apart by position, not by name. If this wrapper is not in
                  // the list, IndexOf gives -1 and every sibling is compared. Example: with
                  // siblings A and B, renaming B to A returns at once and B keeps its name.
                  var thisIndex = this.ParentGradingFamily.ChildFeatureLines.IndexOf(this);
                  foreach (ChildFeatureLineWrapper childLine in this.ParentGradingFamily.ChildFeatureLines)
                  {
                     var index = this.ParentGradingFamily.ChildFeatureLines.IndexOf(childLine);

                     if (thisIndex != index)
                     {
                        if (childLine.GradingChildName == value)
                        {
                           return;
                        }
                     } 
                  }
               }

               // The parallel line is looked up by the old name, so this lookup must happen before
               // the field is overwritten; that line is then given the new name. This branch needs
               // ParentGradingFamily to be set whenever CreateParallelLine is true.
               if (this.CreateParallelLine)
               {
                  ChildFeatureLineWrapper parallelLine = this.ParentGradingFamily.ParallelConnectingLines.Where(l => l.GradingChildName == this.gradingChildName).FirstOrDefault();

                  if (parallelLine != null)
                  {
                     parallelLine.GradingChildName = value;
                  }
               }

               this.gradingChildName = value;
               // OnPropertyChanged raises the notification and also runs GradingChildNameChanged,
               // which records a blank-name error on this line and on the parent.
               this.OnPropertyChanged("GradingChildName");

               if (this.ParentGradingFamily != null)
               {
                  // Update the anchor options of all child lines.
                  foreach (ChildFeatureLineWrapper childLine in this.ParentGradingFamily.ChildFeatureLines)
                  {
                     // Every sibling's anchor list contains the names of the lines before it, so a
                     // rename has to rebuild all of them; a sibling anchored to the old name falls
                     // back to None.
                     childLine.UpdateAnchorOptions(childLine);
                  }

                  // The preview is redrawn once, after all anchors are settled.
                  this.ParentGradingFamily.SetUpPreviewImage();
               }
            }
         }
      }

      /// <summary>
      ///     Gets or sets the Anchor
      /// </summary>
      public string Anchor
      {
         get
         {
            return this.anchor;
         }

         set
         {
            // Only a real change redraws the preview, but the notification below is raised on
            // every assignment, including when UpdateAnchorOptions assigns the same value again.
            if (this.anchor != value)
            {
               this.anchor = value;
               if (this.ParentGradingFamily != null)
               {
                  this.ParentGradingFamily.SetUpPreviewImage();
               }
            }

            this.RaisePropertyChanged("Anchor");
         }
      }

      /// <summary>
      ///     Gets an enumerable collection of Method Selection Options
      /// </summary>
      public ObservableCollection<ValueDescription> MethodSelectionOptions
      {
         get
         {
            // Rebuilt on each read from every MethodSelectionEnum value and then filtered by
            // description text, so the filters depend on those exact descriptions. Reading it
            // requires ParentGradingFamily to be set.
            IEnumerable<ValueDescription> methods = EnumHelper.GetAllValuesAndDescriptions(typeof(MethodSelectionEnum));

            // Non-perpendicular grading drops the three end and surface methods. Perpendicular
            // grading with GradeExisting drops the two surface methods; any other lines-to-grade
            // option, such as GradeExistingBothSides, drops Slope To End instead.
            if (this.ParentGradingFamily.GradingType != GradingTypeEnum.Perpendicular)
            {
               var names = new List<string>();
               names.Add("Slope To End");
               names.Add("Slope To Surface");
               names.Add("Distance To Surface");

               methods = methods.Where(m => !names.Contains(m.Description)).ToList();
            }
            else if (this.ParentGradingFamily.GradingType == GradingTypeEnum.Perpendicular)
            {
               if (this.ParentGradingFamily.SelectedLinesToGradeOption != LinesToGradeEnum.GradeExisting)
               {
                  var names = new List<string>();
                  names.Add("Slope To End");
                  methods = methods.Where(m => !names.Contains(m.Description)).ToList();
               }
               else
               {
                  var names = new List<string>();
                  names.Add("Slope To Surface");
                  names.Add("Distance To Surface");
                  methods = methods.Where(m => !names.Contains(m.Description)).ToList();
               }
            }

            // A new collection is returned on every read, so changes made to a returned list are
            // not seen on the next read.
            this.methodSelectionOptions = new ObservableCollection<ValueDescription>(methods);
            return this.methodSelectionOptions;
         }
      }

      /// <summary>
      ///     Gets or sets the Selected Method
      /// </summary>
      public MethodSelectionEnum SelectedMethod
      {
         get { return this.selectedMethod; }
         set
         {
            if (this.selectedMethod != value)
            {
               this.selectedMethod = value;

               // TargetLines is cleared in place, and the instance is kept.
               // InitializeCollectionProperties may have taken that instance from the model, in
               // which case the model's list is emptied as well.
               if (this.TargetLines != null)
               {
                  this.TargetLines.Clear();
               }

               this.RaisePropertyChanged("SelectedMethod");

               // OnPropertyChanged runs the method checks. The SelectedSurface call reruns the
               // surface checks because whether a surface is required depends on the method.
               this.OnPropertyChanged("SelectedMethod");
               this.OnPropertyChanged("SelectedSurface");

               if (this.ParentGradingFamily != null)
               {
                  this.ParentGradingFamily.SetUpPreviewImage();
               }

               // Only for perpendicular grading is the target list refilled. Example: going from
               // SlopeToSurface with surface S to TargetFeatureLines shows AllLines and selects
               // SelectedTargetSetting; going back shows AllSurfaces and selects S again.
               if (this.TargetOptions != null && this.ParentGradingFamily.GradingType == GradingTypeEnum.Perpendicular)
               {
                  if (this.selectedMethod == MethodSelectionEnum.TargetFeatureLines || this.selectedMethod == MethodSelectionEnum.SlopeToPolyline)
                  {
                     // Add lines to the target option list
                     this.TargetOptions.Clear();
                     foreach (ComboBoxItemSurface item in this.AllLines)
                     {
                        this.TargetOptions.Add(item);
                     }

                     // Assigning through SelectedTarget writes the same handle back into
                     // SelectedTargetSetting, so the remembered value stays the same.
                     this.SelectedTarget = this.SelectedTargetSetting;
                  }
                  else
                  {
                     // Add surfaces to the target option list
                     this.TargetOptions.Clear();
                     foreach (ComboBoxItemSurface item in this.AllSurfaces)
                     {
                        this.TargetOptions.Add(item);
                     }

                     this.SelectedTarget = this.SelectedSurface;
                  }

                  // Raised even when the handle did not change, so the combo box rebinds against
                  // the refilled list.
                  this.RaisePropertyChanged("SelectedTarget");
               }
            }
         }
      }

      /// <summary>
      ///     Gets an enumerable collection of Side Selection Options
      /// </summary>
      public IEnumerable<ValueDescription> SideSelectionOptions
      {
         get
         {
            // A fresh enumeration of every side value on each read; unlike the method list, it is
            // never filtered.
            return EnumHelper.GetAllValuesAndDescriptions(typeof(ChildSideSelectionEnum));
         }
      }

      /// <summary>
      ///     Gets or sets the Selected Side
      /// </summary>
      public ChildSideSelectionEnum SelectedSide
      {
         get
         {
            return this.selectedSide;
         }

         set
         {
            if (this.selectedSide != value)
            {
               this.selectedSide = value;
               this.RaisePropertyChanged("SelectedSide");

               if (this.ParentGradingFamily != null)
               {
                  this.ParentGradingFamily.SetUpPreviewImage();
               }
            }
         }
      }

      /// <summary>
      ///     Gets or sets the Distance
      /// </summary>
      public double Distance
      {
         get
         {
            return this.distance;
         }

         set
         {
            // Exact comparison. Only a different value notifies and redraws the preview, so a cell
            // edit that parses to the current value causes no redraw.
            if (this.distance != value)
            {
               this.distance = value;
               this.RaisePropertyChanged("Distance");

               if (this.ParentGradingFamily != null)
               {
                  this.ParentGradingFamily.SetUpPreviewImage();
               }
            }
         }
      }

      /// <summary>
      ///     Gets or sets the Distance Cell Value
      /// </summary>
      public string DistanceCellValue
      {
         get
         {
            // The first read formats the current Distance, so a value loaded from the model shows
            // up without any edit.
            if (this.distanceCellValue == null)
            {
               this.distanceCellValue = this.Distance.ToString();
            }

            return this.distanceCellValue;
         }

         set
         {
            // Parsing runs validation as a side effect. Text that still does not parse after
            // cleanup is reported as blank and gives zero.
            double val = this.ConvertDistanceStringToDouble(value);

            // The parsed number is stored even when validation failed. Blank text sets Distance to
            // 0, and "-3" stores -3 while the error stays listed. The cell text is then replaced
            // by the normalized number, so the display matches the stored value rather than the
            // typed text.
            this.Distance = val;
            this.distanceCellValue = val.ToString();

            this.RaisePropertyChanged("DistanceCellValue");
         }
      }

      /// <summary>
      ///     Gets or sets the Slope
      /// </summary>
      public double Slope
      {
         get
         {
            return this.slope;
         }

         set
         {
            if (this.slope != value)
            {
               this.slope = value;
               this.RaisePropertyChanged("Slope");

               if (this.ParentGradingFamily != null)
               {
                  this.ParentGradingFamily.SetUpPreviewImage();
               }
            }
         }
      }

      /// <summary>
      ///     Gets or sets the Slope Cell Value
      /// </summary>
      public string SlopeCellValue
      {
         get
         {
            if (this.slopeCellValue == null)
            {
               // Formatted with two decimals, and the getter adds a percent sign, so 2.5 shows as
               // "2.50%". The plain-form parser strips that sign, and any comma grouping, when the
               // text comes back, so showing and entering again gives the same value.
               this.slopeCellValue = this.Slope.ToString("N2");
            }

            return string.Format("{0}", this.slopeCellValue) + "%";
         }

         set
         {
            // Entering "4:1" stores 25 and caches "25.00"; the cached text never contains the
            // percent sign, which only the getter adds.
            double val = this.ConvertSlopeStringToDouble(value);

            this.Slope = val;
            this.slopeCellValue = val.ToString("N2");

            this.RaisePropertyChanged("SlopeCellValue");
         }
      }

      /// <summary>
      ///     Gets or sets the Elevation
      /// </summary>
      public double Elevation
      {
         get
         {
            return this.elevation;
         }

         set
         {
            if (this.elevation != value)
            {
               this.elevation = value;
               this.RaisePropertyChanged("Elevation");

               if (this.ParentGradingFamily != null)
               {
                  this.ParentGradingFamily.SetUpPreviewImage();
               }
            }
         }
      }

      /// <summary>
      ///     Gets or sets the Elevation Cell Value
      /// </summary>
      public string ElevationCellValue
      {
         get
         {
            if (this.elevationCellValue == null)
            {
               this.elevationCellValue = this.Elevation.ToString();
            }

            return this.elevationCellValue;
         }

         set
         {
            // Same flow as DistanceCellValue, except that a zero or negative elevation is accepted
            // without an error.
            double val = this.ConvertElevationStringToDouble(value);

            this.Elevation = val;
            this.elevationCellValue = val.ToString();

            this.RaisePropertyChanged("ElevationCellValue");
         }
      }

      /// <summary>
      ///     Gets or sets the SelectedSurface
      /// </summary>
      public Handle SelectedSurface
      {
         get { return this.selectedSurface; }
         set
         {
            this.selectedSurface = value;
            // Every assignment goes through OnPropertyChanged, which reruns the surface checks
            // even when the handle is unchanged.
            this.OnPropertyChanged("SelectedSurface");
         }
      }

      /// <summary>
      ///     Gets or sets the SelectedTargetSetting
      /// </summary>
      public Handle SelectedTargetSetting
      {
         get { return this.selectedTargetSetting; }
         set
         {
            this.selectedTargetSetting = value;
            // No checks run for this name; OnPropertyChanged only raises the notification.
            this.OnPropertyChanged("SelectedTargetSetting");
         }
      }

      /// <summary>
      ///     Gets or sets the SelectedTarget
      /// </summary>
      public Handle SelectedTarget
      {
         get { return this.selectedTarget; }
         set
         {
            if (this.selectedTarget != value)
            {
               // The new handle is copied into the remembered field that matches the current
               // method. Through SelectedSurface's setter this also runs the surface checks.
               this.selectedTarget = value;
               this.OnPropertyChanged("SelectedTarget");
               if (this.SelectedMethod == MethodSelectionEnum.SlopeToPolyline || this.SelectedMethod == MethodSelectionEnum.TargetFeatureLines)
               {
                  this.SelectedTargetSetting = this.selectedTarget;
               }
               else
               {
                  this.SelectedSurface = this.selectedTarget;
               }
            }
         }
      }

      /// <summary>
      ///     Gets or sets the SelectedSurfaceName
      /// </summary>
      public string SelectedSurfaceName
      {
         // Plain storage with no notification; the converters below do not carry it into the
         // model.
         get { return this.selectedSurfaceName; }
         set { this.selectedSurfaceName = value; }
      }

      /// <summary>
      ///     Gets or sets the Daylight Frequency Settings
      /// </summary>
      public DaylightFrequencySettingsWrapper DaylightFrequencySettings
      {
         get { return this.daylightFrequencySettings; }
         set
         {
            this.daylightFrequencySettings = value;
            this.RaisePropertyChanged("DaylightFrequencySettings");
         }
      }

      /// <summary>
      ///     Gets or sets a value indicating whether a parallel line should be created as well
      /// </summary>
      public bool CreateParallelLine
      {
         get { return this.createParallelLine; }
         set
         {
            // The GradingChildName setter reads this flag to keep the name of the matching
            // parallel line in step.
            this.createParallelLine = value;
            this.RaisePropertyChanged("CreateParallelLine");
         }
      }

      /// <summary>
      ///     Gets or sets the FilterOptionSettings
      /// </summary>
      public FilterOptionSettingsWrapper FilterOptionSettings
      {
         get { return this.filterOptionSettings; }
         set
         {
            this.filterOptionSettings = value;
            this.RaisePropertyChanged("FilterOptionSettings");
         }
      }

      /// <summary>
      ///     Gets or sets the targetLines
      /// </summary>
      public ObservableCollection<Handle> TargetLines
      {
         get
         {
            return this.targetLines;
         }

         set
         {
            this.targetLines = value;
            this.RaisePropertyChanged("TargetLines");
         }
      }

      /// <summary>
      ///     Gets or sets the Template Objects
      /// </summary>
      public ObservableCollection<Handle> TemplateObjects
      {
         get
         {
            return this.templateObjects;
         }

         set
         {
            this.templateObjects = value;
            this.RaisePropertyChanged("TemplateObjects");
         }
      }

      /// <summary>
      ///     Gets The Template Object Name
      /// </summary>
      public string TemplateObjectName
      {
         get
         {
            // A null or empty list gives an empty string, and more than one handle gives a fixed
            // summary text. Exactly one handle gives the text from
            // AutoGrader.GetObjectDescription, or a fallback text when that text is null or empty.
            if (this.TemplateObjects != null)
            {
               if (this.TemplateObjects.Count == 0)
               {
                  return string.Empty;
               }
               else if (this.TemplateObjects.Count > 1)
               {
                  return "Multiple Objects Selected";
               }
               else
               {
                  string name = AutoGrader.GetObjectDescription(this.TemplateObjects[0]);
                  if (!string.IsNullOrEmpty(name))
                  {
                     return name;
                  }
                  else
                  {
                     return "Unable to Determine the Object Type.";
                  }
               }
            }
            else
            {
               return string.Empty;
            }
         }
      }

      /// <summary>
      ///     Gets or sets the base point for the child
      /// </summary>
      public Point3d BasePoint
      {
         get
         {
            return this.basePoint;
         }

         set
         {
            this.basePoint = value;
            // Only BasePoint is notified, so views that show BasePointName are not told that it
            // changed.
            this.RaisePropertyChanged("BasePoint");
         }
      }

      /// <summary>
      ///     Gets name of the BasePoint
      /// </summary>
      public string BasePointName
      {
         get
         {
            var p = this.BasePoint;

            // Each coordinate is rounded to two places and joined with commas, so (12.3456, 7,
            // 0.1) reads "12.35, 7, 0.1".
            string x = Math.Round(this.BasePoint.X, 2).ToString();
            string y = Math.Round(this.BasePoint.Y, 2).ToString();
            string z = Math.Round(this.BasePoint.Z, 2).ToString();

            return x + ", " + y + ", " + z;
         }
      }

      /// <summary>
      ///     Gets or sets the DegreesOfRotation
      /// </summary>
      public double DegreesOfRotation
      {
         get
         {
            return this.degreesOfRotation;
         }

         set
         {
            // Stored without a range check; range errors come only from the cell parser, which
            // allows 0 up to but not including 360.
            this.degreesOfRotation = value;
            this.RaisePropertyChanged("DegreesOfRotation");
         }
      }

      /// <summary>
      ///     Gets or sets the DegreesOfRotationCellValue
      /// </summary>
      public string DegreesOfRotationCellValue
      {
         get
         {
            if (this.degreesOfRotationCellValue == null)
            {
               this.degreesOfRotationCellValue = this.DegreesOfRotation.ToString();
            }

            return this.degreesOfRotationCellValue;
         }

         set
         {
            // As with the other cells, the parsed number is stored even when it is out of range.
            // Example: "400" stores 400, and an error is listed for the cell.
            double val = this.ConvertDegreesOfRotationStringToDouble(value);

            this.DegreesOfRotation = val;
            this.degreesOfRotationCellValue = val.ToString();

            this.RaisePropertyChanged("DegreesOfRotationCellValue");
         }
      }

      /// <summary>
      ///     Gets or sets a value indicating whether to should match the default line
      /// </summary>
      public bool MatchDefault
      {
         get
         {
            return this.matchDefault;
         }

         set
         {
            // Marks this line to receive the default line's style, layer and site when
            // UpdateAllMatchDefaultFormats runs.
            this.matchDefault = value;
            this.RaisePropertyChanged("MatchDefault");
         }
      }

      /// <summary>
      ///     Gets or sets the Style
      /// </summary>
      public string Style
      {
         get
         {
            return this.style;
         }

         set
         {
            this.style = value;

            // Update all match default lines to have the style of the default
            if (this.ParentGradingFamily != null && this.ParentGradingFamily.ChildFeatureLines != null && this.ParentGradingFamily.ChildFeatureLines.Count > 1 && this.ParentGradingFamily.DefaultChildLineTemplate == this)
            {
               this.UpdateAllMatchDefaultFormats();
            }

            this.RaisePropertyChanged("Style");
         }
      }

      /// <summary>
      ///     Gets or sets the Layer
      /// </summary>
      public string Layer
      {
         get
         {
            return this.layer;
         }

         set
         {
            // Unlike Style, setting Layer or Site does not push the value to lines marked
            // MatchDefault.
            this.layer = value;
            this.RaisePropertyChanged("Layer");
         }
      }

      /// <summary>
      ///     Gets or sets the Site
      /// </summary>
      public string Site
      {
         get
         {
            return this.site;
         }

         set
         {
            this.site = value;
            this.RaisePropertyChanged("Site");
         }
      }

      /// <summary>
      ///     Gets a value indicating whether this object has any validation errors
      /// </summary>
      public bool HasErrors
      {
         get
         {
            try
            {
               // True when any property has at least one message, so a key left with an empty list
               // counts as no error. Any exception while reading counts as having errors.
               if (this.errorCollection.Values.FirstOrDefault(r => r.Count > 0) != null)
               {
                  return true;
               }

               return false;
            }
            catch { }

            return true;
         }
      }

      /// <summary>
      ///     The Event that is invoked when there are errors in any of the properties
      /// </summary>
      public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged
      {
         // Handlers are kept in the private delegate, so NotifyErrorsChanged can raise the event.
         add { this.errorsChanged += value; }
         remove { this.errorsChanged -= value; }
      }

      /// <summary>
      ///     Initializes the simple properties.
      /// </summary>
      /// <param name="model">ViewModel to use to initialize this object.</param>
      protected override void InitializeSimpleProperties(ChildFeatureLine model)
        {
            // Values go through the public setters, so their side effects run during loading: the
            // name is checked against siblings and validated, and the preview is redrawn when a
            // parent is set and a value changes.
            this.GradingChildName = model.GradingChildName;
            this.Anchor = model.Anchor;
            // SelectedMethod is set before SelectedSurface, so the surface check that
            // SelectedSurface runs sees the loaded method.
            this.SelectedMethod = model.SelectedMethod;
            this.SelectedSide = model.SelectedSide;
            // Distance, Slope and Elevation are set directly, without the cell parsers. Loaded
            // values are therefore not range-checked, and the cell texts are filled from them on
            // first read.
            this.Distance = model.Distance;
            this.Slope = model.Slope;
            this.Elevation = model.Elevation;
            this.SelectedSurface = model.SelectedSurface;
            this.SelectedTargetSetting = model.SelectedTargetSetting;
            this.CreateParallelLine = model.CreateParallelLine;
            this.MatchDefault = model.MatchDefault;
            // Style is set after MatchDefault. If this line is the parent's default template, its
            // style is pushed to the matching siblings that are already in the list.
            this.Style = model.Style;
            this.Layer = model.Layer;
            this.Site = model.Site;

            // The model keeps the base point as three separate numbers; they are combined here and
            // split again by the converters.
            this.BasePoint = new Point3d(model.BasePointX, model.BasePointY, model.BasePointZ);
            this.DegreesOfRotation = model.DegreesOfRotation;
        }

      /// <summary>
      ///     Initializes the collection properties.
      /// </summary>
      /// <param name="model">ViewModel to use to initialize this object.</param>
      protected override void InitializeCollectionProperties(ChildFeatureLine model)
        {
            // Set to Parent's Collection
            if (this.ParentGradingFamily != null)
            {
                // Shares the parent's list instance instead of copying it, so siblings added or
                // reordered through the parent are seen here.
                this.ChildFeatureLines = this.ParentGradingFamily.ChildFeatureLines;
            }

            // Model collections are taken by reference, so edits made through the wrapper also
            // change the model's lists. A missing list becomes a new empty one.
            if (model.TemplateObjects != null)
            {
               this.TemplateObjects = model.TemplateObjects;
            }
            else
            {
               this.TemplateObjects = new ObservableCollection<Handle>();
            }

            if (model.TargetLines != null)
            {
               this.TargetLines = model.TargetLines;
            }
            else
            {
               this.TargetLines = new ObservableCollection<Handle>();
            }
        }

      /// <summary>
      ///     Initializes the complex properties.
      /// </summary>
      /// <param name="model">ViewModel to use to initialize this object.</param>
      protected override void InitializeComplexProperties(ChildFeatureLine model)
        {
            // Missing settings are replaced with defaults, so DaylightFrequencySettings and
            // FilterOptionSettings are never null afterwards. The static converters rely on this
            // when they read their fields.
            if (model.DaylightFrequencySettings != null)
            {
                this.DaylightFrequencySettings = new DaylightFrequencySettingsWrapper(model.DaylightFrequencySettings);
            }
            else
            {
                this.DaylightFrequencySettings = new DaylightFrequencySettingsWrapper(new DaylightFrequencySettings());
            }

            if (model.FilterOptionSettings != null)
            {
                this.FilterOptionSettings = new FilterOptionSettingsWrapper(model.FilterOptionSettings);
            }
            else
            {
                this.FilterOptionSettings = new FilterOptionSettingsWrapper(new FilterOptionSettings());
            }
        }

      /// <summary>
      /// Save the property issue to my errorCollection.
      /// </summary>
      /// <param name="key">
      /// The property name.
      /// </param>
      /// <param name="message">
      /// The error message.
      /// </param>
      private void AddError(string key, string message)
      {
         // Creates the message list on first use. A message already listed under the key is not
         // added again and raises no notification, so validating the same bad value again repeats
         // no events.
         if (!this.errorCollection.ContainsKey(key))
         {
            this.errorCollection[key] = new List<string>();
         }

         if (!this.errorCollection[key].Contains(message))
         {
            this.errorCollection[key].Add(message);
            this.NotifyErrorsChanged(key);
         }
      }

      /// <summary>
      /// Removes any errors in the error collection.
      /// </summary>
      /// <param name="key">
      /// The property name.
      /// </param>
      private void RemoveErrors(string key)
      {
         // Drops every message for the key at once; a key with no entry raises nothing.
         if (this.errorCollection.ContainsKey(key))
         {
            this.errorCollection.Remove(key);
            this.NotifyErrorsChanged(key);
         }
      }

      /// <summary>
      /// Notifies the UI that a property's error state changed.
      /// </summary>
      /// <param name="key">
      /// The property name.
      /// </param>
      private void NotifyErrorsChanged(string key)
      {
         // ErrorsChanged tells the binding to query GetErrors again for this key; the HasErrors
         // notification lets bound views refresh the overall state.
         if (this.errorsChanged != null)
         {
            this.errorsChanged(this, new DataErrorsChangedEventArgs(key));
         }

         this.RaisePropertyChanged("HasErrors");
      }

      /// <summary>
      /// Raises the property changed event.
      /// </summary>
      /// <param name="name">Name of Property to raise.</param>
      public void OnPropertyChanged(string name)
      {
         // Every name is raised first, and three names also trigger validation. Setters that call
         // RaisePropertyChanged directly skip this validation.
         this.RaisePropertyChanged(name);

         if (name == "GradingChildName")
         {
            this.GradingChildNameChanged();
         }

         if (name == "SelectedMethod")
         {
            this.SelectedMethodChanged();
         }

         if (name == "SelectedSurface")
         {
            this.SelectedSurfaceChanged();
         }
      }

      /// <summary>
      /// Actions to take place if the GradingChildName property is changed.
      /// </summary>
      private void GradingChildNameChanged()
      {
         // Clear Errors.
         this.RemoveErrors("GradingChildName");
         // Each error is mirrored into the parent family, so the family can report an invalid
         // child. The parent's key is kept while a sibling still has a blank name.
         if (this.ParentGradingFamily != null && !this.ParentGradingFamily.ChildFeatureLines.Any(l => l != this && string.IsNullOrEmpty(l.GradingChildName)))
         {
            this.ParentGradingFamily.RemoveErrors("GradingChildName");
         }

         // A null or empty name is an error on this line and on the parent.
         if (string.IsNullOrEmpty(this.GradingChildName))
         {
            this.AddError("GradingChildName", "A Child Line Name is Not Set.");
            if (this.ParentGradingFamily != null)
            {
               this.ParentGradingFamily.AddError("GradingChildName", "A Child Line Name is Not Set.");
            }
         }
      }

      /// <summary>
      /// Actions to take place if the SelectedMethod property is changed.
      /// </summary>
      private void SelectedMethodChanged()
      {
         // Clear Errors.
         this.RemoveErrors("SelectedMethod");
         if (this.ParentGradingFamily != null)
         {
            this.ParentGradingFamily.RemoveErrors("SelectedMethod");
         }

         // Method rules apply only to perpendicular grading; for other grading types the errors
         // cleared above stay cleared.
         if (this.ParentGradingFamily != null && this.ParentGradingFamily.GradingType == GradingTypeEnum.Perpendicular)
         {
            // When existing lines are graded on both sides, SlopeToEnd is an error and the later
            // checks are skipped.
            if (this.ParentGradingFamily.SelectedLinesToGradeOption == LinesToGradeEnum.GradeExistingBothSides && this.SelectedMethod == MethodSelectionEnum.SlopeToEnd)
            {
               this.AddError("SelectedMethod", "Methods Using Slope To End Are Not Available to Use When Grade Existing With Both Sides is Checked.");
               if (this.ParentGradingFamily != null)
               {
                  this.ParentGradingFamily.AddError("SelectedMethod", "Methods Using Slope To End Are Not Available to Use When Grade Existing With Both Sides is Checked.");
               }

               return;
            }
            else 
            {
               // SlopeToEnd on any line except the last one in the parent's list shows a modal
               // message and returns without recording an error. HasErrors therefore stays
               // unchanged, and the method stays selected.
               if (this.ParentGradingFamily.ChildFeatureLines.Last() != this && this.SelectedMethod == MethodSelectionEnum.SlopeToEnd)
               {
                  MessageBox.Show("Slope to End only works for the last child line in the family.  Please select a different method.", "Method Selection", MessageBoxButtons.OK);
                  return;
               }

               // With GradeExisting, the line-based methods TargetFeatureLines and SlopeToPolyline
               // are recorded as errors on this line and on the parent.
               if (this.ParentGradingFamily.SelectedLinesToGradeOption == LinesToGradeEnum.GradeExisting)
               {
                  // Check the selected method
                  if (this.SelectedMethod == MethodSelectionEnum.TargetFeatureLines || 
                     this.SelectedMethod == MethodSelectionEnum.SlopeToPolyline)
                  {
                     this.AddError("SelectedMethod", "Methods Using Slope To End Are Not Available to Use When Grade Existing With Both Sides is Checked.");
                     if (this.ParentGradingFamily != null)
                     {
                        this.ParentGradingFamily.AddError("SelectedMethod", "Methods Using Slope To End Are Not Available to Use When Grade Existing With Both Sides is Checked.");
                     }
                  }
               }
            }
         }
      }

      /// <summary>
      /// Actions to take place if the SelectedSurface property is changed.
      /// </summary>
      private void SelectedSurfaceChanged()
      {
         // Clear Errors.
         this.RemoveErrors("SelectedTarget");
         if (this.ParentGradingFamily != null)
         {
            this.ParentGradingFamily.RemoveErrors("SelectedTarget");
         }

         if (this.ParentGradingFamily != null)
         {
            // Only the two surface methods need a surface. Errors go under the SelectedTarget key,
            // the property the target combo box binds to, even though the handle checked is
            // SelectedSurface.
            if (this.SelectedMethod == MethodSelectionEnum.DistanceToSurface || this.SelectedMethod == MethodSelectionEnum.SlopeToSurface)
            {
               // An unset handle is an error, and so is picking the same surface as the parent
               // family's own surface.
               if (this.SelectedSurface == default(Handle))
               {
                  this.AddError("SelectedTarget", "A Surface or Setting is Not Selected.");
                  this.ParentGradingFamily.AddError("SelectedTarget", "A Surface or Setting is Not Selected.");
               }
               else if (this.SelectedSurface == this.ParentGradingFamily.SelectedSurface)
               {
                  this.AddError("SelectedTarget", "Grading Can Not Be Derived by a Surface.");
                  this.ParentGradingFamily.AddError("SelectedTarget", "Grading Can Not Be Derived by a Surface.");
               }
            }
         }
      }

      /// <summary>
      /// Actions to take place if the DegreesOfRotation property is changed.
      /// </summary>
      private void DegreesOfRotationChanged()
      {
         // Clear Errors.
         this.RemoveErrors("DegreesOfRotation");
         if (this.ParentGradingFamily != null)
         {
            this.ParentGradingFamily.RemoveErrors("DegreesOfRotation");
         }

         // Valid rotation is 0 up to but not including 360, so both 360 and -0.5 are errors.
         // Messages go under the DegreesOfRotation key, not under the cell key.
         if (this.DegreesOfRotation < 0)
         {
            this.AddError("DegreesOfRotation", Enums.ErrorMessageEnum.NEGATIVECHILDDEGREEOFROTATION);
            if (this.ParentGradingFamily != null)
            {
               this.ParentGradingFamily.AddError("DegreesOfRotation", Enums.ErrorMessageEnum.NEGATIVECHILDDEGREEOFROTATION);
            }
         }
         else if (this.DegreesOfRotation >= 360)
         {
            this.AddError("DegreesOfRotation", Enums.ErrorMessageEnum.CHILDDEGREEOFROTATIONGREATERTHAN360);
            if (this.ParentGradingFamily != null)
            {
               this.ParentGradingFamily.AddError("DegreesOfRotation", Enums.ErrorMessageEnum.CHILDDEGREEOFROTATIONGREATERTHAN360);
            }
         }
      }

      /// <summary>
      ///     gets a collection of the errors for the property
      /// </summary>
      /// <param name="propertyName"> Name of Property to get errors for </param>
      /// <returns> An enumerable of the error messages </returns>
      public IEnumerable GetErrors(string propertyName)
      {
         // A null name returns null. A name with no entry also returns null, because TryGetValue
         // overwrites the prepared list with the default value of its out parameter.
         var errorsForName = new List<string>();

         if (propertyName != null)
         {
            this.errorCollection.TryGetValue(propertyName, out errorsForName);
            return errorsForName;
         }
         else
         {
            return null;
         }
      }

      /// <summary>
      ///     Converts ChildFeatureLineWrapper collection to Model collection
      /// </summary>
      /// <param name="wrappers">The ChildFeatureLineWrapper collection</param>
      /// <returns>The converted ChildFeatureLines</returns>
      public static ObservableCollection<ChildFeatureLine> ConvertFromChildFeatureLineWrapperCollectionToModel(ObservableCollection<ChildFeatureLineWrapper> wrappers)
      {
         // Null or empty input gives an empty collection, never null.
         ObservableCollection<ChildFeatureLine> childFeatureLines = new ObservableCollection<ChildFeatureLine>();

         if (wrappers != null && wrappers.Count > 0)
         {
            foreach (var wrapper in wrappers)
            {
               // FilterOptionSettings must not be null. It is copied field by field into a new
               // model object, while TargetLines and TemplateObjects are handed over as the same
               // collection instances the wrapper holds.
               var filterOptionSettings = wrapper.FilterOptionSettings;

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
                  FilterOptionSettings = new FilterOptionSettings
                  {
                     IncludeLayer = filterOptionSettings.IncludeLayer,
                     IncludeLayerDescription = filterOptionSettings.IncludeLayerDescription,
                     IncludeName = filterOptionSettings.IncludeName,
                     IncludeObjectDescription = filterOptionSettings.IncludeObjectDescription,
                     IncludeStyle = filterOptionSettings.IncludeStyle,
                     IncludeSite = filterOptionSettings.IncludeSite,
                     ExcludeLayer = filterOptionSettings.ExcludeLayer,
                     ExcludeLayerDescription = filterOptionSettings.ExcludeLayerDescription,
                     ExcludeName = filterOptionSettings.ExcludeName,
                     ExcludeObjectDescription = filterOptionSettings.ExcludeObjectDescription,
                     ExcludeStyle = filterOptionSettings.ExcludeStyle,
                     ExcludeSite = filterOptionSettings.ExcludeSite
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
                  DegreesOfRotation = wrapper.DegreesOfRotation
               };

               childFeatureLines.Add(childFeatureLine);
            }
         }

         return childFeatureLines;
      }

      /// <summary>
      ///     Converts ChildFeatureLineWrapper to Model
      /// </summary>
      /// <param name="wrapper">The ChildFeatureLineWrapper</param>
      /// <returns>The converted ChildFeatureLine</returns>
      public static ChildFeatureLine ConvertFromChildFeatureLineWrapperToModel(ChildFeatureLineWrapper wrapper)
      {
         // This single-item conversion copies the same filter fields as the collection conversion.
         var filterOptionSettings = wrapper.FilterOptionSettings;

         // Same mapping as the collection converter: the handle collections are shared with the
         // wrapper, and the base point is split into three numbers. It needs non-null
         // FilterOptionSettings.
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
            FilterOptionSettings = new FilterOptionSettings
            {
               IncludeLayer = filterOptionSettings.IncludeLayer,
               IncludeLayerDescription = filterOptionSettings.IncludeLayerDescription,
               IncludeName = filterOptionSettings.IncludeName,
               IncludeObjectDescription = filterOptionSettings.IncludeObjectDescription,
               IncludeStyle = filterOptionSettings.IncludeStyle,
               IncludeSite = filterOptionSettings.IncludeSite,
               ExcludeLayer = filterOptionSettings.ExcludeLayer,
               ExcludeLayerDescription = filterOptionSettings.ExcludeLayerDescription,
               ExcludeName = filterOptionSettings.ExcludeName,
               ExcludeObjectDescription = filterOptionSettings.ExcludeObjectDescription,
               ExcludeStyle = filterOptionSettings.ExcludeStyle,
               ExcludeSite = filterOptionSettings.ExcludeSite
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
            DegreesOfRotation = wrapper.DegreesOfRotation
         };

         return childFeatureLine;
      }

      /// <summary>
      ///     Updates the Child's anchor options
      /// </summary>
      /// <param name="childFeatureLine">the child feature line to update</param>
      public void UpdateAnchorOptions(ChildFeatureLineWrapper childFeatureLine)
      {
         // The current anchor is read before the options are cleared, so it can be restored after
         // the list is rebuilt.
         string anchor = childFeatureLine.Anchor;
         // Re-points this instance at the parent's list, so ParentGradingFamily must be set. The
         // rest of the method works on the argument, which the GradingChildName setter passes as
         // the line itself.
         this.ChildFeatureLines = this.ParentGradingFamily.ChildFeatureLines;
      
         childFeatureLine.AnchorOptions.Clear();
         childFeatureLine.AnchorOptions.Add("None");
         // Options are "None" plus the names of the lines before this one, so a line can anchor
         // only to a line that comes earlier. Example: lines A, B, C give C the options None, A,
         // B, and give A only None. A line missing from the list gets index -1 and only None.
         if (this.ChildFeatureLines.Count > 0)
         {
            int childIndex = this.ChildFeatureLines.IndexOf(childFeatureLine);
            for (int i = 0; i < childIndex; i++)
            {
               childFeatureLine.AnchorOptions.Add(this.ChildFeatureLines[i].GradingChildName);
            }
         }

         // An anchor that is still offered is kept; otherwise the anchor falls back to None.
         // Example: after A is renamed to A2, B's anchor "A" is no longer offered and becomes
         // None.
         if (childFeatureLine.AnchorOptions.Contains(anchor))
         {
                childFeatureLine.Anchor = childFeatureLine.AnchorOptions[childFeatureLine.AnchorOptions.IndexOf(anchor)];
         }
         else
         {
                childFeatureLine.Anchor = childFeatureLine.AnchorOptions.First();
         }
      }

      /// <summary>
      ///     Converts a distance string to double and checks for errors.
      /// </summary>
      /// <param name="value"> The string that is to be converted </param>
      /// <returns> The converted double value </returns>
      private double ConvertDistanceStringToDouble(string value)
      {
         // Old errors are cleared first, so each parse reports only the problems of the new text.
         this.RemoveErrors("DistanceCellValue");
         if (this.ParentGradingFamily != null)
         {
            this.ParentGradingFamily.RemoveErrors("DistanceCellValue");
         }

         // Strips all whitespace first, then the character class drops commas, apostrophes,
         // spaces, percent signs and colons, so "1,250.5 %" becomes "1250.5". An empty or unparsable
         // result is reported as blank and returns zero.
         string distanceString = Regex.Replace(Regex.Replace(value, @"\s+", string.Empty), @"[',' , ' ', '%' ,':']*", string.Empty);

         if (!double.TryParse(distanceString, out _))
         {
            this.AddError("DistanceCellValue", Enums.ErrorMessageEnum.BLANKCHILDDISTANCE);
            if (this.ParentGradingFamily != null)
            {
               this.ParentGradingFamily.AddError("DistanceCellValue", Enums.ErrorMessageEnum.BLANKCHILDDISTANCE);
            }

            return 0;
         }

         // Rounded to two places, so "12.346" gives 12.35. The cleanup keeps the minus sign, and
         // zero or less records an error but is still returned, so "-3" gives -3.
         double distanceValue = Math.Round(double.Parse(distanceString), 2);

         if (distanceValue <= 0)
         {
            this.AddError("DistanceCellValue", Enums.ErrorMessageEnum.LESSTHANZERODISTANCE);
            if (this.ParentGradingFamily != null)
            {
               this.ParentGradingFamily.AddError("DistanceCellValue", Enums.ErrorMessageEnum.LESSTHANZERODISTANCE);
            }
         }

         return distanceValue;
      }

      /// <summary>
      ///     Converts a slope string to double and checks for errors.
      /// </summary>
      /// <param name="value"> The string that is to be converted </param>
      /// <returns> The converted double value </returns>
      private double ConvertSlopeStringToDouble(string value)
      {
         // Clear Errors.
         this.RemoveErrors("SlopeCellValue");
         if (this.ParentGradingFamily != null)
         {
            this.ParentGradingFamily.RemoveErrors("SlopeCellValue");
         }

         double slopePercent = 0;
         string slopeString;

         // The minus sign is taken from the raw text before any cleanup. It is read before the
         // empty check, so the value must not be null.
         bool slopeIsNegative = value.Contains('-');

         // Empty text returns 0 without an error entry.
         if (string.IsNullOrEmpty(value))
         {
            return slopePercent;
         }

         // Ratio form: whitespace, letters, apostrophes, commas and opening brackets are removed,
         // and the second part divided by the first gives the percent, rounded to four places
         // before scaling. Example: "4H:1V" becomes "4:1", and 1 / 4 = 0.25 gives 25; "3:1" gives
         // 0.3333, or 33.33.
         if (value.Contains(':'))
         {
            slopeString = Regex.Replace(value, @"\s+", string.Empty);
            slopeString = Regex.Replace(slopeString, @"[a-zA-Z', ', []*", string.Empty);
            string[] array = slopeString.Split(':');

            // This branch records no error entry. A part that does not parse makes double.Parse
            // throw, and a first part of 0 gives infinity or NaN from the double division.
            double horizontal = double.Parse(array[0]);
            slopePercent = Math.Round(double.Parse(array[1]) / horizontal, 4) * 100;
         }
         else
         {
            // Plain form: the same cleanup as the distance cell, so "-2.5 %" becomes "-2.5".
            slopeString = Regex.Replace(value, @"\s+", string.Empty);
            slopeString = Regex.Replace(slopeString, @"[',' , ' ', '%' ,':']*", string.Empty);

            // Blank text records an error; parsing then fails and 0 is returned. Text that is not
            // blank but still fails to parse also returns 0, without an error entry.
            if (slopeString == string.Empty)
            {
               this.AddError("SlopeCellValue", Enums.ErrorMessageEnum.BLANKCHILDSLOPE);
               if (this.ParentGradingFamily != null)
               {
                  this.ParentGradingFamily.AddError("SlopeCellValue", Enums.ErrorMessageEnum.BLANKCHILDSLOPE);
               }
            }

            bool parsed = double.TryParse(slopeString, out slopePercent);

            if (parsed)
            {
               slopePercent = Math.Round(double.Parse(slopeString), 2);
            }
            else
            {
               return 0; 
            }
         }

         // For the three slope-driven methods, a minus sign anywhere in the raw text makes the
         // result negative. Example: "-4:-1" divides to +25, which becomes -25; for other methods
         // that ratio stays +25.
         if (this.SelectedMethod == MethodSelectionEnum.SlopeAndDistance || this.SelectedMethod == MethodSelectionEnum.SlopeToEnd || this.SelectedMethod == MethodSelectionEnum.SlopeToPolyline)
         {
            if (slopeIsNegative && slopePercent > 0)
            {
               slopePercent = slopePercent * -1.0;
            }
         }

         return slopePercent;
      }

      /// <summary>
      ///     Converts a elevation string to double and checks for errors.
      /// </summary>
      /// <param name="value"> The string that is to be converted </param>
      /// <returns> The converted double value </returns>
      private double ConvertElevationStringToDouble(string value)
      {
         // Clear Errors.
         this.RemoveErrors("ElevationCellValue");
         if (this.ParentGradingFamily != null)
         {
            this.ParentGradingFamily.RemoveErrors("ElevationCellValue");
         }

         double elevationValue = 0;

         // A minus anywhere in the raw text makes a positive parsed result negative.
         bool slopeIsNegative = value.Contains('-');

         string elevationString = Regex.Replace(Regex.Replace(value, @"\s+", string.Empty), @"[',' , ' ', '%' ,':']*", string.Empty);

         // Blank or unparsable text records the blank-elevation error and returns 0. Zero and
         // negative elevations are accepted without an error.
         if (!double.TryParse(elevationString, out _))
         {
            this.AddError("ElevationCellValue", Enums.ErrorMessageEnum.BLANKCHILDELEVATION);
            if (this.ParentGradingFamily != null)
            {
               this.ParentGradingFamily.AddError("ElevationCellValue", Enums.ErrorMessageEnum.BLANKCHILDELEVATION);
            }

            return elevationValue;
         }

          // Rounded to two places.
          elevationValue = Math.Round(double.Parse(elevationString), 2);

         if (slopeIsNegative && elevationValue > 0)
         {
            elevationValue = elevationValue * -1.0;
         }

          return elevationValue;
      }

      /// <summary>
      ///     Converts a degrees of rotation string to double and checks for errors.
      /// </summary>
      /// <param name="value"> The string that is to be converted </param>
      /// <returns> The converted double value </returns>
      private double ConvertDegreesOfRotationStringToDouble(string value)
      {
         // Clear Errors.
         this.RemoveErrors("DegreesOfRotationCellValue");
         if (this.ParentGradingFamily != null)
         {
            this.ParentGradingFamily.RemoveErrors("DegreesOfRotationCellValue");
         }

         double degreesOfRotationValue = 0;           
         // Same cleanup as the other cells, so " 90 " becomes "90".
         string degreesOfRotationString = Regex.Replace(Regex.Replace(value, @"\s+", string.Empty), @"[',' , ' ', '%' ,':']*", string.Empty);

         // Unparsable text records a blank-value error and returns 0.
         if (!double.TryParse(degreesOfRotationString, out _))
         {
            this.AddError("DegreesOfRotationCellValue", "A Degrees of Rotation Value is Blank.");
            if (this.ParentGradingFamily != null)
            {
               this.ParentGradingFamily.AddError("DegreesOfRotationCellValue", "A Degrees of Rotation Value is Blank.");
            }

            return degreesOfRotationValue;
         }

         // Rounded to two places, so "45.678" gives 45.68. Values outside 0 up to but not
         // including 360 record an error and are still returned.
         degreesOfRotationValue = Math.Round(double.Parse(degreesOfRotationString), 2);

         if (degreesOfRotationValue < 0)
         {
            this.AddError("DegreesOfRotationCellValue", Enums.ErrorMessageEnum.NEGATIVECHILDDEGREEOFROTATION);
            if (this.ParentGradingFamily != null)
            {
               this.ParentGradingFamily.AddError("DegreesOfRotationCellValue", Enums.ErrorMessageEnum.NEGATIVECHILDDEGREEOFROTATION);
            }
         }
         else if (degreesOfRotationValue >= 360)
         {
            this.AddError("DegreesOfRotationCellValue", Enums.ErrorMessageEnum.CHILDDEGREEOFROTATIONGREATERTHAN360);
            if (this.ParentGradingFamily != null)
            {
               this.ParentGradingFamily.AddError("DegreesOfRotationCellValue", Enums.ErrorMessageEnum.CHILDDEGREEOFROTATIONGREATERTHAN360);
            }
         }

         return degreesOfRotationValue;
      }

      /// <summary>
      ///     Updates all the lines that will need to be set to have the same format as the default child.
      /// </summary>
      public void UpdateAllMatchDefaultFormats()
      {
         // The first line in the parent's list is the source of the format, so the list must not
         // be empty; the Style setter calls this only when there is more than one line. Each line
         // marked MatchDefault gets the values through its own setters, so each raises its own
         // change notification.
         var defaultChildLine = this.ParentGradingFamily.ChildFeatureLines[0];

         foreach (var childLine in this.ParentGradingFamily.ChildFeatureLines)
         {
            if (childLine.MatchDefault)
            {
               childLine.Style = defaultChildLine.Style;
               childLine.Layer = defaultChildLine.Layer;
               childLine.Site = defaultChildLine.Site;
            }
         }
      }
    }
}
