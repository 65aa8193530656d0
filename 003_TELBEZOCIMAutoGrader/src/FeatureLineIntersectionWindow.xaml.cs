/*
 * Shows a centred dialog bound to a FeatureLineIntersectionViewModel and hosts a FilterControl
 * whose DataContext is the view model's FilterControlViewModel. After the first render the height
 * is fixed, and the width can only grow. OK first writes the filter settings back through
 * FilterObjectUpdater and then sets DialogResult to true. Cancel only sets it to false.
 */
using TELBEZO.C3D.Shared;
using TELBEZO.C3D.Shared.UserControls;
using System;
using System.Windows;

namespace TELBEZO.CIM.AutoGrader
{
    /// <summary>
    /// Interaction logic for FeatureLineIntersectionWindow.xaml
    /// </summary>
    public partial class FeatureLineIntersectionWindow : Window
    {
        #region readonly Properties
        private readonly FeatureLineIntersectionViewModel _viewModel;
        #endregion

        #region Constructor
        internal FeatureLineIntersectionWindow(FeatureLineIntersectionViewModel viewModel)
        {
            InitializeComponent();

            _viewModel = viewModel ?? throw new NullReferenceException(nameof(_viewModel));

            DataContext = _viewModel;

            WindowStartupLocation = WindowStartupLocation.CenterScreen;

            // The filter control is built in code and placed in the group box, so it binds to the
            // nested view model rather than to this window's DataContext.
            var filterControl = new FilterControl
            {
                DataContext = viewModel.FilterControlViewModel
            };
            gbFilterControl.Content = filterControl;

            // Setting the width and height equal to actual so that we can fix the window size
            ContentRendered += WindowLoaded;
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// ContentRendered fires after the first layout, so the actual sizes hold the measured
        /// values. Equal minimum and maximum heights lock the height, and MaxWidth stays unset so
        /// the window can still be widened.
        /// </summary>
        private void WindowLoaded(object sender, EventArgs e)
        {
            MinHeight = ActualHeight;
            MaxHeight = ActualHeight;

            MinWidth = ActualWidth;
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
                var addIn = AddInModule.CurrentInstance;
                addIn.ExceptionHandler.Show(ex, Messages.DaylightFreqSettWindowBtnCancel);
            }
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // If updating the filter objects throws, DialogResult is never set, so the window
                // stays open and the error is shown instead.
                new FilterObjectUpdater().UpdateFilterObjects(
                        _viewModel.FilterControlViewModel.Settings,
                        _viewModel.FilterControlViewModel.FilterObjectTypes);

                DialogResult = true;
                this.Close();
            }
            catch (Exception ex)
            {
                var addIn = AddInModule.CurrentInstance;
                addIn.ExceptionHandler.Show(ex, Messages.DaylightFreqSettWindowBtnOk);
            }

        }

        #endregion
    }
}
