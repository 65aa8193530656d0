// Stands in for SpreadsheetGear's range (members RevisionManager calls) over a ClosedXML worksheet.
using ClosedXML.Excel;

namespace SpreadsheetGear
{
    internal partial class Range
    {
        public IRange Cells { get { return this; } }

        public string Text { get { return Cell.GetFormattedString(); } }

        public IFont Font { get { return new Font(XLRange); } }

        public IRange EntireColumn { get { return new Range(sheet, 0, column, 1048576, columnCount); } }

        public void AutoFit()
        {
            sheet.Columns(column + 1, column + columnCount).AdjustToContents();
        }

        private IXLRange XLRange { get { return sheet.Range(row + 1, column + 1, row + rowCount, column + columnCount); } }
    }
}
