/*
 * Shows a dialog of checkboxes, one per data column, preset from each column's IsDisplayed. The
 * constructor builds the checked items in column order and binds them through a
 * ViewModelDataToExtract. OK hands the caller's column list to the view model, which writes the
 * check states back into those same column objects; Cancel leaves them untouched.
 */
using TELBEZO.Wpf.Shared;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;

namespace TELBEZO.CIM.DataWizard
{
    public partial class DataToExtractWindow : Window
    {
        /// <summary>
        /// Kept so BtnOK_Click can update the same column objects the caller passed in.
        /// </summary>
        private readonly List<DataColumn> _dataColumns;

        public DataToExtractWindow(List<DataColumn> dataColumns)
        {
            InitializeComponent();
            _dataColumns = dataColumns;

            ObservableCollection<CheckedListItem<string>> dataCollection = new ObservableCollection<CheckedListItem<string>> ();
           
            foreach (DataColumn dataColumn in dataColumns)
            {
                dataCollection.Add(new CheckedListItem<string>(dataColumn.Name, dataColumn.IsDisplayed)); 
            }

            ViewModelDataToExtract viewModel = new ViewModelDataToExtract
            {
                DataColumns = dataCollection
            };
            DataContext = viewModel;
        }

        private void BtnOK_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ViewModelDataToExtract viewModelDataToExtract = (ViewModelDataToExtract)DataContext;
                // Must run before closing, while DataContext still holds the view model built in
                // the constructor.
                viewModelDataToExtract.UpdateDisplayStatus(_dataColumns);
                DialogResult = true;
                Close();
            }
            catch (Exception ex)
            {
                ((AddIn)Commands.GetAddIn()).ExceptionHandler.Show(ex, "BtnOK_Click", null);
            }
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                DialogResult = false;
                Close();
            }
            catch (Exception ex)
            {
                ((AddIn)Commands.GetAddIn()).ExceptionHandler.Show(ex, "btnCancel_Click", null);
            }
        }
    }
}
