// Stands in for SpreadsheetGear's workbook (members PipePlanner calls): its window settings.
namespace SpreadsheetGear
{
    internal partial class Workbook
    {
        IWorkbookWindowInfo IWorkbook.WindowInfo => WindowInfo;
    }
}
