/*
 * Shows a modal field formatting dialog over a given owner and reports the outcome.
 * IsFormattingApplied opens the window bound to the view model, and it hands back the view model's
 * SelectedDataColumn only when OK sets a true dialog result; otherwise the out column is null and
 * it returns false.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using TELBEZO.CIM.EarthworkProcessor.Wrappers;
using TELBEZO.CIM.EarthworkProcessor.ViewModels;
using TELBEZO.Util.WPF;
namespace TELBEZO.CIM.EarthworkProcessor.Windows
{
    /// <summary>
    /// Interaction logic for FieldFormattingWindow.xaml
    /// </summary>
    public partial class FieldFormattingWindow :Window
    {
        private FieldFormattingWindow(FieldFormattingViewModel fieldFormattingViewModel)
        {
            InitializeComponent();
            DataContext = fieldFormattingViewModel;
        }
        internal static bool IsFormattingApplied(FieldFormattingViewModel fieldFormattingViewModel, Window owner, out DataColumn dataColumn)
        {
            FieldFormattingWindow fieldFormattingWindow = new FieldFormattingWindow(fieldFormattingViewModel);
            fieldFormattingWindow.Owner = owner;
            // ShowDialog blocks until the window closes, and closing it without either button
            // leaves the result false.
            bool? dialogResult = fieldFormattingWindow.ShowDialog();
            if (dialogResult == true)
            {
                dataColumn = fieldFormattingViewModel.SelectedDataColumn;
                return true;
            }
            dataColumn = null;
            return false;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult throws when the window was not opened with ShowDialog; the
            // catch publishes such errors as handled by the user instead of letting them leave the
            // click handler.
            try
            {
                this.DialogResult = false;
                this.Close();
            }
            catch (Exception ex)
            {
                ex.PublishException(Analytics.Client.ExceptionType.HandledByUser, this); 
            }
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.DialogResult = true;
                this.Close();
            }
            catch (Exception ex)
            {
                ex.PublishException(Analytics.Client.ExceptionType.HandledByUser,this); 
            }
        }
    }
}
