// Stands in for SpreadsheetGear.IWorkbookSet: workbooks opened together, and the lock that guards them.
namespace SpreadsheetGear
{
    public partial interface IWorkbookSet
    {
        IWorkbooks Workbooks { get; }
        void GetLock();
        void ReleaseLock();
    }
}
