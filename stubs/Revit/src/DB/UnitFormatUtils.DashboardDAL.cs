// Stand-in for Revit's Autodesk.Revit.DB.UnitFormatUtils (members the dashboard DAL calls): formatting a value in internal
// units in the unit of the given options (a type's own) or of the document's units.
using System.Globalization;

namespace Autodesk.Revit.DB
{
    public static partial class UnitFormatUtils
    {
        public static string Format(Units units, ForgeTypeId specTypeId, double value, bool forEditing, FormatValueOptions options)
        {
            FormatOptions format = options?.GetFormatOptions();
            if (format == null || format.UseDefault) format = units.GetFormatOptions(specTypeId);
            return UnitUtils.ConvertFromInternalUnits(value, format.GetUnitTypeId()).ToString(CultureInfo.InvariantCulture);
        }
    }
}
