// Replacement for Infragistics.Win.UltraWinListView.UltraListView: a list of items on a WinForms ListView in its list
// view, each item shown by a ListViewItem of its text.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinListView
{
    public class UltraListView : ListView
    {
        public UltraListView()
        {
            View = System.Windows.Forms.View.List;
            Items = new UltraListViewItemsCollection(this);
        }

        public new UltraListViewItemsCollection Items { get; }

        public UltraListViewDetailsSettings ViewSettingsDetails { get; } = new UltraListViewDetailsSettings();

        public UltraListViewListSettings ViewSettingsList => viewSettingsList ?? (viewSettingsList = new UltraListViewListSettings(this));

        private UltraListViewListSettings viewSettingsList;

        internal ListView.ListViewItemCollection ViewItems => base.Items;
    }
}
