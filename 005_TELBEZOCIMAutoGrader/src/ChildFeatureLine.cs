/*
 * Describes how one child feature line is built from its parent: the method, side, slope, distance
 * and elevation inputs, targets, naming and styling, filters, and template placement, with a
 * nested DaylightFrequencySettings. Both classes are saved as JSON as part of a grading family.
 * Reference-type members have no initializers, so they stay null unless they are set or present in
 * the JSON. When families load, FamilyDataProvider moves FilterOptionSettings into FilterSettings
 * for the TargetFeatureLines and SlopeToPolyline methods, then sets it to null.
 */
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.C3D.Shared.Classes;
using TELBEZO.CIM.AutoGrader.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Collections.ObjectModel;
using System.Reflection;

namespace TELBEZO.CIM.AutoGrader
{
    [JsonObject, Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class ChildFeatureLine
    {
        // Naming
        [JsonProperty]
        public string GradingChildName { get; set; }

        // Method
        [JsonProperty, JsonConverter(typeof(StringEnumConverter))]
        public MethodSelectionEnum SelectedMethod { get; set; }

        [JsonProperty, JsonConverter(typeof(StringEnumConverter))]
        public ChildSideSelectionEnum SelectedSide { get; set; }

        [JsonProperty]
        public double Slope { get; set; }

        [JsonProperty]
        public double SlopeFromStart { get; set; }

        [JsonProperty]
        public double SlopeFromEnd { get; set; }

        /// <summary>
        /// Defaults to 10, which also matches LineDistanceValue and CurveDistanceValue in the
        /// daylight settings.
        /// </summary>
        [JsonProperty]
        public double Distance { get; set; } = 10;

        [JsonProperty]
        public double Elevation { get; set; }

        /// <summary>
        /// The handle and the name are saved separately, and nothing in this class keeps them
        /// consistent.
        /// </summary>
        [JsonProperty]
        public Handle SelectedSurface { get; set; }

        [JsonProperty]
        public string SelectedSurfaceName { get; set; }

        // Daylight frequency settings
        [JsonProperty]
        public DaylightFrequencySettings DaylightFrequencySettings { get; set; }

        // Target option
        [JsonProperty]
        public bool MatchDefault { get; set; } = true;

        [JsonProperty]
        public string Style { get; set; }

        [JsonProperty]
        public string Layer { get; set; }

        [JsonProperty]
        public string Site { get; set; }

        /// <summary>
        /// The enum type name is used as spelled.
        /// </summary>
        [JsonProperty, JsonConverter(typeof(StringEnumConverter))]
        public NamingConvetionEnum SelectedNamingConvention { get; set; }

        [JsonProperty]
        public string CustomName { get; set; }

        [JsonProperty]
        public string Anchor { get; set; }

        [JsonProperty]
        public bool AddToSurface { get; set; } = true;

        [JsonProperty]
        public bool CreateParallelLine { get; set; }

        /// <summary>
        /// During loading, an empty Handle (equal to new Handle()) here is the condition under
        /// which TargetLines are copied into FilterSettings.ManuallySelectedObjects.
        /// </summary>
        [JsonProperty]
        public Handle SelectedTargetSetting { get; set; }

        /// <summary>
        /// Older filter format; after loading converts it into FilterSettings, it is left null.
        /// </summary>
        [JsonProperty]
        public FilterOptionSettings FilterOptionSettings { get; set; }

        [JsonProperty] 
        public FilterSettings FilterSettings { get; set; }

        /// <summary>
        /// Handles of the selected target lines; the loader copies them into the manual selection
        /// when no target setting handle is set.
        /// </summary>
        [JsonProperty]
        public ObservableCollection<Handle> TargetLines { get; set; }

        // Slope to surface
        [JsonProperty]
        public string ElevationSite { get; set; } = "All sites";

        // Template objects
        [JsonProperty]
        public ObservableCollection<Handle> TemplateObjects { get; set; }

        [JsonProperty]
        public double BasePointX { get; set; }

        [JsonProperty]
        public double BasePointY { get; set; }

        [JsonProperty]
        public double BasePointZ { get; set; }

        [JsonProperty]
        public double DegreesOfRotation { get; set; }

        /// <summary>
        /// Serialized by name like the other enums, so renaming a member affects stored JSON.
        /// </summary>
        [JsonProperty, JsonConverter(typeof(StringEnumConverter))]
        public CalculateElevationFromEnum SelectedCalculateElevationFrom { get; set; }
    }

    /// <summary>
    /// Controls where daylight points are inserted. The line, curve, bend and split options start
    /// enabled, while triangle crossing and AddTargetAsBreakline start disabled.
    /// </summary>
    [JsonObject, Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class DaylightFrequencySettings
    {
        // options
        // linear 
        [JsonProperty]
        public bool InsertAlongLine { get; set; } = true;

        [JsonProperty]
        public double LineDistanceValue { get; set; } = 10;

        // curve
        [JsonProperty]
        public bool InsertAlongCurve { get; set; } = true;

        /// <summary>
        /// Defaults to Distance; both CurveDistanceValue and CurveMidOridnateDistanceValue are
        /// stored whichever method is selected.
        /// </summary>
        [JsonProperty, JsonConverter(typeof(StringEnumConverter))]
        public CurveMethodSelectionEnum SelectedCurveMethod { get; set; } = CurveMethodSelectionEnum.Distance;

        [JsonProperty]
        public double CurveMidOridnateDistanceValue { get; set; } = 0.5;

        [JsonProperty]
        public double CurveDistanceValue { get; set; } = 10;

        // bends
        [JsonProperty]
        public bool InsertAtBend { get; set; } = true;

        /// <summary>
        /// Defaults to 10 and takes effect only when InsertAtBend is true.
        /// </summary>
        [JsonProperty]
        public double BendAngle { get; set; } = 10;

        // split
        [JsonProperty]
        public bool InsertAtSplit { get; set; } = true;

        // 2.5 triangle crossing
        [JsonProperty]
        public bool InsertAtTriangleCrossing { get; set; }

        [JsonProperty]
        public bool AddTargetAsBreakline { get; set; }
    }
}
