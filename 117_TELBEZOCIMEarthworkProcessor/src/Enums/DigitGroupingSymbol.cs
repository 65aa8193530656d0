/*
 * Character placed between digit groups: comma, period or space, with labels showing each
 * character.
 */
using System.ComponentModel;

namespace TELBEZO.CIM.EarthworkProcessor.Enums
{
    internal enum DigitGroupingSymbol
    {
        [Description("Comma ','")]
        Comma,

        [Description("Period '.'")]
        Period,

        [Description("Space ' '")]
        Space,
    }
}
