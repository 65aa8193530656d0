/*
 * Holds a form for choosing the settings used to update layouts of a plan group in an AutoCAD
 * drawing, and fills its controls from those settings. The constructor stores the document and
 * plan groups, hides one menu item in restricted mode, and throws unless licensing succeeds. The
 * load routine reads the last selected plan group name from the drawing, selects it, copies that
 * group's site settings and the user's update settings into the controls, then restores the saved
 * window placement. The selected plan group is looked up again on every access, and the sheet set
 * path lives in a label's Tag, so control state and the drawing both act as the form's storage.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Windows;
using TELBEZO.CIM.SheetGenerator.Classes;
using TELBEZO.Licensing.Client2;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.CIM.SheetGenerator.Properties;
using TELBEZO.CIM.SheetGenerator.Errors_and_Messages;
using System.Xml.Linq;

using Application = Autodesk.AutoCAD.ApplicationServices.Application;
using OpenFileDialog = System.Windows.Forms.OpenFileDialog;

namespace TELBEZO.CIM.SheetGenerator.Forms
{
    public partial class UpdateLayoutsGridForm : Form, ISheetGeneratorForm
    {
        /// <summary>
        /// Filled by Common.InitializeLicensing in the constructor.
        /// </summary>
        private TELBEZO.Licensing.Client2.LicenseManager _licenseManager;
        private Document _document;
        public Document Document
        {
            get
            {
                return _document;
            }
            set
            {
                _document = value;
            }
        }

        /// <summary>
        /// The groups the form can choose from; selectedPlanGroup searches this list by name.
        /// </summary>
        private List<PlanGroup> _planGroups;
        internal List<PlanGroup> PlanGroups { get { return _planGroups; } set { _planGroups = value; } }

        private List<AutoCADLayout> _layouts;

        private IContainer components;
        public ToolStrip toolStrip1;
        private ToolStripButton toolStripButton1;
        private ToolStripButton toolStripButton2;
        private ToolStripButton toolStripButton3;
        private ToolStripButton toolStripButton4;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolStripButton5;
        private ToolStripButton toolStripButton6;
        private ToolStripButton toolStripButton7;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton toolStripButton8;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton toolStripButton9;
        private ToolStripButton toolStripButton10;
        private ToolStripButton toolStripButton11;
        private ToolStripButton toolStripButton12;
        public StatusStrip statusStrip1;
        private ToolStripProgressBar toolStripProgressBar1;
        private ToolStripDropDownButton toolStripDropDownButton1;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem toolStripMenuItem2;
        private ToolStripMenuItem toolStripMenuItem3;
        private ToolStripMenuItem toolStripMenuItem4;
        private ToolStripMenuItem toolStripMenuItem5;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem toolStripMenuItem6;
        private ToolStripMenuItem toolStripMenuItem7;
        private ToolStripMenuItem toolStripMenuItem8;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem toolStripMenuItem9;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem toolStripMenuItem10;
        private ToolStripMenuItem toolStripMenuItem11;
        private ToolStripMenuItem toolStripMenuItem12;
        private ToolStripMenuItem toolStripMenuItem13;
        private ToolStripMenuItem toolStripMenuItem14;
        private ToolStripMenuItem toolStripMenuItem15;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem toolStripMenuItem16;
        private WizardControl wizardControl;
        private TabPage tabPage1;
        private GroupBox groupBox1;
        private RadioButton radioButton1;
        private RadioButton radioButton2;
        private TabPage tabPage2;
        private TabPage tabPage3;
        private Button btnBack;
        private Button btnNext;
        private Button btnCancel;
        private TextBox textBox1;
        private GroupBox grpNorthArrow;
        private ComboBox cmbNorthArrowBlockName;
        private Button btnPickNorthArrowBlock;
        private Button btnRefreshNorthArrowBlocks;
        private ComboBox cmbNorthArrowBlockLayer;
        private Button btnPickNorthArrowLayer;
        private Button btnRefreshNorthArrowLayers;
        private GroupBox grpPlan;
        private Label lblPlanPrintAreaBlockName;
        private ComboBox cmbPlanPrintAreaBlockName;
        private Button btnPickPlanPrintAreaBlock;
        private Label lblPlanViewshapeLayer;
        private ComboBox cmbPlanViewshapeLayer;
        private Button btnPickPlanViewshapeLayer;
        private GroupBox grpMatchline;
        private Panel pnlMatchline;
        private ComboBox cmbMatchlineBlockName;
        private Button btnPickMatchlineBlock;
        private Button btnRefreshMatchlineBlocks;
        private Label lblMatchlineAdjacentSheetNumber;
        private Label lblMatchlineFlipState;
        private ComboBox cmbMatchlineAdjacentSheetNumberAttribute;
        private ComboBox cmbMatchlineFlipStateAttribute;
        private ComboBox cmbMatchlineBlockLayer;
        private Button btnPickMatchlineLayer;
        private Button btnRefreshMatchlineLayers;
        private CheckBox chkCreateMatchlineBlocks;
        private GroupBox grpLayoutStorage;
        private Button btnBrowseSheetSet;
        private Label lblSheetSetFile;
        private Label lblSheetSetFolder;
        private Label lblSheetSetFolderCaption;
        private RadioButton rbContractorGen;
        private RadioButton rbFemaleGen;
        private GroupBox grpViewportScale;
        private ComboBox cmbViewportScale;
        private GroupBox grpLayoutNameTemplate;
        private TextBox txtLayoutNameTemplate;
        private Button btnLayoutNameTemplate;
        private GroupBox grpPlanGroup;
        private Button btnNewPlanGroup;
        private Button btnRenamePlanGroup;
        private Label lblPlanGroupName;
        private ComboBox planGroupNameCmbBx;
        private Button btnDeletePlanGroup;
        private DataGridView dgvLayouts;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
        private DataGridViewComboBoxColumn dataGridViewComboBoxColumn1;
        private DataGridViewComboBoxColumn dataGridViewComboBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private ToolTip toolTip1;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;

        /// <summary>
        /// Each access reads the last selected plan group name from the document's database and
        /// returns the first group in PlanGroups with that name, or null when none matches. Because
        /// nothing is cached, a change to the name stored in the drawing changes what this returns
        /// on the next access.
        /// </summary>
        PlanGroup selectedPlanGroup
        {
            get
            {
                return PlanGroups.Where(a => a.PlanGroupName == SheetGenerator.ReadLastSelectedPlanGroupFromDrawing(_document.Database).PlanGroupName).FirstOrDefault();
            }
        }

        /// <summary>
        /// The getter returns the full path kept in the file label's Tag, while the label text
        /// shows only the file name. The setter changes the labels only when rbContractorGen is
        /// checked and the file exists. Otherwise the labels and Tag keep their earlier values, so
        /// the getter can still return a previous path.
        /// </summary>
        string _sheetSetPath
        {
            get
            {
                return this.lblSheetSetFile.Tag as string;
            }
            set
            {
                // Next is re-enabled on every assignment, so the missing-folder check below is the
                // only thing here that can disable it again.
                this.btnNext.Enabled = true;
                if (this.rbContractorGen.Checked && File.Exists(value))
                {
                    this.lblSheetSetFile.Text = Path.GetFileName(value);
                    this.lblSheetSetFile.Tag = value;
                    // The folder shown is worked out from the sheet set file by SiteLayouts, not
                    // taken from the file's own directory.
                    this.lblSheetSetFolder.Text = SiteLayouts.GetSheetSetStorageLocation(value);
                    if (!Directory.Exists(this.lblSheetSetFolder.Text))
                    {
                        System.Windows.MessageBox.Show("The sheet set folder does not exist.", "Sheet Set", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                        // Next is disabled only on the last wizard step; on earlier steps the
                        // message is shown but the user can still move on.
                        if (this.wizardControl.IsInFinalStep)
                        {
                            this.btnNext.Enabled = false;
                        }
                    }
                }
            }
        }

        public UpdateLayoutsGridForm(Document document, List<PlanGroup> planGroups)
        {
            InitializeComponent();
            PlanGroups = new List<PlanGroup>();

            Document = document;
            PlanGroups = planGroups;
            // Menu item 15 is shown only outside restricted mode.
            if (Common.IsRestrictedMode())
            {
                toolStripMenuItem15.Visible = false;
            }
            else
            {
                toolStripMenuItem15.Visible = true;
            }
            // InitializeLicensing reports success through the bool; when it stays false the
            // constructor throws, so no form object is returned to the caller.
            var _arenBool = false;
            Common.InitializeLicensing(ref _licenseManager, ref _arenBool, null);
            if (!_arenBool)
                throw new Exception(Errors_and_Messages.Strings.NoProperLicense);
            Common.DoGui();
        }
        /// <summary>
        /// When disabling, shows the wait cursor, and when enabling, the default cursor. Cursor
        /// errors are swallowed so that toggling the controls still runs.
        /// </summary>
        public void EnableControls(bool nowEnabled)
        {
            try
            {
                if (nowEnabled == false)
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

            // Only top-level controls are switched; nested controls are shown disabled through
            // their parent. Each one has its own try, so one failure does not stop the rest.
            foreach (Control control in Controls)
            {
                try
                {
                    control.Enabled = nowEnabled;
                }
                catch
                {
                }
            }


            // On enable, the matchline panel follows the checkbox again, so its settings stay
            // usable only while matchline blocks are to be created.
            if (nowEnabled)
            {
                pnlMatchline.Enabled = chkCreateMatchlineBlocks.Checked;
            }
        }
        /// <summary>
        /// Order matters: the plan group name is selected first, then the controls are filled from
        /// that group's settings, then window placement is restored. The whole body is wrapped in a
        /// catch that swallows errors. If no plan group matches the stored name, selectedPlanGroup
        /// is null, the call that fills the controls throws, and both the control values and the
        /// window placement are left unset.
        /// </summary>
        private void UpdateLayoutsForm_Load()
        {
            try
            {
                string planGroupName = SheetGenerator.ReadLastSelectedPlanGroupFromDrawing(Document.Database).PlanGroupName;
                this.planGroupNameCmbBx.SelectedItem = planGroupName; // SITE-56

                SetFormValuesFromPlanGroups(selectedPlanGroup.SiteSettings, UserSettings.GetInstance().UpdateSiteLayoutsSettings); // SITE-168

                if (UserSettings.GetInstance().RememberLastUpdateSiteLayoutsFormWindowSizeAndPosition == true) //SITE-158
                {
                    // With one monitor, a saved X past the working area width, or a right edge (X
                    // + width) below zero, counts as off-screen. Example: width 1920 and saved X
                    // 2500 resets, and so does saved X -900 with width 800, since -900 + 800 =
                    // -100. The form goes to (200, 200) and returns, so the saved size is skipped.
                    if (Screen.AllScreens.Length == 1 && Screen.PrimaryScreen != null)
                    {

                        if (UserSettings.GetInstance().UpdateSiteLayoutsFormWindowPosition.X > Screen.PrimaryScreen.WorkingArea.Width ||
                            (UserSettings.GetInstance().UpdateSiteLayoutsFormWindowPosition.X + UserSettings.GetInstance().UpdateSiteLayoutsFormWindowSize.Width) < 0)
                        {
                            // AutoCAD window position is off-screen in a single-monitor environment; default to top left of screen
                            this.Location = new System.Drawing.Point(200, 200);
                            return;
                        }
                    }

                    // A saved position of (0, 0) is treated as unset and leaves the current
                    // location; a saved size of 0 by 0 is treated the same way.
                    if (UserSettings.GetInstance().UpdateSiteLayoutsFormWindowPosition.X != 0 ||
                        UserSettings.GetInstance().UpdateSiteLayoutsFormWindowPosition.Y != 0)
                    {
                        this.Location = UserSettings.GetInstance().UpdateSiteLayoutsFormWindowPosition;
                    }

                    if (UserSettings.GetInstance().UpdateSiteLayoutsFormWindowSize.Width != 0 ||
                        UserSettings.GetInstance().UpdateSiteLayoutsFormWindowSize.Height != 0)
                    {
                        this.Size = UserSettings.GetInstance().UpdateSiteLayoutsFormWindowSize;
                    }
                }
                else
                {
                    // When remembering is turned off, the form always opens at (200, 200).
                    this.Location = new System.Drawing.Point(200, 200);
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// SITE-168 Sets Form Values based on the supplied settings.
        /// </summary>
        /// <param name="siteSettings">An Object of Type SiteSettings</param>
        /// <param name="updateSiteLayoutSettings">An Object of Type UpdateSiteLayoutsSettings</param>
        private void SetFormValuesFromPlanGroups(SiteSettings siteSettings, UpdateSiteLayoutsSettings updateSiteLayoutSettings)
        {
            // default to plan viewshape layer group based on generator
            string planViewShapeLayer = siteSettings.PlanViewshapeLayer;

            // When the plan group belongs to another database and the layer is not already
            // prefixed, the layer name is prefixed with that drawing's file name, with "TELBEZO-"
            // replaced by "Shadow-". Example: file "TELBEZO-Site.dwg" with layer "VS" gives
            // "Shadow-Site.dwgVS".
            if (this.selectedPlanGroup.Database != Document.Database && !planViewShapeLayer.Contains("Shadow-"))
            {
                planViewShapeLayer = Path.GetFileName(this.selectedPlanGroup.Database.Filename).Replace("TELBEZO-", "Shadow-") + selectedPlanGroup.SiteSettings.PlanViewshapeLayer;
            }
            // The view shape layer is set from the possibly prefixed name worked out above, not
            // straight from siteSettings.
            ControlsHelpers.SetComboboxValue(cmbPlanViewshapeLayer, planViewShapeLayer, true); // SITE-56
            ControlsHelpers.SetComboboxValue(cmbPlanPrintAreaBlockName, siteSettings.PlanPrintAreaBlockName, true); // SITE-56
            // The north arrow values come from the user's update settings, not from the plan
            // group's site settings.
            ControlsHelpers.SetComboboxValue(cmbNorthArrowBlockName, updateSiteLayoutSettings.NorthArrowBlockName, false); // SITE-56
            ControlsHelpers.SetComboboxValue(cmbNorthArrowBlockLayer, updateSiteLayoutSettings.NorthArrowBlockLayer, false); // SITE-56
            chkCreateMatchlineBlocks.Checked = siteSettings.CreateMatchlineBlocks; // SITE-56
            ControlsHelpers.SetComboboxValue(cmbMatchlineBlockName, siteSettings.MatchlineBlockName, true); // SITE-56
            ControlsHelpers.SetComboboxValue(cmbMatchlineAdjacentSheetNumberAttribute, siteSettings.MatchlineBlockAdjacentSheetNumberAttribute, false); // SITE-56
            ControlsHelpers.SetComboboxValue(cmbMatchlineFlipStateAttribute, siteSettings.MatchlineBlockFlipStateAttribute, false); // SITE-56
            ControlsHelpers.SetComboboxValue(cmbMatchlineBlockLayer, siteSettings.MatchlineBlockLayer, false); // SITE-56

            // CurrentDrawing storage checks rbFemaleGen, and any other mode checks
            // rbContractorGen. Both buttons are set explicitly so the result does not depend on
            // what was checked before.
            if (siteSettings.LayoutStorageMode == ENUMS.LayoutStorageType.CurrentDrawing)
            {
                this.rbFemaleGen.Checked = true; // SITE-56
                this.rbContractorGen.Checked = false;
            }
            else
            {
                this.rbFemaleGen.Checked = false;  // SITE-56
                this.rbContractorGen.Checked = true;
            }

            // Must run after the radio buttons are set, because it reads rbContractorGen.
            UpdateSheetSetControlsEnabled();

            this.cmbViewportScale.SelectedItem = siteSettings.ViewportScale; // SITE-56
            this.txtLayoutNameTemplate.Text = siteSettings.LayoutNameTemplate;
            // Assigned last because the setter reads rbContractorGen. In CurrentDrawing mode the
            // labels keep their previous text, but Next is still enabled.
            _sheetSetPath = siteSettings.SheetSetFile; // SITE-56
        }

        /// <summary>
        /// The sheet set file, browse button and folder labels are enabled only while
        /// rbContractorGen is checked.
        /// </summary>
        private void UpdateSheetSetControlsEnabled()
        {

            bool enabled = false;

            if (this.rbContractorGen.Checked)
            {
                enabled = true;
            }

            this.lblSheetSetFile.Enabled = enabled;
            this.btnBrowseSheetSet.Enabled = enabled;
            this.lblSheetSetFolderCaption.Enabled = enabled;
            this.lblSheetSetFolder.Enabled = enabled;


            // On the last step with rbFemaleGen checked, Next is enabled again. The missing-folder
            // check in _sheetSetPath disables it only when rbContractorGen is checked, so
            // switching to rbFemaleGen lifts that disable.
            if (this.rbFemaleGen.Checked && wizardControl.IsInFinalStep)
            {
                this.btnNext.Enabled = true;
            }
        }
    }
}
