// StringFunctions members the function classes call that StringFunctions.cs does not hold.
using System;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.Revit.FamilyUtils
{
    partial class StringFunctions
    {
        /// <summary>Removes the line breaks at the end of a (exception) message.</summary>
        public string ReplaceTrailingNewlines(string message) => message?.TrimEnd('\r', '\n');
        public string CleanExceptionMessage(string message) => ReplaceTrailingNewlines(message);
        public string ApplyTextReplacements(string message) => ReplaceTrailingNewlines(message);

        /// <summary>Drops the "key|" part of a "key|text" message.</summary>
        public string StripPipingFromString(string valueString)
        {
            if (string.IsNullOrEmpty(valueString)) return valueString;
            int index = valueString.IndexOf('|');
            return index < 0 ? valueString : valueString.Substring(index + 1);
        }

        /// <summary>True if the list holds the item.</summary>
        public bool ExistsInList(string item, List<string> list, bool ignoreCase)
        {
            if (list == null) return false;
            return list.Any(s => string.Equals(s, item, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal));
        }
    }
}
