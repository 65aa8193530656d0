/*
 * Dialog for choosing which data columns are displayed. The constructor copies each column's name
 * and IsDisplayed flag into checkable items on a view model, which becomes the DataContext. OK
 * passes the caller's original list to the view model's ApplyDataColumnSettings and then closes
 * with DialogResult true. Cancel closes with false and leaves the columns alone. Any exception in
 * either handler is shown to the user instead of propagating.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using TELBEZO.Util;

namespace TELBEZO.CIM.DataWizard
{
    /// <summary>
    /// Window that allows the user to select the data to extract.
    /// </summary>
    public partial class DataToExtractWindow : Window
    {
        /// <summary>
        /// The caller's list itself, not a copy, so changes applied on OK are visible to the
        /// caller.
        /// </summary>
        List<DataColumn> m_dataColumns;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="dataColumns">Columns that can be extracted.</param>
        public DataToExtractWindow(List<DataColumn> dataColumns)
        {
            InitializeComponent();
            this.m_dataColumns = dataColumns;
            ObservableCollection<CheckedListItem<string>> dataColumnItems = new ObservableCollection<CheckedListItem<string>>();
            // Items are added in list order, so the displayed checkboxes follow the order of the
            // columns.
            foreach (var item in dataColumns)
            {
                dataColumnItems.Add(new CheckedListItem<string>(item.Name, item.IsDisplayed));
            }

            ViewModelDataToExtract vmDataToExtract = new ViewModelDataToExtract()
            {
                DataColumns = dataColumnItems
            };
            this.DataContext = vmDataToExtract;
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ViewModelDataToExtract vmDataToExtract = this.DataContext as ViewModelDataToExtract;
                vmDataToExtract.ApplyDataColumnSettings(this.m_dataColumns);
                // Setting DialogResult is what ShowDialog returns to the caller.
                DialogResult = true;
                Close();
            }
            catch(System.Exception ex)
            {
                Common.ShowException(ex, "An error occured while creating new export selection.", this);
            }
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                DialogResult = false;
                Close();
            }
            catch(System.Exception ex)
            {
                Common.ShowException(ex, "An error occured while creating new export selection.", this);
            }
        }
    }
}
