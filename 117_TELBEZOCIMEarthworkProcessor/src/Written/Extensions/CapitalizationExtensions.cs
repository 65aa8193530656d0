using System.Linq;
using TELBEZO.CIM.EarthworkProcessor.Enums;

namespace TELBEZO.CIM.EarthworkProcessor.Extensions
{
    /// <summary>
    /// The capitalization the label, table and export settings ask for, under the names their callers use
    /// (StringExtensions.EnforceCharacterCasing does the work).
    /// </summary>
    internal static class CapitalizationExtensions
    {
        internal static string Capitalize(this string input, Capitalization capitalization) => input.EnforceCharacterCasing(capitalization);

        internal static string CapitalizeString(this string input, Capitalization capitalization) => input.EnforceCharacterCasing(capitalization);

        /// <summary>Drops control characters, which a worksheet cell does not show, then capitalizes.</summary>
        internal static string RemoveReservedCharacters_Capitalize(this string input, Capitalization capitalization)
            => input == null ? null : new string(input.Where(c => !char.IsControl(c)).ToArray()).EnforceCharacterCasing(capitalization);
    }
}
