/*
 * Describes one saved grading family as JSON: its name, GUID, grading type, target surface, parent
 * feature line handles with filter options, stationing and grade-existing options, child lines and
 * perpendicular-line filters, and whether and when it has run. The constructor creates the
 * breakline, filter, station and grade-existing settings objects and empty parent and child line
 * collections. It leaves FilterOptionSettings, the ribbon option members and the perpendicular
 * filter members null until they are set. DeepClone produces a copy from a given family, with some
 * nested objects copied and others shared.
 */
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.C3D.Shared.Classes;
using TELBEZO.CIM.AutoGrader.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.ObjectModel;
using System.Reflection;

namespace TELBEZO.CIM.AutoGrader
{
    [JsonObject, Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class GradingFamily
    {
        public GradingFamily()
        {
            BreaklineSettings = new BreaklineSettings();
            FilterSettings = new FilterSettings();
            ParentFeatureLines = new ObservableCollection<Handle>();
            StationOptionSettings = new StationOptionSettings();
            GradeExistingSettings = new GradeExistingSettings();
            ChildFeatureLines = new ObservableCollection<ChildFeatureLine>();

        }

        /// <summary>
        /// The enum-typed properties of this class are written as names through
        /// StringEnumConverter.
        /// </summary>
        [JsonProperty]
        public string FamilyName { get; set; }
        [JsonProperty]
        public Guid FamilyGuid { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(StringEnumConverter))]
        public GradingTypeEnum GradingType { get; set; }
        /// <summary>
        /// The surface is stored both as a drawing handle and by name.
        /// </summary>
        [JsonProperty]
        public Handle SelectedSurface { get; set; }
        [JsonProperty]
        public string SelectedSurfaceName { get; set; }
        [JsonProperty]
        public BreaklineSettings BreaklineSettings { get; set; }

        #region Parent Feature Lines
        /// <summary>
        /// Parent feature lines are stored by drawing handle, not as live objects.
        /// </summary>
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
        public FilterSettings FilterSettings { get; set; }
        #endregion

        #region Station Options
        [JsonProperty]
        [JsonConverter(typeof(StringEnumConverter))]
        public StationingSelectionEnum SelectedStationingOption { get; set; }
        #endregion

        #region Child Feature Lines
        [JsonProperty]
        public ObservableCollection<ChildFeatureLine> ChildFeatureLines { get; set; }
        /// <summary>
        /// The count is held as a double.
        /// </summary>
        [JsonProperty]
        public double LinesToCreateCount { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(StringEnumConverter))]
        public FamilySideSelectionEnum FamilySelectedSideOption { get; set; }
        #endregion

        #region Child Line Type Options
        /// <summary>
        /// Defaults to grading existing lines.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(StringEnumConverter))]
        public LinesToGradeEnum SelectedLinesToGradeOption { get; set; } = LinesToGradeEnum.GradeExisting;
        /// <summary>
        /// Defaults to true.
        /// </summary>
        [JsonProperty]
        public bool AddParentLinesToSurface { get; set; } = true;
        #endregion

        #region Station Options
        [JsonProperty]
        public StationOptionSettings StationOptionSettings { get; set; }

        #endregion

        #region Grade Existing
        [JsonProperty]
        public GradeExistingSettings GradeExistingSettings { get; set; }

        #endregion

        #region Ribbon Options

        [JsonProperty]
        public ChildFeatureLine DefaultChildLineTemplate { get; set; }
        [JsonProperty]
        public ObservableCollection<ChildFeatureLine> ParallelConnectingLines { get; set; }
        [JsonProperty]
        public ObservableCollection<Handle> SelectedChildFeatureLines { get; set; }

        #endregion

        #region Perp Line Options
        [JsonProperty]
        [JsonConverter(typeof(StringEnumConverter))]
        public FilterSelectionEnum SelectedPerpChildFilterOption { get; set; }
        [JsonProperty]
        public FilterOptionSettings PerpChildFilterOptionSettings { get; set; }
        public FilterSettings PerpChildFilterSettings { get; set; }
        [JsonProperty]
        public bool HasBeenRun { get; set; }
        [JsonProperty]
        public string LastRun { get; set; }
        #endregion

