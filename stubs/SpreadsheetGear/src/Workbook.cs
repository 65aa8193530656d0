// Stands in for SpreadsheetGear's workbook: wraps a ClosedXML workbook.
using System.IO;
using ClosedXML.Excel;

namespace SpreadsheetGear
{
    internal partial class Workbook : IWorkbook
    {
        private readonly XLWorkbook book;

        internal Workbook(XLWorkbook book) { this.book = book; }

        public IWorksheet ActiveWorksheet { get { return new Worksheet(book.Worksheets.Worksheet(1)); } }

        public void SaveAs(string fileName, FileFormat fileFormat)
        {
            if (fileFormat == FileFormat.CSV) File.WriteAllText(fileName, Csv.Write(book.Worksheets.Worksheet(1)));
            else if (fileFormat == FileFormat.Text) File.WriteAllText(fileName, Csv.WriteText(book.Worksheets.Worksheet(1)));
            else book.SaveAs(fileName);
            SetFile(book, fileName);
        }
    }
}
