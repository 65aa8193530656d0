// Part of the replacement for Infragistics.Win.UltraWinGrid.UltraGridLayout: the grid's band (its columns), its rows and
// its element, which finds the cell under a point.
using System.Linq;

namespace Infragistics.Win.UltraWinGrid
{
    public partial class UltraGridLayout
    {
        internal UltraGrid Grid;

        public BandsCollection Bands => ObjectBands.Count > 0 ? ObjectBands : new BandsCollection(new UltraGridBand(Grid));
        public RowsCollection Rows => Grid.Rows;

        public UIElement UIElement => new UIElement(point =>
        {
            var hit = Grid.View.HitTest(point.X, point.Y);
            if (hit.RowIndex == -1 && hit.ColumnIndex >= 0)
            {
                var column = Grid.Columns.FirstOrDefault(c => c.Key == Grid.View.Columns[hit.ColumnIndex].Name);
                return column == null ? null : new HeaderUIElement(column.Header);
            }
            if (hit.RowIndex < 0 || hit.RowIndex >= Grid.Rows.Count || hit.ColumnIndex < 0) return null;
            var key = Grid.View.Columns[hit.ColumnIndex].Name;
            foreach (var cell in Grid.Rows[hit.RowIndex].Cells)
                if (cell.Column.Key == key) return cell;
            return null;
        }, Grid);
    }
}
