/*
 * Holds the settings of a grading family and of its stationing as models that Newtonsoft.Json
 * saves and loads, along with AutoCAD handles that point at the surface and feature lines in the
 * drawing. GradingFamily groups the surface, the parent and child feature lines and the breakline,
 * filter, station and grade-existing settings. StationOptionSettings holds the stationing choices:
 * the interval, the vertex flags and the station values for each parent line. Each class has a
 * DeepClone that builds a new instance from the model passed in. GradingFamily.DeepClone calls the
 * nested settings' DeepClone methods through its own instance, so that instance's settings objects
 * must not be null.
 */
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.AutoGrader.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace TELBEZO.CIM.AutoGrader
{
    #region Grading Family
    /// <summary>
    /// With opt-in serialization, only members marked JsonProperty are written or read. Enum
    /// members carrying StringEnumConverter are stored by name, so renaming an enum member stops
    /// saved families from loading that value.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class GradingFamily
    {
        /// <summary>
        /// Every collection and settings object used by DeepClone is created here, so a new
        /// instance can serve as the receiver of DeepClone. DefaultChildLineTemplate,
        /// ParallelConnectingLines, SelectedChildFeatureLines and PerpChildFilterOptionSettings
        /// stay null unless they are assigned or read from JSON.
        /// </summary>
        public GradingFamily()
        {
            SelectedLinesToGradeOption = LinesToGradeEnum.GradeExisting;
            this.BreaklineSettings = new BreaklineSettings();
            this.FilterOptionSettings = new FilterOptionSettings();
            this.ParentFeatureLines = new ObservableCollection<Handle>();
            this.StationOptionSettings = new StationOptionSettings();
            this.GradeExistingSettings = new GradeExistingSettings();
            this.ChildFeatureLines = new ObservableCollection<ChildFeatureLine>();
        }
        [JsonProperty]
        public string FamilyName { get; set; }
        [JsonProperty]
        public Guid FamilyGuid { get; set; }
        [JsonConverter(typeof(StringEnumConverter))]
        [JsonProperty]
        public GradingTypeEnum GradingType { get; set; }
        [JsonProperty]
        public Handle SelectedSurface { get; set; }
        [JsonProperty]
        public string SelectedSurfaceName { get; set; }
        [JsonProperty]
        public BreaklineSettings BreaklineSettings { get; set; }
        [JsonProperty]
        public ObservableCollection<Handle> ParentFeatureLines { get; set; }
        [JsonConverter(typeof(StringEnumConverter))]
        [JsonProperty]
        public FilterSelectionEnum SelectedFilterOption { get; set; }
        [JsonProperty]
        public double MinRange { get; set; }
        [JsonProperty]
        public double MaxRange { get; set; }
        [JsonProperty]
        public FilterOptionSettings FilterOptionSettings { get; set; }
        [JsonConverter(typeof(StringEnumConverter))]
        [JsonProperty]
        public StationingSelectionEnum SelectedStationingOption { get; set; }
        [JsonConverter(typeof(StringEnumConverter))]
        [JsonProperty]
        public LinesToGradeEnum SelectedLinesToGradeOption { get; set; }
        [JsonProperty]
        public ObservableCollection<ChildFeatureLine> ChildFeatureLines { get; set; }
        [JsonConverter(typeof(StringEnumConverter))]
        [JsonProperty]
        public FamilySideSelectionEnum FamilySelectedSideOption { get; set; }
        [JsonProperty]
        public StationOptionSettings StationOptionSettings { get; set; }
        [JsonProperty]
        public GradeExistingSettings GradeExistingSettings { get; set; }
        [JsonProperty]
        public ChildFeatureLine DefaultChildLineTemplate { get; set; }
        [JsonProperty]
        public ObservableCollection<ChildFeatureLine> ParallelConnectingLines { get; set; }
        [JsonProperty]
        public ObservableCollection<Handle> SelectedChildFeatureLines { get; set; }
        [JsonConverter(typeof(StringEnumConverter))]
        [JsonProperty]
        public FilterSelectionEnum SelectedPerpChildFilterOption { get; set; }
        [JsonProperty]
        public FilterOptionSettings PerpChildFilterOptionSettings { get; set; }
        [JsonProperty]
        public bool HasBeenRun { get; set; }

        /// <summary>
        /// The result is built from the model argument, not from this instance. This instance is
        /// only used to reach the DeepClone methods of its settings objects, so a call like
        /// family.DeepClone(family) returns a copy of family.
        /// </summary>
        public GradingFamily DeepClone(GradingFamily model)
        {
            // The copy starts with the constructor's defaults, and every saved property is then
            // overwritten from the model. The new collections the constructor made for
            // ChildFeatureLines and the settings objects are replaced.
            var PropertyBrokenModel = new GradingFamily();
            PropertyBrokenModel.FamilyName = model.FamilyName;
            PropertyBrokenModel.FamilyGuid = model.FamilyGuid;
            PropertyBrokenModel.GradingType = model.GradingType;
            PropertyBrokenModel.SelectedSurface = model.SelectedSurface;
            PropertyBrokenModel.SelectedSurfaceName = model.SelectedSurfaceName;
            PropertyBrokenModel.BreaklineSettings = this.BreaklineSettings.DeepClone(model.BreaklineSettings);
            // Handles are values, so adding them to a new collection gives the copy a parent line
            // list of its own. Adding or removing a parent line on one family leaves the other as
            // it was.
            var ParentFeatureLines = new ObservableCollection<Handle>();
            foreach (var Handle in model.ParentFeatureLines)
            {
                ParentFeatureLines.Add(Handle);
            }
            PropertyBrokenModel.ParentFeatureLines = ParentFeatureLines;
            PropertyBrokenModel.SelectedFilterOption = model.SelectedFilterOption;
            PropertyBrokenModel.MinRange = model.MinRange;
            PropertyBrokenModel.MaxRange = model.MaxRange;
            // The perpendicular child filter settings further down are also cloned through this
            // same FilterOptionSettings instance.
            PropertyBrokenModel.FilterOptionSettings = this.FilterOptionSettings.DeepClone(model.FilterOptionSettings);
            PropertyBrokenModel.SelectedStationingOption = model.SelectedStationingOption;
            PropertyBrokenModel.SelectedLinesToGradeOption = model.SelectedLinesToGradeOption;
            PropertyBrokenModel.FamilySelectedSideOption = model.FamilySelectedSideOption;
            // StationOptionSettings.DeepClone shares its FilterOptionSettings with the model, so
            // two family copies still edit the same station filter object.
            PropertyBrokenModel.StationOptionSettings = this.StationOptionSettings.DeepClone(model.StationOptionSettings);
            PropertyBrokenModel.GradeExistingSettings = this.GradeExistingSettings.DeepClone(model.GradeExistingSettings);
            // The child lines are copied through JSON, as the families are saved, so the copy's
            // lines and their template objects are its own. The default template, the parallel
            // lines and the selected child handles are assigned by reference. The copy and the
            // source see the same collections and the same ChildFeatureLine objects there.
            PropertyBrokenModel.ChildFeatureLines = JsonConvert.DeserializeObject<ObservableCollection<ChildFeatureLine>>(JsonConvert.SerializeObject(model.ChildFeatureLines));
            PropertyBrokenModel.DefaultChildLineTemplate = model.DefaultChildLineTemplate;
            PropertyBrokenModel.ParallelConnectingLines = model.ParallelConnectingLines;
            PropertyBrokenModel.SelectedChildFeatureLines = model.SelectedChildFeatureLines;
            PropertyBrokenModel.SelectedPerpChildFilterOption = model.SelectedPerpChildFilterOption;
            PropertyBrokenModel.PerpChildFilterOptionSettings = this.FilterOptionSettings.DeepClone(model.PerpChildFilterOptionSettings);
            PropertyBrokenModel.HasBeenRun = model.HasBeenRun;

            // Only template insertion families have their TemplateObjects rebuilt. Each child line
            // gets a new collection with the same handles in the same order, and foreach throws if
            // a child's TemplateObjects is null.
            if(PropertyBrokenModel.GradingType == GradingTypeEnum.TemplateInsertion)
            {
                foreach(var childline in PropertyBrokenModel.ChildFeatureLines)
                {
                    var ObjectHandle = new ObservableCollection<Handle>();
                    foreach(var handle in childline.TemplateObjects)
                        ObjectHandle.Add(handle);
                    childline.TemplateObjects = ObjectHandle;
                }
            }
            return PropertyBrokenModel;
        }
    }
    #endregion
    #region Station Option

    [JsonObject(MemberSerialization.OptIn)]
    public class StationOptionSettings
    {
        public StationOptionSettings()
        {
            // Intervals and IgnoreDistance both start at 100 and FuzzFactor at 0.02. DeepClone
            // replaces all three with the model's values.
            Intervals = 100;
            // Vertex flags are looked up by these exact, case-sensitive strings, all ten starting
            // as false. A key spelled differently elsewhere would add a separate flag rather than
            // set one of these.
            Vertices = new Dictionary<string, bool>()
            {
                {"Child", false },
                {"Parent", false },
                {"Surface", false },
                {"2D Existing", false },
                {"3D Existing", false },
                {"Catch Basin", false },
                {"Manhole", false },
                {"Other", false },
                {"Text", false },
                {"Blocks", false }
            };
            ParentLineStationObjects = new ObservableCollection<ParentLineStationObject>();
            IgnoreDistance = 100;
            FuzzFactor = 0.02;
            FilterOptionSettings = new FilterOptionSettings();
        }
        [JsonProperty]
        public double Intervals { get; set; }
        [JsonProperty]
        public Dictionary<string, bool> Vertices { get; set; }
        [JsonProperty]
        public ObservableCollection<ParentLineStationObject> ParentLineStationObjects { get; set; }
        [JsonProperty]
        public bool AddStationsAtIntersections { get; set; }
        [JsonProperty]
        public bool AddStationsBetweenLines { get; set; }
        [JsonProperty]
        public bool IgnoreWhenExceeds { get; set; }
        [JsonProperty]
        public double IgnoreDistance { get; set; }
        [JsonProperty]
        public double FuzzFactor { get; set; }
        [JsonProperty]
        public FilterOptionSettings FilterOptionSettings { get; set; }

        /// <summary>
        /// Returns a new instance built from the given model. Station objects and their value lists
        /// and Vertices are rebuilt, while FilterOptionSettings is shared with the model.
        /// </summary>
        public StationOptionSettings DeepClone(StationOptionSettings model)
        {
            // The FilterOptionSettings that this constructor creates is later replaced by the
            // model's own instance.
            var _PropertyBrokenModel = new StationOptionSettings();
            var ParentLineStationObjects = new ObservableCollection<ParentLineStationObject>();
            // Station objects are copied in the model's order. Each StationValues and
            // CalculatedStationValues list is copied element by element into a new collection, so
            // editing a copied station value does not change the model's. A null value list throws
            // here.
            foreach (var ParentLineStationObject in model.ParentLineStationObjects)
            {
                var StationValues = new ObservableCollection<double>();
                foreach (var value in ParentLineStationObject.StationValues)
                {
                    StationValues.Add(value);
                }
                var CalculatedStationValues = new ObservableCollection<double>();
                foreach (var value in ParentLineStationObject.CalculatedStationValues)
                {
                    CalculatedStationValues.Add(value);
                }
                // Only the seven properties listed in this initializer are carried over. Any other
                // property of ParentLineStationObject keeps the default it gets on construction.
                var _ParentLineStationObject = new ParentLineStationObject()
                {
                    DisplayName = ParentLineStationObject.DisplayName,
                    IsSelected = ParentLineStationObject.IsSelected,
                    ParentLineDisplayName = ParentLineStationObject.ParentLineDisplayName,
                    ParentLineHandle = ParentLineStationObject.ParentLineHandle,
                    StationFormat = ParentLineStationObject.StationFormat,
                    StationValues = StationValues,
                    CalculatedStationValues = CalculatedStationValues
                };
                ParentLineStationObjects.Add(_ParentLineStationObject);
            }
            _PropertyBrokenModel.Intervals = model.Intervals;
            // The Vertices dictionary is copied, so toggling a vertex flag on one copy leaves the
            // other as it was.
            _PropertyBrokenModel.Vertices = new Dictionary<string, bool>(model.Vertices);
            _PropertyBrokenModel.ParentLineStationObjects = ParentLineStationObjects;
            _PropertyBrokenModel.AddStationsAtIntersections = model.AddStationsAtIntersections;
            _PropertyBrokenModel.AddStationsBetweenLines = model.AddStationsBetweenLines;
            _PropertyBrokenModel.IgnoreWhenExceeds = model.IgnoreWhenExceeds;
            _PropertyBrokenModel.IgnoreDistance = model.IgnoreDistance;
            _PropertyBrokenModel.FuzzFactor = model.FuzzFactor;
            // Changing the filter on the copy also changes it on the model, because both refer to
            // this one object.
            _PropertyBrokenModel.FilterOptionSettings = model.FilterOptionSettings;
            return _PropertyBrokenModel;
        }
    }
    #endregion
}
