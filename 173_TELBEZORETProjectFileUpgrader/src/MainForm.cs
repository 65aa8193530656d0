/*
 * Handles the menus, dialogs, progress display, trial notice, folder browsing and grid row
 * checking of a main window that finds files and upgrades them. The user picks a search folder,
 * which starts a worker that calls AddInRevitCommand.GetFiles. The upgrade button starts another
 * worker that calls AddInRevitCommand.UpgradeFiles, and ThisProgressChanged shows that work's
 * progress in the status bar. User settings are loaded when the form loads and saved while it
 * closes, and once it has closed the Revit event hook, analytics session and license manager are
 * released in turn. Most handlers wrap a single call in try/catch and report failures through
 * Common.ShowErrorMessageBox with a short label naming the action.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.RET.SuiteSettingsDAL;
using TELBEZO.Revit.FileOpener;
using TELBEZO.Products.Data;
using TELBEZO.Revit.FamilyUtils;
using TELBEZO.Revit.ProjectUtils;
using TELBEZO.Revit.TypeCatalogDAL;
using TELBEZO.Licensing.Client;
using TELBEZO.Analytics.Client;
using TELBEZO.Util.CommonDialogs;
using System.Runtime.CompilerServices;

namespace TELBEZO.RET.ProjectFileUpgrader
{
    internal partial class MainForm : Form
    {
        /// <summary>
        /// Builds the About dialog from Common values plus two optional links. The installer link
        /// is fetched only if the user may download the latest installer, and the buy-now link only
        /// if the user may buy now. Any exception from the permission checks or the account client
        /// is swallowed, so the dialog still opens with whichever links were fetched before the
        /// failure.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowAboutDialog()
        {
            #region Exclude external stuff
            // Both links start empty and stay empty when permission is refused or a lookup throws.
            string latestInstallerUrl = string.Empty;
            string buynowUrl = string.Empty;

            try
            {
                if (Common.ClientModule.CurrentUserIsAllowedToDownloadLatestInstaller())
                {
                    latestInstallerUrl = Common.AccountsClient.GetLatestInstallerDownloadUrl();
                }

                if (Common.ClientModule.CurrentUserIsAllowedToBuyNow())
                {
                    buynowUrl = Common.AccountsClient.GetBuyNowUrl();
                }
            }
            catch
            {
            }
            #endregion

            // The arguments are positional, and the last two are fixed labels for the suite name
            // and the target platform.
            var d = new AboutFormData(
                Common.DisplayName,
                Common.DisplayVersion,
                Common.Copyright,
                Common.LicenseText,
                Common.BussinessName,
                Common.TagLine,
                Assembly.GetExecutingAssembly(),
                latestInstallerUrl,
                buynowUrl,
                "Revit Suite",
                "Revit 2020");

            AboutForm frm = new AboutForm(d);
            // Opens modally with this form as owner, so the main window is blocked until the
            // dialog closes.
            frm.ShowDialog(this);
        }

        #region General Methods ==========================================

        /// <summary>
        /// Remembers IgnoreBackups before opening the Options dialog, so it can tell whether that
        /// setting changed. The product list is reloaded only when the dialog returns OK and the
        /// value differs. For example, false before and true after OK triggers a reload, while
        /// Cancel never does.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowOptionsDialog()
        {
            try
            {
                bool ignoreBackupsOldValue = UserSettings.Current.IgnoreBackups;

                OptionsForm frmOption = new OptionsForm();

                if (frmOption.ShowDialog(this) == DialogResult.OK
                    && ignoreBackupsOldValue != UserSettings.Current.IgnoreBackups)
                {
                    // LoadProducts has an event-handler signature, so it is called directly with
                    // null sender and null args.
                    this.LoadProducts(null, null);
                }
            }
            catch (Exception ex)
            {
                Common.ShowErrorMessageBox(ex, "Show the options dialog", this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RequestSupport()
        {
            Common.DoTELBEZOSupport(TELBEZOSupportType.RequestSupport, this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RequestPrioritySupport()
        {
            Common.DoTELBEZOSupport(TELBEZOSupportType.PrioritySupport, this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowHowToVideos()
        {
            // Process.Start on a URL string hands it to the shell, which opens the default
            // browser.
            Process.Start(AboutForm.GetVideosURL(Common.DisplayName));
        }

        #endregion

        /// <summary>
        /// Shows a progress report from the worker in the status strip. Any exception is swallowed,
        /// so a failed UI update never reaches the code that raised the event.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ThisProgressChanged(object s, ProgressEventArgs ea)
        {
            try
            {
                // Values above 100 are capped so the bar is not pushed past full. For example, a
                // report of 130 shows as 100.
                m_progressBar.Value = Math.Min(ea.Progress, 100);
                m_progressBar.Visible = true;
                m_progressToolStripStatusLabel.Text = ea.Message;
                // Pumps pending window messages so the new bar value and label repaint right away
                // rather than after the current handler returns.
                Application.DoEvents();
            }
            catch
            {
            }
        }
        
        #region Properties ===============================================

        /// <summary>
        /// Read-only access to revitCmdInfo, the command context held by this form.
        /// </summary>
        internal AddInRevitCommandInfo RevitCommandInfo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return revitCmdInfo; }
        }

        #endregion

        /// <summary>
        /// Loads user settings first, then selects the third product entry, which needs at least
        /// three items in the combo box. In trial mode it shows a warning that explains itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MainForm_Load(object sender, EventArgs e)
        {
            LoadUserSettings();

            cmbProducts.SelectedIndex = 2;

            #region Trial Mode
            if (TrialMode.IsInTrialMode())
            {
                string theMessage = string.Empty;

                // When both trial counters are zero there are no usage figures to show yet, so
                // only the short unlicensed notice is used.
                if (TrialMode.AverageAmountOfFilesOpened == 0 && TrialMode.NumberOfDaysUsingProduct == 0)
                {
                    theMessage = string.Format("You are using an unlicensed copy of {0}. Please purchase a license to remove these messages.", Common.DisplayName);
                }
                else
                {
                    // Placeholder {0} appears twice, and 5 and 10 fill the typical daily range.
                    // For example, an average of 7 and 3 days gives "Typically … 5-10 files each
                    // day … remove annotations from 7 files in 3 days".
                    theMessage = string.Format("Typically {0} is used to open {1}-{2} files each day." + Environment.NewLine + Environment.NewLine
                        + "You have used this application to remove annotations from {3} files in {4} days." + Environment.NewLine + Environment.NewLine
                        + "You are using an unlicensed copy of {0}. Please purchase a license to remove these messages.",
                        Common.DisplayName,
                        5,
                        10,
                        TrialMode.AverageAmountOfFilesOpened,
                        TrialMode.NumberOfDaysUsingProduct);
                }

                MessageBox.Show(this, theMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            #endregion
        }

        /// <summary>
        /// If saving settings fails, the error is shown but e.Cancel is never set, so the form
        /// still closes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                SaveUserSettings();
            }
            catch (Exception ex)
            {
                Common.ShowErrorMessageBox(ex, "Close the form", this);
            }
        }

        /// <summary>
        /// Releases resources once the window has closed: the Revit event hook, then the analytics
        /// session, then the license manager. Each field is set to null after release so a second
        /// pass does nothing. Analytics and licensing sit in separate try blocks, so a failure
        /// ending the analytics session does not stop the license manager from being disposed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (this.revitEvents != null)
            {
                this.revitEvents.Dispose();
                this.revitEvents = null;
            }

            try
            {
                if (this.Analytics != null)
                {
                    Analytics.EndSession();
                    Analytics = null;
                }
            }
            catch
            {
            }

            try
            {
                if (LicenseManager != null)
                {
                    LicenseManager.Dispose();
                    LicenseManager = null;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The About item and the check-for-updates item both open the About dialog, which holds
        /// the latest-installer link when one could be fetched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void m_aboutMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ShowAboutDialog();
            }
            catch (Exception ex)
            {
                Common.ShowErrorMessageBox(ex, "Check for updates", this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void m_checkForUpdatesMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ShowAboutDialog();
            }
            catch (Exception ex)
            {
                Common.ShowErrorMessageBox(ex, "Check for updates", this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Close raises FormClosing and then FormClosed, so settings are saved and
                // resources released through those handlers.
                Close();
            }
            catch (Exception ex)
            {
                Common.ShowErrorMessageBox(ex, "Close", this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void m_visitOurWebsiteMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                VisitOurWebsite();
            }
            catch (Exception ex)
            {
                Common.ShowErrorMessageBox(ex, "Visit our website", this);
            }
        }

        /// <summary>
        /// A click on the banner does the same as the visit-our-website menu item.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void banner_BrowseToUrl(object sender, EventArgs e)
        {
            try
            {
                VisitOurWebsite();
            }
            catch (Exception ex)
            {
                Common.ShowErrorMessageBox(ex, "Visit our website", this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ShowOptionsDialog();
            }
            catch (Exception ex)
            {
                Common.ShowErrorMessageBox(ex, "Options menu", this);
            }
        }

        /// <summary>
        /// A second settings menu entry that opens the same Options dialog.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void topMenuSettingsToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            try
            {
                ShowOptionsDialog();
            }
            catch (Exception ex)
            {
                Common.ShowErrorMessageBox(ex, "Options menu", this);
            }
        }

        /// <summary>
        /// Hands licensing changes to the license manager, and any exception it throws is reported
        /// here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void changeLicensingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                LicenseManager.ChangeLicensing();
            }
            catch (Exception ex)
            {
                Common.ShowErrorMessageBox(ex, "Change licensing", this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SupportRequestMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                RequestSupport();
            }
            catch (Exception ex)
            {
                Common.ShowErrorMessageBox(ex, "Request support", this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PrioritySupportMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                RequestPrioritySupport();
            }
            catch (Exception ex)
            {
                Common.ShowErrorMessageBox(ex, "Request priority support", this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void howTOVideosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ShowHowToVideos();
            }
            catch (Exception ex)
            {
                Common.ShowErrorMessageBox(ex, "Show how-to videos", this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void howToVideosButton_Click(object sender, EventArgs e)
        {
            try
            {
                ShowHowToVideos();
            }
            catch (Exception ex)
            {
                Common.ShowErrorMessageBox(ex, "Show how-to videos", this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadProducts(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Each browse button's Tag must hold the TextBox it fills. If it does not, directory is
        /// null and the resulting exception is reported by the catch. A sender that is not a Button
        /// does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Button2_Click(object sender, EventArgs e)
        {
            try
            {
                if (sender is Button)
                {
                    TextBox directory = (sender as Button).Tag as TextBox;

                    FolderBrowserDialog browser = new FolderBrowserDialog();

                    // Picks the dialog's start folder in order: the text box path if it exists,
                    // otherwise the saved LastPath if it is non-blank and exists, otherwise the
                    // dialog's own default.
                    if (!String.IsNullOrWhiteSpace(directory.Text) && Directory.Exists(directory.Text))
                    {
                        browser.SelectedPath = directory.Text;
                    }
                    else if (!(String.IsNullOrWhiteSpace(UserSettings.Current.LastPath) 
                        || !Directory.Exists(UserSettings.Current.LastPath)))
                    {
                        browser.SelectedPath = UserSettings.Current.LastPath;
                    }

                    browser.ShowNewFolderButton = true;
                    browser.Description = "Select the root directory you would like to search for Autodesk Revit files.\r\n\r\nTELBEZO Service 'RET.AnnotationRemover'";

                    if (browser.ShowDialog() == DialogResult.OK)
                    {
                        // The text box is updated before the search starts, so the worker sees the
                        // folder just chosen. LastPath is recorded only after a confirmed choice.
                        directory.Text = browser.SelectedPath;

                        ThisStartWorkerThread(AddInRevitCommand.GetFiles);

                        UserSettings.Current.LastPath = browser.SelectedPath;
                    }
                }
            }
            catch (Exception ex)
            {
                Common.ShowErrorMessageBox(ex, "Open the folder browser dialog", this);
            }
        }

        /// <summary>
        /// Toggling whether subfolders are searched reruns the file search. Failures are ignored
        /// silently rather than shown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ThisSearchSubDirectoriesCheckedChanged(object sender, EventArgs e)
        {
            try
            {
                SearchForFiles(true);
            }
            catch
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Button1_Click(object sender, EventArgs e)
        {
            try
            {
                TrialMode.IsInTrialMode();
                // Starts a worker that runs the upgrade command over the listed files.
                ThisStartWorkerThread(AddInRevitCommand.UpgradeFiles);
            }
            catch (Exception ex)
            {
                Common.ShowErrorMessageBox(ex, "Upgrade all visible files", this);
            }
        }

        /// <summary>
        /// Sets the Convert cell of every grid row, visible or not, through the cell values. A
        /// missing grid is treated as nothing to do.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OIA_SelectAllClick(object sender, EventArgs e)
        {
            try
            {
                if (m_dataGrid == null)
                {
                    return;
                }

                foreach (object o in m_dataGrid.Rows)
                {
                    ((DataGridViewRow)o).Cells["Convert"].Value = true;
                }
            }
            catch (Exception ex)
            {
                Common.ShowErrorMessageBox(ex, "Check all rows", this);
            }
        }

        /// <summary>
        /// Acts only on the selected rows and writes Convert on each bound DataRow instead of the
        /// cell. This needs the grid bound to DataRowView items, which is why an unbound grid
        /// returns early.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OIA_SelectAllOnPageClick(object sender, EventArgs e)
        {
            try
            {
                if (m_dataGrid.DataSource == null)
                {
                    return;
                }

                foreach (object o in m_dataGrid.SelectedRows)
                {
                    ((DataRowView)((DataGridViewRow)o).DataBoundItem).Row["Convert"] = true;
                }
            }
            catch (Exception ex)
            {
                Common.ShowErrorMessageBox(ex, "Check selected rows", this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OIA_SelectNoneClick(object sender, EventArgs e)
        {
            try
            {
                if (m_dataGrid == null)
                {
                    return;
                }

                foreach (object o in m_dataGrid.Rows)
                {
                    ((DataGridViewRow)o).Cells["Convert"].Value = false;
                }
            }
            catch (Exception ex)
            {
                Common.ShowErrorMessageBox(ex, "Uncheck all rows", this);
            }
        }

        /// <summary>
        /// Unchecks Convert on the selected rows through their bound DataRow. Unlike the other row
        /// handlers, errors here are ignored silently.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OIA_SelectNoneOnPageClick(object sender, EventArgs e)
        {
            try
            {
                if (m_dataGrid.DataSource == null)
                {
                    return;
                }

                foreach (object o in m_dataGrid.SelectedRows)
                {
                    ((DataRowView)((DataGridViewRow)o).DataBoundItem).Row["Convert"] = false;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Picks the output folder and then loads family files from it. The start folder is the
        /// text box path if it exists. If the text box is blank, the saved LastFamilyFolderPath is
        /// used when it exists. A non-blank but missing path falls back to the dialog's default.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void oiaDirectoryBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                FolderBrowserDialog browser = new FolderBrowserDialog();

                if (!String.IsNullOrWhiteSpace(m_outputFolderTextBox.Text) && Directory.Exists(m_outputFolderTextBox.Text))
                {
                    browser.SelectedPath = m_outputFolderTextBox.Text;
                }
                else if (String.IsNullOrWhiteSpace(m_outputFolderTextBox.Text) 
                    && Directory.Exists(UserSettings.Current.LastFamilyFolderPath))
                {
                    browser.SelectedPath = UserSettings.Current.LastFamilyFolderPath;
                }

                browser.ShowNewFolderButton = true;
                browser.Description = "Select the root directory you would like to search for Autodesk Revit files.\r\n\r\nTELBEZO Service 'RET.AnnotationRemover'";

                if (browser.ShowDialog() == DialogResult.OK)
                {
                    m_outputFolderTextBox.Text = browser.SelectedPath;

                    // The chosen folder is saved to user settings at once through Save, not only
                    // when the form closes.
                    UserSettings.Current.LastFamilyFolderPath = browser.SelectedPath;
                    UserSettings.Current.Save();
                }
                else
                {
                    // Cancelling leaves the text box alone and skips loading family files.
                    return;
                }

                // Loads family files from the chosen folder; the advanced checkbox state is passed
                // as the second argument.
                LoadFamilyFiles(m_outputFolderTextBox.Text, m_advancedCheckbox.Checked);
            }
            catch (Exception ex)
            {
                Common.ShowErrorMessageBox(ex, "Open the folder browser dialog", this);
            }
        }

        /// <summary>
        /// CheckedChanged fires both when a radio button is checked and when it is unchecked. Each
        /// of the pair therefore acts only when it becomes checked: Backup enables the output file
        /// box, and Replace disables it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OIA_BackupRdbCheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rdbBackup.Checked)
                {
                    m_outputFileTextBox.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                Common.ShowErrorMessageBox(ex, "Check Backup radio", this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OIA_RdbReplaceCheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rdbReplace.Checked)
                {
                    m_outputFileTextBox.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                Common.ShowErrorMessageBox(ex, "Check Replace radio", this);
            }
        }
    }
}
