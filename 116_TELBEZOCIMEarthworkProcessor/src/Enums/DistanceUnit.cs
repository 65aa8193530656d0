/*
 * Linear units a user can pick, metric ones first and then imperial, each with a display label.
 */
using System.ComponentModel;

namespace TELBEZO.CIM.EarthworkProcessor.Enums
{
    /// <summary>
    /// Meter is value 0 and so the default for an unset field; values follow declaration order up
    /// to Mile at 8.
    /// </summary>
    internal enum DistanceUnit
    {
        [Description("Meter")]
        Meter,

        [Description("Kilometer")]
        Kilometer,

        [Description("Decimeter")]
        Decimeter,

        [Description("Centimeter")]
        Centimeter,

        [Description("Millimeter")]
        Millimeter,

        [Description("Foot")]
        Foot,

        [Description("Inch")]
        Inch,

        [Description("Yard")]
        Yard,

        [Description("Mile")]
        Mile
    }
}
