using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using System;
using TELBEZO.C3D.Shared.Classes;
using TELBEZO.C3D.Shared.Methods;
using TELBEZO.CIM.AutoGrader.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Collections.ObjectModel;

namespace TELBEZO.CIM.AutoGrader
{
    /// <summary>
    /// When adding new fields, make sure to update the DeepClone() method also.
    /// If adding new classes, make sure those new classes are updated in this class DeepClone() method as well.
    /// </summary>
    [JsonObject]
    public class GradingFamily
    {

        public GradingFamily()
        {
            // A new family starts by grading existing lines and adding its parent lines to the
            // surface.
            SelectedLinesToGradeOption = LinesToGradeEnum.GradeExisting;
            AddParentLinesToSurface = true;

            // Every settings object and collection created here is non-null after construction.
            // ParallelConnectingLines, SelectedChildFeatureLines, DefaultChildLineTemplate and
            // PerpChildFilterSettings are not created here and stay null until set.
            BreaklineSettings = new BreaklineSettings();
            FilterSettings = new FilterSettings();
            ParentFeatureLines = new ObservableCollection<Handle>();
            StationOptionSettings = new StationOptionSettings();
            GradeExistingSettings = new GradeExistingSettings();
            ChildFeatureLines = new ObservableCollection<ChildFeatureLine>();
        }

        [JsonProperty]
        public string FamilyName { get; set; }

        [JsonProperty]
        public Guid FamilyGuid { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(StringEnumConverter))]
        public GradingTypeEnum GradingType { get; set; }

        [JsonProperty]
        public Handle SelectedSurface { get; set; }

        [JsonProperty]
        public string SelectedSurfaceName { get; set; }

        [JsonProperty]
        public BreaklineSettings BreaklineSettings { get; set; }

