// Stands in for SpreadsheetGear.IWorksheet: one sheet of a workbook.
namespace SpreadsheetGear
{
    public interface IWorksheet
    {
        IRange Cells { get; }
        IRange UsedRange { get; }
    }
}
