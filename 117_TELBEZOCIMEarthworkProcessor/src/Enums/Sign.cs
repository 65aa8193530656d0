/*
 * Ways to show a value's sign, from a cut/fill suffix to a leading minus, brackets, or an
 * always-shown plus or minus; UseDrawingSetting is 0 and None is 5.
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
        SignAlways,

        [Description("None")]
        None,
    }
}
