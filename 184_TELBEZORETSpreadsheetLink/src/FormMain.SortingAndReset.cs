/*
 * Handles multi-level parameter sorting, category reordering, form reset, recent settings files
 * and restoring saved category selections, all working against the shared UserSettings2DS dataset
 * and the active workbook from Common.FormSpreadsheet. ApplyParameterSorting reads up to five
 * selectors into ParameterSortItem levels 1 to 5, sorts the category's worksheet, then rewrites
 * the matching ParameterSorting rows. UpdateSortComboBoxesEnabled keeps those selectors in a
 * cascade: a level is usable only while every earlier level holds something other than the
 * placeholder resource text. ResetForm does its clearing between SetLoading(true) and
 * SetLoading(false), and ApplyParameterSorting returns at once while IsLoading() is true, so no
 * sorting runs during a reset. Moving a category keeps the list view, the settings table and the
 * worksheet order in step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using Infragistics.Win;
using Infragistics.Win.UltraWinProgressBar;
using SpreadsheetGear;
using Application = System.Windows.Forms.Application;

namespace TELBEZO.RET.SpreadsheetLink
{
    internal partial class FormMain : Form
    {
        /// <summary>
        /// Builds the sort levels from the five selectors and their direction checkboxes, applies
        /// them to the worksheet of the category in PMPNJAODEEKALDFCJJEBKHCFOGMFDNNBOHJD, and
        /// stores one ParameterSorting row per level.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyParameterSorting(UserSettings2DS settings)
        {
            // Returning while the loading flag is set keeps control events raised during ResetForm
            // from sorting or from writing rows into settings that are being cleared.
            if (IsLoading())
            {
                return;
            }
            if (settings == null)
            {
                throw new ArgumentNullException("settings");
            }
            // Nothing happens unless the first selector has items and its selection is a
            // ComboBoxItem.
            if (ALCLPMLMACNCMILHGJMCJJFMLBBOPOIPFDGF.Items.Count > 0 && ALCLPMLMACNCMILHGJMCJJFMLBBOPOIPFDGF.SelectedItem is ComboBoxItem)
            {
                ComboBoxItem firstItem = ALCLPMLMACNCMILHGJMCJJFMLBBOPOIPFDGF.SelectedItem as ComboBoxItem;
                ComboBoxItem secondItem = JMAGPCKIFELOICDLOBJOHLFMGBCLKBJPLOPN.SelectedItem as ComboBoxItem;
                ComboBoxItem thirdItem = ELBDFKCNHDAOECENEACFELDNLJFFEAPLIPMO.SelectedItem as ComboBoxItem;
                ComboBoxItem fourthItem = PMJMPJBJLBKLLJJBKACDAMBDGJJHJFFABIFH.SelectedItem as ComboBoxItem;
                ComboBoxItem fifthItem = MHBBELACIGNHCBNMEFNOICKHLJFNFDKLCJGE.SelectedItem as ComboBoxItem;
                List<ParameterSortItem> sortItems = new List<ParameterSortItem>();
                // The number of saved sorting rows lets a level count even when its selector is
                // disabled.
                int sortingRowCount = settings.ParameterSorting.Rows.Count;
                ParameterItem firstParameter;
                ParameterItem secondParameter;
                ParameterItem thirdParameter;
                ParameterItem fourthParameter;
                ParameterItem fifthParameter;
                CategoryItem category;
                SpreadsheetGear.IWorksheet worksheet;
                // Level 1 is included when its selector is enabled or any saved sorting row
                // exists, and only if its value is a ParameterItem.
                if (ALCLPMLMACNCMILHGJMCJJFMLBBOPOIPFDGF.Enabled || sortingRowCount > 0)
                {
                    firstParameter = firstItem.Value as ParameterItem;
                    if (firstParameter != null)
                    {
                        ParameterSortItem firstSort = new ParameterSortItem(firstParameter, 1, FJODADIMDCJIPEEFCCALBNIPOAKJFGGEDKLM.Checked);
                        sortItems.Add(firstSort);
                    }
                }
                // Level 2 is included when its selector is enabled, or when a second saved row
                // exists whose column index 5 is not null; for example, two saved rows with that
                // column set in row 1 add level 2 even while the selector is disabled.
                if (JMAGPCKIFELOICDLOBJOHLFMGBCLKBJPLOPN.Enabled || (sortingRowCount > 1 && !settings.ParameterSorting.Rows[1].IsNull(5)))
                {
                    secondParameter = secondItem.Value as ParameterItem;
                    if (secondParameter != null)
                    {
                        ParameterSortItem secondSort = new ParameterSortItem(secondParameter, 2, LGKCIOJMBMHCLAOGCLJEGMPBEILNKJPAIOKP.Checked);
                        sortItems.Add(secondSort);
                    }
                }
                if (ELBDFKCNHDAOECENEACFELDNLJFFEAPLIPMO.Enabled || (sortingRowCount > 2 && !settings.ParameterSorting.Rows[2].IsNull(5)))
                {
                    thirdParameter = thirdItem.Value as ParameterItem;
                    if (thirdParameter != null)
                    {
                        ParameterSortItem thirdSort = new ParameterSortItem(thirdParameter, 3, OGBFAKCJLMJEILHKMGJOEKBIOGHPMHIKLPJM.Checked);
                        sortItems.Add(thirdSort);
                    }
                }
                if (PMJMPJBJLBKLLJJBKACDAMBDGJJHJFFABIFH.Enabled || (sortingRowCount > 3 && !settings.ParameterSorting.Rows[3].IsNull(5)))
                {
                    fourthParameter = fourthItem.Value as ParameterItem;
                    if (fourthParameter != null)
                    {
                        ParameterSortItem fourthSort = new ParameterSortItem(fourthParameter, 4, FADILIAFJCKFONEPKGKOMIGCICKDCFABCIAF.Checked);
                        sortItems.Add(fourthSort);
                    }
                }
                if (MHBBELACIGNHCBNMEFNOICKHLJFNFDKLCJGE.Enabled || (sortingRowCount > 4 && !settings.ParameterSorting.Rows[4].IsNull(5)))
                {
                    fifthParameter = fifthItem.Value as ParameterItem;
                    if (fifthParameter != null)
                    {
                        // Unlike levels 1 to 4, which read Checked alone, the fifth level counts
                        // as ascending only when its checkbox is both enabled and checked.
                        ParameterSortItem fifthSort = new ParameterSortItem(fifthParameter, 5, FIBJABEIGKFEDKLOBDKLLJOMPDLICPLKBJDG.Enabled && FIBJABEIGKFEDKLOBDKLLJOMPDLICPLKBJDG.Checked);
                        sortItems.Add(fifthSort);
                    }
                }
                // Each level's pair of controls is enabled only while that level has a selected
                // value, and this runs before the early return, so the controls update even when
                // no sort is applied.
                FJODADIMDCJIPEEFCCALBNIPOAKJFGGEDKLM.Enabled = firstItem.Value != null;
                GPNMBLKJJOAGHPIPMEKNCHFICEKEDBJJGJIA.Enabled = firstItem.Value != null;
                LGKCIOJMBMHCLAOGCLJEGMPBEILNKJPAIOKP.Enabled = secondItem.Value != null;
                EMDILAAOACGAIAOOKPNEPKNOCHKIPLEAOAIF.Enabled = secondItem.Value != null;
                OGBFAKCJLMJEILHKMGJOEKBIOGHPMHIKLPJM.Enabled = thirdItem.Value != null;
                KEKPMFOMKBJFFPACBGACIHDOCGBKHONINBLG.Enabled = thirdItem.Value != null;
                FADILIAFJCKFONEPKGKOMIGCICKDCFABCIAF.Enabled = fourthItem.Value != null;
                CLHHFLJLJDKKDFBGIIMCAJKBGLAEEMKPEGCP.Enabled = fourthItem.Value != null;
                FIBJABEIGKFEDKLOBDKLLJOMPDLICPLKBJDG.Enabled = fifthItem.Value != null;
                CHBNKGOCDFEJELEIMKKLALKKLFBDJCNAHHBM.Enabled = fifthItem.Value != null;
                category = CategoryItemFunctions.GetCategoryItem(PMPNJAODEEKALDFCJJEBKHCFOGMFDNNBOHJD);
                // With no first-level value there is no sort and the settings stay unchanged.
                if (firstItem.Value == null)
                {
                    return;
                }
                // If the category has no worksheet in the active workbook, a dialog shows the
                // category name and the method stops before the settings are touched.
                worksheet = SpreadsheetFunctions.GetWorksheetForCategoryItem(category, Common.FormSpreadsheet.GetActiveWorkbook());
                if (worksheet == null)
                {
                    string message = string.Format(Resources.dsb0a399ed4382497fa35ae214698cd39, category.Name);
                    TaskDialog.Show(Resources.d0cd6d60673b4229b0c9cdebb1c8886d, message);
                    return;
                }
                // The worksheet is sorted with the full list of levels before the settings rows
                // are rewritten.
                SpreadsheetFunctions.SortColumns(worksheet, sortItems, settings);
                // Each level removes its earlier row and adds a fresh one, so calling this again
                // replaces the rows rather than adding more.
                foreach (ParameterSortItem sortItem in sortItems)
                {
                    string parameterName = sortItem.Value.Name;
                    // Match by parameter name within this category (its id and types flag).
                    // SingleOrDefault throws if the category already holds two rows with this
                    // name, so each category must keep at most one row per parameter.
                    var existingRow = settings.ParameterSorting.AsEnumerable().Where(@row => @row.ParameterName.Equals(parameterName) && @row.CategoryElementID == category.Id && @row.IsTypesOnlyCategory == category.IsTypeCategory()).SingleOrDefault();
                    if (existingRow != null)
                    {
                        settings.ParameterSorting.RemoveParameterSortingRow(existingRow);
                    }
                    // The new row stores the parameter name, its instance flag, the category id,
                    // the types flag, the level number (1 to 5) and the direction.
                    settings.ParameterSorting.AddParameterSortingRow(sortItem.Value.Name, sortItem.Value.IsInstanceParameter, category.Id, category.IsTypeCategory(), sortItem.Order, sortItem.IsAscending);
                }
            }
        }

        /// <summary>
        /// Moves each selected category one place up, in the list view, in the settings table and
        /// in the workbook's worksheet order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MoveSelectedCategoriesUp(UserSettings2DS settings)
        {
            foreach (ListViewItem selectedItem in PMPNJAODEEKALDFCJJEBKHCFOGMFDNNBOHJD.SelectedItems)
            {
                int index = selectedItem.Index;
                // The item at index 0 cannot move up and is left where it is.
                if (index != 0)
                {
                    // The neighbour is read before the remove and insert, because those shift the
                    // indices.
                    ListViewItem neighbourItem = PMPNJAODEEKALDFCJJEBKHCFOGMFDNNBOHJD.Items[index - 1];
                    PMPNJAODEEKALDFCJJEBKHCFOGMFDNNBOHJD.Items.Remove(selectedItem);
                    PMPNJAODEEKALDFCJJEBKHCFOGMFDNNBOHJD.Items.Insert(index - 1, selectedItem);
                    // Passing true moves the settings row and the worksheet upward, matching the
                    // list view.
                    CategoryTableFuntions.moveCategory(selectedItem, settings, true);
                    SpreadsheetFunctions.MoveCategoryWorksheet(Common.FormSpreadsheet.GetActiveWorkbook(), selectedItem, neighbourItem, true);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MoveSelectedCategoriesDown(UserSettings2DS settings)
        {
            // Reversing a copied list handles the lowest selected item first; with items 1 and 2
            // selected out of four, item 2 goes to index 3 and then item 1 goes to index 2, so the
            // two keep their order. The copy also stops the list changes from affecting the loop.
            foreach (ListViewItem selectedItem in PMPNJAODEEKALDFCJJEBKHCFOGMFDNNBOHJD.SelectedItems.Cast<ListViewItem>().Reverse().ToList())
            {
                int index = selectedItem.Index;
                // The last item cannot move down and is left where it is.
                if (index != PMPNJAODEEKALDFCJJEBKHCFOGMFDNNBOHJD.Items.Count - 1)
                {
                    ListViewItem neighbourItem = PMPNJAODEEKALDFCJJEBKHCFOGMFDNNBOHJD.Items[index + 1];
                    PMPNJAODEEKALDFCJJEBKHCFOGMFDNNBOHJD.Items.Remove(selectedItem);
                    PMPNJAODEEKALDFCJJEBKHCFOGMFDNNBOHJD.Items.Insert(index + 1, selectedItem);
                    // Passing false moves the settings row and the worksheet downward.
                    CategoryTableFuntions.moveCategory(selectedItem, settings, false);
                    SpreadsheetFunctions.MoveCategoryWorksheet(Common.FormSpreadsheet.GetActiveWorkbook(), selectedItem, neighbourItem, false);
                }
            }
        }

        /// <summary>
        /// Enables each later sort selector only while all earlier selectors show a value other
        /// than the placeholder text. A blocked selector is reset to the placeholder, and because
        /// the checks run in order, that reset then blocks every selector after it. For example,
        /// setting the second selector back to the placeholder disables and resets the third,
        /// fourth and fifth.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateSortComboBoxesEnabled()
        {
            if (ALCLPMLMACNCMILHGJMCJJFMLBBOPOIPFDGF.Text != Resources.s3afaa964129d42bab5240afb6dda365d)
            {
                JMAGPCKIFELOICDLOBJOHLFMGBCLKBJPLOPN.Enabled = true;
            }
            else
            {
                JMAGPCKIFELOICDLOBJOHLFMGBCLKBJPLOPN.Enabled = false;
                JMAGPCKIFELOICDLOBJOHLFMGBCLKBJPLOPN.Text = Resources.s3afaa964129d42bab5240afb6dda365d;
            }
            if (ALCLPMLMACNCMILHGJMCJJFMLBBOPOIPFDGF.Text != Resources.s3afaa964129d42bab5240afb6dda365d && JMAGPCKIFELOICDLOBJOHLFMGBCLKBJPLOPN.Text != Resources.s3afaa964129d42bab5240afb6dda365d)
            {
                ELBDFKCNHDAOECENEACFELDNLJFFEAPLIPMO.Enabled = true;
            }
            else
            {
                ELBDFKCNHDAOECENEACFELDNLJFFEAPLIPMO.Enabled = false;
                ELBDFKCNHDAOECENEACFELDNLJFFEAPLIPMO.Text = Resources.s3afaa964129d42bab5240afb6dda365d;
            }
            if (ALCLPMLMACNCMILHGJMCJJFMLBBOPOIPFDGF.Text != Resources.s3afaa964129d42bab5240afb6dda365d && JMAGPCKIFELOICDLOBJOHLFMGBCLKBJPLOPN.Text != Resources.s3afaa964129d42bab5240afb6dda365d && ELBDFKCNHDAOECENEACFELDNLJFFEAPLIPMO.Text != Resources.s3afaa964129d42bab5240afb6dda365d)
            {
                PMJMPJBJLBKLLJJBKACDAMBDGJJHJFFABIFH.Enabled = true;
            }
            else
            {
                PMJMPJBJLBKLLJJBKACDAMBDGJJHJFFABIFH.Enabled = false;
                PMJMPJBJLBKLLJJBKACDAMBDGJJHJFFABIFH.Text = Resources.s3afaa964129d42bab5240afb6dda365d;
            }
            if (ALCLPMLMACNCMILHGJMCJJFMLBBOPOIPFDGF.Text != Resources.s3afaa964129d42bab5240afb6dda365d && JMAGPCKIFELOICDLOBJOHLFMGBCLKBJPLOPN.Text != Resources.s3afaa964129d42bab5240afb6dda365d && ELBDFKCNHDAOECENEACFELDNLJFFEAPLIPMO.Text != Resources.s3afaa964129d42bab5240afb6dda365d && PMJMPJBJLBKLLJJBKACDAMBDGJJHJFFABIFH.Text != Resources.s3afaa964129d42bab5240afb6dda365d)
            {
                MHBBELACIGNHCBNMEFNOICKHLJFNFDKLCJGE.Enabled = true;
            }
            else
            {
                MHBBELACIGNHCBNMEFNOICKHLJFNFDKLCJGE.Enabled = false;
                MHBBELACIGNHCBNMEFNOICKHLJFNFDKLCJGE.Text = Resources.s3afaa964129d42bab5240afb6dda365d;
            }
        }

        /// <summary>
        /// Passes the worksheet, the current document and the progress bar to
        /// ImportFunctions.ImportFromExcel, which updates the five ref counters for the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ImportWorksheet(IWorksheet worksheet, UltraProgressBar progressBar, ref int firstCount, ref int secondCount, ref int thirdCount, ref int fourthCount, ref int fifthCount)
        {
            ImportFunctions.ImportFromExcel(worksheet, Common.Document, progressBar, ref firstCount, ref secondCount, ref thirdCount, ref fourthCount, ref fifthCount);
        }

        /// <summary>
        /// Clears the lists, the filters, the sorting controls and the category worksheets, and
        /// optionally the settings and the whole workbook, then recomputes which controls are
        /// enabled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ResetForm(bool clearSettings, bool confirmWhenPopulated, bool resetWorkbook, UserSettings2DS settings)
        {
            if (settings == null)
            {
                throw new ArgumentNullException("settings");
            }
            // The Yes/No prompt appears only when confirmation is requested, the settings already
            // hold category rows and Common.AreListEventsEnabled() returns false; answering No
            // leaves everything unchanged.
            if (confirmWhenPopulated && settings.Category.Rows.Count > 0 && !Common.AreListEventsEnabled())
            {
                TaskDialog taskDialog = new TaskDialog(Resources.dccad5ef5e0944f99c35742690106ef7)
                {
                    TitleAutoPrefix = true,
                    MainInstruction = Resources.d71923b1d481492986fb8814017b76c0,
                    CommonButtons = TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No,
                    DefaultButton = TaskDialogResult.Yes
                };
                if (taskDialog.Show() == TaskDialogResult.No)
                {
                    return;
                }
            }
            // The loading flag suppresses sorting during the reset, and the finally block clears
            // it even when a step throws.
            SetLoading(true);
            try
            {
                // Worksheets are removed while PMPNJAODEEKALDFCJJEBKHCFOGMFDNNBOHJD still holds
                // its items, because RemoveWorksheets receives that list view.
                RemoveWorksheets(Common.FormSpreadsheet.GetActiveWorkbook(), PMPNJAODEEKALDFCJJEBKHCFOGMFDNNBOHJD);
                AMGKOLGLMOFEBMDAKNFPBBEAGCIBHLGHBKKJ.Items.Clear();
                PMPNJAODEEKALDFCJJEBKHCFOGMFDNNBOHJD.Items.Clear();
                NCGIBNOEALJNLHAENLNAJFEFOCIHFHKOFBFC.Items.Clear();
                NJJKNGCDFKLDBPMCKNKJEIMGFIJNOEMALNIG.Items.Clear();
                if (clearSettings)
                {
                    // AcceptChanges after Clear leaves the dataset empty with no pending changes.
                    settings.Clear();
                    settings.AcceptChanges();
                }
                // Filters and sorting controls are reset whether or not the settings were cleared.
                ClearParameterFilters(settings);
                ResetFilterControls();
                ClearSortingControls();
                if (resetWorkbook)
                {
                    SpreadsheetFunctions.ClearWorkbook(Common.FormSpreadsheet.GetActiveWorkbook());
                }
                CheckAllEnables(settings);
                // DoEvents lets the cleared controls repaint before the loading flag is turned
                // off.
                Application.DoEvents();
            }
            finally
            {
                SetLoading(false);
            }
        }

        /// <summary>
        /// Adds every stored recent path to the menu in stored order, appending each one, and then
        /// updates the enabled state of the open-recent items.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadRecentSettingsFiles()
        {
            // A null or empty stored list adds nothing, but the enabled states are still updated.
            if (UserSettings.Default.LastSavedSettingsFilePath != null && UserSettings.Default.LastSavedSettingsFilePath.Count > 0)
            {
                using (IEnumerator<string> enumerator = UserSettings.Default.LastSavedSettingsFilePath.Cast<string>().GetEnumerator())
                    while (enumerator.MoveNext())
                    {
                        AddRecentSettingsFile(enumerator.Current, false);
                    }
            }
            CheckOpenRecentEnables();
        }

        /// <summary>
        /// Adds a path to the recent-files menu, either at the top or at the end, unless an entry
        /// with the same text is already listed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void AddRecentSettingsFile(string filePath, bool insertFirst)
        {
            if (string.IsNullOrWhiteSpace(filePath))
            {
                throw new ArgumentNullException(filePath);
            }
            // When the menu holds more than ten entries, the loop removes entries starting at
            // index 9 before the new path is considered.
            if (NHOKNMOBLOFLKMONCCFEOOLODICOMLKIIFNN.DropDownItems.Count > 10)
            {
                for (int index = 9; index < NHOKNMOBLOFLKMONCCFEOOLODICOMLKIIFNN.DropDownItems.Count; index++)
                {
                    NHOKNMOBLOFLKMONCCFEOOLODICOMLKIIFNN.DropDownItems.RemoveAt(index);
                }
            }
            // The comparison uses the current culture and is case-sensitive, and a path already
            // listed is neither added again nor moved.
            bool alreadyListed = false;
            foreach (object dropDownItem in NHOKNMOBLOFLKMONCCFEOOLODICOMLKIIFNN.DropDownItems)
            {
                if (((ToolStripItem)dropDownItem).Text.Equals(filePath, StringComparison.CurrentCulture))
                {
                    alreadyListed = true;
                    break;
                }
            }
            if (!alreadyListed)
            {
                ToolStripItem menuItem = new ToolStripMenuItem(filePath);
                if (insertFirst)
                {
                    NHOKNMOBLOFLKMONCCFEOOLODICOMLKIIFNN.DropDownItems.Insert(0, menuItem);
                    return;
                }
                NHOKNMOBLOFLKMONCCFEOOLODICOMLKIIFNN.DropDownItems.Add(menuItem);
            }
        }

        /// <summary>
        /// For each saved category row, sets the source selector to match the row, selects and adds
        /// the matching category, then restores the selected categories and pastes calculated
        /// formulas into the active workbook.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void RestoreCategorySelection(UserSettings2DS settings)
        {
            if (settings == null)
            {
                throw new ArgumentNullException("settings");
            }
            // _categoriesToRestore is cleared here, and RestoreSelectedCategories reads it after
            // all rows have been processed.
            _categoriesToRestore.Clear();
            foreach (object categoryObject in settings.Category)
            {
                UserSettings2DS.CategoryRow categoryRow = (UserSettings2DS.CategoryRow)categoryObject;
                foreach (ComboBoxItem sourceItem in AFGOCMGOJMMOHIGPOJIHNJFOJAOAKLKJLIPP.Items)
                {
                    object sourceValue = sourceItem.Value;
                    if (sourceValue is SourceType)
                    {
                        SourceType sourceType = (SourceType)sourceValue;
                        // A schedule row selects Schedules, a types-only row selects Types, and
                        // any other row selects Categories; the schedule check comes first, and
                        // continue skips source items that do not match.
                        if (categoryRow.IsSchedule)
                        {
                            if (sourceType != SourceType.Schedules)
                            {
                                continue;
                            }
                            AFGOCMGOJMMOHIGPOJIHNJFOJAOAKLKJLIPP.SelectedItem = sourceItem;
                            break;
                        }
                        if (categoryRow.IsTypesOnly)
                        {
                            if (sourceType != SourceType.Types)
                            {
                                continue;
                            }
                            AFGOCMGOJMMOHIGPOJIHNJFOJAOAKLKJLIPP.SelectedItem = sourceItem;
                            break;
                        }
                        if (sourceType == SourceType.Categories)
                        {
                            AFGOCMGOJMMOHIGPOJIHNJFOJAOAKLKJLIPP.SelectedItem = sourceItem;
                            break;
                        }
                    }
                }
                foreach (ListViewItem listItem in AMGKOLGLMOFEBMDAKNFPBBEAGCIBHLGHBKKJ.Items)
                {
                    CategoryItem category = CategoryItemFunctions.GetCategoryItem(listItem);
                    // The row is matched to the list item by element id only, and the loop stops
                    // at the first match.
                    if (category.Id == categoryRow.ElementID)
                    {
                        listItem.Selected = true;
                        // HideUnitSymbol is copied onto the category before AddCategories runs, so
                        // the added category carries the saved setting.
                        category.HideUnitSymbol = categoryRow.HideUnitSymbol;
                        AddCategories(listItem, false, settings);
                        SpecifyProjectParameterNames(category, settings);
                        break;
                    }
                }
            }
            RestoreSelectedCategories(settings);
            // The out value of PasteCalcuatedFormulasToWorkbook is discarded.
            SpreadsheetFunctions.PasteCalcuatedFormulasToWorkbook(Common.FormSpreadsheet.GetActiveWorkbook(), settings, out _);
        }

        /// <summary>
        /// Selects each category in _categoriesToRestore in PMPNJAODEEKALDFCJJEBKHCFOGMFDNNBOHJD
        /// and calls AddCategories for it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RestoreSelectedCategories(UserSettings2DS settings)
        {
            foreach (CategoryItem savedCategory in _categoriesToRestore)
            {
                foreach (ListViewItem listItem in PMPNJAODEEKALDFCJJEBKHCFOGMFDNNBOHJD.Items)
                {
                    CategoryItem listCategory = CategoryItemFunctions.GetCategoryItem(listItem);
                    // A list item matches only when both its id and its IsTypeCategory() agree, so
                    // an item with the same id but the other type flag is not selected.
                    if (savedCategory.Id == listCategory.Id && savedCategory.IsTypeCategory() == listCategory.IsTypeCategory())
                    {
                        listItem.Selected = true;
                        AddCategories(false, settings);
                        // The return value of GetCachedDashboardDSObject is not used.
                        Common.GetCachedDashboardDSObject(savedCategory.Id, savedCategory.IsTypeCategory());
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Puts a summary entry at the top of MJBLDNHANLCHHPAGLMKPKHNMPCJDKIOONHOB based on how
        /// many items are checked, then sets the types-only mode from the source selector.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateCheckedItemsDisplay()
        {
            ValueListItem valueListItem = null;
            // The summary item an earlier call inserted is removed first, so only one is shown.
            for (int i = MJBLDNHANLCHHPAGLMKPKHNMPCJDKIOONHOB.Items.Count - 1; i >= 0; i--)
            {
                if (((ValueListItem)MJBLDNHANLCHHPAGLMKPKHNMPCJDKIOONHOB.Items[i]).DataValue == null)
                {
                    MJBLDNHANLCHHPAGLMKPKHNMPCJDKIOONHOB.Items.RemoveAt(i);
                }
            }
            // Zero checked items, two to four checked items and five checked items each get a
            // different resource text. With exactly one checked item, that item is selected and no
            // summary is added, and any other count adds nothing.
            switch (MJBLDNHANLCHHPAGLMKPKHNMPCJDKIOONHOB.CheckedItems.Count)
            {
                case 0:
                    valueListItem = new ValueListItem { DisplayText = Resources.j3c6187b202c46789d6cfa14e946a847, CheckState = CheckState.Unchecked }; break;
                case 1:
                    MJBLDNHANLCHHPAGLMKPKHNMPCJDKIOONHOB.SelectedItem = MJBLDNHANLCHHPAGLMKPKHNMPCJDKIOONHOB.CheckedItems[0]; break;
                case 2: case 3: case 4:
                    valueListItem = new ValueListItem { DisplayText = Resources.i1223372036854775807, CheckState = CheckState.Unchecked }; break;
                case 5:
                    valueListItem = new ValueListItem { DisplayText = Resources.i930c3f1f16d0433cb4bb7d806efcd335, CheckState = CheckState.Unchecked }; break;
            }
            if (valueListItem != null)
            {
                // The summary is inserted at index 0 without a DataValue, which is how the removal
                // loop above finds it on the next call.
                MJBLDNHANLCHHPAGLMKPKHNMPCJDKIOONHOB.Items.Insert(0, valueListItem);
                MJBLDNHANLCHHPAGLMKPKHNMPCJDKIOONHOB.SelectedItem = valueListItem;
            }
            // Categories turns types-only mode off and Types turns it on; any other source type
            // leaves the mode unchanged.
            SourceType sourceType = ComboBoxFunctions.GetSourceTypeFromComboBox(AFGOCMGOJMMOHIGPOJIHNJFOJAOAKLKJLIPP);
            if (sourceType == SourceType.Categories)
            {
                SetTypesOnly(false);
            }
            if (sourceType == SourceType.Types)
            {
                SetTypesOnly(true);
            }
        }
    }
}
