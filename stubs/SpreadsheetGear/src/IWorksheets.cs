// Stands in for SpreadsheetGear.IWorksheets: the worksheets of a workbook, indexed from zero.
namespace SpreadsheetGear
{
    public partial interface IWorksheets
    {
        IWorksheet this[int index] { get; }
    }
}
