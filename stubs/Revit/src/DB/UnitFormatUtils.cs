// Stand-in for Revit's Autodesk.Revit.DB.UnitFormatUtils: parsing a value typed by the user (those called).
using System.Globalization;
using System.Text.RegularExpressions;

namespace Autodesk.Revit.DB
{
    public static partial class UnitFormatUtils
    {
        private static readonly Regex valueWithSymbol = new Regex(@"^\s*([-+]?(?:\d+\.?\d*|\.\d+)(?:[eE][-+]?\d+)?)\s*([^\d\s.+-][^\s]*)?\s*$");

        /// <summary>
        /// Reads a number, optionally followed by a unit symbol ("2.5", "2.5 m", "30°"). The stand-in keeps the
        /// number as written (no unit conversion); text that is no number fails.
        /// </summary>
        public static bool TryParse(Units units, ForgeTypeId specTypeId, string stringToParse, out double value)
        {
            value = 0;
            if (stringToParse == null) { return false; }
            Match match = valueWithSymbol.Match(stringToParse);
            return match.Success && double.TryParse(match.Groups[1].Value, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }
    }
}
