// Stands in for SpreadsheetGear.IWorkbook: a workbook read from or saved to a file.
namespace SpreadsheetGear
{
    public partial interface IWorkbook
    {
        IWorksheet ActiveWorksheet { get; }
        void SaveAs(string fileName, FileFormat fileFormat);
    }
}
