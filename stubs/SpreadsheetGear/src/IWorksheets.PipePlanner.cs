// Stands in for SpreadsheetGear.IWorksheets: enumerating the worksheets.
namespace SpreadsheetGear
{
    public partial interface IWorksheets : System.Collections.IEnumerable
    {
    }
}
