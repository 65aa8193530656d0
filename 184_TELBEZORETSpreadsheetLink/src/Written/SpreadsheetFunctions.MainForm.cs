// SpreadsheetFunctions' members FormMain's pieces call and no piece holds (group 21d), written from their callers;
// most are the first commit's members under the names FormMain calls them by.
using System.Windows.Forms;
using SpreadsheetGear;

namespace TELBEZO.RET.SpreadsheetLink
{
    partial class SpreadsheetFunctions
    {
        /// <summary>The category id a category worksheet holds (none without a worksheet).</summary>
        internal static int? GetElementIDOrNull(IWorksheet worksheet) => worksheet == null ? (int?)null : GetElementID(worksheet);
        /// <summary>A category moved in the list: its worksheet moved before (up) or after (down) its neighbour's.</summary>
        internal static void MoveCategoryWorksheet(IWorkbook workbook, ListViewItem movedItem, ListViewItem neighbourItem, bool up)
            => ChangeWorksheetTabOrder(workbook, neighbourItem, movedItem, up);
        /// <summary>The workbook emptied: every worksheet but the first deleted and the first one cleared.</summary>
        internal static void ClearWorkbook(IWorkbook workbook)
        {
            if (workbook == null) return;
            while (workbook.Worksheets.Count > 1) workbook.Worksheets[workbook.Worksheets.Count - 1].Delete();
            if (workbook.Worksheets.Count == 1) workbook.Worksheets[0].UsedRange.ClearContents();
        }

        internal static IRange GetHeaderCell(IWorksheet worksheet, int column) => GetFirstRowCell(worksheet, column);
        internal static bool IsFormulaValid(IRange cell, string formula, UserSettings2DS settings) => IsCalculatedParameter(cell, formula, settings);
        internal static void FormatFormulaCell(IRange cell) => UpdateFillFormulaStatus(cell);
        /// <summary>A column's values cleared below its header cell.</summary>
        internal static void ClearColumn(Autodesk.Revit.DB.Document document, IWorksheet worksheet, int column)
        {
            int lastRow = worksheet.UsedRange.Row + worksheet.UsedRange.RowCount - 1;
            if (lastRow >= 1) worksheet.Cells[1, column, lastRow, column].ClearContents();
        }
        internal static bool AskToCreateNewSpreadsheetWithoutParameterFilter(ListView categories) => ContinueBulkExport(categories);
        /// <summary>The parameter's own worksheet (named by its list text) deleted from the workbook once it has a column.</summary>
        internal static void DeleteParameterWorksheetForRow(string parameterName, bool isInstanceParameter, IWorkbook workbook)
        {
            if (workbook == null || workbook.Worksheets.Count < 2) return;
            for (int i = workbook.Worksheets.Count - 1; i >= 0; i--)
                if (workbook.Worksheets[i].Name == parameterName) { workbook.Worksheets[i].Delete(); return; }
        }
        /// <summary>The category's worksheet brought forward in the workbook view.</summary>
        internal static void MinimizeSpreadsheetToolbars(CategoryItem categoryItem, IWorkbook workbook)
        {
            if (workbook == null) return;
            GetWorksheetForCategoryItem(categoryItem, workbook)?.Select();
        }
        /// <summary>The category's worksheet in the named workbook (the spreadsheet window's workbook).</summary>
        internal static IWorksheet GetWorkSheetFromWorkbookCollection(CategoryItem categoryItem, string workbookName)
        {
            IWorkbook workbook = Common.FormSpreadsheet?.GetActiveWorkbook();
            if (workbook == null || (!string.IsNullOrEmpty(workbookName) && workbook.FullName != workbookName)) return null;
            return GetWorksheetForCategoryItem(categoryItem, workbook);
        }
        internal static IWorksheet GetSpreadsheetWorksheet(CategoryItem categoryItem, IWorkbook workbook) => workbook == null ? null : GetWorksheetForCategoryItem(categoryItem, workbook);
        internal static bool CheckForExistingDataInWorksheet(IWorksheet worksheet) => !IsWorksheetEmpty(worksheet);
        /// <summary>A parameter's column moved one step right (the first commit's move).</summary>
        internal static void MoveParameterDown(CategoryItem categoryItem, ParameterItem parameterItem, IWorksheet worksheet) => MoveCalculatedParameterColumn(categoryItem, parameterItem, worksheet);
        /// <summary>A parameter's column moved one step left: its cells swapped with the column before it.</summary>
        internal static void MoveParameter(CategoryItem categoryItem, ParameterItem parameterItem, IWorksheet worksheet)
        {
            int? column = GetColumnIndexForParameter(worksheet, parameterItem);
            if (column == null || column.Value < 1) return;
            int lastRow = worksheet.UsedRange.Row + worksheet.UsedRange.RowCount - 1;
            for (int row = 0; row <= lastRow; row++)
            {
                IRange left = worksheet.Cells[row, column.Value - 1], right = worksheet.Cells[row, column.Value];
                string formula = left.Formula;
                left.Formula = right.Formula;
                right.Formula = formula;
            }
        }
    }
}
