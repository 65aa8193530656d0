/*
 * Code-behind for a modal dialog bound to a SurfaceManagementViewModel, adding no logic beyond
 * closing with a result. OK sets DialogResult to true and Cancel to false, and any exception while
 * closing is passed to Common.ShowException.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace TELBEZO.CIM.AutoGrader.Windows
{
    /// <summary>
    /// Interaction logic for Surface Management view
    /// </summary>
    public partial class SurfaceManagementWindow : Window
    {
        #region window data members

        private SurfaceManagementViewModel _viewModel;

        #endregion

        #region window constructor

        /// <summary>
        /// constructor
        /// </summary>
        internal SurfaceManagementWindow(SurfaceManagementViewModel viewModel)
        {
            InitializeComponent();

            _viewModel = viewModel;
            // The window works on the caller's view model instance, so the caller can read any
            // changes once the dialog closes.
            DataContext = _viewModel;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;

        }

        #endregion

        private void BtnCancelClick(object sender, RoutedEventArgs e)
        {
            try
            {
                DialogResult = false;
                Close();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "BtnCancelClick", null);
            }
        }

        private void btnOKClick(object sender, RoutedEventArgs e)
        {
            try
            {
                DialogResult = true;
                Close();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "btnOKClick", null);
            }
        }
    }
}
