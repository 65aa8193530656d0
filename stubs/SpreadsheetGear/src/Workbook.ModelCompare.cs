// Stands in for SpreadsheetGear's workbook Close: the ClosedXML workbook is let go.
namespace SpreadsheetGear
{
    internal partial class Workbook
    {
        public void Close() => book.Dispose();
    }
}
