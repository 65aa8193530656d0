/*
 * Rounding modes: normal, always up, always down, or truncating extra digits, each with a display
 * label.
 */
using System.ComponentModel;

namespace TELBEZO.CIM.EarthworkProcessor.Enums
{
    internal enum Rounding
    {
        [Description("Round Normal")]
        RoundNormal,

        [Description("Round up")]
        RoundUp,

        [Description("Round down")]
        RoundDown,

        [Description("Truncate")]
        Truncate,
    }
}
