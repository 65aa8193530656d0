// Replacement for the Infragistics data presenter's selected items: the cells selected in the grid.
namespace Infragistics.Windows.DataPresenter
{
    public class SelectedItemHolder
    {
        private readonly XamDataGrid grid;

        internal SelectedItemHolder(XamDataGrid grid) { this.grid = grid; }

        public SelectedCellCollection Cells => new SelectedCellCollection(grid);
    }
}
