/*
 * Connects the main form's controls to its settings, export and import work. Almost every handler
 * forwards to one FormMain method, passing the shared Common.UserSettings2DS dataset when settings
 * are involved, and reports any exception through Common.ShowException with a message taken from
 * the string lookup. Checkbox handlers first enable, clear or reset their dependent controls and
 * then call UpdateCategorySettings, so the dataset follows what the screen shows. On opening,
 * categories are loaded before settings are applied; on closing, the user may be asked to save,
 * after which the dataset is cleared, the spreadsheet form is closed and the caches are emptied.
 */
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ComboBox = System.Windows.Forms.ComboBox;

namespace TELBEZO.RET.SpreadsheetLink
{
    internal partial class FormMain : System.Windows.Forms.Form
{
    /// <summary>
    /// Builds a map from each usable combo box to the ParameterItem chosen in it. A box is left out
    /// if its selection is not a ComboBoxItem or if it is disabled. Example: if A is enabled and
    /// holds item P, B is disabled, and C is enabled with its text equal to the fixed lookup text,
    /// the result is {A: P, C: null}.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static System.Collections.Generic.Dictionary<System.Windows.Forms.ComboBox, ParameterItem> GetSelectedParameters(
      System.Collections.Generic.List<System.Windows.Forms.ComboBox> comboBoxes)
    {
      // A new dictionary is made on each call, so entries come only from this list and nothing
      // carries over from earlier calls.
      Dictionary<ComboBox, ParameterItem> result = new Dictionary<ComboBox, ParameterItem>();
      // Boxes are handled in list order, so if a box is listed twice, its later pass decides its
      // entry.
      foreach (ComboBox key in comboBoxes)
      {
        // A box with nothing selected, or with a selection of another type, adds no entry.
        if (key.SelectedItem is ComboBoxItem selectedItem)
        {
          // An enabled box whose selected item's text differs from the fixed text (lookup 952)
          // maps to its tag. The later branches handle two other cases: a disabled box removes any
          // entry left by an earlier duplicate, and an enabled box whose own Text equals the fixed
          // text maps to null.
          if (key.Enabled && selectedItem.Text != fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(952))
          {
            // The as cast gives null when the tag is not a ParameterItem, so such a box is still
            // added, with a null value.
            ParameterItem parameterItem = selectedItem.GetTag() as ParameterItem;
            // The entry is added or overwritten, so a repeated box never throws a duplicate key
            // exception.
            if (!result.ContainsKey(key))
              result.Add(key, parameterItem);
            else
              result[key] = parameterItem;
          }
          else if (!key.Enabled && result.ContainsKey(key))
            result.Remove(key);
          else if (key.Enabled && key.Text == fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(952))
            result[key] = (ParameterItem) null;
        }
      }
      // In the result, null values mark enabled boxes that show the fixed text, while disabled
      // boxes have no key at all.
      return result;
    }

    /// <summary>
    /// Fills the category list first and then applies currentSettings, so the settings are applied
    /// to categories that already exist. It then brings the form to the front and registers the
    /// active document. Any exception is swallowed, so a failure skips the remaining steps but the
    /// form still shows.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void FormMain_Shown(object sender, EventArgs e)
    {
      try
      {
        this.LoadCategories();
        this.ApplySettings(this.currentSettings);
        this.Activate();
        SettingsFunctions.RegisterDocument(Common.GetActiveDocument());
      }
      catch
      {
      }
    }

