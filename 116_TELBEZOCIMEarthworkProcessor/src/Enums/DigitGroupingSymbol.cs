/*
 * Symbol placed between digit groups; Comma and Period share names with DecimalCharacter's
 * members.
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
        Space
    }
}
