// Part of the replacement for Infragistics.Win.UltraWinGrid.UltraGrid (members ViewCreator calls): the active cell, cell
// change events, rebinding, update suspension and the edit and paging actions.
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    public abstract class UltraGridBase : UserControl
    {
        public RowsCollection Rows => GetRows();

        internal abstract RowsCollection GetRows();
    }

    public partial class UltraGrid
    {
        private bool _viewCreatorEventsWired;

        /// <summary>A cell's value is being edited.</summary>
        public event CellEventHandler CellChange
        {
            add { WireViewCreatorEvents(); _cellChange += value; }
            remove { _cellChange -= value; }
        }

        /// <summary>A cell's value was changed.</summary>
        public event CellEventHandler AfterCellUpdate
        {
            add { WireViewCreatorEvents(); _afterCellUpdate += value; }
            remove { _afterCellUpdate -= value; }
        }

        private CellEventHandler _cellChange;
        private CellEventHandler _afterCellUpdate;

        internal override RowsCollection GetRows() => Rows;

        public UltraGridCell ActiveCell
        {
            get
            {
                var current = _view.CurrentCell;
                return current == null || current.RowIndex >= _rows.Count || current.ColumnIndex >= _rows[current.RowIndex].Cells.Count
                    ? null : _rows[current.RowIndex].Cells[current.ColumnIndex];
            }
            set
            {
                if (value == null) { _view.CurrentCell = null; return; }
                _view.CurrentCell = _view.Rows[value.Row.Index].Cells[value.Column.Key];
            }
        }

        /// <summary>Builds the rows again from the data source.</summary>
        public void DataBind() => DataSource = _dataSource;

        public void BeginUpdate() => _view.SuspendLayout();

        public void EndUpdate() => _view.ResumeLayout();

        public bool PerformAction(UltraGridAction action) => PerformAction(action, false, false);

        public bool PerformAction(UltraGridAction action, bool shift, bool control)
        {
            switch (action)
            {
                case UltraGridAction.EnterEditMode:
                    return _view.CurrentCell != null && _view.BeginEdit(false);
                case UltraGridAction.ExitEditMode:
                    return _view.EndEdit();
                case UltraGridAction.PageDownCell:
                case UltraGridAction.PageUpCell:
                    if (_view.CurrentCell == null || _view.Rows.Count == 0) return false;
                    int page = System.Math.Max(1, _view.DisplayedRowCount(false));
                    int row = _view.CurrentCell.RowIndex + (action == UltraGridAction.PageDownCell ? page : -page);
                    row = System.Math.Max(0, System.Math.Min(_view.Rows.Count - 1, row));
                    _view.CurrentCell = _view.Rows[row].Cells[_view.CurrentCell.ColumnIndex];
                    return true;
                default:
                    return false;
            }
        }

        private void WireViewCreatorEvents()
        {
            if (_viewCreatorEventsWired) return;
            _viewCreatorEventsWired = true;
            _view.CurrentCellDirtyStateChanged += (s, e) =>
            {
                if (ActiveCell != null) _cellChange?.Invoke(this, new CellEventArgs(ActiveCell));
            };
            _view.CellValueChanged += (s, e) =>
            {
                if (e.RowIndex < 0 || e.RowIndex >= _rows.Count || e.ColumnIndex < 0) return;
                var cell = _rows[e.RowIndex].Cells.FirstOrDefault(c => c.Column.Key == _view.Columns[e.ColumnIndex].Name);
                if (cell != null) _afterCellUpdate?.Invoke(this, new CellEventArgs(cell));
            };
        }
    }

    public partial class SelectedRows
    {
        /// <summary>The cells of the selected rows (the grid selects whole rows).</summary>
        public System.Collections.Generic.IEnumerable<UltraGridCell> Cells => Rows.SelectMany(r => r.Cells);
    }
}
