// Stands in for SpreadsheetGear.IWorkbookWindowInfo: the window settings of a workbook.
namespace SpreadsheetGear
{
    public interface IWorkbookWindowInfo
    {
        IWorksheet ActiveWorksheet { get; }
        bool DisplayHorizontalScrollBar { get; set; }
        bool DisplayWorkbookTabs { get; set; }
    }
}
