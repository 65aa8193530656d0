// Stands in for SpreadsheetGear's range: rows and columns counted from zero over a ClosedXML worksheet.
using System;
using ClosedXML.Excel;

namespace SpreadsheetGear
{
    internal partial class Range : IRange
    {
        private readonly IXLWorksheet sheet;
        private readonly int row, column, rowCount, columnCount;

        internal Range(IXLWorksheet sheet, int row, int column, int rowCount, int columnCount)
        {
            this.sheet = sheet; this.row = row; this.column = column; this.rowCount = rowCount; this.columnCount = columnCount;
        }

        public int RowCount { get { return rowCount; } }
        public int ColumnCount { get { return columnCount; } }

        public IRange this[int r, int c] { get { return new Range(sheet, row + r, column + c, 1, 1); } }

        private IXLCell Cell { get { return sheet.Cell(row + 1, column + 1); } }

        public object Value
        {
            get
            {
                XLCellValue value = Cell.Value;
                switch (value.Type)
                {
                    case XLDataType.Blank: return null;
                    case XLDataType.Number: return value.GetNumber();
                    case XLDataType.Boolean: return value.GetBoolean();
                    case XLDataType.DateTime: return value.GetDateTime().ToOADate();
                    case XLDataType.TimeSpan: return value.GetTimeSpan().TotalDays;
                    default: return value.ToString();
                }
            }
            set
            {
                if (value == null || value is DBNull) Cell.Clear();
                else if (value is string s) Cell.Value = s;
                else if (value is bool b) Cell.Value = b;
                else Cell.Value = Convert.ToDouble(value);
            }
        }
    }
}
