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
        OpenXMLWorkbookMacroEnabled = 4,
        OpenXMLTemplate = 5,
        OpenXMLTemplateMacroEnabled = 6,
        // (SpreadsheetLink) other names of the formats above: a workbook, and tab-delimited text.
        ExcelWorkbook = OpenXMLWorkbook,
        UnicodeText = Text,
        TextWindows = Text
    }
}
