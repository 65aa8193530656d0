// FormSpreadSheet's workbook under the name SpreadsheetFunctions calls it by (written by helper 21b).
namespace TELBEZO.RET.SpreadsheetLink
{
    partial class FormSpreadSheet
    {
        internal SpreadsheetGear.IWorkbook GetMergedSpreadsheetWorkbook() => ActiveWorkbook;
    }
}
