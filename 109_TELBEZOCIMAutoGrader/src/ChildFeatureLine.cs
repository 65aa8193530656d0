/*
 * Plain data classes hold the settings for one grading child feature line and its daylight
 * point-insertion frequency, and Newtonsoft.Json reads and writes them. ChildFeatureLine owns a
 * DaylightFrequencySettings object through a property, so the two are stored as one nested JSON
 * object. Enum properties use StringEnumConverter, so they are stored by member name rather than
 * by number. Property initializers supply the defaults that stay in place when the JSON omits a
 * value.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Publishing;
using TELBEZO.C3D.Shared.Classes;
using TELBEZO.CIM.AutoGrader.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Xaml;

namespace TELBEZO.CIM.AutoGrader
{
    [JsonObject]
    public class ChildFeatureLine
    {
        [JsonProperty]
        public string GradingChildName { get; set; }
        /// <summary>
        /// Stored by enum member name, so renaming a member of the enum stops older saved JSON from
        /// reading back.
        /// </summary>
        [JsonProperty, JsonConverter(typeof(StringEnumConverter))]
        public MethodSelectionEnum SelectedMethod { get; set; }
        [JsonProperty, JsonConverter(typeof(StringEnumConverter))]
        public ChildSideSelectionEnum SelectedSide { get; set; }
        [JsonProperty]
        public double Distance { get; set; } = 10.0;
        [JsonProperty]
        public double Slope { get; set; }
        [JsonProperty]
        public double Elevation { get; set; }
        [JsonProperty]
        public Handle SelectedSurface { get; set; }
        [JsonProperty]
        public string SelectedSurfaceName { get; set; }
        /// <summary>
        /// This has no initializer, so it is null until it is assigned or read from JSON. Code
        /// reading its flags must allow for null.
        /// </summary>
        [JsonProperty]
        public DaylightFrequencySettings DaylightFrequencySettings { get; set; }
        [JsonProperty]
        public bool MatchDefault { get; set; } = true;
        [JsonProperty]
        [JsonConverter(typeof(StringEnumConverter))]
        public CalculateElevationFromEnum SelectedCalculateElevationFrom { get; set; }
        /// <summary>
        /// The default is localized when the object is constructed, so a new instance takes the
        /// label in the current UI language. A value read from JSON then overwrites it.
        /// </summary>
        [JsonProperty]
        public string ElevationSite { get; set; } = StringUtilities.Localize("CIM.Lbl25");
        [JsonProperty]
        public string Style { get; set; }
        [JsonProperty]
        public string Layer { get; set; }
        [JsonProperty]
        public string Site { get; set; }
        [JsonProperty]
        public string Anchor { get; set; }
        [JsonProperty]
        public bool CreateParallelLine { get; set; }
        [JsonProperty]
        public Handle SelectedTargetSetting { get; set; }
        [JsonProperty]
        public FilterOptionSettings FilterOptionSettings { get; set; }
        [JsonProperty]
        public FilterSettings FilterSettings { get; set; }
        /// <summary>
        /// Neither handle collection is created here, so both are null unless they are set or
        /// deserialized.
        /// </summary>
        [JsonProperty]
        public ObservableCollection<Handle> TargetLines { get; set; }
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
    }

    [JsonObject]
    public class DaylightFrequencySettings
    {
        [JsonProperty]
        public bool InsertAtTriangleCrossing { get; set; }
        /// <summary>
        /// A new instance inserts points along lines, curves, bends and splits, with 10.0 as the
        /// line spacing, curve spacing and bend angle. Triangle-crossing insertion and adding the
        /// target as a breakline start off.
        /// </summary>
        [JsonProperty]
        public bool InsertAlongLine { get; set; } = true;
        [JsonProperty]
        public double LineDistanceValue { get; set; } = 10.0;
        [JsonProperty]
        public bool InsertAlongCurve { get; set; } = true;
        [JsonProperty]
        [JsonConverter(typeof(StringEnumConverter))]
        public CurveMethodSelectionEnum SelectedCurveMethod { get; set; } = CurveMethodSelectionEnum.Distance;
        [JsonProperty]
        public double CurveMidOridnateDistanceValue { get; set; } = 0.5;
        [JsonProperty]
        public double CurveDistanceValue { get; set; } = 10.0;
        [JsonProperty]
        public bool InsertAtBend { get; set; } = true;
        [JsonProperty]
        public double BendAngle { get; set; } = 10.0;
        [JsonProperty]
        public bool InsertAtSplit { get; set; } = true;
        [JsonProperty]
        public bool AddTargetAsBreakline { get; set; }
    }
}
