// Replacement for Infragistics.Win.UltraWinGrid.UltraGridRow, UltraGridCell, UltraGridColumn and RowsCollection (members
// ParameterJammer calls): a row over an object of a bound list, with its band, its child rows and whether they are
// shown; a cell's own style and value list; expanding and refreshing rows.
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Infragistics.Win.UltraWinGrid
{
    public partial class UltraGridRow
    {
        internal UltraGridRow(UltraGrid grid, UltraGridBand band, object item, int index, UltraGridBand childBand)
        {
            Grid = grid;
            Band = band;
            Item = item;
            Index = index;
            Cells = new CellsCollection(band.Columns.Select(c => new UltraGridCell(this, c)).ToList());
            List<UltraGridRow> children = new List<UltraGridRow>();
            if (childBand != null && band.ChildList?.GetValue(item) is System.Collections.IList list)
                children.AddRange(list.Cast<object>().Select((o, i) => new UltraGridRow(grid, childBand, o, i, null)));
            ChildBands = new ChildBandsCollection(childBand == null ? new List<UltraGridChildBand>() : new List<UltraGridChildBand> { new UltraGridChildBand(children) });            foreach (UltraGridRow child in children) child.ParentRow = this;
        }

        internal object Item { get; }

        public UltraGridBand Band { get; }
        public ChildBandsCollection ChildBands { get; }
        public bool Expanded { get; set; }
    }

    public partial class UltraGridCell
    {
        public ColumnStyle Style { get; set; }
        public IValueList ValueList { get; set; }
    }

    public partial class UltraGridColumn
    {
        private readonly PropertyDescriptor _property;

        internal UltraGridColumn(UltraGrid grid, string key, int index, PropertyDescriptor property) : this(grid, key, index)
        {
            _property = property;
        }

        /// <summary>The object's property this column shows (the object itself for a list of plain values).</summary>
        internal object GetValue(object item) => _property == null ? item : _property.GetValue(item);

        internal void SetValue(object item, object value)
        {
            if (_property != null && !_property.IsReadOnly) _property.SetValue(item, value);
        }
    }

    public partial class RowsCollection
    {
        /// <summary>Shows the child rows of every row (and of their rows too, when recursive).</summary>
        public void ExpandAll(bool recursive)
        {
            foreach (UltraGridRow row in _rows)
            {
                row.Expanded = true;
                if (recursive) foreach (UltraGridChildBand child in Enumerable.Range(0, row.ChildBands.Count).Select(i => row.ChildBands[i])) child.Rows.ExpandAll(true);
            }
            _rows.FirstOrDefault()?.Grid?.Redisplay();
        }

        /// <summary>With FireInitializeRow the grid's InitializeRow is raised again for each row and its child rows.</summary>
        public void Refresh(RefreshRow action)
        {
            UltraGrid grid = _rows.FirstOrDefault()?.Grid;
            if (grid == null) return;
            if (action == RefreshRow.FireInitializeRow) foreach (UltraGridRow row in _rows) grid.InitializeRows(row, true);
            grid.Redisplay();
        }
    }
}
