// SpreadsheetFunctions' members under the other names the pieces call them by: a sheet's protection is lifted and put
// back (ToggleOff/ToggleOn, Unlock/Lock/Relock) by Unprotect and Protect, and a column's letters are
// GetExcelCharForColumnAtXCoord's.
using SpreadsheetGear;

namespace TELBEZO.RET.SpreadsheetLink
{
    partial class SpreadsheetFunctions
    {
        // A category's sheet, its removal, the column sort and the overwrite question under the names the pieces give them.
        internal static IWorksheet MPPHGMLNKNLCAIKEKIMKONDHDDEGPPGGMOGK(CategoryItem category, IWorkbook workbook) => GetWorksheetForCategoryItem(category, workbook);
        internal static IWorksheet FindProjectWorksheet(CategoryItem category, IWorkbook workbook) => GetWorksheetForCategoryItem(category, workbook);
        internal static IWorksheet GetSheetForCategorySetting(CategoryItem category, IWorkbook workbook) => GetWorksheetForCategoryItem(category, workbook);
        internal static IWorksheet GetSheetForCategorySetting(UserSettings2DS.CategoryRow category, IWorkbook workbook, bool isCaseSensitive) => GetWorksheetForCategoryItem(category, workbook, isCaseSensitive);
        internal static void LBACNDOBABKNFDFEFFHDLMEIOGLPIDDAHKKO(CategoryItem category, IWorkbook workbook) => RemoveSheetFromWorkbook(category, workbook);
        internal static void DCJPCMODPHFBNKPKGOIIEMGBFDIJIMPIKEFL(IWorksheet worksheet, System.Collections.Generic.List<ParameterSortItem> sortItems, UserSettings2DS settings) => SortColumns(worksheet, sortItems, settings);
        internal static bool OLIIGIKMLNCIEEPFDLAHIDCPAFJCGOOKKAPH(System.Windows.Forms.ListView categories) => ContinueBulkExport(categories);

        internal static void ToggleOffEventTracking(IWorksheet worksheet, out bool wasProtected) => Unprotect(worksheet, out wasProtected);

        internal static void DisableEvents(IWorksheet worksheet, out bool wasProtected) => Unprotect(worksheet, out wasProtected);
        internal static void EnableEvents(IWorksheet worksheet, bool wasProtected) => Protect(worksheet, wasProtected);
        internal static int? GetColumnIndexFromParameter(IWorksheet worksheet, ParameterItem parameter) => GetColumnIndexForParameter(worksheet, parameter);
        internal static Autodesk.Revit.DB.BuiltInParameter? GetBuiltInParameterFromColumn(IWorksheet worksheet, int column) => GetBuiltInParameter(worksheet, column);
        internal static void SetProtected(IWorksheet worksheet, bool isProtected) => Protect(worksheet, isProtected);

        internal static void ToggleOnEventTracking(IWorksheet worksheet, bool wasProtected) => Protect(worksheet, wasProtected);

        internal static void UnlockSheet(IWorksheet worksheet) => Unprotect(worksheet, out _);

        internal static void LockSheet(IWorksheet worksheet) => Protect(worksheet, true);

        internal static void RelockSheet(IWorksheet worksheet) => Protect(worksheet, true);

        internal static string GetExcelColumnName(int columnIndex) => GetExcelCharForColumnAtXCoord(columnIndex);

        // A column's header (row 0) holds its parameter's name; row 1 says instance ("YES") or reference ("IS-REFERENCE").
        internal static string GetParameterNameFromWorksheet(IWorksheet worksheet, int column) => GetQuantityDescription(worksheet, column);
        internal static string GetQueryTextFromColumn(IWorksheet worksheet, int column) => GetQuantityDescription(worksheet, column);
        internal static bool GetParameterTypeFromWorksheet(IWorksheet worksheet, int column) => IsInstanceRow(worksheet, column);
        internal static bool IsInstanceParameterColumn(IWorksheet worksheet, int column) => IsInstanceRow(worksheet, column);
        internal static bool IsCategoryColumn(IWorksheet worksheet, int column) => IsReferenceRow(worksheet, column);
        internal static bool IsColumnInstanceParameter(IWorksheet worksheet, int column) => IsInstanceRow(worksheet, column);
        internal static string GetHeaderValueFromCellWithOrder(IWorksheet worksheet, int column) => GetQuantityDescription(worksheet, column);
        internal static string GetExcelParameterValueFromID(IWorksheet worksheet, int column) => GetQuantityDescription(worksheet, column);
        internal static int? FindParameterColumn(IWorksheet worksheet, ParameterItem parameter) => GetColumnIndexForParameter(worksheet, parameter);

        internal static void ShowColumn(IWorksheet worksheet, int column) => worksheet.Cells[0, column].EntireColumn.Hidden = false;

        // A row of the export sheet (as the import reads it): its element id in column A, its type's id in column B; a
        // column's built-in parameter is named in its header.
        internal static string GetExcelCellStringValue(IWorksheet worksheet, int row) => worksheet.Cells[row, 0].Text;

        internal static int? GetExcelCellIntValue(IWorksheet worksheet, int row) => IntOf(worksheet.Cells[row, 0].Text);

        internal static int? GetSelectedCategoryID(IWorksheet worksheet, int row) => IntOf(worksheet.Cells[row, 1].Text);

        internal static Autodesk.Revit.DB.BuiltInParameter? GetExcelColumnBuiltInParamId(IWorksheet worksheet, int column) => GetBuiltInParameter(worksheet, column);

        private static int? IntOf(string text)
            => int.TryParse(text, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out int value) ? value : (int?)null;

        /// <summary>
        /// Writes a text into a cell of the export sheet and formats it by its kind: header texts bold, references,
        /// instance and type values each on their own fill; a locked cell can't be edited while the sheet is protected.
        /// </summary>
        internal static IRange SetCellValue(IWorksheet worksheet, int row, int column, string text, bool locked, CellType cellType, bool wrapText)
            => FormatCell(worksheet, row, column, text, locked, cellType, wrapText);

        internal static IRange FormatCell(IWorksheet worksheet, int row, int column, string text, bool locked, CellType cellType, bool wrapText)
        {
            IRange cell = worksheet.Cells[row, column];
            cell.Value = text;
            cell.Locked = locked;
            switch (cellType)
            {
                case CellType.Header: cell.Font.Bold = true; cell.Interior.Color = SpreadsheetGear.Color.FromArgb(217, 217, 217); break;
                case CellType.Reference: cell.Interior.Color = SpreadsheetGear.Color.FromArgb(221, 235, 247); break;
                case CellType.Type: cell.Interior.Color = SpreadsheetGear.Color.FromArgb(255, 242, 204); break;
            }
            cell.WrapText = wrapText;
            return cell;
        }
    }
}
