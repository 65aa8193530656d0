// Replacement for Infragistics.Win.UltraWinGrid.UltraGrid (members ParameterJammer calls): binding to a list of objects
// (a band for the objects, a second band for a list property of theirs), raising InitializeRow for each row, and showing
// the rows in the DataGridView: each parent row, then the child rows of an expanded one; a drop-down list cell offers the
// items of its UltraDropDown, and an edited cell writes its object's property.
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    public partial class UltraGrid
    {
        private bool _editsHooked;

        public event InitializeRowEventHandler InitializeRow;

        public void SetDataBinding(object dataSource, string dataMember) => SetDataBinding(dataSource, dataMember, false);

        public void SetDataBinding(object dataSource, string dataMember, bool hideNewColumns)
        {
            if (dataSource is DataTable || dataSource is DataView || !(dataSource is IList list))
            {
                DisplayLayout.ObjectBands.Clear();
                DataSource = dataSource;
                return;
            }
            _dataSource = dataSource;
            Columns = new List<UltraGridColumn>();
            DisplayLayout.ObjectBands.Clear();
            UltraGridBand band = DisplayLayout.ObjectBands.Add(new UltraGridBand(this, 0, UltraGridBand.ItemType(list)));
            UltraGridBand childBand = band.ChildList == null ? null
                : DisplayLayout.ObjectBands.Add(new UltraGridBand(this, 1, band.ChildList.PropertyType.IsGenericType ? band.ChildList.PropertyType.GetGenericArguments()[0] : typeof(object)));
            _rows = list.Cast<object>().Select((o, i) => new UltraGridRow(this, band, o, i, childBand)).ToList();
            foreach (UltraGridRow row in _rows) InitializeRows(row, false);
            if (!_editsHooked)
            {
                _editsHooked = true;
                _view.CellValueChanged += (s, e) =>
                {
                    if (e.RowIndex >= 0 && _view.Rows[e.RowIndex].Tag is UltraGridRow row && e.ColumnIndex < row.Cells.Count)
                        row.Cells[e.ColumnIndex].Value = _view.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                };
            }
            Redisplay();
        }

        /// <summary>Raises InitializeRow for the row and its child rows.</summary>
        internal void InitializeRows(UltraGridRow row, bool reInitialize)
        {
            InitializeRow?.Invoke(this, new InitializeRowEventArgs(row, reInitialize));
            for (int i = 0; i < row.ChildBands.Count; i++)
                foreach (UltraGridRow child in row.ChildBands[i].Rows) InitializeRows(child, reInitialize);
        }

        /// <summary>Shows the object rows: the last band's columns, a row per parent and one per child of an expanded parent.</summary>
        internal void Redisplay()
        {
            if (DisplayLayout.ObjectBands.Count == 0) return;
            UltraGridBand shown = DisplayLayout.ObjectBands[DisplayLayout.ObjectBands.Count - 1];
            _view.DataSource = null;
            _view.Rows.Clear();
            _view.Columns.Clear();
            foreach (UltraGridColumn column in shown.Columns) _view.Columns.Add(column.Key, column.Header.Caption);
            foreach (UltraGridRow row in _rows)
            {
                if (shown.Index == 0)
                {
                    AddViewRow(row);
                    continue;
                }
                int index = _view.Rows.Add(row.Cells.Count > 0 ? row.Cells[0].Text : string.Empty);
                _view.Rows[index].ReadOnly = true;
                _view.Rows[index].DefaultCellStyle.BackColor = row.Band.Override.CellAppearance.BackColor;
                if (row.Expanded && row.ChildBands.Count > 0) foreach (UltraGridRow child in row.ChildBands[0].Rows) AddViewRow(child);
            }
        }

        private void AddViewRow(UltraGridRow row)
        {
            int index = _view.Rows.Add();
            DataGridViewRow viewRow = _view.Rows[index];
            viewRow.Tag = row;
            for (int i = 0; i < row.Cells.Count && i < viewRow.Cells.Count; i++)
            {
                UltraGridCell cell = row.Cells[i];
                if (cell.Style == ColumnStyle.DropDownList && cell.ValueList is UltraDropDown dropDown)
                {
                    DataGridViewComboBoxCell combo = new DataGridViewComboBoxCell();
                    combo.Items.AddRange(Enumerable.Range(0, dropDown.ItemCount).Select(i => dropDown.GetValue(i)).Select(item => (object)(item?.ToString() ?? string.Empty)).Distinct().ToArray());
                    viewRow.Cells[i] = combo;
                }
                viewRow.Cells[i].Value = cell.Text;
                viewRow.Cells[i].ReadOnly = cell.Activation != Activation.AllowEdit || cell.Column.CellActivation == Activation.Disabled;
            }
        }
    }
}
