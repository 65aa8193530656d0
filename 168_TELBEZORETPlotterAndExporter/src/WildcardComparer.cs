using System;
using System.Text.RegularExpressions;

using static fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln;
namespace TELBEZO.RET.PlotterAndExporter
{
    /// <summary>
    /// Derives from Regex only to reach its static Escape helper; no instance state or constructor
    /// is declared here.
    /// </summary>
    partial class WildcardComparer : Regex
    {
        #region Internal and Private Functions

        //==========================Helpers=========================

        /// <summary>
        /// Translates a given wildcard pattern to a regular expression pattern.
        /// </summary>
        /// <param name="pattern">The wildcard pattern to convert.</param>
        /// <returns>A regular expression pattern that is equivilant to the given wildcard pattern.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string ProcessWildcards(string pattern)
        {
            // Escaping runs before the replacements, so every literal regex metacharacter in the
            // pattern is neutralised first and only the escaped wildcard tokens are then swapped
            // for their regex forms.
            string result = KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(112404) + Escape(pattern).Replace(KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(112410), KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(112418)).Replace(KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(112426), KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(112434)) + KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(112440);
            return result;
        }
        #endregion
    }
}
