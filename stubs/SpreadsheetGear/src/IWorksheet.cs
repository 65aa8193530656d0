// Stands in for SpreadsheetGear.IWorksheet: one sheet of a workbook.
namespace SpreadsheetGear
{
    public partial interface IWorksheet
    {
        IRange Cells { get; }
        IRange UsedRange { get; }
    }
}
