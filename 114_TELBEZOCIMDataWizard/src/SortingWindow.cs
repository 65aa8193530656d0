/*
 * Opens a dialog that copies the sorting preferences from a DataWizardSettings object into
 * bindable collections, lets the user edit them in a grid, and writes them back only when OK is
 * pressed. The constructor adds one row per checked object type filter and builds a list of sort
 * choices that starts with "Don't Sort". OK matches each row back to its filter by name. Cancel
 * leaves the settings as they were.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace TELBEZO.CIM.DataWizard
{
    public partial class SortingWindow : Window
    {
        #region Fields

        /// <summary>
        /// Kept so that OK can write the edited values back into the same settings object.
        /// </summary>
        private DataWizardSettings DataWizardSettings;

        #endregion

        #region Properties

        public bool SortObjectGroups { get; set; }
        public ObservableCollection<GroupSortOptionInfo> GroupSortOptions { get; private set; }
        public ObservableCollection<string> SortOptions { get; private set; }

        #endregion

        #region Constructors

        internal SortingWindow(DataWizardSettings settings)
        {
            this.SortObjectGroups = settings.SortObjectGroups;

            this.GroupSortOptions = new ObservableCollection<GroupSortOptionInfo>();

            // Only filters whose IsChecked is exactly true get a row. Filters that are false or
            // null are skipped, so this dialog never changes their SortOption.
            foreach (ObjectTypeFilter otf in settings.ObjectTypeFilters.Where((otf) => otf.IsChecked == true))
            {
                this.GroupSortOptions.Add(new GroupSortOptionInfo { Name = otf.Name, SortOption = otf.SortOption });
            }

            this.SortOptions = new ObservableCollection<string> { "Don't Sort" };
            foreach (string option in settings.SortedDisplayedColumns)
                this.SortOptions.Add(option);

            // The window binds to its own properties, such as SortObjectGroups and
            // GroupSortOptions.
            DataContext = this;
            this.DataWizardSettings = settings;

            InitializeComponent();

            // A DataGrid column does not inherit the window's DataContext, so its ItemsSource is
            // set in code. This has to come after InitializeComponent, which creates the column
            // field.
            DataGridComboBoxColumn_SortObjectTypes.ItemsSource = this.SortOptions;
        }

        #endregion

        #region UI Events

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.DataWizardSettings.SortObjectGroups = this.SortObjectGroups;

                // First throws if no filter has a matching name. The catch below then keeps the
                // dialog open, but any filters already updated earlier in this loop stay changed.
                foreach (var groupSortOption in this.GroupSortOptions)
                    this.DataWizardSettings.ObjectTypeFilters.First((otf) => otf.Name.Equals(groupSortOption.Name)).SortOption 
                        = groupSortOption.SortOption;

                this.DialogResult = true;
                this.Close();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "Error Saving Sorting Preferences", this);
            }
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.DialogResult = false;
                this.Close();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "Error Canceling Sorting Preferences", this);
            }
        }

        private void DataGrid_Sorting_PreviewMouseLeftButtonDown(object sender, RoutedEventArgs e)
        {
            // A single click on a cell starts editing, so the sort combo box can be used without
            // first selecting the cell.
            if (e.OriginalSource is DataGridCell)
            {
                (sender as DataGrid)?.BeginEdit(e);
            }
        }

        #endregion
    }
}
