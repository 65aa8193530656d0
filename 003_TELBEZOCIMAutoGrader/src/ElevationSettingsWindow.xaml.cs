/*
 * Shows a fixed-size, centred dialog whose DataContext is an ElevationSettingsViewModel. OK and
 * Cancel only set DialogResult to true or false and close the window, so the caller of ShowDialog
 * acts on that result. Neither button copies or resets view model values here.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace TELBEZO.CIM.AutoGrader
{
    /// <summary>
    /// Interaction logic for ElevationSettingsWindow.xaml
    /// </summary>
    public partial class ElevationSettingsWindow : Window
    {
        #region readonly Properties
        private readonly ElevationSettingsViewModel _viewModel;
        #endregion

        #region Constructor
        internal ElevationSettingsWindow(ElevationSettingsViewModel viewModel)
        {
            InitializeComponent();

            // The view model is checked before DataContext is assigned below, so a null argument
            // throws before the window is bound to anything.
            _viewModel = viewModel ?? throw new NullReferenceException(nameof(_viewModel));

            DataContext = _viewModel;

            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
        }
        #endregion

        #region Event Handlers
        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                DialogResult = false;
                this.Close();
            }
            catch (Exception ex)
            {
                var addIn = AddInModule.CurrentInstance;
                addIn.ExceptionHandler.Show(ex, Messages.ElevSettWindowBtnCancel);
            }
        }

        private void BtnOK_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Any exception from setting DialogResult or closing is shown with the OK-specific
                // message and the window stays open. One example is a window that was not shown
                // modally.
                DialogResult = true;
                this.Close();
            }
            catch (Exception ex)
            {
                var addIn = AddInModule.CurrentInstance;
                addIn.ExceptionHandler.Show(ex, Messages.ElevSettWindowBtnOk); 
            }
        }

        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }
        #endregion
    }
}
