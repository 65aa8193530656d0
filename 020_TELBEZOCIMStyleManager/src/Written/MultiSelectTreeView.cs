using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace TELBEZO.CIM.StyleManager.Customs
{
    /// <summary>
    /// The style categories' tree (written from its callers): a click selects one category, a click with Ctrl adds one to
    /// the selection; SelectedItems holds the selected categories (the items' data).
    /// </summary>
    public class MultiSelectTreeView : TreeView
    {
        public IList SelectedItems { get; } = new ArrayList();

        protected override void OnSelectedItemChanged(RoutedPropertyChangedEventArgs<object> e)
        {
            base.OnSelectedItemChanged(e);
            if (e.NewValue == null) return;
            if ((Keyboard.Modifiers & ModifierKeys.Control) == 0) SelectedItems.Clear();
            if (!SelectedItems.Contains(e.NewValue)) SelectedItems.Add(e.NewValue);
        }

        public void SetIsItemSelected(TreeViewItem item, bool selected)
        {
            item.IsSelected = selected;
            if (!selected) SelectedItems.Remove(item.Header);
            else if (!SelectedItems.Contains(item.Header)) SelectedItems.Add(item.Header);
        }

        /// <summary>The tree items made for the items of a tree or item; with recurse, those of their items too.</summary>
        public IEnumerable<TreeViewItem> GetTreeViewItems(ItemsControl parent, bool recurse)
        {
            foreach (object item in parent.Items)
            {
                if (!(parent.ItemContainerGenerator.ContainerFromItem(item) is TreeViewItem container)) continue;
                yield return container;
                if (!recurse) continue;
                foreach (TreeViewItem child in GetTreeViewItems(container, true)) yield return child;
            }
        }
    }
}
