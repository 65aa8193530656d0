/*
 * Builds the Map Targets window and handles its commands. InitializeComponent creates a white
 * toolbar, a dropdown menu mirroring it, a status strip and a docked edit panel holding a
 * read-only two-column grid with Cancel and Update buttons, and it attaches Shown, FormClosing and
 * FormClosed to the handlers that load and save window placement and release the license manager.
 * Menu items and toolbar buttons call shared helpers for settings, videos, feature requests, bug
 * reports, About, user guide, support and closing. Every click handler except the support button's
 * catches exceptions and reports them through Common.ErrorMsg with its own qualified method name.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Reflection;

using Acad = Autodesk.AutoCAD.ApplicationServices.Application;


using TELBEZO.Authentication.Shared;
using TELBEZO.Accounts.Shared;
using TELBEZO.Client.Shared;
using TELBEZO.Licensing.Client;
using TELBEZO.Util.DebugTools;
using TELBEZO.Util.CommonDialogs;

using TELBEZO.Analytics.Shared;
using TELBEZO.Analytics.Client;

using TELBEZO.AutoCAD.Storage2020;
using TELBEZO.CIM.CorridorMapper.Classes;
using TELBEZO.CIM.CorridorMapper.Classes.LinearCorridor;
using TELBEZO.CIM.CorridorMapper.Classes.Targets.Surface;
using TELBEZO.CIM.CorridorMapper.Classes.Targets;
using TELBEZO.CIM.CorridorMapper.Classes.Targets.WidthOffset;
using TELBEZO.CIM.CorridorMapper.Classes.Targets.SlopeElevation;

namespace TELBEZO.CIM.CorridorMapper
{
	internal partial class MapTargetsForm : Form
	{
        /// <summary>
        /// The disposing flag guards only the designer container; base.Dispose must run in both
        /// cases. The form's licenseManager is not released here; MapTargetsForm_FormClosed
        /// releases it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) { components.Dispose(); }
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MapTargetsForm));
            System.Windows.Forms.DataGridViewCellStyle gridDataGridCellStyle = new DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle gridDataGridCellStyleLeft = new DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle gridDataGridCellStyleCenter = new DataGridViewCellStyle();
            toolStripMain = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonMenu = new System.Windows.Forms.ToolStripDropDownButton();
            this.menuItemPreferences = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemVersionInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemBuy = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemLicenseStatus = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemCheckForUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeperatorLicensePre = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemManual = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemUpgrade = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemLicenseVersion = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeperatorLicensePost = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeperatorSettings = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemUserGuide = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemVideos = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemRecommend = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemBug = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemLicensing = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeperatorRecBug = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemClose = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonPreferences = new System.Windows.Forms.ToolStripButton();
            this.buttonVersionInfo = new System.Windows.Forms.ToolStripButton();
            this.buttonBuy = new System.Windows.Forms.ToolStripButton();
            this.buttonCheckForUpdate = new System.Windows.Forms.ToolStripButton();
            this.buttonSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.buttonManual = new System.Windows.Forms.ToolStripButton();
            this.buttonUpgrade = new System.Windows.Forms.ToolStripButton();
            this.buttonLicenseVersion = new System.Windows.Forms.ToolStripButton();
            this.buttonSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.buttonSettings = new System.Windows.Forms.ToolStripButton();
            this.buttonSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.buttonHelp = new System.Windows.Forms.ToolStripButton();
            this.buttonVideos = new System.Windows.Forms.ToolStripButton();
            this.buttonSupport = new System.Windows.Forms.ToolStripButton();
            this.buttonAbout = new System.Windows.Forms.ToolStripButton();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.panelEdit = new System.Windows.Forms.Panel();
            this.labelPickOrOdit = new System.Windows.Forms.Label();
            this.editDataGridView = new System.Windows.Forms.DataGridView();
            this.tParamDataGirdViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ValueDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonUpdate = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.toolStripMain.SuspendLayout();
            this.panelEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.editDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStripMain
            // 
            this.toolStripMain.BackColor = System.Drawing.Color.White;
            this.toolStripMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonMenu,
            this.buttonPreferences,
            this.buttonVersionInfo,
            this.buttonBuy,
            this.buttonCheckForUpdate,
            this.buttonSeparator1,
            this.buttonManual,
            this.buttonUpgrade,
            this.buttonLicenseVersion,
            this.buttonSeparator2,
            this.buttonSettings,
            this.buttonSeparator3,
            this.buttonHelp,
            this.buttonVideos,
            this.buttonSupport,
            this.buttonAbout});
            this.toolStripMain.Location = new System.Drawing.Point(0, 0);
            this.toolStripMain.Name = "toolStripMain";
            this.toolStripMain.Padding = new System.Windows.Forms.Padding(0);
            this.toolStripMain.Size = new System.Drawing.Size(413, 43);
            this.toolStripMain.TabIndex = 11;
            this.toolStripMain.Text = "toolStripMain";
            // 
            // toolStripButtonMenu
            // 
            this.toolStripButtonMenu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemPreferences,
            this.menuItemVersionInfo,
            this.menuItemBuy,
            this.menuItemLicenseStatus,
            this.menuItemCheckForUpdate,
            this.toolStripSeperatorLicensePre,
            this.menuItemManual,
            this.menuItemUpgrade,
            this.menuItemLicenseVersion,
            this.toolStripSeperatorLicensePost,
            this.menuItemSettings,
            this.toolStripSeperatorSettings,
            this.menuItemUserGuide,
            this.menuItemVideos,
            this.menuItemAbout,
            this.menuItemRecommend,
            this.menuItemBug,
            this.menuItemLicensing,
            this.toolStripSeperatorRecBug,
            this.menuItemClose});
            this.toolStripButtonMenu.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonMenu.Image")));
            this.toolStripButtonMenu.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonMenu.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.toolStripButtonMenu.Name = "toolStripButtonMenu";
            this.toolStripButtonMenu.Padding = new System.Windows.Forms.Padding(2);
            this.toolStripButtonMenu.Size = new System.Drawing.Size(49, 40);
            // 
            // menuItemPreferences
            // 
            this.menuItemPreferences.Image = ((System.Drawing.Image)(resources.GetObject("menuItemPreferences.Image")));
            this.menuItemPreferences.Name = "menuItemPreferences";
            this.menuItemPreferences.Size = new System.Drawing.Size(158, 22);
            this.menuItemPreferences.Text = "Preferences...";
            this.menuItemPreferences.ToolTipText = "Preferences...";
            this.menuItemPreferences.Visible = false;
            // 
            // menuItemVersionInfo
            // 
            this.menuItemVersionInfo.Image = ((System.Drawing.Image)(resources.GetObject("menuItemVersionInfo.Image")));
            this.menuItemVersionInfo.Name = "menuItemVersionInfo";
            this.menuItemVersionInfo.Size = new System.Drawing.Size(158, 22);
            this.menuItemVersionInfo.Text = "Add-in Information...";
            this.menuItemVersionInfo.ToolTipText = "Add-in Information...";
            this.menuItemVersionInfo.Visible = false;
            // 
            // menuItemBuy
            // 
            this.menuItemBuy.Image = ((System.Drawing.Image)(resources.GetObject("menuItemBuy.Image")));
            this.menuItemBuy.Name = "menuItemBuy";
            this.menuItemBuy.Size = new System.Drawing.Size(158, 22);
            this.menuItemBuy.Text = "Purchase License...";
            this.menuItemBuy.ToolTipText = "Purchase License...";
            this.menuItemBuy.Visible = false;
            // 
            // menuItemLicenseStatus
            // 
            this.menuItemLicenseStatus.Name = "menuItemLicenseStatus";
            this.menuItemLicenseStatus.Size = new System.Drawing.Size(158, 22);
            this.menuItemLicenseStatus.Text = "Status (Demo / Trial)";
            this.menuItemLicenseStatus.ToolTipText = "Status (Demo / Trial)";
            this.menuItemLicenseStatus.Visible = false;
            // 
            // menuItemCheckForUpdate
            // 
            this.menuItemCheckForUpdate.Image = ((System.Drawing.Image)(resources.GetObject("menuItemCheckForUpdate.Image")));
            this.menuItemCheckForUpdate.Name = "menuItemCheckForUpdate";
            this.menuItemCheckForUpdate.Size = new System.Drawing.Size(158, 22);
            this.menuItemCheckForUpdate.Text = "Check for Update...";
            this.menuItemCheckForUpdate.ToolTipText = "Check for Update...";
            this.menuItemCheckForUpdate.Visible = false;
            // 
            // toolStripSeperatorLicensePre
            // 
            this.toolStripSeperatorLicensePre.Name = "toolStripSeperatorLicensePre";
            this.toolStripSeperatorLicensePre.Size = new System.Drawing.Size(155, 6);
            this.toolStripSeperatorLicensePre.Visible = false;
            // 
            // menuItemManual
            // 
            this.menuItemManual.Image = ((System.Drawing.Image)(resources.GetObject("menuItemManual.Image")));
            this.menuItemManual.Name = "menuItemManual";
            this.menuItemManual.Size = new System.Drawing.Size(158, 22);
            this.menuItemManual.Text = "Manual";
            this.menuItemManual.ToolTipText = "Manual";
            this.menuItemManual.Visible = false;
            // 
            // menuItemUpgrade
            // 
            this.menuItemUpgrade.Image = ((System.Drawing.Image)(resources.GetObject("menuItemUpgrade.Image")));
            this.menuItemUpgrade.Name = "menuItemUpgrade";
            this.menuItemUpgrade.Size = new System.Drawing.Size(158, 22);
            this.menuItemUpgrade.Text = "Upgrade...";
            this.menuItemUpgrade.ToolTipText = "Upgrade...";
            this.menuItemUpgrade.Visible = false;
            // 
            // menuItemLicenseVersion
            // 
            this.menuItemLicenseVersion.Image = ((System.Drawing.Image)(resources.GetObject("menuItemLicenseVersion.Image")));
            this.menuItemLicenseVersion.Name = "menuItemLicenseVersion";
            this.menuItemLicenseVersion.Size = new System.Drawing.Size(158, 22);
            this.menuItemLicenseVersion.Text = "Version (4 / 5)";
            this.menuItemLicenseVersion.ToolTipText = "Version (4 / 5)";
            this.menuItemLicenseVersion.Visible = false;
            // 
            // toolStripSeperatorLicensePost
            // 
            this.toolStripSeperatorLicensePost.Name = "toolStripSeperatorLicensePost";
            this.toolStripSeperatorLicensePost.Size = new System.Drawing.Size(155, 6);
            this.toolStripSeperatorLicensePost.Visible = false;
            // 
            // menuItemSettings
            // 
            this.menuItemSettings.Image = ((System.Drawing.Image)(resources.GetObject("menuItemSettings.Image")));
            this.menuItemSettings.Name = "menuItemSettings";
            this.menuItemSettings.Size = new System.Drawing.Size(158, 22);
            this.menuItemSettings.Text = "Settings...";
            this.menuItemSettings.ToolTipText = "Settings...";
            this.menuItemSettings.Click += new System.EventHandler(this.SettingsToolStripMenuItem_Click);
            // 
            // toolStripSeperatorSettings
            // 
            this.toolStripSeperatorSettings.Name = "toolStripSeperatorSettings";
            this.toolStripSeperatorSettings.Size = new System.Drawing.Size(155, 6);
            // 
            // menuItemUserGuide
            // 
            this.menuItemUserGuide.Image = ((System.Drawing.Image)(resources.GetObject("menuItemUserGuide.Image")));
            this.menuItemUserGuide.Name = "menuItemUserGuide";
            this.menuItemUserGuide.Size = new System.Drawing.Size(158, 22);
            this.menuItemUserGuide.Text = "User Guide...";
            this.menuItemUserGuide.ToolTipText = "User Guide...";
            this.menuItemUserGuide.Click += new System.EventHandler(this.MenuItemHelp_Click);
            // 
            // menuItemVideos
            // 
            this.menuItemVideos.Image = ((System.Drawing.Image)(resources.GetObject("menuItemVideos.Image")));
            this.menuItemVideos.Name = "menuItemVideos";
            this.menuItemVideos.Size = new System.Drawing.Size(158, 22);
            this.menuItemVideos.Text = "Video Library";
            this.menuItemVideos.Click += new System.EventHandler(this.MenuItemVideos_Click);
            // 
            // menuItemAbout
            // 
            this.menuItemAbout.Image = ((System.Drawing.Image)(resources.GetObject("menuItemAbout.Image")));
            this.menuItemAbout.Name = "menuItemAbout";
            this.menuItemAbout.Size = new System.Drawing.Size(158, 22);
            this.menuItemAbout.Text = "About...";
            this.menuItemAbout.ToolTipText = "About";
            this.menuItemAbout.Click += new System.EventHandler(this.MenuItemAbout_Click);
            // 
            // menuItemRecommend
            // 
            this.menuItemRecommend.Image = ((System.Drawing.Image)(resources.GetObject("menuItemRecommend.Image")));
            this.menuItemRecommend.Name = "menuItemRecommend";
            this.menuItemRecommend.Size = new System.Drawing.Size(158, 22);
            this.menuItemRecommend.Text = "Request Feature...";
            this.menuItemRecommend.Click += new System.EventHandler(this.RecommendFeature_Click);
            // 
            // menuItemBug
            // 
            this.menuItemBug.Image = ((System.Drawing.Image)(resources.GetObject("menuItemBug.Image")));
            this.menuItemBug.Name = "menuItemBug";
            this.menuItemBug.Size = new System.Drawing.Size(158, 22);
            this.menuItemBug.Text = "Report Bug...";
            this.menuItemBug.Click += new System.EventHandler(this.ReportBug_Click);
            // 
            // menuItemLicensing
            // 
            this.menuItemLicensing.Image = ((System.Drawing.Image)(resources.GetObject("menuItemLicensing.Image")));
            this.menuItemLicensing.Name = "menuItemLicensing";
            this.menuItemLicensing.Size = new System.Drawing.Size(158, 22);
            this.menuItemLicensing.Text = "Licensing...";
            this.menuItemLicensing.ToolTipText = "Licensing...";
            this.menuItemLicensing.Click += new System.EventHandler(this.MenuItemLicensing_Click);
            // 
            // toolStripSeperatorRecBug
            // 
            this.toolStripSeperatorRecBug.Name = "toolStripSeperatorRecBug";
            this.toolStripSeperatorRecBug.Size = new System.Drawing.Size(155, 6);
            // 
            // menuItemClose
            // 
            this.menuItemClose.Name = "menuItemClose";
            this.menuItemClose.Size = new System.Drawing.Size(158, 22);
            this.menuItemClose.Text = "Close";
            this.menuItemClose.ToolTipText = "Close";
            this.menuItemClose.Click += new System.EventHandler(this.MenuItemClose_Click);
            // 
            // buttonPreferences
            // 
            this.buttonPreferences.Image = ((System.Drawing.Image)(resources.GetObject("buttonPreferences.Image")));
            this.buttonPreferences.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonPreferences.Name = "buttonPreferences";
            this.buttonPreferences.Size = new System.Drawing.Size(51, 40);
            this.buttonPreferences.Text = "Preferences...";
            this.buttonPreferences.Visible = false;
            // 
            // buttonVersionInfo
            // 
            this.buttonVersionInfo.Image = ((System.Drawing.Image)(resources.GetObject("buttonVersionInfo.Image")));
            this.buttonVersionInfo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonVersionInfo.Name = "buttonVersionInfo";
            this.buttonVersionInfo.Size = new System.Drawing.Size(56, 40);
            this.buttonVersionInfo.Text = "Add-in Information...";
            this.buttonVersionInfo.Visible = false;
            // 
            // buttonBuy
            // 
            this.buttonBuy.Image = ((System.Drawing.Image)(resources.GetObject("buttonBuy.Image")));
            this.buttonBuy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonBuy.Name = "buttonBuy";
            this.buttonBuy.Size = new System.Drawing.Size(51, 40);
            this.buttonBuy.Text = "Purchase License...";
            this.buttonBuy.Visible = false;
            // 
            // buttonCheckForUpdate
            // 
            this.buttonCheckForUpdate.Image = ((System.Drawing.Image)(resources.GetObject("buttonCheckForUpdate.Image")));
            this.buttonCheckForUpdate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonCheckForUpdate.Name = "buttonCheckForUpdate";
            this.buttonCheckForUpdate.Size = new System.Drawing.Size(52, 40);
            this.buttonCheckForUpdate.Text = "Check for Update...";
            this.buttonCheckForUpdate.Visible = false;
            // 
            // buttonSeparator1
            // 
            this.buttonSeparator1.Name = "buttonSeparator1";
            this.buttonSeparator1.Size = new System.Drawing.Size(6, 43);
            this.buttonSeparator1.Visible = false;
            // 
            // buttonManual
            // 
            this.buttonManual.Image = ((System.Drawing.Image)(resources.GetObject("buttonManual.Image")));
            this.buttonManual.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonManual.Name = "buttonManual";
            this.buttonManual.Size = new System.Drawing.Size(46, 40);
            this.buttonManual.Text = "Manual";
            this.buttonManual.Visible = false;
            // 
            // buttonUpgrade
            // 
            this.buttonUpgrade.Image = ((System.Drawing.Image)(resources.GetObject("buttonUpgrade.Image")));
            this.buttonUpgrade.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonUpgrade.Name = "buttonUpgrade";
            this.buttonUpgrade.Size = new System.Drawing.Size(55, 40);
            this.buttonUpgrade.Text = "Upgrade...";
            this.buttonUpgrade.Visible = false;
            // 
            // buttonLicenseVersion
            // 
            this.buttonLicenseVersion.Image = ((System.Drawing.Image)(resources.GetObject("buttonLicenseVersion.Image")));
            this.buttonLicenseVersion.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonLicenseVersion.Name = "buttonLicenseVersion";
            this.buttonLicenseVersion.Size = new System.Drawing.Size(55, 40);
            this.buttonLicenseVersion.Text = "Version (4 / 5)";
            this.buttonLicenseVersion.Visible = false;
            // 
            // buttonSeparator2
            // 
            this.buttonSeparator2.Name = "buttonSeparator2";
            this.buttonSeparator2.Size = new System.Drawing.Size(6, 43);
            this.buttonSeparator2.Visible = false;
            // 
            // buttonSettings
            // 
            this.buttonSettings.Image = ((System.Drawing.Image)(resources.GetObject("buttonSettings.Image")));
            this.buttonSettings.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonSettings.Name = "buttonSettings";
            this.buttonSettings.Size = new System.Drawing.Size(69, 40);
            this.buttonSettings.Text = "Settings...";
            this.buttonSettings.ToolTipText = "Settings...";
            this.buttonSettings.Click += new System.EventHandler(this.buttonSettings_Click);
            // 
            // buttonSeparator3
            // 
            this.buttonSeparator3.Name = "buttonSeparator3";
            this.buttonSeparator3.Size = new System.Drawing.Size(6, 43);
            // 
            // buttonHelp
            // 
            this.buttonHelp.Image = ((System.Drawing.Image)(resources.GetObject("buttonHelp.Image")));
            this.buttonHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(52, 40);
            this.buttonHelp.Text = "User Guide...";
            this.buttonHelp.ToolTipText = "User Guide...";
            this.buttonHelp.Click += new System.EventHandler(this.ButtonHelp_Click);
            // 
            // buttonVideos
            // 
            this.buttonVideos.Image = ((System.Drawing.Image)(resources.GetObject("buttonVideos.Image")));
            this.buttonVideos.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonVideos.Name = "buttonVideos";
            this.buttonVideos.Size = new System.Drawing.Size(62, 40);
            this.buttonVideos.Text = "Video Library";
            this.buttonVideos.Click += new System.EventHandler(this.MenuItemVideos_Click);
            // 
            // buttonSupport
            // 
            this.buttonSupport.Image = ((System.Drawing.Image)(resources.GetObject("buttonSupport.Image")));
            this.buttonSupport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonSupport.Name = "buttonSupport";
            this.buttonSupport.Size = new System.Drawing.Size(78, 40);
            this.buttonSupport.Text = "Support";
            this.buttonSupport.Click += new System.EventHandler(this.ToolStripButtonSupport_Click);
            // 
            // buttonAbout
            // 
            this.buttonAbout.Image = ((System.Drawing.Image)(resources.GetObject("buttonAbout.Image")));
            this.buttonAbout.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonAbout.Name = "buttonAbout";
            this.buttonAbout.Size = new System.Drawing.Size(60, 40);
            this.buttonAbout.Text = "About...";
            this.buttonAbout.ToolTipText = "About";
            this.buttonAbout.Click += new System.EventHandler(this.ButtonAbout_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.Location = new System.Drawing.Point(0, 189);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(413, 22);
            this.statusStrip.TabIndex = 10;
            this.statusStrip.Text = "statusStrip";
            // 
            // panelEdit
            // 
            this.panelEdit.Controls.Add(this.labelPickOrOdit);
            this.panelEdit.Controls.Add(this.editDataGridView);
            this.panelEdit.Controls.Add(this.buttonUpdate);
            this.panelEdit.Controls.Add(this.buttonCancel);
            this.panelEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEdit.Location = new System.Drawing.Point(0, 43);
            this.panelEdit.Name = "panelEdit";
            this.panelEdit.Size = new System.Drawing.Size(413, 146);
            this.panelEdit.TabIndex = 12;
            // 
            // labelPickOrOdit
            // 
            this.labelPickOrOdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPickOrOdit.Location = new System.Drawing.Point(17, 8);
            this.labelPickOrOdit.Name = "labelPickOrOdit";
            this.labelPickOrOdit.Size = new System.Drawing.Size(379, 23);
            this.labelPickOrOdit.TabIndex = 19;
            this.labelPickOrOdit.Text = "To update exisiting target(s), Pick or Edit graphical values and click UPDATE bu" +
    "tton.";
            this.labelPickOrOdit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // editDataGridView
            // 
            this.editDataGridView.AllowUserToAddRows = false;
            this.editDataGridView.AllowUserToDeleteRows = false;
            this.editDataGridView.AllowUserToResizeColumns = false;
            this.editDataGridView.AllowUserToResizeRows = false;
            gridDataGridCellStyle.BackColor = System.Drawing.SystemColors.ControlLight;
            this.editDataGridView.AlternatingRowsDefaultCellStyle = gridDataGridCellStyle;
            this.editDataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.editDataGridView.BackgroundColor = System.Drawing.SystemColors.Info;
            this.editDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.editDataGridView.ColumnHeadersVisible = false;
            this.editDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.tParamDataGirdViewTextBoxColumn,
            this.ValueDataGridViewTextBoxColumn});
            this.editDataGridView.Location = new System.Drawing.Point(17, 34);
            this.editDataGridView.Name = "editDataGridView";
            this.editDataGridView.ReadOnly = true;
            this.editDataGridView.RowHeadersVisible = false;
            this.editDataGridView.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.editDataGridView.Size = new System.Drawing.Size(379, 69);
            this.editDataGridView.TabIndex = 18;
            // 
            // tParamDataGirdViewTextBoxColumn
            // 
            this.tParamDataGirdViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            gridDataGridCellStyleLeft.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.tParamDataGirdViewTextBoxColumn.DefaultCellStyle = gridDataGridCellStyleLeft;
            this.tParamDataGirdViewTextBoxColumn.HeaderText = "";
            this.tParamDataGirdViewTextBoxColumn.Name = "tParamDataGirdViewTextBoxColumn";
            this.tParamDataGirdViewTextBoxColumn.ReadOnly = true;
            // 
            // ValueDataGridViewTextBoxColumn
            // 
            gridDataGridCellStyleCenter.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ValueDataGridViewTextBoxColumn.DefaultCellStyle = gridDataGridCellStyleCenter;
            this.ValueDataGridViewTextBoxColumn.HeaderText = "";
            this.ValueDataGridViewTextBoxColumn.Name = "ValueDataGridViewTextBoxColumn";
            this.ValueDataGridViewTextBoxColumn.ReadOnly = true;
            this.ValueDataGridViewTextBoxColumn.Width = 60;
            // 
            // buttonUpdate
            // 
            this.buttonUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonUpdate.DialogResult = System.Windows.Forms.DialogResult.No;
            this.buttonUpdate.Location = new System.Drawing.Point(326, 115);
            this.buttonUpdate.Name = "buttonUpdate";
            this.buttonUpdate.Size = new System.Drawing.Size(70, 23);
            this.buttonUpdate.TabIndex = 17;
            this.buttonUpdate.Text = "&UPDATE";
            this.buttonUpdate.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.buttonCancel.Location = new System.Drawing.Point(247, 115);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(70, 23);
            this.buttonCancel.TabIndex = 16;
            this.buttonCancel.Text = "&CANCEL";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // CreateTargetsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(413, 211);
            this.Controls.Add(this.panelEdit);
            this.Controls.Add(this.toolStripMain);
            this.Controls.Add(this.statusStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(429, 250);
            this.Name = "CreateTargetsForm";
            this.Text = "Corridor Mapper 2021 - Map Targets";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MapTargetsForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MapTargetsForm_FormClosed);
            this.Shown += new System.EventHandler(this.MapTargetsForm_Shown);
            this.toolStripMain.ResumeLayout(false);
            this.toolStripMain.PerformLayout();
            this.panelEdit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.editDataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

        /// <summary>
        /// Does the same work as buttonSettings_Click, but a separate handler makes an error report
        /// name the control path that failed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ShowSettings();
            }
            catch (Exception eX)
            {
                // The caller string joins the declaring type and method name, for example
                // "TELBEZO.CIM.CorridorMapper.MapTargetsForm.SettingsToolStripMenuItem_Click", so
                // the error dialog says which handler threw.
                Common.ErrorMsg(
                    eX,
                    MethodBase.GetCurrentMethod().DeclaringType + "." + MethodBase.GetCurrentMethod().Name,
                    this as IWin32Window);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void buttonSettings_Click(object sender, EventArgs e)
        {
            try
            {
                ShowSettings();
            }
            catch (Exception eX)
            {
                Common.ErrorMsg(
                    eX,
                    MethodBase.GetCurrentMethod().DeclaringType + "." + MethodBase.GetCurrentMethod().Name,
                    this as IWin32Window);
            }
        }

        /// <summary>
        /// Both menuItemVideos and buttonVideos are wired to this one handler, so an error report
        /// names this method whichever control was clicked.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MenuItemVideos_Click(object sender, EventArgs e)
        {
            try
            {
                ShowVideos();
            }
            catch (Exception eX)
            {
                Common.ErrorMsg(
                    eX,
                    MethodBase.GetCurrentMethod().DeclaringType + "." + MethodBase.GetCurrentMethod().Name,
                    this as IWin32Window);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RecommendFeature_Click(object sender, EventArgs e)
        {
            try
            {
                RequestFeature();
            }
            catch (Exception eX)
            {
                Common.ErrorMsg(
                    eX,
                    MethodBase.GetCurrentMethod().DeclaringType + "." + MethodBase.GetCurrentMethod().Name,
                    this as IWin32Window);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReportBug_Click(object sender, EventArgs e)
        {
            try
            {
                ReportBug();
            }
            catch (Exception eX)
            {
                Common.ErrorMsg(
                    eX,
                    MethodBase.GetCurrentMethod().DeclaringType + "." + MethodBase.GetCurrentMethod().Name,
                    this as IWin32Window);
            }
        }

        /// <summary>
        /// Clearing first lets repeated calls replace the three rows instead of appending more.
        /// Each row maps by column order, with the target-type label in the first column and the
        /// count as text in the second. For example, (2, 0, 5) yields surface "2", width/offset "0"
        /// and slope/elevation "5". AllowUserToAddRows is false, so no blank entry row follows
        /// them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void UpdateEditGridFromFSC(int SC, int MC, int EI)
        {
            editDataGridView.Rows.Clear();

            editDataGridView.Rows.Add(new object[] { MapperStatics.TargetTypeSurface, SC.ToString() });
            editDataGridView.Rows.Add(new object[] { MapperStatics.TargetTypeWidthOffset, MC.ToString() });
            editDataGridView.Rows.Add(new object[] { MapperStatics.TargetTypeSlopeElevation, EI.ToString() });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ButtonAbout_Click(object sender, EventArgs e)
        {
            try
            {
                ShowAboutForm();
            }
            catch (Exception eX)
            {
                Common.ErrorMsg(
                    eX,
                    MethodBase.GetCurrentMethod().DeclaringType + "." + MethodBase.GetCurrentMethod().Name,
                    this as IWin32Window);
            }
        }

        /// <summary>
        /// Gets its URLs from Common.GetLicenseManager(), not from the form's licenseManager field.
        /// It has no catch of its own, so an exception while building the data reaches the calling
        /// click handler and the dialog never opens.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowAboutForm()
        {
            string latestInstaller = string.Empty;
            string buyPro = Common.GetLicenseManager().GetBuyNowUrl();
            latestInstaller = Common.GetLicenseManager().GetLatestInstallerDownloadUrl();

            // ProductFamily is set through an object initializer after the constructor runs. The
            // two trailing empty strings are passed as given.
            AboutForm aboutForm = new AboutForm(new AboutFormData(
                Common.GetAddinName(),
                Common.GetCopyright(),
                Common.GetUpdateURL(),
                Common.GetManualURL(),
                Common.GetHelpURL(),
                Common.GetLocalHelpFilePath(),
                System.Reflection.Assembly.GetExecutingAssembly(),
                latestInstaller,
                buyPro, "", "")
            { ProductFamily = ProductFamily.Map3D });
            // Shown modally with this form as owner, so the Map Targets window stays blocked until
            // About closes.
            aboutForm.ShowDialog(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MenuItemAbout_Click(object sender, EventArgs e)
        {
            try
            {
                ShowAboutForm();
            }
            catch (Exception eX)
            {
                Common.ErrorMsg(
                    eX,
                    MethodBase.GetCurrentMethod().DeclaringType + "." + MethodBase.GetCurrentMethod().Name,
                    this as IWin32Window);
            }
        }

        /// <summary>
        /// Close raises FormClosing, which saves window placement and user preferences, and then
        /// FormClosed, which ends the processing command and disposes the license manager.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MenuItemClose_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception eX)
            {
                Common.ErrorMsg(
                    eX,
                    MethodBase.GetCurrentMethod().DeclaringType + "." + MethodBase.GetCurrentMethod().Name,
                    this as IWin32Window);
            }
        }

        /// <summary>
        /// Opens the local help file path with this form as owner; MenuItemHelp_Click and
        /// ButtonHelp_Click both route here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowUserGuide()
        {
            TELBEZO.Util.CommonDialogs.UserGuideFunctions.ShowUserGuide(Common.GetLocalHelpFilePath(), this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MenuItemHelp_Click(object sender, EventArgs e)
        {
            try
            {
                ShowUserGuide();
            }
            catch (Exception eX)
            {
                Common.ErrorMsg(
                    eX,
                    MethodBase.GetCurrentMethod().DeclaringType + "." + MethodBase.GetCurrentMethod().Name,
                    this as IWin32Window);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ButtonHelp_Click(object sender, EventArgs e)
        {
            try
            {
                ShowUserGuide();
            }
            catch (Exception eX)
            {
                Common.ErrorMsg(
                    eX,
                    MethodBase.GetCurrentMethod().DeclaringType + "." + MethodBase.GetCurrentMethod().Name,
                    this as IWin32Window);
            }
        }

        /// <summary>
        /// Sends a support request of type UserGroup with this form as owner; exceptions from it
        /// are not routed through Common.ErrorMsg.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ToolStripButtonSupport_Click(object sender, EventArgs e)
        {
            Common.SendSupportRequest(TELBEZOSupportType.UserGroup, this);
        }
    }
}
