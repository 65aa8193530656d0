using System.Globalization;
using Autodesk.AutoCAD.DatabaseServices;

namespace TELBEZO.CIM.EarthworkProcessor.Wrappers
{
    /// <summary>
    /// The members of a region the processor and its set call (written from those callers).
    /// </summary>
    internal partial class RegionWrapper
    {
        /// <summary>A region is the drawing object of its handle.</summary>
        internal Handle Id => Handle;

        /// <summary>Net is fill less cut; while either is not a number it shows the placeholder.</summary>
        internal void Calculate()
        {
            Net = double.TryParse(Cut, out double cut) && double.TryParse(Fill, out double fill)
                ? (fill - cut).ToString(CultureInfo.CurrentCulture)
                : ModelPropertyNames.EmptyString;
        }

        /// <summary>The text of the region's property of that name; null when it has none.</summary>
        internal string GetPropertyValue(string fieldName)
        {
            var value = fieldName == null ? null : GetType().GetProperty(fieldName)?.GetValue(this);
            return value is double number ? number.ToString(CultureInfo.CurrentCulture) : value?.ToString();
        }
    }
}
