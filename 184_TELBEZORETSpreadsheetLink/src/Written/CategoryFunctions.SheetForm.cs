// CategoryFunctions' sheet lookups the spreadsheet window calls (group 21c): the category a sheet's id cell names (row
// 1, the given column), and whether a sheet is of a non-element category: one that lists types only (IsTypesOnly: the
// " (Types)" marker in its category cell B2); the window asks it of the sheet or of its category cell.
using Autodesk.Revit.DB;
using SpreadsheetGear;

namespace TELBEZO.RET.SpreadsheetLink
{
    partial class CategoryFunctions
    {
        internal static Category GetCategoryFromSpreadsheet(IWorksheet worksheet, int column)
            => int.TryParse(worksheet.Cells[1, column].Text, out int id) ? GetCategoryById(Common.Document, id) : null;

        internal static bool IsNonElementCategory(IWorksheet worksheet) => IsTypesOnly(worksheet);
        internal static bool IsNonElementCategory(IRange categoryCell) => IsNonElementCategory(categoryCell.Worksheet);
    }
}
