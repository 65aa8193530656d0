// Replacement for Infragistics.Win.UltraWinGrid.UltraGridRow, UltraGridCell, UltraGridColumn and ColumnHeader: a grid row over a
// data row; cell values read and write the data row.
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Infragistics.Win.UltraWinGrid
{
    public partial class UltraGridRow
    {
        internal UltraGridRow(UltraGrid grid, DataRowView data, int index)
        {
            Grid = grid;
            Data = data;
            Index = index;
            Cells = new CellsCollection(grid.Columns.Select(c => new UltraGridCell(this, c)).ToList());
        }

        internal UltraGrid Grid { get; }
        internal DataRowView Data { get; }

        public int Index { get; internal set; }
        public CellsCollection Cells { get; }
        public object ListObject => Item ?? Data;
    }

    public partial class CellsCollection : IEnumerable<UltraGridCell>
    {
        private readonly List<UltraGridCell> _cells;

        internal CellsCollection(List<UltraGridCell> cells) { _cells = cells; }

        public int Count => _cells.Count;
        public UltraGridCell this[int index] => _cells[index];
        public UltraGridCell this[string key] => _cells.First(c => c.Column.Key == key);

        public IEnumerator<UltraGridCell> GetEnumerator() => _cells.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public partial class UltraGridCell
    {
        internal UltraGridCell(UltraGridRow row, UltraGridColumn column) { Row = row; Column = column; }

        public UltraGridRow Row { get; }
        public UltraGridColumn Column { get; }
        public Appearance Appearance { get; set; } = new Appearance();

        public object Value
        {
            get => Column.IsUnbound ? UnboundValue : Row.Item != null ? Column.GetValue(Row.Item) : Row.Data[Column.Index];
            set
            {
                if (Column.IsUnbound) UnboundValue = value;
                else if (Row.Item != null) Column.SetValue(Row.Item, value);
                else Row.Data[Column.Index] = value ?? System.DBNull.Value;
                Row.Grid.Repaint();
            }
        }

        public string Text => Value == null || Value is System.DBNull ? string.Empty : Value.ToString();
    }

    public partial class UltraGridColumn
    {
        internal UltraGridColumn(UltraGrid grid, string key, int index)
        {
            Grid = grid;
            Key = key;
            Index = index;
            Header = new ColumnHeader(grid, this) { VisiblePosition = index };
        }

        public string Key { get; }
        public int Index { get; internal set; }
        public ColumnHeader Header { get; }
    }

    public partial class ColumnHeader : HeaderBase
    {
        private readonly UltraGrid _grid;
        private readonly UltraGridColumn _column;
        private string _caption;

        internal ColumnHeader(UltraGrid grid, UltraGridColumn column) { _grid = grid; _column = column; _caption = column.Key; }

        public override int VisiblePosition { get; set; }

        public override string Caption
        {
            get => _caption;
            set { _caption = value; _grid.SetHeaderText(_column.Index, value); }
        }
    }
}
