using System;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace TELBEZO.CIM.PipePlanner.Classes
{
    /// <summary>
    /// Text helpers the callers use beside Extensions' (written from their callers).
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>The length unit a unit text names ("mm", "Meter", ...).</summary>
        public static UnitsValue GetUnitsValue(this string unit) => PropUnitConverter.ToUnitsValue(unit ?? string.Empty);

        /// <summary>True when the text holds any of the words.</summary>
        public static bool ContainsAny(this string text, bool ignoreCase, params string[] words) =>
            text != null && words.Any(w => text.IndexOf(w, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal) >= 0);

        /// <summary>
        /// The values shown as one: nothing, the one value, or, for several, the values joined by commas when asked,
        /// else the text that stands for several.
        /// </summary>
        public static string ComaJoin(this System.Collections.Generic.IEnumerable<string> values, string multipleValuesText, bool joinAll)
        {
            var list = values.ToList();
            return list.Count == 0 ? string.Empty : list.Count == 1 ? list[0] : joinAll ? string.Join(", ", list) : multipleValuesText;
        }
    }
}
