// Stands in for SpreadsheetGear.IWorkbook (members PipePlanner calls): its window settings.
namespace SpreadsheetGear
{
    public partial interface IWorkbook
    {
        IWorkbookWindowInfo WindowInfo { get; }
    }
}
