/*
 * A modal window that displays a report view model supplied by the caller. No Owner is assigned
 * here, so the CenterOwner placement relies on the caller setting one.
 */
using System.Windows;
using TELBEZO.CIM.LabelGenie.ViewModels;

namespace TELBEZO.CIM.LabelGenie.Windows
{
    /// <summary>
    /// Interaction logic for SelectedObjectReportWindow.xaml
    /// </summary>
    public partial class SelectedObjectReportWindow : Window
    {
        private readonly SelectedObjectReportVM viewModel;
        private SelectedObjectReportVM ViewModel { get { return viewModel; } }

        internal SelectedObjectReportWindow(SelectedObjectReportVM vm)
        {
            InitializeComponent();
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            DataContext = vm;
            viewModel = vm;
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult requires the window to have been opened with ShowDialog.
            DialogResult = true;
            Close();
        }
    }
}
