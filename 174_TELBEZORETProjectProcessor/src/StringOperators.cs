/*
 * Matches text against anchored wildcard patterns and replaces literal text, ignoring case by
 * default.
 */
using System;
using System.Text.RegularExpressions;

namespace TELBEZO.RET.ProjectProcessor
{
    internal static partial class StringOperators
    {
        /// <summary>
        /// Two null or empty strings always match. Otherwise the pattern must cover all of a, with
        /// ? standing for one character and * for any run, so "A?1" matches "AB1" but not "AB12".
        /// </summary>
        internal static bool IsMatch(this string a, string b, bool matchCase = false)
        {
            var sa = a ?? string.Empty;
            var sb = b ?? string.Empty;
            return !(String.IsNullOrEmpty(sa) && String.IsNullOrEmpty(sb)) 
                    ? Regex.IsMatch(sa, ModifyRegex(sb), matchCase ? RegexOptions.None :RegexOptions.IgnoreCase) 
                    : true;
        }

        internal static string Replace(this string inputString, string matchCase, string replacementString)
        {
            // A matchCase of "0" returns replacementString whole.
            if (string.Equals(matchCase, "0", StringComparison.InvariantCultureIgnoreCase))
            {
                return replacementString;
            }
            return Regex.Replace(inputString, Regex.Escape(matchCase), replacementString.Replace(@"\", @"\\"), RegexOptions.IgnoreCase);
        }

        private static string ModifyRegex(string searchString)
        {
            return "^" + Regex.Escape(searchString).Replace(@"\?", ".").Replace(@"\*", @".*") + @"\z";
        }
    }
}
