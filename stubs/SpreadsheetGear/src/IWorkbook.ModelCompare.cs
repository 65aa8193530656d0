// Stands in for SpreadsheetGear.IWorkbook.Close (ModelCompare closes a view's workbook before replacing it).
namespace SpreadsheetGear
{
    public partial interface IWorkbook
    {
        void Close();
    }
}
