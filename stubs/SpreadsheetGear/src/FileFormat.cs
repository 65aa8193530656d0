// Stands in for SpreadsheetGear.FileFormat: the file formats a workbook is saved as.
namespace SpreadsheetGear
{
    public enum FileFormat
    {
        OpenXMLWorkbook = 0,
        Excel8 = 3,
        CSV = 1,
        // Tab-delimited text (written by Workbook.SaveAs through Csv.WriteText).
        Text = 2,
        // (SpreadsheetLink) other names of the formats above: a workbook, a macro-enabled workbook (written as a
        // workbook) and tab-delimited text.
        ExcelWorkbook = OpenXMLWorkbook,
        OpenXMLWorkbookMacroEnabled = OpenXMLWorkbook,
        UnicodeText = Text,
        TextWindows = Text
    }
}
