/*
 * Lets the form save, load and replay selection settings and run view visibility commands. Each
 * setting is a SettingsDS whose Settings table holds exactly one row, in either filter mode
 * (Filter set) or category mode (Filter null, with an optional parameter, operator and value).
 * CreateSettingsFromControls builds such a row from the controls, and ApplySettingsToControls
 * writes one back. Imported settings files and selection-set files pass through ValidateFilters
 * before anything changes; selection sets are then also replayed into the results tree. A
 * recent-files queue capped at ten feeds the recent-files menu, and the view menu handlers call
 * ViewFunctions on the active UI document, reporting errors through Common.HandleException.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.Revit.DashboardData;
using Infragistics.Win.UltraWinListView;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Control = System.Windows.Forms.Control;

namespace TELBEZO.RET.QuickSelect
{
  internal partial class MainForm : System.Windows.Forms.Form
  {
    /// <summary>
    /// Asks for a settings file and imports it. Returns the chosen path, or an empty string when
    /// the dialog is cancelled or returns a blank name, so callers can tell whether anything was
    /// picked.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private string ImportSettings()
    {
      OpenFileDialog openFileDialog = new OpenFileDialog()
      {
        Filter = StringTable.Get(6854),
        Title = StringTable.Get(6926)
      };
      DialogResult dialogResult = openFileDialog.ShowDialog((IWin32Window) this);
      string fileName = openFileDialog.FileName;
      if (dialogResult != DialogResult.OK || string.IsNullOrWhiteSpace(fileName))
        return "";
      this.ImportSettingsFile(fileName);
      int num = (int) MessageBox.Show(StringTable.Get(6956), StringTable.Get(7016), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
      return fileName;
    }

    /// <summary>
    /// Loads one settings file into the controls. Any exception from ReadXml ends the import
    /// quietly and leaves the form untouched. A filter name missing from the filter combo box also
    /// stops the import before ApplySettingsToControls runs.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ImportSettingsFile(string filePath)
    {
      SettingsDS o = new SettingsDS();
      try
      {
        o.ReadXml(filePath);
      }
      catch
      {
        return;
      }
      // ValidateFilters takes a list, so the single data set is wrapped in one. On failure it has
      // already shown the warning dialog.
      if (!this.ValidateFilters(new List<SettingsDS>()
      {
        o
      }))
        return;
      this.ApplySettingsToControls(o);
      this.AddSettingsItem();
    }

    /// <summary>
    /// Writes one stored setting back into the controls. Single throws unless the Settings table
    /// holds exactly one row. A non-null Filter restores filter mode. Otherwise category mode is
    /// restored, with parameter, operator and value only when ParameterName is present.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ApplySettingsToControls(SettingsDS settingsDs)
    {
      SettingsDS.SettingsRow settings = settingsDs.Settings.Single<SettingsDS.SettingsRow>();
      ComboBoxFunctions.SelectScope((SelectionScope) settings.SelectionScope, this.scopeComboBox);
      if (!settings.IsFilterNull())
      {
        this.filterRadioButton.Checked = true;
        ComboBoxFunctions.SelectFilter(settings.Filter, this.filterComboBox);
        this.ApplySelectionMode(settings);
      }
      else
      {
        this.categoryRadioButton.Checked = true;
        ComboBoxFunctions.SelectCategory(settings.Category, this.categoryComboBox);
        this.LoadParameters();
        if (!settings.IsParameterNameNull())
        {
          string parameterText = settings.ParameterName;
          // A string-table suffix is appended, one text for instance parameters and another for
          // type parameters. This gives the same parameter name two different lookup texts.
          if (settings.IsInstanceParameter)
            parameterText += StringTable.Get(7068);
          else
            parameterText += StringTable.Get(7094);
          ComboBoxFunctions.SelectParameter(parameterText, this.parameterComboBox);
          ComboBoxFunctions.SelectComparisonOperator((ComparisonOperator) settings.ComparisonOperator, this.operatorComboBox);
          string valueAsString = string.Empty;
          if (!settings.IsValueAsStringNull())
            valueAsString = settings.ValueAsString;
          decimal? valueInSystemUnit = new decimal?();
          if (!settings.IsValueInSystemUnitNull())
            valueInSystemUnit = new decimal?(settings.ValueInSystemUnit);
          // When the row stores neither a system-unit value nor a non-blank string, a fixed
          // string-table text is used so the value box is not left blank.
          if (!valueInSystemUnit.HasValue && string.IsNullOrWhiteSpace(valueAsString))
            valueAsString = StringTable.Get(346);
          ComboBoxFunctions.SetValue(valueAsString, valueInSystemUnit, this.valueComboBox);
        }
        // A missing MatchCase, as in rows saved without a parameter, clears the checkbox rather
        // than keeping its previous state.
        if (settings.IsMatchCaseNull())
          this.matchCaseCheckBox.Checked = false;
        else
          this.matchCaseCheckBox.Checked = settings.MatchCase;
        this.ApplySelectionMode(settings);
      }
    }

    /// <summary>
    /// Checks the first set flag in the order add, remove, replace. If none is set, the radio
    /// buttons keep their current state. For example, flags add=false, remove=true, replace=true
    /// check only the remove button.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ApplySelectionMode(SettingsDS.SettingsRow settingsRow)
    {
      bool addToSelectionSet = settingsRow.AddToSelectionSet;
      bool removeFromSelectionSet = settingsRow.RemoveFromSelectionSet;
      bool replaceSelectionSet = settingsRow.ReplaceSelectionSet;
      if (addToSelectionSet)
        this.addToSelectionRadioButton.Checked = true;
      else if (removeFromSelectionSet)
        this.removeFromSelectionRadioButton.Checked = true;
      else if (replaceSelectionSet)
        this.replaceSelectionRadioButton.Checked = true;
    }

    /// <summary>
    /// Asks for a selection-set file and, on OK, resets the form before loading it. The file name
    /// is returned whether or not the dialog was confirmed.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private string OpenSelectionSet()
    {
      OpenFileDialog openFileDialog = new OpenFileDialog()
      {
        Filter = StringTable.Get(7112),
        Title = StringTable.Get(7216)
      };
      DialogResult dialogResult = openFileDialog.ShowDialog((IWin32Window) this);
      string fileName = openFileDialog.FileName;
      if (dialogResult == DialogResult.OK)
      {
        // The reset clears the tree, history, caches, applied settings and current path, so the
        // loaded set does not mix with earlier work. The handler does not use the null arguments.
        this.ResetButton_Click((object) null, (EventArgs) null);
        this.LoadSelectionSetFile(fileName);
      }
      return fileName;
    }

    /// <summary>
    /// Replays every setting in a selection-set file. If any filter is unknown, validation shows
    /// the warning and returns before the selection or tree is touched. The reset done by the
    /// caller has already happened by then.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void LoadSelectionSetFile(string filePath)
    {
      List<SettingsDS> settingsDsList = SelectionSetSettingsDAL.ReadFromFile(filePath);
      if (!this.ValidateFilters(settingsDsList))
        return;
      Common.ResetSelection();
      // BeginUpdate and EndUpdate bracket the batch so the tree updates once after all settings
      // are applied, not after each one.
      this.resultsTree.BeginUpdate();
      foreach (SettingsDS settingsDs in settingsDsList)
        this.ApplyFilterSettingsData(Common.GetUIDocument(), settingsDs, false);
      // Only the last setting is shown in the controls. An empty file applies nothing and leaves
      // the controls in their reset state.
      SettingsDS lastSettings = settingsDsList.LastOrDefault<SettingsDS>();
      if (lastSettings != null)
        this.ApplySettingsToControls(lastSettings);
      this.resultsTree.EndUpdate();
    }

    /// <summary>
    /// Returns true when every setting that names a filter finds that name among the Value entries
    /// of the filterComboBox items, which must be DictionaryEntry objects. Category-mode settings
    /// are not counted, and an empty list passes. For example, three settings with two filters,
    /// only one of them known, give one match against a count of two, so the warning is shown and
    /// false is returned.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private bool ValidateFilters(
      List<SettingsDS> settingsList)
    {
      List<bool> flagList = new List<bool>();
      int num = 0;
      foreach (SettingsDS settingsDs in settingsList)
      {
        if (!settingsDs.Settings.Single<SettingsDS.SettingsRow>().IsFilterNull())
        {
          ++num;
          foreach (System.Collections.DictionaryEntry dictionaryEntry in this.filterComboBox.Items)
          {
            if ((string) dictionaryEntry.Value == settingsDs.Settings.Single<SettingsDS.SettingsRow>().Filter)
            {
              flagList.Add(true);
              break;
            }
          }
        }
      }
      if (flagList.Count == num)
        return true;
      int num1 = (int) TaskDialog.Show(StringTable.Get(7274), StringTable.Get(7314), TaskDialogCommonButtons.Ok);
      return false;
    }

    /// <summary>
    /// Records a path in the recent-files queue, which keeps the oldest path at the front, then
    /// rebuilds the recent-files menu from it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void AddRecentFile(string filePath, bool insertSorted)
    {
      if (insertSorted)
      {
        string str = filePath.Remove(filePath.Length - 1);
        Queue<string> stringQueue = new Queue<string>((IEnumerable<string>) this.recentFiles.ToList<string>());
        this.recentFiles.Clear();
        while (stringQueue.Count > 0)
        {
          string strB = stringQueue.Peek();
          if (string.Compare(str, strB, true) == 1)
          {
            stringQueue.Dequeue();
            this.recentFiles.Enqueue(filePath);
          }
          if (stringQueue.Count > 0)
            this.recentFiles.Enqueue(stringQueue.Dequeue());
        }
      }
      else if (!this.recentFiles.Contains(filePath))
      {
        // A path not yet in the queue goes to the newest end.
        this.recentFiles.Enqueue(filePath);
      }
      else
      {
        // A path already in the queue is removed and appended again, so reopening a file moves it
        // to the newest end without creating a duplicate.
        this.recentFiles = new Queue<string>(this.recentFiles.Where<string>(path => path != filePath));
        this.recentFiles.Enqueue(filePath);
      }
      // The queue holds at most ten paths, and the oldest are dropped first.
      while (this.recentFiles.Count > 10)
        this.recentFiles.Dequeue();
      this.recentFilesMenuItem.DropDownItems.Clear();
      // The menu lists the newest path first. Paths whose file no longer exists are left out of
      // the menu but stay in the queue.
      foreach (string text in new Queue<string>(this.recentFiles.Reverse<string>()))
      {
        if (File.Exists(text))
        {
          ToolStripMenuItem toolStripMenuItem = new ToolStripMenuItem(text, (Image) null);
          toolStripMenuItem.DropDownItemClicked += new ToolStripItemClickedEventHandler(this.RecentFileMenuItem_DropDownItemClicked);
          this.recentFilesMenuItem.DropDownItems.Add((ToolStripItem) toolStripMenuItem);
        }
      }
    }

    /// <summary>
    /// Hit-tests the cursor against the settings list. The screen position is converted to the list
    /// view's client coordinates and checked against each item's UI element. Returns the first item
    /// that contains it, or null.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private UltraListViewItem GetListItemUnderMouse()
    {
      System.Drawing.Point screen = Control.MousePosition;
      System.Drawing.Point client = ((Control) this.settingsListView).PointToClient(screen);
      using (UltraListViewItemsCollection.UltraListViewItemEnumerator listViewItemEnumerator = this.settingsListView.Items.GetEnumerator())
      {
        while (listViewItemEnumerator.MoveNext())
        {
          UltraListViewItem current = listViewItemEnumerator.Current;
          if (current.UIElement.PointInElement(client))
            return current;
        }
      }
      return (UltraListViewItem) null;
    }

    /// <summary>
    /// Shows a list item's setting in the controls. When the item or its Tag is missing, the
    /// controls fall back to their defaults. The Tag must be a SettingsDS. With reapply set, the
    /// results are then rebuilt.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void LoadListItem(
      UltraListViewItem item,
      bool reapply)
    {
      if (item == null || item.Tag == null)
      {
        this.scopeComboBox.SelectedIndex = 0;
        this.categoryRadioButton.Checked = true;
        this.parameterComboBox.Enabled = false;
        this.categoryComboBox.SelectedIndex = 0;
      }
      else
      {
        SettingsDS settingsDs = (SettingsDS) item.Tag;
        this.ApplySettingsToControls(settingsDs);
      }
      if (!reapply)
        return;
      this.ReapplySettings();
    }

    /// <summary>
    /// Rebuilds the results from scratch. The tree is cleared, the selection engine is synchronised
    /// with the current controls, and each entry of appliedSettings is applied again in order.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ReapplySettings()
    {
      this.selectionEngine.ClearTree();
      this.selectionEngine.FromSelectionSet(this.scopeComboBox, this.filterComboBox, this.categoryComboBox, this.parameterComboBox, this.operatorComboBox, this.valueComboBox, this.matchCaseCheckBox, this.addToSelectionRadioButton, this.removeFromSelectionRadioButton, this.replaceSelectionRadioButton);
      foreach (SettingsDS settingsDs in this.appliedSettings)
        this.ApplyFilterSettingsData(Common.GetUIDocument(), settingsDs, true);
    }

    /// <summary>
    /// Returns the form to a blank state. OpenSelectionSet also calls it directly with null
    /// arguments. Any exception goes to Common.HandleException and does not escape the event
    /// handler.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ResetButton_Click(object sender, EventArgs e)
    {
      try
      {
        this.selectionEngine.ClearTree();
        this.selectionEngine.ClearHistory();
        this.currentSelection.Clear();
        this.selectionCache.Clear();
        this.appliedSettings.Clear();
        this.currentFilePath = (string) null;
        this.isModified = false;
        this.scopeComboBox.SelectedIndex = 0;
        this.categoryRadioButton.Checked = true;
        this.parameterComboBox.Enabled = false;
        this.categoryComboBox.SelectedIndex = 0;
        this.replaceSelectionRadioButton.Enabled = true;
        // The engine is refreshed from the controls only after they hold their default values.
        this.selectionEngine.FromSelectionSet(this.scopeComboBox, this.filterComboBox, this.categoryComboBox, this.parameterComboBox, this.operatorComboBox, this.valueComboBox, this.matchCaseCheckBox, this.addToSelectionRadioButton, this.removeFromSelectionRadioButton, this.replaceSelectionRadioButton);
      }
      catch (Exception ex)
      {
        Common.HandleException(ex, StringTable.Get(7384), this);
      }
    }

    /// <summary>
    /// Captures the controls as a one-row SettingsDS in one of three shapes: filter only, category
    /// only, or category with parameter, operator and value. AddSettingsRow gets placeholder
    /// values, and the unused ones are then set to null. This lets the Is...Null checks in
    /// ApplySettingsToControls pick the right mode when the row is read back.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private SettingsDS CreateSettingsFromControls()
    {
      SelectionScope scope = ComboBoxFunctions.GetSelectedScope(this.scopeComboBox);
      ParameterFilterElement filter = ComboBoxFunctions.GetSelectedFilter(this.filterComboBox);
      bool addToSelectionSet = this.addToSelectionRadioButton.Checked;
      bool removeFromSelectionSet = this.removeFromSelectionRadioButton.Checked;
      bool replaceSelectionSet = this.replaceSelectionRadioButton.Checked;
      SettingsDS settingsDs = new SettingsDS();
      if (filter != null)
      {
        SettingsDS.SettingsRow row1 = settingsDs.Settings.AddSettingsRow((int) scope, filter.Name, 0, "", false, 0, "", Decimal.Zero, false, 0, addToSelectionSet, removeFromSelectionSet, replaceSelectionSet);
        row1.SetCategoryNull();
        row1.SetParameterNameNull();
        row1.SetIsInstanceParameterNull();
        row1.SetComparisonOperatorNull();
        row1.SetValueAsStringNull();
        row1.SetValueInSystemUnitNull();
        row1.SetMatchCaseNull();
        row1.SetBuiltInParameterIDNull();
        return settingsDs;
      }
      // Reached only when no filter is selected. A category must be selected here, since its ID is
      // read directly.
      DashboardDS.CategoryRow category = ComboBoxFunctions.GetSelectedCategoryRow(this.categoryComboBox);
      bool isInstance = false;
      Autodesk.Revit.DB.Parameter parameter = ComboBoxFunctions.GetSelectedParameter(this.parameterComboBox, out isInstance);
      if (parameter == null)
      {
        // The empty filter text is only a placeholder; SetFilterNull below marks the row as
        // category mode.
        SettingsDS.SettingsRow row2 = settingsDs.Settings.AddSettingsRow((int) scope, "", category.ID, "", false, 0, "", Decimal.Zero, false, 0, addToSelectionSet, removeFromSelectionSet, replaceSelectionSet);
        row2.SetFilterNull();
        row2.SetParameterNameNull();
        row2.SetIsInstanceParameterNull();
        row2.SetComparisonOperatorNull();
        row2.SetValueAsStringNull();
        row2.SetValueInSystemUnitNull();
        row2.SetMatchCaseNull();
        row2.SetBuiltInParameterIDNull();
      }
      else
      {
        ComparisonOperator? nullable1 = ComboBoxFunctions.GetSelectedComparisonOperator(this.operatorComboBox);
        string valueAsString = string.Empty;
        decimal? valueInSystemUnit = new decimal?();
        ComboBoxFunctions.GetValue(this.valueComboBox, out valueAsString, out valueInSystemUnit);
        bool matchCase = this.matchCaseCheckBox.Checked;
        // An operator must be selected, because reading Value on the empty nullable throws.
        // ValueInSystemUnit is then overwritten with the control's value or set to null.
        SettingsDS.SettingsRow row2 = settingsDs.Settings.AddSettingsRow((int) scope, "", category.ID, parameter.Definition.Name, isInstance, (int) nullable1.Value, valueAsString, Decimal.Zero, matchCase, parameter.Id.IntegerValue, this.addToSelectionRadioButton.Checked, this.removeFromSelectionRadioButton.Checked, this.replaceSelectionRadioButton.Checked);
        row2.SetFilterNull();
        if (!valueInSystemUnit.HasValue)
          row2.SetValueInSystemUnitNull();
        else
          row2.ValueInSystemUnit = valueInSystemUnit.Value;
      }
      return settingsDs;
    }

    /// <summary>
    /// Each view command handler runs one ViewFunctions action on the active UI document and
    /// reports any exception through Common.HandleException with its own message.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void TemporaryIsolateMenuItem_Click(object sender, EventArgs e)
    {
      try
      {
        ViewFunctions.TemporaryIsolate(Common.GetUIDocument());
      }
      catch (Exception ex)
      {
        Common.HandleException(ex, StringTable.Get(7428), this);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void TemporaryHideMenuItem_Click(object sender, EventArgs e)
    {
      try
      {
        ViewFunctions.TemporaryHide(Common.GetUIDocument());
      }
      catch (Exception ex)
      {
        Common.HandleException(ex, StringTable.Get(7452), this);
      }
    }

    /// <summary>
    /// Follows the same pattern, wrapping ViewFunctions.ResetTemporary.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ResetTemporaryMenuItem_Click(
      object sender,
      EventArgs e)
    {
      try
      {
        ViewFunctions.ResetTemporary(Common.GetUIDocument());
      }
      catch (Exception ex)
      {
        Common.HandleException(ex, StringTable.Get(7478), this);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void HideInViewMenuItem_Click(
      object sender,
      EventArgs e)
    {
      try
      {
        ViewFunctions.HideInView(Common.GetUIDocument());
      }
      catch (Exception ex)
      {
        Common.HandleException(ex, StringTable.Get(7504), this);
      }
    }

    /// <summary>
    /// Follows the same pattern, wrapping ViewFunctions.UnhideInView.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UnhideInViewMenuItem_Click(
      object sender,
      EventArgs e)
    {
      try
      {
        ViewFunctions.UnhideInView(Common.GetUIDocument());
      }
      catch (Exception ex)
      {
        Common.HandleException(ex, StringTable.Get(7548), this);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void IsolateCategoryMenuItem_Click(
      object sender,
      EventArgs e)
    {
      try
      {
        ViewFunctions.IsolateCategory(Common.GetUIDocument());
      }
      catch (Exception ex)
      {
        Common.HandleException(ex, StringTable.Get(7586), this);
      }
    }

    /// <summary>
    /// The last view handler, following the same pattern around ViewFunctions.HideCategory.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void HideCategoryMenuItem_Click(
      object sender,
      EventArgs e)
    {
      try
      {
        ViewFunctions.HideCategory(Common.GetUIDocument());
      }
      catch (Exception ex)
      {
        Common.HandleException(ex, StringTable.Get(7626), this);
      }
    }
  }
}
