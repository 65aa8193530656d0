/*
 * A Windows Forms dialog that collects an Excel file path and a target figure prefix database,
 * then closes. It does not return a DialogResult. The user's decision is stored in
 * Common.SelectedCommand for code outside the form to act on. The constructor initializes
 * licensing, throwing if that fails, and starts an analytics session. The Shown, FormClosing and
 * FormClosed handlers then restore window placement, save it, end the session and dispose the
 * license manager, in that order over the form's life. AddItemsToControls must be called to fill
 * the database combo box. The Common.CreateFPD entry always comes first in that list, followed by
 * the database names.
 */
using Autodesk.AECC.Interop.Survey;
using TELBEZO.CIM.SurveyTemplateManager.Classes;
using TELBEZO.Client.Shared;
using TELBEZO.Client.Shared.Data;
using TELBEZO.Client.Shared.Utils;
using TELBEZO.Licensing.Client2;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util.DebugTools;
using Infragistics.Win.Misc;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace TELBEZO.CIM.SurveyTemplateManager
{
    /// <summary>
    /// Button handlers either show a short info message or set Common.SelectedCommand and call
    /// Close. FormClosing relies on that value already being set and only overwrites it when it is
    /// still UserCommand.None.
    /// </summary>
    internal class FigurePrefixDatabaseCreatorForm : Form
    {
        #region Fields

        internal List<AeccSurveyFigurePrefixDatabase> m_AllFigurePrefixDatabase;
        /// <summary>
        /// Captured right after InitializeComponent, so it holds the designer size.
        /// LoadAndApplyMainFormUserSettings restores it when remembering the window size is turned
        /// off.
        /// </summary>
        private Size DefaultFormSize;
        /// <summary>
        /// Filled by Common.InitializeLicensing in the constructor and used by the Suite Licensing
        /// menu and btnDoSomething_Click. MainForm_FormClosed disposes it and sets it to null.
        /// </summary>
        private TELBEZO.Licensing.Client2.LicenseManager m_LicenseManager = null;

        #endregion Fields

        #region Constructors

        internal FigurePrefixDatabaseCreatorForm()
        {
            InitializeComponent();

            // Must follow InitializeComponent; before that call the form still has the base Form
            // size rather than the designed one.
            this.DefaultFormSize = this.Size;

            // The Suite Licensing menu item is only shown when Common.AmIFree is false.
            if (Common.AmIFree)
            {
                tsmiSuiteLicensing.Visible = false;
            }
            else
            {
                tsmiSuiteLicensing.Visible = true;
            }

            bool initializationOk = false;
            // Both arguments are passed by ref, so the manager and the success flag are written
            // back by the call.
            Common.InitializeLicensing(ref m_LicenseManager, ref initializationOk);
            if (!initializationOk)
            {
                // Throwing here means the form is never shown and no session is started. Whoever
                // constructs the form must handle this exception.
                throw new Exception("License not found");
            }

            // start tracking sessions with the telbezo analytics server
            Common.StartSession();
        }

        #endregion Constructors

        #region Methods

        // Internal Methods

        internal void AddItemsToControls(List<AeccSurveyFigurePrefixDatabase> surveyFigurePrefixList, bool initialize = true)
        {
            // The items added below are strings: the sentinel Common.CreateFPD and each database
            // Name.
            cmbFigurePrefixDatabase.DisplayMember = "Name";
            // On first fill the sentinel is added and selected before any names. Selecting index 0
            // raises SelectedIndexChanged, which disables the sync and add radio buttons.
            if (initialize)
            {
                cmbFigurePrefixDatabase.Items.Add(Common.CreateFPD);
                cmbFigurePrefixDatabase.SelectedIndex = 0;
                foreach (AeccSurveyFigurePrefixDatabase figPrefixDatabase in surveyFigurePrefixList)
                {
                    // Names already in the list are skipped, so each distinct name appears once
                    // even if the input list repeats a name.
                    if (!cmbFigurePrefixDatabase.Items.Contains(figPrefixDatabase.Name)) cmbFigurePrefixDatabase.Items.Add(figPrefixDatabase.Name);
                }
            }
            else
            {
                // Refresh path. It requires an item to be selected, because
                // SelectedItem.ToString() is called on it. The text is saved first because
                // Items.Clear below drops the selection.
                string text = cmbFigurePrefixDatabase.SelectedItem.ToString();
                cmbFigurePrefixDatabase.Items.Clear();
                cmbFigurePrefixDatabase.Items.Add(Common.CreateFPD);
                foreach (AeccSurveyFigurePrefixDatabase figPrefixDatabase in surveyFigurePrefixList)
                {
                    if (!cmbFigurePrefixDatabase.Items.Contains(figPrefixDatabase.Name)) cmbFigurePrefixDatabase.Items.Add(figPrefixDatabase.Name);
                }
                // Keeps the previous choice if that name survived the refresh. Otherwise it falls
                // back to the sentinel entry at index 0.
                if (cmbFigurePrefixDatabase.Items.Contains(text))
                {
                    cmbFigurePrefixDatabase.SelectedItem = text;
                }
                else
                {
                    cmbFigurePrefixDatabase.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Disabling shows the wait cursor and enabling restores the default cursor. Cursor
        /// failures are swallowed so the enable/disable step still runs.
        /// </summary>
        internal void EnableControls(bool nowEnabled)
        {
            try
            {
                if (!nowEnabled)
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
                // ignore any errors and just don't set the cursor
            }

            // Only the form's direct children are toggled. Controls inside groupBox1 follow their
            // parent's Enabled state through normal Windows Forms behavior. A failure on one
            // control does not stop the rest.
            foreach (Control c in this.Controls)
            {
                try
                {
                    c.Enabled = nowEnabled;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Returns the raw text box contents without validation; only btnOk_Click checks that the
        /// file is present and exists.
        /// </summary>
        internal string GetFilePath()
        {
            return txtExcelFile.Text;
        }

        // Private Methods

        private void btnAddToDescriptionKeySet_Click(object sender, EventArgs e)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                // This handler and the other two info buttons only display an explanation of an
                // editing option. They change no state.
                sb.AppendLine("This will add codes and check for duplicates, but will not edit or delete existing codes.");
                MessageBox.Show(sb.ToString(), "Figure Prefix Database Editing - Option", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception err)
            {
                Common.ShowException(err, "Displaying Add to Figure Prefix Database info", this);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // SelectedCommand is set before Close so FormClosing, which only replaces
                // UserCommand.None, keeps ExitDescriptionKeySet.
                Common.SelectedCommand = UserCommand.ExitDescriptionKeySet;
                this.Close();
            }
            catch (Exception err)
            {
                Common.ShowException(err, "Closing Form", this);
            }
        }

        private void brnBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog opd = new OpenFileDialog();
                opd.Title = "Open Spreadsheet";
                opd.DefaultExt = "Microsoft Excel 97-2003 Workbook (*.xlsx)|*.xlsx";
                // Two filter entries are offered, and the .xlsx entry is listed first, so it is
                // the one initially selected.
                opd.Filter = "Microsoft Excel 97-2003 Workbook (*.xlsx)|*.xlsx|Microsoft Excel Workbook (*xls)|*.xls";
                try
                {
                     // Starts the dialog in the drawing's folder when that path can be obtained.
                     // Any failure is ignored and the dialog opens at its default location.
                     opd.InitialDirectory = Commands.GetDrawingPath();
                }
                catch { }
                DialogResult dr = opd.ShowDialog(this);

                // Cancelling the dialog leaves the existing text box value unchanged.
                if (dr == DialogResult.OK)
                {
                    txtExcelFile.Text = opd.FileName;
                }
            }
            catch (Exception err)
            {
                Common.ShowException(err, "Selected description Key Set Spreadsheet", this);
            }
        }

        private void btnDoSomething_Click(object sender, EventArgs e)
        {
            if (!Common.LicenseIsStillValid(m_LicenseManager))
            {
                return;
            }
        }

        /// <summary>
        /// Validation runs in order: the path must be non-empty, then the file must exist. Either
        /// failure warns and keeps the form open. After that, choosing an existing database records
        /// ModifyDescriptionKeySet. Choosing the sentinel records NewDescriptionKeySet, unless a
        /// database named after the file already exists.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(txtExcelFile.Text))
                {
                    MessageBox.Show("Select the file for Figure Prefix Database.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else if (!File.Exists(txtExcelFile.Text))
                {
                    string message = string.Format("File {0} does not exist.", txtExcelFile.Text);
                    MessageBox.Show(message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // This works because the combo box is DropDownList, so Text always equals the
                // selected item's text.
                if (!cmbFigurePrefixDatabase.Text.Equals(Common.CreateFPD))
                {
                    Common.SelectedCommand = UserCommand.ModifyDescriptionKeySet;
                    this.Close();
                    return;
                }
                else
                {
                    if (cmbFigurePrefixDatabase.Text.Equals(Common.CreateFPD))
                    {
                        // The new database name is the file name without folder or extension. For
                        // example, C:\Data\Roads.xlsx gives Roads.
                        string FdbName = Path.GetFileNameWithoutExtension(txtExcelFile.Text);
                        bool exists = FigurePrefixDatabaseFunctions.FigurePrefixDatabaseExists(FdbName);
                        // A name clash keeps the form open so the user can pick another file or
                        // choose to modify the existing database instead.
                        if (exists)
                        {
                            string message = string.Format("Figure Prefix Database {0} already exists in drawing.", FdbName);
                            MessageBox.Show(message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        else
                        {
                            Common.SelectedCommand = UserCommand.NewDescriptionKeySet;
                            this.Close();
                            return;
                        }
                    }
                    else
                    {
                        Common.SelectedCommand = UserCommand.ModifyDescriptionKeySet;
                        this.Close();
                        return;
                    }
                }
            }
            catch (Exception err)
            {
                Common.ShowException(err, "Creating/Editing Description Key Set", this);
            }

        }

        private void btnOpenSampleExcel_Click(object sender, EventArgs e)
        {
            try
            {
                // Nothing is extracted inside this form. It only closes with ExtractEmptyTemplate
                // recorded in Common.SelectedCommand.
                Common.SelectedCommand = UserCommand.ExtractEmptyTemplate;
                this.Close();

            }
            catch (Exception err)
            {
                Common.ShowException(err, "Creating Figure Prefix Database Excel Template", this);
            }
        }

        private void btnPointStylesAndLabels_Click(object sender, EventArgs e)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("This will create new Survey Figure styles in the Excel file but not found in the drawing/template");
                MessageBox.Show(sb.ToString(), "Figure Prefix Database Creation\\Editing - Option", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception err)
            {
                Common.ShowException(err, "Displaying Survey Figure Styles info", this);
            }
        }

        private void btnSynDescriptionKeyset_Click(object sender, EventArgs e)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("This will add new codes, update existing codes and delete codes not found in the Excel file.");
                MessageBox.Show(sb.ToString(), "Figure Prefix Database Editing - Option", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception err)
            {
                Common.ShowException(err, "Displaying sync to Figure Prefix Database info", this);
            }
        }

        private void cmbDesKetSet_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The sync and add options only apply to an existing database, so they are
                // disabled while the sentinel create entry is selected. chkIncludeNewStyles is not
                // affected.
                if (cmbFigurePrefixDatabase.SelectedItem.Equals(Common.CreateFPD))
                {
                    rbSyncFigurePrefix.Enabled = false;
                    rbAddToFigurePrefix.Enabled = false;
                }
                else
                {
                    rbSyncFigurePrefix.Enabled = true;
                    rbAddToFigurePrefix.Enabled = true;
                }
            }
            catch (Exception err)
            {
                Common.ShowException(err, "Description Key Set Selection change", this);
            }
        }

        private void Help()
        {
            try
            {
                // Get the help file
                OpenHelpDocumentationData data = new OpenHelpDocumentationData();
                // The help lookup is rooted at the folder containing the executing assembly,
                // together with Common.ToolId.
                data.ProductDataFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                data.CurrentToolId = Common.ToolId;
                HelpDocumentationUtils.OpenHelpDocumentation(data);
            }
            catch (Exception err)
            {
                Common.ShowException(err, "showing the help for this application", this);
            }
        }

        private void HelpAbout()
        {
            // Both URLs come from Common.ProductData and are passed to the About form along with
            // version and AutoCAD details.
            string buyNowUrl = Common.ProductData.GetBuyNowUrl();
            string downloadUrl = Common.ProductData.GetLatestInstallerDownloadUrl();

            AboutFormData data = new AboutFormData(
                Common.GetApplicationDisplayName(),
                Common.ApplicationDescription,
                Common.Version,
                Common.AutoCADVersionBuild,
                Common.AutoCADLanguage,
                Assembly.GetExecutingAssembly(),
                downloadUrl,
                buyNowUrl,
                "mailto://RevitWishList@vendor.example", "mailto://ReportBugRevit@vendor.example",
                Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));

            AboutForm about = new AboutForm(data);
            about.ShowDialog(this);
        }

        private void LoadAndApplyMainFormUserSettings()
        {
            try
            {

                // When remembering is on, the saved position is checked for visibility before use.
                // When it is off, the form always opens at (200, 200) with its designer size.
                if (UserSettings.Default.RememberLastFigurePrefixDatabaseCreatorFormWindowSizeAndPosition)
                {
                    // load the settings and apply them
                    // Validate so the user can see the window in the screen
                    int screenCount = Screen.AllScreens.Length;
                    // This check is only made with a single monitor, and only on X. For example,
                    // on a 1920-wide working area a saved X of 2500 is off the right edge and is
                    // reset. A saved X of -600 with width 559 gives -41, which is below 0, so it
                    // is also reset.
                    if (screenCount == 1 && Screen.PrimaryScreen != null && (
                         UserSettings.Default.FigurePrefixDatabaseCreatorFormWindowPosition.X > Screen.PrimaryScreen.WorkingArea.Width
                        || UserSettings.Default.FigurePrefixDatabaseCreatorFormWindowPosition.X + UserSettings.Default.FigurePrefixDatabaseCreatorFormWindowSize.Width < 0))
                    {
                        // force the form back into the display area since there is only one monitor and he form would
                        // be out of the the current display
                        this.Location = new System.Drawing.Point(200, 200);
                    }
                    else
                    {
                        // A zero position or zero size is treated as never saved, so the designer
                        // values are kept for that setting.
                        if (UserSettings.Default.FigurePrefixDatabaseCreatorFormWindowPosition.X != 0 ||
                            UserSettings.Default.FigurePrefixDatabaseCreatorFormWindowPosition.Y != 0)
                            this.Location = UserSettings.Default.FigurePrefixDatabaseCreatorFormWindowPosition;
                        if (UserSettings.Default.FigurePrefixDatabaseCreatorFormWindowSize.Width != 0 ||
                            UserSettings.Default.FigurePrefixDatabaseCreatorFormWindowSize.Height != 0)
                            this.Size = UserSettings.Default.FigurePrefixDatabaseCreatorFormWindowSize;
                    }
                }
                else
                {
                    this.Location = new System.Drawing.Point(200, 200);
                    this.Size = this.DefaultFormSize;
                }
            }
            catch
            {
                // ignore any problems with loading/applying the window settings
            }
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // finish tracking the sessions
            Common.EndSession();

            // Setting the field to null after disposal prevents a second Dispose and signals that
            // licensing is gone.
            if (m_LicenseManager != null)
            {
                m_LicenseManager.Dispose();
                m_LicenseManager = null;
            }
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Covers closing through the title bar or Alt+F4, where no button handler has set
                // a command.
                if (Common.SelectedCommand == UserCommand.None)
                {
                    // just in case the user closes the window without pressing the OK/Cancel button
                    Common.SelectedCommand = UserCommand.ExitDescriptionKeySet;
                }

                // Settings are saved on every close, whichever command was chosen.
                this.SaveMainFormUserSettings();

            }
            catch (Exception err)
            {
                Common.ShowException(err, "shutting down the main window", this);
            }
        }

        /// <summary>
        /// Settings are applied once the form is first shown, so the saved location and size
        /// override the designer placement. Refresh repaints after the move or resize.
        /// </summary>
        private void MainForm_Shown(object sender, EventArgs e)
        {
            this.LoadAndApplyMainFormUserSettings();
            this.Refresh();
        }

        private void requestFeatureToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.RequestFeature();
            }
            catch (Exception err)
            {
                Common.ShowException(err, "requesting a feature", this);
            }
        }

        private void reportBugToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.ReportBug();
            }
            catch (Exception err)
            {
                Common.ShowException(err, "reporting a bug", this);
            }
        }

        private void RequestFeature()
        {
            Common.ContactSupport(TELBEZOSupportType.Feature, this);
        }

        private void ReportBug()
        {
            Common.ContactSupport(TELBEZOSupportType.Bug, this);
        }

        private void SaveMainFormUserSettings()
        {
            try
            {
                // A minimized or maximized form keeps the previously saved values, so a later
                // restore does not reuse odd bounds.
                if (this.WindowState == FormWindowState.Normal)
                {
                    // only save the form's window size/position if it is in the normal state (don't save if minimized or maximized)

                    UserSettings.Default.FigurePrefixDatabaseCreatorFormWindowPosition = this.Location;
                    UserSettings.Default.FigurePrefixDatabaseCreatorFormWindowSize = this.Size;
                    UserSettings.Default.Save();
                }
            }
            catch
            {
                // ignore any problems with saving the window settings
            }
        }

        private void ShowOptions()
        {

            try
            {
                // The dialog starts with the current remember flag. The setting is only changed
                // and saved when the user confirms with OK.
                OptionsForm optionsFrom = new OptionsForm(UserSettings.Default.RememberLastFigurePrefixDatabaseCreatorFormWindowSizeAndPosition);
                if (optionsFrom.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    UserSettings.Default.RememberLastFigurePrefixDatabaseCreatorFormWindowSizeAndPosition =
                        optionsFrom.RememberLastWindowSizeAndPositiion;

                    UserSettings.Default.Save();
                }
            }
            catch (Exception err)
            {
                Common.ShowException(err, "showing the options for this application", this);
            }
        }

        /// <summary>
        /// Opening the videos page is tried first with shell execute. If that throws, it is retried
        /// once without shell execute. A second failure propagates to the caller, which reports it
        /// through Common.ShowException.
        /// </summary>
        private void ShowVideos()
        {
            string url = AboutForm.GetVideosURL(Common.GetApplicationDisplayName());
            ProcessStartInfo sInfo = new ProcessStartInfo(url) { UseShellExecute = true };
            try
            {
                Process.Start(sInfo);
            }
            catch
            {
                sInfo.UseShellExecute = false;
                Process.Start(sInfo);
            }
        }

        private void tsbAbout_Click(object sender, EventArgs e)
        {
            try
            {
                this.HelpAbout();
            }
            catch (Exception err)
            {
                Common.ShowException(err, "getting information about this application", this);
            }
        }
                     
        private void tsbHelp_Click(object sender, EventArgs e)
        {
            try
            {
                this.Help();
            }
            catch (Exception err)
            {
                Common.ShowException(err, "getting help for this application", this);
            }
        }

        private void tsbOptions_Click(object sender, EventArgs e)
        {
            try
            {
                this.ShowOptions();
            }
            catch (Exception err)
            {
                Common.ShowException(err, "accessing the options for this application", this);
            }
        }

        private void tsmiAbout_Click(object sender, EventArgs e)
        {
            try
            {
                this.HelpAbout();
            }
            catch (Exception err)
            {
                Common.ShowException(err, "getting information about this application", this);
            }
        }

        private void tsmiExit_Click(object sender, EventArgs e)
        {
            try
            {
                Common.SelectedCommand = UserCommand.ExitDescriptionKeySet;
                this.Close();
            }
            catch (Exception err)
            {
                Common.ShowException(err, "exiting this application", this);
            }
        }

        private void tsmiHelp_Click(object sender, EventArgs e)
        {
            try
            {
                this.Help();
            }
            catch (Exception err)
            {
                Common.ShowException(err, "getting help for this application", this);
            }
        }

        private void tsmiOptions_Click(object sender, EventArgs e)
        {
            try
            {
                this.ShowOptions();
            }
            catch (Exception err)
            {
                Common.ShowException(err, "accessing the options for this application", this);
            }
        }

        private void tsmiSuiteLicensing_Click(object sender, EventArgs e)
        {
            try
            {
                // Uses the manager created in the constructor; after FormClosed the field is null.
                m_LicenseManager.ChangeLicensing();
            }
            catch (Exception err)
            {
                Common.ShowException(err, "accessing the suite licensing information", this);
            }
        }

        private void tsbSupport_Click(object sender, EventArgs e)
        {
            Common.ContactSupport(TELBEZOSupportType.Support, this);
        }

        private void tsbVideos_Click(object sender, EventArgs e)
        {
            try
            {
                this.ShowVideos();
            }
            catch (Exception err)
            {
                Common.ShowException(err, "showing videos", this);
            }
        }

        #endregion Methods

        #region Windows Form Designer generated code

        public ToolStrip toolStrip1;
        private ToolStripDropDownButton tsBtnMenu;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripMenuItem tsmiAbout;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripMenuItem tsmiExit;
        private ToolStripSeparator toolStripSeparator;
        private ToolStripButton tsbHelp;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem tsmiHelp;
        private ToolStripButton tsbAbout;
        private ToolStripMenuItem tsmiOptions;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripButton tsbOptions;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem tsmiSuiteLicensing;
        private ToolStripMenuItem requestFeatureToolStripMenuItem;
        private ToolStripMenuItem reportBugToolStripMenuItem;
        private ToolStripMenuItem tsmiVideos;
        private ToolStripButton tsbVideos;
        private Label label1;
        private Label label2;
        /// <summary>
        /// Internal so other classes in the assembly can read the selected database name after the
        /// form closes.
        /// </summary>
        internal ComboBox cmbFigurePrefixDatabase;
        /// <summary>
        /// Internal like the next two controls, so the chosen sync/add option and the new-styles
        /// flag can be read outside the form. Sync is checked by default in the designer.
        /// </summary>
        internal RadioButton rbSyncFigurePrefix;
        internal RadioButton rbAddToFigurePrefix;
        internal CheckBox chkIncludeNewStyles;
        private TextBox txtExcelFile;
        private Button brnBrowse;
        private Button btnOk;
        private Button btnCancel;
        private GroupBox groupBox1;
        private Button btnAddToDescriptionKeySet;
        private Button btnSynDescriptionKeyset;
        private UltraGridBagLayoutManager ultraGridBagLayoutManager1;
        private Button btnPointStylesAndLabels;
        private Button btnOpenSampleExcel;
        public StatusStrip statusStrip1;
        private ToolStripButton tsbSupport;

        /// <summary>
        /// Holds ultraGridBagLayoutManager1, which is created with this container. Dispose releases
        /// it when the form is disposed.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Disposes the designer container only when called with disposing true, then lets Form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the toolbar, drop-down menu and main controls, and wires their click handlers.
        /// tsmiVideos and tsbVideos both route to tsbVideos_Click. The form's FormClosing,
        /// FormClosed and Shown events are hooked last. Layout is suspended during setup and
        /// resumed at the end so controls are positioned once.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FigurePrefixDatabaseCreatorForm));
            this.toolStrip1 = new ToolStrip();
            this.tsBtnMenu = new ToolStripDropDownButton();
            this.toolStripSeparator8 = new ToolStripSeparator();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.tsmiOptions = new ToolStripMenuItem();
            this.toolStripMenuItem1 = new ToolStripSeparator();
            this.tsmiHelp = new ToolStripMenuItem();
            this.tsmiVideos = new ToolStripMenuItem();
            this.tsmiAbout = new ToolStripMenuItem();
            this.requestFeatureToolStripMenuItem = new ToolStripMenuItem();
            this.reportBugToolStripMenuItem = new ToolStripMenuItem();
            this.tsmiSuiteLicensing = new ToolStripMenuItem();
            this.toolStripSeparator9 = new ToolStripSeparator();
            this.tsmiExit = new ToolStripMenuItem();
            this.toolStripSeparator = new ToolStripSeparator();
            this.tsbOptions = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.tsbHelp = new ToolStripButton();
            this.tsbVideos = new ToolStripButton();
            this.tsbSupport = new ToolStripButton();
            this.tsbAbout = new ToolStripButton();
            this.label1 = new Label();
            this.label2 = new Label();
            this.cmbFigurePrefixDatabase = new ComboBox();
            this.rbSyncFigurePrefix = new RadioButton();
            this.rbAddToFigurePrefix = new RadioButton();
            this.chkIncludeNewStyles = new CheckBox();
            this.txtExcelFile = new TextBox();
            this.brnBrowse = new Button();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.groupBox1 = new GroupBox();
            this.btnPointStylesAndLabels = new Button();
            this.btnAddToDescriptionKeySet = new Button();
            this.btnSynDescriptionKeyset = new Button();
            this.ultraGridBagLayoutManager1 = new UltraGridBagLayoutManager(this.components);
            this.btnOpenSampleExcel = new Button();
            this.statusStrip1 = new StatusStrip();
            this.toolStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)(this.ultraGridBagLayoutManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = Color.White;
            this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
                this.tsBtnMenu,
                this.toolStripSeparator,
                this.tsbOptions,
                this.toolStripSeparator1,
                this.tsbHelp,
                this.tsbVideos,
                this.tsbSupport,
                this.tsbAbout});
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Padding = new Padding(0);
            this.toolStrip1.Size = new Size(543, 43);
            this.toolStrip1.TabIndex = 11;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsBtnMenu
            // 
            this.tsBtnMenu.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsBtnMenu.DropDownItems.AddRange(new ToolStripItem[] {
                this.toolStripSeparator8,
                this.toolStripSeparator3,
                this.tsmiOptions,
                this.toolStripMenuItem1,
                this.tsmiHelp,
                this.tsmiVideos,
                this.tsmiAbout,
                this.requestFeatureToolStripMenuItem,
                this.reportBugToolStripMenuItem,
                this.tsmiSuiteLicensing,
                this.toolStripSeparator9,
                this.tsmiExit});
            this.tsBtnMenu.Image = ((Image)(resources.GetObject("tsBtnMenu.Image")));
            this.tsBtnMenu.ImageScaling = ToolStripItemImageScaling.None;
            this.tsBtnMenu.ImageTransparentColor = Color.Transparent;
            this.tsBtnMenu.Name = "tsBtnMenu";
            this.tsBtnMenu.Padding = new Padding(2);
            this.tsBtnMenu.Size = new Size(49, 40);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new Size(155, 6);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new Size(155, 6);
            // 
            // tsmiOptions
            // 
            this.tsmiOptions.Image = ((Image)(resources.GetObject("tsmiOptions.Image")));
            this.tsmiOptions.Name = "tsmiOptions";
            this.tsmiOptions.Size = new Size(158, 22);
            this.tsmiOptions.Text = "Options";
            this.tsmiOptions.ToolTipText = "Allows customizing the settings used by this add-in.";
            this.tsmiOptions.Click += new EventHandler(this.tsmiOptions_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new Size(155, 6);
            // 
            // tsmiHelp
            // 
            this.tsmiHelp.Image = ((Image)(resources.GetObject("tsmiHelp.Image")));
            this.tsmiHelp.Name = "tsmiHelp";
            this.tsmiHelp.Size = new Size(158, 22);
            this.tsmiHelp.Text = "Help";
            this.tsmiHelp.ToolTipText = "Displays the user guide for this add-in.";
            this.tsmiHelp.Click += new EventHandler(this.tsmiHelp_Click);
            // 
            // tsmiVideos
            // 
            this.tsmiVideos.Image = ((Image)(resources.GetObject("tsmiVideos.Image")));
            this.tsmiVideos.Name = "tsmiVideos";
            this.tsmiVideos.Size = new Size(158, 22);
            this.tsmiVideos.Text = "Videos";
            this.tsmiVideos.Click += new EventHandler(this.tsbVideos_Click);
            // 
            // tsmiAbout
            // 
            this.tsmiAbout.Image = ((Image)(resources.GetObject("tsmiAbout.Image")));
            this.tsmiAbout.Name = "tsmiAbout";
            this.tsmiAbout.Size = new Size(158, 22);
            this.tsmiAbout.Text = "About";
            this.tsmiAbout.ToolTipText = "About this add-in.";
            this.tsmiAbout.Click += new EventHandler(this.tsmiAbout_Click);
            // 
            // requestFeatureToolStripMenuItem
            // 
            this.requestFeatureToolStripMenuItem.Image = ((Image)(resources.GetObject("requestFeatureToolStripMenuItem.Image")));
            this.requestFeatureToolStripMenuItem.Name = "requestFeatureToolStripMenuItem";
            this.requestFeatureToolStripMenuItem.Size = new Size(158, 22);
            this.requestFeatureToolStripMenuItem.Text = "Request Feature";
            this.requestFeatureToolStripMenuItem.Click += new EventHandler(this.requestFeatureToolStripMenuItem_Click);
            // 
            // reportBugToolStripMenuItem
            // 
            this.reportBugToolStripMenuItem.Image = ((Image)(resources.GetObject("reportBugToolStripMenuItem.Image")));
            this.reportBugToolStripMenuItem.Name = "reportBugToolStripMenuItem";
            this.reportBugToolStripMenuItem.Size = new Size(158, 22);
            this.reportBugToolStripMenuItem.Text = "Report Bug";
            this.reportBugToolStripMenuItem.Click += new EventHandler(this.reportBugToolStripMenuItem_Click);
            // 
            // tsmiSuiteLicensing
            // 
            this.tsmiSuiteLicensing.Image = ((Image)(resources.GetObject("tsmiSuiteLicensing.Image")));
            this.tsmiSuiteLicensing.Name = "tsmiSuiteLicensing";
            this.tsmiSuiteLicensing.Size = new Size(158, 22);
            this.tsmiSuiteLicensing.Text = "Suite Licensing";
            this.tsmiSuiteLicensing.ToolTipText = "View or change the licensing for this suite, including borrowing floating licenses.";
            this.tsmiSuiteLicensing.Click += new EventHandler(this.tsmiSuiteLicensing_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new Size(155, 6);
            // 
            // tsmiExit
            // 
            this.tsmiExit.Name = "tsmiExit";
            this.tsmiExit.Size = new Size(158, 22);
            this.tsmiExit.Text = "Exit";
            this.tsmiExit.ToolTipText = "Closes this add-in.";
            this.tsmiExit.Click += new EventHandler(this.tsmiExit_Click);
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            this.toolStripSeparator.Size = new Size(6, 43);
            // 
            // tsbOptions
            // 
            this.tsbOptions.Image = ((Image)(resources.GetObject("tsbOptions.Image")));
            this.tsbOptions.ImageTransparentColor = Color.Magenta;
            this.tsbOptions.Name = "tsbOptions";
            this.tsbOptions.Size = new Size(69, 40);
            this.tsbOptions.Text = "Options";
            this.tsbOptions.ToolTipText = "Allows customizing the settings used by this add-in.";
            this.tsbOptions.Click += new EventHandler(this.tsbOptions_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 43);
            // 
            // tsbHelp
            // 
            this.tsbHelp.Image = ((Image)(resources.GetObject("tsbHelp.Image")));
            this.tsbHelp.ImageTransparentColor = Color.Magenta;
            this.tsbHelp.Name = "tsbHelp";
            this.tsbHelp.Size = new Size(52, 40);
            this.tsbHelp.Text = "Help";
            this.tsbHelp.ToolTipText = "Displays the user guide for this add-in.";
            this.tsbHelp.Click += new EventHandler(this.tsbHelp_Click);
            // 
            // tsbVideos
            // 
            this.tsbVideos.Image = ((Image)(resources.GetObject("tsbVideos.Image")));
            this.tsbVideos.ImageTransparentColor = Color.Magenta;
            this.tsbVideos.Name = "tsbVideos";
            this.tsbVideos.Size = new Size(62, 40);
            this.tsbVideos.Text = "Videos";
            this.tsbVideos.Click += new EventHandler(this.tsbVideos_Click);
            // 
            // tsbSupport
            // 
            this.tsbSupport.Image = ((Image)(resources.GetObject("tsbSupport.Image")));
            this.tsbSupport.ImageTransparentColor = Color.Magenta;
            this.tsbSupport.Name = "tsbSupport";
            this.tsbSupport.Size = new Size(78, 40);
            this.tsbSupport.Text = "Support...";
            this.tsbSupport.Click += new EventHandler(this.tsbSupport_Click);
            // 
            // tsbAbout
            // 
            this.tsbAbout.Image = ((Image)(resources.GetObject("tsbAbout.Image")));
            this.tsbAbout.ImageTransparentColor = Color.Magenta;
            this.tsbAbout.Name = "tsbAbout";
            this.tsbAbout.Size = new Size(60, 40);
            this.tsbAbout.Text = "About";
            this.tsbAbout.ToolTipText = "About this add-in.";
            this.tsbAbout.Click += new EventHandler(this.tsbAbout_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(3, 57);
            this.label1.Name = "label1";
            this.label1.Size = new Size(55, 13);
            this.label1.TabIndex = 12;
            this.label1.Text = "Excel File:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(3, 85);
            this.label2.Name = "label2";
            this.label2.Size = new Size(117, 13);
            this.label2.TabIndex = 13;
            this.label2.Text = "Figure Prefix Database:";
            // 
            // cmbFigurePrefixDatabase
            // 
            this.cmbFigurePrefixDatabase.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.cmbFigurePrefixDatabase.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbFigurePrefixDatabase.FormattingEnabled = true;
            this.cmbFigurePrefixDatabase.Location = new Point(123, 82);
            this.cmbFigurePrefixDatabase.Name = "cmbFigurePrefixDatabase";
            this.cmbFigurePrefixDatabase.Size = new Size(349, 21);
            this.cmbFigurePrefixDatabase.TabIndex = 14;
            this.cmbFigurePrefixDatabase.SelectedIndexChanged += new EventHandler(this.cmbDesKetSet_SelectedIndexChanged);
            // 
            // rbSyncFigurePrefix
            // 
            this.rbSyncFigurePrefix.AutoSize = true;
            this.rbSyncFigurePrefix.Checked = true;
            this.rbSyncFigurePrefix.Location = new Point(9, 22);
            this.rbSyncFigurePrefix.Name = "rbSyncFigurePrefix";
            this.rbSyncFigurePrefix.Size = new Size(159, 17);
            this.rbSyncFigurePrefix.TabIndex = 15;
            this.rbSyncFigurePrefix.TabStop = true;
            this.rbSyncFigurePrefix.Text = "Sync Figure Prefix Database";
            this.rbSyncFigurePrefix.UseVisualStyleBackColor = true;
            // 
            // rbAddToFigurePrefix
            // 
            this.rbAddToFigurePrefix.AutoSize = true;
            this.rbAddToFigurePrefix.Location = new Point(9, 42);
            this.rbAddToFigurePrefix.Name = "rbAddToFigurePrefix";
            this.rbAddToFigurePrefix.Size = new Size(166, 17);
            this.rbAddToFigurePrefix.TabIndex = 16;
            this.rbAddToFigurePrefix.Text = "Add to Figure Prefix Database";
            this.rbAddToFigurePrefix.UseVisualStyleBackColor = true;
            // 
            // chkIncludeNewStyles
            // 
            this.chkIncludeNewStyles.AutoSize = true;
            this.chkIncludeNewStyles.Location = new Point(6, 65);
            this.chkIncludeNewStyles.Name = "chkIncludeNewStyles";
            this.chkIncludeNewStyles.Size = new Size(202, 17);
            this.chkIncludeNewStyles.TabIndex = 17;
            this.chkIncludeNewStyles.Text = "Create new Survey Figure Line Styles";
            this.chkIncludeNewStyles.UseVisualStyleBackColor = true;
            // 
            // txtExcelFile
            // 
            this.txtExcelFile.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.txtExcelFile.Location = new Point(123, 54);
            this.txtExcelFile.Name = "txtExcelFile";
            this.txtExcelFile.Size = new Size(349, 20);
            this.txtExcelFile.TabIndex = 18;
            // 
            // brnBrowse
            // 
            this.brnBrowse.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.brnBrowse.Location = new Point(478, 52);
            this.brnBrowse.Name = "brnBrowse";
            this.brnBrowse.Size = new Size(59, 23);
            this.brnBrowse.TabIndex = 19;
            this.brnBrowse.Text = "Browse";
            this.brnBrowse.UseVisualStyleBackColor = true;
            this.brnBrowse.Click += new EventHandler(this.brnBrowse_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnOk.Location = new Point(381, 204);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.TabIndex = 20;
            this.btnOk.Text = "Next";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnCancel.Location = new Point(462, 204);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 21;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnPointStylesAndLabels);
            this.groupBox1.Controls.Add(this.btnAddToDescriptionKeySet);
            this.groupBox1.Controls.Add(this.btnSynDescriptionKeyset);
            this.groupBox1.Controls.Add(this.rbAddToFigurePrefix);
            this.groupBox1.Controls.Add(this.rbSyncFigurePrefix);
            this.groupBox1.Controls.Add(this.chkIncludeNewStyles);
            this.groupBox1.Location = new Point(3, 110);
            this.groupBox1.MinimumSize = new Size(382, 91);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(382, 91);
            this.groupBox1.TabIndex = 23;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Editing Options";
            // 
            // btnPointStylesAndLabels
            // 
            this.btnPointStylesAndLabels.FlatAppearance.BorderSize = 0;
            this.btnPointStylesAndLabels.FlatStyle = FlatStyle.Flat;
            this.btnPointStylesAndLabels.Image = ((Image)(resources.GetObject("btnPointStylesAndLabels.Image")));
            this.btnPointStylesAndLabels.Location = new Point(214, 65);
            this.btnPointStylesAndLabels.Name = "btnPointStylesAndLabels";
            this.btnPointStylesAndLabels.Size = new Size(26, 17);
            this.btnPointStylesAndLabels.TabIndex = 20;
            this.btnPointStylesAndLabels.UseVisualStyleBackColor = true;
            this.btnPointStylesAndLabels.Click += new EventHandler(this.btnPointStylesAndLabels_Click);
            // 
            // btnAddToDescriptionKeySet
            // 
            this.btnAddToDescriptionKeySet.FlatAppearance.BorderSize = 0;
            this.btnAddToDescriptionKeySet.FlatStyle = FlatStyle.Flat;
            this.btnAddToDescriptionKeySet.Image = ((Image)(resources.GetObject("btnAddToDescriptionKeySet.Image")));
            this.btnAddToDescriptionKeySet.Location = new Point(187, 45);
            this.btnAddToDescriptionKeySet.Name = "btnAddToDescriptionKeySet";
            this.btnAddToDescriptionKeySet.Size = new Size(26, 17);
            this.btnAddToDescriptionKeySet.TabIndex = 19;
            this.btnAddToDescriptionKeySet.UseVisualStyleBackColor = true;
            this.btnAddToDescriptionKeySet.Click += new EventHandler(this.btnAddToDescriptionKeySet_Click);
            // 
            // btnSynDescriptionKeyset
            // 
            this.btnSynDescriptionKeyset.FlatAppearance.BorderSize = 0;
            this.btnSynDescriptionKeyset.FlatStyle = FlatStyle.Flat;
            this.btnSynDescriptionKeyset.Image = ((Image)(resources.GetObject("btnSynDescriptionKeyset.Image")));
            this.btnSynDescriptionKeyset.Location = new Point(189, 22);
            this.btnSynDescriptionKeyset.Name = "btnSynDescriptionKeyset";
            this.btnSynDescriptionKeyset.Size = new Size(19, 17);
            this.btnSynDescriptionKeyset.TabIndex = 18;
            this.btnSynDescriptionKeyset.UseVisualStyleBackColor = true;
            this.btnSynDescriptionKeyset.Click += new EventHandler(this.btnSynDescriptionKeyset_Click);
            // 
            // btnOpenSampleExcel
            // 
            this.btnOpenSampleExcel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.btnOpenSampleExcel.Location = new Point(3, 204);
            this.btnOpenSampleExcel.Name = "btnOpenSampleExcel";
            this.btnOpenSampleExcel.Size = new Size(136, 23);
            this.btnOpenSampleExcel.TabIndex = 24;
            this.btnOpenSampleExcel.Text = "Open Sample Excel File";
            this.btnOpenSampleExcel.UseVisualStyleBackColor = true;
            this.btnOpenSampleExcel.Click += new EventHandler(this.btnOpenSampleExcel_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Location = new Point(0, 230);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new Size(543, 22);
            this.statusStrip1.TabIndex = 26;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // FigurePrefixDatabaseCreatorForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(543, 252);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.btnOpenSampleExcel);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.brnBrowse);
            this.Controls.Add(this.txtExcelFile);
            this.Controls.Add(this.cmbFigurePrefixDatabase);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.toolStrip1);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new Size(559, 291);
            this.Name = "FigurePrefixDatabaseCreatorForm";
            this.Text = "Create/Edit Figure Prefix Database";
            this.FormClosing += new FormClosingEventHandler(this.MainForm_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.MainForm_FormClosed);
            this.Shown += new EventHandler(this.MainForm_Shown);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((ISupportInitialize)(this.ultraGridBagLayoutManager1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
