namespace TELBEZO.RET.SheetAssistant.Classes
{
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;

    // Custom TreeViewItem to use in the above TreeView.
    // The override makes the containers it supplies also StretchingTreeViewItems so that their children match their width
    internal class StretchingTreeViewItem : TreeViewItem
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StretchingTreeViewItem()
        {
            // The template grid only exists after the item loads, so the column change waits for
            // Loaded.
            Loaded += OnLoaded;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnLoaded(object a, RoutedEventArgs e)
        {
            // Before the template is applied there are no visual children, and nothing is changed.
            if (VisualChildrenCount > 0)
            {
                Grid g = GetVisualChild(0) as Grid;

                // The template's grid has an extra middle column; remove it so the item stretches to the full width.
                if (g != null && g.ColumnDefinitions.Count == 3)
                {
                    g.ColumnDefinitions.RemoveAt(1);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override DependencyObject GetContainerForItemOverride()
        {
            // Nested items get the same container type, so the stretching applies at every depth.
            return new StretchingTreeViewItem();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override bool IsItemItsOwnContainerOverride(object a)
        {
            return a is StretchingTreeViewItem;
        }
    }
}
