namespace TELBEZO.RET.ViewCreator
{
    partial class SheetViewsControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                if (tsProgressBar != null)
                {
                    tsProgressBar.Dispose();
                    tsProgressBar = null;
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("", -1);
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
            this.grdMain = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.cmnuGrid = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmnuItemSetAll = new System.Windows.Forms.ToolStripMenuItem();
            this.btnUpdateSheets = new System.Windows.Forms.Button();
            this.btnAddRow = new System.Windows.Forms.Button();
            this.btnSetAllCheckboxes = new System.Windows.Forms.Button();
            this.btnAddSheets = new System.Windows.Forms.Button();
            this.lblMessage = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
            this.cmnuGrid.SuspendLayout();
            this.SuspendLayout();
            // 
            // grdMain
            // 
            this.grdMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdMain.ContextMenuStrip = this.cmnuGrid;
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.grdMain.DisplayLayout.Appearance = appearance1;
            this.grdMain.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridBand1.ColHeaderLines = 2;
            ultraGridBand1.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            ultraGridBand1.Override.FixedHeaderIndicator = Infragistics.Win.UltraWinGrid.FixedHeaderIndicator.None;
            this.grdMain.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.grdMain.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.grdMain.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.BorderColor = System.Drawing.SystemColors.Window;
            this.grdMain.DisplayLayout.GroupByBox.Appearance = appearance2;
            appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
            this.grdMain.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
            this.grdMain.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance4.BackColor2 = System.Drawing.SystemColors.Control;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            this.grdMain.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
            this.grdMain.DisplayLayout.MaxColScrollRegions = 1;
            this.grdMain.DisplayLayout.MaxRowScrollRegions = 1;
            appearance5.BackColor = System.Drawing.SystemColors.Window;
            appearance5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grdMain.DisplayLayout.Override.ActiveCellAppearance = appearance5;
            appearance6.BackColor = System.Drawing.SystemColors.Highlight;
            appearance6.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.grdMain.DisplayLayout.Override.ActiveRowAppearance = appearance6;
            this.grdMain.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.True;
            this.grdMain.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.grdMain.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance7.BackColor = System.Drawing.SystemColors.Window;
            this.grdMain.DisplayLayout.Override.CardAreaAppearance = appearance7;
            appearance8.BorderColor = System.Drawing.Color.Silver;
            appearance8.TextTrimming = Infragistics.Win.TextTrimming.Word;
            this.grdMain.DisplayLayout.Override.CellAppearance = appearance8;
            this.grdMain.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.grdMain.DisplayLayout.Override.CellPadding = 0;
            appearance9.BackColor = System.Drawing.SystemColors.Control;
            appearance9.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance9.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance9.BorderColor = System.Drawing.SystemColors.Window;
            this.grdMain.DisplayLayout.Override.GroupByRowAppearance = appearance9;
            appearance10.TextHAlignAsString = "Left";
            this.grdMain.DisplayLayout.Override.HeaderAppearance = appearance10;
            this.grdMain.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.grdMain.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance11.BackColor = System.Drawing.SystemColors.Window;
            appearance11.BorderColor = System.Drawing.Color.Silver;
            this.grdMain.DisplayLayout.Override.RowAppearance = appearance11;
            this.grdMain.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            this.grdMain.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
            this.grdMain.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.SingleAutoDrag;
            appearance12.BackColor = System.Drawing.SystemColors.ControlLight;
            this.grdMain.DisplayLayout.Override.TemplateAddRowAppearance = appearance12;
            this.grdMain.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.grdMain.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.grdMain.DisplayLayout.UseFixedHeaders = true;
            this.grdMain.Location = new System.Drawing.Point(6, 6);
            this.grdMain.Name = "grdMain";
            this.grdMain.Size = new System.Drawing.Size(848, 420);
            this.grdMain.TabIndex = 2;
            this.grdMain.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.GrdMain_CellChange);
            this.grdMain.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GrdMain_KeyDown);
            // 
            // cmnuGrid
            // 
            this.cmnuGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmnuItemSetAll});
            this.cmnuGrid.Name = "cmnuGrid";
            this.cmnuGrid.Size = new System.Drawing.Size(146, 26);
            // 
            // cmnuItemSetAll
            // 
            this.cmnuItemSetAll.Name = "cmnuItemSetAll";
            this.cmnuItemSetAll.Size = new System.Drawing.Size(145, 22);
            this.cmnuItemSetAll.Text = "Set Title Block";
            this.cmnuItemSetAll.Click += new System.EventHandler(this.CmnuItemSetAll_Click);
            // 
            // btnUpdateSheets
            // 
            this.btnUpdateSheets.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUpdateSheets.Location = new System.Drawing.Point(772, 432);
            this.btnUpdateSheets.Name = "btnUpdateSheets";
            this.btnUpdateSheets.Size = new System.Drawing.Size(82, 23);
            this.btnUpdateSheets.TabIndex = 3;
            this.btnUpdateSheets.Text = "Update";
            this.toolTip.SetToolTip(this.btnUpdateSheets, "Creates and updates the sheets in the model.");
            this.btnUpdateSheets.UseVisualStyleBackColor = true;
            this.btnUpdateSheets.Click += new System.EventHandler(this.BtnUpdateSheets_Click);
            // 
            // btnAddRow
            // 
            this.btnAddRow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddRow.Location = new System.Drawing.Point(6, 432);
            this.btnAddRow.Name = "btnAddRow";
            this.btnAddRow.Size = new System.Drawing.Size(75, 23);
            this.btnAddRow.TabIndex = 3;
            this.btnAddRow.Text = "Add Row";
            this.toolTip.SetToolTip(this.btnAddRow, "Adds a new row to the grid.");
            this.btnAddRow.UseVisualStyleBackColor = true;
            this.btnAddRow.Click += new System.EventHandler(this.BtnAddRow_Click);
            // 
            // btnSetAllCheckboxes
            // 
            this.btnSetAllCheckboxes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSetAllCheckboxes.Location = new System.Drawing.Point(203, 432);
            this.btnSetAllCheckboxes.Name = "btnSetAllCheckboxes";
            this.btnSetAllCheckboxes.Size = new System.Drawing.Size(110, 23);
            this.btnSetAllCheckboxes.TabIndex = 1;
            this.btnSetAllCheckboxes.Text = "Select Title Block";
            this.toolTip.SetToolTip(this.btnSetAllCheckboxes, "Sets the chosen title block on all selected rows.");
            this.btnSetAllCheckboxes.UseVisualStyleBackColor = true;
            this.btnSetAllCheckboxes.Visible = false;
            this.btnSetAllCheckboxes.Click += new System.EventHandler(this.BtnSetAllCheckboxes_Click);
            // 
            // btnAddSheets
            // 
            this.btnAddSheets.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddSheets.Location = new System.Drawing.Point(87, 432);
            this.btnAddSheets.Name = "btnAddSheets";
            this.btnAddSheets.Size = new System.Drawing.Size(110, 23);
            this.btnAddSheets.TabIndex = 0;
            this.btnAddSheets.Text = "Add Sheets";
            this.toolTip.SetToolTip(this.btnAddSheets, "Adds a batch of blank sheets to the grid.");
            this.btnAddSheets.UseVisualStyleBackColor = true;
            this.btnAddSheets.Click += new System.EventHandler(this.BtnAddSheets_Click);
            // 
            // lblMessage
            // 
            this.lblMessage.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblMessage.AutoSize = true;
            this.lblMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMessage.ForeColor = System.Drawing.Color.DimGray;
            this.lblMessage.Location = new System.Drawing.Point(219, 179);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(436, 20);
            this.lblMessage.TabIndex = 4;
            this.lblMessage.Text = "No title blocks were found in the current model.";
            this.lblMessage.Visible = false;
            // 
            // SheetViewsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnAddSheets);
            this.Controls.Add(this.btnSetAllCheckboxes);
            this.Controls.Add(this.btnAddRow);
            this.Controls.Add(this.btnUpdateSheets);
            this.Controls.Add(this.grdMain);
            this.Name = "SheetViewsControl";
            this.Size = new System.Drawing.Size(860, 464);
            this.Resize += new System.EventHandler(this.Master_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
            this.cmnuGrid.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Infragistics.Win.UltraWinGrid.UltraGrid grdMain;
        private System.Windows.Forms.Button btnUpdateSheets;
        private System.Windows.Forms.Button btnAddRow;
        private System.Windows.Forms.ContextMenuStrip cmnuGrid;
        private System.Windows.Forms.ToolStripMenuItem cmnuItemSetAll;
        private System.Windows.Forms.Button btnSetAllCheckboxes;
        private System.Windows.Forms.Button btnAddSheets;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.ToolTip toolTip;
    }
}
