/*
 * Volume units offered, one metric and two imperial, each with a display label.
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
        CubicYard
    }
}
