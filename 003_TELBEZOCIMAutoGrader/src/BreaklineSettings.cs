using TELBEZO.CIM.AutoGrader.Enums;
using Newtonsoft.Json;

namespace TELBEZO.CIM.AutoGrader
{
    /// <summary>
    /// Surface Management Breakline Settings model
    /// </summary>
    [JsonObject(MemberSerialization.OptOut)]
    public class BreaklineSettings
    {
        /// <summary>
        /// Surface Build Order
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public SurfaceBuildOrderSelectionEnum SelectedSurfaceBuildOrder { get; set; } = SurfaceBuildOrderSelectionEnum.PlaceAfter;

        /// <summary>
        /// Breakline Selection Type
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public BreaklineTypeSelectionEnum SelectedBreaklineType { get; set; }

        /// <summary>
        /// Whether or not to check Suppression Distance Tolerance
        /// </summary>
        [JsonProperty]
        public bool SuppDistanceCheck { get; set; }

        /// <summary>
        /// Suppression Distance Tolerance
        /// </summary>
        [JsonProperty]
        public double SuppDistanceValue { get; set; } = 25.0;

        /// <summary>
        /// Suppression Mid Ordinate Distance Tolerance
        /// </summary>
        [JsonProperty]
        public double SuppMidOrdDistanceValue { get; set; } = 1.0;

        /// <summary>
        /// Whether or not to check Max Weeding Distance Tolerance
        /// </summary>
        [JsonProperty]
        public bool WeedingDistanceCheck { get; set; }

        /// <summary>
        /// Whether or not to check Max Weeding Angle Tolerance
        /// </summary>
        [JsonProperty]
        public bool WeedingAngleCheck { get; set; }

        /// <summary>
        /// Max Weeding Distance Tolerance
        /// </summary>
        [JsonProperty]
        public double WeedingDistanceValue { get; set; } = 25.0;

        /// <summary>
        /// Max Weeding Angle Tolerance
        /// </summary>
        [JsonProperty]
        public double WeedingAngleValue { get; set; } = 5.0;

        /// <summary>
        /// Whether or not the wall is on the right side
        /// </summary>
        [JsonProperty]
        public bool WallOnRightSide { get; set; }

        /// <summary>
        /// Wall elevation
        /// </summary>
        [JsonProperty]
        public double WallElevation { get; set; }

        /// <summary>
        /// Creates a deep clone of the current model
        /// </summary>
        /// <returns></returns>
        public BreaklineSettings DeepClone(BreaklineSettings model)
        {
            // Copies from the argument, not from this instance, so the instance it is called on is
            // ignored. Every property is a value type or enum, so copying each value produces a
            // fully independent object. A property added to the class must also be added here, or
            // clones will silently fall back to its default. The two enums are serialized by name
            // through StringEnumConverter, so renaming an enum member would stop stored drawings
            // from loading. Missing JSON properties keep the initializer defaults: 25.0 for
            // suppression distance, 1.0 for mid ordinate, 25.0 for weeding distance, 5.0 for
            // weeding angle, and PlaceAfter for build order.
            return new BreaklineSettings()
            {
                SelectedSurfaceBuildOrder = model.SelectedSurfaceBuildOrder,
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
        }
    }
}
