// Part of the replacement for Infragistics.Win.UltraWinGrid's rows, cells, columns, headers and bands (members ViewCreator
// calls): hiding a row, a cell by its column, auto-sizing and sorting a column (with its comparer), fixing a header, a
// band made in a designer and a row added to a band's table.
using System.Collections;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    public partial class UltraGridRow
    {
        private bool _hidden;

        /// <summary>Hides the row's shown row (a hidden row can't stay the current one).</summary>
        public bool Hidden
        {
            get => _hidden;
            set
            {
                _hidden = value;
                DataGridView view = Grid?.View;
                if (view == null || Index >= view.Rows.Count) return;
                if (value && view.CurrentCell != null && view.CurrentCell.RowIndex == Index) view.CurrentCell = null;
                view.Rows[Index].Visible = !value;
            }
        }
    }

    public partial class CellsCollection
    {
        public UltraGridCell this[UltraGridColumn column] => _cells.First(c => c.Column == column);
    }

    public partial class UltraGridColumn
    {
        private SortIndicator _sortIndicator;

        /// <summary>Sorts the rows by this column (with the comparer, when one is set) as the indicator says.</summary>
        public SortIndicator SortIndicator
        {
            get => _sortIndicator;
            set { _sortIndicator = value; Grid?.SortBy(this); }
        }

        /// <summary>Compares the column's cells (UltraGridCell values) when the rows are sorted by it.</summary>
        public IComparer SortComparer { get; set; }

        public void ResetSortIndicator() { _sortIndicator = SortIndicator.None; }

        /// <summary>Fits the column's width to its contents.</summary>
        public void PerformAutoResize()
        {
            DataGridView view = Grid?.View;
            if (view != null && view.Columns.Contains(Key)) view.AutoResizeColumn(view.Columns[Key].Index);
        }
    }

    public partial class ColumnHeader
    {
        public UltraGridColumn Column => _column;

        /// <summary>A fixed header's column stays in view while the others scroll.</summary>
        public bool Fixed
        {
            get => _grid != null && _grid.View.Columns.Contains(_column.Key) && _grid.View.Columns[_column.Key].Frozen;
            set { if (_grid != null && _grid.View.Columns.Contains(_column.Key)) _grid.View.Columns[_column.Key].Frozen = value; }
        }
    }

    public partial class UltraGridBand
    {
        /// <summary>A band as a designer makes it, before it is added to a layout.</summary>
        public UltraGridBand(string key, int parentIndex)
        {
            Key = key;
            Columns = new ColumnsCollection(new System.Collections.Generic.List<UltraGridColumn>());
        }

        public string Key { get; }

        public int ColHeaderLines { get; set; } = 1;

        /// <summary>Adds a row to the grid's table and returns it.</summary>
        public UltraGridRow AddNew()
        {
            UltraGrid grid = Columns.Grid;
            DataTable table = (grid?.DataSource as DataView)?.Table ?? grid?.DataSource as DataTable;
            if (table == null) return null;
            table.Rows.Add(table.NewRow());
            grid.DataBind();
            return grid.Rows[grid.Rows.Count - 1];
        }
    }

    public partial class ColumnsCollection
    {
        internal UltraGrid Grid => _grid;
    }

    public partial class UltraGrid
    {
        /// <summary>Orders the shown rows by the column's values, or by its comparer over its cells.</summary>
        internal void SortBy(UltraGridColumn column)
        {
            if (column.SortIndicator != SortIndicator.Ascending && column.SortIndicator != SortIndicator.Descending) return;
            var ordered = column.SortComparer == null
                ? _rows.OrderBy(r => r.Cells[column].Value as System.IComparable).ToList()
                : _rows.OrderBy(r => r.Cells[column], new CellComparer(column.SortComparer)).ToList();
            if (column.SortIndicator == SortIndicator.Descending) ordered.Reverse();
            DataView view = _dataSource as DataView ?? (_dataSource as DataTable)?.DefaultView;
            if (view == null || column.SortComparer != null) { _rows = ordered; for (int i = 0; i < _rows.Count; i++) _rows[i].Index = i; _view.Invalidate(); return; }
            view.Sort = column.Key + (column.SortIndicator == SortIndicator.Descending ? " DESC" : " ASC");
            DataBind();
        }

        private class CellComparer : System.Collections.Generic.IComparer<UltraGridCell>
        {
            private readonly IComparer _inner;

            internal CellComparer(IComparer inner) { _inner = inner; }

            public int Compare(UltraGridCell x, UltraGridCell y) => _inner.Compare(x, y);
        }
    }
}
