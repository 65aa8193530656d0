// Stands in for SpreadsheetGear's range (members PipeDesigner calls) over a ClosedXML worksheet.
using System;
using System.Globalization;
using System.Linq;
using ClosedXML.Excel;

namespace SpreadsheetGear
{
    internal partial class Range
    {
        private const int MaxRows = 1048576, MaxColumns = 16384;

        private bool WholeRows => columnCount >= MaxColumns;

        public string Address
        {
            get
            {
                string first = sheet.Cell(row + 1, column + 1).Address.ToStringFixed();
                return rowCount == 1 && columnCount == 1 ? first : first + ":" + sheet.Cell(row + rowCount, column + columnCount).Address.ToStringFixed();
            }
        }

        public int Row => row;
        public int Column => column;
        public long CellCount => (long)rowCount * columnCount;
        public int AreaCount => 1;

        public IRange Rows => new RangeRows(sheet, row, column, rowCount, columnCount);

        public IRange EntireRow => new Range(sheet, row, 0, rowCount, MaxColumns);

        public double RowHeight
        {
            get => sheet.Row(row + 1).Height;
            set { for (int r = row + 1; r <= row + rowCount; r++) sheet.Row(r).Height = value; }
        }

        public bool Hidden
        {
            get => WholeRows ? HiddenLines.OfRows(sheet).IsHidden(row) : HiddenLines.OfColumns(sheet).IsHidden(column);
            set
            {
                if (WholeRows) HiddenLines.OfRows(sheet).Set(row, row + rowCount - 1, value);
                else HiddenLines.OfColumns(sheet).Set(column, column + columnCount - 1, value);
            }
        }

        public bool Locked
        {
            get => Cell.Style.Protection.Locked;
            set => Style.Protection.Locked = value;
        }

        public ValueType ValueType
        {
            get
            {
                XLCellValue value = Cell.Value;
                switch (value.Type)
                {
                    case XLDataType.Blank: return ValueType.Empty;
                    case XLDataType.Text: return ValueType.Text;
                    case XLDataType.Boolean: return ValueType.Logical;
                    case XLDataType.Error: return ValueType.Error;
                    default: return ValueType.Number;
                }
            }
        }

        public VAlign VerticalAlignment
        {
            get => Style.Alignment.Vertical == XLAlignmentVerticalValues.Top ? VAlign.Top : Style.Alignment.Vertical == XLAlignmentVerticalValues.Center ? VAlign.Center : VAlign.Bottom;
            set => Style.Alignment.Vertical = value == VAlign.Top ? XLAlignmentVerticalValues.Top : value == VAlign.Center ? XLAlignmentVerticalValues.Center : XLAlignmentVerticalValues.Bottom;
        }

        public IBorders Borders => new Borders(Style);

        public double Height
        {
            get
            {
                double height = 0;
                for (int r = row + 1; r <= row + rowCount && r <= MaxRows; r++) height += sheet.Row(r).Height;
                return height;
            }
        }

        /// <summary>Column widths are kept in characters; a character is taken as 7 pixels plus 5 of padding, at 96 pixels an inch.</summary>
        public double Width
        {
            get
            {
                double width = 0;
                for (int c = column + 1; c <= column + columnCount && c <= MaxColumns; c++) width += (sheet.Column(c).Width * 7 + 5) * 0.75;
                return width;
            }
        }

        public void Clear() => ClearWith(XLClearOptions.All);
        public void ClearContents() => ClearWith(XLClearOptions.Contents);
        public void ClearFormats() => ClearWith(XLClearOptions.NormalFormats);
        public void ClearComments() => ClearWith(XLClearOptions.Comments);

        private void ClearWith(XLClearOptions options)
        {
            if (WholeSheet) sheet.Clear(options);
            else XLRange.Clear(options);
        }

        public void Activate() => Cell.SetActive();

        public IRange Find(string what, IRange after, FindLookIn lookIn, LookAt lookAt, SearchOrder searchOrder, SearchDirection searchDirection, bool matchCase)
        {
            StringComparison comparison = matchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            IXLCell found = sheet.CellsUsed()
                .Where(c => c.Address.RowNumber > row && c.Address.RowNumber <= row + rowCount && c.Address.ColumnNumber > column && c.Address.ColumnNumber <= column + columnCount)
                .Where(c => after == null || c.Address.RowNumber - 1 > after.Row || (c.Address.RowNumber - 1 == after.Row && c.Address.ColumnNumber - 1 > after.Column))
                .OrderBy(c => c.Address.RowNumber).ThenBy(c => c.Address.ColumnNumber)
                .FirstOrDefault(c => string.Equals(c.GetFormattedString(), what, comparison));
            return found == null ? null : new Range(sheet, found.Address.RowNumber - 1, found.Address.ColumnNumber - 1, 1, 1);
        }

        /// <summary>Two ranges are equal when they cover the same cells of the same sheet.</summary>
        public override bool Equals(object obj) =>
            obj is Range other && ReferenceEquals(other.sheet, sheet) && other.row == row && other.column == column && other.rowCount == rowCount && other.columnCount == columnCount;

        public override int GetHashCode() => (row * 397) ^ column ^ (rowCount << 8) ^ (columnCount << 16);
    }
}
