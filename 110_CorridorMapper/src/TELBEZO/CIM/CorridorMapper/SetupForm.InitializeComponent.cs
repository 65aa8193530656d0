/*
 * Builds the dialog: three seven-column grids, combo boxes, buttons and a toolstrip.
 */
using System;
using System.Windows.Forms;

namespace TELBEZO.CIM.CorridorMapper
{
	public partial class SetupForm : Form
	{
		#region Methods
		/// <summary>
		/// Layout stays suspended until all children are configured, then resumes.
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetupForm));
			this.secondTargetGrid = new System.Windows.Forms.DataGridView();
			this.surfaceAssemblyGroupColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.surfaceSubassemblyNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.surfaceSelectCheckColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.surfaceDisplayNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.surfaceComboColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.surfaceOptionCheckColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.surfaceTextColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.browseButton = new System.Windows.Forms.Button();
			this.firstTargetGrid = new System.Windows.Forms.DataGridView();
			this.widthOffsetAssemblyGroupColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.widthOffsetSubassemblyNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.widthOffsetSelectCheckColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.widthOffsetDisplayNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.widthOffsetComboColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.widthOffsetOptionCheckColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.widthOffsetTextColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.addButton = new System.Windows.Forms.Button();
			this.infoLabel = new System.Windows.Forms.Label();
			this.clearButton = new System.Windows.Forms.Button();
			this.optionsGroup = new System.Windows.Forms.GroupBox();
			this.moveUpButton = new System.Windows.Forms.Button();
			this.moveDownButton = new System.Windows.Forms.Button();
			this.slopeElevationGrid = new System.Windows.Forms.DataGridView();
			this.slopeElevationAssemblyGroupColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.slopeElevationSubassemblyNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.slopeElevationSelectCheckColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.slopeElevationDisplayNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.slopeElevationComboColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.slopeElevationOptionCheckColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.slopeElevationTextColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.corridorLabel = new System.Windows.Forms.Label();
			this.targetLabel = new System.Windows.Forms.Label();
			this.okButton = new System.Windows.Forms.Button();
			this.statusLabel = new System.Windows.Forms.Label();
			this.cancelButton = new System.Windows.Forms.Button();
			this.surfaceLabel = new System.Windows.Forms.Label();
			this.widthLabel = new System.Windows.Forms.Label();
			this.closeButton = new System.Windows.Forms.Button();
			this.resetButton = new System.Windows.Forms.Button();
			this.regionComboBox = new System.Windows.Forms.ComboBox();
			this.baselineCombo = new System.Windows.Forms.ComboBox();
			this.corridorCombo = new System.Windows.Forms.ComboBox();
			this.applyButton = new System.Windows.Forms.Button();
			this.corridorGroup = new System.Windows.Forms.GroupBox();
			this.mainSplitContainer = new System.Windows.Forms.SplitContainer();
			this.gridSplitContainer = new System.Windows.Forms.SplitContainer();
			this.targetGroup = new System.Windows.Forms.GroupBox();
			this.assignSameSideCheckBox = new System.Windows.Forms.CheckBox();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.menuDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
			this.dataMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.importMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.reportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.settingsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.firstSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.saveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.loadMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.clearMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.secondSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.runMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.thirdSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.browseMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.languageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.editMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.viewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.undoMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.trialMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.fourthSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.aboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.newToolButton = new System.Windows.Forms.ToolStripButton();
			this.openToolButton = new System.Windows.Forms.ToolStripButton();
			this.saveToolButton = new System.Windows.Forms.ToolStripButton();
			this.printToolButton = new System.Windows.Forms.ToolStripButton();
			this.fifthSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.zoomToolButton = new System.Windows.Forms.ToolStripButton();
			this.panToolButton = new System.Windows.Forms.ToolStripButton();
			this.helpToolButton = new System.Windows.Forms.ToolStripButton();
			this.sixthSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.exitToolButton = new System.Windows.Forms.ToolStripButton();
			this.seventhSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.refreshToolButton = new System.Windows.Forms.ToolStripButton();
			this.pasteToolButton = new System.Windows.Forms.ToolStripButton();
			this.stopToolButton = new System.Windows.Forms.ToolStripButton();
			this.copyToolButton = new System.Windows.Forms.ToolStripButton();
			((System.ComponentModel.ISupportInitialize)(this.secondTargetGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.firstTargetGrid)).BeginInit();
			this.optionsGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.slopeElevationGrid)).BeginInit();
			this.corridorGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer)).BeginInit();
			this.mainSplitContainer.Panel1.SuspendLayout();
			this.mainSplitContainer.Panel2.SuspendLayout();
			this.mainSplitContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridSplitContainer)).BeginInit();
			this.gridSplitContainer.Panel1.SuspendLayout();
			this.gridSplitContainer.Panel2.SuspendLayout();
			this.gridSplitContainer.SuspendLayout();
			this.targetGroup.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// dgvOutputLayers
			// 
			this.secondTargetGrid.AllowUserToAddRows = false;
			this.secondTargetGrid.AllowUserToDeleteRows = false;
			this.secondTargetGrid.AllowUserToResizeRows = false;
			this.secondTargetGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.secondTargetGrid.BackgroundColor = System.Drawing.SystemColors.Info;
			this.secondTargetGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.secondTargetGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.surfaceAssemblyGroupColumn,
            this.surfaceSubassemblyNameColumn,
            this.surfaceSelectCheckColumn,
            this.surfaceDisplayNameColumn,
            this.surfaceComboColumn,
            this.surfaceOptionCheckColumn,
            this.surfaceTextColumn});
			this.secondTargetGrid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
			this.secondTargetGrid.GridColor = System.Drawing.SystemColors.Info;
			this.secondTargetGrid.Location = new System.Drawing.Point(9, 47);
			this.secondTargetGrid.Name = "dgvOutputLayers";
			this.secondTargetGrid.RowHeadersVisible = false;
			this.secondTargetGrid.Size = new System.Drawing.Size(615, 93);
			this.secondTargetGrid.TabIndex = 11;
			this.secondTargetGrid.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.WidthOffsetGridCellClick);
			this.secondTargetGrid.CurrentCellDirtyStateChanged += new System.EventHandler(this.WidthOffsetGridDirtyStateChanged);
			// 
			// surfaceAssemblyGroupColumn
			// 
			this.surfaceAssemblyGroupColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.surfaceAssemblyGroupColumn.HeaderText = "ID";
			this.surfaceAssemblyGroupColumn.Name = "ID";
			this.surfaceAssemblyGroupColumn.ReadOnly = true;
			this.surfaceAssemblyGroupColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// surfaceSubassemblyNameColumn
			// 
			this.surfaceSubassemblyNameColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.surfaceSubassemblyNameColumn.HeaderText = "Name";
			this.surfaceSubassemblyNameColumn.Name = "Name";
			this.surfaceSubassemblyNameColumn.ReadOnly = true;
			this.surfaceSubassemblyNameColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// surfaceSelectCheckColumn
			// 
			this.surfaceSelectCheckColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.surfaceSelectCheckColumn.FillWeight = 50F;
			this.surfaceSelectCheckColumn.HeaderText = "Used";
			this.surfaceSelectCheckColumn.Name = "Used";
			// 
			// surfaceDisplayNameColumn
			// 
			this.surfaceDisplayNameColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.surfaceDisplayNameColumn.HeaderText = "Source";
			this.surfaceDisplayNameColumn.Name = "Source";
			this.surfaceDisplayNameColumn.ReadOnly = true;
			this.surfaceDisplayNameColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// surfaceComboColumn
			// 
			this.surfaceComboColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.surfaceComboColumn.HeaderText = "Output";
			this.surfaceComboColumn.MinimumWidth = 100;
			this.surfaceComboColumn.Name = "Output";
			// 
			// surfaceOptionCheckColumn
			// 
			this.surfaceOptionCheckColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.surfaceOptionCheckColumn.FillWeight = 50F;
			this.surfaceOptionCheckColumn.HeaderText = "Used";
			this.surfaceOptionCheckColumn.Name = "Processed";
			// 
			// surfaceTextColumn
			// 
			this.surfaceTextColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			this.surfaceTextColumn.DefaultCellStyle = dataGridViewCellStyle3;
			this.surfaceTextColumn.HeaderText = "Result";
			this.surfaceTextColumn.Name = "Result";
			this.surfaceTextColumn.ReadOnly = true;
			this.surfaceTextColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// browseButton
			// 
			this.browseButton.Location = new System.Drawing.Point(341, 18);
			this.browseButton.Name = "btnLayerRemove";
			this.browseButton.Size = new System.Drawing.Size(112, 23);
			this.browseButton.TabIndex = 6;
			this.browseButton.Text = "Remove Selected";
			this.browseButton.UseVisualStyleBackColor = true;
			this.browseButton.Click += new System.EventHandler(this.OnFirstTargetGridCleared);
			// 
			// firstTargetGrid
			// 
			this.firstTargetGrid.AllowUserToAddRows = false;
			this.firstTargetGrid.AllowUserToDeleteRows = false;
			this.firstTargetGrid.AllowUserToResizeRows = false;
			this.firstTargetGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.firstTargetGrid.BackgroundColor = System.Drawing.SystemColors.Info;
			this.firstTargetGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.firstTargetGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.widthOffsetAssemblyGroupColumn,
            this.widthOffsetSubassemblyNameColumn,
            this.widthOffsetSelectCheckColumn,
            this.widthOffsetDisplayNameColumn,
            this.widthOffsetComboColumn,
            this.widthOffsetOptionCheckColumn,
            this.widthOffsetTextColumn});
			this.firstTargetGrid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
			this.firstTargetGrid.GridColor = System.Drawing.SystemColors.Info;
			this.firstTargetGrid.Location = new System.Drawing.Point(9, 47);
			this.firstTargetGrid.Name = "dgvInputLayers";
			this.firstTargetGrid.RowHeadersVisible = false;
			this.firstTargetGrid.Size = new System.Drawing.Size(615, 77);
			this.firstTargetGrid.TabIndex = 7;
			this.firstTargetGrid.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.SurfaceGridCellClick);
			this.firstTargetGrid.CurrentCellDirtyStateChanged += new System.EventHandler(this.SurfaceGridDirtyStateChanged);
			// 
			// widthOffsetAssemblyGroupColumn
			// 
			this.widthOffsetAssemblyGroupColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.widthOffsetAssemblyGroupColumn.HeaderText = "ID";
			this.widthOffsetAssemblyGroupColumn.Name = "clmInputLabel";
			this.widthOffsetAssemblyGroupColumn.ReadOnly = true;
			this.widthOffsetAssemblyGroupColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// widthOffsetSubassemblyNameColumn
			// 
			this.widthOffsetSubassemblyNameColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.widthOffsetSubassemblyNameColumn.HeaderText = "Name";
			this.widthOffsetSubassemblyNameColumn.Name = "clmInputName";
			this.widthOffsetSubassemblyNameColumn.ReadOnly = true;
			this.widthOffsetSubassemblyNameColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// widthOffsetSelectCheckColumn
			// 
			this.widthOffsetSelectCheckColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.widthOffsetSelectCheckColumn.FillWeight = 50F;
			this.widthOffsetSelectCheckColumn.HeaderText = "Used";
			this.widthOffsetSelectCheckColumn.Name = "Used";
			// 
			// widthOffsetDisplayNameColumn
			// 
			this.widthOffsetDisplayNameColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.widthOffsetDisplayNameColumn.HeaderText = "Source";
			this.widthOffsetDisplayNameColumn.Name = "clmInputSource";
			this.widthOffsetDisplayNameColumn.ReadOnly = true;
			this.widthOffsetDisplayNameColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// widthOffsetComboColumn
			// 
			this.widthOffsetComboColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.widthOffsetComboColumn.HeaderText = "Output";
			this.widthOffsetComboColumn.MinimumWidth = 100;
			this.widthOffsetComboColumn.Name = "Input";
			this.widthOffsetComboColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			// 
			// widthOffsetOptionCheckColumn
			// 
			this.widthOffsetOptionCheckColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.widthOffsetOptionCheckColumn.FillWeight = 50F;
			this.widthOffsetOptionCheckColumn.HeaderText = "Used";
			this.widthOffsetOptionCheckColumn.Name = "Used";
			// 
			// widthOffsetTextColumn
			// 
			this.widthOffsetTextColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			this.widthOffsetTextColumn.DefaultCellStyle = dataGridViewCellStyle1;
			this.widthOffsetTextColumn.HeaderText = "Result";
			this.widthOffsetTextColumn.Name = "Result";
			this.widthOffsetTextColumn.ReadOnly = true;
			this.widthOffsetTextColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// addButton
			// 
			this.addButton.Location = new System.Drawing.Point(223, 18);
			this.addButton.Name = "btnLayerEdit";
			this.addButton.Size = new System.Drawing.Size(112, 23);
			this.addButton.TabIndex = 9;
			this.addButton.Text = "Edit...";
			this.addButton.UseVisualStyleBackColor = true;
			this.addButton.Click += new System.EventHandler(this.OnSecondTargetGridChanged);
			// 
			// infoLabel
			// 
			this.infoLabel.AutoSize = true;
			this.infoLabel.Location = new System.Drawing.Point(9, 23);
			this.infoLabel.Name = "lblStylesheet";
			this.infoLabel.Size = new System.Drawing.Size(83, 13);
			this.infoLabel.TabIndex = 4;
			this.infoLabel.Text = "Input Data Layers";
			// 
			// clearButton
			// 
			this.clearButton.Location = new System.Drawing.Point(341, 18);
			this.clearButton.Name = "btnStylesheetRemove";
			this.clearButton.Size = new System.Drawing.Size(112, 23);
			this.clearButton.TabIndex = 10;
			this.clearButton.Text = "Remove Selected";
			this.clearButton.UseVisualStyleBackColor = true;
			this.clearButton.Click += new System.EventHandler(this.OnSecondTargetGridCleared);
			// 
			// optionsGroup
			// 
			this.optionsGroup.Controls.Add(this.moveUpButton);
			this.optionsGroup.Controls.Add(this.moveDownButton);
			this.optionsGroup.Controls.Add(this.slopeElevationGrid);
			this.optionsGroup.Controls.Add(this.corridorLabel);
			this.optionsGroup.Dock = System.Windows.Forms.DockStyle.Fill;
			this.optionsGroup.Location = new System.Drawing.Point(0, 0);
			this.optionsGroup.MinimumSize = new System.Drawing.Size(500, 70);
			this.optionsGroup.Name = "grpOutputLayers";
			this.optionsGroup.Size = new System.Drawing.Size(640, 142);
			this.optionsGroup.TabIndex = 30;
			this.optionsGroup.TabStop = false;
			// 
			// moveUpButton
			// 
			this.moveUpButton.Location = new System.Drawing.Point(223, 18);
			this.moveUpButton.Name = "btnOutputEdit";
			this.moveUpButton.Size = new System.Drawing.Size(112, 23);
			this.moveUpButton.TabIndex = 13;
			this.moveUpButton.Text = "Edit...";
			this.moveUpButton.UseVisualStyleBackColor = true;
			this.moveUpButton.Click += new System.EventHandler(this.OnThirdTargetGridChanged);
			// 
			// moveDownButton
			// 
			this.moveDownButton.Location = new System.Drawing.Point(341, 18);
			this.moveDownButton.Name = "btnOutputRemove";
			this.moveDownButton.Size = new System.Drawing.Size(112, 23);
			this.moveDownButton.TabIndex = 14;
			this.moveDownButton.Text = "Remove Selected";
			this.moveDownButton.UseVisualStyleBackColor = true;
			this.moveDownButton.Click += new System.EventHandler(this.OnThirdTargetGridCleared);
			// 
			// slopeElevationGrid
			// 
			this.slopeElevationGrid.AllowUserToAddRows = false;
			this.slopeElevationGrid.AllowUserToDeleteRows = false;
			this.slopeElevationGrid.AllowUserToResizeRows = false;
			this.slopeElevationGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.slopeElevationGrid.BackgroundColor = System.Drawing.SystemColors.Info;
			this.slopeElevationGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.slopeElevationGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.slopeElevationAssemblyGroupColumn,
            this.slopeElevationSubassemblyNameColumn,
            this.slopeElevationSelectCheckColumn,
            this.slopeElevationDisplayNameColumn,
            this.slopeElevationComboColumn,
            this.slopeElevationOptionCheckColumn,
            this.slopeElevationTextColumn});
			this.slopeElevationGrid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
			this.slopeElevationGrid.GridColor = System.Drawing.SystemColors.Info;
			this.slopeElevationGrid.Location = new System.Drawing.Point(9, 47);
			this.slopeElevationGrid.Name = "dgvOutputLayers";
			this.slopeElevationGrid.RowHeadersVisible = false;
			this.slopeElevationGrid.Size = new System.Drawing.Size(615, 89);
			this.slopeElevationGrid.TabIndex = 15;
			this.slopeElevationGrid.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.SlopeElevationGridCellClick);
			this.slopeElevationGrid.CurrentCellDirtyStateChanged += new System.EventHandler(this.SlopeElevationGridDirtyStateChanged);
			// 
			// slopeElevationAssemblyGroupColumn
			// 
			this.slopeElevationAssemblyGroupColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.slopeElevationAssemblyGroupColumn.HeaderText = "ID";
			this.slopeElevationAssemblyGroupColumn.Name = "clmOutputLabel";
			this.slopeElevationAssemblyGroupColumn.ReadOnly = true;
			this.slopeElevationAssemblyGroupColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// slopeElevationSubassemblyNameColumn
			// 
			this.slopeElevationSubassemblyNameColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.slopeElevationSubassemblyNameColumn.HeaderText = "Name";
			this.slopeElevationSubassemblyNameColumn.Name = "clmOutputName";
			this.slopeElevationSubassemblyNameColumn.ReadOnly = true;
			this.slopeElevationSubassemblyNameColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// slopeElevationSelectCheckColumn
			// 
			this.slopeElevationSelectCheckColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.slopeElevationSelectCheckColumn.FillWeight = 50F;
			this.slopeElevationSelectCheckColumn.HeaderText = "Used";
			this.slopeElevationSelectCheckColumn.Name = "Used";
			// 
			// slopeElevationDisplayNameColumn
			// 
			this.slopeElevationDisplayNameColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.slopeElevationDisplayNameColumn.HeaderText = "Source";
			this.slopeElevationDisplayNameColumn.Name = "clmOutputSource";
			this.slopeElevationDisplayNameColumn.ReadOnly = true;
			this.slopeElevationDisplayNameColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// slopeElevationComboColumn
			// 
			this.slopeElevationComboColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.slopeElevationComboColumn.HeaderText = "Output";
			this.slopeElevationComboColumn.MinimumWidth = 100;
			this.slopeElevationComboColumn.Name = "clmOutputInput";
			// 
			// slopeElevationOptionCheckColumn
			// 
			this.slopeElevationOptionCheckColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.slopeElevationOptionCheckColumn.FillWeight = 50F;
			this.slopeElevationOptionCheckColumn.HeaderText = "Used";
			this.slopeElevationOptionCheckColumn.Name = "Used";
			// 
			// slopeElevationTextColumn
			// 
			this.slopeElevationTextColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			this.slopeElevationTextColumn.DefaultCellStyle = dataGridViewCellStyle2;
			this.slopeElevationTextColumn.HeaderText = "Result";
			this.slopeElevationTextColumn.Name = "Result";
			this.slopeElevationTextColumn.ReadOnly = true;
			this.slopeElevationTextColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// corridorLabel
			// 
			this.corridorLabel.AutoSize = true;
			this.corridorLabel.Location = new System.Drawing.Point(7, 23);
			this.corridorLabel.Name = "lblCustomProperties";
			this.corridorLabel.Size = new System.Drawing.Size(141, 13);
			this.corridorLabel.TabIndex = 12;
			this.corridorLabel.Text = "Stylesheet Custom Properties";
			// 
			// targetLabel
			// 
			this.targetLabel.AutoSize = true;
			this.targetLabel.Location = new System.Drawing.Point(6, 23);
			this.targetLabel.Name = "lblCustomProperties";
			this.targetLabel.Size = new System.Drawing.Size(126, 13);
			this.targetLabel.TabIndex = 8;
			this.targetLabel.Text = "Output Feature Layers";
			// 
			// okButton
			// 
			this.okButton.Location = new System.Drawing.Point(223, 18);
			this.okButton.Name = "btnStylesheetBrowse";
			this.okButton.Size = new System.Drawing.Size(112, 23);
			this.okButton.TabIndex = 5;
			this.okButton.Text = "Edit...";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.OnFirstTargetGridChanged);
			// 
			// statusLabel
			// 
			this.statusLabel.AutoSize = true;
			this.statusLabel.Location = new System.Drawing.Point(21, 109);
			this.statusLabel.Name = "lblTextPlacementFeatureStyle";
			this.statusLabel.Size = new System.Drawing.Size(50, 13);
			this.statusLabel.TabIndex = 50;
			this.statusLabel.Text = "Surface: ";
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cancelButton.Location = new System.Drawing.Point(561, 608);
			this.cancelButton.Name = "button1";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 47;
			this.cancelButton.Text = "Help";
			this.cancelButton.UseVisualStyleBackColor = true;
			this.cancelButton.Click += new System.EventHandler(this.OpenMappingDialog);
			// 
			// surfaceLabel
			// 
			this.surfaceLabel.AutoSize = true;
			this.surfaceLabel.Location = new System.Drawing.Point(21, 70);
			this.surfaceLabel.Name = "lblFeatureLabelDisplaySet";
			this.surfaceLabel.Size = new System.Drawing.Size(46, 13);
			this.surfaceLabel.TabIndex = 49;
			this.surfaceLabel.Text = "Labels: ";
			// 
			// widthLabel
			// 
			this.widthLabel.AutoSize = true;
			this.widthLabel.Location = new System.Drawing.Point(21, 150);
			this.widthLabel.Name = "lblTextPlacementDisplaySet";
			this.widthLabel.Size = new System.Drawing.Size(44, 13);
			this.widthLabel.TabIndex = 51;
			this.widthLabel.Text = "Placed: ";
			// 
			// closeButton
			// 
			this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.closeButton.Location = new System.Drawing.Point(400, 608);
			this.closeButton.Name = "btnOk";
			this.closeButton.Size = new System.Drawing.Size(75, 23);
			this.closeButton.TabIndex = 45;
			this.closeButton.Text = "OK";
			this.closeButton.UseVisualStyleBackColor = true;
			this.closeButton.Click += new System.EventHandler(this.OpenMappingDialog);
			// 
			// resetButton
			// 
			this.resetButton.Location = new System.Drawing.Point(292, 66);
			this.resetButton.Name = "btnFormat";
			this.resetButton.Size = new System.Drawing.Size(123, 23);
			this.resetButton.TabIndex = 42;
			this.resetButton.Text = "Configure Labels";
			this.resetButton.UseVisualStyleBackColor = true;
			this.resetButton.Click += new System.EventHandler(this.PickCorridor);
			// 
			// regionComboBox
			// 
			this.regionComboBox.BackColor = System.Drawing.Color.White;
			this.regionComboBox.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.regionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.regionComboBox.Enabled = false;
			this.regionComboBox.FormattingEnabled = true;
			this.regionComboBox.Location = new System.Drawing.Point(86, 149);
			this.regionComboBox.Name = "cmbTextPlacementDisplaySet";
			this.regionComboBox.Size = new System.Drawing.Size(187, 21);
			this.regionComboBox.TabIndex = 44;
			this.regionComboBox.SelectedIndexChanged += new System.EventHandler(this.OnSubassemblyComboChanged);
			// 
			// baselineCombo
			// 
			this.baselineCombo.BackColor = System.Drawing.Color.White;
			this.baselineCombo.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.baselineCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.baselineCombo.Enabled = false;
			this.baselineCombo.FormattingEnabled = true;
			this.baselineCombo.Location = new System.Drawing.Point(86, 108);
			this.baselineCombo.Name = "cmbTextPlacementFeatureStyle";
			this.baselineCombo.Size = new System.Drawing.Size(187, 21);
			this.baselineCombo.TabIndex = 43;
			this.baselineCombo.SelectedIndexChanged += new System.EventHandler(this.OnBaselineComboChanged);
			// 
			// corridorCombo
			// 
			this.corridorCombo.BackColor = System.Drawing.Color.White;
			this.corridorCombo.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.corridorCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.corridorCombo.FormattingEnabled = true;
			this.corridorCombo.Location = new System.Drawing.Point(86, 67);
			this.corridorCombo.Name = "cmbLabelDisplaySet";
			this.corridorCombo.Size = new System.Drawing.Size(187, 21);
			this.corridorCombo.TabIndex = 41;
			this.corridorCombo.SelectedIndexChanged += new System.EventHandler(this.OnCorridorComboChanged);
			// 
			// applyButton
			// 
			this.applyButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.applyButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.applyButton.Location = new System.Drawing.Point(480, 608);
			this.applyButton.Name = "btnCancel";
			this.applyButton.Size = new System.Drawing.Size(75, 23);
			this.applyButton.TabIndex = 46;
			this.applyButton.Text = "Cancel";
			this.applyButton.UseVisualStyleBackColor = true;
			this.applyButton.Click += new System.EventHandler(this.OnCancelClicked);
			// 
			// corridorGroup
			// 
			this.corridorGroup.Controls.Add(this.secondTargetGrid);
			this.corridorGroup.Controls.Add(this.addButton);
			this.corridorGroup.Controls.Add(this.clearButton);
			this.corridorGroup.Controls.Add(this.targetLabel);
			this.corridorGroup.Dock = System.Windows.Forms.DockStyle.Fill;
			this.corridorGroup.Location = new System.Drawing.Point(0, 0);
			this.corridorGroup.MinimumSize = new System.Drawing.Size(500, 70);
			this.corridorGroup.Name = "grpInputLayers";
			this.corridorGroup.Size = new System.Drawing.Size(640, 146);
			this.corridorGroup.TabIndex = 29;
			this.corridorGroup.TabStop = false;
			// 
			// mainSplitContainer
			// 
			this.mainSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mainSplitContainer.Location = new System.Drawing.Point(0, 0);
			this.mainSplitContainer.Name = "splitContainer3";
			this.mainSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// mainSplitContainer.Panel1
			// 
			this.mainSplitContainer.Panel1.Controls.Add(this.corridorGroup);
			this.mainSplitContainer.Panel1MinSize = 80;
			// 
			// mainSplitContainer.Panel2
			// 
			this.mainSplitContainer.Panel2.Controls.Add(this.optionsGroup);
			this.mainSplitContainer.Panel2MinSize = 80;
			this.mainSplitContainer.Size = new System.Drawing.Size(640, 292);
			this.mainSplitContainer.SplitterDistance = 146;
			this.mainSplitContainer.TabIndex = 40;
			// 
			// gridSplitContainer
			// 
			this.gridSplitContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.gridSplitContainer.Location = new System.Drawing.Point(12, 176);
			this.gridSplitContainer.Name = "splitContainer2";
			this.gridSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// gridSplitContainer.Panel1
			// 
			this.gridSplitContainer.Panel1.Controls.Add(this.targetGroup);
			this.gridSplitContainer.Panel1MinSize = 80;
			// 
			// gridSplitContainer.Panel2
			// 
			this.gridSplitContainer.Panel2.Controls.Add(this.mainSplitContainer);
			this.gridSplitContainer.Panel2MinSize = 180;
			this.gridSplitContainer.Size = new System.Drawing.Size(640, 426);
			this.gridSplitContainer.SplitterDistance = 130;
			this.gridSplitContainer.TabIndex = 38;
			// 
			// targetGroup
			// 
			this.targetGroup.Controls.Add(this.firstTargetGrid);
			this.targetGroup.Controls.Add(this.browseButton);
			this.targetGroup.Controls.Add(this.infoLabel);
			this.targetGroup.Controls.Add(this.okButton);
			this.targetGroup.Dock = System.Windows.Forms.DockStyle.Fill;
			this.targetGroup.Location = new System.Drawing.Point(0, 0);
			this.targetGroup.MinimumSize = new System.Drawing.Size(500, 70);
			this.targetGroup.Name = "grpMapConfig";
			this.targetGroup.Size = new System.Drawing.Size(640, 130);
			this.targetGroup.TabIndex = 28;
			this.targetGroup.TabStop = false;
			// 
			// assignSameSideCheckBox
			// 
			this.assignSameSideCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.assignSameSideCheckBox.AutoSize = true;
			this.assignSameSideCheckBox.Location = new System.Drawing.Point(45, 612);
			this.assignSameSideCheckBox.Name = "_checkBoxUsePublisherSettings";
			this.assignSameSideCheckBox.Size = new System.Drawing.Size(262, 17);
			this.assignSameSideCheckBox.TabIndex = 54;
			this.assignSameSideCheckBox.Text = "Use Publisher Design Project settings (recommended)";
			this.assignSameSideCheckBox.UseVisualStyleBackColor = true;
			this.assignSameSideCheckBox.CheckedChanged += new System.EventHandler(this.OnSecondaryActionClick);
			// 
			// toolStrip1
			// 
			this.toolStrip1.BackColor = System.Drawing.Color.White;
			this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuDropDownButton,
            this.newToolButton,
            this.openToolButton,
            this.saveToolButton,
            this.printToolButton,
            this.fifthSeparator,
            this.zoomToolButton,
            this.panToolButton,
            this.helpToolButton,
            this.sixthSeparator,
            this.exitToolButton,
            this.seventhSeparator,
            this.refreshToolButton,
            this.pasteToolButton,
            this.stopToolButton,
            this.copyToolButton});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Padding = new System.Windows.Forms.Padding(0);
			this.toolStrip1.Size = new System.Drawing.Size(664, 43);
			this.toolStrip1.TabIndex = 53;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// menuDropDownButton
			// 
			this.menuDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.menuDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dataMenuItem,
            this.exportMenuItem,
            this.importMenuItem,
            this.reportMenuItem,
            this.settingsMenuItem,
            this.firstSeparator,
            this.saveMenuItem,
            this.loadMenuItem,
            this.clearMenuItem,
            this.secondSeparator,
            this.runMenuItem,
            this.thirdSeparator,
            this.browseMenuItem,
            this.languageMenuItem,
            this.editMenuItem,
            this.viewMenuItem,
            this.undoMenuItem,
            this.trialMenuItem,
            this.fourthSeparator,
            this.aboutMenuItem});
			this.menuDropDownButton.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton1.Image")));
			this.menuDropDownButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.menuDropDownButton.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.menuDropDownButton.Name = "toolStripDropDownButton1";
			this.menuDropDownButton.Padding = new System.Windows.Forms.Padding(2);
			this.menuDropDownButton.Size = new System.Drawing.Size(49, 40);
			// 
			// dataMenuItem
			// 
			this.dataMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("showSelectionButton.Image")));
			this.dataMenuItem.Name = "showSelectionButton";
			this.dataMenuItem.Size = new System.Drawing.Size(158, 22);
			this.dataMenuItem.Text = "Ed&it...";
			this.dataMenuItem.ToolTipText = "Ed&it...";
			this.dataMenuItem.Visible = false;
			// 
			// exportMenuItem
			// 
			this.exportMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("exportImageButton.Image")));
			this.exportMenuItem.Name = "exportImageButton";
			this.exportMenuItem.Size = new System.Drawing.Size(158, 22);
			this.exportMenuItem.Text = "E&xport Image...";
			this.exportMenuItem.ToolTipText = "E&xport Image...";
			this.exportMenuItem.Visible = false;
			// 
			// importMenuItem
			// 
			this.importMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("exportToAcadButton.Image")));
			this.importMenuItem.Name = "exportToAcadButton";
			this.importMenuItem.Size = new System.Drawing.Size(158, 22);
			this.importMenuItem.Text = "Export to AutoC&AD...";
			this.importMenuItem.ToolTipText = "Export to AutoC&AD...";
			this.importMenuItem.Visible = false;
			// 
			// reportMenuItem
			// 
			this.reportMenuItem.Name = "saveImageMenu";
			this.reportMenuItem.Size = new System.Drawing.Size(158, 22);
			this.reportMenuItem.Text = "Sa&ve Image As...";
			this.reportMenuItem.ToolTipText = "Sa&ve Image As...";
			this.reportMenuItem.Visible = false;
			// 
			// settingsMenuItem
			// 
			this.settingsMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("shareimage_menu.Image")));
			this.settingsMenuItem.Name = "shareimage_menu";
			this.settingsMenuItem.Size = new System.Drawing.Size(158, 22);
			this.settingsMenuItem.Text = "Sh&are Image...";
			this.settingsMenuItem.ToolTipText = "Sh&are Image...";
			this.settingsMenuItem.Visible = false;
			// 
			// firstSeparator
			// 
			this.firstSeparator.Name = "firstSeparator";
			this.firstSeparator.Size = new System.Drawing.Size(155, 6);
			this.firstSeparator.Visible = false;
			// 
			// saveMenuItem
			// 
			this.saveMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("printMenu.Image")));
			this.saveMenuItem.Name = "printMenu";
			this.saveMenuItem.Size = new System.Drawing.Size(158, 22);
			this.saveMenuItem.Text = "&Print...";
			this.saveMenuItem.ToolTipText = "&Print...";
			this.saveMenuItem.Visible = false;
			// 
			// loadMenuItem
			// 
			this.loadMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("printDirectMenu.Image")));
			this.loadMenuItem.Name = "printDirectMenu";
			this.loadMenuItem.Size = new System.Drawing.Size(158, 22);
			this.loadMenuItem.Text = "Print D&irect...";
			this.loadMenuItem.ToolTipText = "Print D&irect...";
			this.loadMenuItem.Visible = false;
			// 
			// clearMenuItem
			// 
			this.clearMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("sharePublishButton.Image")));
			this.clearMenuItem.Name = "sharePublishButton";
			this.clearMenuItem.Size = new System.Drawing.Size(158, 22);
			this.clearMenuItem.Text = "Sha&re Publication...";
			this.clearMenuItem.ToolTipText = "Sha&re Publication...";
			this.clearMenuItem.Visible = false;
			// 
			// secondSeparator
			// 
			this.secondSeparator.Name = "CTCPDFSeperator";
			this.secondSeparator.Size = new System.Drawing.Size(155, 6);
			this.secondSeparator.Visible = false;
			// 
			// runMenuItem
			// 
			this.runMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("feedbackMenu.Image")));
			this.runMenuItem.Name = "feedbackMenu";
			this.runMenuItem.Size = new System.Drawing.Size(158, 22);
			this.runMenuItem.Text = "Feed&back...";
			this.runMenuItem.ToolTipText = "Feed&back...";
			this.runMenuItem.Click += new System.EventHandler(this.OnFormLoad);
			// 
			// thirdSeparator
			// 
			this.thirdSeparator.Name = "advancedOptionsSeperator";
			this.thirdSeparator.Size = new System.Drawing.Size(155, 6);
			// 
			// browseMenuItem
			// 
			this.browseMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("connectionStringMenu.Image")));
			this.browseMenuItem.Name = "connectionStringMenu";
			this.browseMenuItem.Size = new System.Drawing.Size(158, 22);
			this.browseMenuItem.Text = "C&onnection...";
			this.browseMenuItem.ToolTipText = "C&onnection...";
			this.browseMenuItem.Click += new System.EventHandler(this.OnUserGuideClick);
			// 
			// languageMenuItem
			// 
			this.languageMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("fileNameMenu.Image")));
			this.languageMenuItem.Name = "fileNameMenu";
			this.languageMenuItem.Size = new System.Drawing.Size(158, 22);
			this.languageMenuItem.Text = "&Filename...";
			this.languageMenuItem.Click += new System.EventHandler(this.OnVideosClick);
			// 
			// editMenuItem
			// 
			this.editMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("advancedOptionsMenu.Image")));
			this.editMenuItem.Name = "optionsMenu";
			this.editMenuItem.Size = new System.Drawing.Size(158, 22);
			this.editMenuItem.Text = "&Advanced Options...";
			this.editMenuItem.ToolTipText = "&Advanced Options...";
			this.editMenuItem.Click += new System.EventHandler(this.OnAboutClick);
			// 
			// viewMenuItem
			// 
			this.viewMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("changeLicenseMenu.Image")));
			this.viewMenuItem.Name = "changeLicenseMenu";
			this.viewMenuItem.Size = new System.Drawing.Size(158, 22);
			this.viewMenuItem.Text = "&License...";
			this.viewMenuItem.Click += new System.EventHandler(this.OnRequestFeatureClick);
			// 
			// undoMenuItem
			// 
			this.undoMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("restoreSettingsMenu.Image")));
			this.undoMenuItem.Name = "restoreSettingsMenu";
			this.undoMenuItem.Size = new System.Drawing.Size(158, 22);
			this.undoMenuItem.Text = "R&estore Settings...";
			this.undoMenuItem.Click += new System.EventHandler(this.OnReportBugClick);
			// 
			// trialMenuItem
			// 
			this.trialMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("advancedMenu.Image")));
			this.trialMenuItem.Name = "advancedMenu";
			this.trialMenuItem.Size = new System.Drawing.Size(158, 22);
			this.trialMenuItem.Text = "&Advanced";
			this.trialMenuItem.ToolTipText = "&Advanced";
			this.trialMenuItem.Click += new System.EventHandler(this.OnLicenseChangeClick);
			// 
			// fourthSeparator
			// 
			this.fourthSeparator.Name = "documentSectionSeperator";
			this.fourthSeparator.Size = new System.Drawing.Size(155, 6);
			// 
			// aboutMenuItem
			// 
			this.aboutMenuItem.Name = "closeMenu";
			this.aboutMenuItem.Size = new System.Drawing.Size(158, 22);
			this.aboutMenuItem.Text = "&Close";
			this.aboutMenuItem.ToolTipText = "&Close";
			this.aboutMenuItem.Click += new System.EventHandler(this.OnCloseClick);
			// 
			// newToolButton
			// 
			this.newToolButton.Image = ((System.Drawing.Image)(resources.GetObject("showSelectionButton_Small.Image")));
			this.newToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.newToolButton.Name = "showSelectionButton_Small";
			this.newToolButton.Size = new System.Drawing.Size(51, 40);
			this.newToolButton.Text = "Ed&it...";
			this.newToolButton.Visible = false;
			// 
			// openToolButton
			// 
			this.openToolButton.Image = ((System.Drawing.Image)(resources.GetObject("exportImageButton_Small.Image")));
			this.openToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.openToolButton.Name = "exportImageButton_Small";
			this.openToolButton.Size = new System.Drawing.Size(56, 40);
			this.openToolButton.Text = "E&xport Image...";
			this.openToolButton.Visible = false;
			// 
			// saveToolButton
			// 
			this.saveToolButton.Image = ((System.Drawing.Image)(resources.GetObject("exportToAcadButton_Small.Image")));
			this.saveToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.saveToolButton.Name = "exportToAcadButton_Small";
			this.saveToolButton.Size = new System.Drawing.Size(51, 40);
			this.saveToolButton.Text = "Export to AutoC&AD...";
			this.saveToolButton.Visible = false;
			// 
			// printToolButton
			// 
			this.printToolButton.Image = ((System.Drawing.Image)(resources.GetObject("saveImageButton_Small.Image")));
			this.printToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.printToolButton.Name = "saveImageButton_Small";
			this.printToolButton.Size = new System.Drawing.Size(52, 40);
			this.printToolButton.Text = "Sh&are Image...";
			this.printToolButton.Visible = false;
			// 
			// fifthSeparator
			// 
			this.fifthSeparator.Name = "saveImageButtonSeparator_Small";
			this.fifthSeparator.Size = new System.Drawing.Size(6, 43);
			this.fifthSeparator.Visible = false;
			// 
			// zoomToolButton
			// 
			this.zoomToolButton.Image = ((System.Drawing.Image)(resources.GetObject("printButton_Small.Image")));
			this.zoomToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.zoomToolButton.Name = "printButton_Small";
			this.zoomToolButton.Size = new System.Drawing.Size(46, 40);
			this.zoomToolButton.Text = "&Print...";
			this.zoomToolButton.Visible = false;
			// 
			// panToolButton
			// 
			this.panToolButton.Image = ((System.Drawing.Image)(resources.GetObject("sharePublishButton_Small.Image")));
			this.panToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.panToolButton.Name = "sharePublishButton_Small";
			this.panToolButton.Size = new System.Drawing.Size(55, 40);
			this.panToolButton.Text = "Print D&irect...";
			this.panToolButton.Visible = false;
			// 
			// helpToolButton
			// 
			this.helpToolButton.Image = ((System.Drawing.Image)(resources.GetObject("documentSectionButton_Small.Image")));
			this.helpToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.helpToolButton.Name = "documentSectionButton_Small";
			this.helpToolButton.Size = new System.Drawing.Size(55, 40);
			this.helpToolButton.Text = "Sha&re Publication...";
			this.helpToolButton.Visible = false;
			// 
			// sixthSeparator
			// 
			this.sixthSeparator.Name = "advancedButtonSeparator_Small";
			this.sixthSeparator.Size = new System.Drawing.Size(6, 43);
			this.sixthSeparator.Visible = false;
			// 
			// exitToolButton
			// 
			this.exitToolButton.Image = ((System.Drawing.Image)(resources.GetObject("feedbackButton.Image")));
			this.exitToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.exitToolButton.Name = "feedbackButton";
			this.exitToolButton.Size = new System.Drawing.Size(69, 40);
			this.exitToolButton.Text = "Feed&back...";
			this.exitToolButton.ToolTipText = "Feed&back...";
			this.exitToolButton.Click += new System.EventHandler(this.OnFormLoad);
			// 
			// seventhSeparator
			// 
			this.seventhSeparator.Name = "otherOptionsSeparator_Small";
			this.seventhSeparator.Size = new System.Drawing.Size(6, 43);
			// 
			// refreshToolButton
			// 
			this.refreshToolButton.Image = ((System.Drawing.Image)(resources.GetObject("connectionStringButton_Small.Image")));
			this.refreshToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.refreshToolButton.Name = "connectionStringButton_Small";
			this.refreshToolButton.Size = new System.Drawing.Size(52, 40);
			this.refreshToolButton.Text = "C&onnection...";
			this.refreshToolButton.ToolTipText = "C&onnection...";
			this.refreshToolButton.Click += new System.EventHandler(this.OnUserGuideClick);
			// 
			// pasteToolButton
			// 
			this.pasteToolButton.Image = ((System.Drawing.Image)(resources.GetObject("fileNameButton_Small.Image")));
			this.pasteToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.pasteToolButton.Name = "fileNameButton_Small";
			this.pasteToolButton.Size = new System.Drawing.Size(62, 40);
			this.pasteToolButton.Text = "&Filename...";
			this.pasteToolButton.Click += new System.EventHandler(this.OnVideosClick);
			// 
			// stopToolButton
			// 
			this.stopToolButton.Image = ((System.Drawing.Image)(resources.GetObject("advancedOptionsButton_Small.Image")));
			this.stopToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.stopToolButton.Name = "advancedOptionsButton_Small";
			this.stopToolButton.Size = new System.Drawing.Size(78, 40);
			this.stopToolButton.Text = "Advanced...";
			this.stopToolButton.Click += new System.EventHandler(this.OnSupportClick);
			// 
			// copyToolButton
			// 
			this.copyToolButton.Image = ((System.Drawing.Image)(resources.GetObject("advancedButton_Small.Image")));
			this.copyToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.copyToolButton.Name = "advancedButton_Small";
			this.copyToolButton.Size = new System.Drawing.Size(60, 40);
			this.copyToolButton.Text = "&Advanced Options...";
			this.copyToolButton.ToolTipText = "&Advanced Options...";
			this.copyToolButton.Click += new System.EventHandler(this.OnAboutClick);
			// 
			// SetupForm
			// 
			this.AcceptButton = this.closeButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.applyButton;
			this.ClientSize = new System.Drawing.Size(664, 641);
			this.Controls.Add(this.gridSplitContainer);
			this.Controls.Add(this.assignSameSideCheckBox);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.applyButton);
			this.Controls.Add(this.closeButton);
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.statusLabel);
			this.Controls.Add(this.surfaceLabel);
			this.Controls.Add(this.widthLabel);
			this.Controls.Add(this.resetButton);
			this.Controls.Add(this.regionComboBox);
			this.Controls.Add(this.baselineCombo);
			this.Controls.Add(this.corridorCombo);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(680, 680);
			this.Name = "SetupForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Configure Corridors";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HandleFormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.HandleFormClosed);
			this.Shown += new System.EventHandler(this.HandleFormLoad);
			((System.ComponentModel.ISupportInitialize)(this.secondTargetGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.firstTargetGrid)).EndInit();
			this.optionsGroup.ResumeLayout(false);
			this.optionsGroup.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.slopeElevationGrid)).EndInit();
			this.corridorGroup.ResumeLayout(false);
			this.corridorGroup.PerformLayout();
			this.mainSplitContainer.Panel1.ResumeLayout(false);
			this.mainSplitContainer.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer)).EndInit();
			this.mainSplitContainer.ResumeLayout(false);
			this.gridSplitContainer.Panel1.ResumeLayout(false);
			this.gridSplitContainer.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridSplitContainer)).EndInit();
			this.gridSplitContainer.ResumeLayout(false);
			this.targetGroup.ResumeLayout(false);
			this.targetGroup.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
