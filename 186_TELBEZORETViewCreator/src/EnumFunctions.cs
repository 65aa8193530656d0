using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace TELBEZO.RET.ViewCreator
{
    internal static class EnumFunctions
    {
        /// <summary>
        /// Get list of enumerations from the type specified (aka <see cref="Autodesk.Revit.DB.BuiltInParameter" />).
        /// </summary>
        internal static IEnumerable<T> GetListOfEnumFromType<T>()
        {
            // T must be an enum type or Enum.GetValues throws; the constraint is not enforced at
            // compile time.
            return Enum.GetValues(typeof(T)).Cast<T>();
        }

        /// <summary>
        /// Get an humanized name from an enum, for strings generated from an enum value that are shown to end-users.
        /// </summary>
        /// <param name="enumInput">Input enum value</param>
        /// <returns>Returns an "Humanized" name</returns>
        internal static string HumanizedEnumName<T>(T enumInput)
        {
            // enumInput.ToString() gives the member name, or a number for values that have no
            // named member.
            return ExpandEnumWord(enumInput.ToString());
        }

        /// <summary>
        /// Expand a string found in an enum. This handles "___" (three underscores) and "Id" at the end of words.
        /// </summary>
        /// <param name="input">Original enum member name</param>
        /// <returns>Returns the expanded name, or the original string if no expansion case is found</returns>
        private static string ExpandEnumWord(string input)
        {
            if (string.IsNullOrWhiteSpace(input))
            {
                throw new ArgumentNullException("input");
            }

            // A name made only of three underscores is shown as "Array".
            if (input.Equals("___", StringComparison.InvariantCulture))
            {
                return "Array";
            }

            // expand "Id" to "ID" when it's the last two letters
            return Regex.Replace(input, "Id$", "ID");
        }
    }
}
