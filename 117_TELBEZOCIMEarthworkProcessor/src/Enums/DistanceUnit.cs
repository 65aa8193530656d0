/*
 * Length units, metric members first and imperial after, each labelled through
 * DescriptionAttribute; implicit values follow declaration order, from Meter as 0 to Mile as 8.
 */
using System.ComponentModel;

namespace TELBEZO.CIM.EarthworkProcessor.Enums
{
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
        Mile,
    }
}
