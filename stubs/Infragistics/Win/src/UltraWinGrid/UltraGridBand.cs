// Replacement for Infragistics.Win.UltraWinGrid.UltraGridBand: a band of rows and its columns.
namespace Infragistics.Win.UltraWinGrid
{
    public partial class UltraGridBand
    {
        internal UltraGridBand(UltraGrid grid) { Columns = new ColumnsCollection(grid); }

        public ColumnsCollection Columns { get; }
    }
}
