/*
 * Runs the parameter-mapping wizard inside the main form and keeps the state around it.
 * AutoMapParameters builds one family mapping per checked schedule field from the shared parameter
 * file and binds the results to a two-band grid. ManualSwapParameters reads the user's edited
 * mappings back from that grid, confirms them in a Revit task dialog, saves the chosen
 * replacements, and applies them one family at a time. Both methods check
 * MadeChangesSinceLastWizardAdvance between steps and pick the next wizard page from the outcome.
 * The replacement cache is written by SaveParameterReplacementSettings and read by
 * LoadParameterReplacementSettings, and ApplySavedParameterReplacements puts the saved choices
 * back onto freshly bound grid rows. Form load and closing restore and persist the window bounds
 * and the checked schedule names through user settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using Infragistics.Win.UltraWinGrid;

using TELBEZO.Authentication.Shared;

using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.SharedParametersFileTools;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util.DebugTools;
using TELBEZO.Util.LoggingTools;
using TELBEZO.Analytics.Shared;
using Color = System.Drawing.Color;

using TELBEZO.RET.ParameterJammer.UserControls;

namespace TELBEZO.RET.ParameterJammer
{
    partial class MainForm
    {
        /// <summary>
        /// Automatically map shared parameters to family parameters
        /// </summary>
        private void AutoMapParameters(Document argDoc)
        {
            // Any exception is logged through Common.LogException, and the wizard page stays as it
            // was, because SelectedIndex is only assigned as the last step of the try block.
            try
            {
                var entry = new ParameterJammer();

                // Starts at 1 for success and drops to 0 on cancellation. The value is assigned
                // straight to AssistantWizard.SelectedIndex, so 1 moves to the next wizard page
                // and 0 stays on the first.
                var result = 1;

                var str_CategoryNames = new List<string>();

                // The checked entries of checkedListBox2 are the schedule field headers. Each one
                // becomes one family mapping later, in this same order.
                foreach (string s in checkedListBox2.CheckedItems)
                    str_CategoryNames.Add(s);

                UpdateProgressBarPercentage(3, Strings.CalculatingParameterCombinations, true);

                // Uses CheckedItems(), which is the checked schedules with any pending check
                // change applied, so the combinations follow the latest schedule selection.
                var scheduleFieldParameters = ParameterJammer.RetrieveSharedParameterCombinations(argDoc, CheckedItems(), str_CategoryNames);

                UpdateProgressBarPercentage(6, Strings.LoadingSharedParameterFile, true);

                List<SharedParameter> sharedParameterList = null;

                // The file path is taken from serverTextBox. The reader is disposed as soon as the
                // list is built, so every later per-field mapping works only from
                // sharedParameterList.
                using (var dataSharedParameterReadFile = ParameterJammer.LoadRevitSharedParameterFile(serverTextBox.Text))
                {
                    sharedParameterList = ParameterJammer.GetListOfSharedParametersFromSharedParameterFile(argDoc, dataSharedParameterReadFile, scheduleFieldParameters, true);
                }

                UpdateProgressBarPercentage(8, Strings.MapPotentialSharedParameters, true);

                // Either a null parameter list or the change flag sends control to the else
                // branch, which sets result to 0 and leaves the grid unbound.
                if (sharedParameterList != null && !MadeChangesSinceLastWizardAdvance)
                {
                    var dsRevitFamilies = new BindingList<RevitFamily>();

                    // The loop below only runs when checked items exist, so this count is never
                    // zero inside it. With 4 fields, the first step shows 8 + 90*1/4 = 30 through
                    // integer division, and the last step shows 98.
                    var checkedCount = checkedListBox2.CheckedItems.Count;

                    var currentCount = 0;

                    foreach (string s in checkedListBox2.CheckedItems)
                    {
                        currentCount++;

                        // 8 - 98
                        UpdateProgressBarPercentage(8 + (90 * currentCount / checkedCount), string.Format(Strings.ProcessingScheduleXofY, currentCount, checkedCount), true);

                        // A null mapping is treated the same as the
                        // MadeChangesSinceLastWizardAdvance flag being set: the whole run stops
                        // and nothing is bound to the grid.
                        var currentRevitFamily = entry.CreateFamilyMapping(argDoc, sharedParameterList, s);

                        // success
                        if (currentRevitFamily != null && !MadeChangesSinceLastWizardAdvance)
                        {
                            dsRevitFamilies.Add(currentRevitFamily);

                            // Math.Min with 1 keeps result at 1. Only the else branch can lower
                            // it.
                            result = Math.Min(result, 1);
                        }
                        // failure (cancelled)
                        else
                        {
                            result = 0;

                            // Leaving the loop early skips the remaining fields. Families already
                            // added are dropped, because the grid is only bound when result is
                            // still 1.
                            break;
                        }
                    }

                    // A null mapping with the flag unset still shows 100%, even though nothing is
                    // bound afterwards.
                    if (MadeChangesSinceLastWizardAdvance == false)
                    {
                        UpdateProgressBarPercentage(100, Strings.PopulatingGrid, true);
                    }

                    if (result == 1)
                    {
                        // Band 0 holds the RevitFamily rows and band 1 holds their child mapping
                        // rows. ApplySavedParameterReplacements reads those child rows as
                        // SharedParameterMapping. The band and column indexes below refer to the
                        // layout this binding creates.
                        UltraGridSearchResults.SetDataBinding(dsRevitFamilies, "", true);

                        UltraGridSearchResults.DisplayLayout.Bands[0].HeaderVisible = false;

                        UltraGridSearchResults.DisplayLayout.Bands[0].Override.CellAppearance.BackColor = Color.Silver;

                        UltraGridSearchResults.DisplayLayout.Bands[1].Override.HeaderAppearance.BackColor = Color.LightGray;
                        UltraGridSearchResults.DisplayLayout.Bands[1].Override.HeaderAppearance.BackColor2 = Color.LightGray;
                        // Columns 0 and 2 of the child band are disabled. Among these three
                        // columns, only column 1, captioned as the family parameter, stays
                        // editable.
                        UltraGridSearchResults.DisplayLayout.Bands[1].Columns[0].CellActivation = Activation.Disabled;

                        UltraGridSearchResults.DisplayLayout.Bands[1].Columns[0].Header.Caption = Strings.GridColumnMatchedUsingComparison;
                        UltraGridSearchResults.DisplayLayout.Bands[1].Columns[1].Header.Caption = Strings.GridColumnFamilyParameter;

                        UltraGridSearchResults.DisplayLayout.Bands[1].Columns[2].CellActivation = Activation.Disabled;

                        // Expanding every parent row makes the child mapping rows visible without
                        // any clicks.
                        UltraGridSearchResults.Rows.ExpandAll(true);



                        panel3.Visible = true;

                        // Has to run after binding, because it walks UltraGridSearchResults.Rows.
                        // Called earlier, it would find no rows to update.
                        ApplySavedParameterReplacements();
                    }
                }
                else
                {
                    result = 0;
                }

                AssistantWizard.SelectedIndex = result;
            }
            catch (Exception exc)
            {
                string procedureName = string.Format(Strings.UnexpectedError, AddInRevitCommand.AutoMapParameters.ToString());

                Common.LogException(exc, procedureName, this);
            }
        }


        /// <summary>
        /// Manually select each shared parameter to be mapped to be assigned to the selected family parameter 
        /// </summary>
        private void ManualSwapParameters(Document argDoc)
        {
            // Errors are logged in the same way as in AutoMapParameters. The wizard page is only
            // changed at the end of the try block.
            try
            {
                // retrieve list of all schedule field parameters that are being used for parameters
                UpdateProgressBarPercentage(3, Strings.RetrieveScheduleFieldParameters, true);

                // These are the families bound to the grid, including the user's edits. The same
                // list is shown in the dialog, saved to the cache, and applied below.
                var families = CollectParametersListFromGrid();

                UpdateProgressBarPercentage(4, Strings.RetrievedScheduleFieldParameters, true);

                var entry = new ParameterJammer();

                // collect 
                var CategoryNames = new List<string>();

                // eventLogging and CategoryNames are passed by ref to every family's apply call,
                // so they collect entries across all families for the report and list shown at the
                // end.
                var eventLogging = ParameterJammer.GetEventLoggingDS();

                var result = true;

                var continue_show_message = false;

                // The dialog is built before the loop, and each family that has parameters appends
                // its own section to ExpandedContent.
                TaskDialog dlg = new TaskDialog(Strings.ToolName);
                dlg.MainInstruction = Strings.ParametersWillBeReset;
                dlg.MainContent = Strings.ClickContinueToProceedWithOverwritingParameters;
                dlg.ExpandedContent = Strings.ParametersToBeOverwritten;
                dlg.CommonButtons = TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No;

                foreach (RevitFamily rf in families)
                {
                    List<FamilyParameter> allParametersToApply, parametersToSkip;

                    List<SharedParameterMapping> sharedParametersMappingsToApply, sharedParametersMappingsToSkip;

                    // Splits a family's grid mappings into parameters to apply and parameters to
                    // skip. The dialog lists both under the family name.
                    ParameterJammer.GetMappingTypeOfFamilyParametersFromGrid(rf, out allParametersToApply, out parametersToSkip, out sharedParametersMappingsToApply, out sharedParametersMappingsToSkip);

                    // A family with nothing in either list adds no text and does not on its own
                    // cause the dialog to appear.
                    if (allParametersToApply.Count + parametersToSkip.Count > 0)
                    {
                        dlg.ExpandedContent += Environment.NewLine + Strings.TryingToMapParametersForAgainstSchedule + Environment.NewLine + rf.Name;

                        // loop thru ALL parameters to apply
                        foreach (var p in allParametersToApply)
                        {
                            dlg.ExpandedContent += Environment.NewLine + "   " + p.Name;
                        }

                        // loop thru parameters to be SKIPPED
                        foreach (var p in parametersToSkip)
                        {
                            dlg.ExpandedContent += Environment.NewLine + "   " + p.Name;
                        }

                        // Set when at least one family was listed. If it stays false, the
                        // confirmation is skipped entirely.
                        continue_show_message = true;
                    }
                }

                // prompt with a list of parameters to be REALLY mapped
                result = !MadeChangesSinceLastWizardAdvance && (!continue_show_message || dlg.Show() == TaskDialogResult.Yes);

                // Because of short-circuiting, the dialog only opens when the flag is unset and
                // something was listed. Answering No leaves result false with the flag unset,
                // which leads to the final else branch and wizard page 1.
                if (result)
                {
                    UpdateProgressBarPercentage(5, Strings.ParametersWillBeReset, true);

                    // Replacement choices are saved before any family is changed, so they persist
                    // even if a later family cancels the run.
                    SaveParameterReplacementSettings(families);

                    UpdateProgressBarPercentage(8, Strings.CalculatingParameterCombinations, true);

                    // 8 - 98 loop thru families
                    int checkedCount = families.Count;

                    // Each family is one progress step across 8–98. With 2 families, the bar shows
                    // 8 + 90*1/2 = 53 and then 98.
                    int currentCount = 0;

                    foreach (RevitFamily rf in families)
                    {
                        currentCount++;

                        UpdateProgressBarPercentage(8 + (90 * currentCount / checkedCount), string.Format(Strings.ProcessingScheduleXofY, currentCount, checkedCount), true);

                        // Checked at the top of each pass after the progress update. A false
                        // result from the previous family stops the remaining ones, although this
                        // family's progress text has already been shown.
                        if (!result)
                            break;

                        // result is true if parameters are applied successfully
                        // result is false if cancelling operation
                        result = (!MadeChangesSinceLastWizardAdvance) && entry.ProcessGridMappingsAndApplySharedParameters(argDoc, serverTextBox.Text, rf, ref eventLogging, ref CategoryNames);
                    }
                }
                
                // True when the dialog was confirmed, or skipped, and every family applied without
                // cancelling. It is also true when the families list is empty.
                if (result)
                {
                    UpdateProgressBarPercentage(100, Strings.WrappingUp, true);

                    // show parameters that already exist in the family that will be skipped
                    foreach (string s in CategoryNames)
                    {
                        // CategoryNames was filled by the apply calls, and its entries are added
                        // to listBox1 under the ExistingParameters caption.
                        listBox1.Items.Add(s);
                    }

                    label6.Text = Strings.ExistingParameters;

                    // if there were log entries
                    if (eventLogging.EventLoggingDS.Event.Count > 0)
                    {
                        // The report only opens when the apply calls logged at least one event. It
                        // is shown modally with this form as owner.
                        var reportViewerSettings = new ReportViewerSettings(eventLogging.EventLoggingDS, Strings.ReportNameSuccessfullyAp, true);

                        frmEventLoggingDSReport f = new frmEventLoggingDSReport(Common.GetListOfManuals(), reportViewerSettings);

                        f.ShowDialog(this);
                    }
                }
                // operation cancelled
                else if (MadeChangesSinceLastWizardAdvance)
                {
                    // keep at same level...
                    PreviousWizardPageIndex = 0;

                    // When the change flag is set, both the wizard page and
                    // PreviousWizardPageIndex go back to 0.
                    AssistantWizard.SelectedIndex = 0;
                }
                else
                {
                    // go to next level...
                    PreviousWizardPageIndex = 1;

                    // Reached when the user answered No, or a family returned false while the flag
                    // was unset. Both the page and PreviousWizardPageIndex become 1.
                    AssistantWizard.SelectedIndex = 1;
                }
            }
            catch (Exception exc)
            {
                var procedureName = string.Format(Strings.UnexpectedError, AddInRevitCommand.ManualSwapParameters.ToString());

                Common.LogException(exc, procedureName, this);
            }
        }


        /// <summary>
        /// Retrieve the names of all schedules in the document
        /// </summary>
        private void RetrieveScheduleNames(Document argDoc)
        {
            // clear all schedule names

            checkedListBox1.BeginUpdate();

            // Clearing and refilling between BeginUpdate and EndUpdate repaints the list only
            // once. The clear also drops any schedule check states.
            checkedListBox1.Items.Clear();

            foreach (var sn in RevitScheduleFunctions.GetListOfAllScheduleNames(argDoc))
            {
                checkedListBox1.Items.Add(sn);
            }

            checkedListBox1.EndUpdate();

            // The field list depends on which schedules are checked, so it is rebuilt after the
            // schedule list.
            SetScheduleFieldParameterSelectallCheckbox(argDoc);
        }

        private void SetScheduleFieldParameterSelectallCheckbox(Document argDoc)
        {
            // Shows the wait cursor while field headers are gathered from the document.
            Cursor.Current = Cursors.WaitCursor;
            Cursor.Show();

            // Checked field names are copied before Clear, so fields that still exist after the
            // rebuild come back checked. Fields that are no longer returned are dropped.
            var checkedItems = checkedListBox2.CheckedItems.Cast<object>().ToList();
            checkedListBox2.Items.Clear();

            // Headers are read only for the schedules returned by CheckedItems().
            foreach (string s in RevitScheduleFunctions.GetListOfAllFieldHeaders(argDoc, CheckedItems(), true))
            {
                checkedListBox2.Items.Add(s, checkedItems.Contains(s));
            }

            // Restores the normal cursor once the list has been rebuilt.
            Cursor.Current = Cursors.Default;
            Cursor.Show();
        }

        /// <summary>
        /// Called before loading checked items in Select Schedule Fields checkbox
        /// </summary>
        private List<string> CheckedItems()
        {
            // Starts from the schedules checked in checkedListBox1, then applies the single
            // pending change held in LastItemCheckState. For example, with {A, B} checked and a
            // pending (B, Unchecked), the result is {A}. The Contains checks prevent duplicates.
            // An Indeterminate state, or a blank key, leaves the list unchanged.
            List<string> result = new List<string>();

            foreach (string s in checkedListBox1.CheckedItems)
                result.Add(s);

            // keep the newly added fields item across schedules
            if (!string.IsNullOrWhiteSpace(LastItemCheckState.Key))
            {
                var fieldName = LastItemCheckState.Key;

                var newState = LastItemCheckState.Value;

                if (newState == System.Windows.Forms.CheckState.Unchecked)
                {
                    if (result.Contains(fieldName)) result.Remove(fieldName);
                }
                else if (newState == System.Windows.Forms.CheckState.Checked)
                {
                    if (!result.Contains(fieldName)) result.Add(fieldName);
                }
            }

            return result;
        }


        /// <summary>
        /// Only child rows that have been checked and are not marked for removal are considered. A
        /// saved replacement is applied only when that family parameter is among the row's
        /// available parameters, and the row's status is then set to the exists status.
        /// </summary>
        private void ApplySavedParameterReplacements()
        {
            var dictParams = LoadParameterReplacementSettings();

            foreach (Infragistics.Win.UltraWinGrid.UltraGridRow parentRow in UltraGridSearchResults.Rows)
            {
                foreach (Infragistics.Win.UltraWinGrid.UltraGridRow childRow in parentRow.ChildBands[0].Rows)
                {
                    var obj = childRow.ListObject as SharedParameterMapping;

                    if (obj.HasBeenChecked() && !obj.HasStatus(SharedParameter.PARAMETER_REMOVE_STATUS))
                    {
                        var key = concatParamAndGroup(obj.SharedParameter.SharedParameterNameField, obj.SharedParameter.SharedParameterGroupField);

                        string value;

                        if (dictParams.TryGetValue(key, out value) && obj.GetAvailableFamilyParameters().Contains(value))
                        {
                            obj.ReplacementFamilyParameterName = value;
                            obj.Status = SharedParameter.PARAMETER_EXISTS_STATUS;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Merges the grid's non-blank replacement names into the cached dictionary, keyed by
        /// parameter name and group. Removing the key and then adding it again means the last
        /// mapping seen wins, both over the cache and over earlier families in this run. Cached
        /// keys that are not in the grid keep their stored values.
        /// </summary>
        private void SaveParameterReplacementSettings(BindingList<RevitFamily> argFamilies)
        {
            var dictionaryOfParameters = LoadParameterReplacementSettings();

            // step 2 - merge data from grid with cache - new keypair will take precedence and overwrite what's in cache
            foreach (var rf in argFamilies)
            {
                foreach (var mapping in rf.SharedParamaterMappings)
                {
                    if (!string.IsNullOrWhiteSpace(mapping.ReplacementFamilyParameterName))
                    {
                        var key = concatParamAndGroup(mapping.SharedParameter.SharedParameterNameField, mapping.SharedParameter.SharedParameterGroupField);

                        if (dictionaryOfParameters.ContainsKey(key))
                            dictionaryOfParameters.Remove(key);

                        dictionaryOfParameters.Add(key, mapping.ReplacementFamilyParameterName);
                    }
                }
            }

            // step 3 - save cache
            List<string> output = new List<string>();

            // The loader splits each line on tabs and keeps only lines with exactly three parts
            // (name, group, replacement). The written lines have to split that way for their
            // entries to survive a reload.
            foreach (var kvp in dictionaryOfParameters)
            {
                output.Add(concatParamAndGroup(kvp.Key, kvp.Value));
            }

            // The whole file is rewritten with the merged dictionary, replacing its previous
            // contents.
            File.WriteAllLines(Common.GetParameterMappingFilePath(), output);
        }

        /// <summary>
        /// Stores the common family parameters into memory
        /// </summary>
        private Dictionary<string, string> LoadParameterReplacementSettings()
        {
            List<string> tempList = new List<string>();

            string path = Common.GetParameterMappingFilePath();

            // If the file is missing, the result is an empty dictionary, so nothing is applied and
            // saving starts from scratch.
            if (File.Exists(path))
            {
                tempList = File.ReadAllLines(path).ToList();
            }

            Dictionary<string, string> dict = new Dictionary<string, string>();

            foreach (string s in tempList)
            {
                var strs = s.Split('\t');

                if (strs.Length == 3)
                {
                    // Lines with fewer or more than three tab-separated parts are ignored. Two
                    // lines with the same name and group make Add throw, which ends the calling
                    // run in its exception handler.
                    dict.Add(concatParamAndGroup(strs[0], strs[1]), strs[2]);
                }
            }

            return dict;
        }


        /// <summary>
        /// Builds both the dictionary keys and, in SaveParameterReplacementSettings, the lines
        /// written to the file.
        /// </summary>
        private string concatParamAndGroup(string argParamName, string argGroup)
        {
            return string.Format(Strings.PARAM_AND_GROUP, argParamName, '\t', argGroup);
        }

        #region Form events
        private void MainForm_Load()
        {
            try
            {
                // When remembering is turned off, the form always opens at (200, 200).
                if (UserSettings.GetCurrentUserSettings().RememberLastWindowSizeAndPosition)
                {
                    // dual display mode, all windows are out of bounds, reset them to be on the first monitor
                    if (Screen.AllScreens.Length == 1 && Screen.PrimaryScreen != null &&
                        (UserSettings.GetCurrentUserSettings().MainFormWindowPosition.X > Screen.PrimaryScreen.WorkingArea.Width ||
                         UserSettings.GetCurrentUserSettings().MainFormWindowPosition.X + UserSettings.GetCurrentUserSettings().MainFormWindowSize.Width < 0))
                    {
                        // Applies only when there is one screen and the saved bounds lie off it.
                        // For example, with a 1920-wide working area, a saved X of 2500 resets the
                        // form to (200, 200), and so does a saved X of -900 with a width of 800.
                        Location = new System.Drawing.Point(200, 200);
                    }
                    else
                    {
                        // restore last position, if non zero
                        if (UserSettings.GetCurrentUserSettings().MainFormWindowPosition.X != 0 || UserSettings.GetCurrentUserSettings().MainFormWindowPosition.Y != 0)
                        {
                            // A saved position of (0, 0) counts as not set and is not restored.
                            // The same rule applies to a size of 0 by 0 below.
                            Location = UserSettings.GetCurrentUserSettings().MainFormWindowPosition;
                        }

                        // restore last size, if non zero
                        if (UserSettings.GetCurrentUserSettings().MainFormWindowSize.Width != 0 || UserSettings.GetCurrentUserSettings().MainFormWindowSize.Height != 0)
                        {
                            Size = UserSettings.GetCurrentUserSettings().MainFormWindowSize;
                        }
                    }
                }
                else
                {
                    Location = new System.Drawing.Point(200, 200);
                }

                // schedule names
                if (!string.IsNullOrWhiteSpace(UserSettings.GetCurrentUserSettings().ScheduleNames))
                {
                    // IsUpdatingControls is true only while saved schedules are
                    // being checked and is reset right after.
                    IsUpdatingControls = true;

                    // A schedule is checked when its displayed name appears as a substring of the
                    // saved ScheduleNames string. FormClosing writes each entry in that string as
                    // the name in brackets followed by a tab.
                    checkedListBox1.BeginUpdate();

                    for (int i = 0; i < checkedListBox1.Items.Count; i++)
                    {
                        var schedName = checkedListBox1.Items[i].ToString();

                        if (UserSettings.GetCurrentUserSettings().ScheduleNames.Contains(schedName))
                        {
                            checkedListBox1.SetItemChecked(i, true);
                        }
                    }

                    checkedListBox1.EndUpdate();

                    IsUpdatingControls = false;
                }

                // Runs after the saved schedules are checked, so the update starts from the
                // restored selection.
                MyOnActivated(AddInRevitCommand.UpdateAvailableFamilies);
            }
            catch
            {
            }
        }

        private void MainForm_FormClosing()
        {
            try
            {
                // The saved names are rebuilt from scratch on every close, so schedules that were
                // unchecked are dropped.
                UserSettings.GetCurrentUserSettings().ScheduleNames = string.Empty;

                foreach (string s in checkedListBox1.CheckedItems)
                    UserSettings.GetCurrentUserSettings().ScheduleNames += string.Format("[{0}]\t", s);


                // Bounds are recorded only in the Normal window state. SaveSettingsSilent is also
                // inside this branch, so a form closed while minimized or maximized does not save
                // the rebuilt schedule names here.
                if (WindowState == FormWindowState.Normal)
                {
                    UserSettings.GetCurrentUserSettings().MainFormWindowPosition = this.Location;
                    UserSettings.GetCurrentUserSettings().MainFormWindowSize = this.Size;

                    UserSettings.GetCurrentUserSettings().SaveSettingsSilent();
                }
            }
            catch
            {
            }
        }
        #endregion


        #region Help Events
        private void lnkManual_LinkClicked()
        {
            // Opens the user guide at the help location returned by Common, with this form as
            // owner.
            UserGuideFunctions.ShowUserGuide(Common.Get_HelpURLOrFilePath(), this);
        }

        private void toolStripButton2_Click()
        {
            // Both links default to empty. Each one is only filled when the current user is
            // allowed it, and any authentication error leaves both empty while the About form
            // still opens.
            string urlLatestInstaller = string.Empty;

            string urlBuyNow = string.Empty;

            try
            {
                if (Common.Get_AuthenticationHelper().CurrentUserIsAllowedToDownloadLatestInstaller())
                {
                    urlLatestInstaller = Common.Get_AuthenticationTokenFromRevit().GetLatestInstallerDownloadUrl();
                }

                if (Common.Get_AuthenticationHelper().CurrentUserIsAllowedToBuyNow())
                {
                    urlBuyNow = Common.Get_AuthenticationTokenFromRevit().GetBuyNowUrl();
                }
            }
            catch
            {
            }

            // The About form receives the licensing, publisher, help and assembly details together
            // with the two optional links, and is shown modally.
            var f = new AboutForm(new AboutFormData(
                                                    Common.GetLicensingSubjectName(),
                                                    Common.GetLicensingEulaUrl(),
                                                    Common.GetPublisherUrl(),
                                                    Common.GetPublisherSupportUrl(),
                                                    Common.GetToolPrivacyPolicyUrl(),
                                                    Common.Get_HelpURLOrFilePath(),
                                                    System.Reflection.Assembly.GetExecutingAssembly(),
                                                    urlLatestInstaller,
                                                    urlBuyNow,
                                                    @"https://www.vendor.example/de-duplication-tool/",
                                                    "3D Renderer"
                                                   ));
            f.ShowDialog(this);
        }
        #endregion
    }
}
