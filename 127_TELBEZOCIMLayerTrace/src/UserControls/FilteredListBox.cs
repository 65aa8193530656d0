using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace TELBEZO.CIM.LayerTrace.UserControls
{
    /// <summary>
    /// A titled list with a filter box above it: the list shows the items whose text contains the filter text
    /// (ignoring case); the selection is kept while the filter changes where the items stay shown.
    /// </summary>
    public class FilteredListBox : UserControl
    {
        private readonly List<object> _items = new List<object>();
        private readonly TextBox _filter = new TextBox { Dock = DockStyle.Top };

        public FilteredListBox()
        {
            TitleLabel = new Label { Dock = DockStyle.Top, AutoSize = false, Height = 30 };
            ListBox = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false, Sorted = false };
            Controls.Add(ListBox);
            Controls.Add(_filter);
            Controls.Add(TitleLabel);
            _filter.TextChanged += (s, e) => ApplyFilter();
        }

        public Label TitleLabel { get; }

        public ListBox ListBox { get; }

        public string FilterText { get => _filter.Text; set => _filter.Text = value; }

        public ListBox.SelectedObjectCollection SelectedItems => ListBox.SelectedItems;

        public object SelectedSingleItem => ListBox.SelectedItems.Count == 1 ? ListBox.SelectedItem : null;

        /// <summary>The shown text of the one selected item ("" when none or several are selected).</summary>
        public string SelectedSingleItemString => SelectedSingleItem == null ? string.Empty : ListBox.GetItemText(SelectedSingleItem);

        public int ItemsCount => ListBox.Items.Count;

        public void SetItems(IEnumerable items)
        {
            _items.Clear();
            _items.AddRange(items.Cast<object>());
            ApplyFilter();
        }

        private void ApplyFilter()
        {
            var selected = ListBox.SelectedItems.Cast<object>().ToList();
            var text = _filter.Text.Trim();
            ListBox.BeginUpdate();
            ListBox.Items.Clear();
            foreach (var item in _items.Where(i => text.Length == 0 || ListBox.GetItemText(i).IndexOf(text, System.StringComparison.OrdinalIgnoreCase) >= 0))
                ListBox.Items.Add(item);
            foreach (var item in selected.Where(ListBox.Items.Contains))
                ListBox.SelectedItems.Add(item);
            ListBox.EndUpdate();
        }
    }
}
