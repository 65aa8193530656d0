// Stands in for SpreadsheetGear.IWorkbookSet: workbooks opened together.
namespace SpreadsheetGear
{
    public interface IWorkbookSet
    {
        IWorkbooks Workbooks { get; }
    }
}
