namespace TELBEZO.RET.ScheduleXL
{
    partial class MainForm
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.statusSpacerLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.mainMenuDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.addViewFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reloadLinkedSpreadsheetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.updateLinkedSpreadsheetFromToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editPathsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.updateAllLinkedSpreadsheetsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeSpreadsheetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.userGuideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.watchVideosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.getSupportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpSupportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changeLicensingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addSpreadsheetToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.reloadLinkedSpreadsheetToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.updateLinkedSpreadsheetFromToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.editPathsToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.updateAllLinkedSpreadsheetsToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.removeFromTableToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.optionsToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.userGuideToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.watchVideosToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.aboutToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.tableViewDataGridView = new System.Windows.Forms.DataGridView();
            this.viewColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.filePathColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.segmentColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.linkedSheetColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.autoUpdateColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.statusColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hopperContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.openSelectedSpreadsheetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.updateSelectedSpreadsheetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.overrideGraphicsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.renameSelectedView = new System.Windows.Forms.ToolStripMenuItem();
            this.changeSelectedSpreadsheetFilePathToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.removeSelectedSpreadsheetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.getSupportToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.getSupportOnThisErrorMessageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip.SuspendLayout();
            this.toolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tableViewDataGridView)).BeginInit();
            this.hopperContextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusSpacerLabel,
            this.toolStripStatusLabel});
            this.statusStrip.Location = new System.Drawing.Point(0, 282);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(831, 22);
            this.statusStrip.TabIndex = 10;
            this.statusStrip.Text = "statusStrip1";
            // 
            // statusSpacerLabel
            // 
            this.statusSpacerLabel.Name = "statusSpacerLabel";
            this.statusSpacerLabel.Size = new System.Drawing.Size(0, 17);
            // 
            // toolStripStatusLabel
            // 
            this.toolStripStatusLabel.Name = "toolStripStatusLabel";
            this.toolStripStatusLabel.Size = new System.Drawing.Size(39, 17);
            this.toolStripStatusLabel.Text = StringsAddIn.Common_StatusBar_ReadyText;
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 43);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 43);
            // 
            // toolStrip
            // 
            this.toolStrip.BackColor = System.Drawing.Color.White;
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mainMenuDropDownButton,
            this.addSpreadsheetToolStripButton,
            this.reloadLinkedSpreadsheetToolStripButton,
            this.updateLinkedSpreadsheetFromToolStripButton,
            this.editPathsToolStripButton,
            this.updateAllLinkedSpreadsheetsToolStripButton,
            this.removeFromTableToolStripButton,
            this.toolStripSeparator1,
            this.optionsToolStripButton,
            this.toolStripSeparator2,
            this.userGuideToolStripButton,
            this.watchVideosToolStripButton,
            this.getSupportToolStripButton,
            this.aboutToolStripButton});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Padding = new System.Windows.Forms.Padding(0);
            this.toolStrip.Size = new System.Drawing.Size(831, 43);
            this.toolStrip.TabIndex = 11;
            this.toolStrip.Text = "toolStrip";
            // 
            // mainMenuDropDownButton
            // 
            this.mainMenuDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mainMenuDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addViewFileToolStripMenuItem,
            this.reloadLinkedSpreadsheetToolStripMenuItem,
            this.updateLinkedSpreadsheetFromToolStripMenuItem,
            this.editPathsToolStripMenuItem,
            this.updateAllLinkedSpreadsheetsToolStripMenuItem,
            this.removeSpreadsheetToolStripMenuItem,
            this.menuSeparator1,
            this.optionsToolStripMenuItem,
            this.menuSeparator2,
            this.userGuideToolStripMenuItem,
            this.watchVideosToolStripMenuItem,
            this.getSupportToolStripMenuItem,
            this.helpSupportToolStripMenuItem,
            this.getSupportOnThisErrorMessageToolStripMenuItem,
            this.aboutToolStripMenuItem,
            this.changeLicensingToolStripMenuItem,
            this.menuSeparator3,
            this.exitToolStripMenuItem});
            this.mainMenuDropDownButton.Image = ((System.Drawing.Image)(resources.GetObject("mainMenuDropDownButton.Image")));
            this.mainMenuDropDownButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mainMenuDropDownButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.mainMenuDropDownButton.Name = "mainMenuDropDownButton";
            this.mainMenuDropDownButton.Padding = new System.Windows.Forms.Padding(2);
            this.mainMenuDropDownButton.Size = new System.Drawing.Size(49, 40);
            // 
            // addViewFileToolStripMenuItem
            // 
            this.addViewFileToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("addViewFileToolStripMenuItem.Image")));
            this.addViewFileToolStripMenuItem.Name = "addViewFileToolStripMenuItem";
            this.addViewFileToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.addViewFileToolStripMenuItem.Text = "Add";
            this.addViewFileToolStripMenuItem.Click += new System.EventHandler(this.addViewFileToolStripMenuItem_Click);
            // 
            // reloadLinkedSpreadsheetToolStripMenuItem
            // 
            this.reloadLinkedSpreadsheetToolStripMenuItem.Enabled = false;
            this.reloadLinkedSpreadsheetToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("reloadLinkedSpreadsheetToolStripMenuItem.Image")));
            this.reloadLinkedSpreadsheetToolStripMenuItem.Name = "reloadLinkedSpreadsheetToolStripMenuItem";
            this.reloadLinkedSpreadsheetToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.reloadLinkedSpreadsheetToolStripMenuItem.Text = "Update";
            this.reloadLinkedSpreadsheetToolStripMenuItem.Click += new System.EventHandler(this.reloadLinkedSpreadsheetToolStripMenuItem_Click);
            // 
            // updateLinkedSpreadsheetFromToolStripMenuItem
            // 
            this.updateLinkedSpreadsheetFromToolStripMenuItem.Enabled = false;
            this.updateLinkedSpreadsheetFromToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("updateLinkedSpreadsheetFromToolStripMenuItem.Image")));
            this.updateLinkedSpreadsheetFromToolStripMenuItem.Name = "updateLinkedSpreadsheetFromToolStripMenuItem";
            this.updateLinkedSpreadsheetFromToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.updateLinkedSpreadsheetFromToolStripMenuItem.Text = "Update From";
            this.updateLinkedSpreadsheetFromToolStripMenuItem.Click += new System.EventHandler(this.updateLinkedSpreadsheetFromToolStripMenuItem_Click);
            // 
            // editPathsToolStripMenuItem
            // 
            this.editPathsToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("editPathsToolStripMenuItem.Image")));
            this.editPathsToolStripMenuItem.Name = "editPathsToolStripMenuItem";
            this.editPathsToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.editPathsToolStripMenuItem.Text = "Edit Paths";
            this.editPathsToolStripMenuItem.Click += new System.EventHandler(this.cmdEditPaths_Click);
            // 
            // updateAllLinkedSpreadsheetsToolStripMenuItem
            // 
            this.updateAllLinkedSpreadsheetsToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("updateAllLinkedSpreadsheetsToolStripMenuItem.Image")));
            this.updateAllLinkedSpreadsheetsToolStripMenuItem.Name = "updateAllLinkedSpreadsheetsToolStripMenuItem";
            this.updateAllLinkedSpreadsheetsToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.updateAllLinkedSpreadsheetsToolStripMenuItem.Text = "Update All";
            this.updateAllLinkedSpreadsheetsToolStripMenuItem.Click += new System.EventHandler(this.updateAllLinkedSpreadsheetsToolStripMenuItem_Click);
            // 
            // removeSpreadsheetToolStripMenuItem
            // 
            this.removeSpreadsheetToolStripMenuItem.Enabled = false;
            this.removeSpreadsheetToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("removeSpreadsheetToolStripMenuItem.Image")));
            this.removeSpreadsheetToolStripMenuItem.Name = "removeSpreadsheetToolStripMenuItem";
            this.removeSpreadsheetToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.removeSpreadsheetToolStripMenuItem.Text = "Remove";
            this.removeSpreadsheetToolStripMenuItem.Click += new System.EventHandler(this.cmdRemoveViewFileFromList_Click);
            // 
            // menuSeparator1
            // 
            this.menuSeparator1.Name = "menuSeparator1";
            this.menuSeparator1.Size = new System.Drawing.Size(177, 6);
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("optionsToolStripMenuItem.Image")));
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.optionsToolStripMenuItem.Text = "Options";
            this.optionsToolStripMenuItem.Click += new System.EventHandler(this.showControlsExplorerToolStripMenuItem_Click);
            // 
            // menuSeparator2
            // 
            this.menuSeparator2.Name = "menuSeparator2";
            this.menuSeparator2.Size = new System.Drawing.Size(177, 6);
            // 
            // userGuideToolStripMenuItem
            // 
            this.userGuideToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("userGuideToolStripMenuItem.Image")));
            this.userGuideToolStripMenuItem.Name = "userGuideToolStripMenuItem";
            this.userGuideToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.userGuideToolStripMenuItem.Text = "Help";
            this.userGuideToolStripMenuItem.Click += new System.EventHandler(this.howToGetHelpToolStripMenuItem_Click);
            // 
            // watchVideosToolStripMenuItem
            // 
            this.watchVideosToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("watchVideosToolStripMenuItem.Image")));
            this.watchVideosToolStripMenuItem.Name = "watchVideosToolStripMenuItem";
            this.watchVideosToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.watchVideosToolStripMenuItem.Text = "Videos";
            this.watchVideosToolStripMenuItem.Click += new System.EventHandler(this.watchVideosToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("aboutToolStripMenuItem.Image")));
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // getSupportToolStripMenuItem
            // 
            this.getSupportToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("getSupportToolStripMenuItem.Image")));
            this.getSupportToolStripMenuItem.Name = "getSupportToolStripMenuItem";
            this.getSupportToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.getSupportToolStripMenuItem.Text = "Support";
            this.getSupportToolStripMenuItem.Click += new System.EventHandler(this.getSupportToolStripMenuItem_Click);
            // 
            // helpSupportToolStripMenuItem
            // 
            this.helpSupportToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("helpSupportToolStripMenuItem.Image")));
            this.helpSupportToolStripMenuItem.Name = "helpSupportToolStripMenuItem";
            this.helpSupportToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.helpSupportToolStripMenuItem.Text = "Help Support";
            this.helpSupportToolStripMenuItem.Click += new System.EventHandler(this.helpSupportToolStripMenuItem_Click);
            // 
            // changeLicensingToolStripMenuItem
            // 
            this.changeLicensingToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("changeLicensingToolStripMenuItem.Image")));
            this.changeLicensingToolStripMenuItem.Name = "changeLicensingToolStripMenuItem";
            this.changeLicensingToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.changeLicensingToolStripMenuItem.Text = "Change Licensing";
            this.changeLicensingToolStripMenuItem.Click += new System.EventHandler(this.changeLicensingToolStripMenuItem_Click);
            // 
            // menuSeparator3
            // 
            this.menuSeparator3.Name = "menuSeparator3";
            this.menuSeparator3.Size = new System.Drawing.Size(177, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // addSpreadsheetToolStripButton
            // 
            this.addSpreadsheetToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("addSpreadsheetToolStripButton.Image")));
            this.addSpreadsheetToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.addSpreadsheetToolStripButton.Name = "addSpreadsheetToolStripButton";
            this.addSpreadsheetToolStripButton.Size = new System.Drawing.Size(58, 40);
            this.addSpreadsheetToolStripButton.Text = "Add";
            this.addSpreadsheetToolStripButton.Click += new System.EventHandler(this.addViewFileToolStripMenuItem_Click);
            // 
            // reloadLinkedSpreadsheetToolStripButton
            // 
            this.reloadLinkedSpreadsheetToolStripButton.Enabled = false;
            this.reloadLinkedSpreadsheetToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("reloadLinkedSpreadsheetToolStripButton.Image")));
            this.reloadLinkedSpreadsheetToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.reloadLinkedSpreadsheetToolStripButton.Name = "reloadLinkedSpreadsheetToolStripButton";
            this.reloadLinkedSpreadsheetToolStripButton.Size = new System.Drawing.Size(65, 40);
            this.reloadLinkedSpreadsheetToolStripButton.Text = "Update";
            this.reloadLinkedSpreadsheetToolStripButton.Click += new System.EventHandler(this.reloadLinkedSpreadsheetToolStripMenuItem_Click);
            // 
            // updateLinkedSpreadsheetFromToolStripButton
            // 
            this.updateLinkedSpreadsheetFromToolStripButton.Enabled = false;
            this.updateLinkedSpreadsheetFromToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("updateLinkedSpreadsheetFromToolStripButton.Image")));
            this.updateLinkedSpreadsheetFromToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.updateLinkedSpreadsheetFromToolStripButton.Name = "updateLinkedSpreadsheetFromToolStripButton";
            this.updateLinkedSpreadsheetFromToolStripButton.Size = new System.Drawing.Size(56, 40);
            this.updateLinkedSpreadsheetFromToolStripButton.Text = "Update From";
            this.updateLinkedSpreadsheetFromToolStripButton.Click += new System.EventHandler(this.updateLinkedSpreadsheetFromToolStripMenuItem_Click);
            // 
            // editPathsToolStripButton
            // 
            this.editPathsToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("editPathsToolStripButton.Image")));
            this.editPathsToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.editPathsToolStripButton.Name = "editPathsToolStripButton";
            this.editPathsToolStripButton.Size = new System.Drawing.Size(88, 40);
            this.editPathsToolStripButton.Text = "Edit Paths";
            this.editPathsToolStripButton.Click += new System.EventHandler(this.cmdEditPaths_Click);
            // 
            // updateAllLinkedSpreadsheetsToolStripButton
            // 
            this.updateAllLinkedSpreadsheetsToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("updateAllLinkedSpreadsheetsToolStripButton.Image")));
            this.updateAllLinkedSpreadsheetsToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.updateAllLinkedSpreadsheetsToolStripButton.Name = "updateAllLinkedSpreadsheetsToolStripButton";
            this.updateAllLinkedSpreadsheetsToolStripButton.Size = new System.Drawing.Size(82, 40);
            this.updateAllLinkedSpreadsheetsToolStripButton.Text = "Update All";
            this.updateAllLinkedSpreadsheetsToolStripButton.Click += new System.EventHandler(this.updateAllLinkedSpreadsheetsToolStripMenuItem_Click);
            // 
            // removeFromTableToolStripButton
            // 
            this.removeFromTableToolStripButton.Enabled = false;
            this.removeFromTableToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("removeFromTableToolStripButton.Image")));
            this.removeFromTableToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.removeFromTableToolStripButton.Name = "removeFromTableToolStripButton";
            this.removeFromTableToolStripButton.Size = new System.Drawing.Size(70, 40);
            this.removeFromTableToolStripButton.Text = "Remove";
            this.removeFromTableToolStripButton.Click += new System.EventHandler(this.cmdRemoveViewFileFromList_Click);
            // 
            // optionsToolStripButton
            // 
            this.optionsToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("optionsToolStripButton.Image")));
            this.optionsToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.optionsToolStripButton.Name = "optionsToolStripButton";
            this.optionsToolStripButton.Size = new System.Drawing.Size(69, 40);
            this.optionsToolStripButton.Text = "Options";
            this.optionsToolStripButton.Click += new System.EventHandler(this.showControlsExplorerToolStripButton_Click);
            // 
            // userGuideToolStripButton
            // 
            this.userGuideToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("userGuideToolStripButton.Image")));
            this.userGuideToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.userGuideToolStripButton.Name = "userGuideToolStripButton";
            this.userGuideToolStripButton.Size = new System.Drawing.Size(52, 40);
            this.userGuideToolStripButton.Text = "Help";
            this.userGuideToolStripButton.Click += new System.EventHandler(this.howToGetHelpToolStripButton_Click);
            // 
            // watchVideosToolStripButton
            // 
            this.watchVideosToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("watchVideosToolStripButton.Image")));
            this.watchVideosToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.watchVideosToolStripButton.Name = "watchVideosToolStripButton";
            this.watchVideosToolStripButton.Size = new System.Drawing.Size(62, 40);
            this.watchVideosToolStripButton.Text = "Videos";
            this.watchVideosToolStripButton.Click += new System.EventHandler(this.watchVideosToolStripButton_Click);
            // 
            // aboutToolStripButton
            // 
            this.aboutToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("aboutToolStripButton.Image")));
            this.aboutToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.aboutToolStripButton.Name = "aboutToolStripButton";
            this.aboutToolStripButton.Size = new System.Drawing.Size(60, 40);
            this.aboutToolStripButton.Text = "About";
            this.aboutToolStripButton.Click += new System.EventHandler(this.aboutToolStripButton_Click);
            // 
            // tableViewDataGridView
            // 
            this.tableViewDataGridView.AllowUserToAddRows = false;
            this.tableViewDataGridView.AllowUserToDeleteRows = false;
            this.tableViewDataGridView.AllowUserToResizeRows = false;
            this.tableViewDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.tableViewDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.viewColumn,
            this.filePathColumn,
            this.segmentColumn,
            this.linkedSheetColumn,
            this.autoUpdateColumn,
            this.statusColumn});
            this.tableViewDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableViewDataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.tableViewDataGridView.Location = new System.Drawing.Point(0, 43);
            this.tableViewDataGridView.Name = "tableViewDataGridView";
            this.tableViewDataGridView.RowHeadersVisible = false;
            this.tableViewDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.tableViewDataGridView.Size = new System.Drawing.Size(831, 239);
            this.tableViewDataGridView.TabIndex = 12;
            this.tableViewDataGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.tableViewDataGridView_CellDoubleClick);
            this.tableViewDataGridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.tableViewDataGridView_CellValueChanged);
            this.tableViewDataGridView.CurrentCellDirtyStateChanged += new System.EventHandler(this.tableViewDataGridView_CurrentCellDirtyStateChanged);
            this.tableViewDataGridView.SelectionChanged += new System.EventHandler(this.tableViewDataGridView_SelectionChanged);
            this.tableViewDataGridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tableViewDataGridView_MouseDown);
            this.tableViewDataGridView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tableViewDataGridView_MouseUp);
            // 
            // viewColumn
            // 
            this.viewColumn.HeaderText = "View";
            this.viewColumn.Name = "viewColumn";
            this.viewColumn.ReadOnly = true;
            // 
            // filePathColumn
            // 
            this.filePathColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.filePathColumn.FillWeight = 200F;
            this.filePathColumn.HeaderText = "File Path";
            this.filePathColumn.Name = "filePathColumn";
            this.filePathColumn.ReadOnly = true;
            // 
            // segmentColumn
            // 
            this.segmentColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.segmentColumn.HeaderText = "Segment";
            this.segmentColumn.Name = "segmentColumn";
            this.segmentColumn.ReadOnly = true;
            // 
            // linkedSheetColumn
            // 
            this.linkedSheetColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.linkedSheetColumn.HeaderText = "Linked Sheet";
            this.linkedSheetColumn.Name = "linkedSheetColumn";
            this.linkedSheetColumn.ReadOnly = true;
            // 
            // autoUpdateColumn
            // 
            this.autoUpdateColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.autoUpdateColumn.FillWeight = 50F;
            this.autoUpdateColumn.HeaderText = "Auto Update";
            this.autoUpdateColumn.Name = "autoUpdateColumn";
            // 
            // statusColumn
            // 
            this.statusColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.statusColumn.HeaderText = "Status";
            this.statusColumn.Name = "statusColumn";
            this.statusColumn.ReadOnly = true;
            // 
            // hopperContextMenu
            // 
            this.hopperContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openSelectedSpreadsheetToolStripMenuItem,
            this.contextMenuSeparator1,
            this.updateSelectedSpreadsheetToolStripMenuItem,
            this.overrideGraphicsToolStripMenuItem,
            this.contextMenuSeparator2,
            this.renameSelectedView,
            this.changeSelectedSpreadsheetFilePathToolStripMenuItem,
            this.contextMenuSeparator3,
            this.removeSelectedSpreadsheetToolStripMenuItem});
            this.hopperContextMenu.Name = "hopperContextMenu";
            this.hopperContextMenu.Size = new System.Drawing.Size(287, 154);
            this.hopperContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.hopperContextMenu_Opening);
            // 
            // openSelectedSpreadsheetToolStripMenuItem
            // 
            this.openSelectedSpreadsheetToolStripMenuItem.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.openSelectedSpreadsheetToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("openSelectedSpreadsheetToolStripMenuItem.Image")));
            this.openSelectedSpreadsheetToolStripMenuItem.Name = "openSelectedSpreadsheetToolStripMenuItem";
            this.openSelectedSpreadsheetToolStripMenuItem.Size = new System.Drawing.Size(286, 22);
            this.openSelectedSpreadsheetToolStripMenuItem.Text = "Update From";
            this.openSelectedSpreadsheetToolStripMenuItem.Click += new System.EventHandler(this.updateLinkedSpreadsheetFromToolStripMenuItem_Click);
            // 
            // contextMenuSeparator1
            // 
            this.contextMenuSeparator1.Name = "contextMenuSeparator1";
            this.contextMenuSeparator1.Size = new System.Drawing.Size(283, 6);
            // 
            // updateSelectedSpreadsheetToolStripMenuItem
            // 
            this.updateSelectedSpreadsheetToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("updateSelectedSpreadsheetToolStripMenuItem.Image")));
            this.updateSelectedSpreadsheetToolStripMenuItem.Name = "updateSelectedSpreadsheetToolStripMenuItem";
            this.updateSelectedSpreadsheetToolStripMenuItem.Size = new System.Drawing.Size(286, 22);
            this.updateSelectedSpreadsheetToolStripMenuItem.Text = "Update";
            this.updateSelectedSpreadsheetToolStripMenuItem.Click += new System.EventHandler(this.reloadLinkedSpreadsheetToolStripMenuItem_Click);
            // 
            // overrideGraphicsToolStripMenuItem
            // 
            this.overrideGraphicsToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("overrideGraphicsToolStripMenuItem.Image")));
            this.overrideGraphicsToolStripMenuItem.Name = "overrideGraphicsToolStripMenuItem";
            this.overrideGraphicsToolStripMenuItem.Size = new System.Drawing.Size(286, 22);
            this.overrideGraphicsToolStripMenuItem.Text = "Override Graphics and Update";
            this.overrideGraphicsToolStripMenuItem.Click += new System.EventHandler(this.overrideGraphicsToolStripMenuItem1_Click);
            // 
            // contextMenuSeparator2
            // 
            this.contextMenuSeparator2.Name = "contextMenuSeparator2";
            this.contextMenuSeparator2.Size = new System.Drawing.Size(283, 6);
            // 
            // renameSelectedView
            // 
            this.renameSelectedView.Image = ((System.Drawing.Image)(resources.GetObject("renameSelectedView.Image")));
            this.renameSelectedView.Name = "renameSelectedView";
            this.renameSelectedView.Size = new System.Drawing.Size(286, 22);
            this.renameSelectedView.Text = "Rename View";
            this.renameSelectedView.Click += new System.EventHandler(this.renameSelectedView_Click);
            // 
            // changeSelectedSpreadsheetFilePathToolStripMenuItem
            // 
            this.changeSelectedSpreadsheetFilePathToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("changeSelectedSpreadsheetFilePathToolStripMenuItem.Image")));
            this.changeSelectedSpreadsheetFilePathToolStripMenuItem.Name = "changeSelectedSpreadsheetFilePathToolStripMenuItem";
            this.changeSelectedSpreadsheetFilePathToolStripMenuItem.Size = new System.Drawing.Size(286, 22);
            this.changeSelectedSpreadsheetFilePathToolStripMenuItem.Text = "Change File Path";
            this.changeSelectedSpreadsheetFilePathToolStripMenuItem.Click += new System.EventHandler(this.changeSelectedSpreadsheetFilePathToolStripMenuItem_Click);
            // 
            // contextMenuSeparator3
            // 
            this.contextMenuSeparator3.Name = "contextMenuSeparator3";
            this.contextMenuSeparator3.Size = new System.Drawing.Size(283, 6);
            // 
            // removeSelectedSpreadsheetToolStripMenuItem
            // 
            this.removeSelectedSpreadsheetToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("removeSelectedSpreadsheetToolStripMenuItem.Image")));
            this.removeSelectedSpreadsheetToolStripMenuItem.Name = "removeSelectedSpreadsheetToolStripMenuItem";
            this.removeSelectedSpreadsheetToolStripMenuItem.Size = new System.Drawing.Size(286, 22);
            this.removeSelectedSpreadsheetToolStripMenuItem.Text = "Remove from List";
            this.removeSelectedSpreadsheetToolStripMenuItem.Click += new System.EventHandler(this.cmdRemoveViewFileFromList_Click);
            // 
            // getSupportToolStripButton
            // 
            this.getSupportToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("getSupportToolStripButton.Image")));
            this.getSupportToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.getSupportToolStripButton.Name = "getSupportToolStripButton";
            this.getSupportToolStripButton.Size = new System.Drawing.Size(69, 40);
            this.getSupportToolStripButton.Text = "Support";
            this.getSupportToolStripButton.ToolTipText = "Get Support";
            this.getSupportToolStripButton.Click += new System.EventHandler(this.getSupport_Click);
            // 
            // getSupportOnThisErrorMessageToolStripMenuItem
            // 
            this.getSupportOnThisErrorMessageToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("getSupportOnThisErrorMessageToolStripMenuItem.Image")));
            this.getSupportOnThisErrorMessageToolStripMenuItem.Name = "getSupportOnThisErrorMessageToolStripMenuItem";
            this.getSupportOnThisErrorMessageToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.getSupportOnThisErrorMessageToolStripMenuItem.Text = "Get Support";
            this.getSupportOnThisErrorMessageToolStripMenuItem.Click += new System.EventHandler(this.getSupportOnThisErrorMessageToolStripMenuItem_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(831, 304);
            this.Controls.Add(this.tableViewDataGridView);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.statusStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(745, 343);
            this.Name = "MainForm";
            this.Text = "ScheduleXL";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tableViewDataGridView)).EndInit();
            this.hopperContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel statusSpacerLabel;
        private System.Windows.Forms.ToolStripDropDownButton mainMenuDropDownButton;
        private System.Windows.Forms.ToolStripMenuItem updateLinkedSpreadsheetFromToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator menuSeparator1;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator menuSeparator2;
        private System.Windows.Forms.ToolStripMenuItem userGuideToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem changeLicensingToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator menuSeparator3;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton optionsToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton userGuideToolStripButton;
        private System.Windows.Forms.ToolStripButton aboutToolStripButton;
        public System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripMenuItem updateAllLinkedSpreadsheetsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem getSupportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpSupportToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton addSpreadsheetToolStripButton;
        private System.Windows.Forms.DataGridView tableViewDataGridView;
        private System.Windows.Forms.ToolStripButton updateAllLinkedSpreadsheetsToolStripButton;
        private System.Windows.Forms.ToolStripButton removeFromTableToolStripButton;
        private System.Windows.Forms.ToolStripMenuItem addViewFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reloadLinkedSpreadsheetToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeSpreadsheetToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton reloadLinkedSpreadsheetToolStripButton;
        private System.Windows.Forms.ToolStripButton updateLinkedSpreadsheetFromToolStripButton;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel;
        private System.Windows.Forms.ContextMenuStrip hopperContextMenu;
        private System.Windows.Forms.ToolStripMenuItem openSelectedSpreadsheetToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem updateSelectedSpreadsheetToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem renameSelectedView;
        private System.Windows.Forms.ToolStripMenuItem removeSelectedSpreadsheetToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem watchVideosToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton watchVideosToolStripButton;
        private System.Windows.Forms.ToolStripMenuItem changeSelectedSpreadsheetFilePathToolStripMenuItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn viewColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn filePathColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn segmentColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn linkedSheetColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn autoUpdateColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn statusColumn;
        private System.Windows.Forms.ToolStripMenuItem editPathsToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton editPathsToolStripButton;
        private System.Windows.Forms.ToolStripSeparator contextMenuSeparator1;
        private System.Windows.Forms.ToolStripMenuItem overrideGraphicsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator contextMenuSeparator2;
        private System.Windows.Forms.ToolStripSeparator contextMenuSeparator3;
        private System.Windows.Forms.ToolStripButton getSupportToolStripButton;
        private System.Windows.Forms.ToolStripMenuItem getSupportOnThisErrorMessageToolStripMenuItem;
    }
}
