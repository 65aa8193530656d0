/*
 * String helpers for wildcard pattern matching against comma-separated lists, case-insensitive
 * literal replacement and case conversion. In a pattern, ? stands for any one character and * for
 * any run of characters without a comma, and each pattern is anchored so it must match the whole
 * string. MatchesAny and MatchingPatterns split the list on commas, trim each pattern and test it
 * through IsMatch. ConvertCase maps a Capitalization value to lower, upper, title or sentence
 * case.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

using TELBEZO.CIM.EarthworkProcessor.Enums;

namespace TELBEZO.CIM.EarthworkProcessor.Extensions
{
    internal static class StringExtensions
    {
        /// <summary>
        /// Stops at the first pattern that matches. An empty entry, such as the tail of "a,",
        /// becomes "^$" and matches only an empty string.
        /// </summary>
        internal static bool MatchesAny(this string _this, string patterns, bool caseSensitive = false)
        {
            foreach (string pattern in patterns.Split(new[] { ',' }))
            {
                if (_this.IsMatch(pattern.Trim(), caseSensitive))
                {
                    return true;
                }
            }
            return false;
        }

        internal static IEnumerable<string> SplitIntoCollection(this string _this)
        {
            return _this.Split(new[] { ',' }).Select(x => x.Trim());
        }

        /// <summary>
        /// Evaluated lazily, so the patterns are tested only when the result is enumerated.
        /// </summary>
        internal static IEnumerable<string> MatchingPatterns(this string _this, string patterns, bool caseSensitive = false)
        {
            return patterns.SplitIntoCollection().Where(s => _this.IsMatch(s, caseSensitive));
        }

        internal static bool IsMatch(this string _this, string pattern, bool caseSensitive = false)
        {
            // Case-insensitive by default. For example, "Cut*" matches "cut fill" but not "fill
            // cut".
            return Regex.IsMatch(_this, pattern.EscapedForPhrase(), caseSensitive ? RegexOptions.None : RegexOptions.IgnoreCase);
        }

        internal static string ReplaceIgnoreCase(this string _this, string oldValue, string newValue)
        {
            // oldValue is escaped so it matches literally, and each "$" in newValue is doubled so
            // it is inserted as text instead of being read as a substitution such as "$1".
            return Regex.Replace(_this, Regex.Escape(oldValue), newValue.Replace("$", "$$"), RegexOptions.IgnoreCase);
        }

        private static string EscapedForPhrase(this string _this)
        {
            // For example, "A?b*" becomes "^A.b[^,]*$". Regex.Escape turns ? and * into \? and \*
            // first, which is why those escaped forms are the ones replaced.
            return "^" + Regex.Escape(_this).Replace(@"\?", ".").Replace(@"\*", @"[^,]*") + "$";
        }

        internal static string CapitalizeSentence(this string _this)
        {
            // Lowercases first so that only the characters the regex matches end up in upper case.
            // For example, "HELLO. world" becomes "Hello. World".
            string sentence = _this.ToLower();
            Regex regex = new Regex(@"^\s*\w|(\.|!|\?|;|\r\n|\n|\r)\s*\w|\[\w|,\w|,[ ]+\w|(?:'?\w)+'\s*", RegexOptions.ExplicitCapture);
            return regex.Replace(sentence, (Match match) => match.Value.ToUpper());
        }

        internal static string ToTitleCase(this string _this)
        {
            return CultureInfo.CurrentCulture.TextInfo.ToTitleCase(_this);
        }

        internal static string ConvertCase(this string _this, Capitalization cap)
        {
            // Returns null for null input instead of throwing, and returns the string unchanged
            // for any unlisted Capitalization value.
            if (_this == null)
                return _this;

            switch (cap)
            {
                case Capitalization.LowerCase:
                    return _this.ToLower();
                case Capitalization.UpperCase:
                    return _this.ToUpper();
                case Capitalization.Title:
                    return _this.ToTitleCase();
                case Capitalization.Sentence:
                    return _this.CapitalizeSentence();
                default:
                    return _this;
            }
        }
    }
}
