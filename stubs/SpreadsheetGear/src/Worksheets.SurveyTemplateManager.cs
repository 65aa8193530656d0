// Stands in for SpreadsheetGear's worksheets collection (members SurveyTemplateManager calls).
namespace SpreadsheetGear
{
    internal partial class Worksheets
    {
        public IWorksheet this[string name] => new Worksheet(book.Worksheet(name));

        public int Count => book.Worksheets.Count;

        public IWorksheet Add() => new Worksheet(book.AddWorksheet());
    }
}
