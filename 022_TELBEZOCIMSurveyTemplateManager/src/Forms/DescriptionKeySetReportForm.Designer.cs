namespace TELBEZO.CIM.SurveyTemplateManager.Forms {
    public partial class DescriptionKeySetReportForm : System.Windows.Forms.Form {

        /// <summary>
        /// Builds five collapsed, top-docked key grids above a bottom-docked action bar.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinDataSource.UltraDataBand ultraDataBand1 = new Infragistics.Win.UltraWinDataSource.UltraDataBand(StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(14192));
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn1 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn(StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(14208));
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn2 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn(StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(14228));
            Infragistics.Win.UltraWinDataSource.UltraDataBand ultraDataBand2 = new Infragistics.Win.UltraWinDataSource.UltraDataBand(StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(14248));
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn3 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn(StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(14264));
            Infragistics.Win.UltraWinDataSource.UltraDataBand ultraDataBand3 = new Infragistics.Win.UltraWinDataSource.UltraDataBand(StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(14276));
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn4 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn(StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(14292));
            Infragistics.Win.UltraWinDataSource.UltraDataBand ultraDataBand4 = new Infragistics.Win.UltraWinDataSource.UltraDataBand(StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(14310));
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn5 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn(StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(14326));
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DescriptionKeySetReportForm));
            this.dataSource = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
            this.NewKeysGroup = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.NewKeysGroupPanel = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.KeySetGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.EditorContainer = new Infragistics.Win.UltraWinEditors.UltraControlContainerEditor(this.components);
            this.layoutManager = new Infragistics.Win.Misc.UltraGridBagLayoutManager(this.components);
            this.ModifiedKeysGroup = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ModifiedKeysGroupPanel = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.ModifiedKeysGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.FourthActionButton = new System.Windows.Forms.Button();
            this.ThirdActionButton = new System.Windows.Forms.Button();
            this.SecondActionButton = new System.Windows.Forms.Button();
            this.FirstActionButton = new System.Windows.Forms.Button();
            this.TopGroupBox = new Infragistics.Win.Misc.UltraGroupBox();
            this.ToolPanel = new System.Windows.Forms.Panel();
            this.FirstLabel = new System.Windows.Forms.Label();
            this.SecondLabel = new System.Windows.Forms.Label();
            this.ThirdLabel = new System.Windows.Forms.Label();
            this.FifthActionButton = new System.Windows.Forms.Button();
            this.SixthActionButton = new System.Windows.Forms.Button();
            this.SeventhActionButton = new System.Windows.Forms.Button();
            this.DeletedKeysGroup = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.DeletedKeysGroupPanel = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.DeletedKeysGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.UnchangedKeysGroup = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.UnchangedKeysGroupPanel = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.MissingKeysGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ActionPanel = new Infragistics.Win.Misc.UltraPanel();
            this.ExcludedKeysGroup = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ExcludedKeysGroupPanel = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.ExcludedKeysGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.DropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.FirstSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.SecondSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.FirstMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ThirdSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.SecondMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ThirdMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FourthMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FifthMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SixthMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RestrictedMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FourthSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.SeventhMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FifthSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.FirstToolButton = new System.Windows.Forms.ToolStripButton();
            this.SecondToolButton = new System.Windows.Forms.ToolStripButton();
            this.ThirdToolButton = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.dataSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NewKeysGroup)).BeginInit();
            this.NewKeysGroup.SuspendLayout();
            this.NewKeysGroupPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.KeySetGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EditorContainer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ModifiedKeysGroup)).BeginInit();
            this.ModifiedKeysGroup.SuspendLayout();
            this.ModifiedKeysGroupPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ModifiedKeysGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TopGroupBox)).BeginInit();
            this.TopGroupBox.SuspendLayout();
            this.ToolPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DeletedKeysGroup)).BeginInit();
            this.DeletedKeysGroup.SuspendLayout();
            this.DeletedKeysGroupPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DeletedKeysGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UnchangedKeysGroup)).BeginInit();
            this.UnchangedKeysGroup.SuspendLayout();
            this.UnchangedKeysGroupPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MissingKeysGrid)).BeginInit();
            this.ActionPanel.ClientArea.SuspendLayout();
            this.ActionPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ExcludedKeysGroup)).BeginInit();
            this.ExcludedKeysGroup.SuspendLayout();
            this.ExcludedKeysGroupPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ExcludedKeysGrid)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataSource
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
            this.dataSource.Band.ChildBands.AddRange(new object[] {
            ultraDataBand1,
            ultraDataBand2,
            ultraDataBand3,
            ultraDataBand4});
            // 
            // NewKeysGroup
            // 
            this.NewKeysGroup.Controls.Add(this.NewKeysGroupPanel);
            this.NewKeysGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.NewKeysGroup.Expanded = false;
            this.NewKeysGroup.ExpandedSize = new System.Drawing.Size(845, 270);
            this.NewKeysGroup.Location = new System.Drawing.Point(0, 0);
            this.NewKeysGroup.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(14348);
            this.NewKeysGroup.Size = new System.Drawing.Size(845, 24);
            this.NewKeysGroup.TabIndex = 0;
            this.NewKeysGroup.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(14414);
            this.NewKeysGroup.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.XP;
            // 
            // NewKeysGroupPanel
            // 
            this.NewKeysGroupPanel.Controls.Add(this.KeySetGrid);
            this.NewKeysGroupPanel.Location = new System.Drawing.Point(-10000, -10000);
            this.NewKeysGroupPanel.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(14436);
            this.NewKeysGroupPanel.Size = new System.Drawing.Size(895, 198);
            this.NewKeysGroupPanel.TabIndex = 0;
            this.NewKeysGroupPanel.Visible = false;
            // 
            // KeySetGrid
            // 
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.KeySetGrid.DisplayLayout.Appearance = appearance1;
            this.KeySetGrid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.KeySetGrid.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.BorderColor = System.Drawing.SystemColors.Window;
            this.KeySetGrid.DisplayLayout.GroupByBox.Appearance = appearance2;
            appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
            this.KeySetGrid.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
            this.KeySetGrid.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.KeySetGrid.DisplayLayout.GroupByBox.Hidden = true;
            appearance4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance4.BackColor2 = System.Drawing.SystemColors.Control;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            this.KeySetGrid.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
            this.KeySetGrid.DisplayLayout.MaxColScrollRegions = 1;
            this.KeySetGrid.DisplayLayout.MaxRowScrollRegions = 1;
            this.KeySetGrid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.KeySetGrid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance5.BackColor = System.Drawing.SystemColors.Window;
            this.KeySetGrid.DisplayLayout.Override.CardAreaAppearance = appearance5;
            appearance6.BorderColor = System.Drawing.Color.Silver;
            appearance6.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.KeySetGrid.DisplayLayout.Override.CellAppearance = appearance6;
            this.KeySetGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.KeySetGrid.DisplayLayout.Override.CellPadding = 0;
            appearance7.BackColor = System.Drawing.SystemColors.Control;
            appearance7.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance7.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance7.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance7.BorderColor = System.Drawing.SystemColors.Window;
            this.KeySetGrid.DisplayLayout.Override.GroupByRowAppearance = appearance7;
            appearance8.TextHAlignAsString = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(14498);
            this.KeySetGrid.DisplayLayout.Override.HeaderAppearance = appearance8;
            this.KeySetGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.KeySetGrid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance9.BackColor = System.Drawing.SystemColors.Window;
            appearance9.BorderColor = System.Drawing.Color.Silver;
            this.KeySetGrid.DisplayLayout.Override.RowAppearance = appearance9;
            this.KeySetGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.KeySetGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            appearance10.BackColor = System.Drawing.SystemColors.ControlLight;
            this.KeySetGrid.DisplayLayout.Override.TemplateAddRowAppearance = appearance10;
            this.KeySetGrid.DisplayLayout.Override.WrapHeaderText = Infragistics.Win.DefaultableBoolean.True;
            this.KeySetGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.KeySetGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.KeySetGrid.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.KeySetGrid.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.KeySetGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.KeySetGrid.Location = new System.Drawing.Point(0, 0);
            this.KeySetGrid.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(14510);
            this.KeySetGrid.Size = new System.Drawing.Size(895, 198);
            this.KeySetGrid.TabIndex = 2;
            this.KeySetGrid.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(14548);
            this.KeySetGrid.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.OnAfterSelectChange);
            this.KeySetGrid.ClickCell += new Infragistics.Win.UltraWinGrid.ClickCellEventHandler(this.ClearSelectionExceptKeySetGrid);
            // 
            // EditorContainer
            // 
            this.EditorContainer.ContainingControl = this;
            this.EditorContainer.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(14604);
            // 
            // ModifiedKeysGroup
            // 
            this.ModifiedKeysGroup.Controls.Add(this.ModifiedKeysGroupPanel);
            this.ModifiedKeysGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.ModifiedKeysGroup.Expanded = false;
            this.ModifiedKeysGroup.ExpandedSize = new System.Drawing.Size(845, 281);
            this.ModifiedKeysGroup.Location = new System.Drawing.Point(0, 24);
            this.ModifiedKeysGroup.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(14664);
            this.ModifiedKeysGroup.Size = new System.Drawing.Size(845, 24);
            this.ModifiedKeysGroup.TabIndex = 1;
            this.ModifiedKeysGroup.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(14738);
            this.ModifiedKeysGroup.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.XP;
            // 
            // ModifiedKeysGroupPanel
            // 
            this.ModifiedKeysGroupPanel.Controls.Add(this.ModifiedKeysGrid);
            this.ModifiedKeysGroupPanel.Location = new System.Drawing.Point(-10000, -10000);
            this.ModifiedKeysGroupPanel.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(14766);
            this.ModifiedKeysGroupPanel.Size = new System.Drawing.Size(878, 257);
            this.ModifiedKeysGroupPanel.TabIndex = 0;
            this.ModifiedKeysGroupPanel.Visible = false;
            // 
            // ModifiedKeysGrid
            // 
            appearance11.BackColor = System.Drawing.SystemColors.Window;
            appearance11.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ModifiedKeysGrid.DisplayLayout.Appearance = appearance11;
            this.ModifiedKeysGrid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ModifiedKeysGrid.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance12.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance12.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance12.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance12.BorderColor = System.Drawing.SystemColors.Window;
            this.ModifiedKeysGrid.DisplayLayout.GroupByBox.Appearance = appearance12;
            appearance13.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ModifiedKeysGrid.DisplayLayout.GroupByBox.BandLabelAppearance = appearance13;
            this.ModifiedKeysGrid.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ModifiedKeysGrid.DisplayLayout.GroupByBox.Hidden = true;
            appearance14.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance14.BackColor2 = System.Drawing.SystemColors.Control;
            appearance14.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance14.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ModifiedKeysGrid.DisplayLayout.GroupByBox.PromptAppearance = appearance14;
            this.ModifiedKeysGrid.DisplayLayout.MaxColScrollRegions = 1;
            this.ModifiedKeysGrid.DisplayLayout.MaxRowScrollRegions = 1;
            this.ModifiedKeysGrid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ModifiedKeysGrid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance15.BackColor = System.Drawing.SystemColors.Window;
            this.ModifiedKeysGrid.DisplayLayout.Override.CardAreaAppearance = appearance15;
            appearance16.BorderColor = System.Drawing.Color.Silver;
            appearance16.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ModifiedKeysGrid.DisplayLayout.Override.CellAppearance = appearance16;
            this.ModifiedKeysGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.ModifiedKeysGrid.DisplayLayout.Override.CellPadding = 0;
            appearance17.BackColor = System.Drawing.SystemColors.Control;
            appearance17.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance17.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance17.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance17.BorderColor = System.Drawing.SystemColors.Window;
            this.ModifiedKeysGrid.DisplayLayout.Override.GroupByRowAppearance = appearance17;
            appearance18.TextHAlignAsString = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(14498);
            this.ModifiedKeysGrid.DisplayLayout.Override.HeaderAppearance = appearance18;
            this.ModifiedKeysGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ModifiedKeysGrid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance19.BackColor = System.Drawing.SystemColors.Window;
            appearance19.BorderColor = System.Drawing.Color.Silver;
            this.ModifiedKeysGrid.DisplayLayout.Override.RowAppearance = appearance19;
            this.ModifiedKeysGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.ModifiedKeysGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            appearance20.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ModifiedKeysGrid.DisplayLayout.Override.TemplateAddRowAppearance = appearance20;
            this.ModifiedKeysGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ModifiedKeysGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ModifiedKeysGrid.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.ModifiedKeysGrid.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.ModifiedKeysGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ModifiedKeysGrid.Location = new System.Drawing.Point(0, 0);
            this.ModifiedKeysGrid.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(14828);
            this.ModifiedKeysGrid.Size = new System.Drawing.Size(878, 257);
            this.ModifiedKeysGrid.TabIndex = 2;
            this.ModifiedKeysGrid.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(14874);
            this.ModifiedKeysGrid.ClickCell += new Infragistics.Win.UltraWinGrid.ClickCellEventHandler(this.ClearSelectionExceptModifiedGrid);
            // 
            // FourthActionButton
            // 
            this.FourthActionButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.FourthActionButton.Location = new System.Drawing.Point(521, 20);
            this.FourthActionButton.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(14898);
            this.FourthActionButton.Size = new System.Drawing.Size(75, 23);
            this.FourthActionButton.TabIndex = 2;
            this.FourthActionButton.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(14922);
            this.FourthActionButton.UseVisualStyleBackColor = true;
            this.FourthActionButton.Click += new System.EventHandler(this.OnSummaryClicked);
            // 
            // ThirdActionButton
            // 
            this.ThirdActionButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ThirdActionButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ThirdActionButton.Location = new System.Drawing.Point(602, 20);
            this.ThirdActionButton.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9880);
            this.ThirdActionButton.Size = new System.Drawing.Size(75, 23);
            this.ThirdActionButton.TabIndex = 3;
            this.ThirdActionButton.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9902);
            this.ThirdActionButton.UseVisualStyleBackColor = true;
            this.ThirdActionButton.Click += new System.EventHandler(this.OnExitClicked);
            // 
            // SecondActionButton
            // 
            this.SecondActionButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.SecondActionButton.Location = new System.Drawing.Point(683, 20);
            this.SecondActionButton.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(14930);
            this.SecondActionButton.Size = new System.Drawing.Size(75, 23);
            this.SecondActionButton.TabIndex = 4;
            this.SecondActionButton.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(14064);
            this.SecondActionButton.UseVisualStyleBackColor = true;
            this.SecondActionButton.Click += new System.EventHandler(this.OnImportClick);
            // 
            // FirstActionButton
            // 
            this.FirstActionButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.FirstActionButton.Location = new System.Drawing.Point(764, 20);
            this.FirstActionButton.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(14948);
            this.FirstActionButton.Size = new System.Drawing.Size(75, 23);
            this.FirstActionButton.TabIndex = 5;
            this.FirstActionButton.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(14970);
            this.FirstActionButton.UseVisualStyleBackColor = true;
            this.FirstActionButton.Click += new System.EventHandler(this.LoadReport);
            // 
            // TopGroupBox
            // 
            this.TopGroupBox.Controls.Add(this.ToolPanel);
            this.TopGroupBox.Controls.Add(this.FirstActionButton);
            this.TopGroupBox.Controls.Add(this.FourthActionButton);
            this.TopGroupBox.Controls.Add(this.ThirdActionButton);
            this.TopGroupBox.Controls.Add(this.SecondActionButton);
            this.TopGroupBox.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.TopGroupBox.Location = new System.Drawing.Point(0, 534);
            this.TopGroupBox.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(14986);
            this.TopGroupBox.Size = new System.Drawing.Size(845, 49);
            this.TopGroupBox.TabIndex = 6;
            // 
            // ToolPanel
            // 
            this.ToolPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ToolPanel.Controls.Add(this.FirstLabel);
            this.ToolPanel.Controls.Add(this.SecondLabel);
            this.ToolPanel.Controls.Add(this.ThirdLabel);
            this.ToolPanel.Controls.Add(this.FifthActionButton);
            this.ToolPanel.Controls.Add(this.SixthActionButton);
            this.ToolPanel.Controls.Add(this.SeventhActionButton);
            this.ToolPanel.Location = new System.Drawing.Point(0, 4);
            this.ToolPanel.MaximumSize = new System.Drawing.Size(240, 45);
            this.ToolPanel.MinimumSize = new System.Drawing.Size(240, 45);
            this.ToolPanel.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15018);
            this.ToolPanel.Size = new System.Drawing.Size(240, 45);
            this.ToolPanel.TabIndex = 17;
            // 
            // FirstLabel
            // 
            this.FirstLabel.AutoSize = true;
            this.FirstLabel.ForeColor = System.Drawing.Color.Blue;
            this.FirstLabel.Location = new System.Drawing.Point(38, 30);
            this.FirstLabel.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15034);
            this.FirstLabel.Size = new System.Drawing.Size(174, 13);
            this.FirstLabel.TabIndex = 17;
            this.FirstLabel.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15078);
            // 
            // SecondLabel
            // 
            this.SecondLabel.AutoSize = true;
            this.SecondLabel.ForeColor = System.Drawing.Color.Red;
            this.SecondLabel.Location = new System.Drawing.Point(38, 17);
            this.SecondLabel.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15154);
            this.SecondLabel.Size = new System.Drawing.Size(29, 13);
            this.SecondLabel.TabIndex = 16;
            this.SecondLabel.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7184);
            // 
            // ThirdLabel
            // 
            this.ThirdLabel.AutoSize = true;
            this.ThirdLabel.ForeColor = System.Drawing.Color.Green;
            this.ThirdLabel.Location = new System.Drawing.Point(38, 4);
            this.ThirdLabel.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15170);
            this.ThirdLabel.Size = new System.Drawing.Size(48, 13);
            this.ThirdLabel.TabIndex = 15;
            this.ThirdLabel.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15186);
            // 
            // FifthActionButton
            // 
            this.FifthActionButton.BackColor = System.Drawing.Color.Blue;
            this.FifthActionButton.Enabled = false;
            this.FifthActionButton.Location = new System.Drawing.Point(3, 29);
            this.FifthActionButton.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15204);
            this.FifthActionButton.Size = new System.Drawing.Size(35, 14);
            this.FifthActionButton.TabIndex = 14;
            this.FifthActionButton.TabStop = false;
            this.FifthActionButton.UseVisualStyleBackColor = false;
            // 
            // SixthActionButton
            // 
            this.SixthActionButton.BackColor = System.Drawing.Color.Green;
            this.SixthActionButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.SixthActionButton.Enabled = false;
            this.SixthActionButton.Location = new System.Drawing.Point(3, 3);
            this.SixthActionButton.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15222);
            this.SixthActionButton.Size = new System.Drawing.Size(35, 14);
            this.SixthActionButton.TabIndex = 12;
            this.SixthActionButton.TabStop = false;
            this.SixthActionButton.UseVisualStyleBackColor = false;
            // 
            // SeventhActionButton
            // 
            this.SeventhActionButton.BackColor = System.Drawing.Color.Red;
            this.SeventhActionButton.Enabled = false;
            this.SeventhActionButton.Location = new System.Drawing.Point(3, 15);
            this.SeventhActionButton.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15240);
            this.SeventhActionButton.Size = new System.Drawing.Size(35, 14);
            this.SeventhActionButton.TabIndex = 13;
            this.SeventhActionButton.TabStop = false;
            this.SeventhActionButton.UseVisualStyleBackColor = false;
            // 
            // DeletedKeysGroup
            // 
            this.DeletedKeysGroup.Controls.Add(this.DeletedKeysGroupPanel);
            this.DeletedKeysGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.DeletedKeysGroup.Expanded = false;
            this.DeletedKeysGroup.ExpandedSize = new System.Drawing.Size(845, 300);
            this.DeletedKeysGroup.Location = new System.Drawing.Point(0, 72);
            this.DeletedKeysGroup.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15258);
            this.DeletedKeysGroup.Size = new System.Drawing.Size(845, 24);
            this.DeletedKeysGroup.TabIndex = 8;
            this.DeletedKeysGroup.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15332);
            this.DeletedKeysGroup.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.XP;
            // 
            // DeletedKeysGroupPanel
            // 
            this.DeletedKeysGroupPanel.Controls.Add(this.DeletedKeysGrid);
            this.DeletedKeysGroupPanel.Location = new System.Drawing.Point(-10000, -10000);
            this.DeletedKeysGroupPanel.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15362);
            this.DeletedKeysGroupPanel.Size = new System.Drawing.Size(878, 512);
            this.DeletedKeysGroupPanel.TabIndex = 0;
            this.DeletedKeysGroupPanel.Visible = false;
            // 
            // DeletedKeysGrid
            // 
            appearance21.BackColor = System.Drawing.SystemColors.Window;
            appearance21.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.DeletedKeysGrid.DisplayLayout.Appearance = appearance21;
            this.DeletedKeysGrid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.DeletedKeysGrid.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance22.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance22.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance22.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance22.BorderColor = System.Drawing.SystemColors.Window;
            this.DeletedKeysGrid.DisplayLayout.GroupByBox.Appearance = appearance22;
            appearance23.ForeColor = System.Drawing.SystemColors.GrayText;
            this.DeletedKeysGrid.DisplayLayout.GroupByBox.BandLabelAppearance = appearance23;
            this.DeletedKeysGrid.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.DeletedKeysGrid.DisplayLayout.GroupByBox.Hidden = true;
            appearance24.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance24.BackColor2 = System.Drawing.SystemColors.Control;
            appearance24.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance24.ForeColor = System.Drawing.SystemColors.GrayText;
            this.DeletedKeysGrid.DisplayLayout.GroupByBox.PromptAppearance = appearance24;
            this.DeletedKeysGrid.DisplayLayout.MaxColScrollRegions = 1;
            this.DeletedKeysGrid.DisplayLayout.MaxRowScrollRegions = 1;
            appearance25.BackColor = System.Drawing.SystemColors.Window;
            appearance25.ForeColor = System.Drawing.SystemColors.ControlText;
            this.DeletedKeysGrid.DisplayLayout.Override.ActiveCellAppearance = appearance25;
            this.DeletedKeysGrid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.DeletedKeysGrid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance26.BackColor = System.Drawing.SystemColors.Window;
            this.DeletedKeysGrid.DisplayLayout.Override.CardAreaAppearance = appearance26;
            appearance27.BorderColor = System.Drawing.Color.Silver;
            appearance27.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.DeletedKeysGrid.DisplayLayout.Override.CellAppearance = appearance27;
            this.DeletedKeysGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.DeletedKeysGrid.DisplayLayout.Override.CellPadding = 0;
            appearance28.BackColor = System.Drawing.SystemColors.Control;
            appearance28.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance28.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance28.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance28.BorderColor = System.Drawing.SystemColors.Window;
            this.DeletedKeysGrid.DisplayLayout.Override.GroupByRowAppearance = appearance28;
            appearance29.TextHAlignAsString = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(14498);
            this.DeletedKeysGrid.DisplayLayout.Override.HeaderAppearance = appearance29;
            this.DeletedKeysGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.DeletedKeysGrid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance30.BackColor = System.Drawing.SystemColors.Window;
            appearance30.BorderColor = System.Drawing.Color.Silver;
            this.DeletedKeysGrid.DisplayLayout.Override.RowAppearance = appearance30;
            this.DeletedKeysGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.DeletedKeysGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            appearance31.BackColor = System.Drawing.SystemColors.ControlLight;
            this.DeletedKeysGrid.DisplayLayout.Override.TemplateAddRowAppearance = appearance31;
            this.DeletedKeysGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.DeletedKeysGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.DeletedKeysGrid.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.DeletedKeysGrid.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.DeletedKeysGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DeletedKeysGrid.Location = new System.Drawing.Point(0, 0);
            this.DeletedKeysGrid.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15424);
            this.DeletedKeysGrid.Size = new System.Drawing.Size(878, 512);
            this.DeletedKeysGrid.TabIndex = 5;
            this.DeletedKeysGrid.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(14874);
            this.DeletedKeysGrid.ClickCell += new Infragistics.Win.UltraWinGrid.ClickCellEventHandler(this.ClearSelectionExceptDuplicateGrid);
            // 
            // UnchangedKeysGroup
            // 
            this.UnchangedKeysGroup.Controls.Add(this.UnchangedKeysGroupPanel);
            this.UnchangedKeysGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.UnchangedKeysGroup.Expanded = false;
            this.UnchangedKeysGroup.ExpandedSize = new System.Drawing.Size(845, 270);
            this.UnchangedKeysGroup.Location = new System.Drawing.Point(0, 48);
            this.UnchangedKeysGroup.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15470);
            this.UnchangedKeysGroup.Size = new System.Drawing.Size(845, 24);
            this.UnchangedKeysGroup.TabIndex = 9;
            this.UnchangedKeysGroup.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15548);
            this.UnchangedKeysGroup.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.XP;
            // 
            // UnchangedKeysGroupPanel
            // 
            this.UnchangedKeysGroupPanel.Controls.Add(this.MissingKeysGrid);
            this.UnchangedKeysGroupPanel.Location = new System.Drawing.Point(-10000, -10000);
            this.UnchangedKeysGroupPanel.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15582);
            this.UnchangedKeysGroupPanel.Size = new System.Drawing.Size(878, 277);
            this.UnchangedKeysGroupPanel.TabIndex = 0;
            this.UnchangedKeysGroupPanel.Visible = false;
            // 
            // MissingKeysGrid
            // 
            appearance32.BackColor = System.Drawing.SystemColors.Window;
            appearance32.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.MissingKeysGrid.DisplayLayout.Appearance = appearance32;
            this.MissingKeysGrid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.MissingKeysGrid.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance33.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance33.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance33.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance33.BorderColor = System.Drawing.SystemColors.Window;
            this.MissingKeysGrid.DisplayLayout.GroupByBox.Appearance = appearance33;
            appearance34.ForeColor = System.Drawing.SystemColors.GrayText;
            this.MissingKeysGrid.DisplayLayout.GroupByBox.BandLabelAppearance = appearance34;
            this.MissingKeysGrid.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.MissingKeysGrid.DisplayLayout.GroupByBox.Hidden = true;
            appearance35.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance35.BackColor2 = System.Drawing.SystemColors.Control;
            appearance35.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance35.ForeColor = System.Drawing.SystemColors.GrayText;
            this.MissingKeysGrid.DisplayLayout.GroupByBox.PromptAppearance = appearance35;
            this.MissingKeysGrid.DisplayLayout.MaxColScrollRegions = 1;
            this.MissingKeysGrid.DisplayLayout.MaxRowScrollRegions = 1;
            appearance36.BackColor = System.Drawing.SystemColors.Window;
            appearance36.ForeColor = System.Drawing.SystemColors.ControlText;
            this.MissingKeysGrid.DisplayLayout.Override.ActiveCellAppearance = appearance36;
            this.MissingKeysGrid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.MissingKeysGrid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance37.BackColor = System.Drawing.SystemColors.Window;
            this.MissingKeysGrid.DisplayLayout.Override.CardAreaAppearance = appearance37;
            appearance38.BorderColor = System.Drawing.Color.Silver;
            appearance38.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.MissingKeysGrid.DisplayLayout.Override.CellAppearance = appearance38;
            this.MissingKeysGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.MissingKeysGrid.DisplayLayout.Override.CellPadding = 0;
            appearance39.BackColor = System.Drawing.SystemColors.Control;
            appearance39.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance39.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance39.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance39.BorderColor = System.Drawing.SystemColors.Window;
            this.MissingKeysGrid.DisplayLayout.Override.GroupByRowAppearance = appearance39;
            appearance40.TextHAlignAsString = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(14498);
            this.MissingKeysGrid.DisplayLayout.Override.HeaderAppearance = appearance40;
            this.MissingKeysGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.MissingKeysGrid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance41.BackColor = System.Drawing.SystemColors.Window;
            appearance41.BorderColor = System.Drawing.Color.Silver;
            this.MissingKeysGrid.DisplayLayout.Override.RowAppearance = appearance41;
            this.MissingKeysGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.MissingKeysGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            appearance42.BackColor = System.Drawing.SystemColors.ControlLight;
            this.MissingKeysGrid.DisplayLayout.Override.TemplateAddRowAppearance = appearance42;
            this.MissingKeysGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.MissingKeysGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.MissingKeysGrid.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.MissingKeysGrid.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.MissingKeysGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MissingKeysGrid.Location = new System.Drawing.Point(0, 0);
            this.MissingKeysGrid.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15644);
            this.MissingKeysGrid.Size = new System.Drawing.Size(878, 277);
            this.MissingKeysGrid.TabIndex = 4;
            this.MissingKeysGrid.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(14874);
            this.MissingKeysGrid.ClickCell += new Infragistics.Win.UltraWinGrid.ClickCellEventHandler(this.ClearSelectionExceptMissingGrid);
            // 
            // ActionPanel
            // 
            this.ActionPanel.AutoScroll = true;
            this.ActionPanel.ClientArea.Controls.Add(this.ExcludedKeysGroup);
            this.ActionPanel.ClientArea.Controls.Add(this.DeletedKeysGroup);
            this.ActionPanel.ClientArea.Controls.Add(this.UnchangedKeysGroup);
            this.ActionPanel.ClientArea.Controls.Add(this.ModifiedKeysGroup);
            this.ActionPanel.ClientArea.Controls.Add(this.NewKeysGroup);
            this.ActionPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ActionPanel.Location = new System.Drawing.Point(0, 43);
            this.ActionPanel.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15694);
            this.ActionPanel.Size = new System.Drawing.Size(845, 491);
            this.ActionPanel.TabIndex = 10;
            // 
            // ExcludedKeysGroup
            // 
            this.ExcludedKeysGroup.Controls.Add(this.ExcludedKeysGroupPanel);
            this.ExcludedKeysGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.ExcludedKeysGroup.Expanded = false;
            this.ExcludedKeysGroup.ExpandedSize = new System.Drawing.Size(845, 220);
            this.ExcludedKeysGroup.Location = new System.Drawing.Point(0, 96);
            this.ExcludedKeysGroup.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15720);
            this.ExcludedKeysGroup.Size = new System.Drawing.Size(845, 24);
            this.ExcludedKeysGroup.TabIndex = 10;
            this.ExcludedKeysGroup.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15798);
            this.ExcludedKeysGroup.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.XP;
            // 
            // ExcludedKeysGroupPanel
            // 
            this.ExcludedKeysGroupPanel.Controls.Add(this.ExcludedKeysGrid);
            this.ExcludedKeysGroupPanel.Location = new System.Drawing.Point(-10000, -10000);
            this.ExcludedKeysGroupPanel.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15832);
            this.ExcludedKeysGroupPanel.Size = new System.Drawing.Size(895, 166);
            this.ExcludedKeysGroupPanel.TabIndex = 0;
            this.ExcludedKeysGroupPanel.Visible = false;
            // 
            // ExcludedKeysGrid
            // 
            appearance43.BackColor = System.Drawing.SystemColors.Window;
            appearance43.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ExcludedKeysGrid.DisplayLayout.Appearance = appearance43;
            this.ExcludedKeysGrid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ExcludedKeysGrid.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance44.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance44.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance44.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance44.BorderColor = System.Drawing.SystemColors.Window;
            this.ExcludedKeysGrid.DisplayLayout.GroupByBox.Appearance = appearance44;
            appearance45.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ExcludedKeysGrid.DisplayLayout.GroupByBox.BandLabelAppearance = appearance45;
            this.ExcludedKeysGrid.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance46.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance46.BackColor2 = System.Drawing.SystemColors.Control;
            appearance46.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance46.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ExcludedKeysGrid.DisplayLayout.GroupByBox.PromptAppearance = appearance46;
            this.ExcludedKeysGrid.DisplayLayout.MaxColScrollRegions = 1;
            this.ExcludedKeysGrid.DisplayLayout.MaxRowScrollRegions = 1;
            this.ExcludedKeysGrid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ExcludedKeysGrid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance47.BackColor = System.Drawing.SystemColors.Window;
            this.ExcludedKeysGrid.DisplayLayout.Override.CardAreaAppearance = appearance47;
            appearance48.BorderColor = System.Drawing.Color.Silver;
            appearance48.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ExcludedKeysGrid.DisplayLayout.Override.CellAppearance = appearance48;
            this.ExcludedKeysGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.ExcludedKeysGrid.DisplayLayout.Override.CellPadding = 0;
            appearance49.BackColor = System.Drawing.SystemColors.Control;
            appearance49.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance49.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance49.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance49.BorderColor = System.Drawing.SystemColors.Window;
            this.ExcludedKeysGrid.DisplayLayout.Override.GroupByRowAppearance = appearance49;
            appearance50.TextHAlignAsString = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(14498);
            this.ExcludedKeysGrid.DisplayLayout.Override.HeaderAppearance = appearance50;
            this.ExcludedKeysGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ExcludedKeysGrid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance51.BackColor = System.Drawing.SystemColors.Window;
            appearance51.BorderColor = System.Drawing.Color.Silver;
            this.ExcludedKeysGrid.DisplayLayout.Override.RowAppearance = appearance51;
            this.ExcludedKeysGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.ExcludedKeysGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            appearance52.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ExcludedKeysGrid.DisplayLayout.Override.TemplateAddRowAppearance = appearance52;
            this.ExcludedKeysGrid.DisplayLayout.Override.WrapHeaderText = Infragistics.Win.DefaultableBoolean.True;
            this.ExcludedKeysGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ExcludedKeysGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ExcludedKeysGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ExcludedKeysGrid.Location = new System.Drawing.Point(0, 0);
            this.ExcludedKeysGrid.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15894);
            this.ExcludedKeysGrid.Size = new System.Drawing.Size(895, 166);
            this.ExcludedKeysGrid.TabIndex = 1;
            this.ExcludedKeysGrid.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15944);
            this.ExcludedKeysGrid.ClickCell += new Infragistics.Win.UltraWinGrid.ClickCellEventHandler(this.ClearSelectionExceptExtraGrid);
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.Color.White;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DropDownButton,
            this.FifthSeparator,
            this.FirstToolButton,
            this.SecondToolButton,
            this.ThirdToolButton});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7520);
            this.toolStrip1.Padding = new System.Windows.Forms.Padding(0);
            this.toolStrip1.Size = new System.Drawing.Size(845, 43);
            this.toolStrip1.TabIndex = 13;
            this.toolStrip1.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7520);
            // 
            // DropDownButton
            // 
            this.DropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.DropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FirstSeparator,
            this.SecondSeparator,
            this.FirstMenuItem,
            this.ThirdSeparator,
            this.SecondMenuItem,
            this.ThirdMenuItem,
            this.FourthMenuItem,
            this.FifthMenuItem,
            this.SixthMenuItem,
            this.RestrictedMenuItem,
            this.FourthSeparator,
            this.SeventhMenuItem});
            this.DropDownButton.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7544))));
            this.DropDownButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.DropDownButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.DropDownButton.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7578);
            this.DropDownButton.Padding = new System.Windows.Forms.Padding(2);
            this.DropDownButton.Size = new System.Drawing.Size(49, 40);
            // 
            // FirstSeparator
            // 
            this.FirstSeparator.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7600);
            this.FirstSeparator.Size = new System.Drawing.Size(155, 6);
            // 
            // SecondSeparator
            // 
            this.SecondSeparator.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7642);
            this.SecondSeparator.Size = new System.Drawing.Size(155, 6);
            // 
            // FirstMenuItem
            // 
            this.FirstMenuItem.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7684))));
            this.FirstMenuItem.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7722);
            this.FirstMenuItem.Size = new System.Drawing.Size(158, 22);
            this.FirstMenuItem.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7748);
            this.FirstMenuItem.ToolTipText = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7766);
            this.FirstMenuItem.Click += new System.EventHandler(this.OnOptionsMenuClick);
            // 
            // ThirdSeparator
            // 
            this.ThirdSeparator.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7874);
            this.ThirdSeparator.Size = new System.Drawing.Size(155, 6);
            // 
            // SecondMenuItem
            // 
            this.SecondMenuItem.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7914))));
            this.SecondMenuItem.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7946);
            this.SecondMenuItem.Size = new System.Drawing.Size(158, 22);
            this.SecondMenuItem.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7966);
            this.SecondMenuItem.ToolTipText = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7978);
            this.SecondMenuItem.Click += new System.EventHandler(this.OnHelpMenuClick);
            // 
            // ThirdMenuItem
            // 
            this.ThirdMenuItem.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8062))));
            this.ThirdMenuItem.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8098);
            this.ThirdMenuItem.Size = new System.Drawing.Size(158, 22);
            this.ThirdMenuItem.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8122);
            this.ThirdMenuItem.Click += new System.EventHandler(this.OnHelpMenuClick);
            // 
            // FourthMenuItem
            // 
            this.FourthMenuItem.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8138))));
            this.FourthMenuItem.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8172);
            this.FourthMenuItem.Size = new System.Drawing.Size(158, 22);
            this.FourthMenuItem.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8194);
            this.FourthMenuItem.ToolTipText = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8208);
            this.FourthMenuItem.Click += new System.EventHandler(this.OnAboutMenuClick);
            // 
            // FifthMenuItem
            // 
            this.FifthMenuItem.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8248))));
            this.FifthMenuItem.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8326);
            this.FifthMenuItem.Size = new System.Drawing.Size(158, 22);
            this.FifthMenuItem.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8392);
            this.FifthMenuItem.Click += new System.EventHandler(this.OnSecondActionClick);
            // 
            // SixthMenuItem
            // 
            this.SixthMenuItem.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8426))));
            this.SixthMenuItem.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8494);
            this.SixthMenuItem.Size = new System.Drawing.Size(158, 22);
            this.SixthMenuItem.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8550);
            this.SixthMenuItem.Click += new System.EventHandler(this.OnThirdActionClick);
            // 
            // RestrictedMenuItem
            // 
            this.RestrictedMenuItem.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8574))));
            this.RestrictedMenuItem.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8626);
            this.RestrictedMenuItem.Size = new System.Drawing.Size(158, 22);
            this.RestrictedMenuItem.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8666);
            this.RestrictedMenuItem.ToolTipText = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8700);
            this.RestrictedMenuItem.Click += new System.EventHandler(this.HandleChangeLicensingClick);
            // 
            // FourthSeparator
            // 
            this.FourthSeparator.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8870);
            this.FourthSeparator.Size = new System.Drawing.Size(155, 6);
            // 
            // SeventhMenuItem
            // 
            this.SeventhMenuItem.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8912);
            this.SeventhMenuItem.Size = new System.Drawing.Size(158, 22);
            this.SeventhMenuItem.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8932);
            this.SeventhMenuItem.ToolTipText = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8944);
            this.SeventhMenuItem.Click += new System.EventHandler(this.OnExitClick);
            // 
            // FifthSeparator
            // 
            this.FifthSeparator.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8986);
            this.FifthSeparator.Size = new System.Drawing.Size(6, 43);
            // 
            // FirstToolButton
            // 
            this.FirstToolButton.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9128))));
            this.FirstToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.FirstToolButton.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9158);
            this.FirstToolButton.Size = new System.Drawing.Size(52, 40);
            this.FirstToolButton.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7966);
            this.FirstToolButton.ToolTipText = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7978);
            this.FirstToolButton.Click += new System.EventHandler(this.OnHelpButtonClick);
            // 
            // SecondToolButton
            // 
            this.SecondToolButton.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9176))));
            this.SecondToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SecondToolButton.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9210);
            this.SecondToolButton.Size = new System.Drawing.Size(62, 40);
            this.SecondToolButton.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8122);
            this.SecondToolButton.Click += new System.EventHandler(this.OnFourthActionClick);
            // 
            // ThirdToolButton
            // 
            this.ThirdToolButton.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9316))));
            this.ThirdToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ThirdToolButton.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9348);
            this.ThirdToolButton.Size = new System.Drawing.Size(60, 40);
            this.ThirdToolButton.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8194);
            this.ThirdToolButton.ToolTipText = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8208);
            this.ThirdToolButton.Click += new System.EventHandler(this.OnAboutButtonClick);
            // 
            // DescriptionKeySetReportForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(845, 583);
            this.Controls.Add(this.ActionPanel);
            this.Controls.Add(this.TopGroupBox);
            this.Controls.Add(this.toolStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10434))));
            this.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15968);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10502);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.HandleFormClosed);
            this.Load += new System.EventHandler(this.OnContentsClick);
            ((System.ComponentModel.ISupportInitialize)(this.dataSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NewKeysGroup)).EndInit();
            this.NewKeysGroup.ResumeLayout(false);
            this.NewKeysGroupPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.KeySetGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EditorContainer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ModifiedKeysGroup)).EndInit();
            this.ModifiedKeysGroup.ResumeLayout(false);
            this.ModifiedKeysGroupPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ModifiedKeysGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TopGroupBox)).EndInit();
            this.TopGroupBox.ResumeLayout(false);
            this.ToolPanel.ResumeLayout(false);
            this.ToolPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DeletedKeysGroup)).EndInit();
            this.DeletedKeysGroup.ResumeLayout(false);
            this.DeletedKeysGroupPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DeletedKeysGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UnchangedKeysGroup)).EndInit();
            this.UnchangedKeysGroup.ResumeLayout(false);
            this.UnchangedKeysGroupPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MissingKeysGrid)).EndInit();
            this.ActionPanel.ClientArea.ResumeLayout(false);
            this.ActionPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ExcludedKeysGroup)).EndInit();
            this.ExcludedKeysGroup.ResumeLayout(false);
            this.ExcludedKeysGroupPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ExcludedKeysGrid)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
