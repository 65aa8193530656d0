// Stands in for SpreadsheetGear.IWorkbookSet: the lock that guards a set of workbooks.
namespace SpreadsheetGear
{
    public interface IWorkbookSet
    {
        void GetLock();
        void ReleaseLock();
    }
}
