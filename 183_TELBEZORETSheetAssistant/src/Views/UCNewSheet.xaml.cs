/*
 * Hosts the new-sheet tree, whose DataContext is cast to MainViewModel, and toggles a tree item
 * open or closed when it is double-clicked.
 */
using TELBEZO.RET.SheetAssistant.ViewModels;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace TELBEZO.RET.SheetAssistant.Views
{
    public partial class UCNewSheet : UserControl
    {
        public UCNewSheet()
        {
            InitializeComponent();
        }

        private MainViewModel ViewModel => (MainViewModel)this.DataContext;

       
        private void TreeViewItem_SelectedDoubleClick(object sender, RoutedEventArgs e)
        {
            var treeViewItem = e.OriginalSource as TreeViewItem;
            // Combined with setting Handled below, this toggles an item only once per
            // double-click, even if the event reaches this handler again.
            if (treeViewItem == null || e.Handled) return;

            if (treeViewItem.IsExpanded)
                treeViewItem.IsExpanded = false;
            else
                treeViewItem.IsExpanded = true;

            e.Handled = true;
        }
    }
}
