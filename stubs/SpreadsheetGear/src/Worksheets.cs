// Stands in for SpreadsheetGear's worksheets collection over a ClosedXML workbook.
using ClosedXML.Excel;

namespace SpreadsheetGear
{
    internal partial class Worksheets : IWorksheets
    {
        private readonly XLWorkbook book;

        internal Worksheets(XLWorkbook book) { this.book = book; }

        public IWorksheet this[int index] { get { return new Worksheet(book.Worksheets.Worksheet(index + 1)); } }
    }
}
