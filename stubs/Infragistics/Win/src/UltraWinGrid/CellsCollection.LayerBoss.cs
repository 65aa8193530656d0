// Part of the replacement for Infragistics.Win.UltraWinGrid.CellsCollection: the cell of a column added to the band.
namespace Infragistics.Win.UltraWinGrid
{
    public partial class CellsCollection
    {
        internal void Append(UltraGridCell cell) => _cells.Add(cell);
    }
}
