// Stands in for SpreadsheetGear's IRange.Rows: the same cells, enumerated one row at a time.
using System.Collections;
using ClosedXML.Excel;

namespace SpreadsheetGear
{
    internal class RangeRows : Range, IEnumerable
    {
        private readonly IXLWorksheet rowsSheet;
        private readonly int firstRow, count, firstColumn, width;

        internal RangeRows(IXLWorksheet sheet, int row, int column, int rowCount, int columnCount) : base(sheet, row, column, rowCount, columnCount)
        {
            rowsSheet = sheet; firstRow = row; count = rowCount; firstColumn = column; width = columnCount;
        }

        public new IEnumerator GetEnumerator()
        {
            for (int r = 0; r < count; r++) yield return new Range(rowsSheet, firstRow + r, firstColumn, 1, width);
        }
    }
}
