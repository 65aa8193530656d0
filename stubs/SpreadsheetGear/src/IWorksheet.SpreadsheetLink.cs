// Stands in for SpreadsheetGear.IWorksheet (members SpreadsheetLink calls): its workbook and workbook set, and moving
// the sheet before or after another sheet of the workbook.
namespace SpreadsheetGear
{
    public partial interface IWorksheet
    {
        IWorkbook Workbook { get; }
        IWorkbookSet WorkbookSet { get; }
        void MoveBefore(object sheet);
        void MoveAfter(object sheet);
    }
}
