using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using TELBEZO.Util.CommonDialogs;

namespace TELBEZO.CIM.SheetGenerator
{
  internal partial class UpdateLayoutsForm : Form, ISheetGeneratorForm
  {
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void InitializeComponent()
{
      ComponentResourceManager resources = new ComponentResourceManager(typeof(UpdateLayoutsForm));
      toolStrip1 = new ToolStrip();
      _toolSettingsDropDown = new ToolStripDropDownButton();
      deleteToolStripMenuItem = new ToolStripMenuItem();
      createToolStripMenuItem = new ToolStripMenuItem();
      formatToolStripMenuItem = new ToolStripMenuItem();
      selectPlanPolysToolStripMenuItem = new ToolStripMenuItem();
      modifyToolStripMenuItem = new ToolStripMenuItem();
      toolStripSeparatorModify = new ToolStripSeparator();
      labelsToolStripMenuItem = new ToolStripMenuItem();
      sheetsToolStripMenuItem = new ToolStripMenuItem();
      viewsToolStripMenuItem = new ToolStripMenuItem();
      toolStripSeparatorViews = new ToolStripSeparator();
      refreshToolStripMenuItem = new ToolStripMenuItem();
      toolStripSeparatorRefresh = new ToolStripSeparator();
      findToolStripMenuItem = new ToolStripMenuItem();
      aboutToolStripMenuItem = new ToolStripMenuItem();
      updateToolStripMenuItem = new ToolStripMenuItem();
      selectTextBlocksToolStripMenuItem = new ToolStripMenuItem();
      selectPipeNetworksToolStripMenuItem = new ToolStripMenuItem();
      refreshViewsToolStripMenuItem = new ToolStripMenuItem();
      toolStripSeparatorFindInDatabase = new ToolStripSeparator();
      findInDatabaseToolStripMenuItem = new ToolStripMenuItem();
      _buttonDelete = new ToolStripButton();
      _buttonCreate = new ToolStripButton();
      _buttonFormat = new ToolStripButton();
      _buttonModify = new ToolStripButton();
      toolStripSeparatorModifyButtons = new ToolStripSeparator();
      _buttonLabels = new ToolStripButton();
      _buttonSheets = new ToolStripButton();
      _buttonViews = new ToolStripButton();
      toolStripSeparatorViewButtons = new ToolStripSeparator();
      _buttonRefresh = new ToolStripButton();
      toolStripSeparator5 = new ToolStripSeparator();
      _buttonFind = new ToolStripButton();
      _buttonAbout = new ToolStripButton();
      _buttonOptions = new ToolStripButton();
      _buttonCheckForUpdates = new ToolStripButton();
      statusStrip1 = new StatusStrip();
      _progressBar = new ToolStripProgressBar();
      _switchPanels = new WizardControl();
      _btnHelp = new Button();
      tabSelectSheets = new TabPage();
      groupBox2 = new GroupBox();
      _textPresetName = new TextBox();
      groupBox3 = new GroupBox();
      _buttonBrowsePreset = new Button();
      _comboPreset = new ComboBox();
      _comboLayout = new ComboBox();
      _buttonBrowseLayout = new Button();
      label1 = new Label();
      label3 = new Label();
      _buttonBrowse = new Button();
      groupBox1 = new GroupBox();
      _buttonViewBrowse = new Button();
      _comboView = new ComboBox();
      _comboOverview = new ComboBox();
      _buttonOverviewBrowse = new Button();
      _checkBrowse = new CheckBox();
      label5 = new Label();
      label2 = new Label();
      _buttonBrowse2 = new Button();
      _panelOptions = new GroupBox();
      _radioBuildInitial = new RadioButton();
      _radioBuildVisibility = new RadioButton();
      _radioBuildLayouts = new RadioButton();
      _radioViewOther = new RadioButton();
      _radioBuildDefault = new RadioButton();
      label4 = new Label();
      labelSearchFor = new Label();
      _comboSearchFor = new ComboBox();
      _comboSearchIn = new ComboBox();
      _SaveScriptBtn = new Button();
      tabScanPreview = new TabPage();
      _checkViewOverlap = new CheckBox();
      panel1 = new Panel();
      _CreateScriptBtn = new Button();
      _ReadScriptCombo = new ComboBox();
      _ReadScriptBtn = new Button();
      label9 = new Label();
      _checkPlanIncludeImages = new CheckBox();
      _checkProcessSheets = new CheckBox();
      _checkPlanIncludeHatches = new CheckBox();
      panelOverlapWindow = new Panel();
      splitContainer1 = new SplitContainer();
      label8 = new Label();
      _listViewColumns = new CheckedListBox();
      _OverlapSourceUp = new Button();
      _OverlapSourceDown = new Button();
      label10 = new Label();
      _lstFilters = new CheckedListBox();
      _FilterUp = new Button();
      _FilterDown = new Button();
      _textBorder = new TextBox();
      label7 = new Label();
      label6 = new Label();
      _infoOverlap = new Label();
      _comboContourStyle = new ComboBox();
      label13 = new Label();
      _comboAlignTo = new ComboBox();
      _alignTo = new Button();
      label12 = new Label();
      _comboLayer = new ComboBox();
      _comboAffect = new ComboBox();
      label16 = new Label();
      label15 = new Label();
      _comboRuler = new ComboBox();
      _textExplodeStep = new TextBox();
      _listExplodeClasses = new ListBox();
      label11 = new Label();
      label14 = new Label();
      tabConfigAction = new TabPage();
      _textViewEditName = new TextBox();
      _buttonPickViewSource = new Button();
      label20 = new Label();
      _buttonRunSource = new Button();
      label17 = new Label();
      _buttonSourceMoveDown = new Button();
      _buttonSourceMoveUp = new Button();
      _dataViewGridSource = new DataGridView();
      Column1 = new DataGridViewTextBoxColumn();
      Column2 = new DataGridViewCheckBoxColumn();
      Column3 = new DataGridViewComboBoxColumn();
      Column5 = new DataGridViewComboBoxColumn();
      Column6 = new DataGridViewComboBoxColumn();
      _buttonCopyViewSource = new Button();
      groupBox7 = new GroupBox();
      label29 = new Label();
      label27 = new Label();
      _buttonFolderBrowse = new Button();
      labeDataSourcelIn = new Label();
      labelDataSourceMatch = new Label();
      labelViewSourceIn = new Label();
      labelViewSourceMatch = new Label();
      label25 = new Label();
      _comboViewSort = new ComboBox();
      _viewSourceSort = new Button();
      _comboView2 = new ComboBox();
      _comboSecondarySort = new ComboBox();
      _buttonReloadActiveAction = new Button();
      _btnClose = new Button();
      toolStrip1.SuspendLayout();
      statusStrip1.SuspendLayout();
      _switchPanels.SuspendLayout();
      tabSelectSheets.SuspendLayout();
      groupBox2.SuspendLayout();
      groupBox3.SuspendLayout();
      groupBox1.SuspendLayout();
      _panelOptions.SuspendLayout();
      tabScanPreview.SuspendLayout();
      panel1.SuspendLayout();
      panelOverlapWindow.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(splitContainer1)).BeginInit();
      splitContainer1.Panel1.SuspendLayout();
      splitContainer1.Panel2.SuspendLayout();
      splitContainer1.SuspendLayout();
      tabConfigAction.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(_dataViewGridSource)).BeginInit();
      groupBox7.SuspendLayout();
      SuspendLayout();
      //
      // toolStrip1
      //
      toolStrip1.BackColor = Color.White;
      toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
      toolStrip1.Items.AddRange(new ToolStripItem[] {
      _toolSettingsDropDown,
      _buttonDelete,
      _buttonCreate,
      _buttonFormat,
      _buttonModify,
      toolStripSeparatorModifyButtons,
      _buttonLabels,
      _buttonSheets,
      _buttonViews,
      toolStripSeparatorViewButtons,
      _buttonRefresh,
      toolStripSeparator5,
      _buttonFind,
      _buttonAbout,
      _buttonOptions,
      _buttonCheckForUpdates});
      toolStrip1.Location = new Point(0, 0);
      toolStrip1.Name = "toolStrip1";
      toolStrip1.Padding = new Padding(0);
      toolStrip1.Size = new Size(534, 43);
      toolStrip1.TabIndex = 11;
      toolStrip1.Text = "toolStrip1";
      //
      // _toolSettingsDropDown
      //
      _toolSettingsDropDown.DisplayStyle = ToolStripItemDisplayStyle.Image;
      _toolSettingsDropDown.DropDownItems.AddRange(new ToolStripItem[] {
      deleteToolStripMenuItem,
      createToolStripMenuItem,
      formatToolStripMenuItem,
      selectPlanPolysToolStripMenuItem,
      modifyToolStripMenuItem,
      toolStripSeparatorModify,
      labelsToolStripMenuItem,
      sheetsToolStripMenuItem,
      viewsToolStripMenuItem,
      toolStripSeparatorViews,
      refreshToolStripMenuItem,
      toolStripSeparatorRefresh,
      findToolStripMenuItem,
      aboutToolStripMenuItem,
      updateToolStripMenuItem,
      selectTextBlocksToolStripMenuItem,
      selectPipeNetworksToolStripMenuItem,
      refreshViewsToolStripMenuItem,
      toolStripSeparatorFindInDatabase,
      findInDatabaseToolStripMenuItem});
      _toolSettingsDropDown.Image = (Image)resources.GetObject("_toolSettingsDropDown.Image");
      _toolSettingsDropDown.ImageScaling = ToolStripItemImageScaling.None;
      _toolSettingsDropDown.ImageTransparentColor = Color.Transparent;
      _toolSettingsDropDown.Name = "_toolSettingsDropDown";
      _toolSettingsDropDown.Padding = new Padding(2);
      _toolSettingsDropDown.Size = new Size(49, 40);
      //
      // deleteToolStripMenuItem
      //
      deleteToolStripMenuItem.Image = (Image)resources.GetObject("deleteSelectedLayoutsToolStripMenuItem.Image");
      deleteToolStripMenuItem.Name = "deleteSelectedLayoutsToolStripMenuItem";
      deleteToolStripMenuItem.Size = new Size(158, 22);
      deleteToolStripMenuItem.Text = "Delete";
      deleteToolStripMenuItem.ToolTipText = "Delete";
      deleteToolStripMenuItem.Visible = false;
      //
      // createToolStripMenuItem
      //
      createToolStripMenuItem.Image = (Image)resources.GetObject("createLayoutsToolStripMenuItem.Image");
      createToolStripMenuItem.Name = "createLayoutsToolStripMenuItem";
      createToolStripMenuItem.Size = new Size(158, 22);
      createToolStripMenuItem.Text = "Create";
      createToolStripMenuItem.ToolTipText = "Create";
      createToolStripMenuItem.Visible = false;
      //
      // formatToolStripMenuItem
      //
      formatToolStripMenuItem.Image = (Image)resources.GetObject("selectPlanSheetsToolStripMenuItem.Image");
      formatToolStripMenuItem.Name = "selectPlanSheetsToolStripMenuItem";
      formatToolStripMenuItem.Size = new Size(158, 22);
      formatToolStripMenuItem.Text = "Format";
      formatToolStripMenuItem.ToolTipText = "Format";
      formatToolStripMenuItem.Visible = false;
      //
      // selectPlanPolysToolStripMenuItem
      //
      selectPlanPolysToolStripMenuItem.Name = "selectPlanBoundriesToolStripMenuItem";
      selectPlanPolysToolStripMenuItem.Size = new Size(158, 22);
      selectPlanPolysToolStripMenuItem.Text = "Select Plan Polys";
      selectPlanPolysToolStripMenuItem.ToolTipText = "Select Plan Polys";
      selectPlanPolysToolStripMenuItem.Visible = false;
      //
      // modifyToolStripMenuItem
      //
      modifyToolStripMenuItem.Image = (Image)resources.GetObject("createPlanSheetsToolStripMenuItem.Image");
      modifyToolStripMenuItem.Name = "createPlanSheetsToolStripMenuItem";
      modifyToolStripMenuItem.Size = new Size(158, 22);
      modifyToolStripMenuItem.Text = "Modify";
      modifyToolStripMenuItem.ToolTipText = "Modify";
      modifyToolStripMenuItem.Visible = false;
      //
      // toolStripSeparatorModify
      //
      toolStripSeparatorModify.Name = "toolStripSeparatorPlansCreate";
      toolStripSeparatorModify.Size = new Size(155, 6);
      toolStripSeparatorModify.Visible = false;
      //
      // labelsToolStripMenuItem
      //
      labelsToolStripMenuItem.Image = (Image)resources.GetObject("selectProfileMasksToolStripMenuItem.Image");
      labelsToolStripMenuItem.Name = "selectProfileMasksToolStripMenuItem";
      labelsToolStripMenuItem.Size = new Size(158, 22);
      labelsToolStripMenuItem.Text = "Labels";
      labelsToolStripMenuItem.ToolTipText = "Labels";
      labelsToolStripMenuItem.Visible = false;
      //
      // sheetsToolStripMenuItem
      //
      sheetsToolStripMenuItem.Image = (Image)resources.GetObject("createProfileMasksToolStripMenuItem.Image");
      sheetsToolStripMenuItem.Name = "createProfileMasksToolStripMenuItem";
      sheetsToolStripMenuItem.Size = new Size(158, 22);
      sheetsToolStripMenuItem.Text = "Sheets";
      sheetsToolStripMenuItem.ToolTipText = "Sheets";
      sheetsToolStripMenuItem.Visible = false;
      //
      // viewsToolStripMenuItem
      //
      viewsToolStripMenuItem.Image = (Image)resources.GetObject("selectSectionMasksToolStripMenuItem.Image");
      viewsToolStripMenuItem.Name = "selectSectionMasksToolStripMenuItem";
      viewsToolStripMenuItem.Size = new Size(158, 22);
      viewsToolStripMenuItem.Text = "Views";
      viewsToolStripMenuItem.ToolTipText = "Views";
      viewsToolStripMenuItem.Visible = false;
      //
      // toolStripSeparatorViews
      //
      toolStripSeparatorViews.Name = "toolStripSeparatorProfileCreate";
      toolStripSeparatorViews.Size = new Size(155, 6);
      toolStripSeparatorViews.Visible = false;
      //
      // refreshToolStripMenuItem
      //
      refreshToolStripMenuItem.Image = (Image)resources.GetObject("createSectionMasksToolStripMenuItem.Image");
      refreshToolStripMenuItem.Name = "createSectionMasksToolStripMenuItem";
      refreshToolStripMenuItem.Size = new Size(158, 22);
      refreshToolStripMenuItem.Text = "Refresh";
      refreshToolStripMenuItem.ToolTipText = "Refresh";
      refreshToolStripMenuItem.Click += new EventHandler(refreshToolStripMenuItem_Click);
      //
      // toolStripSeparatorRefresh
      //
      toolStripSeparatorRefresh.Name = "toolStripSeparatorViewportsModify";
      toolStripSeparatorRefresh.Size = new Size(155, 6);
      //
      // findToolStripMenuItem
      //
      findToolStripMenuItem.Image = (Image)resources.GetObject("selectLabelsToolStripMenuItem.Image");
      findToolStripMenuItem.Name = "selectLabelsToolStripMenuItem";
      findToolStripMenuItem.Size = new Size(158, 22);
      findToolStripMenuItem.Text = "Find";
      findToolStripMenuItem.ToolTipText = "Find In Database";
      findToolStripMenuItem.Click += new EventHandler(findToolStripMenuItem_Click);
      //
      // aboutToolStripMenuItem
      //
      aboutToolStripMenuItem.Image = (Image)resources.GetObject("selectSheetsToolStripMenuItem.Image");
      aboutToolStripMenuItem.Name = "selectSheetsToolStripMenuItem";
      aboutToolStripMenuItem.Size = new Size(158, 22);
      aboutToolStripMenuItem.Text = "About";
      aboutToolStripMenuItem.Click += new EventHandler(aboutToolStripMenuItem_Click);
      //
      // updateToolStripMenuItem
      //
      updateToolStripMenuItem.Image = (Image)resources.GetObject("selectViewportsToolStripMenuItem.Image");
      updateToolStripMenuItem.Name = "selectViewportsToolStripMenuItem";
      updateToolStripMenuItem.Size = new Size(158, 22);
      updateToolStripMenuItem.Text = "Update";
      updateToolStripMenuItem.ToolTipText = "Check For Updates";
      updateToolStripMenuItem.Click += new EventHandler(updateToolStripMenuItem_Click);
      //
      // selectTextBlocksToolStripMenuItem
      //
      selectTextBlocksToolStripMenuItem.Image = (Image)resources.GetObject("selectTextBlocksToolStripMenuItem.Image");
      selectTextBlocksToolStripMenuItem.Name = "selectTextBlocksToolStripMenuItem";
      selectTextBlocksToolStripMenuItem.Size = new Size(158, 22);
      selectTextBlocksToolStripMenuItem.Text = "Select Text Blocks";
      selectTextBlocksToolStripMenuItem.Click += new EventHandler(selectTextBlocksToolStripMenuItem_Click);
      //
      // selectPipeNetworksToolStripMenuItem
      //
      selectPipeNetworksToolStripMenuItem.Image = (Image)resources.GetObject("selectPipeNetworkToolStripMenuItem.Image");
      selectPipeNetworksToolStripMenuItem.Name = "selectPipeNetworkToolStripMenuItem";
      selectPipeNetworksToolStripMenuItem.Size = new Size(158, 22);
      selectPipeNetworksToolStripMenuItem.Text = "Select Pipe Networks";
      selectPipeNetworksToolStripMenuItem.Click += new EventHandler(selectPipeNetworksToolStripMenuItem_Click);
      //
      // refreshViewsToolStripMenuItem
      //
      refreshViewsToolStripMenuItem.Image = (Image)resources.GetObject("refreshPlanProfileViewsToolStripMenuItem.Image");
      refreshViewsToolStripMenuItem.Name = "refreshPlanProfileViewsToolStripMenuItem";
      refreshViewsToolStripMenuItem.Size = new Size(158, 22);
      refreshViewsToolStripMenuItem.Text = "Refresh Views";
      refreshViewsToolStripMenuItem.ToolTipText = "Refresh Views";
      refreshViewsToolStripMenuItem.Click += new EventHandler(refreshViewsToolStripMenuItem_Click);
      //
      // toolStripSeparatorFindInDatabase
      //
      toolStripSeparatorFindInDatabase.Name = "toolStripSeparatorViewportsFormat";
      toolStripSeparatorFindInDatabase.Size = new Size(155, 6);
      //
      // findInDatabaseToolStripMenuItem
      //
      findInDatabaseToolStripMenuItem.Name = "findInDataBaseToolStripMenuItem";
      findInDatabaseToolStripMenuItem.Size = new Size(158, 22);
      findInDatabaseToolStripMenuItem.Text = "Find In Database";
      findInDatabaseToolStripMenuItem.ToolTipText = "Find In Database";
      findInDatabaseToolStripMenuItem.Click += new EventHandler(findInDatabaseToolStripMenuItem_Click);
      //
      // _buttonDelete
      //
      _buttonDelete.Image = (Image)resources.GetObject("_buttonDrop.Image");
      _buttonDelete.ImageTransparentColor = Color.Magenta;
      _buttonDelete.Name = "_buttonDrop";
      _buttonDelete.Size = new Size(51, 40);
      _buttonDelete.Text = "Delete";
      _buttonDelete.Visible = false;
      //
      // _buttonCreate
      //
      _buttonCreate.Image = (Image)resources.GetObject("_buttonCreate.Image");
      _buttonCreate.ImageTransparentColor = Color.Magenta;
      _buttonCreate.Name = "_buttonCreate";
      _buttonCreate.Size = new Size(56, 40);
      _buttonCreate.Text = "Create";
      _buttonCreate.Visible = false;
      //
      // _buttonFormat
      //
      _buttonFormat.Image = (Image)resources.GetObject("_buttonSelectPlan.Image");
      _buttonFormat.ImageTransparentColor = Color.Magenta;
      _buttonFormat.Name = "_buttonSelectPlan";
      _buttonFormat.Size = new Size(51, 40);
      _buttonFormat.Text = "Format";
      _buttonFormat.Visible = false;
      //
      // _buttonModify
      //
      _buttonModify.Image = (Image)resources.GetObject("_buttonModifyViewports.Image");
      _buttonModify.ImageTransparentColor = Color.Magenta;
      _buttonModify.Name = "_buttonModifyViewports";
      _buttonModify.Size = new Size(52, 40);
      _buttonModify.Text = "Modify";
      _buttonModify.Visible = false;
      //
      // toolStripSeparatorModifyButtons
      //
      toolStripSeparatorModifyButtons.Name = "toolStripSeparatorModifyViewports";
      toolStripSeparatorModifyButtons.Size = new Size(6, 43);
      toolStripSeparatorModifyButtons.Visible = false;
      //
      // _buttonLabels
      //
      _buttonLabels.Image = (Image)resources.GetObject("_buttonSelectLabels.Image");
      _buttonLabels.ImageTransparentColor = Color.Magenta;
      _buttonLabels.Name = "_buttonSelectLabels";
      _buttonLabels.Size = new Size(46, 40);
      _buttonLabels.Text = "Labels";
      _buttonLabels.Visible = false;
      //
      // _buttonSheets
      //
      _buttonSheets.Image = (Image)resources.GetObject("_buttonSelectSheets.Image");
      _buttonSheets.ImageTransparentColor = Color.Magenta;
      _buttonSheets.Name = "_buttonSelectSheets";
      _buttonSheets.Size = new Size(55, 40);
      _buttonSheets.Text = "Sheets";
      _buttonSheets.Visible = false;
      //
      // _buttonViews
      //
      _buttonViews.Image = (Image)resources.GetObject("_buttonSelectViewports.Image");
      _buttonViews.ImageTransparentColor = Color.Magenta;
      _buttonViews.Name = "_buttonSelectViewports";
      _buttonViews.Size = new Size(55, 40);
      _buttonViews.Text = "Views";
      _buttonViews.Visible = false;
      //
      // toolStripSeparatorViewButtons
      //
      toolStripSeparatorViewButtons.Name = "toolStripSeparatorViewflags";
      toolStripSeparatorViewButtons.Size = new Size(6, 43);
      toolStripSeparatorViewButtons.Visible = false;
      //
      // _buttonRefresh
      //
      _buttonRefresh.Image = (Image)resources.GetObject("_buttonRefreshViews.Image");
      _buttonRefresh.ImageTransparentColor = Color.Magenta;
      _buttonRefresh.Name = "_buttonRefreshViews";
      _buttonRefresh.Size = new Size(69, 40);
      _buttonRefresh.Text = "Refresh";
      _buttonRefresh.ToolTipText = "Refresh";
      _buttonRefresh.Click += new EventHandler(_buttonRefresh_Click);
      //
      // toolStripSeparator5
      //
      toolStripSeparator5.Name = "toolStripSeparator5";
      toolStripSeparator5.Size = new Size(6, 43);
      //
      // _buttonFind
      //
      _buttonFind.Image = (Image)resources.GetObject("_buttonFind.Image");
      _buttonFind.ImageTransparentColor = Color.Magenta;
      _buttonFind.Name = "_buttonFind";
      _buttonFind.Size = new Size(52, 40);
      _buttonFind.Text = "Find";
      _buttonFind.ToolTipText = "Find In Database";
      _buttonFind.Click += new EventHandler(_buttonFind_Click);
      //
      // _buttonAbout
      //
      _buttonAbout.Image = (Image)resources.GetObject("_buttonAbout.Image");
      _buttonAbout.ImageTransparentColor = Color.Magenta;
      _buttonAbout.Name = "_buttonAbout";
      _buttonAbout.Size = new Size(62, 40);
      _buttonAbout.Text = "About";
      _buttonAbout.Click += new EventHandler(aboutToolStripMenuItem_Click);
      //
      // _buttonOptions
      //
      _buttonOptions.Image = (Image)resources.GetObject("_buttonOptions.Image");
      _buttonOptions.ImageTransparentColor = Color.Magenta;
      _buttonOptions.Name = "_buttonOptions";
      _buttonOptions.Size = new Size(69, 40);
      _buttonOptions.Text = "Options";
      _buttonOptions.Click += new EventHandler(_buttonOptions_Click);
      //
      // _buttonCheckForUpdates
      //
      _buttonCheckForUpdates.Image = (Image)resources.GetObject("_buttonCheckForUpdates.Image");
      _buttonCheckForUpdates.ImageTransparentColor = Color.Magenta;
      _buttonCheckForUpdates.Name = "_buttonCheckForUpdates";
      _buttonCheckForUpdates.Size = new Size(60, 40);
      _buttonCheckForUpdates.Text = "Update";
      _buttonCheckForUpdates.ToolTipText = "Check For Updates";
      _buttonCheckForUpdates.Click += new EventHandler(_buttonCheckForUpdates_Click);
      //
      // statusStrip1
      //
      statusStrip1.Items.AddRange(new ToolStripItem[] {
      _progressBar});
      statusStrip1.Location = new Point(0, 589);
      statusStrip1.Name = "statusStrip1";
      statusStrip1.Size = new Size(534, 22);
      statusStrip1.TabIndex = 10;
      statusStrip1.Text = "statusStrip1";
      //
      // _progressBar
      //
      _progressBar.Name = "_progressBar";
      _progressBar.Size = new Size(200, 16);
      _progressBar.Visible = false;
      //
      // _switchPanels
      //
      _switchPanels.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      _switchPanels.HelpButton = _btnHelp;
      _switchPanels.Controls.Add(tabSelectSheets);
      _switchPanels.Controls.Add(tabScanPreview);
      _switchPanels.Controls.Add(tabConfigAction);
      _switchPanels.ReloadButton = _buttonReloadActiveAction;
      _switchPanels.Location = new Point(12, 46);
      _switchPanels.MinimumSize = new Size(420, 380);
      _switchPanels.Name = "_switchPanels";
      _switchPanels.SelectedIndex = 0;
      _switchPanels.Size = new Size(510, 510);
      _switchPanels.TabIndex = 0;
      _switchPanels.Selecting += new TabControlCancelEventHandler(_switchPanels_Selecting);
      //
      // _btnHelp
      //
      _btnHelp.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      _btnHelp.Location = new Point(296, 557);
      _btnHelp.Name = "_btnHelp";
      _btnHelp.Size = new Size(70, 29);
      _btnHelp.TabIndex = 1;
      _btnHelp.Text = "&Help";
      _btnHelp.UseVisualStyleBackColor = true;
      //
      // tabSelectSheets
      //
      tabSelectSheets.Controls.Add(groupBox2);
      tabSelectSheets.Controls.Add(groupBox3);
      tabSelectSheets.Controls.Add(groupBox1);
      tabSelectSheets.Controls.Add(_panelOptions);
      tabSelectSheets.Controls.Add(label4);
      tabSelectSheets.Controls.Add(labelSearchFor);
      tabSelectSheets.Controls.Add(_comboSearchFor);
      tabSelectSheets.Controls.Add(_comboSearchIn);
      tabSelectSheets.Controls.Add(_SaveScriptBtn);
      tabSelectSheets.Location = new Point(4, 22);
      tabSelectSheets.Name = "Select Sheets";
      tabSelectSheets.Padding = new Padding(3);
      tabSelectSheets.Size = new Size(502, 484);
      tabSelectSheets.TabIndex = 0;
      tabSelectSheets.Text = "Select Sheets";
      tabSelectSheets.UseVisualStyleBackColor = true;
      //
      // groupBox2
      //
      groupBox2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      groupBox2.Controls.Add(_textPresetName);
      groupBox2.Location = new Point(15, 418);
      groupBox2.Name = "groupBox2";
      groupBox2.Size = new Size(469, 58);
      groupBox2.TabIndex = 18;
      groupBox2.TabStop = false;
      groupBox2.Text = "Preset Name";
      //
      // _textPresetName
      //
      _textPresetName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      _textPresetName.Location = new Point(133, 23);
      _textPresetName.Name = "_textPresetName";
      _textPresetName.Size = new Size(288, 20);
      _textPresetName.TabIndex = 2;
      //
      // groupBox3
      //
      groupBox3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      groupBox3.Controls.Add(_buttonBrowsePreset);
      groupBox3.Controls.Add(_comboPreset);
      groupBox3.Controls.Add(_comboLayout);
      groupBox3.Controls.Add(_buttonBrowseLayout);
      groupBox3.Controls.Add(label1);
      groupBox3.Controls.Add(label3);
      groupBox3.Controls.Add(_buttonBrowse);
      groupBox3.Location = new Point(14, 192);
      groupBox3.Name = "groupBox3";
      groupBox3.Size = new Size(470, 94);
      groupBox3.TabIndex = 6;
      groupBox3.TabStop = false;
      groupBox3.Text = "Viewports";
      //
      // _buttonBrowsePreset
      //
      _buttonBrowsePreset.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      _buttonBrowsePreset.BackgroundImage = (Image)resources.GetObject("_buttonBrowsePreset.BackgroundImage");
      _buttonBrowsePreset.BackgroundImageLayout = ImageLayout.Center;
      _buttonBrowsePreset.Location = new Point(432, 56);
      _buttonBrowsePreset.Name = "_buttonBrowsePreset";
      _buttonBrowsePreset.Size = new Size(28, 23);
      _buttonBrowsePreset.TabIndex = 3;
      _buttonBrowsePreset.UseVisualStyleBackColor = true;
      _buttonBrowsePreset.Click += new EventHandler(_buttonBrowsePreset_Click);
      //
      // _comboPreset
      //
      _comboPreset.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      _comboPreset.DropDownStyle = ComboBoxStyle.DropDownList;
      _comboPreset.FormattingEnabled = true;
      _comboPreset.Location = new Point(134, 57);
      _comboPreset.Name = "_comboPreset";
      _comboPreset.Size = new Size(288, 21);
      _comboPreset.Sorted = true;
      _comboPreset.TabIndex = 2;
      _comboPreset.SelectedIndexChanged += new EventHandler(OnSettingChanged);
      //
      // _comboLayout
      //
      _comboLayout.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      _comboLayout.DropDownStyle = ComboBoxStyle.DropDownList;
      _comboLayout.FormattingEnabled = true;
      _comboLayout.Location = new Point(134, 32);
      _comboLayout.Name = "_comboLayout";
      _comboLayout.Size = new Size(288, 21);
      _comboLayout.Sorted = true;
      _comboLayout.TabIndex = 0;
      _comboLayout.SelectedIndexChanged += new EventHandler(OnSettingChanged);
      //
      // _buttonBrowseLayout
      //
      _buttonBrowseLayout.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      _buttonBrowseLayout.BackgroundImage = (Image)resources.GetObject("_buttonBrowseLayout.BackgroundImage");
      _buttonBrowseLayout.BackgroundImageLayout = ImageLayout.Center;
      _buttonBrowseLayout.Location = new Point(432, 31);
      _buttonBrowseLayout.Name = "_buttonBrowseLayout";
      _buttonBrowseLayout.Size = new Size(28, 23);
      _buttonBrowseLayout.TabIndex = 1;
      _buttonBrowseLayout.UseVisualStyleBackColor = true;
      _buttonBrowseLayout.Click += new EventHandler(_buttonBrowseLayout_Click);
      //
      // label1
      //
      label1.AutoSize = true;
      label1.Location = new Point(17, 60);
      label1.Name = "label1";
      label1.Size = new Size(91, 13);
      label1.TabIndex = 20;
      label1.Text = "Preset Setting";
      //
      // label3
      //
      label3.AutoSize = true;
      label3.Location = new Point(17, 34);
      label3.Name = "label3";
      label3.Size = new Size(86, 13);
      label3.TabIndex = 20;
      label3.Text = "Layout Setting";
      //
      // _buttonBrowse
      //
      _buttonBrowse.Location = new Point(334, 0);
      _buttonBrowse.Name = "_buttonBrowse";
      _buttonBrowse.Size = new Size(13, 23);
      _buttonBrowse.TabIndex = 0;
      _buttonBrowse.Text = "...";
      _buttonBrowse.UseVisualStyleBackColor = true;
      _buttonBrowse.Visible = false;
      _buttonBrowse.Click += new EventHandler(_buttonBrowse_Click);
      //
      // groupBox1
      //
      groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      groupBox1.Controls.Add(_buttonViewBrowse);
      groupBox1.Controls.Add(_comboView);
      groupBox1.Controls.Add(_comboOverview);
      groupBox1.Controls.Add(_buttonOverviewBrowse);
      groupBox1.Controls.Add(_checkBrowse);
      groupBox1.Controls.Add(label5);
      groupBox1.Controls.Add(label2);
      groupBox1.Controls.Add(_buttonBrowse2);
      groupBox1.Location = new Point(14, 305);
      groupBox1.Name = "groupBox1";
      groupBox1.Size = new Size(470, 90);
      groupBox1.TabIndex = 7;
      groupBox1.TabStop = false;
      groupBox1.Text = "Folder";
      //
      // _buttonViewBrowse
      //
      _buttonViewBrowse.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      _buttonViewBrowse.BackgroundImage = (Image)resources.GetObject("_buttonViewBrowse.BackgroundImage");
      _buttonViewBrowse.BackgroundImageLayout = ImageLayout.Center;
      _buttonViewBrowse.Location = new Point(432, 60);
      _buttonViewBrowse.Name = "_buttonViewBrowse";
      _buttonViewBrowse.Size = new Size(28, 23);
      _buttonViewBrowse.TabIndex = 4;
      _buttonViewBrowse.UseVisualStyleBackColor = true;
      _buttonViewBrowse.Click += new EventHandler(_buttonViewBrowse_Click);
      //
      // _comboView
      //
      _comboView.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      _comboView.DropDownStyle = ComboBoxStyle.DropDownList;
      _comboView.FormattingEnabled = true;
      _comboView.Location = new Point(134, 61);
      _comboView.Name = "_comboView";
      _comboView.Size = new Size(288, 21);
      _comboView.Sorted = true;
      _comboView.TabIndex = 3;
      //
      // _comboOverview
      //
      _comboOverview.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      _comboOverview.DropDownStyle = ComboBoxStyle.DropDownList;
      _comboOverview.FormattingEnabled = true;
      _comboOverview.Location = new Point(134, 36);
      _comboOverview.Name = "_comboOverview";
      _comboOverview.Size = new Size(288, 21);
      _comboOverview.Sorted = true;
      _comboOverview.TabIndex = 1;
      //
      // _buttonOverviewBrowse
      //
      _buttonOverviewBrowse.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      _buttonOverviewBrowse.BackgroundImage = (Image)resources.GetObject("_buttonOverviewBrowse.BackgroundImage");
      _buttonOverviewBrowse.BackgroundImageLayout = ImageLayout.Center;
      _buttonOverviewBrowse.Location = new Point(432, 35);
      _buttonOverviewBrowse.Name = "_buttonOverviewBrowse";
      _buttonOverviewBrowse.Size = new Size(28, 23);
      _buttonOverviewBrowse.TabIndex = 2;
      _buttonOverviewBrowse.UseVisualStyleBackColor = true;
      _buttonOverviewBrowse.Click += new EventHandler(_buttonOverviewBrowse_Click);
      //
      // _checkBrowse
      //
      _checkBrowse.AutoSize = true;
      _checkBrowse.Location = new Point(20, 17);
      _checkBrowse.Name = "_checkBrowse";
      _checkBrowse.Size = new Size(91, 17);
      _checkBrowse.TabIndex = 0;
      _checkBrowse.Text = "Update Row";
      _checkBrowse.UseVisualStyleBackColor = true;
      _checkBrowse.CheckedChanged += new EventHandler(OnSettingChanged);
      //
      // label5
      //
      label5.AutoSize = true;
      label5.Location = new Point(17, 65);
      label5.Name = "label5";
      label5.Size = new Size(91, 13);
      label5.TabIndex = 20;
      label5.Text = "Preset Setting";
      //
      // label2
      //
      label2.AutoSize = true;
      label2.Location = new Point(17, 39);
      label2.Name = "label2";
      label2.Size = new Size(86, 13);
      label2.TabIndex = 20;
      label2.Text = "Layout Setting";
      //
      // _buttonBrowse2
      //
      _buttonBrowse2.Location = new Point(334, 7);
      _buttonBrowse2.Name = "_buttonBrowse2";
      _buttonBrowse2.Size = new Size(13, 23);
      _buttonBrowse2.TabIndex = 0;
      _buttonBrowse2.Text = "...";
      _buttonBrowse2.UseVisualStyleBackColor = true;
      _buttonBrowse2.Visible = false;
      _buttonBrowse2.Click += new EventHandler(_buttonBrowse_Click);
      //
      // _panelOptions
      //
      _panelOptions.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      _panelOptions.Controls.Add(_radioBuildInitial);
      _panelOptions.Controls.Add(_radioBuildVisibility);
      _panelOptions.Controls.Add(_radioBuildLayouts);
      _panelOptions.Controls.Add(_radioViewOther);
      _panelOptions.Controls.Add(_radioBuildDefault);
      _panelOptions.Location = new Point(349, 6);
      _panelOptions.Name = "_panelOptions";
      _panelOptions.Size = new Size(135, 180);
      _panelOptions.TabIndex = 5;
      _panelOptions.TabStop = false;
      _panelOptions.Text = "Options";
      //
      // _radioBuildInitial
      //
      _radioBuildInitial.AutoSize = true;
      _radioBuildInitial.Location = new Point(15, 145);
      _radioBuildInitial.Name = "_radioBuildInitial";
      _radioBuildInitial.Size = new Size(78, 17);
      _radioBuildInitial.TabIndex = 4;
      _radioBuildInitial.TabStop = true;
      _radioBuildInitial.Text = "Build Intital";
      _radioBuildInitial.UseVisualStyleBackColor = true;
      _radioBuildInitial.CheckedChanged += new EventHandler(OnSettingChanged);
      //
      // _radioBuildVisibility
      //
      _radioBuildVisibility.AutoSize = true;
      _radioBuildVisibility.Location = new Point(15, 118);
      _radioBuildVisibility.Name = "_radioBuildVisibility";
      _radioBuildVisibility.Size = new Size(70, 17);
      _radioBuildVisibility.TabIndex = 3;
      _radioBuildVisibility.TabStop = true;
      _radioBuildVisibility.Text = "Visibility";
      _radioBuildVisibility.UseVisualStyleBackColor = true;
      _radioBuildVisibility.CheckedChanged += new EventHandler(OnSettingChanged);
      //
      // _radioBuildLayouts
      //
      _radioBuildLayouts.AutoSize = true;
      _radioBuildLayouts.Location = new Point(15, 90);
      _radioBuildLayouts.Name = "_radioBuildLayouts";
      _radioBuildLayouts.Size = new Size(107, 17);
      _radioBuildLayouts.TabIndex = 2;
      _radioBuildLayouts.TabStop = true;
      _radioBuildLayouts.Text = "Build Layouts";
      _radioBuildLayouts.UseVisualStyleBackColor = true;
      _radioBuildLayouts.CheckedChanged += new EventHandler(OnSettingChanged);
      //
      // _radioViewOther
      //
      _radioViewOther.AutoSize = true;
      _radioViewOther.Location = new Point(15, 62);
      _radioViewOther.Name = "_radioViewOther";
      _radioViewOther.Size = new Size(91, 17);
      _radioViewOther.TabIndex = 1;
      _radioViewOther.TabStop = true;
      _radioViewOther.Text = "View Other";
      _radioViewOther.UseVisualStyleBackColor = true;
      _radioViewOther.CheckedChanged += new EventHandler(OnSettingChanged);
      //
      // _radioBuildDefault
      //
      _radioBuildDefault.AutoSize = true;
      _radioBuildDefault.Location = new Point(15, 35);
      _radioBuildDefault.Name = "_radioBuildDefault";
      _radioBuildDefault.Size = new Size(99, 17);
      _radioBuildDefault.TabIndex = 0;
      _radioBuildDefault.TabStop = true;
      _radioBuildDefault.Text = "Build Default";
      _radioBuildDefault.UseVisualStyleBackColor = true;
      _radioBuildDefault.CheckedChanged += new EventHandler(OnSettingChanged);
      //
      // label4
      //
      label4.AutoSize = true;
      label4.Location = new Point(12, 99);
      label4.Name = "label4";
      label4.Size = new Size(174, 13);
      label4.TabIndex = 17;
      label4.Text = "Choose Layouts/Sheets to Process";
      //
      // labelSearchFor
      //
      labelSearchFor.AutoSize = true;
      labelSearchFor.Location = new Point(12, 26);
      labelSearchFor.Name = "label1";
      labelSearchFor.Size = new Size(56, 13);
      labelSearchFor.TabIndex = 17;
      labelSearchFor.Text = "Search For";
      //
      // _comboSearchFor
      //
      _comboSearchFor.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      _comboSearchFor.DropDownStyle = ComboBoxStyle.DropDownList;
      _comboSearchFor.FormattingEnabled = true;
      _comboSearchFor.Location = new Point(12, 117);
      _comboSearchFor.Name = "_comboSearchFor";
      _comboSearchFor.Size = new Size(297, 21);
      _comboSearchFor.Sorted = true;
      _comboSearchFor.TabIndex = 2;
      _comboSearchFor.SelectedIndexChanged += new EventHandler(_comboSearchFor_SelectedIndexChanged);
      //
      // _comboSearchIn
      //
      _comboSearchIn.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      _comboSearchIn.DropDownStyle = ComboBoxStyle.DropDownList;
      _comboSearchIn.FormattingEnabled = true;
      _comboSearchIn.Location = new Point(12, 45);
      _comboSearchIn.Name = "_comboSearchIn";
      _comboSearchIn.Size = new Size(297, 21);
      _comboSearchIn.Sorted = true;
      _comboSearchIn.TabIndex = 0;
      //
      // _SaveScriptBtn
      //
      _SaveScriptBtn.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      _SaveScriptBtn.BackgroundImage = (Image)resources.GetObject("_SaveScriptBtn.BackgroundImage");
      _SaveScriptBtn.BackgroundImageLayout = ImageLayout.Center;
      _SaveScriptBtn.Location = new Point(315, 45);
      _SaveScriptBtn.Name = "_SaveScriptBtn";
      _SaveScriptBtn.Size = new Size(28, 23);
      _SaveScriptBtn.TabIndex = 1;
      _SaveScriptBtn.UseVisualStyleBackColor = true;
      _SaveScriptBtn.Click += new EventHandler(_SaveScriptBtn_Click);
      //
      // tabScanPreview
      //
      tabScanPreview.Controls.Add(_checkViewOverlap);
      tabScanPreview.Controls.Add(panel1);
      tabScanPreview.Controls.Add(_textExplodeStep);
      tabScanPreview.Controls.Add(_listExplodeClasses);
      tabScanPreview.Controls.Add(label11);
      tabScanPreview.Controls.Add(label14);
      tabScanPreview.Location = new Point(4, 22);
      tabScanPreview.Name = "Scan Preview";
      tabScanPreview.Size = new Size(502, 484);
      tabScanPreview.TabIndex = 2;
      tabScanPreview.Text = "Scan Preview";
      tabScanPreview.UseVisualStyleBackColor = true;
      //
      // _checkViewOverlap
      //
      _checkViewOverlap.AutoSize = true;
      _checkViewOverlap.Checked = true;
      _checkViewOverlap.CheckState = CheckState.Checked;
      _checkViewOverlap.Location = new Point(24, 82);
      _checkViewOverlap.Name = "_checkViewOverlap";
      _checkViewOverlap.Size = new Size(136, 17);
      _checkViewOverlap.TabIndex = 25;
      _checkViewOverlap.Text = "Include Overlap Viewpo";
      _checkViewOverlap.UseVisualStyleBackColor = true;
      _checkViewOverlap.CheckedChanged += new EventHandler(OnSettingChanged);
      //
      // panel1
      //
      panel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      panel1.Controls.Add(_CreateScriptBtn);
      panel1.Controls.Add(_ReadScriptCombo);
      panel1.Controls.Add(_ReadScriptBtn);
      panel1.Controls.Add(label9);
      panel1.Controls.Add(_checkPlanIncludeImages);
      panel1.Controls.Add(_checkProcessSheets);
      panel1.Controls.Add(_checkPlanIncludeHatches);
      panel1.Controls.Add(panelOverlapWindow);
      panel1.Controls.Add(_comboContourStyle);
      panel1.Controls.Add(label13);
      panel1.Controls.Add(_comboAlignTo);
      panel1.Controls.Add(_alignTo);
      panel1.Controls.Add(label12);
      panel1.Controls.Add(_comboLayer);
      panel1.Controls.Add(_comboAffect);
      panel1.Controls.Add(label16);
      panel1.Controls.Add(label15);
      panel1.Controls.Add(_comboRuler);
      panel1.Location = new Point(10, 105);
      panel1.Name = "panel1";
      panel1.Size = new Size(481, 376);
      panel1.TabIndex = 26;
      //
      // _CreateScriptBtn
      //
      _CreateScriptBtn.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      _CreateScriptBtn.Location = new Point(386, 173);
      _CreateScriptBtn.Name = "_CreateScriptBtn";
      _CreateScriptBtn.Size = new Size(91, 23);
      _CreateScriptBtn.TabIndex = 47;
      _CreateScriptBtn.Text = "Create Script";
      _CreateScriptBtn.UseVisualStyleBackColor = true;
      _CreateScriptBtn.Click += new EventHandler(_CreateScriptBtn_Click);
      //
      // _ReadScriptCombo
      //
      _ReadScriptCombo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      _ReadScriptCombo.DropDownStyle = ComboBoxStyle.DropDownList;
      _ReadScriptCombo.FormattingEnabled = true;
      _ReadScriptCombo.Location = new Point(59, 174);
      _ReadScriptCombo.Name = "_ReadScriptCombo";
      _ReadScriptCombo.Size = new Size(281, 21);
      _ReadScriptCombo.Sorted = true;
      _ReadScriptCombo.TabIndex = 45;
      //
      // _ReadScriptBtn
      //
      _ReadScriptBtn.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      _ReadScriptBtn.BackgroundImage = (Image)resources.GetObject("_ReadScriptBtn.BackgroundImage");
      _ReadScriptBtn.BackgroundImageLayout = ImageLayout.Center;
      _ReadScriptBtn.Location = new Point(351, 173);
      _ReadScriptBtn.Name = "_ReadScriptBtn";
      _ReadScriptBtn.Size = new Size(28, 23);
      _ReadScriptBtn.TabIndex = 46;
      _ReadScriptBtn.UseVisualStyleBackColor = true;
      _ReadScriptBtn.Click += new EventHandler(_ReadScriptBtn_Click);
      //
      // label9
      //
      label9.AutoSize = true;
      label9.Location = new Point(11, 178);
      label9.Name = "label9";
      label9.Size = new Size(36, 13);
      label9.TabIndex = 44;
      label9.Text = "Script:";
      //
      // _checkPlanIncludeImages
      //
      _checkPlanIncludeImages.AutoSize = true;
      _checkPlanIncludeImages.Location = new Point(206, 145);
      _checkPlanIncludeImages.Name = "_checkPlanIncludeImages";
      _checkPlanIncludeImages.Size = new Size(144, 17);
      _checkPlanIncludeImages.TabIndex = 37;
      _checkPlanIncludeImages.Text = "Include Images In Plan";
      _checkPlanIncludeImages.UseVisualStyleBackColor = true;
      _checkPlanIncludeImages.CheckedChanged += new EventHandler(OnSettingChanged);
      //
      // _checkProcessSheets
      //
      _checkProcessSheets.AutoSize = true;
      _checkProcessSheets.Location = new Point(14, 145);
      _checkProcessSheets.Name = "_checkProcessSheets";
      _checkProcessSheets.Size = new Size(158, 17);
      _checkProcessSheets.TabIndex = 37;
      _checkProcessSheets.Text = "Process Sheets In Drawing";
      _checkProcessSheets.UseVisualStyleBackColor = true;
      _checkProcessSheets.CheckedChanged += new EventHandler(OnSettingChanged);
      //
      // _checkPlanIncludeHatches
      //
      _checkPlanIncludeHatches.AutoSize = true;
      _checkPlanIncludeHatches.Location = new Point(14, 206);
      _checkPlanIncludeHatches.Name = "_checkPlanIncludeHatches";
      _checkPlanIncludeHatches.Size = new Size(168, 17);
      _checkPlanIncludeHatches.TabIndex = 37;
      _checkPlanIncludeHatches.Text = "Include Hatches In Templates";
      _checkPlanIncludeHatches.UseVisualStyleBackColor = true;
      _checkPlanIncludeHatches.CheckedChanged += new EventHandler(OnSettingChanged);
      //
      // panelOverlapWindow
      //
      panelOverlapWindow.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      panelOverlapWindow.Controls.Add(splitContainer1);
      panelOverlapWindow.Controls.Add(_textBorder);
      panelOverlapWindow.Controls.Add(label7);
      panelOverlapWindow.Controls.Add(label6);
      panelOverlapWindow.Controls.Add(_infoOverlap);
      panelOverlapWindow.Location = new Point(5, 237);
      panelOverlapWindow.Name = "panelOverlapWindow";
      panelOverlapWindow.Size = new Size(472, 139);
      panelOverlapWindow.TabIndex = 38;
      //
      // splitContainer1
      //
      splitContainer1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      splitContainer1.Location = new Point(117, 46);
      splitContainer1.Name = "splitContainer1";
      //
      // splitContainer1.Panel1
      //
      splitContainer1.Panel1.Controls.Add(label8);
      splitContainer1.Panel1.Controls.Add(_listViewColumns);
      splitContainer1.Panel1.Controls.Add(_OverlapSourceUp);
      splitContainer1.Panel1.Controls.Add(_OverlapSourceDown);
      splitContainer1.Panel1MinSize = 150;
      //
      // splitContainer1.Panel2
      //
      splitContainer1.Panel2.Controls.Add(label10);
      splitContainer1.Panel2.Controls.Add(_lstFilters);
      splitContainer1.Panel2.Controls.Add(_FilterUp);
      splitContainer1.Panel2.Controls.Add(_FilterDown);
      splitContainer1.Panel2MinSize = 150;
      splitContainer1.Size = new Size(352, 90);
      splitContainer1.SplitterDistance = 166;
      splitContainer1.TabIndex = 19;
      //
      // label8
      //
      label8.AutoSize = true;
      label8.Location = new Point(7, 4);
      label8.Name = "label8";
      label8.Size = new Size(44, 13);
      label8.TabIndex = 17;
      label8.Text = "Columns";
      //
      // _listViewColumns
      //
      _listViewColumns.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      _listViewColumns.FormattingEnabled = true;
      _listViewColumns.Location = new Point(1, 25);
      _listViewColumns.Name = "_listViewColumns";
      _listViewColumns.Size = new Size(162, 64);
      _listViewColumns.TabIndex = 3;
      //
      // _OverlapSourceUp
      //
      _OverlapSourceUp.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      _OverlapSourceUp.BackgroundImage = (Image)resources.GetObject("_OverlapSourceUp.BackgroundImage");
      _OverlapSourceUp.BackgroundImageLayout = ImageLayout.Center;
      _OverlapSourceUp.Location = new Point(135, 0);
      _OverlapSourceUp.Name = "_OverlapSourceUp";
      _OverlapSourceUp.Size = new Size(28, 23);
      _OverlapSourceUp.TabIndex = 1;
      _OverlapSourceUp.UseVisualStyleBackColor = true;
      _OverlapSourceUp.Click += new EventHandler(_OverlapSourceUp_Click);
      //
      // _OverlapSourceDown
      //
      _OverlapSourceDown.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      _OverlapSourceDown.BackgroundImage = (Image)resources.GetObject("_OverlapSourceDown.BackgroundImage");
      _OverlapSourceDown.BackgroundImageLayout = ImageLayout.Center;
      _OverlapSourceDown.Location = new Point(103, 0);
      _OverlapSourceDown.Name = "_OverlapSourceDown";
      _OverlapSourceDown.Size = new Size(28, 23);
      _OverlapSourceDown.TabIndex = 0;
      _OverlapSourceDown.UseVisualStyleBackColor = true;
      _OverlapSourceDown.Click += new EventHandler(_OverlapSourceDown_Click);
      //
      // label10
      //
      label10.AutoSize = true;
      label10.Location = new Point(4, 5);
      label10.Name = "label10";
      label10.Size = new Size(55, 13);
      label10.TabIndex = 17;
      label10.Text = "Filter Sizes";
      //
      // _lstFilters
      //
      _lstFilters.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      _lstFilters.FormattingEnabled = true;
      _lstFilters.Location = new Point(3, 25);
      _lstFilters.Name = "_lstFilters";
      _lstFilters.Size = new Size(175, 64);
      _lstFilters.TabIndex = 5;
      //
      // _FilterUp
      //
      _FilterUp.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      _FilterUp.BackgroundImage = (Image)resources.GetObject("_FilterUp.BackgroundImage");
      _FilterUp.BackgroundImageLayout = ImageLayout.Center;
      _FilterUp.Location = new Point(150, 0);
      _FilterUp.Name = "_FilterUp";
      _FilterUp.Size = new Size(28, 23);
      _FilterUp.TabIndex = 1;
      _FilterUp.UseVisualStyleBackColor = true;
      _FilterUp.Click += new EventHandler(_FilterUp_Click);
      //
      // _FilterDown
      //
      _FilterDown.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      _FilterDown.BackgroundImage = (Image)resources.GetObject("_FilterDown.BackgroundImage");
      _FilterDown.BackgroundImageLayout = ImageLayout.Center;
      _FilterDown.Location = new Point(118, 0);
      _FilterDown.Name = "_FilterDown";
      _FilterDown.Size = new Size(28, 23);
      _FilterDown.TabIndex = 0;
      _FilterDown.UseVisualStyleBackColor = true;
      _FilterDown.Click += new EventHandler(_FilterDown_Click);
      //
      // _textBorder
      //
      _textBorder.Location = new Point(125, 7);
      _textBorder.Name = "_textBorder";
      _textBorder.Size = new Size(75, 20);
      _textBorder.TabIndex = 6;
      //
      // label7
      //
      label7.AutoSize = true;
      label7.Location = new Point(122, 30);
      label7.Name = "label7";
      label7.Size = new Size(197, 13);
      label7.TabIndex = 17;
      label7.Text = "(Positive=Inside, Negative=Outside)";
      //
      // label6
      //
      label6.AutoSize = true;
      label6.Location = new Point(21, 10);
      label6.Name = "label6";
      label6.Size = new Size(88, 13);
      label6.TabIndex = 17;
      label6.Text = "Border Distance";
      //
      // _infoOverlap
      //
      _infoOverlap.Location = new Point(25, 49);
      _infoOverlap.Name = "_infoOverlap";
      _infoOverlap.Size = new Size(86, 79);
      _infoOverlap.TabIndex = 17;
      _infoOverlap.Text = "infoOverlap will display index mappings between overlapping viewports.";
      //
      // _comboContourStyle
      //
      _comboContourStyle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      _comboContourStyle.DropDownStyle = ComboBoxStyle.DropDownList;
      _comboContourStyle.FormattingEnabled = true;
      _comboContourStyle.Location = new Point(182, 111);
      _comboContourStyle.Name = "_comboContourStyle";
      _comboContourStyle.Size = new Size(295, 21);
      _comboContourStyle.Sorted = true;
      _comboContourStyle.TabIndex = 5;
      //
      // label13
      //
      label13.AutoSize = true;
      label13.Location = new Point(5, 114);
      label13.Name = "label13";
      label13.Size = new Size(54, 13);
      label13.TabIndex = 36;
      label13.Text = "Contour To";
      //
      // _comboAlignTo
      //
      _comboAlignTo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      _comboAlignTo.DropDownStyle = ComboBoxStyle.DropDownList;
      _comboAlignTo.FormattingEnabled = true;
      _comboAlignTo.Location = new Point(182, 30);
      _comboAlignTo.Name = "_comboAlignTo";
      _comboAlignTo.Size = new Size(295, 21);
      _comboAlignTo.Sorted = true;
      _comboAlignTo.TabIndex = 2;
      //
      // _alignTo
      //
      _alignTo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      _alignTo.BackgroundImage = (Image)resources.GetObject("_alignTo.BackgroundImage");
      _alignTo.BackgroundImageLayout = ImageLayout.Center;
      _alignTo.Location = new Point(450, 2);
      _alignTo.Name = "_alignTo";
      _alignTo.Size = new Size(28, 23);
      _alignTo.TabIndex = 1;
      _alignTo.UseVisualStyleBackColor = true;
      //
      // label12
      //
      label12.AutoSize = true;
      label12.Location = new Point(5, 33);
      label12.Name = "label12";
      label12.Size = new Size(43, 13);
      label12.TabIndex = 32;
      label12.Text = "Align To";
      //
      // _comboLayer
      //
      _comboLayer.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      _comboLayer.DropDownStyle = ComboBoxStyle.DropDownList;
      _comboLayer.FormattingEnabled = true;
      _comboLayer.Location = new Point(7, 3);
      _comboLayer.Name = "_comboLayer";
      _comboLayer.Size = new Size(434, 21);
      _comboLayer.Sorted = true;
      _comboLayer.TabIndex = 0;
      _comboLayer.SelectedIndexChanged += new EventHandler(_comboLayer_SelectedIndexChanged);
      //
      // _comboAffect
      //
      _comboAffect.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      _comboAffect.DropDownStyle = ComboBoxStyle.DropDownList;
      _comboAffect.FormattingEnabled = true;
      _comboAffect.Location = new Point(182, 84);
      _comboAffect.Name = "_comboAffect";
      _comboAffect.Size = new Size(295, 21);
      _comboAffect.Sorted = true;
      _comboAffect.TabIndex = 4;
      //
      // label16
      //
      label16.AutoSize = true;
      label16.Location = new Point(4, 87);
      label16.Name = "label16";
      label16.Size = new Size(123, 13);
      label16.TabIndex = 34;
      label16.Text = "Objects Shown In Viewport";
      //
      // label15
      //
      label15.AutoSize = true;
      label15.Location = new Point(5, 60);
      label15.Name = "label15";
      label15.Size = new Size(114, 13);
      label15.TabIndex = 33;
      label15.Text = "Depth Ruler Creation At";
      //
      // _comboRuler
      //
      _comboRuler.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      _comboRuler.DropDownStyle = ComboBoxStyle.DropDownList;
      _comboRuler.FormattingEnabled = true;
      _comboRuler.Location = new Point(182, 57);
      _comboRuler.Name = "_comboRuler";
      _comboRuler.Size = new Size(295, 21);
      _comboRuler.Sorted = true;
      _comboRuler.TabIndex = 3;
      //
      // _textExplodeStep
      //
      _textExplodeStep.Location = new Point(69, 34);
      _textExplodeStep.Name = "_textExplodeStep";
      _textExplodeStep.Size = new Size(100, 20);
      _textExplodeStep.TabIndex = 21;
      //
      // _listExplodeClasses
      //
      _listExplodeClasses.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      _listExplodeClasses.FormattingEnabled = true;
      _listExplodeClasses.Location = new Point(175, 34);
      _listExplodeClasses.Name = "_listExplodeClasses";
      _listExplodeClasses.Size = new Size(316, 43);
      _listExplodeClasses.Sorted = true;
      _listExplodeClasses.TabIndex = 22;
      //
      // label11
      //
      label11.AutoSize = true;
      label11.Location = new Point(16, 37);
      label11.Name = "label11";
      label11.Size = new Size(32, 13);
      label11.TabIndex = 23;
      label11.Text = "Step";
      //
      // label14
      //
      label14.AutoSize = true;
      label14.Location = new Point(16, 11);
      label14.Name = "label14";
      label14.Size = new Size(96, 13);
      label14.TabIndex = 24;
      label14.Text = "Explode Class List";
      //
      // tabConfigAction
      //
      tabConfigAction.Controls.Add(_textViewEditName);
      tabConfigAction.Controls.Add(_buttonPickViewSource);
      tabConfigAction.Controls.Add(label20);
      tabConfigAction.Controls.Add(_buttonRunSource);
      tabConfigAction.Controls.Add(label17);
      tabConfigAction.Controls.Add(_buttonSourceMoveDown);
      tabConfigAction.Controls.Add(_buttonSourceMoveUp);
      tabConfigAction.Controls.Add(_dataViewGridSource);
      tabConfigAction.Controls.Add(_buttonCopyViewSource);
      tabConfigAction.Controls.Add(groupBox7);
      tabConfigAction.Location = new Point(4, 22);
      tabConfigAction.Name = "Configure Action";
      tabConfigAction.Padding = new Padding(3);
      tabConfigAction.Size = new Size(502, 484);
      tabConfigAction.TabIndex = 1;
      tabConfigAction.Text = "Configure Action";
      tabConfigAction.UseVisualStyleBackColor = true;
      //
      // _textViewEditName
      //
      _textViewEditName.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      _textViewEditName.Location = new Point(133, 411);
      _textViewEditName.Name = "_textViewEditName";
      _textViewEditName.Size = new Size(329, 20);
      _textViewEditName.TabIndex = 5;
      //
      // _buttonPickViewSource
      //
      _buttonPickViewSource.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      _buttonPickViewSource.BackgroundImageLayout = ImageLayout.Center;
      _buttonPickViewSource.Location = new Point(468, 409);
      _buttonPickViewSource.Name = "_buttonPickViewSource";
      _buttonPickViewSource.Size = new Size(28, 23);
      _buttonPickViewSource.TabIndex = 6;
      _buttonPickViewSource.Text = "...";
      _buttonPickViewSource.UseVisualStyleBackColor = true;
      _buttonPickViewSource.Click += new EventHandler(_buttonPickViewSource_Click);
      //
      // label20
      //
      label20.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      label20.AutoSize = true;
      label20.Location = new Point(7, 415);
      label20.Name = "label20";
      label20.Size = new Size(120, 13);
      label20.TabIndex = 29;
      label20.Text = "Copy Or Edit Viewport";
      //
      // _buttonRunSource
      //
      _buttonRunSource.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      _buttonRunSource.BackgroundImageLayout = ImageLayout.Center;
      _buttonRunSource.Location = new Point(468, 435);
      _buttonRunSource.Name = "_buttonRunSource";
      _buttonRunSource.Size = new Size(28, 23);
      _buttonRunSource.TabIndex = 7;
      _buttonRunSource.Text = "...";
      _buttonRunSource.UseVisualStyleBackColor = true;
      _buttonRunSource.Click += new EventHandler(_buttonRunSource_Click);
      //
      // label17
      //
      label17.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      label17.AutoEllipsis = true;
      label17.BorderStyle = BorderStyle.FixedSingle;
      label17.Location = new Point(6, 435);
      label17.Name = "label17";
      label17.Size = new Size(456, 23);
      label17.TabIndex = 26;
      label17.Text = "label16";
      label17.TextAlign = ContentAlignment.MiddleCenter;
      //
      // _buttonSourceMoveDown
      //
      _buttonSourceMoveDown.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      _buttonSourceMoveDown.BackgroundImage = (Image)resources.GetObject("_buttonSourceMoveDown.BackgroundImage");
      _buttonSourceMoveDown.BackgroundImageLayout = ImageLayout.Center;
      _buttonSourceMoveDown.Location = new Point(438, 134);
      _buttonSourceMoveDown.Name = "_buttonSourceMoveDown";
      _buttonSourceMoveDown.Size = new Size(28, 23);
      _buttonSourceMoveDown.TabIndex = 2;
      _buttonSourceMoveDown.UseVisualStyleBackColor = true;
      _buttonSourceMoveDown.Click += new EventHandler(_buttonSourceMove_Click);
      //
      // _buttonSourceMoveUp
      //
      _buttonSourceMoveUp.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      _buttonSourceMoveUp.BackgroundImage = (Image)resources.GetObject("_buttonSourceMoveUp.BackgroundImage");
      _buttonSourceMoveUp.BackgroundImageLayout = ImageLayout.Center;
      _buttonSourceMoveUp.Location = new Point(468, 134);
      _buttonSourceMoveUp.Name = "_buttonSourceMoveUp";
      _buttonSourceMoveUp.Size = new Size(28, 23);
      _buttonSourceMoveUp.TabIndex = 3;
      _buttonSourceMoveUp.UseVisualStyleBackColor = true;
      _buttonSourceMoveUp.Click += new EventHandler(_buttonSourceMove_Click);
      //
      // _dataViewGridSource
      //
      _dataViewGridSource.AllowUserToAddRows = false;
      _dataViewGridSource.AllowUserToDeleteRows = false;
      _dataViewGridSource.AllowUserToResizeColumns = false;
      _dataViewGridSource.AllowUserToResizeRows = false;
      _dataViewGridSource.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      _dataViewGridSource.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      _dataViewGridSource.Columns.AddRange(new DataGridViewColumn[] {
      Column1,
      Column2,
      Column3,
      Column5,
      Column6});
      _dataViewGridSource.Location = new Point(6, 163);
      _dataViewGridSource.Name = "_dataViewGridSource";
      _dataViewGridSource.RowHeadersVisible = false;
      _dataViewGridSource.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
      _dataViewGridSource.Size = new Size(490, 241);
      _dataViewGridSource.TabIndex = 4;
      _dataViewGridSource.CellValueChanged += new DataGridViewCellEventHandler(_dataViewGridSource_CellValueChanged);
      //
      // Column1
      //
      Column1.HeaderText = "";
      Column1.Name = "Column1";
      Column1.ReadOnly = true;
      Column1.Width = 20;
      //
      // Column2
      //
      Column2.HeaderText = "";
      Column2.Name = "Column2";
      Column2.Width = 50;
      //
      // Column3
      //
      Column3.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
      Column3.HeaderText = "Name";
      Column3.Name = "Column3";
      //
      // Column5
      //
      Column5.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
      Column5.HeaderText = "Viewports";
      Column5.Name = "Column5";
      Column5.Visible = false;
      //
      // Column6
      //
      Column6.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
      Column6.HeaderText = "Source For";
      Column6.Name = "Column6";
      //
      // _buttonCopyViewSource
      //
      _buttonCopyViewSource.Location = new Point(34, 134);
      _buttonCopyViewSource.Name = "_buttonCopyViewSource";
      _buttonCopyViewSource.Size = new Size(245, 23);
      _buttonCopyViewSource.TabIndex = 1;
      _buttonCopyViewSource.Text = "Copy Selected and Edit";
      _buttonCopyViewSource.UseVisualStyleBackColor = true;
      _buttonCopyViewSource.Click += new EventHandler(_buttonCopyViewSource_Click);
      //
      // groupBox7
      //
      groupBox7.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      groupBox7.Controls.Add(label29);
      groupBox7.Controls.Add(label27);
      groupBox7.Controls.Add(_buttonFolderBrowse);
      groupBox7.Controls.Add(labeDataSourcelIn);
      groupBox7.Controls.Add(labelDataSourceMatch);
      groupBox7.Controls.Add(labelViewSourceIn);
      groupBox7.Controls.Add(labelViewSourceMatch);
      groupBox7.Controls.Add(label25);
      groupBox7.Controls.Add(_comboViewSort);
      groupBox7.Controls.Add(_viewSourceSort);
      groupBox7.Controls.Add(_comboView2);
      groupBox7.Controls.Add(_comboSecondarySort);
      groupBox7.Location = new Point(6, 8);
      groupBox7.Name = "groupBox7";
      groupBox7.Size = new Size(490, 121);
      groupBox7.TabIndex = 0;
      groupBox7.TabStop = false;
      groupBox7.Text = "View Source";
      //
      // label29
      //
      label29.AutoSize = true;
      label29.Location = new Point(6, 56);
      label29.Name = "label29";
      label29.Size = new Size(29, 13);
      label29.TabIndex = 24;
      label29.Text = "Type";
      //
      // label27
      //
      label27.AutoSize = true;
      label27.Location = new Point(6, 22);
      label27.Name = "label27";
      label27.Size = new Size(32, 13);
      label27.TabIndex = 24;
      label27.Text = "Folder";
      //
      // _buttonFolderBrowse
      //
      _buttonFolderBrowse.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      _buttonFolderBrowse.BackgroundImage = (Image)resources.GetObject("_buttonFolderBrowse.BackgroundImage");
      _buttonFolderBrowse.BackgroundImageLayout = ImageLayout.Center;
      _buttonFolderBrowse.Location = new Point(273, 52);
      _buttonFolderBrowse.Name = "_buttonFolderBrowse";
      _buttonFolderBrowse.Size = new Size(28, 23);
      _buttonFolderBrowse.TabIndex = 3;
      _buttonFolderBrowse.UseVisualStyleBackColor = true;
      _buttonFolderBrowse.Click += new EventHandler(_buttonFolderBrowse_Click);
      //
      // labeDataSourcelIn
      //
      labeDataSourcelIn.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      labeDataSourcelIn.AutoSize = true;
      labeDataSourcelIn.Location = new Point(325, 59);
      labeDataSourcelIn.Name = "labeDataSourcelIn";
      labeDataSourcelIn.Size = new Size(17, 13);
      labeDataSourcelIn.TabIndex = 18;
      labeDataSourcelIn.Text = "In";
      //
      // labelDataSourceMatch
      //
      labelDataSourceMatch.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      labelDataSourceMatch.AutoSize = true;
      labelDataSourceMatch.Location = new Point(356, 59);
      labelDataSourceMatch.Name = "labelDataSourceMatch";
      labelDataSourceMatch.Size = new Size(97, 13);
      labelDataSourceMatch.TabIndex = 18;
      labelDataSourceMatch.Text = "Match All Records";
      //
      // labelViewSourceIn
      //
      labelViewSourceIn.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      labelViewSourceIn.AutoSize = true;
      labelViewSourceIn.Location = new Point(325, 32);
      labelViewSourceIn.Name = "labelViewSourceIn";
      labelViewSourceIn.Size = new Size(17, 13);
      labelViewSourceIn.TabIndex = 18;
      labelViewSourceIn.Text = "In";
      //
      // labelViewSourceMatch
      //
      labelViewSourceMatch.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      labelViewSourceMatch.AutoSize = true;
      labelViewSourceMatch.Location = new Point(356, 32);
      labelViewSourceMatch.Name = "labelViewSourceMatch";
      labelViewSourceMatch.Size = new Size(110, 13);
      labelViewSourceMatch.TabIndex = 18;
      labelViewSourceMatch.Text = "Mach All Viewports";
      //
      // label25
      //
      label25.AutoSize = true;
      label25.Location = new Point(28, 92);
      label25.Name = "label25";
      label25.Size = new Size(89, 13);
      label25.TabIndex = 18;
      label25.Text = "Sort Plan Sheets";
      //
      // _comboViewSort
      //
      _comboViewSort.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      _comboViewSort.DropDownStyle = ComboBoxStyle.DropDownList;
      _comboViewSort.FormattingEnabled = true;
      _comboViewSort.Location = new Point(49, 53);
      _comboViewSort.Name = "_comboViewSort";
      _comboViewSort.Size = new Size(208, 21);
      _comboViewSort.TabIndex = 2;
      //
      // _viewSourceSort
      //
      _viewSourceSort.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      _viewSourceSort.BackgroundImage = (Image)resources.GetObject("_viewSourceSort.BackgroundImage");
      _viewSourceSort.BackgroundImageLayout = ImageLayout.Center;
      _viewSourceSort.Location = new Point(273, 18);
      _viewSourceSort.Name = "_viewSourceSort";
      _viewSourceSort.Size = new Size(28, 23);
      _viewSourceSort.TabIndex = 1;
      _viewSourceSort.UseVisualStyleBackColor = true;
      _viewSourceSort.Click += new EventHandler(_viewSourceSort_Click);
      //
      // _comboView2
      //
      _comboView2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      _comboView2.DropDownStyle = ComboBoxStyle.DropDownList;
      _comboView2.FormattingEnabled = true;
      _comboView2.Location = new Point(49, 19);
      _comboView2.Name = "_comboView2";
      _comboView2.Size = new Size(208, 21);
      _comboView2.TabIndex = 0;
      //
      // _comboSecondarySort
      //
      _comboSecondarySort.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      _comboSecondarySort.DropDownStyle = ComboBoxStyle.DropDownList;
      _comboSecondarySort.FormattingEnabled = true;
      _comboSecondarySort.Location = new Point(203, 89);
      _comboSecondarySort.Name = "_comboSecondarySort";
      _comboSecondarySort.Size = new Size(250, 21);
      _comboSecondarySort.TabIndex = 4;
      //
      // _buttonReloadActiveAction
      //
      _buttonReloadActiveAction.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      _buttonReloadActiveAction.Location = new Point(372, 557);
      _buttonReloadActiveAction.Name = "_buttonReloadActiveAction";
      _buttonReloadActiveAction.Size = new Size(70, 29);
      _buttonReloadActiveAction.TabIndex = 2;
      _buttonReloadActiveAction.Text = "&Reload";
      _buttonReloadActiveAction.UseVisualStyleBackColor = true;
      _buttonReloadActiveAction.Click += new EventHandler(_buttonReloadActiveAction_Click);
      //
      // _btnClose
      //
      _btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      _btnClose.DialogResult = DialogResult.Cancel;
      _btnClose.Location = new Point(448, 557);
      _btnClose.Name = "_btnClose";
      _btnClose.Size = new Size(70, 29);
      _btnClose.TabIndex = 3;
      _btnClose.Text = "&OK";
      _btnClose.UseVisualStyleBackColor = true;
      _btnClose.Click += new EventHandler(_btnClose_Click);
      //
      // UpdateLayoutsForm
      //
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      CancelButton = _btnClose;
      ClientSize = new Size(534, 611);
      this.Controls.Add(_switchPanels);
      this.Controls.Add(_btnClose);
      this.Controls.Add(_buttonReloadActiveAction);
      this.Controls.Add(_btnHelp);
      this.Controls.Add(toolStrip1);
      this.Controls.Add(statusStrip1);
      Icon = (Icon)resources.GetObject("$this.Icon");
      MaximizeBox = false;
      MinimizeBox = false;
      this.MinimumSize = new Size(550, 650);
      this.Name = "Dlg_SheetGenerator";
      this.Text = "Update Layouts";
      FormClosing += new FormClosingEventHandler(UpdateLayoutsForm_FormClosing);
      FormClosed += new FormClosedEventHandler(UpdateLayoutsForm_FormClosed);
      Shown += new EventHandler(UpdateLayoutsForm_Shown);
      toolStrip1.ResumeLayout(false);
      toolStrip1.PerformLayout();
      statusStrip1.ResumeLayout(false);
      statusStrip1.PerformLayout();
      _switchPanels.ResumeLayout(false);
      tabSelectSheets.ResumeLayout(false);
      tabSelectSheets.PerformLayout();
      groupBox2.ResumeLayout(false);
      groupBox2.PerformLayout();
      groupBox3.ResumeLayout(false);
      groupBox3.PerformLayout();
      groupBox1.ResumeLayout(false);
      groupBox1.PerformLayout();
      _panelOptions.ResumeLayout(false);
      _panelOptions.PerformLayout();
      tabScanPreview.ResumeLayout(false);
      tabScanPreview.PerformLayout();
      panel1.ResumeLayout(false);
      panel1.PerformLayout();
      panelOverlapWindow.ResumeLayout(false);
      panelOverlapWindow.PerformLayout();
      splitContainer1.Panel1.ResumeLayout(false);
      splitContainer1.Panel1.PerformLayout();
      splitContainer1.Panel2.ResumeLayout(false);
      splitContainer1.Panel2.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(splitContainer1)).EndInit();
      splitContainer1.ResumeLayout(false);
      tabConfigAction.ResumeLayout(false);
      tabConfigAction.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(_dataViewGridSource)).EndInit();
      groupBox7.ResumeLayout(false);
      groupBox7.PerformLayout();
      ResumeLayout(false);
      PerformLayout();
}
    }
}
