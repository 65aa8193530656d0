// Replacement for Infragistics.Windows.DataPresenter.SelectedCellCollection: the selected cells of a grid, in selection order.
using System.Collections;
using System.Collections.Generic;
using System.Windows.Controls;

namespace Infragistics.Windows.DataPresenter
{
    public class SelectedCellCollection : IEnumerable<Cell>
    {
        private readonly List<Cell> cells = new List<Cell>();

        internal SelectedCellCollection(XamDataGrid grid)
        {
            foreach (DataGridCellInfo info in grid.SelectedCells)
            {
                Record record = grid.GetRecordFromDataItem(info.Item, false);
                if (record != null) cells.Add(new Cell(record));
            }
        }

        public int Count => cells.Count;

        public IEnumerator<Cell> GetEnumerator() => cells.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
