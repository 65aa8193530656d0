/*
 * Shows a window holding a filter text and reports the user's choice through DialogResult: OK
 * gives true and Cancel gives false. The text is wrapped in a small model that becomes the
 * DataContext, so the window's bindings read FilterText from it.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace TELBEZO.CIM.AutoGrader
{
    /// <summary>
    /// Interaction logic for ExpandedFeatureLineFilterWindow.xaml
    /// </summary>
    public partial class ExpandedFeatureLineFilterWindow : Window
    {
        public ExpandedFeatureLineFilterWindow(string filterText)
        {
            InitializeComponent();

            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            this.DataContext = new ExpandedFilterModel(filterText);
        }

        /// <summary>
        /// Any exception is shown instead of passed on, such as WPF refusing to set DialogResult
        /// when the window was not opened with ShowDialog.
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                DialogResult = false;
                Close();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "clicking cancel");
            }
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                DialogResult = true;
                Close();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "clicking OK");
            }
        }

        public class ExpandedFilterModel
        {
            public string FilterText { get; set;}

            public ExpandedFilterModel(string filterText)
            {
                FilterText = filterText;
            }
        }
    }
}
