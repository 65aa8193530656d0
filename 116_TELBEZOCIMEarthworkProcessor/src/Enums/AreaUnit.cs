/*
 * Area units a user can pick, each carrying a display label in a Description attribute.
 */
using System.ComponentModel;

namespace TELBEZO.CIM.EarthworkProcessor.Enums
{
    /// <summary>
    /// Declaration order fixes the underlying values, SquareMeter 0 through SquareYard 6, so
    /// reordering members shifts those values.
    /// </summary>
    internal enum AreaUnit
    {
        [Description("Square Meter")]
        SquareMeter,

        [Description("Square Foot")]
        SquareFoot,

        [Description("Acre")]
        Acre,

        [Description("Hectare")]
        Hectare,

        [Description("Square Kilometer")]
        SquareKilometer,

        [Description("Square Mile")]
        SquareMile,

        [Description("Square Yard")]
        SquareYard
    }
}
