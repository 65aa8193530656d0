// Stands in for SpreadsheetGear's range (members PipePlanner calls).
using ClosedXML.Excel;

namespace SpreadsheetGear
{
    internal partial class Range
    {
        private const int AllRows = 1048576, AllColumns = 16384;

        public IWorksheet Worksheet => new Worksheet(sheet);
        public bool HasFormula => Cell.HasFormula;
        IRange IRange.Range => this;

        public void Delete()
        {
            if (rowCount == AllRows) sheet.Columns(column + 1, column + columnCount).Delete();
            else if (columnCount == AllColumns) sheet.Rows(row + 1, row + rowCount).Delete();
            else XLRange.Delete(XLShiftDeletedCells.ShiftCellsUp);
        }

        public void Insert(InsertShiftDirection direction)
        {
            if (rowCount == AllRows) sheet.Column(column + 1).InsertColumnsBefore(columnCount);
            else if (columnCount == AllColumns) sheet.Row(row + 1).InsertRowsAbove(rowCount);
            else if (direction == InsertShiftDirection.Right) XLRange.InsertColumnsBefore(columnCount);
            else XLRange.InsertRowsAbove(rowCount);
        }
    }
}
