/*
 * Grading methods numbered from DistanceAtSlope (0) to Swale (13), each with a Description label;
 * two trailing aliases share DistanceAtSlope's value.
 */
using System.ComponentModel;

namespace TELBEZO.CIM.AutoGrader
{
    public enum MethodSelectionEnum
    {
        [Description("Distance at slope")]
        DistanceAtSlope,
        [Description("Distance to relative elevation")]
        DistanceToRelativeElevation,
        [Description("Distance to elevation")]
        DistanceToElevation,
        [Description("Slope to surface")]
        SlopeToSurface,
        [Description("Distance to surface")]
        DistanceToSurface,
        [Description("Slope to relative elevation")]
        SlopeToRelativeElevation,
        [Description("Slope to elevation")]
        SlopeToElevation,
        [Description("Slope to end")]
        SlopeToEnd,
        [Description("Target feature lines")]
        TargetFeatureLines,
        [Description("Slope to polyline")]
        SlopeToPolyline,
        [Description("Terminate at surface")]
        TerminateAtSurface,
        [Description("Slope from both end points")]
        SlopeFromBothEndPoints,
        [Description("Slope to curb")]
        SlopeToCurb,
        [Description("Swale")]
        Swale,
        // Other names the engine uses for DistanceAtSlope.
        DistanceToSlope = DistanceAtSlope,
        /// <summary>
        /// A member added below this one without an explicit value would get 1 and clash with
        /// DistanceToRelativeElevation; Enum.GetValues also returns these aliases as extra zeros,
        /// and ToString on 0 may give any of the three names.
        /// </summary>
        DistanceAndSlope = DistanceAtSlope
    }
}
