/*
 * Dialog with a single-row-selection grid of description key sets; OK sets UserCommand to
 * ExtractDescriptionKeySet when a row is selected, then closes. The constructor obtains a license
 * manager through Common.StartOfCommand and throws if that fails, and FormClosed calls
 * Common.EndOfCommand and disposes that manager, so a constructed form brackets one command from
 * start to close. Shown restores the saved window bounds from UserSettings and FormClosing writes
 * them back. Toolbar and menu handlers wrap helpers for the user guide, options, licensing, about
 * box and web links in try/catch blocks that pass failures to Common.UnhandledException.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TELBEZO.CIM.SurveyTemplateManager.Classes;
using System.IO;
using System.Reflection;
using System.Diagnostics;

using TELBEZO.CIM.AppLicensingUtils;

namespace TELBEZO.CIM.SurveyTemplateManager
{
    /// <summary>
    /// Holds one license manager from construction until FormClosed.
    /// </summary>
    internal class DescriptionKeySetExportForm : Form
    {
        #region Class Variables
        #region Class Variables - User Command
        /// <summary>
        /// Set only in ExtractDescKeySetsButton_Click, to ExtractDescriptionKeySet, just before
        /// Close; closing by any other route leaves whatever value it already held.
        /// </summary>
        internal Classes.UserCommand UserCommand;
        #endregion Class Variables - User Command

        #region Class Variables - Point Description Key Sets
        internal List<Autodesk.Civil.DatabaseServices.PointDescriptionKeySet> PointDescriptionKeySets;
        #endregion Class Variables - Point Description Key Sets

        #region Class Variables - License Manager
        /// <summary>
        /// Filled by reference in the constructor through Common.StartOfCommand. It is checked by
        /// Common.IsLicensed before OK acts and used by ChangeLicensingButton_Click.
        /// ExportForm_FormClosed disposes it and sets it back to null.
        /// </summary>
        private TELBEZO.RET.AppLicensing.LicenseManager LicenseManager = null;
        #endregion Class Variables - License Manager


        #region Class Variables - UI
        /// <summary>
        /// Released in Dispose only when it is not null.
        /// </summary>
        private IContainer components = null;
        public ToolStrip MainToolStrip;
        private ToolStripDropDownButton HelpToolStripDropDownButton;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem ChangeOptionsToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem ChangeLicensingToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripButton HelpToolStripButton;
        public StatusStrip MainStatusStrip;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripMenuItem UserGuideToolStripMenuItem;
        private ToolStripButton CancelToolStripButton;
        private ToolStripMenuItem AboutToolStripMenuItem;
        private ToolStripMenuItem CancelToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton ChangeLicensingToolStripButton;
        private ToolStripSeparator toolStripSeparator8;
        /// <summary>
        /// The constructor hides this item in the light distribution and shows it otherwise.
        /// </summary>
        private ToolStripMenuItem CheckForLatestInstallerMenuItem;
        private ToolStripMenuItem SubmitRequestFeatureToolStripMenu;
        private ToolStripMenuItem ReportABugToolStripMenu;
        private ToolStripButton ChangeOptionsToolStripButton;
        private Label DescriptionKeySetsLabel;
        private Button OKButton;
        private Button CancelButton;
        /// <summary>
        /// Set up for single, full-row selection with no add row, so SelectedRows[0] in the OK
        /// handler is the one chosen row. Column 0 is the Name column and column 2 is hidden.
        /// </summary>
        internal DataGridView DescriptionKeySetsDataGridView;
        private DataGridViewTextBoxColumn DescriptionKeySetDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn PointGroupNameDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn OriginalPointGroupNameDataGridViewTextBoxColumn;
        private ToolStripButton PRODUCTSTORECASENUMBERToolStripButton;
        #endregion Class Variables - UI

        #endregion Class Variables

        /// <summary>
        /// InitializeComponent runs first so CheckForLatestInstallerMenuItem exists before its
        /// visibility is set. StartOfCommand then fills LicenseManager and reports success through
        /// ok. On failure the constructor throws with a message from the string lookup, so no form
        /// is returned and EndOfStartOfCommand is never reached.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal DescriptionKeySetExportForm()
        {

            LicenseManager = null;
            components = null;
            InitializeComponent();
            if (Common.IsLightDistribution())
            {
                CheckForLatestInstallerMenuItem.Visible = false;
            }
            else
            {
                CheckForLatestInstallerMenuItem.Visible = true;
            }
            bool ok = false;
            Common.StartOfCommand(ref LicenseManager, ref ok);
            if (!ok)
            {
                throw new System.Exception(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4690));
            }

            // Reached only after a successful start; its counterpart at close is
            // Common.EndOfCommand in ExportForm_FormClosed.
            Common.EndOfStartOfCommand();
        }
        /// <summary>
        /// Passing false shows the wait cursor and disables each top-level control in
        /// this.Controls. Passing true restores the default cursor and enables them again. Each
        /// step swallows its own exceptions, so a control that fails to change does not stop the
        /// loop.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        internal void ShowWaitCursor(bool show)
        {
            try
            {
                if (!show)
                {
                    Cursor.Current = Cursors.WaitCursor;
                }
                else
                {
                    Cursor.Current = Cursors.Default;
                }

                Cursor.Show();
            }
            catch
            {
            }

            foreach (Control child in this.Controls)
            {
                try
                {
                    child.Enabled = show;
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// With remembering off, the form goes to (200, 200). With it on and only one screen, a
        /// saved X past the primary working width, or a saved X plus width below zero, also falls
        /// back to (200, 200). For a 1920-wide working area, X = 2000 resets, and X = -900 with
        /// width 800 gives -100, which resets as well. Otherwise an all-zero position or size
        /// counts as never saved and the designer value stays. Exceptions are swallowed, leaving
        /// the current bounds.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        private void SetWindowPositionAndSize()
        {
            try
            {
                if (UserSettings.GetInstance().RememberLastDescriptionKeySetExportFormWindowSizeAndPosition)
                {
                    int screenCount = Screen.AllScreens.Length;
                    if (screenCount == 1 && Screen.PrimaryScreen != null && (UserSettings.GetInstance().DescriptionKeySetExportFormWindowPosition.X > Screen.PrimaryScreen.WorkingArea.Width ||
                        UserSettings.GetInstance().DescriptionKeySetExportFormWindowPosition.X + UserSettings.GetInstance().DescriptionKeySetExportFormWindowSize.Width < 0))
                    {
                        this.Location = new Point(200, 200);
                    }
                    else
                    {
                        if (UserSettings.GetInstance().DescriptionKeySetExportFormWindowPosition.X != 0 || UserSettings.GetInstance().DescriptionKeySetExportFormWindowPosition.Y != 0)
                        {
                            this.Location = UserSettings.GetInstance().DescriptionKeySetExportFormWindowPosition;
                        }
                        if (UserSettings.GetInstance().DescriptionKeySetExportFormWindowSize.Width != 0 || UserSettings.GetInstance().DescriptionKeySetExportFormWindowSize.Height != 0)
                        {
                            this.Size = UserSettings.GetInstance().DescriptionKeySetExportFormWindowSize;
                        }
                    }
                }
                else
                {
                    this.Location = new Point(200, 200);
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Records bounds only in the Normal state, so a minimized or maximized window does not
        /// overwrite the restorable bounds. The settings are saved at once, and errors are
        /// swallowed so closing goes on.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        private void SaveWindowPositionAndSize()
        {
            try
            {
                if (this.WindowState == FormWindowState.Normal)
                {
                    UserSettings.GetInstance().DescriptionKeySetExportFormWindowPosition = this.Location;
                    UserSettings.GetInstance().DescriptionKeySetExportFormWindowSize = this.Size;
                    UserSettings.GetInstance().Save();
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Exceptions propagate to the calling click handler, which reports them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        private void ShowUserGuide()
        {
            TELBEZO.Util.CommonDialogs.UserGuideFunctions.ShowUserGuide(Common.GetUserGuideHelpKey(), this);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        private void ShowInstallerAboutForm()
        {
            string latestInstallerUrl = string.Empty;
            string buyNowUrl = Common.GetLicensingInformation().GetBuyNowUrl();

            latestInstallerUrl = Common.GetLicensingInformation().GetLatestInstallerDownloadUrl();

            Util.CommonDialogs.AboutFormData aboutFormData = new TELBEZO.Util.CommonDialogs.AboutFormData(Common.GetInstalledVersion(), Common.GetDisplayNameAbbreviated(),
                Common.GetCompanyName(), Common.GetCopyright(), Common.GetLicenseAgreementText(),
                Common.GetUserGuideHelpKey(), Assembly.GetExecutingAssembly(), latestInstallerUrl, buyNowUrl, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4728),
                fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4808));
            aboutFormData.ProductFamily = TELBEZO.Util.CommonDialogs.ProductFamily.Common;
            TELBEZO.Util.CommonDialogs.AboutForm aboutForm = new Util.CommonDialogs.AboutForm(aboutFormData);
            aboutForm.ShowDialog(this);
        }
        /// <summary>
        /// Seeds OptionsForm with the current remember-position flag. The new value is written back
        /// and saved only when the dialog returns OK, so Cancel leaves the settings unchanged. The
        /// new flag takes effect at the next Shown, when SetWindowPositionAndSize reads it. This
        /// method has its own catch, so the wrapping handlers rarely see its errors.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        private void OptionsToolStripButton_Click()
        {
            try
            {
                OptionsForm optionForm = new OptionsForm(UserSettings.GetInstance().RememberLastDescriptionKeySetExportFormWindowSizeAndPosition);
                if (optionForm.ShowDialog(this) == DialogResult.OK)
                {
                    UserSettings.GetInstance().RememberLastDescriptionKeySetExportFormWindowSizeAndPosition = optionForm.GetRememberPositionCheckBoxValue();
                    UserSettings.GetInstance().Save();
                }
            }
            catch (Exception ex)
            {
                Common.UnhandledException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4890), this);
            }
        }
        /// <summary>
        /// Starts from lookup entry 4728 and passes it, with the installed version and executing
        /// assembly, through AboutForm.UpdateRequestFeatureURL. The result goes to Process.Start,
        /// and any exception is left for the calling handler.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        private void HelpToolStripMenu_RequestFeatureClick()
        {
            string updateUrl = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4728);
            updateUrl = TELBEZO.Util.CommonDialogs.AboutForm.UpdateRequestFeatureURL(updateUrl, Common.GetInstalledVersion(), Assembly.GetExecutingAssembly());

            Process.Start(updateUrl);
        }
        /// <summary>
        /// Follows the same pattern as the feature request, starting from entry 4808. The company
        /// name is also passed to AboutForm.UpdateReportBugURL.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        private void ReportABug_Click()
        {
            // build link
            string updateURL = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4808);
            updateURL = TELBEZO.Util.CommonDialogs.AboutForm.UpdateReportBugURL(updateURL, Common.GetInstalledVersion(), Common.GetCompanyName(), Assembly.GetExecutingAssembly());

            // open url in the users browser
            System.Diagnostics.Process.Start(updateURL);
        }
        /// <summary>
        /// Parameterless overload. The event-handler overload of the same name calls it inside a
        /// try/catch.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        private void VideosMenu_Click()
        {
            string url = TELBEZO.Util.CommonDialogs.AboutForm.GetVideosURL(Common.GetInstalledVersion());
            Process.Start(url);
        }

        #region Subroutines

        #region Subroutines - Form Events
        /// <summary>
        /// Runs after the designer layout has been applied, so saved bounds override the designer
        /// values; Refresh then repaints at the new bounds.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ExportForm_Shown(object sender, EventArgs e)
        {
            SetWindowPositionAndSize();
            Refresh();
        }
        /// <summary>
        /// Saves bounds while the form still exists. SaveWindowPositionAndSize already swallows its
        /// own errors, so this catch only sees failures outside that call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        private void ExportForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                SaveWindowPositionAndSize();
            }
            catch (Exception ex)
            {
                Common.UnhandledException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4974), this);
            }
        }
        /// <summary>
        /// Ends the command begun in the constructor, then disposes the license manager. Setting
        /// the field to null makes the check skip disposal if this handler runs again.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        private void ExportForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            Common.EndOfCommand();
            if (LicenseManager != null)
            {
                LicenseManager.Dispose();
                LicenseManager = null;
            }
        }
        #endregion Subroutines - Form Events

        #region Subroutines - Tool Strip Item Events
        /// <summary>
        /// This handler and CheckForLatestInstallerButton_Click both call ShowInstallerAboutForm
        /// and report failures with the same message entry, 5036.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CheckForLatestInstallerMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ShowInstallerAboutForm();
            }
            catch (Exception ex)
            {
                Common.UnhandledException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5036), this);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        private void CheckForLatestInstallerButton_Click(object sender, EventArgs e)
        {
            try
            {
                ShowInstallerAboutForm();
            }
            catch (Exception ex)
            {
                Common.UnhandledException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5036), this);
            }
        }


        /// <summary>
        /// Close raises FormClosing and FormClosed, so bounds are saved and the command is ended
        /// without UserCommand being set.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CancelToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                Common.UnhandledException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5124), this);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        private void UserGuideToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ShowUserGuide();
            }
            catch (Exception ex)
            {
                Common.UnhandledException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5176), this);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        private void HelpToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                ShowUserGuide();
            }
            catch (Exception ex)
            {
                Common.UnhandledException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5176), this);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        private void ChangeOptionsButton_Click(object sender, EventArgs e)
        {
            try
            {
                OptionsToolStripButton_Click();
            }
            catch (Exception ex)
            {
                Common.UnhandledException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5246), this);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        private void ChangeOptionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                OptionsToolStripButton_Click();
            }
            catch (Exception ex)
            {
                Common.UnhandledException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5246), this);
            }
        }
        /// <summary>
        /// LicenseManager is not null here between a successful constructor and its disposal in
        /// FormClosed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        private void ChangeLicensingButton_Click(object sender, EventArgs e)
        {
            try
            {
                LicenseManager.ChangeLicensing();
            }
            catch (Exception ex)
            {
                Common.UnhandledException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5334), this);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        private void SubmitRequestFeatureToolStripMenu_Click(object sender, EventArgs e)
        {
            try
            {
                HelpToolStripMenu_RequestFeatureClick();
            }
            catch (Exception ex)
            {
                Common.UnhandledException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5420), this);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        private void ReportABugMenu_Click(object sender, EventArgs e)
        {
            try
            {
                ReportABug_Click();
            }
            catch (Exception ex)
            {
                Common.UnhandledException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5464), this);
            }
        }
        /// <summary>
        /// Calls the parameterless overload; with no arguments, overload resolution picks that
        /// method rather than this handler.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        private void VideosMenu_Click(object sender, EventArgs e)
        {
            try
            {
                VideosMenu_Click();
            }
            catch (Exception ex)
            {
                Common.UnhandledException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5498), this);
            }
        }
        #endregion Subroutines - Tool Strip Item Events
        #endregion Subroutines


        #region Subroutines - Data Grid View Button Events
        /// <summary>
        /// Does nothing unless Common.IsLicensed accepts the manager. It reads column 0 (Name) of
        /// the first selected row. With no row selected, SelectedRows[0] throws
        /// ArgumentOutOfRangeException, and an empty cell makes Value.ToString() throw. Both go to
        /// Common.UnhandledException and the form stays open. On success it sets UserCommand and
        /// closes through the normal closing handlers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ExtractDescKeySetsButton_Click(object sender, EventArgs e)
        {
            if (!Common.IsLicensed(LicenseManager)) return;
            try
            {
                string selectedDescKeyName;
                selectedDescKeyName = this.DescriptionKeySetsDataGridView.SelectedRows[0].Cells[0].Value.ToString();
                if (selectedDescKeyName != null)
                {
                    UserCommand = Classes.UserCommand.ExtractDescriptionKeySet;
                    Close();
                }
            }
            catch (System.Exception ex)
            {
                Common.UnhandledException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(12226), this);
            }
        }
        /// <summary>
        /// Returns true when the file is absent, or when it exists and the user answers Yes in a
        /// prompt whose text is formatted with the filename. It returns false only for an existing
        /// file and a No answer. For a missing file !fExistingFile is true, and no prompt is shown.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        private bool FileAlreadyExists(string filename)
        {
            bool fExistingFile = System.IO.File.Exists(filename);
            if (fExistingFile)
            {
                string strMessage = string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(12290), filename);

                DialogResult response = MessageBox.Show(strMessage, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(12416), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (response == DialogResult.No)
                    return false;
                else
                    return true;
            }
            else return !fExistingFile;
        }
        #endregion Subroutines - Data Grid View Button Events

        #region Cancel Button Events
        /// <summary>
        /// Wired to the Cancel button. It closes without setting UserCommand, taking the same
        /// closing path as CancelToolStripButton_Click.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DiagnosticsCancelButton_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                Common.UnhandledException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(12458), this);
            }
        }
        #endregion Cancel Button Events

        /// <summary>
        /// Wired to the Video Help toolbar button. Unlike most handlers here it has no try/catch,
        /// so exceptions from Common.ShowTELBEZOSupport leave this method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void TELBEZOSupportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Common.ShowTELBEZOSupport(Util.CommonDialogs.TELBEZOSupportType.survey, this);
        }

        #region Auto Generated Post Merge
        /// <summary>
        /// Disposes the designer container when managed resources are being released, then lets
        /// Form dispose the controls. LicenseManager is disposed separately in
        /// ExportForm_FormClosed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Creates the toolbar, its drop-down menu, the status strip, label, OK and Cancel buttons
        /// and a three-column grid whose third column is hidden. It wires the click handlers and
        /// the Shown, FormClosing and FormClosed events, loads images from the form's resources and
        /// sets a minimum size of 483 by 388. Layout stays suspended until all properties are set,
        /// and BeginInit/EndInit bracket the grid's setup.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        #endregion Auto Generated Post Merge

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DescriptionKeySetExportForm));
            this.MainToolStrip = new System.Windows.Forms.ToolStrip();
            this.HelpToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.UserGuideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.CancelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ChangeLicensingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ChangeOptionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SubmitRequestFeatureToolStripMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ReportABugToolStripMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.CheckForLatestInstallerMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.AboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.HelpToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.CancelToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.ChangeLicensingToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.ChangeOptionsToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.MainStatusStrip = new System.Windows.Forms.StatusStrip();
            this.DescriptionKeySetsLabel = new System.Windows.Forms.Label();
            this.OKButton = new System.Windows.Forms.Button();
            this.CancelButton = new System.Windows.Forms.Button();
            this.DescriptionKeySetsDataGridView = new System.Windows.Forms.DataGridView();
            this.DescriptionKeySetDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PointGroupNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OriginalPointGroupNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PRODUCTSTORECASENUMBERToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.MainToolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DescriptionKeySetsDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // MainToolStrip
            // 
            this.MainToolStrip.BackColor = System.Drawing.Color.White;
            this.MainToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.MainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.HelpToolStripDropDownButton,
            this.toolStripSeparator2,
            this.HelpToolStripButton,
            this.toolStripSeparator6,
            this.CancelToolStripButton,
            this.ChangeLicensingToolStripButton,
            this.PRODUCTSTORECASENUMBERToolStripButton,
            this.ChangeOptionsToolStripButton});
            this.MainToolStrip.Location = new System.Drawing.Point(0, 0);
            this.MainToolStrip.Name = "MainToolStrip";
            this.MainToolStrip.Padding = new System.Windows.Forms.Padding(0);
            this.MainToolStrip.Size = new System.Drawing.Size(467, 43);
            this.MainToolStrip.TabIndex = 11;
            this.MainToolStrip.Text = "MainToolStrip";
            // 
            // HelpToolStripDropDownButton
            // 
            this.HelpToolStripDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.HelpToolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator1,
            this.toolStripSeparator9,
            this.UserGuideToolStripMenuItem,
            this.toolStripSeparator8,
            this.CancelToolStripMenuItem,
            this.ChangeLicensingToolStripMenuItem,
            this.ChangeOptionsToolStripMenuItem,
            this.SubmitRequestFeatureToolStripMenu,
            this.ReportABugToolStripMenu,
            this.CheckForLatestInstallerMenuItem,
            this.toolStripSeparator5,
            this.AboutToolStripMenuItem});
            this.HelpToolStripDropDownButton.Image = ((System.Drawing.Image)(resources.GetObject("%$this.CastleImageResource5561$")));
            this.HelpToolStripDropDownButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.HelpToolStripDropDownButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.HelpToolStripDropDownButton.Name = "HelpToolStripDropDownButton";
            this.HelpToolStripDropDownButton.Padding = new System.Windows.Forms.Padding(2);
            this.HelpToolStripDropDownButton.Size = new System.Drawing.Size(49, 40);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(155, 6);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(155, 6);
            // 
            // UserGuideToolStripMenuItem
            // 
            this.UserGuideToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("%$this.CastleImageResource5562$")));
            this.UserGuideToolStripMenuItem.Name = "UserGuideToolStripMenuItem";
            this.UserGuideToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.UserGuideToolStripMenuItem.Text = "User Guide";
            this.UserGuideToolStripMenuItem.ToolTipText = "View Description Key Names User Guide";
            this.UserGuideToolStripMenuItem.Click += new System.EventHandler(this.ChangeOptionsToolStripMenuItem_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(155, 6);
            // 
            // CancelToolStripMenuItem
            // 
            this.CancelToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("%$this.CastleImageResource5563$")));
            this.CancelToolStripMenuItem.Name = "CancelToolStripMenuItem";
            this.CancelToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.CancelToolStripMenuItem.Text = "Cancel";
            this.CancelToolStripMenuItem.ToolTipText = "Close/Cancel this command";
            this.CancelToolStripMenuItem.Click += new System.EventHandler(this.HelpToolStripButton_Click);
            // 
            // ChangeLicensingToolStripMenuItem
            // 
            this.ChangeLicensingToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("%$this.CastleImageResource5564$")));
            this.ChangeLicensingToolStripMenuItem.Name = "ChangeLicensingToolStripMenuItem";
            this.ChangeLicensingToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.ChangeLicensingToolStripMenuItem.Text = "Licensing";
            this.ChangeLicensingToolStripMenuItem.Click += new System.EventHandler(this.VideosMenu_Click);
            // 
            // ChangeOptionsToolStripMenuItem
            // 
            this.ChangeOptionsToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("%$this.CastleImageResource5565$")));
            this.ChangeOptionsToolStripMenuItem.Name = "ChangeOptionsToolStripMenuItem";
            this.ChangeOptionsToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.ChangeOptionsToolStripMenuItem.Text = "Options";
            this.ChangeOptionsToolStripMenuItem.ToolTipText = "Change Options";
            this.ChangeOptionsToolStripMenuItem.Click += new System.EventHandler(this.CheckForLatestInstallerButton_Click);
            // 
            // SubmitRequestFeatureToolStripMenu
            // 
            this.SubmitRequestFeatureToolStripMenu.Image = ((System.Drawing.Image)(resources.GetObject("%$this.CastleImageResource5566$")));
            this.SubmitRequestFeatureToolStripMenu.Name = "SubmitRequestFeatureToolStripMenu";
            this.SubmitRequestFeatureToolStripMenu.Size = new System.Drawing.Size(158, 22);
            this.SubmitRequestFeatureToolStripMenu.Text = "Request Feature";
            this.SubmitRequestFeatureToolStripMenu.Click += new System.EventHandler(this.SubmitRequestFeatureToolStripMenu_Click);
            // 
            // ReportABugToolStripMenu
            // 
            this.ReportABugToolStripMenu.Image = ((System.Drawing.Image)(resources.GetObject("%$this.CastleImageResource5567$")));
            this.ReportABugToolStripMenu.Name = "ReportABugToolStripMenu";
            this.ReportABugToolStripMenu.Size = new System.Drawing.Size(158, 22);
            this.ReportABugToolStripMenu.Text = "Report a Bug";
            this.ReportABugToolStripMenu.Click += new System.EventHandler(this.ReportABugMenu_Click);
            // 
            // CheckForLatestInstallerMenuItem
            // 
            this.CheckForLatestInstallerMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("%$this.CastleImageResource5568$")));
            this.CheckForLatestInstallerMenuItem.Name = "CheckForLatestInstallerMenuItem";
            this.CheckForLatestInstallerMenuItem.Size = new System.Drawing.Size(158, 22);
            this.CheckForLatestInstallerMenuItem.Text = "Check For Updates";
            this.CheckForLatestInstallerMenuItem.ToolTipText = "Check to see if new version is available for download";
            this.CheckForLatestInstallerMenuItem.Click += new System.EventHandler(this.ChangeLicensingButton_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(155, 6);
            // 
            // AboutToolStripMenuItem
            // 
            this.AboutToolStripMenuItem.Name = "AboutToolStripMenuItem";
            this.AboutToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.AboutToolStripMenuItem.Text = "&About";
            this.AboutToolStripMenuItem.ToolTipText = "License, version, and other software information";
            this.AboutToolStripMenuItem.Click += new System.EventHandler(this.CancelToolStripButton_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 43);
            // 
            // HelpToolStripButton
            // 
            this.HelpToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("%$this.CastleImageResource5569$")));
            this.HelpToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.HelpToolStripButton.Name = "HelpToolStripButton";
            this.HelpToolStripButton.Size = new System.Drawing.Size(69, 40);
            this.HelpToolStripButton.Text = "User Guide";
            this.HelpToolStripButton.ToolTipText = "View Description Key Names User Guide";
            this.HelpToolStripButton.Click += new System.EventHandler(this.ChangeOptionsButton_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 43);
            // 
            // CancelToolStripButton
            // 
            this.CancelToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("%$this.CastleImageResource5570$")));
            this.CancelToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.CancelToolStripButton.Name = "CancelToolStripButton";
            this.CancelToolStripButton.Size = new System.Drawing.Size(52, 40);
            this.CancelToolStripButton.Text = "Cancel";
            this.CancelToolStripButton.ToolTipText = "Close/Cancel this command";
            this.CancelToolStripButton.Click += new System.EventHandler(this.UserGuideToolStripMenuItem_Click);
            // 
            // ChangeLicensingToolStripButton
            // 
            this.ChangeLicensingToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("%$this.CastleImageResource5571$")));
            this.ChangeLicensingToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ChangeLicensingToolStripButton.Name = "ChangeLicensingToolStripButton";
            this.ChangeLicensingToolStripButton.Size = new System.Drawing.Size(62, 40);
            this.ChangeLicensingToolStripButton.Text = "Licensing";
            this.ChangeLicensingToolStripButton.Click += new System.EventHandler(this.VideosMenu_Click);
            // 
            // ChangeOptionsToolStripButton
            // 
            this.ChangeOptionsToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("%$this.CastleImageResource5572$")));
            this.ChangeOptionsToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ChangeOptionsToolStripButton.Name = "ChangeOptionsToolStripButton";
            this.ChangeOptionsToolStripButton.Size = new System.Drawing.Size(60, 40);
            this.ChangeOptionsToolStripButton.Text = "Options";
            this.ChangeOptionsToolStripButton.ToolTipText = "Change Options";
            this.ChangeOptionsToolStripButton.Click += new System.EventHandler(this.CheckForLatestInstallerMenuItem_Click);
            // 
            // MainStatusStrip
            // 
            this.MainStatusStrip.Location = new System.Drawing.Point(0, 327);
            this.MainStatusStrip.Name = "MainStatusStrip";
            this.MainStatusStrip.Size = new System.Drawing.Size(467, 22);
            this.MainStatusStrip.TabIndex = 10;
            this.MainStatusStrip.Text = "MainStatusStrip";
            // 
            // DescriptionKeySetsLabel
            // 
            this.DescriptionKeySetsLabel.AutoSize = true;
            this.DescriptionKeySetsLabel.Location = new System.Drawing.Point(10, 58);
            this.DescriptionKeySetsLabel.Name = "DescriptionKeySetsLabel";
            this.DescriptionKeySetsLabel.Size = new System.Drawing.Size(180, 13);
            this.DescriptionKeySetsLabel.TabIndex = 12;
            this.DescriptionKeySetsLabel.Text = "Description Key Sets Currently In Use";
            // 
            // OKButton
            // 
            this.OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OKButton.Location = new System.Drawing.Point(302, 301);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 14;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.ExtractDescKeySetsButton_Click);
            // 
            // CancelButton
            // 
            this.CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelButton.Location = new System.Drawing.Point(383, 301);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(75, 23);
            this.CancelButton.TabIndex = 15;
            this.CancelButton.Text = "Cancel";
            this.CancelButton.UseVisualStyleBackColor = true;
            this.CancelButton.Click += new System.EventHandler(this.DiagnosticsCancelButton_Click);
            // 
            // DescriptionKeySetsDataGridView
            // 
            this.DescriptionKeySetsDataGridView.AllowUserToAddRows = false;
            this.DescriptionKeySetsDataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DescriptionKeySetsDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DescriptionKeySetsDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DescriptionKeySetDataGridViewTextBoxColumn,
            this.PointGroupNameDataGridViewTextBoxColumn,
            this.OriginalPointGroupNameDataGridViewTextBoxColumn});
            this.DescriptionKeySetsDataGridView.Location = new System.Drawing.Point(10, 76);
            this.DescriptionKeySetsDataGridView.MultiSelect = false;
            this.DescriptionKeySetsDataGridView.Name = "DescriptionKeySetsDataGridView";
            this.DescriptionKeySetsDataGridView.RowHeadersVisible = false;
            this.DescriptionKeySetsDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DescriptionKeySetsDataGridView.Size = new System.Drawing.Size(448, 219);
            this.DescriptionKeySetsDataGridView.TabIndex = 16;
            // 
            // DescriptionKeySetDataGridViewTextBoxColumn
            // 
            this.DescriptionKeySetDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.DescriptionKeySetDataGridViewTextBoxColumn.HeaderText = "Name";
            this.DescriptionKeySetDataGridViewTextBoxColumn.Name = "DescriptionKeySetDataGridViewTextBoxColumn";
            this.DescriptionKeySetDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // PointGroupNameDataGridViewTextBoxColumn
            // 
            this.PointGroupNameDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.PointGroupNameDataGridViewTextBoxColumn.HeaderText = "Full Path (Parent -> Description Key)";
            this.PointGroupNameDataGridViewTextBoxColumn.Name = "PointGroupNameDataGridViewTextBoxColumn";
            this.PointGroupNameDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // OriginalPointGroupNameDataGridViewTextBoxColumn
            // 
            this.OriginalPointGroupNameDataGridViewTextBoxColumn.HeaderText = "OriginalPointGroup";
            this.OriginalPointGroupNameDataGridViewTextBoxColumn.Name = "OriginalPointGroupNameDataGridViewTextBoxColumn";
            this.OriginalPointGroupNameDataGridViewTextBoxColumn.Visible = false;
            // 
            // PRODUCTSTORECASENUMBERToolStripButton
            // 
            this.PRODUCTSTORECASENUMBERToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("%$this.CastleImageResource5573$")));
            this.PRODUCTSTORECASENUMBERToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.PRODUCTSTORECASENUMBERToolStripButton.Name = "PRODUCTSTORECASENUMBERToolStripButton";
            this.PRODUCTSTORECASENUMBERToolStripButton.Size = new System.Drawing.Size(78, 40);
            this.PRODUCTSTORECASENUMBERToolStripButton.Text = "Video Help";
            this.PRODUCTSTORECASENUMBERToolStripButton.Click += new System.EventHandler(this.TELBEZOSupportToolStripMenuItem_Click);
            // 
            // DescriptionKeySetExportForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(467, 349);
            this.Controls.Add(this.DescriptionKeySetsDataGridView);
            this.Controls.Add(this.CancelButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.DescriptionKeySetsLabel);
            this.Controls.Add(this.MainToolStrip);
            this.Controls.Add(this.MainStatusStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(483, 388);
            this.Name = "DescriptionKeySetExportForm";
            this.Text = "Extract Description Key Names";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ExportForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ExportForm_FormClosed);
            this.Shown += new System.EventHandler(this.ExportForm_Shown);
            this.MainToolStrip.ResumeLayout(false);
            this.MainToolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DescriptionKeySetsDataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
