// Stands in for SpreadsheetGear's workbook set.
namespace SpreadsheetGear
{
    internal class WorkbookSet : IWorkbookSet
    {
        public IWorkbooks Workbooks { get; } = new Workbooks();
    }
}
