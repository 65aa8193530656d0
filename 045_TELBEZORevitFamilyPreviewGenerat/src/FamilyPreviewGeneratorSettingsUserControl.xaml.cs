/*
 * Code-behind for a settings panel with two Infragistics data grids. The available grid lists
 * categories, and the assigned grid holds both categories and settings-category records. When the
 * selection in either grid changes, the data items of the selected cells are passed to the view
 * model's candidateCategories, selectedCategories or settingsCategories collections through Reset.
 * Buttons expand or collapse the top-level records of each grid. The assign button asks the view
 * model to assign the selected categories, expands the matching selected record and refreshes the
 * views. The view model is read from DataContext on every access, so it must be bound before any
 * handler runs.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using Infragistics.Windows.DataPresenter;
using TELBEZO.Revit.FamilyPreviewGeneratorData;
using System.Windows.Documents;
using Infragistics.Windows.DataPresenter.Events;
using TELBEZO.Util;

namespace TELBEZO.Revit.FamilyPreviewGeneratorUI
{
    /// <summary>
    /// Interaction logic for FamilyPreviewGeneratorSettingsUserControl.xaml
    /// </summary>
    public partial class FamilyPreviewGeneratorSettingsUserControl : UserControl
    {
        /// <summary>
        /// The as cast yields null when DataContext is not this view model type, and every handler
        /// dereferences the result without a check.
        /// </summary>
        FamilyPreviewGeneratorSettingsViewModel _ViewModel { get { return this.DataContext as FamilyPreviewGeneratorSettingsViewModel; } }

        public FamilyPreviewGeneratorSettingsUserControl()
        {
            InitializeComponent();
        }

        private void AvailableGrid_SelectedItemsChanged(object sender, SelectedItemsChangedEventArgs e)
        {
            try
            {
                // Each selected cell contributes its record's data item, so two selected cells in
                // one row add the same category twice.
                SelectedCellCollection cells = AvailableGrid.SelectedItems.Cells;

                List<FamilyPreviewGeneratorCategory> reset_categories = new List<FamilyPreviewGeneratorCategory>();

                foreach (Cell cell in cells)
                {
                    // The hard cast throws for any other data item type; the catch below turns
                    // that into an error dialog instead of letting it propagate.
                    reset_categories.Add((FamilyPreviewGeneratorCategory)cell.Record.DataItem);
                }

                // The whole current selection is handed over, including an empty list when nothing
                // is selected.
                _ViewModel.candidateCategories.Reset(reset_categories);
            }
            catch (Exception exception)
            {
                Common.ShowError(exception, LanguageManager.GetInstance().ConvertString(3043), _ViewModel.ownerWindow);
            }
        }

        private void AssignedGrid_SelectedItemsChanged(object sender, SelectedItemsChangedEventArgs e)
        {
            try
            {
                SelectedCellCollection cells = AssignedGrid.SelectedItems.Cells;

                List<FamilyPreviewGeneratorSettingsCategories> reset_settings_categories = new List<FamilyPreviewGeneratorSettingsCategories>();

                List<FamilyPreviewGeneratorCategory> reset_categories = new List<FamilyPreviewGeneratorCategory>();

                // The assigned grid mixes record types, so each data item is tested against both
                // types with as. An item of neither type is skipped, and both collections are
                // updated from the same selection.
                foreach (Cell cell in cells)
                {
                    FamilyPreviewGeneratorCategory category = cell.Record.DataItem as FamilyPreviewGeneratorCategory;

                    if (category != null)
                    {
                        reset_categories.Add(category);
                    }

                    FamilyPreviewGeneratorSettingsCategories settings_category = cell.Record.DataItem as FamilyPreviewGeneratorSettingsCategories;

                    if (settings_category != null)
                    {
                        reset_settings_categories.Add(settings_category);
                    }
                }

                _ViewModel.selectedCategories.Reset(reset_categories);
                _ViewModel.settingsCategories.Reset(reset_settings_categories);
            }
            catch (Exception exception)
            {
                Common.ShowError(exception, LanguageManager.GetInstance().ConvertString(3109), _ViewModel.ownerWindow);
            }
        }

        private void Button_Click_CollapseAll(object sender, RoutedEventArgs e)
        {
            try
            {
                // DataSource enumerates only the bound top-level items, so child records are not
                // visited directly.
                IEnumerable all_items = AssignedGrid.DataSource;

                foreach (object item in all_items)
                {
                    // If no record is found here, the next line throws, and that exception is
                    // wrapped and rethrown below.
                    Record record = AssignedGrid.GetRecordFromDataItem(item, false);
                    record.IsExpanded = false;
                }
            }
            catch (Exception exception)
            {
                // Unlike the selection handlers, the button handlers wrap and rethrow instead of
                // showing an error dialog, so the failure leaves the click handler.
                throw new Exception(LanguageManager.GetInstance().ConvertString(3159), exception);
            }
        }

        private void Button_Click_ExpandAll(object sender, RoutedEventArgs e)
        {
            try
            {
                IEnumerable all_items = AssignedGrid.DataSource;

                foreach (object item in all_items)
                {
                    Record record = AssignedGrid.GetRecordFromDataItem(item, false);
                    record.IsExpanded = true;
                }
            }
            catch (Exception exception)
            {
                throw new Exception(LanguageManager.GetInstance().ConvertString(3225), exception);
            }
        }

        private void Button_Click_ExpandAll2(object sender, RoutedEventArgs e)
        {
            try
            {
                IEnumerable all_items = AvailableGrid.DataSource;

                foreach (object item in all_items)
                {
                    Record record = AvailableGrid.GetRecordFromDataItem(item, false);
                    // Sets IsExpanded to false, collapsing every top-level record of the available
                    // grid.
                    record.IsExpanded = false;
                }
            }
            catch (Exception exception)
            {
                throw new Exception(LanguageManager.GetInstance().ConvertString(3277), exception);
            }
        }

        private void Button_Click_ExpandAll3(object sender, RoutedEventArgs e)
        {
            try
            {
                IEnumerable all_items = AvailableGrid.DataSource;

                foreach (object item in all_items)
                {
                    Record record = AvailableGrid.GetRecordFromDataItem(item, false);
                    // Sets IsExpanded to true, expanding every top-level record of the available
                    // grid.
                    record.IsExpanded = true;
                }
            }
            catch (Exception exception)
            {
                throw new Exception(LanguageManager.GetInstance().ConvertString(3331), exception);
            }
        }

        private void Button_Click_AssignCategories(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only on a true result is the first settings category's appearance ID used; if
                // settingsCategories were empty, the index would throw and the error would be
                // shown through ShowError.
                if (_ViewModel.AssignSelectedCategories())
                {
                    ExpandRecordByGuid(_ViewModel.settingsCategories[0].AppearanceSettings.ID);
                }
                // Handled is set only when no exception occurred.
                e.Handled = true;
            }
            catch (Exception exception)
            {
                Common.ShowError(exception, LanguageManager.GetInstance().ConvertString(3412), _ViewModel.ownerWindow);
            }

            // This call sits outside the try, so the views refresh even after an error dialog, and
            // an exception from RefreshViews itself propagates.
            _ViewModel.RefreshViews();
        }

        /// <summary>
        /// Expands the record with the given GUID value
        /// </summary>
        /// <param name="guid_value">The GUID value to expand the record of.</param>
        private void ExpandRecordByGuid(Guid guid_value)
        {
            try
            {
                // Only the currently selected cells of the assigned grid are searched, so a
                // matching record that is not selected stays collapsed.
                SelectedCellCollection cells = AssignedGrid.SelectedItems.Cells;

                foreach (Cell cell in cells)
                {
                    FamilyPreviewGeneratorSettingsCategories settings_category = cell.Record.DataItem as FamilyPreviewGeneratorSettingsCategories;

                    if (settings_category != null && settings_category.AppearanceSettings.ID == guid_value)
                    {
                        cell.Record.IsExpanded = true;
                    }
                }
            }
            catch (Exception e)
            {
                // Errors here are shown directly, so the assign handler continues to set Handled
                // and refresh the views.
                Common.ShowError(e, LanguageManager.GetInstance().ConvertString(3492), _ViewModel.ownerWindow);
            }
        }
    }
}
