using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TELBEZO.RET.SpreadsheetLink
{
    partial class FormMain
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.ddbSiteSelector = new System.Windows.Forms.ToolStripDropDownButton();
            this.MenuSiteControlPrevSite = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuSiteSelectorListView = new System.Windows.Forms.ToolStripMenuItem();
            this.TVContextMenuCopyToSite = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuSiteControlCopyOneSite = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuSiteControlCopyAllSites = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSettingsToggleCSVOverwrite = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSettingsToggleRomanUnitsOverride = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuSiteControlNextSite = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuSiteRenameSite = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuSiteControlCopyViewOnly = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewCurrentSite = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuSiteControlCopyViewOnly2 = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuSiteControlCreateSite = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSiteControlDuplicateSite = new System.Windows.Forms.ToolStripMenuItem();
            this.AllNeededSitesToAllSites = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuSiteControlDeleteSite = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripBtnSitePrev = new System.Windows.Forms.ToolStripButton();
            this.lastViewEditor = new System.Windows.Forms.ToolStripDropDownButton();
            this.ddbChangeSite = new System.Windows.Forms.ToolStripDropDownButton();
            this.changeSiteCopyToSite = new System.Windows.Forms.ToolStripMenuItem();
            this.changeSiteCopyOneSite = new System.Windows.Forms.ToolStripMenuItem();
            this.changeSiteCopyAllSites = new System.Windows.Forms.ToolStripMenuItem();
            this.goSettings = new System.Windows.Forms.ToolStripDropDownButton();
            this.settingsToggleCSVOverwrite = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToggleRomanUnitsOverride = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripBtnSiteNext = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripBtnRenameSite = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtnCopyViewOnly = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtnShowNeededSites = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtnDuplicateSite = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtnHelp = new System.Windows.Forms.ToolStripButton();
            this.listViewNeededSites = new System.Windows.Forms.ListView();
            this.columnHeaderSite = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.copyToActiveSiteButton = new System.Windows.Forms.Button();
            this.copyFromActiveSiteButton = new System.Windows.Forms.Button();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPageMapping = new System.Windows.Forms.TabPage();
            this.removeRoomButton = new System.Windows.Forms.Button();
            this.setDefaultRoomMappingBtn = new System.Windows.Forms.Button();
            this.listViewRooms = new System.Windows.Forms.ListView();
            this.columnHeaderRooms = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.clearMapping = new System.Windows.Forms.Button();
            this.checkBoxSelectAllRows = new System.Windows.Forms.CheckBox();
            this.labelMapped = new System.Windows.Forms.Label();
            this.removeRoomMapBtn = new System.Windows.Forms.Button();
            this.labelRooms = new System.Windows.Forms.Label();
            this.listViewDefaultRooms = new System.Windows.Forms.ListView();
            this.columnHeaderDefaultRooms = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.copyRoomsButton = new System.Windows.Forms.Button();
            this.pasteRoomsButton = new System.Windows.Forms.Button();
            this.tabPageExclusions = new System.Windows.Forms.TabPage();
            this.labelExclusionsWarning = new System.Windows.Forms.Label();
            this.groupBoxPhaseMapping = new System.Windows.Forms.GroupBox();
            this.labelExportPhaseEnd = new System.Windows.Forms.Label();
            this.labelDemoPhaseEnd = new System.Windows.Forms.Label();
            this.comboBoxExportPhase = new System.Windows.Forms.ComboBox();
            this.checkBoxExportPhase = new System.Windows.Forms.CheckBox();
            this.comboBoxDemoPhase = new System.Windows.Forms.ComboBox();
            this.checkBoxDemoPhase = new System.Windows.Forms.CheckBox();
            this.comboBoxExistingPhase = new System.Windows.Forms.ComboBox();
            this.checkBoxExistingPhase = new System.Windows.Forms.CheckBox();
            this.groupBoxConfiguration = new System.Windows.Forms.GroupBox();
            this.DashboardLevelAssociationsComboBox = new System.Windows.Forms.ComboBox();
            this.DashboardRoomElevationTypeComboBox = new System.Windows.Forms.ComboBox();
            this.FlipStructureComboBox = new System.Windows.Forms.ComboBox();
            this.MEPViewMappingComboBox = new System.Windows.Forms.ComboBox();
            this.DashboardLevelAssociationsValueComboBox = new System.Windows.Forms.ComboBox();
            this.DashboardRoomElevationValueComboBox = new System.Windows.Forms.ComboBox();
            this.FlipStructureValueComboBox = new System.Windows.Forms.ComboBox();
            this.MEPViewMappingValueComboBox = new System.Windows.Forms.ComboBox();
            this.DashboardLevelAssociationsParameterComboBox = new System.Windows.Forms.ComboBox();
            this.DashboardRoomElevationParameterComboBox = new System.Windows.Forms.ComboBox();
            this.FlipStructureParameterComboBox = new System.Windows.Forms.ComboBox();
            this.MEPViewMappingParameterComboBox = new System.Windows.Forms.ComboBox();
            this.FacilityDisciplineMappingComboBox = new System.Windows.Forms.ComboBox();
            this.FacilityDisciplineMappingLabel = new System.Windows.Forms.Label();
            this.DashboardLevelAssociationsCheckBox = new System.Windows.Forms.CheckBox();
            this.DashboardRoomElevationsCheckBox = new System.Windows.Forms.CheckBox();
            this.FlipStructureCheckBox = new System.Windows.Forms.CheckBox();
            this.MEPViewMappingCheckBox = new System.Windows.Forms.CheckBox();
            this.groupBoxRoomFilters = new System.Windows.Forms.GroupBox();
            this.checkBoxUniquePhase = new System.Windows.Forms.CheckBox();
            this.comboBoxPhaseFilter = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.checkBoxLimitToPhases = new System.Windows.Forms.CheckBox();
            this.checkBoxIgnoreRoomsIn = new System.Windows.Forms.CheckBox();
            this.checkBoxIgnoreZeroAreas = new System.Windows.Forms.CheckBox();
            this.tabPageExportImport = new System.Windows.Forms.TabPage();
            this.panelSiteView = new System.Windows.Forms.Panel();
            this.radioSiteViewMulti = new System.Windows.Forms.RadioButton();
            this.radioSiteViewSingle = new System.Windows.Forms.RadioButton();
            this.panelView1 = new System.Windows.Forms.Panel();
            this.radioView1Multi = new System.Windows.Forms.RadioButton();
            this.radioView1Single = new System.Windows.Forms.RadioButton();
            this.panelView2 = new System.Windows.Forms.Panel();
            this.radioView2Multi = new System.Windows.Forms.RadioButton();
            this.radioView2Single = new System.Windows.Forms.RadioButton();
            this.panelView3 = new System.Windows.Forms.Panel();
            this.radioView3Multi = new System.Windows.Forms.RadioButton();
            this.radioView3Single = new System.Windows.Forms.RadioButton();
            this.panelView4 = new System.Windows.Forms.Panel();
            this.radioView4Single = new System.Windows.Forms.RadioButton();
            this.radioView4Multi = new System.Windows.Forms.RadioButton();
            this.labelView4 = new System.Windows.Forms.Label();
            this.comboBoxView4 = new System.Windows.Forms.ComboBox();
            this.labelView3 = new System.Windows.Forms.Label();
            this.comboBoxView3 = new System.Windows.Forms.ComboBox();
            this.labelView2 = new System.Windows.Forms.Label();
            this.comboBoxView2 = new System.Windows.Forms.ComboBox();
            this.labelView1 = new System.Windows.Forms.Label();
            this.comboBoxView1 = new System.Windows.Forms.ComboBox();
            this.labelSiteView = new System.Windows.Forms.Label();
            this.comboBoxSiteView = new System.Windows.Forms.ComboBox();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.buttonBrowseCsv = new System.Windows.Forms.Button();
            this.buttonBrowseSpreadsheet = new System.Windows.Forms.Button();
            this.buttonXlsCopy = new System.Windows.Forms.Button();
            this.buttonXlsToCsv = new System.Windows.Forms.Button();
            this.comboSheet = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.labelSheet = new System.Windows.Forms.Label();
            this.listViewCsvExports = new System.Windows.Forms.ListView();
            this.columnHeaderCsvExports = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.comboSerialView = new System.Windows.Forms.ComboBox();
            this.toolStrip.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabPageMapping.SuspendLayout();
            this.tabPageExclusions.SuspendLayout();
            this.groupBoxPhaseMapping.SuspendLayout();
            this.groupBoxConfiguration.SuspendLayout();
            this.groupBoxRoomFilters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxPhaseFilter)).BeginInit();
            this.tabPageExportImport.SuspendLayout();
            this.panelSiteView.SuspendLayout();
            this.panelView1.SuspendLayout();
            this.panelView2.SuspendLayout();
            this.panelView3.SuspendLayout();
            this.panelView4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboSheet)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            this.toolStrip.BackColor = System.Drawing.Color.White;
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ddbSiteSelector,
            this.toolStripBtnSitePrev,
            this.lastViewEditor,
            this.ddbChangeSite,
            this.goSettings,
            this.toolStripSeparator5,
            this.toolStripBtnSiteNext,
            this.toolStripSeparator4,
            this.toolStripBtnRenameSite,
            this.toolStripBtnCopyViewOnly,
            this.toolStripBtnShowNeededSites,
            this.toolStripBtnDuplicateSite,
            this.toolStripBtnHelp});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Padding = new System.Windows.Forms.Padding(0);
            this.toolStrip.Size = new System.Drawing.Size(1009, 43);
            this.toolStrip.TabIndex = 14;
            this.toolStrip.Text = "stripMain";
            this.toolStrip.MouseEnter += new System.EventHandler(this.toolstrip_EnterCB);
            // 
            // ddbSiteSelector
            // 
            this.ddbSiteSelector.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ddbSiteSelector.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuSiteControlPrevSite,
            this.MenuSiteSelectorListView,
            this.menuSettings,
            this.toolStripSeparator3,
            this.MenuSiteControlNextSite,
            this.toolStripSeparator1,
            this.MenuSiteRenameSite,
            this.MenuSiteControlCopyViewOnly,
            this.menuViewCurrentSite,
            this.MenuSiteControlCopyViewOnly2,
            this.MenuSiteControlCreateSite,
            this.menuSiteControlDuplicateSite,
            this.AllNeededSitesToAllSites,
            this.toolStripSeparator2,
            this.MenuSiteControlDeleteSite});
            this.ddbSiteSelector.Image = ((System.Drawing.Image)(resources.GetObject("ddbSiteSelector.Image")));
            this.ddbSiteSelector.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ddbSiteSelector.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ddbSiteSelector.Name = "ddbSiteSelector";
            this.ddbSiteSelector.Padding = new System.Windows.Forms.Padding(2);
            this.ddbSiteSelector.Size = new System.Drawing.Size(49, 40);
            // 
            // MenuSiteControlPrevSite
            // 
            this.MenuSiteControlPrevSite.Image = ((System.Drawing.Image)(resources.GetObject("MenuSiteControlPrevSite.Image")));
            this.MenuSiteControlPrevSite.Name = "MenuSiteControlPrevSite";
            this.MenuSiteControlPrevSite.Size = new System.Drawing.Size(161, 22);
            this.MenuSiteControlPrevSite.Text = "Previous Site";
            this.MenuSiteControlPrevSite.ToolTipText = "Back One Site(F4)";
            this.MenuSiteControlPrevSite.Click += new System.EventHandler(this.MenuSiteControlPrevSite_Click);
            // 
            // MenuSiteSelectorListView
            // 
            this.MenuSiteSelectorListView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TVContextMenuCopyToSite,
            this.MenuSiteControlCopyOneSite,
            this.MenuSiteControlCopyAllSites});
            this.MenuSiteSelectorListView.Enabled = false;
            this.MenuSiteSelectorListView.Image = ((System.Drawing.Image)(resources.GetObject("MenuSiteSelectorListView.Image")));
            this.MenuSiteSelectorListView.Name = "MenuSiteSelectorListView";
            this.MenuSiteSelectorListView.Size = new System.Drawing.Size(161, 22);
            this.MenuSiteSelectorListView.Text = "Change current site";
            this.MenuSiteSelectorListView.ToolTipText = "Change current site";
            // 
            // TVContextMenuCopyToSite
            // 
            this.TVContextMenuCopyToSite.Name = "TVContextMenuCopyToSite";
            this.TVContextMenuCopyToSite.Size = new System.Drawing.Size(154, 22);
            this.TVContextMenuCopyToSite.Text = "Selected site detail";
            this.TVContextMenuCopyToSite.Click += new System.EventHandler(this.copySite_Click);
            // 
            // MenuSiteControlCopyOneSite
            // 
            this.MenuSiteControlCopyOneSite.Name = "MenuSiteControlCopyOneSite";
            this.MenuSiteControlCopyOneSite.Size = new System.Drawing.Size(154, 22);
            this.MenuSiteControlCopyOneSite.Text = "Selected site view";
            this.MenuSiteControlCopyOneSite.Click += new System.EventHandler(this.MenuSiteControlCopyOneSite_Click);
            // 
            // MenuSiteControlCopyAllSites
            // 
            this.MenuSiteControlCopyAllSites.Name = "MenuSiteControlCopyAllSites";
            this.MenuSiteControlCopyAllSites.Size = new System.Drawing.Size(154, 22);
            this.MenuSiteControlCopyAllSites.Text = "View to all sites";
            // 
            // menuSettings
            // 
            this.menuSettings.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuSettingsToggleCSVOverwrite,
            this.menuSettingsToggleRomanUnitsOverride});
            this.menuSettings.Image = ((System.Drawing.Image)(resources.GetObject("menuSettings.Image")));
            this.menuSettings.Name = "menuSettings";
            this.menuSettings.Size = new System.Drawing.Size(161, 22);
            this.menuSettings.Text = "Edit";
            this.menuSettings.ToolTipText = "Form Editor Mode";
            // 
            // menuSettingsToggleCSVOverwrite
            // 
            this.menuSettingsToggleCSVOverwrite.Name = "menuSettingsToggleCSVOverwrite";
            this.menuSettingsToggleCSVOverwrite.Size = new System.Drawing.Size(142, 22);
            this.menuSettingsToggleCSVOverwrite.Text = "Auto Overwrite";
            this.menuSettingsToggleCSVOverwrite.Click += new System.EventHandler(this.menuSettingsToggleCSVOverwrite_Click);
            // 
            // menuSettingsToggleRomanUnitsOverride
            // 
            this.menuSettingsToggleRomanUnitsOverride.Name = "menuSettingsToggleRomanUnitsOverride";
            this.menuSettingsToggleRomanUnitsOverride.Size = new System.Drawing.Size(142, 22);
            this.menuSettingsToggleRomanUnitsOverride.Text = "Scale Override";
            this.menuSettingsToggleRomanUnitsOverride.Click += new System.EventHandler(this.menuSettingsToggleRomanUnitsOverride_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(158, 6);
            // 
            // MenuSiteControlNextSite
            // 
            this.MenuSiteControlNextSite.Image = ((System.Drawing.Image)(resources.GetObject("MenuSiteControlNextSite.Image")));
            this.MenuSiteControlNextSite.Name = "MenuSiteControlNextSite";
            this.MenuSiteControlNextSite.Size = new System.Drawing.Size(161, 22);
            this.MenuSiteControlNextSite.Text = "Next Site";
            this.MenuSiteControlNextSite.ToolTipText = "Ahead One Site(F5)";
            this.MenuSiteControlNextSite.Click += new System.EventHandler(this.MenuSiteControlNextSite_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(158, 6);
            // 
            // MenuSiteRenameSite
            // 
            this.MenuSiteRenameSite.Image = ((System.Drawing.Image)(resources.GetObject("MenuSiteRenameSite.Image")));
            this.MenuSiteRenameSite.Name = "MenuSiteRenameSite";
            this.MenuSiteRenameSite.Size = new System.Drawing.Size(161, 22);
            this.MenuSiteRenameSite.Text = "Rename Current Site";
            this.MenuSiteRenameSite.ToolTipText = "Rename Current Site";
            this.MenuSiteRenameSite.Click += new System.EventHandler(this.MenuSiteRenameSite_Click);
            // 
            // MenuSiteControlCopyViewOnly
            // 
            this.MenuSiteControlCopyViewOnly.Image = ((System.Drawing.Image)(resources.GetObject("MenuSiteControlCopyViewOnly.Image")));
            this.MenuSiteControlCopyViewOnly.Name = "MenuSiteControlCopyViewOnly";
            this.MenuSiteControlCopyViewOnly.Size = new System.Drawing.Size(161, 22);
            this.MenuSiteControlCopyViewOnly.Text = "Selected to View";
            this.MenuSiteControlCopyViewOnly.Click += new System.EventHandler(this.MenuSiteControlCopyViewOnly_Click);
            // 
            // menuViewCurrentSite
            // 
            this.menuViewCurrentSite.Image = ((System.Drawing.Image)(resources.GetObject("menuViewCurrentSite.Image")));
            this.menuViewCurrentSite.Name = "menuViewCurrentSite";
            this.menuViewCurrentSite.Size = new System.Drawing.Size(161, 22);
            this.menuViewCurrentSite.Text = "View";
            this.menuViewCurrentSite.Click += new System.EventHandler(this.menuViewCurrentSite_Click);
            // 
            // MenuSiteControlCopyViewOnly2
            // 
            this.MenuSiteControlCopyViewOnly2.Image = ((System.Drawing.Image)(resources.GetObject("MenuSiteControlCopyViewOnly2.Image")));
            this.MenuSiteControlCopyViewOnly2.Name = "MenuSiteControlCopyViewOnly2";
            this.MenuSiteControlCopyViewOnly2.Size = new System.Drawing.Size(161, 22);
            this.MenuSiteControlCopyViewOnly2.Text = "View Only";
            this.MenuSiteControlCopyViewOnly2.Click += new System.EventHandler(this.MenuSiteControlCopyViewOnly2_Click);
            // 
            // MenuSiteControlCreateSite
            // 
            this.MenuSiteControlCreateSite.Image = ((System.Drawing.Image)(resources.GetObject("MenuSiteControlCreateSite.Image")));
            this.MenuSiteControlCreateSite.Name = "MenuSiteControlCreateSite";
            this.MenuSiteControlCreateSite.Size = new System.Drawing.Size(161, 22);
            this.MenuSiteControlCreateSite.Text = "New Editor";
            this.MenuSiteControlCreateSite.Click += new System.EventHandler(this.menuCreateNewSite_Click);
            // 
            // menuSiteControlDuplicateSite
            // 
            this.menuSiteControlDuplicateSite.Image = ((System.Drawing.Image)(resources.GetObject("menuSiteControlDuplicateSite.Image")));
            this.menuSiteControlDuplicateSite.Name = "menuSiteControlDuplicateSite";
            this.menuSiteControlDuplicateSite.Size = new System.Drawing.Size(161, 22);
            this.menuSiteControlDuplicateSite.Text = "Duplicate Editor";
            this.menuSiteControlDuplicateSite.ToolTipText = "Duplicate Current Editor";
            this.menuSiteControlDuplicateSite.Click += new System.EventHandler(this.menuDuplicateSite_Click);
            // 
            // AllNeededSitesToAllSites
            // 
            this.AllNeededSitesToAllSites.Image = ((System.Drawing.Image)(resources.GetObject("AllNeededSitesToAllSites.Image")));
            this.AllNeededSitesToAllSites.Name = "AllNeededSitesToAllSites";
            this.AllNeededSitesToAllSites.Size = new System.Drawing.Size(161, 22);
            this.AllNeededSitesToAllSites.Text = "Needed to all sites";
            this.AllNeededSitesToAllSites.ToolTipText = "Create new sites for all Needed sites and apply View settings. (opt: selected site" +
    ")";
            this.AllNeededSitesToAllSites.Click += new System.EventHandler(this.AllNeededSitesToAllSites_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(158, 6);
            // 
            // MenuSiteControlDeleteSite
            // 
            this.MenuSiteControlDeleteSite.Name = "MenuSiteControlDeleteSite";
            this.MenuSiteControlDeleteSite.Size = new System.Drawing.Size(161, 22);
            this.MenuSiteControlDeleteSite.Text = "Delete Current Site";
            this.MenuSiteControlDeleteSite.ToolTipText = "Delete Current Site";
            this.MenuSiteControlDeleteSite.Click += new System.EventHandler(this.MenuSiteControlDeleteSite_Click);
            // 
            // toolStripBtnSitePrev
            // 
            this.toolStripBtnSitePrev.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtnSitePrev.Image")));
            this.toolStripBtnSitePrev.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.toolStripBtnSitePrev.Name = "toolStripBtnSitePrev";
            this.toolStripBtnSitePrev.Size = new System.Drawing.Size(96, 40);
            this.toolStripBtnSitePrev.Text = "prev";
            this.toolStripBtnSitePrev.ToolTipText = "Back One Site(F4)";
            this.toolStripBtnSitePrev.Click += new System.EventHandler(this.toolStripBtnSitePrev_Click);
            // 
            // lastViewEditor
            // 
            this.lastViewEditor.Image = ((System.Drawing.Image)(resources.GetObject("lastViewEditor.Image")));
            this.lastViewEditor.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.lastViewEditor.Name = "lastViewEditor";
            this.lastViewEditor.Size = new System.Drawing.Size(151, 40);
            this.lastViewEditor.Text = "Last Editor Used";
            this.lastViewEditor.ToolTipText = "Last Editor Used";
            // 
            // ddbChangeSite
            // 
            this.ddbChangeSite.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.changeSiteCopyToSite,
            this.changeSiteCopyOneSite,
            this.changeSiteCopyAllSites});
            this.ddbChangeSite.Enabled = false;
            this.ddbChangeSite.Image = ((System.Drawing.Image)(resources.GetObject("ddbChangeSite.Image")));
            this.ddbChangeSite.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ddbChangeSite.Name = "ddbChangeSite";
            this.ddbChangeSite.Size = new System.Drawing.Size(105, 40);
            this.ddbChangeSite.Text = "Change current site";
            // 
            // changeSiteCopyToSite
            // 
            this.changeSiteCopyToSite.Name = "changeSiteCopyToSite";
            this.changeSiteCopyToSite.Size = new System.Drawing.Size(154, 22);
            this.changeSiteCopyToSite.Text = "Selected site detail";
            this.changeSiteCopyToSite.Click += new System.EventHandler(this.changeSiteCopyToSite_Click);
            // 
            // changeSiteCopyOneSite
            // 
            this.changeSiteCopyOneSite.Name = "changeSiteCopyOneSite";
            this.changeSiteCopyOneSite.Size = new System.Drawing.Size(154, 22);
            this.changeSiteCopyOneSite.Text = "Selected site view";
            this.changeSiteCopyOneSite.Click += new System.EventHandler(this.changeSiteCopyOneSite_Click);
            // 
            // changeSiteCopyAllSites
            // 
            this.changeSiteCopyAllSites.Name = "changeSiteCopyAllSites";
            this.changeSiteCopyAllSites.Size = new System.Drawing.Size(154, 22);
            this.changeSiteCopyAllSites.Text = "View to all sites";
            this.changeSiteCopyAllSites.Click += new System.EventHandler(this.changeSiteCopyAllSites_Click);
            // 
            // goSettings
            // 
            this.goSettings.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.settingsToggleCSVOverwrite,
            this.settingsToggleRomanUnitsOverride});
            this.goSettings.Image = ((System.Drawing.Image)(resources.GetObject("goSettings.Image")));
            this.goSettings.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.goSettings.Name = "goSettings";
            this.goSettings.Size = new System.Drawing.Size(107, 40);
            this.goSettings.Text = "Edit";
            // 
            // settingsToggleCSVOverwrite
            // 
            this.settingsToggleCSVOverwrite.Name = "settingsToggleCSVOverwrite";
            this.settingsToggleCSVOverwrite.Size = new System.Drawing.Size(142, 22);
            this.settingsToggleCSVOverwrite.Text = "Auto Overwrite";
            this.settingsToggleCSVOverwrite.Click += new System.EventHandler(this.settingsToggleCSVOverwrite_Click);
            // 
            // settingsToggleRomanUnitsOverride
            // 
            this.settingsToggleRomanUnitsOverride.Name = "settingsToggleRomanUnitsOverride";
            this.settingsToggleRomanUnitsOverride.Size = new System.Drawing.Size(142, 22);
            this.settingsToggleRomanUnitsOverride.Text = "Scale Override";
            this.settingsToggleRomanUnitsOverride.Click += new System.EventHandler(this.settingsToggleRomanUnitsOverride_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 43);
            // 
            // toolStripBtnSiteNext
            // 
            this.toolStripBtnSiteNext.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtnSiteNext.Image")));
            this.toolStripBtnSiteNext.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.toolStripBtnSiteNext.Name = "toolStripBtnSiteNext";
            this.toolStripBtnSiteNext.Size = new System.Drawing.Size(69, 40);
            this.toolStripBtnSiteNext.Text = "next";
            this.toolStripBtnSiteNext.ToolTipText = "Ahead One Site(F5)";
            this.toolStripBtnSiteNext.Click += new System.EventHandler(this.toolStripBtnSiteNext_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 43);
            // 
            // toolStripBtnRenameSite
            // 
            this.toolStripBtnRenameSite.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtnRenameSite.Image")));
            this.toolStripBtnRenameSite.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtnRenameSite.Name = "toolStripBtnRenameSite";
            this.toolStripBtnRenameSite.Size = new System.Drawing.Size(52, 40);
            this.toolStripBtnRenameSite.Text = "Rename";
            this.toolStripBtnRenameSite.ToolTipText = "Rename Current Site";
            this.toolStripBtnRenameSite.Click += new System.EventHandler(this.toolStripBtnRenameSite_Click);
            // 
            // toolStripBtnCopyViewOnly
            // 
            this.toolStripBtnCopyViewOnly.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtnCopyViewOnly.Image")));
            this.toolStripBtnCopyViewOnly.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtnCopyViewOnly.Name = "toolStripBtnCopyViewOnly";
            this.toolStripBtnCopyViewOnly.Size = new System.Drawing.Size(62, 40);
            this.toolStripBtnCopyViewOnly.Text = "Selected to View";
            this.toolStripBtnCopyViewOnly.Click += new System.EventHandler(this.toolStripBtnCopyViewOnly_Click);
            // 
            // toolStripBtnShowNeededSites
            // 
            this.toolStripBtnShowNeededSites.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtnShowNeededSites.Image")));
            this.toolStripBtnShowNeededSites.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtnShowNeededSites.Name = "toolStripBtnShowNeededSites";
            this.toolStripBtnShowNeededSites.Size = new System.Drawing.Size(69, 40);
            this.toolStripBtnShowNeededSites.Text = "Interactive";
            this.toolStripBtnShowNeededSites.ToolTipText = "ToolTipText : Current form settings stay with the current site.";
            this.toolStripBtnShowNeededSites.Click += new System.EventHandler(this.showNeededSites_Click);
            // 
            // toolStripBtnDuplicateSite
            // 
            this.toolStripBtnDuplicateSite.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtnDuplicateSite.Image")));
            this.toolStripBtnDuplicateSite.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtnDuplicateSite.Name = "toolStripBtnDuplicateSite";
            this.toolStripBtnDuplicateSite.Size = new System.Drawing.Size(60, 40);
            this.toolStripBtnDuplicateSite.Text = "Duplicate";
            this.toolStripBtnDuplicateSite.ToolTipText = "Duplicate Current Editor";
            this.toolStripBtnDuplicateSite.Click += new System.EventHandler(this.toolStripBtnDuplicateSite_Click);
            // 
            // toolStripBtnHelp
            // 
            this.toolStripBtnHelp.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripBtnHelp.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtnHelp.Image")));
            this.toolStripBtnHelp.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.toolStripBtnHelp.Margin = new System.Windows.Forms.Padding(0, 1, 2, 2);
            this.toolStripBtnHelp.Name = "toolStripBtnHelp";
            this.toolStripBtnHelp.Size = new System.Drawing.Size(100, 40);
            this.toolStripBtnHelp.Text = "Confluence";
            this.toolStripBtnHelp.ToolTipText = "Launch Help";
            this.toolStripBtnHelp.Click += new System.EventHandler(this.btBrowseReadme_Click);
            // 
            // listViewNeededSites
            // 
            this.listViewNeededSites.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.listViewNeededSites.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderSite});
            this.listViewNeededSites.FullRowSelect = true;
            this.listViewNeededSites.HideSelection = false;
            this.listViewNeededSites.Location = new System.Drawing.Point(239, 79);
            this.listViewNeededSites.MultiSelect = false;
            this.listViewNeededSites.Name = "listViewNeededSites";
            this.listViewNeededSites.Size = new System.Drawing.Size(180, 557);
            this.listViewNeededSites.TabIndex = 5;
            this.listViewNeededSites.UseCompatibleStateImageBehavior = false;
            this.listViewNeededSites.View = System.Windows.Forms.View.Details;
            this.listViewNeededSites.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.siteMgrNeededSites_EventHandler);
            this.listViewNeededSites.DoubleClick += new System.EventHandler(this.listViewNeededSites_DoubleClick);
            // 
            // columnHeaderSite
            // 
            this.columnHeaderSite.Text = "Site";
            this.columnHeaderSite.Width = 163;
            // 
            // copyToActiveSiteButton
            // 
            this.copyToActiveSiteButton.Location = new System.Drawing.Point(193, 104);
            this.copyToActiveSiteButton.Name = "copyToActiveSiteButton";
            this.copyToActiveSiteButton.Size = new System.Drawing.Size(40, 25);
            this.copyToActiveSiteButton.TabIndex = 2;
            this.copyToActiveSiteButton.Text = "<<<";
            this.toolTip.SetToolTip(this.copyToActiveSiteButton, "Copy");
            this.copyToActiveSiteButton.UseVisualStyleBackColor = true;
            this.copyToActiveSiteButton.Visible = false;
            this.copyToActiveSiteButton.Click += new System.EventHandler(this.CopyToActiveSite_Click);
            // 
            // copyFromActiveSiteButton
            // 
            this.copyFromActiveSiteButton.Enabled = false;
            this.copyFromActiveSiteButton.Location = new System.Drawing.Point(193, 135);
            this.copyFromActiveSiteButton.Name = "copyFromActiveSiteButton";
            this.copyFromActiveSiteButton.Size = new System.Drawing.Size(40, 25);
            this.copyFromActiveSiteButton.TabIndex = 4;
            this.copyFromActiveSiteButton.Text = ">>>";
            this.toolTip.SetToolTip(this.copyFromActiveSiteButton, "Paste");
            this.copyFromActiveSiteButton.UseVisualStyleBackColor = true;
            this.copyFromActiveSiteButton.Visible = false;
            this.copyFromActiveSiteButton.Click += new System.EventHandler(this.CopyFromActive_Click);
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.tabControl.Controls.Add(this.tabPageMapping);
            this.tabControl.Controls.Add(this.tabPageExclusions);
            this.tabControl.Controls.Add(this.tabPageExportImport);
            this.tabControl.Location = new System.Drawing.Point(442, 53);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(437, 629);
            this.tabControl.TabIndex = 13;
            this.tabControl.MouseEnter += new System.EventHandler(this.tabControl1_MouseEnter);
            // 
            // tabPageMapping
            // 
            this.tabPageMapping.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageMapping.Controls.Add(this.removeRoomButton);
            this.tabPageMapping.Controls.Add(this.setDefaultRoomMappingBtn);
            this.tabPageMapping.Controls.Add(this.listViewRooms);
            this.tabPageMapping.Controls.Add(this.clearMapping);
            this.tabPageMapping.Controls.Add(this.checkBoxSelectAllRows);
            this.tabPageMapping.Controls.Add(this.labelMapped);
            this.tabPageMapping.Controls.Add(this.removeRoomMapBtn);
            this.tabPageMapping.Controls.Add(this.labelRooms);
            this.tabPageMapping.Controls.Add(this.listViewDefaultRooms);
            this.tabPageMapping.Controls.Add(this.copyRoomsButton);
            this.tabPageMapping.Controls.Add(this.pasteRoomsButton);
            this.tabPageMapping.Location = new System.Drawing.Point(4, 22);
            this.tabPageMapping.Name = "tabPageMapping";
            this.tabPageMapping.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageMapping.Size = new System.Drawing.Size(429, 603);
            this.tabPageMapping.TabIndex = 0;
            this.tabPageMapping.Text = "Mapping";
            this.tabPageMapping.MouseEnter += new System.EventHandler(this.tabPageMapping_MouseEnter);
            // 
            // removeRoomButton
            // 
            this.removeRoomButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.removeRoomButton.Enabled = false;
            this.removeRoomButton.Image = ((System.Drawing.Image)(resources.GetObject("removeRoomButton.Image")));
            this.removeRoomButton.Location = new System.Drawing.Point(276, 560);
            this.removeRoomButton.Name = "removeRoomButton";
            this.removeRoomButton.Size = new System.Drawing.Size(40, 25);
            this.removeRoomButton.TabIndex = 6;
            this.toolTip.SetToolTip(this.removeRoomButton, "Clear room area unit selections from highlighted rooms");
            this.removeRoomButton.UseVisualStyleBackColor = true;
            this.removeRoomButton.Click += new System.EventHandler(this.removeRoomButton_Click);
            // 
            // setDefaultRoomMappingBtn
            // 
            this.setDefaultRoomMappingBtn.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.setDefaultRoomMappingBtn.Enabled = false;
            this.setDefaultRoomMappingBtn.Image = ((System.Drawing.Image)(resources.GetObject("setDefaultRoomMappingBtn.Image")));
            this.setDefaultRoomMappingBtn.Location = new System.Drawing.Point(183, 233);
            this.setDefaultRoomMappingBtn.Name = "setDefaultRoomMappingBtn";
            this.setDefaultRoomMappingBtn.Size = new System.Drawing.Size(40, 25);
            this.setDefaultRoomMappingBtn.TabIndex = 1;
            this.toolTip.SetToolTip(this.setDefaultRoomMappingBtn, "Add the currently highlited rooms as a constant/forced default");
            this.setDefaultRoomMappingBtn.UseVisualStyleBackColor = true;
            this.setDefaultRoomMappingBtn.Click += new System.EventHandler(this.setDefaultRoomMappingBtn_Click);
            // 
            // listViewRooms
            // 
            this.listViewRooms.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewRooms.CheckBoxes = true;
            this.listViewRooms.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderRooms});
            this.listViewRooms.FullRowSelect = true;
            this.listViewRooms.HideSelection = false;
            this.listViewRooms.Location = new System.Drawing.Point(231, 4);
            this.listViewRooms.Name = "listViewRooms";
            this.listViewRooms.Size = new System.Drawing.Size(172, 550);
            this.listViewRooms.TabIndex = 8;
            this.listViewRooms.UseCompatibleStateImageBehavior = false;
            this.listViewRooms.View = System.Windows.Forms.View.Details;
            this.listViewRooms.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.listviewRooms_ItemChecked);
            this.listViewRooms.SelectedIndexChanged += new System.EventHandler(this.listviewRooms_SelectedIndexChanged);
            this.listViewRooms.Click += new System.EventHandler(this.listviewRooms_click);
            this.listViewRooms.DoubleClick += new System.EventHandler(this.listviewRooms_doubleclick);
            // 
            // columnHeaderRooms
            // 
            this.columnHeaderRooms.Text = "Rooms";
            this.columnHeaderRooms.Width = 248;
            // 
            // clearMapping
            // 
            this.clearMapping.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.clearMapping.Enabled = false;
            this.clearMapping.Image = ((System.Drawing.Image)(resources.GetObject("clearMapping.Image")));
            this.clearMapping.Location = new System.Drawing.Point(322, 560);
            this.clearMapping.Name = "clearMapping";
            this.clearMapping.Size = new System.Drawing.Size(40, 25);
            this.clearMapping.TabIndex = 7;
            this.toolTip.SetToolTip(this.clearMapping, "Clear room area unit selections from highlighted rooms");
            this.clearMapping.UseVisualStyleBackColor = true;
            this.clearMapping.Click += new System.EventHandler(this.clearMapping_Click);
            // 
            // checkBoxSelectAllRows
            // 
            this.checkBoxSelectAllRows.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxSelectAllRows.AutoSize = true;
            this.checkBoxSelectAllRows.Location = new System.Drawing.Point(10, 567);
            this.checkBoxSelectAllRows.Name = "checkBoxSelectAllRows";
            this.checkBoxSelectAllRows.Size = new System.Drawing.Size(103, 17);
            this.checkBoxSelectAllRows.TabIndex = 11;
            this.checkBoxSelectAllRows.Text = "Highlight all rows";
            this.checkBoxSelectAllRows.UseVisualStyleBackColor = true;
            this.checkBoxSelectAllRows.CheckedChanged += new System.EventHandler(this.checkboxSelectAllRows_CCkedChg);
            // 
            // labelMapped
            // 
            this.labelMapped.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.labelMapped.AutoSize = true;
            this.labelMapped.BackColor = System.Drawing.Color.LightGreen;
            this.labelMapped.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelMapped.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelMapped.Location = new System.Drawing.Point(139, 569);
            this.labelMapped.Name = "labelMapped";
            this.labelMapped.Padding = new System.Windows.Forms.Padding(4, 4, 4, 1);
            this.labelMapped.Size = new System.Drawing.Size(58, 20);
            this.labelMapped.TabIndex = 8;
            this.labelMapped.Text = "Mapped";
            this.toolTip.SetToolTip(this.labelMapped, "Total quantity of mapped names");
            // 
            // removeRoomMapBtn
            // 
            this.removeRoomMapBtn.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.removeRoomMapBtn.Enabled = false;
            this.removeRoomMapBtn.Image = ((System.Drawing.Image)(resources.GetObject("removeRoomMapBtn.Image")));
            this.removeRoomMapBtn.Location = new System.Drawing.Point(183, 264);
            this.removeRoomMapBtn.Name = "removeRoomMapBtn";
            this.removeRoomMapBtn.Size = new System.Drawing.Size(40, 25);
            this.removeRoomMapBtn.TabIndex = 3;
            this.toolTip.SetToolTip(this.removeRoomMapBtn, "Remove rooms from defaults");
            this.removeRoomMapBtn.UseVisualStyleBackColor = true;
            this.removeRoomMapBtn.Click += new System.EventHandler(this.removeRoomMapBtn_Click);
            // 
            // labelRooms
            // 
            this.labelRooms.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.labelRooms.AutoSize = true;
            this.labelRooms.BackColor = System.Drawing.Color.LightBlue;
            this.labelRooms.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelRooms.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelRooms.Location = new System.Drawing.Point(205, 569);
            this.labelRooms.Name = "labelRooms";
            this.labelRooms.Padding = new System.Windows.Forms.Padding(4, 4, 4, 1);
            this.labelRooms.Size = new System.Drawing.Size(41, 20);
            this.labelRooms.TabIndex = 9;
            this.labelRooms.Text = "Rooms";
            this.toolTip.SetToolTip(this.labelRooms, "Total Rows");
            // 
            // listViewDefaultRooms
            // 
            this.listViewDefaultRooms.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewDefaultRooms.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderDefaultRooms});
            this.listViewDefaultRooms.FullRowSelect = true;
            this.listViewDefaultRooms.HideSelection = false;
            this.listViewDefaultRooms.Location = new System.Drawing.Point(6, 6);
            this.listViewDefaultRooms.Name = "listViewDefaultRooms";
            this.listViewDefaultRooms.Size = new System.Drawing.Size(172, 550);
            this.listViewDefaultRooms.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.listViewDefaultRooms.TabIndex = 10;
            this.listViewDefaultRooms.UseCompatibleStateImageBehavior = false;
            this.listViewDefaultRooms.View = System.Windows.Forms.View.Details;
            this.listViewDefaultRooms.Click += new System.EventHandler(this.listViewDefaultRooms_Click);
            this.listViewDefaultRooms.DoubleClick += new System.EventHandler(this.listViewDefaultRooms_DoubleClick);
            // 
            // columnHeaderDefaultRooms
            // 
            this.columnHeaderDefaultRooms.Text = "Default Rooms";
            this.columnHeaderDefaultRooms.Width = 239;
            // 
            // copyRoomsButton
            // 
            this.copyRoomsButton.Enabled = false;
            this.copyRoomsButton.Location = new System.Drawing.Point(184, 29);
            this.copyRoomsButton.Name = "copyRoomsButton";
            this.copyRoomsButton.Size = new System.Drawing.Size(40, 25);
            this.copyRoomsButton.TabIndex = 2;
            this.copyRoomsButton.Text = "<<<";
            this.toolTip.SetToolTip(this.copyRoomsButton, "Copy");
            this.copyRoomsButton.UseVisualStyleBackColor = true;
            this.copyRoomsButton.Visible = false;
            this.copyRoomsButton.Click += new System.EventHandler(this.copyRooms_Click);
            // 
            // pasteRoomsButton
            // 
            this.pasteRoomsButton.Enabled = false;
            this.pasteRoomsButton.Location = new System.Drawing.Point(186, 60);
            this.pasteRoomsButton.Name = "pasteRoomsButton";
            this.pasteRoomsButton.Size = new System.Drawing.Size(40, 25);
            this.pasteRoomsButton.TabIndex = 4;
            this.pasteRoomsButton.Text = ">>>";
            this.toolTip.SetToolTip(this.pasteRoomsButton, "Paste");
            this.pasteRoomsButton.UseVisualStyleBackColor = true;
            this.pasteRoomsButton.Visible = false;
            this.pasteRoomsButton.Click += new System.EventHandler(this.paste_Click);
            // 
            // tabPageExclusions
            // 
            this.tabPageExclusions.AutoScroll = true;
            this.tabPageExclusions.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageExclusions.Controls.Add(this.labelExclusionsWarning);
            this.tabPageExclusions.Controls.Add(this.groupBoxPhaseMapping);
            this.tabPageExclusions.Controls.Add(this.groupBoxConfiguration);
            this.tabPageExclusions.Controls.Add(this.groupBoxRoomFilters);
            this.tabPageExclusions.Location = new System.Drawing.Point(4, 22);
            this.tabPageExclusions.Name = "tabPageExclusions";
            this.tabPageExclusions.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageExclusions.Size = new System.Drawing.Size(429, 603);
            this.tabPageExclusions.TabIndex = 1;
            this.tabPageExclusions.Text = "Exclusions";
            this.tabPageExclusions.MouseEnter += new System.EventHandler(this.tabPageExclusions_MouseEnter);
            // 
            // labelExclusionsWarning
            // 
            this.labelExclusionsWarning.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelExclusionsWarning.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelExclusionsWarning.ForeColor = System.Drawing.Color.DarkRed;
            this.labelExclusionsWarning.Location = new System.Drawing.Point(6, 557);
            this.labelExclusionsWarning.Name = "labelExclusionsWarning";
            this.labelExclusionsWarning.Size = new System.Drawing.Size(350, 43);
            this.labelExclusionsWarning.TabIndex = 4;
            this.labelExclusionsWarning.Text = "The exclusion system is new and not fully tested. Check the Exclusions and Inclusio" +
    "ns against the Levels prior to Run.";
            // 
            // groupBoxPhaseMapping
            // 
            this.groupBoxPhaseMapping.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxPhaseMapping.Controls.Add(this.labelExportPhaseEnd);
            this.groupBoxPhaseMapping.Controls.Add(this.labelDemoPhaseEnd);
            this.groupBoxPhaseMapping.Controls.Add(this.comboBoxExportPhase);
            this.groupBoxPhaseMapping.Controls.Add(this.checkBoxExportPhase);
            this.groupBoxPhaseMapping.Controls.Add(this.comboBoxDemoPhase);
            this.groupBoxPhaseMapping.Controls.Add(this.checkBoxDemoPhase);
            this.groupBoxPhaseMapping.Controls.Add(this.comboBoxExistingPhase);
            this.groupBoxPhaseMapping.Controls.Add(this.checkBoxExistingPhase);
            this.groupBoxPhaseMapping.Location = new System.Drawing.Point(6, 118);
            this.groupBoxPhaseMapping.MinimumSize = new System.Drawing.Size(371, 120);
            this.groupBoxPhaseMapping.Name = "groupBoxPhaseMapping";
            this.groupBoxPhaseMapping.Size = new System.Drawing.Size(393, 120);
            this.groupBoxPhaseMapping.TabIndex = 3;
            this.groupBoxPhaseMapping.TabStop = false;
            this.groupBoxPhaseMapping.Text = "Phase Mapping";
            // 
            // labelExportPhaseEnd
            // 
            this.labelExportPhaseEnd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelExportPhaseEnd.AutoSize = true;
            this.labelExportPhaseEnd.Location = new System.Drawing.Point(361, 71);
            this.labelExportPhaseEnd.Name = "labelExportPhaseEnd";
            this.labelExportPhaseEnd.Size = new System.Drawing.Size(23, 13);
            this.labelExportPhaseEnd.TabIndex = 7;
            this.labelExportPhaseEnd.Text = "End";
            // 
            // labelDemoPhaseEnd
            // 
            this.labelDemoPhaseEnd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelDemoPhaseEnd.AutoSize = true;
            this.labelDemoPhaseEnd.Location = new System.Drawing.Point(361, 44);
            this.labelDemoPhaseEnd.Name = "labelDemoPhaseEnd";
            this.labelDemoPhaseEnd.Size = new System.Drawing.Size(23, 13);
            this.labelDemoPhaseEnd.TabIndex = 6;
            this.labelDemoPhaseEnd.Text = "End";
            // 
            // comboBoxExportPhase
            // 
            this.comboBoxExportPhase.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxExportPhase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxExportPhase.Enabled = false;
            this.comboBoxExportPhase.FormattingEnabled = true;
            this.comboBoxExportPhase.Location = new System.Drawing.Point(137, 80);
            this.comboBoxExportPhase.Name = "comboBoxExportPhase";
            this.comboBoxExportPhase.Size = new System.Drawing.Size(218, 21);
            this.comboBoxExportPhase.TabIndex = 5;
            this.comboBoxExportPhase.SelectedIndexChanged += new System.EventHandler(this.comboBoxExportPhase_onSelectedIndexChanged);
            // 
            // checkBoxExportPhase
            // 
            this.checkBoxExportPhase.AutoSize = true;
            this.checkBoxExportPhase.Enabled = false;
            this.checkBoxExportPhase.Location = new System.Drawing.Point(16, 82);
            this.checkBoxExportPhase.Name = "checkBoxExportPhase";
            this.checkBoxExportPhase.Size = new System.Drawing.Size(96, 17);
            this.checkBoxExportPhase.TabIndex = 4;
            this.checkBoxExportPhase.Text = "Export Phase";
            this.checkBoxExportPhase.UseVisualStyleBackColor = true;
            this.checkBoxExportPhase.CheckedChanged += new System.EventHandler(this.checkBoxExportPhase_onCheckChanged);
            // 
            // comboBoxDemoPhase
            // 
            this.comboBoxDemoPhase.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxDemoPhase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDemoPhase.Enabled = false;
            this.comboBoxDemoPhase.FormattingEnabled = true;
            this.comboBoxDemoPhase.Location = new System.Drawing.Point(137, 53);
            this.comboBoxDemoPhase.Name = "comboBoxDemoPhase";
            this.comboBoxDemoPhase.Size = new System.Drawing.Size(218, 21);
            this.comboBoxDemoPhase.TabIndex = 3;
            this.comboBoxDemoPhase.SelectedIndexChanged += new System.EventHandler(this.comboBoxDemoPhase_onSelectedIndexChanged);
            // 
            // checkBoxDemoPhase
            // 
            this.checkBoxDemoPhase.AutoSize = true;
            this.checkBoxDemoPhase.Enabled = false;
            this.checkBoxDemoPhase.Location = new System.Drawing.Point(16, 55);
            this.checkBoxDemoPhase.Name = "checkBoxDemoPhase";
            this.checkBoxDemoPhase.Size = new System.Drawing.Size(117, 17);
            this.checkBoxDemoPhase.TabIndex = 2;
            this.checkBoxDemoPhase.Text = "Demolition Phase";
            this.checkBoxDemoPhase.UseVisualStyleBackColor = true;
            this.checkBoxDemoPhase.CheckedChanged += new System.EventHandler(this.phaseDemoCheckbox_onCheckChanged);
            // 
            // comboBoxExistingPhase
            // 
            this.comboBoxExistingPhase.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxExistingPhase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxExistingPhase.Enabled = false;
            this.comboBoxExistingPhase.FormattingEnabled = true;
            this.comboBoxExistingPhase.Location = new System.Drawing.Point(137, 26);
            this.comboBoxExistingPhase.Name = "comboBoxExistingPhase";
            this.comboBoxExistingPhase.Size = new System.Drawing.Size(218, 21);
            this.comboBoxExistingPhase.TabIndex = 1;
            this.comboBoxExistingPhase.SelectedIndexChanged += new System.EventHandler(this.comboBoxExistingPhase_onSelectedIndexChanged);
            // 
            // checkBoxExistingPhase
            // 
            this.checkBoxExistingPhase.AutoSize = true;
            this.checkBoxExistingPhase.Enabled = false;
            this.checkBoxExistingPhase.Location = new System.Drawing.Point(16, 28);
            this.checkBoxExistingPhase.Name = "checkBoxExistingPhase";
            this.checkBoxExistingPhase.Size = new System.Drawing.Size(99, 17);
            this.checkBoxExistingPhase.TabIndex = 0;
            this.checkBoxExistingPhase.Text = "Existing Phase";
            this.checkBoxExistingPhase.UseVisualStyleBackColor = true;
            this.checkBoxExistingPhase.CheckedChanged += new System.EventHandler(this.phaseExistingCheckbox_onCheckChanged);
            // 
            // groupBoxConfiguration
            // 
            this.groupBoxConfiguration.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxConfiguration.Controls.Add(this.DashboardLevelAssociationsComboBox);
            this.groupBoxConfiguration.Controls.Add(this.DashboardRoomElevationTypeComboBox);
            this.groupBoxConfiguration.Controls.Add(this.FlipStructureComboBox);
            this.groupBoxConfiguration.Controls.Add(this.MEPViewMappingComboBox);
            this.groupBoxConfiguration.Controls.Add(this.DashboardLevelAssociationsValueComboBox);
            this.groupBoxConfiguration.Controls.Add(this.DashboardRoomElevationValueComboBox);
            this.groupBoxConfiguration.Controls.Add(this.FlipStructureValueComboBox);
            this.groupBoxConfiguration.Controls.Add(this.MEPViewMappingValueComboBox);
            this.groupBoxConfiguration.Controls.Add(this.DashboardLevelAssociationsParameterComboBox);
            this.groupBoxConfiguration.Controls.Add(this.DashboardRoomElevationParameterComboBox);
            this.groupBoxConfiguration.Controls.Add(this.FlipStructureParameterComboBox);
            this.groupBoxConfiguration.Controls.Add(this.MEPViewMappingParameterComboBox);
            this.groupBoxConfiguration.Controls.Add(this.FacilityDisciplineMappingComboBox);
            this.groupBoxConfiguration.Controls.Add(this.FacilityDisciplineMappingLabel);
            this.groupBoxConfiguration.Controls.Add(this.DashboardLevelAssociationsCheckBox);
            this.groupBoxConfiguration.Controls.Add(this.DashboardRoomElevationsCheckBox);
            this.groupBoxConfiguration.Controls.Add(this.FlipStructureCheckBox);
            this.groupBoxConfiguration.Controls.Add(this.MEPViewMappingCheckBox);
            this.groupBoxConfiguration.Location = new System.Drawing.Point(9, 249);
            this.groupBoxConfiguration.MinimumSize = new System.Drawing.Size(368, 292);
            this.groupBoxConfiguration.Name = "groupBoxConfiguration";
            this.groupBoxConfiguration.Size = new System.Drawing.Size(390, 292);
            this.groupBoxConfiguration.TabIndex = 2;
            this.groupBoxConfiguration.TabStop = false;
            this.groupBoxConfiguration.Text = "Configuration";
            // 
            // DashboardLevelAssociationsComboBox
            // 
            this.DashboardLevelAssociationsComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.DashboardLevelAssociationsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DashboardLevelAssociationsComboBox.Enabled = false;
            this.DashboardLevelAssociationsComboBox.FormattingEnabled = true;
            this.DashboardLevelAssociationsComboBox.Location = new System.Drawing.Point(198, 233);
            this.DashboardLevelAssociationsComboBox.Name = "DashboardLevelAssociationsComboBox";
            this.DashboardLevelAssociationsComboBox.Size = new System.Drawing.Size(140, 21);
            this.DashboardLevelAssociationsComboBox.TabIndex = 7;
            this.DashboardLevelAssociationsComboBox.SelectedIndexChanged += new System.EventHandler(this.DashboardLevelAssociationsChanged_sic);
            // 
            // DashboardRoomElevationTypeComboBox
            // 
            this.DashboardRoomElevationTypeComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.DashboardRoomElevationTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DashboardRoomElevationTypeComboBox.Enabled = false;
            this.DashboardRoomElevationTypeComboBox.FormattingEnabled = true;
            this.DashboardRoomElevationTypeComboBox.Location = new System.Drawing.Point(198, 177);
            this.DashboardRoomElevationTypeComboBox.Name = "DashboardRoomElevationTypeComboBox";
            this.DashboardRoomElevationTypeComboBox.Size = new System.Drawing.Size(140, 21);
            this.DashboardRoomElevationTypeComboBox.TabIndex = 6;
            this.DashboardRoomElevationTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.ml_comboBoxElevationType_sic);
            // 
            // FlipStructureComboBox
            // 
            this.FlipStructureComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.FlipStructureComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FlipStructureComboBox.Enabled = false;
            this.FlipStructureComboBox.FormattingEnabled = true;
            this.FlipStructureComboBox.Location = new System.Drawing.Point(198, 120);
            this.FlipStructureComboBox.Name = "FlipStructureComboBox";
            this.FlipStructureComboBox.Size = new System.Drawing.Size(140, 21);
            this.FlipStructureComboBox.TabIndex = 5;
            this.FlipStructureComboBox.SelectedIndexChanged += new System.EventHandler(this.FlipStructureComboBox_SelectedIndexChanged);
            // 
            // MEPViewMappingComboBox
            // 
            this.MEPViewMappingComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.MEPViewMappingComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.MEPViewMappingComboBox.Enabled = false;
            this.MEPViewMappingComboBox.FormattingEnabled = true;
            this.MEPViewMappingComboBox.Location = new System.Drawing.Point(198, 63);
            this.MEPViewMappingComboBox.Name = "MEPViewMappingComboBox";
            this.MEPViewMappingComboBox.Size = new System.Drawing.Size(140, 21);
            this.MEPViewMappingComboBox.TabIndex = 4;
            this.MEPViewMappingComboBox.SelectedIndexChanged += new System.EventHandler(this.MEPViewMappingComboBox_SelectedIndexChanged);
            // 
            // DashboardLevelAssociationsValueComboBox
            // 
            this.DashboardLevelAssociationsValueComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DashboardLevelAssociationsValueComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.DashboardLevelAssociationsValueComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.DashboardLevelAssociationsValueComboBox.Enabled = false;
            this.DashboardLevelAssociationsValueComboBox.FormattingEnabled = true;
            this.DashboardLevelAssociationsValueComboBox.Location = new System.Drawing.Point(37, 260);
            this.DashboardLevelAssociationsValueComboBox.Name = "DashboardLevelAssociationsValueComboBox";
            this.DashboardLevelAssociationsValueComboBox.Size = new System.Drawing.Size(210, 21);
            this.DashboardLevelAssociationsValueComboBox.Sorted = true;
            this.DashboardLevelAssociationsValueComboBox.TabIndex = 3;
            this.DashboardLevelAssociationsValueComboBox.SelectedIndexChanged += new System.EventHandler(this.DashboardLevelAssociationsValueComboBox_SelectedIndexChanged);
            this.DashboardLevelAssociationsValueComboBox.Leave += new System.EventHandler(this.DashboardLevelAssociationsValueComboBox_Leave);
            // 
            // DashboardRoomElevationValueComboBox
            // 
            this.DashboardRoomElevationValueComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DashboardRoomElevationValueComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.DashboardRoomElevationValueComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.DashboardRoomElevationValueComboBox.Enabled = false;
            this.DashboardRoomElevationValueComboBox.FormattingEnabled = true;
            this.DashboardRoomElevationValueComboBox.Location = new System.Drawing.Point(37, 204);
            this.DashboardRoomElevationValueComboBox.Name = "DashboardRoomElevationValueComboBox";
            this.DashboardRoomElevationValueComboBox.Size = new System.Drawing.Size(210, 21);
            this.DashboardRoomElevationValueComboBox.Sorted = true;
            this.DashboardRoomElevationValueComboBox.TabIndex = 3;
            this.DashboardRoomElevationValueComboBox.SelectedIndexChanged += new System.EventHandler(this.DashboardRoomElevationValueComboBox_SelectedIndexChanged);
            this.DashboardRoomElevationValueComboBox.Leave += new System.EventHandler(this.DashboardRoomElevationValueComboBox_Leave);
            // 
            // FlipStructureValueComboBox
            // 
            this.FlipStructureValueComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.FlipStructureValueComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.FlipStructureValueComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.FlipStructureValueComboBox.Enabled = false;
            this.FlipStructureValueComboBox.FormattingEnabled = true;
            this.FlipStructureValueComboBox.Location = new System.Drawing.Point(37, 147);
            this.FlipStructureValueComboBox.Name = "FlipStructureValueComboBox";
            this.FlipStructureValueComboBox.Size = new System.Drawing.Size(210, 21);
            this.FlipStructureValueComboBox.Sorted = true;
            this.FlipStructureValueComboBox.TabIndex = 3;
            this.FlipStructureValueComboBox.SelectedIndexChanged += new System.EventHandler(this.FlipStructureValueComboBox_SelectedIndexChanged);
            this.FlipStructureValueComboBox.Leave += new System.EventHandler(this.FlipStructureValueComboBox_Leave);
            // 
            // MEPViewMappingValueComboBox
            // 
            this.MEPViewMappingValueComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.MEPViewMappingValueComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.MEPViewMappingValueComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.MEPViewMappingValueComboBox.Enabled = false;
            this.MEPViewMappingValueComboBox.FormattingEnabled = true;
            this.MEPViewMappingValueComboBox.Location = new System.Drawing.Point(37, 90);
            this.MEPViewMappingValueComboBox.Name = "MEPViewMappingValueComboBox";
            this.MEPViewMappingValueComboBox.Size = new System.Drawing.Size(210, 21);
            this.MEPViewMappingValueComboBox.Sorted = true;
            this.MEPViewMappingValueComboBox.TabIndex = 3;
            this.MEPViewMappingValueComboBox.SelectedIndexChanged += new System.EventHandler(this.MEPViewMappingValueComboBox_SelectedIndexChanged);
            this.MEPViewMappingValueComboBox.Leave += new System.EventHandler(this.MEPViewMappingValueComboBox_Leave);
            // 
            // DashboardLevelAssociationsParameterComboBox
            // 
            this.DashboardLevelAssociationsParameterComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DashboardLevelAssociationsParameterComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DashboardLevelAssociationsParameterComboBox.Enabled = false;
            this.DashboardLevelAssociationsParameterComboBox.FormattingEnabled = true;
            this.DashboardLevelAssociationsParameterComboBox.Location = new System.Drawing.Point(37, 233);
            this.DashboardLevelAssociationsParameterComboBox.Name = "DashboardLevelAssociationsParameterComboBox";
            this.DashboardLevelAssociationsParameterComboBox.Size = new System.Drawing.Size(155, 21);
            this.DashboardLevelAssociationsParameterComboBox.Sorted = true;
            this.DashboardLevelAssociationsParameterComboBox.TabIndex = 3;
            this.DashboardLevelAssociationsParameterComboBox.SelectedIndexChanged += new System.EventHandler(this.DashboardLevelAssociationsParameterComboBox_SelectedIndexChanged);
            // 
            // DashboardRoomElevationParameterComboBox
            // 
            this.DashboardRoomElevationParameterComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DashboardRoomElevationParameterComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DashboardRoomElevationParameterComboBox.Enabled = false;
            this.DashboardRoomElevationParameterComboBox.FormattingEnabled = true;
            this.DashboardRoomElevationParameterComboBox.Location = new System.Drawing.Point(37, 177);
            this.DashboardRoomElevationParameterComboBox.Name = "DashboardRoomElevationParameterComboBox";
            this.DashboardRoomElevationParameterComboBox.Size = new System.Drawing.Size(155, 21);
            this.DashboardRoomElevationParameterComboBox.Sorted = true;
            this.DashboardRoomElevationParameterComboBox.TabIndex = 3;
            this.DashboardRoomElevationParameterComboBox.SelectedIndexChanged += new System.EventHandler(this.DashboardRoomElevationParameterComboBox_SelectedIndexChanged);
            // 
            // FlipStructureParameterComboBox
            // 
            this.FlipStructureParameterComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.FlipStructureParameterComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FlipStructureParameterComboBox.Enabled = false;
            this.FlipStructureParameterComboBox.FormattingEnabled = true;
            this.FlipStructureParameterComboBox.Location = new System.Drawing.Point(37, 120);
            this.FlipStructureParameterComboBox.Name = "FlipStructureParameterComboBox";
            this.FlipStructureParameterComboBox.Size = new System.Drawing.Size(155, 21);
            this.FlipStructureParameterComboBox.Sorted = true;
            this.FlipStructureParameterComboBox.TabIndex = 3;
            this.FlipStructureParameterComboBox.SelectedIndexChanged += new System.EventHandler(this.FlipStructureParameterComboBox_SelectedIndexChanged);
            // 
            // MEPViewMappingParameterComboBox
            // 
            this.MEPViewMappingParameterComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.MEPViewMappingParameterComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.MEPViewMappingParameterComboBox.Enabled = false;
            this.MEPViewMappingParameterComboBox.FormattingEnabled = true;
            this.MEPViewMappingParameterComboBox.Location = new System.Drawing.Point(37, 63);
            this.MEPViewMappingParameterComboBox.Name = "MEPViewMappingParameterComboBox";
            this.MEPViewMappingParameterComboBox.Size = new System.Drawing.Size(155, 21);
            this.MEPViewMappingParameterComboBox.Sorted = true;
            this.MEPViewMappingParameterComboBox.TabIndex = 3;
            this.MEPViewMappingParameterComboBox.SelectedIndexChanged += new System.EventHandler(this.MEPViewMappingParameterComboBox_SelectedIndexChanged);
            // 
            // FacilityDisciplineMappingComboBox
            // 
            this.FacilityDisciplineMappingComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FacilityDisciplineMappingComboBox.Enabled = false;
            this.FacilityDisciplineMappingComboBox.FormattingEnabled = true;
            this.FacilityDisciplineMappingComboBox.Items.AddRange(new object[] {
            "Standard",
            "Numeric"});
            this.FacilityDisciplineMappingComboBox.Location = new System.Drawing.Point(89, 30);
            this.FacilityDisciplineMappingComboBox.Name = "FacilityDisciplineMappingComboBox";
            this.FacilityDisciplineMappingComboBox.Size = new System.Drawing.Size(82, 21);
            this.FacilityDisciplineMappingComboBox.TabIndex = 2;
            this.FacilityDisciplineMappingComboBox.SelectedIndexChanged += new System.EventHandler(this.ml_comboBoxMepTxMap_sic);
            // 
            // FacilityDisciplineMappingLabel
            // 
            this.FacilityDisciplineMappingLabel.AutoSize = true;
            this.FacilityDisciplineMappingLabel.Location = new System.Drawing.Point(36, 33);
            this.FacilityDisciplineMappingLabel.Name = "FacilityDisciplineMappingLabel";
            this.FacilityDisciplineMappingLabel.Size = new System.Drawing.Size(47, 13);
            this.FacilityDisciplineMappingLabel.TabIndex = 1;
            this.FacilityDisciplineMappingLabel.Text = "Disc/Type";
            // 
            // DashboardLevelAssociationsCheckBox
            // 
            this.DashboardLevelAssociationsCheckBox.AutoSize = true;
            this.DashboardLevelAssociationsCheckBox.Enabled = false;
            this.DashboardLevelAssociationsCheckBox.Location = new System.Drawing.Point(16, 236);
            this.DashboardLevelAssociationsCheckBox.Name = "DashboardLevelAssociationsCheckBox";
            this.DashboardLevelAssociationsCheckBox.Size = new System.Drawing.Size(15, 14);
            this.DashboardLevelAssociationsCheckBox.TabIndex = 0;
            this.DashboardLevelAssociationsCheckBox.UseVisualStyleBackColor = true;
            this.DashboardLevelAssociationsCheckBox.CheckedChanged += new System.EventHandler(this.dashboardLevelAssociationsEnabled_CheckedChanged);
            // 
            // DashboardRoomElevationsCheckBox
            // 
            this.DashboardRoomElevationsCheckBox.AutoSize = true;
            this.DashboardRoomElevationsCheckBox.Enabled = false;
            this.DashboardRoomElevationsCheckBox.Location = new System.Drawing.Point(16, 180);
            this.DashboardRoomElevationsCheckBox.Name = "DashboardRoomElevationsCheckBox";
            this.DashboardRoomElevationsCheckBox.Size = new System.Drawing.Size(15, 14);
            this.DashboardRoomElevationsCheckBox.TabIndex = 0;
            this.DashboardRoomElevationsCheckBox.UseVisualStyleBackColor = true;
            this.DashboardRoomElevationsCheckBox.CheckedChanged += new System.EventHandler(this.dashboardRoomElevationsEnabled_CheckedChanged);
            // 
            // FlipStructureCheckBox
            // 
            this.FlipStructureCheckBox.AutoSize = true;
            this.FlipStructureCheckBox.Enabled = false;
            this.FlipStructureCheckBox.Location = new System.Drawing.Point(16, 123);
            this.FlipStructureCheckBox.Name = "FlipStructureCheckBox";
            this.FlipStructureCheckBox.Size = new System.Drawing.Size(15, 14);
            this.FlipStructureCheckBox.TabIndex = 0;
            this.FlipStructureCheckBox.UseVisualStyleBackColor = true;
            this.FlipStructureCheckBox.CheckedChanged += new System.EventHandler(this.FlipStructureEnabled_CheckedChanged);
            // 
            // MEPViewMappingCheckBox
            // 
            this.MEPViewMappingCheckBox.AutoSize = true;
            this.MEPViewMappingCheckBox.Enabled = false;
            this.MEPViewMappingCheckBox.Location = new System.Drawing.Point(16, 66);
            this.MEPViewMappingCheckBox.Name = "MEPViewMappingCheckBox";
            this.MEPViewMappingCheckBox.Size = new System.Drawing.Size(15, 14);
            this.MEPViewMappingCheckBox.TabIndex = 0;
            this.MEPViewMappingCheckBox.UseVisualStyleBackColor = true;
            this.MEPViewMappingCheckBox.CheckedChanged += new System.EventHandler(this.MEPViewMappingEnabled_CheckedChanged);
            // 
            // groupBoxRoomFilters
            // 
            this.groupBoxRoomFilters.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxRoomFilters.Controls.Add(this.checkBoxUniquePhase);
            this.groupBoxRoomFilters.Controls.Add(this.comboBoxPhaseFilter);
            this.groupBoxRoomFilters.Controls.Add(this.checkBoxLimitToPhases);
            this.groupBoxRoomFilters.Controls.Add(this.checkBoxIgnoreRoomsIn);
            this.groupBoxRoomFilters.Controls.Add(this.checkBoxIgnoreZeroAreas);
            this.groupBoxRoomFilters.Location = new System.Drawing.Point(6, 7);
            this.groupBoxRoomFilters.MinimumSize = new System.Drawing.Size(371, 91);
            this.groupBoxRoomFilters.Name = "groupBoxRoomFilters";
            this.groupBoxRoomFilters.Size = new System.Drawing.Size(393, 114);
            this.groupBoxRoomFilters.TabIndex = 1;
            this.groupBoxRoomFilters.TabStop = false;
            this.groupBoxRoomFilters.Text = "Room Filters";
            // 
            // checkBoxUniquePhase
            // 
            this.checkBoxUniquePhase.AutoSize = true;
            this.checkBoxUniquePhase.Enabled = false;
            this.checkBoxUniquePhase.Location = new System.Drawing.Point(16, 19);
            this.checkBoxUniquePhase.Name = "checkBoxUniquePhase";
            this.checkBoxUniquePhase.Size = new System.Drawing.Size(160, 17);
            this.checkBoxUniquePhase.TabIndex = 11;
            this.checkBoxUniquePhase.Text = "Export Unique Room Phase";
            this.checkBoxUniquePhase.UseVisualStyleBackColor = true;
            this.checkBoxUniquePhase.CheckedChanged += new System.EventHandler(this.uniquePhaseCheckbox_onCheckedChanged);
            // 
            // comboBoxPhaseFilter
            // 
            this.comboBoxPhaseFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxPhaseFilter.CheckedListSettings.CheckBoxStyle = Infragistics.Win.CheckStyle.CheckBox;
            this.comboBoxPhaseFilter.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.comboBoxPhaseFilter.Enabled = false;
            this.comboBoxPhaseFilter.Location = new System.Drawing.Point(140, 84);
            this.comboBoxPhaseFilter.Name = "comboBoxPhaseFilter";
            this.comboBoxPhaseFilter.Size = new System.Drawing.Size(244, 21);
            this.comboBoxPhaseFilter.TabIndex = 1;
            this.comboBoxPhaseFilter.BeforeDropDown += new System.ComponentModel.CancelEventHandler(this.comboBoxPhaseFilter_beforeDropDown);
            this.comboBoxPhaseFilter.AfterCloseUp += new System.EventHandler(this.comboBoxPhaseFilter_afterCloseUp);
            // 
            // checkBoxLimitToPhases
            // 
            this.checkBoxLimitToPhases.AutoSize = true;
            this.checkBoxLimitToPhases.Enabled = false;
            this.checkBoxLimitToPhases.Location = new System.Drawing.Point(40, 38);
            this.checkBoxLimitToPhases.Name = "checkBoxLimitToPhases";
            this.checkBoxLimitToPhases.Size = new System.Drawing.Size(103, 17);
            this.checkBoxLimitToPhases.TabIndex = 0;
            this.checkBoxLimitToPhases.Text = "Limit to rooms in";
            this.checkBoxLimitToPhases.UseVisualStyleBackColor = true;
            this.checkBoxLimitToPhases.CheckedChanged += new System.EventHandler(this.limitToPhasesOption_onCheckedChanged);
            // 
            // checkBoxIgnoreRoomsIn
            // 
            this.checkBoxIgnoreRoomsIn.AutoSize = true;
            this.checkBoxIgnoreRoomsIn.Enabled = false;
            this.checkBoxIgnoreRoomsIn.Location = new System.Drawing.Point(16, 61);
            this.checkBoxIgnoreRoomsIn.Name = "checkBoxIgnoreRoomsIn";
            this.checkBoxIgnoreRoomsIn.Size = new System.Drawing.Size(106, 17);
            this.checkBoxIgnoreRoomsIn.TabIndex = 10;
            this.checkBoxIgnoreRoomsIn.Text = "Ignore rooms in";
            this.toolTip.SetToolTip(this.checkBoxIgnoreRoomsIn, "Ignore rooms whose name contains either \"unenclosed\" or \"unnamed\"");
            this.checkBoxIgnoreRoomsIn.UseVisualStyleBackColor = true;
            this.checkBoxIgnoreRoomsIn.CheckedChanged += new System.EventHandler(this.excludeUnnamedRomeCB_CheckChanged);
            // 
            // checkBoxIgnoreZeroAreas
            // 
            this.checkBoxIgnoreZeroAreas.AutoSize = true;
            this.checkBoxIgnoreZeroAreas.Enabled = false;
            this.checkBoxIgnoreZeroAreas.Location = new System.Drawing.Point(16, 88);
            this.checkBoxIgnoreZeroAreas.Name = "checkBoxIgnoreZeroAreas";
            this.checkBoxIgnoreZeroAreas.Size = new System.Drawing.Size(115, 17);
            this.checkBoxIgnoreZeroAreas.TabIndex = 0;
            this.checkBoxIgnoreZeroAreas.Text = "Ignore areas <= 0";
            this.checkBoxIgnoreZeroAreas.UseVisualStyleBackColor = true;
            this.checkBoxIgnoreZeroAreas.CheckedChanged += new System.EventHandler(this.exportNegativeAreasCheckbox_CheckedChanged);
            // 
            // tabPageExportImport
            // 
            this.tabPageExportImport.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageExportImport.Controls.Add(this.panelSiteView);
            this.tabPageExportImport.Controls.Add(this.panelView1);
            this.tabPageExportImport.Controls.Add(this.panelView2);
            this.tabPageExportImport.Controls.Add(this.panelView3);
            this.tabPageExportImport.Controls.Add(this.panelView4);
            this.tabPageExportImport.Controls.Add(this.labelView4);
            this.tabPageExportImport.Controls.Add(this.comboBoxView4);
            this.tabPageExportImport.Controls.Add(this.labelView3);
            this.tabPageExportImport.Controls.Add(this.comboBoxView3);
            this.tabPageExportImport.Controls.Add(this.labelView2);
            this.tabPageExportImport.Controls.Add(this.comboBoxView2);
            this.tabPageExportImport.Controls.Add(this.labelView1);
            this.tabPageExportImport.Controls.Add(this.comboBoxView1);
            this.tabPageExportImport.Controls.Add(this.labelSiteView);
            this.tabPageExportImport.Controls.Add(this.comboBoxSiteView);
            this.tabPageExportImport.Location = new System.Drawing.Point(4, 22);
            this.tabPageExportImport.Name = "tabPageExportImport";
            this.tabPageExportImport.Size = new System.Drawing.Size(429, 603);
            this.tabPageExportImport.TabIndex = 2;
            this.tabPageExportImport.Text = "Export/Import";
            // 
            // panelSiteView
            // 
            this.panelSiteView.Controls.Add(this.radioSiteViewMulti);
            this.panelSiteView.Controls.Add(this.radioSiteViewSingle);
            this.panelSiteView.Location = new System.Drawing.Point(67, 44);
            this.panelSiteView.Name = "panelSiteView";
            this.panelSiteView.Size = new System.Drawing.Size(185, 27);
            this.panelSiteView.TabIndex = 29;
            // 
            // radioSiteViewMulti
            // 
            this.radioSiteViewMulti.AutoSize = true;
            this.radioSiteViewMulti.Enabled = false;
            this.radioSiteViewMulti.Location = new System.Drawing.Point(81, 3);
            this.radioSiteViewMulti.Name = "radioSiteViewMulti";
            this.radioSiteViewMulti.Size = new System.Drawing.Size(82, 17);
            this.radioSiteViewMulti.TabIndex = 3;
            this.radioSiteViewMulti.Text = "Multi-Select";
            this.radioSiteViewMulti.UseVisualStyleBackColor = true;
            this.radioSiteViewMulti.CheckedChanged += new System.EventHandler(this.exportMutiRoomFeatureCheckbox_CheckedChanged);
            // 
            // radioSiteViewSingle
            // 
            this.radioSiteViewSingle.AutoSize = true;
            this.radioSiteViewSingle.Checked = true;
            this.radioSiteViewSingle.Enabled = false;
            this.radioSiteViewSingle.Location = new System.Drawing.Point(0, 3);
            this.radioSiteViewSingle.Name = "radioSiteViewSingle";
            this.radioSiteViewSingle.Size = new System.Drawing.Size(75, 17);
            this.radioSiteViewSingle.TabIndex = 2;
            this.radioSiteViewSingle.TabStop = true;
            this.radioSiteViewSingle.Text = "Single";
            this.radioSiteViewSingle.UseVisualStyleBackColor = true;
            this.radioSiteViewSingle.CheckedChanged += new System.EventHandler(this.exportSingleRoomFeatureRBtn_CheckedChanged);
            // 
            // panelView1
            // 
            this.panelView1.Controls.Add(this.radioView1Multi);
            this.panelView1.Controls.Add(this.radioView1Single);
            this.panelView1.Location = new System.Drawing.Point(67, 104);
            this.panelView1.Name = "panelView1";
            this.panelView1.Size = new System.Drawing.Size(185, 25);
            this.panelView1.TabIndex = 28;
            // 
            // radioView1Multi
            // 
            this.radioView1Multi.AutoSize = true;
            this.radioView1Multi.Enabled = false;
            this.radioView1Multi.Location = new System.Drawing.Point(81, 3);
            this.radioView1Multi.Name = "radioView1Multi";
            this.radioView1Multi.Size = new System.Drawing.Size(82, 17);
            this.radioView1Multi.TabIndex = 7;
            this.radioView1Multi.Text = "Multi-Select";
            this.radioView1Multi.UseVisualStyleBackColor = true;
            this.radioView1Multi.CheckedChanged += new System.EventHandler(this.exportMutiRoomFeatureCheckbox_CheckedChanged);
            // 
            // radioView1Single
            // 
            this.radioView1Single.AutoSize = true;
            this.radioView1Single.Checked = true;
            this.radioView1Single.Enabled = false;
            this.radioView1Single.Location = new System.Drawing.Point(0, 3);
            this.radioView1Single.Name = "radioView1Single";
            this.radioView1Single.Size = new System.Drawing.Size(75, 17);
            this.radioView1Single.TabIndex = 6;
            this.radioView1Single.TabStop = true;
            this.radioView1Single.Text = "Single";
            this.radioView1Single.UseVisualStyleBackColor = true;
            this.radioView1Single.CheckedChanged += new System.EventHandler(this.exportSingleRoomFeatureRBtn_CheckedChanged);
            // 
            // panelView2
            // 
            this.panelView2.Controls.Add(this.radioView2Multi);
            this.panelView2.Controls.Add(this.radioView2Single);
            this.panelView2.Location = new System.Drawing.Point(67, 166);
            this.panelView2.Name = "panelView2";
            this.panelView2.Size = new System.Drawing.Size(185, 25);
            this.panelView2.TabIndex = 27;
            // 
            // radioView2Multi
            // 
            this.radioView2Multi.AutoSize = true;
            this.radioView2Multi.Enabled = false;
            this.radioView2Multi.Location = new System.Drawing.Point(81, 3);
            this.radioView2Multi.Name = "radioView2Multi";
            this.radioView2Multi.Size = new System.Drawing.Size(82, 17);
            this.radioView2Multi.TabIndex = 11;
            this.radioView2Multi.Text = "Multi-Select";
            this.radioView2Multi.UseVisualStyleBackColor = true;
            this.radioView2Multi.CheckedChanged += new System.EventHandler(this.exportMutiRoomFeatureCheckbox_CheckedChanged);
            // 
            // radioView2Single
            // 
            this.radioView2Single.AutoSize = true;
            this.radioView2Single.Checked = true;
            this.radioView2Single.Enabled = false;
            this.radioView2Single.Location = new System.Drawing.Point(0, 3);
            this.radioView2Single.Name = "radioView2Single";
            this.radioView2Single.Size = new System.Drawing.Size(75, 17);
            this.radioView2Single.TabIndex = 10;
            this.radioView2Single.TabStop = true;
            this.radioView2Single.Text = "Single";
            this.radioView2Single.UseVisualStyleBackColor = true;
            this.radioView2Single.CheckedChanged += new System.EventHandler(this.exportSingleRoomFeatureRBtn_CheckedChanged);
            // 
            // panelView3
            // 
            this.panelView3.Controls.Add(this.radioView3Multi);
            this.panelView3.Controls.Add(this.radioView3Single);
            this.panelView3.Location = new System.Drawing.Point(67, 224);
            this.panelView3.Name = "panelView3";
            this.panelView3.Size = new System.Drawing.Size(185, 23);
            this.panelView3.TabIndex = 26;
            // 
            // radioView3Multi
            // 
            this.radioView3Multi.AutoSize = true;
            this.radioView3Multi.Enabled = false;
            this.radioView3Multi.Location = new System.Drawing.Point(81, 3);
            this.radioView3Multi.Name = "radioView3Multi";
            this.radioView3Multi.Size = new System.Drawing.Size(82, 17);
            this.radioView3Multi.TabIndex = 15;
            this.radioView3Multi.Text = "Multi-Select";
            this.radioView3Multi.UseVisualStyleBackColor = true;
            this.radioView3Multi.CheckedChanged += new System.EventHandler(this.exportMutiRoomFeatureCheckbox_CheckedChanged);
            // 
            // radioView3Single
            // 
            this.radioView3Single.AutoSize = true;
            this.radioView3Single.Checked = true;
            this.radioView3Single.Enabled = false;
            this.radioView3Single.Location = new System.Drawing.Point(0, 3);
            this.radioView3Single.Name = "radioView3Single";
            this.radioView3Single.Size = new System.Drawing.Size(75, 17);
            this.radioView3Single.TabIndex = 14;
            this.radioView3Single.TabStop = true;
            this.radioView3Single.Text = "Single";
            this.radioView3Single.UseVisualStyleBackColor = true;
            this.radioView3Single.CheckedChanged += new System.EventHandler(this.exportSingleRoomFeatureRBtn_CheckedChanged);
            // 
            // panelView4
            // 
            this.panelView4.Controls.Add(this.radioView4Single);
            this.panelView4.Controls.Add(this.radioView4Multi);
            this.panelView4.Location = new System.Drawing.Point(67, 285);
            this.panelView4.Name = "panelView4";
            this.panelView4.Size = new System.Drawing.Size(185, 26);
            this.panelView4.TabIndex = 25;
            // 
            // radioView4Single
            // 
            this.radioView4Single.AutoSize = true;
            this.radioView4Single.Checked = true;
            this.radioView4Single.Enabled = false;
            this.radioView4Single.Location = new System.Drawing.Point(0, 3);
            this.radioView4Single.Name = "radioView4Single";
            this.radioView4Single.Size = new System.Drawing.Size(75, 17);
            this.radioView4Single.TabIndex = 16;
            this.radioView4Single.TabStop = true;
            this.radioView4Single.Text = "Single";
            this.radioView4Single.UseVisualStyleBackColor = true;
            // 
            // radioView4Multi
            // 
            this.radioView4Multi.AutoSize = true;
            this.radioView4Multi.Enabled = false;
            this.radioView4Multi.Location = new System.Drawing.Point(81, 3);
            this.radioView4Multi.Name = "radioView4Multi";
            this.radioView4Multi.Size = new System.Drawing.Size(82, 17);
            this.radioView4Multi.TabIndex = 17;
            this.radioView4Multi.Text = "Multi-Select";
            this.radioView4Multi.UseVisualStyleBackColor = true;
            // 
            // labelView4
            // 
            this.labelView4.AutoSize = true;
            this.labelView4.Location = new System.Drawing.Point(9, 260);
            this.labelView4.Name = "labelView4";
            this.labelView4.Size = new System.Drawing.Size(52, 13);
            this.labelView4.TabIndex = 17;
            this.labelView4.Text = "............";
            // 
            // comboBoxView4
            // 
            this.comboBoxView4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxView4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxView4.Enabled = false;
            this.comboBoxView4.FormattingEnabled = true;
            this.comboBoxView4.Location = new System.Drawing.Point(67, 257);
            this.comboBoxView4.Name = "comboBoxView4";
            this.comboBoxView4.Size = new System.Drawing.Size(327, 21);
            this.comboBoxView4.TabIndex = 16;
            this.comboBoxView4.SelectedIndexChanged += new System.EventHandler(this.comboBox_onValueChanged);
            // 
            // labelView3
            // 
            this.labelView3.AutoSize = true;
            this.labelView3.Location = new System.Drawing.Point(9, 200);
            this.labelView3.Name = "labelView3";
            this.labelView3.Size = new System.Drawing.Size(52, 13);
            this.labelView3.TabIndex = 13;
            this.labelView3.Text = "............";
            // 
            // comboBoxView3
            // 
            this.comboBoxView3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxView3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxView3.Enabled = false;
            this.comboBoxView3.FormattingEnabled = true;
            this.comboBoxView3.Location = new System.Drawing.Point(67, 197);
            this.comboBoxView3.Name = "comboBoxView3";
            this.comboBoxView3.Size = new System.Drawing.Size(327, 21);
            this.comboBoxView3.TabIndex = 12;
            this.comboBoxView3.SelectedIndexChanged += new System.EventHandler(this.comboBox_onValueChanged);
            // 
            // labelView2
            // 
            this.labelView2.AutoSize = true;
            this.labelView2.Location = new System.Drawing.Point(9, 140);
            this.labelView2.Name = "labelView2";
            this.labelView2.Size = new System.Drawing.Size(52, 13);
            this.labelView2.TabIndex = 9;
            this.labelView2.Text = "............";
            // 
            // comboBoxView2
            // 
            this.comboBoxView2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxView2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxView2.Enabled = false;
            this.comboBoxView2.FormattingEnabled = true;
            this.comboBoxView2.Location = new System.Drawing.Point(67, 137);
            this.comboBoxView2.Name = "comboBoxView2";
            this.comboBoxView2.Size = new System.Drawing.Size(327, 21);
            this.comboBoxView2.TabIndex = 8;
            this.comboBoxView2.SelectedIndexChanged += new System.EventHandler(this.comboBox_onValueChanged);
            // 
            // labelView1
            // 
            this.labelView1.AutoSize = true;
            this.labelView1.Location = new System.Drawing.Point(9, 80);
            this.labelView1.Name = "labelView1";
            this.labelView1.Size = new System.Drawing.Size(52, 13);
            this.labelView1.TabIndex = 5;
            this.labelView1.Text = "............";
            // 
            // comboBoxView1
            // 
            this.comboBoxView1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxView1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxView1.Enabled = false;
            this.comboBoxView1.FormattingEnabled = true;
            this.comboBoxView1.Location = new System.Drawing.Point(67, 77);
            this.comboBoxView1.Name = "comboBoxView1";
            this.comboBoxView1.Size = new System.Drawing.Size(327, 21);
            this.comboBoxView1.TabIndex = 4;
            this.comboBoxView1.SelectedIndexChanged += new System.EventHandler(this.comboBox_onValueChanged);
            // 
            // labelSiteView
            // 
            this.labelSiteView.AutoSize = true;
            this.labelSiteView.Location = new System.Drawing.Point(15, 20);
            this.labelSiteView.Name = "labelSiteView";
            this.labelSiteView.Size = new System.Drawing.Size(46, 13);
            this.labelSiteView.TabIndex = 1;
            this.labelSiteView.Text = "Site View";
            // 
            // comboBoxSiteView
            // 
            this.comboBoxSiteView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxSiteView.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSiteView.Enabled = false;
            this.comboBoxSiteView.FormattingEnabled = true;
            this.comboBoxSiteView.Location = new System.Drawing.Point(67, 17);
            this.comboBoxSiteView.Name = "comboBoxSiteView";
            this.comboBoxSiteView.Size = new System.Drawing.Size(327, 21);
            this.comboBoxSiteView.TabIndex = 0;
            this.comboBoxSiteView.SelectedIndexChanged += new System.EventHandler(this.comboBox_onValueChanged);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "infragistics.FolderClosed.jpg");
            this.imageList.Images.SetKeyName(1, "infragistics.folderOpenTODO.jpg");
            // 
            // buttonBrowseCsv
            // 
            this.buttonBrowseCsv.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonBrowseCsv.Enabled = false;
            this.buttonBrowseCsv.Image = ((System.Drawing.Image)(resources.GetObject("buttonBrowseCsv.Image")));
            this.buttonBrowseCsv.Location = new System.Drawing.Point(277, 642);
            this.buttonBrowseCsv.Name = "buttonBrowseCsv";
            this.buttonBrowseCsv.Size = new System.Drawing.Size(40, 25);
            this.buttonBrowseCsv.TabIndex = 6;
            this.toolTip.SetToolTip(this.buttonBrowseCsv, "Browse for .csv import/export file.");
            this.buttonBrowseCsv.UseVisualStyleBackColor = true;
            this.buttonBrowseCsv.Click += new System.EventHandler(this.csvQuicklinkMS_Click);
            // 
            // buttonBrowseSpreadsheet
            // 
            this.buttonBrowseSpreadsheet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonBrowseSpreadsheet.Enabled = false;
            this.buttonBrowseSpreadsheet.Image = ((System.Drawing.Image)(resources.GetObject("buttonBrowseSpreadsheet.Image")));
            this.buttonBrowseSpreadsheet.Location = new System.Drawing.Point(323, 642);
            this.buttonBrowseSpreadsheet.Name = "buttonBrowseSpreadsheet";
            this.buttonBrowseSpreadsheet.Size = new System.Drawing.Size(44, 25);
            this.buttonBrowseSpreadsheet.TabIndex = 7;
            this.toolTip.SetToolTip(this.buttonBrowseSpreadsheet, "Browse for and open spreadsheet");
            this.buttonBrowseSpreadsheet.UseVisualStyleBackColor = true;
            this.buttonBrowseSpreadsheet.Click += new System.EventHandler(this.BTBrowseSpreadsheetMS_click);
            // 
            // buttonXlsCopy
            // 
            this.buttonXlsCopy.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonXlsCopy.Enabled = false;
            this.buttonXlsCopy.Image = ((System.Drawing.Image)(resources.GetObject("buttonXlsCopy.Image")));
            this.buttonXlsCopy.Location = new System.Drawing.Point(191, 308);
            this.buttonXlsCopy.Name = "buttonXlsCopy";
            this.buttonXlsCopy.Size = new System.Drawing.Size(40, 25);
            this.buttonXlsCopy.TabIndex = 1;
            this.toolTip.SetToolTip(this.buttonXlsCopy, "Copy all sheets to .csv");
            this.buttonXlsCopy.UseVisualStyleBackColor = true;
            this.buttonXlsCopy.Click += new System.EventHandler(this.xlsCopy_Click);
            // 
            // buttonXlsToCsv
            // 
            this.buttonXlsToCsv.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonXlsToCsv.Enabled = false;
            this.buttonXlsToCsv.Image = ((System.Drawing.Image)(resources.GetObject("buttonXlsToCsv.Image")));
            this.buttonXlsToCsv.Location = new System.Drawing.Point(191, 339);
            this.buttonXlsToCsv.Name = "buttonXlsToCsv";
            this.buttonXlsToCsv.Size = new System.Drawing.Size(40, 25);
            this.buttonXlsToCsv.TabIndex = 3;
            this.toolTip.SetToolTip(this.buttonXlsToCsv, "Copy from .csv to spreadsheet");
            this.buttonXlsToCsv.UseVisualStyleBackColor = true;
            this.buttonXlsToCsv.Click += new System.EventHandler(this.xlsToCsv_Click);
            // 
            // comboSheet
            // 
            this.comboSheet.CheckedListSettings.CheckBoxStyle = Infragistics.Win.CheckStyle.CheckBox;
            this.comboSheet.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.comboSheet.Location = new System.Drawing.Point(53, 50);
            this.comboSheet.Name = "comboSheet";
            this.comboSheet.Size = new System.Drawing.Size(134, 21);
            this.comboSheet.TabIndex = 9;
            this.toolTip.SetToolTip(this.comboSheet, "Choose which spreadsheet sheet to step to");
            this.comboSheet.BeforeDropDown += new System.ComponentModel.CancelEventHandler(this.multiView_BeforeDropDown);
            this.comboSheet.AfterCloseUp += new System.EventHandler(this.multiView_AfterCloseUp);
            // 
            // labelSheet
            // 
            this.labelSheet.AutoSize = true;
            this.labelSheet.Location = new System.Drawing.Point(12, 53);
            this.labelSheet.Name = "labelSheet";
            this.labelSheet.Size = new System.Drawing.Size(35, 13);
            this.labelSheet.TabIndex = 8;
            this.labelSheet.Text = "Sheet";
            // 
            // listViewCsvExports
            // 
            this.listViewCsvExports.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.listViewCsvExports.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderCsvExports});
            this.listViewCsvExports.FullRowSelect = true;
            this.listViewCsvExports.HideSelection = false;
            this.listViewCsvExports.Location = new System.Drawing.Point(7, 81);
            this.listViewCsvExports.Name = "listViewCsvExports";
            this.listViewCsvExports.Size = new System.Drawing.Size(180, 555);
            this.listViewCsvExports.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.listViewCsvExports.TabIndex = 0;
            this.listViewCsvExports.UseCompatibleStateImageBehavior = false;
            this.listViewCsvExports.View = System.Windows.Forms.View.Details;
            this.listViewCsvExports.Click += new System.EventHandler(this.listviewSpreadsheet_Click);
            this.listViewCsvExports.DoubleClick += new System.EventHandler(this.listviewSpreadsheet_DoubleClick);
            // 
            // columnHeaderCsvExports
            // 
            this.columnHeaderCsvExports.Text = "CSV EXPORTS";
            this.columnHeaderCsvExports.Width = 164;
            // 
            // comboSerialView
            // 
            this.comboSerialView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.comboSerialView.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSerialView.FormattingEnabled = true;
            this.comboSerialView.Location = new System.Drawing.Point(7, 648);
            this.comboSerialView.Name = "comboSerialView";
            this.comboSerialView.Size = new System.Drawing.Size(180, 21);
            this.comboSerialView.TabIndex = 13;
            this.comboSerialView.SelectedIndexChanged += new System.EventHandler(this.comboSerialView_SelectedIndexChanged);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(1009, 689);
            this.Controls.Add(this.listViewNeededSites);
            this.Controls.Add(this.buttonBrowseCsv);
            this.Controls.Add(this.buttonXlsCopy);
            this.Controls.Add(this.buttonBrowseSpreadsheet);
            this.Controls.Add(this.comboSerialView);
            this.Controls.Add(this.buttonXlsToCsv);
            this.Controls.Add(this.listViewCsvExports);
            this.Controls.Add(this.copyToActiveSiteButton);
            this.Controls.Add(this.comboSheet);
            this.Controls.Add(this.copyFromActiveSiteButton);
            this.Controls.Add(this.labelSheet);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.toolStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(884, 728);
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "TELBEZO Spreadsheet Link - Quantify";
            this.Activated += new System.EventHandler(this.FormMain_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMain_formClosed);
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.Shown += new System.EventHandler(this.FormMain_Shown);
            this.MouseEnter += new System.EventHandler(this.FormMain_EnterCB);
            this.Resize += new System.EventHandler(this.FormMain_Resize);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.tabPageMapping.ResumeLayout(false);
            this.tabPageMapping.PerformLayout();
            this.tabPageExclusions.ResumeLayout(false);
            this.groupBoxPhaseMapping.ResumeLayout(false);
            this.groupBoxPhaseMapping.PerformLayout();
            this.groupBoxConfiguration.ResumeLayout(false);
            this.groupBoxConfiguration.PerformLayout();
            this.groupBoxRoomFilters.ResumeLayout(false);
            this.groupBoxRoomFilters.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxPhaseFilter)).EndInit();
            this.tabPageExportImport.ResumeLayout(false);
            this.tabPageExportImport.PerformLayout();
            this.panelSiteView.ResumeLayout(false);
            this.panelSiteView.PerformLayout();
            this.panelView1.ResumeLayout(false);
            this.panelView1.PerformLayout();
            this.panelView2.ResumeLayout(false);
            this.panelView2.PerformLayout();
            this.panelView3.ResumeLayout(false);
            this.panelView3.PerformLayout();
            this.panelView4.ResumeLayout(false);
            this.panelView4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboSheet)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
