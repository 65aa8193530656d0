/*
 * Confirmation dialog for closing the sheet assistant. Yes closes this dialog and then its owner
 * window, No closes only this dialog, and an exception from either button is logged with this
 * window.
 */
using System;
using System.Windows;

namespace TELBEZO.RET.SheetAssistant.Views
{
    /// <summary>
    /// Interaction logic for CloseSheetAssistant.xaml
    /// </summary>
    public partial class CloseSheetAssistant
    {
        public CloseSheetAssistant()
        {
            InitializeComponent();
        }

        private void YesButton_OnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                Close();
                // Owner is the window that opened this dialog, so closing it after the dialog ends
                // both windows.
                Owner.Close();
            }
            catch (Exception ex)
            {
                Common.LogError(ex, Strings.SheetAssistantLogging.LogErrorCatchMessage1, this);
            }
        }

        private void NoButton_OnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                Common.LogError(ex, Strings.SheetAssistantLogging.LogErrorCatchMessage2, this);
            }
        }
    }
}
