namespace TELBEZO.CIM.LayerTrace
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripMenu = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripMenuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuPurge = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuSwap = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuSelectObjectsOnLayer = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemLicenseDataSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemLicenseDataUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemLicenseDataExport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuUserGuide = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuVideoGuide = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuRequestFeature = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuReportBug = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuChangeLicense = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuClose = new System.Windows.Forms.ToolStripMenuItem();
            this.refreshButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.optionsButton = new System.Windows.Forms.ToolStripButton();
            this.editButton = new System.Windows.Forms.ToolStripButton();
            this.purgeButton = new System.Windows.Forms.ToolStripButton();
            this.layerSwapButton = new System.Windows.Forms.ToolStripButton();
            this.selectAllButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.licenseDataSetupButton = new System.Windows.Forms.ToolStripButton();
            this.licenseDataUpdateButton = new System.Windows.Forms.ToolStripButton();
            this.licenseDataExportButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.userGuideButton = new System.Windows.Forms.ToolStripButton();
            this.videoGuideButton = new System.Windows.Forms.ToolStripButton();
            this.requestFeatureButton = new System.Windows.Forms.ToolStripButton();
            this.aboutButton = new System.Windows.Forms.ToolStripButton();
            this.licenseStatusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.lblStatusBar = new System.Windows.Forms.ToolStripStatusLabel();
            this.btnReplaceLayer = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnDeleteLayer = new System.Windows.Forms.Button();
            this.mainSplitContainer = new System.Windows.Forms.SplitContainer();
            this.listLayers = new TELBEZO.CIM.LayerTrace.UserControls.FilteredListBox();
            this.listObjects = new TELBEZO.CIM.LayerTrace.UserControls.FilteredListBox();
            this.btnManageStyle = new System.Windows.Forms.Button();
            this.btnPurge = new System.Windows.Forms.Button();
            this.statusTimer = new System.Windows.Forms.Timer(this.components);
            this.toolStrip.SuspendLayout();
            this.licenseStatusStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer)).BeginInit();
            this.mainSplitContainer.Panel1.SuspendLayout();
            this.mainSplitContainer.Panel2.SuspendLayout();
            this.mainSplitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            this.toolStrip.BackColor = System.Drawing.Color.White;
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenu,
            this.refreshButton,
            this.toolStripSeparator2,
            this.optionsButton,
            this.editButton,
            this.purgeButton,
            this.layerSwapButton,
            this.selectAllButton,
            this.toolStripSeparator3,
            this.licenseDataSetupButton,
            this.licenseDataUpdateButton,
            this.licenseDataExportButton,
            this.toolStripSeparator4,
            this.toolStripSeparator5,
            this.userGuideButton,
            this.videoGuideButton,
            this.requestFeatureButton,
            this.aboutButton});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Padding = new System.Windows.Forms.Padding(0);
            this.toolStrip.Size = new System.Drawing.Size(495, 43);
            this.toolStrip.TabIndex = 11;
            this.toolStrip.Text = "toolStrip";
            // 
            // toolStripMenu
            // 
            this.toolStripMenu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuEdit,
            this.toolStripMenuPurge,
            this.toolStripMenuSwap,
            this.toolStripMenuSelectObjectsOnLayer,
            this.toolStripMenuSelectAll,
            this.toolStripSeparator1,
            this.toolStripMenuItemLicenseDataSetup,
            this.toolStripMenuItemLicenseDataUpdate,
            this.toolStripMenuItemLicenseDataExport,
            this.toolStripMenuSeparator2,
            this.toolStripMenuRefresh,
            this.toolStripMenuSeparator3,
            this.toolStripMenuOptions,
            this.toolStripMenuSeparator4,
            this.toolStripMenuUserGuide,
            this.toolStripMenuVideoGuide,
            this.toolStripMenuAbout,
            this.toolStripMenuRequestFeature,
            this.toolStripMenuReportBug,
            this.toolStripMenuChangeLicense,
            this.toolStripMenuSeparator5,
            this.toolStripMenuClose});
            this.toolStripMenu.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenu.Image")));
            this.toolStripMenu.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripMenu.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.toolStripMenu.Name = "toolStripMenu";
            this.toolStripMenu.Padding = new System.Windows.Forms.Padding(2);
            this.toolStripMenu.Size = new System.Drawing.Size(49, 40);
            // 
            // toolStripMenuEdit
            // 
            this.toolStripMenuEdit.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuEdit.Image")));
            this.toolStripMenuEdit.Name = "toolStripMenuEdit";
            this.toolStripMenuEdit.Size = new System.Drawing.Size(158, 22);
            this.toolStripMenuEdit.Text = "Edit";
            this.toolStripMenuEdit.ToolTipText = "Edit";
            this.toolStripMenuEdit.Visible = false;
            // 
            // toolStripMenuPurge
            // 
            this.toolStripMenuPurge.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuPurge.Image")));
            this.toolStripMenuPurge.Name = "toolStripMenuPurge";
            this.toolStripMenuPurge.Size = new System.Drawing.Size(158, 22);
            this.toolStripMenuPurge.Text = "Purge";
            this.toolStripMenuPurge.ToolTipText = "Purge";
            this.toolStripMenuPurge.Visible = false;
            // 
            // toolStripMenuSwap
            // 
            this.toolStripMenuSwap.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuSwap.Image")));
            this.toolStripMenuSwap.Name = "toolStripMenuSwap";
            this.toolStripMenuSwap.Size = new System.Drawing.Size(158, 22);
            this.toolStripMenuSwap.Text = "Select Layer";
            this.toolStripMenuSwap.ToolTipText = "Select Layer";
            this.toolStripMenuSwap.Visible = false;
            // 
            // toolStripMenuSelectObjectsOnLayer
            // 
            this.toolStripMenuSelectObjectsOnLayer.Name = "toolStripMenuSelectObjectsOnLayer";
            this.toolStripMenuSelectObjectsOnLayer.Size = new System.Drawing.Size(158, 22);
            this.toolStripMenuSelectObjectsOnLayer.Text = "Select Objects On Layer";
            this.toolStripMenuSelectObjectsOnLayer.ToolTipText = "Select Objects On Layer";
            this.toolStripMenuSelectObjectsOnLayer.Visible = false;
            // 
            // toolStripMenuSelectAll
            // 
            this.toolStripMenuSelectAll.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuSelectAll.Image")));
            this.toolStripMenuSelectAll.Name = "toolStripMenuSelectAll";
            this.toolStripMenuSelectAll.Size = new System.Drawing.Size(158, 22);
            this.toolStripMenuSelectAll.Text = "Select All Objects";
            this.toolStripMenuSelectAll.ToolTipText = "Select All Objects";
            this.toolStripMenuSelectAll.Visible = false;
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(155, 6);
            this.toolStripSeparator1.Visible = false;
            // 
            // toolStripMenuItemLicenseDataSetup
            // 
            this.toolStripMenuItemLicenseDataSetup.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemLicenseDataSetup.Image")));
            this.toolStripMenuItemLicenseDataSetup.Name = "toolStripMenuItemLicenseDataSetup";
            this.toolStripMenuItemLicenseDataSetup.Size = new System.Drawing.Size(158, 22);
            this.toolStripMenuItemLicenseDataSetup.Text = "Setup";
            this.toolStripMenuItemLicenseDataSetup.ToolTipText = "Setup";
            this.toolStripMenuItemLicenseDataSetup.Visible = false;
            // 
            // toolStripMenuItemLicenseDataUpdate
            // 
            this.toolStripMenuItemLicenseDataUpdate.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemLicenseDataUpdate.Image")));
            this.toolStripMenuItemLicenseDataUpdate.Name = "toolStripMenuItemLicenseDataUpdate";
            this.toolStripMenuItemLicenseDataUpdate.Size = new System.Drawing.Size(158, 22);
            this.toolStripMenuItemLicenseDataUpdate.Text = "Update";
            this.toolStripMenuItemLicenseDataUpdate.ToolTipText = "Update";
            this.toolStripMenuItemLicenseDataUpdate.Visible = false;
            // 
            // toolStripMenuItemLicenseDataExport
            // 
            this.toolStripMenuItemLicenseDataExport.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemLicenseDataExport.Image")));
            this.toolStripMenuItemLicenseDataExport.Name = "toolStripMenuItemLicenseDataExport";
            this.toolStripMenuItemLicenseDataExport.Size = new System.Drawing.Size(158, 22);
            this.toolStripMenuItemLicenseDataExport.Text = "Export";
            this.toolStripMenuItemLicenseDataExport.ToolTipText = "Export";
            this.toolStripMenuItemLicenseDataExport.Visible = false;
            // 
            // toolStripMenuSeparator2
            // 
            this.toolStripMenuSeparator2.Name = "toolStripMenuSeparator2";
            this.toolStripMenuSeparator2.Size = new System.Drawing.Size(155, 6);
            this.toolStripMenuSeparator2.Visible = false;
            // 
            // toolStripMenuRefresh
            // 
            this.toolStripMenuRefresh.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuRefresh.Image")));
            this.toolStripMenuRefresh.Name = "toolStripMenuRefresh";
            this.toolStripMenuRefresh.Size = new System.Drawing.Size(158, 22);
            this.toolStripMenuRefresh.Text = "Refresh";
            this.toolStripMenuRefresh.Click += new System.EventHandler(this.refreshButton_Click);
            // 
            // toolStripMenuSeparator3
            // 
            this.toolStripMenuSeparator3.Name = "toolStripMenuSeparator3";
            this.toolStripMenuSeparator3.Size = new System.Drawing.Size(155, 6);
            // 
            // toolStripMenuOptions
            // 
            this.toolStripMenuOptions.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuOptions.Image")));
            this.toolStripMenuOptions.Name = "toolStripMenuOptions";
            this.toolStripMenuOptions.Size = new System.Drawing.Size(158, 22);
            this.toolStripMenuOptions.Text = "Options...";
            this.toolStripMenuOptions.ToolTipText = "Options...";
            this.toolStripMenuOptions.Click += new System.EventHandler(this.toolStripMenuOptions_Click);
            // 
            // toolStripMenuSeparator4
            // 
            this.toolStripMenuSeparator4.Name = "toolStripMenuSeparator4";
            this.toolStripMenuSeparator4.Size = new System.Drawing.Size(155, 6);
            // 
            // toolStripMenuUserGuide
            // 
            this.toolStripMenuUserGuide.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuUserGuide.Image")));
            this.toolStripMenuUserGuide.Name = "toolStripMenuUserGuide";
            this.toolStripMenuUserGuide.Size = new System.Drawing.Size(158, 22);
            this.toolStripMenuUserGuide.Text = "View User Guide";
            this.toolStripMenuUserGuide.ToolTipText = "User Guides";
            this.toolStripMenuUserGuide.Click += new System.EventHandler(this.toolStripMenuUserGuide_Click);
            // 
            // toolStripMenuVideoGuide
            // 
            this.toolStripMenuVideoGuide.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuVideoGuide.Image")));
            this.toolStripMenuVideoGuide.Name = "toolStripMenuVideoGuide";
            this.toolStripMenuVideoGuide.Size = new System.Drawing.Size(158, 22);
            this.toolStripMenuVideoGuide.Text = "View Video User Guides";
            this.toolStripMenuVideoGuide.Click += new System.EventHandler(this.ToolStripMenuHelpVideoTutorials_ClickEvent);
            // 
            // toolStripMenuAbout
            // 
            this.toolStripMenuAbout.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuAbout.Image")));
            this.toolStripMenuAbout.Name = "toolStripMenuAbout";
            this.toolStripMenuAbout.Size = new System.Drawing.Size(158, 22);
            this.toolStripMenuAbout.Text = "About...";
            this.toolStripMenuAbout.ToolTipText = "About";
            this.toolStripMenuAbout.Click += new System.EventHandler(this.toolStripMenuAbout_Click);
            // 
            // toolStripMenuRequestFeature
            // 
            this.toolStripMenuRequestFeature.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuRequestFeature.Image")));
            this.toolStripMenuRequestFeature.Name = "toolStripMenuRequestFeature";
            this.toolStripMenuRequestFeature.Size = new System.Drawing.Size(158, 22);
            this.toolStripMenuRequestFeature.Text = "Request a Feature...";
            this.toolStripMenuRequestFeature.Click += new System.EventHandler(this.ToolStripMenuHelpRequestFeature_Click);
            // 
            // toolStripMenuReportBug
            // 
            this.toolStripMenuReportBug.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuReportBug.Image")));
            this.toolStripMenuReportBug.Name = "toolStripMenuReportBug";
            this.toolStripMenuReportBug.Size = new System.Drawing.Size(158, 22);
            this.toolStripMenuReportBug.Text = "Report a Bug...";
            this.toolStripMenuReportBug.Click += new System.EventHandler(this.ToolStripMenuHelpReportBug_Click);
            // 
            // toolStripMenuChangeLicense
            // 
            this.toolStripMenuChangeLicense.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuChangeLicense.Image")));
            this.toolStripMenuChangeLicense.Name = "toolStripMenuChangeLicense";
            this.toolStripMenuChangeLicense.Size = new System.Drawing.Size(158, 22);
            this.toolStripMenuChangeLicense.Text = "Change License...";
            this.toolStripMenuChangeLicense.ToolTipText = "Change the licensing of this application";
            this.toolStripMenuChangeLicense.Click += new System.EventHandler(this.toolStripMenuChangeLicense_Click);
            // 
            // toolStripMenuSeparator5
            // 
            this.toolStripMenuSeparator5.Name = "toolStripMenuSeparator5";
            this.toolStripMenuSeparator5.Size = new System.Drawing.Size(155, 6);
            // 
            // toolStripMenuClose
            // 
            this.toolStripMenuClose.Name = "toolStripMenuClose";
            this.toolStripMenuClose.Size = new System.Drawing.Size(158, 22);
            this.toolStripMenuClose.Text = "Close";
            this.toolStripMenuClose.ToolTipText = "Close the window";
            this.toolStripMenuClose.Click += new System.EventHandler(this.toolStripMenuClose_Click);
            // 
            // refreshButton
            // 
            this.refreshButton.Image = ((System.Drawing.Image)(resources.GetObject("refreshButton.Image")));
            this.refreshButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.refreshButton.Name = "refreshButton";
            this.refreshButton.Size = new System.Drawing.Size(66, 40);
            this.refreshButton.Text = "Refresh";
            this.refreshButton.Click += new System.EventHandler(this.refreshButton_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 43);
            // 
            // optionsButton
            // 
            this.optionsButton.Image = ((System.Drawing.Image)(resources.GetObject("optionsButton.Image")));
            this.optionsButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.optionsButton.Name = "optionsButton";
            this.optionsButton.Size = new System.Drawing.Size(69, 40);
            this.optionsButton.Text = "Options...";
            this.optionsButton.ToolTipText = "Options...";
            this.optionsButton.Click += new System.EventHandler(this.optionsButton_Click);
            // 
            // editButton
            // 
            this.editButton.Image = ((System.Drawing.Image)(resources.GetObject("editButton.Image")));
            this.editButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.editButton.Name = "editButton";
            this.editButton.Size = new System.Drawing.Size(51, 40);
            this.editButton.Text = "Edit";
            this.editButton.Visible = false;
            // 
            // purgeButton
            // 
            this.purgeButton.Image = ((System.Drawing.Image)(resources.GetObject("purgeButton.Image")));
            this.purgeButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.purgeButton.Name = "purgeButton";
            this.purgeButton.Size = new System.Drawing.Size(56, 40);
            this.purgeButton.Text = "Purge";
            this.purgeButton.Visible = false;
            // 
            // layerSwapButton
            // 
            this.layerSwapButton.Image = ((System.Drawing.Image)(resources.GetObject("layerSwapButton.Image")));
            this.layerSwapButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.layerSwapButton.Name = "layerSwapButton";
            this.layerSwapButton.Size = new System.Drawing.Size(51, 40);
            this.layerSwapButton.Text = "Select Layer";
            this.layerSwapButton.Visible = false;
            // 
            // selectAllButton
            // 
            this.selectAllButton.Image = ((System.Drawing.Image)(resources.GetObject("selectAllButton.Image")));
            this.selectAllButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.selectAllButton.Name = "selectAllButton";
            this.selectAllButton.Size = new System.Drawing.Size(52, 40);
            this.selectAllButton.Text = "Select All Objects";
            this.selectAllButton.Visible = false;
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 43);
            this.toolStripSeparator3.Visible = false;
            // 
            // licenseDataSetupButton
            // 
            this.licenseDataSetupButton.Image = ((System.Drawing.Image)(resources.GetObject("licenseDataSetupButton.Image")));
            this.licenseDataSetupButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.licenseDataSetupButton.Name = "licenseDataSetupButton";
            this.licenseDataSetupButton.Size = new System.Drawing.Size(46, 40);
            this.licenseDataSetupButton.Text = "Setup";
            this.licenseDataSetupButton.Visible = false;
            // 
            // licenseDataUpdateButton
            // 
            this.licenseDataUpdateButton.Image = ((System.Drawing.Image)(resources.GetObject("licenseDataUpdateButton.Image")));
            this.licenseDataUpdateButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.licenseDataUpdateButton.Name = "licenseDataUpdateButton";
            this.licenseDataUpdateButton.Size = new System.Drawing.Size(55, 40);
            this.licenseDataUpdateButton.Text = "Update";
            this.licenseDataUpdateButton.Visible = false;
            // 
            // licenseDataExportButton
            // 
            this.licenseDataExportButton.Image = ((System.Drawing.Image)(resources.GetObject("licenseDataExportButton.Image")));
            this.licenseDataExportButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.licenseDataExportButton.Name = "licenseDataExportButton";
            this.licenseDataExportButton.Size = new System.Drawing.Size(55, 40);
            this.licenseDataExportButton.Text = "Export";
            this.licenseDataExportButton.Visible = false;
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 43);
            this.toolStripSeparator4.Visible = false;
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 43);
            // 
            // userGuideButton
            // 
            this.userGuideButton.Image = ((System.Drawing.Image)(resources.GetObject("userGuideButton.Image")));
            this.userGuideButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.userGuideButton.Name = "userGuideButton";
            this.userGuideButton.Size = new System.Drawing.Size(52, 40);
            this.userGuideButton.Text = "View User Guide";
            this.userGuideButton.ToolTipText = "User Guides";
            this.userGuideButton.Click += new System.EventHandler(this.userGuideButton_Click);
            // 
            // videoGuideButton
            // 
            this.videoGuideButton.Image = ((System.Drawing.Image)(resources.GetObject("videoGuideButton.Image")));
            this.videoGuideButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.videoGuideButton.Name = "videoGuideButton";
            this.videoGuideButton.Size = new System.Drawing.Size(62, 40);
            this.videoGuideButton.Text = "View Video User Guides";
            this.videoGuideButton.Click += new System.EventHandler(this.ToolStripMenuHelpVideoTutorials_ClickEvent);
            // 
            // requestFeatureButton
            // 
            this.requestFeatureButton.Image = ((System.Drawing.Image)(resources.GetObject("requestFeatureButton.Image")));
            this.requestFeatureButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.requestFeatureButton.Name = "requestFeatureButton";
            this.requestFeatureButton.Size = new System.Drawing.Size(78, 40);
            this.requestFeatureButton.Text = "Support";
            this.requestFeatureButton.Click += new System.EventHandler(this.requestFeatureButton_Click);
            // 
            // aboutButton
            // 
            this.aboutButton.Image = ((System.Drawing.Image)(resources.GetObject("aboutButton.Image")));
            this.aboutButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.aboutButton.Name = "aboutButton";
            this.aboutButton.Size = new System.Drawing.Size(60, 40);
            this.aboutButton.Text = "About...";
            this.aboutButton.ToolTipText = "About";
            this.aboutButton.Click += new System.EventHandler(this.aboutButton_Click);
            // 
            // licenseStatusStrip
            // 
            this.licenseStatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripProgressBar,
            this.lblStatusBar});
            this.licenseStatusStrip.Location = new System.Drawing.Point(0, 389);
            this.licenseStatusStrip.Name = "licenseStatusStrip";
            this.licenseStatusStrip.Size = new System.Drawing.Size(495, 22);
            this.licenseStatusStrip.TabIndex = 10;
            this.licenseStatusStrip.Text = "statusStrip1";
            // 
            // toolStripProgressBar
            // 
            this.toolStripProgressBar.Name = "toolStripProgressBar";
            this.toolStripProgressBar.Size = new System.Drawing.Size(200, 16);
            this.toolStripProgressBar.Visible = false;
            // 
            // lblStatusBar
            // 
            this.lblStatusBar.Name = "lblStatusBar";
            this.lblStatusBar.Size = new System.Drawing.Size(0, 17);
            // 
            // btnReplaceLayer
            // 
            this.btnReplaceLayer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReplaceLayer.Enabled = false;
            this.btnReplaceLayer.Location = new System.Drawing.Point(391, 109);
            this.btnReplaceLayer.Name = "btnReplaceLayer";
            this.btnReplaceLayer.Size = new System.Drawing.Size(98, 31);
            this.btnReplaceLayer.TabIndex = 3;
            this.btnReplaceLayer.Text = "Replace Layer";
            this.btnReplaceLayer.UseVisualStyleBackColor = true;
            this.btnReplaceLayer.Click += new System.EventHandler(this.btnReplceSelectedLayer_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(391, 353);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(98, 31);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnDeleteLayer
            // 
            this.btnDeleteLayer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDeleteLayer.Enabled = false;
            this.btnDeleteLayer.Location = new System.Drawing.Point(12, 353);
            this.btnDeleteLayer.Name = "btnDeleteLayer";
            this.btnDeleteLayer.Size = new System.Drawing.Size(98, 31);
            this.btnDeleteLayer.TabIndex = 1;
            this.btnDeleteLayer.Text = "Delete Layer";
            this.btnDeleteLayer.UseVisualStyleBackColor = true;
            this.btnDeleteLayer.Click += new System.EventHandler(this.buttonDeleteSelectedLayer_Click);
            // 
            // mainSplitContainer
            // 
            this.mainSplitContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mainSplitContainer.Location = new System.Drawing.Point(10, 55);
            this.mainSplitContainer.Name = "mainSplitContainer";
            // 
            // mainSplitContainer.Panel1
            // 
            this.mainSplitContainer.Panel1.Controls.Add(this.listLayers);
            this.mainSplitContainer.Panel1MinSize = 100;
            // 
            // mainSplitContainer.Panel2
            // 
            this.mainSplitContainer.Panel2.Controls.Add(this.listObjects);
            this.mainSplitContainer.Panel2MinSize = 100;
            this.mainSplitContainer.Size = new System.Drawing.Size(378, 289);
            this.mainSplitContainer.SplitterDistance = 189;
            this.mainSplitContainer.SplitterWidth = 6;
            this.mainSplitContainer.TabIndex = 12;
            // 
            // listLayers
            // 
            this.listLayers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listLayers.Location = new System.Drawing.Point(0, 0);
            this.listLayers.MinimumSize = new System.Drawing.Size(100, 150);
            this.listLayers.Name = "listLayers";
            this.listLayers.Size = new System.Drawing.Size(189, 289);
            this.listLayers.TabIndex = 0;
            // 
            // listObjects
            // 
            this.listObjects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listObjects.Location = new System.Drawing.Point(0, 0);
            this.listObjects.MinimumSize = new System.Drawing.Size(100, 150);
            this.listObjects.Name = "listObjects";
            this.listObjects.Size = new System.Drawing.Size(183, 289);
            this.listObjects.TabIndex = 2;
            // 
            // btnManageStyle
            // 
            this.btnManageStyle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnManageStyle.Enabled = false;
            this.btnManageStyle.Location = new System.Drawing.Point(391, 146);
            this.btnManageStyle.Name = "btnManageStyle";
            this.btnManageStyle.Size = new System.Drawing.Size(98, 31);
            this.btnManageStyle.TabIndex = 4;
            this.btnManageStyle.Text = "Edit Style";
            this.btnManageStyle.UseVisualStyleBackColor = true;
            this.btnManageStyle.Click += new System.EventHandler(this.btnManageLayerObject_Click);
            // 
            // btnPurge
            // 
            this.btnPurge.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPurge.Enabled = false;
            this.btnPurge.Location = new System.Drawing.Point(391, 183);
            this.btnPurge.Name = "btnPurge";
            this.btnPurge.Size = new System.Drawing.Size(98, 31);
            this.btnPurge.TabIndex = 5;
            this.btnPurge.Text = "Purge Styles";
            this.btnPurge.UseVisualStyleBackColor = true;
            this.btnPurge.Click += new System.EventHandler(this.btnPurgeObjectsButton_Click);
            // 
            // statusTimer
            // 
            this.statusTimer.Interval = 10000;
            this.statusTimer.Tick += new System.EventHandler(this.statusTimerTick);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(495, 411);
            this.Controls.Add(this.btnDeleteLayer);
            this.Controls.Add(this.mainSplitContainer);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnPurge);
            this.Controls.Add(this.btnManageStyle);
            this.Controls.Add(this.btnReplaceLayer);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.licenseStatusStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(420, 450);
            this.Name = "MainForm";
            this.Text = "";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.licenseStatusStrip.ResumeLayout(false);
            this.licenseStatusStrip.PerformLayout();
            this.mainSplitContainer.Panel1.ResumeLayout(false);
            this.mainSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer)).EndInit();
            this.mainSplitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripDropDownButton toolStripMenu;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuEdit;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuPurge;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuSwap;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuAbout;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuSeparator5;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuClose;
        private System.Windows.Forms.ToolStripButton editButton;
        private System.Windows.Forms.ToolStripButton purgeButton;
        private System.Windows.Forms.ToolStripButton layerSwapButton;
        private System.Windows.Forms.ToolStripButton selectAllButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton licenseDataSetupButton;
        private System.Windows.Forms.ToolStripButton licenseDataUpdateButton;
        private System.Windows.Forms.ToolStripButton licenseDataExportButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton userGuideButton;
        public System.Windows.Forms.StatusStrip licenseStatusStrip;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuSelectObjectsOnLayer;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuSelectAll;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemLicenseDataSetup;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemLicenseDataUpdate;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemLicenseDataExport;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuSeparator2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuUserGuide;
        private System.Windows.Forms.ToolStripButton aboutButton;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuOptions;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuSeparator4;
        private System.Windows.Forms.ToolStripButton optionsButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuChangeLicense;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuRequestFeature;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuReportBug;
        private System.Windows.Forms.Button btnReplaceLayer;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnDeleteLayer;
        private System.Windows.Forms.SplitContainer mainSplitContainer;
        internal TELBEZO.CIM.LayerTrace.UserControls.FilteredListBox listLayers;
        private System.Windows.Forms.Button btnManageStyle;
        private System.Windows.Forms.Button btnPurge;
        private TELBEZO.CIM.LayerTrace.UserControls.FilteredListBox listObjects;
        private System.Windows.Forms.ToolStripStatusLabel lblStatusBar;
        private System.Windows.Forms.Timer statusTimer;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuRefresh;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuSeparator3;
        private System.Windows.Forms.ToolStripButton refreshButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton videoGuideButton;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuVideoGuide;
        private System.Windows.Forms.ToolStripButton requestFeatureButton;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar;

    }
}
