/*
 * Shows the options dialog over an OptionWindowViewModel built around the given main view model.
 * The constructor sets that model as the data context, hands it a close callback and configures it
 * for the main window or the region creation window. The OK button closes the dialog and reports
 * any exception through the add-in's exception handler.
 */
using TELBEZO.Wpf.Shared;
using System;
using System.Windows;
using TELBEZO.CIM.EarthworkProcessor.ViewModels;

namespace TELBEZO.CIM.EarthworkProcessor
{
    public partial class OptionsWindow
    {
        internal OptionsWindow(ViewModelMain _ViewModel, bool isMainWindow = true)
        {
            InitializeComponent();
            var viewModel = new OptionWindowViewModel(_ViewModel);
            // set the data context after the view model obj was initliazed
            this.DataContext = viewModel;
            // The close callback is assigned only when the view model has none, so an existing
            // action is kept.
            if (viewModel.CloseAction == null)
                viewModel.CloseAction = CloseWindow;
            viewModel.AdaptToMainWindowOrRegionCreationWindow(this);
            viewModel.SetWindowType(isMainWindow);
            // Exactly one of the two remember checkboxes is made visible, chosen by the window
            // type.
            if (!isMainWindow)
                chkRememberRegionCreationWindowProperties.Visibility = Visibility.Visible;
            else
                chkRememberWindowProperties.Visibility = Visibility.Visible;
        }

        #region Click Handlers
        private void Ok_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                ((AddIn)Commands.AddIn).ExceptionHandler.Show(ex, Properties.Resources.RegionCreationWindow_2121);
            }

        }

        #endregion

        private void CloseWindow()
        {
            Close();
        }
    }
}
