/*
 * A dialog that shows a list of data columns through an AddDeleteDataColumnViewModel bound as its
 * DataContext. OK and Cancel set the dialog result and close, with any exception passed to the
 * configured exception handler. When created with disabledName set, the first list entry is
 * disabled once the list has loaded.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using TELBEZO.CIM.EarthworkProcessor.ViewModels;
namespace TELBEZO.CIM.EarthworkProcessor.Windows
{
    /// <summary>
    /// Логика взаимодействия для AddDeleteDataColumnWindow.xaml
    /// </summary>
    public partial class AddDeleteDataColumnWindow : System.Windows.Window
    {
        /// <summary>
        /// Kept from the constructor until lbDataColumns has loaded, because the list items do not
        /// exist yet when the constructor runs.
        /// </summary>
        private readonly bool _disabledName;
        public AddDeleteDataColumnWindow(List<DataColumn> dataColumns, bool disabledName)
        {
            InitializeComponent();

            AddDeleteDataColumnViewModel viewModel = new AddDeleteDataColumnViewModel(dataColumns);
            this.DataContext = viewModel;
            _disabledName = disabledName;
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Setting DialogResult makes ShowDialog return this value to the caller; WPF
                // throws if the window was not opened as a dialog, which is what the catch
                // reports.
                this.DialogResult = true;
                this.Close();
            }
            catch (Exception ex)
            {
                Commands.GetConfiguration().ExceptionHandler.Show(ex, "btnOK_Click");
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.DialogResult = false;
                this.Close();
            }
            catch (Exception ex)
            {
                Commands.GetConfiguration().ExceptionHandler.Show(ex, "btnCancel_Click");
            }
        }

        private void lbDataColumns_Loaded(object sender, RoutedEventArgs e)
        {
            // The count check keeps an empty list from being indexed at position 0.
            if (_disabledName && lbDataColumns.Items.Count > 0)
            {
                (lbDataColumns.Items[0] as UserControls.CheckedListItem<string>).IsEnabled = false;
            }
        }
    }
}
