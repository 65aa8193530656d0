/*
 * Shows a dialog of checkboxes, one per data column, that sets which columns are displayed. The
 * constructor copies each column's name and IsDisplayed flag into an observable collection on a
 * ViewModelDataToExtract, which becomes the window's data context. Only OK passes the caller's
 * original column list to the view model's CommitChangesTo; Cancel closes without committing.
 */
#region

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using AddIn = TELBEZO.Wpf.Shared.AddIn;
using CheckBox = System.Windows.Controls.CheckBox;


#endregion

namespace TELBEZO.CIM.DataWizard
{
    /// <summary>
    /// Interaction logic for DataToExtractWindow.xaml
    /// </summary>
    public partial class DataToExtractWindow : Window
    {
        /// <summary>
        /// Kept so that OK can hand the caller's own list to the view model.
        /// </summary>
        private readonly List<DataColumn> _OriginalDataColumns;

        public DataToExtractWindow(List<DataColumn> dataColumns)
        {
            InitializeComponent();

            _OriginalDataColumns = dataColumns;

            // Checkbox edits change these copies, not the DataColumn objects, until OK is pressed.
            ObservableCollection<CheckedListItem<string>> ociDataColumns = new ObservableCollection<CheckedListItem<string>>();

            foreach (var dc in dataColumns)
            {
                ociDataColumns.Add(new CheckedListItem<string>(dc.Name, dc.IsDisplayed));
            }

            ViewModelDataToExtract myDataContext = new ViewModelDataToExtract();
            myDataContext.DataColumns = ociDataColumns;
            this.DataContext = myDataContext;
        }

        /// <summary>
        /// If the commit throws, the error is shown and the window stays open with no dialog result
        /// set.
        /// </summary>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ((ViewModelDataToExtract)DataContext).CommitChangesTo(_OriginalDataColumns);
                DialogResult = true;
                Close();
            }
            catch (Exception ex)
            {
                ((AddIn)Commands.CivilAddIn).ExceptionHandler.Show(ex, "applying settings", null);
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Nothing is committed, so this window leaves the original columns unchanged.
                DialogResult = false;
                Close();
            }
            catch (Exception ex)
            {
                ((AddIn)Commands.CivilAddIn).ExceptionHandler.Show(ex, "canceling", null);
            }
        }
    }
}
