/*
 * Holds one set of breakline options as a JSON object. Each property starts at a default value,
 * and DeepClone builds an independent copy from another instance.
 */
using TELBEZO.CIM.AutoGrader.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TELBEZO.CIM.AutoGrader
{
    [JsonObject]
    public class BreaklineSettings
    {

        /// <summary>
        /// StringEnumConverter writes the enum by member name rather than by integer, so the stored
        /// JSON stays readable and still maps correctly if the enum's numeric values change.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(StringEnumConverter))]
        public FamilyDescriptionEnum SelectedFamilyDescription { get; set; } = FamilyDescriptionEnum.AddName;

        [JsonProperty]
        public string DescriptionText { get; set; } = string.Empty;

        [JsonProperty]
        [JsonConverter(typeof(StringEnumConverter))]
        public BreaklineTypeSelectionEnum SelectedBreaklineType { get; set; } = BreaklineTypeSelectionEnum.Exclude;

        [JsonProperty]
        public bool SuppDistanceCheck { get; set; } = false;

        [JsonProperty]
        public double SuppDistanceValue { get; set; } = 25.0;

        [JsonProperty]
        public double SuppMidOrdDistanceValue { get; set; } = 1.0;

        [JsonProperty]
        public bool WeedingDistanceCheck { get; set; } = false;

        [JsonProperty]
        public bool WeedingAngleCheck { get; set; } = false;

        [JsonProperty]
        public double WeedingDistanceValue { get; set; } = 25.0;

        [JsonProperty]
        public double WeedingAngleValue { get; set; } = 5;

        [JsonProperty]
        public bool WallOnRightSide { get; set; } = false;

        [JsonProperty]
        public double WallElevation { get; set; } = 0.0;

        /// <summary>
        /// Copies every property from model, not from the instance it is called on, so the caller's
        /// own values are ignored, and a null model throws NullReferenceException. The properties
        /// are value types or string, which is immutable, so the copy shares no mutable state with
        /// model. A property added to the class must also be added here, or the copy keeps its
        /// default.
        /// </summary>
        public BreaklineSettings DeepClone(BreaklineSettings model)
        {
            return new BreaklineSettings()
            {
                SelectedFamilyDescription = model.SelectedFamilyDescription,
                DescriptionText = model.DescriptionText,
                SelectedBreaklineType = model.SelectedBreaklineType,
                SuppDistanceCheck = model.SuppDistanceCheck,
                SuppDistanceValue = model.SuppDistanceValue,
                SuppMidOrdDistanceValue = model.SuppMidOrdDistanceValue,
                WeedingDistanceCheck = model.WeedingDistanceCheck,
                WeedingAngleCheck = model.WeedingAngleCheck,
                WeedingDistanceValue = model.WeedingDistanceValue,
                WeedingAngleValue = model.WeedingAngleValue,
                WallOnRightSide = model.WallOnRightSide,
                WallElevation = model.WallElevation,
            };
        }
    }
}
