// CategoryFunctions' readers of a category sheet's header block that SpreadsheetFunctions calls:
// the category id in A2 and the " (Types)" marker after the name in B2 (SpreadsheetFunctions.WriteCategoryInfoToSheet).
using SpreadsheetGear;

namespace TELBEZO.RET.SpreadsheetLink
{
    internal partial class CategoryFunctions
    {
        internal static bool IsTypesOnly(IWorksheet worksheet) => worksheet.Cells[1, 1].Text.Contains(SpreadsheetFunctions.TypesMarker);
        internal static bool IsTypeSheet(IWorksheet worksheet) => IsTypesOnly(worksheet);
        internal static bool IsNewlyPublished(IWorksheet worksheet) => IsTypesOnly(worksheet);
        internal static int? GetLastConfiguredRow(IWorksheet worksheet) => GetElementID(worksheet);
    }
}
