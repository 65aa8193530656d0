using Infragistics.Win.UltraWinGrid;

namespace TELBEZO.RET.ViewCreator
{
    /// <summary>UltraGridFunctions' members that its callers use and no file holds, written from their calls.</summary>
    internal static partial class UltraGridFunctions
    {
        /// <summary>Sorts the grid's rows by the column, ascending.</summary>
        internal static void SortByColumnIndex(UltraGrid ugrid, int columnIndex)
        {
            ugrid.DisplayLayout.Bands[0].Columns[columnIndex].SortIndicator = SortIndicator.Ascending;
        }

        /// <summary>Fits the column's width to its contents.</summary>
        internal static void SetColumnAutoFitOptions(UltraGrid ugrid, int columnIndex)
        {
            ugrid.DisplayLayout.Bands[0].Columns[columnIndex].PerformAutoResize();
        }
    }
}
