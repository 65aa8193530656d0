/*
 * Loads and saves the sorting and filter panels of the main form for the selected category,
 * reading and writing rows of a UserSettings2DS data set. LoadSortingControls fills five sort
 * combo boxes from the parameter list view and then restores the saved sort rows.
 * LoadFilterControls resets and refills the phase, level and parameter filter controls, then
 * applies the saved filter, level filter and parameter filter rows. Both loaders run inside
 * SetLoading(true)/SetLoading(false), so handlers that test IsLoading, such as
 * SaveLevelFilterSettings, only refresh display text and do not write settings back.
 * UpdateFilterSettings saves the filters, rereads the data of non-live categories from the active
 * document and refreshes the preview.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using TELBEZO.Licensing;
using TELBEZO.Products;
using TELBEZO.Products.Data;
using TELBEZO.Revit;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.DashboardDataFactory;
using TELBEZO.Revit.SharedParametersFileTools;
using TELBEZO.RET.SpreadsheetLink;
using TELBEZO.RET.SuiteSettingsDAL;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

namespace TELBEZO.RET.SpreadsheetLink
{
  internal partial class FormMain : System.Windows.Forms.Form
  {
    /// <summary>
    /// Key schedules disable both panels and return with their contents unchanged. Otherwise all
    /// five sort boxes are refilled with the same parameter list, and the saved choices are applied
    /// only after filling, because a selection can only point at an item that already exists.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void LoadSortingControls(CategoryItem aCategoryItem, UserSettings2DS aUserSettings)
    {
      if (aCategoryItem == null)
      {
        throw new ArgumentNullException("aCategoryItem");
      }
      if (aCategoryItem.IsKeySchedule)
      {
        panelFilter.Enabled = (panelSorting.Enabled = false);
        return;
      }
      panelSorting.Enabled = (panelFilter.Enabled = true);
      // The finally block clears the loading flag even if filling or applying throws, so later
      // change handlers are not left muted.
      SetLoading(true);
      try
      {
        // The list view items are copied into a List because FillParameterComboBox takes a list.
        // The one list is shared by all five sort boxes.
        List<ListViewItem> list = new List<ListViewItem>();
        foreach (ListViewItem item in listViewParameters.Items)
        {
          list.Add(item);
        }
        comboBoxSort1.Items.Clear();
        comboBoxSort2.Items.Clear();
        comboBoxSort3.Items.Clear();
        comboBoxSort4.Items.Clear();
        comboBoxSort5.Items.Clear();
        ComboBoxFunctions.FillParameterComboBox(comboBoxSort1, list);
        ComboBoxFunctions.FillParameterComboBox(comboBoxSort2, list);
        ComboBoxFunctions.FillParameterComboBox(comboBoxSort3, list);
        ComboBoxFunctions.FillParameterComboBox(comboBoxSort4, list);
        ComboBoxFunctions.FillParameterComboBox(comboBoxSort5, list);
        ApplySortingSettings(aCategoryItem, aUserSettings);
      }
      finally
      {
        SetLoading(false);
      }
    }

    /// <summary>
    /// Saved sort rows are ordered by SortOrder and placed into slots by position, not by the
    /// SortOrder value. For example, SortOrder values 2, 5 and 9 fill slots 1, 2 and 3.
    /// GetOrCreateCategoryRow is used, so a category with no row yet gets one.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ApplySortingSettings(CategoryItem aCategoryItem, UserSettings2DS aUserSettings)
    {
      if (aCategoryItem == null)
      {
        throw new ArgumentNullException("aCategoryItem");
      }
      UserSettings2DS.CategoryRow categoryRow = CategoryTableFuntions.GetOrCreateCategoryRow(aCategoryItem, aUserSettings);
      if (categoryRow.GetParameterSortingRows().Any())
      {
        int num = 1;
        foreach (UserSettings2DS.ParameterSortingRow item in categoryRow.GetParameterSortingRows().OrderBy((UserSettings2DS.ParameterSortingRow row) => row.SortOrder))
        {
          ComboBox box = null;
          RadioButton firstControl = null;
          RadioButton secondControl = null;
          switch (num)
          {
            case 1:
              box = comboBoxSort1;
              firstControl = radioButtonAscending1;
              secondControl = radioButtonDescending1;
              break;
            case 2:
              box = comboBoxSort2;
              firstControl = radioButtonAscending2;
              secondControl = radioButtonDescending2;
              break;
            case 3:
              box = comboBoxSort3;
              firstControl = radioButtonAscending3;
              secondControl = radioButtonDescending3;
              break;
            case 4:
              box = comboBoxSort4;
              firstControl = radioButtonAscending4;
              secondControl = radioButtonDescending4;
              break;
            case 5:
              box = comboBoxSort5;
              firstControl = radioButtonAscending5;
              secondControl = radioButtonDescending5;
              break;
          }
          // The match needs both the name and the instance flag, so an instance parameter and a
          // type parameter with the same name are kept apart. If no item matches, the slot keeps
          // its current selection and radio buttons.
          foreach (ComboBoxItem item2 in box.Items)
          {
            if (item2.GetValue() is ParameterItem)
            {
              ParameterItem parameterItem = item2.GetValue() as ParameterItem;
              if (parameterItem.Name.Equals(item.ParameterName) && parameterItem.IsInstanceParameter == item.IsInstanceParameter)
              {
                box.SelectedItem = item2;
                // The ascending and descending radio buttons are set as a complementary pair, so
                // exactly one of them is checked.
                firstControl.Checked = item.IsAscending;
                secondControl.Checked = !item.IsAscending;
                break;
              }
            }
          }
          num++;
        }
      }
      else
      {
        // With no saved sort rows, only slot 1 is touched: its first item is selected and
        // ascending is checked. Slots 2 to 5 keep whatever the fill left.
        if (comboBoxSort1.Items.Count > 0)
        {
          comboBoxSort1.SelectedIndex = 0;
        }
        radioButtonAscending1.Checked = true;
      }
    }

    /// <summary>
    /// The order matters. InitializeFilterControls first resets and refills the lists, and only
    /// then are the saved values applied, since they check or select items that must already be
    /// present.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void LoadFilterControls(CategoryItem aCategoryItem, UserSettings2DS aUserSettings)
    {
      if (aCategoryItem == null)
      {
        throw new ArgumentNullException("aCategoryItem");
      }
      if (aCategoryItem.IsKeySchedule)
      {
        panelFilter.Enabled = (panelSorting.Enabled = false);
        return;
      }
      panelSorting.Enabled = (panelFilter.Enabled = true);
      SetLoading(true);
      try
      {
        InitializeFilterControls(aCategoryItem);
        UserSettings2DS.CategoryRow categoryRow = CategoryTableFuntions.GetOrCreateCategoryRow(aCategoryItem, aUserSettings);
        checkBoxHideUnitSymbol.Checked = categoryRow.HideUnitSymbol;
        // The filter row can be null. In that case the filter check boxes and the logical operator
        // stay at the defaults set by ResetFilterControls.
        UserSettings2DS.FilterRow filterRow = FilterTableFunctions.GetFilterRow(categoryRow);
        if (filterRow != null)
        {
          ApplyFilterSettings(filterRow);
          ApplyFilterRowDetails(filterRow);
        }
        if (categoryRow.GetParameterFilterRows().Any<UserSettings2DS.ParameterFilterRow>())
        {
          ApplyParameterFilterSettings(categoryRow);
        }
      }
      finally
      {
        SetLoading(false);
      }
    }

    /// <summary>
    /// Filter parameters are loaded only for non-key schedules. The instance and level filter
    /// panels are disabled for types-only categories.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void InitializeFilterControls(CategoryItem aCategoryItem)
    {
      if (aCategoryItem == null)
      {
        throw new ArgumentNullException("aCategoryItem");
      }
      ResetFilterControls();
      if (!aCategoryItem.IsKeySchedule)
      {
        LoadFilterParameters(aCategoryItem);
      }
      panelInstanceFilters.Enabled = !aCategoryItem.IsTypesOnly();
      panelLevelFilter.Enabled = !aCategoryItem.IsTypesOnly();
      // Live categories take their phases from Common.GetPhases(). Other categories take them from
      // the stored project data's ProjectPhase rows. Each name is added after the empty first
      // entry that ResetFilterControls put into all three phase boxes.
      if (aCategoryItem.IsLive())
      {
        foreach (Phase current in Common.GetPhases())
        {
          comboBoxPhase1.Items.Add(current.Name);
          comboBoxPhase2.Items.Add(current.Name);
          comboBoxPhase3.Items.Add(current.Name);
        }
      }
      else
      {
        foreach (DashboardDS.ProjectPhaseRow projectPhaseRow in ProjectDataFunctions.GetProjectData(aCategoryItem).ProjectPhase)
        {
          comboBoxPhase1.Items.Add(projectPhaseRow.Name);
          comboBoxPhase2.Items.Add(projectPhaseRow.Name);
          comboBoxPhase3.Items.Add(projectPhaseRow.Name);
        }
      }
      // The "<None>" item is added first and selected. One unchecked item per level follows,
      // always read from the active document, even for a category that is not live.
      ValueListItem valueListItem = new ValueListItem("<None>", "<None>");
      valueListItem.CheckState = CheckState.Unchecked;
      comboEditorLevels.Items.Add(valueListItem);
      comboEditorLevels.SelectedItem = valueListItem;
      foreach (Level item in LevelFunctions.GetLevels(Common.GetActiveDocument()))
      {
        valueListItem = new ValueListItem(item.Name, item.Name);
        valueListItem.CheckState = CheckState.Unchecked;
        comboEditorLevels.Items.Add(valueListItem);
      }
    }

    /// <summary>
    /// Each phase box is left holding a single empty entry and the level editor is emptied, ready
    /// for InitializeFilterControls to refill them. The four parameter filter rows are reset to
    /// their blank, disabled state.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ResetFilterControls()
    {
      checkBoxDesignOptionPrimaryAndMainModel.Checked = false;
      checkBoxActiveView.Checked = false;
      checkBoxPhase1.Checked = false;
      comboBoxPhase1.Items.Clear();
      comboBoxPhase1.Items.Add(string.Empty);
      checkBoxPhase2.Checked = false;
      comboBoxPhase2.Items.Clear();
      comboBoxPhase2.Items.Add(string.Empty);
      checkBoxPhase3.Checked = false;
      comboBoxPhase3.Items.Clear();
      comboBoxPhase3.Items.Add(string.Empty);
      checkBoxLevelFilter.Checked = false;
      comboEditorLevels.Items.Clear();
      comboBoxLogicalOperator.SelectedIndex = 0;
      ResetParameterFilterRow(checkBoxFilter1, comboBoxFilterOperator1, comboBoxFilterParameter1, comboBoxFilterValue1);
      ResetParameterFilterRow(checkBoxFilter2, comboBoxFilterOperator2, comboBoxFilterParameter2, comboBoxFilterValue2);
      ResetParameterFilterRow(checkBoxFilter3, comboBoxFilterOperator3, comboBoxFilterParameter3, comboBoxFilterValue3);
      ResetParameterFilterRow(checkBoxFilter4, comboBoxFilterOperator4, comboBoxFilterParameter4, comboBoxFilterValue4);
    }

    /// <summary>
    /// The sort boxes are emptied and their radio buttons disabled. The radio buttons' Checked
    /// state is left as it was.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ClearSortingControls()
    {
      comboBoxSort1.Items.Clear();
      radioButtonAscending1.Enabled = (radioButtonDescending1.Enabled = false);
      comboBoxSort2.Items.Clear();
      radioButtonAscending2.Enabled = (radioButtonDescending2.Enabled = false);
      comboBoxSort3.Items.Clear();
      radioButtonAscending3.Enabled = (radioButtonDescending3.Enabled = false);
      comboBoxSort4.Items.Clear();
      radioButtonAscending4.Enabled = (radioButtonDescending4.Enabled = false);
      comboBoxSort5.Items.Clear();
      radioButtonAscending5.Enabled = (radioButtonDescending5.Enabled = false);
    }

    /// <summary>
    /// Each combo box gets a blank entry at index 0, which is then selected and the box disabled. A
    /// blank is inserted only when the first item is not already blank, judged by
    /// IsNullOrWhiteSpace on its ToString, so repeated resets do not stack blanks. The other items
    /// are kept.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ResetParameterFilterRow(CheckBox aCheckBox, ComboBox aOperatorComboBox, ComboBox aParameterComboBox, ComboBox aValueComboBox)
    {
      aCheckBox.Checked = false;
      if (aOperatorComboBox.Items.Count == 0 || (aOperatorComboBox.Items.Count > 0 && !string.IsNullOrWhiteSpace(aOperatorComboBox.Items[0].ToString())))
      {
        aOperatorComboBox.Items.Insert(0, string.Empty);
      }
      aOperatorComboBox.SelectedIndex = 0;
      aOperatorComboBox.Enabled = false;
      if (aParameterComboBox.Items.Count == 0 || (aParameterComboBox.Items.Count > 0 && !string.IsNullOrWhiteSpace(aParameterComboBox.Items[0].ToString())))
      {
        // The parameter box's blank is a ComboBoxItem with a null value, unlike the plain strings
        // in the other two boxes.
        aParameterComboBox.Items.Insert(0, new ComboBoxItem(string.Empty, null));
      }
      aParameterComboBox.SelectedIndex = 0;
      aParameterComboBox.Enabled = false;
      if (aValueComboBox.Items.Count == 0 || (aValueComboBox.Items.Count > 0 && !string.IsNullOrWhiteSpace(aValueComboBox.Items[0].ToString())))
      {
        aValueComboBox.Items.Insert(0, string.Empty);
      }
      aValueComboBox.SelectedIndex = 0;
      aValueComboBox.Enabled = false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ApplyFilterSettings(UserSettings2DS.FilterRow aDbFilterRow)
    {
      if (aDbFilterRow == null)
      {
        throw new ArgumentNullException("aDbFilterRow");
      }
      UserSettings2DS userSettings2DS = (UserSettings2DS)aDbFilterRow.Table.DataSet;
      checkBoxDesignOptionPrimary.Checked = aDbFilterRow.IsDesignOptionPrimaryFilterEnabled;
      // This column is nullable, so a null value is read as unchecked instead of reading the
      // property.
      if (aDbFilterRow.IsIsDesignOptionPrimaryFilterAndMainModelEnabledNull())
      {
        checkBoxDesignOptionPrimaryAndMainModel.Checked = false;
      }
      else
      {
        checkBoxDesignOptionPrimaryAndMainModel.Checked = aDbFilterRow.IsDesignOptionPrimaryFilterAndMainModelEnabled;
      }
      checkBoxActiveView.Checked = aDbFilterRow.IsActiveViewFilterEnabled;
      checkBoxLevelFilter.Checked = aDbFilterRow.IsLevelFilterEnabled;
      // The category row is found by the filter row's element id and types-only flag.
      // ApplyLevelFilterSettings throws if no such row exists.
      UserSettings2DS.CategoryRow categoryRow = userSettings2DS.Category.FindByElementIDIsTypesOnly(aDbFilterRow.CategoryElementID, aDbFilterRow.IsTypesOnlyCategory);
      ApplyLevelFilterSettings(categoryRow);
      // LogicalFilterAny true selects index 1, and false selects index 0.
      comboBoxLogicalOperator.SelectedIndex = ((!aDbFilterRow.LogicalFilterAny) ? 0 : 1);
    }

    /// <summary>
    /// Every level item whose display text equals a stored level name is checked. Stored names with
    /// no matching level in the document are ignored. The closing SaveLevelFilterSettings call runs
    /// while loading during LoadFilterControls, so it only updates the summary text.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ApplyLevelFilterSettings(UserSettings2DS.CategoryRow aDbCategoryRow)
    {
      if (aDbCategoryRow == null)
      {
        throw new ArgumentNullException("aDbCategoryRow");
      }
      UserSettings2DS userSettings2DS = (UserSettings2DS)aDbCategoryRow.Table.DataSet;
      foreach (UserSettings2DS.LevelFilterRow levelFilterRow in aDbCategoryRow.GetLevelFilterRows())
      {
        foreach (ValueListItem valueListItem in comboEditorLevels.Items)
        {
          if (valueListItem.DisplayText.Equals(levelFilterRow.LevelName))
          {
            valueListItem.CheckState = CheckState.Checked;
          }
        }
      }
      SaveLevelFilterSettings(userSettings2DS);
    }

    /// <summary>
    /// Nothing happens while controls are loading or when no category is selected. The active view
    /// check box is recorded before SaveFilterSettings runs, and the reload only happens if that
    /// call left it unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdateFilterSettings(UserSettings2DS aUserSettings)
    {
      if (IsLoading() || !HasSelectedCategory())
      {
        return;
      }
      ListViewItem listViewItem = GetSelectedCategoryListViewItem();
      bool @checked = checkBoxActiveView.Checked;
      SaveFilterSettings(aUserSettings);
      if (@checked == checkBoxActiveView.Checked)
      {
        CategoryItem categoryItem = CategoryItemFunctions.GetCategoryItem(listViewItem);
        // For non-live categories the data is read again from the active document and stored with
        // SetCategoryData, so the preview reflects the new filters. The out flag from
        // GetCategoryData is not used.
        if (!categoryItem.IsLive())
        {
          if (!Common.CategoryExists(categoryItem.GetCategoryId(), categoryItem.IsTypesOnly()))
          {
            throw new Exception("Category not found.");
          }
          Common.PrepareCategory(categoryItem.GetCategoryId(), categoryItem.IsTypesOnly());
          bool flag = false;
          DashboardDS data = null;
          if (checkBoxActiveView.Checked)
          {
            if (Common.GetActiveDocument().ActiveView == null)
            {
              throw new Exception("There is no active view.");
            }
            // When the active view filter is on, the active view's integer element id is passed so
            // the data is limited to that view. Otherwise null is passed.
            int value = Common.GetActiveDocument().ActiveView.Id.IntegerValue;
            data = CategoryFunctions.GetCategoryData(categoryItem, new int?(value), out flag);
          }
          else
          {
            data = CategoryFunctions.GetCategoryData(categoryItem, null, out flag);
          }
          ProjectDataFunctions.SetCategoryData(categoryItem.GetCategoryId(), categoryItem.IsTypesOnly(), data);
        }
        RefreshPreview(categoryItem, aUserSettings);
      }
    }

    /// <summary>
    /// The summary text is refreshed whenever a category is selected. The checked level names are
    /// written to settings, or cleared when none are checked, and the preview is refreshed only
    /// when not loading.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SaveLevelFilterSettings(UserSettings2DS aUserSettings)
    {
      if (!HasSelectedCategory())
      {
        return;
      }
      UpdateLevelSelectionText();
      if (!IsLoading())
      {
        UserSettings2DS.CategoryRow category = CategoryTableFuntions.GetOrCreateCategoryRow(SelectedCategoryItem, aUserSettings);
        if (comboEditorLevels.CheckedItems.Count > 0)
        {
          List<string> list = new List<string>();
          foreach (ValueListItem current in comboEditorLevels.CheckedItems)
          {
            list.Add(current.DisplayText);
          }
          LevelFilterTableFunctions.SetLevelFilters(category, list);
        }
        else
        {
          LevelFilterTableFunctions.ClearLevelFilters(category);
        }
        RefreshPreview(aUserSettings);
      }
    }

    /// <summary>
    /// Placeholder items, those with a null DataValue, are removed from the end backwards so
    /// RemoveAt does not skip entries. The "&lt;None&gt;" item from InitializeFilterControls has a
    /// non-null DataValue and stays.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdateLevelSelectionText()
    {
      ValueListItem valueListItem = null;
      for (int i = comboEditorLevels.Items.Count - 1; i >= 0; i--)
      {
        if (((ValueListItem)comboEditorLevels.Items[i]).DataValue == null)
        {
          comboEditorLevels.Items.RemoveAt(i);
        }
      }
      // The text follows the number of checked levels. 0 shows "<None>" and 1 shows that level's
      // own item. Every level checked shows "<All Levels>", and any other count shows
      // "<Multiple Selected>".
      switch (comboEditorLevels.CheckedItems.Count)
      {
        case 0:
          {
            valueListItem = new ValueListItem
            {
              DisplayText = "<None>",
              CheckState = CheckState.Unchecked
            };
            break;
          }
        case 1:
          {
            comboEditorLevels.SelectedItem = comboEditorLevels.CheckedItems[0];
            break;
          }
        default:
          {
            // Items.Count still includes that "<None>" item, hence the minus one. With four levels
            // there are five items: four checked gives "<All Levels>", and two checked gives
            // "<Multiple Selected>".
            valueListItem = new ValueListItem
            {
              DisplayText = (comboEditorLevels.CheckedItems.Count >= comboEditorLevels.Items.Count - 1) ? "<All Levels>" : "<Multiple Selected>",
              CheckState = CheckState.Unchecked
            };
            break;
          }
      }
      // The new placeholder goes in at index 0 and is selected, so the combo's text shows the
      // summary. For exactly one checked level, no placeholder is made.
      if (valueListItem != null)
      {
        comboEditorLevels.Items.Insert(0, valueListItem);
        comboEditorLevels.SelectedItem = valueListItem;
      }
    }
  }
}
