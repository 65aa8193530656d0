using System.Runtime.CompilerServices;

namespace TELBEZO.RET.InvisibilityAdvisor
{
  internal partial class MainForm
  {
    private System.ComponentModel.IContainer components = null;

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
      this.toolStrip = new System.Windows.Forms.ToolStrip();
      this.tsDropDownMenu = new System.Windows.Forms.ToolStripDropDownButton();
      this.miRefresh = new System.Windows.Forms.ToolStripMenuItem();
      this.miReserved1 = new System.Windows.Forms.ToolStripMenuItem();
      this.miReserved2 = new System.Windows.Forms.ToolStripMenuItem();
      this.miReserved3 = new System.Windows.Forms.ToolStripMenuItem();
      this.miReserved4 = new System.Windows.Forms.ToolStripMenuItem();
      this.miReserved5 = new System.Windows.Forms.ToolStripMenuItem();
      this.tsMenuSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.miReserved6 = new System.Windows.Forms.ToolStripMenuItem();
      this.miReserved7 = new System.Windows.Forms.ToolStripMenuItem();
      this.miReserved8 = new System.Windows.Forms.ToolStripMenuItem();
      this.tsMenuSeparator2 = new System.Windows.Forms.ToolStripSeparator();
      this.miSettings = new System.Windows.Forms.ToolStripMenuItem();
      this.tsMenuSeparator3 = new System.Windows.Forms.ToolStripSeparator();
      this.miHelp = new System.Windows.Forms.ToolStripMenuItem();
      this.miHelpVideos = new System.Windows.Forms.ToolStripMenuItem();
      this.miAbout = new System.Windows.Forms.ToolStripMenuItem();
      this.miSupportRemote = new System.Windows.Forms.ToolStripMenuItem();
      this.miSupportPhone = new System.Windows.Forms.ToolStripMenuItem();
      this.miHelpAddinUpdateAvailableRevit = new System.Windows.Forms.ToolStripMenuItem();
      this.tsMenuSeparator4 = new System.Windows.Forms.ToolStripSeparator();
      this.miClose = new System.Windows.Forms.ToolStripMenuItem();
      this.tsbRefresh = new System.Windows.Forms.ToolStripButton();
      this.tsbReserved1 = new System.Windows.Forms.ToolStripButton();
      this.tsbReserved2 = new System.Windows.Forms.ToolStripButton();
      this.tsbReserved3 = new System.Windows.Forms.ToolStripButton();
      this.tsbReserved5 = new System.Windows.Forms.ToolStripButton();
      this.tsSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.tsbReserved6 = new System.Windows.Forms.ToolStripButton();
      this.tsbReserved7 = new System.Windows.Forms.ToolStripButton();
      this.tsbReserved8 = new System.Windows.Forms.ToolStripButton();
      this.tsSeparator2 = new System.Windows.Forms.ToolStripSeparator();
      this.tsbSettings = new System.Windows.Forms.ToolStripButton();
      this.tsSeparator3 = new System.Windows.Forms.ToolStripSeparator();
      this.tsbHelp = new System.Windows.Forms.ToolStripButton();
      this.tsbHelpVideos = new System.Windows.Forms.ToolStripButton();
      this.tsbAbout = new System.Windows.Forms.ToolStripButton();
      this.statusStrip = new System.Windows.Forms.StatusStrip();
      this.tsLabelStatus = new System.Windows.Forms.ToolStripStatusLabel();
      this.btnPickSingleElement = new System.Windows.Forms.Button();
      this.btnSelectByCrossingWindow = new System.Windows.Forms.Button();
      this.gbElement = new System.Windows.Forms.GroupBox();
      this.cbSelectedOnly = new System.Windows.Forms.CheckBox();
      this.btnResetFilter = new System.Windows.Forms.Button();
      this.tbTextFilter = new System.Windows.Forms.TextBox();
      this.tbTotalElements = new System.Windows.Forms.Label();
      this.lblFilter = new System.Windows.Forms.Label();
      this.lblInstructions = new System.Windows.Forms.Label();
      this.lblElementDescription = new System.Windows.Forms.Label();
      this.cbVisibleElements = new System.Windows.Forms.ComboBox();
      this.btnSelectById = new System.Windows.Forms.Button();
      this.gbView = new System.Windows.Forms.GroupBox();
      this.lblViewDescription = new System.Windows.Forms.Label();
      this.cbVisibleViews = new System.Windows.Forms.ComboBox();
      this.splitContainer = new System.Windows.Forms.SplitContainer();
      this.pnlBottom = new System.Windows.Forms.Panel();
      this.btnPerformTests = new System.Windows.Forms.Button();
      this.btnFindElement = new System.Windows.Forms.Button();
      this.HelpSupportEmailButton = new System.Windows.Forms.ToolStripButton();
      this.HelpSupportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStrip.SuspendLayout();
      this.statusStrip.SuspendLayout();
      this.gbElement.SuspendLayout();
      this.gbView.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
      this.splitContainer.Panel1.SuspendLayout();
      this.splitContainer.Panel2.SuspendLayout();
      this.splitContainer.SuspendLayout();
      this.pnlBottom.SuspendLayout();
      this.SuspendLayout();
      // 
      // toolStrip
      // 
      this.toolStrip.BackColor = System.Drawing.Color.White;
      this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.tsDropDownMenu,
        this.tsbRefresh,
        this.tsbReserved1,
        this.tsbReserved2,
        this.tsbReserved3,
        this.tsbReserved5,
        this.tsSeparator1,
        this.tsbReserved6,
        this.tsbReserved7,
        this.tsbReserved8,
        this.tsSeparator2,
        this.tsbSettings,
        this.tsSeparator3,
        this.tsbHelp,
        this.tsbHelpVideos,
        this.HelpSupportEmailButton,
        this.tsbAbout});
      this.toolStrip.Location = new System.Drawing.Point(0, 0);
      this.toolStrip.Name = "toolStrip";
      this.toolStrip.Padding = new System.Windows.Forms.Padding(0);
      this.toolStrip.Size = new System.Drawing.Size(584, 43);
      this.toolStrip.TabIndex = 11;
      this.toolStrip.Text = "toolStrip";
      // 
      // tsDropDownMenu
      // 
      this.tsDropDownMenu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsDropDownMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.miRefresh,
        this.miReserved1,
        this.miReserved2,
        this.miReserved3,
        this.miReserved4,
        this.miReserved5,
        this.tsMenuSeparator1,
        this.miReserved6,
        this.miReserved7,
        this.miReserved8,
        this.tsMenuSeparator2,
        this.miSettings,
        this.tsMenuSeparator3,
        this.miHelp,
        this.miHelpVideos,
        this.miSupportRemote,
        this.miSupportPhone,
        this.HelpSupportMenuItem,
        this.miAbout,
        this.miHelpAddinUpdateAvailableRevit,
        this.tsMenuSeparator4,
        this.miClose});
      this.tsDropDownMenu.Image = ((System.Drawing.Image)(resources.GetObject("tsDropDownMenu.Image")));
      this.tsDropDownMenu.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsDropDownMenu.ImageTransparentColor = System.Drawing.Color.Transparent;
      this.tsDropDownMenu.Name = "tsDropDownMenu";
      this.tsDropDownMenu.Padding = new System.Windows.Forms.Padding(2);
      this.tsDropDownMenu.Size = new System.Drawing.Size(49, 40);
      // 
      // miRefresh
      // 
      this.miRefresh.Image = ((System.Drawing.Image)(resources.GetObject("miRefresh.Image")));
      this.miRefresh.Name = "miRefresh";
      this.miRefresh.Size = new System.Drawing.Size(180, 22);
      this.miRefresh.Text = "Refresh";
      this.miRefresh.ToolTipText = "Refresh";
      this.miRefresh.Click += new System.EventHandler(this.RefreshClick);
      // 
      // miReserved1
      // 
      this.miReserved1.Image = ((System.Drawing.Image)(resources.GetObject("miReserved1.Image")));
      this.miReserved1.Name = "miReserved1";
      this.miReserved1.Size = new System.Drawing.Size(180, 22);
      this.miReserved1.Text = "Reserved 1";
      this.miReserved1.ToolTipText = "Reserved 1";
      this.miReserved1.Visible = false;
      // 
      // miReserved2
      // 
      this.miReserved2.Image = ((System.Drawing.Image)(resources.GetObject("miReserved2.Image")));
      this.miReserved2.Name = "miReserved2";
      this.miReserved2.Size = new System.Drawing.Size(180, 22);
      this.miReserved2.Text = "Reserved 2";
      this.miReserved2.ToolTipText = "Reserved 2";
      this.miReserved2.Visible = false;
      // 
      // miReserved3
      // 
      this.miReserved3.Image = ((System.Drawing.Image)(resources.GetObject("miReserved3.Image")));
      this.miReserved3.Name = "miReserved3";
      this.miReserved3.Size = new System.Drawing.Size(180, 22);
      this.miReserved3.Text = "Reserved 3";
      this.miReserved3.ToolTipText = "Reserved 3";
      this.miReserved3.Visible = false;
      // 
      // miReserved4
      // 
      this.miReserved4.Name = "miReserved4";
      this.miReserved4.Size = new System.Drawing.Size(180, 22);
      this.miReserved4.Text = "Reserved 4";
      this.miReserved4.ToolTipText = "Reserved 4";
      this.miReserved4.Visible = false;
      // 
      // miReserved5
      // 
      this.miReserved5.Image = ((System.Drawing.Image)(resources.GetObject("miReserved5.Image")));
      this.miReserved5.Name = "miReserved5";
      this.miReserved5.Size = new System.Drawing.Size(180, 22);
      this.miReserved5.Text = "Reserved 5";
      this.miReserved5.ToolTipText = "Reserved 5";
      this.miReserved5.Visible = false;
      // 
      // tsMenuSeparator1
      // 
      this.tsMenuSeparator1.Name = "tsMenuSeparator1";
      this.tsMenuSeparator1.Size = new System.Drawing.Size(177, 6);
      this.tsMenuSeparator1.Visible = false;
      // 
      // miReserved6
      // 
      this.miReserved6.Image = ((System.Drawing.Image)(resources.GetObject("miReserved6.Image")));
      this.miReserved6.Name = "miReserved6";
      this.miReserved6.Size = new System.Drawing.Size(180, 22);
      this.miReserved6.Text = "Reserved 6";
      this.miReserved6.ToolTipText = "Reserved 6";
      this.miReserved6.Visible = false;
      // 
      // miReserved7
      // 
      this.miReserved7.Image = ((System.Drawing.Image)(resources.GetObject("miReserved7.Image")));
      this.miReserved7.Name = "miReserved7";
      this.miReserved7.Size = new System.Drawing.Size(180, 22);
      this.miReserved7.Text = "Reserved 7";
      this.miReserved7.ToolTipText = "Reserved 7";
      this.miReserved7.Visible = false;
      // 
      // miReserved8
      // 
      this.miReserved8.Image = ((System.Drawing.Image)(resources.GetObject("miReserved8.Image")));
      this.miReserved8.Name = "miReserved8";
      this.miReserved8.Size = new System.Drawing.Size(180, 22);
      this.miReserved8.Text = "Reserved 8";
      this.miReserved8.ToolTipText = "Reserved 8";
      this.miReserved8.Visible = false;
      // 
      // tsMenuSeparator2
      // 
      this.tsMenuSeparator2.Name = "tsMenuSeparator2";
      this.tsMenuSeparator2.Size = new System.Drawing.Size(177, 6);
      // 
      // miSettings
      // 
      this.miSettings.Image = ((System.Drawing.Image)(resources.GetObject("miSettings.Image")));
      this.miSettings.Name = "miSettings";
      this.miSettings.Size = new System.Drawing.Size(180, 22);
      this.miSettings.Text = "Settings";
      this.miSettings.ToolTipText = "Change the settings of the add-in";
      this.miSettings.Click += new System.EventHandler(this.MenuSettingsClick);
      // 
      // tsMenuSeparator3
      // 
      this.tsMenuSeparator3.Name = "tsMenuSeparator3";
      this.tsMenuSeparator3.Size = new System.Drawing.Size(177, 6);
      // 
      // miHelp
      // 
      this.miHelp.Image = ((System.Drawing.Image)(resources.GetObject("miHelp.Image")));
      this.miHelp.Name = "miHelp";
      this.miHelp.Size = new System.Drawing.Size(180, 22);
      this.miHelp.Text = "Help";
      this.miHelp.ToolTipText = "Show the user guide";
      this.miHelp.Click += new System.EventHandler(this.MenuShowHelpClick);
      // 
      // miHelpVideos
      // 
      this.miHelpVideos.Image = ((System.Drawing.Image)(resources.GetObject("miHelpVideos.Image")));
      this.miHelpVideos.Name = "miHelpVideos";
      this.miHelpVideos.Size = new System.Drawing.Size(180, 22);
      this.miHelpVideos.Text = "Help Videos";
      this.miHelpVideos.Click += new System.EventHandler(this.MenuShowHelpVideosClick);
      // 
      // miAbout
      // 
      this.miAbout.Image = ((System.Drawing.Image)(resources.GetObject("miAbout.Image")));
      this.miAbout.Name = "miAbout";
      this.miAbout.Size = new System.Drawing.Size(180, 22);
      this.miAbout.Text = "About";
      this.miAbout.ToolTipText = "About this add-in";
      this.miAbout.Click += new System.EventHandler(this.CheckTELBEZOProductUpdateClick);
      // 
      // miSupportRemote
      // 
      this.miSupportRemote.Image = ((System.Drawing.Image)(resources.GetObject("miSupportRemote.Image")));
      this.miSupportRemote.Name = "miSupportRemote";
      this.miSupportRemote.Size = new System.Drawing.Size(180, 22);
      this.miSupportRemote.Text = "Remote Support";
      this.miSupportRemote.Click += new System.EventHandler(this.SupportRemoteClick);
      // 
      // miSupportPhone
      // 
      this.miSupportPhone.Image = ((System.Drawing.Image)(resources.GetObject("miSupportPhone.Image")));
      this.miSupportPhone.Name = "miSupportPhone";
      this.miSupportPhone.Size = new System.Drawing.Size(180, 22);
      this.miSupportPhone.Text = "Phone Support";
      this.miSupportPhone.Click += new System.EventHandler(this.SupportPhoneClick);
      // 
      // miHelpAddinUpdateAvailableRevit
      // 
      this.miHelpAddinUpdateAvailableRevit.Image = ((System.Drawing.Image)(resources.GetObject("miHelpAddinUpdateAvailableRevit.Image")));
      this.miHelpAddinUpdateAvailableRevit.Name = "miHelpAddinUpdateAvailableRevit";
      this.miHelpAddinUpdateAvailableRevit.Size = new System.Drawing.Size(180, 22);
      this.miHelpAddinUpdateAvailableRevit.Text = "Change Licensing";
      this.miHelpAddinUpdateAvailableRevit.ToolTipText = "Change the licensing of this add-in";
      this.miHelpAddinUpdateAvailableRevit.Click += new System.EventHandler(this.ChangeLicensingClick);
      // 
      // tsMenuSeparator4
      // 
      this.tsMenuSeparator4.Name = "tsMenuSeparator4";
      this.tsMenuSeparator4.Size = new System.Drawing.Size(177, 6);
      // 
      // miClose
      // 
      this.miClose.Name = "miClose";
      this.miClose.Size = new System.Drawing.Size(180, 22);
      this.miClose.Text = "Close";
      this.miClose.ToolTipText = "Close the add-in";
      this.miClose.Click += new System.EventHandler(this.ButtonCloseClick);
      // 
      // tsbRefresh
      // 
      this.tsbRefresh.Image = ((System.Drawing.Image)(resources.GetObject("tsbRefresh.Image")));
      this.tsbRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbRefresh.Name = "tsbRefresh";
      this.tsbRefresh.Size = new System.Drawing.Size(66, 40);
      this.tsbRefresh.Text = "Refresh";
      this.tsbRefresh.Click += new System.EventHandler(this.RefreshClick);
      // 
      // tsbReserved1
      // 
      this.tsbReserved1.Image = ((System.Drawing.Image)(resources.GetObject("tsbReserved1.Image")));
      this.tsbReserved1.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbReserved1.Name = "tsbReserved1";
      this.tsbReserved1.Size = new System.Drawing.Size(51, 40);
      this.tsbReserved1.Text = "Reserved 1";
      this.tsbReserved1.Visible = false;
      // 
      // tsbReserved2
      // 
      this.tsbReserved2.Image = ((System.Drawing.Image)(resources.GetObject("tsbReserved2.Image")));
      this.tsbReserved2.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbReserved2.Name = "tsbReserved2";
      this.tsbReserved2.Size = new System.Drawing.Size(56, 40);
      this.tsbReserved2.Text = "Reserved 2";
      this.tsbReserved2.Visible = false;
      // 
      // tsbReserved3
      // 
      this.tsbReserved3.Image = ((System.Drawing.Image)(resources.GetObject("tsbReserved3.Image")));
      this.tsbReserved3.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbReserved3.Name = "tsbReserved3";
      this.tsbReserved3.Size = new System.Drawing.Size(51, 40);
      this.tsbReserved3.Text = "Reserved 3";
      this.tsbReserved3.Visible = false;
      // 
      // tsbReserved5
      // 
      this.tsbReserved5.Image = ((System.Drawing.Image)(resources.GetObject("tsbReserved5.Image")));
      this.tsbReserved5.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbReserved5.Name = "tsbReserved5";
      this.tsbReserved5.Size = new System.Drawing.Size(52, 40);
      this.tsbReserved5.Text = "Reserved 5";
      this.tsbReserved5.Visible = false;
      // 
      // tsSeparator1
      // 
      this.tsSeparator1.Name = "tsSeparator1";
      this.tsSeparator1.Size = new System.Drawing.Size(6, 43);
      // 
      // tsbReserved6
      // 
      this.tsbReserved6.Image = ((System.Drawing.Image)(resources.GetObject("tsbReserved6.Image")));
      this.tsbReserved6.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbReserved6.Name = "tsbReserved6";
      this.tsbReserved6.Size = new System.Drawing.Size(46, 40);
      this.tsbReserved6.Text = "Reserved 6";
      this.tsbReserved6.Visible = false;
      // 
      // tsbReserved7
      // 
      this.tsbReserved7.Image = ((System.Drawing.Image)(resources.GetObject("tsbReserved7.Image")));
      this.tsbReserved7.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbReserved7.Name = "tsbReserved7";
      this.tsbReserved7.Size = new System.Drawing.Size(55, 40);
      this.tsbReserved7.Text = "Reserved 7";
      this.tsbReserved7.Visible = false;
      // 
      // tsbReserved8
      // 
      this.tsbReserved8.Image = ((System.Drawing.Image)(resources.GetObject("tsbReserved8.Image")));
      this.tsbReserved8.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbReserved8.Name = "tsbReserved8";
      this.tsbReserved8.Size = new System.Drawing.Size(55, 40);
      this.tsbReserved8.Text = "Reserved 8";
      this.tsbReserved8.Visible = false;
      // 
      // tsSeparator2
      // 
      this.tsSeparator2.Name = "tsSeparator2";
      this.tsSeparator2.Size = new System.Drawing.Size(6, 43);
      this.tsSeparator2.Visible = false;
      // 
      // tsbSettings
      // 
      this.tsbSettings.Image = ((System.Drawing.Image)(resources.GetObject("tsbSettings.Image")));
      this.tsbSettings.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbSettings.Name = "tsbSettings";
      this.tsbSettings.Size = new System.Drawing.Size(69, 40);
      this.tsbSettings.Text = "Settings";
      this.tsbSettings.ToolTipText = "Change the settings of the add-in";
      this.tsbSettings.Click += new System.EventHandler(this.ButtonRevitShowClick);
      // 
      // tsSeparator3
      // 
      this.tsSeparator3.Name = "tsSeparator3";
      this.tsSeparator3.Size = new System.Drawing.Size(6, 43);
      // 
      // tsbHelp
      // 
      this.tsbHelp.Image = ((System.Drawing.Image)(resources.GetObject("tsbHelp.Image")));
      this.tsbHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbHelp.Name = "tsbHelp";
      this.tsbHelp.Size = new System.Drawing.Size(52, 20);
      this.tsbHelp.Text = "Help";
      this.tsbHelp.ToolTipText = "Show the user guide";
      this.tsbHelp.Click += new System.EventHandler(this.ShowHelpClick);
      // 
      // tsbHelpVideos
      // 
      this.tsbHelpVideos.Image = ((System.Drawing.Image)(resources.GetObject("tsbHelpVideos.Image")));
      this.tsbHelpVideos.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbHelpVideos.Name = "tsbHelpVideos";
      this.tsbHelpVideos.Size = new System.Drawing.Size(62, 20);
      this.tsbHelpVideos.Text = "Help Videos";
      this.tsbHelpVideos.Click += new System.EventHandler(this.ShowHelpVideosClick);
      // 
      // tsbAbout
      // 
      this.tsbAbout.Image = ((System.Drawing.Image)(resources.GetObject("tsbAbout.Image")));
      this.tsbAbout.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbAbout.Name = "tsbAbout";
      this.tsbAbout.Size = new System.Drawing.Size(60, 20);
      this.tsbAbout.Text = "About";
      this.tsbAbout.ToolTipText = "About this add-in";
      this.tsbAbout.Click += new System.EventHandler(this.CheckOnlineClick);
      // 
      // statusStrip
      // 
      this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.tsLabelStatus});
      this.statusStrip.Location = new System.Drawing.Point(0, 539);
      this.statusStrip.Name = "statusStrip";
      this.statusStrip.Size = new System.Drawing.Size(584, 22);
      this.statusStrip.TabIndex = 10;
      this.statusStrip.Text = "statusStrip";
      // 
      // tsLabelStatus
      // 
      this.tsLabelStatus.Name = "tsLabelStatus";
      this.tsLabelStatus.Size = new System.Drawing.Size(39, 17);
      this.tsLabelStatus.Text = "Idle...";
      // 
      // btnPickSingleElement
      // 
      this.btnPickSingleElement.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnPickSingleElement.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnPickSingleElement.Image = ((System.Drawing.Image)(resources.GetObject("btnPickSingleElement.Image")));
      this.btnPickSingleElement.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btnPickSingleElement.Location = new System.Drawing.Point(402, 145);
      this.btnPickSingleElement.Name = "btnPickSingleElement";
      this.btnPickSingleElement.Size = new System.Drawing.Size(165, 42);
      this.btnPickSingleElement.TabIndex = 3;
      this.btnPickSingleElement.Text = "Pick Element";
      this.btnPickSingleElement.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.btnPickSingleElement.UseVisualStyleBackColor = true;
      this.btnPickSingleElement.Click += new System.EventHandler(this.ButtonPickSingleElementClick);
      // 
      // btnSelectByCrossingWindow
      // 
      this.btnSelectByCrossingWindow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnSelectByCrossingWindow.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnSelectByCrossingWindow.Image = ((System.Drawing.Image)(resources.GetObject("btnSelectByCrossingWindow.Image")));
      this.btnSelectByCrossingWindow.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btnSelectByCrossingWindow.Location = new System.Drawing.Point(402, 233);
      this.btnSelectByCrossingWindow.Name = "btnSelectByCrossingWindow";
      this.btnSelectByCrossingWindow.Size = new System.Drawing.Size(165, 42);
      this.btnSelectByCrossingWindow.TabIndex = 5;
      this.btnSelectByCrossingWindow.Text = "Window Selection";
      this.btnSelectByCrossingWindow.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.btnSelectByCrossingWindow.UseVisualStyleBackColor = true;
      this.btnSelectByCrossingWindow.Click += new System.EventHandler(this.ButtonSelectElementsByCrossingWindowClick);
      // 
      // gbElement
      // 
      this.gbElement.Controls.Add(this.cbSelectedOnly);
      this.gbElement.Controls.Add(this.btnResetFilter);
      this.gbElement.Controls.Add(this.tbTextFilter);
      this.gbElement.Controls.Add(this.tbTotalElements);
      this.gbElement.Controls.Add(this.lblFilter);
      this.gbElement.Controls.Add(this.lblInstructions);
      this.gbElement.Controls.Add(this.lblElementDescription);
      this.gbElement.Controls.Add(this.cbVisibleElements);
      this.gbElement.Controls.Add(this.btnSelectById);
      this.gbElement.Controls.Add(this.btnPickSingleElement);
      this.gbElement.Controls.Add(this.btnSelectByCrossingWindow);
      this.gbElement.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gbElement.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.gbElement.Location = new System.Drawing.Point(5, 5);
      this.gbElement.Name = "gbElement";
      this.gbElement.Size = new System.Drawing.Size(574, 282);
      this.gbElement.TabIndex = 14;
      this.gbElement.TabStop = false;
      this.gbElement.Text = "Element";
      // 
      // cbSelectedOnly
      // 
      this.cbSelectedOnly.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.cbSelectedOnly.AutoSize = true;
      this.cbSelectedOnly.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.cbSelectedOnly.Location = new System.Drawing.Point(355, 93);
      this.cbSelectedOnly.Name = "cbSelectedOnly";
      this.cbSelectedOnly.Size = new System.Drawing.Size(113, 18);
      this.cbSelectedOnly.TabIndex = 16;
      this.cbSelectedOnly.Text = "Selected only";
      this.cbSelectedOnly.UseVisualStyleBackColor = true;
      this.cbSelectedOnly.CheckedChanged += new System.EventHandler(this.ButtonUpdateRefsClick);
      // 
      // btnResetFilter
      // 
      this.btnResetFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnResetFilter.Image = ((System.Drawing.Image)(resources.GetObject("btnResetFilter.Image")));
      this.btnResetFilter.Location = new System.Drawing.Point(321, 89);
      this.btnResetFilter.Name = "btnResetFilter";
      this.btnResetFilter.Size = new System.Drawing.Size(28, 24);
      this.btnResetFilter.TabIndex = 2;
      this.btnResetFilter.UseVisualStyleBackColor = true;
      this.btnResetFilter.Click += new System.EventHandler(this.ButtonResetMarkupFilterClick);
      // 
      // tbTextFilter
      // 
      this.tbTextFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.tbTextFilter.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.tbTextFilter.Location = new System.Drawing.Point(60, 90);
      this.tbTextFilter.Name = "tbTextFilter";
      this.tbTextFilter.Size = new System.Drawing.Size(255, 22);
      this.tbTextFilter.TabIndex = 1;
      this.tbTextFilter.TextChanged += new System.EventHandler(this.TextFilterTextChanged);
      // 
      // tbTotalElements
      // 
      this.tbTotalElements.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.tbTotalElements.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.tbTotalElements.Location = new System.Drawing.Point(496, 90);
      this.tbTotalElements.Name = "tbTotalElements";
      this.tbTotalElements.Size = new System.Drawing.Size(71, 22);
      this.tbTotalElements.TabIndex = 15;
      this.tbTotalElements.Text = "0";
      this.tbTotalElements.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // lblFilter
      // 
      this.lblFilter.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblFilter.Location = new System.Drawing.Point(7, 90);
      this.lblFilter.Name = "lblFilter";
      this.lblFilter.Size = new System.Drawing.Size(47, 23);
      this.lblFilter.TabIndex = 15;
      this.lblFilter.Text = "Filter:";
      this.lblFilter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lblInstructions
      // 
      this.lblInstructions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.lblInstructions.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblInstructions.Location = new System.Drawing.Point(7, 145);
      this.lblInstructions.Name = "lblInstructions";
      this.lblInstructions.Size = new System.Drawing.Size(369, 131);
      this.lblInstructions.TabIndex = 15;
      this.lblInstructions.Text = "Pick an element in the model, select it by its ID or use a window selection to fill the element list.";
      this.lblInstructions.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lblElementDescription
      // 
      this.lblElementDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.lblElementDescription.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblElementDescription.Location = new System.Drawing.Point(4, 31);
      this.lblElementDescription.Name = "lblElementDescription";
      this.lblElementDescription.Size = new System.Drawing.Size(559, 28);
      this.lblElementDescription.TabIndex = 15;
      this.lblElementDescription.Text = "Select the element to find:";
      // 
      // cbVisibleElements
      // 
      this.cbVisibleElements.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.cbVisibleElements.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbVisibleElements.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.cbVisibleElements.FormattingEnabled = true;
      this.cbVisibleElements.Location = new System.Drawing.Point(7, 62);
      this.cbVisibleElements.Name = "cbVisibleElements";
      this.cbVisibleElements.Size = new System.Drawing.Size(560, 22);
      this.cbVisibleElements.Sorted = true;
      this.cbVisibleElements.TabIndex = 0;
      // 
      // btnSelectById
      // 
      this.btnSelectById.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnSelectById.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnSelectById.Image = ((System.Drawing.Image)(resources.GetObject("btnSelectById.Image")));
      this.btnSelectById.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btnSelectById.Location = new System.Drawing.Point(402, 189);
      this.btnSelectById.Name = "btnSelectById";
      this.btnSelectById.Size = new System.Drawing.Size(165, 42);
      this.btnSelectById.TabIndex = 4;
      this.btnSelectById.Text = "Select by ID";
      this.btnSelectById.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.btnSelectById.UseVisualStyleBackColor = true;
      this.btnSelectById.Click += new System.EventHandler(this.ButtonSelectByIDClick);
      // 
      // gbView
      // 
      this.gbView.Controls.Add(this.lblViewDescription);
      this.gbView.Controls.Add(this.cbVisibleViews);
      this.gbView.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gbView.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.gbView.Location = new System.Drawing.Point(5, 5);
      this.gbView.Name = "gbView";
      this.gbView.Size = new System.Drawing.Size(574, 140);
      this.gbView.TabIndex = 14;
      this.gbView.TabStop = false;
      this.gbView.Text = "View";
      // 
      // lblViewDescription
      // 
      this.lblViewDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.lblViewDescription.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblViewDescription.Location = new System.Drawing.Point(4, 31);
      this.lblViewDescription.Name = "lblViewDescription";
      this.lblViewDescription.Size = new System.Drawing.Size(559, 23);
      this.lblViewDescription.TabIndex = 15;
      this.lblViewDescription.Text = "Select the view in which the element should be visible:";
      // 
      // cbVisibleViews
      // 
      this.cbVisibleViews.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.cbVisibleViews.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbVisibleViews.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.cbVisibleViews.FormattingEnabled = true;
      this.cbVisibleViews.Location = new System.Drawing.Point(7, 105);
      this.cbVisibleViews.Name = "cbVisibleViews";
      this.cbVisibleViews.Size = new System.Drawing.Size(560, 22);
      this.cbVisibleViews.Sorted = true;
      this.cbVisibleViews.TabIndex = 0;
      // 
      // splitContainer
      // 
      this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
      this.splitContainer.Location = new System.Drawing.Point(0, 43);
      this.splitContainer.Name = "splitContainer";
      this.splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
      // 
      // splitContainer.Panel1
      // 
      this.splitContainer.Panel1.Controls.Add(this.gbElement);
      this.splitContainer.Panel1.Margin = new System.Windows.Forms.Padding(5);
      this.splitContainer.Panel1.Padding = new System.Windows.Forms.Padding(5);
      this.splitContainer.Panel1MinSize = 200;
      // 
      // splitContainer.Panel2
      // 
      this.splitContainer.Panel2.Controls.Add(this.gbView);
      this.splitContainer.Panel2.Margin = new System.Windows.Forms.Padding(5);
      this.splitContainer.Panel2.Padding = new System.Windows.Forms.Padding(5);
      this.splitContainer.Panel2MinSize = 100;
      this.splitContainer.Size = new System.Drawing.Size(584, 446);
      this.splitContainer.SplitterDistance = 292;
      this.splitContainer.TabIndex = 15;
      // 
      // pnlBottom
      // 
      this.pnlBottom.Controls.Add(this.btnPerformTests);
      this.pnlBottom.Controls.Add(this.btnFindElement);
      this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.pnlBottom.Location = new System.Drawing.Point(0, 489);
      this.pnlBottom.Name = "pnlBottom";
      this.pnlBottom.Size = new System.Drawing.Size(584, 50);
      this.pnlBottom.TabIndex = 16;
      // 
      // btnPerformTests
      // 
      this.btnPerformTests.Location = new System.Drawing.Point(15, 13);
      this.btnPerformTests.Name = "btnPerformTests";
      this.btnPerformTests.Size = new System.Drawing.Size(95, 23);
      this.btnPerformTests.TabIndex = 1;
      this.btnPerformTests.Text = "Run Tests";
      this.btnPerformTests.UseVisualStyleBackColor = true;
      this.btnPerformTests.Visible = false;
      this.btnPerformTests.Click += new System.EventHandler(this.HelpPerformLoad);
      // 
      // btnFindElement
      // 
      this.btnFindElement.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnFindElement.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnFindElement.Image = ((System.Drawing.Image)(resources.GetObject("btnFindElement.Image")));
      this.btnFindElement.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btnFindElement.Location = new System.Drawing.Point(407, 3);
      this.btnFindElement.Name = "btnFindElement";
      this.btnFindElement.Size = new System.Drawing.Size(165, 42);
      this.btnFindElement.TabIndex = 0;
      this.btnFindElement.Text = "Find Element";
      this.btnFindElement.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.btnFindElement.UseVisualStyleBackColor = true;
      this.btnFindElement.Click += new System.EventHandler(this.ButtonFindElementClick);
      // 
      // HelpSupportEmailButton
      // 
      this.HelpSupportEmailButton.Image = ((System.Drawing.Image)(resources.GetObject("HelpSupportEmailButton.Image")));
      this.HelpSupportEmailButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.HelpSupportEmailButton.Name = "HelpSupportEmailButton";
      this.HelpSupportEmailButton.Size = new System.Drawing.Size(69, 20);
      this.HelpSupportEmailButton.Text = "Support";
      this.HelpSupportEmailButton.ToolTipText = "Contact the support team";
      this.HelpSupportEmailButton.Click += new System.EventHandler(this.HelpSupportEmailButtonClick);
      // 
      // HelpSupportMenuItem
      // 
      this.HelpSupportMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("HelpSupportMenuItem.Image")));
      this.HelpSupportMenuItem.Name = "HelpSupportMenuItem";
      this.HelpSupportMenuItem.Size = new System.Drawing.Size(180, 22);
      this.HelpSupportMenuItem.Text = "Email Support";
      this.HelpSupportMenuItem.Click += new System.EventHandler(this.HelpSupportMenuItemClick);
      // 
      // MainForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(584, 561);
      this.Controls.Add(this.splitContainer);
      this.Controls.Add(this.pnlBottom);
      this.Controls.Add(this.toolStrip);
      this.Controls.Add(this.statusStrip);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MinimumSize = new System.Drawing.Size(450, 560);
      this.Name = "MainForm";
      this.Text = "Invisibility Advisor";
      this.Activated += new System.EventHandler(this.OnActivatedHandler);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosingHandler);
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnFormClosedHandler);
      this.Shown += new System.EventHandler(this.OnShownHandler);
      this.toolStrip.ResumeLayout(false);
      this.toolStrip.PerformLayout();
      this.statusStrip.ResumeLayout(false);
      this.statusStrip.PerformLayout();
      this.gbElement.ResumeLayout(false);
      this.gbElement.PerformLayout();
      this.gbView.ResumeLayout(false);
      this.splitContainer.Panel1.ResumeLayout(false);
      this.splitContainer.Panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
      this.splitContainer.ResumeLayout(false);
      this.pnlBottom.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    public System.Windows.Forms.ToolStrip toolStrip;
    private System.Windows.Forms.ToolStripDropDownButton tsDropDownMenu;
    private System.Windows.Forms.ToolStripMenuItem miReserved1;
    private System.Windows.Forms.ToolStripMenuItem miReserved2;
    private System.Windows.Forms.ToolStripMenuItem miReserved3;
    private System.Windows.Forms.ToolStripSeparator tsMenuSeparator1;
    private System.Windows.Forms.ToolStripMenuItem miAbout;
    private System.Windows.Forms.ToolStripSeparator tsMenuSeparator4;
    private System.Windows.Forms.ToolStripMenuItem miClose;
    private System.Windows.Forms.ToolStripButton tsbReserved1;
    private System.Windows.Forms.ToolStripButton tsbReserved2;
    private System.Windows.Forms.ToolStripButton tsbReserved3;
    private System.Windows.Forms.ToolStripButton tsbReserved5;
    private System.Windows.Forms.ToolStripSeparator tsSeparator1;
    private System.Windows.Forms.ToolStripButton tsbReserved6;
    private System.Windows.Forms.ToolStripButton tsbReserved7;
    private System.Windows.Forms.ToolStripButton tsbReserved8;
    private System.Windows.Forms.ToolStripSeparator tsSeparator2;
    private System.Windows.Forms.ToolStripButton tsbHelp;
    public System.Windows.Forms.StatusStrip statusStrip;
    private System.Windows.Forms.ToolStripMenuItem miReserved4;
    private System.Windows.Forms.ToolStripMenuItem miReserved5;
    private System.Windows.Forms.ToolStripMenuItem miReserved6;
    private System.Windows.Forms.ToolStripMenuItem miReserved7;
    private System.Windows.Forms.ToolStripMenuItem miReserved8;
    private System.Windows.Forms.ToolStripSeparator tsMenuSeparator2;
    private System.Windows.Forms.ToolStripMenuItem miHelp;
    private System.Windows.Forms.ToolStripButton tsbAbout;
    private System.Windows.Forms.ToolStripMenuItem miSettings;
    private System.Windows.Forms.ToolStripSeparator tsMenuSeparator3;
    private System.Windows.Forms.ToolStripButton tsbSettings;
    private System.Windows.Forms.ToolStripSeparator tsSeparator3;
    private System.Windows.Forms.Button btnPickSingleElement;
    private System.Windows.Forms.Button btnSelectByCrossingWindow;
    private System.Windows.Forms.ToolStripMenuItem miHelpAddinUpdateAvailableRevit;
    private System.Windows.Forms.ToolStripMenuItem miSupportRemote;
    private System.Windows.Forms.ToolStripMenuItem miSupportPhone;
    private System.Windows.Forms.ToolStripMenuItem miHelpVideos;
    private System.Windows.Forms.ToolStripButton tsbHelpVideos;
    private System.Windows.Forms.GroupBox gbElement;
    private System.Windows.Forms.GroupBox gbView;
    private System.Windows.Forms.SplitContainer splitContainer;
    private System.Windows.Forms.Label lblInstructions;
    private System.Windows.Forms.Label lblElementDescription;
    private System.Windows.Forms.ComboBox cbVisibleElements;
    private System.Windows.Forms.Label lblViewDescription;
    private System.Windows.Forms.ComboBox cbVisibleViews;
    private System.Windows.Forms.Panel pnlBottom;
    private System.Windows.Forms.Button btnFindElement;
    private System.Windows.Forms.ToolStripStatusLabel tsLabelStatus;
    private System.Windows.Forms.ToolStripMenuItem miRefresh;
    private System.Windows.Forms.ToolStripButton tsbRefresh;
    private System.Windows.Forms.Button btnResetFilter;
    private System.Windows.Forms.TextBox tbTextFilter;
    private System.Windows.Forms.Label tbTotalElements;
    private System.Windows.Forms.Label lblFilter;
    private System.Windows.Forms.Button btnSelectById;
    private System.Windows.Forms.Button btnPerformTests;
    private System.Windows.Forms.CheckBox cbSelectedOnly;
    private System.Windows.Forms.ToolStripButton HelpSupportEmailButton;
    private System.Windows.Forms.ToolStripMenuItem HelpSupportMenuItem;
  }
}
