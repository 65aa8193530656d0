/*
 * Choice of decimal separator, labeled with the character each member stands for.
 */
using System.ComponentModel;

namespace TELBEZO.CIM.EarthworkProcessor.Enums
{
    internal enum DecimalCharacter
    {
        [Description("Comma ','")]
        Comma,

        [Description("Period '.'")]
        Period
    }
}
