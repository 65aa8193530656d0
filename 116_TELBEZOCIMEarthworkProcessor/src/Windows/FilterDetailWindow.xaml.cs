/*
 * Shows a modal filter detail dialog owned by the control that the view model supplies, and on OK
 * returns the view model's FilterText; any other close yields a null filter and false.
 */
using TELBEZO.CIM.EarthworkProcessor.Models;
using TELBEZO.CIM.EarthworkProcessor.ViewModels;
using TELBEZO.Util.WPF;
using System.Windows;
using System.Windows.Controls;


namespace TELBEZO.CIM.EarthworkProcessor.Windows
{
    /// <summary>
    /// Interaction logic for FilterDetailWindow.xaml
    /// </summary>
    public partial class FilterDetailWindow : Window
    {
        private readonly FilterDetailViewModel FieldFilterViewModel;

        private FilterDetailWindow(FilterDetailViewModel filterDetailViewModel)
        {
            InitializeComponent();
            DataContext = FieldFilterViewModel = filterDetailViewModel;
            // The owner is read from the view model here, so callers of ShowFilterDetailDialog
            // pass no window.
            Owner = filterDetailViewModel.GetParentControl();
        }

        internal static bool ShowFilterDetailDialog(FilterDetailViewModel viewModel, out string filter)
        {
            FilterDetailWindow window = new FilterDetailWindow(viewModel);
            bool? dialogResult = window.ShowDialog();
            if (dialogResult == true)
            {
                filter = viewModel.FilterText;
                return true;
            }
            filter = null;
            return false;
        }

        /// <summary>
        /// Exposes the same instance that serves as the DataContext.
        /// </summary>
        internal FilterDetailViewModel ViewModel => FieldFilterViewModel;
       
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            this.Close();
        }
    }
}
