// Replacement for Infragistics.Windows.DataPresenter.Record: the row of one data item; expanding it shows the row's details.
using System.Windows;
using System.Windows.Controls;

namespace Infragistics.Windows.DataPresenter
{
    public class Record
    {
        private readonly XamDataGrid grid;
        private bool isExpanded;

        internal Record(XamDataGrid grid, object dataItem) { this.grid = grid; DataItem = dataItem; }

        public object DataItem { get; }

        public bool IsExpanded
        {
            get { return isExpanded; }
            set
            {
                isExpanded = value;
                if (grid.ItemContainerGenerator.ContainerFromItem(DataItem) is DataGridRow row)
                {
                    row.DetailsVisibility = value ? Visibility.Visible : Visibility.Collapsed;
                }
            }
        }
    }
}
