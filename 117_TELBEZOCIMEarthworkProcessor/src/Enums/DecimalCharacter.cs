/*
 * Character that separates the decimal part: Comma (0) or Period (1).
 */
using System.ComponentModel;

namespace TELBEZO.CIM.EarthworkProcessor.Enums
{
    internal enum DecimalCharacter
    {
        [Description("Comma ','")]
        Comma,

        [Description("Period '.'")]
        Period,
    }
}
