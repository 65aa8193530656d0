using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TELBEZO.CIM.SurveyTemplateManager.Forms
{
    public partial class FigurePrefixDatabaseReportForm : Form
    {
        /// <summary>
        /// Docked controls are added in reverse display order; the last one added sits topmost.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinDataSource.UltraDataBand ultraDataBand1 = new Infragistics.Win.UltraWinDataSource.UltraDataBand(StringResources.StringLookup.GetString(14192));
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn1 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn(StringResources.StringLookup.GetString(14208));
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn2 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn(StringResources.StringLookup.GetString(14228));
            Infragistics.Win.UltraWinDataSource.UltraDataBand ultraDataBand2 = new Infragistics.Win.UltraWinDataSource.UltraDataBand(StringResources.StringLookup.GetString(14248));
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn3 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn(StringResources.StringLookup.GetString(14264));
            Infragistics.Win.UltraWinDataSource.UltraDataBand ultraDataBand3 = new Infragistics.Win.UltraWinDataSource.UltraDataBand(StringResources.StringLookup.GetString(14276));
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn4 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn(StringResources.StringLookup.GetString(14292));
            Infragistics.Win.UltraWinDataSource.UltraDataBand ultraDataBand4 = new Infragistics.Win.UltraWinDataSource.UltraDataBand(StringResources.StringLookup.GetString(14310));
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn5 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn(StringResources.StringLookup.GetString(14326));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance49 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance50 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance51 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance52 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(FigurePrefixDatabaseReportForm));
            this.KeyDataSource = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
            this.MainGroup = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.MainPanel = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.MainGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.EditorContainer = new Infragistics.Win.UltraWinEditors.UltraControlContainerEditor(this.components);
            this.GridLayout = new Infragistics.Win.Misc.UltraGridBagLayoutManager(this.components);
            this.ModifiedGroup = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ModifiedPanel = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.ModifiedGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.FourthButton = new System.Windows.Forms.Button();
            this.ThirdButton = new System.Windows.Forms.Button();
            this.SecondButton = new System.Windows.Forms.Button();
            this.FirstButton = new System.Windows.Forms.Button();
            this.HeaderGroup = new Infragistics.Win.Misc.UltraGroupBox();
            this.InfoPanel = new System.Windows.Forms.Panel();
            this.StatusLabel1 = new System.Windows.Forms.Label();
            this.StatusLabel2 = new System.Windows.Forms.Label();
            this.StatusLabel3 = new System.Windows.Forms.Label();
            this.FifthButton = new System.Windows.Forms.Button();
            this.SixthButton = new System.Windows.Forms.Button();
            this.SeventhButton = new System.Windows.Forms.Button();
            this.DeletedGroup = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.DeletedPanel = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.DeletedGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.UnchangedGroup = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.UnchangedPanel = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.UnchangedGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.FooterPanel = new Infragistics.Win.Misc.UltraPanel();
            this.NewGroup = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.NewPanel = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.NewGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.DropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.FirstSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.SecondSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.ToolMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.ThirdSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.ToolMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.OptionalMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FourthSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.ToolMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
            this.FifthSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.ToolButton1 = new System.Windows.Forms.ToolStripButton();
            this.ToolButton2 = new System.Windows.Forms.ToolStripButton();
            this.ToolButton3 = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            ((System.ComponentModel.ISupportInitialize)(this.KeyDataSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MainGroup)).BeginInit();
            this.MainGroup.SuspendLayout();
            this.MainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MainGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EditorContainer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ModifiedGroup)).BeginInit();
            this.ModifiedGroup.SuspendLayout();
            this.ModifiedPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ModifiedGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderGroup)).BeginInit();
            this.HeaderGroup.SuspendLayout();
            this.InfoPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DeletedGroup)).BeginInit();
            this.DeletedGroup.SuspendLayout();
            this.DeletedPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DeletedGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UnchangedGroup)).BeginInit();
            this.UnchangedGroup.SuspendLayout();
            this.UnchangedPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UnchangedGrid)).BeginInit();
            this.FooterPanel.ClientArea.SuspendLayout();
            this.FooterPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NewGroup)).BeginInit();
            this.NewGroup.SuspendLayout();
            this.NewPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NewGrid)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraDataBand1
            // 
            ultraDataBand1.Columns.AddRange(new object[] {
            ultraDataColumn1,
            ultraDataColumn2});
            // 
            // ultraDataBand2
            // 
            ultraDataBand2.Columns.AddRange(new object[] {
            ultraDataColumn3});
            // 
            // ultraDataBand3
            // 
            ultraDataBand3.Columns.AddRange(new object[] {
            ultraDataColumn4});
            // 
            // ultraDataBand4
            // 
            ultraDataBand4.Columns.AddRange(new object[] {
            ultraDataColumn5});
            // 
            // KeyDataSource
            // 
            this.KeyDataSource.Band.ChildBands.AddRange(new object[] {
            ultraDataBand1,
            ultraDataBand2,
            ultraDataBand3,
            ultraDataBand4});
            // 
            // MainGroup
            // 
            this.MainGroup.Controls.Add(this.MainPanel);
            this.MainGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.MainGroup.Expanded = false;
            this.MainGroup.ExpandedSize = new System.Drawing.Size(570, 222);
            this.MainGroup.Location = new System.Drawing.Point(0, 0);
            this.MainGroup.Name = StringResources.StringLookup.GetString(14348);
            this.MainGroup.Size = new System.Drawing.Size(570, 24);
            this.MainGroup.TabIndex = 0;
            this.MainGroup.Text = StringResources.StringLookup.GetString(14414);
            this.MainGroup.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // MainPanel
            // 
            this.MainPanel.Controls.Add(this.MainGrid);
            this.MainPanel.Location = new System.Drawing.Point(-10000, -10000);
            this.MainPanel.Name = StringResources.StringLookup.GetString(14436);
            this.MainPanel.Size = new System.Drawing.Size(895, 198);
            this.MainPanel.TabIndex = 0;
            this.MainPanel.Visible = false;
            // 
            // MainGrid
            // 
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.MainGrid.DisplayLayout.Appearance = appearance1;
            this.MainGrid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.MainGrid.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.BorderColor = System.Drawing.SystemColors.Window;
            this.MainGrid.DisplayLayout.GroupByBox.Appearance = appearance2;
            appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
            this.MainGrid.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
            this.MainGrid.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.MainGrid.DisplayLayout.GroupByBox.Hidden = true;
            appearance4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance4.BackColor2 = System.Drawing.SystemColors.Control;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            this.MainGrid.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
            this.MainGrid.DisplayLayout.MaxColScrollRegions = 1;
            this.MainGrid.DisplayLayout.MaxRowScrollRegions = 1;
            this.MainGrid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.MainGrid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance5.BackColor = System.Drawing.SystemColors.Window;
            this.MainGrid.DisplayLayout.Override.CardAreaAppearance = appearance5;
            appearance6.BorderColor = System.Drawing.Color.Silver;
            appearance6.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.MainGrid.DisplayLayout.Override.CellAppearance = appearance6;
            this.MainGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.MainGrid.DisplayLayout.Override.CellPadding = 0;
            appearance7.BackColor = System.Drawing.SystemColors.Control;
            appearance7.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance7.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance7.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance7.BorderColor = System.Drawing.SystemColors.Window;
            this.MainGrid.DisplayLayout.Override.GroupByRowAppearance = appearance7;
            appearance8.TextHAlignAsString = StringResources.StringLookup.GetString(14498);
            this.MainGrid.DisplayLayout.Override.HeaderAppearance = appearance8;
            this.MainGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.MainGrid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.XPThemed;
            appearance9.BackColor = System.Drawing.SystemColors.Window;
            appearance9.BorderColor = System.Drawing.Color.Silver;
            this.MainGrid.DisplayLayout.Override.RowAppearance = appearance9;
            this.MainGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.MainGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            appearance10.BackColor = System.Drawing.SystemColors.ControlLight;
            this.MainGrid.DisplayLayout.Override.TemplateAddRowAppearance = appearance10;
            this.MainGrid.DisplayLayout.Override.WrapHeaderText = Infragistics.Win.DefaultableBoolean.True;
            this.MainGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.MainGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.MainGrid.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.MainGrid.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.MainGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainGrid.Location = new System.Drawing.Point(0, 0);
            this.MainGrid.Name = StringResources.StringLookup.GetString(17042);
            this.MainGrid.Size = new System.Drawing.Size(895, 198);
            this.MainGrid.TabIndex = 2;
            this.MainGrid.Text = StringResources.StringLookup.GetString(14548);
            this.MainGrid.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.HandleAfterSelectChange);
            this.MainGrid.ClickCell += new Infragistics.Win.UltraWinGrid.ClickCellEventHandler(this.ClearSelectionOnCellClick);
            // 
            // EditorContainer
            // 
            this.EditorContainer.ContainingControl = this;
            this.EditorContainer.Name = StringResources.StringLookup.GetString(14604);
            // 
            // ModifiedGroup
            // 
            this.ModifiedGroup.Controls.Add(this.ModifiedPanel);
            this.ModifiedGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.ModifiedGroup.Expanded = false;
            this.ModifiedGroup.ExpandedSize = new System.Drawing.Size(570, 281);
            this.ModifiedGroup.Location = new System.Drawing.Point(0, 24);
            this.ModifiedGroup.Name = StringResources.StringLookup.GetString(14664);
            this.ModifiedGroup.Size = new System.Drawing.Size(570, 24);
            this.ModifiedGroup.TabIndex = 1;
            this.ModifiedGroup.Text = StringResources.StringLookup.GetString(14738);
            this.ModifiedGroup.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // ModifiedPanel
            // 
            this.ModifiedPanel.Controls.Add(this.ModifiedGrid);
            this.ModifiedPanel.Location = new System.Drawing.Point(-10000, -10000);
            this.ModifiedPanel.Name = StringResources.StringLookup.GetString(14766);
            this.ModifiedPanel.Size = new System.Drawing.Size(878, 257);
            this.ModifiedPanel.TabIndex = 0;
            this.ModifiedPanel.Visible = false;
            // 
            // ModifiedGrid
            // 
            appearance11.BackColor = System.Drawing.SystemColors.Window;
            appearance11.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ModifiedGrid.DisplayLayout.Appearance = appearance11;
            this.ModifiedGrid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ModifiedGrid.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance12.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance12.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance12.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance12.BorderColor = System.Drawing.SystemColors.Window;
            this.ModifiedGrid.DisplayLayout.GroupByBox.Appearance = appearance12;
            appearance13.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ModifiedGrid.DisplayLayout.GroupByBox.BandLabelAppearance = appearance13;
            this.ModifiedGrid.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ModifiedGrid.DisplayLayout.GroupByBox.Hidden = true;
            appearance14.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance14.BackColor2 = System.Drawing.SystemColors.Control;
            appearance14.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance14.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ModifiedGrid.DisplayLayout.GroupByBox.PromptAppearance = appearance14;
            this.ModifiedGrid.DisplayLayout.MaxColScrollRegions = 1;
            this.ModifiedGrid.DisplayLayout.MaxRowScrollRegions = 1;
            this.ModifiedGrid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ModifiedGrid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance15.BackColor = System.Drawing.SystemColors.Window;
            this.ModifiedGrid.DisplayLayout.Override.CardAreaAppearance = appearance15;
            appearance16.BorderColor = System.Drawing.Color.Silver;
            appearance16.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ModifiedGrid.DisplayLayout.Override.CellAppearance = appearance16;
            this.ModifiedGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.ModifiedGrid.DisplayLayout.Override.CellPadding = 0;
            appearance17.BackColor = System.Drawing.SystemColors.Control;
            appearance17.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance17.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance17.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance17.BorderColor = System.Drawing.SystemColors.Window;
            this.ModifiedGrid.DisplayLayout.Override.GroupByRowAppearance = appearance17;
            appearance18.TextHAlignAsString = StringResources.StringLookup.GetString(14498);
            this.ModifiedGrid.DisplayLayout.Override.HeaderAppearance = appearance18;
            this.ModifiedGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ModifiedGrid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.XPThemed;
            appearance19.BackColor = System.Drawing.SystemColors.Window;
            appearance19.BorderColor = System.Drawing.Color.Silver;
            this.ModifiedGrid.DisplayLayout.Override.RowAppearance = appearance19;
            this.ModifiedGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.ModifiedGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            appearance20.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ModifiedGrid.DisplayLayout.Override.TemplateAddRowAppearance = appearance20;
            this.ModifiedGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ModifiedGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ModifiedGrid.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.ModifiedGrid.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.ModifiedGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ModifiedGrid.Location = new System.Drawing.Point(0, 0);
            this.ModifiedGrid.Name = StringResources.StringLookup.GetString(14828);
            this.ModifiedGrid.Size = new System.Drawing.Size(878, 257);
            this.ModifiedGrid.TabIndex = 2;
            this.ModifiedGrid.Text = StringResources.StringLookup.GetString(14874);
            this.ModifiedGrid.ClickCell += new Infragistics.Win.UltraWinGrid.ClickCellEventHandler(this.ClearSelectionExcludingPrefixGrid);
            // 
            // FourthButton
            // 
            this.FourthButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.FourthButton.Location = new System.Drawing.Point(246, 20);
            this.FourthButton.Name = StringResources.StringLookup.GetString(14898);
            this.FourthButton.Size = new System.Drawing.Size(75, 23);
            this.FourthButton.TabIndex = 2;
            this.FourthButton.Text = StringResources.StringLookup.GetString(14922);
            this.FourthButton.UseVisualStyleBackColor = true;
            this.FourthButton.Click += new System.EventHandler(this.OnSaveClicked);
            // 
            // ThirdButton
            // 
            this.ThirdButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ThirdButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ThirdButton.Location = new System.Drawing.Point(327, 20);
            this.ThirdButton.Name = StringResources.StringLookup.GetString(9880);
            this.ThirdButton.Size = new System.Drawing.Size(75, 23);
            this.ThirdButton.TabIndex = 3;
            this.ThirdButton.Text = StringResources.StringLookup.GetString(9902);
            this.ThirdButton.UseVisualStyleBackColor = true;
            this.ThirdButton.Click += new System.EventHandler(this.OnExitClicked);
            // 
            // SecondButton
            // 
            this.SecondButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.SecondButton.Location = new System.Drawing.Point(408, 20);
            this.SecondButton.Name = StringResources.StringLookup.GetString(14930);
            this.SecondButton.Size = new System.Drawing.Size(75, 23);
            this.SecondButton.TabIndex = 4;
            this.SecondButton.Text = StringResources.StringLookup.GetString(14064);
            this.SecondButton.UseVisualStyleBackColor = true;
            this.SecondButton.Click += new System.EventHandler(this.HandleImportDescriptionKeyClick);
            // 
            // FirstButton
            // 
            this.FirstButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.FirstButton.Location = new System.Drawing.Point(489, 20);
            this.FirstButton.Name = StringResources.StringLookup.GetString(14948);
            this.FirstButton.Size = new System.Drawing.Size(75, 23);
            this.FirstButton.TabIndex = 5;
            this.FirstButton.Text = StringResources.StringLookup.GetString(14970);
            this.FirstButton.UseVisualStyleBackColor = true;
            this.FirstButton.Click += new System.EventHandler(this.HandleModifyDescriptionKeyClick);
            // 
            // HeaderGroup
            // 
            this.HeaderGroup.Controls.Add(this.InfoPanel);
            this.HeaderGroup.Controls.Add(this.FirstButton);
            this.HeaderGroup.Controls.Add(this.FourthButton);
            this.HeaderGroup.Controls.Add(this.ThirdButton);
            this.HeaderGroup.Controls.Add(this.SecondButton);
            this.HeaderGroup.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.HeaderGroup.Location = new System.Drawing.Point(0, 421);
            this.HeaderGroup.Name = StringResources.StringLookup.GetString(14986);
            this.HeaderGroup.Size = new System.Drawing.Size(570, 49);
            this.HeaderGroup.TabIndex = 6;
            // 
            // InfoPanel
            // 
            this.InfoPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.InfoPanel.Controls.Add(this.StatusLabel1);
            this.InfoPanel.Controls.Add(this.StatusLabel2);
            this.InfoPanel.Controls.Add(this.StatusLabel3);
            this.InfoPanel.Controls.Add(this.FifthButton);
            this.InfoPanel.Controls.Add(this.SixthButton);
            this.InfoPanel.Controls.Add(this.SeventhButton);
            this.InfoPanel.Location = new System.Drawing.Point(6, 4);
            this.InfoPanel.MaximumSize = new System.Drawing.Size(240, 45);
            this.InfoPanel.MinimumSize = new System.Drawing.Size(240, 45);
            this.InfoPanel.Name = StringResources.StringLookup.GetString(15018);
            this.InfoPanel.Size = new System.Drawing.Size(240, 45);
            this.InfoPanel.TabIndex = 17;
            // 
            // StatusLabel1
            // 
            this.StatusLabel1.AutoSize = true;
            this.StatusLabel1.ForeColor = System.Drawing.Color.Blue;
            this.StatusLabel1.Location = new System.Drawing.Point(38, 30);
            this.StatusLabel1.Name = StringResources.StringLookup.GetString(15034);
            this.StatusLabel1.Size = new System.Drawing.Size(174, 13);
            this.StatusLabel1.TabIndex = 17;
            this.StatusLabel1.Text = StringResources.StringLookup.GetString(15078);
            // 
            // StatusLabel2
            // 
            this.StatusLabel2.AutoSize = true;
            this.StatusLabel2.ForeColor = System.Drawing.Color.Red;
            this.StatusLabel2.Location = new System.Drawing.Point(38, 17);
            this.StatusLabel2.Name = StringResources.StringLookup.GetString(15154);
            this.StatusLabel2.Size = new System.Drawing.Size(29, 13);
            this.StatusLabel2.TabIndex = 16;
            this.StatusLabel2.Text = StringResources.StringLookup.GetString(7184);
            // 
            // StatusLabel3
            // 
            this.StatusLabel3.AutoSize = true;
            this.StatusLabel3.ForeColor = System.Drawing.Color.Green;
            this.StatusLabel3.Location = new System.Drawing.Point(38, 4);
            this.StatusLabel3.Name = StringResources.StringLookup.GetString(15170);
            this.StatusLabel3.Size = new System.Drawing.Size(48, 13);
            this.StatusLabel3.TabIndex = 15;
            this.StatusLabel3.Text = StringResources.StringLookup.GetString(15186);
            // 
            // FifthButton
            // 
            this.FifthButton.BackColor = System.Drawing.Color.Blue;
            this.FifthButton.Enabled = false;
            this.FifthButton.Location = new System.Drawing.Point(3, 29);
            this.FifthButton.Name = StringResources.StringLookup.GetString(15204);
            this.FifthButton.Size = new System.Drawing.Size(35, 14);
            this.FifthButton.TabIndex = 14;
            this.FifthButton.TabStop = false;
            this.FifthButton.UseVisualStyleBackColor = false;
            // 
            // SixthButton
            // 
            this.SixthButton.BackColor = System.Drawing.Color.Green;
            this.SixthButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.SixthButton.Enabled = false;
            this.SixthButton.Location = new System.Drawing.Point(3, 3);
            this.SixthButton.Name = StringResources.StringLookup.GetString(15222);
            this.SixthButton.Size = new System.Drawing.Size(35, 14);
            this.SixthButton.TabIndex = 12;
            this.SixthButton.TabStop = false;
            this.SixthButton.UseVisualStyleBackColor = false;
            // 
            // SeventhButton
            // 
            this.SeventhButton.BackColor = System.Drawing.Color.Red;
            this.SeventhButton.Enabled = false;
            this.SeventhButton.Location = new System.Drawing.Point(3, 15);
            this.SeventhButton.Name = StringResources.StringLookup.GetString(15240);
            this.SeventhButton.Size = new System.Drawing.Size(35, 14);
            this.SeventhButton.TabIndex = 13;
            this.SeventhButton.TabStop = false;
            this.SeventhButton.UseVisualStyleBackColor = false;
            // 
            // DeletedGroup
            // 
            this.DeletedGroup.Controls.Add(this.DeletedPanel);
            this.DeletedGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.DeletedGroup.Expanded = false;
            this.DeletedGroup.ExpandedSize = new System.Drawing.Size(570, 236);
            this.DeletedGroup.Location = new System.Drawing.Point(0, 72);
            this.DeletedGroup.Name = StringResources.StringLookup.GetString(15258);
            this.DeletedGroup.Size = new System.Drawing.Size(570, 24);
            this.DeletedGroup.TabIndex = 8;
            this.DeletedGroup.Text = StringResources.StringLookup.GetString(17078);
            this.DeletedGroup.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // DeletedPanel
            // 
            this.DeletedPanel.Controls.Add(this.DeletedGrid);
            this.DeletedPanel.Location = new System.Drawing.Point(-10000, -10000);
            this.DeletedPanel.Name = StringResources.StringLookup.GetString(15362);
            this.DeletedPanel.Size = new System.Drawing.Size(931, 0);
            this.DeletedPanel.TabIndex = 0;
            this.DeletedPanel.Visible = false;
            // 
            // DeletedGrid
            // 
            appearance21.BackColor = System.Drawing.SystemColors.Window;
            appearance21.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.DeletedGrid.DisplayLayout.Appearance = appearance21;
            this.DeletedGrid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.DeletedGrid.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance22.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance22.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance22.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance22.BorderColor = System.Drawing.SystemColors.Window;
            this.DeletedGrid.DisplayLayout.GroupByBox.Appearance = appearance22;
            appearance23.ForeColor = System.Drawing.SystemColors.GrayText;
            this.DeletedGrid.DisplayLayout.GroupByBox.BandLabelAppearance = appearance23;
            this.DeletedGrid.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.DeletedGrid.DisplayLayout.GroupByBox.Hidden = true;
            appearance24.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance24.BackColor2 = System.Drawing.SystemColors.Control;
            appearance24.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance24.ForeColor = System.Drawing.SystemColors.GrayText;
            this.DeletedGrid.DisplayLayout.GroupByBox.PromptAppearance = appearance24;
            this.DeletedGrid.DisplayLayout.MaxColScrollRegions = 1;
            this.DeletedGrid.DisplayLayout.MaxRowScrollRegions = 1;
            this.DeletedGrid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.DeletedGrid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance25.BackColor = System.Drawing.SystemColors.Window;
            this.DeletedGrid.DisplayLayout.Override.CardAreaAppearance = appearance25;
            appearance26.BorderColor = System.Drawing.Color.Silver;
            appearance26.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.DeletedGrid.DisplayLayout.Override.CellAppearance = appearance26;
            this.DeletedGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.DeletedGrid.DisplayLayout.Override.CellPadding = 0;
            appearance27.BackColor = System.Drawing.SystemColors.Control;
            appearance27.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance27.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance27.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance27.BorderColor = System.Drawing.SystemColors.Window;
            this.DeletedGrid.DisplayLayout.Override.GroupByRowAppearance = appearance27;
            appearance28.TextHAlignAsString = StringResources.StringLookup.GetString(14498);
            this.DeletedGrid.DisplayLayout.Override.HeaderAppearance = appearance28;
            this.DeletedGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.DeletedGrid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.XPThemed;
            appearance29.BackColor = System.Drawing.SystemColors.Window;
            appearance29.BorderColor = System.Drawing.Color.Silver;
            this.DeletedGrid.DisplayLayout.Override.RowAppearance = appearance29;
            this.DeletedGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.DeletedGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            appearance30.BackColor = System.Drawing.SystemColors.ControlLight;
            this.DeletedGrid.DisplayLayout.Override.TemplateAddRowAppearance = appearance30;
            this.DeletedGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.DeletedGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.DeletedGrid.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.DeletedGrid.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.DeletedGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DeletedGrid.Location = new System.Drawing.Point(0, 0);
            this.DeletedGrid.Name = StringResources.StringLookup.GetString(15424);
            this.DeletedGrid.Size = new System.Drawing.Size(931, 0);
            this.DeletedGrid.TabIndex = 3;
            this.DeletedGrid.Text = StringResources.StringLookup.GetString(14874);
            this.DeletedGrid.ClickCell += new Infragistics.Win.UltraWinGrid.ClickCellEventHandler(this.ClearSelectionExcludingCharacterGrid);
            // 
            // UnchangedGroup
            // 
            this.UnchangedGroup.Controls.Add(this.UnchangedPanel);
            this.UnchangedGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.UnchangedGroup.Expanded = false;
            this.UnchangedGroup.ExpandedSize = new System.Drawing.Size(570, 301);
            this.UnchangedGroup.Location = new System.Drawing.Point(0, 48);
            this.UnchangedGroup.Name = StringResources.StringLookup.GetString(15470);
            this.UnchangedGroup.Size = new System.Drawing.Size(570, 24);
            this.UnchangedGroup.TabIndex = 9;
            this.UnchangedGroup.Text = StringResources.StringLookup.GetString(15548);
            this.UnchangedGroup.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // UnchangedPanel
            // 
            this.UnchangedPanel.Controls.Add(this.UnchangedGrid);
            this.UnchangedPanel.Location = new System.Drawing.Point(-10000, -10000);
            this.UnchangedPanel.Name = StringResources.StringLookup.GetString(15582);
            this.UnchangedPanel.Size = new System.Drawing.Size(895, 277);
            this.UnchangedPanel.TabIndex = 0;
            this.UnchangedPanel.Visible = false;
            // 
            // UnchangedGrid
            // 
            appearance31.BackColor = System.Drawing.SystemColors.Window;
            appearance31.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.UnchangedGrid.DisplayLayout.Appearance = appearance31;
            this.UnchangedGrid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.UnchangedGrid.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance32.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance32.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance32.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance32.BorderColor = System.Drawing.SystemColors.Window;
            this.UnchangedGrid.DisplayLayout.GroupByBox.Appearance = appearance32;
            appearance33.ForeColor = System.Drawing.SystemColors.GrayText;
            this.UnchangedGrid.DisplayLayout.GroupByBox.BandLabelAppearance = appearance33;
            this.UnchangedGrid.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.UnchangedGrid.DisplayLayout.GroupByBox.Hidden = true;
            appearance34.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance34.BackColor2 = System.Drawing.SystemColors.Control;
            appearance34.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance34.ForeColor = System.Drawing.SystemColors.GrayText;
            this.UnchangedGrid.DisplayLayout.GroupByBox.PromptAppearance = appearance34;
            this.UnchangedGrid.DisplayLayout.MaxColScrollRegions = 1;
            this.UnchangedGrid.DisplayLayout.MaxRowScrollRegions = 1;
            appearance35.BackColor = System.Drawing.SystemColors.Window;
            appearance35.ForeColor = System.Drawing.SystemColors.ControlText;
            this.UnchangedGrid.DisplayLayout.Override.ActiveCellAppearance = appearance35;
            this.UnchangedGrid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.UnchangedGrid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance36.BackColor = System.Drawing.SystemColors.Window;
            this.UnchangedGrid.DisplayLayout.Override.CardAreaAppearance = appearance36;
            appearance37.BorderColor = System.Drawing.Color.Silver;
            appearance37.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.UnchangedGrid.DisplayLayout.Override.CellAppearance = appearance37;
            this.UnchangedGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.UnchangedGrid.DisplayLayout.Override.CellPadding = 0;
            appearance38.BackColor = System.Drawing.SystemColors.Control;
            appearance38.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance38.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance38.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance38.BorderColor = System.Drawing.SystemColors.Window;
            this.UnchangedGrid.DisplayLayout.Override.GroupByRowAppearance = appearance38;
            appearance39.TextHAlignAsString = StringResources.StringLookup.GetString(14498);
            this.UnchangedGrid.DisplayLayout.Override.HeaderAppearance = appearance39;
            this.UnchangedGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.UnchangedGrid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.XPThemed;
            appearance40.BackColor = System.Drawing.SystemColors.Window;
            appearance40.BorderColor = System.Drawing.Color.Silver;
            this.UnchangedGrid.DisplayLayout.Override.RowAppearance = appearance40;
            this.UnchangedGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.UnchangedGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            appearance41.BackColor = System.Drawing.SystemColors.ControlLight;
            this.UnchangedGrid.DisplayLayout.Override.TemplateAddRowAppearance = appearance41;
            this.UnchangedGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.UnchangedGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.UnchangedGrid.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.UnchangedGrid.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.UnchangedGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.UnchangedGrid.Location = new System.Drawing.Point(0, 0);
            this.UnchangedGrid.Name = StringResources.StringLookup.GetString(15644);
            this.UnchangedGrid.Size = new System.Drawing.Size(895, 277);
            this.UnchangedGrid.TabIndex = 4;
            this.UnchangedGrid.Text = StringResources.StringLookup.GetString(14874);
            this.UnchangedGrid.ClickCell += new Infragistics.Win.UltraWinGrid.ClickCellEventHandler(this.ClearSelectionExcludingDatabaseGrid);
            // 
            // FooterPanel
            // 
            this.FooterPanel.AutoScroll = true;
            // 
            // FooterPanel.ClientArea
            // 
            this.FooterPanel.ClientArea.Controls.Add(this.NewGroup);
            this.FooterPanel.ClientArea.Controls.Add(this.DeletedGroup);
            this.FooterPanel.ClientArea.Controls.Add(this.UnchangedGroup);
            this.FooterPanel.ClientArea.Controls.Add(this.ModifiedGroup);
            this.FooterPanel.ClientArea.Controls.Add(this.MainGroup);
            this.FooterPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FooterPanel.Location = new System.Drawing.Point(0, 43);
            this.FooterPanel.Name = StringResources.StringLookup.GetString(15694);
            this.FooterPanel.Size = new System.Drawing.Size(570, 378);
            this.FooterPanel.TabIndex = 10;
            // 
            // NewGroup
            // 
            this.NewGroup.Controls.Add(this.NewPanel);
            this.NewGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.NewGroup.Expanded = false;
            this.NewGroup.ExpandedSize = new System.Drawing.Size(570, 231);
            this.NewGroup.Location = new System.Drawing.Point(0, 96);
            this.NewGroup.Name = StringResources.StringLookup.GetString(15720);
            this.NewGroup.Size = new System.Drawing.Size(570, 24);
            this.NewGroup.TabIndex = 10;
            this.NewGroup.Text = StringResources.StringLookup.GetString(15798);
            this.NewGroup.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // NewPanel
            // 
            this.NewPanel.Controls.Add(this.NewGrid);
            this.NewPanel.Location = new System.Drawing.Point(-10000, -10000);
            this.NewPanel.Name = StringResources.StringLookup.GetString(15832);
            this.NewPanel.Size = new System.Drawing.Size(895, 207);
            this.NewPanel.TabIndex = 0;
            this.NewPanel.Visible = false;
            // 
            // NewGrid
            // 
            appearance42.BackColor = System.Drawing.SystemColors.Window;
            appearance42.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.NewGrid.DisplayLayout.Appearance = appearance42;
            this.NewGrid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.NewGrid.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance43.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance43.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance43.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance43.BorderColor = System.Drawing.SystemColors.Window;
            this.NewGrid.DisplayLayout.GroupByBox.Appearance = appearance43;
            appearance44.ForeColor = System.Drawing.SystemColors.GrayText;
            this.NewGrid.DisplayLayout.GroupByBox.BandLabelAppearance = appearance44;
            this.NewGrid.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance45.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance45.BackColor2 = System.Drawing.SystemColors.Control;
            appearance45.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance45.ForeColor = System.Drawing.SystemColors.GrayText;
            this.NewGrid.DisplayLayout.GroupByBox.PromptAppearance = appearance45;
            this.NewGrid.DisplayLayout.MaxColScrollRegions = 1;
            this.NewGrid.DisplayLayout.MaxRowScrollRegions = 1;
            appearance46.BackColor = System.Drawing.SystemColors.Window;
            appearance46.ForeColor = System.Drawing.SystemColors.ControlText;
            this.NewGrid.DisplayLayout.Override.ActiveCellAppearance = appearance46;
            this.NewGrid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.NewGrid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance47.BackColor = System.Drawing.SystemColors.Window;
            this.NewGrid.DisplayLayout.Override.CardAreaAppearance = appearance47;
            appearance48.BorderColor = System.Drawing.Color.Silver;
            appearance48.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.NewGrid.DisplayLayout.Override.CellAppearance = appearance48;
            this.NewGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.NewGrid.DisplayLayout.Override.CellPadding = 0;
            appearance49.BackColor = System.Drawing.SystemColors.Control;
            appearance49.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance49.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance49.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance49.BorderColor = System.Drawing.SystemColors.Window;
            this.NewGrid.DisplayLayout.Override.GroupByRowAppearance = appearance49;
            appearance50.TextHAlignAsString = StringResources.StringLookup.GetString(14498);
            this.NewGrid.DisplayLayout.Override.HeaderAppearance = appearance50;
            this.NewGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.NewGrid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.XPThemed;
            appearance51.BackColor = System.Drawing.SystemColors.Window;
            appearance51.BorderColor = System.Drawing.Color.Silver;
            this.NewGrid.DisplayLayout.Override.RowAppearance = appearance51;
            this.NewGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.NewGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            appearance52.BackColor = System.Drawing.SystemColors.ControlLight;
            this.NewGrid.DisplayLayout.Override.TemplateAddRowAppearance = appearance52;
            this.NewGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.NewGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.NewGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NewGrid.Location = new System.Drawing.Point(0, 0);
            this.NewGrid.Name = StringResources.StringLookup.GetString(15894);
            this.NewGrid.Size = new System.Drawing.Size(895, 207);
            this.NewGrid.TabIndex = 0;
            this.NewGrid.Text = StringResources.StringLookup.GetString(15894);
            this.NewGrid.ClickCell += new Infragistics.Win.UltraWinGrid.ClickCellEventHandler(this.ClearSelectionExcludingDetailGrid);
            // 
            // DropDownButton
            // 
            this.DropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.DropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FirstSeparator,
            this.SecondSeparator,
            this.ToolMenuItem1,
            this.ThirdSeparator,
            this.ToolMenuItem2,
            this.ToolMenuItem3,
            this.ToolMenuItem4,
            this.ToolMenuItem5,
            this.ToolMenuItem6,
            this.OptionalMenuItem,
            this.FourthSeparator,
            this.ToolMenuItem7});
            this.DropDownButton.Image = ((System.Drawing.Image)(componentResourceManager.GetObject(StringResources.StringLookup.GetString(7544))));
            this.DropDownButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.DropDownButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.DropDownButton.Name = StringResources.StringLookup.GetString(7578);
            this.DropDownButton.Padding = new System.Windows.Forms.Padding(2);
            this.DropDownButton.Size = new System.Drawing.Size(49, 40);
            // 
            // FirstSeparator
            // 
            this.FirstSeparator.Name = StringResources.StringLookup.GetString(7600);
            this.FirstSeparator.Size = new System.Drawing.Size(155, 6);
            // 
            // SecondSeparator
            // 
            this.SecondSeparator.Name = StringResources.StringLookup.GetString(7642);
            this.SecondSeparator.Size = new System.Drawing.Size(155, 6);
            // 
            // ToolMenuItem1
            // 
            this.ToolMenuItem1.Image = ((System.Drawing.Image)(componentResourceManager.GetObject(StringResources.StringLookup.GetString(7684))));
            this.ToolMenuItem1.Name = StringResources.StringLookup.GetString(7722);
            this.ToolMenuItem1.Size = new System.Drawing.Size(158, 22);
            this.ToolMenuItem1.Text = StringResources.StringLookup.GetString(7748);
            this.ToolMenuItem1.ToolTipText = StringResources.StringLookup.GetString(7766);
            this.ToolMenuItem1.Click += new System.EventHandler(this.HandleOptionsMenuClick);
            // 
            // ThirdSeparator
            // 
            this.ThirdSeparator.Name = StringResources.StringLookup.GetString(7874);
            this.ThirdSeparator.Size = new System.Drawing.Size(155, 6);
            // 
            // ToolMenuItem2
            // 
            this.ToolMenuItem2.Image = ((System.Drawing.Image)(componentResourceManager.GetObject(StringResources.StringLookup.GetString(7914))));
            this.ToolMenuItem2.Name = StringResources.StringLookup.GetString(7946);
            this.ToolMenuItem2.Size = new System.Drawing.Size(158, 22);
            this.ToolMenuItem2.Text = StringResources.StringLookup.GetString(7966);
            this.ToolMenuItem2.ToolTipText = StringResources.StringLookup.GetString(7978);
            this.ToolMenuItem2.Click += new System.EventHandler(this.HandleHelpMenuClick);
            // 
            // ToolMenuItem3
            // 
            this.ToolMenuItem3.Image = ((System.Drawing.Image)(componentResourceManager.GetObject(StringResources.StringLookup.GetString(8062))));
            this.ToolMenuItem3.Name = StringResources.StringLookup.GetString(8098);
            this.ToolMenuItem3.Size = new System.Drawing.Size(158, 22);
            this.ToolMenuItem3.Text = StringResources.StringLookup.GetString(8122);
            this.ToolMenuItem3.Click += new System.EventHandler(this.HandleVideosClick);
            // 
            // ToolMenuItem4
            // 
            this.ToolMenuItem4.Image = ((System.Drawing.Image)(componentResourceManager.GetObject(StringResources.StringLookup.GetString(8138))));
            this.ToolMenuItem4.Name = StringResources.StringLookup.GetString(8172);
            this.ToolMenuItem4.Size = new System.Drawing.Size(158, 22);
            this.ToolMenuItem4.Text = StringResources.StringLookup.GetString(8194);
            this.ToolMenuItem4.ToolTipText = StringResources.StringLookup.GetString(8208);
            this.ToolMenuItem4.Click += new System.EventHandler(this.HandleAboutMenuClick);
            // 
            // ToolMenuItem5
            // 
            this.ToolMenuItem5.Image = ((System.Drawing.Image)(componentResourceManager.GetObject(StringResources.StringLookup.GetString(8248))));
            this.ToolMenuItem5.Name = StringResources.StringLookup.GetString(8326);
            this.ToolMenuItem5.Size = new System.Drawing.Size(158, 22);
            this.ToolMenuItem5.Text = StringResources.StringLookup.GetString(8392);
            this.ToolMenuItem5.Click += new System.EventHandler(this.HandleTechnicalSupportClick);
            // 
            // ToolMenuItem6
            // 
            this.ToolMenuItem6.Image = ((System.Drawing.Image)(componentResourceManager.GetObject(StringResources.StringLookup.GetString(8426))));
            this.ToolMenuItem6.Name = StringResources.StringLookup.GetString(8494);
            this.ToolMenuItem6.Size = new System.Drawing.Size(158, 22);
            this.ToolMenuItem6.Text = StringResources.StringLookup.GetString(8550);
            this.ToolMenuItem6.Click += new System.EventHandler(this.HandleGeneralSupportClick);
            // 
            // OptionalMenuItem
            // 
            this.OptionalMenuItem.Image = ((System.Drawing.Image)(componentResourceManager.GetObject(StringResources.StringLookup.GetString(8574))));
            this.OptionalMenuItem.Name = StringResources.StringLookup.GetString(8626);
            this.OptionalMenuItem.Size = new System.Drawing.Size(158, 22);
            this.OptionalMenuItem.Text = StringResources.StringLookup.GetString(8666);
            this.OptionalMenuItem.ToolTipText = StringResources.StringLookup.GetString(8700);
            this.OptionalMenuItem.Click += new System.EventHandler(this.HandleChangeLicensingClick);
            // 
            // FourthSeparator
            // 
            this.FourthSeparator.Name = StringResources.StringLookup.GetString(8870);
            this.FourthSeparator.Size = new System.Drawing.Size(155, 6);
            // 
            // ToolMenuItem7
            // 
            this.ToolMenuItem7.Name = StringResources.StringLookup.GetString(8912);
            this.ToolMenuItem7.Size = new System.Drawing.Size(158, 22);
            this.ToolMenuItem7.Text = StringResources.StringLookup.GetString(8932);
            this.ToolMenuItem7.ToolTipText = StringResources.StringLookup.GetString(8944);
            this.ToolMenuItem7.Click += new System.EventHandler(this.HandleExitClick);
            // 
            // FifthSeparator
            // 
            this.FifthSeparator.Name = StringResources.StringLookup.GetString(8986);
            this.FifthSeparator.Size = new System.Drawing.Size(6, 43);
            // 
            // ToolButton1
            // 
            this.ToolButton1.Image = ((System.Drawing.Image)(componentResourceManager.GetObject(StringResources.StringLookup.GetString(9128))));
            this.ToolButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolButton1.Name = StringResources.StringLookup.GetString(9158);
            this.ToolButton1.Size = new System.Drawing.Size(52, 40);
            this.ToolButton1.Text = StringResources.StringLookup.GetString(7966);
            this.ToolButton1.ToolTipText = StringResources.StringLookup.GetString(7978);
            this.ToolButton1.Click += new System.EventHandler(this.HandleHelpClick);
            // 
            // ToolButton2
            // 
            this.ToolButton2.Image = ((System.Drawing.Image)(componentResourceManager.GetObject(StringResources.StringLookup.GetString(9176))));
            this.ToolButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolButton2.Name = StringResources.StringLookup.GetString(9210);
            this.ToolButton2.Size = new System.Drawing.Size(62, 40);
            this.ToolButton2.Text = StringResources.StringLookup.GetString(8122);
            this.ToolButton2.Click += new System.EventHandler(this.HandleVideosClick);
            // 
            // ToolButton3
            // 
            this.ToolButton3.Image = ((System.Drawing.Image)(componentResourceManager.GetObject(StringResources.StringLookup.GetString(9316))));
            this.ToolButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolButton3.Name = StringResources.StringLookup.GetString(9348);
            this.ToolButton3.Size = new System.Drawing.Size(60, 40);
            this.ToolButton3.Text = StringResources.StringLookup.GetString(8194);
            this.ToolButton3.ToolTipText = StringResources.StringLookup.GetString(8208);
            this.ToolButton3.Click += new System.EventHandler(this.HandleAboutClick);
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.Color.White;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DropDownButton,
            this.FifthSeparator,
            this.ToolButton1,
            this.ToolButton2,
            this.ToolButton3});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = StringResources.StringLookup.GetString(7520);
            this.toolStrip1.Padding = new System.Windows.Forms.Padding(0);
            this.toolStrip1.Size = new System.Drawing.Size(570, 43);
            this.toolStrip1.TabIndex = 14;
            this.toolStrip1.Text = StringResources.StringLookup.GetString(7520);
            // 
            // FigurePrefixDatabaseReportForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(570, 470);
            this.Controls.Add(this.FooterPanel);
            this.Controls.Add(this.HeaderGroup);
            this.Controls.Add(this.toolStrip1);
            this.Icon = ((System.Drawing.Icon)(componentResourceManager.GetObject(StringResources.StringLookup.GetString(10434))));
            this.Name = StringResources.StringLookup.GetString(17106);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = StringResources.StringLookup.GetString(12276);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ReleaseLicenseManagerOnClosed);
            this.Load += new System.EventHandler(this.HandleRefreshClick);
            ((System.ComponentModel.ISupportInitialize)(this.KeyDataSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MainGroup)).EndInit();
            this.MainGroup.ResumeLayout(false);
            this.MainPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MainGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EditorContainer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ModifiedGroup)).EndInit();
            this.ModifiedGroup.ResumeLayout(false);
            this.ModifiedPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ModifiedGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderGroup)).EndInit();
            this.HeaderGroup.ResumeLayout(false);
            this.InfoPanel.ResumeLayout(false);
            this.InfoPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DeletedGroup)).EndInit();
            this.DeletedGroup.ResumeLayout(false);
            this.DeletedPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DeletedGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UnchangedGroup)).EndInit();
            this.UnchangedGroup.ResumeLayout(false);
            this.UnchangedPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.UnchangedGrid)).EndInit();
            this.FooterPanel.ClientArea.ResumeLayout(false);
            this.FooterPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.NewGroup)).EndInit();
            this.NewGroup.ResumeLayout(false);
            this.NewPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.NewGrid)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
