using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;

namespace TELBEZO.Revit.FamilyUtils
{
    // ReSharper disable once InconsistentNaming

    /// <summary>Contains a number of functions for working with string values.</summary>
    partial class StringFunctions
    {

        #region Constructor


        /// <summary>Defines a StringFunctions object that can be used help the calling application handle certain text strings.</summary>
        /// <param name="authorizationKey">The authorization key that uniquely identifies this software as a valid installation.</param>
        [Obsolete("This constructor is obsolete, and will be removed in a future version.  Please use another constructor.")]
        public StringFunctions(string authorizationKey)
        {
            Common.CheckForValidAuthorizationKey(authorizationKey);
        }

        /// <summary>Defines a StringFunctions object that can be used help the calling application handle certain text strings.</summary>
        /// <param name="authorizationKey">The authorization key that uniquely identifies this software as a valid installation.</param>
        /// <param name="document">The Autodesk.Revit.DB.Document object that represents the document in which this program will be run.</param>
        public StringFunctions(string authorizationKey, Autodesk.Revit.DB.Document document)
        {
            Common.CheckAuthorizationKeyForRevitAuthorizations(authorizationKey);
            Common.PrepareCurrentRevitDocument(document);
        }


        /// <summary>Defines a StringFunctions object that can be used help the calling application handle certain text strings.</summary>
        public StringFunctions()
        {
            Authorization.CheckForDefaultAuthorization();
        }


        #endregion Constructor



        #region StringFunctions Members


        /// <summary>Tests to see if a string has can be matched against a wildcard name pattern.</summary>
        /// <param name="itemName">The string to check wildcard names against.
        /// <para>e.g. Exact Name Match, Wall, Find All Walls</para>
        /// </param>
        /// <param name="wildCardNames">The List of strings that may or may not contain wildcards to compare the itemName against.
        /// <para>e.g. "Wall*", "*Wall", "*Wall*"</para></param>
        /// <param name="caseSensitive">True if the wildcard search should be case sensitive, false otherwise.</param>
        /// <returns>True if there is a match, false otherwise.</returns>
        public bool MatchesWildCard(string itemName, List<string> wildCardNames, bool caseSensitive)
        {
            // A null or empty pattern list never matches, so an item is only accepted when at
            // least one pattern is supplied. A null itemName with a non-empty list throws on the
            // first comparison.
            if (wildCardNames == null || wildCardNames.Count == 0)
                return false;

            if (caseSensitive)
            {
                foreach (string matchName in wildCardNames)
                {
                    // Only leading and trailing asterisks act as wildcards. An asterisk in the
                    // middle, as in "W*ll", is compared literally, so it only matches an item that
                    // contains the asterisk itself.
                    if (matchName.EndsWith("*"))
                    {
                        string search = matchName.TrimEnd('*');
                        // This test uses the original pattern, not the trimmed one. That way
                        // "*Wall*" becomes a contains test, while "Wall*" becomes a starts-with
                        // test.
                        if (matchName.StartsWith("*"))
                        {
                            // A pattern made only of asterisks trims to an empty string. IndexOf
                            // of an empty string returns 0, so "*" or "**" matches every item.
                            search = search.TrimStart('*');
                            if (itemName.IndexOf(search, StringComparison.Ordinal) >= 0)
                                return true;
                        }
                        else
                        {
                            if (itemName.StartsWith(search, StringComparison.Ordinal))
                                return true;
                        }
                    }
                    else if (matchName.StartsWith("*"))
                    {
                        string search = matchName.TrimStart('*');
                        if (itemName.EndsWith(search, StringComparison.Ordinal))
                            return true;

                    }
                    else if (matchName.Equals(itemName, StringComparison.Ordinal))
                    {
                        return true;
                    }
                }

            }
            else
            {
                foreach (string matchName in wildCardNames)
                {
                    // This branch repeats the case-sensitive branch with OrdinalIgnoreCase. Any
                    // change to the matching rules has to be made in both places.
                    if (matchName.EndsWith("*"))
                    {
                        string search = matchName.TrimEnd('*');
                        if (matchName.StartsWith("*"))
                        {
                            search = search.TrimStart('*');
                            if (itemName.IndexOf(search, StringComparison.OrdinalIgnoreCase) >= 0)
                                return true;
                        }
                        else
                        {
                            if (itemName.StartsWith(search, StringComparison.OrdinalIgnoreCase))
                                return true;
                        }
                    }
                    else if (matchName.StartsWith("*"))
                    {
                        string search = matchName.TrimStart('*');
                        if (itemName.EndsWith(search, StringComparison.OrdinalIgnoreCase))
                            return true;

                    }
                    else if (matchName.Equals(itemName, StringComparison.OrdinalIgnoreCase))
                    {
                        return true;
                    }
                }

            }

            // Patterns are tried in list order, and the first match returns. Duplicate patterns
            // only cost an extra comparison.
            return false;
        }


        /// <summary>Strips off ({ and everything that comes after.</summary>
        /// <param name="valueString">The string to parse.</param>
        /// <returns>The string, with ({ at it's tail removed if it was present.</returns>
        public string StripOffTail(string valueString)
        {
            if (string.IsNullOrEmpty(valueString)) 
                return valueString;

            string resultString = valueString;

            int indexOfOpen = resultString.IndexOf(PublicConstants.STRING_DataHintBracketOpenParen);
            int indexOfClose = resultString.IndexOf(PublicConstants.STRING_DataHintBracketCloseParen);

            // This takes the smaller of the two bracket indexes, and IndexOf returns -1 when a
            // bracket is missing. If only one bracket is present, the result is -1 and the string
            // is returned unchanged. For example, with brackets at 7 and 3 the cut is at 3.
            int installLocation = indexOfOpen < indexOfClose ? indexOfOpen : indexOfClose;

            // A bracket at index 0 is not cut either, because that would leave an empty string.
            // Only a tail after at least one leading character is removed.
            if (installLocation > 0) 
                resultString = resultString.Substring(0, installLocation);

            return resultString;
        }


        /// <summary>Replaces all ~#~ values with @~@.</summary>
        /// <param name="valueString">The string to parse.</param>
        /// <returns>The string, with all ~#~ values replaced with @~@.</returns>
        public string ExportAtSigns(string valueString)
        {
            if (string.IsNullOrEmpty(valueString)) 
                return valueString;

            // Every occurrence is replaced, not just the first.
            valueString = valueString.Replace(PublicConstants.STRING_AtSign, PublicConstants.STRING_AtSignForExport);
            return valueString;
        }


        #endregion StringFunctions Members

    }
}
