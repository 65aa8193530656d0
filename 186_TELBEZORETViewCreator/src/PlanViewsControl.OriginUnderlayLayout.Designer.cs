namespace TELBEZO.RET.ViewCreator
{
    partial class PlanViewsControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
this.components = new System.ComponentModel.Container();
Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand15 = new Infragistics.Win.UltraWinGrid.UltraGridBand("", -1);
Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
Infragistics.Win.Appearance appearance58 = new Infragistics.Win.Appearance();
Infragistics.Win.Appearance appearance64 = new Infragistics.Win.Appearance();
Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlanViewsControl));
Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand16 = new Infragistics.Win.UltraWinGrid.UltraGridBand("", -1);
Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
Infragistics.Win.Appearance appearance49 = new Infragistics.Win.Appearance();
Infragistics.Win.Appearance appearance50 = new Infragistics.Win.Appearance();
Infragistics.Win.Appearance appearance51 = new Infragistics.Win.Appearance();
Infragistics.Win.Appearance appearance52 = new Infragistics.Win.Appearance();
Infragistics.Win.Appearance appearance53 = new Infragistics.Win.Appearance();
Infragistics.Win.Appearance appearance54 = new Infragistics.Win.Appearance();
Infragistics.Win.Appearance appearance55 = new Infragistics.Win.Appearance();
Infragistics.Win.Appearance appearance56 = new Infragistics.Win.Appearance();
Infragistics.Win.Appearance appearance57 = new Infragistics.Win.Appearance();
Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand17 = new Infragistics.Win.UltraWinGrid.UltraGridBand("", -1);
Infragistics.Win.Appearance appearance59 = new Infragistics.Win.Appearance();
Infragistics.Win.Appearance appearance60 = new Infragistics.Win.Appearance();
Infragistics.Win.Appearance appearance61 = new Infragistics.Win.Appearance();
Infragistics.Win.Appearance appearance62 = new Infragistics.Win.Appearance();
Infragistics.Win.Appearance appearance63 = new Infragistics.Win.Appearance();
Infragistics.Win.Appearance appearance65 = new Infragistics.Win.Appearance();
Infragistics.Win.Appearance appearance66 = new Infragistics.Win.Appearance();
Infragistics.Win.Appearance appearance67 = new Infragistics.Win.Appearance();
Infragistics.Win.Appearance appearance68 = new Infragistics.Win.Appearance();
Infragistics.Win.Appearance appearance69 = new Infragistics.Win.Appearance();
Infragistics.Win.Appearance appearance70 = new Infragistics.Win.Appearance();
this.originOffsetLabel = new System.Windows.Forms.Label();
this.originHeightTextBox = new System.Windows.Forms.TextBox();
this.underlayOffsetTextBox = new System.Windows.Forms.TextBox();
this.originArchitectureComboBox = new System.Windows.Forms.ComboBox();
this.originStructureComboBox = new System.Windows.Forms.ComboBox();
this.underlayMEPComboBox = new System.Windows.Forms.ComboBox();
this.closeButton = new System.Windows.Forms.Button();
this.originLevelsGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
this.originLevelsContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
this.originSelectAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
this.originSelectAllFloorPlansMenuItem = new System.Windows.Forms.ToolStripMenuItem();
this.originSelectAllMEPLevelsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
this.originSelectNoneMenuItem = new System.Windows.Forms.ToolStripMenuItem();
this.originSelectNoneFloorPlansMenuItem = new System.Windows.Forms.ToolStripMenuItem();
this.originSelectNoneMEPLevelsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
this.toolTip = new System.Windows.Forms.ToolTip(this.components);
this.applyOffsetsButton = new System.Windows.Forms.Button();
this.newButton = new System.Windows.Forms.Button();
this.deleteButton = new System.Windows.Forms.Button();
this.dataLoadLabel = new System.Windows.Forms.Label();
this.underlayLevelsGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
this.underlayLevelsContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
this.underlaySelectAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
this.underlaySelectAllFloorPlansMenuItem = new System.Windows.Forms.ToolStripMenuItem();
this.underlaySelectAllMEPLevelsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
this.underlaySelectNoneMenuItem = new System.Windows.Forms.ToolStripMenuItem();
this.underlaySelectNoneFloorPlansMenuItem = new System.Windows.Forms.ToolStripMenuItem();
this.underlaySelectNoneMEPLevelsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
this.originViewsGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
this.originViewsContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
this.originViewsSelectAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
this.originViewsSelectAllFloorPlansMenuItem = new System.Windows.Forms.ToolStripMenuItem();
this.originViewsSelectAllMEPLevelsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
this.originViewsSelectNoneMenuItem = new System.Windows.Forms.ToolStripMenuItem();
this.originViewsSelectNoneFloorPlansMenuItem = new System.Windows.Forms.ToolStripMenuItem();
this.originViewsSelectNoneMEPLevelsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
this.viewsListView = new Infragistics.Win.UltraWinListView.UltraListView();
this.viewSettingsMenuStrip = new System.Windows.Forms.ToolStrip();
this.viewSettingsMenuStripLabel1 = new System.Windows.Forms.ToolStripLabel();
this.viewSettingsMenuStripComboBox1 = new System.Windows.Forms.ToolStripComboBox();
this.viewSettingsMenuStripLabel2 = new System.Windows.Forms.ToolStripLabel();
this.viewSettingsMenuStripComboBox2 = new System.Windows.Forms.ToolStripComboBox();
this.saveToDiskButton = new System.Windows.Forms.Button();
this.originCategoryControlsPanel = new System.Windows.Forms.Panel();
this.originLevelsPanelTitleLabel = new System.Windows.Forms.Label();
this.underlayCategoryControlsPanel = new System.Windows.Forms.Panel();
this.underlayLevelsPanelTitleLabel = new System.Windows.Forms.Label();
this.originViewsControlsPanel = new System.Windows.Forms.Panel();
this.originViewsPanelTitleLabel = new System.Windows.Forms.Label();
this.viewsOffsetsControlsPanel = new System.Windows.Forms.Panel();
((System.ComponentModel.ISupportInitialize)(this.originLevelsGrid)).BeginInit();
this.originLevelsContextMenuStrip.SuspendLayout();
((System.ComponentModel.ISupportInitialize)(this.underlayLevelsGrid)).BeginInit();
this.underlayLevelsContextMenuStrip.SuspendLayout();
((System.ComponentModel.ISupportInitialize)(this.originViewsGrid)).BeginInit();
this.originViewsContextMenuStrip.SuspendLayout();
((System.ComponentModel.ISupportInitialize)(this.viewsListView)).BeginInit();
this.viewSettingsMenuStrip.SuspendLayout();
this.originCategoryControlsPanel.SuspendLayout();
this.underlayCategoryControlsPanel.SuspendLayout();
this.originViewsControlsPanel.SuspendLayout();
this.viewsOffsetsControlsPanel.SuspendLayout();
this.SuspendLayout();
// 
// originOffsetLabel
// 
this.originOffsetLabel.AutoSize = true;
this.originOffsetLabel.Location = new System.Drawing.Point(3, 7);
this.originOffsetLabel.Name = Protection.StringTable.Get(32266);
this.originOffsetLabel.Size = new System.Drawing.Size(99, 13);
this.originOffsetLabel.TabIndex = 7;
this.originOffsetLabel.Text = Protection.StringTable.Get(32304);
// 
// originHeightTextBox
// 
this.originHeightTextBox.Location = new System.Drawing.Point(108, 4);
this.originHeightTextBox.Name = Protection.StringTable.Get(32342);
this.originHeightTextBox.Size = new System.Drawing.Size(100, 20);
this.originHeightTextBox.TabIndex = 8;
this.toolTip.SetToolTip(this.originHeightTextBox, Protection.StringTable.Get(32380));
this.originHeightTextBox.Enter += new System.EventHandler(this.originHeightTextBox_Enter);
this.originHeightTextBox.Leave += new System.EventHandler(this.originHeightTextBox_Leave);
// 
// underlayOffsetTextBox
// 
this.underlayOffsetTextBox.Location = new System.Drawing.Point(595, 4);
this.underlayOffsetTextBox.Name = Protection.StringTable.Get(32434);
this.underlayOffsetTextBox.Size = new System.Drawing.Size(100, 20);
this.underlayOffsetTextBox.TabIndex = 12;
this.toolTip.SetToolTip(this.underlayOffsetTextBox, Protection.StringTable.Get(32472));
this.underlayOffsetTextBox.Enter += new System.EventHandler(this.underlayOffsetTextBox_Enter);
this.underlayOffsetTextBox.Leave += new System.EventHandler(this.underlayOffsetTextBox_Leave);
// 
// originArchitectureComboBox
// 
this.originArchitectureComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
this.originArchitectureComboBox.FormattingEnabled = true;
this.originArchitectureComboBox.Location = new System.Drawing.Point(214, 4);
this.originArchitectureComboBox.Name = Protection.StringTable.Get(32526);
this.originArchitectureComboBox.Size = new System.Drawing.Size(121, 21);
this.originArchitectureComboBox.TabIndex = 9;
this.originArchitectureComboBox.SelectedIndexChanged += new System.EventHandler(this.originArchitectureComboBox_SelectedIndexChanged);
// 
// originStructureComboBox
// 
this.originStructureComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
this.originStructureComboBox.FormattingEnabled = true;
this.originStructureComboBox.Location = new System.Drawing.Point(341, 4);
this.originStructureComboBox.Name = Protection.StringTable.Get(32560);
this.originStructureComboBox.Size = new System.Drawing.Size(121, 21);
this.originStructureComboBox.TabIndex = 10;
this.originStructureComboBox.SelectedIndexChanged += new System.EventHandler(this.originStructureComboBox_SelectedIndexChanged);
// 
// underlayMEPComboBox
// 
this.underlayMEPComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
this.underlayMEPComboBox.FormattingEnabled = true;
this.underlayMEPComboBox.Location = new System.Drawing.Point(468, 4);
this.underlayMEPComboBox.Name = Protection.StringTable.Get(32594);
this.underlayMEPComboBox.Size = new System.Drawing.Size(121, 21);
this.underlayMEPComboBox.TabIndex = 11;
this.underlayMEPComboBox.SelectedIndexChanged += new System.EventHandler(this.underlayMEPComboBox_SelectedIndexChanged);
// 
// closeButton
// 
this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
this.closeButton.Location = new System.Drawing.Point(739, 414);
this.closeButton.Name = Protection.StringTable.Get(32628);
this.closeButton.Size = new System.Drawing.Size(93, 23);
this.closeButton.TabIndex = 2;
this.closeButton.Text = Protection.StringTable.Get(32668);
this.toolTip.SetToolTip(this.closeButton, Protection.StringTable.Get(32696));
this.closeButton.UseVisualStyleBackColor = true;
this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
// 
// originLevelsGrid
// 
this.originLevelsGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
this.originLevelsGrid.ContextMenuStrip = this.originLevelsContextMenuStrip;
appearance34.BackColor = System.Drawing.SystemColors.Window;
appearance34.BorderColor = System.Drawing.SystemColors.InactiveCaption;
this.originLevelsGrid.DisplayLayout.Appearance = appearance34;
this.originLevelsGrid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
ultraGridBand15.ColHeaderLines = 2;
ultraGridBand15.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
ultraGridBand15.Override.FixedHeaderIndicator = Infragistics.Win.UltraWinGrid.FixedHeaderIndicator.Button;
this.originLevelsGrid.DisplayLayout.BandsSerializer.Add(ultraGridBand15);
this.originLevelsGrid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
this.originLevelsGrid.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
appearance4.BackColor = System.Drawing.SystemColors.ActiveBorder;
appearance4.BackColor2 = System.Drawing.SystemColors.ControlDark;
appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
appearance4.BorderColor = System.Drawing.SystemColors.Window;
this.originLevelsGrid.DisplayLayout.GroupByBox.Appearance = appearance4;
appearance35.ForeColor = System.Drawing.SystemColors.GrayText;
this.originLevelsGrid.DisplayLayout.GroupByBox.BandLabelAppearance = appearance35;
this.originLevelsGrid.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
appearance14.BackColor = System.Drawing.SystemColors.ControlLightLight;
appearance14.BackColor2 = System.Drawing.SystemColors.Control;
appearance14.BackGradientStyle = Infragistics.Win.GradientStyle.Elliptical;
appearance14.ForeColor = System.Drawing.SystemColors.GrayText;
this.originLevelsGrid.DisplayLayout.GroupByBox.PromptAppearance = appearance14;
this.originLevelsGrid.DisplayLayout.MaxColScrollRegions = 1;
this.originLevelsGrid.DisplayLayout.MaxRowScrollRegions = 1;
appearance36.BackColor = System.Drawing.SystemColors.Window;
appearance36.ForeColor = System.Drawing.SystemColors.ControlText;
this.originLevelsGrid.DisplayLayout.Override.ActiveCellAppearance = appearance36;
appearance37.BackColor = System.Drawing.SystemColors.Highlight;
appearance37.ForeColor = System.Drawing.SystemColors.HighlightText;
this.originLevelsGrid.DisplayLayout.Override.ActiveRowAppearance = appearance37;
this.originLevelsGrid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
this.originLevelsGrid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
appearance38.BackColor = System.Drawing.SystemColors.Window;
this.originLevelsGrid.DisplayLayout.Override.CardAreaAppearance = appearance38;
appearance39.BorderColor = System.Drawing.Color.Silver;
appearance39.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
this.originLevelsGrid.DisplayLayout.Override.CellAppearance = appearance39;
this.originLevelsGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
this.originLevelsGrid.DisplayLayout.Override.CellPadding = 0;
appearance58.BackColor = System.Drawing.SystemColors.Control;
appearance58.BackColor2 = System.Drawing.SystemColors.ControlDark;
appearance58.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
appearance58.BackGradientStyle = Infragistics.Win.GradientStyle.Elliptical;
appearance58.BorderColor = System.Drawing.SystemColors.Window;
this.originLevelsGrid.DisplayLayout.Override.GroupByRowAppearance = appearance58;
appearance64.TextHAlignAsString = Protection.StringTable.Get(9266);
this.originLevelsGrid.DisplayLayout.Override.HeaderAppearance = appearance64;
this.originLevelsGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
this.originLevelsGrid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
appearance30.BackColor = System.Drawing.SystemColors.Window;
appearance30.BorderColor = System.Drawing.Color.Silver;
this.originLevelsGrid.DisplayLayout.Override.RowAppearance = appearance30;
this.originLevelsGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
appearance12.BackColor = System.Drawing.SystemColors.ControlLight;
this.originLevelsGrid.DisplayLayout.Override.TemplateAddRowAppearance = appearance12;
this.originLevelsGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
this.originLevelsGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
this.originLevelsGrid.DisplayLayout.UseFixedHeaders = true;
this.originLevelsGrid.Location = new System.Drawing.Point(5, 23);
this.originLevelsGrid.Name = Protection.StringTable.Get(27540);
this.originLevelsGrid.Size = new System.Drawing.Size(243, 121);
this.originLevelsGrid.TabIndex = 0;
this.originLevelsGrid.Text = Protection.StringTable.Get(27540);
this.originLevelsGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.originLevelsGrid_KeyDown);
this.originLevelsGrid.AfterCellUpdate += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.originLevelsGrid_AfterCellUpdate);
// 
// originLevelsContextMenuStrip
// 
this.originLevelsContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
this.originSelectAllMenuItem,
this.originSelectNoneMenuItem});
this.originLevelsContextMenuStrip.Name = Protection.StringTable.Get(22132);
this.originLevelsContextMenuStrip.Size = new System.Drawing.Size(108, 48);
// 
// originSelectAllMenuItem
// 
this.originSelectAllMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
this.originSelectAllFloorPlansMenuItem,
this.originSelectAllMEPLevelsMenuItem});
this.originSelectAllMenuItem.Image = ((System.Drawing.Image)(resources.GetObject(Protection.StringTable.Get(32744))));
this.originSelectAllMenuItem.Name = Protection.StringTable.Get(32790);
this.originSelectAllMenuItem.Size = new System.Drawing.Size(107, 22);
this.originSelectAllMenuItem.Text = Protection.StringTable.Get(22208);
// 
// originSelectAllFloorPlansMenuItem
// 
this.originSelectAllFloorPlansMenuItem.Name = Protection.StringTable.Get(32824);
this.originSelectAllFloorPlansMenuItem.Size = new System.Drawing.Size(118, 22);
this.originSelectAllFloorPlansMenuItem.Text = Protection.StringTable.Get(22250);
this.originSelectAllFloorPlansMenuItem.Click += new System.EventHandler(this.originSelectAllFloorPlansMenuItem_Click);
// 
// originSelectAllMEPLevelsMenuItem
// 
this.originSelectAllMEPLevelsMenuItem.Name = Protection.StringTable.Get(32864);
this.originSelectAllMEPLevelsMenuItem.Size = new System.Drawing.Size(118, 22);
this.originSelectAllMEPLevelsMenuItem.Text = Protection.StringTable.Get(22298);
this.originSelectAllMEPLevelsMenuItem.Click += new System.EventHandler(this.originSelectAllMEPLevelsMenuItem_Click);
// 
// originSelectNoneMenuItem
// 
this.originSelectNoneMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
this.originSelectNoneFloorPlansMenuItem,
this.originSelectNoneMEPLevelsMenuItem});
this.originSelectNoneMenuItem.Image = ((System.Drawing.Image)(resources.GetObject(Protection.StringTable.Get(32914))));
this.originSelectNoneMenuItem.Name = Protection.StringTable.Get(32960);
this.originSelectNoneMenuItem.Size = new System.Drawing.Size(107, 22);
this.originSelectNoneMenuItem.Text = Protection.StringTable.Get(22374);
// 
// originSelectNoneFloorPlansMenuItem
// 
this.originSelectNoneFloorPlansMenuItem.Name = Protection.StringTable.Get(32994);
this.originSelectNoneFloorPlansMenuItem.Size = new System.Drawing.Size(118, 22);
this.originSelectNoneFloorPlansMenuItem.Text = Protection.StringTable.Get(22250);
this.originSelectNoneFloorPlansMenuItem.Click += new System.EventHandler(this.originSelectNoneFloorPlansMenuItem_Click);
// 
// originSelectNoneMEPLevelsMenuItem
// 
this.originSelectNoneMEPLevelsMenuItem.Name = Protection.StringTable.Get(33034);
this.originSelectNoneMEPLevelsMenuItem.Size = new System.Drawing.Size(118, 22);
this.originSelectNoneMEPLevelsMenuItem.Text = Protection.StringTable.Get(22298);
this.originSelectNoneMEPLevelsMenuItem.Click += new System.EventHandler(this.originSelectNoneMEPLevelsMenuItem_Click);
// 
// applyOffsetsButton
// 
this.applyOffsetsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
this.applyOffsetsButton.Location = new System.Drawing.Point(732, 2);
this.applyOffsetsButton.Name = Protection.StringTable.Get(33084);
this.applyOffsetsButton.Size = new System.Drawing.Size(93, 23);
this.applyOffsetsButton.TabIndex = 13;
this.applyOffsetsButton.Text = Protection.StringTable.Get(33110);
this.toolTip.SetToolTip(this.applyOffsetsButton, Protection.StringTable.Get(33120));
this.applyOffsetsButton.UseVisualStyleBackColor = true;
this.applyOffsetsButton.Click += new System.EventHandler(this.applyOffsetsButton_Click);
// 
// newButton
// 
this.newButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
this.newButton.Location = new System.Drawing.Point(12, 415);
this.newButton.Name = Protection.StringTable.Get(33194);
this.newButton.Size = new System.Drawing.Size(93, 23);
this.newButton.TabIndex = 0;
this.newButton.Text = Protection.StringTable.Get(33242);
this.toolTip.SetToolTip(this.newButton, Protection.StringTable.Get(33258));
this.newButton.UseVisualStyleBackColor = true;
this.newButton.Click += new System.EventHandler(this.newButton_Click);
// 
// deleteButton
// 
this.deleteButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
this.deleteButton.Location = new System.Drawing.Point(111, 415);
this.deleteButton.Name = Protection.StringTable.Get(33332);
this.deleteButton.Size = new System.Drawing.Size(93, 23);
this.deleteButton.TabIndex = 1;
this.deleteButton.Text = Protection.StringTable.Get(31468);
this.toolTip.SetToolTip(this.deleteButton, Protection.StringTable.Get(33370));
this.deleteButton.UseVisualStyleBackColor = true;
this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
// 
// dataLoadLabel
// 
this.dataLoadLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.None)));
this.dataLoadLabel.AutoSize = true;
this.dataLoadLabel.Font = new System.Drawing.Font(Protection.StringTable.Get(24066), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.dataLoadLabel.ForeColor = System.Drawing.Color.DimGray;
this.dataLoadLabel.Location = new System.Drawing.Point(262, 192);
this.dataLoadLabel.Name = Protection.StringTable.Get(26352);
this.dataLoadLabel.Size = new System.Drawing.Size(286, 20);
this.dataLoadLabel.TabIndex = 18;
this.dataLoadLabel.Text = Protection.StringTable.Get(33444);
this.dataLoadLabel.Visible = false;
// 
// underlayLevelsGrid
// 
this.underlayLevelsGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
| System.Windows.Forms.AnchorStyles.Left) 
| System.Windows.Forms.AnchorStyles.Right)));
this.underlayLevelsGrid.ContextMenuStrip = this.underlayLevelsContextMenuStrip;
appearance46.BackColor = System.Drawing.SystemColors.Window;
appearance46.BorderColor = System.Drawing.SystemColors.InactiveCaption;
this.underlayLevelsGrid.DisplayLayout.Appearance = appearance46;
this.underlayLevelsGrid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
ultraGridBand16.ColHeaderLines = 2;
ultraGridBand16.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
ultraGridBand16.Override.FixedHeaderIndicator = Infragistics.Win.UltraWinGrid.FixedHeaderIndicator.Button;
this.underlayLevelsGrid.DisplayLayout.BandsSerializer.Add(ultraGridBand16);
this.underlayLevelsGrid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
this.underlayLevelsGrid.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
appearance47.BackColor = System.Drawing.SystemColors.ActiveBorder;
appearance47.BackColor2 = System.Drawing.SystemColors.ControlDark;
appearance47.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
appearance47.BorderColor = System.Drawing.SystemColors.Window;
this.underlayLevelsGrid.DisplayLayout.GroupByBox.Appearance = appearance47;
appearance48.ForeColor = System.Drawing.SystemColors.GrayText;
this.underlayLevelsGrid.DisplayLayout.GroupByBox.BandLabelAppearance = appearance48;
this.underlayLevelsGrid.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
appearance49.BackColor = System.Drawing.SystemColors.ControlLightLight;
appearance49.BackColor2 = System.Drawing.SystemColors.Control;
appearance49.BackGradientStyle = Infragistics.Win.GradientStyle.Elliptical;
appearance49.ForeColor = System.Drawing.SystemColors.GrayText;
this.underlayLevelsGrid.DisplayLayout.GroupByBox.PromptAppearance = appearance49;
this.underlayLevelsGrid.DisplayLayout.MaxColScrollRegions = 1;
this.underlayLevelsGrid.DisplayLayout.MaxRowScrollRegions = 1;
appearance50.BackColor = System.Drawing.SystemColors.Window;
appearance50.ForeColor = System.Drawing.SystemColors.ControlText;
this.underlayLevelsGrid.DisplayLayout.Override.ActiveCellAppearance = appearance50;
appearance51.BackColor = System.Drawing.SystemColors.Highlight;
appearance51.ForeColor = System.Drawing.SystemColors.HighlightText;
this.underlayLevelsGrid.DisplayLayout.Override.ActiveRowAppearance = appearance51;
this.underlayLevelsGrid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
this.underlayLevelsGrid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
appearance52.BackColor = System.Drawing.SystemColors.Window;
this.underlayLevelsGrid.DisplayLayout.Override.CardAreaAppearance = appearance52;
appearance53.BorderColor = System.Drawing.Color.Silver;
appearance53.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
this.underlayLevelsGrid.DisplayLayout.Override.CellAppearance = appearance53;
this.underlayLevelsGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
this.underlayLevelsGrid.DisplayLayout.Override.CellPadding = 0;
appearance54.BackColor = System.Drawing.SystemColors.Control;
appearance54.BackColor2 = System.Drawing.SystemColors.ControlDark;
appearance54.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
appearance54.BackGradientStyle = Infragistics.Win.GradientStyle.Elliptical;
appearance54.BorderColor = System.Drawing.SystemColors.Window;
this.underlayLevelsGrid.DisplayLayout.Override.GroupByRowAppearance = appearance54;
appearance55.TextHAlignAsString = Protection.StringTable.Get(9266);
this.underlayLevelsGrid.DisplayLayout.Override.HeaderAppearance = appearance55;
this.underlayLevelsGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
this.underlayLevelsGrid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
appearance56.BackColor = System.Drawing.SystemColors.Window;
appearance56.BorderColor = System.Drawing.Color.Silver;
this.underlayLevelsGrid.DisplayLayout.Override.RowAppearance = appearance56;
this.underlayLevelsGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
appearance57.BackColor = System.Drawing.SystemColors.ControlLight;
this.underlayLevelsGrid.DisplayLayout.Override.TemplateAddRowAppearance = appearance57;
this.underlayLevelsGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
this.underlayLevelsGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
this.underlayLevelsGrid.DisplayLayout.UseFixedHeaders = true;
this.underlayLevelsGrid.Location = new System.Drawing.Point(5, 21);
this.underlayLevelsGrid.Name = Protection.StringTable.Get(33530);
this.underlayLevelsGrid.Size = new System.Drawing.Size(243, 126);
this.underlayLevelsGrid.TabIndex = 0;
this.underlayLevelsGrid.Text = Protection.StringTable.Get(33530);
this.underlayLevelsGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.underlayLevelsGrid_KeyDown);
this.underlayLevelsGrid.AfterCellUpdate += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.underlayLevelsGrid_AfterCellUpdate);
// 
// underlayLevelsContextMenuStrip
// 
this.underlayLevelsContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
this.underlaySelectAllMenuItem,
this.underlaySelectNoneMenuItem});
this.underlayLevelsContextMenuStrip.Name = Protection.StringTable.Get(22132);
this.underlayLevelsContextMenuStrip.Size = new System.Drawing.Size(108, 48);
// 
// underlaySelectAllMenuItem
// 
this.underlaySelectAllMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
this.underlaySelectAllFloorPlansMenuItem,
this.underlaySelectAllMEPLevelsMenuItem});
this.underlaySelectAllMenuItem.Image = ((System.Drawing.Image)(resources.GetObject(Protection.StringTable.Get(33574))));
this.underlaySelectAllMenuItem.Name = Protection.StringTable.Get(33634);
this.underlaySelectAllMenuItem.Size = new System.Drawing.Size(107, 22);
this.underlaySelectAllMenuItem.Text = Protection.StringTable.Get(22208);
// 
// underlaySelectAllFloorPlansMenuItem
// 
this.underlaySelectAllFloorPlansMenuItem.Name = Protection.StringTable.Get(33682);
this.underlaySelectAllFloorPlansMenuItem.Size = new System.Drawing.Size(118, 22);
this.underlaySelectAllFloorPlansMenuItem.Text = Protection.StringTable.Get(22250);
this.underlaySelectAllFloorPlansMenuItem.Click += new System.EventHandler(this.underlaySelectAllFloorPlansMenuItem_Click);
// 
// underlaySelectAllMEPLevelsMenuItem
// 
this.underlaySelectAllMEPLevelsMenuItem.Name = Protection.StringTable.Get(33736);
this.underlaySelectAllMEPLevelsMenuItem.Size = new System.Drawing.Size(118, 22);
this.underlaySelectAllMEPLevelsMenuItem.Text = Protection.StringTable.Get(22298);
this.underlaySelectAllMEPLevelsMenuItem.Click += new System.EventHandler(this.underlaySelectAllMEPLevelsMenuItem_Click);
// 
// underlaySelectNoneMenuItem
// 
this.underlaySelectNoneMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
this.underlaySelectNoneFloorPlansMenuItem,
this.underlaySelectNoneMEPLevelsMenuItem});
this.underlaySelectNoneMenuItem.Image = ((System.Drawing.Image)(resources.GetObject(Protection.StringTable.Get(33800))));
this.underlaySelectNoneMenuItem.Name = Protection.StringTable.Get(33860);
this.underlaySelectNoneMenuItem.Size = new System.Drawing.Size(107, 22);
this.underlaySelectNoneMenuItem.Text = Protection.StringTable.Get(22374);
// 
// underlaySelectNoneFloorPlansMenuItem
// 
this.underlaySelectNoneFloorPlansMenuItem.Name = Protection.StringTable.Get(33908);
this.underlaySelectNoneFloorPlansMenuItem.Size = new System.Drawing.Size(118, 22);
this.underlaySelectNoneFloorPlansMenuItem.Text = Protection.StringTable.Get(22250);
this.underlaySelectNoneFloorPlansMenuItem.Click += new System.EventHandler(this.underlaySelectNoneFloorPlansMenuItem_Click);
// 
// underlaySelectNoneMEPLevelsMenuItem
// 
this.underlaySelectNoneMEPLevelsMenuItem.Name = Protection.StringTable.Get(33962);
this.underlaySelectNoneMEPLevelsMenuItem.Size = new System.Drawing.Size(118, 22);
this.underlaySelectNoneMEPLevelsMenuItem.Text = Protection.StringTable.Get(22298);
this.underlaySelectNoneMEPLevelsMenuItem.Click += new System.EventHandler(this.underlaySelectNoneMEPLevelsMenuItem_Click);
// 
// originViewsGrid
// 
this.originViewsGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
| System.Windows.Forms.AnchorStyles.Left) 
| System.Windows.Forms.AnchorStyles.Right)));
this.originViewsGrid.ContextMenuStrip = this.originViewsContextMenuStrip;
appearance10.BackColor = System.Drawing.SystemColors.Window;
appearance10.BorderColor = System.Drawing.SystemColors.InactiveCaption;
this.originViewsGrid.DisplayLayout.Appearance = appearance10;
this.originViewsGrid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
ultraGridBand17.ColHeaderLines = 2;
ultraGridBand17.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
ultraGridBand17.Override.FixedHeaderIndicator = Infragistics.Win.UltraWinGrid.FixedHeaderIndicator.Button;
this.originViewsGrid.DisplayLayout.BandsSerializer.Add(ultraGridBand17);
this.originViewsGrid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
this.originViewsGrid.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
appearance59.BackColor = System.Drawing.SystemColors.ActiveBorder;
appearance59.BackColor2 = System.Drawing.SystemColors.ControlDark;
appearance59.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
appearance59.BorderColor = System.Drawing.SystemColors.Window;
this.originViewsGrid.DisplayLayout.GroupByBox.Appearance = appearance59;
appearance60.ForeColor = System.Drawing.SystemColors.GrayText;
this.originViewsGrid.DisplayLayout.GroupByBox.BandLabelAppearance = appearance60;
this.originViewsGrid.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
appearance61.BackColor = System.Drawing.SystemColors.ControlLightLight;
appearance61.BackColor2 = System.Drawing.SystemColors.Control;
appearance61.BackGradientStyle = Infragistics.Win.GradientStyle.Elliptical;
appearance61.ForeColor = System.Drawing.SystemColors.GrayText;
this.originViewsGrid.DisplayLayout.GroupByBox.PromptAppearance = appearance61;
this.originViewsGrid.DisplayLayout.MaxColScrollRegions = 1;
this.originViewsGrid.DisplayLayout.MaxRowScrollRegions = 1;
appearance62.BackColor = System.Drawing.SystemColors.Window;
appearance62.ForeColor = System.Drawing.SystemColors.ControlText;
this.originViewsGrid.DisplayLayout.Override.ActiveCellAppearance = appearance62;
appearance63.BackColor = System.Drawing.SystemColors.Highlight;
appearance63.ForeColor = System.Drawing.SystemColors.HighlightText;
this.originViewsGrid.DisplayLayout.Override.ActiveRowAppearance = appearance63;
this.originViewsGrid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
this.originViewsGrid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
appearance65.BackColor = System.Drawing.SystemColors.Window;
this.originViewsGrid.DisplayLayout.Override.CardAreaAppearance = appearance65;
appearance66.BorderColor = System.Drawing.Color.Silver;
appearance66.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
this.originViewsGrid.DisplayLayout.Override.CellAppearance = appearance66;
this.originViewsGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
this.originViewsGrid.DisplayLayout.Override.CellPadding = 0;
appearance67.BackColor = System.Drawing.SystemColors.Control;
appearance67.BackColor2 = System.Drawing.SystemColors.ControlDark;
appearance67.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
appearance67.BackGradientStyle = Infragistics.Win.GradientStyle.Elliptical;
appearance67.BorderColor = System.Drawing.SystemColors.Window;
this.originViewsGrid.DisplayLayout.Override.GroupByRowAppearance = appearance67;
appearance68.TextHAlignAsString = Protection.StringTable.Get(9266);
this.originViewsGrid.DisplayLayout.Override.HeaderAppearance = appearance68;
this.originViewsGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
this.originViewsGrid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
appearance69.BackColor = System.Drawing.SystemColors.Window;
appearance69.BorderColor = System.Drawing.Color.Silver;
this.originViewsGrid.DisplayLayout.Override.RowAppearance = appearance69;
this.originViewsGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
appearance70.BackColor = System.Drawing.SystemColors.ControlLight;
this.originViewsGrid.DisplayLayout.Override.TemplateAddRowAppearance = appearance70;
this.originViewsGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
this.originViewsGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
this.originViewsGrid.DisplayLayout.UseFixedHeaders = true;
this.originViewsGrid.Location = new System.Drawing.Point(7, 22);
this.originViewsGrid.Name = Protection.StringTable.Get(34026);
this.originViewsGrid.Size = new System.Drawing.Size(299, 124);
this.originViewsGrid.TabIndex = 0;
this.originViewsGrid.Text = Protection.StringTable.Get(34026);
this.originViewsGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.originViewsGrid_KeyDown);
this.originViewsGrid.AfterCellUpdate += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.originViewsGrid_AfterCellUpdate);
// 
// originViewsContextMenuStrip
// 
this.originViewsContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
this.originViewsSelectAllMenuItem,
this.originViewsSelectNoneMenuItem});
this.originViewsContextMenuStrip.Name = Protection.StringTable.Get(22132);
this.originViewsContextMenuStrip.Size = new System.Drawing.Size(108, 48);
// 
// originViewsSelectAllMenuItem
// 
this.originViewsSelectAllMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
this.originViewsSelectAllFloorPlansMenuItem,
this.originViewsSelectAllMEPLevelsMenuItem});
this.originViewsSelectAllMenuItem.Image = ((System.Drawing.Image)(resources.GetObject(Protection.StringTable.Get(34056))));
this.originViewsSelectAllMenuItem.Name = Protection.StringTable.Get(34102);
this.originViewsSelectAllMenuItem.Size = new System.Drawing.Size(107, 22);
this.originViewsSelectAllMenuItem.Text = Protection.StringTable.Get(22208);
// 
// originViewsSelectAllFloorPlansMenuItem
// 
this.originViewsSelectAllFloorPlansMenuItem.Name = Protection.StringTable.Get(34136);
this.originViewsSelectAllFloorPlansMenuItem.Size = new System.Drawing.Size(118, 22);
this.originViewsSelectAllFloorPlansMenuItem.Text = Protection.StringTable.Get(22250);
this.originViewsSelectAllFloorPlansMenuItem.Click += new System.EventHandler(this.originViewsSelectAllFloorPlansMenuItem_Click);
// 
// originViewsSelectAllMEPLevelsMenuItem
// 
this.originViewsSelectAllMEPLevelsMenuItem.Name = Protection.StringTable.Get(34176);
this.originViewsSelectAllMEPLevelsMenuItem.Size = new System.Drawing.Size(118, 22);
this.originViewsSelectAllMEPLevelsMenuItem.Text = Protection.StringTable.Get(22298);
this.originViewsSelectAllMEPLevelsMenuItem.Click += new System.EventHandler(this.originViewsSelectAllMEPLevelsMenuItem_Click);
// 
// originViewsSelectNoneMenuItem
// 
this.originViewsSelectNoneMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
this.originViewsSelectNoneFloorPlansMenuItem,
this.originViewsSelectNoneMEPLevelsMenuItem});
this.originViewsSelectNoneMenuItem.Image = ((System.Drawing.Image)(resources.GetObject(Protection.StringTable.Get(34226))));
this.originViewsSelectNoneMenuItem.Name = Protection.StringTable.Get(34272);
this.originViewsSelectNoneMenuItem.Size = new System.Drawing.Size(107, 22);
this.originViewsSelectNoneMenuItem.Text = Protection.StringTable.Get(22374);
// 
// originViewsSelectNoneFloorPlansMenuItem
// 
this.originViewsSelectNoneFloorPlansMenuItem.Name = Protection.StringTable.Get(34306);
this.originViewsSelectNoneFloorPlansMenuItem.Size = new System.Drawing.Size(118, 22);
this.originViewsSelectNoneFloorPlansMenuItem.Text = Protection.StringTable.Get(22250);
this.originViewsSelectNoneFloorPlansMenuItem.Click += new System.EventHandler(this.originViewsSelectNoneFloorPlansMenuItem_Click);
// 
// originViewsSelectNoneMEPLevelsMenuItem
// 
this.originViewsSelectNoneMEPLevelsMenuItem.Name = Protection.StringTable.Get(34346);
this.originViewsSelectNoneMEPLevelsMenuItem.Size = new System.Drawing.Size(118, 22);
this.originViewsSelectNoneMEPLevelsMenuItem.Text = Protection.StringTable.Get(22298);
this.originViewsSelectNoneMEPLevelsMenuItem.Click += new System.EventHandler(this.originViewsSelectNoneMEPLevelsMenuItem_Click);
// 
// viewsListView
// 
this.viewsListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
| System.Windows.Forms.AnchorStyles.Left) 
| System.Windows.Forms.AnchorStyles.Right)));
this.viewsListView.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
this.viewsListView.ItemSettings.HideSelection = false;
this.viewsListView.Location = new System.Drawing.Point(7, 253);
this.viewsListView.MainColumn.Sorting = Infragistics.Win.UltraWinListView.Sorting.Ascending;
this.viewsListView.Name = Protection.StringTable.Get(34396);
this.viewsListView.Size = new System.Drawing.Size(825, 155);
this.viewsListView.TabIndex = 0;
this.viewsListView.Text = Protection.StringTable.Get(34396);
this.viewsListView.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.Details;
this.viewsListView.ViewSettingsDetails.AllowColumnMoving = false;
this.viewsListView.ViewSettingsDetails.ColumnAutoSizeMode = Infragistics.Win.UltraWinListView.ColumnAutoSizeMode.AllItemsAndHeader;
this.viewsListView.ViewSettingsDetails.FullRowSelect = true;
this.viewsListView.ViewSettingsList.MultiColumn = false;
this.viewsListView.ItemDoubleClick += new Infragistics.Win.UltraWinListView.ItemDoubleClickEventHandler(this.viewsListView_ItemDoubleClick);
// 
// viewSettingsMenuStrip
// 
this.viewSettingsMenuStrip.BackColor = System.Drawing.SystemColors.Window;
this.viewSettingsMenuStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
this.viewSettingsMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
this.viewSettingsMenuStripLabel1,
this.viewSettingsMenuStripComboBox1,
this.viewSettingsMenuStripLabel2,
this.viewSettingsMenuStripComboBox2});
this.viewSettingsMenuStrip.Location = new System.Drawing.Point(0, 0);
this.viewSettingsMenuStrip.Name = Protection.StringTable.Get(22892);
this.viewSettingsMenuStrip.Padding = new System.Windows.Forms.Padding(5);
this.viewSettingsMenuStrip.Size = new System.Drawing.Size(841, 33);
this.viewSettingsMenuStrip.TabIndex = 29;
this.viewSettingsMenuStrip.Text = Protection.StringTable.Get(22892);
// 
// viewSettingsMenuStripLabel1
// 
this.viewSettingsMenuStripLabel1.Name = Protection.StringTable.Get(34430);
this.viewSettingsMenuStripLabel1.Size = new System.Drawing.Size(90, 20);
this.viewSettingsMenuStripLabel1.Text = Protection.StringTable.Get(34476);
// 
// viewSettingsMenuStripComboBox1
// 
this.viewSettingsMenuStripComboBox1.AutoSize = false;
this.viewSettingsMenuStripComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
this.viewSettingsMenuStripComboBox1.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
this.viewSettingsMenuStripComboBox1.Name = Protection.StringTable.Get(34516);
this.viewSettingsMenuStripComboBox1.Size = new System.Drawing.Size(140, 23);
this.viewSettingsMenuStripComboBox1.ToolTipText = Protection.StringTable.Get(34560);
this.viewSettingsMenuStripComboBox1.SelectedIndexChanged += new System.EventHandler(this.viewSettingsMenuStripComboBox1_SelectedIndexChanged);
// 
// viewSettingsMenuStripLabel2
// 
this.viewSettingsMenuStripLabel2.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
this.viewSettingsMenuStripLabel2.Name = Protection.StringTable.Get(23756);
this.viewSettingsMenuStripLabel2.Size = new System.Drawing.Size(91, 20);
this.viewSettingsMenuStripLabel2.Text = Protection.StringTable.Get(34644);
// 
// viewSettingsMenuStripComboBox2
// 
this.viewSettingsMenuStripComboBox2.AutoSize = false;
this.viewSettingsMenuStripComboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
this.viewSettingsMenuStripComboBox2.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
this.viewSettingsMenuStripComboBox2.Name = Protection.StringTable.Get(23822);
this.viewSettingsMenuStripComboBox2.Size = new System.Drawing.Size(200, 23);
this.viewSettingsMenuStripComboBox2.ToolTipText = Protection.StringTable.Get(34682);
this.viewSettingsMenuStripComboBox2.SelectedIndexChanged += new System.EventHandler(this.viewSettingsMenuStripComboBox2_SelectedIndexChanged);
// 
// saveToDiskButton
// 
this.saveToDiskButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
this.saveToDiskButton.Location = new System.Drawing.Point(210, 414);
this.saveToDiskButton.Name = Protection.StringTable.Get(34764);
this.saveToDiskButton.Size = new System.Drawing.Size(93, 23);
this.saveToDiskButton.TabIndex = 0;
this.saveToDiskButton.Text = Protection.StringTable.Get(34794);
this.saveToDiskButton.UseVisualStyleBackColor = true;
this.saveToDiskButton.Click += new System.EventHandler(this.saveToDiskButton_Click);
// 
// originCategoryControlsPanel
// 
this.originCategoryControlsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
| System.Windows.Forms.AnchorStyles.Left)));
this.originCategoryControlsPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
this.originCategoryControlsPanel.Controls.Add(this.originLevelsGrid);
this.originCategoryControlsPanel.Controls.Add(this.originLevelsPanelTitleLabel);
this.originCategoryControlsPanel.Location = new System.Drawing.Point(2, 36);
this.originCategoryControlsPanel.Name = Protection.StringTable.Get(34810);
this.originCategoryControlsPanel.Size = new System.Drawing.Size(255, 152);
this.originCategoryControlsPanel.TabIndex = 30;
// 
// originLevelsPanelTitleLabel
// 
this.originLevelsPanelTitleLabel.AutoSize = true;
this.originLevelsPanelTitleLabel.Font = new System.Drawing.Font(Protection.StringTable.Get(24066), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.originLevelsPanelTitleLabel.Location = new System.Drawing.Point(6, 6);
this.originLevelsPanelTitleLabel.Name = Protection.StringTable.Get(34832);
this.originLevelsPanelTitleLabel.Size = new System.Drawing.Size(44, 13);
this.originLevelsPanelTitleLabel.TabIndex = 0;
this.originLevelsPanelTitleLabel.Text = Protection.StringTable.Get(16486);
// 
// underlayCategoryControlsPanel
// 
this.underlayCategoryControlsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
| System.Windows.Forms.AnchorStyles.Left)));
this.underlayCategoryControlsPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
this.underlayCategoryControlsPanel.Controls.Add(this.underlayLevelsGrid);
this.underlayCategoryControlsPanel.Controls.Add(this.underlayLevelsPanelTitleLabel);
this.underlayCategoryControlsPanel.Location = new System.Drawing.Point(263, 36);
this.underlayCategoryControlsPanel.Name = Protection.StringTable.Get(34854);
this.underlayCategoryControlsPanel.Size = new System.Drawing.Size(255, 152);
this.underlayCategoryControlsPanel.TabIndex = 31;
// 
// underlayLevelsPanelTitleLabel
// 
this.underlayLevelsPanelTitleLabel.AutoSize = true;
this.underlayLevelsPanelTitleLabel.Font = new System.Drawing.Font(Protection.StringTable.Get(24066), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.underlayLevelsPanelTitleLabel.Location = new System.Drawing.Point(6, 6);
this.underlayLevelsPanelTitleLabel.Name = Protection.StringTable.Get(34890);
this.underlayLevelsPanelTitleLabel.Size = new System.Drawing.Size(96, 13);
this.underlayLevelsPanelTitleLabel.TabIndex = 0;
this.underlayLevelsPanelTitleLabel.Text = Protection.StringTable.Get(17210);
// 
// originViewsControlsPanel
// 
this.originViewsControlsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
| System.Windows.Forms.AnchorStyles.Left)));
this.originViewsControlsPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
this.originViewsControlsPanel.Controls.Add(this.originViewsGrid);
this.originViewsControlsPanel.Controls.Add(this.originViewsPanelTitleLabel);
this.originViewsControlsPanel.Location = new System.Drawing.Point(524, 36);
this.originViewsControlsPanel.Name = Protection.StringTable.Get(34926);
this.originViewsControlsPanel.Size = new System.Drawing.Size(311, 152);
this.originViewsControlsPanel.TabIndex = 32;
// 
// originViewsPanelTitleLabel
// 
this.originViewsPanelTitleLabel.AutoSize = true;
this.originViewsPanelTitleLabel.Font = new System.Drawing.Font(Protection.StringTable.Get(24066), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.originViewsPanelTitleLabel.Location = new System.Drawing.Point(6, 6);
this.originViewsPanelTitleLabel.Name = Protection.StringTable.Get(34948);
this.originViewsPanelTitleLabel.Size = new System.Drawing.Size(48, 13);
this.originViewsPanelTitleLabel.TabIndex = 0;
this.originViewsPanelTitleLabel.Text = Protection.StringTable.Get(34970);
// 
// viewsOffsetsControlsPanel
// 
this.viewsOffsetsControlsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
| System.Windows.Forms.AnchorStyles.Right)));
this.viewsOffsetsControlsPanel.Controls.Add(this.applyOffsetsButton);
this.viewsOffsetsControlsPanel.Controls.Add(this.originOffsetLabel);
this.viewsOffsetsControlsPanel.Controls.Add(this.underlayMEPComboBox);
this.viewsOffsetsControlsPanel.Controls.Add(this.originHeightTextBox);
this.viewsOffsetsControlsPanel.Controls.Add(this.originStructureComboBox);
this.viewsOffsetsControlsPanel.Controls.Add(this.underlayOffsetTextBox);
this.viewsOffsetsControlsPanel.Controls.Add(this.originArchitectureComboBox);
this.viewsOffsetsControlsPanel.Location = new System.Drawing.Point(7, 219);
this.viewsOffsetsControlsPanel.Name = Protection.StringTable.Get(34986);
this.viewsOffsetsControlsPanel.Size = new System.Drawing.Size(828, 28);
this.viewsOffsetsControlsPanel.TabIndex = 33;
// 
// PlanViewsControl
// 
this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
this.BackColor = System.Drawing.SystemColors.Window;
this.Controls.Add(this.viewsOffsetsControlsPanel);
this.Controls.Add(this.originViewsControlsPanel);
this.Controls.Add(this.viewsListView);
this.Controls.Add(this.underlayCategoryControlsPanel);
this.Controls.Add(this.originCategoryControlsPanel);
this.Controls.Add(this.viewSettingsMenuStrip);
this.Controls.Add(this.deleteButton);
this.Controls.Add(this.saveToDiskButton);
this.Controls.Add(this.newButton);
this.Controls.Add(this.dataLoadLabel);
this.Controls.Add(this.closeButton);
this.Name = Protection.StringTable.Get(35018);
this.Size = new System.Drawing.Size(841, 447);
this.Resize += new System.EventHandler(this.PlanViewsControl_Resize);
((System.ComponentModel.ISupportInitialize)(this.originLevelsGrid)).EndInit();
this.originLevelsContextMenuStrip.ResumeLayout(false);
((System.ComponentModel.ISupportInitialize)(this.underlayLevelsGrid)).EndInit();
this.underlayLevelsContextMenuStrip.ResumeLayout(false);
((System.ComponentModel.ISupportInitialize)(this.originViewsGrid)).EndInit();
this.originViewsContextMenuStrip.ResumeLayout(false);
((System.ComponentModel.ISupportInitialize)(this.viewsListView)).EndInit();
this.viewSettingsMenuStrip.ResumeLayout(false);
this.viewSettingsMenuStrip.PerformLayout();
this.originCategoryControlsPanel.ResumeLayout(false);
this.originCategoryControlsPanel.PerformLayout();
this.underlayCategoryControlsPanel.ResumeLayout(false);
this.underlayCategoryControlsPanel.PerformLayout();
this.originViewsControlsPanel.ResumeLayout(false);
this.originViewsControlsPanel.PerformLayout();
this.viewsOffsetsControlsPanel.ResumeLayout(false);
this.viewsOffsetsControlsPanel.PerformLayout();
this.ResumeLayout(false);
this.PerformLayout();

        }

        #endregion

