/*
 * Text capitalization choices, each labelled through DescriptionAttribute with a sample written in
 * that style, such as "UPPERCASE".
 */
using System.ComponentModel;

namespace TELBEZO.CIM.EarthworkProcessor.Enums
{
    internal enum Capitalization
    {
        [Description("None")]
        None,

        [Description("UPPERCASE")]
        UpperCase,

        [Description("lowercase")]
        LowerCase,

        [Description("Title Case")]
        Title,

        [Description("Sentence case.")]
        Sentence,
    }
}
