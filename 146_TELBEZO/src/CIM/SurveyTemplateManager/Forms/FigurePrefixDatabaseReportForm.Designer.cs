namespace TELBEZO.CIM.SurveyTemplateManager.Forms
{
    partial class FigurePrefixDatabaseReportForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinDataSource.UltraDataBand ultraDataBand1 = new Infragistics.Win.UltraWinDataSource.UltraDataBand("Band 0");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn1 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Column 0");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn2 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Column 1");
            Infragistics.Win.UltraWinDataSource.UltraDataBand ultraDataBand2 = new Infragistics.Win.UltraWinDataSource.UltraDataBand("Band 1");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn3 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Column 0");
            Infragistics.Win.UltraWinDataSource.UltraDataBand ultraDataBand3 = new Infragistics.Win.UltraWinDataSource.UltraDataBand("Band 2");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn4 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Column 0");
            Infragistics.Win.UltraWinDataSource.UltraDataBand ultraDataBand4 = new Infragistics.Win.UltraWinDataSource.UltraDataBand("Band 3");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn5 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Column 0");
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FigurePrefixDatabaseReportForm));
            this.ultraDataSource1 = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
            this.DescriptionKeysGroupBox = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.DescriptionKeysGroupBoxPanel = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.DescriptionKeysGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraControlContainerEditor1 = new Infragistics.Win.UltraWinEditors.UltraControlContainerEditor(this.components);
            this.ultraGridBagLayoutManager1 = new Infragistics.Win.Misc.UltraGridBagLayoutManager(this.components);
            this.PartialDescriptionKeysGroupBox = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.PartialDescriptionKeysGroupBoxPanel = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.PartialDescriptionKeysGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.InsertButton = new System.Windows.Forms.Button();
            this.OKButton = new System.Windows.Forms.Button();
            this.ImportButton = new System.Windows.Forms.Button();
            this.SaveButton = new System.Windows.Forms.Button();
            this.ButtonsGroupBox = new Infragistics.Win.Misc.UltraGroupBox();
            this.ModifiedDescriptionKeysGroupBox = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ModifiedDescriptionKeysGroupBoxPanel = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.ModifiedDescriptionKeysGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.DeletedDescriptionKeysGroupBox = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.DeletedDescriptionKeysGroupBoxPanel = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.SimilarDifferentDescriptionKeysGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.GroupBoxesPanel = new Infragistics.Win.Misc.UltraPanel();
            this.NewGroupBox = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.NewGroupBoxPanel = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.NewDescriptionKeysGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.MainMenuToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.OptionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.UserGuideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.VideosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RequestNewFeatureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ReportBugToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.UpdateApplicationLicensingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.ExitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.UserGuideToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.VideosToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.AboutToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DescriptionKeysGroupBox)).BeginInit();
            this.DescriptionKeysGroupBox.SuspendLayout();
            this.DescriptionKeysGroupBoxPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DescriptionKeysGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraControlContainerEditor1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PartialDescriptionKeysGroupBox)).BeginInit();
            this.PartialDescriptionKeysGroupBox.SuspendLayout();
            this.PartialDescriptionKeysGroupBoxPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PartialDescriptionKeysGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonsGroupBox)).BeginInit();
            this.ButtonsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ModifiedDescriptionKeysGroupBox)).BeginInit();
            this.ModifiedDescriptionKeysGroupBox.SuspendLayout();
            this.ModifiedDescriptionKeysGroupBoxPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ModifiedDescriptionKeysGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DeletedDescriptionKeysGroupBox)).BeginInit();
            this.DeletedDescriptionKeysGroupBox.SuspendLayout();
            this.DeletedDescriptionKeysGroupBoxPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SimilarDifferentDescriptionKeysGrid)).BeginInit();
            this.GroupBoxesPanel.ClientArea.SuspendLayout();
            this.GroupBoxesPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NewGroupBox)).BeginInit();
            this.NewGroupBox.SuspendLayout();
            this.NewGroupBoxPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NewDescriptionKeysGrid)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraDataSource1
            // 
            ultraDataBand1.Columns.AddRange(new object[] {
            ultraDataColumn1,
            ultraDataColumn2});
            ultraDataBand2.Columns.AddRange(new object[] {
            ultraDataColumn3});
            ultraDataBand3.Columns.AddRange(new object[] {
            ultraDataColumn4});
            ultraDataBand4.Columns.AddRange(new object[] {
            ultraDataColumn5});
            this.ultraDataSource1.Band.ChildBands.AddRange(new object[] {
            ultraDataBand1,
            ultraDataBand2,
            ultraDataBand3,
            ultraDataBand4});
            // 
            // DescriptionKeysGroupBox
            // 
            this.DescriptionKeysGroupBox.Controls.Add(this.DescriptionKeysGroupBoxPanel);
            this.DescriptionKeysGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.DescriptionKeysGroupBox.Expanded = false;
            this.DescriptionKeysGroupBox.ExpandedSize = new System.Drawing.Size(570, 222);
            this.DescriptionKeysGroupBox.Location = new System.Drawing.Point(0, 0);
            this.DescriptionKeysGroupBox.Name = "DescriptionKeysGroupBox";
            this.DescriptionKeysGroupBox.Size = new System.Drawing.Size(570, 24);
            this.DescriptionKeysGroupBox.TabIndex = 0;
            this.DescriptionKeysGroupBox.Text = "Description Keys";
            this.DescriptionKeysGroupBox.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
            // 
            // DescriptionKeysGroupBoxPanel
            // 
            this.DescriptionKeysGroupBoxPanel.Controls.Add(this.DescriptionKeysGrid);
            this.DescriptionKeysGroupBoxPanel.Location = new System.Drawing.Point(-10000, -10000);
            this.DescriptionKeysGroupBoxPanel.Name = "DescriptionKeysGroupBoxPanel";
            this.DescriptionKeysGroupBoxPanel.Size = new System.Drawing.Size(895, 198);
            this.DescriptionKeysGroupBoxPanel.TabIndex = 0;
            this.DescriptionKeysGroupBoxPanel.Visible = false;
            // 
            // DescriptionKeysGrid
            // 
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.DescriptionKeysGrid.DisplayLayout.Appearance = appearance1;
            this.DescriptionKeysGrid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.DescriptionKeysGrid.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.BorderColor = System.Drawing.SystemColors.Window;
            this.DescriptionKeysGrid.DisplayLayout.GroupByBox.Appearance = appearance2;
            appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
            this.DescriptionKeysGrid.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
            this.DescriptionKeysGrid.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.DescriptionKeysGrid.DisplayLayout.GroupByBox.Hidden = true;
            appearance4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance4.BackColor2 = System.Drawing.SystemColors.Control;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Elliptical;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            this.DescriptionKeysGrid.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
            this.DescriptionKeysGrid.DisplayLayout.MaxColScrollRegions = 1;
            this.DescriptionKeysGrid.DisplayLayout.MaxRowScrollRegions = 1;
            this.DescriptionKeysGrid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.DescriptionKeysGrid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance5.BackColor = System.Drawing.SystemColors.Window;
            this.DescriptionKeysGrid.DisplayLayout.Override.CardAreaAppearance = appearance5;
            appearance6.BorderColor = System.Drawing.Color.Silver;
            appearance6.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.DescriptionKeysGrid.DisplayLayout.Override.CellAppearance = appearance6;
            this.DescriptionKeysGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.DescriptionKeysGrid.DisplayLayout.Override.CellPadding = 0;
            appearance7.BackColor = System.Drawing.SystemColors.Control;
            appearance7.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance7.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance7.BackGradientStyle = Infragistics.Win.GradientStyle.Elliptical;
            appearance7.BorderColor = System.Drawing.SystemColors.Window;
            this.DescriptionKeysGrid.DisplayLayout.Override.GroupByRowAppearance = appearance7;
            appearance8.TextHAlignAsString = "Left";
            this.DescriptionKeysGrid.DisplayLayout.Override.HeaderAppearance = appearance8;
            this.DescriptionKeysGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.DescriptionKeysGrid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance9.BackColor = System.Drawing.SystemColors.Window;
            appearance9.BorderColor = System.Drawing.Color.Silver;
            this.DescriptionKeysGrid.DisplayLayout.Override.RowAppearance = appearance9;
            this.DescriptionKeysGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.DescriptionKeysGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            appearance10.BackColor = System.Drawing.SystemColors.ControlLight;
            this.DescriptionKeysGrid.DisplayLayout.Override.TemplateAddRowAppearance = appearance10;
            this.DescriptionKeysGrid.DisplayLayout.Override.WrapHeaderText = Infragistics.Win.DefaultableBoolean.True;
            this.DescriptionKeysGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.DescriptionKeysGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.DescriptionKeysGrid.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.DescriptionKeysGrid.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.DescriptionKeysGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DescriptionKeysGrid.Location = new System.Drawing.Point(0, 0);
            this.DescriptionKeysGrid.Name = "DescriptionKeysGrid";
            this.DescriptionKeysGrid.Size = new System.Drawing.Size(895, 198);
            this.DescriptionKeysGrid.TabIndex = 2;
            this.DescriptionKeysGrid.Text = "ultraGrid1";
            this.DescriptionKeysGrid.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.DescriptionKeysGrid_AfterSelectChange);
            this.DescriptionKeysGrid.ClickCell += new Infragistics.Win.UltraWinGrid.ClickCellEventHandler(this.DescriptionKeysGrid_ClickCell);
            // 
            // ultraControlContainerEditor1
            // 
            this.ultraControlContainerEditor1.ContainingControl = this;
            this.ultraControlContainerEditor1.Name = "ultraControlContainerEditor1";
            // 
            // PartialDescriptionKeysGroupBox
            // 
            this.PartialDescriptionKeysGroupBox.Controls.Add(this.PartialDescriptionKeysGroupBoxPanel);
            this.PartialDescriptionKeysGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.PartialDescriptionKeysGroupBox.Expanded = false;
            this.PartialDescriptionKeysGroupBox.ExpandedSize = new System.Drawing.Size(570, 281);
            this.PartialDescriptionKeysGroupBox.Location = new System.Drawing.Point(0, 24);
            this.PartialDescriptionKeysGroupBox.Name = "PartialDescriptionKeysGroupBox";
            this.PartialDescriptionKeysGroupBox.Size = new System.Drawing.Size(570, 24);
            this.PartialDescriptionKeysGroupBox.TabIndex = 1;
            this.PartialDescriptionKeysGroupBox.Text = "Unchanged Description Keys";
            this.PartialDescriptionKeysGroupBox.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
            // 
            // PartialDescriptionKeysGroupBoxPanel
            // 
            this.PartialDescriptionKeysGroupBoxPanel.Controls.Add(this.PartialDescriptionKeysGrid);
            this.PartialDescriptionKeysGroupBoxPanel.Location = new System.Drawing.Point(-10000, -10000);
            this.PartialDescriptionKeysGroupBoxPanel.Name = "PartialDescriptionKeysGroupBoxPanel";
            this.PartialDescriptionKeysGroupBoxPanel.Size = new System.Drawing.Size(878, 257);
            this.PartialDescriptionKeysGroupBoxPanel.TabIndex = 0;
            this.PartialDescriptionKeysGroupBoxPanel.Visible = false;
            // 
            // PartialDescriptionKeysGrid
            // 
            appearance11.BackColor = System.Drawing.SystemColors.Window;
            appearance11.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.PartialDescriptionKeysGrid.DisplayLayout.Appearance = appearance11;
            this.PartialDescriptionKeysGrid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.PartialDescriptionKeysGrid.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance12.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance12.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance12.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance12.BorderColor = System.Drawing.SystemColors.Window;
            this.PartialDescriptionKeysGrid.DisplayLayout.GroupByBox.Appearance = appearance12;
            appearance13.ForeColor = System.Drawing.SystemColors.GrayText;
            this.PartialDescriptionKeysGrid.DisplayLayout.GroupByBox.BandLabelAppearance = appearance13;
            this.PartialDescriptionKeysGrid.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.PartialDescriptionKeysGrid.DisplayLayout.GroupByBox.Hidden = true;
            appearance14.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance14.BackColor2 = System.Drawing.SystemColors.Control;
            appearance14.BackGradientStyle = Infragistics.Win.GradientStyle.Elliptical;
            appearance14.ForeColor = System.Drawing.SystemColors.GrayText;
            this.PartialDescriptionKeysGrid.DisplayLayout.GroupByBox.PromptAppearance = appearance14;
            this.PartialDescriptionKeysGrid.DisplayLayout.MaxColScrollRegions = 1;
            this.PartialDescriptionKeysGrid.DisplayLayout.MaxRowScrollRegions = 1;
            this.PartialDescriptionKeysGrid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.PartialDescriptionKeysGrid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance15.BackColor = System.Drawing.SystemColors.Window;
            this.PartialDescriptionKeysGrid.DisplayLayout.Override.CardAreaAppearance = appearance15;
            appearance16.BorderColor = System.Drawing.Color.Silver;
            appearance16.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.PartialDescriptionKeysGrid.DisplayLayout.Override.CellAppearance = appearance16;
            this.PartialDescriptionKeysGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.PartialDescriptionKeysGrid.DisplayLayout.Override.CellPadding = 0;
            appearance17.BackColor = System.Drawing.SystemColors.Control;
            appearance17.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance17.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance17.BackGradientStyle = Infragistics.Win.GradientStyle.Elliptical;
            appearance17.BorderColor = System.Drawing.SystemColors.Window;
            this.PartialDescriptionKeysGrid.DisplayLayout.Override.GroupByRowAppearance = appearance17;
            appearance18.TextHAlignAsString = "Left";
            this.PartialDescriptionKeysGrid.DisplayLayout.Override.HeaderAppearance = appearance18;
            this.PartialDescriptionKeysGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.PartialDescriptionKeysGrid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance19.BackColor = System.Drawing.SystemColors.Window;
            appearance19.BorderColor = System.Drawing.Color.Silver;
            this.PartialDescriptionKeysGrid.DisplayLayout.Override.RowAppearance = appearance19;
            this.PartialDescriptionKeysGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.PartialDescriptionKeysGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            appearance20.BackColor = System.Drawing.SystemColors.ControlLight;
            this.PartialDescriptionKeysGrid.DisplayLayout.Override.TemplateAddRowAppearance = appearance20;
            this.PartialDescriptionKeysGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.PartialDescriptionKeysGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.PartialDescriptionKeysGrid.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.PartialDescriptionKeysGrid.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.PartialDescriptionKeysGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PartialDescriptionKeysGrid.Location = new System.Drawing.Point(0, 0);
            this.PartialDescriptionKeysGrid.Name = "PartialDescriptionKeysGrid";
            this.PartialDescriptionKeysGrid.Size = new System.Drawing.Size(878, 257);
            this.PartialDescriptionKeysGrid.TabIndex = 2;
            this.PartialDescriptionKeysGrid.Text = "ultraGrid2";
            this.PartialDescriptionKeysGrid.ClickCell += new Infragistics.Win.UltraWinGrid.ClickCellEventHandler(this.PartialDescriptionKeyGrid_ClickCell);
            // 
            // InsertButton
            // 
            this.InsertButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.InsertButton.Location = new System.Drawing.Point(246, 7);
            this.InsertButton.Name = "InsertButton";
            this.InsertButton.Size = new System.Drawing.Size(75, 23);
            this.InsertButton.TabIndex = 2;
            this.InsertButton.Text = "Insert";
            this.InsertButton.UseVisualStyleBackColor = true;
            this.InsertButton.Click += new System.EventHandler(this.InsertButton_Click);
            // 
            // OKButton
            // 
            this.OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.OKButton.Location = new System.Drawing.Point(327, 7);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 3;
            this.OKButton.Text = "Cancel";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // ImportButton
            // 
            this.ImportButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ImportButton.Location = new System.Drawing.Point(408, 7);
            this.ImportButton.Name = "ImportButton";
            this.ImportButton.Size = new System.Drawing.Size(75, 23);
            this.ImportButton.TabIndex = 4;
            this.ImportButton.Text = CIMModelStrings.combine_FigurePrefixDatabaseReport_DescriptionKeySetInsertionButtonCaption;
            this.ImportButton.UseVisualStyleBackColor = true;
            this.ImportButton.Click += new System.EventHandler(this.ImportButton_Click);
            // 
            // SaveButton
            // 
            this.SaveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.SaveButton.Location = new System.Drawing.Point(489, 7);
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new System.Drawing.Size(75, 23);
            this.SaveButton.TabIndex = 5;
            this.SaveButton.Text = "Save";
            this.SaveButton.UseVisualStyleBackColor = true;
            this.SaveButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // ButtonsGroupBox
            // 
            this.ButtonsGroupBox.Controls.Add(this.SaveButton);
            this.ButtonsGroupBox.Controls.Add(this.InsertButton);
            this.ButtonsGroupBox.Controls.Add(this.OKButton);
            this.ButtonsGroupBox.Controls.Add(this.ImportButton);
            this.ButtonsGroupBox.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ButtonsGroupBox.Location = new System.Drawing.Point(0, 434);
            this.ButtonsGroupBox.Name = "ButtonsGroupBox";
            this.ButtonsGroupBox.Size = new System.Drawing.Size(570, 36);
            this.ButtonsGroupBox.TabIndex = 6;
            // 
            // ModifiedDescriptionKeysGroupBox
            // 
            this.ModifiedDescriptionKeysGroupBox.Controls.Add(this.ModifiedDescriptionKeysGroupBoxPanel);
            this.ModifiedDescriptionKeysGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.ModifiedDescriptionKeysGroupBox.Expanded = false;
            this.ModifiedDescriptionKeysGroupBox.ExpandedSize = new System.Drawing.Size(570, 236);
            this.ModifiedDescriptionKeysGroupBox.Location = new System.Drawing.Point(0, 72);
            this.ModifiedDescriptionKeysGroupBox.Name = "ModifiedDescriptionKeysGroupBox";
            this.ModifiedDescriptionKeysGroupBox.Size = new System.Drawing.Size(570, 24);
            this.ModifiedDescriptionKeysGroupBox.TabIndex = 8;
            this.ModifiedDescriptionKeysGroupBox.Text = "Modified Description Keys";
            this.ModifiedDescriptionKeysGroupBox.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
            // 
            // ModifiedDescriptionKeysGroupBoxPanel
            // 
            this.ModifiedDescriptionKeysGroupBoxPanel.Controls.Add(this.ModifiedDescriptionKeysGrid);
            this.ModifiedDescriptionKeysGroupBoxPanel.Location = new System.Drawing.Point(-10000, -10000);
            this.ModifiedDescriptionKeysGroupBoxPanel.Name = "ModifiedDescriptionKeysGroupBoxPanel";
            this.ModifiedDescriptionKeysGroupBoxPanel.Size = new System.Drawing.Size(931, 0);
            this.ModifiedDescriptionKeysGroupBoxPanel.TabIndex = 0;
            this.ModifiedDescriptionKeysGroupBoxPanel.Visible = false;
            // 
            // ModifiedDescriptionKeysGrid
            // 
            appearance21.BackColor = System.Drawing.SystemColors.Window;
            appearance21.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ModifiedDescriptionKeysGrid.DisplayLayout.Appearance = appearance21;
            this.ModifiedDescriptionKeysGrid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ModifiedDescriptionKeysGrid.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance22.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance22.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance22.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance22.BorderColor = System.Drawing.SystemColors.Window;
            this.ModifiedDescriptionKeysGrid.DisplayLayout.GroupByBox.Appearance = appearance22;
            appearance23.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ModifiedDescriptionKeysGrid.DisplayLayout.GroupByBox.BandLabelAppearance = appearance23;
            this.ModifiedDescriptionKeysGrid.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ModifiedDescriptionKeysGrid.DisplayLayout.GroupByBox.Hidden = true;
            appearance24.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance24.BackColor2 = System.Drawing.SystemColors.Control;
            appearance24.BackGradientStyle = Infragistics.Win.GradientStyle.Elliptical;
            appearance24.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ModifiedDescriptionKeysGrid.DisplayLayout.GroupByBox.PromptAppearance = appearance24;
            this.ModifiedDescriptionKeysGrid.DisplayLayout.MaxColScrollRegions = 1;
            this.ModifiedDescriptionKeysGrid.DisplayLayout.MaxRowScrollRegions = 1;
            this.ModifiedDescriptionKeysGrid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ModifiedDescriptionKeysGrid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance25.BackColor = System.Drawing.SystemColors.Window;
            this.ModifiedDescriptionKeysGrid.DisplayLayout.Override.CardAreaAppearance = appearance25;
            appearance26.BorderColor = System.Drawing.Color.Silver;
            appearance26.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ModifiedDescriptionKeysGrid.DisplayLayout.Override.CellAppearance = appearance26;
            this.ModifiedDescriptionKeysGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ModifiedDescriptionKeysGrid.DisplayLayout.Override.CellPadding = 0;
            appearance27.BackColor = System.Drawing.SystemColors.Control;
            appearance27.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance27.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance27.BackGradientStyle = Infragistics.Win.GradientStyle.Elliptical;
            appearance27.BorderColor = System.Drawing.SystemColors.Window;
            this.ModifiedDescriptionKeysGrid.DisplayLayout.Override.GroupByRowAppearance = appearance27;
            appearance28.TextHAlignAsString = "Left";
            this.ModifiedDescriptionKeysGrid.DisplayLayout.Override.HeaderAppearance = appearance28;
            this.ModifiedDescriptionKeysGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ModifiedDescriptionKeysGrid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance29.BackColor = System.Drawing.SystemColors.Window;
            appearance29.BorderColor = System.Drawing.Color.Silver;
            this.ModifiedDescriptionKeysGrid.DisplayLayout.Override.RowAppearance = appearance29;
            this.ModifiedDescriptionKeysGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.ModifiedDescriptionKeysGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            appearance30.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ModifiedDescriptionKeysGrid.DisplayLayout.Override.TemplateAddRowAppearance = appearance30;
            this.ModifiedDescriptionKeysGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ModifiedDescriptionKeysGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ModifiedDescriptionKeysGrid.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.ModifiedDescriptionKeysGrid.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.ModifiedDescriptionKeysGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ModifiedDescriptionKeysGrid.Location = new System.Drawing.Point(0, 0);
            this.ModifiedDescriptionKeysGrid.Name = "ModifiedDescriptionKeysGrid";
            this.ModifiedDescriptionKeysGrid.Size = new System.Drawing.Size(931, 0);
            this.ModifiedDescriptionKeysGrid.TabIndex = 3;
            this.ModifiedDescriptionKeysGrid.Text = "ultraGrid2";
            this.ModifiedDescriptionKeysGrid.ClickCell += new Infragistics.Win.UltraWinGrid.ClickCellEventHandler(this.ModifiedDescriptionKeysGrid_ClickCell);
            // 
            // DeletedDescriptionKeysGroupBox
            // 
            this.DeletedDescriptionKeysGroupBox.Controls.Add(this.DeletedDescriptionKeysGroupBoxPanel);
            this.DeletedDescriptionKeysGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.DeletedDescriptionKeysGroupBox.Expanded = false;
            this.DeletedDescriptionKeysGroupBox.ExpandedSize = new System.Drawing.Size(570, 301);
            this.DeletedDescriptionKeysGroupBox.Location = new System.Drawing.Point(0, 48);
            this.DeletedDescriptionKeysGroupBox.Name = "DeletedDescriptionKeysGroupBox";
            this.DeletedDescriptionKeysGroupBox.Size = new System.Drawing.Size(570, 24);
            this.DeletedDescriptionKeysGroupBox.TabIndex = 9;
            this.DeletedDescriptionKeysGroupBox.Text = "Deleted Description Keys";
            this.DeletedDescriptionKeysGroupBox.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
            // 
            // DeletedDescriptionKeysGroupBoxPanel
            // 
            this.DeletedDescriptionKeysGroupBoxPanel.Controls.Add(this.SimilarDifferentDescriptionKeysGrid);
            this.DeletedDescriptionKeysGroupBoxPanel.Location = new System.Drawing.Point(-10000, -10000);
            this.DeletedDescriptionKeysGroupBoxPanel.Name = "DeletedDescriptionKeysGroupBoxPanel";
            this.DeletedDescriptionKeysGroupBoxPanel.Size = new System.Drawing.Size(895, 277);
            this.DeletedDescriptionKeysGroupBoxPanel.TabIndex = 0;
            this.DeletedDescriptionKeysGroupBoxPanel.Visible = false;
            // 
            // SimilarDifferentDescriptionKeysGrid
            // 
            appearance31.BackColor = System.Drawing.SystemColors.Window;
            appearance31.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.SimilarDifferentDescriptionKeysGrid.DisplayLayout.Appearance = appearance31;
            this.SimilarDifferentDescriptionKeysGrid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.SimilarDifferentDescriptionKeysGrid.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance32.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance32.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance32.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance32.BorderColor = System.Drawing.SystemColors.Window;
            this.SimilarDifferentDescriptionKeysGrid.DisplayLayout.GroupByBox.Appearance = appearance32;
            appearance33.ForeColor = System.Drawing.SystemColors.GrayText;
            this.SimilarDifferentDescriptionKeysGrid.DisplayLayout.GroupByBox.BandLabelAppearance = appearance33;
            this.SimilarDifferentDescriptionKeysGrid.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.SimilarDifferentDescriptionKeysGrid.DisplayLayout.GroupByBox.Hidden = true;
            appearance34.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance34.BackColor2 = System.Drawing.SystemColors.Control;
            appearance34.BackGradientStyle = Infragistics.Win.GradientStyle.Elliptical;
            appearance34.ForeColor = System.Drawing.SystemColors.GrayText;
            this.SimilarDifferentDescriptionKeysGrid.DisplayLayout.GroupByBox.PromptAppearance = appearance34;
            this.SimilarDifferentDescriptionKeysGrid.DisplayLayout.MaxColScrollRegions = 1;
            this.SimilarDifferentDescriptionKeysGrid.DisplayLayout.MaxRowScrollRegions = 1;
            appearance35.BackColor = System.Drawing.SystemColors.Window;
            appearance35.ForeColor = System.Drawing.SystemColors.ControlText;
            this.SimilarDifferentDescriptionKeysGrid.DisplayLayout.Override.ActiveCellAppearance = appearance35;
            this.SimilarDifferentDescriptionKeysGrid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.SimilarDifferentDescriptionKeysGrid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance36.BackColor = System.Drawing.SystemColors.Window;
            this.SimilarDifferentDescriptionKeysGrid.DisplayLayout.Override.CardAreaAppearance = appearance36;
            appearance37.BorderColor = System.Drawing.Color.Silver;
            appearance37.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.SimilarDifferentDescriptionKeysGrid.DisplayLayout.Override.CellAppearance = appearance37;
            this.SimilarDifferentDescriptionKeysGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.SimilarDifferentDescriptionKeysGrid.DisplayLayout.Override.CellPadding = 0;
            appearance38.BackColor = System.Drawing.SystemColors.Control;
            appearance38.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance38.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance38.BackGradientStyle = Infragistics.Win.GradientStyle.Elliptical;
            appearance38.BorderColor = System.Drawing.SystemColors.Window;
            this.SimilarDifferentDescriptionKeysGrid.DisplayLayout.Override.GroupByRowAppearance = appearance38;
            appearance39.TextHAlignAsString = "Left";
            this.SimilarDifferentDescriptionKeysGrid.DisplayLayout.Override.HeaderAppearance = appearance39;
            this.SimilarDifferentDescriptionKeysGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.SimilarDifferentDescriptionKeysGrid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance40.BackColor = System.Drawing.SystemColors.Window;
            appearance40.BorderColor = System.Drawing.Color.Silver;
            this.SimilarDifferentDescriptionKeysGrid.DisplayLayout.Override.RowAppearance = appearance40;
            this.SimilarDifferentDescriptionKeysGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.SimilarDifferentDescriptionKeysGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            appearance41.BackColor = System.Drawing.SystemColors.ControlLight;
            this.SimilarDifferentDescriptionKeysGrid.DisplayLayout.Override.TemplateAddRowAppearance = appearance41;
            this.SimilarDifferentDescriptionKeysGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.SimilarDifferentDescriptionKeysGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.SimilarDifferentDescriptionKeysGrid.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.SimilarDifferentDescriptionKeysGrid.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.SimilarDifferentDescriptionKeysGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SimilarDifferentDescriptionKeysGrid.Location = new System.Drawing.Point(0, 0);
            this.SimilarDifferentDescriptionKeysGrid.Name = "SimilarDifferentDescriptionKeysGrid";
            this.SimilarDifferentDescriptionKeysGrid.Size = new System.Drawing.Size(895, 277);
            this.SimilarDifferentDescriptionKeysGrid.TabIndex = 4;
            this.SimilarDifferentDescriptionKeysGrid.Text = "ultraGrid2";
            this.SimilarDifferentDescriptionKeysGrid.ClickCell += new Infragistics.Win.UltraWinGrid.ClickCellEventHandler(this.SimilarDiffentDescriptionKeysGrid_ClickCell);
            // 
            // GroupBoxesPanel
            // 
            this.GroupBoxesPanel.AutoScroll = true;
            // 
            // GroupBoxesPanel.ClientArea
            // 
            this.GroupBoxesPanel.ClientArea.Controls.Add(this.NewGroupBox);
            this.GroupBoxesPanel.ClientArea.Controls.Add(this.ModifiedDescriptionKeysGroupBox);
            this.GroupBoxesPanel.ClientArea.Controls.Add(this.DeletedDescriptionKeysGroupBox);
            this.GroupBoxesPanel.ClientArea.Controls.Add(this.PartialDescriptionKeysGroupBox);
            this.GroupBoxesPanel.ClientArea.Controls.Add(this.DescriptionKeysGroupBox);
            this.GroupBoxesPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GroupBoxesPanel.Location = new System.Drawing.Point(0, 43);
            this.GroupBoxesPanel.Name = "GroupBoxesPanel";
            this.GroupBoxesPanel.Size = new System.Drawing.Size(570, 391);
            this.GroupBoxesPanel.TabIndex = 10;
            // 
            // NewGroupBox
            // 
            this.NewGroupBox.Controls.Add(this.NewGroupBoxPanel);
            this.NewGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.NewGroupBox.Expanded = false;
            this.NewGroupBox.ExpandedSize = new System.Drawing.Size(570, 231);
            this.NewGroupBox.Location = new System.Drawing.Point(0, 96);
            this.NewGroupBox.Name = "NewGroupBox";
            this.NewGroupBox.Size = new System.Drawing.Size(570, 24);
            this.NewGroupBox.TabIndex = 10;
            this.NewGroupBox.Text = "Inserted Description Keys";
            this.NewGroupBox.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
            // 
            // NewGroupBoxPanel
            // 
            this.NewGroupBoxPanel.Controls.Add(this.NewDescriptionKeysGrid);
            this.NewGroupBoxPanel.Location = new System.Drawing.Point(-10000, -10000);
            this.NewGroupBoxPanel.Name = "NewGroupBoxPanel";
            this.NewGroupBoxPanel.Size = new System.Drawing.Size(895, 207);
            this.NewGroupBoxPanel.TabIndex = 0;
            this.NewGroupBoxPanel.Visible = false;
            // 
            // NewDescriptionKeysGrid
            // 
            appearance42.BackColor = System.Drawing.SystemColors.Window;
            appearance42.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.NewDescriptionKeysGrid.DisplayLayout.Appearance = appearance42;
            this.NewDescriptionKeysGrid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.NewDescriptionKeysGrid.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance43.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance43.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance43.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance43.BorderColor = System.Drawing.SystemColors.Window;
            this.NewDescriptionKeysGrid.DisplayLayout.GroupByBox.Appearance = appearance43;
            appearance44.ForeColor = System.Drawing.SystemColors.GrayText;
            this.NewDescriptionKeysGrid.DisplayLayout.GroupByBox.BandLabelAppearance = appearance44;
            this.NewDescriptionKeysGrid.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance45.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance45.BackColor2 = System.Drawing.SystemColors.Control;
            appearance45.BackGradientStyle = Infragistics.Win.GradientStyle.Elliptical;
            appearance45.ForeColor = System.Drawing.SystemColors.GrayText;
            this.NewDescriptionKeysGrid.DisplayLayout.GroupByBox.PromptAppearance = appearance45;
            this.NewDescriptionKeysGrid.DisplayLayout.MaxColScrollRegions = 1;
            this.NewDescriptionKeysGrid.DisplayLayout.MaxRowScrollRegions = 1;
            appearance46.BackColor = System.Drawing.SystemColors.Window;
            appearance46.ForeColor = System.Drawing.SystemColors.ControlText;
            this.NewDescriptionKeysGrid.DisplayLayout.Override.ActiveCellAppearance = appearance46;
            this.NewDescriptionKeysGrid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.NewDescriptionKeysGrid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance47.BackColor = System.Drawing.SystemColors.Window;
            this.NewDescriptionKeysGrid.DisplayLayout.Override.CardAreaAppearance = appearance47;
            appearance48.BorderColor = System.Drawing.Color.Silver;
            appearance48.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.NewDescriptionKeysGrid.DisplayLayout.Override.CellAppearance = appearance48;
            this.NewDescriptionKeysGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.NewDescriptionKeysGrid.DisplayLayout.Override.CellPadding = 0;
            appearance49.BackColor = System.Drawing.SystemColors.Control;
            appearance49.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance49.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance49.BackGradientStyle = Infragistics.Win.GradientStyle.Elliptical;
            appearance49.BorderColor = System.Drawing.SystemColors.Window;
            this.NewDescriptionKeysGrid.DisplayLayout.Override.GroupByRowAppearance = appearance49;
            appearance50.TextHAlignAsString = "Left";
            this.NewDescriptionKeysGrid.DisplayLayout.Override.HeaderAppearance = appearance50;
            this.NewDescriptionKeysGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.NewDescriptionKeysGrid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance51.BackColor = System.Drawing.SystemColors.Window;
            appearance51.BorderColor = System.Drawing.Color.Silver;
            this.NewDescriptionKeysGrid.DisplayLayout.Override.RowAppearance = appearance51;
            this.NewDescriptionKeysGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.NewDescriptionKeysGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            appearance52.BackColor = System.Drawing.SystemColors.ControlLight;
            this.NewDescriptionKeysGrid.DisplayLayout.Override.TemplateAddRowAppearance = appearance52;
            this.NewDescriptionKeysGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.NewDescriptionKeysGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.NewDescriptionKeysGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NewDescriptionKeysGrid.Location = new System.Drawing.Point(0, 0);
            this.NewDescriptionKeysGrid.Name = "NewDescriptionKeysGrid";
            this.NewDescriptionKeysGrid.Size = new System.Drawing.Size(895, 207);
            this.NewDescriptionKeysGrid.TabIndex = 0;
            this.NewDescriptionKeysGrid.Text = "NewDescriptionKeysGrid";
            this.NewDescriptionKeysGrid.ClickCell += new Infragistics.Win.UltraWinGrid.ClickCellEventHandler(this.NewDescriptionKeysGrid_clickCell);
            // 
            // MainMenuToolStripDropDownButton
            // 
            this.MainMenuToolStripDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.MainMenuToolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator1,
            this.toolStripSeparator2,
            this.OptionsToolStripMenuItem,
            this.toolStripSeparator3,
            this.UserGuideToolStripMenuItem,
            this.VideosToolStripMenuItem,
            this.AboutToolStripMenuItem,
            this.RequestNewFeatureToolStripMenuItem,
            this.ReportBugToolStripMenuItem,
            this.UpdateApplicationLicensingToolStripMenuItem,
            this.toolStripSeparator4,
            this.ExitToolStripMenuItem});
            this.MainMenuToolStripDropDownButton.Image = ((System.Drawing.Image)(resources.GetObject("MainMenuToolStripDropDownButton.Image")));
            this.MainMenuToolStripDropDownButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.MainMenuToolStripDropDownButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.MainMenuToolStripDropDownButton.Name = "MainMenuToolStripDropDownButton";
            this.MainMenuToolStripDropDownButton.Padding = new System.Windows.Forms.Padding(2);
            this.MainMenuToolStripDropDownButton.Size = new System.Drawing.Size(49, 40);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(155, 6);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(155, 6);
            // 
            // OptionsToolStripMenuItem
            // 
            this.OptionsToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("OptionsToolStripMenuItem.Image")));
            this.OptionsToolStripMenuItem.Name = "OptionsToolStripMenuItem";
            this.OptionsToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.OptionsToolStripMenuItem.Text = "Options";
            this.OptionsToolStripMenuItem.ToolTipText = "Change the application options";
            this.OptionsToolStripMenuItem.Click += new System.EventHandler(this.OptionsToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(155, 6);
            // 
            // UserGuideToolStripMenuItem
            // 
            this.UserGuideToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("UserGuideToolStripMenuItem.Image")));
            this.UserGuideToolStripMenuItem.Name = "UserGuideToolStripMenuItem";
            this.UserGuideToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.UserGuideToolStripMenuItem.Text = "Help";
            this.UserGuideToolStripMenuItem.ToolTipText = "Open the User Guide";
            this.UserGuideToolStripMenuItem.Click += new System.EventHandler(this.HelpToolStripMenuItem_Click);
            // 
            // VideosToolStripMenuItem
            // 
            this.VideosToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("VideosToolStripMenuItem.Image")));
            this.VideosToolStripMenuItem.Name = "VideosToolStripMenuItem";
            this.VideosToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.VideosToolStripMenuItem.Text = "Videos";
            this.VideosToolStripMenuItem.Click += new System.EventHandler(this.VideosToolStripButton_Click);
            // 
            // AboutToolStripMenuItem
            // 
            this.AboutToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("AboutToolStripMenuItem.Image")));
            this.AboutToolStripMenuItem.Name = "AboutToolStripMenuItem";
            this.AboutToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.AboutToolStripMenuItem.Text = "About";
            this.AboutToolStripMenuItem.ToolTipText = "About this application";
            this.AboutToolStripMenuItem.Click += new System.EventHandler(this.AboutToolStripMenuItem_Click);
            // 
            // RequestNewFeatureToolStripMenuItem
            // 
            this.RequestNewFeatureToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("RequestNewFeatureToolStripMenuItem.Image")));
            this.RequestNewFeatureToolStripMenuItem.Name = "RequestNewFeatureToolStripMenuItem";
            this.RequestNewFeatureToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.RequestNewFeatureToolStripMenuItem.Text = "Request New Feature";
            this.RequestNewFeatureToolStripMenuItem.Click += new System.EventHandler(this.RequestNewFeatureToolStripButton_Click);
            // 
            // ReportBugToolStripMenuItem
            // 
            this.ReportBugToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("ReportBugToolStripMenuItem.Image")));
            this.ReportBugToolStripMenuItem.Name = "ReportBugToolStripMenuItem";
            this.ReportBugToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.ReportBugToolStripMenuItem.Text = "Report Bug";
            this.ReportBugToolStripMenuItem.Click += new System.EventHandler(this.ReportBugToolStripButton_Click);
            // 
            // UpdateApplicationLicensingToolStripMenuItem
            // 
            this.UpdateApplicationLicensingToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("UpdateApplicationLicensingToolStripMenuItem.Image")));
            this.UpdateApplicationLicensingToolStripMenuItem.Name = "UpdateApplicationLicensingToolStripMenuItem";
            this.UpdateApplicationLicensingToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.UpdateApplicationLicensingToolStripMenuItem.Text = "Update Licensing";
            this.UpdateApplicationLicensingToolStripMenuItem.ToolTipText = "Update the application licensing";
            this.UpdateApplicationLicensingToolStripMenuItem.Click += new System.EventHandler(this.UpdateApplicationLicensingToolStripButton_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(155, 6);
            // 
            // ExitToolStripMenuItem
            // 
            this.ExitToolStripMenuItem.Name = "ExitToolStripMenuItem";
            this.ExitToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.ExitToolStripMenuItem.Text = "Exit";
            this.ExitToolStripMenuItem.ToolTipText = "Close this form";
            this.ExitToolStripMenuItem.Click += new System.EventHandler(this.ExitToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 43);
            // 
            // UserGuideToolStripButton
            // 
            this.UserGuideToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("UserGuideToolStripButton.Image")));
            this.UserGuideToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.UserGuideToolStripButton.Name = "UserGuideToolStripButton";
            this.UserGuideToolStripButton.Size = new System.Drawing.Size(52, 40);
            this.UserGuideToolStripButton.Text = "Help";
            this.UserGuideToolStripButton.ToolTipText = "Open the User Guide";
            this.UserGuideToolStripButton.Click += new System.EventHandler(this.ShowUserGuideToolStripButton_Click);
            // 
            // VideosToolStripButton
            // 
            this.VideosToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("VideosToolStripButton.Image")));
            this.VideosToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.VideosToolStripButton.Name = "VideosToolStripButton";
            this.VideosToolStripButton.Size = new System.Drawing.Size(62, 40);
            this.VideosToolStripButton.Text = "Videos";
            this.VideosToolStripButton.Click += new System.EventHandler(this.VideosToolStripButton_Click);
            // 
            // AboutToolStripButton
            // 
            this.AboutToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("AboutToolStripButton.Image")));
            this.AboutToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AboutToolStripButton.Name = "AboutToolStripButton";
            this.AboutToolStripButton.Size = new System.Drawing.Size(60, 40);
            this.AboutToolStripButton.Text = "About";
            this.AboutToolStripButton.ToolTipText = "About this application";
            this.AboutToolStripButton.Click += new System.EventHandler(this.AboutToolStripButton_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.Color.White;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MainMenuToolStripDropDownButton,
            this.toolStripSeparator5,
            this.UserGuideToolStripButton,
            this.VideosToolStripButton,
            this.AboutToolStripButton});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Padding = new System.Windows.Forms.Padding(0);
            this.toolStrip1.Size = new System.Drawing.Size(570, 43);
            this.toolStrip1.TabIndex = 14;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // FigurePrefixDatabaseReportForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(570, 470);
            this.Controls.Add(this.GroupBoxesPanel);
            this.Controls.Add(this.ButtonsGroupBox);
            this.Controls.Add(this.toolStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FigurePrefixDatabaseReportForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = CIMModelStrings.maintenance_FigurePrefix_UserInteractionSummaryFormCaption;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FigurePrefixDatabaseReportForm_FormClosed);
            this.Load += new System.EventHandler(this.FigurePrefixDatabaseReportForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DescriptionKeysGroupBox)).EndInit();
            this.DescriptionKeysGroupBox.ResumeLayout(false);
            this.DescriptionKeysGroupBoxPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DescriptionKeysGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraControlContainerEditor1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PartialDescriptionKeysGroupBox)).EndInit();
            this.PartialDescriptionKeysGroupBox.ResumeLayout(false);
            this.PartialDescriptionKeysGroupBoxPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PartialDescriptionKeysGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonsGroupBox)).EndInit();
            this.ButtonsGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ModifiedDescriptionKeysGroupBox)).EndInit();
            this.ModifiedDescriptionKeysGroupBox.ResumeLayout(false);
            this.ModifiedDescriptionKeysGroupBoxPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ModifiedDescriptionKeysGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DeletedDescriptionKeysGroupBox)).EndInit();
            this.DeletedDescriptionKeysGroupBox.ResumeLayout(false);
            this.DeletedDescriptionKeysGroupBoxPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SimilarDifferentDescriptionKeysGrid)).EndInit();
            this.GroupBoxesPanel.ClientArea.ResumeLayout(false);
            this.GroupBoxesPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.NewGroupBox)).EndInit();
            this.NewGroupBox.ResumeLayout(false);
            this.NewGroupBoxPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.NewDescriptionKeysGrid)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Infragistics.Win.UltraWinDataSource.UltraDataSource ultraDataSource1;
        private Infragistics.Win.Misc.UltraExpandableGroupBox DescriptionKeysGroupBox;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel DescriptionKeysGroupBoxPanel;
        private Infragistics.Win.UltraWinEditors.UltraControlContainerEditor ultraControlContainerEditor1;
        private Infragistics.Win.Misc.UltraGridBagLayoutManager ultraGridBagLayoutManager1;
        private Infragistics.Win.Misc.UltraExpandableGroupBox PartialDescriptionKeysGroupBox;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel PartialDescriptionKeysGroupBoxPanel;
        private Infragistics.Win.UltraWinGrid.UltraGrid PartialDescriptionKeysGrid;
        private System.Windows.Forms.Button SaveButton;
        private System.Windows.Forms.Button ImportButton;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Button InsertButton;
        private Infragistics.Win.Misc.UltraGroupBox ButtonsGroupBox;
        private Infragistics.Win.Misc.UltraExpandableGroupBox ModifiedDescriptionKeysGroupBox;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ModifiedDescriptionKeysGroupBoxPanel;
        private Infragistics.Win.Misc.UltraExpandableGroupBox DeletedDescriptionKeysGroupBox;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel DeletedDescriptionKeysGroupBoxPanel;
        private Infragistics.Win.Misc.UltraPanel GroupBoxesPanel;
        private Infragistics.Win.UltraWinGrid.UltraGrid ModifiedDescriptionKeysGrid;
        private Infragistics.Win.UltraWinGrid.UltraGrid SimilarDifferentDescriptionKeysGrid;
        internal Infragistics.Win.UltraWinGrid.UltraGrid DescriptionKeysGrid;
        private Infragistics.Win.Misc.UltraExpandableGroupBox NewGroupBox;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel NewGroupBoxPanel;
        private Infragistics.Win.UltraWinGrid.UltraGrid NewDescriptionKeysGrid;
        public System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripDropDownButton MainMenuToolStripDropDownButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem OptionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem UserGuideToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem VideosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem AboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem RequestNewFeatureToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ReportBugToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem UpdateApplicationLicensingToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem ExitToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton UserGuideToolStripButton;
        private System.Windows.Forms.ToolStripButton VideosToolStripButton;
        private System.Windows.Forms.ToolStripButton AboutToolStripButton;
    }
}
