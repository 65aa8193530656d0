// Stands in for SpreadsheetGear.IWorkbooks: the workbooks of a set.
namespace SpreadsheetGear
{
    public interface IWorkbooks
    {
        IWorkbook Open(string fileName);
        IWorkbook Add();
        void Close();
    }
}
