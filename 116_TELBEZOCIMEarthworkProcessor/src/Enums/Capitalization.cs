/*
 * Text-casing choices, each labeled in the casing it names.
 */
using System.ComponentModel;

namespace TELBEZO.CIM.EarthworkProcessor.Enums
{
    internal enum Capitalization
    {
        /// <summary>
        /// None is value 0, so it is what an unset field of this type holds.
        /// </summary>
        [Description("None")]
        None,

        [Description("UPPERCASE")]
        UpperCase,

        [Description("lowercase")]
        LowerCase,

        [Description("Title Case")]
        Title,

        [Description("Sentence case.")]
        Sentence
    }
}
