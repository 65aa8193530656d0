// Replacement for Infragistics.Windows.DataPresenter.XamDataGrid: a data grid over WPF's DataGrid; its data source is
// the grid's items, each data item has one record, and the selected cells are reported through SelectedItemsChanged.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Controls;
using Infragistics.Windows.DataPresenter.Events;

namespace Infragistics.Windows.DataPresenter
{
    public class XamDataGrid : DataGrid
    {
        private readonly Dictionary<object, Record> records = new Dictionary<object, Record>();

        public XamDataGrid()
        {
            SelectionUnit = DataGridSelectionUnit.CellOrRowHeader;
            SelectedCellsChanged += (sender, e) => SelectedItemsChanged?.Invoke(this, new SelectedItemsChangedEventArgs());
        }

        public event EventHandler<SelectedItemsChangedEventArgs> SelectedItemsChanged;

        public IEnumerable DataSource
        {
            get { return ItemsSource; }
            set { records.Clear(); ItemsSource = value; }
        }

        public new SelectedItemHolder SelectedItems => new SelectedItemHolder(this);

        /// <summary>The record of a data item of the data source; null when the item is not in it.</summary>
        public Record GetRecordFromDataItem(object dataItem, bool recursive)
        {
            if (dataItem == null || !Items.Contains(dataItem)) return null;
            if (!records.TryGetValue(dataItem, out Record record))
            {
                record = new Record(this, dataItem);
                records[dataItem] = record;
            }
            return record;
        }
    }
}
