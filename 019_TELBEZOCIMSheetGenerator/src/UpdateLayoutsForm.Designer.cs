namespace TELBEZO.CIM.SheetGenerator {
    using System;
    using System.Windows.Forms;
    using TELBEZO.CIM.SheetGenerator.Properties;
    
    partial class UpdateLayoutsForm {
        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripDropDownButton tsBtnMenu;
        private System.Windows.Forms.ToolStripMenuItem tsmiNew;
        private System.Windows.Forms.ToolStripMenuItem tsmiOpen;
        private System.Windows.Forms.ToolStripMenuItem tsmiSave;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem tsmiAbout;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem tsmiExit;
        private System.Windows.Forms.ToolStripButton tsbNew;
        private System.Windows.Forms.ToolStripButton tsbOpen;
        private System.Windows.Forms.ToolStripButton tsbSave;
        private System.Windows.Forms.ToolStripButton tsbPrint;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
        private System.Windows.Forms.ToolStripButton tsbCut;
        private System.Windows.Forms.ToolStripButton tsbCopy;
        private System.Windows.Forms.ToolStripButton tsbPaste;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tsbHelp;
        public System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripMenuItem tsmiSaveAs;
        private System.Windows.Forms.ToolStripMenuItem tsmiPrint;
        private System.Windows.Forms.ToolStripMenuItem tsmiCut;
        private System.Windows.Forms.ToolStripMenuItem tsmiCopy;
        private System.Windows.Forms.ToolStripMenuItem tsmiPaste;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem tsmiHelp;
        private System.Windows.Forms.ToolStripButton tsbAbout;
        private ToolStripMenuItem tsmiOptions;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripButton tsbOptions;
        private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem tsmiSuiteLicensing;
		private ToolStripMenuItem requestFeatureToolStripMenuItem;
		private ToolStripMenuItem reportBugToolStripMenuItem;
		private WizardControl wizardControl;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.Button btnGoBack;
		private System.Windows.Forms.Button btnProceed;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cmbAlignment;
		private System.Windows.Forms.Button btnPickAlignment;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Button btnPickStart;
		private System.Windows.Forms.ComboBox cmbStart;
		private System.Windows.Forms.ComboBox cmbLayout;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Button btnPickEnd;
		private System.Windows.Forms.ComboBox cmbEnd;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox cmbViewshapeAndPrintBlockSource;
		private System.Windows.Forms.GroupBox gbxProfile;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Button btnPickProfilePrintAreaBlockAndViewshape;
		private System.Windows.Forms.GroupBox gbxPlan;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button btnPickPlanPrintBlockAndViewshape;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.RadioButton rbtProfileOnly;
		private System.Windows.Forms.RadioButton rbtPlanOnly;
		private System.Windows.Forms.RadioButton rbtProfileAndProfile;
		private System.Windows.Forms.RadioButton rbtPlanAndPlan;
		private System.Windows.Forms.RadioButton rbtPlanAndProfile;
		private System.Windows.Forms.Button btnRefreshTable;
		private System.Windows.Forms.Label lblNumberOfLayouts;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.Label lblNumberOfViewshapes;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.DataGridView dgvRangesAndLayouts;
		private System.Windows.Forms.CheckBox chkProfileSameAsPlan;
		private System.Windows.Forms.ComboBox cmbPlanPrintAreaBlock;
		private System.Windows.Forms.Button btnPickPlanPrintAreaBlock;
		private System.Windows.Forms.ComboBox cmbProfilePrintAreaBlock;
		private System.Windows.Forms.Button btnPickProfilePrintAreaBlock;
		private System.Windows.Forms.Button btnPickProfileViewshapeLayer;
		private System.Windows.Forms.ComboBox cmbProfileViewshapeLayer;
		private System.Windows.Forms.Button btnPickPlanViewshapeLayer;
		private System.Windows.Forms.ComboBox cmbPlanViewshapeLayer;
		private System.Windows.Forms.DataGridViewTextBoxColumn dgvcNumber;
		private System.Windows.Forms.DataGridViewCheckBoxColumn dgvcUpdate;
		private System.Windows.Forms.DataGridViewComboBoxColumn dgvcStationRange;
		private System.Windows.Forms.DataGridViewComboBoxColumn dgvcSecondStationRange;
		private System.Windows.Forms.DataGridViewComboBoxColumn dgvcLayoutName;
		private System.Windows.Forms.Button btnCheckAll;
		private System.Windows.Forms.Button btnCheckNone;
		private System.Windows.Forms.ToolStripButton tsbSupport;
		private System.Windows.Forms.ToolStripMenuItem tsmiVideos;
		private System.Windows.Forms.Button btnBrowseSheetSetFile;
		private System.Windows.Forms.Label lblSheetSetFile;
		private System.Windows.Forms.TextBox txtLayoutNameTemplate;
		private System.Windows.Forms.Button btnEditLayoutNameTemplate;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.ToolStripProgressBar tspbMain;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.CheckBox chkInsertMatchlineBlocks;
		private System.Windows.Forms.Panel pnlMatchlineBlocks;
		private System.Windows.Forms.ComboBox cmbFlipStateAttributeName;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.ComboBox cmbStationAttributeName;
		private System.Windows.Forms.Button btnPickMatchlineBlock;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.ComboBox cmbMatchlineBlock;
		private System.Windows.Forms.ComboBox cmbAdjacentSheetNumberAttributeName;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.ComboBox cmbAdjacentSheetNameAttributeName;
		private System.Windows.Forms.TextBox txtNorthArrowBlockFilter;
		private System.Windows.Forms.ListBox lstNorthArrowBlock;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.CheckBox chkCreateProfileMatchlineBlocks;
		private System.Windows.Forms.Panel pnlProfileMatchlineBlocks;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.CheckedListBox clbMatchlineTextProfiles;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Button btnCheckNoneProfiles;
		private System.Windows.Forms.Button btnCheckAllProfiles;
		private System.Windows.Forms.CheckedListBox clbMatchlineTextPipeNetworks;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Button btnCheckNoneNetworks;
		private System.Windows.Forms.Button btnCheckAllNetworks;
		private System.Windows.Forms.TextBox txtMatchlineHorizontalOffset;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.CheckBox chkLastMatchline;
		private System.Windows.Forms.CheckBox chkFirstMatchline;
		private System.Windows.Forms.Label lblOffsetOrigin;
		private Button btnCreateLayerForMatchlineBlock;
		private ComboBox cmbMatchlineBlockLayer;
		private Button btnPickMatchlineBlockLayer;
		private Label label23;
		private ToolStripButton tsbVideos;
		private GroupBox groupBox6;
		private TextBox txtViewportScale;
		private ToolTip toolTip1;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpdateLayoutsForm));
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.tsBtnMenu = new System.Windows.Forms.ToolStripDropDownButton();
			this.tsmiNew = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiOpen = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiSave = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiSaveAs = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiPrint = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
			this.tsmiCut = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiPaste = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.tsmiOptions = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.tsmiHelp = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiVideos = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiAbout = new System.Windows.Forms.ToolStripMenuItem();
			this.requestFeatureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.reportBugToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiSuiteLicensing = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
			this.tsmiExit = new System.Windows.Forms.ToolStripMenuItem();
			this.tsbNew = new System.Windows.Forms.ToolStripButton();
			this.tsbOpen = new System.Windows.Forms.ToolStripButton();
			this.tsbSave = new System.Windows.Forms.ToolStripButton();
			this.tsbPrint = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.tsbCut = new System.Windows.Forms.ToolStripButton();
			this.tsbCopy = new System.Windows.Forms.ToolStripButton();
			this.tsbPaste = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbOptions = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbHelp = new System.Windows.Forms.ToolStripButton();
			this.tsbVideos = new System.Windows.Forms.ToolStripButton();
			this.tsbSupport = new System.Windows.Forms.ToolStripButton();
			this.tsbAbout = new System.Windows.Forms.ToolStripButton();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.tspbMain = new System.Windows.Forms.ToolStripProgressBar();
			this.wizardControl = new TELBEZO.CIM.SheetGenerator.WizardControl();
			this.btnGoBack = new System.Windows.Forms.Button();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.txtViewportScale = new System.Windows.Forms.TextBox();
			this.gbxPlan = new System.Windows.Forms.GroupBox();
			this.btnPickPlanViewshapeLayer = new System.Windows.Forms.Button();
			this.cmbPlanViewshapeLayer = new System.Windows.Forms.ComboBox();
			this.cmbPlanPrintAreaBlock = new System.Windows.Forms.ComboBox();
			this.btnPickPlanPrintAreaBlock = new System.Windows.Forms.Button();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.btnPickPlanPrintBlockAndViewshape = new System.Windows.Forms.Button();
			this.gbxProfile = new System.Windows.Forms.GroupBox();
			this.btnPickProfileViewshapeLayer = new System.Windows.Forms.Button();
			this.cmbProfileViewshapeLayer = new System.Windows.Forms.ComboBox();
			this.cmbProfilePrintAreaBlock = new System.Windows.Forms.ComboBox();
			this.btnPickProfilePrintAreaBlock = new System.Windows.Forms.Button();
			this.chkProfileSameAsPlan = new System.Windows.Forms.CheckBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.btnPickProfilePrintAreaBlockAndViewshape = new System.Windows.Forms.Button();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.rbtProfileOnly = new System.Windows.Forms.RadioButton();
			this.rbtPlanOnly = new System.Windows.Forms.RadioButton();
			this.rbtProfileAndProfile = new System.Windows.Forms.RadioButton();
			this.rbtPlanAndPlan = new System.Windows.Forms.RadioButton();
			this.rbtPlanAndProfile = new System.Windows.Forms.RadioButton();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.cmbViewshapeAndPrintBlockSource = new System.Windows.Forms.ComboBox();
			this.cmbAlignment = new System.Windows.Forms.ComboBox();
			this.btnPickAlignment = new System.Windows.Forms.Button();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.chkInsertMatchlineBlocks = new System.Windows.Forms.CheckBox();
			this.pnlMatchlineBlocks = new System.Windows.Forms.Panel();
			this.btnCreateLayerForMatchlineBlock = new System.Windows.Forms.Button();
			this.cmbMatchlineBlockLayer = new System.Windows.Forms.ComboBox();
			this.btnPickMatchlineBlockLayer = new System.Windows.Forms.Button();
			this.label23 = new System.Windows.Forms.Label();
			this.chkLastMatchline = new System.Windows.Forms.CheckBox();
			this.chkFirstMatchline = new System.Windows.Forms.CheckBox();
			this.chkCreateProfileMatchlineBlocks = new System.Windows.Forms.CheckBox();
			this.pnlProfileMatchlineBlocks = new System.Windows.Forms.Panel();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.label7 = new System.Windows.Forms.Label();
			this.clbMatchlineTextProfiles = new System.Windows.Forms.CheckedListBox();
			this.btnCheckNoneProfiles = new System.Windows.Forms.Button();
			this.btnCheckAllProfiles = new System.Windows.Forms.Button();
			this.label11 = new System.Windows.Forms.Label();
			this.clbMatchlineTextPipeNetworks = new System.Windows.Forms.CheckedListBox();
			this.btnCheckNoneNetworks = new System.Windows.Forms.Button();
			this.btnCheckAllNetworks = new System.Windows.Forms.Button();
			this.txtMatchlineHorizontalOffset = new System.Windows.Forms.TextBox();
			this.lblOffsetOrigin = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.label21 = new System.Windows.Forms.Label();
			this.cmbFlipStateAttributeName = new System.Windows.Forms.ComboBox();
			this.label12 = new System.Windows.Forms.Label();
			this.cmbStationAttributeName = new System.Windows.Forms.ComboBox();
			this.btnPickMatchlineBlock = new System.Windows.Forms.Button();
			this.label13 = new System.Windows.Forms.Label();
			this.cmbMatchlineBlock = new System.Windows.Forms.ComboBox();
			this.cmbAdjacentSheetNumberAttributeName = new System.Windows.Forms.ComboBox();
			this.label15 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.cmbAdjacentSheetNameAttributeName = new System.Windows.Forms.ComboBox();
			this.txtNorthArrowBlockFilter = new System.Windows.Forms.TextBox();
			this.lstNorthArrowBlock = new System.Windows.Forms.ListBox();
			this.label17 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.txtLayoutNameTemplate = new System.Windows.Forms.TextBox();
			this.btnEditLayoutNameTemplate = new System.Windows.Forms.Button();
			this.label10 = new System.Windows.Forms.Label();
			this.btnBrowseSheetSetFile = new System.Windows.Forms.Button();
			this.lblSheetSetFile = new System.Windows.Forms.Label();
			this.btnCheckAll = new System.Windows.Forms.Button();
			this.btnCheckNone = new System.Windows.Forms.Button();
			this.dgvRangesAndLayouts = new System.Windows.Forms.DataGridView();
			this.dgvcNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dgvcUpdate = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.dgvcStationRange = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.dgvcSecondStationRange = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.dgvcLayoutName = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.btnRefreshTable = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label16 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.btnPickEnd = new System.Windows.Forms.Button();
			this.lblNumberOfLayouts = new System.Windows.Forms.Label();
			this.label22 = new System.Windows.Forms.Label();
			this.lblNumberOfViewshapes = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.cmbEnd = new System.Windows.Forms.ComboBox();
			this.btnPickStart = new System.Windows.Forms.Button();
			this.cmbStart = new System.Windows.Forms.ComboBox();
			this.cmbLayout = new System.Windows.Forms.ComboBox();
			this.btnProceed = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.toolStrip1.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.wizardControl.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.gbxPlan.SuspendLayout();
			this.gbxProfile.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.pnlMatchlineBlocks.SuspendLayout();
			this.pnlProfileMatchlineBlocks.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.tabPage3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvRangesAndLayouts)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStrip1
			// 
			this.toolStrip1.BackColor = System.Drawing.Color.White;
			this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsBtnMenu,
            this.tsbNew,
            this.tsbOpen,
            this.tsbSave,
            this.tsbPrint,
            this.toolStripSeparator,
            this.tsbCut,
            this.tsbCopy,
            this.tsbPaste,
            this.toolStripSeparator2,
            this.tsbOptions,
            this.toolStripSeparator1,
            this.tsbHelp,
            this.tsbVideos,
            this.tsbSupport,
            this.tsbAbout});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Padding = new System.Windows.Forms.Padding(0);
			this.toolStrip1.Size = new System.Drawing.Size(534, 43);
			this.toolStrip1.TabIndex = 11;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// tsBtnMenu
			// 
			this.tsBtnMenu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsBtnMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiNew,
            this.tsmiOpen,
            this.tsmiSave,
            this.tsmiSaveAs,
            this.tsmiPrint,
            this.toolStripSeparator8,
            this.tsmiCut,
            this.tsmiCopy,
            this.tsmiPaste,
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
			this.tsBtnMenu.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnMenu.Image")));
			this.tsBtnMenu.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tsBtnMenu.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.tsBtnMenu.Name = "tsBtnMenu";
			this.tsBtnMenu.Padding = new System.Windows.Forms.Padding(2);
			this.tsBtnMenu.Size = new System.Drawing.Size(49, 40);
			// 
			// tsmiNew
			// 
			this.tsmiNew.Image = ((System.Drawing.Image)(resources.GetObject("tsmiNew.Image")));
			this.tsmiNew.Name = "tsmiNew";
			this.tsmiNew.Size = new System.Drawing.Size(158, 22);
			this.tsmiNew.Text = "New";
			this.tsmiNew.ToolTipText = "New";
			this.tsmiNew.Visible = false;
			// 
			// tsmiOpen
			// 
			this.tsmiOpen.Image = ((System.Drawing.Image)(resources.GetObject("tsmiOpen.Image")));
			this.tsmiOpen.Name = "tsmiOpen";
			this.tsmiOpen.Size = new System.Drawing.Size(158, 22);
			this.tsmiOpen.Text = "Open";
			this.tsmiOpen.ToolTipText = "Open";
			this.tsmiOpen.Visible = false;
			// 
			// tsmiSave
			// 
			this.tsmiSave.Image = ((System.Drawing.Image)(resources.GetObject("tsmiSave.Image")));
			this.tsmiSave.Name = "tsmiSave";
			this.tsmiSave.Size = new System.Drawing.Size(158, 22);
			this.tsmiSave.Text = "Save";
			this.tsmiSave.ToolTipText = "Save";
			this.tsmiSave.Visible = false;
			// 
			// tsmiSaveAs
			// 
			this.tsmiSaveAs.Name = "tsmiSaveAs";
			this.tsmiSaveAs.Size = new System.Drawing.Size(158, 22);
			this.tsmiSaveAs.Text = "Save As";
			this.tsmiSaveAs.ToolTipText = "Save As";
			this.tsmiSaveAs.Visible = false;
			// 
			// tsmiPrint
			// 
			this.tsmiPrint.Image = ((System.Drawing.Image)(resources.GetObject("tsmiPrint.Image")));
			this.tsmiPrint.Name = "tsmiPrint";
			this.tsmiPrint.Size = new System.Drawing.Size(158, 22);
			this.tsmiPrint.Text = "Print";
			this.tsmiPrint.ToolTipText = "Print";
			this.tsmiPrint.Visible = false;
			// 
			// toolStripSeparator8
			// 
			this.toolStripSeparator8.Name = "toolStripSeparator8";
			this.toolStripSeparator8.Size = new System.Drawing.Size(155, 6);
			this.toolStripSeparator8.Visible = false;
			// 
			// tsmiCut
			// 
			this.tsmiCut.Image = ((System.Drawing.Image)(resources.GetObject("tsmiCut.Image")));
			this.tsmiCut.Name = "tsmiCut";
			this.tsmiCut.Size = new System.Drawing.Size(158, 22);
			this.tsmiCut.Text = "Cut";
			this.tsmiCut.ToolTipText = "Cut";
			this.tsmiCut.Visible = false;
			// 
			// tsmiCopy
			// 
			this.tsmiCopy.Image = ((System.Drawing.Image)(resources.GetObject("tsmiCopy.Image")));
			this.tsmiCopy.Name = "tsmiCopy";
			this.tsmiCopy.Size = new System.Drawing.Size(158, 22);
			this.tsmiCopy.Text = "Copy";
			this.tsmiCopy.ToolTipText = "Copy";
			this.tsmiCopy.Visible = false;
			// 
			// tsmiPaste
			// 
			this.tsmiPaste.Image = ((System.Drawing.Image)(resources.GetObject("tsmiPaste.Image")));
			this.tsmiPaste.Name = "tsmiPaste";
			this.tsmiPaste.Size = new System.Drawing.Size(158, 22);
			this.tsmiPaste.Text = "Paste";
			this.tsmiPaste.ToolTipText = "Paste";
			this.tsmiPaste.Visible = false;
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(155, 6);
			this.toolStripSeparator3.Visible = false;
			// 
			// tsmiOptions
			// 
			this.tsmiOptions.Image = ((System.Drawing.Image)(resources.GetObject("tsmiOptions.Image")));
			this.tsmiOptions.Name = "tsmiOptions";
			this.tsmiOptions.Size = new System.Drawing.Size(158, 22);
			this.tsmiOptions.Text = "Options";
			this.tsmiOptions.ToolTipText = "Allows customizing the settings used by this add-in.";
			this.tsmiOptions.Click += new System.EventHandler(this.tsmiOptions_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(155, 6);
			// 
			// tsmiHelp
			// 
			this.tsmiHelp.Image = ((System.Drawing.Image)(resources.GetObject("tsmiHelp.Image")));
			this.tsmiHelp.Name = "tsmiHelp";
			this.tsmiHelp.Size = new System.Drawing.Size(158, 22);
			this.tsmiHelp.Text = "Help";
			this.tsmiHelp.ToolTipText = "Displays the user guide for this add-in.";
			this.tsmiHelp.Click += new System.EventHandler(this.tsmiHelp_Click);
			// 
			// tsmiVideos
			// 
			this.tsmiVideos.Image = ((System.Drawing.Image)(resources.GetObject("tsmiVideos.Image")));
			this.tsmiVideos.Name = "tsmiVideos";
			this.tsmiVideos.Size = new System.Drawing.Size(158, 22);
			this.tsmiVideos.Text = "Videos";
			this.tsmiVideos.Click += new System.EventHandler(this.tsbVideos_Click);
			// 
			// tsmiAbout
			// 
			this.tsmiAbout.Image = ((System.Drawing.Image)(resources.GetObject("tsmiAbout.Image")));
			this.tsmiAbout.Name = "tsmiAbout";
			this.tsmiAbout.Size = new System.Drawing.Size(158, 22);
			this.tsmiAbout.Text = "About";
			this.tsmiAbout.ToolTipText = "About this add-in.";
			this.tsmiAbout.Click += new System.EventHandler(this.tsmiAbout_Click);
			// 
			// requestFeatureToolStripMenuItem
			// 
			this.requestFeatureToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("requestFeatureToolStripMenuItem.Image")));
			this.requestFeatureToolStripMenuItem.Name = "requestFeatureToolStripMenuItem";
			this.requestFeatureToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
			this.requestFeatureToolStripMenuItem.Text = "Request Feature";
			this.requestFeatureToolStripMenuItem.Click += new System.EventHandler(this.requestFeatureToolStripMenuItem_Click);
			// 
			// reportBugToolStripMenuItem
			// 
			this.reportBugToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("reportBugToolStripMenuItem.Image")));
			this.reportBugToolStripMenuItem.Name = "reportBugToolStripMenuItem";
			this.reportBugToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
			this.reportBugToolStripMenuItem.Text = "Report Bug";
			this.reportBugToolStripMenuItem.Click += new System.EventHandler(this.reportBugToolStripMenuItem_Click);
			// 
			// tsmiSuiteLicensing
			// 
			this.tsmiSuiteLicensing.Image = ((System.Drawing.Image)(resources.GetObject("tsmiSuiteLicensing.Image")));
			this.tsmiSuiteLicensing.Name = "tsmiSuiteLicensing";
			this.tsmiSuiteLicensing.Size = new System.Drawing.Size(158, 22);
			this.tsmiSuiteLicensing.Text = "Suite Licensing";
			this.tsmiSuiteLicensing.ToolTipText = "View or change the licensing for this suite, including borrowing floating licenses" +
    ".";
			this.tsmiSuiteLicensing.Click += new System.EventHandler(this.tsmiSuiteLicensing_Click);
			// 
			// toolStripSeparator9
			// 
			this.toolStripSeparator9.Name = "toolStripSeparator9";
			this.toolStripSeparator9.Size = new System.Drawing.Size(155, 6);
			// 
			// tsmiExit
			// 
			this.tsmiExit.Name = "tsmiExit";
			this.tsmiExit.Size = new System.Drawing.Size(158, 22);
			this.tsmiExit.Text = "Exit";
			this.tsmiExit.ToolTipText = "Closes this add-in.";
			this.tsmiExit.Click += new System.EventHandler(this.tsmiExit_Click);
			// 
			// tsbNew
			// 
			this.tsbNew.Image = ((System.Drawing.Image)(resources.GetObject("tsbNew.Image")));
			this.tsbNew.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbNew.Name = "tsbNew";
			this.tsbNew.Size = new System.Drawing.Size(51, 40);
			this.tsbNew.Text = "New";
			this.tsbNew.Visible = false;
			// 
			// tsbOpen
			// 
			this.tsbOpen.Image = ((System.Drawing.Image)(resources.GetObject("tsbOpen.Image")));
			this.tsbOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbOpen.Name = "tsbOpen";
			this.tsbOpen.Size = new System.Drawing.Size(56, 40);
			this.tsbOpen.Text = "Open";
			this.tsbOpen.Visible = false;
			// 
			// tsbSave
			// 
			this.tsbSave.Image = ((System.Drawing.Image)(resources.GetObject("tsbSave.Image")));
			this.tsbSave.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbSave.Name = "tsbSave";
			this.tsbSave.Size = new System.Drawing.Size(51, 40);
			this.tsbSave.Text = "Save";
			this.tsbSave.Visible = false;
			// 
			// tsbPrint
			// 
			this.tsbPrint.Image = ((System.Drawing.Image)(resources.GetObject("tsbPrint.Image")));
			this.tsbPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbPrint.Name = "tsbPrint";
			this.tsbPrint.Size = new System.Drawing.Size(52, 40);
			this.tsbPrint.Text = "Print";
			this.tsbPrint.Visible = false;
			// 
			// toolStripSeparator
			// 
			this.toolStripSeparator.Name = "toolStripSeparator";
			this.toolStripSeparator.Size = new System.Drawing.Size(6, 43);
			this.toolStripSeparator.Visible = false;
			// 
			// tsbCut
			// 
			this.tsbCut.Image = ((System.Drawing.Image)(resources.GetObject("tsbCut.Image")));
			this.tsbCut.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbCut.Name = "tsbCut";
			this.tsbCut.Size = new System.Drawing.Size(46, 40);
			this.tsbCut.Text = "Cut";
			this.tsbCut.Visible = false;
			// 
			// tsbCopy
			// 
			this.tsbCopy.Image = ((System.Drawing.Image)(resources.GetObject("tsbCopy.Image")));
			this.tsbCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbCopy.Name = "tsbCopy";
			this.tsbCopy.Size = new System.Drawing.Size(55, 40);
			this.tsbCopy.Text = "Copy";
			this.tsbCopy.Visible = false;
			// 
			// tsbPaste
			// 
			this.tsbPaste.Image = ((System.Drawing.Image)(resources.GetObject("tsbPaste.Image")));
			this.tsbPaste.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbPaste.Name = "tsbPaste";
			this.tsbPaste.Size = new System.Drawing.Size(55, 40);
			this.tsbPaste.Text = "Paste";
			this.tsbPaste.Visible = false;
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 43);
			this.toolStripSeparator2.Visible = false;
			// 
			// tsbOptions
			// 
			this.tsbOptions.Image = ((System.Drawing.Image)(resources.GetObject("tsbOptions.Image")));
			this.tsbOptions.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbOptions.Name = "tsbOptions";
			this.tsbOptions.Size = new System.Drawing.Size(69, 40);
			this.tsbOptions.Text = "Options";
			this.tsbOptions.ToolTipText = "Allows customizing the settings used by this add-in.";
			this.tsbOptions.Click += new System.EventHandler(this.tsbOptions_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 43);
			// 
			// tsbHelp
			// 
			this.tsbHelp.Image = ((System.Drawing.Image)(resources.GetObject("tsbHelp.Image")));
			this.tsbHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbHelp.Name = "tsbHelp";
			this.tsbHelp.Size = new System.Drawing.Size(52, 40);
			this.tsbHelp.Text = "Help";
			this.tsbHelp.ToolTipText = "Displays the user guide for this add-in.";
			this.tsbHelp.Click += new System.EventHandler(this.tsbHelp_Click);
			// 
			// tsbVideos
			// 
			this.tsbVideos.Image = ((System.Drawing.Image)(resources.GetObject("tsbVideos.Image")));
			this.tsbVideos.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbVideos.Name = "tsbVideos";
			this.tsbVideos.Size = new System.Drawing.Size(62, 40);
			this.tsbVideos.Text = "Videos";
			this.tsbVideos.Click += new System.EventHandler(this.tsbVideos_Click);
			// 
			// tsbSupport
			// 
			this.tsbSupport.Image = ((System.Drawing.Image)(resources.GetObject("tsbSupport.Image")));
			this.tsbSupport.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbSupport.Name = "tsbSupport";
			this.tsbSupport.Size = new System.Drawing.Size(69, 40);
			this.tsbSupport.Text = "Support";
			this.tsbSupport.Click += new System.EventHandler(this.tsbSupport_Click);
			// 
			// tsbAbout
			// 
			this.tsbAbout.Image = ((System.Drawing.Image)(resources.GetObject("tsbAbout.Image")));
			this.tsbAbout.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbAbout.Name = "tsbAbout";
			this.tsbAbout.Size = new System.Drawing.Size(60, 40);
			this.tsbAbout.Text = "About";
			this.tsbAbout.ToolTipText = "About this add-in.";
			this.tsbAbout.Click += new System.EventHandler(this.tsbAbout_Click);
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tspbMain});
			this.statusStrip1.Location = new System.Drawing.Point(0, 589);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(534, 22);
			this.statusStrip1.TabIndex = 10;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// tspbMain
			// 
			this.tspbMain.Name = "tspbMain";
			this.tspbMain.Size = new System.Drawing.Size(200, 16);
			this.tspbMain.Visible = false;
			// 
			// wizardControl
			// 
			this.wizardControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.wizardControl.BackButton = this.btnGoBack;
			this.wizardControl.Controls.Add(this.tabPage1);
			this.wizardControl.Controls.Add(this.tabPage2);
			this.wizardControl.Controls.Add(this.tabPage3);
			this.wizardControl.ForwardButton = this.btnProceed;
			this.wizardControl.Location = new System.Drawing.Point(12, 46);
			this.wizardControl.MinimumSize = new System.Drawing.Size(420, 380);
			this.wizardControl.Name = "wizardControl";
			this.wizardControl.SelectedIndex = 0;
			this.wizardControl.Size = new System.Drawing.Size(510, 510);
			this.wizardControl.TabIndex = 0;
			this.wizardControl.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.wizardControl_Selecting);
			// 
			// btnGoBack
			// 
			this.btnGoBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnGoBack.Location = new System.Drawing.Point(296, 557);
			this.btnGoBack.Name = "btnGoBack";
			this.btnGoBack.Size = new System.Drawing.Size(70, 29);
			this.btnGoBack.TabIndex = 1;
			this.btnGoBack.Text = "Back";
			this.btnGoBack.UseVisualStyleBackColor = true;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.groupBox6);
			this.tabPage1.Controls.Add(this.gbxPlan);
			this.tabPage1.Controls.Add(this.gbxProfile);
			this.tabPage1.Controls.Add(this.groupBox3);
			this.tabPage1.Controls.Add(this.label2);
			this.tabPage1.Controls.Add(this.label1);
			this.tabPage1.Controls.Add(this.cmbViewshapeAndPrintBlockSource);
			this.tabPage1.Controls.Add(this.cmbAlignment);
			this.tabPage1.Controls.Add(this.btnPickAlignment);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(502, 484);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "tabPage1";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// groupBox6
			// 
			this.groupBox6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox6.Controls.Add(this.txtViewportScale);
			this.groupBox6.Location = new System.Drawing.Point(15, 418);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(469, 58);
			this.groupBox6.TabIndex = 18;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "Viewport Scale";
			// 
			// txtViewportScale
			// 
			this.txtViewportScale.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtViewportScale.Location = new System.Drawing.Point(133, 23);
			this.txtViewportScale.Name = "txtViewportScale";
			this.txtViewportScale.Size = new System.Drawing.Size(288, 20);
			this.txtViewportScale.TabIndex = 2;
			// 
			// gbxPlan
			// 
			this.gbxPlan.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.gbxPlan.Controls.Add(this.btnPickPlanViewshapeLayer);
			this.gbxPlan.Controls.Add(this.cmbPlanViewshapeLayer);
			this.gbxPlan.Controls.Add(this.cmbPlanPrintAreaBlock);
			this.gbxPlan.Controls.Add(this.btnPickPlanPrintAreaBlock);
			this.gbxPlan.Controls.Add(this.label6);
			this.gbxPlan.Controls.Add(this.label5);
			this.gbxPlan.Controls.Add(this.btnPickPlanPrintBlockAndViewshape);
			this.gbxPlan.Location = new System.Drawing.Point(14, 192);
			this.gbxPlan.Name = "gbxPlan";
			this.gbxPlan.Size = new System.Drawing.Size(470, 94);
			this.gbxPlan.TabIndex = 6;
			this.gbxPlan.TabStop = false;
			this.gbxPlan.Text = "Plan";
			// 
			// btnPickPlanViewshapeLayer
			// 
			this.btnPickPlanViewshapeLayer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnPickPlanViewshapeLayer.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPickPlanViewshapeLayer.BackgroundImage")));
			this.btnPickPlanViewshapeLayer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btnPickPlanViewshapeLayer.Image = global::TELBEZO.CIM.SheetGenerator.Properties.Resources.Select_16x16;
			this.btnPickPlanViewshapeLayer.Location = new System.Drawing.Point(432, 56);
			this.btnPickPlanViewshapeLayer.Name = "btnPickPlanViewshapeLayer";
			this.btnPickPlanViewshapeLayer.Size = new System.Drawing.Size(28, 23);
			this.btnPickPlanViewshapeLayer.TabIndex = 3;
			this.toolTip1.SetToolTip(this.btnPickPlanViewshapeLayer, "Select an object in the drawing that is on the desired layer.");
			this.btnPickPlanViewshapeLayer.UseVisualStyleBackColor = true;
			this.btnPickPlanViewshapeLayer.Click += new System.EventHandler(this.btnPickPlanViewshapeLayer_Click);
			// 
			// cmbPlanViewshapeLayer
			// 
			this.cmbPlanViewshapeLayer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbPlanViewshapeLayer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbPlanViewshapeLayer.FormattingEnabled = true;
			this.cmbPlanViewshapeLayer.Location = new System.Drawing.Point(134, 57);
			this.cmbPlanViewshapeLayer.Name = "cmbPlanViewshapeLayer";
			this.cmbPlanViewshapeLayer.Size = new System.Drawing.Size(288, 21);
			this.cmbPlanViewshapeLayer.Sorted = true;
			this.cmbPlanViewshapeLayer.TabIndex = 2;
			this.cmbPlanViewshapeLayer.SelectedIndexChanged += new System.EventHandler(this.CheckBoxOrRadioButton_CheckedChanged);
			// 
			// cmbPlanPrintAreaBlock
			// 
			this.cmbPlanPrintAreaBlock.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbPlanPrintAreaBlock.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbPlanPrintAreaBlock.FormattingEnabled = true;
			this.cmbPlanPrintAreaBlock.Location = new System.Drawing.Point(134, 32);
			this.cmbPlanPrintAreaBlock.Name = "cmbPlanPrintAreaBlock";
			this.cmbPlanPrintAreaBlock.Size = new System.Drawing.Size(288, 21);
			this.cmbPlanPrintAreaBlock.Sorted = true;
			this.cmbPlanPrintAreaBlock.TabIndex = 0;
			this.cmbPlanPrintAreaBlock.SelectedIndexChanged += new System.EventHandler(this.CheckBoxOrRadioButton_CheckedChanged);
			// 
			// btnPickPlanPrintAreaBlock
			// 
			this.btnPickPlanPrintAreaBlock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnPickPlanPrintAreaBlock.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPickPlanPrintAreaBlock.BackgroundImage")));
			this.btnPickPlanPrintAreaBlock.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btnPickPlanPrintAreaBlock.Image = global::TELBEZO.CIM.SheetGenerator.Properties.Resources.Select_16x16;
			this.btnPickPlanPrintAreaBlock.Location = new System.Drawing.Point(432, 31);
			this.btnPickPlanPrintAreaBlock.Name = "btnPickPlanPrintAreaBlock";
			this.btnPickPlanPrintAreaBlock.Size = new System.Drawing.Size(28, 23);
			this.btnPickPlanPrintAreaBlock.TabIndex = 1;
			this.toolTip1.SetToolTip(this.btnPickPlanPrintAreaBlock, "Select a block from the drawing to use as the plan print area block.");
			this.btnPickPlanPrintAreaBlock.UseVisualStyleBackColor = true;
			this.btnPickPlanPrintAreaBlock.Click += new System.EventHandler(this.btnPickPlanPrintAreaBlock_Click);
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(17, 60);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(91, 13);
			this.label6.TabIndex = 20;
			this.label6.Text = "Viewshape Layer:";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(17, 34);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(86, 13);
			this.label5.TabIndex = 20;
			this.label5.Text = "Print Area Block:";
			// 
			// btnPickPlanPrintBlockAndViewshape
			// 
			this.btnPickPlanPrintBlockAndViewshape.Location = new System.Drawing.Point(334, 0);
			this.btnPickPlanPrintBlockAndViewshape.Name = "btnPickPlanPrintBlockAndViewshape";
			this.btnPickPlanPrintBlockAndViewshape.Size = new System.Drawing.Size(13, 23);
			this.btnPickPlanPrintBlockAndViewshape.TabIndex = 0;
			this.btnPickPlanPrintBlockAndViewshape.Text = "Select Print Block and Viewshape...";
			this.btnPickPlanPrintBlockAndViewshape.UseVisualStyleBackColor = true;
			this.btnPickPlanPrintBlockAndViewshape.Visible = false;
			this.btnPickPlanPrintBlockAndViewshape.Click += new System.EventHandler(this.btnPickPrintBlockAndViewshape_Click);
			// 
			// gbxProfile
			// 
			this.gbxProfile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.gbxProfile.Controls.Add(this.btnPickProfileViewshapeLayer);
			this.gbxProfile.Controls.Add(this.cmbProfileViewshapeLayer);
			this.gbxProfile.Controls.Add(this.cmbProfilePrintAreaBlock);
			this.gbxProfile.Controls.Add(this.btnPickProfilePrintAreaBlock);
			this.gbxProfile.Controls.Add(this.chkProfileSameAsPlan);
			this.gbxProfile.Controls.Add(this.label3);
			this.gbxProfile.Controls.Add(this.label18);
			this.gbxProfile.Controls.Add(this.btnPickProfilePrintAreaBlockAndViewshape);
			this.gbxProfile.Location = new System.Drawing.Point(14, 305);
			this.gbxProfile.Name = "gbxProfile";
			this.gbxProfile.Size = new System.Drawing.Size(470, 90);
			this.gbxProfile.TabIndex = 7;
			this.gbxProfile.TabStop = false;
			this.gbxProfile.Text = "Profile";
			// 
			// btnPickProfileViewshapeLayer
			// 
			this.btnPickProfileViewshapeLayer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnPickProfileViewshapeLayer.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPickProfileViewshapeLayer.BackgroundImage")));
			this.btnPickProfileViewshapeLayer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btnPickProfileViewshapeLayer.Image = global::TELBEZO.CIM.SheetGenerator.Properties.Resources.Select_16x16;
			this.btnPickProfileViewshapeLayer.Location = new System.Drawing.Point(432, 60);
			this.btnPickProfileViewshapeLayer.Name = "btnPickProfileViewshapeLayer";
			this.btnPickProfileViewshapeLayer.Size = new System.Drawing.Size(28, 23);
			this.btnPickProfileViewshapeLayer.TabIndex = 4;
			this.toolTip1.SetToolTip(this.btnPickProfileViewshapeLayer, "Select an object in the drawing that is on the desired layer.");
			this.btnPickProfileViewshapeLayer.UseVisualStyleBackColor = true;
			this.btnPickProfileViewshapeLayer.Click += new System.EventHandler(this.btnPickProfileViewshapeLayer_Click);
			// 
			// cmbProfileViewshapeLayer
			// 
			this.cmbProfileViewshapeLayer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbProfileViewshapeLayer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbProfileViewshapeLayer.FormattingEnabled = true;
			this.cmbProfileViewshapeLayer.Location = new System.Drawing.Point(134, 61);
			this.cmbProfileViewshapeLayer.Name = "cmbProfileViewshapeLayer";
			this.cmbProfileViewshapeLayer.Size = new System.Drawing.Size(288, 21);
			this.cmbProfileViewshapeLayer.Sorted = true;
			this.cmbProfileViewshapeLayer.TabIndex = 3;
			// 
			// cmbProfilePrintAreaBlock
			// 
			this.cmbProfilePrintAreaBlock.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbProfilePrintAreaBlock.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbProfilePrintAreaBlock.FormattingEnabled = true;
			this.cmbProfilePrintAreaBlock.Location = new System.Drawing.Point(134, 36);
			this.cmbProfilePrintAreaBlock.Name = "cmbProfilePrintAreaBlock";
			this.cmbProfilePrintAreaBlock.Size = new System.Drawing.Size(288, 21);
			this.cmbProfilePrintAreaBlock.Sorted = true;
			this.cmbProfilePrintAreaBlock.TabIndex = 1;
			// 
			// btnPickProfilePrintAreaBlock
			// 
			this.btnPickProfilePrintAreaBlock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnPickProfilePrintAreaBlock.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPickProfilePrintAreaBlock.BackgroundImage")));
			this.btnPickProfilePrintAreaBlock.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btnPickProfilePrintAreaBlock.Image = global::TELBEZO.CIM.SheetGenerator.Properties.Resources.Select_16x16;
			this.btnPickProfilePrintAreaBlock.Location = new System.Drawing.Point(432, 35);
			this.btnPickProfilePrintAreaBlock.Name = "btnPickProfilePrintAreaBlock";
			this.btnPickProfilePrintAreaBlock.Size = new System.Drawing.Size(28, 23);
			this.btnPickProfilePrintAreaBlock.TabIndex = 2;
			this.toolTip1.SetToolTip(this.btnPickProfilePrintAreaBlock, "Select a block from the drawing to use as the profile print area block.");
			this.btnPickProfilePrintAreaBlock.UseVisualStyleBackColor = true;
			this.btnPickProfilePrintAreaBlock.Click += new System.EventHandler(this.btnPickProfilePrintAreaBlock_Click);
			// 
			// chkProfileSameAsPlan
			// 
			this.chkProfileSameAsPlan.AutoSize = true;
			this.chkProfileSameAsPlan.Location = new System.Drawing.Point(20, 17);
			this.chkProfileSameAsPlan.Name = "chkProfileSameAsPlan";
			this.chkProfileSameAsPlan.Size = new System.Drawing.Size(91, 17);
			this.chkProfileSameAsPlan.TabIndex = 0;
			this.chkProfileSameAsPlan.Text = "Same as Plan";
			this.chkProfileSameAsPlan.UseVisualStyleBackColor = true;
			this.chkProfileSameAsPlan.CheckedChanged += new System.EventHandler(this.CheckBoxOrRadioButton_CheckedChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(17, 65);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(91, 13);
			this.label3.TabIndex = 20;
			this.label3.Text = "Viewshape Layer:";
			// 
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.Location = new System.Drawing.Point(17, 39);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(86, 13);
			this.label18.TabIndex = 20;
			this.label18.Text = "Print Area Block:";
			// 
			// btnPickProfilePrintAreaBlockAndViewshape
			// 
			this.btnPickProfilePrintAreaBlockAndViewshape.Location = new System.Drawing.Point(334, 7);
			this.btnPickProfilePrintAreaBlockAndViewshape.Name = "btnPickProfilePrintAreaBlockAndViewshape";
			this.btnPickProfilePrintAreaBlockAndViewshape.Size = new System.Drawing.Size(13, 23);
			this.btnPickProfilePrintAreaBlockAndViewshape.TabIndex = 0;
			this.btnPickProfilePrintAreaBlockAndViewshape.Text = "Select Print Block and Viewshape...";
			this.btnPickProfilePrintAreaBlockAndViewshape.UseVisualStyleBackColor = true;
			this.btnPickProfilePrintAreaBlockAndViewshape.Visible = false;
			this.btnPickProfilePrintAreaBlockAndViewshape.Click += new System.EventHandler(this.btnPickPrintBlockAndViewshape_Click);
			// 
			// groupBox3
			// 
			this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox3.Controls.Add(this.rbtProfileOnly);
			this.groupBox3.Controls.Add(this.rbtPlanOnly);
			this.groupBox3.Controls.Add(this.rbtProfileAndProfile);
			this.groupBox3.Controls.Add(this.rbtPlanAndPlan);
			this.groupBox3.Controls.Add(this.rbtPlanAndProfile);
			this.groupBox3.Location = new System.Drawing.Point(349, 6);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(135, 180);
			this.groupBox3.TabIndex = 5;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Sheet Configuration";
			// 
			// rbtProfileOnly
			// 
			this.rbtProfileOnly.AutoSize = true;
			this.rbtProfileOnly.Location = new System.Drawing.Point(15, 145);
			this.rbtProfileOnly.Name = "rbtProfileOnly";
			this.rbtProfileOnly.Size = new System.Drawing.Size(78, 17);
			this.rbtProfileOnly.TabIndex = 4;
			this.rbtProfileOnly.TabStop = true;
			this.rbtProfileOnly.Text = "Profile Only";
			this.rbtProfileOnly.UseVisualStyleBackColor = true;
			this.rbtProfileOnly.CheckedChanged += new System.EventHandler(this.CheckBoxOrRadioButton_CheckedChanged);
			// 
			// rbtPlanOnly
			// 
			this.rbtPlanOnly.AutoSize = true;
			this.rbtPlanOnly.Location = new System.Drawing.Point(15, 118);
			this.rbtPlanOnly.Name = "rbtPlanOnly";
			this.rbtPlanOnly.Size = new System.Drawing.Size(70, 17);
			this.rbtPlanOnly.TabIndex = 3;
			this.rbtPlanOnly.TabStop = true;
			this.rbtPlanOnly.Text = "Plan Only";
			this.rbtPlanOnly.UseVisualStyleBackColor = true;
			this.rbtPlanOnly.CheckedChanged += new System.EventHandler(this.CheckBoxOrRadioButton_CheckedChanged);
			// 
			// rbtProfileAndProfile
			// 
			this.rbtProfileAndProfile.AutoSize = true;
			this.rbtProfileAndProfile.Location = new System.Drawing.Point(15, 90);
			this.rbtProfileAndProfile.Name = "rbtProfileAndProfile";
			this.rbtProfileAndProfile.Size = new System.Drawing.Size(107, 17);
			this.rbtProfileAndProfile.TabIndex = 2;
			this.rbtProfileAndProfile.TabStop = true;
			this.rbtProfileAndProfile.Text = "Profile and Profile";
			this.rbtProfileAndProfile.UseVisualStyleBackColor = true;
			this.rbtProfileAndProfile.CheckedChanged += new System.EventHandler(this.CheckBoxOrRadioButton_CheckedChanged);
			// 
			// rbtPlanAndPlan
			// 
			this.rbtPlanAndPlan.AutoSize = true;
			this.rbtPlanAndPlan.Location = new System.Drawing.Point(15, 62);
			this.rbtPlanAndPlan.Name = "rbtPlanAndPlan";
			this.rbtPlanAndPlan.Size = new System.Drawing.Size(91, 17);
			this.rbtPlanAndPlan.TabIndex = 1;
			this.rbtPlanAndPlan.TabStop = true;
			this.rbtPlanAndPlan.Text = "Plan and Plan";
			this.rbtPlanAndPlan.UseVisualStyleBackColor = true;
			this.rbtPlanAndPlan.CheckedChanged += new System.EventHandler(this.CheckBoxOrRadioButton_CheckedChanged);
			// 
			// rbtPlanAndProfile
			// 
			this.rbtPlanAndProfile.AutoSize = true;
			this.rbtPlanAndProfile.Location = new System.Drawing.Point(15, 35);
			this.rbtPlanAndProfile.Name = "rbtPlanAndProfile";
			this.rbtPlanAndProfile.Size = new System.Drawing.Size(99, 17);
			this.rbtPlanAndProfile.TabIndex = 0;
			this.rbtPlanAndProfile.TabStop = true;
			this.rbtPlanAndProfile.Text = "Plan and Profile";
			this.rbtPlanAndProfile.UseVisualStyleBackColor = true;
			this.rbtPlanAndProfile.CheckedChanged += new System.EventHandler(this.CheckBoxOrRadioButton_CheckedChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 99);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(174, 13);
			this.label2.TabIndex = 17;
			this.label2.Text = "Viewshape and Print Block Source:";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 26);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(56, 13);
			this.label1.TabIndex = 17;
			this.label1.Text = "Alignment:";
			// 
			// cmbViewshapeAndPrintBlockSource
			// 
			this.cmbViewshapeAndPrintBlockSource.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbViewshapeAndPrintBlockSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbViewshapeAndPrintBlockSource.FormattingEnabled = true;
			this.cmbViewshapeAndPrintBlockSource.Location = new System.Drawing.Point(12, 117);
			this.cmbViewshapeAndPrintBlockSource.Name = "cmbViewshapeAndPrintBlockSource";
			this.cmbViewshapeAndPrintBlockSource.Size = new System.Drawing.Size(297, 21);
			this.cmbViewshapeAndPrintBlockSource.Sorted = true;
			this.cmbViewshapeAndPrintBlockSource.TabIndex = 2;
			this.cmbViewshapeAndPrintBlockSource.SelectedIndexChanged += new System.EventHandler(this.cmbViewshapeAndPrintBlockSource_SelectedIndexChanged);
			// 
			// cmbAlignment
			// 
			this.cmbAlignment.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbAlignment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbAlignment.FormattingEnabled = true;
			this.cmbAlignment.Location = new System.Drawing.Point(12, 45);
			this.cmbAlignment.Name = "cmbAlignment";
			this.cmbAlignment.Size = new System.Drawing.Size(297, 21);
			this.cmbAlignment.Sorted = true;
			this.cmbAlignment.TabIndex = 0;
			// 
			// btnPickAlignment
			// 
			this.btnPickAlignment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnPickAlignment.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPickAlignment.BackgroundImage")));
			this.btnPickAlignment.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btnPickAlignment.Image = global::TELBEZO.CIM.SheetGenerator.Properties.Resources.Select_16x16;
			this.btnPickAlignment.Location = new System.Drawing.Point(315, 45);
			this.btnPickAlignment.Name = "btnPickAlignment";
			this.btnPickAlignment.Size = new System.Drawing.Size(28, 23);
			this.btnPickAlignment.TabIndex = 1;
			this.toolTip1.SetToolTip(this.btnPickAlignment, "Select an alignment from the drawing.");
			this.btnPickAlignment.UseVisualStyleBackColor = true;
			this.btnPickAlignment.Click += new System.EventHandler(this.btnPickAlignment_Click);
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.chkInsertMatchlineBlocks);
			this.tabPage2.Controls.Add(this.pnlMatchlineBlocks);
			this.tabPage2.Controls.Add(this.txtNorthArrowBlockFilter);
			this.tabPage2.Controls.Add(this.lstNorthArrowBlock);
			this.tabPage2.Controls.Add(this.label17);
			this.tabPage2.Controls.Add(this.label4);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(502, 484);
			this.tabPage2.TabIndex = 2;
			this.tabPage2.Text = "tabPage2";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// chkInsertMatchlineBlocks
			// 
			this.chkInsertMatchlineBlocks.AutoSize = true;
			this.chkInsertMatchlineBlocks.Checked = true;
			this.chkInsertMatchlineBlocks.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkInsertMatchlineBlocks.Location = new System.Drawing.Point(24, 82);
			this.chkInsertMatchlineBlocks.Name = "chkInsertMatchlineBlocks";
			this.chkInsertMatchlineBlocks.Size = new System.Drawing.Size(136, 17);
			this.chkInsertMatchlineBlocks.TabIndex = 25;
			this.chkInsertMatchlineBlocks.Text = "Insert Matchline Blocks";
			this.chkInsertMatchlineBlocks.UseVisualStyleBackColor = true;
			this.chkInsertMatchlineBlocks.CheckedChanged += new System.EventHandler(this.CheckBoxOrRadioButton_CheckedChanged);
			// 
			// pnlMatchlineBlocks
			// 
			this.pnlMatchlineBlocks.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.pnlMatchlineBlocks.Controls.Add(this.btnCreateLayerForMatchlineBlock);
			this.pnlMatchlineBlocks.Controls.Add(this.cmbMatchlineBlockLayer);
			this.pnlMatchlineBlocks.Controls.Add(this.btnPickMatchlineBlockLayer);
			this.pnlMatchlineBlocks.Controls.Add(this.label23);
			this.pnlMatchlineBlocks.Controls.Add(this.chkLastMatchline);
			this.pnlMatchlineBlocks.Controls.Add(this.chkFirstMatchline);
			this.pnlMatchlineBlocks.Controls.Add(this.chkCreateProfileMatchlineBlocks);
			this.pnlMatchlineBlocks.Controls.Add(this.pnlProfileMatchlineBlocks);
			this.pnlMatchlineBlocks.Controls.Add(this.cmbFlipStateAttributeName);
			this.pnlMatchlineBlocks.Controls.Add(this.label12);
			this.pnlMatchlineBlocks.Controls.Add(this.cmbStationAttributeName);
			this.pnlMatchlineBlocks.Controls.Add(this.btnPickMatchlineBlock);
			this.pnlMatchlineBlocks.Controls.Add(this.label13);
			this.pnlMatchlineBlocks.Controls.Add(this.cmbMatchlineBlock);
			this.pnlMatchlineBlocks.Controls.Add(this.cmbAdjacentSheetNumberAttributeName);
			this.pnlMatchlineBlocks.Controls.Add(this.label15);
			this.pnlMatchlineBlocks.Controls.Add(this.label14);
			this.pnlMatchlineBlocks.Controls.Add(this.cmbAdjacentSheetNameAttributeName);
			this.pnlMatchlineBlocks.Location = new System.Drawing.Point(10, 105);
			this.pnlMatchlineBlocks.Name = "pnlMatchlineBlocks";
			this.pnlMatchlineBlocks.Size = new System.Drawing.Size(481, 376);
			this.pnlMatchlineBlocks.TabIndex = 26;
			// 
			// btnCreateLayerForMatchlineBlock
			// 
			this.btnCreateLayerForMatchlineBlock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCreateLayerForMatchlineBlock.Location = new System.Drawing.Point(386, 173);
			this.btnCreateLayerForMatchlineBlock.Name = "btnCreateLayerForMatchlineBlock";
			this.btnCreateLayerForMatchlineBlock.Size = new System.Drawing.Size(91, 23);
			this.btnCreateLayerForMatchlineBlock.TabIndex = 47;
			this.btnCreateLayerForMatchlineBlock.Text = "Create Layer...";
			this.btnCreateLayerForMatchlineBlock.UseVisualStyleBackColor = true;
			this.btnCreateLayerForMatchlineBlock.Click += new System.EventHandler(this.btnCreateLayerForMatchlineBlock_Click);
			// 
			// cmbMatchlineBlockLayer
			// 
			this.cmbMatchlineBlockLayer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbMatchlineBlockLayer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbMatchlineBlockLayer.FormattingEnabled = true;
			this.cmbMatchlineBlockLayer.Location = new System.Drawing.Point(59, 174);
			this.cmbMatchlineBlockLayer.Name = "cmbMatchlineBlockLayer";
			this.cmbMatchlineBlockLayer.Size = new System.Drawing.Size(281, 21);
			this.cmbMatchlineBlockLayer.Sorted = true;
			this.cmbMatchlineBlockLayer.TabIndex = 45;
			// 
			// btnPickMatchlineBlockLayer
			// 
			this.btnPickMatchlineBlockLayer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnPickMatchlineBlockLayer.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPickMatchlineBlockLayer.BackgroundImage")));
			this.btnPickMatchlineBlockLayer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btnPickMatchlineBlockLayer.Image = global::TELBEZO.CIM.SheetGenerator.Properties.Resources.Select_16x16;
			this.btnPickMatchlineBlockLayer.Location = new System.Drawing.Point(351, 173);
			this.btnPickMatchlineBlockLayer.Name = "btnPickMatchlineBlockLayer";
			this.btnPickMatchlineBlockLayer.Size = new System.Drawing.Size(28, 23);
			this.btnPickMatchlineBlockLayer.TabIndex = 46;
			this.toolTip1.SetToolTip(this.btnPickMatchlineBlockLayer, "Select an object in the drawing that is on the desired layer.");
			this.btnPickMatchlineBlockLayer.UseVisualStyleBackColor = true;
			this.btnPickMatchlineBlockLayer.Click += new System.EventHandler(this.btnPickMatchlineBlockLayer_Click);
			// 
			// label23
			// 
			this.label23.AutoSize = true;
			this.label23.Location = new System.Drawing.Point(11, 178);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(36, 13);
			this.label23.TabIndex = 44;
			this.label23.Text = "Layer:";
			// 
			// chkLastMatchline
			// 
			this.chkLastMatchline.AutoSize = true;
			this.chkLastMatchline.Location = new System.Drawing.Point(206, 145);
			this.chkLastMatchline.Name = "chkLastMatchline";
			this.chkLastMatchline.Size = new System.Drawing.Size(144, 17);
			this.chkLastMatchline.TabIndex = 37;
			this.chkLastMatchline.Text = "Ending Station Matchline";
			this.chkLastMatchline.UseVisualStyleBackColor = true;
			this.chkLastMatchline.CheckedChanged += new System.EventHandler(this.CheckBoxOrRadioButton_CheckedChanged);
			// 
			// chkFirstMatchline
			// 
			this.chkFirstMatchline.AutoSize = true;
			this.chkFirstMatchline.Location = new System.Drawing.Point(14, 145);
			this.chkFirstMatchline.Name = "chkFirstMatchline";
			this.chkFirstMatchline.Size = new System.Drawing.Size(158, 17);
			this.chkFirstMatchline.TabIndex = 37;
			this.chkFirstMatchline.Text = "Beginning Station Matchline";
			this.chkFirstMatchline.UseVisualStyleBackColor = true;
			this.chkFirstMatchline.CheckedChanged += new System.EventHandler(this.CheckBoxOrRadioButton_CheckedChanged);
			// 
			// chkCreateProfileMatchlineBlocks
			// 
			this.chkCreateProfileMatchlineBlocks.AutoSize = true;
			this.chkCreateProfileMatchlineBlocks.Location = new System.Drawing.Point(14, 206);
			this.chkCreateProfileMatchlineBlocks.Name = "chkCreateProfileMatchlineBlocks";
			this.chkCreateProfileMatchlineBlocks.Size = new System.Drawing.Size(168, 17);
			this.chkCreateProfileMatchlineBlocks.TabIndex = 37;
			this.chkCreateProfileMatchlineBlocks.Text = "Insert Profile Matchline Blocks";
			this.chkCreateProfileMatchlineBlocks.UseVisualStyleBackColor = true;
			this.chkCreateProfileMatchlineBlocks.CheckedChanged += new System.EventHandler(this.CheckBoxOrRadioButton_CheckedChanged);
			// 
			// pnlProfileMatchlineBlocks
			// 
			this.pnlProfileMatchlineBlocks.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.pnlProfileMatchlineBlocks.Controls.Add(this.splitContainer1);
			this.pnlProfileMatchlineBlocks.Controls.Add(this.txtMatchlineHorizontalOffset);
			this.pnlProfileMatchlineBlocks.Controls.Add(this.lblOffsetOrigin);
			this.pnlProfileMatchlineBlocks.Controls.Add(this.label20);
			this.pnlProfileMatchlineBlocks.Controls.Add(this.label21);
			this.pnlProfileMatchlineBlocks.Location = new System.Drawing.Point(5, 237);
			this.pnlProfileMatchlineBlocks.Name = "pnlProfileMatchlineBlocks";
			this.pnlProfileMatchlineBlocks.Size = new System.Drawing.Size(472, 139);
			this.pnlProfileMatchlineBlocks.TabIndex = 38;
			// 
			// splitContainer1
			// 
			this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.splitContainer1.Location = new System.Drawing.Point(117, 46);
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.label7);
			this.splitContainer1.Panel1.Controls.Add(this.clbMatchlineTextProfiles);
			this.splitContainer1.Panel1.Controls.Add(this.btnCheckNoneProfiles);
			this.splitContainer1.Panel1.Controls.Add(this.btnCheckAllProfiles);
			this.splitContainer1.Panel1MinSize = 150;
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.label11);
			this.splitContainer1.Panel2.Controls.Add(this.clbMatchlineTextPipeNetworks);
			this.splitContainer1.Panel2.Controls.Add(this.btnCheckNoneNetworks);
			this.splitContainer1.Panel2.Controls.Add(this.btnCheckAllNetworks);
			this.splitContainer1.Panel2MinSize = 150;
			this.splitContainer1.Size = new System.Drawing.Size(352, 90);
			this.splitContainer1.SplitterDistance = 166;
			this.splitContainer1.TabIndex = 19;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(7, 4);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(44, 13);
			this.label7.TabIndex = 17;
			this.label7.Text = "Profiles:";
			// 
			// clbMatchlineTextProfiles
			// 
			this.clbMatchlineTextProfiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.clbMatchlineTextProfiles.FormattingEnabled = true;
			this.clbMatchlineTextProfiles.Location = new System.Drawing.Point(1, 25);
			this.clbMatchlineTextProfiles.Name = "clbMatchlineTextProfiles";
			this.clbMatchlineTextProfiles.Size = new System.Drawing.Size(162, 64);
			this.clbMatchlineTextProfiles.TabIndex = 3;
			// 
			// btnCheckNoneProfiles
			// 
			this.btnCheckNoneProfiles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCheckNoneProfiles.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCheckNoneProfiles.BackgroundImage")));
			this.btnCheckNoneProfiles.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btnCheckNoneProfiles.Location = new System.Drawing.Point(135, 0);
			this.btnCheckNoneProfiles.Name = "btnCheckNoneProfiles";
			this.btnCheckNoneProfiles.Size = new System.Drawing.Size(28, 23);
			this.btnCheckNoneProfiles.TabIndex = 1;
			this.toolTip1.SetToolTip(this.btnCheckNoneProfiles, "Deselect all profiles");
			this.btnCheckNoneProfiles.UseVisualStyleBackColor = true;
			this.btnCheckNoneProfiles.Click += new System.EventHandler(this.btnCheckNoneProfiles_Click);
			// 
			// btnCheckAllProfiles
			// 
			this.btnCheckAllProfiles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCheckAllProfiles.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCheckAllProfiles.BackgroundImage")));
			this.btnCheckAllProfiles.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btnCheckAllProfiles.Location = new System.Drawing.Point(103, 0);
			this.btnCheckAllProfiles.Name = "btnCheckAllProfiles";
			this.btnCheckAllProfiles.Size = new System.Drawing.Size(28, 23);
			this.btnCheckAllProfiles.TabIndex = 0;
			this.toolTip1.SetToolTip(this.btnCheckAllProfiles, "Select all profiles");
			this.btnCheckAllProfiles.UseVisualStyleBackColor = true;
			this.btnCheckAllProfiles.Click += new System.EventHandler(this.btnCheckAllProfiles_Click);
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(4, 5);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(55, 13);
			this.label11.TabIndex = 17;
			this.label11.Text = "Networks:";
			// 
			// clbMatchlineTextPipeNetworks
			// 
			this.clbMatchlineTextPipeNetworks.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.clbMatchlineTextPipeNetworks.FormattingEnabled = true;
			this.clbMatchlineTextPipeNetworks.Location = new System.Drawing.Point(3, 25);
			this.clbMatchlineTextPipeNetworks.Name = "clbMatchlineTextPipeNetworks";
			this.clbMatchlineTextPipeNetworks.Size = new System.Drawing.Size(175, 64);
			this.clbMatchlineTextPipeNetworks.TabIndex = 5;
			// 
			// btnCheckNoneNetworks
			// 
			this.btnCheckNoneNetworks.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCheckNoneNetworks.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCheckNoneNetworks.BackgroundImage")));
			this.btnCheckNoneNetworks.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btnCheckNoneNetworks.Location = new System.Drawing.Point(150, 0);
			this.btnCheckNoneNetworks.Name = "btnCheckNoneNetworks";
			this.btnCheckNoneNetworks.Size = new System.Drawing.Size(28, 23);
			this.btnCheckNoneNetworks.TabIndex = 1;
			this.toolTip1.SetToolTip(this.btnCheckNoneNetworks, "Deselect all networks.");
			this.btnCheckNoneNetworks.UseVisualStyleBackColor = true;
			this.btnCheckNoneNetworks.Click += new System.EventHandler(this.btnCheckNoneNetworks_Click);
			// 
			// btnCheckAllNetworks
			// 
			this.btnCheckAllNetworks.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCheckAllNetworks.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCheckAllNetworks.BackgroundImage")));
			this.btnCheckAllNetworks.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btnCheckAllNetworks.Location = new System.Drawing.Point(118, 0);
			this.btnCheckAllNetworks.Name = "btnCheckAllNetworks";
			this.btnCheckAllNetworks.Size = new System.Drawing.Size(28, 23);
			this.btnCheckAllNetworks.TabIndex = 0;
			this.toolTip1.SetToolTip(this.btnCheckAllNetworks, "Select all networks.");
			this.btnCheckAllNetworks.UseVisualStyleBackColor = true;
			this.btnCheckAllNetworks.Click += new System.EventHandler(this.btnCheckAllNetworks_Click);
			// 
			// txtMatchlineHorizontalOffset
			// 
			this.txtMatchlineHorizontalOffset.Location = new System.Drawing.Point(125, 7);
			this.txtMatchlineHorizontalOffset.Name = "txtMatchlineHorizontalOffset";
			this.txtMatchlineHorizontalOffset.Size = new System.Drawing.Size(75, 20);
			this.txtMatchlineHorizontalOffset.TabIndex = 6;
			// 
			// lblOffsetOrigin
			// 
			this.lblOffsetOrigin.AutoSize = true;
			this.lblOffsetOrigin.Location = new System.Drawing.Point(122, 30);
			this.lblOffsetOrigin.Name = "lblOffsetOrigin";
			this.lblOffsetOrigin.Size = new System.Drawing.Size(197, 13);
			this.lblOffsetOrigin.TabIndex = 17;
			this.lblOffsetOrigin.Text = "From Profile View Start and End Stations";
			// 
			// label20
			// 
			this.label20.AutoSize = true;
			this.label20.Location = new System.Drawing.Point(21, 10);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(88, 13);
			this.label20.TabIndex = 17;
			this.label20.Text = "Horizontal Offset:";
			// 
			// label21
			// 
			this.label21.Location = new System.Drawing.Point(25, 49);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(86, 79);
			this.label21.TabIndex = 17;
			this.label21.Text = "Vertical Placement - Center on or between Objects:";
			// 
			// cmbFlipStateAttributeName
			// 
			this.cmbFlipStateAttributeName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbFlipStateAttributeName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbFlipStateAttributeName.FormattingEnabled = true;
			this.cmbFlipStateAttributeName.Location = new System.Drawing.Point(182, 111);
			this.cmbFlipStateAttributeName.Name = "cmbFlipStateAttributeName";
			this.cmbFlipStateAttributeName.Size = new System.Drawing.Size(295, 21);
			this.cmbFlipStateAttributeName.Sorted = true;
			this.cmbFlipStateAttributeName.TabIndex = 5;
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(5, 114);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(54, 13);
			this.label12.TabIndex = 36;
			this.label12.Text = "Flip State:";
			// 
			// cmbStationAttributeName
			// 
			this.cmbStationAttributeName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbStationAttributeName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbStationAttributeName.FormattingEnabled = true;
			this.cmbStationAttributeName.Location = new System.Drawing.Point(182, 30);
			this.cmbStationAttributeName.Name = "cmbStationAttributeName";
			this.cmbStationAttributeName.Size = new System.Drawing.Size(295, 21);
			this.cmbStationAttributeName.Sorted = true;
			this.cmbStationAttributeName.TabIndex = 2;
			// 
			// btnPickMatchlineBlock
			// 
			this.btnPickMatchlineBlock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnPickMatchlineBlock.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPickMatchlineBlock.BackgroundImage")));
			this.btnPickMatchlineBlock.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btnPickMatchlineBlock.Image = global::TELBEZO.CIM.SheetGenerator.Properties.Resources.Select_16x16;
			this.btnPickMatchlineBlock.Location = new System.Drawing.Point(450, 2);
			this.btnPickMatchlineBlock.Name = "btnPickMatchlineBlock";
			this.btnPickMatchlineBlock.Size = new System.Drawing.Size(28, 23);
			this.btnPickMatchlineBlock.TabIndex = 1;
			this.toolTip1.SetToolTip(this.btnPickMatchlineBlock, "Select a block from the drawing to use as the matchline block");
			this.btnPickMatchlineBlock.UseVisualStyleBackColor = true;
			this.btnPickMatchlineBlock.Click += new System.EventHandler(this.btnPickMatchlineBlock_Click);
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(5, 33);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(43, 13);
			this.label13.TabIndex = 32;
			this.label13.Text = "Station:";
			// 
			// cmbMatchlineBlock
			// 
			this.cmbMatchlineBlock.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbMatchlineBlock.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbMatchlineBlock.FormattingEnabled = true;
			this.cmbMatchlineBlock.Location = new System.Drawing.Point(7, 3);
			this.cmbMatchlineBlock.Name = "cmbMatchlineBlock";
			this.cmbMatchlineBlock.Size = new System.Drawing.Size(434, 21);
			this.cmbMatchlineBlock.Sorted = true;
			this.cmbMatchlineBlock.TabIndex = 0;
			this.cmbMatchlineBlock.SelectedIndexChanged += new System.EventHandler(this.cmbMatchlineBlock_SelectedIndexChanged);
			// 
			// cmbAdjacentSheetNumberAttributeName
			// 
			this.cmbAdjacentSheetNumberAttributeName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbAdjacentSheetNumberAttributeName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbAdjacentSheetNumberAttributeName.FormattingEnabled = true;
			this.cmbAdjacentSheetNumberAttributeName.Location = new System.Drawing.Point(182, 84);
			this.cmbAdjacentSheetNumberAttributeName.Name = "cmbAdjacentSheetNumberAttributeName";
			this.cmbAdjacentSheetNumberAttributeName.Size = new System.Drawing.Size(295, 21);
			this.cmbAdjacentSheetNumberAttributeName.Sorted = true;
			this.cmbAdjacentSheetNumberAttributeName.TabIndex = 4;
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point(4, 87);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(123, 13);
			this.label15.TabIndex = 34;
			this.label15.Text = "Adjacent Sheet Number:";
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(5, 60);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(114, 13);
			this.label14.TabIndex = 33;
			this.label14.Text = "Adjacent Sheet Name:";
			// 
			// cmbAdjacentSheetNameAttributeName
			// 
			this.cmbAdjacentSheetNameAttributeName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbAdjacentSheetNameAttributeName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbAdjacentSheetNameAttributeName.FormattingEnabled = true;
			this.cmbAdjacentSheetNameAttributeName.Location = new System.Drawing.Point(182, 57);
			this.cmbAdjacentSheetNameAttributeName.Name = "cmbAdjacentSheetNameAttributeName";
			this.cmbAdjacentSheetNameAttributeName.Size = new System.Drawing.Size(295, 21);
			this.cmbAdjacentSheetNameAttributeName.Sorted = true;
			this.cmbAdjacentSheetNameAttributeName.TabIndex = 3;
			// 
			// txtNorthArrowBlockFilter
			// 
			this.txtNorthArrowBlockFilter.Location = new System.Drawing.Point(69, 34);
			this.txtNorthArrowBlockFilter.Name = "txtNorthArrowBlockFilter";
			this.txtNorthArrowBlockFilter.Size = new System.Drawing.Size(100, 20);
			this.txtNorthArrowBlockFilter.TabIndex = 21;
			this.txtNorthArrowBlockFilter.TextChanged += new System.EventHandler(this.txtNorthArrowBlockFilter_TextChanged);
			// 
			// lstNorthArrowBlock
			// 
			this.lstNorthArrowBlock.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lstNorthArrowBlock.FormattingEnabled = true;
			this.lstNorthArrowBlock.Location = new System.Drawing.Point(175, 34);
			this.lstNorthArrowBlock.Name = "lstNorthArrowBlock";
			this.lstNorthArrowBlock.Size = new System.Drawing.Size(316, 43);
			this.lstNorthArrowBlock.Sorted = true;
			this.lstNorthArrowBlock.TabIndex = 22;
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.Location = new System.Drawing.Point(16, 37);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(32, 13);
			this.label17.TabIndex = 23;
			this.label17.Text = "Filter:";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(16, 11);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(96, 13);
			this.label4.TabIndex = 24;
			this.label4.Text = "North Arrow Block:";
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.txtLayoutNameTemplate);
			this.tabPage3.Controls.Add(this.btnEditLayoutNameTemplate);
			this.tabPage3.Controls.Add(this.label10);
			this.tabPage3.Controls.Add(this.btnBrowseSheetSetFile);
			this.tabPage3.Controls.Add(this.lblSheetSetFile);
			this.tabPage3.Controls.Add(this.btnCheckAll);
			this.tabPage3.Controls.Add(this.btnCheckNone);
			this.tabPage3.Controls.Add(this.dgvRangesAndLayouts);
			this.tabPage3.Controls.Add(this.btnRefreshTable);
			this.tabPage3.Controls.Add(this.groupBox1);
			this.tabPage3.Location = new System.Drawing.Point(4, 22);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage3.Size = new System.Drawing.Size(502, 484);
			this.tabPage3.TabIndex = 1;
			this.tabPage3.Text = "tabPage3";
			this.tabPage3.UseVisualStyleBackColor = true;
			// 
			// txtLayoutNameTemplate
			// 
			this.txtLayoutNameTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtLayoutNameTemplate.Location = new System.Drawing.Point(133, 411);
			this.txtLayoutNameTemplate.Name = "txtLayoutNameTemplate";
			this.txtLayoutNameTemplate.Size = new System.Drawing.Size(329, 20);
			this.txtLayoutNameTemplate.TabIndex = 5;
			// 
			// btnEditLayoutNameTemplate
			// 
			this.btnEditLayoutNameTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnEditLayoutNameTemplate.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btnEditLayoutNameTemplate.Location = new System.Drawing.Point(468, 409);
			this.btnEditLayoutNameTemplate.Name = "btnEditLayoutNameTemplate";
			this.btnEditLayoutNameTemplate.Size = new System.Drawing.Size(28, 23);
			this.btnEditLayoutNameTemplate.TabIndex = 6;
			this.btnEditLayoutNameTemplate.Text = "...";
			this.btnEditLayoutNameTemplate.UseVisualStyleBackColor = true;
			this.btnEditLayoutNameTemplate.Click += new System.EventHandler(this.btnEditLayoutNameTemplate_Click);
			// 
			// label10
			// 
			this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(7, 415);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(120, 13);
			this.label10.TabIndex = 29;
			this.label10.Text = "Layout Name Template:";
			// 
			// btnBrowseSheetSetFile
			// 
			this.btnBrowseSheetSetFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnBrowseSheetSetFile.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btnBrowseSheetSetFile.Location = new System.Drawing.Point(468, 435);
			this.btnBrowseSheetSetFile.Name = "btnBrowseSheetSetFile";
			this.btnBrowseSheetSetFile.Size = new System.Drawing.Size(28, 23);
			this.btnBrowseSheetSetFile.TabIndex = 7;
			this.btnBrowseSheetSetFile.Text = "...";
			this.btnBrowseSheetSetFile.UseVisualStyleBackColor = true;
			this.btnBrowseSheetSetFile.Click += new System.EventHandler(this.btnBrowseSheetSetFile_Click);
			// 
			// lblSheetSetFile
			// 
			this.lblSheetSetFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lblSheetSetFile.AutoEllipsis = true;
			this.lblSheetSetFile.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblSheetSetFile.Location = new System.Drawing.Point(6, 435);
			this.lblSheetSetFile.Name = "lblSheetSetFile";
			this.lblSheetSetFile.Size = new System.Drawing.Size(456, 23);
			this.lblSheetSetFile.TabIndex = 26;
			this.lblSheetSetFile.Text = "Sheet Set File";
			this.lblSheetSetFile.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnCheckAll
			// 
			this.btnCheckAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCheckAll.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCheckAll.BackgroundImage")));
			this.btnCheckAll.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btnCheckAll.Location = new System.Drawing.Point(438, 134);
			this.btnCheckAll.Name = "btnCheckAll";
			this.btnCheckAll.Size = new System.Drawing.Size(28, 23);
			this.btnCheckAll.TabIndex = 2;
			this.toolTip1.SetToolTip(this.btnCheckAll, "Select all");
			this.btnCheckAll.UseVisualStyleBackColor = true;
			this.btnCheckAll.Click += new System.EventHandler(this.btnCheckUncheckAll_Click);
			// 
			// btnCheckNone
			// 
			this.btnCheckNone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCheckNone.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCheckNone.BackgroundImage")));
			this.btnCheckNone.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btnCheckNone.Location = new System.Drawing.Point(468, 134);
			this.btnCheckNone.Name = "btnCheckNone";
			this.btnCheckNone.Size = new System.Drawing.Size(28, 23);
			this.btnCheckNone.TabIndex = 3;
			this.toolTip1.SetToolTip(this.btnCheckNone, "Deselect all");
			this.btnCheckNone.UseVisualStyleBackColor = true;
			this.btnCheckNone.Click += new System.EventHandler(this.btnCheckUncheckAll_Click);
			// 
			// dgvRangesAndLayouts
			// 
			this.dgvRangesAndLayouts.AllowUserToAddRows = false;
			this.dgvRangesAndLayouts.AllowUserToDeleteRows = false;
			this.dgvRangesAndLayouts.AllowUserToResizeColumns = false;
			this.dgvRangesAndLayouts.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.dgvRangesAndLayouts.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvRangesAndLayouts.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgvcNumber,
            this.dgvcUpdate,
            this.dgvcStationRange,
            this.dgvcSecondStationRange,
            this.dgvcLayoutName});
			this.dgvRangesAndLayouts.Location = new System.Drawing.Point(6, 163);
			this.dgvRangesAndLayouts.Name = "dgvRangesAndLayouts";
			this.dgvRangesAndLayouts.RowHeadersVisible = false;
			this.dgvRangesAndLayouts.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvRangesAndLayouts.Size = new System.Drawing.Size(490, 241);
			this.dgvRangesAndLayouts.TabIndex = 4;
			this.dgvRangesAndLayouts.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvRangesAndLayouts_CellValueChanged);
			// 
			// dgvcNumber
			// 
			this.dgvcNumber.HeaderText = "";
			this.dgvcNumber.Name = "dgvcNumber";
			this.dgvcNumber.ReadOnly = true;
			this.dgvcNumber.Width = 20;
			// 
			// dgvcUpdate
			// 
			this.dgvcUpdate.HeaderText = "Update";
			this.dgvcUpdate.Name = "dgvcUpdate";
			this.dgvcUpdate.Width = 50;
			// 
			// dgvcStationRange
			// 
			this.dgvcStationRange.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.dgvcStationRange.HeaderText = "Station Range";
			this.dgvcStationRange.Name = "dgvcStationRange";
			// 
			// dgvcSecondStationRange
			// 
			this.dgvcSecondStationRange.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.dgvcSecondStationRange.HeaderText = "Secondary Station Range";
			this.dgvcSecondStationRange.Name = "dgvcSecondStationRange";
			this.dgvcSecondStationRange.Visible = false;
			// 
			// dgvcLayoutName
			// 
			this.dgvcLayoutName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.dgvcLayoutName.HeaderText = "Layout Name";
			this.dgvcLayoutName.Name = "dgvcLayoutName";
			// 
			// btnRefreshTable
			// 
			this.btnRefreshTable.Location = new System.Drawing.Point(34, 134);
			this.btnRefreshTable.Name = "btnRefreshTable";
			this.btnRefreshTable.Size = new System.Drawing.Size(245, 23);
			this.btnRefreshTable.TabIndex = 1;
			this.btnRefreshTable.Text = "Refresh Table from above Inputs";
			this.btnRefreshTable.UseVisualStyleBackColor = true;
			this.btnRefreshTable.Click += new System.EventHandler(this.btnRefreshTable_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.Controls.Add(this.label16);
			this.groupBox1.Controls.Add(this.label9);
			this.groupBox1.Controls.Add(this.btnPickEnd);
			this.groupBox1.Controls.Add(this.lblNumberOfLayouts);
			this.groupBox1.Controls.Add(this.label22);
			this.groupBox1.Controls.Add(this.lblNumberOfViewshapes);
			this.groupBox1.Controls.Add(this.label19);
			this.groupBox1.Controls.Add(this.label8);
			this.groupBox1.Controls.Add(this.cmbEnd);
			this.groupBox1.Controls.Add(this.btnPickStart);
			this.groupBox1.Controls.Add(this.cmbStart);
			this.groupBox1.Controls.Add(this.cmbLayout);
			this.groupBox1.Location = new System.Drawing.Point(6, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(490, 121);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Print Area";
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.Location = new System.Drawing.Point(6, 56);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(29, 13);
			this.label16.TabIndex = 24;
			this.label16.Text = "End:";
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(6, 22);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(32, 13);
			this.label9.TabIndex = 24;
			this.label9.Text = "Start:";
			// 
			// btnPickEnd
			// 
			this.btnPickEnd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnPickEnd.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPickEnd.BackgroundImage")));
			this.btnPickEnd.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btnPickEnd.Image = global::TELBEZO.CIM.SheetGenerator.Properties.Resources.Select_16x16;
			this.btnPickEnd.Location = new System.Drawing.Point(273, 52);
			this.btnPickEnd.Name = "btnPickEnd";
			this.btnPickEnd.Size = new System.Drawing.Size(28, 23);
			this.btnPickEnd.TabIndex = 3;
			this.btnPickEnd.UseVisualStyleBackColor = true;
			this.btnPickEnd.Click += new System.EventHandler(this.btnPickEnd_Click);
			// 
			// lblNumberOfLayouts
			// 
			this.lblNumberOfLayouts.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblNumberOfLayouts.AutoSize = true;
			this.lblNumberOfLayouts.Location = new System.Drawing.Point(325, 59);
			this.lblNumberOfLayouts.Name = "lblNumberOfLayouts";
			this.lblNumberOfLayouts.Size = new System.Drawing.Size(17, 13);
			this.lblNumberOfLayouts.TabIndex = 18;
			this.lblNumberOfLayouts.Text = "xx";
			// 
			// label22
			// 
			this.label22.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label22.AutoSize = true;
			this.label22.Location = new System.Drawing.Point(356, 59);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(97, 13);
			this.label22.TabIndex = 18;
			this.label22.Text = "Layouts in Drawing";
			// 
			// lblNumberOfViewshapes
			// 
			this.lblNumberOfViewshapes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblNumberOfViewshapes.AutoSize = true;
			this.lblNumberOfViewshapes.Location = new System.Drawing.Point(325, 32);
			this.lblNumberOfViewshapes.Name = "lblNumberOfViewshapes";
			this.lblNumberOfViewshapes.Size = new System.Drawing.Size(17, 13);
			this.lblNumberOfViewshapes.TabIndex = 18;
			this.lblNumberOfViewshapes.Text = "xx";
			// 
			// label19
			// 
			this.label19.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label19.AutoSize = true;
			this.label19.Location = new System.Drawing.Point(356, 32);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(110, 13);
			this.label19.TabIndex = 18;
			this.label19.Text = "Available Viewshapes";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(28, 92);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(89, 13);
			this.label8.TabIndex = 18;
			this.label8.Text = "Start with Layout:";
			// 
			// cmbEnd
			// 
			this.cmbEnd.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbEnd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbEnd.FormattingEnabled = true;
			this.cmbEnd.Location = new System.Drawing.Point(49, 53);
			this.cmbEnd.Name = "cmbEnd";
			this.cmbEnd.Size = new System.Drawing.Size(208, 21);
			this.cmbEnd.TabIndex = 2;
			// 
			// btnPickStart
			// 
			this.btnPickStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnPickStart.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPickStart.BackgroundImage")));
			this.btnPickStart.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btnPickStart.Image = global::TELBEZO.CIM.SheetGenerator.Properties.Resources.Select_16x16;
			this.btnPickStart.Location = new System.Drawing.Point(273, 18);
			this.btnPickStart.Name = "btnPickStart";
			this.btnPickStart.Size = new System.Drawing.Size(28, 23);
			this.btnPickStart.TabIndex = 1;
			this.btnPickStart.UseVisualStyleBackColor = true;
			this.btnPickStart.Click += new System.EventHandler(this.btnPickStart_Click);
			// 
			// cmbStart
			// 
			this.cmbStart.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbStart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbStart.FormattingEnabled = true;
			this.cmbStart.Location = new System.Drawing.Point(49, 19);
			this.cmbStart.Name = "cmbStart";
			this.cmbStart.Size = new System.Drawing.Size(208, 21);
			this.cmbStart.TabIndex = 0;
			// 
			// cmbLayout
			// 
			this.cmbLayout.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbLayout.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbLayout.FormattingEnabled = true;
			this.cmbLayout.Location = new System.Drawing.Point(203, 89);
			this.cmbLayout.Name = "cmbLayout";
			this.cmbLayout.Size = new System.Drawing.Size(250, 21);
			this.cmbLayout.TabIndex = 4;
			// 
			// btnProceed
			// 
			this.btnProceed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnProceed.Location = new System.Drawing.Point(372, 557);
			this.btnProceed.Name = "btnProceed";
			this.btnProceed.Size = new System.Drawing.Size(70, 29);
			this.btnProceed.TabIndex = 2;
			this.btnProceed.Text = "Finish";
			this.btnProceed.UseVisualStyleBackColor = true;
			this.btnProceed.Click += new System.EventHandler(this.btnProceed_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(448, 557);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(70, 29);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// UpdateLayoutsForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(534, 611);
			this.Controls.Add(this.wizardControl);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnProceed);
			this.Controls.Add(this.btnGoBack);
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.statusStrip1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(550, 650);
			this.Name = "UpdateLayoutsForm";
			this.Text = "Update Layouts";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
			this.Shown += new System.EventHandler(this.MainForm_Shown);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.wizardControl.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			this.groupBox6.ResumeLayout(false);
			this.groupBox6.PerformLayout();
			this.gbxPlan.ResumeLayout(false);
			this.gbxPlan.PerformLayout();
			this.gbxProfile.ResumeLayout(false);
			this.gbxProfile.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.tabPage2.ResumeLayout(false);
			this.tabPage2.PerformLayout();
			this.pnlMatchlineBlocks.ResumeLayout(false);
			this.pnlMatchlineBlocks.PerformLayout();
			this.pnlProfileMatchlineBlocks.ResumeLayout(false);
			this.pnlProfileMatchlineBlocks.PerformLayout();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel1.PerformLayout();
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.Panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.tabPage3.ResumeLayout(false);
			this.tabPage3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvRangesAndLayouts)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
    }
}
