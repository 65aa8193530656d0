// Part of the replacement for Infragistics.Win.UltraWinGrid.UltraGrid: columns added to the band, which hold their own
// values (unbound) and stay when the data source changes, shown after the data's; a cell's button clicked; the
// selection about to change (a handler may cancel it); the active row; mouse presses on the grid.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    public partial class UltraGrid
    {
        private readonly List<UltraGridColumn> _unbound = new List<UltraGridColumn>();
        private List<int> _keepSelection;

        public event CellEventHandler ClickCellButton;
        public event BeforeSelectChangeEventHandler BeforeSelectChange;

        public UltraGridRow ActiveRow => _view.CurrentRow == null || _view.CurrentRow.Index >= _rows.Count ? null : _rows[_view.CurrentRow.Index];

        internal DataGridView View => _view;

        internal UltraGridColumn AddUnbound(string key)
        {
            var column = new UltraGridColumn(this, key, Columns.Count) { IsUnbound = true };
            _unbound.Add(column);
            Columns.Add(column);
            foreach (var row in _rows) row.Cells.Append(new UltraGridCell(row, column));
            ShowUnboundColumns();
            return column;
        }

        internal void RemoveRow(UltraGridRow row)
        {
            _rows.Remove(row);
            for (int i = 0; i < _rows.Count; i++) _rows[i].Index = i;
        }

        /// <summary>Puts a column's settings on the shown column, and an unbound cell's value in its shown cell.</summary>
        internal void Show(UltraGridColumn column)
        {
            if (!_view.Columns.Contains(column.Key)) return;
            var shown = _view.Columns[column.Key];
            shown.Visible = !column.Hidden;
            if (column.Width > 0) shown.Width = column.Width;
        }

        internal void Show(UltraGridCell cell)
        {
            if (cell.Column.IsUnbound && _view.Columns.Contains(cell.Column.Key) && cell.Row.Index < _view.Rows.Count)
                _view.Rows[cell.Row.Index].Cells[cell.Column.Key].Value = cell.Value;
        }

        private void KeepUnboundColumns()
        {
            foreach (var column in _unbound)
            {
                column.Index = Columns.Count;
                Columns.Add(column);
            }
        }

        private void ShowUnboundColumns()
        {
            if (_view.DataSource == null) return;
            foreach (var column in _unbound.Where(c => !_view.Columns.Contains(c.Key)))
            {
                _view.Columns.Add(new DataGridViewTextBoxColumn { Name = column.Key, HeaderText = column.Header.Caption, ReadOnly = true });
                Show(column);
            }
            foreach (var row in _rows)
                foreach (var cell in row.Cells.Where(c => c.Column.IsUnbound)) Show(cell);
        }

        private void WireCellEvents()
        {
            _view.MouseDown += (s, e) => OnMouseDown(e);
            _view.MouseUp += (s, e) => OnMouseUp(e);
            _view.CellClick += (s, e) =>
            {
                if (e.RowIndex < 0 || e.RowIndex >= _rows.Count || e.ColumnIndex < 0) return;
                var column = Columns.FirstOrDefault(c => c.Key == _view.Columns[e.ColumnIndex].Name);
                if (column != null && column.Style == ColumnStyle.Button)
                    ClickCellButton?.Invoke(this, new CellEventArgs(_rows[e.RowIndex].Cells[column.Index]));
            };
            _view.CellMouseDown += (s, e) =>
            {
                if (e.RowIndex < 0) return;
                var before = new BeforeSelectChangeEventArgs(typeof(UltraGridRow));
                BeforeSelectChange?.Invoke(this, before);
                if (before.Cancel) _keepSelection = _view.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).ToList();
            };
            _view.SelectionChanged += (s, e) =>
            {
                if (_keepSelection == null) return;
                var keep = _keepSelection;
                _keepSelection = null;
                _view.ClearSelection();
                foreach (var index in keep) _view.Rows[index].Selected = true;
            };
        }
    }
}
