// Stands in for SpreadsheetGear.FileFormat: the file formats a workbook is saved as.
namespace SpreadsheetGear
{
    public enum FileFormat
    {
        OpenXMLWorkbook = 0,
        CSV = 1
    }
}
