// Replacement for Infragistics.Win.UltraWinListView.AutoFitColumns: how the details view sizes its columns.
namespace Infragistics.Win.UltraWinListView
{
    public enum AutoFitColumns { None, ResizeAllColumns }
}
