// Stands in for SpreadsheetGear.IWorksheet (members SpreadsheetLink calls): its workbook set, and moving
// the sheet before or after another sheet of the workbook, whether its auto filter is on, its place among the sheets.
namespace SpreadsheetGear
{
    public partial interface IWorksheet
    {
        IWorkbookSet WorkbookSet { get; }
        void MoveBefore(object sheet);
        void MoveAfter(object sheet);
        bool AutoFilterMode { get; set; }
        /// <summary>The zero-based index of this sheet among the workbook's sheets (SpreadsheetGear's ISheet.Index).</summary>
        int Index { get; }
    }
}
