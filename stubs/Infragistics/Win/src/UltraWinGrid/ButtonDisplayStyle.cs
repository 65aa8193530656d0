// Replacement for Infragistics.Win.UltraWinGrid.ButtonDisplayStyle: when a cell's button shows.
namespace Infragistics.Win.UltraWinGrid
{
    public enum ButtonDisplayStyle { Default, Always, OnMouseEnter, OnCellActivate, OnRowActivate }
}
