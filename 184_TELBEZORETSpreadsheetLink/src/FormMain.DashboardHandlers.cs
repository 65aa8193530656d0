/*
 * Event handlers for the main form of a Revit add-in that moves parameter values between the Revit
 * model and a SpreadsheetGear worksheet. Most handlers call one helper in a try/catch and pass any
 * exception to Common.HandleException with this form as owner, usually with an
 * "AppDomain.Type.Method" tag. The handlers share Common.UserSettings2DS as the settings store,
 * Common.GetActiveDocument() for the Revit document and Common.GetMainExtendedApp() for the active
 * worksheet. Closing the form ends the analytics session and disposes the field that the license
 * menu uses, so neither may be used after FormClosed.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.Revit.SharedParametersFileTools;
using TELBEZO.Revit.ExtensibleStorageTools;
using TELBEZO.Util.LoggingTools;
using SpreadsheetGear;

namespace TELBEZO.RET.SpreadsheetLink
{
    internal partial class FormMain : System.Windows.Forms.Form
    {
        #region Starting-Up and Initialization

        /// <summary>
        /// Delegate for Main Form FormClosed event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                //Other Revit API calls do not provide App End or Session End event; using formclosed to end session for Revit
                if (_analyticsClient != null)
                {
                    // The session ends before the reference is cleared, so an exception from
                    // EndSession leaves _analyticsClient non-null, and the disposal below is
                    // skipped for this call.
                    _analyticsClient.EndSession();
                    // Clearing the reference makes a second FormClosed pass skip EndSession.
                    _analyticsClient = null;
                }
                // This is the same field whose ChangeLicensing runs from LicenseInformation_Click,
                // so that handler must not run after this point.
                if (EFKFBKJLFDBGDGHJFJAPKDENANNOCHIBAEFI != null)
                {
                    EFKFBKJLFDBGDGHJFJAPKDENANNOCHIBAEFI.Dispose();
                    // Setting the field to null after Dispose keeps a repeat call from disposing
                    // it twice.
                    EFKFBKJLFDBGDGHJFJAPKDENANNOCHIBAEFI = null;
                }
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, $"{AppDomain.CurrentDomain.FriendlyName}.{MethodBase.GetCurrentMethod().DeclaringType.Name}.{MethodBase.GetCurrentMethod().Name}", this);
            }
        }

        /// <summary>
        /// Refreshes the dashboards and reloads the form
        /// </summary>
        private void GetDashboardsAndReload_Click(object sender, EventArgs e)
        {
            try
            {
                // The settings object goes to the refresh so that it rebuilds the dashboards from
                // the current stored settings.
                RefreshDashboardsAndReload(Common.UserSettings2DS);

                // Activate runs only when the refresh returned without throwing. If the refresh
                // throws, the catch runs and this step is skipped.
                Common.GetMainExtendedApp().Activate();
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, AppDomain.CurrentDomain.FriendlyName + "." + MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, this);
            }
        }

        /// <summary>
        /// This handler and the four that follow are separate entry points for the same action.
        /// None of them has its own try/catch, so an exception from OpenLogFileLocation is not sent
        /// to Common.HandleException here.
        /// </summary>
        private void OpenLogFile_Click(object sender, EventArgs e)
        {
            OpenLogFileLocation();
        }

        private void OpenLogFileMenu_Click(object sender, EventArgs e)
        {
            OpenLogFileLocation();
        }

        private void OpenLogFolder_Click(object sender, EventArgs e)
        {
            OpenLogFileLocation();
        }

        private void OpenLogFolderMenu_Click(object sender, EventArgs e)
        {
            OpenLogFileLocation();
        }

        private void OpenLogFileLink_Click(object sender, EventArgs e)
        {
            OpenLogFileLocation();
        }

        /// <summary>
        /// There is no try/catch here either, so an exception from ShowAboutDialog goes on to the
        /// WinForms event loop.
        /// </summary>
        private void About_Click(object sender, EventArgs e)
        {
            ShowAboutDialog();
        }

        #endregion

        #region Control Delegates

        /// <summary>
        /// Delegate for myDashboardsListView selectedindex changed event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MyDashboards_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // SelectedIndexChanged also fires when the selection is cleared. With 0 selected
                // items the control is disabled, and with 1 or more it is enabled, so its state
                // always follows the current selection.
                JANFNIGMEJHONBALKCLLAIEIEGFNKEFMHBCC.Enabled = AMGKOLGLMOFEBMDAKNFPBBEAGCIBHLGHBKKJ.SelectedItems.Count > 0;
            }
            catch (Exception ex)
            {
                // This overload of HandleException gets no method tag, unlike most handlers in
                // this file.
                Common.HandleException(ex, this);
            }
        }

        /// <summary>
        /// Delegate for everyoneElsesListView selectedindex changed event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EveryoneElses_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // This uses the same rule as the dashboards list: the control is enabled only
                // while at least one item is selected in this list.
                NLMBIOCPEJBDKACMFLHJODJPKBBGGNIDPOEI.Enabled = NCGIBNOEALJNLHAENLNAJFEFOCIHFHKOFBFC.SelectedItems.Count > 0;
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, this);
            }
        }

        private void ValidateOptions_Click(object sender, EventArgs e)
        {
            try
            {
                // The options are re-read from the active settings group. Nothing is passed in, so
                // the helper works from form state.
                UpdateProjectAndExportOptionsFromActiveSettingsGroup();
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, this);
            }
        }

        /// <summary>
        /// Selects the first parameter item when the list is entered
        /// and no item is being edited
        /// </summary>
        private void shardParameterstbsmanager_Enter(object sender, EventArgs e)
        {
            try
            {
                // The Count check keeps Items[0] from throwing on an empty list. The edited-item
                // check keeps focus from replacing a selection that is being edited with the first
                // row.
                if (PMPNJAODEEKALDFCJJEBKHCFOGMFDNNBOHJD.Items.Count > 0 && GetEditedTreeViewItem() == null)
                {
                    // Selecting an item raises the list's item-selection event. That is how the
                    // first row becomes the edited item when the handler below is attached to this
                    // list.
                    PMPNJAODEEKALDFCJJEBKHCFOGMFDNNBOHJD.Items[0].Selected = true;
                }
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, this);
            }
        }

        private void ReloadSpreadsheet_Click(object sender, EventArgs e)
        {
            try
            {
                // The tag passed on failure is built from reflection, so it names this handler
                // whichever control triggered it.
                ReloadSpreadsheet();
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, AppDomain.CurrentDomain.FriendlyName + "." + MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, this);
            }
        }

        private void ListViewItemSelectionChanged_shardParameterstbsmanager(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            try
            {
                // Deselection events are ignored, so _editedListViewItem keeps the last selected
                // item even after the list loses its selection.
                if (e.IsSelected)
                {
                    // Selecting the item that is already being edited skips the reload. This keeps
                    // values typed into the edit controls from being overwritten by the stored
                    // values. The null test is covered by the inequality check and only makes the
                    // first selection explicit.
                    if (_editedListViewItem == null || _editedListViewItem != e.Item)
                    {
                        _editedListViewItem = e.Item;
                        // The field is set before the controls are filled, so code that runs
                        // during the fill sees the new item as the one being edited.
                        SetEditedParameterItemControlsValues(e.Item, Common.UserSettings2DS);
                    }
                }
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, AppDomain.CurrentDomain.FriendlyName + "." + MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, this);
            }
        }

        private void LoadDataAsyncCompleted(object sender, TELBEZO.Revit.DashboardDAL.GetProjectDataCompletedEventArgs e)
        {
            try
            {
                // An item is added only when the load completed. A canceled load adds nothing
                // here.
                if (!e.GetProjectDataCanceled)
                {
                    // CreateCategoryItem gets no data from e. The item is built from form state as
                    // it stands when the load completes.
                    _categoriesToRestore.Add(CreateCategoryItem());
                }
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, AppDomain.CurrentDomain.FriendlyName + "." + MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, this);
            }
        }

        #endregion

        #region Toolbar & Menu Actions
        /// <summary>
        /// Show license information
        /// </summary>
        private void LicenseInformation_Click(object sender, EventArgs e)
        {
            try
            {
                // This calls the same field that Form_FormClosed disposes and sets to null. After
                // the form closes, this line would throw, and the catch would report it.
                EFKFBKJLFDBGDGHJFJAPKDENANNOCHIBAEFI.ChangeLicensing();
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, AppDomain.CurrentDomain.FriendlyName + "." + MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, this);
            }
        }

        /// <summary>
        /// Applies a parameter row's checked state to the parameter table and the worksheet
        /// </summary>
        private void ItemCheckedParameterTree(object sender, ItemCheckedEventArgs e)
        {
            try
            {
                // ItemChecked fires after the check box has changed, so lvi.Checked already holds
                // the new state.
                ListViewItem lvi = e.Item;

                ParameterItem currentParamter = ParameterItemFunctions.GetParameterItem(lvi);
                // The parameter item is updated first so that UpdateParameterItem below stores the
                // new checked state.
                currentParamter.SetChecked(lvi.Checked);
                IWorksheet ws = Common.GetMainExtendedApp().GetActiveWorksheet();

                // The lookup returns a column index that may be null. Null means the worksheet has
                // no column for this parameter, and then only the parameter table is updated. For
                // example, an index of 5 makes the calls below show, read, format or clear column
                // 5.
                var callback = SpreadsheetFunctions.FindParameterColumn(ws, currentParamter);

                // The table is updated even when no worksheet column is found, so the stored
                // checked state never depends on the worksheet layout.
                ParameterTableFunctions.UpdateParameterItem(currentParamter, Common.UserSettings2DS);
                if (callback != null)
                {
                    if (lvi.Checked)
                    {
                        // The column is shown before its header cell is read, so the formula is
                        // read from a visible column.
                        SpreadsheetFunctions.ShowColumn(ws, (int)callback);
                        IRange workingCell = SpreadsheetFunctions.GetHeaderCell(ws, (int)callback);
                        string formulaText = SpreadsheetFunctions.GetFormulaText(workingCell);

                        // The formula is saved and the cell formatted only when validation passes.
                        // An invalid header formula leaves the column visible but unsaved and
                        // unformatted.
                        if (SpreadsheetFunctions.IsFormulaValid(workingCell, formulaText, Common.UserSettings2DS))
                        {
                            ParameterTableFunctions.SaveFormula(workingCell, formulaText, Common.UserSettings2DS);
                            SpreadsheetFunctions.FormatFormulaCell(workingCell);
                        }
                    }
                    else
                    {
                        // Unchecking clears the column contents with the active document passed
                        // in, and hides no column.
                        SpreadsheetFunctions.ClearColumn(Common.GetActiveDocument(), ws, (int)callback);
                    }
                }
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, AppDomain.CurrentDomain.FriendlyName + "." + MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, this);
            }
        }

        #endregion

        #region Button Click Events

        /// <summary>
        /// Clears all settings to build-time defaults
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnResetAllSettings_Click(object sender, EventArgs e)
        {
            try
            {
                // The reset changes only the stored settings. FormSetupStuff then rebuilds the
                // controls so that they show the defaults.
                SettingsFunctions.ResetAllSettings(Common.UserSettings2DS);

                // And refresh the form
                FormSetupStuff();
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, AppDomain.CurrentDomain.FriendlyName + "." + MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, this);
            }
        }

        private void btn_UncheckAllLinks_Click(object sender, EventArgs e)
        {
            try
            {
                // Deactivation uses the active document as well as the settings, and the form is
                // rebuilt afterwards, as in the reset handler.
                SettingsFunctions.DeactivateAllLinks(Common.GetActiveDocument(), Common.UserSettings2DS);

                // And refresh the form
                FormSetupStuff();
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, AppDomain.CurrentDomain.FriendlyName + "." + MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, this);
            }
        }

        private void btn_CheckAllLinks_Click(object sender, EventArgs e)
        {
            try
            {
                // This handler does not call FormSetupStuff. Only the stored link state changes
                // here.
                SettingsFunctions.ActivateAllLinks(Common.GetActiveDocument(), Common.UserSettings2DS);
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, AppDomain.CurrentDomain.FriendlyName + "." + MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, this);
            }
        }

        private void btnIgnoreAllLinks_Click(object sender, EventArgs e)
        {
            try
            {
                // IgnoreAllLinks is a form method rather than a SettingsFunctions call. It takes
                // only the settings, with no document.
                IgnoreAllLinks(Common.UserSettings2DS);
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, AppDomain.CurrentDomain.FriendlyName + "." + MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, this);
            }
        }
        private void btnDisableAllLinks_Click(object sender, EventArgs e)
        {

            try
            {
                // Disabling takes the active document, while EnableAllLinks below takes only the
                // settings.
                SettingsFunctions.DisableAllLinks(Common.GetActiveDocument(), Common.UserSettings2DS);
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, AppDomain.CurrentDomain.FriendlyName + "." + MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, this);
            }
        }

        private void btnEnableAllLinks_Click(object sender, EventArgs e)
        {
            try
            {
                SettingsFunctions.EnableAllLinks(Common.UserSettings2DS);
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, AppDomain.CurrentDomain.FriendlyName + "." + MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, this);
            }
        }

        /// <summary>
        /// This menu handler makes the same calls as btn_UncheckAllLinks_Click, including the form
        /// rebuild.
        /// </summary>
        private void mnuUncheckAllLinks_Click(object sender, EventArgs e)
        {
            try
            {
                SettingsFunctions.DeactivateAllLinks(Common.GetActiveDocument(), Common.UserSettings2DS);

                // And refresh the form
                FormSetupStuff();
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, AppDomain.CurrentDomain.FriendlyName + "." + MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, this);
            }
        }

        /// <summary>
        /// This menu handler makes the same calls as btnResetAllSettings_Click.
        /// </summary>
        private void mnuResetAllSettings_Click(object sender, EventArgs e)
        {
            try
            {
                SettingsFunctions.ResetAllSettings(Common.UserSettings2DS);

                // And refresh the form
                FormSetupStuff();
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, AppDomain.CurrentDomain.FriendlyName + "." + MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, this);
            }
        }

        /// <summary>
        /// This menu handler makes the same call as btn_CheckAllLinks_Click, with no form rebuild.
        /// </summary>
        private void mnuCheckAllLinks_Click(object sender, EventArgs e)
        {
            try
            {
                SettingsFunctions.ActivateAllLinks(Common.GetActiveDocument(), Common.UserSettings2DS);
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, AppDomain.CurrentDomain.FriendlyName + "." + MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, this);
            }
        }

        /// <summary>
        /// This menu handler makes the same call as btnEnableAllLinks_Click.
        /// </summary>
        private void mnuEnableAllLinks_Click(object sender, EventArgs e)
        {
            try
            {
                SettingsFunctions.EnableAllLinks(Common.UserSettings2DS);
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, AppDomain.CurrentDomain.FriendlyName + "." + MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, this);
            }
        }

        private void btnRefreshParameters_Click(object sender, EventArgs e)
        {
            try
            {
                // This guard ignores a click that arrives while a refresh is still running, for
                // example one raised from inside the reload methods.
                if (_isRefreshingParameters)
                {
                    return;
                }
                _isRefreshingParameters = true;
                // The order matters: categories are reloaded first, then parameters, then the
                // table, which is rebuilt from the reloaded parameters and the settings.
                ReloadCategories();
                ReloadParameters();
                RefreshParameterTable(Common.UserSettings2DS);
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, AppDomain.CurrentDomain.FriendlyName + "." + MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, this);
            }
            // The flag is cleared outside the try, so it is reset after a normal finish and after
            // an exception handled by the catch. An early return from the guard skips this line
            // and leaves the running refresh's flag set.
            _isRefreshingParameters = false;
        }

        private void RefreshParameterTable_Click(object sender, EventArgs e)
        {
            try
            {
                // This refreshes only the table. Categories and parameters are not reloaded and
                // the refresh guard is not used.
                RefreshParameterTable(Common.UserSettings2DS);
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, AppDomain.CurrentDomain.FriendlyName + "." + MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, this);
            }
        }

        private void mnuRefreshParameterTable_Click(object sender, EventArgs e)
        {
            try
            {
                // This menu handler makes the same call as RefreshParameterTable_Click.
                RefreshParameterTable(Common.UserSettings2DS);
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, AppDomain.CurrentDomain.FriendlyName + "." + MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, this);
            }
        }

        private void btnPush_Click(object sender, EventArgs e)
        {
            try
            {
                // Push takes only the settings, while Pull below also takes the active document.
                PushParameterValues(Common.UserSettings2DS);
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, AppDomain.CurrentDomain.FriendlyName + "." + MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, this);
            }
        }

        private void btnPull_Click(object sender, EventArgs e)
        {
            try
            {
                PullParameterValues(Common.GetActiveDocument(), Common.UserSettings2DS);
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, AppDomain.CurrentDomain.FriendlyName + "." + MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, this);
            }
        }

        private void btnSupport_Click(object sender, EventArgs e)
        {
            // There is no try/catch. Each support handler only chooses the support type shown.
            Common.ShowSupport(Util.CommonDialogs.TELBEZOSupportType.SUBSCRIPTION, this);
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            Common.ShowSupport(Util.CommonDialogs.TELBEZOSupportType.PRODUCT, this);
        }

        private void btnOpenCurrentLogFile_Click(object sender, EventArgs e)
        {
            try
            {
                // This handler and btnOpenLogFile_Click both open the current log file, while the
                // handlers near the top open its location.
                OpenCurrentLogFile();
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, AppDomain.CurrentDomain.FriendlyName + "." + MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, this);
            }
        }

        private void btnOpenLogFile_Click(object sender, EventArgs e)
        {
            try
            {
                OpenCurrentLogFile();
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, AppDomain.CurrentDomain.FriendlyName + "." + MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, this);
            }
        }

        private void btnNotifyOnSupportedTypes_Click(object sender, EventArgs e)
        {
            // This handler and btnNotifyOnHelp_Click both show the GENERAL support type.
            Common.ShowSupport(Util.CommonDialogs.TELBEZOSupportType.GENERAL, this);
        }

        private void btnNotifyOnHelp_Click(object sender, EventArgs e)
        {
            Common.ShowSupport(Util.CommonDialogs.TELBEZOSupportType.GENERAL, this);
        }
        #endregion
    }
}
