/*
 * Builds the dialog's controls (a toolbar, four wizard tab pages and Back, Next and Close buttons)
 * and wires their events to handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using TELBEZO;
using TELBEZO.Shared;
using TELBEZO.C3D.Shared2021;

namespace TELBEZO.CIM.SheetGenerator {
	/// <summary>
	/// Dialog for creating layouts for each plat in this AutoCAD drawing.
	/// </summary>
	partial class CreateLayoutsForm : Form, ISheetGeneratorForm {

		/// <summary>
		/// Layout stays suspended on each container until every control is sized and added, then
		/// resumes once at the end.
		/// </summary>
		private void InitializeComponent() {
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager( typeof( CreateLayoutsForm ) );
			this.toolStrip = new ToolStrip();
			this.tsddbMenu = new ToolStripDropDownButton();
			this.tsmiCommand1 = new ToolStripMenuItem();
			this.tsmiCommand2 = new ToolStripMenuItem();
			this.tsmiCommand3 = new ToolStripMenuItem();
			this.tsmiCommand4 = new ToolStripMenuItem();
			this.tsmiCommand5 = new ToolStripMenuItem();
			this.tssMenuSeparator1 = new ToolStripSeparator();
			this.tsmiCommand6 = new ToolStripMenuItem();
			this.tsmiCommand7 = new ToolStripMenuItem();
			this.tsmiCommand8 = new ToolStripMenuItem();
			this.tssMenuSeparator2 = new ToolStripSeparator();
			this.tsmiCommand9 = new ToolStripMenuItem();
			this.tssMenuSeparator3 = new ToolStripSeparator();
			this.tsmiCommand10 = new ToolStripMenuItem();
			this.tsmiCommand11 = new ToolStripMenuItem();
			this.tsmiCommand12 = new ToolStripMenuItem();
			this.tsmiCommand13 = new ToolStripMenuItem();
			this.tsmiCommand14 = new ToolStripMenuItem();
			this.tsmiCommand15 = new ToolStripMenuItem();
			this.tssMenuSeparator4 = new ToolStripSeparator();
			this.tsmiCommand16 = new ToolStripMenuItem();
			this.tsbCommand1 = new ToolStripButton();
			this.tsbCommand2 = new ToolStripButton();
			this.tsbCommand3 = new ToolStripButton();
			this.tsbCommand5 = new ToolStripButton();
			this.tssToolSeparator1 = new ToolStripSeparator();
			this.tsbCommand6 = new ToolStripButton();
			this.tsbCommand7 = new ToolStripButton();
			this.tsbCommand8 = new ToolStripButton();
			this.tssToolSeparator2 = new ToolStripSeparator();
			this.tsbCommand9 = new ToolStripButton();
			this.tssToolSeparator3 = new ToolStripSeparator();
			this.tsbCommand10 = new ToolStripButton();
			this.tsbCommand11 = new ToolStripButton();
			this.tsbCommand17 = new ToolStripButton();
			this.tsbCommand12 = new ToolStripButton();
			this.statusStrip = new StatusStrip();
			this.tspbProgress = new ToolStripProgressBar();
			this.btnBack = new Button();
			this.btnNext = new Button();
			this.btnClose = new Button();
			this.wzCreateLayouts = new WizardControl();
			this.tabSetup = new TabPage();
			this.grpbSources = new GroupBox();
			this.lblAlignment = new Label();
			this.cmbAlignment = new ComboBox();
			this.btnPickSurface = new Button();
			this.btnPickCorridor = new Button();
			this.cmbTitleBlock = new ComboBox();
			this.cmbTemplate = new ComboBox();
			this.lblTemplate = new Label();
			this.btnBrowseTitleBlock = new Button();
			this.btnBrowseTemplate = new Button();
			this.cmbSurface = new ComboBox();
			this.cmbCorridor = new ComboBox();
			this.lblTitleBlock = new Label();
			this.btnPickAlignment = new Button();
			this.lblSurface = new Label();
			this.lblCorridor = new Label();
			this.grpbSheetViewCreationType = new GroupBox();
			this.rbUserDefinedLayouts = new RadioButton();
			this.rbWritableSheetSet = new RadioButton();
			this.rbView = new RadioButton();
			this.rbNamedView = new RadioButton();
			this.rbAllLayouts = new RadioButton();
			this.tabLayouts = new TabPage();
			this.grpbLayouts = new GroupBox();
			this.colGridView = new DataGridView();
			this.colTitle = new DataGridViewTextBoxColumn();
			this.colCheckBoxColumn = new DataGridViewCheckBoxColumn();
			this.colTemplate = new DataGridViewTextBoxColumn();
			this.colComponent = new DataGridViewTextBoxColumn();
			this.colGresButtons = new DataGridViewButtonColumn();
			this.btnColAddLayout = new Button();
			this.btnColRemove = new Button();
			this.tabLots = new TabPage();
			this.ckbUseLots = new CheckBox();
			this.pnlLots = new Panel();
			this.btnLotApply = new Button();
			this.cmbLotStyle = new ComboBox();
			this.btnPickLotStyle = new Button();
			this.lblLotStyle = new Label();
			this.ckbLabelLots = new CheckBox();
			this.ckbNumberLots = new CheckBox();
			this.ckbMultipleLotsVisible = new CheckBox();
			this.pnlLotViews = new Panel();
			this.lblLotViews = new Label();
			this.splLotViews = new SplitContainer();
			this.lblAvailable = new Label();
			this.clbAvailable = new CheckedListBox();
			this.btnAvailableAll = new Button();
			this.btnAvailableNone = new Button();
			this.lblSelected = new Label();
			this.clbSelected = new CheckedListBox();
			this.btnSelectedAll = new Button();
			this.btnSelectedNone = new Button();
			this.txtLotPrefix = new TextBox();
			this.lblLotPrefix = new Label();
			this.lblLotViewsHint = new Label();
			this.cmbLotSite = new ComboBox();
			this.lblLotOption1 = new Label();
			this.cmbLotOption4 = new ComboBox();
			this.cmbLotOption3 = new ComboBox();
			this.lblLotOption2 = new Label();
			this.lblLotOption4 = new Label();
			this.cmbLotOption2 = new ComboBox();
			this.lblLotOption3 = new Label();
			this.cmbLotOption1 = new ComboBox();
			this.btnPickLotSite = new Button();
			this.cmbLotSource = new ComboBox();
			this.btnPickLotSource = new Button();
			this.lblLotSource = new Label();
			this.tabOutput = new TabPage();
			this.grpbNaming = new GroupBox();
			this.txtNamePrefix = new TextBox();
			this.grpbOutputFile = new GroupBox();
			this.rbNewFile = new RadioButton();
			this.rbExistingFile = new RadioButton();
			this.txtOutputFolder = new TextBox();
			this.btnBrowseOutputFolder = new Button();
			this.btnBrowseOutputFile = new Button();
			this.lblOutputFile = new Label();
			this.lblOutputFolder = new Label();
			this.lblOutputNote = new Label();
			this.lblOutputNoteTitle = new Label();
			this.grpbLayout = new GroupBox();
			this.txtPageSetupFile = new TextBox();
			this.btnBrowsePageSetup = new Button();
			this.nudStartNumber = new NumericUpDown();
			this.cmbLayoutTemplate = new ComboBox();
			this.lblPageSetup = new Label();
			this.lblStartNumber = new Label();
			this.lblLayoutTemplate = new Label();
			this.toolTip = new ToolTip( this.components );
			this.toolStrip.SuspendLayout();
			this.statusStrip.SuspendLayout();
			this.wzCreateLayouts.SuspendLayout();
			this.tabSetup.SuspendLayout();
			this.grpbSources.SuspendLayout();
			this.grpbSheetViewCreationType.SuspendLayout();
			this.tabLayouts.SuspendLayout();
			this.grpbLayouts.SuspendLayout();
			( (ISupportInitialize)this.colGridView ).BeginInit();
			this.tabLots.SuspendLayout();
			this.pnlLots.SuspendLayout();
			this.pnlLotViews.SuspendLayout();
			( (ISupportInitialize)this.splLotViews ).BeginInit();
			this.splLotViews.Panel1.SuspendLayout();
			this.splLotViews.Panel2.SuspendLayout();
			this.splLotViews.SuspendLayout();
			this.tabOutput.SuspendLayout();
			this.grpbNaming.SuspendLayout();
			this.grpbOutputFile.SuspendLayout();
			this.grpbLayout.SuspendLayout();
			( (ISupportInitialize)this.nudStartNumber ).BeginInit();
			this.SuspendLayout();
			//
			// toolStrip
			//
			this.toolStrip.BackColor = Color.White;
			this.toolStrip.GripStyle = ToolStripGripStyle.Hidden;
			this.toolStrip.Items.AddRange( new ToolStripItem[] {
				this.tsddbMenu,
				this.tsbCommand1,
				this.tsbCommand2,
				this.tsbCommand3,
				this.tsbCommand5,
				this.tssToolSeparator1,
				this.tsbCommand6,
				this.tsbCommand7,
				this.tsbCommand8,
				this.tssToolSeparator2,
				this.tsbCommand9,
				this.tssToolSeparator3,
				this.tsbCommand10,
				this.tsbCommand11,
				this.tsbCommand17,
				this.tsbCommand12 } );
			this.toolStrip.Location = new Point( 0, 0 );
			this.toolStrip.Name = "";
			this.toolStrip.Padding = new Padding( 0 );
			this.toolStrip.Size = new Size( 504, 43 );
			this.toolStrip.TabIndex = 11;
			this.toolStrip.Text = "";
			//
			// tsddbMenu
			//
			this.tsddbMenu.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.tsddbMenu.DropDownItems.AddRange( new ToolStripItem[] {
				this.tsmiCommand1,
				this.tsmiCommand2,
				this.tsmiCommand3,
				this.tsmiCommand4,
				this.tsmiCommand5,
				this.tssMenuSeparator1,
				this.tsmiCommand6,
				this.tsmiCommand7,
				this.tsmiCommand8,
				this.tssMenuSeparator2,
				this.tsmiCommand9,
				this.tssMenuSeparator3,
				this.tsmiCommand10,
				this.tsmiCommand11,
				this.tsmiCommand12,
				this.tsmiCommand13,
				this.tsmiCommand14,
				this.tsmiCommand15,
				this.tssMenuSeparator4,
				this.tsmiCommand16 } );
			this.tsddbMenu.Image = (Image)resources.GetObject( "" );
			this.tsddbMenu.ImageScaling = ToolStripItemImageScaling.None;
			this.tsddbMenu.ImageTransparentColor = Color.Transparent;
			this.tsddbMenu.Name = "";
			this.tsddbMenu.Padding = new Padding( 2 );
			this.tsddbMenu.Size = new Size( 49, 40 );
			//
			// tsmiCommand1
			//
			this.tsmiCommand1.Image = (Image)resources.GetObject( "" );
			this.tsmiCommand1.Name = "";
			this.tsmiCommand1.Size = new Size( 158, 22 );
			this.tsmiCommand1.Text = "";
			this.tsmiCommand1.ToolTipText = "";
			this.tsmiCommand1.Visible = false;
			//
			// tsmiCommand2
			//
			this.tsmiCommand2.Image = (Image)resources.GetObject( "" );
			this.tsmiCommand2.Name = "";
			this.tsmiCommand2.Size = new Size( 158, 22 );
			this.tsmiCommand2.Text = "";
			this.tsmiCommand2.ToolTipText = "";
			this.tsmiCommand2.Visible = false;
			//
			// tsmiCommand3
			//
			this.tsmiCommand3.Image = (Image)resources.GetObject( "" );
			this.tsmiCommand3.Name = "";
			this.tsmiCommand3.Size = new Size( 158, 22 );
			this.tsmiCommand3.Text = "";
			this.tsmiCommand3.ToolTipText = "";
			this.tsmiCommand3.Visible = false;
			//
			// tsmiCommand4
			//
			this.tsmiCommand4.Name = "";
			this.tsmiCommand4.Size = new Size( 158, 22 );
			this.tsmiCommand4.Text = "";
			this.tsmiCommand4.ToolTipText = "";
			this.tsmiCommand4.Visible = false;
			//
			// tsmiCommand5
			//
			this.tsmiCommand5.Image = (Image)resources.GetObject( "" );
			this.tsmiCommand5.Name = "";
			this.tsmiCommand5.Size = new Size( 158, 22 );
			this.tsmiCommand5.Text = "";
			this.tsmiCommand5.ToolTipText = "";
			this.tsmiCommand5.Visible = false;
			//
			// tssMenuSeparator1
			//
			this.tssMenuSeparator1.Name = "";
			this.tssMenuSeparator1.Size = new Size( 155, 6 );
			this.tssMenuSeparator1.Visible = false;
			//
			// tsmiCommand6
			//
			this.tsmiCommand6.Image = (Image)resources.GetObject( "" );
			this.tsmiCommand6.Name = "";
			this.tsmiCommand6.Size = new Size( 158, 22 );
			this.tsmiCommand6.Text = "";
			this.tsmiCommand6.ToolTipText = "";
			this.tsmiCommand6.Visible = false;
			//
			// tsmiCommand7
			//
			this.tsmiCommand7.Image = (Image)resources.GetObject( "" );
			this.tsmiCommand7.Name = "";
			this.tsmiCommand7.Size = new Size( 158, 22 );
			this.tsmiCommand7.Text = "";
			this.tsmiCommand7.ToolTipText = "";
			this.tsmiCommand7.Visible = false;
			//
			// tsmiCommand8
			//
			this.tsmiCommand8.Image = (Image)resources.GetObject( "" );
			this.tsmiCommand8.Name = "";
			this.tsmiCommand8.Size = new Size( 158, 22 );
			this.tsmiCommand8.Text = "";
			this.tsmiCommand8.ToolTipText = "";
			this.tsmiCommand8.Visible = false;
			//
			// tssMenuSeparator2
			//
			this.tssMenuSeparator2.Name = "";
			this.tssMenuSeparator2.Size = new Size( 155, 6 );
			this.tssMenuSeparator2.Visible = false;
			//
			// tsmiCommand9
			//
			this.tsmiCommand9.Image = (Image)resources.GetObject( "" );
			this.tsmiCommand9.Name = "";
			this.tsmiCommand9.Size = new Size( 158, 22 );
			this.tsmiCommand9.Text = "";
			this.tsmiCommand9.ToolTipText = "";
			this.tsmiCommand9.Click += new EventHandler( this.TsmiCommand9_Click );
			//
			// tssMenuSeparator3
			//
			this.tssMenuSeparator3.Name = "";
			this.tssMenuSeparator3.Size = new Size( 155, 6 );
			//
			// tsmiCommand10
			//
			this.tsmiCommand10.Image = (Image)resources.GetObject( "" );
			this.tsmiCommand10.Name = "";
			this.tsmiCommand10.Size = new Size( 158, 22 );
			this.tsmiCommand10.Text = "";
			this.tsmiCommand10.ToolTipText = "";
			this.tsmiCommand10.Click += new EventHandler( this.TsmiCommand10_Click );
			//
			// tsmiCommand11
			//
			this.tsmiCommand11.Image = (Image)resources.GetObject( "" );
			this.tsmiCommand11.Name = "";
			this.tsmiCommand11.Size = new Size( 158, 22 );
			this.tsmiCommand11.Text = "";
			this.tsmiCommand11.Click += new EventHandler( this.Command11_Click );
			//
			// tsmiCommand12
			//
			this.tsmiCommand12.Image = (Image)resources.GetObject( "" );
			this.tsmiCommand12.Name = "";
			this.tsmiCommand12.Size = new Size( 158, 22 );
			this.tsmiCommand12.Text = "";
			this.tsmiCommand12.ToolTipText = "";
			this.tsmiCommand12.Click += new EventHandler( this.TsmiCommand12_Click );
			//
			// tsmiCommand13
			//
			this.tsmiCommand13.Image = (Image)resources.GetObject( "" );
			this.tsmiCommand13.Name = "";
			this.tsmiCommand13.Size = new Size( 158, 22 );
			this.tsmiCommand13.Text = "";
			this.tsmiCommand13.Click += new EventHandler( this.TsmiCommand13_Click );
			//
			// tsmiCommand14
			//
			this.tsmiCommand14.Image = (Image)resources.GetObject( "" );
			this.tsmiCommand14.Name = "";
			this.tsmiCommand14.Size = new Size( 158, 22 );
			this.tsmiCommand14.Text = "";
			this.tsmiCommand14.Click += new EventHandler( this.TsmiCommand14_Click );
			//
			// tsmiCommand15
			//
			this.tsmiCommand15.Image = (Image)resources.GetObject( "" );
			this.tsmiCommand15.Name = "";
			this.tsmiCommand15.Size = new Size( 158, 22 );
			this.tsmiCommand15.Text = "";
			this.tsmiCommand15.ToolTipText = "";
			this.tsmiCommand15.Click += new EventHandler( this.TsmiCommand15_Click );
			//
			// tssMenuSeparator4
			//
			this.tssMenuSeparator4.Name = "";
			this.tssMenuSeparator4.Size = new Size( 155, 6 );
			//
			// tsmiCommand16
			//
			this.tsmiCommand16.Name = "";
			this.tsmiCommand16.Size = new Size( 158, 22 );
			this.tsmiCommand16.Text = "";
			this.tsmiCommand16.ToolTipText = "";
			this.tsmiCommand16.Click += new EventHandler( this.TsmiCommand16_Click );
			//
			// tsbCommand1
			//
			this.tsbCommand1.Image = (Image)resources.GetObject( "" );
			this.tsbCommand1.ImageTransparentColor = Color.Magenta;
			this.tsbCommand1.Name = "";
			this.tsbCommand1.Size = new Size( 51, 40 );
			this.tsbCommand1.Text = "";
			this.tsbCommand1.Visible = false;
			//
			// tsbCommand2
			//
			this.tsbCommand2.Image = (Image)resources.GetObject( "" );
			this.tsbCommand2.ImageTransparentColor = Color.Magenta;
			this.tsbCommand2.Name = "";
			this.tsbCommand2.Size = new Size( 56, 40 );
			this.tsbCommand2.Text = "";
			this.tsbCommand2.Visible = false;
			//
			// tsbCommand3
			//
			this.tsbCommand3.Image = (Image)resources.GetObject( "" );
			this.tsbCommand3.ImageTransparentColor = Color.Magenta;
			this.tsbCommand3.Name = "";
			this.tsbCommand3.Size = new Size( 51, 40 );
			this.tsbCommand3.Text = "";
			this.tsbCommand3.Visible = false;
			//
			// tsbCommand5
			//
			this.tsbCommand5.Image = (Image)resources.GetObject( "" );
			this.tsbCommand5.ImageTransparentColor = Color.Magenta;
			this.tsbCommand5.Name = "";
			this.tsbCommand5.Size = new Size( 52, 40 );
			this.tsbCommand5.Text = "";
			this.tsbCommand5.Visible = false;
			//
			// tssToolSeparator1
			//
			this.tssToolSeparator1.Name = "";
			this.tssToolSeparator1.Size = new Size( 6, 43 );
			this.tssToolSeparator1.Visible = false;
			//
			// tsbCommand6
			//
			this.tsbCommand6.Image = (Image)resources.GetObject( "" );
			this.tsbCommand6.ImageTransparentColor = Color.Magenta;
			this.tsbCommand6.Name = "";
			this.tsbCommand6.Size = new Size( 46, 40 );
			this.tsbCommand6.Text = "";
			this.tsbCommand6.Visible = false;
			//
			// tsbCommand7
			//
			this.tsbCommand7.Image = (Image)resources.GetObject( "" );
			this.tsbCommand7.ImageTransparentColor = Color.Magenta;
			this.tsbCommand7.Name = "";
			this.tsbCommand7.Size = new Size( 55, 40 );
			this.tsbCommand7.Text = "";
			this.tsbCommand7.Visible = false;
			//
			// tsbCommand8
			//
			this.tsbCommand8.Image = (Image)resources.GetObject( "" );
			this.tsbCommand8.ImageTransparentColor = Color.Magenta;
			this.tsbCommand8.Name = "";
			this.tsbCommand8.Size = new Size( 55, 40 );
			this.tsbCommand8.Text = "";
			this.tsbCommand8.Visible = false;
			//
			// tssToolSeparator2
			//
			this.tssToolSeparator2.Name = "";
			this.tssToolSeparator2.Size = new Size( 6, 43 );
			this.tssToolSeparator2.Visible = false;
			//
			// tsbCommand9
			//
			this.tsbCommand9.Image = (Image)resources.GetObject( "" );
			this.tsbCommand9.ImageTransparentColor = Color.Magenta;
			this.tsbCommand9.Name = "";
			this.tsbCommand9.Size = new Size( 69, 40 );
			this.tsbCommand9.Text = "";
			this.tsbCommand9.ToolTipText = "";
			this.tsbCommand9.Click += new EventHandler( this.TsbCommand9_Click );
			//
			// tssToolSeparator3
			//
			this.tssToolSeparator3.Name = "";
			this.tssToolSeparator3.Size = new Size( 6, 43 );
			//
			// tsbCommand10
			//
			this.tsbCommand10.Image = (Image)resources.GetObject( "" );
			this.tsbCommand10.ImageTransparentColor = Color.Magenta;
			this.tsbCommand10.Name = "";
			this.tsbCommand10.Size = new Size( 52, 40 );
			this.tsbCommand10.Text = "";
			this.tsbCommand10.ToolTipText = "";
			this.tsbCommand10.Click += new EventHandler( this.TsbCommand10_Click );
			//
			// tsbCommand11
			//
			this.tsbCommand11.Image = (Image)resources.GetObject( "" );
			this.tsbCommand11.ImageTransparentColor = Color.Magenta;
			this.tsbCommand11.Name = "";
			this.tsbCommand11.Size = new Size( 62, 40 );
			this.tsbCommand11.Text = "";
			this.tsbCommand11.Click += new EventHandler( this.Command11_Click );
			//
			// tsbCommand17
			//
			this.tsbCommand17.Image = (Image)resources.GetObject( "" );
			this.tsbCommand17.ImageTransparentColor = Color.Magenta;
			this.tsbCommand17.Name = "";
			this.tsbCommand17.Size = new Size( 69, 40 );
			this.tsbCommand17.Text = "";
			this.tsbCommand17.Click += new EventHandler( this.TsbCommand17_Click );
			//
			// tsbCommand12
			//
			this.tsbCommand12.Image = (Image)resources.GetObject( "" );
			this.tsbCommand12.ImageTransparentColor = Color.Magenta;
			this.tsbCommand12.Name = "";
			this.tsbCommand12.Size = new Size( 60, 40 );
			this.tsbCommand12.Text = "";
			this.tsbCommand12.ToolTipText = "";
			this.tsbCommand12.Click += new EventHandler( this.TsbCommand12_Click );
			//
			// statusStrip
			//
			this.statusStrip.Items.AddRange( new ToolStripItem[] {
				this.tspbProgress } );
			this.statusStrip.Location = new Point( 0, 539 );
			this.statusStrip.Name = "";
			this.statusStrip.Size = new Size( 504, 22 );
			this.statusStrip.TabIndex = 10;
			this.statusStrip.Text = "";
			//
			// tspbProgress
			//
			this.tspbProgress.Name = "";
			this.tspbProgress.Size = new Size( 200, 16 );
			this.tspbProgress.Visible = false;
			//
			// btnBack
			//
			this.btnBack.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnBack.Location = new Point( 266, 507 );
			this.btnBack.Name = "";
			this.btnBack.Size = new Size( 70, 29 );
			this.btnBack.TabIndex = 1;
			this.btnBack.Text = "";
			this.btnBack.UseVisualStyleBackColor = true;
			//
			// btnNext
			//
			this.btnNext.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnNext.Location = new Point( 342, 507 );
			this.btnNext.Name = "";
			this.btnNext.Size = new Size( 70, 29 );
			this.btnNext.TabIndex = 2;
			this.btnNext.Text = "";
			this.btnNext.UseVisualStyleBackColor = true;
			this.btnNext.Click += new EventHandler( this.BtnNext_Click );
			//
			// btnClose
			//
			this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnClose.DialogResult = DialogResult.Cancel;
			this.btnClose.Location = new Point( 418, 507 );
			this.btnClose.Name = "";
			this.btnClose.Size = new Size( 70, 29 );
			this.btnClose.TabIndex = 3;
			this.btnClose.Text = "";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new EventHandler( this.BtnClose_Click );
			//
			// wzCreateLayouts
			//
			this.wzCreateLayouts.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.wzCreateLayouts.BackButton = this.btnBack;
			this.wzCreateLayouts.Controls.Add( this.tabSetup );
			this.wzCreateLayouts.Controls.Add( this.tabLayouts );
			this.wzCreateLayouts.Controls.Add( this.tabLots );
			this.wzCreateLayouts.Controls.Add( this.tabOutput );
			this.wzCreateLayouts.NextButton = this.btnNext;
			this.wzCreateLayouts.Location = new Point( 12, 46 );
			this.wzCreateLayouts.MinimumSize = new Size( 420, 380 );
			this.wzCreateLayouts.Name = "";
			this.wzCreateLayouts.SelectedIndex = 0;
			this.wzCreateLayouts.Size = new Size( 480, 460 );
			this.wzCreateLayouts.TabIndex = 0;
			this.wzCreateLayouts.Selecting += new TabControlCancelEventHandler( this.WzCreateLayouts_Selecting );
			//
			// tabSetup
			//
			this.tabSetup.Controls.Add( this.grpbSources );
			this.tabSetup.Controls.Add( this.grpbSheetViewCreationType );
			this.tabSetup.Location = new Point( 4, 22 );
			this.tabSetup.Name = "";
			this.tabSetup.Padding = new Padding( 3 );
			this.tabSetup.Size = new Size( 472, 434 );
			this.tabSetup.TabIndex = 0;
			this.tabSetup.Text = "";
			this.tabSetup.UseVisualStyleBackColor = true;
			//
			// grpbSources
			//
			this.grpbSources.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.grpbSources.Controls.Add( this.lblAlignment );
			this.grpbSources.Controls.Add( this.cmbAlignment );
			this.grpbSources.Controls.Add( this.btnPickSurface );
			this.grpbSources.Controls.Add( this.btnPickCorridor );
			this.grpbSources.Controls.Add( this.cmbTitleBlock );
			this.grpbSources.Controls.Add( this.cmbTemplate );
			this.grpbSources.Controls.Add( this.lblTemplate );
			this.grpbSources.Controls.Add( this.btnBrowseTitleBlock );
			this.grpbSources.Controls.Add( this.btnBrowseTemplate );
			this.grpbSources.Controls.Add( this.cmbSurface );
			this.grpbSources.Controls.Add( this.cmbCorridor );
			this.grpbSources.Controls.Add( this.lblTitleBlock );
			this.grpbSources.Controls.Add( this.btnPickAlignment );
			this.grpbSources.Controls.Add( this.lblSurface );
			this.grpbSources.Controls.Add( this.lblCorridor );
			this.grpbSources.Location = new Point( 11, 152 );
			this.grpbSources.Name = "";
			this.grpbSources.Size = new Size( 449, 262 );
			this.grpbSources.TabIndex = 1;
			this.grpbSources.TabStop = false;
			this.grpbSources.Text = "";
			//
			// lblAlignment
			//
			this.lblAlignment.AutoSize = true;
			this.lblAlignment.Location = new Point( 17, 16 );
			this.lblAlignment.Name = "";
			this.lblAlignment.Size = new Size( 56, 13 );
			this.lblAlignment.TabIndex = 17;
			this.lblAlignment.Text = "";
			//
			// cmbAlignment
			//
			this.cmbAlignment.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.cmbAlignment.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbAlignment.FormattingEnabled = true;
			this.cmbAlignment.Location = new Point( 17, 35 );
			this.cmbAlignment.Name = "";
			this.cmbAlignment.Size = new Size( 382, 21 );
			this.cmbAlignment.Sorted = true;
			this.cmbAlignment.TabIndex = 0;
			//
			// btnPickSurface
			//
			this.btnPickSurface.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnPickSurface.BackgroundImageLayout = ImageLayout.Center;
			this.btnPickSurface.Image = Properties.Resources.SelectObject;
			this.btnPickSurface.Location = new Point( 405, 174 );
			this.btnPickSurface.Name = "";
			this.btnPickSurface.Size = new Size( 28, 23 );
			this.btnPickSurface.TabIndex = 7;
			this.toolTip.SetToolTip( this.btnPickSurface, "" );
			this.btnPickSurface.UseVisualStyleBackColor = true;
			this.btnPickSurface.Click += new EventHandler( this.BtnPickObject_Click );
			//
			// btnPickCorridor
			//
			this.btnPickCorridor.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnPickCorridor.BackgroundImageLayout = ImageLayout.Center;
			this.btnPickCorridor.Image = Properties.Resources.SelectObject;
			this.btnPickCorridor.Location = new Point( 405, 81 );
			this.btnPickCorridor.Name = "";
			this.btnPickCorridor.Size = new Size( 28, 23 );
			this.btnPickCorridor.TabIndex = 3;
			this.toolTip.SetToolTip( this.btnPickCorridor, "" );
			this.btnPickCorridor.UseVisualStyleBackColor = true;
			this.btnPickCorridor.Click += new EventHandler( this.BtnPickObject_Click );
			//
			// cmbTitleBlock
			//
			this.cmbTitleBlock.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.cmbTitleBlock.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbTitleBlock.FormattingEnabled = true;
			this.cmbTitleBlock.Location = new Point( 17, 223 );
			this.cmbTitleBlock.Name = "";
			this.cmbTitleBlock.Size = new Size( 382, 21 );
			this.cmbTitleBlock.Sorted = true;
			this.cmbTitleBlock.TabIndex = 8;
			//
			// cmbTemplate
			//
			this.cmbTemplate.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.cmbTemplate.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbTemplate.FormattingEnabled = true;
			this.cmbTemplate.Location = new Point( 17, 129 );
			this.cmbTemplate.Name = "";
			this.cmbTemplate.Size = new Size( 382, 21 );
			this.cmbTemplate.Sorted = true;
			this.cmbTemplate.TabIndex = 4;
			//
			// lblTemplate
			//
			this.lblTemplate.AutoSize = true;
			this.lblTemplate.Location = new Point( 17, 111 );
			this.lblTemplate.Name = "";
			this.lblTemplate.Size = new Size( 110, 13 );
			this.lblTemplate.TabIndex = 18;
			this.lblTemplate.Text = "";
			//
			// btnBrowseTitleBlock
			//
			this.btnBrowseTitleBlock.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnBrowseTitleBlock.BackgroundImageLayout = ImageLayout.Center;
			this.btnBrowseTitleBlock.Image = Properties.Resources.SelectObject;
			this.btnBrowseTitleBlock.Location = new Point( 405, 222 );
			this.btnBrowseTitleBlock.Name = "";
			this.btnBrowseTitleBlock.Size = new Size( 28, 23 );
			this.btnBrowseTitleBlock.TabIndex = 9;
			this.toolTip.SetToolTip( this.btnBrowseTitleBlock, "" );
			this.btnBrowseTitleBlock.UseVisualStyleBackColor = true;
			this.btnBrowseTitleBlock.Click += new EventHandler( this.BtnBrowseTitleBlock_Click );
			//
			// btnBrowseTemplate
			//
			this.btnBrowseTemplate.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnBrowseTemplate.BackgroundImageLayout = ImageLayout.Center;
			this.btnBrowseTemplate.Image = Properties.Resources.SelectObject;
			this.btnBrowseTemplate.Location = new Point( 405, 128 );
			this.btnBrowseTemplate.Name = "";
			this.btnBrowseTemplate.Size = new Size( 28, 23 );
			this.btnBrowseTemplate.TabIndex = 5;
			this.toolTip.SetToolTip( this.btnBrowseTemplate, "" );
			this.btnBrowseTemplate.UseVisualStyleBackColor = true;
			this.btnBrowseTemplate.Click += new EventHandler( this.BtnBrowseTemplate_Click );
			//
			// cmbSurface
			//
			this.cmbSurface.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.cmbSurface.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbSurface.FormattingEnabled = true;
			this.cmbSurface.Location = new Point( 17, 175 );
			this.cmbSurface.Name = "";
			this.cmbSurface.Size = new Size( 382, 21 );
			this.cmbSurface.Sorted = true;
			this.cmbSurface.TabIndex = 6;
			//
			// cmbCorridor
			//
			this.cmbCorridor.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.cmbCorridor.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbCorridor.FormattingEnabled = true;
			this.cmbCorridor.Location = new Point( 17, 82 );
			this.cmbCorridor.Name = "";
			this.cmbCorridor.Size = new Size( 382, 21 );
			this.cmbCorridor.Sorted = true;
			this.cmbCorridor.TabIndex = 2;
			//
			// lblTitleBlock
			//
			this.lblTitleBlock.AutoSize = true;
			this.lblTitleBlock.Location = new Point( 17, 205 );
			this.lblTitleBlock.Name = "";
			this.lblTitleBlock.Size = new Size( 118, 13 );
			this.lblTitleBlock.TabIndex = 18;
			this.lblTitleBlock.Text = "";
			//
			// btnPickAlignment
			//
			this.btnPickAlignment.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnPickAlignment.BackgroundImageLayout = ImageLayout.Center;
			this.btnPickAlignment.Image = Properties.Resources.SelectObject;
			this.btnPickAlignment.Location = new Point( 405, 34 );
			this.btnPickAlignment.Name = "";
			this.btnPickAlignment.Size = new Size( 28, 23 );
			this.btnPickAlignment.TabIndex = 1;
			this.toolTip.SetToolTip( this.btnPickAlignment, "" );
			this.btnPickAlignment.UseVisualStyleBackColor = true;
			this.btnPickAlignment.Click += new EventHandler( this.BtnPickAlignment_Click );
			//
			// lblSurface
			//
			this.lblSurface.AutoSize = true;
			this.lblSurface.Location = new Point( 16, 158 );
			this.lblSurface.Name = "";
			this.lblSurface.Size = new Size( 123, 13 );
			this.lblSurface.TabIndex = 19;
			this.lblSurface.Text = "";
			//
			// lblCorridor
			//
			this.lblCorridor.AutoSize = true;
			this.lblCorridor.Location = new Point( 16, 65 );
			this.lblCorridor.Name = "";
			this.lblCorridor.Size = new Size( 115, 13 );
			this.lblCorridor.TabIndex = 19;
			this.lblCorridor.Text = "";
			//
			// grpbSheetViewCreationType
			//
			this.grpbSheetViewCreationType.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.grpbSheetViewCreationType.Controls.Add( this.rbUserDefinedLayouts );
			this.grpbSheetViewCreationType.Controls.Add( this.rbWritableSheetSet );
			this.grpbSheetViewCreationType.Controls.Add( this.rbView );
			this.grpbSheetViewCreationType.Controls.Add( this.rbNamedView );
			this.grpbSheetViewCreationType.Controls.Add( this.rbAllLayouts );
			this.grpbSheetViewCreationType.Location = new Point( 11, 10 );
			this.grpbSheetViewCreationType.Name = "";
			this.grpbSheetViewCreationType.Size = new Size( 449, 136 );
			this.grpbSheetViewCreationType.TabIndex = 0;
			this.grpbSheetViewCreationType.TabStop = false;
			this.grpbSheetViewCreationType.Text = "";
			//
			// rbUserDefinedLayouts
			//
			this.rbUserDefinedLayouts.AutoSize = true;
			this.rbUserDefinedLayouts.Location = new Point( 20, 110 );
			this.rbUserDefinedLayouts.Name = "";
			this.rbUserDefinedLayouts.Size = new Size( 78, 17 );
			this.rbUserDefinedLayouts.TabIndex = 4;
			this.rbUserDefinedLayouts.TabStop = true;
			this.rbUserDefinedLayouts.Text = "";
			this.rbUserDefinedLayouts.UseVisualStyleBackColor = true;
			this.rbUserDefinedLayouts.CheckedChanged += new EventHandler( this.Options_CheckedChanged );
			//
			// rbWritableSheetSet
			//
			this.rbWritableSheetSet.AutoSize = true;
			this.rbWritableSheetSet.Location = new Point( 20, 87 );
			this.rbWritableSheetSet.Name = "";
			this.rbWritableSheetSet.Size = new Size( 70, 17 );
			this.rbWritableSheetSet.TabIndex = 3;
			this.rbWritableSheetSet.TabStop = true;
			this.rbWritableSheetSet.Text = "";
			this.rbWritableSheetSet.UseVisualStyleBackColor = true;
			this.rbWritableSheetSet.CheckedChanged += new EventHandler( this.Options_CheckedChanged );
			//
			// rbView
			//
			this.rbView.AutoSize = true;
			this.rbView.Location = new Point( 20, 64 );
			this.rbView.Name = "";
			this.rbView.Size = new Size( 107, 17 );
			this.rbView.TabIndex = 2;
			this.rbView.TabStop = true;
			this.rbView.Text = "";
			this.rbView.UseVisualStyleBackColor = true;
			this.rbView.CheckedChanged += new EventHandler( this.Options_CheckedChanged );
			//
			// rbNamedView
			//
			this.rbNamedView.AutoSize = true;
			this.rbNamedView.Location = new Point( 20, 41 );
			this.rbNamedView.Name = "";
			this.rbNamedView.Size = new Size( 91, 17 );
			this.rbNamedView.TabIndex = 1;
			this.rbNamedView.TabStop = true;
			this.rbNamedView.Text = "";
			this.rbNamedView.UseVisualStyleBackColor = true;
			this.rbNamedView.CheckedChanged += new EventHandler( this.Options_CheckedChanged );
			//
			// rbAllLayouts
			//
			this.rbAllLayouts.AutoSize = true;
			this.rbAllLayouts.Location = new Point( 20, 18 );
			this.rbAllLayouts.Name = "";
			this.rbAllLayouts.Size = new Size( 99, 17 );
			this.rbAllLayouts.TabIndex = 0;
			this.rbAllLayouts.TabStop = true;
			this.rbAllLayouts.Text = "";
			this.rbAllLayouts.UseVisualStyleBackColor = true;
			this.rbAllLayouts.CheckedChanged += new EventHandler( this.Options_CheckedChanged );
			//
			// tabLayouts
			//
			this.tabLayouts.Controls.Add( this.grpbLayouts );
			this.tabLayouts.Location = new Point( 4, 22 );
			this.tabLayouts.Name = "";
			this.tabLayouts.Padding = new Padding( 3 );
			this.tabLayouts.Size = new Size( 472, 434 );
			this.tabLayouts.TabIndex = 1;
			this.tabLayouts.Text = "";
			this.tabLayouts.UseVisualStyleBackColor = true;
			//
			// grpbLayouts
			//
			this.grpbLayouts.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.grpbLayouts.Controls.Add( this.colGridView );
			this.grpbLayouts.Controls.Add( this.btnColAddLayout );
			this.grpbLayouts.Controls.Add( this.btnColRemove );
			this.grpbLayouts.Location = new Point( 6, 8 );
			this.grpbLayouts.Name = "";
			this.grpbLayouts.Size = new Size( 460, 420 );
			this.grpbLayouts.TabIndex = 0;
			this.grpbLayouts.TabStop = false;
			this.grpbLayouts.Text = "";
			//
			// colGridView
			//
			this.colGridView.AllowUserToAddRows = false;
			this.colGridView.AllowUserToDeleteRows = false;
			this.colGridView.AllowUserToResizeColumns = false;
			this.colGridView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.colGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.colGridView.Columns.AddRange( new DataGridViewColumn[] {
				this.colTitle,
				this.colCheckBoxColumn,
				this.colTemplate,
				this.colComponent,
				this.colGresButtons } );
			this.colGridView.Location = new Point( 6, 57 );
			this.colGridView.Name = "";
			this.colGridView.RowHeadersVisible = false;
			this.colGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.colGridView.Size = new Size( 448, 357 );
			this.colGridView.TabIndex = 2;
			this.colGridView.CellClick += new DataGridViewCellEventHandler( this.ColGridView_CellClick );
			this.colGridView.CellPainting += new DataGridViewCellPaintingEventHandler( this.ColGridView_CellPainting );
			//
			// colTitle
			//
			this.colTitle.HeaderText = "";
			this.colTitle.Name = "";
			this.colTitle.ReadOnly = true;
			this.colTitle.SortMode = DataGridViewColumnSortMode.NotSortable;
			this.colTitle.Visible = false;
			//
			// colCheckBoxColumn
			//
			this.colCheckBoxColumn.HeaderText = "";
			this.colCheckBoxColumn.Name = "";
			this.colCheckBoxColumn.Width = 50;
			//
			// colTemplate
			//
			this.colTemplate.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			this.colTemplate.HeaderText = "";
			this.colTemplate.Name = "";
			this.colTemplate.ReadOnly = true;
			this.colTemplate.SortMode = DataGridViewColumnSortMode.NotSortable;
			//
			// colComponent
			//
			this.colComponent.HeaderText = "";
			this.colComponent.Name = "";
			this.colComponent.ReadOnly = true;
			this.colComponent.Visible = false;
			//
			// colGresButtons
			//
			this.colGresButtons.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			this.colGresButtons.HeaderText = "";
			this.colGresButtons.Name = "";
			this.colGresButtons.Resizable = DataGridViewTriState.False;
			this.colGresButtons.Width = 50;
			//
			// btnColAddLayout
			//
			this.btnColAddLayout.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnColAddLayout.BackgroundImage = (Image)resources.GetObject( "" );
			this.btnColAddLayout.BackgroundImageLayout = ImageLayout.Center;
			this.btnColAddLayout.Location = new Point( 396, 19 );
			this.btnColAddLayout.Name = "";
			this.btnColAddLayout.Size = new Size( 28, 23 );
			this.btnColAddLayout.TabIndex = 0;
			this.toolTip.SetToolTip( this.btnColAddLayout, "" );
			this.btnColAddLayout.UseVisualStyleBackColor = true;
			this.btnColAddLayout.Click += new EventHandler( this.LayoutGridButtons_Click );
			//
			// btnColRemove
			//
			this.btnColRemove.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnColRemove.BackgroundImage = (Image)resources.GetObject( "" );
			this.btnColRemove.BackgroundImageLayout = ImageLayout.Center;
			this.btnColRemove.Location = new Point( 426, 19 );
			this.btnColRemove.Name = "";
			this.btnColRemove.Size = new Size( 28, 23 );
			this.btnColRemove.TabIndex = 1;
			this.toolTip.SetToolTip( this.btnColRemove, "" );
			this.btnColRemove.UseVisualStyleBackColor = true;
			this.btnColRemove.Click += new EventHandler( this.LayoutGridButtons_Click );
			//
			// tabLots
			//
			this.tabLots.Controls.Add( this.ckbUseLots );
			this.tabLots.Controls.Add( this.pnlLots );
			this.tabLots.Controls.Add( this.cmbLotSource );
			this.tabLots.Controls.Add( this.btnPickLotSource );
			this.tabLots.Controls.Add( this.lblLotSource );
			this.tabLots.Location = new Point( 4, 22 );
			this.tabLots.Name = "";
			this.tabLots.Padding = new Padding( 3 );
			this.tabLots.Size = new Size( 472, 434 );
			this.tabLots.TabIndex = 3;
			this.tabLots.Text = "";
			this.tabLots.UseVisualStyleBackColor = true;
			//
			// ckbUseLots
			//
			this.ckbUseLots.AutoSize = true;
			this.ckbUseLots.Checked = true;
			this.ckbUseLots.CheckState = CheckState.Checked;
			this.ckbUseLots.Location = new Point( 22, 61 );
			this.ckbUseLots.Name = "";
			this.ckbUseLots.Size = new Size( 136, 17 );
			this.ckbUseLots.TabIndex = 27;
			this.ckbUseLots.Text = "";
			this.ckbUseLots.UseVisualStyleBackColor = true;
			this.ckbUseLots.CheckedChanged += new EventHandler( this.Options_CheckedChanged );
			//
			// pnlLots
			//
			this.pnlLots.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.pnlLots.Controls.Add( this.btnLotApply );
			this.pnlLots.Controls.Add( this.cmbLotStyle );
			this.pnlLots.Controls.Add( this.btnPickLotStyle );
			this.pnlLots.Controls.Add( this.lblLotStyle );
			this.pnlLots.Controls.Add( this.ckbLabelLots );
			this.pnlLots.Controls.Add( this.ckbNumberLots );
			this.pnlLots.Controls.Add( this.ckbMultipleLotsVisible );
			this.pnlLots.Controls.Add( this.pnlLotViews );
			this.pnlLots.Controls.Add( this.cmbLotSite );
			this.pnlLots.Controls.Add( this.lblLotOption1 );
			this.pnlLots.Controls.Add( this.cmbLotOption4 );
			this.pnlLots.Controls.Add( this.cmbLotOption3 );
			this.pnlLots.Controls.Add( this.lblLotOption2 );
			this.pnlLots.Controls.Add( this.lblLotOption4 );
			this.pnlLots.Controls.Add( this.cmbLotOption2 );
			this.pnlLots.Controls.Add( this.lblLotOption3 );
			this.pnlLots.Controls.Add( this.cmbLotOption1 );
			this.pnlLots.Controls.Add( this.btnPickLotSite );
			this.pnlLots.Location = new Point( 8, 84 );
			this.pnlLots.Name = "";
			this.pnlLots.Size = new Size( 453, 344 );
			this.pnlLots.TabIndex = 28;
			//
			// btnLotApply
			//
			this.btnLotApply.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnLotApply.Location = new Point( 359, 168 );
			this.btnLotApply.Name = "";
			this.btnLotApply.Size = new Size( 91, 23 );
			this.btnLotApply.TabIndex = 43;
			this.btnLotApply.Text = "";
			this.btnLotApply.UseVisualStyleBackColor = true;
			this.btnLotApply.Click += new EventHandler( this.BtnLotApply_Click );
			//
			// cmbLotStyle
			//
			this.cmbLotStyle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.cmbLotStyle.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbLotStyle.FormattingEnabled = true;
			this.cmbLotStyle.Location = new Point( 57, 169 );
			this.cmbLotStyle.Name = "";
			this.cmbLotStyle.Size = new Size( 259, 21 );
			this.cmbLotStyle.Sorted = true;
			this.cmbLotStyle.TabIndex = 41;
			//
			// btnPickLotStyle
			//
			this.btnPickLotStyle.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnPickLotStyle.BackgroundImageLayout = ImageLayout.Center;
			this.btnPickLotStyle.Image = Properties.Resources.SelectObject;
			this.btnPickLotStyle.Location = new Point( 324, 168 );
			this.btnPickLotStyle.Name = "";
			this.btnPickLotStyle.Size = new Size( 28, 23 );
			this.btnPickLotStyle.TabIndex = 42;
			this.toolTip.SetToolTip( this.btnPickLotStyle, "" );
			this.btnPickLotStyle.UseVisualStyleBackColor = true;
			this.btnPickLotStyle.Click += new EventHandler( this.BtnPickLotStyle_Click );
			//
			// lblLotStyle
			//
			this.lblLotStyle.AutoSize = true;
			this.lblLotStyle.Location = new Point( 12, 172 );
			this.lblLotStyle.Name = "";
			this.lblLotStyle.Size = new Size( 36, 13 );
			this.lblLotStyle.TabIndex = 40;
			this.lblLotStyle.Text = "";
			//
			// ckbLabelLots
			//
			this.ckbLabelLots.AutoSize = true;
			this.ckbLabelLots.Location = new Point( 222, 145 );
			this.ckbLabelLots.Name = "";
			this.ckbLabelLots.Size = new Size( 144, 17 );
			this.ckbLabelLots.TabIndex = 38;
			this.ckbLabelLots.Text = "";
			this.ckbLabelLots.UseVisualStyleBackColor = true;
			//
			// ckbNumberLots
			//
			this.ckbNumberLots.AutoSize = true;
			this.ckbNumberLots.Location = new Point( 15, 145 );
			this.ckbNumberLots.Name = "";
			this.ckbNumberLots.Size = new Size( 158, 17 );
			this.ckbNumberLots.TabIndex = 39;
			this.ckbNumberLots.Text = "";
			this.ckbNumberLots.UseVisualStyleBackColor = true;
			//
			// ckbMultipleLotsVisible
			//
			this.ckbMultipleLotsVisible.AutoSize = true;
			this.ckbMultipleLotsVisible.Location = new Point( 13, 198 );
			this.ckbMultipleLotsVisible.Name = "";
			this.ckbMultipleLotsVisible.Size = new Size( 168, 17 );
			this.ckbMultipleLotsVisible.TabIndex = 29;
			this.ckbMultipleLotsVisible.Text = "";
			this.ckbMultipleLotsVisible.UseVisualStyleBackColor = true;
			this.ckbMultipleLotsVisible.CheckedChanged += new EventHandler( this.Options_CheckedChanged );
			//
			// pnlLotViews
			//
			this.pnlLotViews.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.pnlLotViews.Controls.Add( this.lblLotViews );
			this.pnlLotViews.Controls.Add( this.splLotViews );
			this.pnlLotViews.Controls.Add( this.txtLotPrefix );
			this.pnlLotViews.Controls.Add( this.lblLotPrefix );
			this.pnlLotViews.Controls.Add( this.lblLotViewsHint );
			this.pnlLotViews.Location = new Point( 3, 221 );
			this.pnlLotViews.Name = "";
			this.pnlLotViews.Size = new Size( 447, 121 );
			this.pnlLotViews.TabIndex = 30;
			//
			// lblLotViews
			//
			this.lblLotViews.AutoSize = true;
			this.lblLotViews.Location = new Point( 122, 30 );
			this.lblLotViews.Name = "";
			this.lblLotViews.Size = new Size( 197, 13 );
			this.lblLotViews.TabIndex = 20;
			this.lblLotViews.Text = "";
			//
			// splLotViews
			//
			this.splLotViews.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.splLotViews.Location = new Point( 117, 46 );
			this.splLotViews.Name = "";
			//
			// splLotViews.Panel1
			//
			this.splLotViews.Panel1.Controls.Add( this.lblAvailable );
			this.splLotViews.Panel1.Controls.Add( this.clbAvailable );
			this.splLotViews.Panel1.Controls.Add( this.btnAvailableAll );
			this.splLotViews.Panel1.Controls.Add( this.btnAvailableNone );
			this.splLotViews.Panel1MinSize = 150;
			//
			// splLotViews.Panel2
			//
			this.splLotViews.Panel2.Controls.Add( this.lblSelected );
			this.splLotViews.Panel2.Controls.Add( this.clbSelected );
			this.splLotViews.Panel2.Controls.Add( this.btnSelectedAll );
			this.splLotViews.Panel2.Controls.Add( this.btnSelectedNone );
			this.splLotViews.Panel2MinSize = 150;
			this.splLotViews.Size = new Size( 327, 75 );
			this.splLotViews.SplitterDistance = 155;
			this.splLotViews.TabIndex = 19;
			//
			// lblAvailable
			//
			this.lblAvailable.AutoSize = true;
			this.lblAvailable.Location = new Point( 7, 4 );
			this.lblAvailable.Name = "";
			this.lblAvailable.Size = new Size( 44, 13 );
			this.lblAvailable.TabIndex = 17;
			this.lblAvailable.Text = "";
			//
			// clbAvailable
			//
			this.clbAvailable.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.clbAvailable.FormattingEnabled = true;
			this.clbAvailable.Location = new Point( 0, 24 );
			this.clbAvailable.Name = "";
			this.clbAvailable.Size = new Size( 152, 49 );
			this.clbAvailable.TabIndex = 3;
			//
			// btnAvailableAll
			//
			this.btnAvailableAll.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnAvailableAll.BackgroundImage = (Image)resources.GetObject( "" );
			this.btnAvailableAll.BackgroundImageLayout = ImageLayout.Center;
			this.btnAvailableAll.Location = new Point( 124, 0 );
			this.btnAvailableAll.Name = "";
			this.btnAvailableAll.Size = new Size( 28, 23 );
			this.btnAvailableAll.TabIndex = 1;
			this.toolTip.SetToolTip( this.btnAvailableAll, "" );
			this.btnAvailableAll.UseVisualStyleBackColor = true;
			this.btnAvailableAll.Click += new EventHandler( this.BtnAvailableAll_Click );
			//
			// btnAvailableNone
			//
			this.btnAvailableNone.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnAvailableNone.BackgroundImage = (Image)resources.GetObject( "" );
			this.btnAvailableNone.BackgroundImageLayout = ImageLayout.Center;
			this.btnAvailableNone.Location = new Point( 92, 0 );
			this.btnAvailableNone.Name = "";
			this.btnAvailableNone.Size = new Size( 28, 23 );
			this.btnAvailableNone.TabIndex = 0;
			this.toolTip.SetToolTip( this.btnAvailableNone, "" );
			this.btnAvailableNone.UseVisualStyleBackColor = true;
			this.btnAvailableNone.Click += new EventHandler( this.BtnAvailableNone_Click );
			//
			// lblSelected
			//
			this.lblSelected.AutoSize = true;
			this.lblSelected.Location = new Point( 5, 5 );
			this.lblSelected.Name = "";
			this.lblSelected.Size = new Size( 55, 13 );
			this.lblSelected.TabIndex = 17;
			this.lblSelected.Text = "";
			//
			// clbSelected
			//
			this.clbSelected.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.clbSelected.FormattingEnabled = true;
			this.clbSelected.Location = new Point( 3, 24 );
			this.clbSelected.Name = "";
			this.clbSelected.Size = new Size( 162, 49 );
			this.clbSelected.TabIndex = 5;
			//
			// btnSelectedAll
			//
			this.btnSelectedAll.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnSelectedAll.BackgroundImage = (Image)resources.GetObject( "" );
			this.btnSelectedAll.BackgroundImageLayout = ImageLayout.Center;
			this.btnSelectedAll.Location = new Point( 137, 0 );
			this.btnSelectedAll.Name = "";
			this.btnSelectedAll.Size = new Size( 28, 23 );
			this.btnSelectedAll.TabIndex = 1;
			this.toolTip.SetToolTip( this.btnSelectedAll, "" );
			this.btnSelectedAll.UseVisualStyleBackColor = true;
			this.btnSelectedAll.Click += new EventHandler( this.BtnSelectedAll_Click );
			//
			// btnSelectedNone
			//
			this.btnSelectedNone.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnSelectedNone.BackgroundImage = (Image)resources.GetObject( "" );
			this.btnSelectedNone.BackgroundImageLayout = ImageLayout.Center;
			this.btnSelectedNone.Location = new Point( 105, 0 );
			this.btnSelectedNone.Name = "";
			this.btnSelectedNone.Size = new Size( 28, 23 );
			this.btnSelectedNone.TabIndex = 0;
			this.toolTip.SetToolTip( this.btnSelectedNone, "" );
			this.btnSelectedNone.UseVisualStyleBackColor = true;
			this.btnSelectedNone.Click += new EventHandler( this.BtnSelectedNone_Click );
			//
			// txtLotPrefix
			//
			this.txtLotPrefix.Location = new Point( 125, 7 );
			this.txtLotPrefix.Name = "";
			this.txtLotPrefix.Size = new Size( 75, 20 );
			this.txtLotPrefix.TabIndex = 6;
			//
			// lblLotPrefix
			//
			this.lblLotPrefix.AutoSize = true;
			this.lblLotPrefix.Location = new Point( 21, 10 );
			this.lblLotPrefix.Name = "";
			this.lblLotPrefix.Size = new Size( 88, 13 );
			this.lblLotPrefix.TabIndex = 17;
			this.lblLotPrefix.Text = "";
			//
			// lblLotViewsHint
			//
			this.lblLotViewsHint.Location = new Point( 25, 49 );
			this.lblLotViewsHint.Name = "";
			this.lblLotViewsHint.Size = new Size( 86, 74 );
			this.lblLotViewsHint.TabIndex = 17;
			this.lblLotViewsHint.Text = "";
			//
			// cmbLotSite
			//
			this.cmbLotSite.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.cmbLotSite.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbLotSite.FormattingEnabled = true;
			this.cmbLotSite.Location = new Point( 9, 5 );
			this.cmbLotSite.Name = "";
			this.cmbLotSite.Size = new Size( 407, 21 );
			this.cmbLotSite.Sorted = true;
			this.cmbLotSite.TabIndex = 0;
			this.cmbLotSite.SelectedIndexChanged += new EventHandler( this.CmbLotSite_SelectedIndexChanged );
			//
			// lblLotOption1
			//
			this.lblLotOption1.AutoSize = true;
			this.lblLotOption1.Location = new Point( 31, 35 );
			this.lblLotOption1.Name = "";
			this.lblLotOption1.Size = new Size( 43, 13 );
			this.lblLotOption1.TabIndex = 28;
			this.lblLotOption1.Text = "";
			//
			// cmbLotOption4
			//
			this.cmbLotOption4.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.cmbLotOption4.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbLotOption4.FormattingEnabled = true;
			this.cmbLotOption4.Location = new Point( 211, 113 );
			this.cmbLotOption4.Name = "";
			this.cmbLotOption4.Size = new Size( 239, 21 );
			this.cmbLotOption4.Sorted = true;
			this.cmbLotOption4.TabIndex = 5;
			//
			// cmbLotOption3
			//
			this.cmbLotOption3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.cmbLotOption3.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbLotOption3.FormattingEnabled = true;
			this.cmbLotOption3.Location = new Point( 211, 86 );
			this.cmbLotOption3.Name = "";
			this.cmbLotOption3.Size = new Size( 239, 21 );
			this.cmbLotOption3.Sorted = true;
			this.cmbLotOption3.TabIndex = 4;
			//
			// lblLotOption2
			//
			this.lblLotOption2.AutoSize = true;
			this.lblLotOption2.Location = new Point( 31, 62 );
			this.lblLotOption2.Name = "";
			this.lblLotOption2.Size = new Size( 114, 13 );
			this.lblLotOption2.TabIndex = 28;
			this.lblLotOption2.Text = "";
			//
			// lblLotOption4
			//
			this.lblLotOption4.AutoSize = true;
			this.lblLotOption4.Location = new Point( 30, 116 );
			this.lblLotOption4.Name = "";
			this.lblLotOption4.Size = new Size( 54, 13 );
			this.lblLotOption4.TabIndex = 28;
			this.lblLotOption4.Text = "";
			//
			// cmbLotOption2
			//
			this.cmbLotOption2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.cmbLotOption2.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbLotOption2.FormattingEnabled = true;
			this.cmbLotOption2.Location = new Point( 211, 59 );
			this.cmbLotOption2.Name = "";
			this.cmbLotOption2.Size = new Size( 239, 21 );
			this.cmbLotOption2.Sorted = true;
			this.cmbLotOption2.TabIndex = 3;
			//
			// lblLotOption3
			//
			this.lblLotOption3.AutoSize = true;
			this.lblLotOption3.Location = new Point( 30, 89 );
			this.lblLotOption3.Name = "";
			this.lblLotOption3.Size = new Size( 123, 13 );
			this.lblLotOption3.TabIndex = 28;
			this.lblLotOption3.Text = "";
			//
			// cmbLotOption1
			//
			this.cmbLotOption1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.cmbLotOption1.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbLotOption1.FormattingEnabled = true;
			this.cmbLotOption1.Location = new Point( 211, 32 );
			this.cmbLotOption1.Name = "";
			this.cmbLotOption1.Size = new Size( 239, 21 );
			this.cmbLotOption1.Sorted = true;
			this.cmbLotOption1.TabIndex = 2;
			//
			// btnPickLotSite
			//
			this.btnPickLotSite.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnPickLotSite.BackgroundImageLayout = ImageLayout.Center;
			this.btnPickLotSite.Image = Properties.Resources.SelectObject;
			this.btnPickLotSite.Location = new Point( 422, 4 );
			this.btnPickLotSite.Name = "";
			this.btnPickLotSite.Size = new Size( 28, 23 );
			this.btnPickLotSite.TabIndex = 1;
			this.toolTip.SetToolTip( this.btnPickLotSite, "" );
			this.btnPickLotSite.UseVisualStyleBackColor = true;
			this.btnPickLotSite.Click += new EventHandler( this.BtnPickLotSite_Click );
			//
			// cmbLotSource
			//
			this.cmbLotSource.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.cmbLotSource.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbLotSource.FormattingEnabled = true;
			this.cmbLotSource.Location = new Point( 17, 28 );
			this.cmbLotSource.Name = "";
			this.cmbLotSource.Size = new Size( 407, 21 );
			this.cmbLotSource.Sorted = true;
			this.cmbLotSource.TabIndex = 25;
			//
			// btnPickLotSource
			//
			this.btnPickLotSource.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnPickLotSource.BackgroundImageLayout = ImageLayout.Center;
			this.btnPickLotSource.Image = Properties.Resources.SelectObject;
			this.btnPickLotSource.Location = new Point( 430, 28 );
			this.btnPickLotSource.Name = "";
			this.btnPickLotSource.Size = new Size( 28, 23 );
			this.btnPickLotSource.TabIndex = 26;
			this.toolTip.SetToolTip( this.btnPickLotSource, "" );
			this.btnPickLotSource.UseVisualStyleBackColor = true;
			this.btnPickLotSource.Click += new EventHandler( this.BtnPickLotSource_Click );
			//
			// lblLotSource
			//
			this.lblLotSource.AutoSize = true;
			this.lblLotSource.Location = new Point( 23, 12 );
			this.lblLotSource.Name = "";
			this.lblLotSource.Size = new Size( 96, 13 );
			this.lblLotSource.TabIndex = 29;
			this.lblLotSource.Text = "";
			//
			// tabOutput
			//
			this.tabOutput.Controls.Add( this.grpbNaming );
			this.tabOutput.Controls.Add( this.grpbOutputFile );
			this.tabOutput.Controls.Add( this.grpbLayout );
			this.tabOutput.Location = new Point( 4, 22 );
			this.tabOutput.Name = "";
			this.tabOutput.Padding = new Padding( 3 );
			this.tabOutput.Size = new Size( 472, 434 );
			this.tabOutput.TabIndex = 2;
			this.tabOutput.Text = "";
			this.tabOutput.UseVisualStyleBackColor = true;
			//
			// grpbNaming
			//
			this.grpbNaming.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.grpbNaming.Controls.Add( this.txtNamePrefix );
			this.grpbNaming.Location = new Point( 10, 149 );
			this.grpbNaming.Name = "";
			this.grpbNaming.Size = new Size( 456, 58 );
			this.grpbNaming.TabIndex = 2;
			this.grpbNaming.TabStop = false;
			this.grpbNaming.Text = "";
			//
			// txtNamePrefix
			//
			this.txtNamePrefix.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.txtNamePrefix.Location = new Point( 162, 23 );
			this.txtNamePrefix.Name = "";
			this.txtNamePrefix.Size = new Size( 244, 20 );
			this.txtNamePrefix.TabIndex = 2;
			//
			// grpbOutputFile
			//
			this.grpbOutputFile.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.grpbOutputFile.Controls.Add( this.rbNewFile );
			this.grpbOutputFile.Controls.Add( this.rbExistingFile );
			this.grpbOutputFile.Controls.Add( this.txtOutputFolder );
			this.grpbOutputFile.Controls.Add( this.btnBrowseOutputFolder );
			this.grpbOutputFile.Controls.Add( this.btnBrowseOutputFile );
			this.grpbOutputFile.Controls.Add( this.lblOutputFile );
			this.grpbOutputFile.Controls.Add( this.lblOutputFolder );
			this.grpbOutputFile.Controls.Add( this.lblOutputNote );
			this.grpbOutputFile.Controls.Add( this.lblOutputNoteTitle );
			this.grpbOutputFile.Location = new Point( 10, 209 );
			this.grpbOutputFile.Name = "";
			this.grpbOutputFile.Size = new Size( 456, 219 );
			this.grpbOutputFile.TabIndex = 1;
			this.grpbOutputFile.TabStop = false;
			this.grpbOutputFile.Text = "";
			//
			// rbNewFile
			//
			this.rbNewFile.AutoSize = true;
			this.rbNewFile.Checked = true;
			this.rbNewFile.Location = new Point( 143, 21 );
			this.rbNewFile.Name = "";
			this.rbNewFile.Size = new Size( 114, 17 );
			this.rbNewFile.TabIndex = 26;
			this.rbNewFile.TabStop = true;
			this.rbNewFile.Text = "";
			this.rbNewFile.UseVisualStyleBackColor = true;
			this.rbNewFile.CheckedChanged += new EventHandler( this.RbNewFile_CheckedChanged );
			//
			// rbExistingFile
			//
			this.rbExistingFile.AutoSize = true;
			this.rbExistingFile.Location = new Point( 23, 21 );
			this.rbExistingFile.Name = "";
			this.rbExistingFile.Size = new Size( 101, 17 );
			this.rbExistingFile.TabIndex = 25;
			this.rbExistingFile.Text = "";
			this.rbExistingFile.UseVisualStyleBackColor = true;
			//
			// txtOutputFolder
			//
			this.txtOutputFolder.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.txtOutputFolder.Location = new Point( 21, 70 );
			this.txtOutputFolder.Name = "";
			this.txtOutputFolder.Size = new Size( 385, 20 );
			this.txtOutputFolder.TabIndex = 0;
			//
			// btnBrowseOutputFolder
			//
			this.btnBrowseOutputFolder.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnBrowseOutputFolder.BackgroundImageLayout = ImageLayout.Center;
			this.btnBrowseOutputFolder.Location = new Point( 412, 68 );
			this.btnBrowseOutputFolder.Name = "";
			this.btnBrowseOutputFolder.Size = new Size( 28, 23 );
			this.btnBrowseOutputFolder.TabIndex = 1;
			this.btnBrowseOutputFolder.Text = "";
			this.btnBrowseOutputFolder.UseVisualStyleBackColor = true;
			this.btnBrowseOutputFolder.Click += new EventHandler( this.BtnBrowseOutputFolder_Click );
			//
			// btnBrowseOutputFile
			//
			this.btnBrowseOutputFile.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnBrowseOutputFile.BackgroundImageLayout = ImageLayout.Center;
			this.btnBrowseOutputFile.Location = new Point( 412, 102 );
			this.btnBrowseOutputFile.Name = "";
			this.btnBrowseOutputFile.Size = new Size( 28, 23 );
			this.btnBrowseOutputFile.TabIndex = 3;
			this.btnBrowseOutputFile.Text = "";
			this.btnBrowseOutputFile.UseVisualStyleBackColor = true;
			this.btnBrowseOutputFile.Click += new EventHandler( this.BtnBrowseOutputFile_Click );
			//
			// lblOutputFile
			//
			this.lblOutputFile.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.lblOutputFile.AutoEllipsis = true;
			this.lblOutputFile.BorderStyle = BorderStyle.FixedSingle;
			this.lblOutputFile.Location = new Point( 21, 102 );
			this.lblOutputFile.Name = "";
			this.lblOutputFile.Size = new Size( 385, 23 );
			this.lblOutputFile.TabIndex = 2;
			this.lblOutputFile.Text = "";
			this.lblOutputFile.TextAlign = ContentAlignment.MiddleCenter;
			//
			// lblOutputFolder
			//
			this.lblOutputFolder.AutoSize = true;
			this.lblOutputFolder.Location = new Point( 18, 50 );
			this.lblOutputFolder.Name = "";
			this.lblOutputFolder.Size = new Size( 152, 13 );
			this.lblOutputFolder.TabIndex = 24;
			this.lblOutputFolder.Text = "";
			//
			// lblOutputNote
			//
			this.lblOutputNote.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.lblOutputNote.AutoEllipsis = true;
			this.lblOutputNote.Location = new Point( 50, 156 );
			this.lblOutputNote.Name = "";
			this.lblOutputNote.Size = new Size( 370, 53 );
			this.lblOutputNote.TabIndex = 24;
			this.lblOutputNote.Text = "";
			//
			// lblOutputNoteTitle
			//
			this.lblOutputNoteTitle.AutoSize = true;
			this.lblOutputNoteTitle.Location = new Point( 36, 138 );
			this.lblOutputNoteTitle.Name = "";
			this.lblOutputNoteTitle.Size = new Size( 122, 13 );
			this.lblOutputNoteTitle.TabIndex = 24;
			this.lblOutputNoteTitle.Text = "";
			//
			// grpbLayout
			//
			this.grpbLayout.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.grpbLayout.Controls.Add( this.txtPageSetupFile );
			this.grpbLayout.Controls.Add( this.btnBrowsePageSetup );
			this.grpbLayout.Controls.Add( this.nudStartNumber );
			this.grpbLayout.Controls.Add( this.cmbLayoutTemplate );
			this.grpbLayout.Controls.Add( this.lblPageSetup );
			this.grpbLayout.Controls.Add( this.lblStartNumber );
			this.grpbLayout.Controls.Add( this.lblLayoutTemplate );
			this.grpbLayout.Location = new Point( 10, 9 );
			this.grpbLayout.Name = "";
			this.grpbLayout.Size = new Size( 456, 139 );
			this.grpbLayout.TabIndex = 0;
			this.grpbLayout.TabStop = false;
			this.grpbLayout.Text = "";
			//
			// txtPageSetupFile
			//
			this.txtPageSetupFile.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.txtPageSetupFile.Location = new Point( 162, 109 );
			this.txtPageSetupFile.Name = "";
			this.txtPageSetupFile.Size = new Size( 244, 20 );
			this.txtPageSetupFile.TabIndex = 2;
			//
			// btnBrowsePageSetup
			//
			this.btnBrowsePageSetup.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnBrowsePageSetup.BackgroundImageLayout = ImageLayout.Center;
			this.btnBrowsePageSetup.Location = new Point( 412, 107 );
			this.btnBrowsePageSetup.Name = "";
			this.btnBrowsePageSetup.Size = new Size( 28, 23 );
			this.btnBrowsePageSetup.TabIndex = 3;
			this.btnBrowsePageSetup.Text = "";
			this.btnBrowsePageSetup.UseVisualStyleBackColor = true;
			this.btnBrowsePageSetup.Click += new EventHandler( this.BtnBrowsePageSetup_Click );
			//
			// nudStartNumber
			//
			this.nudStartNumber.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.nudStartNumber.Location = new Point( 200, 79 );
			this.nudStartNumber.Maximum = new decimal( new int[] { 255, 0, 0, 0 } );
			this.nudStartNumber.Minimum = new decimal( new int[] { 1, 0, 0, 0 } );
			this.nudStartNumber.Name = "";
			this.nudStartNumber.Size = new Size( 206, 20 );
			this.nudStartNumber.TabIndex = 1;
			this.nudStartNumber.Value = new decimal( new int[] { 1, 0, 0, 0 } );
			//
			// cmbLayoutTemplate
			//
			this.cmbLayoutTemplate.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.cmbLayoutTemplate.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbLayoutTemplate.FormattingEnabled = true;
			this.cmbLayoutTemplate.Location = new Point( 21, 46 );
			this.cmbLayoutTemplate.Name = "";
			this.cmbLayoutTemplate.Size = new Size( 385, 21 );
			this.cmbLayoutTemplate.Sorted = true;
			this.cmbLayoutTemplate.TabIndex = 0;
			//
			// lblPageSetup
			//
			this.lblPageSetup.AutoSize = true;
			this.lblPageSetup.Location = new Point( 36, 112 );
			this.lblPageSetup.Name = "";
			this.lblPageSetup.Size = new Size( 120, 13 );
			this.lblPageSetup.TabIndex = 24;
			this.lblPageSetup.Text = "";
			//
			// lblStartNumber
			//
			this.lblStartNumber.AutoSize = true;
			this.lblStartNumber.Location = new Point( 36, 81 );
			this.lblStartNumber.Name = "";
			this.lblStartNumber.Size = new Size( 107, 13 );
			this.lblStartNumber.TabIndex = 24;
			this.lblStartNumber.Text = "";
			//
			// lblLayoutTemplate
			//
			this.lblLayoutTemplate.AutoSize = true;
			this.lblLayoutTemplate.Location = new Point( 18, 24 );
			this.lblLayoutTemplate.Name = "";
			this.lblLayoutTemplate.Size = new Size( 99, 13 );
			this.lblLayoutTemplate.TabIndex = 25;
			this.lblLayoutTemplate.Text = "";
			//
			// CreateLayoutsForm
			//
			this.AutoScaleDimensions = new SizeF( 6F, 13F );
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.btnClose;
			this.ClientSize = new Size( 504, 561 );
			this.Controls.Add( this.wzCreateLayouts );
			this.Controls.Add( this.btnClose );
			this.Controls.Add( this.btnNext );
			this.Controls.Add( this.btnBack );
			this.Controls.Add( this.toolStrip );
			this.Controls.Add( this.statusStrip );
			this.Icon = (Icon)resources.GetObject( "" );
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new Size( 520, 600 );
			this.Name = "";
			this.Text = "";
			this.FormClosing += new FormClosingEventHandler( this.CreateLayoutsForm_FormClosing );
			this.FormClosed += new FormClosedEventHandler( this.CreateLayoutsForm_FormClosed );
			this.Shown += new EventHandler( this.CreateLayoutsForm_Shown );
			this.toolStrip.ResumeLayout( false );
			this.toolStrip.PerformLayout();
			this.statusStrip.ResumeLayout( false );
			this.statusStrip.PerformLayout();
			this.wzCreateLayouts.ResumeLayout( false );
			this.tabSetup.ResumeLayout( false );
			this.grpbSources.ResumeLayout( false );
			this.grpbSources.PerformLayout();
			this.grpbSheetViewCreationType.ResumeLayout( false );
			this.grpbSheetViewCreationType.PerformLayout();
			this.tabLayouts.ResumeLayout( false );
			this.grpbLayouts.ResumeLayout( false );
			( (ISupportInitialize)this.colGridView ).EndInit();
			this.tabLots.ResumeLayout( false );
			this.tabLots.PerformLayout();
			this.pnlLots.ResumeLayout( false );
			this.pnlLots.PerformLayout();
			this.pnlLotViews.ResumeLayout( false );
			this.pnlLotViews.PerformLayout();
			this.splLotViews.Panel1.ResumeLayout( false );
			this.splLotViews.Panel1.PerformLayout();
			this.splLotViews.Panel2.ResumeLayout( false );
			this.splLotViews.Panel2.PerformLayout();
			( (ISupportInitialize)this.splLotViews ).EndInit();
			this.splLotViews.ResumeLayout( false );
			this.tabOutput.ResumeLayout( false );
			this.grpbNaming.ResumeLayout( false );
			this.grpbNaming.PerformLayout();
			this.grpbOutputFile.ResumeLayout( false );
			this.grpbOutputFile.PerformLayout();
			this.grpbLayout.ResumeLayout( false );
			this.grpbLayout.PerformLayout();
			( (ISupportInitialize)this.nudStartNumber ).EndInit();
			this.ResumeLayout( false );
			this.PerformLayout();
		}
	}
}
