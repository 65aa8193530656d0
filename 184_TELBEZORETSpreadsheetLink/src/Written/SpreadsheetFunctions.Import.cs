// SpreadsheetFunctions' members the import (ImportFunctions) reads a category sheet with, written from its calls and the
// sheet FormatCategoryHeaderBlock and FormatParameterDefinition write: A2 the category's (or schedule's) id, B2 its name
// ("(Schedule)"/"(Key Schedule)" for a schedule), row 1 of a parameter column its block ("Instance", "Type", "Shared",
// "/HasDefaultUnitSymbol(sym)", "***Not Modifiable(id)"); a data row's column A holds its element's id, or the text
// naming a new element to create.
using SpreadsheetGear;

namespace TELBEZO.RET.SpreadsheetLink
{
    partial class SpreadsheetFunctions
    {
        internal const string ACTIVE_SHEET_NAME = "Active Sheet";
        private const string UnitSymbolMarker = "/HasDefaultUnitSymbol(";

        internal static bool VerifyActiveSheetIsMappedToARevitSchedul(IWorksheet worksheet) => CategoryFunctions.GetElementID(worksheet).HasValue;
        internal static bool ActiveSheetIsMappedToASchedule(IWorksheet worksheet) => CategoryFunctions.SheetMappedToASchedule(worksheet);
        internal static int? GetScheduleCategoryId(IWorksheet worksheet) => CategoryFunctions.GetScheduleCategoryId(worksheet);
        internal static bool SyncWithScheduleParametersIsChecked(IWorksheet worksheet) => ActiveSheetIsMappedToASchedule(worksheet);
        // Cells of a sheet that hides unit symbols hold bare numbers: the import puts the column's unit back.
        internal static bool PreserveParameterUnits(IWorksheet worksheet) => HideUnitSymbolInWorksheet(worksheet);

        internal static bool GetCreateNewElements(IWorksheet worksheet, int row)
        {
            string text = worksheet.Cells[row, 0].Text;
            return !string.IsNullOrWhiteSpace(text) && !int.TryParse(text, out _);
        }

        internal static bool IsColumnReadOnly(IWorksheet worksheet, int column) => GetBuiltInParameterName(worksheet, column).Contains("***Not Modifiable");
        internal static string GetExcelParameterBlockName(IWorksheet worksheet, int column) => GetBuiltInParameterName(worksheet, column);
        internal static string GetCellValidatedAsString(IRange range, bool entirelyValues) => GetCellEntry(range, entirelyValues);
        internal static void SetExcelColumnHeaderParameterId(bool isInstance, int column, IWorksheet worksheet, Autodesk.Revit.DB.BuiltInParameter parameter)
            => PrefixParameterData(isInstance, column, worksheet, parameter);

        /// <summary>Writes the column's block again once its parameter is set up: instance or type.</summary>
        internal static void SetParameterNameInWorkBook(IWorksheet worksheet, int column, bool isInstance)
        {
            Unprotect(worksheet, out bool wasProtected);
            FormatCell(worksheet, 1, column, isInstance ? "Instance" : "Type", true, isInstance ? CellType.Instance : CellType.Type, false);
            Protect(worksheet, wasProtected);
        }

        /// <summary>The column's default unit symbol (from its block), or an empty text.</summary>
        internal static string GetUnitTypeExcelValue(IWorksheet worksheet, int column)
        {
            string block = GetBuiltInParameterName(worksheet, column);
            int start = block.IndexOf(UnitSymbolMarker, System.StringComparison.Ordinal);
            if (start < 0) return string.Empty;
            start += UnitSymbolMarker.Length;
            int end = block.IndexOf(')', start);
            return end < 0 ? string.Empty : block.Substring(start, end - start);
        }
    }
}
