/*
 * Code-behind for the breakline settings dialog, bound to a SurfaceSettingsViewModel: it forwards
 * surface combo changes to the view model, writes the chosen line collection back on OK, and turns
 * decimal commas in text boxes into dots. Each handler sends its errors to the add-in's exception
 * handler.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;

namespace TELBEZO.CIM.AutoGrader
{
    /// <summary>
    /// Interaction logic for SurfaceSettingsWindow.xaml
    /// </summary>
    public partial class SurfaceSettingsWindow : Window
    {
        private readonly SurfaceSettingsViewModel _viewModel;

        internal SurfaceSettingsWindow(SurfaceSettingsViewModel viewModel)
        {
            InitializeComponent();
            _viewModel = viewModel;
            DataContext = _viewModel;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
        }

        #region Events

        /// <summary>
        /// The line collection is written back before DialogResult is set; WPF only allows
        /// DialogResult on a window shown with ShowDialog, otherwise it throws and the handler
        /// reports it.
        /// </summary>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                _viewModel.AssignAddToSurfaceCollection();
                DialogResult = true;
                this.Close();
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "clicking OK");
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                DialogResult = false;
                this.Close();
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "clicking cancel");
            }
        }

        private void cmbSurface_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Skipped until the window has loaded, so a selection set while bindings first
                // apply does not rebuild the surface settings.
                if (this.IsLoaded)
                {
                    _viewModel.SurfaceSelectionChanged();
                }
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "changing surface management");
            }
        }

        private void txtBox_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                TextBox textBox = sender as TextBox;
                // Commas become dots, e.g. "1,5" becomes "1.5", so values follow invariant decimal
                // notation.
                string newCellValue1 = Regex.Replace(textBox.Text, ",", ".");
                textBox.Text = newCellValue1;
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "checking value");
            }
        }
        #endregion
    }
}
