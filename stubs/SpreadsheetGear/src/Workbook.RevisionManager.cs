// Stands in for SpreadsheetGear's workbook (members RevisionManager calls): its worksheets.
namespace SpreadsheetGear
{
    internal partial class Workbook
    {
        public IWorksheets Worksheets { get { return new Worksheets(book); } }
    }
}
