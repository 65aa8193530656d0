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
    }
}
