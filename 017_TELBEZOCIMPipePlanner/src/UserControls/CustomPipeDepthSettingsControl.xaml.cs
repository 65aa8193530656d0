/*
 * Code-behind for a depth-range editing grid that passes validation state to its view model. On
 * Loaded it takes the CustomPipeDepthSettingsViewModel from DataContext and validates every range.
 * After that, binding errors are recorded on the selected range, each finished cell edit tells the
 * view model whether that range is valid, a failed edit puts focus back on the cell, and Enter
 * moves focus onward.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System;
using System.Windows.Threading;
using TELBEZO.CIM.PipePlanner.ViewModels;

namespace TELBEZO.CIM.PipePlanner.UserControls
{
    /// <summary>
    /// Interaction logic for CustomPipeDepthSettingsControl.xaml
    /// </summary>
    public partial class CustomPipeDepthSettingsControl : UserControl
    {
        /// <summary>
        /// Null until Loaded sees a DataContext of this view model type; the error and edit-ending
        /// handlers read it.
        /// </summary>
        private CustomPipeDepthSettingsViewModel _viewModel;

        public CustomPipeDepthSettingsControl()
        {
            this.InitializeComponent();
            this.Loaded += UserControl_Loaded;
        }

        /// <summary>
        /// Records binding conversion errors on the selected range under the key "Source" and
        /// clears that key when the error goes away; nothing is recorded while no range is
        /// selected.
        /// </summary>
        private void DataGridTextColumn_Error(object sender, ValidationErrorEventArgs e)
        {
            if (e.Action == ValidationErrorEventAction.Added)
            {
                if (_viewModel.SelectedDepthRange != null)
                {
                    _viewModel.SelectedDepthRange.AddError("Source", "Invalid entry");
                }
            }
            else if (e.Action == ValidationErrorEventAction.Removed)
            {
                if (_viewModel.SelectedDepthRange != null)
                {
                    _viewModel.SelectedDepthRange.RemoverErrors("Source");
                }
            }
        }

        private void TextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            var textBox = sender as TextBox;
            textBox.Dispatcher.BeginInvoke(new Action(() => textBox.SelectAll())); // weird workaround for SelectAll on TextBox.GotFocus
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (DataContext is not null)
            {
                // The as-cast gives null if DataContext is some other type.
                _viewModel = DataContext as CustomPipeDepthSettingsViewModel;

                _viewModel.ValidateAllDepthRanges(); // validate all the rows when the control shows up
            }
        }

        private void DataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The OriginalSource check skips SelectionChanged events that bubble up from selectors
            // nested inside cells.
            var dataGrid = sender as DataGrid;

            // Scroll to the last selected item
            if (e.OriginalSource == dataGrid && dataGrid.SelectedItem != null)
            {
                dataGrid.ScrollIntoView(dataGrid.SelectedItem);
            }
         
        }

        private void Datagrid_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            if (_viewModel.SelectedDepthRange.HasErrors) // if there is a value conversion error, bring the cell back for editing
            {
                (sender as DataGrid).Dispatcher.BeginInvoke(new Action(() =>
                {
                    (sender as DataGrid).SelectedIndex = e.Row.GetIndex();
                    // Runs after the edit has ended, re-selecting the failed row and focusing the
                    // cell that hosted the editor.
                    if (e.EditingElement.Parent != null)
                    {
                        (e.EditingElement.Parent as UIElement).Focus();
                    }

                }));

                // The view model is told the selected ranges are invalid before the queued refocus
                // runs.
                _viewModel.ValidateSelectedDepthRanges(isValid: false);
                return;
            }

            _viewModel.ValidateSelectedDepthRanges(isValid: true);
        }

        private void DataGrid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            var source = e.OriginalSource as UIElement;

            if (e.Key == Key.Enter)
            {
                // Marking Enter handled stops the DataGrid's own move to the next row, so focus
                // moves to the next element instead.
                e.Handled = true;

                TraversalRequest tRequest = new TraversalRequest(FocusNavigationDirection.Next);
                source.MoveFocus(tRequest);

            }

        }
    }
}
