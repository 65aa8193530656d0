/*
 * Turns saved search settings into Revit element selections and entries in settingsListView.
 * BuildMainTree searches by a parameter filter: it resolves the filter from the combo box or from
 * the saved filter name, and unless refreshing it adds a "Search By" entry. It then collects the
 * non-type elements in the chosen scope that match the filter's categories and rules, and hands
 * them to SelectionSetFunctions.ApplySelection. ProgramSpecificBuildTreeBeforeValueFilter does the
 * same for a single category, numbering entries per category and optionally passing elements
 * through a value filter. Both methods share the form's appliedSettings, advancedMode,
 * settingsDSToBeEdited and itemToBeEdited state, which is also what SaveSettingsToFile writes out
 * through the list items' SettingsDS tags.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Autodesk.Revit;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinListView;

using TELBEZO.Authentication.AddIns;
using TELBEZO.Client.Shared;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Util.CommonDialogs;

namespace TELBEZO.RET.QuickSelect
{
    internal partial class MainForm : System.Windows.Forms.Form
    {
        #region [Private Methods]

        /// <summary>
        /// Builds a filter-based search entry and applies its selection; with refreshingListView
        /// true, the list view and duplicate bookkeeping are left untouched and only the selection
        /// is reapplied.
        /// </summary>
        private void BuildMainTree(Autodesk.Revit.UI.UIDocument uIDocument, SettingsDS settingsDS, bool refreshingListView)
        {
            if (uIDocument == null)
            {
                throw new ArgumentNullException("uIDocument");
            }

            ParameterFilterElement parameterFilterElement = ComboBoxFunctions.GetSelectedFilter(filterComboBox);

            // When refreshing, or when nothing is selected in the combo box, the filter is found
            // by matching the saved Filter name against each combo entry's Value. Single() throws
            // unless the Settings table has exactly one row.
            if (refreshingListView || parameterFilterElement == null)
            {
                SettingsDS.SettingsRow row = settingsDS.Settings.Single();
                if (row.IsFilterNull())
                {
                    Autodesk.Revit.UI.TaskDialog.Show("Select Item by Parameter", "Filter not found.");
                    return;
                }
                string filterName = row.Filter;
                foreach (DictionaryEntry item in filterComboBox.Items)
                {
                    if ((string)item.Value == filterName)
                    {
                        parameterFilterElement = item.Key as ParameterFilterElement;
                        break;
                    }
                }
            }

            // The list entry and duplicate check happen only on a first build, not on a refresh.
            if (!refreshingListView)
            {
                Infragistics.Win.UltraWinListView.UltraListViewItem listItem = new Infragistics.Win.UltraWinListView.UltraListViewItem();
                listItem.Appearance.Image = Common.StylizeImage("Chart_Doughnut");
                listItem.Tag = settingsDS;
                listItem.Value = "Search By: " + filterComboBox.Text;

                // If they didn't give their Filter a name, we'll use the saved filter name instead
                if (filterComboBox.Text == "[None]" && settingsDS.Settings.Single().Filter != null)
                {
                    listItem.Value = "Search By: " + settingsDS.Settings.Single().Filter;
                }

                // error checking
                if (!this.categoriesUsedArray.ContainsKey(listItem.Text))
                {
                    // Keys are the entry's display text, so two settings producing the same
                    // "Search By: ..." text count as duplicates; a duplicate returns before any
                    // selection is applied.
                    this.categoriesUsedArray.Add(listItem.Text, 1);
                    this.appliedSettings.Add(settingsDS);
                }
                else
                {
                    MessageBox.Show("This item already exists in the Search List", "Duplicate Search List Item", MessageBoxButtons.OK);
                    return;
                }

                // Placement: in advanced mode with more than one item, the entry tagged with
                // settingsDSToBeEdited is replaced at its own index. Otherwise, with three items
                // the new one goes in at index 2, just before the last item, and with zero or one
                // item it goes in at index 0.
                int index = this.settingsListView.Items.Count;
                if (this.advancedMode && this.settingsListView.Items.Count > 1)
                {
                    foreach (Infragistics.Win.UltraWinListView.UltraListViewItem item in this.settingsListView.Items)
                    {
                        if (this.settingsDSToBeEdited == (SettingsDS)item.Tag)
                        {
                            this.itemToBeEdited = item;
                        }
                    }
                    if (this.itemToBeEdited != null)
                    {
                        int indexToEdit = this.settingsListView.Items.IndexOf(this.itemToBeEdited);
                        this.settingsListView.Items.RemoveAt(indexToEdit);
                        this.settingsListView.Items.Insert(indexToEdit, listItem);
                    }
                }
                else if (index > 1)
                {
                    this.settingsListView.Items.Insert(index - 1, listItem);
                }
                else
                {
                    this.settingsListView.Items.Insert(0, listItem);
                }
            }

            // The categories and rule filter from the ParameterFilterElement are combined below as
            // (category1 OR category2 ...) AND rules.
            var categoryIDs = parameterFilterElement.GetCategories();

            ElementFilter elementFilter = parameterFilterElement.GetElementFilter();

            // The scope is read from the first settings row and cast to SelectionScope; any value
            // outside the three handled cases throws.
            SelectionScope selectionScope = (SelectionScope)settingsDS.Settings[0].SelectionScope;
            FilteredElementCollector filteredElementCollector = null;
            switch (selectionScope)
            {
                case SelectionScope.Project:
                    filteredElementCollector = new FilteredElementCollector(uIDocument.Document);
                    break;
                case SelectionScope.ActiveView:
                    var activeView = uIDocument.Document.ActiveView;
                    // A document can lack an active view, so the user is told and nothing is
                    // selected.
                    if (activeView == null)
                    {
                        Autodesk.Revit.UI.TaskDialog.Show("Active View Needed", "There is no Active View at this time.");
                        return;
                    }
                    filteredElementCollector = new FilteredElementCollector(uIDocument.Document, activeView.Id);
                    break;
                case SelectionScope.CurrentSelection:
                    // For CurrentSelection, the collector is restricted to the element ids
                    // currently selected in the UI.
                    var allElementIdsInSelection = uIDocument.Selection.GetElementIds();
                    filteredElementCollector = new FilteredElementCollector(uIDocument.Document, allElementIdsInSelection);
                    break;
                default:
                    throw new Exception("Invalid seelction scope");
            }
            // One ElementCategoryFilter per category, OR-ed together, so an element in any of the
            // filter's categories passes this part.
            IList<ElementFilter> listOfLogicalOrFilterData = new List<ElementFilter>();
            foreach (var uniqueCategoryID in categoryIDs)
            {
                var temporaryElementCategoryFilter = new ElementCategoryFilter(uniqueCategoryID);
                listOfLogicalOrFilterData.Add(temporaryElementCategoryFilter);
            }
            var logicalOrFilter = new LogicalOrFilter(listOfLogicalOrFilterData);
            // The category OR-filter is always the first member of the AND list; the rule filter
            // is added only when the ParameterFilterElement has one. Example: Walls and Doors with
            // a rule gives (Walls OR Doors) AND rule.
            var logicalAndFilterList = new List<ElementFilter> {logicalOrFilter};

            if (elementFilter != null)
            {
                logicalAndFilterList.Add(elementFilter);
            }

            var logicalAndFilter = new LogicalAndFilter(logicalAndFilterList);

            // WhereElementIsNotElementType drops type elements so only instances are selected.
            var allElements = filteredElementCollector
                .WhereElementIsNotElementType()
                .WherePasses(logicalAndFilter)
                .ToElements();

            // With no matches and the checkbox ticked, a message is shown; with it unticked, the
            // next check skips ApplySelection and the method ends silently.
            if (allElements.Count == 0 && this.ShowMessageIfNoElementsFoundCheckBox.Checked)
            {
                SelectionSetFunctions.ShowNoElementsFoundMessage();
                return;
            }


            if (allElements.Count > 0)
            {
                SettingsDS.SettingsRow row = settingsDS.Settings[0];
                // BuiltInCategory.INVALID is passed because this search is defined by a filter
                // rather than by a single category.
                SelectionSetFunctions.ApplySelection(row.AddToSelectionSet,
                    row.RemoveFromSelectionSet,
                    row.ReplaceSelectionSet,

                    BuiltInCategory.INVALID,

                    allElements,
                    uiApplication,
                    filterComboBox,
                    categoryComboBox,

                    parameterComboBox, valueComboBox, valueComboBox, matchCaseCheckBox, criteriaGroupBox, operatorComboBox, ShowMessageIfNoElementsFoundCheckBox);
            }
        }


        /// <summary>
        /// Category-based counterpart of BuildMainTree. It validates the settings row, adds a
        /// numbered list entry unless refreshing, gathers elements by scope and category,
        /// optionally filters them by parameter value, and always calls ApplySelection, even for an
        /// empty list.
        /// </summary>
        private void ProgramSpecificBuildTreeBeforeValueFilter(
          UIDocument uiDocument,
          SettingsDS settingsDS,
          bool refreshingListView)
        {
            if (settingsDS == null)
                throw new ArgumentNullException("settingsDS");
            if (uiDocument == null)
                throw new ArgumentNullException("uIDocument");
            // The first row must exist and have a Category; otherwise ArgumentOutOfRangeException
            // is thrown before any UI change.
            SettingsDS.SettingsRow row = settingsDS.Settings.Rows.Count > 0 ? settingsDS.Settings[0] : throw new ArgumentOutOfRangeException("The settings table does not have a valid row");
            if (row.IsCategoryNull())
                throw new ArgumentOutOfRangeException("The settings table does not have a valid row");
            if (!refreshingListView)
            {
                UltraListViewItem itemNode = new UltraListViewItem();
                itemNode.Appearance.Image = (object)Common.StylizeImage("Chart_Doughnut");
                itemNode.Tag = (object)settingsDS;
                int category = settingsDS.Settings.Single<SettingsDS.SettingsRow>().Category;
                string categoryName = "Category: ";
                // The label is "Category: " plus the DisplayName of every CategoryRow whose ID
                // equals the saved category; if none match, it stays "Category: ".
                foreach (DictionaryEntry dictionaryEntry in this.categoryComboBox.Items)
                {
                    if (dictionaryEntry.Key is DashboardDS.CategoryRow key && key.ID == category)
                    {
                        categoryName += key.DisplayName;
                    }
                }
                int num;
                // The first entry for a category gets version 1, for example "Category: Walls__1",
                // and its settings are added to appliedSettings.
                if (!this.olvListViewItemCategoryArrayList.Any<UltraListViewItemCategory>(x => x.CategoryName == categoryName))
                {
                    itemNode.Value = (object)(categoryName + "__" + 1.ToString());
                    UltraListViewItemCategory viewItemCategory = new UltraListViewItemCategory();
                    viewItemCategory.Name = (string)itemNode.Value;
                    viewItemCategory.UltraListViewItemVersion = 1;
                    viewItemCategory.CategoryName = categoryName;
                    this.olvListViewItemCategoryArrayList.Add(viewItemCategory);
                    this.appliedSettings.Add(settingsDS);
                }
                else
                {
                    if (this.advancedMode)
                    {
                        // A repeated category gets the highest existing version plus one: versions
                        // 1 and 2 give "Category: Walls__3". In advanced mode the edited settings
                        // are removed from appliedSettings rather than the new ones being added.
                        num = this.olvListViewItemCategoryArrayList.Where<UltraListViewItemCategory>(x => x.CategoryName == categoryName).Select<UltraListViewItemCategory, int>((Func<UltraListViewItemCategory, int>)(x => x.UltraListViewItemVersion)).ToList<int>().Max() + 1;
                        itemNode.Value = (object)(categoryName + "__" + num.ToString());
                        UltraListViewItemCategory viewItemCategory = new UltraListViewItemCategory();
                        viewItemCategory.Name = (string)itemNode.Value;
                        viewItemCategory.UltraListViewItemVersion = num;
                        viewItemCategory.CategoryName = categoryName;
                        this.olvListViewItemCategoryArrayList.Add(viewItemCategory);
                        this.appliedSettings.Remove(this.settingsDSToBeEdited);
                    }
                    else
                    {
                        num = this.olvListViewItemCategoryArrayList.Where<UltraListViewItemCategory>(x => x.CategoryName == categoryName).Select<UltraListViewItemCategory, int>((Func<UltraListViewItemCategory, int>)(x => x.UltraListViewItemVersion)).ToList<int>().Max() + 1;
                        itemNode.Value = (object)(categoryName + "__" + num.ToString());
                        UltraListViewItemCategory viewItemCategory = new UltraListViewItemCategory();
                        viewItemCategory.Name = (string)itemNode.Value;
                        viewItemCategory.UltraListViewItemVersion = num;
                        viewItemCategory.CategoryName = categoryName;
                        this.olvListViewItemCategoryArrayList.Add(viewItemCategory);
                        this.appliedSettings.Add(settingsDS);
                    }
                }
                int count = this.settingsListView.Items.Count;
                // In advanced mode the entry tagged with settingsDSToBeEdited is replaced at its
                // own index whatever the item count. Otherwise placement follows the same rule as
                // in BuildMainTree.
                if (this.advancedMode)
                {
                    foreach (Infragistics.Win.UltraWinListView.UltraListViewItem listViewItem in this.settingsListView.Items)
                    {
                        if (this.settingsDSToBeEdited == (SettingsDS)listViewItem.Tag)
                            this.itemToBeEdited = listViewItem;
                    }
                    int index = this.settingsListView.Items.IndexOf(this.itemToBeEdited);
                    this.settingsListView.Items.RemoveAt(index);
                    this.settingsListView.Items.Insert(index, itemNode);
                }
                else if (count > 1)
                    this.settingsListView.Items.Insert(count - 1, itemNode);
                else
                    this.settingsListView.Items.Insert(0, itemNode);
            }
            // Elements are fetched through activeUIDocument and selectionCache, not the uiDocument
            // argument, using the row's scope and its Category cast to BuiltInCategory.
            List<Autodesk.Revit.DB.Element> elements = ElementFunctions.GetElements(this.activeUIDocument, (SelectionScope)row.SelectionScope, (BuiltInCategory)row.Category, this.selectionCache);
            // A stored numeric value is passed to the value filter as is. If there is no numeric
            // value but a parameter id is set, 0 is passed as the number alongside ValueAsString.
            // With neither, the elements stay unfiltered.
            if (!row.IsValueInSystemUnitNull())
                elements = ElementFunctions.PushElementsThroughValueFilter((IEnumerable<Autodesk.Revit.DB.Element>)elements, row.BuiltInParameterID, row.IsInstanceParameter, new ComparisonOperator?((ComparisonOperator)row.ComparisonOperator), row.MatchCase, row.ValueAsString, new decimal?(row.ValueInSystemUnit), uiDocument.Document).ToList<Autodesk.Revit.DB.Element>();
            else if (row.IsValueInSystemUnitNull() && !row.IsBuiltInParameterIDNull())
                elements = ElementFunctions.PushElementsThroughValueFilter((IEnumerable<Autodesk.Revit.DB.Element>)elements, row.BuiltInParameterID, row.IsInstanceParameter, new ComparisonOperator?((ComparisonOperator)row.ComparisonOperator), row.MatchCase, row.ValueAsString, new decimal?(0m), uiDocument.Document).ToList<Autodesk.Revit.DB.Element>();
            BuiltInCategory builtInCategory = (BuiltInCategory)row.Category;

            SelectionSetFunctions.ApplySelection(row.AddToSelectionSet,
                row.RemoveFromSelectionSet,
                row.ReplaceSelectionSet,
                builtInCategory, elements, this.uiApplication,
                this.filterComboBox,
                this.categoryComboBox,

                parameterComboBox, valueComboBox, valueComboBox, matchCaseCheckBox, criteriaGroupBox, operatorComboBox, ShowMessageIfNoElementsFoundCheckBox);
        }
        #endregion


        #region [Additional Event Handlers]

        /// <summary>
        /// Opens the videos URL for the current product with the system's default handler.
        /// </summary>
        private void ShowVideos() => Process.Start(AboutForm.GetVideosURL(Common.GetProduct()));

        private void EmptyHandler()
        {
        }

        /// <summary>
        /// Asks for an XML path and writes the SettingsDS of every list entry to it, in list order.
        /// </summary>
        private void SaveSettingsToFile()
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Filter = "Settings File (*.xml)|*.xml";
            saveFileDialog1.Title = "Save a Settings File";
            DialogResult dialogResult = saveFileDialog1.ShowDialog((IWin32Window)this);
            string filePath = saveFileDialog1.FileName;
            if (dialogResult == DialogResult.OK)
            {
                // An existing file at the exact chosen path is deleted first. The flag records
                // this so NotifySettingsSaved can report whether a file was replaced.
                string[] files = System.IO.Directory.GetFiles(System.IO.Path.GetDirectoryName(filePath));
                bool flag = false;
                // The comparison is an ordinary exact string match against the full paths returned
                // by Directory.GetFiles.
                string s = ((IEnumerable<string>)files).SingleOrDefault<string>(file => file == filePath);
                if (s != null)
                {
                    System.IO.File.Delete(s);
                    flag = true;
                }
                SelectionSetSettings selectionSetSettings = new SelectionSetSettings();
                foreach (UltraListViewItem listViewItem in this.settingsListView.Items)
                {
                    // Entries whose Tag is not a SettingsDS are skipped; the rest go through
                    // AddIfNotAlreadyInTheList before being written.
                    if (listViewItem.Tag is SettingsDS tag)
                        selectionSetSettings.AddIfNotAlreadyInTheList(tag);
                }
                SelectionSetSettingsDAL.WriteToFile(selectionSetSettings, filePath);
                NotifySettingsSaved(filePath, flag);
            }
        }

        /// <summary>
        /// Flattens the tree via GetAllNodes, keeping its order. With childLeavesOnly, only nodes
        /// that have no children and do have a parent are kept. Example: root A with leaf B and
        /// child C, where C holds leaf D, yields B and D, while a childless root node is excluded.
        /// </summary>
        internal static List<UltraTreeNode> GetTreeNodes(
          UltraTree tree,
          bool childLeavesOnly)
        {
            List<UltraTreeNode> ultraTreeNodeList = new List<UltraTreeNode>();
            foreach (UltraTreeNode allNode in MainForm.GetAllNodes(tree))
            {
                if (childLeavesOnly)
                {
                    if (allNode.Nodes.Count == 0 && allNode.Parent != null)
                        ultraTreeNodeList.Add(allNode);
                }
                else
                    ultraTreeNodeList.Add(allNode);
            }
            return ultraTreeNodeList;
        }
        #endregion
    }
}