        /// <summary>
        /// Reads only from model, apart from calling DeepClone on this instance's settings objects,
        /// and those DeepClone methods copy from their argument. The parent handle list, child
        /// lines, station and grade-existing settings, breakline settings and template object lists
        /// get new containers. FilterOptionSettings, PerpChildFilterOptionSettings,
        /// DefaultChildLineTemplate, ParallelConnectingLines and SelectedChildFeatureLines are
        /// assigned by reference, so edits to them through the copy reach the original. The filter
        /// settings go through their own Clone.
        /// </summary>
        public GradingFamily DeepClone(GradingFamily model)
        {
            GradingFamily newModel = new GradingFamily
            {
                FamilyName = model.FamilyName,
                FamilyGuid = model.FamilyGuid,
                GradingType = model.GradingType,
                SelectedSurface = model.SelectedSurface,
                SelectedSurfaceName = model.SelectedSurfaceName,
                BreaklineSettings = BreaklineSettings.DeepClone(model.BreaklineSettings),
            };

            //parent feature lines
            var parentLines = new ObservableCollection<Handle>();
            // The handles are added to a new collection, so adding or removing parent lines on the
            // copy leaves the original list unchanged.
            foreach (Handle parentLine in model.ParentFeatureLines)
            {
                parentLines.Add(parentLine);
            }
            newModel.ParentFeatureLines = parentLines;
            newModel.SelectedFilterOption = model.SelectedFilterOption;
            newModel.MinRange = model.MinRange;
            newModel.MaxRange = model.MaxRange;
            newModel.FilterOptionSettings = model.FilterOptionSettings;
            newModel.FilterSettings = model.FilterSettings.Clone();

            newModel.SelectedStationingOption = model.SelectedStationingOption;
            newModel.SelectedLinesToGradeOption = model.SelectedLinesToGradeOption;
            newModel.FamilySelectedSideOption = model.FamilySelectedSideOption;
            newModel.StationOptionSettings = StationOptionSettings.DeepClone(model.StationOptionSettings);
            newModel.GradeExistingSettings = GradeExistingSettings.DeepClone(model.GradeExistingSettings);

            // The child lines are copied through JSON, as the families are saved, so the copy's
            // lines and their target lines and template objects are its own.
            newModel.ChildFeatureLines = JsonConvert.DeserializeObject<ObservableCollection<ChildFeatureLine>>(JsonConvert.SerializeObject(model.ChildFeatureLines));
            newModel.LinesToCreateCount = model.LinesToCreateCount;
            newModel.DefaultChildLineTemplate = model.DefaultChildLineTemplate;
            newModel.ParallelConnectingLines = model.ParallelConnectingLines;
            newModel.SelectedChildFeatureLines = model.SelectedChildFeatureLines;
            newModel.SelectedPerpChildFilterOption = model.SelectedPerpChildFilterOption;
            newModel.PerpChildFilterOptionSettings = model.PerpChildFilterOptionSettings;
            newModel.PerpChildFilterSettings = model.PerpChildFilterSettings.Clone();
            newModel.HasBeenRun = model.HasBeenRun;
            newModel.LastRun = model.LastRun;
            newModel.AddParentLinesToSurface = model.AddParentLinesToSurface;
            // For template insertion families, each child line's TemplateObjects is moved into a
            // new collection with the same handles in the same order.
            if (newModel.GradingType == GradingTypeEnum.TemplateInsertion)
            {
                foreach (ChildFeatureLine childLine in newModel.ChildFeatureLines)
                {
                    var childObjectHandles = new ObservableCollection<Handle>();
                    foreach (Handle handle in childLine.TemplateObjects)
                    {
                        childObjectHandles.Add(handle);
                    }
                    childLine.TemplateObjects = childObjectHandles;
                }
            }
            return newModel;
        }
    }
}
