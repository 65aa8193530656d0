/*
 * Shows a modal filter dialog over a FilterViewModel and returns the filter settings and regions
 * it yields. The static ShowDialog creates the window, which centres on the main window, registers
 * itself on the view model and binds to it. On OK the view model refreshes its filter selection,
 * an information message appears when IsBoundedPolygon is false, and its Settings and
 * FilterSelectedRegions are returned with true. Any other close returns false and nulls.
 */
using TELBEZO.CIM.EarthworkProcessor.Models;
using TELBEZO.CIM.EarthworkProcessor.Settings;
using TELBEZO.CIM.EarthworkProcessor.ViewModels;
using TELBEZO.Util;
using TELBEZO.Util.Container;
using TELBEZO.Util.UserControls;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace TELBEZO.CIM.EarthworkProcessor.Windows
{
    /// <summary>
    /// Interaction logic for FilterDialog.xaml
    /// </summary>
    public partial class FilterDialog : Window
    {
        internal FilterViewModel ViewModel { get; }

        /// <summary>
        /// Private, so the dialog is opened only through the static ShowDialog.
        /// </summary>
        FilterDialog(FilterViewModel viewModel)
        {
            InitializeComponent();
            this.Owner = Common.m_MainWindow;
            this.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            viewModel.FilterWindow = this;
            DataContext = this.ViewModel = viewModel;
        }

        
        internal static bool ShowDialog(FilterViewModel vm, out FilterSettings newFilter, out List<Region> selectedRegions)
        {
            FilterDialog fd = new FilterDialog(vm);
           
            // The nullable result counts as accepted only when it is true, so false and null both
            // take the cancel path.
            if (fd.ShowDialog() == true)
            {
                
                vm.UpdateFilterSelectedObjects();
                if (!vm.IsBoundedPolygon)
                    MessageBox.Show("Some objects meeting the filter criteria are not closed and will be omitted from the selection set.", "Earthwork Processor", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                newFilter = vm.Settings;
                selectedRegions = vm.FilterSelectedRegions;
                return true;
            }
            newFilter = null;
            selectedRegions = null;
            return false;
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }
    }
}
