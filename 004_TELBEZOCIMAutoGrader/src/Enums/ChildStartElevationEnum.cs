using System.ComponentModel;

namespace TELBEZO.CIM.AutoGrader.Enums
{
    /// <summary>
    /// How a child line's start elevation is chosen. The Description strings are the display text;
    /// the numeric values are fixed explicitly.
    /// </summary>
    public enum ChildStartElevationEnum
    {
        [Description("Use current elevation")]
        UseCurrentElevation = 0,
        [Description("Use parent line elevation")]
        UseParentLineElevation = 1,
        [Description("Interpolate start elevation")]
        InterpolateStartElevation = 2,
        // The engine's name for UseCurrentElevation: the child line keeps its existing elevation.
        UseExistingElevation = UseCurrentElevation,
    }
}