    /// <summary>
    /// Runs before the form closes. The save prompt appears only when
    /// AskToSaveSettingsBeforeClosing is set and the Category table has at least one row. Cancel
    /// keeps the form open, Yes saves through SettingsFunctions.SaveSettings and closes, and No
    /// closes without saving.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
    {
      try
      {
        this.SaveFormLayout();
        if (UserSettings.Default.AskToSaveSettingsBeforeClosing && Enumerable.Any<UserSettings2DS.CategoryRow>((IEnumerable<UserSettings2DS.CategoryRow>) Common.UserSettings2DS.Category))
        {
          TaskDialogResult taskDialogResult = new TaskDialog(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(34246))
          {
            TitleAutoPrefix = true,
            MainInstruction = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(34306),
            MainContent = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(34406),
            CommonButtons = (TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No | TaskDialogCommonButtons.Cancel),
            DefaultButton = TaskDialogResult.Yes
          }.Show();
          if (taskDialogResult == TaskDialogResult.Cancel)
            e.Cancel = true;
          if (taskDialogResult == TaskDialogResult.Yes)
            SettingsFunctions.SaveSettings(Common.UserSettings2DS);
        }
        // Teardown runs only when the close goes ahead, so after Cancel the user's settings stay
        // in memory.
        if (!e.Cancel)
        {
          // Calling Clear and then AcceptChanges leaves the dataset empty, with no pending row
          // changes.
          Common.UserSettings2DS.Clear();
          Common.UserSettings2DS.AcceptChanges();
          // The spreadsheet form has to be allowed to close before Close is called on it.
          Common.GetSpreadsheetForm().SetCloseAllowed(true);
          Common.GetSpreadsheetForm().Close();
          // Common.Reset runs only after the spreadsheet form has been closed.
          Common.Reset();
        }
        // The caches are cleared even when the close was cancelled. The null-conditional calls
        // skip any cache that was never created.
        Common.GetElementCache()?.Clear();
        this.loadedParameters?.Clear();
        Common.ParameterCache?.Clear();
      }
      catch (Exception ex)
      {
        // An error is shown with this form as its owner. The close then goes ahead unless e.Cancel
        // was already set.
        Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(34662), (IWin32Window) this);
      }
    }

    /// <summary>
    /// The Export button and the Export menu item both call ExportToSpreadsheet and show the same
    /// error message (lookup 34724).
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void buttonExport_Click(object sender, EventArgs e)
    {
      try
      {
        this.ExportToSpreadsheet();
      }
      catch (Exception ex)
      {
        Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(34724), (IWin32Window) this);
      }
    }

    /// <summary>
    /// This is the menu path of the same export, with the same message as the button.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void menuItemExport_Click(object sender, EventArgs e)
    {
      try
      {
        this.ExportToSpreadsheet();
      }
      catch (Exception ex)
      {
        Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(34724), (IWin32Window) this);
      }
    }

    /// <summary>
    /// Close raises FormClosing, so the save prompt and the teardown in FormMain_FormClosing also
    /// run from this button.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void buttonClose_Click(object sender, EventArgs e)
    {
      try
      {
        this.Close();
      }
      catch (Exception ex)
      {
        Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(34812), (IWin32Window) this);
      }
    }

    /// <summary>
    /// The Import button and the Import menu item both call ImportFromSpreadsheet and share the
    /// error message from lookup 34864.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void buttonImport_Click(object sender, EventArgs e)
    {
      try
      {
        this.ImportFromSpreadsheet();
      }
      catch (Exception ex)
      {
        Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(34864), (IWin32Window) this);
      }
    }

    /// <summary>
    /// This is the menu path of the same import, with the same message as the button.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void menuItemImport_Click(object sender, EventArgs e)
    {
      try
      {
        this.ImportFromSpreadsheet();
      }
      catch (Exception ex)
      {
        Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(34864), (IWin32Window) this);
      }
    }

    /// <summary>
    /// Calls SaveSettings with true as its first argument and the shared dataset.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void menuItemSaveSettings_Click(object sender, EventArgs e)
    {
      try
      {
        this.SaveSettings(true, Common.UserSettings2DS);
      }
      catch (Exception ex)
      {
        Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(34934), (IWin32Window) this);
      }
    }

    /// <summary>
    /// SaveSettingsAs receives the same shared dataset that every other settings handler here uses.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void menuItemSaveSettingsAs_Click(object sender, EventArgs e)
    {
      try
      {
        this.SaveSettingsAs(Common.UserSettings2DS);
      }
      catch (Exception ex)
      {
        Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(34990), (IWin32Window) this);
      }
    }

    /// <summary>
    /// LoadSettings receives the shared dataset that the closing prompt checks for category rows.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void menuItemLoadSettings_Click(object sender, EventArgs e)
    {
      try
      {
        this.LoadSettings(Common.UserSettings2DS);
      }
      catch (Exception ex)
      {
        Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(35050), (IWin32Window) this);
      }
    }

    /// <summary>
    /// ResetSettings works on the shared dataset and reports errors with the message from lookup
    /// 35096.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void menuItemResetSettings_Click(object sender, EventArgs e)
    {
      try
      {
        this.ResetSettings(Common.UserSettings2DS);
      }
      catch (Exception ex)
      {
        Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(35096), (IWin32Window) this);
      }
    }

    /// <summary>
    /// ImportSettings works on the shared dataset.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void menuItemImportSettings_Click(object sender, EventArgs e)
    {
      try
      {
        this.ImportSettings(Common.UserSettings2DS);
      }
      catch (Exception ex)
      {
        Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(35146), (IWin32Window) this);
      }
    }

    /// <summary>
    /// ExportSettings works on the shared dataset.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void menuItemExportSettings_Click(object sender, EventArgs e)
    {
      try
      {
        this.ExportSettings(Common.UserSettings2DS);
      }
      catch (Exception ex)
      {
        Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(35202), (IWin32Window) this);
      }
    }

    /// <summary>
    /// SaveSettingsToProject works on the shared dataset.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void menuItemSaveSettingsToProject_Click(object sender, EventArgs e)
    {
      try
      {
        this.SaveSettingsToProject(Common.UserSettings2DS);
      }
      catch (Exception ex)
      {
        Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(35262), (IWin32Window) this);
      }
    }

    /// <summary>
    /// LoadSettingsFromProject works on the shared dataset.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void menuItemLoadSettingsFromProject_Click(object sender, EventArgs e)
    {
      try
      {
        this.LoadSettingsFromProject(Common.UserSettings2DS);
      }
      catch (Exception ex)
      {
        Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(35308), (IWin32Window) this);
      }
    }

    /// <summary>
    /// The check-all and uncheck-all category buttons share the error message from lookup 35358.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void buttonCheckAllCategories_Click(object sender, EventArgs e)
    {
      try
      {
        this.CheckAllCategories(Common.UserSettings2DS);
      }
      catch (Exception ex)
      {
        Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(35358), (IWin32Window) this);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void buttonUncheckAllCategories_Click(object sender, EventArgs e)
    {
      try
      {
        this.UncheckAllCategories(Common.UserSettings2DS);
      }
      catch (Exception ex)
      {
        Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(35358), (IWin32Window) this);
      }
    }

    /// <summary>
    /// The check-all and uncheck-all parameter buttons share the error message from lookup 35398.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void buttonCheckAllParameters_Click(object sender, EventArgs e)
    {
      try
      {
        this.CheckAllParameters(Common.UserSettings2DS);
      }
      catch (Exception ex)
      {
        Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(35398), (IWin32Window) this);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void buttonUncheckAllParameters_Click(object sender, EventArgs e)
    {
      try
      {
        this.UncheckAllParameters(Common.UserSettings2DS);
      }
      catch (Exception ex)
      {
        Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(35398), (IWin32Window) this);
      }
    }

    /// <summary>
    /// Makes the name filter editor follow the checkbox and then records the change. Exceptions
    /// here are ignored and no message is shown.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void checkBoxNameFilter_CheckedChanged(object sender, EventArgs e)
    {
      try
      {
        ((Control) this.editorNameFilter).Enabled = this.checkBoxNameFilter.Checked;
        this.UpdateCategorySettings(Common.UserSettings2DS);
      }
      catch
      {
      }
    }

    /// <summary>
    /// When sort level 1 is unchecked, its combo is disabled and reset to index 0. If the index
    /// actually changes, comboBoxSortBy1_SelectedIndexChanged also calls UpdateCategorySettings, so
    /// the settings are updated twice. If the combo is empty, setting SelectedIndex to 0 throws
    /// ArgumentOutOfRangeException, which the empty catch swallows, so the update is skipped.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void checkBoxSortBy1_CheckedChanged(object sender, EventArgs e)
    {
      try
      {
        this.comboBoxSortBy1.Enabled = this.checkBoxSortBy1.Checked;
        if (!this.checkBoxSortBy1.Checked)
          this.comboBoxSortBy1.SelectedIndex = 0;
        this.UpdateCategorySettings(Common.UserSettings2DS);
      }
      catch
      {
      }
    }

    /// <summary>
    /// Records the chosen sort parameter for level 1. This handler also fires when the checkbox
    /// handler resets the index.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void comboBoxSortBy1_SelectedIndexChanged(object sender, EventArgs e)
    {
      try
      {
        this.UpdateCategorySettings(Common.UserSettings2DS);
      }
      catch (Exception ex)
      {
        Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(35442), (IWin32Window) this);
      }
    }

    /// <summary>
    /// Sort level 2 follows the same rule as level 1: unchecking disables the combo and resets it
    /// to index 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void checkBoxSortBy2_CheckedChanged(object sender, EventArgs e)
    {
      try
      {
        this.comboBoxSortBy2.Enabled = this.checkBoxSortBy2.Checked;
        if (!this.checkBoxSortBy2.Checked)
          this.comboBoxSortBy2.SelectedIndex = 0;
        this.UpdateCategorySettings(Common.UserSettings2DS);
      }
      catch
      {
      }
    }

    /// <summary>
    /// Records the level 2 sort choice, including a reset made by its checkbox.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void comboBoxSortBy2_SelectedIndexChanged(object sender, EventArgs e)
    {
      try
      {
        this.UpdateCategorySettings(Common.UserSettings2DS);
      }
      catch (Exception ex)
      {
        Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(35486), (IWin32Window) this);
      }
    }

    /// <summary>
    /// Sort level 3 follows the same rule as levels 1 and 2.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void checkBoxSortBy3_CheckedChanged(object sender, EventArgs e)
    {
      try
      {
        this.comboBoxSortBy3.Enabled = this.checkBoxSortBy3.Checked;
        if (!this.checkBoxSortBy3.Checked)
          this.comboBoxSortBy3.SelectedIndex = 0;
        this.UpdateCategorySettings(Common.UserSettings2DS);
      }
      catch
      {
      }
    }

    /// <summary>
    /// Records the level 3 sort choice, including a reset made by its checkbox.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void comboBoxSortBy3_SelectedIndexChanged(object sender, EventArgs e)
    {
      try
      {
        this.UpdateCategorySettings(Common.UserSettings2DS);
      }
      catch (Exception ex)
      {
        Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(35552), (IWin32Window) this);
      }
    }

    /// <summary>
    /// The element-types-only option is available only while element types are included. Errors
    /// here are shown without a lookup message.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void checkBoxIncludeElementTypes_CheckedChanged(object sender, EventArgs e)
    {
      try
      {
        if (this.checkBoxIncludeElementTypes.Checked)
        {
          this.checkBoxElementTypesOnly.Enabled = true;
        }
        else
        {
          // Clearing before disabling means that, if the box was checked,
          // checkBoxElementTypesOnly_CheckedChanged fires and records the change on its own.
          this.checkBoxElementTypesOnly.Checked = false;
          this.checkBoxElementTypesOnly.Enabled = false;
        }
        this.UpdateCategorySettings(Common.UserSettings2DS);
      }
      catch (Exception ex)
      {
        Common.ShowException(ex, (IWin32Window) this);
      }
    }

    /// <summary>
    /// Records the element-types-only choice, both when the user changes it and when it is cleared
    /// above.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void checkBoxElementTypesOnly_CheckedChanged(object sender, EventArgs e)
    {
      try
      {
        this.UpdateCategorySettings(Common.UserSettings2DS);
      }
      catch (Exception ex)
      {
        Common.ShowException(ex, (IWin32Window) this);
      }
    }

    /// <summary>
    /// Only filter row 1 has a parameter-change handler in this file. The number 1 tells
    /// UpdateFilterRow which row's settings to update.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void comboBoxFilterParameter1_SelectedIndexChanged(object sender, EventArgs e)
    {
      try
      {
        this.UpdateFilterRow(this.checkBoxFilter1, this.comboBoxFilterParameter1, this.comboBoxFilterCondition1, this.textBoxFilterValue1, 1, Common.UserSettings2DS);
      }
      catch (Exception ex)
      {
        Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(35612), (IWin32Window) this);
      }
    }

    /// <summary>
    /// Enables or disables filter row 1's controls to match its checkbox. The row number picks the
    /// matching stored filter.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void checkBoxFilter1_CheckedChanged(object sender, EventArgs e)
    {
      try
      {
        this.EnableFilterRow(this.checkBoxFilter1.Checked, this.comboBoxFilterParameter1, this.comboBoxFilterCondition1, this.textBoxFilterValue1, 1, Common.UserSettings2DS);
      }
      catch (Exception ex)
      {
        Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(35682), (IWin32Window) this);
      }
    }

    /// <summary>
    /// Same as row 1, but for filter row 2.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void checkBoxFilter2_CheckedChanged(object sender, EventArgs e)
    {
      try
      {
        this.EnableFilterRow(this.checkBoxFilter2.Checked, this.comboBoxFilterParameter2, this.comboBoxFilterCondition2, this.textBoxFilterValue2, 2, Common.UserSettings2DS);
      }
      catch (Exception ex)
      {
        Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(35764), (IWin32Window) this);
      }
    }

    /// <summary>
    /// Same as row 1, but for filter row 3.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void checkBoxFilter3_CheckedChanged(object sender, EventArgs e)
    {
      try
      {
        this.EnableFilterRow(this.checkBoxFilter3.Checked, this.comboBoxFilterParameter3, this.comboBoxFilterCondition3, this.textBoxFilterValue3, 3, Common.UserSettings2DS);
      }
      catch (Exception ex)
      {
        Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(35846), (IWin32Window) this);
      }
    }

    /// <summary>
    /// Same as row 1, but for filter row 4.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void checkBoxFilter4_CheckedChanged(object sender, EventArgs e)
    {
      try
      {
        this.EnableFilterRow(this.checkBoxFilter4.Checked, this.comboBoxFilterParameter4, this.comboBoxFilterCondition4, this.textBoxFilterValue4, 4, Common.UserSettings2DS);
      }
      catch (Exception ex)
      {
        Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(35928), (IWin32Window) this);
      }
    }

    /// <summary>
    /// A shared handler for several filter controls. It ignores the sender and saves the whole
    /// category state each time.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void filterSettings_Changed(object sender, EventArgs e)
    {
      try
      {
        this.UpdateCategorySettings(Common.UserSettings2DS);
      }
      catch (Exception ex)
      {
        Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(36010), (IWin32Window) this);
      }
    }
  }
}
