// Stands in for SpreadsheetGear's workbook (members PipeDesigner calls): its workbook set, modified flag and window.
namespace SpreadsheetGear
{
    internal partial class Workbook
    {
        private WorkbookSet workbookSet => SpreadsheetGear.WorkbookSet.Of(book);
        private readonly WorkbookWindowInfo windowInfo = new WorkbookWindowInfo();

        public IWorkbookSet WorkbookSet => workbookSet;

        public bool IsModified { get; set; }

        /// <summary>The workbook's window, as a workbook view shows it.</summary>
        internal IWorkbookWindowInfo WindowInfo
        {
            get { windowInfo.ActiveWorksheet = ActiveWorksheet; return windowInfo; }
        }
    }
}
