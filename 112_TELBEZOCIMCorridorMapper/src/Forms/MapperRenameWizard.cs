/*
 * Shows a dialog that lists layer names and renames feature lines in the drawing to the selected
 * name, either all at once or one at a time, through calls into Commands. The constructor checks
 * the license through Common and enables the mapper command. FormClosed disables the command again
 * and disposes the license manager, so those two steps bracket the form's lifetime. SetData fills
 * the list from Commands.GetLayerNames, and until it runs the rename buttons find no selection.
 * Window bounds are restored from user settings when the form is first shown and saved back while
 * it closes.
 */
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.Util.CommonDialogs;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace TELBEZO.CIM.CorridorMapper.Forms
{
    /// <summary>
    /// The name used by each rename comes from the list selection, while the feature lines
    /// themselves are picked inside Commands.
    /// </summary>
    public class MapperRenameWizard : Form
    {
        /// <summary>
        /// RefreshLicenseInfo fills this in the constructor. FormClosed disposes it and sets it to
        /// null, so its null check prevents a second dispose.
        /// </summary>
        private TELBEZO.Licensing.Client.LicenseManager LICMGR;



        /// <summary>
        /// InitializeComponent does not assign this, and Dispose only disposes it when it is
        /// non-null.
        /// </summary>
        IContainer components;
        //toolStrip
        public ToolStrip toolStrip1;
        /// <summary>
        /// The drop-down at the left end of the toolbar holds the full menu. Several of its entries
        /// start hidden, as set in InitializeComponent.
        /// </summary>
        ToolStripDropDownButton miTELBEZO;
        ToolStripMenuItem miMAINTAIN;
        ToolStripMenuItem miGET;
        ToolStripMenuItem miDEV;
        ToolStripMenuItem miCTCTRIALDAYS;
        ToolStripMenuItem miMAINTENANCEPLAN;
        ToolStripSeparator miGET_sep;
        ToolStripMenuItem miCTCTECHSPECS;
        ToolStripMenuItem miWHATSNEW;
        ToolStripMenuItem miRENAME;
        ToolStripSeparator miRENAME_sep;
        ToolStripMenuItem miTELBEZOOptions;
        ToolStripSeparator miOPTIONS_sep;
        ToolStripMenuItem miCTCUSERGUIDE;
        ToolStripMenuItem miCTCVIDEOS;
        ToolStripMenuItem miABOUT;
        ToolStripMenuItem miFEATUREREQUEST;
        ToolStripMenuItem miBUG;
        ToolStripMenuItem miLICENSING;
        ToolStripSeparator miHELPABOUT_sep;
        ToolStripMenuItem miEXIT;
        /// <summary>
        /// The toolbar buttons mirror menu entries and share their click handlers. Options, user
        /// guide, videos, support and about are the only ones wired to a handler.
        /// </summary>
        private ToolStripButton tbMAINTAIN;
        private ToolStripButton tbGET;
        private ToolStripButton tbDEV;
        private ToolStripButton tbMAINTENANCEPLAN;
        private ToolStripSeparator tbGET_sep;
        private ToolStripButton tbTECHSPECS;
        private ToolStripButton tbWHATSNEW;
        private ToolStripButton tbRENAME;
        private ToolStripSeparator RENAME_sep;
        private ToolStripButton tbOPTIONS;
        private ToolStripSeparator tbOPTIONS_sep;
        private ToolStripButton tbUSERGUIDE;
        private ToolStripButton tbVIDEOS;
        private ToolStripButton tbSUPPORT;
        private ToolStripButton tbABOUT;

        //Buttons
        Button b_ok_btn;
        /// <summary>
        /// This button renames a single feature line, and the one below renames every line returned
        /// for the "all" case.
        /// </summary>
        Button b_one_btn;
        Button b_all_btn;

        //ListBox
        ListBox lb_layers;

        //Label
        Label lb_new_name;

        /// <summary>
        /// Controls are built first because miLICENSING must exist before its visibility is set. If
        /// RefreshLicenseInfo leaves the flag false, the constructor throws, so no form is returned
        /// and MapperCommandEnable is not reached.
        /// </summary>
        public MapperRenameWizard()
        {
            InitializeComponent();
            if (Common.IsLicensingHidden())
            {
                miLICENSING.Visible = false;             
            }
            else
            {
                miLICENSING.Visible = true;
            }

            bool flagString=false;
            Common.RefreshLicenseInfo(ref LICMGR, ref flagString, null);
            if (!flagString) throw new Exception("CorridorMapper" + Common.strData);

            // This call is paired with MapperCommandDisable in FormClosed.
            Common.MapperCommandEnable();
        }

        /// <summary>
        /// This loads the same "$this.Icon" resource that InitializeComponent already assigns.
        /// </summary>
        public void SetIcon()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MapperRenameWizard));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        }

        public void SetMessageLineText(string message)
        {
            this.lb_new_name.Text = message;
        }

        /// <summary>
        /// An empty list leaves the current items untouched rather than clearing them. Otherwise
        /// the items are replaced, the box is sorted, and the first row after sorting is selected.
        /// For example, names C, A, B are shown as A, B, C with A selected.
        /// </summary>
        public void setLayersList(List<string> layerNames)
        {
            if (0 < layerNames.Count)
            {
                this.lb_layers.Items.Clear();

                foreach (string layerName in layerNames)
                {
                    if (layerNames.Contains(layerName))
                    {
                        this.lb_layers.Items.Add(layerName);
                    }
                }

                this.lb_layers.Sorted = true;
                // Index 0 exists here because Count was checked above.
                this.lb_layers.SetSelected(0, true);
            }
        }

        /// <summary>
        /// Sets the data.
        /// </summary>
        public void SetData()
        {
            // If GetLayerNames throws, the error is shown and the empty list is passed on, so
            // setLayersList leaves the list box as it was.
            this.SetMessageLineText(strData.SelectLayerMessage);

            List<string> layerNames = new List<string>();

            try
            {
                layerNames = Commands.GetLayerNames();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, strData.MessageTitle, MessageBoxButtons.OK);
            }

            this.setLayersList(layerNames);
        }

        /// <summary>
        /// Applies the name to all feature lines.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        private void AllButton_Click(object sender, EventArgs e)
        {
            if (this.lb_layers.SelectedItem == null)
            {
                MessageBox.Show(strData.SelectLayerMessage, strData.MessageTitle, MessageBoxButtons.OK);
                return;
            }
            List<ObjectId> sortedFeatureLines = Commands.GetSortedFeatureLines(false);

            string FeatureLineName = this.lb_layers.SelectedItem.ToString();
            if (sortedFeatureLines.Count == 0)
            {
                MessageBox.Show(strData.NoFeatureLinesSelected, strData.MessageTitle, MessageBoxButtons.OK);
            }
            else
            {
                try
                {
                    Commands.RenameFeatureLines(sortedFeatureLines, FeatureLineName);
                    Commands.WriteMessage(strData.FeatureLinesRenamed);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, strData.MessageTitle, MessageBoxButtons.OK);
                }
            }
            Commands.RefreshEditor();
        }

        /// <summary>
        /// Oneby one feature line name changing process.
        /// </summary>
        private void OneButton_Click(object sender, EventArgs e)
        {
            if (this.lb_layers.SelectedItem == null)
            {
                MessageBox.Show(strData.SelectLayerMessage, strData.MessageTitle, MessageBoxButtons.OK);
                return;
            }
            List<ObjectId> sortedFeatureLines = Commands.GetSortedFeatureLines(true);

            string FeatureLineName = this.lb_layers.SelectedItem.ToString();

            if (sortedFeatureLines.Count == 0)
            {
                MessageBox.Show(strData.NoFeatureLinesSelected, strData.MessageTitle, MessageBoxButtons.OK);
            }
            else if (1 == sortedFeatureLines.Count)
            {
                try
                {
                    Commands.RenameFeatureLine(FeatureLineName, sortedFeatureLines[0]);
                    Commands.WriteMessage(strData.FeatureLinesRenamed);
                    this.SetData();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, strData.MessageTitle, MessageBoxButtons.OK);
                }
            }
            else
            {
                MessageBox.Show(strData.SelectSingleFeatureLine, strData.MessageTitle, MessageBoxButtons.OK);
            }
            Commands.RefreshEditor();
        }

        /// <summary>
        /// The close button is also the form's CancelButton, so pressing Escape reaches this
        /// handler too.
        /// </summary>
        private void CancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The Options menu item and the Options toolbar button share this handler.
        /// </summary>
        private void MiCTCOPTIONS_Click(object sender, EventArgs e)
        {
            try
            {
                ShowOptions();
            }
            catch (Exception ex)
            {
                Common.HandleError(ex, strData.OptionsError, this);
            }
        }

        private void UserGuideButton_Click(object sender, EventArgs e)
        {
            try
            {
                ShowUserGuide();
            }
            catch (Exception ex)
            {
                Common.HandleError(ex, strData.UserGuideError, this);
            }
        }

        /// <summary>
        /// The About menu item and the About toolbar button share this handler.
        /// </summary>
        private void MiCTCABOUT_Click(object sender, EventArgs e)
        {
            try
            {
                ShowAbout();
            }
            catch (Exception ex)
            {
                Common.HandleError(ex, strData.AboutError, this);
            }
        }

        private void MiFEATUREREQUEST_Click(object sender, EventArgs e)
        {
            try
            {
                RequestFeature();
            }
            catch (Exception ex)
            {
                Common.HandleError(ex, strData.FeatureRequestError, this);
            }
        }

        private void MiBUG_Click(object sender, EventArgs e)
        {
            try
            {
                ReportBug();
            }
            catch (Exception ex)
            {
                Common.HandleError(ex, strData.ReportBugError, this);
            }
        }

        private void MiEXIT_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void ShowUserGuide()
        {
            UserGuideFunctions.ShowUserGuide(Common.GetUserGuideUrl(), this);
        }

        /// <summary>
        /// Product, host and license details from Common go into AboutFormData, marked with the
        /// Civil3D product family. The About form is then shown modally with this form as its
        /// owner.
        /// </summary>
        private void ShowAbout()
        {
            string buyNowUrl = Common.GetProductInfo().GetBuyNowUrl();
            string downloadUrl = Common.GetProductInfo().GetLatestInstallerDownloadUrl();

            AboutFormData aboutData = new AboutFormData(
                Common.GetProductName(),
                Common.GetProductTitle(),
                Common.GetHostVersion(),
                Common.GetLicenseType(),
                Common.GetLicenseStatus(),
                Common.GetUserGuideUrl(),
                Assembly.GetExecutingAssembly(),
                downloadUrl,
                buyNowUrl,
                strData.FeatureRequestTarget,
                strData.ReportBugTarget)
            {
                ProductFamily = ProductFamily.Civil3D
            };

            AboutForm aboutForm = new AboutForm(aboutData);
            aboutForm.ShowDialog(this);
        }

        private void ShowVideos()
        {
            // Process.Start hands the videos address to the shell, which opens it with the default
            // handler.
            Process.Start(AboutForm.GetVideosURL(Common.GetProductName()));
        }

        private void ShowOptions()
        {
            try
            {
                OptionsForm optionsForm = new OptionsForm();
                optionsForm.ShowDialog(this);
            }
            catch (Exception ex)
            {
                Common.HandleError(ex, strData.OptionsFormError, this);
            }
        }

        private void RequestFeature()
        {
            // The request address is built from strData.FeatureRequestTarget, the product name and
            // the executing assembly, then opened through Process.Start.
            Process.Start(AboutForm.UpdateRequestFeatureURL(strData.FeatureRequestTarget, Common.GetProductName(), Assembly.GetExecutingAssembly()));
        }

        private void ReportBug()
        {
            // The bug-report address also includes the host version, unlike the feature-request
            // address.
            Process.Start(AboutForm.UpdateReportBugURL(strData.ReportBugTarget, Common.GetProductName(), Common.GetHostVersion(), Assembly.GetExecutingAssembly()));
        }

        /// <summary>
        /// Saving happens in FormClosing, while Location and Size still hold the live window
        /// values.
        /// </summary>
        private void MapperRenameWizard_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                SaveWindowSettings();
            }
            catch (Exception ex)
            {
                Common.HandleError(ex, strData.SaveSettingsError, this);
            }
        }

        /// <summary>
        /// Bounds are stored only in the Normal state, so a minimized or maximized window keeps the
        /// last normal bounds instead. Any failure is swallowed here, so the caller's HandleError
        /// is not reached by settings errors.
        /// </summary>
        private void SaveWindowSettings()
        {
            try
            {
                if (WindowState == FormWindowState.Normal)
                {
                    Properties.Settings.Default.RenameWindowPosition = this.Location;
                    Properties.Settings.Default.RenameWindowSize = this.Size;
                    Properties.Settings.Default.Save();
                }
            }
            catch { }
        }

        /// <summary>
        /// When UpdateRequired is set, Upgrade runs once, and the flag is then cleared and saved so
        /// later loads skip the upgrade.
        /// </summary>
        private void LoadWindowSettings()
        {
            try
            {
                if (Properties.Settings.Default.UpdateRequired)
                {
                    Properties.Settings.Default.Upgrade();
                    Properties.Settings.Default.UpdateRequired = false;
                    Properties.Settings.Default.Save();
                }
                if (Properties.Settings.Default.RememberLastWindowSizeAndPosition)
                {
                    // With one screen, a saved X beyond the working-area width, or a right edge (X
                    // + Width) below 0, is off screen and falls back to (200, 200). For example, X
                    // = 2000 on a 1920-wide area resets. Y is not checked.
                    if (Screen.AllScreens.Length == 1 && Screen.PrimaryScreen != null)
                    {
                        if (Properties.Settings.Default.RenameWindowPosition.X > Screen.PrimaryScreen.WorkingArea.Width ||
                            (Properties.Settings.Default.RenameWindowPosition.X + Properties.Settings.Default.RenameWindowSize.Width) < 0)
                        {
                            Location = new Point(200, 200);
                        }
                        else
                        {
                            // A stored (0, 0) location or a 0×0 size counts as unset and leaves
                            // the designer value in place.
                            if (Properties.Settings.Default.RenameWindowPosition.X != 0 || Properties.Settings.Default.RenameWindowPosition.Y != 0)
                            {
                                Location = Properties.Settings.Default.RenameWindowPosition;
                            }
                            if (Properties.Settings.Default.RenameWindowSize.Width != 0 || Properties.Settings.Default.RenameWindowSize.Height != 0)
                            {
                                Size = Properties.Settings.Default.RenameWindowSize;
                            }
                        }
                    }
                    else
                    {
                        // With several screens, the saved values are applied with no bounds check,
                        // using the same zero-means-unset rule.
                        if (Properties.Settings.Default.RenameWindowPosition.X != 0 ||
                            Properties.Settings.Default.RenameWindowPosition.Y != 0)
                        {
                            Location = Properties.Settings.Default.RenameWindowPosition;
                        }
                        if (Properties.Settings.Default.RenameWindowSize.Width != 0 ||
                            Properties.Settings.Default.RenameWindowSize.Height != 0)
                        {
                            Size = Properties.Settings.Default.RenameWindowSize;
                        }
                    }
                }
                else
                {
                    // When remembering is off, the form opens at (200, 200). StartPosition is
                    // Manual, so this location is used as set.
                    Location = new Point(200, 200);
                }
            }
            catch { }
        }

        /// <summary>
        /// This undoes the constructor's MapperCommandEnable, whichever way the form was closed.
        /// </summary>
        private void MapperRenameWizard_FormClosed(object sender, FormClosedEventArgs e)
        {
            Common.MapperCommandDisable();

            if (LICMGR != null)
            {
                LICMGR.Dispose();
                LICMGR = null;
            }
        }

        private void MapperRenameWizard_Shown(object sender, EventArgs e)
        {
            // Settings load in Shown rather than in the constructor, so they override the size and
            // position set by InitializeComponent.
            LoadWindowSettings();

            this.Refresh();
        }

        private void MiCTCLICENSING_Click(object sender, EventArgs e)
        {
            try
            {
                // This uses the manager that the constructor obtained through RefreshLicenseInfo.
                LICMGR.ChangeLicensing();
            }
            catch (Exception ex)
            {
                Common.HandleError(ex, strData.LicensingError, this);
            }
        }

        private void MiCTCVIDEOS_Click(object sender, EventArgs e)
        {
            try
            {
                ShowVideos();
            }
            catch (Exception ex)
            {
                Common.HandleError(ex, strData.VideosError, this);
            }
        }

        private void MiCTCSUPPORT_Click(object sender, EventArgs e)
        {
            Common.ShowSupport(TELBEZOSupportType.AutoCAD, this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The toolbar, the drop-down menu and the dialog controls are built here, with all their
        /// text taken from strData. The entries for maintain, get, dev, trial days, maintenance
        /// plan, tech specs, what's new and rename start hidden, along with their toolbar buttons
        /// and the separators after them. The list box is anchored on all four sides, so it grows
        /// with the form, and the form cannot shrink below 408×280.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MapperRenameWizard));
            this.toolStrip1 = new ToolStrip();
            this.tbGET_sep = new ToolStripSeparator();
            this.RENAME_sep = new ToolStripSeparator();
            this.tbOPTIONS_sep = new ToolStripSeparator();
            this.b_ok_btn = new Button();
            this.b_one_btn = new Button();
            this.b_all_btn = new Button();
            this.lb_layers = new ListBox();
            this.lb_new_name = new Label();
            this.miTELBEZO = new ToolStripDropDownButton();
            this.miMAINTAIN = new ToolStripMenuItem();
            this.miGET = new ToolStripMenuItem();
            this.miDEV = new ToolStripMenuItem();
            this.miCTCTRIALDAYS = new ToolStripMenuItem();
            this.miMAINTENANCEPLAN = new ToolStripMenuItem();
            this.miGET_sep = new ToolStripSeparator();
            this.miCTCTECHSPECS = new ToolStripMenuItem();
            this.miWHATSNEW = new ToolStripMenuItem();
            this.miRENAME = new ToolStripMenuItem();
            this.miRENAME_sep = new ToolStripSeparator();
            this.miTELBEZOOptions = new ToolStripMenuItem();
            this.miOPTIONS_sep = new ToolStripSeparator();
            this.miCTCUSERGUIDE = new ToolStripMenuItem();
            this.miCTCVIDEOS = new ToolStripMenuItem();
            this.miABOUT = new ToolStripMenuItem();
            this.miFEATUREREQUEST = new ToolStripMenuItem();
            this.miBUG = new ToolStripMenuItem();
            this.miLICENSING = new ToolStripMenuItem();
            this.miHELPABOUT_sep = new ToolStripSeparator();
            this.miEXIT = new ToolStripMenuItem();
            this.tbMAINTAIN = new ToolStripButton();
            this.tbGET = new ToolStripButton();
            this.tbDEV = new ToolStripButton();
            this.tbMAINTENANCEPLAN = new ToolStripButton();
            this.tbTECHSPECS = new ToolStripButton();
            this.tbWHATSNEW = new ToolStripButton();
            this.tbRENAME = new ToolStripButton();
            this.tbOPTIONS = new ToolStripButton();
            this.tbUSERGUIDE = new ToolStripButton();
            this.tbVIDEOS = new ToolStripButton();
            this.tbSUPPORT = new ToolStripButton();
            this.tbABOUT = new ToolStripButton();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = Color.White;
            this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
                this.miTELBEZO,
                this.tbMAINTAIN,
                this.tbGET,
                this.tbDEV,
                this.tbMAINTENANCEPLAN,
                this.tbGET_sep,
                this.tbTECHSPECS,
                this.tbWHATSNEW,
                this.tbRENAME,
                this.RENAME_sep,
                this.tbOPTIONS,
                this.tbOPTIONS_sep,
                this.tbUSERGUIDE,
                this.tbVIDEOS,
                this.tbSUPPORT,
                this.tbABOUT});
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Padding = new Padding(0);
            this.toolStrip1.Size = new Size(392, 43);
            this.toolStrip1.TabIndex = 78;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tbGET_sep
            // 
            this.tbGET_sep.Name = "tbGET_sep";
            this.tbGET_sep.Size = new Size(6, 43);
            this.tbGET_sep.Visible = false;
            // 
            // RENAME_sep
            // 
            this.RENAME_sep.Name = "RENAME_sep";
            this.RENAME_sep.Size = new Size(6, 43);
            this.RENAME_sep.Visible = false;
            // 
            // tbOPTIONS_sep
            // 
            this.tbOPTIONS_sep.Name = "tbOPTIONS_sep";
            this.tbOPTIONS_sep.Size = new Size(6, 43);
            // 
            // b_ok_btn
            // 
            this.b_ok_btn.Anchor = AnchorStyles.Bottom;
            this.b_ok_btn.DialogResult = DialogResult.Cancel;
            this.b_ok_btn.Location = new Point(165, 213);
            this.b_ok_btn.Name = "b_ok_btn";
            this.b_ok_btn.Size = new Size(65, 23);
            this.b_ok_btn.TabIndex = 76;
            this.b_ok_btn.Text = strData.CloseButtonText;
            this.b_ok_btn.UseVisualStyleBackColor = true;
            this.b_ok_btn.Click += new EventHandler(this.CancelButton_Click);
            // 
            // b_one_btn
            // 
            this.b_one_btn.Anchor = AnchorStyles.Bottom;
            this.b_one_btn.Location = new Point(199, 181);
            this.b_one_btn.Name = "b_one_btn";
            this.b_one_btn.Size = new Size(136, 23);
            this.b_one_btn.TabIndex = 75;
            this.b_one_btn.Text = strData.OneByOneButtonText;
            this.b_one_btn.UseVisualStyleBackColor = true;
            this.b_one_btn.Click += new EventHandler(this.OneButton_Click);
            // 
            // b_all_btn
            // 
            this.b_all_btn.Anchor = AnchorStyles.Bottom;
            this.b_all_btn.Location = new Point(58, 181);
            this.b_all_btn.Name = "b_all_btn";
            this.b_all_btn.Size = new Size(136, 23);
            this.b_all_btn.TabIndex = 74;
            this.b_all_btn.Text = strData.AllButtonText;
            this.b_all_btn.UseCompatibleTextRendering = true;
            this.b_all_btn.UseVisualStyleBackColor = true;
            this.b_all_btn.Click += new EventHandler(this.AllButton_Click);
            // 
            // lb_layers
            // 
            this.lb_layers.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lb_layers.BackColor = Color.White;
            this.lb_layers.FormattingEnabled = true;
            this.lb_layers.Location = new Point(12, 98);
            this.lb_layers.MinimumSize = new Size(277, 69);
            this.lb_layers.Name = "lb_layers";
            this.lb_layers.RightToLeft = RightToLeft.No;
            this.lb_layers.Size = new Size(368, 69);
            this.lb_layers.TabIndex = 73;
            // 
            // lb_new_name
            // 
            this.lb_new_name.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lb_new_name.Location = new Point(12, 61);
            this.lb_new_name.MinimumSize = new Size(277, 25);
            this.lb_new_name.Name = "lb_new_name";
            this.lb_new_name.RightToLeft = RightToLeft.No;
            this.lb_new_name.Size = new Size(368, 25);
            this.lb_new_name.TabIndex = 77;
            // 
            // miTELBEZO
            // 
            this.miTELBEZO.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.miTELBEZO.DropDownItems.AddRange(new ToolStripItem[] {
                this.miMAINTAIN,
                this.miGET,
                this.miDEV,
                this.miCTCTRIALDAYS,
                this.miMAINTENANCEPLAN,
                this.miGET_sep,
                this.miCTCTECHSPECS,
                this.miWHATSNEW,
                this.miRENAME,
                this.miRENAME_sep,
                this.miTELBEZOOptions,
                this.miOPTIONS_sep,
                this.miCTCUSERGUIDE,
                this.miCTCVIDEOS,
                this.miABOUT,
                this.miFEATUREREQUEST,
                this.miBUG,
                this.miLICENSING,
                this.miHELPABOUT_sep,
                this.miEXIT});
            this.miTELBEZO.Image = (Image)resources.GetObject("miTELBEZO.Image");
            this.miTELBEZO.ImageScaling = ToolStripItemImageScaling.None;
            this.miTELBEZO.ImageTransparentColor = Color.Transparent;
            this.miTELBEZO.Name = "miTELBEZO";
            this.miTELBEZO.Padding = new Padding(2);
            this.miTELBEZO.Size = new Size(49, 40);
            // 
            // miMAINTAIN
            // 
            this.miMAINTAIN.Image = (Image)resources.GetObject("miMAINTAIN.Image");
            this.miMAINTAIN.Name = "miMAINTAIN";
            this.miMAINTAIN.Size = new Size(158, 22);
            this.miMAINTAIN.Text = strData.MaintainText;
            this.miMAINTAIN.ToolTipText = strData.MaintainText;
            this.miMAINTAIN.Visible = false;
            // 
            // miGET
            // 
            this.miGET.Image = (Image)resources.GetObject("miGET.Image");
            this.miGET.Name = "miGET";
            this.miGET.Size = new Size(158, 22);
            this.miGET.Text = strData.GetText;
            this.miGET.ToolTipText = strData.GetText;
            this.miGET.Visible = false;
            // 
            // miDEV
            // 
            this.miDEV.Image = (Image)resources.GetObject("miDEV.Image");
            this.miDEV.Name = "miDEV";
            this.miDEV.Size = new Size(158, 22);
            this.miDEV.Text = strData.DevText;
            this.miDEV.ToolTipText = strData.DevText;
            this.miDEV.Visible = false;
            // 
            // miCTCTRIALDAYS
            // 
            this.miCTCTRIALDAYS.Name = "miCTCTRIALDAYS";
            this.miCTCTRIALDAYS.Size = new Size(158, 22);
            this.miCTCTRIALDAYS.Text = strData.TrialDaysText;
            this.miCTCTRIALDAYS.ToolTipText = strData.TrialDaysText;
            this.miCTCTRIALDAYS.Visible = false;
            // 
            // miMAINTENANCEPLAN
            // 
            this.miMAINTENANCEPLAN.Image = (Image)resources.GetObject("miMAINTENANCEPLAN.Image");
            this.miMAINTENANCEPLAN.Name = "miMAINTENANCEPLAN";
            this.miMAINTENANCEPLAN.Size = new Size(158, 22);
            this.miMAINTENANCEPLAN.Text = strData.MaintenancePlanText;
            this.miMAINTENANCEPLAN.ToolTipText = strData.MaintenancePlanText;
            this.miMAINTENANCEPLAN.Visible = false;
            // 
            // miGET_sep
            // 
            this.miGET_sep.Name = "miGET_sep";
            this.miGET_sep.Size = new Size(155, 6);
            this.miGET_sep.Visible = false;
            // 
            // miCTCTECHSPECS
            // 
            this.miCTCTECHSPECS.Image = (Image)resources.GetObject("miCTCTECHSPECS.Image");
            this.miCTCTECHSPECS.Name = "miCTCTECHSPECS";
            this.miCTCTECHSPECS.Size = new Size(158, 22);
            this.miCTCTECHSPECS.Text = strData.TechSpecsText;
            this.miCTCTECHSPECS.ToolTipText = strData.TechSpecsText;
            this.miCTCTECHSPECS.Visible = false;
            // 
            // miWHATSNEW
            // 
            this.miWHATSNEW.Image = (Image)resources.GetObject("miWHATSNEW.Image");
            this.miWHATSNEW.Name = "miWHATSNEW";
            this.miWHATSNEW.Size = new Size(158, 22);
            this.miWHATSNEW.Text = strData.WhatsNewText;
            this.miWHATSNEW.ToolTipText = strData.WhatsNewText;
            this.miWHATSNEW.Visible = false;
            // 
            // miRENAME
            // 
            this.miRENAME.Image = (Image)resources.GetObject("miRENAME.Image");
            this.miRENAME.Name = "miRENAME";
            this.miRENAME.Size = new Size(158, 22);
            this.miRENAME.Text = strData.RenameText;
            this.miRENAME.ToolTipText = strData.RenameText;
            this.miRENAME.Visible = false;
            // 
            // miRENAME_sep
            // 
            this.miRENAME_sep.Name = "miRENAME_sep";
            this.miRENAME_sep.Size = new Size(155, 6);
            this.miRENAME_sep.Visible = false;
            // 
            // miTELBEZOOptions
            // 
            this.miTELBEZOOptions.Image = (Image)resources.GetObject("miTELBEZOOptions.Image");
            this.miTELBEZOOptions.Name = "miTELBEZOOptions";
            this.miTELBEZOOptions.Size = new Size(158, 22);
            this.miTELBEZOOptions.Text = strData.OptionsText;
            this.miTELBEZOOptions.ToolTipText = strData.OptionsToolTip;
            this.miTELBEZOOptions.Click += new EventHandler(this.MiCTCOPTIONS_Click);
            // 
            // miOPTIONS_sep
            // 
            this.miOPTIONS_sep.Name = "miOPTIONS_sep";
            this.miOPTIONS_sep.Size = new Size(155, 6);
            // 
            // miCTCUSERGUIDE
            // 
            this.miCTCUSERGUIDE.Image = (Image)resources.GetObject("miCTCUSERGUIDE.Image");
            this.miCTCUSERGUIDE.Name = "miCTCUSERGUIDE";
            this.miCTCUSERGUIDE.Size = new Size(158, 22);
            this.miCTCUSERGUIDE.Text = strData.UserGuideText;
            this.miCTCUSERGUIDE.ToolTipText = strData.UserGuideToolTip;
            this.miCTCUSERGUIDE.Click += new EventHandler(this.UserGuideButton_Click);
            // 
            // miCTCVIDEOS
            // 
            this.miCTCVIDEOS.Image = (Image)resources.GetObject("miCTCVIDEOS.Image");
            this.miCTCVIDEOS.Name = "miCTCVIDEOS";
            this.miCTCVIDEOS.Size = new Size(158, 22);
            this.miCTCVIDEOS.Text = strData.VideosText;
            this.miCTCVIDEOS.Click += new EventHandler(this.MiCTCVIDEOS_Click);
            // 
            // miABOUT
            // 
            this.miABOUT.Image = (Image)resources.GetObject("miABOUT.Image");
            this.miABOUT.Name = "miABOUT";
            this.miABOUT.Size = new Size(158, 22);
            this.miABOUT.Text = strData.AboutText;
            this.miABOUT.ToolTipText = strData.AboutToolTip;
            this.miABOUT.Click += new EventHandler(this.MiCTCABOUT_Click);
            // 
            // miFEATUREREQUEST
            // 
            this.miFEATUREREQUEST.Image = (Image)resources.GetObject("miFEATUREREQUEST.Image");
            this.miFEATUREREQUEST.Name = "miFEATUREREQUEST";
            this.miFEATUREREQUEST.Size = new Size(158, 22);
            this.miFEATUREREQUEST.Text = strData.FeatureRequestText;
            this.miFEATUREREQUEST.Click += new EventHandler(this.MiFEATUREREQUEST_Click);
            // 
            // miBUG
            // 
            this.miBUG.Image = (Image)resources.GetObject("miBUG.Image");
            this.miBUG.Name = "miBUG";
            this.miBUG.Size = new Size(158, 22);
            this.miBUG.Text = strData.ReportBugText;
            this.miBUG.Click += new EventHandler(this.MiBUG_Click);
            // 
            // miLICENSING
            // 
            this.miLICENSING.Image = (Image)resources.GetObject("miLICENSING.Image");
            this.miLICENSING.Name = "miLICENSING";
            this.miLICENSING.Size = new Size(158, 22);
            this.miLICENSING.Text = strData.LicensingText;
            this.miLICENSING.ToolTipText = strData.LicensingToolTip;
            this.miLICENSING.Click += new EventHandler(this.MiCTCLICENSING_Click);
            // 
            // miHELPABOUT_sep
            // 
            this.miHELPABOUT_sep.Name = "miHELPABOUT_sep";
            this.miHELPABOUT_sep.Size = new Size(155, 6);
            // 
            // miEXIT
            // 
            this.miEXIT.Name = "miEXIT";
            this.miEXIT.Size = new Size(158, 22);
            this.miEXIT.Text = strData.ExitText;
            this.miEXIT.ToolTipText = strData.ExitToolTip;
            this.miEXIT.Click += new EventHandler(this.MiEXIT_Click);
            // 
            // tbMAINTAIN
            // 
            this.tbMAINTAIN.Image = (Image)resources.GetObject("tbMAINTAIN.Image");
            this.tbMAINTAIN.ImageTransparentColor = Color.Magenta;
            this.tbMAINTAIN.Name = "tbMAINTAIN";
            this.tbMAINTAIN.Size = new Size(51, 40);
            this.tbMAINTAIN.Text = strData.MaintainText;
            this.tbMAINTAIN.Visible = false;
            // 
            // tbGET
            // 
            this.tbGET.Image = (Image)resources.GetObject("tbGET.Image");
            this.tbGET.ImageTransparentColor = Color.Magenta;
            this.tbGET.Name = "tbGET";
            this.tbGET.Size = new Size(56, 40);
            this.tbGET.Text = strData.GetText;
            this.tbGET.Visible = false;
            // 
            // tbDEV
            // 
            this.tbDEV.Image = (Image)resources.GetObject("tbDEV.Image");
            this.tbDEV.ImageTransparentColor = Color.Magenta;
            this.tbDEV.Name = "tbDEV";
            this.tbDEV.Size = new Size(51, 40);
            this.tbDEV.Text = strData.DevText;
            this.tbDEV.Visible = false;
            // 
            // tbMAINTENANCEPLAN
            // 
            this.tbMAINTENANCEPLAN.Image = (Image)resources.GetObject("tbMAINTENANCEPLAN.Image");
            this.tbMAINTENANCEPLAN.ImageTransparentColor = Color.Magenta;
            this.tbMAINTENANCEPLAN.Name = "tbMAINTENANCEPLAN";
            this.tbMAINTENANCEPLAN.Size = new Size(52, 40);
            this.tbMAINTENANCEPLAN.Text = strData.MaintenancePlanText;
            this.tbMAINTENANCEPLAN.Visible = false;
            // 
            // tbTECHSPECS
            // 
            this.tbTECHSPECS.Image = (Image)resources.GetObject("tbTECHSPECS.Image");
            this.tbTECHSPECS.ImageTransparentColor = Color.Magenta;
            this.tbTECHSPECS.Name = "tbTECHSPECS";
            this.tbTECHSPECS.Size = new Size(46, 40);
            this.tbTECHSPECS.Text = strData.TechSpecsText;
            this.tbTECHSPECS.Visible = false;
            // 
            // tbWHATSNEW
            // 
            this.tbWHATSNEW.Image = (Image)resources.GetObject("tbWHATSNEW.Image");
            this.tbWHATSNEW.ImageTransparentColor = Color.Magenta;
            this.tbWHATSNEW.Name = "tbWHATSNEW";
            this.tbWHATSNEW.Size = new Size(55, 40);
            this.tbWHATSNEW.Text = strData.WhatsNewText;
            this.tbWHATSNEW.Visible = false;
            // 
            // tbRENAME
            // 
            this.tbRENAME.Image = (Image)resources.GetObject("tbRENAME.Image");
            this.tbRENAME.ImageTransparentColor = Color.Magenta;
            this.tbRENAME.Name = "tbRENAME";
            this.tbRENAME.Size = new Size(55, 40);
            this.tbRENAME.Text = strData.RenameText;
            this.tbRENAME.Visible = false;
            // 
            // tbOPTIONS
            // 
            this.tbOPTIONS.Image = (Image)resources.GetObject("tbOPTIONS.Image");
            this.tbOPTIONS.ImageTransparentColor = Color.Magenta;
            this.tbOPTIONS.Name = "tbOPTIONS";
            this.tbOPTIONS.Size = new Size(69, 40);
            this.tbOPTIONS.Text = strData.OptionsText;
            this.tbOPTIONS.ToolTipText = strData.OptionsToolTip;
            this.tbOPTIONS.Click += new EventHandler(this.MiCTCOPTIONS_Click);
            // 
            // tbUSERGUIDE
            // 
            this.tbUSERGUIDE.Image = (Image)resources.GetObject("tbUSERGUIDE.Image");
            this.tbUSERGUIDE.ImageTransparentColor = Color.Magenta;
            this.tbUSERGUIDE.Name = "tbUSERGUIDE";
            this.tbUSERGUIDE.Size = new Size(52, 40);
            this.tbUSERGUIDE.Text = strData.UserGuideText;
            this.tbUSERGUIDE.ToolTipText = strData.UserGuideToolTip;
            this.tbUSERGUIDE.Click += new EventHandler(this.UserGuideButton_Click);
            // 
            // tbVIDEOS
            // 
            this.tbVIDEOS.Image = (Image)resources.GetObject("tbVIDEOS.Image");
            this.tbVIDEOS.ImageTransparentColor = Color.Magenta;
            this.tbVIDEOS.Name = "tbVIDEOS";
            this.tbVIDEOS.Size = new Size(62, 40);
            this.tbVIDEOS.Text = strData.VideosText;
            this.tbVIDEOS.Click += new EventHandler(this.MiCTCVIDEOS_Click);
            // 
            // tbSUPPORT
            // 
            this.tbSUPPORT.Image = (Image)resources.GetObject("tbSUPPORT.Image");
            this.tbSUPPORT.ImageTransparentColor = Color.Magenta;
            this.tbSUPPORT.Name = "tbSUPPORT";
            this.tbSUPPORT.Size = new Size(78, 40);
            this.tbSUPPORT.Text = strData.SupportText;
            this.tbSUPPORT.Click += new EventHandler(this.MiCTCSUPPORT_Click);
            // 
            // tbABOUT
            // 
            this.tbABOUT.Image = (Image)resources.GetObject("tbABOUT.Image");
            this.tbABOUT.ImageTransparentColor = Color.Magenta;
            this.tbABOUT.Name = "tbABOUT";
            this.tbABOUT.Size = new Size(60, 40);
            this.tbABOUT.Text = strData.AboutText;
            this.tbABOUT.ToolTipText = strData.AboutToolTip;
            this.tbABOUT.Click += new EventHandler(this.MiCTCABOUT_Click);
            // 
            // MapperRenameWizard
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.b_ok_btn;
            this.ClientSize = new Size(392, 241);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.b_ok_btn);
            this.Controls.Add(this.b_one_btn);
            this.Controls.Add(this.b_all_btn);
            this.Controls.Add(this.lb_layers);
            this.Controls.Add(this.lb_new_name);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimumSize = new Size(408, 280);
            this.Name = "MapperRenameWizard";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = strData.MessageTitle;
            this.FormClosing += new FormClosingEventHandler(this.MapperRenameWizard_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.MapperRenameWizard_FormClosed);
            this.Shown += new EventHandler(this.MapperRenameWizard_Shown);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
