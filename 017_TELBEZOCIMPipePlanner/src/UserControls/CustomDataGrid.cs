/*
 * A DataGrid that copies its current selection into a bindable dependency property, so a binding
 * can receive the selected rows. The constructor wires SelectionChanged so that every selection
 * change pushes SelectedItems into SelectedItemsList.
 */
using System.Collections;
using System.Windows.Controls;
using System.Windows;

namespace TELBEZO.CIM.PipePlanner.UserControls
{
    class CustomDataGrid : DataGrid
    {
        public IList SelectedItemsList
        {
            get => (IList)GetValue(SelectedItemsListProperty);
            set => SetValue(SelectedItemsListProperty, value);
        }
        /// <summary>
        /// Defaults to null, so bindings see no selection until the first SelectionChanged.
        /// </summary>
        public static readonly DependencyProperty SelectedItemsListProperty = DependencyProperty.Register(nameof(SelectedItemsList), typeof(IList), typeof(CustomDataGrid), new PropertyMetadata(null));

        public CustomDataGrid()
        {
            this.SelectionChanged += new SelectionChangedEventHandler(this.CustomDataGrid_SelectionChanged);
        }

        private void CustomDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SelectedItemsList = base.SelectedItems;
        }

    }
}
