namespace TELBEZO.CIM.SurveyTemplateManager
{
    partial class DesKeySetCreatorForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DesKeySetCreatorForm));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsBtnMenu = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiVideos = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.requestFeatureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reportBugToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSuiteLicensing = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiExit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.tsbOptions = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbHelp = new System.Windows.Forms.ToolStripButton();
            this.tsbVideos = new System.Windows.Forms.ToolStripButton();
            this.tsbSupport = new System.Windows.Forms.ToolStripButton();
            this.tsbAbout = new System.Windows.Forms.ToolStripButton();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbDesKetSet = new System.Windows.Forms.ComboBox();
            this.rbSyncDesKeySet = new System.Windows.Forms.RadioButton();
            this.rbAddToDesKeySet = new System.Windows.Forms.RadioButton();
            this.chkIncludeNewStyles = new System.Windows.Forms.CheckBox();
            this.txtExcelFile = new System.Windows.Forms.TextBox();
            this.brnBrowse = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnPointStylesAndLabels = new System.Windows.Forms.Button();
            this.btnAddToDescriptionKeySet = new System.Windows.Forms.Button();
            this.btnSynDescriptionKeyset = new System.Windows.Forms.Button();
            this.ultraGridBagLayoutManager1 = new Infragistics.Win.Misc.UltraGridBagLayoutManager(this.components);
            this.btnExtractTemplate = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.Color.White;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsBtnMenu,
            this.toolStripSeparator,
            this.tsbOptions,
            this.toolStripSeparator1,
            this.tsbHelp,
            this.tsbVideos,
            this.tsbSupport,
            this.tsbAbout});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Padding = new System.Windows.Forms.Padding(0);
            this.toolStrip1.Size = new System.Drawing.Size(516, 43);
            this.toolStrip1.TabIndex = 11;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsBtnMenu
            // 
            this.tsBtnMenu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtnMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator8,
            this.toolStripSeparator3,
            this.tsmiOptions,
            this.toolStripMenuItem1,
            this.tsmiHelp,
            this.tsmiVideos,
            this.tsmiAbout,
            this.requestFeatureToolStripMenuItem,
            this.reportBugToolStripMenuItem,
            this.tsmiSuiteLicensing,
            this.toolStripSeparator9,
            this.tsmiExit});
            this.tsBtnMenu.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnMenu.Image")));
            this.tsBtnMenu.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsBtnMenu.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.tsBtnMenu.Name = "tsBtnMenu";
            this.tsBtnMenu.Padding = new System.Windows.Forms.Padding(2);
            this.tsBtnMenu.Size = new System.Drawing.Size(49, 40);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(155, 6);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(155, 6);
            // 
            // tsmiOptions
            // 
            this.tsmiOptions.Image = ((System.Drawing.Image)(resources.GetObject("tsmiOptions.Image")));
            this.tsmiOptions.Name = "tsmiOptions";
            this.tsmiOptions.Size = new System.Drawing.Size(158, 22);
            this.tsmiOptions.Text = "Options";
            this.tsmiOptions.ToolTipText = "Allows customizing the settings used by this add-in.";
            this.tsmiOptions.Click += new System.EventHandler(this.tsmiOptions_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(155, 6);
            // 
            // tsmiHelp
            // 
            this.tsmiHelp.Image = ((System.Drawing.Image)(resources.GetObject("tsmiHelp.Image")));
            this.tsmiHelp.Name = "tsmiHelp";
            this.tsmiHelp.Size = new System.Drawing.Size(158, 22);
            this.tsmiHelp.Text = "Help";
            this.tsmiHelp.ToolTipText = "Displays the user guide for this add-in.";
            this.tsmiHelp.Click += new System.EventHandler(this.tsmiHelp_Click);
            // 
            // tsmiVideos
            // 
            this.tsmiVideos.Image = ((System.Drawing.Image)(resources.GetObject("tsmiVideos.Image")));
            this.tsmiVideos.Name = "tsmiVideos";
            this.tsmiVideos.Size = new System.Drawing.Size(158, 22);
            this.tsmiVideos.Text = "Videos";
            this.tsmiVideos.Click += new System.EventHandler(this.tsbVideos_Click);
            // 
            // tsmiAbout
            // 
            this.tsmiAbout.Image = ((System.Drawing.Image)(resources.GetObject("tsmiAbout.Image")));
            this.tsmiAbout.Name = "tsmiAbout";
            this.tsmiAbout.Size = new System.Drawing.Size(158, 22);
            this.tsmiAbout.Text = "About";
            this.tsmiAbout.ToolTipText = "About this add-in.";
            this.tsmiAbout.Click += new System.EventHandler(this.tsmiAbout_Click);
            // 
            // requestFeatureToolStripMenuItem
            // 
            this.requestFeatureToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("requestFeatureToolStripMenuItem.Image")));
            this.requestFeatureToolStripMenuItem.Name = "requestFeatureToolStripMenuItem";
            this.requestFeatureToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.requestFeatureToolStripMenuItem.Text = "Request Feature";
            this.requestFeatureToolStripMenuItem.Click += new System.EventHandler(this.requestFeatureToolStripMenuItem_Click);
            // 
            // reportBugToolStripMenuItem
            // 
            this.reportBugToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("reportBugToolStripMenuItem.Image")));
            this.reportBugToolStripMenuItem.Name = "reportBugToolStripMenuItem";
            this.reportBugToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.reportBugToolStripMenuItem.Text = "Report Bug";
            this.reportBugToolStripMenuItem.Click += new System.EventHandler(this.reportBugToolStripMenuItem_Click);
            // 
            // tsmiSuiteLicensing
            // 
            this.tsmiSuiteLicensing.Image = ((System.Drawing.Image)(resources.GetObject("tsmiSuiteLicensing.Image")));
            this.tsmiSuiteLicensing.Name = "tsmiSuiteLicensing";
            this.tsmiSuiteLicensing.Size = new System.Drawing.Size(158, 22);
            this.tsmiSuiteLicensing.Text = "Suite Licensing";
            this.tsmiSuiteLicensing.ToolTipText = "View or change the licensing for this suite, including borrowing floating licenses.";
            this.tsmiSuiteLicensing.Click += new System.EventHandler(this.tsmiSuiteLicensing_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(155, 6);
            // 
            // tsmiExit
            // 
            this.tsmiExit.Name = "tsmiExit";
            this.tsmiExit.Size = new System.Drawing.Size(158, 22);
            this.tsmiExit.Text = "Exit";
            this.tsmiExit.ToolTipText = "Closes this add-in.";
            this.tsmiExit.Click += new System.EventHandler(this.tsmiExit_Click);
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            this.toolStripSeparator.Size = new System.Drawing.Size(6, 43);
            // 
            // tsbOptions
            // 
            this.tsbOptions.Image = ((System.Drawing.Image)(resources.GetObject("tsbOptions.Image")));
            this.tsbOptions.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbOptions.Name = "tsbOptions";
            this.tsbOptions.Size = new System.Drawing.Size(69, 40);
            this.tsbOptions.Text = "Options";
            this.tsbOptions.ToolTipText = "Allows customizing the settings used by this add-in.";
            this.tsbOptions.Click += new System.EventHandler(this.tsbOptions_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 43);
            // 
            // tsbHelp
            // 
            this.tsbHelp.Image = ((System.Drawing.Image)(resources.GetObject("tsbHelp.Image")));
            this.tsbHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbHelp.Name = "tsbHelp";
            this.tsbHelp.Size = new System.Drawing.Size(52, 40);
            this.tsbHelp.Text = "Help";
            this.tsbHelp.ToolTipText = "Displays the user guide for this add-in.";
            this.tsbHelp.Click += new System.EventHandler(this.tsbHelp_Click);
            // 
            // tsbVideos
            // 
            this.tsbVideos.Image = ((System.Drawing.Image)(resources.GetObject("tsbVideos.Image")));
            this.tsbVideos.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbVideos.Name = "tsbVideos";
            this.tsbVideos.Size = new System.Drawing.Size(62, 40);
            this.tsbVideos.Text = "Videos";
            this.tsbVideos.Click += new System.EventHandler(this.tsbVideos_Click);
            // 
            // tsbSupport
            // 
            this.tsbSupport.Image = ((System.Drawing.Image)(resources.GetObject("tsbSupport.Image")));
            this.tsbSupport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSupport.Name = "tsbSupport";
            this.tsbSupport.Size = new System.Drawing.Size(78, 40);
            this.tsbSupport.Text = "Support...";
            this.tsbSupport.Click += new System.EventHandler(this.tsbSupport_Click);
            // 
            // tsbAbout
            // 
            this.tsbAbout.Image = ((System.Drawing.Image)(resources.GetObject("tsbAbout.Image")));
            this.tsbAbout.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAbout.Name = "tsbAbout";
            this.tsbAbout.Size = new System.Drawing.Size(60, 40);
            this.tsbAbout.Text = "About";
            this.tsbAbout.ToolTipText = "About this add-in.";
            this.tsbAbout.Click += new System.EventHandler(this.tsbAbout_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 57);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 13);
            this.label1.TabIndex = 12;
            this.label1.Text = "Excel File:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 85);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(103, 13);
            this.label2.TabIndex = 13;
            this.label2.Text = "Description Key Set:";
            // 
            // cmbDesKetSet
            // 
            this.cmbDesKetSet.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbDesKetSet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDesKetSet.FormattingEnabled = true;
            this.cmbDesKetSet.Location = new System.Drawing.Point(123, 82);
            this.cmbDesKetSet.Name = "cmbDesKetSet";
            this.cmbDesKetSet.Size = new System.Drawing.Size(322, 21);
            this.cmbDesKetSet.TabIndex = 14;
            this.cmbDesKetSet.SelectedIndexChanged += new System.EventHandler(this.cmbDesKetSet_SelectedIndexChanged);
            // 
            // rbSyncDesKeySet
            // 
            this.rbSyncDesKeySet.AutoSize = true;
            this.rbSyncDesKeySet.Checked = true;
            this.rbSyncDesKeySet.Location = new System.Drawing.Point(15, 22);
            this.rbSyncDesKeySet.Name = "rbSyncDesKeySet";
            this.rbSyncDesKeySet.Size = new System.Drawing.Size(145, 17);
            this.rbSyncDesKeySet.TabIndex = 15;
            this.rbSyncDesKeySet.TabStop = true;
            this.rbSyncDesKeySet.Text = "Sync Description Key Set";
            this.rbSyncDesKeySet.UseVisualStyleBackColor = true;
            // 
            // rbAddToDesKeySet
            // 
            this.rbAddToDesKeySet.AutoSize = true;
            this.rbAddToDesKeySet.Location = new System.Drawing.Point(15, 42);
            this.rbAddToDesKeySet.Name = "rbAddToDesKeySet";
            this.rbAddToDesKeySet.Size = new System.Drawing.Size(152, 17);
            this.rbAddToDesKeySet.TabIndex = 16;
            this.rbAddToDesKeySet.Text = "Add to Description Key Set";
            this.rbAddToDesKeySet.UseVisualStyleBackColor = true;
            // 
            // chkIncludeNewStyles
            // 
            this.chkIncludeNewStyles.AutoSize = true;
            this.chkIncludeNewStyles.Location = new System.Drawing.Point(6, 65);
            this.chkIncludeNewStyles.Name = "chkIncludeNewStyles";
            this.chkIncludeNewStyles.Size = new System.Drawing.Size(188, 17);
            this.chkIncludeNewStyles.TabIndex = 17;
            this.chkIncludeNewStyles.Text = "Create new Point and Label Styles";
            this.chkIncludeNewStyles.UseVisualStyleBackColor = true;
            // 
            // txtExcelFile
            // 
            this.txtExcelFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtExcelFile.Location = new System.Drawing.Point(123, 54);
            this.txtExcelFile.Name = "txtExcelFile";
            this.txtExcelFile.Size = new System.Drawing.Size(322, 20);
            this.txtExcelFile.TabIndex = 18;
            // 
            // brnBrowse
            // 
            this.brnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.brnBrowse.Location = new System.Drawing.Point(451, 53);
            this.brnBrowse.Name = "brnBrowse";
            this.brnBrowse.Size = new System.Drawing.Size(59, 21);
            this.brnBrowse.TabIndex = 19;
            this.brnBrowse.Text = "Browse";
            this.brnBrowse.UseVisualStyleBackColor = true;
            this.brnBrowse.Click += new System.EventHandler(this.brnBrowse_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(368, 207);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(69, 24);
            this.btnOk.TabIndex = 20;
            this.btnOk.Text = "Next";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(443, 207);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(69, 24);
            this.btnCancel.TabIndex = 21;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.btnPointStylesAndLabels);
            this.groupBox1.Controls.Add(this.btnAddToDescriptionKeySet);
            this.groupBox1.Controls.Add(this.btnSynDescriptionKeyset);
            this.groupBox1.Controls.Add(this.rbAddToDesKeySet);
            this.groupBox1.Controls.Add(this.rbSyncDesKeySet);
            this.groupBox1.Controls.Add(this.chkIncludeNewStyles);
            this.groupBox1.Location = new System.Drawing.Point(10, 110);
            this.groupBox1.MinimumSize = new System.Drawing.Size(404, 91);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(404, 94);
            this.groupBox1.TabIndex = 23;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Editing Options";
            // 
            // btnPointStylesAndLabels
            // 
            this.btnPointStylesAndLabels.FlatAppearance.BorderSize = 0;
            this.btnPointStylesAndLabels.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPointStylesAndLabels.Image = ((System.Drawing.Image)(resources.GetObject("btnPointStylesAndLabels.Image")));
            this.btnPointStylesAndLabels.Location = new System.Drawing.Point(200, 64);
            this.btnPointStylesAndLabels.Name = "btnPointStylesAndLabels";
            this.btnPointStylesAndLabels.Size = new System.Drawing.Size(26, 17);
            this.btnPointStylesAndLabels.TabIndex = 20;
            this.btnPointStylesAndLabels.UseVisualStyleBackColor = true;
            this.btnPointStylesAndLabels.Click += new System.EventHandler(this.btnPointStylesAndLabels_Click);
            // 
            // btnAddToDescriptionKeySet
            // 
            this.btnAddToDescriptionKeySet.FlatAppearance.BorderSize = 0;
            this.btnAddToDescriptionKeySet.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAddToDescriptionKeySet.Image = ((System.Drawing.Image)(resources.GetObject("btnAddToDescriptionKeySet.Image")));
            this.btnAddToDescriptionKeySet.Location = new System.Drawing.Point(173, 41);
            this.btnAddToDescriptionKeySet.Name = "btnAddToDescriptionKeySet";
            this.btnAddToDescriptionKeySet.Size = new System.Drawing.Size(26, 17);
            this.btnAddToDescriptionKeySet.TabIndex = 19;
            this.btnAddToDescriptionKeySet.UseVisualStyleBackColor = true;
            this.btnAddToDescriptionKeySet.Click += new System.EventHandler(this.btnAddToDescriptionKeySet_Click);
            // 
            // btnSynDescriptionKeyset
            // 
            this.btnSynDescriptionKeyset.FlatAppearance.BorderSize = 0;
            this.btnSynDescriptionKeyset.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSynDescriptionKeyset.Image = ((System.Drawing.Image)(resources.GetObject("btnSynDescriptionKeyset.Image")));
            this.btnSynDescriptionKeyset.Location = new System.Drawing.Point(173, 22);
            this.btnSynDescriptionKeyset.Name = "btnSynDescriptionKeyset";
            this.btnSynDescriptionKeyset.Size = new System.Drawing.Size(26, 17);
            this.btnSynDescriptionKeyset.TabIndex = 18;
            this.btnSynDescriptionKeyset.UseVisualStyleBackColor = true;
            this.btnSynDescriptionKeyset.Click += new System.EventHandler(this.btnSynDescriptionKeyset_Click);
            // 
            // btnExtractTemplate
            // 
            this.btnExtractTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnExtractTemplate.Location = new System.Drawing.Point(10, 207);
            this.btnExtractTemplate.Name = "btnExtractTemplate";
            this.btnExtractTemplate.Size = new System.Drawing.Size(140, 23);
            this.btnExtractTemplate.TabIndex = 24;
            this.btnExtractTemplate.Text = "Open Sample Excel File";
            this.btnExtractTemplate.UseVisualStyleBackColor = true;
            this.btnExtractTemplate.Click += new System.EventHandler(this.btnExtractTemplate_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Location = new System.Drawing.Point(0, 234);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(516, 22);
            this.statusStrip1.TabIndex = 25;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // DesKeySetCreatorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(516, 256);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.btnExtractTemplate);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.brnBrowse);
            this.Controls.Add(this.txtExcelFile);
            this.Controls.Add(this.cmbDesKetSet);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.toolStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(532, 295);
            this.Name = "DesKeySetCreatorForm";
            this.Text = "Create/Edit Description Key Set";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutManager1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripDropDownButton tsBtnMenu;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem tsmiAbout;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem tsmiExit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
        private System.Windows.Forms.ToolStripButton tsbHelp;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem tsmiHelp;
        private System.Windows.Forms.ToolStripButton tsbAbout;
        private System.Windows.Forms.ToolStripMenuItem tsmiOptions;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripButton tsbOptions;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem tsmiSuiteLicensing;
        private System.Windows.Forms.ToolStripMenuItem requestFeatureToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reportBugToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsmiVideos;
        private System.Windows.Forms.ToolStripButton tsbVideos;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        internal System.Windows.Forms.ComboBox cmbDesKetSet;
        internal System.Windows.Forms.RadioButton rbSyncDesKeySet;
        internal System.Windows.Forms.RadioButton rbAddToDesKeySet;
        internal System.Windows.Forms.CheckBox chkIncludeNewStyles;
        private System.Windows.Forms.TextBox txtExcelFile;
        private System.Windows.Forms.Button brnBrowse;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnAddToDescriptionKeySet;
        private System.Windows.Forms.Button btnSynDescriptionKeyset;
        private Infragistics.Win.Misc.UltraGridBagLayoutManager ultraGridBagLayoutManager1;
        private System.Windows.Forms.Button btnPointStylesAndLabels;
        private System.Windows.Forms.Button btnExtractTemplate;
        public System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripButton tsbSupport;
    }
}
