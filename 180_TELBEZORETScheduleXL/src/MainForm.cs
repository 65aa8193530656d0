/*
 * Runs the main window of a Revit add-in that lists spreadsheet-linked views in a grid and lets
 * the user add, update, rename, re-path and remove them. Toolbar buttons, drop-down items, context
 * menu items and grid edits all go through RouteRevitCommand. It disables the controls and then
 * either queues the command on the modeless external event or calls HandleRevitCMD directly.
 * HandleRevitCMD checks the license, runs a one-time rolled-back trial of the grid's data, and
 * dispatches to a Do… method or UpdateSpreadsheets. Those methods read ScheduleXLView objects out
 * of the grid rows, call ScheduleXL, and rebuild the grid through ReloadViewList, whose
 * supressFormEvents flag keeps the rebuild from routing new commands.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.Licensing.Client;
using TELBEZO.RET.SuiteSettingsDAL;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util.DebugTools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TELBEZO.Analytics.Shared;
using TELBEZO.Analytics.Shared.Models;
using TELBEZO.Analytics.Client;
using TELBEZO.Authentication.Shared.Models;
using TELBEZO.Accounts.Shared.Models;
using TELBEZO.Authentication.AddIns;
using TELBEZO.Authentication.Shared;
using Control = System.Windows.Forms.Control;
using ProductInformation = TELBEZO.Util.DebugTools.ProductInformation;

namespace TELBEZO.RET.ScheduleXL
{
    /// <summary>
    /// Main Application Form
    /// </summary>
    internal partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Set once ProcessChangesAsTransaction's trial run succeeds. Nothing in this class clears
        /// it, so every later command on this form skips the trial.
        /// </summary>
        bool rvtTransDone = false;
        /// <summary>
        /// While true, CellValueChanged does not route ApplyViewDataChanges. It is raised around
        /// InitializeComponent and around ReloadViewList's row rebuild, where filling cells would
        /// otherwise look like user edits.
        /// </summary>
        bool supressFormEvents = false;
        /// <summary>
        /// When true, UpdateSpreadsheets runs the update at once even if the graphics dialog was
        /// requested. Only skipGraphicsOptions_Click sets it, and it stays set for the life of the
        /// form.
        /// </summary>
        bool skipGraphicsOptions = false;
        /// <summary>
        /// Filled by reference in the constructor, checked by HandleRevitCMD before each command,
        /// used by Change Licensing, and disposed and set to null in FormClosing.
        /// </summary>
        TELBEZO.Licensing.Client.LicenseManager illegalLicenseManager;
        /// <summary>
        /// Stays null when either id is missing or analytics setup throws, so both closing handlers
        /// test for null before ending the session.
        /// </summary>
        IAppAnalyticsClient illegalAnalyticsService;

        /// <summary>
        /// Initialize component.
        /// </summary>
        public MainForm()
        {
            // The finally block resets the flag even if InitializeComponent throws, so a
            // half-built form cannot stay in suppressed mode.
            try
            {
                supressFormEvents = true;
                InitializeComponent();
            }
            finally
            {
                supressFormEvents = false;
            }

            // Hide the change licensing menu item in older Revit versions.
            if (Common.IsPreRevit2023())
            {
                changeLicensingToolStripMenuItem.Visible = false;
            }
            else
            {
                changeLicensingToolStripMenuItem.Visible = true;
            }

            // Validate and set up licensing
            bool acceptedBySubscription = false;
            // Passes this form as the owner and receives both the license manager and the
            // subscription result through ref parameters.
            Common.VerifyAddInStandardLicense(ref illegalLicenseManager, ref acceptedBySubscription, this);

            if (!acceptedBySubscription)
            {
                // Throwing from the constructor means the caller never gets a form instance it
                // could show without a license.
                throw new Exception(StringsAddIn.Program_Error_NoLicense);
            }

            // Initialize analytics
            try
            {
                // The version is read from the folder of the executing assembly and is reported
                // for both the app and the product.
                var environmentVersion = ProductInformation.GetInstalledTELBEZOProductVersion(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));

                // ReSharper disable once RedundantAssignment - this is the declaration where we set it
                var appId = default(Guid?); // our unique id
                var productId = default(Guid?); // the app owner's
                var authenticationInfo = default(TelbezoUserInfo);

                // Both ids are nullable, and the session is only started when both have values.
                appId = Common.ApplicationId;
                productId = Common.GetProduct().Id;

                // try creating an AppInfo 
                if (appId.HasValue && productId.HasValue)
                {

                    var appInfo = new TelbezoAppInfo(appId.Value, Common.ApplicationName, environmentVersion);
                    var productInfo = new TelbezoProductInfo(productId.Value, Common.GetProduct().Name, environmentVersion);
                    var autodeskAppInfo = new AutodeskAppInfo(Common.RevitProductName, Common.RevitVersionNumber, Common.RevitVersionName, Common.RevitVersionBuild);

                    // Sign-in details are optional. If the lookup or the casts to TelbezoUser
                    // throw, authenticationInfo stays null and the session starts without user
                    // data.
                    try
                    {
                        var authentication = new AddInAuthentication(StringsAddIn.Program_Product_Name, AuthenticationEnvironment.Production);
                        var user = authentication.GetSignedInUser();

                        var organizationInfo = new TelbezoOrganizationInfo(((TelbezoUser)user).OrganizationId, ((TelbezoUser)user).OrganizationName);
                        authenticationInfo = new TelbezoUserInfo(((TelbezoUser)user).Id, ((TelbezoUser)user).Email, ((TelbezoUser)user).DisplayName, organizationInfo);
                    }
                    catch
                    {
                        // skip
                    }

                    illegalAnalyticsService = new AppAnalyticsClient(StringsAddIn.AnalyticsAppUrl, appInfo, productInfo, autodeskAppInfo, authenticationInfo);
                    // This session is ended by FormClosing or FormClosed, whichever first finds
                    // the field non-null.
                    illegalAnalyticsService.StartSession();
                }
            }
            catch
            {
                // do nothing
            }

            // One setting drives both the drop-down item and the toolbar button, so the two
            // support entries are always shown or hidden together.
            getSupportOnThisErrorMessageToolStripMenuItem.Visible = TELBEZOSupportSettings.Default.TELBEZOSupportButtonVisible;
            getSupportToolStripButton.Visible = TELBEZOSupportSettings.Default.TELBEZOSupportButtonVisible;
        }


        /// <summary>
        /// Called from ModelessEvents.  This is the second part of routing the menu clicks.
        /// </summary>
        /// <param name="command"></param>
        internal void HandleRevitCMD(AddInRevitCommand command)
        {

            try
            {
                // Returning early here still runs the finally block, so controls disabled by
                // RouteRevitCommand are switched back on even when the command is ignored.
                if (command == AddInRevitCommand.None ||
                    !Common.ValidateAddInStandardLicense(illegalLicenseManager))
                {
                    return;
                }

                // Setup the current culture
                Common.SetupCultureSeparators();
                // Get active Revit document
                Document doc = Common.ActiveDoc(true);
                // The command only runs after the trial transaction has accepted the grid's data.
                // On failure the trial has already reported the error and reloaded the grid, so
                // the command is silently dropped.
                if (doc != null && ProcessChangesAsTransaction(doc, command.ToString()))
                {
                    // UpdateSpreadsheets takes two flags. The first picks every row instead of
                    // only the selection, and the second asks for the graphics options dialog.
                    // Update passes (false, false), Update All passes (true, false) and Override
                    // Graphics passes (false, true).
                    switch (command)
                    {
                        case AddInRevitCommand.OverrideGraphicsAndUpdateSpreadsheet:
                            UpdateSpreadsheets(doc, false, true);
                            break;
                        case AddInRevitCommand.UpdateSpreadsheet:
                            UpdateSpreadsheets(doc, false, false);
                            break;
                        case AddInRevitCommand.UpdateAllSpreadsheets:
                            UpdateSpreadsheets(doc, true, false);
                            break;
                        case AddInRevitCommand.UpdateSpreadsheetFrom:
                            DoOpenFrom(doc);
                            break;
                        case AddInRevitCommand.AddSpreadsheet:
                            DoAddSpreadsheet(doc);
                            break;
                        case AddInRevitCommand.RemoveSpreadsheet:
                            DoRemoveSpreadsheet(doc);
                            break;
                        case AddInRevitCommand.ApplyViewDataChanges:
                            DoApplyChangesToViews(doc);
                            break;
                        case AddInRevitCommand.RenameView:
                            DoRenameView(doc);
                            break;
                        case AddInRevitCommand.ChangeFilePath:
                            DoChangeFilePath(doc);
                            break;
                        case AddInRevitCommand.EditPaths:
                            DoEditPaths(doc);
                            break;
                        default:
                            // An enum value without a case ends up in the catch below and is
                            // reported with the command's name.
                            throw new NotImplementedException(string.Format(StringsAddIn.MainForm_Error_CommandNotImplemented, command.ToString()));
                    }
                }
            }
            catch (Exception ex)
            {
                // The message names the failed command; the finally block then re-enables the form
                // whether or not the command finished.
                string msg = string.Format(StringsAddIn.MainForm_Error_Command, command.ToString());
                Common.ReportException(ex, msg, this);
            }
            finally
            {
                // Make sure we always re-enable the form controls if they got disabled but we did not complete processing
                SetControlsEnabledState(true);
            }
        }

        /// <summary>
        /// Rename selected view.
        /// </summary>
        /// <param name="doc"></param>
        private void DoRenameView(Document doc)
        {
            // Rename applies only when exactly one row is selected; any other selection does
            // nothing.
            if (tableViewDataGridView.SelectedRows.Count == 1)
            {
                ScheduleXLView view = GetDataGridViewXLViewValue(tableViewDataGridView.SelectedRows[0]);
                var renameForm = new frmRename(view.Name);
                // Nothing happens on Cancel or on an unchanged name. The comparison is ordinal, so
                // a change only in letter case still counts as a new name.
                if (renameForm.ShowDialog() == DialogResult.OK && !String.Equals(view.Name, renameForm.NewName))
                {
                    // The checks run in this order: a blank name first, then a clash with another
                    // listed view name, and last the Revit-side check that takes the graphics
                    // prefix and suffix into account.
                    if (String.IsNullOrWhiteSpace(renameForm.NewName))
                    {
                        TaskDialog td = new TaskDialog(StringsAddIn.Common_FeatureName) { MainInstruction = StringsAddIn.Error_OldViewName };
                        td.Show();
                    }
                    else if (ScheduleXL.IsDuplicateViewName(renameForm.NewName))
                    {
                        TaskDialog td = new TaskDialog(StringsAddIn.Common_FeatureName) { MainInstruction = StringsAddIn.Error_DuplicateViewName };
                        td.Show();
                    }
                    else
                    {
                        // The view's own type is passed as both the old and the new type, because
                        // renaming does not change the type.
                        if (!ScheduleXL.ValidateViewNameChange(doc, renameForm.NewName, view.Name, (ViewType)view.ViewType, (ViewType)view.ViewType, view.GraphicsOptions.NamePrefix, view.GraphicsOptions.NameSuffix))
                        {
                            TaskDialog td = new TaskDialog(StringsAddIn.Common_RenameViewTitle) { MainInstruction = StringsAddIn.Error_DuplicateViewNameWithGraphicsOptions };
                            td.Show();
                        }
                        else
                        {
                            ScheduleXL.RenameView(doc, view, renameForm.NewName);
                            // Passing false keeps whatever column sort the user had applied before
                            // the rename.
                            ReloadViewList(doc, false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Replace the file paths of all views with the paths chosen in the dialog
        /// </summary>
        /// <param name="doc"></param>
        private void DoEditPaths(Document doc)
        {
            using (frmReplacePath popup = new frmReplacePath(doc))
            {
                // ChangeFilePath is only called after OK, and the grid is only rebuilt when that
                // call returns true.
                if (popup.ShowDialog(this) == DialogResult.OK && ScheduleXL.ChangeFilePath(doc, popup.PathReplacements))
                {
                    ReloadViewList(doc, false);
                }
            }
        }

        /// <summary>
        /// Change the view file path of the selected row if the table has only one entry
        /// </summary>
        /// <param name="doc"></param>
        private void DoChangeFilePath(Document doc)
        {
            // Change File Path applies only to a single selected row, and old drafting views are
            // left alone. This matches the context menu, which disables the item for them.
            if (tableViewDataGridView.SelectedRows.Count == 1)
            {
                ScheduleXLView view = GetDataGridViewXLViewValue(tableViewDataGridView.SelectedRows[0]);
                if (!view.IsOldDraftingView)
                {
                    OpenFileDialog ofd = new OpenFileDialog();
                    ofd.Filter = ScheduleXL.ScheduleXLFileOpenDialogFilter;
                    ofd.Title = StringsAddIn.ChangeFilePath_DialogTitle;
                    ofd.CheckPathExists = true;
                    ofd.RestoreDirectory = true;
                    if (ofd.ShowDialog() == DialogResult.OK)
                    {
                        // Both paths are normalised first, so C:\a\..\b.xlsx and C:\b.xlsx count
                        // as the same file. The case-insensitive compare also means that a change
                        // only in letter case is not applied.
                        string currentFilePath = Path.GetFullPath(view.FilePath);
                        string newFilePath = Path.GetFullPath(ofd.FileName);
                        if (!String.Equals(currentFilePath, newFilePath, StringComparison.InvariantCultureIgnoreCase))
                        {
                            if (ScheduleXL.ChangeFilePath(doc, currentFilePath, newFilePath))
                            {
                                ReloadViewList(doc, false);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Turn on/off form controls while doing time consuming task
        /// </summary>
        /// <param name="enable"></param>
        internal void SetControlsEnabledState(bool enable)
        {
            // Cursor errors are swallowed so that a failure there still lets the controls below be
            // toggled.
            try
            {
                if (enable)
                {
                    Cursor.Current = Cursors.Default;
                }
                else
                {
                    Cursor.Current = Cursors.WaitCursor;
                }
                Cursor.Show();
            }
            catch
            {
                // Swallow exception
            }

            // Only top-level controls are toggled: the grid, the tool strip and the status strip.
            // Disabling the tool strip also disables every button on it.
            foreach (Control ctrl in this.Controls)
            {
                try
                {
                    ctrl.Enabled = enable;
                }
                catch
                {
                    // Swallow exception
                }
            }

            // Update control states
            if (enable)
            {
                // With controls enabled, the buttons are recomputed from the grid. Update From
                // needs exactly one selected row, Remove needs any selected row, Update needs a
                // selection with no NotFound rows, and Update All needs at least one row and no
                // NotFound row anywhere. Example: with three rows where one unselected row is
                // NotFound, selecting the other two enables Update but leaves Update All off.
                toolStripStatusLabel.Text = StringsAddIn.Common_StatusBar_ReadyText;
                updateLinkedSpreadsheetFromToolStripButton.Enabled = (tableViewDataGridView.SelectedRows.Count == 1);
                removeFromTableToolStripButton.Enabled = (tableViewDataGridView.SelectedRows.Count > 0);
                reloadLinkedSpreadsheetToolStripButton.Enabled = (tableViewDataGridView.SelectedRows.Count > 0 && ValidateFilePaths(true));
                updateAllLinkedSpreadsheetsToolStripButton.Enabled = (tableViewDataGridView.Rows.Count > 0 && ValidateFilePaths(false));
                // The drop-down items copy the states of their toolbar buttons, so each pair is
                // always enabled alike.
                reloadLinkedSpreadsheetToolStripMenuItem.Enabled = reloadLinkedSpreadsheetToolStripButton.Enabled;
                updateLinkedSpreadsheetFromToolStripMenuItem.Enabled = updateLinkedSpreadsheetFromToolStripButton.Enabled;
                updateAllLinkedSpreadsheetsToolStripMenuItem.Enabled = updateAllLinkedSpreadsheetsToolStripButton.Enabled;
                removeSpreadsheetToolStripMenuItem.Enabled = removeFromTableToolStripButton.Enabled;
            }
            else
            {
                // The status strip is turned back on right after the loop disabled it, so the
                // applying-changes message stays readable while work runs.
                statusStrip.Enabled = true;
                toolStripStatusLabel.Text = StringsAddIn.MainForm_Message_ApplyingChanges;
            }

        }

        /// <summary>
        /// Check the current table against Revit inside a rolled back transaction group
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="commandName"></param>
        /// <returns></returns>
        private bool ProcessChangesAsTransaction(Document doc, string commandName)
        {
            // After one successful trial, this returns true without touching Revit again.
            if (rvtTransDone)
            {
                return true;
            }

            TransactionGroup transGroup = null;
            try
            {
                // Applies every row's data inside a transaction group and then rolls it back, so
                // nothing is kept in the model. An exception is what tells the caller that the
                // grid's data cannot be applied.
                using (transGroup = new TransactionGroup(doc))
                {
                    transGroup.Start();
                    ScheduleXL.ApplyChangesToRevitViews(doc, GetSelectedViews(false), false);
                    transGroup.RollBack();
                    rvtTransDone = true;
                }
            }
            catch (Exception ex)
            {
                try
                {
                    // Rollback is only tried on a group that has started, and its errors are
                    // swallowed so the original exception still gets reported.
                    if (transGroup != null && transGroup.HasStarted())
                    {
                        transGroup.RollBack();
                    }
                }
                catch
                {
                    // Swallow exception
                }
                // Rebuilding the grid from Revit throws away the edits that failed to apply.
                ReloadViewList(doc, false);
                Common.ReportException(ex, string.Format(StringsAddIn.MainForm_Error_ProcessChanges, commandName), this);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Send a command to Revit, through the modeless event handler when the form is modeless
        /// </summary>
        /// <param name="command"></param>
        private void RouteRevitCommand(AddInRevitCommand command)
        {
            // Controls are disabled first in both modes. In modeless mode the command is queued on
            // the handler and the external event is raised, so the work happens later. The
            // controls stay disabled until HandleRevitCMD runs and its finally block re-enables
            // them.
            SetControlsEnabledState(false);
            if (Common.IsModeless)
            {
                App.ModelessEventHandler.RouteRevitCommand(command);
                App.ModelessExternalEvent.Raise();
                return;
            }
            // In modal mode the command runs at once on this thread.
            HandleRevitCMD(command);
        }


        /// <summary>
        /// Validate file paths
        /// </summary>
        /// <returns></returns>
        private bool ValidateFilePaths(bool selectionOnly)
        {
            // Starts true, so an empty grid, or no selected rows when selectionOnly is set, counts
            // as valid. The loop stops at the first row flagged NotFound.
            bool isValid = true;
            foreach (DataGridViewRow row in tableViewDataGridView.Rows)
            {
                if (!selectionOnly || row.Selected)
                {
                    ScheduleXLView view = GetDataGridViewXLViewValue(row);
                    isValid = !view.TableStatus.HasFlag(TableStatus.NotFound);
                    if (!isValid)
                        break;
                }
            }

            return isValid;
        }

        /// <summary>
        /// Create new table
        /// </summary>
        /// <param name="doc"></param>
        private void DoAddSpreadsheet(Document doc)
        {
            // Passing null opens the spreadsheet dialog for a new entry. The grid is reloaded
            // whatever the dialog result.
            using (frmSpreadsheet popup = new frmSpreadsheet(null))
            {
                popup.ShowDialog(this);
                ReloadViewList(doc, false);
            }
        }

        /// <summary>
        /// Update tables in Revit
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="all">update all</param>
        /// <param name="digGraphicsOptions">show graphics options dialog</param>
        private void UpdateSpreadsheets(Document doc, bool all, bool digGraphicsOptions)
        {
            // Collects the chosen rows and skips any row flagged NotFound or whose file does not
            // exist on disk at this moment.
            List<ScheduleXLView> views = new List<ScheduleXLView>();
            foreach (DataGridViewRow row in tableViewDataGridView.Rows)
            {
                if (all || row.Selected)
                {
                    ScheduleXLView view = GetDataGridViewXLViewValue(row);
                    if (!view.TableStatus.HasFlag(TableStatus.NotFound) && File.Exists(view.FilePath))
                    {
                        views.Add(view);
                    }
                }
            }
            // Once skipGraphicsOptions is set, the graphics dialog is not shown for the rest of
            // the form's life, and the views update with their current options.
            if (views.Count > 0)
            {
                // The update goes ahead at once unless the graphics dialog was asked for and has
                // not been turned off for this form.
                bool proceed = !digGraphicsOptions || skipGraphicsOptions;
                if (!proceed)
                {
                    // The dialog edits the first view's options. On OK every collected view gets
                    // that view's GraphicsOptions value; on Cancel nothing is updated.
                    var firstView = views.First();
                    using (frmGraphicsOptions popup = new frmGraphicsOptions(firstView))
                    {
                        if (popup.ShowDialog(this) == DialogResult.OK)
                        {
                            views.ForEach(v => v.GraphicsOptions = firstView.GraphicsOptions);
                            proceed = true;
                        }
                    }
                }
                if (proceed)
                {
                    // Any result other than Failed rebuilds the grid, so partly successful updates
                    // are still shown.
                    if (ScheduleXL.UpdateSpreadsheetsToRevit(doc, views) != ProcessResult.Failed)
                    {
                        ReloadViewList(doc, false);
                    }
                }
            }
        }


        /// <summary>
        /// Update selected view with file
        /// </summary>
        /// <param name="doc"></param>
        private void DoOpenFrom(Document doc)
        {
            // Needs exactly one selected row. The dialog is opened with that row's view, and the
            // grid is reloaded after it closes whatever the result.
            if (tableViewDataGridView.SelectedRows.Count == 1)
            {
                using (frmSpreadsheet popup = new frmSpreadsheet(GetDataGridViewXLViewValue(tableViewDataGridView.SelectedRows[0])))
                {
                    popup.ShowDialog(this);
                    ReloadViewList(doc, false);
                }
            }
        }

        /// <summary>
        /// Remove selected tables from table list
        /// </summary>
        /// <param name="doc"></param>
        private void DoRemoveSpreadsheet(Document doc)
        {
            // Only selected rows are removed, and only after the user answers Yes.
            List<ScheduleXLView> views = GetSelectedViews(true);
            if (views.Count > 0)
            {
                if (new TaskDialog(StringsAddIn.MainForm_RemoveSpreadsheet_Title)
                {
                    MainInstruction = StringsAddIn.MainForm_Question_RemoveSpreadsheet,
                    CommonButtons = TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No
                }.Show() == TaskDialogResult.Yes)
                {
                    ScheduleXL.RemoveSpreadsheetTables(doc, views);
                    ReloadViewList(doc, false);
                }
            }
        }


        /// <summary>
        /// Apply any changes in the table to the corresponding Revit view
        /// </summary>
        /// <param name="doc">The Revit document</param>
        private void DoApplyChangesToViews(Document doc)
        {
            // Get the list of views to apply the changes to
            List<ScheduleXLView> views = GetSelectedViews(false);
            // Makes the same call as the trial in ProcessChangesAsTransaction, but with true as
            // the last argument and outside any rolled-back group.
            ScheduleXL.ApplyChangesToRevitViews(doc, views, true);
        }

        /// <summary>
        /// Get a list of selected ScheduleXLViews
        /// </summary>
        /// <param name="selectionOnly"></param>
        /// <returns></returns>
        private List<ScheduleXLView> GetSelectedViews(bool selectionOnly)
        {
            List<ScheduleXLView> views = new List<ScheduleXLView>();
            // Ending the edit first commits a pending cell change, so the auto-update value read
            // for each row is current.
            tableViewDataGridView.EndEdit();
            // Add rows in sort order
            if (selectionOnly)
            {
                foreach (DataGridViewRow row in tableViewDataGridView.SelectedRows)
                {
                    views.Add(GetDataGridViewXLViewValue(row));
                }
            }
            else
            {
                foreach (DataGridViewRow row in tableViewDataGridView.Rows)
                {
                    views.Add(GetDataGridViewXLViewValue(row));
                }
            }
            return views;
        }

        /// <summary>
        /// Get the ScheduleXLView from the View column and update the AutoUpdate value
        /// </summary>
        /// <param name="row">DataGridView row to get the columns</param>
        /// <returns></returns>
        private static ScheduleXLView GetDataGridViewXLViewValue(DataGridViewRow row)
        {
            // Column 0 holds the ScheduleXLView object itself, as added by ReloadViewList. Column
            // 4 is the auto-update checkbox, so the grid's checkbox overwrites the view's
            // AutoUpdate each time a row is read.
            ScheduleXLView view = (ScheduleXLView)row.Cells[0].Value;
            view.AutoUpdate = (bool)row.Cells[4].Value;
            return view;
        }

        /// <summary>
        /// On a single monitor, a saved X to the right of the working area, or a window whose right
        /// edge lies left of 0, falls back to (200, 200). Example: with a working width of 1920, X
        /// 2000 resets; X -900 with width 800 gives -100 and resets. A zero position or size is
        /// treated as never saved, which leaves the designer values. With several monitors the
        /// bounds check is skipped.
        /// </summary>
        private void ReadSettings()
        {
            try
            {
                if (UserSettings.HopperSettings.RememberLastWindowSizeAndPosition)
                {
                    if (Screen.AllScreens.Length == 1 && Screen.PrimaryScreen != null)
                    {
                        if (UserSettings.HopperSettings.MainFormWindowPosition.X > Screen.PrimaryScreen.WorkingArea.Width ||
                            UserSettings.HopperSettings.MainFormWindowPosition.X + UserSettings.HopperSettings.MainFormWindowSize.Width < 0)
                        {
                            this.Location = new System.Drawing.Point(200, 200);
                        }
                        else
                        {
                            if (UserSettings.HopperSettings.MainFormWindowPosition.X != 0 || UserSettings.HopperSettings.MainFormWindowPosition.Y != 0)
                            {
                                this.Location = UserSettings.HopperSettings.MainFormWindowPosition;
                            }
                            if (UserSettings.HopperSettings.MainFormWindowSize.Width != 0 || UserSettings.HopperSettings.MainFormWindowSize.Height != 0)
                            {
                                this.Size = UserSettings.HopperSettings.MainFormWindowSize;
                            }
                        }
                    }
                    else
                    {
                        // First time or Multiple monitors
                        if (UserSettings.HopperSettings.MainFormWindowPosition.X != 0 || UserSettings.HopperSettings.MainFormWindowPosition.Y != 0)
                        {
                            this.Location = UserSettings.HopperSettings.MainFormWindowPosition;
                        }
                        if (UserSettings.HopperSettings.MainFormWindowSize.Width != 0 || UserSettings.HopperSettings.MainFormWindowSize.Height != 0)
                        {
                            this.Size = UserSettings.HopperSettings.MainFormWindowSize;
                        }
                    }
                }
                else
                {
                    this.Location = new System.Drawing.Point(200, 200);
                }
                // Button states are computed here because the grid may already hold rows; errors
                // from either step are swallowed.
                SetControlsEnabledState(true);
            }
            catch
            {
                // Consume exception
            }
        }

        /// <summary>
        /// Stores the current location and size for ReadSettings. Errors are swallowed so closing
        /// still goes on.
        /// </summary>
        private void WriteSettings()
        {
            try
            {
                UserSettings.HopperSettings.MainFormWindowPosition = this.Location;
                UserSettings.HopperSettings.MainFormWindowSize = Size;
                UserSettings.HopperSettings.Save();
            }
            catch
            {
                // Consume exception
            }
        }

        /// <summary>
        /// Uses the current culture, and returns 0 for text that does not parse; for example "abc"
        /// gives 0.
        /// </summary>
        private double ParseToDouble(string val)
        {
            if (double.TryParse(val, out double dbl))
            {
                return dbl;
            }
            return 0;
        }

        private void StartUserGuideViewer()
        {
            UserGuideFunctions.ShowUserGuide(Common.GetProductAssembly(), this);
        }

        private void ShowAbout()
        {
            // Both links start empty and stay empty if the user is not allowed to use them or the
            // lookup throws; the About form is still shown.
            String latestInstallerDownloadUrl = String.Empty;
            String buyNowUrl = String.Empty;

            try
            {
                if (Common.IllegalUserInfo.CurrentUserIsAllowedToDownloadLatestInstaller())
                {
                    latestInstallerDownloadUrl = Common.GetProduct().GetLatestInstallerDownloadUrl();
                }

                if (Common.IllegalUserInfo.CurrentUserIsAllowedToBuyNow())
                {
                    buyNowUrl = Common.GetProduct().GetBuyNowUrl();
                }
            }
            catch
            {
                // ignore exceptions
            }


            // Show the About form
            AboutForm f = new AboutForm(new AboutFormData(
                Common.ApplicationName,
                Common.GetProductDescription(),
                Common.RevitVersionNumber,
                Common.RevitVersionName,
                Common.RevitVersionBuild,
                Common.GetProductAssembly(),
                Assembly.GetExecutingAssembly(),
                latestInstallerDownloadUrl,
                buyNowUrl,
                StringsAddIn.MainForm_About_Credits,
                StringsAddIn.MainForm_About_License));
            f.ShowDialog(this);
        }

        private void ShowOptions()
        {
            try
            {
                // The options dialog is modal, owned by this form, and failures to show it are
                // reported rather than thrown.
                frmOptions popup = new frmOptions();
                popup.ShowDialog(this);
            }
            catch (Exception ex)
            {
                Common.ReportException(ex, StringsAddIn.MainForm_Error_ShowOptions, this);
            }
        }


        /// <summary>
        /// Read loaded tables and populate the table list
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="selectionOnly"></param>
        private void ReloadViewList(Document doc, bool selectionOnly)
        {
            // Raised for the whole rebuild, because Rows.Add and the checkbox value would
            // otherwise raise CellValueChanged and route commands.
            supressFormEvents = true;

            List<ScheduleXLView> views = ScheduleXL.GetSpreadsheetTables(doc, true);

            tableViewDataGridView.Rows.Clear();
            foreach (ScheduleXLView view in views)
            {
                // Values must follow the designer's column order: view object, file path, segment,
                // linked sheet, auto update, status. GetDataGridViewXLViewValue depends on columns
                // 0 and 4.
                int rowIndex = tableViewDataGridView.Rows.Add(view, view.FilePath, view.SpreadsheetSegmentProperties, view.GetLinkedSheetFilePathOnlyIfDifferent(), view.AutoUpdate, view.TableStatus.GetDescription());
                // The auto-update checkbox is locked for old drafting views.
                tableViewDataGridView.Rows[rowIndex].Cells[autoUpdateColumn.Index].ReadOnly = view.IsOldDraftingView;

                // The tooltip has three lines: the view name, a schedule or drafting label chosen
                // from the view type, and the linked view file path.
                tableViewDataGridView.Rows[rowIndex].Cells[0].ToolTipText = string.Format("{0}\n{1}\n{2}", view.Name, ((ViewType)view.ViewType == ViewType.Schedule) ? StringsAddIn.MainForm_DrawingSheet : StringsAddIn.MainForm_Drafting, view.LinkedViewFilePath);
            }

            // A selectionOnly value of true, used on first show, forces an ascending sort by view.
            // Otherwise the grid's existing sort column and direction are applied again to the
            // rebuilt rows.
            if (selectionOnly)
            {
                tableViewDataGridView.Sort(viewColumn, ListSortDirection.Ascending);
            }
            else
            {
                // Re-sort the to remember the sort order
                if (tableViewDataGridView.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                {
                    tableViewDataGridView.Sort(tableViewDataGridView.SortedColumn, ListSortDirection.Ascending);
                }
                else if (tableViewDataGridView.SortOrder == System.Windows.Forms.SortOrder.Descending)
                {
                    tableViewDataGridView.Sort(tableViewDataGridView.SortedColumn, ListSortDirection.Descending);
                }
            }

            supressFormEvents = false;
        }

        private void ShowVideosDialog()
        {
            // Opens the videos address returned for this application through the shell's default
            // handler.
            Process.Start(AboutForm.GetVideosURL(Common.ApplicationName));
        }

        #region Event Handlers

        private void MainForm_Load(object sender, EventArgs e)
        {
            // Make sure things are good before showing the form
            Document doc = Common.ActiveDoc(true);
            // Without an active document the form is asked to close; the saved settings are still
            // read afterwards.
            if (doc == null)
            {
                this.Close();
            }
            ReadSettings();
        }

        private void MainForm_Shown(object sender, EventArgs e)
        {
            try
            {
                // The first fill sorts by view name and then sets the button states from the fresh
                // rows.
                ReloadViewList(Common.ActiveDoc(false), true);
                SetControlsEnabledState(true);
            }
            catch (Exception ex)
            {
                Common.ReportException(ex, StringsAddIn.Common_ErrorMessage, this);
            }
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Save last Window size and position
            try
            {
                // Commits an unfinished cell edit before the window settings are saved.
                if (tableViewDataGridView.IsCurrentCellInEditMode)
                {
                    tableViewDataGridView.EndEdit();
                }
                WriteSettings();
            }
            catch (Exception ex)
            {
                Common.ReportException(ex, StringsAddIn.MainForm_Error_FormClosing, this);
            }
            finally
            {
                try
                {
                    if (illegalAnalyticsService != null)
                    {
                        // Nulling the field after ending the session keeps FormClosed from ending
                        // it a second time.
                        illegalAnalyticsService.EndSession();
                        illegalAnalyticsService = null; // so a second form doesn't try to end session it again
                    }
                }
                catch
                {
                    // do nothing
                }
                try
                {
                    if (illegalLicenseManager != null)
                    {
                        // The license manager is disposed and cleared here, so it cannot be used
                        // after the form starts closing.
                        illegalLicenseManager.Dispose();
                        illegalLicenseManager = null;
                    }
                }
                catch
                {
                    // do nothing
                }
            }
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Ends the analytics session only when FormClosing did not already end it and
                // clear the field.
                if (illegalAnalyticsService != null)
                {
                    illegalAnalyticsService.EndSession();
                    illegalAnalyticsService = null; // so a second form doesn't try to end session it again
                }
            }
            catch
            {
                // do nothing
            }
        }

        private void tableViewDataGridView_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // Each selection change recomputes which buttons apply to the new selection.
                SetControlsEnabledState(true);
            }
            catch
            {
                // Do nothing - called from event handler
            }
        }

        private void addViewFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Button and drop-down item share this handler; the command goes through the same
                // routing as every other Revit action.
                RouteRevitCommand(AddInRevitCommand.AddSpreadsheet);
            }
            catch (Exception ex)
            {
                Common.ReportException(ex, StringsAddIn.MainForm_Error_AddSpreadsheet, this);
            }
        }

        private void reloadLinkedSpreadsheetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Shared by the Update button, drop-down item and context item; it updates only
                // the selected rows.
                RouteRevitCommand(AddInRevitCommand.UpdateSpreadsheet);
            }
            catch (Exception ex)
            {
                Common.ReportException(ex, StringsAddIn.MainForm_Error_UpdateSpreadsheet, this);
            }
        }

        private void updateLinkedSpreadsheetFromToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Also wired to the bold first context menu item, so that item runs Update From as
                // well.
                RouteRevitCommand(AddInRevitCommand.UpdateSpreadsheetFrom);
            }
            catch (Exception ex)
            {
                Common.ReportException(ex, StringsAddIn.MainForm_Error_UpdateSpreadsheet, this);
            }
        }

        private void updateAllLinkedSpreadsheetsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                RouteRevitCommand(AddInRevitCommand.UpdateAllSpreadsheets);
            }
            catch (Exception ex)
            {
                Common.ReportException(ex, StringsAddIn.MainForm_Error_UpdateAllSpreadsheets, this);
            }
        }

        private void cmdRemoveViewFileFromList_Click(object sender, EventArgs e)
        {
            try
            {
                // Toolbar, drop-down and context menu Remove entries all route through this
                // handler.
                RouteRevitCommand(AddInRevitCommand.RemoveSpreadsheet);
            }
            catch (Exception ex)
            {
                Common.ReportException(ex, StringsAddIn.MainForm_Error_RemoveSpreadsheet, this);
            }
        }

        private void changeSelectedSpreadsheetFilePathToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                RouteRevitCommand(AddInRevitCommand.ChangeFilePath);
            }
            catch (Exception ex)
            {
                Common.ReportException(ex, StringsAddIn.MainForm_Error_ChangeFilePath, this);
            }
        }

        private void aboutToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                ShowAbout();
            }
            catch (Exception ex)
            {
                Common.ReportException(ex, StringsAddIn.MainForm_Error_ShowAbout, this);
            }
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ShowAbout();
            }
            catch (Exception ex)
            {
                Common.ReportException(ex, StringsAddIn.MainForm_Error_ShowAbout, this);
            }
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                Common.ReportException(ex, StringsAddIn.MainForm_Error_Exit, this);
            }
        }

        private void howToGetHelpToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                StartUserGuideViewer();
            }
            catch (Exception ex)
            {
                Common.ReportException(ex, StringsAddIn.Error_ShowUserGuide, this);
            }
        }

        private void howToGetHelpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                StartUserGuideViewer();
            }
            catch (Exception ex)
            {
                Common.ReportException(ex, StringsAddIn.Error_ShowUserGuide, this);
            }
        }

        private void showControlsExplorerToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                ShowOptions();
            }
            catch (Exception ex)
            {
                Common.ReportException(ex, StringsAddIn.Error_GeneratingMenu, this);
            }
        }

        private void showControlsExplorerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ShowOptions();
            }
            catch (Exception ex)
            {
                Common.ReportException(ex, StringsAddIn.Error_GeneratingMenu, this);
            }
        }

        private void changeLicensingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Uses the manager created in the constructor; any exception is reported with the
                // licensing error text.
                illegalLicenseManager.ChangeLicensing();
            }
            catch (Exception ex)
            {
                Common.ReportException(ex, StringsAddIn.MainForm_Error_ChangeLicensing, this);
            }
        }

        private void skipGraphicsOptions_Click(object sender, EventArgs e)
        {
            try
            {
                // Once set, later Override Graphics commands skip the dialog for the rest of this
                // form's life.
                skipGraphicsOptions = true;
            }
            catch
            {
                // Do nothing - called from event handler
            }
        }

        private void getSupportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The support type passed tells the support view which menu opened it.
            Common.ShowSupport(TELBEZOSupportType.SupportMenu, this);
        }

        private void helpSupportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Common.ShowSupport(TELBEZOSupportType.HelpMenu, this);
        }

        private void tableViewDataGridView_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            try
            {
                // Commit the change that just happened
                if (tableViewDataGridView.CurrentCell is DataGridViewCheckBoxCell)
                {
                    tableViewDataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
            }
            catch
            {
                // Do nothing - called from event handler
            }
        }

        private void tableViewDataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Every user edit in the grid routes ApplyViewDataChanges; rebuilds are excluded
                // by the flag.
                if (!supressFormEvents)
                {
                    RouteRevitCommand(AddInRevitCommand.ApplyViewDataChanges);
                }
            }
            catch
            {
                // Do nothing - called from event handler
            }
        }

        private void hopperContextMenu_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                // Update and Override Graphics need a selection without NotFound rows, Remove
                // needs any selection, and Rename, Change File Path and Update From need a single
                // row. Change File Path is also off for old drafting views.
                bool hasRow = tableViewDataGridView.SelectedRows.Count > 0;
                bool hasSingleSelection = tableViewDataGridView.SelectedRows.Count == 1;

                updateSelectedSpreadsheetToolStripMenuItem.Enabled = (hasRow && ValidateFilePaths(true));
                overrideGraphicsToolStripMenuItem.Enabled = updateSelectedSpreadsheetToolStripMenuItem.Enabled;
                removeSelectedSpreadsheetToolStripMenuItem.Enabled = hasRow;
                renameSelectedView.Enabled = hasSingleSelection;
                changeSelectedSpreadsheetFilePathToolStripMenuItem.Enabled = hasSingleSelection && !GetDataGridViewXLViewValue(tableViewDataGridView.SelectedRows[0]).IsOldDraftingView;
                openSelectedSpreadsheetToolStripMenuItem.Enabled = hasSingleSelection;
                // With no selected row the menu is not opened at all.
                e.Cancel = !hasRow;
            }
            catch
            {
                // Do nothing - called from event handler
            }
        }

        private void renameSelectedView_Click(object sender, EventArgs e)
        {
            try
            {
                this.RouteRevitCommand(AddInRevitCommand.RenameView);
            }
            catch (Exception ex)
            {
                Common.ReportException(ex, StringsAddIn.MainForm_Error_RenameView, this);
            }
        }

        private void tableViewDataGridView_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // A right-click on a row that is not selected makes it the only selection. A
                // right-click inside an existing multi-row selection keeps that selection, so
                // commands act on all of it.
                if (e.Button == MouseButtons.Right)
                {
                    DataGridView.HitTestInfo info = tableViewDataGridView.HitTest(e.X, e.Y);
                    if (!tableViewDataGridView.Rows[info.RowIndex].Selected)
                    {
                        tableViewDataGridView.ClearSelection();
                        tableViewDataGridView.Rows[info.RowIndex].Selected = true;
                    }
                }
            }
            catch
            {
            }
        }

        private void tableViewDataGridView_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // The context menu opens at the pointer only when the right-click lands on a row.
                if (e.Button == MouseButtons.Right && tableViewDataGridView.HitTest(e.X, e.Y).RowIndex > -1)
                {
                    hopperContextMenu.Show(System.Windows.Forms.Cursor.Position);
                }
            }
            catch
            {
            }
        }

        private void watchVideosToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                ShowVideosDialog();
            }
            catch (Exception ex)
            {
                Common.ReportException(ex, StringsAddIn.Error_ShowVideos, this);
            }
        }

        private void watchVideosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ShowVideosDialog();
            }
            catch (Exception ex)
            {
                Common.ReportException(ex, StringsAddIn.Error_ShowVideos, this);
            }
        }

        private void tableViewDataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Double-clicking runs Update From, but only while exactly one row is selected.
                if (tableViewDataGridView.SelectedRows.Count == 1)
                {
                    this.RouteRevitCommand(AddInRevitCommand.UpdateSpreadsheetFrom);
                }
            }
            catch (Exception ex)
            {
                Common.ReportException(ex, StringsAddIn.MainForm_Error_UpdateSpreadsheetFrom, this);
            }
        }

        private void cmdEditPaths_Click(object sender, EventArgs e)
        {
            try
            {
                // Edit Paths acts on every listed view through the replace-path dialog, not only
                // on the selection.
                RouteRevitCommand(AddInRevitCommand.EditPaths);
            }
            catch (Exception ex)
            {
                Common.ReportException(ex, StringsAddIn.MainForm_Error_EditPaths, this);
            }
        }

        private void overrideGraphicsToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            try
            {
                // Runs the update for selected rows with the graphics options dialog requested.
                this.RouteRevitCommand(AddInRevitCommand.OverrideGraphicsAndUpdateSpreadsheet);
            }
            catch (Exception ex)
            {
                Common.ReportException(ex, StringsAddIn.MainForm_Error_OverrideGraphics, this);
            }
        }

        private void getSupport_Click(object sender, EventArgs e)
        {
            // The toolbar button and the drop-down item report the same support type.
            Common.ShowSupport(TELBEZOSupportType.MainForm, this);
        }

        private void getSupportOnThisErrorMessageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Common.ShowSupport(TELBEZOSupportType.MainForm, this);
        }
        #endregion
    }
}
