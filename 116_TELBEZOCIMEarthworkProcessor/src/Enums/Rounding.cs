/*
 * Rounding modes offered to the user, each with a display label; RoundNormal is value 0 and thus
 * the default.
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
        Truncate
    }
}
