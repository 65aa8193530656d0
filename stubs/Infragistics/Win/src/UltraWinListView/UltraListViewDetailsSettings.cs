// Replacement for Infragistics.Win.UltraWinListView.UltraListViewDetailsSettings: the settings of the details view.
namespace Infragistics.Win.UltraWinListView
{
    public class UltraListViewDetailsSettings
    {
        public bool AllowColumnSizing { get; set; }

        public AutoFitColumns AutoFitColumns { get; set; }
    }
}
