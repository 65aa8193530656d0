/*
 * Ways to show the sign of a value: drawing default, a cut/fill suffix, a leading minus, brackets,
 * or a sign always shown.
 */
using System.ComponentModel;

namespace TELBEZO.CIM.EarthworkProcessor.Enums
{
    internal enum Sign
    {
        [Description("Use Drawing Setting")]
        UseDrawingSetting,

        [Description("Suffix '<Cut/Fill>'")]
        SuffixCutFill,

        [Description("Sign negative '-'")]
        SignNegative,

        [Description("(Bracket negative)")]
        BracketNegative,

        [Description("Sign always (+/-)")]
        SignAlways
    }
}
