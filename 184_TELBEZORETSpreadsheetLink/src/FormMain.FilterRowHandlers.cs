/*
 * Event handlers for the main form's four filter rows and its buttons, drop-down lists and menus.
 * Every handler wraps its work in try/catch and passes any exception to Common.HandleException
 * with a message and this form, so no exception leaves a handler. A category selection change
 * refills one row's condition, source and value lists, but only when exactly one category is
 * selected. A change to a row's parameter, condition or source calls RefreshFilterRow with that
 * row's four combos, its row number (1 to 4) and the shared Common.UserSettings2DS dataset, which
 * most button and menu actions also read or change. The before-drop-down handlers remove a
 * placeholder first item, and loading saved settings asks for confirmation when the dataset
 * already holds categories.
 */
using Autodesk.Revit.UI;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace TELBEZO.RET.SpreadsheetLink
{
    internal partial class FormMain
    {
        /// <summary>
        /// NoInlining stops the JIT from merging this handler into its caller, so it keeps its own
        /// frame and appears by name in the stack trace of any exception that reaches the catch
        /// block below. Every handler in this class carries the same attribute for the same effect.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnFilterRow1ListSelectionChanged(object a, EventArgs e)
        {
            // The catch passes the exception, a user-facing message and this form to
            // Common.HandleException, so an error here does not travel back into the WinForms
            // event dispatch.
            try
            {
                // With zero or several categories selected, the handler returns and leaves row 1's
                // combos as they were; LoadFilterValues only ever runs with a single selected
                // category.
                if (categoryListView.SelectedItems.Count != 1)
                {
                    return;
                }
                // Only the condition, source and value combos of row 1 are refilled here; the
                // parameter combo is not passed, so its current choice is kept.
                ComboBoxFunctions.LoadFilterValues(filterConditionCombo1, filterSourceCombo1, filterValueCombo1, categoryListView);
            }
            catch (Exception exception)
            {
                // Rows 1 to 4 all use this same message for a failed load of filter values.
                Common.HandleException(exception, "The TELBEZO Revit Suite has encountered a problem while loading Structure Node values for this category.  Some parameters may not be displayed and the problem is logged to the server.", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnFilterRow1ParameterChanged(object a, EventArgs e)
        {
            try
            {
                // The value combo is enabled before RefreshFilterRow runs, so whatever Enabled
                // state that call leaves behind is the one that stays; condition and source
                // changes skip this step.
                filterValueCombo1.Enabled = true;
                // Row number 1 tells RefreshFilterRow which filter row it is working on, and
                // Common.UserSettings2DS is the same dataset instance passed by every settings
                // action in this class.
                RefreshFilterRow(filterParameterCombo1, filterConditionCombo1, filterSourceCombo1, filterValueCombo1, 1, Common.UserSettings2DS);
            }
            catch (Exception exception)
            {
                // Every handler that calls RefreshFilterRow shows this same text when it fails.
                Common.HandleException(exception, "The TELBEZO Revit Suite has encountered a problem while caching data for levels.  The problem is logged to the server.", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnFilterRow2ListSelectionChanged(object a, EventArgs e)
        {
            try
            {
                // Same single-selection guard as row 1: with any count other than one, the handler
                // returns.
                if (categoryListView.SelectedItems.Count != 1)
                {
                    return;
                }
                // Refills row 2's condition, source and value combos from the one selected
                // category.
                ComboBoxFunctions.LoadFilterValues(filterConditionCombo2, filterSourceCombo2, filterValueCombo2, categoryListView);
            }
            catch (Exception exception)
            {
                Common.HandleException(exception, "The TELBEZO Revit Suite has encountered a problem while loading Structure Node values for this category.  Some parameters may not be displayed and the problem is logged to the server.", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnFilterRow2ParameterChanged(object a, EventArgs e)
        {
            try
            {
                // Re-enables row 2's value combo before the refresh, as the row 1 parameter
                // handler does.
                filterValueCombo2.Enabled = true;
                // Row number 2 with row 2's four combos; mixing in another row's combos or number
                // here would make the refresh work on the wrong row.
                RefreshFilterRow(filterParameterCombo2, filterConditionCombo2, filterSourceCombo2, filterValueCombo2, 2, Common.UserSettings2DS);
            }
            catch (Exception exception)
            {
                Common.HandleException(exception, "The TELBEZO Revit Suite has encountered a problem while caching data for levels.  The problem is logged to the server.", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnFilterRow3ListSelectionChanged(object a, EventArgs e)
        {
            try
            {
                // Returns unless exactly one category is selected.
                if (categoryListView.SelectedItems.Count != 1)
                {
                    return;
                }
                // Refills row 3's condition, source and value combos.
                ComboBoxFunctions.LoadFilterValues(filterConditionCombo3, filterSourceCombo3, filterValueCombo3, categoryListView);
            }
            catch (Exception exception)
            {
                Common.HandleException(exception, "The TELBEZO Revit Suite has encountered a problem while loading Structure Node values for this category.  Some parameters may not be displayed and the problem is logged to the server.", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnFilterRow3ParameterChanged(object a, EventArgs e)
        {
            try
            {
                // Row 3's value combo is enabled before RefreshFilterRow can change it again.
                filterValueCombo3.Enabled = true;
                // Parameter change on row 3, refreshed as row number 3.
                RefreshFilterRow(filterParameterCombo3, filterConditionCombo3, filterSourceCombo3, filterValueCombo3, 3, Common.UserSettings2DS);
            }
            catch (Exception exception)
            {
                Common.HandleException(exception, "The TELBEZO Revit Suite has encountered a problem while caching data for levels.  The problem is logged to the server.", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnFilterRow3ConditionChanged(object a, EventArgs e)
        {
            try
            {
                // A condition change on row 3 does not re-enable the value combo first, so if an
                // earlier refresh disabled it, only RefreshFilterRow can turn it back on.
                RefreshFilterRow(filterParameterCombo3, filterConditionCombo3, filterSourceCombo3, filterValueCombo3, 3, Common.UserSettings2DS);
            }
            catch (Exception exception)
            {
                Common.HandleException(exception, "The TELBEZO Revit Suite has encountered a problem while caching data for levels.  The problem is logged to the server.", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnFilterRow4ListSelectionChanged(object a, EventArgs e)
        {
            try
            {
                // Returns unless exactly one category is selected.
                if (categoryListView.SelectedItems.Count != 1)
                {
                    return;
                }
                // Refills row 4's condition, source and value combos.
                ComboBoxFunctions.LoadFilterValues(filterConditionCombo4, filterSourceCombo4, filterValueCombo4, categoryListView);
            }
            catch (Exception exception)
            {
                Common.HandleException(exception, "The TELBEZO Revit Suite has encountered a problem while loading Structure Node values for this category.  Some parameters may not be displayed and the problem is logged to the server.", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnFilterRow4ParameterChanged(object a, EventArgs e)
        {
            try
            {
                // Row 4's value combo is enabled before the refresh, as in the other parameter
                // handlers.
                filterValueCombo4.Enabled = true;
                // Parameter change on row 4, refreshed as row number 4.
                RefreshFilterRow(filterParameterCombo4, filterConditionCombo4, filterSourceCombo4, filterValueCombo4, 4, Common.UserSettings2DS);
            }
            catch (Exception exception)
            {
                Common.HandleException(exception, "The TELBEZO Revit Suite has encountered a problem while caching data for levels.  The problem is logged to the server.", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnFilterRow4ConditionChanged(object a, EventArgs e)
        {
            try
            {
                // Condition change on row 4: the refresh runs without re-enabling the value combo.
                RefreshFilterRow(filterParameterCombo4, filterConditionCombo4, filterSourceCombo4, filterValueCombo4, 4, Common.UserSettings2DS);
            }
            catch (Exception exception)
            {
                Common.HandleException(exception, "The TELBEZO Revit Suite has encountered a problem while caching data for levels.  The problem is logged to the server.", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnFilterRow2ConditionChanged(object a, EventArgs e)
        {
            try
            {
                // Condition change on row 2: the same refresh as its parameter handler, without
                // the Enabled step.
                RefreshFilterRow(filterParameterCombo2, filterConditionCombo2, filterSourceCombo2, filterValueCombo2, 2, Common.UserSettings2DS);
            }
            catch (Exception exception)
            {
                Common.HandleException(exception, "The TELBEZO Revit Suite has encountered a problem while caching data for levels.  The problem is logged to the server.", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnFilterRow2SourceChanged(object a, EventArgs e)
        {
            try
            {
                // Source change on row 2: condition, parameter and source changes on this row all
                // call the same RefreshFilterRow with row number 2.
                RefreshFilterRow(filterParameterCombo2, filterConditionCombo2, filterSourceCombo2, filterValueCombo2, 2, Common.UserSettings2DS);
            }
            catch (Exception exception)
            {
                Common.HandleException(exception, "The TELBEZO Revit Suite has encountered a problem while caching data for levels.  The problem is logged to the server.", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnFilterRow1ConditionChanged(object a, EventArgs e)
        {
            try
            {
                // Condition change on row 1, refreshed as row number 1.
                RefreshFilterRow(filterParameterCombo1, filterConditionCombo1, filterSourceCombo1, filterValueCombo1, 1, Common.UserSettings2DS);
            }
            catch (Exception exception)
            {
                Common.HandleException(exception, "The TELBEZO Revit Suite has encountered a problem while caching data for levels.  The problem is logged to the server.", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnFilterRow3SourceChanged(object a, EventArgs e)
        {
            try
            {
                // Source change on row 3, refreshed as row number 3.
                RefreshFilterRow(filterParameterCombo3, filterConditionCombo3, filterSourceCombo3, filterValueCombo3, 3, Common.UserSettings2DS);
            }
            catch (Exception exception)
            {
                Common.HandleException(exception, "The TELBEZO Revit Suite has encountered a problem while caching data for levels.  The problem is logged to the server.", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnFilterRow4SourceChanged(object a, EventArgs e)
        {
            try
            {
                // Source change on row 4, refreshed as row number 4.
                RefreshFilterRow(filterParameterCombo4, filterConditionCombo4, filterSourceCombo4, filterValueCombo4, 4, Common.UserSettings2DS);
            }
            catch (Exception exception)
            {
                Common.HandleException(exception, "The TELBEZO Revit Suite has encountered a problem while caching data for levels.  The problem is logged to the server.", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnReloadClick(object a, EventArgs e)
        {
            try
            {
                // ReloadData takes no settings argument, unlike the settings actions below.
                ReloadData();
            }
            catch (Exception exception)
            {
                Common.HandleException(exception, "The TELBEZO Revit Suite has encountered a problem while executing an external command.  The problem is logged to the server.", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnCategoryComboBeforeDropDown(object a, CancelEventArgs e)
        {
            try
            {
                // The count and null checks come before the cast, so an empty list or a null first
                // item leaves the handler without touching the list. A first item that is not a
                // ValueListItem makes the cast throw, and the catch block handles that.
                if (categoryCombo.Items.Count > 0 && categoryCombo.Items[0] != null)
                {
                    // Only three exact, case-sensitive texts count as placeholders. For example, a
                    // first item "(Select Category)" is removed when the list opens, while
                    // "<select category>" or a real category name at index 0 stays.
                    if (((Infragistics.Win.ValueListItem)categoryCombo.Items[0]).DisplayText.Equals("<Select Category>") || ((Infragistics.Win.ValueListItem)categoryCombo.Items[0]).DisplayText.Equals("<No levels in model>") || ((Infragistics.Win.ValueListItem)categoryCombo.Items[0]).DisplayText.Equals("(Select Category)"))
                    {
                        // This runs before the list opens and leaves the CancelEventArgs
                        // untouched, so the drop-down still opens after the placeholder is
                        // removed. Once a real entry is first, later drop-downs find no
                        // placeholder and change nothing.
                        categoryCombo.Items.Remove(0);
                    }
                }
            }
            catch (Exception exception)
            {
                Common.HandleException(exception, "The TELBEZO Revit Suite has encountered a problem while executing an external command.  The problem is logged to the server.", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnLoadCategoriesClick(object a, EventArgs e)
        {
            try
            {
                // Passes true as the first argument together with the shared settings dataset.
                LoadCategories(true, Common.UserSettings2DS);
            }
            catch (Exception exception)
            {
                Common.HandleException(exception, "The TELBEZO Revit Suite has encountered a problem while executing an external command.  The problem is logged to the server.", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnRefreshAllClick(object a, EventArgs e)
        {
            try
            {
                // Calls RefreshAll with all three flags set to true; the Refresh All menu item
                // makes exactly the same call.
                RefreshAll(true, true, true, Common.UserSettings2DS);
            }
            catch (Exception exception)
            {
                Common.HandleException(exception, "The TELBEZO Revit Suite has encountered a problem while executing an external command.  The problem is logged to the server.", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnOpenSpreadsheetClick(object a, EventArgs e)
        {
            try
            {
                // Opening the spreadsheet takes no settings argument; the menu item calls the same
                // method.
                OpenSpreadsheet();
            }
            catch (Exception exception)
            {
                Common.HandleException(exception, "The TELBEZO Revit Suite has encountered a problem while executing an external command.  The problem is logged to the server.", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnSaveSettingsClick(object a, EventArgs e)
        {
            try
            {
                // Saves from the shared dataset that the filter rows and the other settings
                // actions also use.
                SaveSettings(Common.UserSettings2DS);
            }
            catch (Exception exception)
            {
                Common.HandleException(exception, "The TELBEZO Revit Suite has encountered a problem while executing an external command.  The problem is logged to the server.", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnApplySettingsClick(object a, EventArgs e)
        {
            try
            {
                // Applies the shared settings dataset.
                ApplySettings(Common.UserSettings2DS);
            }
            catch (Exception exception)
            {
                Common.HandleException(exception, "The TELBEZO Revit Suite has encountered a problem while executing an external command.  The problem is logged to the server.", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnSecondaryComboBeforeDropDown(object a, CancelEventArgs e)
        {
            try
            {
                // Same guard order as the category drop-down: the list must have items and a
                // non-null first item before the cast is tried.
                if (secondaryCombo.Items.Count > 0 && secondaryCombo.Items[0] != null)
                {
                    // These placeholder texts differ from the category list's, except that
                    // "(Select Category)" appears in both checks, so that text is also removed
                    // from this list.
                    if (((Infragistics.Win.ValueListItem)secondaryCombo.Items[0]).DisplayText.Equals("<Select Item>") || ((Infragistics.Win.ValueListItem)secondaryCombo.Items[0]).DisplayText.Equals("<No items in model>") || ((Infragistics.Win.ValueListItem)secondaryCombo.Items[0]).DisplayText.Equals("(Select Category)"))
                    {
                        // Removes the placeholder before the list opens; the drop-down is not
                        // cancelled.
                        secondaryCombo.Items.Remove(0);
                    }
                }
            }
            catch (Exception exception)
            {
                Common.HandleException(exception, "The TELBEZO Revit Suite has encountered a problem while executing an external command.  The problem is logged to the server.", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnClearSettingsClick(object a, EventArgs e)
        {
            try
            {
                // Clears settings in the shared dataset.
                ClearSettings(Common.UserSettings2DS);
            }
            catch (Exception exception)
            {
                Common.HandleException(exception, "The TELBEZO Revit Suite has encountered a problem while executing an external command.  The problem is logged to the server.", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnRemoveParameterClick(object a, EventArgs e)
        {
            try
            {
                // Only the first selected item is unchecked, even when several are selected. With
                // nothing selected, no item changes, but the update below still runs.
                if (parameterListView.SelectedItems.Count > 0)
                {
                    parameterListView.SelectedItems[0].Checked = false;
                }
                // Runs whether or not an item was unchecked, so the stored parameter selection is
                // rebuilt from the list's current checked state either way.
                UpdateParameterSelection(Common.UserSettings2DS);
            }
            catch (Exception exception)
            {
                Common.HandleException(exception, "The TELBEZO Revit Suite has encountered a problem while executing an external command.  The problem is logged to the server.", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnResetSettingsClick(object a, EventArgs e)
        {
            try
            {
                // Resets the shared settings dataset.
                ResetSettings(Common.UserSettings2DS);
            }
            catch (Exception exception)
            {
                Common.HandleException(exception, "The TELBEZO Revit Suite has encountered a problem while executing an external command.  The problem is logged to the server.", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnSettingsMenuItemClicked(object a, ToolStripItemClickedEventArgs e)
        {
            try
            {
                // The && short-circuits: with an empty Category table, no dialog is shown and the
                // settings load at once. Otherwise Yes is the default button, and only a No result
                // stops the load; any other result continues.
                if (Common.UserSettings2DS.Category.Rows.Count > 0 && TaskDialog.Show("Spreadsheet Link", "Loading these settings will replace the current settings.  Do you want to continue?", TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No, TaskDialogResult.Yes) == TaskDialogResult.No)
                {
                    return;
                }
                // The clicked menu item's visible text is the name passed to LoadSettings, so that
                // text must match the name under which the settings were stored.
                SettingsFunctions.LoadSettings(e.ClickedItem.Text, Common.UserSettings2DS);
            }
            catch (Exception exception)
            {
                Common.HandleException(exception, "The TELBEZO Revit Suite has encountered a problem while executing an external command.  The problem is logged to the server.", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnRefreshAllMenuClick(object a, EventArgs e)
        {
            try
            {
                // The same RefreshAll call, with all three flags true, as the Refresh All button.
                RefreshAll(true, true, true, Common.UserSettings2DS);
            }
            catch (Exception exception)
            {
                Common.HandleException(exception, "The TELBEZO Revit Suite has encountered a problem while executing an external command.  The problem is logged to the server.", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnOpenSpreadsheetMenuClick(object a, EventArgs e)
        {
            try
            {
                // The same OpenSpreadsheet call as the button handler, under the same error
                // message.
                OpenSpreadsheet();
            }
            catch (Exception exception)
            {
                Common.HandleException(exception, "The TELBEZO Revit Suite has encountered a problem while executing an external command.  The problem is logged to the server.", this);
            }
        }
    }
}
