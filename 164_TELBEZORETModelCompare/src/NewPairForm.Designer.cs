namespace TELBEZO.RET.ModelCompare
{
    partial class NewPairForm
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
            Infragistics.Win.UltraWinTree.Override ultraTreeOverride1 = new Infragistics.Win.UltraWinTree.Override();
            Infragistics.Win.UltraWinTree.Override ultraTreeOverride2 = new Infragistics.Win.UltraWinTree.Override();
            Infragistics.Win.UltraWinTree.Override ultraTreeOverride3 = new Infragistics.Win.UltraWinTree.Override();
            Infragistics.Win.UltraWinTree.Override ultraTreeOverride4 = new Infragistics.Win.UltraWinTree.Override();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewPairForm));
            this.lblUpperSnapshotList = new System.Windows.Forms.Label();
            this.cmdBrowseUpperModel = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.lblLowerSnapshotList = new System.Windows.Forms.Label();
            this.cmdBrowseLowerModel = new System.Windows.Forms.Button();
            this.cmdClearLowerList = new System.Windows.Forms.Button();
            this.txtTextFilePathAndName = new System.Windows.Forms.TextBox();
            this.schedTextFilePathAndName = new System.Windows.Forms.TextBox();
            this.tabstripLoadFromTextFile = new System.Windows.Forms.TabControl();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lblTextFile = new System.Windows.Forms.Label();
            this.cmdTextFileParameterSelectAll = new System.Windows.Forms.Button();
            this.cmdTextFileParameterSelectNone = new System.Windows.Forms.Button();
            this.TextFilePanel = new System.Windows.Forms.Panel();
            this.trvTextFile = new Infragistics.Win.UltraWinTree.UltraTree();
            this.cmdTextFileExpandAll = new System.Windows.Forms.Button();
            this.cmdTextFileCollapseAll = new System.Windows.Forms.Button();
            this.TextFileCategoryPanel = new System.Windows.Forms.Panel();
            this.trvTextFileCategory = new Infragistics.Win.UltraWinTree.UltraTree();
            this.cmdTextFileCategorySelectAll = new System.Windows.Forms.Button();
            this.cmdTextFileCategorySelectNone = new System.Windows.Forms.Button();
            this.TextFileParameterPanel = new System.Windows.Forms.Panel();
            this.trvTextFileParameter = new Infragistics.Win.UltraWinTree.UltraTree();
            this.cmdTextFileParameterSelectAll2 = new System.Windows.Forms.Button();
            this.cmdTextFileParameterSelectNone2 = new System.Windows.Forms.Button();
            this.chkImportFromText = new System.Windows.Forms.CheckBox();
            this.chkEnableCategories = new System.Windows.Forms.CheckBox();
            this.chkEnableParameters = new System.Windows.Forms.CheckBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.PanelParameters = new System.Windows.Forms.Panel();
            this.treeParameters = new Infragistics.Win.UltraWinTree.UltraTree();
            this.cmdParametersExpandAll = new System.Windows.Forms.Button();
            this.cmdParametersCollapseAll = new System.Windows.Forms.Button();
            this.chkUpperParametersEnable = new System.Windows.Forms.CheckBox();
            this.lblViewErrors = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.cmdBrowseNew = new System.Windows.Forms.Button();
            this.lblErrorMessage = new System.Windows.Forms.Label();
            this.cmdCompareFilterSettings = new System.Windows.Forms.Button();
            this.cmdSwapUpperLower = new System.Windows.Forms.Button();
            this.tabstripLoadFromTextFile.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.TextFilePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trvTextFile)).BeginInit();
            this.TextFileCategoryPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trvTextFileCategory)).BeginInit();
            this.TextFileParameterPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trvTextFileParameter)).BeginInit();
            this.tabPage3.SuspendLayout();
            this.PanelParameters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeParameters)).BeginInit();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblUpperSnapshotList
            // 
            this.lblUpperSnapshotList.AutoSize = true;
            this.lblUpperSnapshotList.Location = new System.Drawing.Point(489, 7);
            this.lblUpperSnapshotList.Name = "lblUpperSnapshotList";
            this.lblUpperSnapshotList.Size = new System.Drawing.Size(125, 13);
            this.lblUpperSnapshotList.TabIndex = 1;
            this.lblUpperSnapshotList.Text = "Upper Snapshot List file:";
            // 
            // cmdBrowseUpperModel
            // 
            this.cmdBrowseUpperModel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdBrowseUpperModel.Location = new System.Drawing.Point(767, 592);
            this.cmdBrowseUpperModel.Name = "cmdBrowseUpperModel";
            this.cmdBrowseUpperModel.Size = new System.Drawing.Size(83, 23);
            this.cmdBrowseUpperModel.TabIndex = 2;
            this.cmdBrowseUpperModel.Text = "&Compare";
            this.cmdBrowseUpperModel.UseVisualStyleBackColor = true;
            this.cmdBrowseUpperModel.Click += new System.EventHandler(this.cmdCompare_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(856, 592);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(83, 23);
            this.cmdCancel.TabIndex = 2;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // lblLowerSnapshotList
            // 
            this.lblLowerSnapshotList.AutoSize = true;
            this.lblLowerSnapshotList.Location = new System.Drawing.Point(10, 7);
            this.lblLowerSnapshotList.Name = "lblLowerSnapshotList";
            this.lblLowerSnapshotList.Size = new System.Drawing.Size(119, 13);
            this.lblLowerSnapshotList.TabIndex = 1;
            this.lblLowerSnapshotList.Text = "Lower Snapshot List file:";
            // 
            // cmdBrowseLowerModel
            // 
            this.cmdBrowseLowerModel.Location = new System.Drawing.Point(856, 24);
            this.cmdBrowseLowerModel.Name = "cmdBrowseLowerModel";
            this.cmdBrowseLowerModel.Size = new System.Drawing.Size(83, 23);
            this.cmdBrowseLowerModel.TabIndex = 2;
            this.cmdBrowseLowerModel.Text = "&Browse...";
            this.cmdBrowseLowerModel.UseVisualStyleBackColor = true;
            this.cmdBrowseLowerModel.Click += new System.EventHandler(this.BrowseOldModel_Click);
            // 
            // cmdClearLowerList
            // 
            this.cmdClearLowerList.Location = new System.Drawing.Point(378, 24);
            this.cmdClearLowerList.Name = "cmdClearLowerList";
            this.cmdClearLowerList.Size = new System.Drawing.Size(83, 23);
            this.cmdClearLowerList.TabIndex = 2;
            this.cmdClearLowerList.Text = "&Browse...";
            this.cmdClearLowerList.UseVisualStyleBackColor = true;
            this.cmdClearLowerList.Click += new System.EventHandler(this.BrowseNewModel_Click);
            // 
            // txtTextFilePathAndName
            // 
            this.txtTextFilePathAndName.Location = new System.Drawing.Point(490, 26);
            this.txtTextFilePathAndName.Name = "txtTextFilePathAndName";
            this.txtTextFilePathAndName.Size = new System.Drawing.Size(360, 20);
            this.txtTextFilePathAndName.TabIndex = 4;
            // 
            // schedTextFilePathAndName
            // 
            this.schedTextFilePathAndName.Location = new System.Drawing.Point(12, 26);
            this.schedTextFilePathAndName.Name = "schedTextFilePathAndName";
            this.schedTextFilePathAndName.Size = new System.Drawing.Size(360, 20);
            this.schedTextFilePathAndName.TabIndex = 4;
            // 
            // tabstripLoadFromTextFile
            // 
            this.tabstripLoadFromTextFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.tabstripLoadFromTextFile.Controls.Add(this.tabPage2);
            this.tabstripLoadFromTextFile.Controls.Add(this.tabPage3);
            this.tabstripLoadFromTextFile.Location = new System.Drawing.Point(6, 19);
            this.tabstripLoadFromTextFile.Name = "tabstripLoadFromTextFile";
            this.tabstripLoadFromTextFile.SelectedIndex = 0;
            this.tabstripLoadFromTextFile.Size = new System.Drawing.Size(917, 484);
            this.tabstripLoadFromTextFile.TabIndex = 5;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.groupBox2);
            this.tabPage2.Controls.Add(this.TextFilePanel);
            this.tabPage2.Controls.Add(this.TextFileCategoryPanel);
            this.tabPage2.Controls.Add(this.TextFileParameterPanel);
            this.tabPage2.Controls.Add(this.chkImportFromText);
            this.tabPage2.Controls.Add(this.chkEnableCategories);
            this.tabPage2.Controls.Add(this.chkEnableParameters);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(909, 458);
            this.tabPage2.TabIndex = 0;
            this.tabPage2.Text = "Text File";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox2.Controls.Add(this.lblTextFile);
            this.groupBox2.Controls.Add(this.cmdTextFileParameterSelectAll);
            this.groupBox2.Controls.Add(this.cmdTextFileParameterSelectNone);
            this.groupBox2.Location = new System.Drawing.Point(284, 140);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(62, 135);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            // 
            // lblTextFile
            // 
            this.lblTextFile.Location = new System.Drawing.Point(3, 11);
            this.lblTextFile.Name = "lblTextFile";
            this.lblTextFile.Size = new System.Drawing.Size(59, 35);
            this.lblTextFile.TabIndex = 1;
            this.lblTextFile.Text = "Text File";
            this.lblTextFile.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmdTextFileParameterSelectAll
            // 
            this.cmdTextFileParameterSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdTextFileParameterSelectAll.Location = new System.Drawing.Point(11, 52);
            this.cmdTextFileParameterSelectAll.Name = "cmdTextFileParameterSelectAll";
            this.cmdTextFileParameterSelectAll.Size = new System.Drawing.Size(40, 28);
            this.cmdTextFileParameterSelectAll.TabIndex = 2;
            this.cmdTextFileParameterSelectAll.Text = ">>";
            this.cmdTextFileParameterSelectAll.UseVisualStyleBackColor = true;
            this.cmdTextFileParameterSelectAll.Click += new System.EventHandler(this.CopyCategoriesToRight_Click);
            // 
            // cmdTextFileParameterSelectNone
            // 
            this.cmdTextFileParameterSelectNone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdTextFileParameterSelectNone.Location = new System.Drawing.Point(11, 94);
            this.cmdTextFileParameterSelectNone.Name = "cmdTextFileParameterSelectNone";
            this.cmdTextFileParameterSelectNone.Size = new System.Drawing.Size(40, 28);
            this.cmdTextFileParameterSelectNone.TabIndex = 2;
            this.cmdTextFileParameterSelectNone.Text = "<<";
            this.cmdTextFileParameterSelectNone.UseVisualStyleBackColor = true;
            this.cmdTextFileParameterSelectNone.Click += new System.EventHandler(this.CopyCategoriesToLeft_Click);
            // 
            // TextFilePanel
            // 
            this.TextFilePanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.TextFilePanel.Controls.Add(this.trvTextFile);
            this.TextFilePanel.Controls.Add(this.cmdTextFileExpandAll);
            this.TextFilePanel.Controls.Add(this.cmdTextFileCollapseAll);
            this.TextFilePanel.Location = new System.Drawing.Point(633, 30);
            this.TextFilePanel.Name = "TextFilePanel";
            this.TextFilePanel.Size = new System.Drawing.Size(276, 426);
            this.TextFilePanel.TabIndex = 3;
            // 
            // trvTextFile
            // 
            this.trvTextFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.trvTextFile.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.trvTextFile.Location = new System.Drawing.Point(0, 0);
            this.trvTextFile.Name = "trvTextFile";
            this.trvTextFile.NodeConnectorColor = System.Drawing.SystemColors.ControlDark;
            ultraTreeOverride1.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.CheckBox;
            ultraTreeOverride1.Sort = Infragistics.Win.UltraWinTree.SortType.Ascending;
            this.trvTextFile.Override = ultraTreeOverride1;
            this.trvTextFile.ShowLines = false;
            this.trvTextFile.ShowRootLines = false;
            this.trvTextFile.Size = new System.Drawing.Size(273, 393);
            this.trvTextFile.TabIndex = 3;
            // 
            // cmdTextFileExpandAll
            // 
            this.cmdTextFileExpandAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdTextFileExpandAll.Location = new System.Drawing.Point(190, 398);
            this.cmdTextFileExpandAll.Name = "cmdTextFileExpandAll";
            this.cmdTextFileExpandAll.Size = new System.Drawing.Size(83, 23);
            this.cmdTextFileExpandAll.TabIndex = 2;
            this.cmdTextFileExpandAll.Tag = "Parameters";
            this.cmdTextFileExpandAll.Text = "Uncheck All";
            this.cmdTextFileExpandAll.UseVisualStyleBackColor = true;
            this.cmdTextFileExpandAll.Click += new System.EventHandler(this.UncheckAllModelCategoryNodes_Click);
            // 
            // cmdTextFileCollapseAll
            // 
            this.cmdTextFileCollapseAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdTextFileCollapseAll.Location = new System.Drawing.Point(101, 398);
            this.cmdTextFileCollapseAll.Name = "cmdTextFileCollapseAll";
            this.cmdTextFileCollapseAll.Size = new System.Drawing.Size(83, 23);
            this.cmdTextFileCollapseAll.TabIndex = 2;
            this.cmdTextFileCollapseAll.Tag = "Parameters";
            this.cmdTextFileCollapseAll.Text = "Check All";
            this.cmdTextFileCollapseAll.UseVisualStyleBackColor = true;
            this.cmdTextFileCollapseAll.Click += new System.EventHandler(this.CheckAllModelCategoryNodes_Click);
            // 
            // TextFileCategoryPanel
            // 
            this.TextFileCategoryPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.TextFileCategoryPanel.Controls.Add(this.trvTextFileCategory);
            this.TextFileCategoryPanel.Controls.Add(this.cmdTextFileCategorySelectAll);
            this.TextFileCategoryPanel.Controls.Add(this.cmdTextFileCategorySelectNone);
            this.TextFileCategoryPanel.Location = new System.Drawing.Point(351, 30);
            this.TextFileCategoryPanel.Name = "TextFileCategoryPanel";
            this.TextFileCategoryPanel.Size = new System.Drawing.Size(276, 426);
            this.TextFileCategoryPanel.TabIndex = 3;
            // 
            // trvTextFileCategory
            // 
            this.trvTextFileCategory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.trvTextFileCategory.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.trvTextFileCategory.Location = new System.Drawing.Point(0, 0);
            this.trvTextFileCategory.Name = "trvTextFileCategory";
            this.trvTextFileCategory.NodeConnectorColor = System.Drawing.SystemColors.ControlDark;
            ultraTreeOverride2.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.CheckBox;
            ultraTreeOverride2.Sort = Infragistics.Win.UltraWinTree.SortType.Ascending;
            this.trvTextFileCategory.Override = ultraTreeOverride2;
            this.trvTextFileCategory.ShowLines = false;
            this.trvTextFileCategory.ShowRootLines = false;
            this.trvTextFileCategory.Size = new System.Drawing.Size(273, 393);
            this.trvTextFileCategory.TabIndex = 3;
            // 
            // cmdTextFileCategorySelectAll
            // 
            this.cmdTextFileCategorySelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdTextFileCategorySelectAll.Location = new System.Drawing.Point(190, 398);
            this.cmdTextFileCategorySelectAll.Name = "cmdTextFileCategorySelectAll";
            this.cmdTextFileCategorySelectAll.Size = new System.Drawing.Size(83, 23);
            this.cmdTextFileCategorySelectAll.TabIndex = 2;
            this.cmdTextFileCategorySelectAll.Tag = "Parameters";
            this.cmdTextFileCategorySelectAll.Text = "Uncheck All";
            this.cmdTextFileCategorySelectAll.UseVisualStyleBackColor = true;
            this.cmdTextFileCategorySelectAll.Click += new System.EventHandler(this.UncheckAllAnnotationCategoryNodes_Click);
            // 
            // cmdTextFileCategorySelectNone
            // 
            this.cmdTextFileCategorySelectNone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdTextFileCategorySelectNone.Location = new System.Drawing.Point(101, 398);
            this.cmdTextFileCategorySelectNone.Name = "cmdTextFileCategorySelectNone";
            this.cmdTextFileCategorySelectNone.Size = new System.Drawing.Size(83, 23);
            this.cmdTextFileCategorySelectNone.TabIndex = 2;
            this.cmdTextFileCategorySelectNone.Tag = "Parameters";
            this.cmdTextFileCategorySelectNone.Text = "Check All";
            this.cmdTextFileCategorySelectNone.UseVisualStyleBackColor = true;
            this.cmdTextFileCategorySelectNone.Click += new System.EventHandler(this.CheckAllAnnotationCategoryNodes_Click);
            // 
            // TextFileParameterPanel
            // 
            this.TextFileParameterPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.TextFileParameterPanel.Controls.Add(this.trvTextFileParameter);
            this.TextFileParameterPanel.Controls.Add(this.cmdTextFileParameterSelectAll2);
            this.TextFileParameterPanel.Controls.Add(this.cmdTextFileParameterSelectNone2);
            this.TextFileParameterPanel.Location = new System.Drawing.Point(5, 30);
            this.TextFileParameterPanel.Name = "TextFileParameterPanel";
            this.TextFileParameterPanel.Size = new System.Drawing.Size(276, 426);
            this.TextFileParameterPanel.TabIndex = 3;
            // 
            // trvTextFileParameter
            // 
            this.trvTextFileParameter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.trvTextFileParameter.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.trvTextFileParameter.Location = new System.Drawing.Point(0, 0);
            this.trvTextFileParameter.Name = "trvTextFileParameter";
            this.trvTextFileParameter.NodeConnectorColor = System.Drawing.SystemColors.ControlDark;
            ultraTreeOverride3.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.CheckBox;
            ultraTreeOverride3.Sort = Infragistics.Win.UltraWinTree.SortType.Ascending;
            this.trvTextFileParameter.Override = ultraTreeOverride3;
            this.trvTextFileParameter.ShowLines = false;
            this.trvTextFileParameter.ShowRootLines = false;
            this.trvTextFileParameter.Size = new System.Drawing.Size(273, 393);
            this.trvTextFileParameter.TabIndex = 3;
            // 
            // cmdTextFileParameterSelectAll2
            // 
            this.cmdTextFileParameterSelectAll2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdTextFileParameterSelectAll2.Location = new System.Drawing.Point(190, 398);
            this.cmdTextFileParameterSelectAll2.Name = "cmdTextFileParameterSelectAll2";
            this.cmdTextFileParameterSelectAll2.Size = new System.Drawing.Size(83, 23);
            this.cmdTextFileParameterSelectAll2.TabIndex = 2;
            this.cmdTextFileParameterSelectAll2.Tag = "Parameters";
            this.cmdTextFileParameterSelectAll2.Text = "Uncheck All";
            this.cmdTextFileParameterSelectAll2.UseVisualStyleBackColor = true;
            this.cmdTextFileParameterSelectAll2.Click += new System.EventHandler(this.UncheckAllCategoryNodes_Click);
            // 
            // cmdTextFileParameterSelectNone2
            // 
            this.cmdTextFileParameterSelectNone2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdTextFileParameterSelectNone2.Location = new System.Drawing.Point(101, 398);
            this.cmdTextFileParameterSelectNone2.Name = "cmdTextFileParameterSelectNone2";
            this.cmdTextFileParameterSelectNone2.Size = new System.Drawing.Size(83, 23);
            this.cmdTextFileParameterSelectNone2.TabIndex = 2;
            this.cmdTextFileParameterSelectNone2.Tag = "Parameters";
            this.cmdTextFileParameterSelectNone2.Text = "Check All";
            this.cmdTextFileParameterSelectNone2.UseVisualStyleBackColor = true;
            this.cmdTextFileParameterSelectNone2.Click += new System.EventHandler(this.CheckAllCategoryNodes_Click);
            // 
            // chkImportFromText
            // 
            this.chkImportFromText.AutoSize = true;
            this.chkImportFromText.Checked = true;
            this.chkImportFromText.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkImportFromText.Location = new System.Drawing.Point(633, 7);
            this.chkImportFromText.Name = "chkImportFromText";
            this.chkImportFromText.Size = new System.Drawing.Size(213, 17);
            this.chkImportFromText.TabIndex = 1;
            this.chkImportFromText.Text = "Import Selected Sched";
            this.chkImportFromText.UseVisualStyleBackColor = true;
            this.chkImportFromText.CheckedChanged += new System.EventHandler(this.chkImportFromText_CheckedChanged);
            // 
            // chkEnableCategories
            // 
            this.chkEnableCategories.AutoSize = true;
            this.chkEnableCategories.Checked = true;
            this.chkEnableCategories.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkEnableCategories.Location = new System.Drawing.Point(351, 7);
            this.chkEnableCategories.Name = "chkEnableCategories";
            this.chkEnableCategories.Size = new System.Drawing.Size(191, 17);
            this.chkEnableCategories.TabIndex = 1;
            this.chkEnableCategories.Text = "Enable Category";
            this.chkEnableCategories.UseVisualStyleBackColor = true;
            this.chkEnableCategories.CheckedChanged += new System.EventHandler(this.chkEnableCategories_CheckedChanged);
            // 
            // chkEnableParameters
            // 
            this.chkEnableParameters.AutoSize = true;
            this.chkEnableParameters.Checked = true;
            this.chkEnableParameters.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkEnableParameters.Location = new System.Drawing.Point(7, 7);
            this.chkEnableParameters.Name = "chkEnableParameters";
            this.chkEnableParameters.Size = new System.Drawing.Size(153, 17);
            this.chkEnableParameters.TabIndex = 1;
            this.chkEnableParameters.Text = "Enable Parameters";
            this.chkEnableParameters.UseVisualStyleBackColor = true;
            this.chkEnableParameters.CheckedChanged += new System.EventHandler(this.chkEnableParameters_CheckedChanged);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.PanelParameters);
            this.tabPage3.Controls.Add(this.chkUpperParametersEnable);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(909, 458);
            this.tabPage3.TabIndex = 1;
            this.tabPage3.Text = "Schedule";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // PanelParameters
            // 
            this.PanelParameters.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.PanelParameters.Controls.Add(this.treeParameters);
            this.PanelParameters.Controls.Add(this.cmdParametersExpandAll);
            this.PanelParameters.Controls.Add(this.cmdParametersCollapseAll);
            this.PanelParameters.Location = new System.Drawing.Point(5, 30);
            this.PanelParameters.Name = "PanelParameters";
            this.PanelParameters.Size = new System.Drawing.Size(408, 422);
            this.PanelParameters.TabIndex = 7;
            // 
            // treeParameters
            // 
            this.treeParameters.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.treeParameters.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.treeParameters.Location = new System.Drawing.Point(0, 0);
            this.treeParameters.Name = "treeParameters";
            this.treeParameters.NodeConnectorColor = System.Drawing.SystemColors.ControlDark;
            ultraTreeOverride4.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.CheckBox;
            ultraTreeOverride4.Sort = Infragistics.Win.UltraWinTree.SortType.Ascending;
            this.treeParameters.Override = ultraTreeOverride4;
            this.treeParameters.ShowLines = false;
            this.treeParameters.ShowRootLines = false;
            this.treeParameters.Size = new System.Drawing.Size(402, 389);
            this.treeParameters.TabIndex = 8;
            // 
            // cmdParametersExpandAll
            // 
            this.cmdParametersExpandAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdParametersExpandAll.Location = new System.Drawing.Point(319, 394);
            this.cmdParametersExpandAll.Name = "cmdParametersExpandAll";
            this.cmdParametersExpandAll.Size = new System.Drawing.Size(83, 23);
            this.cmdParametersExpandAll.TabIndex = 2;
            this.cmdParametersExpandAll.Tag = "Parameters";
            this.cmdParametersExpandAll.Text = "Uncheck All";
            this.cmdParametersExpandAll.UseVisualStyleBackColor = true;
            this.cmdParametersExpandAll.Click += new System.EventHandler(this.UncheckAllParameterGroupNodes_Click);
            // 
            // cmdParametersCollapseAll
            // 
            this.cmdParametersCollapseAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdParametersCollapseAll.Location = new System.Drawing.Point(230, 394);
            this.cmdParametersCollapseAll.Name = "cmdParametersCollapseAll";
            this.cmdParametersCollapseAll.Size = new System.Drawing.Size(83, 23);
            this.cmdParametersCollapseAll.TabIndex = 2;
            this.cmdParametersCollapseAll.Tag = "Parameters";
            this.cmdParametersCollapseAll.Text = "Check All";
            this.cmdParametersCollapseAll.UseVisualStyleBackColor = true;
            this.cmdParametersCollapseAll.Click += new System.EventHandler(this.CheckAllParameterGroupNodes_Click);
            // 
            // chkUpperParametersEnable
            // 
            this.chkUpperParametersEnable.AutoSize = true;
            this.chkUpperParametersEnable.Checked = true;
            this.chkUpperParametersEnable.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkUpperParametersEnable.Location = new System.Drawing.Point(7, 7);
            this.chkUpperParametersEnable.Name = "chkUpperParametersEnable";
            this.chkUpperParametersEnable.Size = new System.Drawing.Size(124, 17);
            this.chkUpperParametersEnable.TabIndex = 4;
            this.chkUpperParametersEnable.Text = "Save Checked Sched";
            this.chkUpperParametersEnable.UseVisualStyleBackColor = true;
            this.chkUpperParametersEnable.CheckedChanged += new System.EventHandler(this.UpperParametersEnableCheckbox_CheckedChanged);
            // 
            // lblViewErrors
            // 
            this.lblViewErrors.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblViewErrors.Location = new System.Drawing.Point(840, 11);
            this.lblViewErrors.Name = "lblViewErrors";
            this.lblViewErrors.Size = new System.Drawing.Size(83, 23);
            this.lblViewErrors.TabIndex = 2;
            this.lblViewErrors.Text = "Save...";
            this.lblViewErrors.UseVisualStyleBackColor = true;
            this.lblViewErrors.Click += new System.EventHandler(this.SaveTextFile_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox4.Controls.Add(this.cmdBrowseNew);
            this.groupBox4.Controls.Add(this.lblViewErrors);
            this.groupBox4.Controls.Add(this.tabstripLoadFromTextFile);
            this.groupBox4.Location = new System.Drawing.Point(16, 85);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(923, 502);
            this.groupBox4.TabIndex = 6;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Compare Models:";
            // 
            // cmdBrowseNew
            // 
            this.cmdBrowseNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdBrowseNew.Location = new System.Drawing.Point(751, 11);
            this.cmdBrowseNew.Name = "cmdBrowseNew";
            this.cmdBrowseNew.Size = new System.Drawing.Size(83, 23);
            this.cmdBrowseNew.TabIndex = 2;
            this.cmdBrowseNew.Text = "Browse...";
            this.cmdBrowseNew.UseVisualStyleBackColor = true;
            this.cmdBrowseNew.Click += new System.EventHandler(this.ImportTextFile_Click);
            // 
            // lblErrorMessage
            // 
            this.lblErrorMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
            this.lblErrorMessage.AutoSize = true;
            this.lblErrorMessage.ForeColor = System.Drawing.Color.Red;
            this.lblErrorMessage.Location = new System.Drawing.Point(67, 61);
            this.lblErrorMessage.Name = "lblErrorMessage";
            this.lblErrorMessage.Size = new System.Drawing.Size(277, 13);
            this.lblErrorMessage.TabIndex = 7;
            this.lblErrorMessage.Text = "Snapshot filter settings do not match.";
            // 
            // cmdCompareFilterSettings
            // 
            this.cmdCompareFilterSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
            this.cmdCompareFilterSettings.Location = new System.Drawing.Point(367, 56);
            this.cmdCompareFilterSettings.Name = "cmdCompareFilterSettings";
            this.cmdCompareFilterSettings.Size = new System.Drawing.Size(216, 23);
            this.cmdCompareFilterSettings.TabIndex = 8;
            this.cmdCompareFilterSettings.Text = "Compare Filter Settings...";
            this.cmdCompareFilterSettings.UseVisualStyleBackColor = true;
            this.cmdCompareFilterSettings.Click += new System.EventHandler(this.OpenUpperingFilters_Click);
            // 
            // cmdSwapUpperLower
            // 
            this.cmdSwapUpperLower.Location = new System.Drawing.Point(461, 24);
            this.cmdSwapUpperLower.Margin = new System.Windows.Forms.Padding(0);
            this.cmdSwapUpperLower.Name = "cmdSwapUpperLower";
            this.cmdSwapUpperLower.Size = new System.Drawing.Size(29, 23);
            this.cmdSwapUpperLower.TabIndex = 9;
            this.cmdSwapUpperLower.Text = "View Errors";
            this.cmdSwapUpperLower.UseVisualStyleBackColor = true;
            this.cmdSwapUpperLower.Click += new System.EventHandler(this.cmdSwapUpperLower_Click);
            // 
            // NewPairForm
            // 
            this.AcceptButton = this.cmdBrowseUpperModel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(951, 621);
            this.Controls.Add(this.cmdSwapUpperLower);
            this.Controls.Add(this.cmdCompareFilterSettings);
            this.Controls.Add(this.lblErrorMessage);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.schedTextFilePathAndName);
            this.Controls.Add(this.txtTextFilePathAndName);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdBrowseUpperModel);
            this.Controls.Add(this.cmdClearLowerList);
            this.Controls.Add(this.cmdBrowseLowerModel);
            this.Controls.Add(this.lblLowerSnapshotList);
            this.Controls.Add(this.lblUpperSnapshotList);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(967, 5000);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(967, 496);
            this.Name = "NewPairForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Compare Snapshots";
            this.tabstripLoadFromTextFile.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.TextFilePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trvTextFile)).EndInit();
            this.TextFileCategoryPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trvTextFileCategory)).EndInit();
            this.TextFileParameterPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trvTextFileParameter)).EndInit();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.PanelParameters.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeParameters)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblUpperSnapshotList;
        private System.Windows.Forms.Button cmdBrowseUpperModel;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Label lblLowerSnapshotList;
        private System.Windows.Forms.Button cmdBrowseLowerModel;
        private System.Windows.Forms.Button cmdClearLowerList;
        private System.Windows.Forms.TextBox txtTextFilePathAndName;
        private System.Windows.Forms.TextBox schedTextFilePathAndName;
        private System.Windows.Forms.TabControl tabstripLoadFromTextFile;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label lblTextFile;
        private System.Windows.Forms.Button cmdTextFileParameterSelectAll;
        private System.Windows.Forms.Button cmdTextFileParameterSelectNone;
        private System.Windows.Forms.Panel TextFilePanel;
        private Infragistics.Win.UltraWinTree.UltraTree trvTextFile;
        private System.Windows.Forms.Button cmdTextFileExpandAll;
        private System.Windows.Forms.Button cmdTextFileCollapseAll;
        private System.Windows.Forms.Panel TextFileCategoryPanel;
        private Infragistics.Win.UltraWinTree.UltraTree trvTextFileCategory;
        private System.Windows.Forms.Button cmdTextFileCategorySelectAll;
        private System.Windows.Forms.Button cmdTextFileCategorySelectNone;
        private System.Windows.Forms.Panel PanelParameters;
        private Infragistics.Win.UltraWinTree.UltraTree treeParameters;
        private System.Windows.Forms.Button cmdParametersExpandAll;
        private System.Windows.Forms.Button cmdParametersCollapseAll;
        private System.Windows.Forms.Button lblViewErrors;
        private System.Windows.Forms.Panel TextFileParameterPanel;
        private Infragistics.Win.UltraWinTree.UltraTree trvTextFileParameter;
        private System.Windows.Forms.Button cmdTextFileParameterSelectAll2;
        private System.Windows.Forms.Button cmdTextFileParameterSelectNone2;
        private System.Windows.Forms.CheckBox chkEnableParameters;
        private System.Windows.Forms.CheckBox chkEnableCategories;
        private System.Windows.Forms.CheckBox chkImportFromText;
        private System.Windows.Forms.Button cmdBrowseNew;
        private System.Windows.Forms.CheckBox chkUpperParametersEnable;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label lblErrorMessage;
        private System.Windows.Forms.Button cmdCompareFilterSettings;
        private System.Windows.Forms.Button cmdSwapUpperLower;
    }
}
