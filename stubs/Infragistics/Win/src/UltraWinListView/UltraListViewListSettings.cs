// Replacement for Infragistics.Win.UltraWinListView.UltraListViewListSettings: the settings of the list view (image size,
// one column or several).
using System.Drawing;

namespace Infragistics.Win.UltraWinListView
{
    public class UltraListViewListSettings
    {
        private readonly UltraListView owner;

        internal UltraListViewListSettings(UltraListView owner) { this.owner = owner; }

        public Size ImageSize { get; set; }

        public bool MultiColumn
        {
            get => owner.View == System.Windows.Forms.View.List;
            set => owner.View = value ? System.Windows.Forms.View.List : System.Windows.Forms.View.Details;
        }
    }
}
