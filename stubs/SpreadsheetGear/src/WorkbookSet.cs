// Stands in for SpreadsheetGear's workbook set: its workbooks, and a lock the same thread may take more than once.
using System.Threading;

namespace SpreadsheetGear
{
    internal partial class WorkbookSet : IWorkbookSet
    {
        private int depth;

        public IWorkbooks Workbooks { get; } = new Workbooks();

        public void GetLock()
        {
            Monitor.Enter(this);
            depth++;
        }

        /// <summary>Releasing a lock this thread doesn't hold does nothing.</summary>
        public void ReleaseLock()
        {
            if (!Monitor.IsEntered(this)) return;
            depth--;
            Monitor.Exit(this);
        }

        /// <summary>True while some caller still holds the lock.</summary>
        internal bool IsLocked => depth > 0;
    }
}
