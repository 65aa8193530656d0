namespace TELBEZO.RET.SheetAssistant.Classes
{
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;

    // Custom TreeView which makes the containers match their parents (i.e. the items stretch to fill the width)
    internal class StretchingTreeView : TreeView
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override DependencyObject GetContainerForItemOverride()
        {
            // Top-level items get this container, so each one gets the column removal when it
            // loads.
            return new StretchingTreeViewItem();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override bool IsItemItsOwnContainerOverride(object a)
        {
            // Items that are already of this type are used as they are, without being wrapped.
            return a is StretchingTreeViewItem;
        }
    }
}
