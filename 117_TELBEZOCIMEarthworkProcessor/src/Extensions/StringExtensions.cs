#region using

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;

using TELBEZO.CIM.EarthworkProcessor.Enums;

#endregion using

namespace TELBEZO.CIM.EarthworkProcessor.Extensions
{
    /// <summary>
    /// Static Class providing extension methods for System.String.
    /// </summary>
    static class StringExtensions
    {
        #region Methods

        /// <summary>
        /// Case insensitive extension method to determine if the string variable contains
        /// any of the comma separated words/phrases in a given string.
        /// </summary>
        /// <param name="str">The string variable to be checked.</param>
        /// <param name="input">The comma separated words/phrases to be searched in the string variable.</param>
        /// <returns>A boolean value: true if string variable contains any of the specified comma separated words/phrases; otherwise returns false.</returns>
        [MethodImpl( MethodImplOptions.NoInlining )]
        internal static bool ContainsAny( this string str, string input, bool caseSensitive = false )
        {
            // Check if any of the input's comma separated words/phrases is contained within str
            var parts = input.Split( ',' );

            // Each comma part is trimmed and matched as a whole-word wildcard pattern; "Cut, Fill"
            // checks "Cut" then "Fill", and the first hit returns true without testing the rest.
            foreach ( var part in parts )
            {
                // An empty part after trimming is skipped, since the pattern \b\b would match any
                // string containing a word character.
                if ( part.Trim().Length > 0 && str.MatchesPattern( part.Trim(), caseSensitive ) )
                {
                    return true;
                }
            }

            return false;
        }


        /// <summary>
        /// Tokenize using a comma delimiter and remove surrounding spaces.
        /// </summary>
        /// <param name="input">The string variable to be tokenized.</param>
        /// <returns>A list of the comma separated values with the surrounding spaces removed.</returns>
        [MethodImpl( MethodImplOptions.NoInlining )]
        internal static IEnumerable<string> TokenizeString( this string input )
        {
            // The split is lazy and is re-run on each enumeration; empty tokens are kept, so
            // "a,,b" yields three items.
            var keywords = input.Split( ',' ).Select( s => s.Trim() );

            return keywords;
        }


        /// <summary>
        /// Case insensitive extension method to determine if the string variable contains
        /// any of the comma separated words/phrases in a given string.
        /// </summary>
        /// <param name="str">The string variable to be checked.</param>
        /// <param name="pattern">The comma separated words/phrases to be searched in the string variable.</param>
        /// <returns>A list of the comma separated tokens found in the given string</returns>
        [MethodImpl( MethodImplOptions.NoInlining )]
        internal static IEnumerable<string> GetMatches( this string str, string pattern, bool caseSensitive = false )
        {
            // Lazy as well: matching runs only when the caller enumerates, and re-runs each time.
            // Empty tokens are skipped, since the pattern \b\b would match any word.
            var matches = pattern.TokenizeString().Where( p => p.Length > 0 && str.MatchesPattern( p, caseSensitive ) );

            return matches;
        }


        /// <summary>
        /// Case insensitive extension method to determine if the string variable matches
        /// the given regular expression pattern.
        /// </summary>
        /// <param name="str">The string variable to be checked.</param>
        /// <param name="pattern">The regular expression pattern.</param>
        /// <returns>True if pattern is found; false otherwise.</returns>
        [MethodImpl( MethodImplOptions.NoInlining )]
        internal static bool MatchesPattern( this string str, string pattern, bool caseSensitive = false )
        {
            // The pattern is always treated as a wildcard and converted, never as raw regex; the
            // default ignores case.
            return Regex.IsMatch( str, pattern.FormatAsRegEx(), caseSensitive ? RegexOptions.None : RegexOptions.IgnoreCase );
        }


        /// <summary>
        /// Extension method to replace a string with another string.
        /// </summary>
        /// <param name="str">The string variable to be replaced.</param>
        /// <param name="find">The string to be find.</param>
        /// <param name="replace">The string to replace found string.</param>
        /// <returns>The string variable with its content replaced</returns>
        [MethodImpl( MethodImplOptions.NoInlining )]
        internal static string ReplaceNoCase( this string str, string find, string replace )
        {
            // The find text is escaped so it matches literally, and backslashes in the replacement
            // are already literal; a "$" in the replacement is still read as a
            // substitution token.
            return Regex.Replace( str, Regex.Escape( find ), replace, RegexOptions.IgnoreCase );
        }


        /// <summary>
        /// Format the recd pattern by escaping special characters, unwrapping wildcard characters, and adding boundaries
        /// </summary>
        /// <param name="str">recd pattern string</param>
        /// <returns></returns>
        [MethodImpl( MethodImplOptions.NoInlining )]
        private static string FormatAsRegEx( this string str )
        {
            // Escaping first makes every regex metacharacter literal, then the escaped ? and * are
            // turned back into wildcards: "cut*" becomes \bcut.*\b and "a?c" becomes \ba.c\b. The
            // \b anchors require word boundaries, so a pattern that starts or ends with a non-word
            // character may fail to match.
            var pat = @"\b" + Regex.Escape( str ).Replace( @"\?", "." ).Replace( @"\*", ".*" ) + @"\b";

            return pat;
        }


        /// <summary>
        /// Enforces character casing even for existing string data
        /// </summary>
        /// <param name="input"> The string variable to be enforced</param>
        /// <param name="recdCapitalization">Case type recd from RecordSettings</param>
        /// <returns>Self-contained enforced character string</returns>
        [MethodImpl( MethodImplOptions.NoInlining )]
        internal static string EnforceCharacterCasing( this string input, Capitalization recdCapitalization )
        {
            // Null passes through unchanged rather than throwing, so callers can apply casing to
            // optional fields.
            if ( input == null )
            {
                return input;
            }

            string enforcedCasing;

            switch ( recdCapitalization )
            {
                case Capitalization.LowerCase:
                    // ToLower and ToUpper use the current culture, so results can differ by
                    // machine locale.
                    enforcedCasing = input.ToLower();
                    break;

                case Capitalization.UpperCase:
                    enforcedCasing = input.ToUpper();
                    break;

                case Capitalization.Title:
                    enforcedCasing = input.ToTitleCase();
                    break;

                case Capitalization.Sentence:
                    enforcedCasing = input.ToSentenceCase();
                    break;

                default:
                    // Any other enum value leaves the text as is.
                    enforcedCasing = input;
                    break;
            }

            return enforcedCasing;
        }


        [MethodImpl( MethodImplOptions.NoInlining )]
        internal static string ToTitleCase( this string input )
        {
            // Current-culture title casing leaves words that are entirely upper case unchanged, so
            // "DATA SET" stays as it is.
            return CultureInfo.CurrentCulture.TextInfo.ToTitleCase( input );
        }


        [MethodImpl( MethodImplOptions.NoInlining )]
        internal static string ToSentenceCase( this string input )
        {
            // Lowering first means only sentence starts end up capitalised; existing capitals
            // elsewhere, such as acronyms, are lost.
            var lowercaseInput = input.ToLower();
            // A letter is capitalised at the start of the string or after ., ? or ! followed by
            // whitespace; for example, "hi. there" becomes "Hi. There".
            var regex          = new Regex( @"(?i)(?<=[\.\?\!]\s+|^)([a-z])(?=\w*)", RegexOptions.ExplicitCapture );
            var resultInput    = regex.Replace( lowercaseInput, s => s.Value.ToUpper() );

            return resultInput;
        }

        #endregion Methods
    }
}
