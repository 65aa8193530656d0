// Stands in for SpreadsheetGear.IWorkbook (members PipeDesigner calls): its workbook set and modified flag.
namespace SpreadsheetGear
{
    public partial interface IWorkbook
    {
        IWorkbookSet WorkbookSet { get; }
        bool IsModified { get; set; }
    }
}
