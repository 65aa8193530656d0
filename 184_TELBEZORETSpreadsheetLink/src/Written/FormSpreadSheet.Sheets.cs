// FormSpreadSheet's workbook under the name SpreadsheetFunctions calls it by.
namespace TELBEZO.RET.SpreadsheetLink
{
    partial class FormSpreadSheet
    {
        internal SpreadsheetGear.IWorkbook GetMergedSpreadsheetWorkbook() => ActiveWorkbook;
    }
}
