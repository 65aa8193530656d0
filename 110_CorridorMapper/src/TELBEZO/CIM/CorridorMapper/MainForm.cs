/*
 * Hosts the main window: a toolbar and drop-down menu for options, help, videos, support, about,
 * licensing and feedback, a two-column grid that ShowStatistics fills with counts, and Yes/No
 * buttons that carry dialog results. Construction sets up licensing and throws if that fails.
 * Shown restores saved window bounds from application settings, FormClosing writes them back, and
 * FormClosed stops the licensing timer and disposes the license manager. Most handlers wrap one
 * private action and report exceptions through Common.ShowExceptionError with a message of their
 * own.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.RET.AppLicensing;
using TELBEZO.Analytics;

namespace TELBEZO.CIM.CorridorMapper
{
    internal class MainForm : Form
    {
        #region Variables

        /// <summary>
        /// Filled by Common.InitializeLicensing in the constructor, used by OnUpdate, and disposed
        /// and cleared in OnMainForm_FormClosed.
        /// </summary>
        private LicenseManager eqLicMngr;

        #endregion
        #region Constructor & Dispose

        internal MainForm()
        {
            // Must run first because it creates gotoLearning, which the next lines read.
            InitializeComponent();
            // The gotoLearning item, wired to OnUpdate, is shown only when
            // Common.IsCorridorModelingProEnabled returns false.
            if (Common.IsCorridorModelingProEnabled())
            {
                gotoLearning.Visible = false;
            }
            else
            {
                gotoLearning.Visible = true;
            }
            bool initResult = false;
            Common.InitializeLicensing(out eqLicMngr, out initResult);
            // A failed licensing setup aborts construction with an exception, so the caller gets
            // no form. CheckProductAuthentication runs only after the license manager exists.
            if (initResult == false)
            {
                throw new System.Exception(MapperStatics.FAILED_AUTHENTICATION_CHECK);
            }
            Common.CheckProductAuthentication();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
        #region Private methods

        /// <summary>
        /// val acts as an enabled flag: false shows the wait cursor and disables every top-level
        /// control, and true restores the default cursor and re-enables them. Each control is set
        /// inside its own try, so one failure does not stop the rest.
        /// </summary>
        internal void SetBusyState(bool val)
        {
            try
            {
                if (val == false)
                {
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                }
                else
                {
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                }
                System.Windows.Forms.Cursor.Show();
            }
            catch { }

            foreach (Control ctrl in this.Controls)
            {
                try
                {
                    ctrl.Enabled = val;
                }
                catch { }
            }
        }

        /// <summary>
        /// Restores the window from user settings. Any exception is swallowed, leaving the designer
        /// bounds in place.
        /// </summary>
        private void InitForOpen()
        {
            try
            {
                // When UpdateRequired is set, Upgrade is called and the flag is cleared and saved,
                // so the upgrade happens only once per new settings store.
                if (Properties.Settings.Default.UpdateRequired)
                {
                    Properties.Settings.Default.Upgrade();
                    Properties.Settings.Default.UpdateRequired = false;
                    Properties.Settings.Default.Save();
                }

                if (Properties.Settings.Default.RememberLastWindowSizeAndPosition)
                {
                    // The off-screen check is done only with a single monitor. For example, with a
                    // working width of 1920, a saved X of 2000 is off the right edge. A saved X of
                    // -500 with a width of 400 gives -100, which is off the left edge. Either case
                    // places the window at (200,200) and returns early, so the saved size is not
                    // applied.
                    if (Screen.AllScreens.Length == 1)
                    {
                        if (Screen.PrimaryScreen != null)
                        {
                            if ((Properties.Settings.Default.MainFormWindowPosition.X > Screen.PrimaryScreen.WorkingArea.Width) ||
                               ((Properties.Settings.Default.MainFormWindowPosition.X + Properties.Settings.Default.MainFormWindowSize.Width) < 0))
                            {
                                Location = new Point(200, 200);
                                return;
                            }
                        }
                    }

                    // A saved position of (0,0) or a size of 0×0 counts as never saved, so the
                    // designer values are kept.
                    if ((Properties.Settings.Default.MainFormWindowPosition.X != 0) ||
                        (Properties.Settings.Default.MainFormWindowPosition.Y != 0))
                    {
                        Location = Properties.Settings.Default.MainFormWindowPosition;
                    }
                    if ((Properties.Settings.Default.MainFormWindowSize.Width != 0) ||
                        (Properties.Settings.Default.MainFormWindowSize.Height != 0))
                    {
                        Size = Properties.Settings.Default.MainFormWindowSize;
                    }
                }
                else // Default for people were Remember setting is turned off
                {
                    Location = new Point(200, 200);
                }
            }
            catch { }
        }

        /// <summary>
        /// Saves bounds only in the Normal state, so a minimized or maximized window does not
        /// overwrite the last normal location and size. Errors are swallowed.
        /// </summary>
        private void InitForClose()
        {
            try
            {
                if (WindowState == FormWindowState.Normal)
                {
                    Properties.Settings.Default.MainFormWindowPosition = Location;
                    Properties.Settings.Default.MainFormWindowSize = Size;
                    Properties.Settings.Default.Save();
                }
            }
            catch { }
        }

        private void ShowUserGuide()
        {
            UserGuideFunctions.ShowUserGuide(Common.GetProductShortName(), this);
        }

        /// <summary>
        /// The URLs come from the license manager returned by Common.EqLicMgr(), not from the
        /// eqLicMngr field, and are passed to the shared AboutForm with the assembly details.
        /// </summary>
        private void ShowAbout()
        {
            string latestInstallerLink = string.Empty;
            latestInstallerLink = Common.EqLicMgr().GetLatestInstallerDownloadUrl();
            string purchase = Common.EqLicMgr().GetBuyNowUrl();
            AboutForm frm = new AboutForm(new AboutFormData(
                Common.GetAssiblyProducVersion()
               , Common.GetAssiblyBuildVersion()
               , Common.GetAssiblyBuildNumber()
               , Common.GetAssiblyName()
               , Common.GetAssiblyCopyRight()
               , Common.GetProductShortName()
               , Assembly.GetExecutingAssembly()
               , latestInstallerLink
               , purchase
               , MapperStatics.SUPPORT_EMAIL
               , MapperStatics.BUG_REPORT_EMAIL
               )
            {
                ProductFamily = ProductFamily.EXPRESSROADS
            });
            frm.ShowDialog(this);
        }

        private void ShowVideos()
        {
            // The string built by AboutForm.GetVideosURL is opened with Process.Start. Failures
            // surface in OnVideos.
            string assemblyname = TELBEZO.Util.CommonDialogs.AboutForm.GetVideosURL(Common.GetAssiblyProducVersion());
            Process.Start(assemblyname);
        }

        private void ShowOptions()
        {
            // Errors while building or showing OptionsForm are reported here with
            // ERROR_CANNOT_CREATE_OPTIONS, so the caller's catch only sees what escapes this
            // block.
            try
            {
                OptionsForm optionsFrm = new OptionsForm();
                optionsFrm.ShowDialog(this);
            }
            catch (Exception ex)
            {
                Common.ShowExceptionError(ex, MapperStatics.ERROR_CANNOT_CREATE_OPTIONS, this);
            }
        }

        private void UpdateRequestFeature()
        {
            // Process.Start opens the string built from the support address, product version and
            // executing assembly. Failures propagate to OnUpdateRequestFeature.
            string assemblyname = TELBEZO.Util.CommonDialogs.AboutForm.UpdateRequestFeatureURL(MapperStatics.SUPPORT_EMAIL
                , Common.GetAssiblyProducVersion(), Assembly.GetExecutingAssembly());
            Process.Start(assemblyname);
        }

        private void UpdateBugReport()
        {
            // Same pattern as the feature request, with the build number added. Exceptions reach
            // OnUpdateBugReport.
            string assemblyname = TELBEZO.Util.CommonDialogs.AboutForm.UpdateReportBugURL(MapperStatics.BUG_REPORT_EMAIL
                , Common.GetAssiblyProducVersion(), Common.GetAssiblyBuildNumber(), Assembly.GetExecutingAssembly());
            Process.Start(assemblyname);
        }

        #endregion
        #region Event handler methods

        /// <summary>
        /// Runs InitForOpen on first display rather than in the constructor, then repaints so the
        /// restored bounds show at once.
        /// </summary>
        private void OnMainForm_Shown(object sender, EventArgs e)
        {
            InitForOpen();
            this.Refresh();
        }

        /// <summary>
        /// Saving settings happens before the form closes. InitForClose already swallows its own
        /// errors.
        /// </summary>
        void OnMainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                InitForClose();
            }
            catch (Exception ex)
            {
                Common.ShowExceptionError(ex, MapperStatics.ERROR_CANNOT_SAVE_SETTINGS, this);
            }
        }

        /// <summary>
        /// Runs after closing completes. Nulling the field prevents a second Dispose if this runs
        /// again.
        /// </summary>
        void OnMainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            Common.CleanupLicensingTimer();
            if (eqLicMngr != null)
            {
                eqLicMngr.Dispose();
                eqLicMngr = null;
            }
        }

        void OnExit(object sender, EventArgs e)
        {
            try
            {
                // Close raises FormClosing and then FormClosed, so settings are saved and
                // licensing is cleaned up on this path as well.
                Close();
            }
            catch (Exception ex)
            {
                Common.ShowExceptionError(ex, MapperStatics.ERROR_CANNOT_EXIT, this);
            }
        }

        /// <summary>
        /// Wired to the toolbar help button. OnHelpFile serves the menu item, and both call
        /// ShowUserGuide.
        /// </summary>
        void OnHelp(object sender, EventArgs e)
        {
            try
            {
                ShowUserGuide();
            }
            catch (Exception ex)
            {
                Common.ShowExceptionError(ex, MapperStatics.ERROR_CANNOT_SHOW_HELP, this);
            }
        }
        void OnHelpFile(object sender, EventArgs e)
        {
            try
            {
                ShowUserGuide();
            }
            catch (Exception ex)
            {
                Common.ShowExceptionError(ex, MapperStatics.ERROR_CANNOT_SHOW_HELP, this);
            }
        }

        void OnVideos(object sender, EventArgs e)
        {
            try
            {
                ShowVideos();
            }
            catch (Exception ex)
            {
                Common.ShowExceptionError(ex, MapperStatics.ERROR_CANNOT_SHOW_VIDEOS, this);
            }
        }

        /// <summary>
        /// Toolbar About button. OnAboutFile is the menu-item twin, with the same action and error
        /// text.
        /// </summary>
        void OnAbout(object sender, EventArgs e)
        {
            try
            {
                ShowAbout();
            }
            catch (Exception ex)
            {
                Common.ShowExceptionError(ex, ResourceStrings.StringLookup.Get(3610), this);
            }
        }
        void OnAboutFile(object sender, EventArgs e)
        {
            try
            {
                ShowAbout();
            }
            catch (Exception ex)
            {
                Common.ShowExceptionError(ex, ResourceStrings.StringLookup.Get(3610), this);
            }
        }

        /// <summary>
        /// Toolbar options button. OnOptions handles the menu item.
        /// </summary>
        void OnTools(object sender, EventArgs e)
        {
            try
            {
                ShowOptions();
            }
            catch (Exception ex)
            {
                Common.ShowExceptionError(ex, MapperStatics.ERROR_CANNOT_SHOW_OPTIONS, this);
            }
        }
        void OnOptions(object sender, EventArgs e)
        {
            try
            {
                ShowOptions();
            }
            catch (Exception ex)
            {
                Common.ShowExceptionError(ex, MapperStatics.ERROR_CANNOT_SHOW_OPTIONS, this);
            }
        }

        /// <summary>
        /// Wired to the gotoLearning menu item, and hands licensing changes to the license manager
        /// created at construction.
        /// </summary>
        void OnUpdate(object sender, EventArgs e)
        {
            try
            {
                eqLicMngr.ChangeLicensing();
            }
            catch (Exception ex)
            {
                Common.ShowExceptionError(ex, MapperStatics.ERROR_CANNOT_UPDATE, this);
            }
        }

        void OnUpdateRequestFeature(object sender, EventArgs e)
        {
            try
            {
                UpdateRequestFeature();
            }
            catch (Exception ex)
            {
                Common.ShowExceptionError(ex, MapperStatics.ERROR_CANNOT_UPDATE_REQUEST_FEATURE, this);
            }
        }
        void OnUpdateBugReport(object sender, EventArgs e)
        {
            try
            {
                UpdateBugReport();
            }
            catch (Exception ex)
            {
                Common.ShowExceptionError(ex, MapperStatics.ERROR_CANNOT_UPDATE_BUG_REPORT, this);
            }
        }

        /// <summary>
        /// Clears the grid first, so repeated calls replace the rows instead of appending. It then
        /// adds five rows in parameter order, each pairing a MapperStatics label with the count as
        /// text.
        /// </summary>
        internal void ShowStatistics(int intNumCorridors, int intNumRenamedTargets, int intNumSlopes, int intNumAssemblyRules, int intAssemblyRulesRenamed)
        {
            dataGridView1.Rows.Clear();
            dataGridView1.Rows.Add(MapperStatics.targetTypeSurface, intNumCorridors.ToString());
            dataGridView1.Rows.Add(MapperStatics.targetTypeWidthOffset, intNumRenamedTargets.ToString());
            dataGridView1.Rows.Add(MapperStatics.targetTypeSlopeElevation, intNumSlopes.ToString());
            dataGridView1.Rows.Add(MapperStatics.subassembliesRenamed, intNumAssemblyRules.ToString());
            dataGridView1.Rows.Add(MapperStatics.layersRenamed, intAssemblyRulesRenamed.ToString());
        }

        /// <summary>
        /// Has no try/catch, unlike the other handlers, so any exception from Common.ShowSupportBuy
        /// propagates.
        /// </summary>
        private void OnSupportClick(object sender, EventArgs e)
        {
            Common.ShowSupportBuy(TELBEZOSupportType.CORRIDORMAPPER, this);
        }

        #endregion
        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.ToolStrip MainToolStrip;
        private System.Windows.Forms.ToolStripDropDownButton fileDropDownButton;
        private System.Windows.Forms.ToolStripMenuItem reservedMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem reservedMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem reservedMenuItem3;
        private System.Windows.Forms.ToolStripSeparator reservedSeparator1;
        private System.Windows.Forms.ToolStripMenuItem aboutMenuItem;
        private System.Windows.Forms.ToolStripSeparator exitSeparator;
        private System.Windows.Forms.ToolStripMenuItem exitMenuItem;
        private System.Windows.Forms.ToolStripButton reservedButton1;
        private System.Windows.Forms.ToolStripButton reservedButton2;
        private System.Windows.Forms.ToolStripButton reservedButton3;
        private System.Windows.Forms.ToolStripButton reservedButton4;
        private System.Windows.Forms.ToolStripSeparator reservedToolSeparator1;
        private System.Windows.Forms.ToolStripButton reservedButton5;
        private System.Windows.Forms.ToolStripButton reservedButton6;
        private System.Windows.Forms.ToolStripButton reservedButton7;
        private System.Windows.Forms.ToolStripSeparator reservedToolSeparator2;
        private System.Windows.Forms.ToolStripButton helpButton;
        public System.Windows.Forms.StatusStrip MainStatusStrip;
        private System.Windows.Forms.ToolStripMenuItem reservedMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem reservedMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem reservedMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem reservedMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem reservedMenuItem8;
        private System.Windows.Forms.ToolStripSeparator reservedSeparator2;
        private System.Windows.Forms.ToolStripMenuItem helpMenuItem;
        private System.Windows.Forms.ToolStripButton aboutButton;
        private System.Windows.Forms.ToolStripMenuItem optionsMenuItem;
        private System.Windows.Forms.ToolStripSeparator optionsSeparator;
        private System.Windows.Forms.ToolStripButton optionsButton;
        private System.Windows.Forms.ToolStripSeparator toolSeparator;
        /// <summary>
        /// Its visibility is set in the constructor from the licensing edition, overriding the
        /// designer default.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem gotoLearning;
        private System.Windows.Forms.ToolStripMenuItem requestFeatureMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bugReportMenuItem;
        private System.Windows.Forms.Label descriptionLabel;
        /// <summary>
        /// Read-only summary grid with hidden headers, holding a fill-width name column and a
        /// 60-pixel count column. ShowStatistics populates it.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn nameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn countColumn;
        /// <summary>
        /// noButton is the form's CancelButton and yesButton its AcceptButton, so Escape and Enter
        /// map to No and Yes.
        /// </summary>
        private System.Windows.Forms.Button noButton;
        private System.Windows.Forms.Button yesButton;
        private System.Windows.Forms.ToolStripButton videosButton;
        private System.Windows.Forms.ToolStripMenuItem videosMenuItem;
        private System.Windows.Forms.ToolStripButton supportButton;

        /// <summary>
        /// Designer layout code. It builds the toolbar and the file drop-down, whose reserved items
        /// and separators are hidden. Names, texts and resource image keys are looked up through
        /// ResourceStrings.StringLookup.Get. It also wires click handlers, the grid, the Yes/No
        /// buttons, and the Shown, FormClosing and FormClosed events that drive settings
        /// persistence and licensing cleanup.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.MainToolStrip = new System.Windows.Forms.ToolStrip();
            this.fileDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.reservedMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.reservedMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.reservedMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.reservedMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.reservedMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.reservedSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.reservedMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.reservedMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
            this.reservedMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
            this.reservedSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.optionsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.helpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.videosMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.requestFeatureMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bugReportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gotoLearning = new System.Windows.Forms.ToolStripMenuItem();
            this.exitSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.exitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reservedButton1 = new System.Windows.Forms.ToolStripButton();
            this.reservedButton2 = new System.Windows.Forms.ToolStripButton();
            this.reservedButton3 = new System.Windows.Forms.ToolStripButton();
            this.reservedButton4 = new System.Windows.Forms.ToolStripButton();
            this.reservedToolSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.reservedButton5 = new System.Windows.Forms.ToolStripButton();
            this.reservedButton6 = new System.Windows.Forms.ToolStripButton();
            this.reservedButton7 = new System.Windows.Forms.ToolStripButton();
            this.reservedToolSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.optionsButton = new System.Windows.Forms.ToolStripButton();
            this.toolSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.helpButton = new System.Windows.Forms.ToolStripButton();
            this.videosButton = new System.Windows.Forms.ToolStripButton();
            this.supportButton = new System.Windows.Forms.ToolStripButton();
            this.aboutButton = new System.Windows.Forms.ToolStripButton();
            this.MainStatusStrip = new System.Windows.Forms.StatusStrip();
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.nameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.countColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.noButton = new System.Windows.Forms.Button();
            this.yesButton = new System.Windows.Forms.Button();
            this.MainToolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // MainToolStrip
            // 
            this.MainToolStrip.BackColor = System.Drawing.Color.White;
            this.MainToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.MainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileDropDownButton,
            this.reservedButton1,
            this.reservedButton2,
            this.reservedButton3,
            this.reservedButton4,
            this.reservedToolSeparator1,
            this.reservedButton5,
            this.reservedButton6,
            this.reservedButton7,
            this.reservedToolSeparator2,
            this.optionsButton,
            this.toolSeparator,
            this.helpButton,
            this.videosButton,
            this.supportButton,
            this.aboutButton});
            this.MainToolStrip.Location = new System.Drawing.Point(0, 0);
            this.MainToolStrip.Name = ResourceStrings.StringLookup.Get(4072);
            this.MainToolStrip.Padding = new System.Windows.Forms.Padding(0);
            this.MainToolStrip.Size = new System.Drawing.Size(413, 43);
            this.MainToolStrip.TabIndex = 11;
            this.MainToolStrip.Text = ResourceStrings.StringLookup.Get(4072);
            // 
            // fileDropDownButton
            // 
            this.fileDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.fileDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.reservedMenuItem1,
            this.reservedMenuItem2,
            this.reservedMenuItem3,
            this.reservedMenuItem4,
            this.reservedMenuItem5,
            this.reservedSeparator1,
            this.reservedMenuItem6,
            this.reservedMenuItem7,
            this.reservedMenuItem8,
            this.reservedSeparator2,
            this.optionsMenuItem,
            this.optionsSeparator,
            this.helpMenuItem,
            this.videosMenuItem,
            this.aboutMenuItem,
            this.requestFeatureMenuItem,
            this.bugReportMenuItem,
            this.gotoLearning,
            this.exitSeparator,
            this.exitMenuItem});
            this.fileDropDownButton.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.StringLookup.Get(4096))));
            this.fileDropDownButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.fileDropDownButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.fileDropDownButton.Name = ResourceStrings.StringLookup.Get(4130);
            this.fileDropDownButton.Padding = new System.Windows.Forms.Padding(2);
            this.fileDropDownButton.Size = new System.Drawing.Size(49, 40);
            // 
            // reservedMenuItem1
            // 
            this.reservedMenuItem1.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.StringLookup.Get(4152))));
            this.reservedMenuItem1.Name = ResourceStrings.StringLookup.Get(4182);
            this.reservedMenuItem1.Size = new System.Drawing.Size(158, 22);
            this.reservedMenuItem1.Text = ResourceStrings.StringLookup.Get(4200);
            this.reservedMenuItem1.ToolTipText = ResourceStrings.StringLookup.Get(4200);
            this.reservedMenuItem1.Visible = false;
            // 
            // reservedMenuItem2
            // 
            this.reservedMenuItem2.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.StringLookup.Get(4210))));
            this.reservedMenuItem2.Name = ResourceStrings.StringLookup.Get(4242);
            this.reservedMenuItem2.Size = new System.Drawing.Size(158, 22);
            this.reservedMenuItem2.Text = ResourceStrings.StringLookup.Get(4262);
            this.reservedMenuItem2.ToolTipText = ResourceStrings.StringLookup.Get(4262);
            this.reservedMenuItem2.Visible = false;
            // 
            // reservedMenuItem3
            // 
            this.reservedMenuItem3.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.StringLookup.Get(4274))));
            this.reservedMenuItem3.Name = ResourceStrings.StringLookup.Get(4306);
            this.reservedMenuItem3.Size = new System.Drawing.Size(158, 22);
            this.reservedMenuItem3.Text = ResourceStrings.StringLookup.Get(4326);
            this.reservedMenuItem3.ToolTipText = ResourceStrings.StringLookup.Get(4326);
            this.reservedMenuItem3.Visible = false;
            // 
            // reservedMenuItem4
            // 
            this.reservedMenuItem4.Name = ResourceStrings.StringLookup.Get(4338);
            this.reservedMenuItem4.Size = new System.Drawing.Size(158, 22);
            this.reservedMenuItem4.Text = ResourceStrings.StringLookup.Get(4362);
            this.reservedMenuItem4.ToolTipText = ResourceStrings.StringLookup.Get(4362);
            this.reservedMenuItem4.Visible = false;
            // 
            // reservedMenuItem5
            // 
            this.reservedMenuItem5.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.StringLookup.Get(4380))));
            this.reservedMenuItem5.Name = ResourceStrings.StringLookup.Get(4414);
            this.reservedMenuItem5.Size = new System.Drawing.Size(158, 22);
            this.reservedMenuItem5.Text = ResourceStrings.StringLookup.Get(4436);
            this.reservedMenuItem5.ToolTipText = ResourceStrings.StringLookup.Get(4436);
            this.reservedMenuItem5.Visible = false;
            // 
            // reservedSeparator1
            // 
            this.reservedSeparator1.Name = ResourceStrings.StringLookup.Get(4450);
            this.reservedSeparator1.Size = new System.Drawing.Size(155, 6);
            this.reservedSeparator1.Visible = false;
            // 
            // reservedMenuItem6
            // 
            this.reservedMenuItem6.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.StringLookup.Get(4492))));
            this.reservedMenuItem6.Name = ResourceStrings.StringLookup.Get(4522);
            this.reservedMenuItem6.Size = new System.Drawing.Size(158, 22);
            this.reservedMenuItem6.Text = ResourceStrings.StringLookup.Get(4540);
            this.reservedMenuItem6.ToolTipText = ResourceStrings.StringLookup.Get(4540);
            this.reservedMenuItem6.Visible = false;
            // 
            // reservedMenuItem7
            // 
            this.reservedMenuItem7.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.StringLookup.Get(4550))));
            this.reservedMenuItem7.Name = ResourceStrings.StringLookup.Get(4582);
            this.reservedMenuItem7.Size = new System.Drawing.Size(158, 22);
            this.reservedMenuItem7.Text = ResourceStrings.StringLookup.Get(4602);
            this.reservedMenuItem7.ToolTipText = ResourceStrings.StringLookup.Get(4602);
            this.reservedMenuItem7.Visible = false;
            // 
            // reservedMenuItem8
            // 
            this.reservedMenuItem8.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.StringLookup.Get(4614))));
            this.reservedMenuItem8.Name = ResourceStrings.StringLookup.Get(4648);
            this.reservedMenuItem8.Size = new System.Drawing.Size(158, 22);
            this.reservedMenuItem8.Text = ResourceStrings.StringLookup.Get(4670);
            this.reservedMenuItem8.ToolTipText = ResourceStrings.StringLookup.Get(4670);
            this.reservedMenuItem8.Visible = false;
            // 
            // reservedSeparator2
            // 
            this.reservedSeparator2.Name = ResourceStrings.StringLookup.Get(4684);
            this.reservedSeparator2.Size = new System.Drawing.Size(155, 6);
            this.reservedSeparator2.Visible = false;
            // 
            // optionsMenuItem
            // 
            this.optionsMenuItem.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.StringLookup.Get(4726))));
            this.optionsMenuItem.Name = ResourceStrings.StringLookup.Get(4764);
            this.optionsMenuItem.Size = new System.Drawing.Size(158, 22);
            this.optionsMenuItem.Text = ResourceStrings.StringLookup.Get(4790);
            this.optionsMenuItem.ToolTipText = ResourceStrings.StringLookup.Get(4808);
            this.optionsMenuItem.Click += new System.EventHandler(this.OnOptions);
            // 
            // optionsSeparator
            // 
            this.optionsSeparator.Name = ResourceStrings.StringLookup.Get(4916);
            this.optionsSeparator.Size = new System.Drawing.Size(155, 6);
            // 
            // helpMenuItem
            // 
            this.helpMenuItem.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.StringLookup.Get(4956))));
            this.helpMenuItem.Name = ResourceStrings.StringLookup.Get(4988);
            this.helpMenuItem.Size = new System.Drawing.Size(158, 22);
            this.helpMenuItem.Text = ResourceStrings.StringLookup.Get(5008);
            this.helpMenuItem.ToolTipText = ResourceStrings.StringLookup.Get(5020);
            this.helpMenuItem.Click += new System.EventHandler(this.OnHelpFile);
            // 
            // videosMenuItem
            // 
            this.videosMenuItem.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.StringLookup.Get(5104))));
            this.videosMenuItem.Name = ResourceStrings.StringLookup.Get(5140);
            this.videosMenuItem.Size = new System.Drawing.Size(158, 22);
            this.videosMenuItem.Text = ResourceStrings.StringLookup.Get(5164);
            this.videosMenuItem.Click += new System.EventHandler(this.OnVideos);
            // 
            // aboutMenuItem
            // 
            this.aboutMenuItem.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.StringLookup.Get(5180))));
            this.aboutMenuItem.Name = ResourceStrings.StringLookup.Get(5214);
            this.aboutMenuItem.Size = new System.Drawing.Size(158, 22);
            this.aboutMenuItem.Text = ResourceStrings.StringLookup.Get(5236);
            this.aboutMenuItem.ToolTipText = ResourceStrings.StringLookup.Get(5250);
            this.aboutMenuItem.Click += new System.EventHandler(this.OnAboutFile);
            // 
            // requestFeatureMenuItem
            // 
            this.requestFeatureMenuItem.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.StringLookup.Get(5290))));
            this.requestFeatureMenuItem.Name = ResourceStrings.StringLookup.Get(5368);
            this.requestFeatureMenuItem.Size = new System.Drawing.Size(158, 22);
            this.requestFeatureMenuItem.Text = ResourceStrings.StringLookup.Get(5434);
            this.requestFeatureMenuItem.Click += new System.EventHandler(this.OnUpdateRequestFeature);
            // 
            // bugReportMenuItem
            // 
            this.bugReportMenuItem.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.StringLookup.Get(5468))));
            this.bugReportMenuItem.Name = ResourceStrings.StringLookup.Get(5536);
            this.bugReportMenuItem.Size = new System.Drawing.Size(158, 22);
            this.bugReportMenuItem.Text = ResourceStrings.StringLookup.Get(5592);
            this.bugReportMenuItem.Click += new System.EventHandler(this.OnUpdateBugReport);
            // 
            // gotoLearning
            // 
            this.gotoLearning.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.StringLookup.Get(5616))));
            this.gotoLearning.Name = ResourceStrings.StringLookup.Get(5668);
            this.gotoLearning.Size = new System.Drawing.Size(158, 22);
            this.gotoLearning.Text = ResourceStrings.StringLookup.Get(5708);
            this.gotoLearning.ToolTipText = ResourceStrings.StringLookup.Get(5742);
            this.gotoLearning.Click += new System.EventHandler(this.OnUpdate);
            // 
            // exitSeparator
            // 
            this.exitSeparator.Name = ResourceStrings.StringLookup.Get(5912);
            this.exitSeparator.Size = new System.Drawing.Size(155, 6);
            // 
            // exitMenuItem
            // 
            this.exitMenuItem.Name = ResourceStrings.StringLookup.Get(5954);
            this.exitMenuItem.Size = new System.Drawing.Size(158, 22);
            this.exitMenuItem.Text = ResourceStrings.StringLookup.Get(5974);
            this.exitMenuItem.ToolTipText = ResourceStrings.StringLookup.Get(5986);
            this.exitMenuItem.Click += new System.EventHandler(this.OnExit);
            // 
            // reservedButton1
            // 
            this.reservedButton1.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.StringLookup.Get(6028))));
            this.reservedButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.reservedButton1.Name = ResourceStrings.StringLookup.Get(6056);
            this.reservedButton1.Size = new System.Drawing.Size(51, 40);
            this.reservedButton1.Text = ResourceStrings.StringLookup.Get(4200);
            this.reservedButton1.Visible = false;
            // 
            // reservedButton2
            // 
            this.reservedButton2.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.StringLookup.Get(6072))));
            this.reservedButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.reservedButton2.Name = ResourceStrings.StringLookup.Get(6102);
            this.reservedButton2.Size = new System.Drawing.Size(56, 40);
            this.reservedButton2.Text = ResourceStrings.StringLookup.Get(4262);
            this.reservedButton2.Visible = false;
            // 
            // reservedButton3
            // 
            this.reservedButton3.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.StringLookup.Get(6120))));
            this.reservedButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.reservedButton3.Name = ResourceStrings.StringLookup.Get(6150);
            this.reservedButton3.Size = new System.Drawing.Size(51, 40);
            this.reservedButton3.Text = ResourceStrings.StringLookup.Get(4326);
            this.reservedButton3.Visible = false;
            // 
            // reservedButton4
            // 
            this.reservedButton4.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.StringLookup.Get(6168))));
            this.reservedButton4.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.reservedButton4.Name = ResourceStrings.StringLookup.Get(6200);
            this.reservedButton4.Size = new System.Drawing.Size(52, 40);
            this.reservedButton4.Text = ResourceStrings.StringLookup.Get(4436);
            this.reservedButton4.Visible = false;
            // 
            // reservedToolSeparator1
            // 
            this.reservedToolSeparator1.Name = ResourceStrings.StringLookup.Get(6220);
            this.reservedToolSeparator1.Size = new System.Drawing.Size(6, 43);
            this.reservedToolSeparator1.Visible = false;
            // 
            // reservedButton5
            // 
            this.reservedButton5.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.StringLookup.Get(6260))));
            this.reservedButton5.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.reservedButton5.Name = ResourceStrings.StringLookup.Get(6288);
            this.reservedButton5.Size = new System.Drawing.Size(46, 40);
            this.reservedButton5.Text = ResourceStrings.StringLookup.Get(4540);
            this.reservedButton5.Visible = false;
            // 
            // reservedButton6
            // 
            this.reservedButton6.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.StringLookup.Get(6304))));
            this.reservedButton6.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.reservedButton6.Name = ResourceStrings.StringLookup.Get(6334);
            this.reservedButton6.Size = new System.Drawing.Size(55, 40);
            this.reservedButton6.Text = ResourceStrings.StringLookup.Get(4602);
            this.reservedButton6.Visible = false;
            // 
            // reservedButton7
            // 
            this.reservedButton7.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.StringLookup.Get(6352))));
            this.reservedButton7.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.reservedButton7.Name = ResourceStrings.StringLookup.Get(6384);
            this.reservedButton7.Size = new System.Drawing.Size(55, 20);
            this.reservedButton7.Text = ResourceStrings.StringLookup.Get(4670);
            this.reservedButton7.Visible = false;
            // 
            // reservedToolSeparator2
            // 
            this.reservedToolSeparator2.Name = ResourceStrings.StringLookup.Get(6404);
            this.reservedToolSeparator2.Size = new System.Drawing.Size(6, 43);
            this.reservedToolSeparator2.Visible = false;
            // 
            // optionsButton
            // 
            this.optionsButton.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.StringLookup.Get(6446))));
            this.optionsButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.optionsButton.Name = ResourceStrings.StringLookup.Get(6482);
            this.optionsButton.Size = new System.Drawing.Size(69, 20);
            this.optionsButton.Text = ResourceStrings.StringLookup.Get(4790);
            this.optionsButton.ToolTipText = ResourceStrings.StringLookup.Get(4808);
            this.optionsButton.Click += new System.EventHandler(this.OnTools);
            // 
            // toolSeparator
            // 
            this.toolSeparator.Name = ResourceStrings.StringLookup.Get(6506);
            this.toolSeparator.Size = new System.Drawing.Size(6, 43);
            // 
            // helpButton
            // 
            this.helpButton.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.StringLookup.Get(6548))));
            this.helpButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.helpButton.Name = ResourceStrings.StringLookup.Get(6578);
            this.helpButton.Size = new System.Drawing.Size(52, 20);
            this.helpButton.Text = ResourceStrings.StringLookup.Get(5008);
            this.helpButton.ToolTipText = ResourceStrings.StringLookup.Get(5020);
            this.helpButton.Click += new System.EventHandler(this.OnHelp);
            // 
            // videosButton
            // 
            this.videosButton.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.StringLookup.Get(6596))));
            this.videosButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.videosButton.Name = ResourceStrings.StringLookup.Get(6630);
            this.videosButton.Size = new System.Drawing.Size(62, 20);
            this.videosButton.Text = ResourceStrings.StringLookup.Get(5164);
            this.videosButton.Click += new System.EventHandler(this.OnVideos);
            // 
            // supportButton
            // 
            this.supportButton.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.StringLookup.Get(6652))));
            this.supportButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.supportButton.Name = ResourceStrings.StringLookup.Get(6688);
            this.supportButton.Size = new System.Drawing.Size(78, 20);
            this.supportButton.Text = ResourceStrings.StringLookup.Get(6712);
            this.supportButton.Click += new System.EventHandler(this.OnSupportClick);
            // 
            // aboutButton
            // 
            this.aboutButton.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.StringLookup.Get(6736))));
            this.aboutButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.aboutButton.Name = ResourceStrings.StringLookup.Get(6768);
            this.aboutButton.Size = new System.Drawing.Size(60, 20);
            this.aboutButton.Text = ResourceStrings.StringLookup.Get(5236);
            this.aboutButton.ToolTipText = ResourceStrings.StringLookup.Get(5250);
            this.aboutButton.Click += new System.EventHandler(this.OnAbout);
            // 
            // MainStatusStrip
            // 
            this.MainStatusStrip.Location = new System.Drawing.Point(0, 289);
            this.MainStatusStrip.Name = ResourceStrings.StringLookup.Get(6788);
            this.MainStatusStrip.Size = new System.Drawing.Size(413, 22);
            this.MainStatusStrip.TabIndex = 10;
            this.MainStatusStrip.Text = ResourceStrings.StringLookup.Get(6788);
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.descriptionLabel.Location = new System.Drawing.Point(19, 57);
            this.descriptionLabel.Name = ResourceStrings.StringLookup.Get(6816);
            this.descriptionLabel.Size = new System.Drawing.Size(382, 26);
            this.descriptionLabel.TabIndex = 15;
            this.descriptionLabel.Text = ResourceStrings.StringLookup.Get(6850);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeColumns = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.BackgroundColor = System.Drawing.SystemColors.Info;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.ColumnHeadersVisible = false;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.nameColumn,
            this.countColumn});
            this.dataGridView1.Location = new System.Drawing.Point(17, 104);
            this.dataGridView1.Name = ResourceStrings.StringLookup.Get(6984);
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.Size = new System.Drawing.Size(379, 149);
            this.dataGridView1.TabIndex = 14;
            // 
            // nameColumn
            // 
            this.nameColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.nameColumn.DefaultCellStyle = dataGridViewCellStyle1;
            this.nameColumn.HeaderText = "";
            this.nameColumn.Name = ResourceStrings.StringLookup.Get(7032);
            // 
            // countColumn
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.countColumn.DefaultCellStyle = dataGridViewCellStyle2;
            this.countColumn.HeaderText = "";
            this.countColumn.Name = ResourceStrings.StringLookup.Get(7052);
            this.countColumn.Width = 60;
            // 
            // noButton
            // 
            this.noButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.noButton.DialogResult = System.Windows.Forms.DialogResult.No;
            this.noButton.Location = new System.Drawing.Point(327, 259);
            this.noButton.Name = ResourceStrings.StringLookup.Get(7070);
            this.noButton.Size = new System.Drawing.Size(70, 23);
            this.noButton.TabIndex = 13;
            this.noButton.Text = ResourceStrings.StringLookup.Get(7084);
            this.noButton.UseVisualStyleBackColor = true;
            // 
            // yesButton
            // 
            this.yesButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.yesButton.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.yesButton.Location = new System.Drawing.Point(251, 259);
            this.yesButton.Name = ResourceStrings.StringLookup.Get(7092);
            this.yesButton.Size = new System.Drawing.Size(70, 23);
            this.yesButton.TabIndex = 12;
            this.yesButton.Text = ResourceStrings.StringLookup.Get(7108);
            this.yesButton.UseVisualStyleBackColor = true;
            // 
            // MainForm
            // 
            this.AcceptButton = this.yesButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.noButton;
            this.ClientSize = new System.Drawing.Size(413, 311);
            this.Controls.Add(this.descriptionLabel);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.noButton);
            this.Controls.Add(this.yesButton);
            this.Controls.Add(this.MainToolStrip);
            this.Controls.Add(this.MainStatusStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(ResourceStrings.StringLookup.Get(7118))));
            this.MinimumSize = new System.Drawing.Size(429, 350);
            this.Name = ResourceStrings.StringLookup.Get(7142);
            this.Text = ResourceStrings.StringLookup.Get(76);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnMainForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnMainForm_FormClosed);
            this.Shown += new System.EventHandler(this.OnMainForm_Shown);
            this.MainToolStrip.ResumeLayout(false);
            this.MainToolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
