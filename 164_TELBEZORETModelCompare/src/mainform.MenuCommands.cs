/*
 * Menu, toolbar, progress and lifecycle handlers for the main form. Most handlers wrap one action
 * in try/catch and send any exception to Common.ErrorReporter with a string-table message and this
 * form as owner; a few swallow errors silently. Requests to Revit go through CallCommand with an
 * AddInRevitCommand value, and the display is refreshed from settings through BindSettingsToGUI.
 * Progress events all end in InitializeProgress, which clamps the bar, switches its style or hides
 * it, and pumps messages. The form's lifecycle runs Load (default preferences), Shown (display
 * setup and binding), FormClosing (save settings) and FormClosed (release session, license and
 * tooltip).
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml.Schema;
using Autodesk.Revit;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Analysis;
using Autodesk.Revit.UI;
using TELBEZO.Licensing.Client;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util.DataSetTools;
using TELBEZO.Util.EmailTools;
using TELBEZO.Util.DebugTools;
using TELBEZO.Util.LoggingTools;
using TELBEZO.RET.SuiteSettingsDAL;
using TELBEZO.Util.ScheduledTaskTools;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.DashboardDAL;
using TELBEZO.Revit.ScheduledProcessorData;
using TELBEZO.Util.CompressionTools;
using TELBEZO.Analytics.Client;
using TELBEZO.Analytics.Shared;
using TELBEZO.Accounts.Shared;
using TELBEZO.Client.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinGrid;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Forms;


namespace TELBEZO.RET.ModelCompare
{
    /// <summary>
    /// MainForm declaration.
    /// </summary>
    internal partial class MainForm : System.Windows.Forms.Form
    {
        #region Event Processors - ContextMenus

        /// <summary>
        /// Shows the Options dialog.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OptionsCommand()
        {
            // StartLoadingProcess(false) and StartLoadingProcess(true) bracket the dialog. The
            // finally block makes sure the true call runs even when the dialog or the rebinding
            // throws.
            try
            {
                StartLoadingProcess(false);

                // Let user set in memory settings via a GUI dialog
                frmOptions dlg = new frmOptions();
                // The display is rebound only when the user confirms with OK and the Downloaded
                // tab is not selected. Because && short-circuits, the tab is not checked after a
                // cancel, and a cancel leaves the display as it was.
                if (dlg.ShowDialog(this) == DialogResult.OK && DataTabs.SelectedTab != DownloadedTab)
                {
                    // Update the display with current settings
                    BindSettingsToGUI(true);
                }
            }
            catch (System.Exception ex)
            {
                // The finally block below still runs after the error is reported.
                Common.ErrorReporter(ex, StringTable.GetString(37064), this);
            }
            finally
            {
                StartLoadingProcess(true);
            }
        }

        /// <summary>
        /// Opens the videos page.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void VideosCommand()
        {
            // There is no try/catch here, so a failure from Process.Start goes back to the caller.
            // The URL is opened by the shell's default handler.
            System.Diagnostics.Process.Start(AboutForm.GetVideosURL(Common.GetProductCode()));
        }

        /// <summary>
        /// Shows the edit filter library dialog.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void EditFilterLibraryCommand()
        {
            // Let user set in memory settings via a GUI dialog
            frmEditFilterLibrary dlg = new frmEditFilterLibrary(Common.GetApplication(),
                Common.GetSuiteSettings().SnapshotFiltersLibraryFolder,
                Common.GetActiveDocument(true));
            // The dialog gets the application, the snapshot filter library folder from the suite
            // settings and the active document. Its result is ignored, and any exception goes back
            // to the caller.
            dlg.ShowDialog(this);
        }

        /// <summary>
        /// Shows the edit scheduling config dialog.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void EditSchedulingConfigCommand()
        {
            // Let user set in memory settings via a GUI dialog
            frmEditSchedulerConfigs dlg = new frmEditSchedulerConfigs(Common.GetActiveDocument(true));
            // The result is ignored, as with the filter library dialog. There is no error handling
            // here.
            dlg.ShowDialog(this);
        }

        /// <summary>
        /// Shows the scheduled tasks list.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ViewScheduledTasksCommand()
        {
            // The folder that holds the executing assembly is used to find the instructions file
            // for the first-time dialog.
            string addInFolder = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);

            // -----------------------------------------------------------------------------------
            // If we have not yet seen scheduling instructions, show those
            // -----------------------------------------------------------------------------------
            if (Common.GetSuiteSettings().ShowSchedulerInstructions)
            {
                // The instructions dialog is shown only while the suite setting
                // ShowSchedulerInstructions is still true.
                frmScheduledTaskEditingInstructions dlg = new frmScheduledTaskEditingInstructions(
                    Path.Combine(addInFolder, StringTable.GetString(37148)));

                // When the settings cannot be written, the opt-out checkbox is disabled, because
                // the Save call below could not keep that choice.
                if (!Common.GetSuiteSettings().IsWritable())
                {
                    dlg.chkDontShowMeThisAgain.Enabled = false;
                }

                dlg.ShowDialog(this);

                // If the user doesn't want to see this again, save that in the user preferences file
                if (dlg.chkDontShowMeThisAgain.Checked)
                {
                    // The flag is changed in memory first and then saved, so the instructions stay
                    // hidden on later calls.
                    Common.GetSuiteSettings().ShowSchedulerInstructions = false;
                    Common.GetSuiteSettings().Save();
                }
            }

            // -----------------------------------------------------------------------------------
            // Show the task list
            // -----------------------------------------------------------------------------------
            frmViewTaskList dlg1 = new frmViewTaskList(Common.GetSchedulerConfigFolder(),
                OnEditScheduledTask, OnDeleteScheduledTask);

            // The task list is always shown, whether or not the instructions were shown. The
            // dialog gets the scheduler config folder and the two callbacks it can invoke to edit
            // or delete a task.
            dlg1.ShowDialog(this);
        }

        /// <summary>
        /// Handles the click event for the new comparison command.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void NewCompare_Click(Object sender, System.EventArgs e)
        {
            try
            {
                // Asks Revit, through the shared command path, to start a new comparison.
                CallCommand(AddInRevitCommand.NewComparison);
            }
            catch (System.Exception ex)
            {
                Common.ErrorReporter(ex, StringTable.GetString(37684), this);
            }
        }

        /// <summary>
        /// Handles the click event for the Email tool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void EmailFiltersCommand_Click(Object sender, System.EventArgs e)
        {
            try
            {
                // The Downloaded tab is selected before the license check, so the tab changes even
                // when the demo path returns early.
                DataTabs.SelectedTab = DownloadedTab;
                // The document may be null here. It is checked before its path is used.
                Autodesk.Revit.DB.Document revitDocument = Common.GetActiveDocument(false);

                // With a demo-validated license, the handler shows a message and returns before
                // any dialog opens or any file is written.
                if (m_licenseInterface.LicenseTypeAcquired == TELBEZO.Licensing.Client.LicenseType.DemoValidated)
                {
                    string msg = StringTable.GetString(37746);

                    Autodesk.Revit.UI.TaskDialog.Show(StringTable.GetString(37974), msg,
                        TaskDialogCommonButtons.Ok, TaskDialogResult.Ok);
                    return;
                }

                // OverwritePrompt asks before replacing an existing file. AddExtension appends the
                // filter's extension when the user types a name without one.
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.Filter = StringTable.GetString(38056);
                dlg.Title = StringTable.GetString(38160);
                dlg.OverwritePrompt = true;
                dlg.AddExtension = true;

                // A saved document has a non-empty PathName, and the dialog then starts in that
                // document's folder. An unsaved document, or no document, leaves the dialog's
                // default folder.
                if (revitDocument != null && !string.IsNullOrEmpty(revitDocument.PathName))
                    dlg.InitialDirectory = Path.GetDirectoryName(revitDocument.PathName);

                // The suggested name is a prefix, then year, month and day, then a suffix. Each
                // date part uses a format string from the table, and the same separator string
                // sits between year and month and between month and day.
                dlg.FileName = StringTable.GetString(38186) + DateTime.Now.Year.ToString(StringTable.GetString(38226)) +
                    StringTable.GetString(25562) + DateTime.Now.Month.ToString(StringTable.GetString(38238)) +
                    StringTable.GetString(25562) + DateTime.Now.Day.ToString(StringTable.GetString(38238)) +
                    StringTable.GetString(38246);

                // A file is written only when the user confirms with OK.
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // The file is written before the user is asked anything. The prompt that
                    // follows defaults to No.
                    SaveFiltersToFile(dlg.FileName);
                    if (Autodesk.Revit.UI.TaskDialog.Show(StringTable.GetString(38260), string.Format(StringTable.GetString(38288), dlg.FileName),
                        TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No, TaskDialogResult.No) == TaskDialogResult.Yes)
                    {
                        // On Yes, the saved file is opened with the application the shell
                        // associates with it.
                        System.Diagnostics.Process.Start(dlg.FileName);
                    }

                }
            }
            catch (System.Exception ex)
            {
                // Errors from the license check, the dialog, the write or the open all end up
                // here.
                Common.ErrorReporter(ex, StringTable.GetString(38492), this);
            }
        }

        /// <summary>
        /// Show or hide element highlighting
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void HighlightElement_Click(Object sender, System.EventArgs e)
        {
            try
            {
                // Copies the checkbox state to the matching menu item so the two controls agree.
                highlightElementToolStripMenuItem.Checked = HighlightElement.Checked;

                // The selection is updated only if at least one highlight option is still on. For
                // example, unchecking this option while model-space highlighting stays on still
                // updates the selection. Turning both off makes no call.
                if ((HighlightElement.Checked) || (HighlightElementInModelSpace.Checked))
                    CallCommand(AddInRevitCommand.UpdateSelection);
            }
            catch (System.Exception ex)
            {
                Common.ErrorReporter(ex, StringTable.GetString(38522), this);
            }
        }

        /// <summary>
        /// Show or hide element highlighting in modelspace
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void HighlightElementInModelSpace_Click(Object sender, System.EventArgs e)
        {
            try
            {
                // Same state mirroring as HighlightElement_Click, for the model-space option and
                // its menu item.
                highlightElementInModelSpaceToolStripMenuItem.Checked = HighlightElementInModelSpace.Checked;

                // The same either-option test as HighlightElement_Click decides whether the
                // selection is updated.
                if ((HighlightElement.Checked) || (HighlightElementInModelSpace.Checked))
                    CallCommand(AddInRevitCommand.UpdateSelection);
            }
            catch (System.Exception ex)
            {
                Common.ErrorReporter(ex, StringTable.GetString(38574), this);
            }
        }

        /// <summary>
        /// Show or hide element in 3D window
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AffectIn3DView_Click(Object sender, System.EventArgs e)
        {
            try
            {
                // AffectIn3DViewWithHighlighting takes the value of OverlayElementInModelSpace.
                // The selection is updated only when that value is true.
                AffectIn3DViewWithHighlighting.Checked = OverlayElementInModelSpace.Checked;
                if (AffectIn3DViewWithHighlighting.Checked)
                    CallCommand(AddInRevitCommand.UpdateSelection);
            }
            catch (System.Exception ex)
            {
                Common.ErrorReporter(ex, StringTable.GetString(38614), this);
            }
        }

        /// <summary>
        /// Click the Update button
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdateButton_Click(Object sender, System.EventArgs e)
        {
            try
            {
                // Any exception from rebinding is silently ignored.
                BindSettingsToGUI(true);
            }
            catch // Do nothing
            {
            }
        }

        /// <summary>
        /// Expand all for the results
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ExpandAllRows_Click(Object sender, System.EventArgs e)
        {
            try
            {
                // A null grid means there is nothing to expand, and the click does nothing. The
                // true argument applies the expansion to child rows as well.
                UltraGrid ultraGrid = ConfigureGridResultsGrid();
                if (ultraGrid != null)
                {
                    ultraGrid.Rows.ExpandAll(true);
                }
            }
            catch // Do nothing
            {
            }
        }

        /// <summary>
        /// Collapse all for the results
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CollapseAllRows_Click(Object sender, System.EventArgs e)
        {
            try
            {
                // Mirrors ExpandAll_Click: nothing happens for a null grid, and the collapse is
                // applied recursively.
                UltraGrid ultraGrid = ConfigureGridResultsGrid();
                if (ultraGrid != null)
                {
                    ultraGrid.Rows.CollapseAll(true);
                }
            }
            catch // Do nothing
            {
            }
        }

        #endregion


        #region Event Processors - Generating Results

        /// <summary>
        /// Handles a click event that generates the results.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnNewCompare_Click(object sender, System.EventArgs e)
        {
            try
            {
                // All six OnNewCompare handlers have this same body and the same error message, so
                // any of them gives the same result.
                ProcessGenerateResults();
            }
            catch (System.Exception ex)
            {
                Common.ErrorReporter(ex, StringTable.GetString(38656), this);
            }
        }

        /// <summary>
        /// Handles a click event that generates the results.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnNewCompare2_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Identical to OnNewCompare_Click.
                ProcessGenerateResults();
            }
            catch (System.Exception ex)
            {
                Common.ErrorReporter(ex, StringTable.GetString(38656), this);
            }
        }

        /// <summary>
        /// Handles a click event that generates the results.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnNewCompare3_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Identical to OnNewCompare_Click.
                ProcessGenerateResults();
            }
            catch (System.Exception ex)
            {
                Common.ErrorReporter(ex, StringTable.GetString(38656), this);
            }
        }

        /// <summary>
        /// Handles a click event that generates the results.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnNewCompare4_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Identical to OnNewCompare_Click.
                ProcessGenerateResults();
            }
            catch (System.Exception ex)
            {
                Common.ErrorReporter(ex, StringTable.GetString(38656), this);
            }
        }

        /// <summary>
        /// Handles a click event that generates the results.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnNewCompare5_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Identical to OnNewCompare_Click.
                ProcessGenerateResults();
            }
            catch (System.Exception ex)
            {
                Common.ErrorReporter(ex, StringTable.GetString(38656), this);
            }
        }

        /// <summary>
        /// Handles a click event that generates the results.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnNewCompare6_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Identical to OnNewCompare_Click.
                ProcessGenerateResults();
            }
            catch (System.Exception ex)
            {
                Common.ErrorReporter(ex, StringTable.GetString(38656), this);
            }
        }

        #endregion


        #region Internal Properties

        /// <summary>
        /// Gets RunLastCommandInfo
        /// </summary>
        internal AddInRevitCommandInfo RunLastCommandInfo
        {
            // Returns the stored field as it is. The property is read-only.
            get { return m_runLastCommandInfo; }
        }

        #endregion


        #region Private Methods


        #region Event Processors - Progress Bar

        /// <summary>
        /// Handles the Progress event.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Progress_MainForm(object sender, ProgressEventArgs e)
        {
            // The event's percentage and message are forwarded first. If the event is marked as
            // cancelled, a second call with 100 and the cancel message follows, and because 100
            // takes the hide branch in InitializeProgress, the bar disappears.
            InitializeProgress(e.Percentage(), e.DisplayMessage(), true);
            if (e.Cancel)
            {
                InitializeProgress(100, StringTable.GetString(37230), true);
            }
        }

        /// <summary>
        /// Initializes the Progress
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeProgress(int percentComplete, String msg, bool refreshGUI)
        {
            // Sets the percent complete on the progress bar
            progressBar1.Value = System.Math.Max(0, System.Math.Min(percentComplete, 100));
            // The status text is set in every branch, even when the bar is about to be hidden.
            statusMessage.Text = msg;

            // The branch tests the raw percentage, not the clamped value. For example, -1 sets the
            // bar value to 0 but picks the marquee style. 150 sets the value to 100 and hides the
            // bar.
            if (percentComplete < 0)
            {
                this.progressBar1.Visible = true;
                // The panel's visibility follows refreshGUI while progress is running.
                this.tableLayoutPanel1.Visible = refreshGUI;
                this.progressBar1.Style = ProgressBarStyle.Marquee;
            }
            else if (percentComplete < 100)
            {
                this.progressBar1.Visible = true;
                this.tableLayoutPanel1.Visible = refreshGUI;
                this.progressBar1.Style = ProgressBarStyle.Continuous;
            }
            else
            {
                // At 100 or above, both the bar and its panel are hidden whatever refreshGUI is.
                this.progressBar1.Visible = false;
                this.tableLayoutPanel1.Visible = false;
            }

            // Pumps pending window messages so the bar repaints during long work on the UI thread.
            // Other queued events, such as clicks, can also run during this call.
            Application.DoEvents();
        }

        /// <summary>
        /// Handles the Load event for the MainForm control.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void MainForm_Load(object sender, System.EventArgs e)
        {
            // User preferences get their defaults at Load, before Shown binds them to the display.
            Common.DefaultUserPreferences();
        }

        /// <summary>
        /// Handles the Shown event for the MainForm.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void MainForm_Shown(object sender, System.EventArgs e)
        {
            // InitializeDisplay runs first, then the tree, grid and category picker are moved into
            // their pages, and the settings are bound last, after the controls are in place.
            InitializeDisplay();

            // Parent our controls
            ultraTreeControl.Parent = ultraTreePage;
            ultraGridResults.Parent = ultraGridPageResults;
            CatPickerControl.Parent = CatPickerPage;

            BindSettingsToGUI(true);
        }

        /// <summary>
        /// Handles the FormClosing event for the MainForm control.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void MainForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            try
            {
                // A failed save is reported, but the close is not cancelled, because e.Cancel is
                // never set.
                SaveSettingsFromGUI();
            }
            catch (System.Exception ex)
            {
                Common.ErrorReporter(ex, StringTable.GetString(37324), this);
            }
        }

        /// <summary>
        /// Perform ultimate close-up of the application
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void MainForm_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            // Each released member is set to null afterward, so a second call finds nothing to
            // release.
            m_ultraToolTipManager = null;
            m_ultraTreeManager = null;
            if (m_toolTipBalloon != null)
            {
                m_toolTipBalloon.Dispose();
                m_toolTipBalloon = null;
            }

            // The session end and the license release each have their own try block. A failure in
            // one is swallowed and does not skip the other.
            try
            {
                if (m_session != null)
                {
                    m_session.EndSession();
                    m_session = null;
                }
            }
            catch // Do nothing
            {
            }
            try
            {
                if (m_licenseInterface != null)
                {
                    m_licenseInterface.Dispose();
                    m_licenseInterface = null;
                }
            }
            catch { }
        }

        /// <summary>
        /// Handles the click event for the Help Topics context menu option
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void HelpTopics_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Same action and message as HelpTopicsToolbar_Click.
                ShowHelpTopics();
            }
            catch (System.Exception ex)
            {
                Common.ErrorReporter(ex, StringTable.GetString(37386), this); 
            }
        }

        /// <summary>
        /// Handles the click event for the Help Topics toolbar button
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void HelpTopicsToolbar_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Same action and message as HelpTopics_Click.
                ShowHelpTopics();
            }
            catch (System.Exception ex)
            {
                Common.ErrorReporter(ex, StringTable.GetString(37386), this); 
            }
        }

        /// <summary>
        /// Handles the click event for the Close context menu option
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Close_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Close raises FormClosing and then FormClosed, so settings are saved and
                // resources released through those handlers.
                Close();
            }
            catch (System.Exception ex)
            {
                Common.ErrorReporter(ex, StringTable.GetString(37474), this);
            }
        }

        /// <summary>
        /// Handles the click event for the Close toobar button
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DoCloseToolbar_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Same action and error message as DoCloseCommand_Click.
                DoCloseCommand();
            }
            catch (System.Exception ex)
            {
                Common.ErrorReporter(ex, StringTable.GetString(37526), this);
            }
        }

        /// <summary>
        /// Handles the click event for the Close toobar button
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DoCloseCommand_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Same action and error message as DoCloseToolbar_Click.
                DoCloseCommand();
            }
            catch (System.Exception ex)
            {
                Common.ErrorReporter(ex, StringTable.GetString(37526), this);
            }
        }

        /// <summary>
        /// Handles the click event for the Options button
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OptionsButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Any exception OptionsCommand does not handle itself, such as one from its
                // finally block, is reported here.
                OptionsCommand();
            }
            catch (System.Exception ex)
            {
                Common.ErrorReporter(ex, StringTable.GetString(37596), this);
            }
        }

        /// <summary>
        /// Handles the click event for the Options toobar button
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OptionsToolbar_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Same path as OptionsButton_Click.
                OptionsCommand();
            }
            catch (System.Exception ex)
            {
                Common.ErrorReporter(ex, StringTable.GetString(37596), this);
            }
        }

        /// <summary>
        /// Sync state between two highlight settings.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void highlightElementToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Copies the menu item's state to the checkbox. Unlike HighlightElement_Click,
                // this handler does not call CallCommand itself.
                HighlightElement.Checked = highlightElementToolStripMenuItem.Checked;
            }
            catch
            {
                // Do nothing
            }
        }

        /// <summary>
        /// Sync state between two highlight settings.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void highlightElementInModelSpaceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Copies the menu item's state to the model-space checkbox. Like the handler
                // above, it makes no selection update call of its own.
                HighlightElementInModelSpace.Checked = highlightElementInModelSpaceToolStripMenuItem.Checked;
            }
            catch
            {
                // Do nothing
            }
        }

        #endregion
        #endregion
    }
}