        [JsonProperty]
        public ObservableCollection<Handle> ParentFeatureLines { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(StringEnumConverter))]
        public FilterSelectionEnum SelectedFilterOption { get; set; }

        [JsonProperty]
        public double MinRange { get; set; }

        [JsonProperty]
        public double MaxRange { get; set; }

        [JsonProperty]
        public FilterOptionSettings FilterOptionSettings { get; set; }


        /// <summary>
        /// used to store all the filter setttings. min, max, layer, geometry. replaces whats above
        /// </summary>
        public FilterSettings FilterSettings { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(StringEnumConverter))]
        public StationingSelectionEnum SelectedStationingOption { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(StringEnumConverter))]
        public LinesToGradeEnum SelectedLinesToGradeOption { get; set; }

        /// <summary>
        /// This is the list of our Number(s) features lines. If the generate option equals "Specified
        /// Amount", it will have just one line in this list. 
        /// </summary>
        [JsonProperty]
        public ObservableCollection<ChildFeatureLine> ChildFeatureLines { get; set; }

        /// <summary>
        /// Calculated
        /// </summary>
        [JsonProperty]
        public double LinesToCreateCount { get; set; }


        [JsonProperty]
        [JsonConverter(typeof(StringEnumConverter))]
        public FamilySideSelectionEnum FamilySelectedSideOption { get; set; }

        [JsonProperty]
        public StationOptionSettings StationOptionSettings { get; set; }

        [JsonProperty]
        public GradeExistingSettings GradeExistingSettings { get; set; }

        /// <summary>
        /// All parent families get a default child line template so that when a user requests a new
        /// child line to be added interactively to the list for a single family the properties can be
        /// copied
        /// </summary>
        [JsonProperty]
        public ChildFeatureLine DefaultChildLineTemplate { get; set; }


        [JsonProperty]
        public ObservableCollection<ChildFeatureLine> ParallelConnectingLines { get; set; }

        [JsonProperty]
        public ObservableCollection<Handle> SelectedChildFeatureLines { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(StringEnumConverter))]
        public FilterSelectionEnum SelectedPerpChildFilterOption { get; set; }

        [JsonProperty]
        public FilterOptionSettings PerpChildFilterOptionSettings { get; set; }

        /// <summary>
        /// used to store all the filter setttings. min, max, layer, geometry. replaces whats above
        /// </summary>
        public FilterSettings PerpChildFilterSettings { get; set; }

        [JsonProperty]
        public bool HasBeenRun { get; set; } = false;

        [JsonProperty]
        public string LastRun { get; set; }

        /// <summary>
        /// The constructor also sets this to true, so both paths agree on the default.
        /// </summary>
        [JsonProperty]
        public bool AddParentLinesToSurface { get; set; } = true;

        /// <summary>
        /// This method creates a deep clone of the given family which avoids a lot of cross references and
        /// makes the method(s) calling this instance independent of the overall list.
        /// When adding new fields you must update this method.
        /// </summary>
        public GradingFamily DeepClone(GradingFamily model)
        {
            // Fields are copied straight from the model, so the model must have non-null
            // ParentFeatureLines and FilterSettings, or this method throws.
            var deepCopy = new GradingFamily
            {
                FamilyName = model.FamilyName,
                FamilyGuid = model.FamilyGuid,
                GradingType = model.GradingType,
                SelectedSurface = model.SelectedSurface,
                SelectedSurfaceName = model.SelectedSurfaceName,
                BreaklineSettings = this.BreaklineSettings.DeepClone(model.BreaklineSettings),
                FilterOptionSettings = model.FilterOptionSettings,
                PerpChildFilterOptionSettings = model.PerpChildFilterOptionSettings,
            };

            // A new collection holding the same handles. Adding to or removing from the copy's
            // list leaves the model's list unchanged.
            var handles = new ObservableCollection<Handle>();
            foreach (var obj in model.ParentFeatureLines)
            {
                handles.Add(obj);
            }
            deepCopy.ParentFeatureLines = handles;

            deepCopy.SelectedFilterOption = model.SelectedFilterOption;
            deepCopy.MinRange = model.MinRange;
            deepCopy.MaxRange = model.MaxRange;
            // FilterSettings has no JsonProperty attribute. It is still written, because
            // JsonObject with no member setting serializes every public property.
            deepCopy.FilterSettings = model.FilterSettings.Clone();
            deepCopy.SelectedStationingOption = model.SelectedStationingOption;
            deepCopy.SelectedLinesToGradeOption = model.SelectedLinesToGradeOption;
            deepCopy.FamilySelectedSideOption = model.FamilySelectedSideOption;

            // As with BreaklineSettings, this instance's StationOptionSettings and
            // GradeExistingSettings must be non-null for these calls.
            deepCopy.StationOptionSettings = this.StationOptionSettings.DeepClone(model.StationOptionSettings);

            deepCopy.GradeExistingSettings = this.GradeExistingSettings.DeepClone(model.GradeExistingSettings);

            // The child lines are copied through JSON, as the families are saved, so the copy's
            // lines and their target lines and template objects are its own. The other collections
            // and the template are assigned, not copied, so the copy and the model hold the same
            // instances.
            deepCopy.ChildFeatureLines = JsonConvert.DeserializeObject<ObservableCollection<ChildFeatureLine>>(JsonConvert.SerializeObject(model.ChildFeatureLines));
            deepCopy.LinesToCreateCount = model.LinesToCreateCount;
            deepCopy.DefaultChildLineTemplate = model.DefaultChildLineTemplate;
            deepCopy.ParallelConnectingLines = model.ParallelConnectingLines;
            deepCopy.SelectedChildFeatureLines = model.SelectedChildFeatureLines;
            deepCopy.SelectedPerpChildFilterOption = model.SelectedPerpChildFilterOption;
            // Stays null if the model's PerpChildFilterSettings is null. That is the state a family is
            // in straight after construction.
            deepCopy.PerpChildFilterSettings = model.PerpChildFilterSettings?.Clone();
            deepCopy.HasBeenRun = model.HasBeenRun;
            deepCopy.LastRun = model.LastRun;
            deepCopy.AddParentLinesToSurface = model.AddParentLinesToSurface;

            //clone the template lines last
            if (deepCopy.GradingType == GradingTypeEnum.TemplateInsertion)
            {
                // This loops over the copy's own ChildFeatureLines, so the model's lines keep
                // their collections.
                foreach (var line in deepCopy.ChildFeatureLines)
                {
                    var objs = new ObservableCollection<Handle>();
                    foreach (var ob in line.TemplateObjects)
                    {
                        objs.Add(ob);
                    }
                    // Each line gets a new collection holding the same handles, so later edits to
                    // one list no longer change the other.
                    line.TemplateObjects = objs;
                }
            }


            return deepCopy;
        }

    }
}
