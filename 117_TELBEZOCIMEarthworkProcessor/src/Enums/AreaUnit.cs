/*
 * Area units, each tagged with a readable DescriptionAttribute label; implicit values follow
 * declaration order, from SquareMeter as 0 to SquareYard as 6.
 */
using System.ComponentModel;

namespace TELBEZO.CIM.EarthworkProcessor.Enums
{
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
        SquareYard,
    }
}
