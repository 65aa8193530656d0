// Stand-in for Autodesk.AutoCAD.DatabaseServices.Table: row heights, column widths, the format of each cell (a block
// shown in it and that block's scale, alignment, text height, margin), and rows and columns inserted or deleted. A new
// table has one row and one column.
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class Table
    {
        internal const double DefaultRowHeight = 0.25;
        internal const double DefaultColumnWidth = 2.5;

        [JsonProperty] internal List<double> RowHeights = new List<double>();
        [JsonProperty] internal List<double> ColumnWidths = new List<double>();
        [JsonProperty] internal Dictionary<string, CellFormat> CellFormats = new Dictionary<string, CellFormat>();

        /// <summary>The format kept for a cell (made when asked for it to change).</summary>
        internal CellFormat Format(int row, int column, bool create)
        {
            var key = row + "," + column;
            if (CellFormats.TryGetValue(key, out var format)) return format;
            format = new CellFormat();
            if (create)
            {
                Database?.Touch(this);
                CellFormats[key] = format;
            }
            return format;
        }

        internal double GetRowHeight(int row) => row < RowHeights.Count ? RowHeights[row] : DefaultRowHeight;
        internal double GetColumnWidth(int column) => column < ColumnWidths.Count ? ColumnWidths[column] : DefaultColumnWidth;

        internal void SetRowHeight(int row, double height)
        {
            Database?.Touch(this);
            while (RowHeights.Count <= row) RowHeights.Add(DefaultRowHeight);
            RowHeights[row] = height;
        }

        internal void SetColumnWidth(int column, double width)
        {
            Database?.Touch(this);
            while (ColumnWidths.Count <= column) ColumnWidths.Add(DefaultColumnWidth);
            ColumnWidths[column] = width;
        }

        public void InsertRows(int row, double height, int rows)
        {
            if (RowCount == 0) SetSize(1, 1);
            Database?.Touch(this);
            for (int i = 0; i < rows; i++)
            {
                Values.Insert(row, Enumerable.Repeat<object>(null, ColumnCount).ToList());
                CellStyles.Insert(row, Enumerable.Repeat<string>(null, ColumnCount).ToList());
                TextStyles.Insert(row, Enumerable.Repeat<ObjectId?>(null, ColumnCount).ToList());
                RowStyles.Insert(row, null);
                while (RowHeights.Count < row) RowHeights.Add(DefaultRowHeight);
                RowHeights.Insert(row, height);
            }
            MoveFormats((r, c) => (r >= row ? r + rows : r, c));
        }

        public void InsertColumns(int column, double width, int columns)
        {
            if (RowCount == 0) SetSize(1, 1);
            Database?.Touch(this);
            for (int i = 0; i < columns; i++)
            {
                foreach (var values in Values) values.Insert(column, null);
                foreach (var styles in CellStyles) styles.Insert(column, null);
                foreach (var styles in TextStyles) styles.Insert(column, null);
                while (ColumnWidths.Count < column) ColumnWidths.Add(DefaultColumnWidth);
                ColumnWidths.Insert(column, width);
            }
            MoveFormats((r, c) => (r, c >= column ? c + columns : c));
        }

        public void DeleteRows(int row, int rows)
        {
            Database?.Touch(this);
            for (int i = 0; i < rows && row < RowCount; i++)
            {
                Values.RemoveAt(row);
                CellStyles.RemoveAt(row);
                TextStyles.RemoveAt(row);
                RowStyles.RemoveAt(row);
                if (row < RowHeights.Count) RowHeights.RemoveAt(row);
            }
            MoveFormats((r, c) => r >= row + rows ? (r - rows, c) : r >= row ? (-1, -1) : (r, c));
        }

        public void DeleteColumns(int column, int columns)
        {
            Database?.Touch(this);
            for (int i = 0; i < columns && column < ColumnCount; i++)
            {
                foreach (var values in Values) values.RemoveAt(column);
                foreach (var styles in CellStyles) styles.RemoveAt(column);
                foreach (var styles in TextStyles) styles.RemoveAt(column);
                if (column < ColumnWidths.Count) ColumnWidths.RemoveAt(column);
            }
            MoveFormats((r, c) => c >= column + columns ? (r, c - columns) : c >= column ? (-1, -1) : (r, c));
        }

        private void MoveFormats(System.Func<int, int, (int, int)> move)
        {
            var moved = new Dictionary<string, CellFormat>();
            foreach (var pair in CellFormats)
            {
                var rc = pair.Key.Split(',').Select(int.Parse).ToArray();
                var (r, c) = move(rc[0], rc[1]);
                if (r >= 0) moved[r + "," + c] = pair.Value;
            }
            CellFormats = moved;
        }

        /// <summary>What a cell shows besides its value (stand-in).</summary>
        internal class CellFormat
        {
            public ObjectId BlockTableRecordId { get; set; }
            public CellAlignment? Alignment { get; set; }
            public double? TextHeight { get; set; }
            public double? Margin { get; set; }
            public bool IsAutoScale { get; set; } = true;
            public double Scale { get; set; } = 1;
        }
    }
}
