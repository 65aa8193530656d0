// Replacement for Infragistics.Win.UltraWinGrid.UltraGrid: a grid on a WinForms DataGridView; its rows and cells are built
// from the data source (a DataTable or DataView) and cell appearances colour the shown cells.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    public partial class UltraGrid : UltraGridBase, ISupportInitialize
    {
        private readonly DataGridView _view;
        private object _dataSource;
        private List<UltraGridRow> _rows = new List<UltraGridRow>();

        public UltraGrid()
        {
            _view = new DataGridView
            {
                Dock = DockStyle.Fill, AllowUserToAddRows = false, RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false
            };
            Controls.Add(_view);
            DisplayLayout.Override.Changed = () => _view.ReadOnly = DisplayLayout.Override.AllowUpdate == DefaultableBoolean.False;
            Selected = new SelectedRows(_view);
            _view.CellFormatting += (s, e) =>
            {
                if (e.RowIndex < 0 || e.RowIndex >= _rows.Count || e.ColumnIndex < 0 || e.ColumnIndex >= Columns.Count) return;
                var color = _rows[e.RowIndex].Cells[e.ColumnIndex].Appearance.ForeColor;
                if (!color.IsEmpty) e.CellStyle.ForeColor = color;
            };
            _view.CellClick += (s, e) =>
            {
                if (e.RowIndex >= 0 && e.RowIndex < _rows.Count && e.ColumnIndex >= 0)
                    ClickCell?.Invoke(this, new ClickCellEventArgs(_rows[e.RowIndex].Cells[e.ColumnIndex]));
            };
            _view.SelectionChanged += (s, e) => AfterSelectChange?.Invoke(this, new AfterSelectChangeEventArgs(typeof(UltraGridRow)));
            DisplayLayout.Grid = this;
            WireCellEvents();
        }

        public event ClickCellEventHandler ClickCell;
        public event AfterSelectChangeEventHandler AfterSelectChange;

        public UltraGridLayout DisplayLayout { get; } = new UltraGridLayout();
        public SelectedRows Selected { get; }
        public RowsCollection Rows => new RowsCollection(_rows);
        internal List<UltraGridColumn> Columns { get; private set; } = new List<UltraGridColumn>();

        public object DataSource
        {
            get => _dataSource;
            set
            {
                _dataSource = value;
                DataView view = value as DataView ?? (value as DataTable)?.DefaultView;
                Columns = view == null ? new List<UltraGridColumn>()
                    : view.Table.Columns.Cast<DataColumn>().Select(c => new UltraGridColumn(this, c.ColumnName, c.Ordinal)).ToList();
                KeepUnboundColumns();
                _rows = view == null ? new List<UltraGridRow>()
                    : view.Cast<DataRowView>().Select((r, i) => new UltraGridRow(this, r, i)).ToList();
                _view.DataSource = view;
                ShowUnboundColumns();
            }
        }

        internal void SetHeaderText(int index, string text)
        {
            if (index < _view.Columns.Count) _view.Columns[index].HeaderText = text;
        }

        internal void Repaint() => _view.Invalidate();

        public void BeginInit() { }
        public void EndInit() { }
    }

    public partial class RowsCollection : IEnumerable<UltraGridRow>
    {
        private readonly List<UltraGridRow> _rows;

        internal RowsCollection(List<UltraGridRow> rows) { _rows = rows; }

        public int Count => _rows.Count;
        public UltraGridRow this[int index] => _rows[index];

        public IEnumerator<UltraGridRow> GetEnumerator() => _rows.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public partial class SelectedRows
    {
        internal SelectedRows(DataGridView view) { Rows = new SelectedRowsCollection(view); }

        public SelectedRowsCollection Rows { get; }
    }

    public partial class SelectedRowsCollection
    {
        private readonly DataGridView _view;

        internal SelectedRowsCollection(DataGridView view) { _view = view; }

        public int Count => SelectedOf().Count();
        public void Clear()
        {
            foreach (var row in SelectedOf().ToList()) row.Selected = false;
            _view.ClearSelection();
        }
    }
}
