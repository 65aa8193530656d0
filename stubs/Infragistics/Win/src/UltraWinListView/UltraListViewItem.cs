// Replacement for Infragistics.Win.UltraWinListView.UltraListViewItem: an item of a list: its value (shown as its
// text), tag, appearance and whether it is enabled.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinListView
{
    public class UltraListViewItem
    {
        private object value;

        public UltraListViewItem()
        {
            ViewItem = new ListViewItem { Tag = this };
            UIElement = new UIElement(() => ViewItem.ListView == null ? System.Drawing.Rectangle.Empty : ViewItem.Bounds);
        }

        internal ListViewItem ViewItem { get; }

        public object Value
        {
            get => value;
            set
            {
                this.value = value;
                ViewItem.Text = Text;
            }
        }

        public string Text => value?.ToString() ?? string.Empty;

        public object Tag { get; set; }

        public bool Enabled { get; set; } = true;

        public Appearance Appearance { get; } = new Appearance();

        public UIElement UIElement { get; }
    }
}
