/*
 * Runs a modal WPF dialog bound to a surface management view model, which the caller supplies and
 * which becomes the window's DataContext. OK and Cancel only set DialogResult and close the
 * window, and failures go to the add-in's shared exception handler.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace TELBEZO.CIM.AutoGrader.Windows
{
    /// <summary>
    /// Interaction logic for SurfaceManagementWindow.xaml
    /// </summary>
    public partial class SurfaceManagementWindow : Window
    {
        private readonly SurfaceManagementViewModel _viewModel;

        internal SurfaceManagementWindow(SurfaceManagementViewModel viewModel)
        {
            TelemetryScopes.AddFeatureToTelemetryContext();
            InitializeComponent();

            _viewModel = viewModel;
            DataContext = _viewModel;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
        }

        #region UI Event Handlers

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Setting DialogResult closes a window opened with ShowDialog and makes that call
                // return false.
                DialogResult = false;
                Close();
            }
            catch (Exception ex)
            {
                Commands.AddIn.ExceptionHandler.Show(ex);
            }
        }

        /// <summary>
        /// On OK Button Click close the window.
        /// </summary>
        private void OK_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                DialogResult = true;
                Close();
            }
            catch (Exception ex)
            {
                Commands.AddIn.ExceptionHandler.Show(ex);
            }
        }
        #endregion
    }
}
