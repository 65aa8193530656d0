// Stands in for SpreadsheetGear.IWorkbook (members RevisionManager calls): the workbook's worksheets.
namespace SpreadsheetGear
{
    public partial interface IWorkbook
    {
        IWorksheets Worksheets { get; }
    }
}
