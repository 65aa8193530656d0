/*
 * Holds station-placement options that are serialized with Json.NET. These cover interval spacing,
 * a starting increment, vertex-type toggles keyed by resource strings, per-parent-line station
 * lists, options for intersections and for the space between lines, an ignore distance, a fuzz
 * factor and filter settings. DeepClone builds a copy of a given model in which the parent-line
 * list, each entry's two station-value collections and the vertex dictionary are rebuilt. The two
 * filter objects stay shared with the source.
 */
using TELBEZO.C3D.Shared.Classes;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;

namespace TELBEZO.CIM.AutoGrader
{
    [JsonObject]
    public class StationOptionSettings
    {
        [JsonProperty()]
        public double Intervals { get; set; } = 100.0;
        /// <summary>
        /// Defaults to negative infinity rather than zero.
        /// </summary>
        [JsonProperty()]
        public double IncrementFrom { get; set; } = double.NegativeInfinity;
        /// <summary>
        /// Every key starts as false. Because the keys are looked up from resources, the collection
        /// initializer's Add would throw on construction if two lookups returned the same text.
        /// </summary>
        [JsonProperty()]
        public Dictionary<string, bool> Vertices { get; set; } = new Dictionary<string, bool> { { Commands.GetResourceString("CIM_SmartPlot_VPI"), false }, { Commands.GetResourceString("CIM_SmartPlot_VPC"), false },
            { Commands.GetResourceString("CIM_SmartPlot_PT"), false }, { Commands.GetResourceString("Smart_Plot_PRC"), false }, { Commands.GetResourceString("CIM_SmartPlot_VClip_In"), false },
            { Commands.GetResourceString("CIM_SmartPlot_VClip_Out"), false }, { Commands.GetResourceString("CIM_SmartPlot_FMin"), false }, { Commands.GetResourceString("CIM_SmartPlot_FMax"), false },
            { Commands.GetResourceString("CIM_SmartPlot_FCalc"), false }, { Commands.GetResourceString("CIM_SmartPlot_IntervalString"), false }, { Commands.GetResourceString("CIM_SmartPlot_Breaklines"), false },
        };
        [JsonProperty()]
        public ObservableCollection<ParentLineStationObject> ParentLineStationObjects { get; set; } = new ObservableCollection<ParentLineStationObject>();
        [JsonProperty()]
        public bool AddStationsAtIntersections { get; set; }
        [JsonProperty()]
        public bool AddStationsBetweenLines { get; set; }
        [JsonProperty()]
        public bool IgnoreWhenExceeds { get; set; }
        [JsonProperty()]
        public double IgnoreDistance { get; set; } = 100.0;
        [JsonProperty()]
        public double FuzzFactor { get; set; } = .02;
        /// <summary>
        /// Has no initializer, so it stays null until it is assigned or deserialized, unlike
        /// FilterSettings below.
        /// </summary>
        [JsonProperty()]
        public FilterOptionSettings FilterOptionSettings { get; set; }
        [JsonProperty()]
        public FilterSettings FilterSettings { get; set; } = new FilterSettings();

        /// <summary>
        /// Copies from the model argument, not from the instance it is called on, and returns a new
        /// object. A null model, or a null ParentLineStationObjects on it, throws at the loop.
        /// </summary>
        public StationOptionSettings DeepClone(StationOptionSettings model)
        {
            StationOptionSettings stationOptionSettings = new StationOptionSettings();
            ObservableCollection<ParentLineStationObject> observableCollection = new ObservableCollection<ParentLineStationObject>();

            // because this collection has reference objects inside it requires special attention
            foreach (ParentLineStationObject item in model.ParentLineStationObjects)
            {
                // The station values are doubles, so adding each one to a new collection leaves
                // the copy with no shared list.
                ObservableCollection<double> oc = new ObservableCollection<double>();
                foreach (double d in item.StationValues)
                {
                    oc.Add(d);
                }

                ObservableCollection<double> oc2 = new ObservableCollection<double>();
                foreach (double d in item.CalculatedStationValues)
                {
                    oc2.Add(d);
                }
                // Only these seven properties are carried into the new entry; everything else
                // comes from the new object's own initialization.
                ParentLineStationObject plso = new ParentLineStationObject()
                {
                    DisplayName = item.DisplayName,
                    IsSelected = item.IsSelected,
                    ParentLineDisplayName = item.ParentLineDisplayName,
                    ParentLineHandle = item.ParentLineHandle,
                    StationFormat = item.StationFormat,
                    StationValues = oc,
                    CalculatedStationValues = oc2
                };
                observableCollection.Add(plso);
            }

            // Scalar options are value types, so plain assignment already separates them from the
            // source.
            stationOptionSettings.Intervals = model.Intervals;
            stationOptionSettings.IncrementFrom = model.IncrementFrom;
            // The dictionary is copied, so toggling a vertex on the copy leaves the source as it
            // was.
            stationOptionSettings.Vertices = new Dictionary<string, bool>(model.Vertices);

            // The rebuilt list replaces the empty collection the constructor created.
            stationOptionSettings.ParentLineStationObjects = observableCollection;
            stationOptionSettings.AddStationsAtIntersections = model.AddStationsAtIntersections;
            stationOptionSettings.AddStationsBetweenLines = model.AddStationsBetweenLines;
            stationOptionSettings.IgnoreWhenExceeds = model.IgnoreWhenExceeds;
            stationOptionSettings.IgnoreDistance = model.IgnoreDistance;
            stationOptionSettings.FuzzFactor = model.FuzzFactor;
            // Filter settings and filter option settings are shared by reference.
            stationOptionSettings.FilterSettings = model.FilterSettings;
            // Like FilterSettings, this is shared, so a change to either filter object on the copy
            // is visible through the source.
            stationOptionSettings.FilterOptionSettings = model.FilterOptionSettings;
            return stationOptionSettings;
        }
    }
}
