// Stands in for SpreadsheetGear's workbook window settings, kept with the workbook.
namespace SpreadsheetGear
{
    internal class WorkbookWindowInfo : IWorkbookWindowInfo
    {
        public IWorksheet ActiveWorksheet { get; internal set; }
        public bool DisplayHorizontalScrollBar { get; set; } = true;
        public bool DisplayWorkbookTabs { get; set; } = true;
    }
}
