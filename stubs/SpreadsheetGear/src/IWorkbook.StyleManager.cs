// Stands in for SpreadsheetGear.IWorkbook (members StyleManager calls): its sheets and saving it where it was opened.
namespace SpreadsheetGear
{
    public partial interface IWorkbook
    {
        IWorksheets Sheets { get; }
        void Save();
    }
}
