/*
 * A modal dialog for editing breakline settings, bound to a BreaklineSettingsViewModel passed in
 * by the caller. OpenWindow creates it, shows it over the owner window and hands back the view
 * model's settings only when the user confirms. Error_Action mirrors WPF binding validation errors
 * into the settings wrapper's own error list on SuppMidOrdDistance, so the wrapper's HasErrors
 * state follows the bound controls.
 */
using System;
using System.Windows;
using TELBEZO.CIM.EarthworkProcessor.ViewModels;
using TELBEZO.CIM.EarthworkProcessor.Wrappers;
using System.Windows.Controls;

namespace TELBEZO.CIM.EarthworkProcessor.Windows
{
    /// <summary>
    /// Логика взаимодействия для BreaklineSettingsWindow.xaml
    /// </summary>
    public partial class BreaklineSettingsWindow : Window
    {
        /// <summary>
        /// The constructor is private, so OpenWindow is the only way to create and show this
        /// dialog.
        /// </summary>
        private BreaklineSettingsWindow( BreaklineSettingsViewModel breaklineSettingsViewModel)
        {
            InitializeComponent();
            this.DataContext = breaklineSettingsViewModel;
        }

        #region Static methods

        /// <summary>
        /// Returns true with the view model's BreaklineSettings after OK; any other close returns
        /// false with null.
        /// </summary>
        internal static bool OpenWindow( BreaklineSettingsViewModel viewModel, Window currentWindow, out BreaklineSettingsWrapper breaklineSettings)
        {
            // Setting Owner keeps the dialog above the calling window while it runs modally.
            BreaklineSettingsWindow wnd = new BreaklineSettingsWindow(viewModel) {Owner = currentWindow};
            bool? result = wnd.ShowDialog();

            // ShowDialog returns a nullable bool, so only an explicit true counts as confirmation.
            if( result == true )
            {
                breaklineSettings = viewModel.BreaklineSettings;
                return true;
            }
            breaklineSettings = null;
            return false;
        }
        #endregion

        #region Event handlers

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.DialogResult = true;
                this.Close();
            }
            catch( Exception ex )
            {
                Commands.GetConfiguration().ExceptionHandler.Show(ex, "btnOK_Click");
            }
        }

        private void btnCancel_Click( object sender, RoutedEventArgs e)
        {
            try
            {
                // DialogResult is left unset here, so ShowDialog returns false and OpenWindow
                // reports a cancel.
                this.Close();
            }
            catch( Exception ex )
            {
                Commands.GetConfiguration().ExceptionHandler.Show(ex, "btnCancel_Click");
            }
        }

        /// <summary>
        /// Handles binding validation errors raised by the controls in this window.
        /// </summary>
        private void Error_Action( object sender, ValidationErrorEventArgs  e)
        {
            if( e.Action == ValidationErrorEventAction.Added )
            {
                if( DataContext is BreaklineSettingsViewModel vm )
                {
                    // The check means the error is added only while the wrapper has no errors, so
                    // repeated binding failures do not stack entries.
                    if( vm.BreaklineSettings.HasErrors == false )
                    {
                        vm.BreaklineSettings.AddError(nameof(vm.BreaklineSettings.SuppMidOrdDistance), "CheckDisplayMateriale.ErrorTextRequired");
                    }
                }
            }
            else if( e.Action == ValidationErrorEventAction.Removed )
            {
                if( DataContext is BreaklineSettingsViewModel vm )
                {
                    // Clearing on Removed drops every error on SuppMidOrdDistance, including any
                    // the wrapper added itself.
                    vm.BreaklineSettings.RemoveError(nameof(vm.BreaklineSettings.SuppMidOrdDistance));
                }
            }
        }

        #endregion
    }
}
