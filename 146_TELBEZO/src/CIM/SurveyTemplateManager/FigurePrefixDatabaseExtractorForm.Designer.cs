namespace TELBEZO.CIM.SurveyTemplateManager
{
    partial class FigurePrefixDatabaseExtractorForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FigurePrefixDatabaseExtractorForm));
            this.telbezoToolStrip = new System.Windows.Forms.ToolStrip();
            this.telbezoMenu = new System.Windows.Forms.ToolStripDropDownButton();
            this.telbezoMenuSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.telbezoMenuSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.telbezoMenuOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.telbezoMenuSeparatorOptionsHelp = new System.Windows.Forms.ToolStripSeparator();
            this.telbezoMenuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.telbezoMenuVideos = new System.Windows.Forms.ToolStripMenuItem();
            this.telbezoMenuAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.telbezoMenuRequestFeature = new System.Windows.Forms.ToolStripMenuItem();
            this.telbezoMenuReportBug = new System.Windows.Forms.ToolStripMenuItem();
            this.telbezoMenuAppLicensing = new System.Windows.Forms.ToolStripMenuItem();
            this.telbezoMenuSeparatorHelpAbout = new System.Windows.Forms.ToolStripSeparator();
            this.telbezoMenuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.telbezoMenuSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.telbezoMenuTELBEZO = new System.Windows.Forms.ToolStripButton();
            this.telbezoMenuSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.telbezoMenuHelpRight = new System.Windows.Forms.ToolStripButton();
            this.telbezoMenuPanoramaAnalytics = new System.Windows.Forms.ToolStripButton();
            this.telbezoMenuAboutRight = new System.Windows.Forms.ToolStripButton();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.selectDescKeySetLabel = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.descKeySetDataGrid = new System.Windows.Forms.DataGridView();
            this.descKeySetDataGridNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.telbezoMenuIGX = new System.Windows.Forms.ToolStripButton();
            this.telbezoToolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.descKeySetDataGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // telbezoToolStrip
            // 
            this.telbezoToolStrip.BackColor = System.Drawing.Color.White;
            this.telbezoToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.telbezoToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.telbezoMenu,
            this.telbezoMenuSeparator2,
            this.telbezoMenuTELBEZO,
            this.telbezoMenuSeparator4,
            this.telbezoMenuHelpRight,
            this.telbezoMenuPanoramaAnalytics,
            this.telbezoMenuIGX,
            this.telbezoMenuAboutRight});
            this.telbezoToolStrip.Location = new System.Drawing.Point(0, 0);
            this.telbezoToolStrip.Name = "telbezoToolStrip";
            this.telbezoToolStrip.Padding = new System.Windows.Forms.Padding(0);
            this.telbezoToolStrip.Size = new System.Drawing.Size(417, 43);
            this.telbezoToolStrip.TabIndex = 11;
            this.telbezoToolStrip.Text = "telbezoToolStrip";
            // 
            // telbezoMenu
            // 
            this.telbezoMenu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.telbezoMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.telbezoMenuSeparator1,
            this.telbezoMenuSeparator3,
            this.telbezoMenuOptions,
            this.telbezoMenuSeparatorOptionsHelp,
            this.telbezoMenuHelp,
            this.telbezoMenuVideos,
            this.telbezoMenuAbout,
            this.telbezoMenuRequestFeature,
            this.telbezoMenuReportBug,
            this.telbezoMenuAppLicensing,
            this.telbezoMenuSeparatorHelpAbout,
            this.telbezoMenuExit});
            this.telbezoMenu.Image = ((System.Drawing.Image)(resources.GetObject("telbezoMenu.Image")));
            this.telbezoMenu.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.telbezoMenu.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.telbezoMenu.Name = "telbezoMenu";
            this.telbezoMenu.Padding = new System.Windows.Forms.Padding(2);
            this.telbezoMenu.Size = new System.Drawing.Size(49, 40);
            // 
            // telbezoMenuSeparator1
            // 
            this.telbezoMenuSeparator1.Name = "telbezoMenuSeparator1";
            this.telbezoMenuSeparator1.Size = new System.Drawing.Size(155, 6);
            // 
            // telbezoMenuSeparator3
            // 
            this.telbezoMenuSeparator3.Name = "telbezoMenuSeparator3";
            this.telbezoMenuSeparator3.Size = new System.Drawing.Size(155, 6);
            // 
            // telbezoMenuOptions
            // 
            this.telbezoMenuOptions.Image = ((System.Drawing.Image)(resources.GetObject("telbezoMenuOptions.Image")));
            this.telbezoMenuOptions.Name = "telbezoMenuOptions";
            this.telbezoMenuOptions.Size = new System.Drawing.Size(158, 22);
            this.telbezoMenuOptions.Text = "Options";
            this.telbezoMenuOptions.ToolTipText = "Click here to configure.";
            this.telbezoMenuOptions.Click += new System.EventHandler(this.telbezoMenuOptions_Click);
            // 
            // telbezoMenuSeparatorOptionsHelp
            // 
            this.telbezoMenuSeparatorOptionsHelp.Name = "telbezoMenuSeparatorOptionsHelp";
            this.telbezoMenuSeparatorOptionsHelp.Size = new System.Drawing.Size(155, 6);
            // 
            // telbezoMenuHelp
            // 
            this.telbezoMenuHelp.Image = ((System.Drawing.Image)(resources.GetObject("telbezoMenuHelp.Image")));
            this.telbezoMenuHelp.Name = "telbezoMenuHelp";
            this.telbezoMenuHelp.Size = new System.Drawing.Size(158, 22);
            this.telbezoMenuHelp.Text = "Online Help";
            this.telbezoMenuHelp.ToolTipText = "Click here to open the help web page";
            this.telbezoMenuHelp.Click += new System.EventHandler(this.telbezoMenuHelp_Click);
            // 
            // telbezoMenuVideos
            // 
            this.telbezoMenuVideos.Image = ((System.Drawing.Image)(resources.GetObject("telbezoMenuVideos.Image")));
            this.telbezoMenuVideos.Name = "telbezoMenuVideos";
            this.telbezoMenuVideos.Size = new System.Drawing.Size(158, 22);
            this.telbezoMenuVideos.Text = "Videos";
            this.telbezoMenuVideos.Click += new System.EventHandler(this.telbezoMenuVideos_Click);
            // 
            // telbezoMenuAbout
            // 
            this.telbezoMenuAbout.Image = ((System.Drawing.Image)(resources.GetObject("telbezoMenuAbout.Image")));
            this.telbezoMenuAbout.Name = "telbezoMenuAbout";
            this.telbezoMenuAbout.Size = new System.Drawing.Size(158, 22);
            this.telbezoMenuAbout.Text = "About";
            this.telbezoMenuAbout.ToolTipText = "Click here for details about the version being used";
            this.telbezoMenuAbout.Click += new System.EventHandler(this.telbezoMenuAbout_Click);
            // 
            // telbezoMenuRequestFeature
            // 
            this.telbezoMenuRequestFeature.Image = ((System.Drawing.Image)(resources.GetObject("telbezoMenuRequestFeature.Image")));
            this.telbezoMenuRequestFeature.Name = "telbezoMenuRequestFeature";
            this.telbezoMenuRequestFeature.Size = new System.Drawing.Size(158, 22);
            this.telbezoMenuRequestFeature.Text = "Request Feature";
            this.telbezoMenuRequestFeature.Click += new System.EventHandler(this.telbezoMenuRequestFeature_Click);
            // 
            // telbezoMenuReportBug
            // 
            this.telbezoMenuReportBug.Image = ((System.Drawing.Image)(resources.GetObject("telbezoMenuReportBug.Image")));
            this.telbezoMenuReportBug.Name = "telbezoMenuReportBug";
            this.telbezoMenuReportBug.Size = new System.Drawing.Size(158, 22);
            this.telbezoMenuReportBug.Text = "Report Bug";
            this.telbezoMenuReportBug.Click += new System.EventHandler(this.telbezoMenuReportBug_Click);
            // 
            // telbezoMenuAppLicensing
            // 
            this.telbezoMenuAppLicensing.Image = ((System.Drawing.Image)(resources.GetObject("telbezoMenuAppLicensing.Image")));
            this.telbezoMenuAppLicensing.Name = "telbezoMenuAppLicensing";
            this.telbezoMenuAppLicensing.Size = new System.Drawing.Size(158, 22);
            this.telbezoMenuAppLicensing.Text = "App Licensing";
            this.telbezoMenuAppLicensing.ToolTipText = "Click here to change the licensing.";
            this.telbezoMenuAppLicensing.Click += new System.EventHandler(this.telbezoMenuAppLicenseManager_Click);
            // 
            // telbezoMenuSeparatorHelpAbout
            // 
            this.telbezoMenuSeparatorHelpAbout.Name = "telbezoMenuSeparatorHelpAbout";
            this.telbezoMenuSeparatorHelpAbout.Size = new System.Drawing.Size(155, 6);
            // 
            // telbezoMenuExit
            // 
            this.telbezoMenuExit.Name = "telbezoMenuExit";
            this.telbezoMenuExit.Size = new System.Drawing.Size(158, 22);
            this.telbezoMenuExit.Text = "Exit";
            this.telbezoMenuExit.ToolTipText = "Click here to exit the application.";
            this.telbezoMenuExit.Click += new System.EventHandler(this.telbezoMenuExit_Click);
            // 
            // telbezoMenuSeparator2
            // 
            this.telbezoMenuSeparator2.Name = "telbezoMenuSeparator2";
            this.telbezoMenuSeparator2.Size = new System.Drawing.Size(6, 43);
            // 
            // telbezoMenuTELBEZO
            // 
            this.telbezoMenuTELBEZO.Image = ((System.Drawing.Image)(resources.GetObject("telbezoMenuTELBEZO.Image")));
            this.telbezoMenuTELBEZO.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.telbezoMenuTELBEZO.Name = "telbezoMenuTELBEZO";
            this.telbezoMenuTELBEZO.Size = new System.Drawing.Size(69, 40);
            this.telbezoMenuTELBEZO.Text = "Options";
            this.telbezoMenuTELBEZO.ToolTipText = "Click here to configure.";
            this.telbezoMenuTELBEZO.Click += new System.EventHandler(this.telbezoMenuTELBEZO_Click);
            // 
            // telbezoMenuSeparator4
            // 
            this.telbezoMenuSeparator4.Name = "telbezoMenuSeparator4";
            this.telbezoMenuSeparator4.Size = new System.Drawing.Size(6, 43);
            // 
            // telbezoMenuHelpRight
            // 
            this.telbezoMenuHelpRight.Image = ((System.Drawing.Image)(resources.GetObject("telbezoMenuHelpRight.Image")));
            this.telbezoMenuHelpRight.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.telbezoMenuHelpRight.Name = "telbezoMenuHelpRight";
            this.telbezoMenuHelpRight.Size = new System.Drawing.Size(52, 40);
            this.telbezoMenuHelpRight.Text = "Online Help";
            this.telbezoMenuHelpRight.ToolTipText = "Click here to open the help web page";
            this.telbezoMenuHelpRight.Click += new System.EventHandler(this.telbezoMenuHelpRight_Click);
            // 
            // telbezoMenuPanoramaAnalytics
            // 
            this.telbezoMenuPanoramaAnalytics.Image = ((System.Drawing.Image)(resources.GetObject("telbezoMenuPanoramaAnalytics.Image")));
            this.telbezoMenuPanoramaAnalytics.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.telbezoMenuPanoramaAnalytics.Name = "telbezoMenuPanoramaAnalytics";
            this.telbezoMenuPanoramaAnalytics.Size = new System.Drawing.Size(62, 40);
            this.telbezoMenuPanoramaAnalytics.Text = "Videos";
            this.telbezoMenuPanoramaAnalytics.Click += new System.EventHandler(this.telbezoMenuVideos_Click);
            // 
            // telbezoMenuAboutRight
            // 
            this.telbezoMenuAboutRight.Image = ((System.Drawing.Image)(resources.GetObject("telbezoMenuAboutRight.Image")));
            this.telbezoMenuAboutRight.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.telbezoMenuAboutRight.Name = "telbezoMenuAboutRight";
            this.telbezoMenuAboutRight.Size = new System.Drawing.Size(60, 40);
            this.telbezoMenuAboutRight.Text = "About";
            this.telbezoMenuAboutRight.ToolTipText = "Click here for details about the version being used";
            this.telbezoMenuAboutRight.Click += new System.EventHandler(this.telbezoMenuAboutRight_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.Location = new System.Drawing.Point(0, 330);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(417, 22);
            this.statusStrip.TabIndex = 10;
            this.statusStrip.Text = "statusStrip";
            // 
            // selectDescKeySetLabel
            // 
            this.selectDescKeySetLabel.AutoSize = true;
            this.selectDescKeySetLabel.Location = new System.Drawing.Point(10, 58);
            this.selectDescKeySetLabel.Name = "selectDescKeySetLabel";
            this.selectDescKeySetLabel.Size = new System.Drawing.Size(194, 13);
            this.selectDescKeySetLabel.TabIndex = 12;
            this.selectDescKeySetLabel.Text = "Select Figure Prefix Database To Extract";
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.Location = new System.Drawing.Point(252, 304);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 14;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.Location = new System.Drawing.Point(333, 304);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 15;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // descKeySetDataGrid
            // 
            this.descKeySetDataGrid.AllowUserToAddRows = false;
            this.descKeySetDataGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.descKeySetDataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.descKeySetDataGrid.ColumnHeadersVisible = false;
            this.descKeySetDataGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.descKeySetDataGridNameColumn});
            this.descKeySetDataGrid.Location = new System.Drawing.Point(10, 76);
            this.descKeySetDataGrid.MultiSelect = false;
            this.descKeySetDataGrid.Name = "descKeySetDataGrid";
            this.descKeySetDataGrid.RowHeadersVisible = false;
            this.descKeySetDataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.descKeySetDataGrid.Size = new System.Drawing.Size(398, 222);
            this.descKeySetDataGrid.TabIndex = 16;
            // 
            // descKeySetDataGridNameColumn
            // 
            this.descKeySetDataGridNameColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.descKeySetDataGridNameColumn.HeaderText = "Name";
            this.descKeySetDataGridNameColumn.Name = "descKeySetDataGridNameColumn";
            this.descKeySetDataGridNameColumn.ReadOnly = true;
            // 
            // telbezoMenuIGX
            // 
            this.telbezoMenuIGX.Image = ((System.Drawing.Image)(resources.GetObject("telbezoMenuIGX.Image")));
            this.telbezoMenuIGX.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.telbezoMenuIGX.Name = "telbezoMenuIGX";
            this.telbezoMenuIGX.Size = new System.Drawing.Size(78, 40);
            this.telbezoMenuIGX.Text = "Challenge?";
            this.telbezoMenuIGX.Click += new System.EventHandler(this.telbezoMenuIGX_Click);
            // 
            // FigurePrefixDatabaseExtractorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(417, 352);
            this.Controls.Add(this.descKeySetDataGrid);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.selectDescKeySetLabel);
            this.Controls.Add(this.telbezoToolStrip);
            this.Controls.Add(this.statusStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(433, 391);
            this.Name = "FigurePrefixDatabaseExtractorForm";
            this.Text = "Figure Prefix Database Extractor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FigurePrefixDatabaseExtractorForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FigurePrefixDatabaseExtractorForm_FormClosed);
            this.Shown += new System.EventHandler(this.FigurePrefixDatabaseExtractorForm_Shown);
            this.telbezoToolStrip.ResumeLayout(false);
            this.telbezoToolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.descKeySetDataGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        internal TELBEZO.CIM.SurveyTemplateManager.Classes.UserCommand userCommand;

        internal System.Collections.Generic.List<Autodesk.AECC.Interop.Survey.AeccSurveyFigurePrefixDatabase> figurePrefixDatabaseList;

        private TELBEZO.RET.AppLicensing.LicenseManager mLicenseManager = null;

        public System.Windows.Forms.ToolStrip telbezoToolStrip;
        private System.Windows.Forms.ToolStripDropDownButton telbezoMenu;
        private System.Windows.Forms.ToolStripSeparator telbezoMenuSeparator1;
        private System.Windows.Forms.ToolStripMenuItem telbezoMenuOptions;
        private System.Windows.Forms.ToolStripSeparator telbezoMenuSeparatorOptionsHelp;
        private System.Windows.Forms.ToolStripMenuItem telbezoMenuAbout;
        private System.Windows.Forms.ToolStripSeparator telbezoMenuSeparatorHelpAbout;
        private System.Windows.Forms.ToolStripButton telbezoMenuTELBEZO;
        public System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripSeparator telbezoMenuSeparator3;
        private System.Windows.Forms.ToolStripMenuItem telbezoMenuHelp;
        private System.Windows.Forms.ToolStripMenuItem telbezoMenuAppLicensing;
        private System.Windows.Forms.ToolStripSeparator telbezoMenuSeparator4;
        private System.Windows.Forms.ToolStripButton telbezoMenuHelpRight;
        private System.Windows.Forms.ToolStripMenuItem telbezoMenuExit;
        private System.Windows.Forms.ToolStripSeparator telbezoMenuSeparator2;
        private System.Windows.Forms.ToolStripMenuItem telbezoMenuRequestFeature;
        private System.Windows.Forms.ToolStripMenuItem telbezoMenuReportBug;
        private System.Windows.Forms.ToolStripButton telbezoMenuPanoramaAnalytics;
        private System.Windows.Forms.ToolStripButton telbezoMenuAboutRight;
        private System.Windows.Forms.Label selectDescKeySetLabel;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        internal System.Windows.Forms.DataGridView descKeySetDataGrid;
        private System.Windows.Forms.DataGridViewTextBoxColumn descKeySetDataGridNameColumn;
        private System.Windows.Forms.ToolStripMenuItem telbezoMenuVideos;
        private System.Windows.Forms.ToolStripButton telbezoMenuIGX;
    }
}
