/*
 * Volume units: cubic meter, foot and yard, numbered 0 to 2 in that order.
 */
using System.ComponentModel;

namespace TELBEZO.CIM.EarthworkProcessor.Enums
{
    internal enum VolumeUnit
    {
        [Description("Cubic Meter")]
        CubicMeter,

        [Description("Cubic Foot")]
        CubicFoot,

        [Description("Cubic Yard")]
        CubicYard,
    }
}
