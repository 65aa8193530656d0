/*
 * String helpers for comma-separated search terms, whole-word regex matching, case-insensitive
 * literal replacement and capitalization styles. ContainsAny, Contained and AnyValues split a term
 * list on commas and trim each term. They then test each term with the Contains extension, which
 * builds a word-bounded regex from it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace TELBEZO.CIM.DataWizard
{
    internal static partial class StringExtensions
    {
        internal static bool ContainsAny(this string str, string partialStrings, bool caseSensitive = false)
        {
            foreach (var s in partialStrings.Split(','))
            { if (str.Contains(s.Trim(), caseSensitive)) { return true; } }

            return false;
        }

        internal static IEnumerable<string> AnyValues(this string partialStrings)
        {
            return partialStrings.Split(',').Select(s => s.Trim());
        }
        internal static IEnumerable<string> Contained(this string str, string partialStrings, bool caseSensitive = false)
        {
            return partialStrings.AnyValues().Where(s => str.Contains(s, caseSensitive));
        }
        internal static bool Contains(this string str, string partialString, bool caseSensitive = false)
        {
            // Matching ignores case unless caseSensitive is true. For example, the term "water
            // main" matches "Water  Main" because spaces become \s+. The \b anchors keep the match
            // to whole words, so "main" does not match "mainline".
            return Regex.IsMatch(str, partialString.replacePattern(), caseSensitive ? RegexOptions.None : RegexOptions.IgnoreCase);
        }

        internal static string Replace(this string str, string oldValue, string newValue)
        {
            // The old value is escaped so it matches literally. Each $ in the new value is doubled
            // so the regex substitution inserts it as plain text.
            return Regex.Replace(str, Regex.Escape(oldValue), newValue.Replace("$", "$$"), RegexOptions.IgnoreCase);
        }

        static string replacePattern(this string str)
        {
            return @"\b" + Regex.Escape(str).Replace("&", @"\s+\&\s+").Replace(@"\ ", @"\s+") + @"\b";
        }

        internal static string ToSentenceCase(this string source)
        {
            string target = source.ToLower();
            // Matches the first letter of the string, or a letter that follows one or more of
            // ?!.:; and then whitespace. For example, "HELLO. WORLD" becomes "hello. world" and
            // then "Hello. World".
            Regex regex = new Regex(@"(^[a-z])|[?!.:;]+(\s+|^)[a-z]", RegexOptions.ExplicitCapture);
            return regex.Replace(target, m => m.Value.ToUpper());
        }

        internal static string ToWizardTitleCase(this string s)
        {
            return System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(s);
        }

        internal static string ToCapitalizedCase(this string s, Capitalization currentCapitalization)
        {
            switch (currentCapitalization)
            {
                case Capitalization.LowerCase: return s.ToLower();
                case Capitalization.UpperCase: return s.ToUpper();
                case Capitalization.Title: return s.ToWizardTitleCase();
                case Capitalization.Sentence: return s.ToSentenceCase();
                default: return s;
            }
        }
    }
}
