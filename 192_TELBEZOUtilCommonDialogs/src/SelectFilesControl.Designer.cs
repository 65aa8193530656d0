namespace TELBEZO.Util.CommonDialogs
{
    partial class SelectFilesControl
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectFilesControl));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.chkProcessCurrent = new System.Windows.Forms.CheckBox();
            this.btnClearFilesFoundSelection = new System.Windows.Forms.Button();
            this.btnSelectAllFiles = new System.Windows.Forms.Button();
            this.btnRefreshSearch = new System.Windows.Forms.Button();
            this.chkSearchSubfolders = new System.Windows.Forms.CheckBox();
            this.btnBrowseParentFolder = new System.Windows.Forms.Button();
            this.txtParentFolder = new System.Windows.Forms.TextBox();
            this.lblParentFolder = new System.Windows.Forms.Label();
            this.btnAddToSelectedFileList = new System.Windows.Forms.Button();
            this.lbxFilesFound = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnClearAllSelectedFiles = new System.Windows.Forms.Button();
            this.btnRemoveItemsFromSelectedFileList = new System.Windows.Forms.Button();
            this.lbxSelectedFilesToProcess = new System.Windows.Forms.ListBox();
            this.selectedFilesBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.selectedFilesDS = new SelectedFileDS();
            this.label2 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.selectedFilesBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selectedFilesDS)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.panel1);
            this.splitContainer1.Panel1.Controls.Add(this.btnClearFilesFoundSelection);
            this.splitContainer1.Panel1.Controls.Add(this.btnSelectAllFiles);
            this.splitContainer1.Panel1.Controls.Add(this.btnRefreshSearch);
            this.splitContainer1.Panel1.Controls.Add(this.btnBrowseParentFolder);
            this.splitContainer1.Panel1.Controls.Add(this.txtParentFolder);
            this.splitContainer1.Panel1.Controls.Add(this.lblParentFolder);
            this.splitContainer1.Panel1.Controls.Add(this.btnAddToSelectedFileList);
            this.splitContainer1.Panel1.Controls.Add(this.lbxFilesFound);
            this.splitContainer1.Panel1.Controls.Add(this.label1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.btnClearAllSelectedFiles);
            this.splitContainer1.Panel2.Controls.Add(this.btnRemoveItemsFromSelectedFileList);
            this.splitContainer1.Panel2.Controls.Add(this.lbxSelectedFilesToProcess);
            this.splitContainer1.Panel2.Controls.Add(this.label2);
            this.splitContainer1.Size = new System.Drawing.Size(742, 375);
            this.splitContainer1.SplitterDistance = 175;
            this.splitContainer1.TabIndex = 0;
            // 
            // chkProcessCurrent
            // 
            this.chkProcessCurrent.AutoSize = true;
            this.chkProcessCurrent.Location = new System.Drawing.Point(1, 20);
            this.chkProcessCurrent.Name = "chkProcessCurrent";
            this.chkProcessCurrent.Size = new System.Drawing.Size(121, 17);
            this.chkProcessCurrent.TabIndex = 10;
            this.chkProcessCurrent.Text = "Process Current";
            this.chkProcessCurrent.UseVisualStyleBackColor = true;
            this.chkProcessCurrent.Visible = false;
            this.chkProcessCurrent.CheckedChanged += new System.EventHandler(this.chkProcessCurrent_CheckedChanged);
            // 
            // btnClearFilesFoundSelection
            // 
            this.btnClearFilesFoundSelection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnClearFilesFoundSelection.Location = new System.Drawing.Point(100, 149);
            this.btnClearFilesFoundSelection.Name = "btnClearFilesFoundSelection";
            this.btnClearFilesFoundSelection.Size = new System.Drawing.Size(90, 23);
            this.btnClearFilesFoundSelection.TabIndex = 9;
            this.btnClearFilesFoundSelection.Text = "Clear Selection";
            this.btnClearFilesFoundSelection.UseVisualStyleBackColor = true;
            this.btnClearFilesFoundSelection.Click += new System.EventHandler(this.btnClearFilesFoundSelection_Click);
            // 
            // btnSelectAllFiles
            // 
            this.btnSelectAllFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSelectAllFiles.Location = new System.Drawing.Point(5, 149);
            this.btnSelectAllFiles.Name = "btnSelectAllFiles";
            this.btnSelectAllFiles.Size = new System.Drawing.Size(90, 23);
            this.btnSelectAllFiles.TabIndex = 8;
            this.btnSelectAllFiles.Text = "Select All";
            this.btnSelectAllFiles.UseVisualStyleBackColor = true;
            this.btnSelectAllFiles.Click += new System.EventHandler(this.btnSelectAllFiles_Click);
            // 
            // btnRefreshSearch
            // 
            this.btnRefreshSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRefreshSearch.Location = new System.Drawing.Point(645, 1);
            this.btnRefreshSearch.Name = "btnRefreshSearch";
            this.btnRefreshSearch.Size = new System.Drawing.Size(87, 23);
            this.btnRefreshSearch.TabIndex = 4;
            this.btnRefreshSearch.Text = "Refresh Search";
            this.btnRefreshSearch.UseVisualStyleBackColor = true;
            this.btnRefreshSearch.Click += new System.EventHandler(this.btnRefreshSearch_Click);
            // 
            // chkSearchSubfolders
            // 
            this.chkSearchSubfolders.Location = new System.Drawing.Point(1, 3);
            this.chkSearchSubfolders.Name = "chkSearchSubfolders";
            this.chkSearchSubfolders.Size = new System.Drawing.Size(122, 17);
            this.chkSearchSubfolders.TabIndex = 3;
            this.chkSearchSubfolders.Text = "Search Subfolders";
            this.chkSearchSubfolders.UseVisualStyleBackColor = true;
            this.chkSearchSubfolders.CheckedChanged += new System.EventHandler(this.chkSearchSubfolders_CheckedChanged);
            // 
            // btnBrowseParentFolder
            // 
            this.btnBrowseParentFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowseParentFolder.Location = new System.Drawing.Point(421, 1);
            this.btnBrowseParentFolder.Name = "btnBrowseParentFolder";
            this.btnBrowseParentFolder.Size = new System.Drawing.Size(88, 23);
            this.btnBrowseParentFolder.TabIndex = 2;
            this.btnBrowseParentFolder.Text = "Browse...";
            this.btnBrowseParentFolder.UseVisualStyleBackColor = true;
            this.btnBrowseParentFolder.Click += new System.EventHandler(this.btnBrowseParentFolder_Click);
            // 
            // txtParentFolder
            // 
            this.txtParentFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtParentFolder.Location = new System.Drawing.Point(76, 3);
            this.txtParentFolder.Name = "txtParentFolder";
            this.txtParentFolder.Size = new System.Drawing.Size(339, 20);
            this.txtParentFolder.TabIndex = 1;
            this.txtParentFolder.TextChanged += new System.EventHandler(this.txtParentFolder_TextChanged);
            // 
            // lblParentFolder
            // 
            this.lblParentFolder.AutoSize = true;
            this.lblParentFolder.Location = new System.Drawing.Point(2, 6);
            this.lblParentFolder.Name = "lblParentFolder";
            this.lblParentFolder.Size = new System.Drawing.Size(70, 13);
            this.lblParentFolder.TabIndex = 0;
            this.lblParentFolder.Text = "Parent Folder:";
            // 
            // btnAddToSelectedFileList
            // 
            this.btnAddToSelectedFileList.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnAddToSelectedFileList.Enabled = false;
            this.btnAddToSelectedFileList.Image = ((System.Drawing.Image)(resources.GetObject("btnAddToSelectedFileList.Image")));
            this.btnAddToSelectedFileList.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAddToSelectedFileList.Location = new System.Drawing.Point(287, 148);
            this.btnAddToSelectedFileList.Name = "btnAddToSelectedFileList";
            this.btnAddToSelectedFileList.Size = new System.Drawing.Size(166, 23);
            this.btnAddToSelectedFileList.TabIndex = 7;
            this.btnAddToSelectedFileList.Text = "Add to Selected Files";
            this.btnAddToSelectedFileList.UseVisualStyleBackColor = true;
            this.btnAddToSelectedFileList.Click += new System.EventHandler(this.btnAddToSelectedFileList_Click);
            // 
            // lbxFilesFound
            // 
            this.lbxFilesFound.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbxFilesFound.FormattingEnabled = true;
            this.lbxFilesFound.HorizontalScrollbar = true;
            this.lbxFilesFound.IntegralHeight = false;
            this.lbxFilesFound.Location = new System.Drawing.Point(5, 42);
            this.lbxFilesFound.Name = "lbxFilesFound";
            this.lbxFilesFound.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lbxFilesFound.Size = new System.Drawing.Size(727, 104);
            this.lbxFilesFound.Sorted = true;
            this.lbxFilesFound.TabIndex = 6;
            this.lbxFilesFound.SelectedIndexChanged += new System.EventHandler(this.lbxFilesFound_SelectedIndexChanged);
            this.lbxFilesFound.DoubleClick += new System.EventHandler(this.lbxFilesFound_DoubleClick);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(61, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Found Files:";
            // 
            // btnClearAllSelectedFiles
            // 
            this.btnClearAllSelectedFiles.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnClearAllSelectedFiles.Enabled = false;
            this.btnClearAllSelectedFiles.Location = new System.Drawing.Point(373, 168);
            this.btnClearAllSelectedFiles.Name = "btnClearAllSelectedFiles";
            this.btnClearAllSelectedFiles.Size = new System.Drawing.Size(134, 23);
            this.btnClearAllSelectedFiles.TabIndex = 3;
            this.btnClearAllSelectedFiles.Text = "Clear All";
            this.btnClearAllSelectedFiles.UseVisualStyleBackColor = true;
            this.btnClearAllSelectedFiles.Click += new System.EventHandler(this.btnClearAllSelectedFiles_Click);
            // 
            // btnRemoveItemsFromSelectedFileList
            // 
            this.btnRemoveItemsFromSelectedFileList.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnRemoveItemsFromSelectedFileList.Enabled = false;
            this.btnRemoveItemsFromSelectedFileList.Location = new System.Drawing.Point(233, 168);
            this.btnRemoveItemsFromSelectedFileList.Name = "btnRemoveItemsFromSelectedFileList";
            this.btnRemoveItemsFromSelectedFileList.Size = new System.Drawing.Size(134, 23);
            this.btnRemoveItemsFromSelectedFileList.TabIndex = 2;
            this.btnRemoveItemsFromSelectedFileList.Text = "Remove Selected";
            this.btnRemoveItemsFromSelectedFileList.UseVisualStyleBackColor = true;
            this.btnRemoveItemsFromSelectedFileList.Click += new System.EventHandler(this.btnRemoveItemsFromSelectedFileList_Click);
            // 
            // lbxSelectedFilesToProcess
            // 
            this.lbxSelectedFilesToProcess.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbxSelectedFilesToProcess.DataSource = this.selectedFilesBindingSource;
            this.lbxSelectedFilesToProcess.DisplayMember = "FileName";
            this.lbxSelectedFilesToProcess.FormattingEnabled = true;
            this.lbxSelectedFilesToProcess.HorizontalScrollbar = true;
            this.lbxSelectedFilesToProcess.IntegralHeight = false;
            this.lbxSelectedFilesToProcess.Location = new System.Drawing.Point(5, 19);
            this.lbxSelectedFilesToProcess.Name = "lbxSelectedFilesToProcess";
            this.lbxSelectedFilesToProcess.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lbxSelectedFilesToProcess.Size = new System.Drawing.Size(727, 148);
            this.lbxSelectedFilesToProcess.Sorted = true;
            this.lbxSelectedFilesToProcess.TabIndex = 1;
            this.lbxSelectedFilesToProcess.SelectedIndexChanged += new System.EventHandler(this.lbxSelectedFilesToProcess_SelectedIndexChanged);
            this.lbxSelectedFilesToProcess.DoubleClick += new System.EventHandler(this.lbxSelectedFilesToProcess_DoubleClick);
            // 
            // selectedFilesBindingSource
            // 
            this.selectedFilesBindingSource.DataMember = "SelectedFile";
            this.selectedFilesBindingSource.DataSource = this.selectedFilesDS;
            // 
            // selectedFilesDS
            // 
            this.selectedFilesDS.DataSetName = "SelectedFileDS";
            this.selectedFilesDS.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(1, 2);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(88, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Selected to Process:";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.chkSearchSubfolders);
            this.panel1.Controls.Add(this.chkProcessCurrent);
            this.panel1.Location = new System.Drawing.Point(515, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(126, 41);
            this.panel1.TabIndex = 11;
            // 
            // SelectFilesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "SelectFilesControl";
            this.Size = new System.Drawing.Size(742, 375);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.selectedFilesBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selectedFilesDS)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Button btnRefreshSearch;
        private System.Windows.Forms.Button btnBrowseParentFolder;
        private System.Windows.Forms.Label lblParentFolder;
        private System.Windows.Forms.Button btnAddToSelectedFileList;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnRemoveItemsFromSelectedFileList;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnClearAllSelectedFiles;
        public System.Windows.Forms.CheckBox chkSearchSubfolders;
        public System.Windows.Forms.TextBox txtParentFolder;
        public System.Windows.Forms.ListBox lbxFilesFound;
        public System.Windows.Forms.ListBox lbxSelectedFilesToProcess;
        private System.Windows.Forms.Button btnClearFilesFoundSelection;
        private System.Windows.Forms.Button btnSelectAllFiles;
        private SelectedFileDS selectedFilesDS;
        private System.Windows.Forms.BindingSource selectedFilesBindingSource;
        private System.Windows.Forms.CheckBox chkProcessCurrent;
        private System.Windows.Forms.Panel panel1;
    }
}
