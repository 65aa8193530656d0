// Stand-in for Revit's Autodesk.Revit.DB.UnitFormatUtils (member OccupantFlowAnalyzer calls): formatting with the
// document's own format options.
namespace Autodesk.Revit.DB
{
    public static partial class UnitFormatUtils
    {
        public static string Format(Units units, ForgeTypeId specTypeId, double value, bool forEditing) => Format(units, specTypeId, value, forEditing, new FormatValueOptions());
    }
}
