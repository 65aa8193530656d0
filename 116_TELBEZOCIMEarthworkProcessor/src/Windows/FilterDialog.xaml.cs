/*
 * Shows the modal filter dialog centred on the shared settings parent window. On OK it returns the
 * view model's Settings and its GetRegions result; cancelling returns false with both outputs
 * null.
 */
using TELBEZO.CIM.EarthworkProcessor.Models;
using TELBEZO.CIM.EarthworkProcessor.ViewModels;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;


namespace TELBEZO.CIM.EarthworkProcessor.Windows
{
    /// <summary>
    /// Interaction logic for FilterDialog.xaml
    /// </summary>
    public partial class FilterDialogWindow : Window
    {
        private readonly FilterViewModel FieldFilterViewModel;

        private FilterDialogWindow(FilterViewModel viewModel)
        {
            InitializeComponent();
            Owner = Common.SettingParentWindow;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            // Gives the view model a reference to this window before the view model becomes the
            // DataContext.
            viewModel.SetIFilterControl(this);
            DataContext = FieldFilterViewModel = viewModel;
        }

        internal static bool ShowFilterDialog(FilterViewModel viewModel, out FilterSettings settings, out List<Region> regions)
        {
            FilterDialogWindow window = new FilterDialogWindow(viewModel);
            bool? dialogResult = window.ShowDialog();
            if (dialogResult == true)
            {
                // Partial filters are reset before validation and before Settings and regions are
                // read, so both see the reset state.
                viewModel.ResetPartialFilters();
                // A failed validation only shows an informational message; the method still
                // returns true with the current settings and regions.
                if (!viewModel.ValidateSelections())
                    MessageBox.Show("Please warning!!!", "Earthwork Tools", MessageBoxButton.OK, MessageBoxImage.Information);

                settings = viewModel.Settings;
                regions = viewModel.GetRegions();
                return true;
            }
            settings = null;
            regions = null;
            return false;
        }
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            this.Close();
        }

        internal FilterViewModel ViewModel => FieldFilterViewModel;
    }

}
