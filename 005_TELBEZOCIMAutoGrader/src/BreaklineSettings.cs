/*
 * Holds the breakline options for one grading setup as a JSON-serializable model, with enum
 * choices written by name and numeric defaults set by property initializers. When Json.NET reads
 * older data, the object is built with these defaults first and only the properties present in the
 * JSON are overwritten. DeepClone copies each property from its argument into a fresh instance.
 */
using TELBEZO.CIM.AutoGrader.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Reflection;

namespace TELBEZO.CIM.AutoGrader
{
    [JsonObject, Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class BreaklineSettings
    {
        #region convert to breakline properties

        /// <summary>
        /// StringEnumConverter stores the enum member's name rather than its number, so renaming a
        /// member stops JSON that holds the old name from loading, while reordering members does
        /// not.
        /// </summary>
        [JsonProperty, JsonConverter(typeof(StringEnumConverter))]
        public BreaklineTypeSelectionEnum SelectedBreaklineType { get; set; }

        #endregion

        #region add to breakline properties

        [JsonProperty, JsonConverter(typeof(StringEnumConverter))]
        public FamilyDescriptionEnum SelectedFamilyDescription { get; set; }

        [JsonProperty]
        public string DescriptionText { get; set; } = string.Empty;

        /// <summary>
        /// Unlike the other enums here, this one starts as PlaceAfter instead of the enum's default
        /// value.
        /// </summary>
        [JsonProperty, JsonConverter(typeof(StringEnumConverter))]
        public SurfaceBuildOrderSelectionEnum SelectedSurfaceBuildOrder { get; set; } = SurfaceBuildOrderSelectionEnum.PlaceAfter;

        [JsonProperty]
        public bool SuppDistanceCheck { get; set; }

        /// <summary>
        /// Kept even when SuppDistanceCheck is false, so the value entered earlier comes back when
        /// the check is turned on again.
        /// </summary>
        [JsonProperty]
        public double SuppDistanceValue { get; set; } = 25;

        [JsonProperty]
        public double SuppMidOrdDistanceValue { get; set; } = 1;

        [JsonProperty]
        public bool WeedingDistanceCheck { get; set; }

        [JsonProperty]
        public bool WeedingAngleCheck { get; set; }

        [JsonProperty]
        public double WeedingDistanceValue { get; set; } = 25;

        [JsonProperty]
        public double WeedingAngleValue { get; set; } = 5;

        [JsonProperty]
        public bool WallOnRightSide { get; set; }

        [JsonProperty]
        public double WallElevation { get; set; }
        #endregion

        /// <summary>
        /// Reads only from the model argument and never from this, so any instance can be used to
        /// call it; a null model throws. Every property added to the class must be listed here, or
        /// the clone quietly keeps its initializer value (for example, SuppDistanceValue reverts to
        /// 25).
        /// </summary>
        public BreaklineSettings DeepClone(BreaklineSettings model)
        {
            BreaklineSettings clonedObject = new BreaklineSettings
            {
                SelectedSurfaceBuildOrder = model.SelectedSurfaceBuildOrder,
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
                WallElevation = model.WallElevation
            };

            return clonedObject;
        }
    }
}
