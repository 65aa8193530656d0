// Stands in for SpreadsheetGear's worksheets collection (members SurveyTemplateManager calls).
namespace SpreadsheetGear
{
    internal partial class Worksheets
    {
        // A name no sheet carries gives null, as in SpreadsheetGear.
        public IWorksheet this[string name] => book.TryGetWorksheet(name, out ClosedXML.Excel.IXLWorksheet sheet) ? new Worksheet(sheet) : null;

        public int Count => book.Worksheets.Count;

        public IWorksheet Add() => new Worksheet(book.AddWorksheet());
    }
}
