/*
 * Loads a selected project (a category or schedule) into the parameter list views, moves
 * parameters from the non-populated list into the populated list and keeps the form's buttons
 * enabled to match. LoadProject drives a load: it titles the tabs, then LoadCategoryParameters
 * clears both lists and fills them either from rows saved in the settings dataset or from model or
 * schedule data, creating a project worksheet through SpecifyProjectParameterNames. The Add
 * methods record parameters in the settings dataset, copy list items across and delete or update
 * spreadsheet worksheets. State is shared through the three list views, the settings dataset and
 * the Common singleton, which holds the workbooks and the form instance. Bulk list changes are
 * wrapped in Common.SetItemChecked(false) and then true in a finally block, followed by the
 * Check*Enables methods so buttons reflect the new list contents.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using SpreadsheetGear;
using DashboardDS = TELBEZO.Revit.DashboardData.DashboardDS;

namespace TELBEZO.RET.SpreadsheetLink
{
    internal partial class FormMain : Form
    {
        /// <summary>
        /// Pushes every item in PopulatedListView, not only the selected ones, into the selected
        /// project's worksheet and then empties the list. If the first selected populated item has
        /// filters, the user is asked first: declining aborts, and accepting also rebuilds the
        /// project worksheet at the end.
        /// </summary>
        private void AddPopulatedProject(UserSettings2DS settings)
        {
            // This check runs before the null check on settings, so with no single project
            // selected the method only shows the warning and returns, even when settings is null.
            if (!CheckForOneProjectItemSelected()) { return; }

            if (settings == null)
            {
                throw new ArgumentNullException("settings");
            }

            bool specifyFilterResult = false;

            if (PopulatedListView.SelectedItems.Count > 0)
            {
                // Only the first selected item is examined for filters; filters on other selected
                // items are not considered.
                if (ParameterItemFunctions.GetParameterItem(PopulatedListView.SelectedItems[0]).HasFilters())
                {
                    bool doFilter = SpreadsheetFunctions.AskToCreateNewSpreadsheetWithoutParameterFilter(MainProjectListView);
                    if (!doFilter) { return; }

                    specifyFilterResult = true;
                }
            }

            Cursor.Current = Cursors.WaitCursor;
            Cursor.Show();

            // Switched off before the bulk update and switched back on in the finally block, so
            // the flag is restored even if adding a parameter throws.
            Common.SetItemChecked(false);

            try
            {
                CategoryItem mainCategoryItem = CategoryItemFunctions.GetFirstSelectedListViewItemData(MainProjectListView);
                // The worksheet is looked up once and shared by every AddPopulatedParameter call
                // in the loop.
                IWorksheet worksheet = SpreadsheetFunctions.FindProjectWorksheet(mainCategoryItem, Common.GetInstance().GetWorkbookFromCurrentTab());

                foreach (ListViewItem listViewItem in PopulatedListView.Items)
                {
                    AddPopulatedParameter(listViewItem, worksheet, settings, false, null);
                }

                // Cleared only after every item has been added; if an add throws part way through,
                // the list keeps all its items.
                PopulatedListView.Items.Clear();

                if (specifyFilterResult)
                {
                    // Runs after the list is cleared, and rebuilds the worksheet from the items
                    // currently in NonPopulatedListView.
                    SpecifyProjectParameterNames(mainCategoryItem, settings);
                }
            }
            finally
            {
                Common.SetItemChecked(true);
                CheckEnables();

                Cursor.Current = Cursors.Default;
                Cursor.Show();
            }

        }

        /// <summary>
        /// Moves the selected non-populated items into the populated list through SetAdding and
        /// updates the item-type combo boxes for each one. The settings argument is not checked
        /// here; SetAdding throws on null at the first selected item.
        /// </summary>
        private void AddNonPopulatedParameters(UserSettings2DS settings)
        {
            if (!CheckForOneProjectItemSelected()) { return; }

            Cursor.Current = Cursors.WaitCursor;
            Cursor.Show();

            Common.SetItemChecked(false);
            try
            {
                // Removal is deferred to a second loop so that the selected-items collection being
                // enumerated is not changed during the first loop.
                List<ListViewItem> itemsToRemove = new List<ListViewItem>();

                // Each of these combo boxes is passed to SetItemAdding for every moved item.
                List<ComboBox> comboBoxList = new List<ComboBox>();

                comboBoxList.Add(comboBoxItemTypeBltIn);
                comboBoxList.Add(comboBoxItemTypeProject);
                comboBoxList.Add(comboBoxItemTypeShared);
                comboBoxList.Add(comboBoxItemTypeShared2013AndUp);
                comboBoxList.Add(comboBoxItemTypeShared2015AndUp);

                foreach (ListViewItem listViewItem in NonPopulatedListView.SelectedItems)
                {
                    SetAdding(listViewItem, settings);

                    itemsToRemove.Add(listViewItem);

                    ComboBoxFunctions.SetItemAdding(comboBoxList, listViewItem);
                }

                foreach (ListViewItem listViewItem in itemsToRemove)
                {
                    NonPopulatedListView.Items.Remove(listViewItem);
                }
            }
            finally
            {
                Common.SetItemChecked(true);
                // Re-sorts the populated list so the newly added clones take their ordered places.
                PopulatedListView.Sorting = SortOrder.Ascending;

                CheckEnables();
                // The wait cursor is kept while a dialog is visible.
                if (!Common.IsSomeDialogVisible())
                {
                    Cursor.Current = Cursors.Default;
                    Cursor.Show();
                }

                HideForm(m_uiApplication);
            }

        }

        /// <summary>
        /// Moves every non-populated item, selected or not, into the populated list. It throws if
        /// the settings dataset has no category row for the selected project; that throw happens
        /// after SetItemChecked(false), so the finally block still restores the flag and the
        /// cursor.
        /// </summary>
        private void AddAllNonPopulatedParameters(UserSettings2DS settings)
        {
            if (!CheckForOneProjectItemSelected()) { return; }

            if (settings == null)
            {
                throw new ArgumentNullException("settings");
            }

            Cursor.Current = Cursors.WaitCursor;
            Cursor.Show();

            Common.SetItemChecked(false);

            try
            {
                if (CategoryTableFuntions.GetCategoryRow(MainProjectListView, settings) == null)
                {
                    throw new Exception("CategoryRow not found");
                }

                // SetAdding only adds to PopulatedListView, so enumerating
                // NonPopulatedListView.Items here is not disturbed; the source items are removed
                // afterwards in a single Clear.
                foreach (ListViewItem listViewItem in NonPopulatedListView.Items)
                {
                    SetAdding(listViewItem, settings);
                }

                NonPopulatedListView.Items.Clear();
                PopulatedListView.Sorting = SortOrder.Ascending;
            }
            finally
            {

                Common.SetItemChecked(true);
                CheckEnables();

                Cursor.Current = Cursors.Default;
                Cursor.Show();

                HideForm(m_uiApplication);
            }

        }

        /// <summary>
        /// Records the item as a parameter row in the settings dataset, adds a copy of it to
        /// PopulatedListView and deletes that parameter's worksheet from the currently selected
        /// project workbook, matched by the item text and the instance flag. The original item is
        /// left in its list for the caller to remove.
        /// </summary>
        private void SetAdding(ListViewItem listViewItem, UserSettings2DS settings)
        {
            if (settings == null)
            {
                throw new ArgumentNullException("settings");
            }

            ParameterItem parameterItem = ParameterItemFunctions.GetParameterItem(listViewItem);

            ParameterTableFunctions.AddParameterRow(listViewItem, settings);

            // A ListViewItem can belong to only one ListView at a time, so a clone is added rather
            // than the item itself.
            ListViewItem newListViewItem = (ListViewItem)listViewItem.Clone();

            PopulatedListView.Items.Add(newListViewItem);

            SpreadsheetFunctions.DeleteParameterWorksheetForRow(
                listViewItem.Text, 
                parameterItem.IsInstanceParameter, 
                Common.GetInstance().GetCurrentlySelectedProjectWorkbook());
        }

        /// <summary>
        /// Enables the refresh-all and clear-all buttons only when the settings dataset holds at
        /// least one category row; with zero rows both are disabled.
        /// </summary>
        private void CheckIfMainDataSetUsedIsEmpty(UserSettings2DS settings)
        {
            if (settings == null)
            {
                throw new ArgumentNullException("settings");
            }

            bool hasCategories = settings.Category.Rows.Count > 0;
            buttonRefreshAllProjects.Enabled = hasCategories;
            buttonClearAllProjects.Enabled = hasCategories;
        }

        private void CheckOpenRecentEnables()
        {
            bool hasItems = toolStripMenuItemRecent.DropDownItems.Count > 0;
            toolStripMenuItemRecent.Enabled = hasItems;
        }

        private void CheckProjectEnables()
        {
            bool enabled = AvailableProjectListView.SelectedItems.Count > 0;
            buttonAddProject.Enabled = enabled;
            enabled = AvailableProjectListView.Items.Count > 0;
            buttonAddAllProjects.Enabled = enabled;
            enabled = MainProjectListView.SelectedItems.Count > 0;
            buttonRemoveProject.Enabled = enabled;
            enabled = MainProjectListView.Items.Count > 0;
            buttonRemoveAllProjects.Enabled = enabled;
        }

        /// <summary>
        /// Each button needs its list to be enabled as well as a selection or at least one item, so
        /// a disabled list disables both of its buttons whatever it contains.
        /// </summary>
        private void CheckEnables()
        {
            bool enabled = PopulatedListView.Enabled && PopulatedListView.SelectedItems.Count > 0;
            buttonAddPopulated.Enabled = enabled;
            enabled = PopulatedListView.Enabled && PopulatedListView.Items.Count > 0;
            buttonAddAllPopulated.Enabled = enabled;
            enabled = NonPopulatedListView.Enabled && NonPopulatedListView.SelectedItems.Count > 0;
            buttonAddNonPopulated.Enabled = enabled;
            enabled = NonPopulatedListView.Enabled && NonPopulatedListView.Items.Count > 0;
            buttonAddAllNonPopulated.Enabled = enabled;
        }

        /// <summary>
        /// With several projects selected, both move buttons stay enabled; the first and last
        /// positions are checked only when exactly one item is selected. For example, with three
        /// items and index 2 selected, up is enabled and down is disabled.
        /// </summary>
        private void CheckProjectMoveEnables()
        {
            bool enabled = MainProjectListView.SelectedItems.Count > 0;
            buttonProjectMoveUp.Enabled = enabled;
            buttonProjectMoveDown.Enabled = enabled;

            if (MainProjectListView.SelectedItems.Count == 1 && MainProjectListView.SelectedItems[0] != null)
            {
                ListViewItem selectedItem = MainProjectListView.SelectedItems[0];

                if (selectedItem.Index == 0)
                {
                    buttonProjectMoveUp.Enabled = false;
                }

                if (selectedItem.Index == MainProjectListView.Items.Count - 1)
                {
                    buttonProjectMoveDown.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Unlike the project version, the edge checks use the first selected item even when
        /// several are selected, and they can only disable a button, never enable it.
        /// </summary>
        private void CheckParameterMoveEnables()
        {
            bool enabled = NonPopulatedListView.Enabled && NonPopulatedListView.SelectedItems.Count > 0;
            buttonParameterMoveUp.Enabled = enabled;
            buttonParameterMoveDown.Enabled = enabled;

            if (NonPopulatedListView.SelectedItems.Count > 0 && NonPopulatedListView.SelectedItems[0] != null)
            {
                ListViewItem selectedItem = NonPopulatedListView.SelectedItems[0];

                if (selectedItem.Index == 0)
                {
                    buttonParameterMoveUp.Enabled = false;
                }

                if (selectedItem.Index == NonPopulatedListView.Items.Count - 1)
                {
                    buttonParameterMoveDown.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Zero and multiple selections both show the warning and return false.
        /// </summary>
        private bool CheckForOneProjectItemSelected()
        {
            if (MainProjectListView.SelectedItems.Count != 1)
            {
                TaskDialog.Show("Warning", "Project must be selected");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns null unless exactly one project item is selected.
        /// </summary>
        private ListViewItem GetSelectedProjectListViewItem()
        {
            ListViewItem listViewItem = null;

            if (MainProjectListView.SelectedItems.Count == 1)
            {
                listViewItem = MainProjectListView.SelectedItems[0];
            }

            return listViewItem;
        }

        /// <summary>
        /// Only acts when no dialog is visible; it then shows the Common form instance, owned by
        /// the Revit main window, and activates it. Any exception is swallowed, so callers that run
        /// this in finally blocks are not interrupted.
        /// </summary>
        private void HideForm(UIApplication uiApplication)
        {
            try
            {
                if (!Common.IsSomeDialogVisible())
                {
                    if (Common.GetInstance() == null || !Common.GetInstance().Visible || Common.GetInstance().IsDisposed)
                    {
                        Common.GetInstance().Show(Common.GetRevitWindowHandle(uiApplication));
                        Common.GetInstance().Activate();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The three overloads narrow the selected project item to a CategoryItem, and the last one
        /// creates the worksheet; this entry point discards the returned worksheet.
        /// </summary>
        private void SpecifyProjectParameterNames(UserSettings2DS settings)
        {
            if (!CheckForOneProjectItemSelected()) { return; }

            ListViewItem listViewItem = GetSelectedProjectListViewItem();

            if (listViewItem == null)
            {
                throw new Exception("Project must be selected");
            }

            SpecifyProjectParameterNames(listViewItem, settings);
        }

        private IWorksheet SpecifyProjectParameterNames(ListViewItem listViewItem, UserSettings2DS settings)
        {
            if (listViewItem == null)
            {
                throw new ArgumentNullException("listViewItem");
            }

            CategoryItem categoryItem = CategoryItemFunctions.GetFirstSelectedListViewItemData(listViewItem);

            return SpecifyProjectParameterNames(categoryItem, settings);
        }

        /// <summary>
        /// Builds the project worksheet from the active document and the parameter items currently
        /// in NonPopulatedListView. If the category's settings row has stored parameter sorting
        /// rows, the populated list is re-sorted, and then the form is re-shown. It throws when
        /// m_document is not valid.
        /// </summary>
        private IWorksheet SpecifyProjectParameterNames(CategoryItem categoryItem, UserSettings2DS settings)
        {
            if (categoryItem == null)
            {
                throw new ArgumentNullException("categoryItem");
            }

            if (!Common.IsDocumentValid(m_document))
            {
                throw new Exception(string.Format("{0} is not valid.", "Document"));
            }

            List<ParameterItem> parameterItems = ParameterItemFunctions.GetParameterItems(NonPopulatedListView);

            IWorksheet worksheet = Common.GetInstance().CreateProjectWorksheet(categoryItem, Common.GetActiveDocument(), parameterItems, settings);

            UserSettings2DS.CategoryRow categoryRow = CategoryTableFuntions.GetCategoryRow(categoryItem, settings);

            if (categoryRow != null && categoryRow.GetParameterSortingRows().Any())
            {
                SortPopulatedListView(settings);
            }

            HideForm(m_uiApplication);

            return worksheet;
        }

        /// <summary>
        /// Loads the given project item, or the current selection when the item is null. Enables
        /// are recomputed both before and after. The order matters: tab titles are set first,
        /// LoadCategoryParameters clears and fills the lists, then the populated and individual
        /// loads run, and the toolbars are minimized last.
        /// </summary>
        private void LoadProject(ListViewItem listViewItemProject, UserSettings2DS settings)
        {
            CheckAllEnables(settings);

            if (listViewItemProject == null)
            {
                if (!CheckForOneProjectItemSelected()) { return; }
            }

            Cursor.Current = Cursors.WaitCursor;
            Cursor.Show();

            try
            {
                if (listViewItemProject == null)
                {
                    listViewItemProject = GetSelectedProjectListViewItem();

                    if (listViewItemProject == null)
                    {
                        TaskDialog.Show("Warning", "Project must be selected");
                        return;
                    }
                }

                CategoryItem categoryItem = CategoryItemFunctions.GetFirstSelectedListViewItemData(listViewItemProject);

                SetSelectedProject(categoryItem.Name);

                LoadCategoryParameters(categoryItem, settings);

                LoadPopulatedCategoryParameters(categoryItem, settings);

                LoadIndividualCategoryParameters(categoryItem, settings);

                SpreadsheetFunctions.MinimizeSpreadsheetToolbars(categoryItem, Common.GetInstance().GetWorkbookFromCurrentTab());
            }
            finally
            {
                // Lets pending UI messages be processed before the button states are recomputed.
                Application.DoEvents();

                CheckAllEnables(settings);

                if (!Common.IsSomeDialogVisible())
                {
                    Cursor.Current = Cursors.Default;
                    Cursor.Show();
                }
            }

        }

        /// <summary>
        /// Prefixes the tab titles with the project name; a null or blank name leaves the titles
        /// unchanged. For example, "Walls" gives "Walls - Available Parameters".
        /// </summary>
        private void SetSelectedProject(string projectName)
        {
            if (string.IsNullOrWhiteSpace(projectName))
            {
                return;
            }

            if (tabControlMain.TabPages.Count >= 2)
            {
                tabControlMain.TabPages[0].Text = string.Format("{0} - Available Parameters", projectName);
                tabControlMain.TabPages[1].Text = string.Format("{0} - Project Parameters", projectName);
                tabControlMain.TabPages[2].Text = string.Format("{0} - Shared Parameters", projectName);
            }
        }

        /// <summary>
        /// Chooses one source: parameter rows already saved for the category win; otherwise model
        /// categories and then schedules are read and a worksheet is created. A category that
        /// matches none of these is left with both lists empty, because they were cleared first.
        /// </summary>
        private void LoadCategoryParameters(CategoryItem categoryItem, UserSettings2DS settings)
        {
            if (categoryItem == null)
            {
                throw new ArgumentNullException("categoryItem");
            }

            RemoveUnusedParametersFromSpreadsheet(categoryItem);

            UserSettings2DS.CategoryRow categoryRow = CategoryTableFuntions.GetCategoryRow(categoryItem, settings);

            if (categoryRow != null && categoryRow.GetParameterRows().Any())
            {
                LoadParametersFromCategoryRow(categoryRow);
                return;
            }

            if (categoryItem.IsModelCategory())
            {
                LoadModelCategoryParameters(categoryItem, settings);
                SpecifyProjectParameterNames(categoryItem, settings);
                return;
            }

            if (categoryItem.IsSchedule)
            {
                DashboardDS.ProjectScheduleDefinitionRow scheduleDefinitionRow = categoryItem.GetScheduleDefinitionRow();
                LoadScheduleParameters(scheduleDefinitionRow, categoryItem, settings);
                SpecifyProjectParameterNames(categoryItem, settings);
            }
        }

        /// <summary>
        /// Empties both parameter lists, so every load starts from nothing, then runs the
        /// key-schedule or the general identification routine into a local list.
        /// </summary>
        private void RemoveUnusedParametersFromSpreadsheet(CategoryItem categoryItem)
        {
            if (categoryItem == null)
            {
                throw new ArgumentNullException("categoryItem");
            }

            PopulatedListView.Items.Clear();
            NonPopulatedListView.Items.Clear();
            List<ParameterItem> parameterItemListIdentified = new List<ParameterItem>();
            if (categoryItem.IsKeySchedule)
            {
                IdentifyKeyScheduleParameters(categoryItem, ref parameterItemListIdentified);
            }
            else
            {
                IdentifyCategoryParameters(categoryItem, ref parameterItemListIdentified);
            }
        }

        /// <summary>
        /// Refreshes every button and menu state in one place; settings is used only by
        /// CheckIfMainDataSetUsedIsEmpty, which throws when it is null.
        /// </summary>
        private void CheckAllEnables(UserSettings2DS settings)
        {
            CheckProjectEnables();
            CheckProjectMoveEnables();
            SetFormattingCheckboxes();
            CheckEnables();
            CheckParameterMoveEnables();
            CheckIfMainDataSetUsedIsEmpty(settings);
            CheckOpenRecentEnables();
        }
    }
}
