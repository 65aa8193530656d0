/*
 * Extends the WPF DataGrid so that its selection and column layout can be bound and the layout can
 * be kept in user settings. A selection change copies SelectedItems into SelectedItemsList. A
 * column reorder, a sort direction change, or a width change finished by a left mouse-button
 * release rebuilds ColumnInfo from the columns and hands it to the shared UserSettings instance.
 * When ColumnInfo is set from outside, or RestoreLayout is called, the stored widths are applied
 * back to the columns by position. The ignorePropertyChanged flag keeps the grid's own snapshots
 * from being applied back onto the columns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace TELBEZO.CIM.EarthworkProcessor
{
    internal class MainFormCustomDataGrid : DataGrid
    {
        /// <summary>
        /// Set by any column width change and cleared on the next left button release, so that a
        /// drag producing many width changes leads to a single snapshot.
        /// </summary>
        private bool isUserResizing;
        /// <summary>
        /// True only while OnColumnInfoChanged assigns ColumnInfo, so the change callback does not
        /// re-apply the snapshot that was just taken.
        /// </summary>
        private bool ignorePropertyChanged;

        public MainFormCustomDataGrid()
        {
            SelectionChanged += MainFormCustomDataGrid_SelectionChanged;
        }

        private void MainFormCustomDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Republishes the grid's selected items through a bindable dependency property so that
            // bound code can read the selection.
            SelectedItemsList = SelectedItems;
        }
        public IList SelectedItemsList
        {
            get => (IList)GetValue(SelectedItemsListProperty);
            set => SetValue(SelectedItemsListProperty, value);
        }
        public static readonly DependencyProperty SelectedItemsListProperty =
    DependencyProperty.Register(
        nameof(SelectedItemsList), typeof(IList), typeof(MainFormCustomDataGrid), new PropertyMetadata(null));


        /// <summary>
        /// Runs for every new ColumnInfo value, including one set by a two-way binding, and applies
        /// it unless the grid itself is writing the value.
        /// </summary>
        private static void ColumnInfoPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs args)
        {
            var grid = (MainFormCustomDataGrid)d;
            if (!grid.ignorePropertyChanged)
                grid.ApplyColumnInfo();
        }
        protected override void OnInitialized(EventArgs e)
        {
            // DataGridColumn has no CLR change events for SortDirection or Width, so property
            // descriptors attach a value-changed handler to each column instance.
            var sortDirectionPropertyDescriptor = DependencyPropertyDescriptor.FromProperty(DataGridColumn.SortDirectionProperty, typeof(DataGridColumn));
            var widthPropertyDescriptor = DependencyPropertyDescriptor.FromProperty(DataGridColumn.WidthProperty, typeof(DataGridColumn));

            EventHandler sortDirectionChangedHandler = (sender, x) => OnColumnInfoChanged();
            // A width change only sets the flag; the snapshot is taken later, in
            // OnPreviewMouseLeftButtonUp.
            EventHandler widthPropertyChangedHandler = (sender, x) => isUserResizing = true;

            // Handlers are attached to the columns present at Loaded. Unloaded removes the same
            // delegate instances, which is why both lambdas capture these locals.
            Loaded += (sender, x) =>
            {
                foreach (var column in Columns)
                {
                    sortDirectionPropertyDescriptor.AddValueChanged(column, sortDirectionChangedHandler);
                    widthPropertyDescriptor.AddValueChanged(column, widthPropertyChangedHandler);
                }
            };
            Unloaded += (sender, x) =>
            {
                foreach (var column in Columns)
                {
                    sortDirectionPropertyDescriptor.RemoveValueChanged(column, sortDirectionChangedHandler);
                    widthPropertyDescriptor.RemoveValueChanged(column, widthPropertyChangedHandler);
                }
            };
            base.OnInitialized(e);
        }
        public ObservableCollection<ColumnInfo> ColumnInfo
        {
            get => (ObservableCollection<ColumnInfo>)GetValue(ColumnInfoProperty);
            set => SetValue(ColumnInfoProperty, value);
        }
        public static readonly DependencyProperty ColumnInfoProperty =
            DependencyProperty.Register(nameof(ColumnInfo), typeof(ObservableCollection<ColumnInfo>), typeof(MainFormCustomDataGrid),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, ColumnInfoPropertyChanged));
        /// <summary>
        /// The snapshot follows Columns order, so entry n describes Columns[n]. The new collection
        /// is only stored in the in-memory settings, and nothing is written to disk here.
        /// </summary>
        private void OnColumnInfoChanged()
        {
            ignorePropertyChanged = true;
            ColumnInfo = new ObservableCollection<ColumnInfo>(Columns.Select(x => new ColumnInfo(x)));
            ignorePropertyChanged = false;
            UserSettings.GetCurrent().ColumnInformation = ColumnInfo;
            ignorePropertyChanged = false;
        }

        protected override void OnColumnReordered(DataGridColumnEventArgs e)
        {
            OnColumnInfoChanged();
            base.OnColumnReordered(e);
        }

        protected override void OnPreviewMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            // Any width change since the last release is captured on the next left release over
            // the grid, including a change that did not come from the mouse.
            if (isUserResizing)
            {
                isUserResizing = false;
                OnColumnInfoChanged();
            }
            base.OnPreviewMouseLeftButtonUp(e);
        }
        internal void RestoreLayout() => ApplyColumnInfo();

        internal void ApplyColumnInfo()
        {
            // Sort descriptions are cleared first, even when ColumnInfo is null, so a restore
            // always leaves the items unsorted.
            Items.SortDescriptions.Clear();
            if (ColumnInfo == null) return;
            var columnIndex = 0;
            foreach (var column in ColumnInfo)
            {

                // Entries are stored in the order of the Columns collection, so each entry is
                // matched to the column at the same position in that collection.
                var dataGridColumn = columnIndex < Columns.Count ? Columns[columnIndex] : null;
                columnIndex++;
                // With three entries and two columns, the third entry is counted but skipped. With
                // fewer entries than columns, the remaining columns keep their current width.
                if (dataGridColumn != null)
                    column.Apply(dataGridColumn, Items.SortDescriptions);
            }
        }
    }
}