private System.Windows.Forms.Label originOffsetLabel;
private System.Windows.Forms.TextBox originHeightTextBox;
private System.Windows.Forms.TextBox underlayOffsetTextBox;
private System.Windows.Forms.ComboBox originArchitectureComboBox;
private System.Windows.Forms.ComboBox originStructureComboBox;
private System.Windows.Forms.ComboBox underlayMEPComboBox;
private System.Windows.Forms.Button closeButton;
private Infragistics.Win.UltraWinGrid.UltraGrid originLevelsGrid;
private System.Windows.Forms.ContextMenuStrip originLevelsContextMenuStrip;
private System.Windows.Forms.ToolStripMenuItem originSelectAllMenuItem;
private System.Windows.Forms.ToolStripMenuItem originSelectAllFloorPlansMenuItem;
private System.Windows.Forms.ToolStripMenuItem originSelectAllMEPLevelsMenuItem;
private System.Windows.Forms.ToolStripMenuItem originSelectNoneMenuItem;
private System.Windows.Forms.ToolStripMenuItem originSelectNoneFloorPlansMenuItem;
private System.Windows.Forms.ToolStripMenuItem originSelectNoneMEPLevelsMenuItem;
private System.Windows.Forms.ToolTip toolTip;
private System.Windows.Forms.Button applyOffsetsButton;
private System.Windows.Forms.Button newButton;
private System.Windows.Forms.Button deleteButton;
private System.Windows.Forms.Label dataLoadLabel;
private Infragistics.Win.UltraWinGrid.UltraGrid underlayLevelsGrid;
private System.Windows.Forms.ContextMenuStrip underlayLevelsContextMenuStrip;
private System.Windows.Forms.ToolStripMenuItem underlaySelectAllMenuItem;
private System.Windows.Forms.ToolStripMenuItem underlaySelectAllFloorPlansMenuItem;
private System.Windows.Forms.ToolStripMenuItem underlaySelectAllMEPLevelsMenuItem;
private System.Windows.Forms.ToolStripMenuItem underlaySelectNoneMenuItem;
private System.Windows.Forms.ToolStripMenuItem underlaySelectNoneFloorPlansMenuItem;
private System.Windows.Forms.ToolStripMenuItem underlaySelectNoneMEPLevelsMenuItem;
private Infragistics.Win.UltraWinGrid.UltraGrid originViewsGrid;
private System.Windows.Forms.ContextMenuStrip originViewsContextMenuStrip;
private System.Windows.Forms.ToolStripMenuItem originViewsSelectAllMenuItem;
private System.Windows.Forms.ToolStripMenuItem originViewsSelectAllFloorPlansMenuItem;
private System.Windows.Forms.ToolStripMenuItem originViewsSelectAllMEPLevelsMenuItem;
private System.Windows.Forms.ToolStripMenuItem originViewsSelectNoneMenuItem;
private System.Windows.Forms.ToolStripMenuItem originViewsSelectNoneFloorPlansMenuItem;
private System.Windows.Forms.ToolStripMenuItem originViewsSelectNoneMEPLevelsMenuItem;
private Infragistics.Win.UltraWinListView.UltraListView viewsListView;
private System.Windows.Forms.ToolStrip viewSettingsMenuStrip;
private System.Windows.Forms.ToolStripLabel viewSettingsMenuStripLabel1;
private System.Windows.Forms.ToolStripComboBox viewSettingsMenuStripComboBox1;
private System.Windows.Forms.ToolStripLabel viewSettingsMenuStripLabel2;
private System.Windows.Forms.ToolStripComboBox viewSettingsMenuStripComboBox2;
private System.Windows.Forms.Button saveToDiskButton;
private System.Windows.Forms.Panel originCategoryControlsPanel;
private System.Windows.Forms.Label originLevelsPanelTitleLabel;
private System.Windows.Forms.Panel underlayCategoryControlsPanel;
private System.Windows.Forms.Label underlayLevelsPanelTitleLabel;
private System.Windows.Forms.Panel originViewsControlsPanel;
private System.Windows.Forms.Label originViewsPanelTitleLabel;
private System.Windows.Forms.Panel viewsOffsetsControlsPanel;
    }
}
