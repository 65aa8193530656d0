using System;
using System.Collections.Generic;
using System.Windows;

namespace TELBEZO.CIM.DataWizard
{
    public partial class ObjectFiltersWindow : Window
    {
        ObjectTypeFilter m_ObjectTypeFilter;

        // This is used by the main window for displaying types and settings for each Autocad object type found in the addin settings.
        public ObjectFiltersWindow(ObjectTypeFilter objectTypeFilter, List<string> pointGroups, List<string> sites)
        {
            InitializeComponent();
            m_ObjectTypeFilter = objectTypeFilter;
            // The view model edits a clone, so Cancel or closing the window leaves the caller's
            // filter unchanged.
            ViewModelObjectTypeFilters vm = new ViewModelObjectTypeFilters() { ObjectTypeFilter = objectTypeFilter.Copy() };
            vm.LoadCalculatedLists(pointGroups, sites);
            this.DataContext = vm;
        }

        // Handles when the OK button is pressed.
        private void ButtonOK_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Set the data structure and close the form.
                ((ViewModelObjectTypeFilters)(this.DataContext)).ApplyChangesT(m_ObjectTypeFilter);
                // Setting DialogResult already closes a window shown with ShowDialog, so the call
                // to Close after it is redundant but harmless.
                this.DialogResult = true;
                this.Close();
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, "Error attempting to save input form object filters.", this);
            }
        }

        // Handles when cancel is pressed.
        private void ButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.DialogResult = false;
                this.Close();
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, "Error canceling input form object filters.", this);
            }
        }

        // Handles when Default is pressed
        private void ButtonDefault_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ViewModelObjectTypeFilters viewModel = (ViewModelObjectTypeFilters)(this.DataContext);
                // A new filter keeps only the description and type value, so every other setting
                // returns to its default; the view model has to raise a change notice for the view
                // to refresh.
                viewModel.ObjectTypeFilter = new ObjectTypeFilter(
                    viewModel.ObjectTypeFilter.ObjectTypeDescription,
                    viewModel.ObjectTypeFilter.GetObjectTypeValue());
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, "Error resetting input form object filters.", this);
            }
        }
    }
}
