/*
 * Keeps the stationing options for a family's parent lines and saves them as JSON. These are an
 * interval, which defaults to 100, and a starting value, which defaults to negative infinity. They
 * also include a set of vertex-type flags, all off at first, and station objects per parent line
 * with their entered and calculated station values. The rest are intersection and between-line
 * options, an ignore distance of 100, a fuzz factor of 0.02 and filter settings. DeepClone copies
 * each station object and its value lists, gives the copy its own vertex dictionary, and shares
 * both filter objects with the original.
 */
using TELBEZO.C3D.Shared.Classes;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;

namespace TELBEZO.CIM.AutoGrader
{
    [JsonObject, Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class StationOptionSettings
    {
        [JsonProperty]
        public double Intervals { get; set; } = 100;
        [JsonProperty]
        public double IncrementFrom { get; set; } = double.NegativeInfinity;
        /// <summary>
        /// Keys are display text, and each value says whether stations are added at that kind of
        /// vertex; all twelve start as false.
        /// </summary>
        [JsonProperty]
        public Dictionary<string, bool> Vertices { get; set; } = new Dictionary<string, bool>()
            {
                {"Point of Intersection", false },
                {"Through Points", false },
                {"Begin of Object", false },
                {"End of Object", false },
                {"Point of Curvature", false },
                {"Point of Tangency", false },
                {"Point of Compound Curvature", false },
                {"Point of Reverse Curvature", false},
                {"High Points", false },
                {"Low Points", false },
                {"Curve Mid Points", false },
                {"Line Mid Points", false }
            };
        [JsonProperty]
        public ObservableCollection<ParentLineStationObject> ParentLineStationObjects { get; set; } = new ObservableCollection<ParentLineStationObject>();
        [JsonProperty]
        public bool AddStationsAtIntersections { get; set; }
        [JsonProperty]
        public bool AddStationsBetweenLines { get; set; }
        /// <summary>
        /// Works together with IgnoreDistance, which defaults to 100.
        /// </summary>
        [JsonProperty]
        public bool IgnoreWhenExceeds { get; set; }
        [JsonProperty]
        public double IgnoreDistance { get; set; } = 100;
        [JsonProperty]
        public double FuzzFactor { get; set; } = 0.02;
        [JsonProperty]
        public FilterSettings FilterSettings { get; set; } = new FilterSettings();
        /// <summary>
        /// Unlike FilterSettings, this has no initializer, so it is null on a new object until it
        /// is assigned or read from JSON.
        /// </summary>
        [JsonProperty]
        public FilterOptionSettings FilterOptionSettings { get; set; }

        /// <summary>
        /// Builds the copy from model and ignores the instance it is called on.
        /// </summary>
        public StationOptionSettings DeepClone(StationOptionSettings model)
        {
            var newModel = new StationOptionSettings();

            var stationObjects = new ObservableCollection<ParentLineStationObject>();
            foreach (ParentLineStationObject stationObject in model.ParentLineStationObjects)
            {
                // Both value lists are rebuilt element by element, so editing stations on the copy
                // leaves the original's lists unchanged.
                var stationObjectStationValues = new ObservableCollection<double>();
                foreach (double value in stationObject.StationValues)
                {
                    stationObjectStationValues.Add(value);
                }
                var stationObjectCalculatedStationValues = new ObservableCollection<double>();
                foreach (double value in stationObject.CalculatedStationValues)
                {
                    stationObjectCalculatedStationValues.Add(value);
                }
                var newStationObject = new ParentLineStationObject
                {
                    DisplayName = stationObject.DisplayName,
                    IsSelected = stationObject.IsSelected,
                    ParentLineDisplayName = stationObject.ParentLineDisplayName,
                    ParentLineHandle = stationObject.ParentLineHandle,
                    StationFormat = stationObject.StationFormat,
                    StationValues = stationObjectStationValues,
                    CalculatedStationValues = stationObjectCalculatedStationValues
                };

                stationObjects.Add(newStationObject);
            }

            newModel.Intervals = model.Intervals;
            newModel.IncrementFrom = model.IncrementFrom;
            // A new dictionary with the same pairs, so toggling a vertex type on the copy leaves
            // the original's flags as they were.
            newModel.Vertices = new Dictionary<string, bool>(model.Vertices);
            newModel.ParentLineStationObjects = stationObjects;
            newModel.AddStationsAtIntersections = model.AddStationsAtIntersections;
            newModel.AddStationsBetweenLines = model.AddStationsBetweenLines;
            newModel.IgnoreWhenExceeds = model.IgnoreWhenExceeds;
            newModel.IgnoreDistance = model.IgnoreDistance;
            newModel.FuzzFactor = model.FuzzFactor;
            // Both filter objects are assigned by reference and stay shared between the copy and
            // the original.
            newModel.FilterSettings = model.FilterSettings;
            newModel.FilterOptionSettings = model.FilterOptionSettings;
            return newModel;
        }
    }
}
