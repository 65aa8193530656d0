/*
 * Builds the control's child controls, tree nodes and three context menus and wires their events
 * while layout is suspended, then resumes layout once at the end.
 */
namespace TELBEZO.Util.ScheduledTaskTools
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    internal partial class ctlEditScheduledTask : UserControl
    {
        #region Component Designer generated code

        /// <summary>
        /// Every control field stays null until this runs, so it must be called before any of those
        /// fields are used.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinTree.UltraTreeNode treeNode1 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.UltraTreeNode treeNode2 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.UltraTreeNode treeNode3 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.UltraTreeNode treeNode4 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.Override override1 = new Infragistics.Win.UltraWinTree.Override();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlEditScheduledTask));
            this.NameLabel = new System.Windows.Forms.Label();
            this.NameTextBox = new System.Windows.Forms.TextBox();
            this.TriggerEditor = new TELBEZO.TaskScheduler.UIComponents.CalendarTriggerUI();
            this.TriggerGroup = new System.Windows.Forms.GroupBox();
            this.EndDateCheckBox = new System.Windows.Forms.CheckBox();
            this.EndDatePicker = new Microsoft.Win32.TaskScheduler.FullDateTimePicker();
            this.ScheduleGroupBox = new System.Windows.Forms.GroupBox();
            this.ExtraButton = new System.Windows.Forms.Button();
            this.MoveDownButton = new System.Windows.Forms.Button();
            this.MoveUpButton = new System.Windows.Forms.Button();
            this.BrowseButton2 = new System.Windows.Forms.Button();
            this.EditButton = new System.Windows.Forms.Button();
            this.DataFileTextBox = new System.Windows.Forms.TextBox();
            this.ConfigFileLabel = new System.Windows.Forms.Label();
            this.CommandTextBox = new System.Windows.Forms.TextBox();
            this.CommandLabel = new System.Windows.Forms.Label();
            this.TaskTree = new Infragistics.Win.UltraWinTree.UltraTree();
            this.AddFileButton = new System.Windows.Forms.Button();
            this.RemoveFileButton = new System.Windows.Forms.Button();
            this.AddDataButton = new System.Windows.Forms.Button();
            this.BrowseButton = new System.Windows.Forms.Button();
            this.DeleteButton = new System.Windows.Forms.Button();
            this.NewNodeButton = new System.Windows.Forms.Button();
            this.SaveButton = new System.Windows.Forms.Button();
            this.BrowseDataButton = new System.Windows.Forms.Button();
            this.CancelButton = new System.Windows.Forms.Button();
            this.ExtensionsLabel = new System.Windows.Forms.Label();
            this.EnabledCheckBox = new System.Windows.Forms.CheckBox();
            this.fileDialog = new System.Windows.Forms.OpenFileDialog();
            this.HelpToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.TaskContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.AddTriggerMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DeleteTriggerMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SortMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FolderContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.AddFolderMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RenameFolderMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DeleteFolderMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AddFileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RenameFileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DeleteFileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CheckAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.UncheckAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ExpandNodeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SelectAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CollapseNodeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ExpandAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CollapseAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FileContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ViewFileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OpenFileLocationMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CopyPathMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PropertiesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ValidateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RefreshMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MoveItemUpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MoveItemDownMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RemoveItemMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ClearSelectionMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ReloadMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TriggerGroup.SuspendLayout();
            this.ScheduleGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TaskTree)).BeginInit();
            this.TaskContextMenu.SuspendLayout();
            this.FolderContextMenu.SuspendLayout();
            this.FileContextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // NameLabel
            // 
            this.NameLabel.AutoSize = true;
            this.NameLabel.Location = new System.Drawing.Point(7, 9);
            this.NameLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.NameLabel.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(20396);
            this.NameLabel.Size = new System.Drawing.Size(155, 17);
            this.NameLabel.TabIndex = 1;
            this.NameLabel.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(20414);
            // 
            // NameTextBox
            // 
            this.NameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.NameTextBox.Location = new System.Drawing.Point(179, 5);
            this.NameTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.NameTextBox.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(20458);
            this.NameTextBox.Size = new System.Drawing.Size(701, 22);
            this.NameTextBox.TabIndex = 2;
            // 
            // TriggerEditor
            // 
            this.TriggerEditor.Font = new System.Drawing.Font(StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(20476), 9F);
            this.TriggerEditor.Location = new System.Drawing.Point(8, 17);
            this.TriggerEditor.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.TriggerEditor.MinimumSize = new System.Drawing.Size(683, 198);
            this.TriggerEditor.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(20496);
            this.TriggerEditor.Size = new System.Drawing.Size(1100, 238);
            this.TriggerEditor.TabIndex = 0;
            this.TriggerEditor.Click += new System.EventHandler(this.OnRefreshCalendar);
            // 
            // TriggerGroup
            // 
            this.TriggerGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.TriggerGroup.Controls.Add(this.EndDateCheckBox);
            this.TriggerGroup.Controls.Add(this.EndDatePicker);
            this.TriggerGroup.Controls.Add(this.TriggerEditor);
            this.TriggerGroup.Location = new System.Drawing.Point(3, 37);
            this.TriggerGroup.Margin = new System.Windows.Forms.Padding(4);
            this.TriggerGroup.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(20536);
            this.TriggerGroup.Padding = new System.Windows.Forms.Padding(4);
            this.TriggerGroup.Size = new System.Drawing.Size(1115, 257);
            this.TriggerGroup.TabIndex = 4;
            this.TriggerGroup.TabStop = false;
            this.TriggerGroup.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(20564);
            // 
            // EndDateCheckBox
            // 
            this.EndDateCheckBox.AutoSize = true;
            this.EndDateCheckBox.Location = new System.Drawing.Point(151, 225);
            this.EndDateCheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.EndDateCheckBox.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(20590);
            this.EndDateCheckBox.Size = new System.Drawing.Size(63, 21);
            this.EndDateCheckBox.TabIndex = 1;
            this.EndDateCheckBox.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(20628);
            this.EndDateCheckBox.UseVisualStyleBackColor = true;
            this.EndDateCheckBox.CheckedChanged += new System.EventHandler(this.OnEnableCheckChanged);
            // 
            // EndDatePicker
            // 
            this.EndDatePicker.Enabled = false;
            this.EndDatePicker.Location = new System.Drawing.Point(273, 224);
            this.EndDatePicker.Margin = new System.Windows.Forms.Padding(5);
            this.EndDatePicker.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(20642);
            this.EndDatePicker.Size = new System.Drawing.Size(272, 22);
            this.EndDatePicker.TabIndex = 2;
            this.EndDatePicker.UTCPrompt = "";
            this.EndDatePicker.Value = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            // 
            // ScheduleGroupBox
            // 
            this.ScheduleGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.ScheduleGroupBox.Controls.Add(this.ExtraButton);
            this.ScheduleGroupBox.Controls.Add(this.MoveDownButton);
            this.ScheduleGroupBox.Controls.Add(this.MoveUpButton);
            this.ScheduleGroupBox.Controls.Add(this.BrowseButton2);
            this.ScheduleGroupBox.Controls.Add(this.EditButton);
            this.ScheduleGroupBox.Controls.Add(this.DataFileTextBox);
            this.ScheduleGroupBox.Controls.Add(this.ConfigFileLabel);
            this.ScheduleGroupBox.Controls.Add(this.CommandTextBox);
            this.ScheduleGroupBox.Controls.Add(this.CommandLabel);
            this.ScheduleGroupBox.Controls.Add(this.TaskTree);
            this.ScheduleGroupBox.Controls.Add(this.AddFileButton);
            this.ScheduleGroupBox.Controls.Add(this.RemoveFileButton);
            this.ScheduleGroupBox.Controls.Add(this.AddDataButton);
            this.ScheduleGroupBox.Controls.Add(this.BrowseButton);
            this.ScheduleGroupBox.Controls.Add(this.DeleteButton);
            this.ScheduleGroupBox.Controls.Add(this.NewNodeButton);
            this.ScheduleGroupBox.Controls.Add(this.SaveButton);
            this.ScheduleGroupBox.Controls.Add(this.BrowseDataButton);
            this.ScheduleGroupBox.Controls.Add(this.CancelButton);
            this.ScheduleGroupBox.Controls.Add(this.ExtensionsLabel);
            this.ScheduleGroupBox.Location = new System.Drawing.Point(3, 304);
            this.ScheduleGroupBox.Margin = new System.Windows.Forms.Padding(4);
            this.ScheduleGroupBox.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(20682);
            this.ScheduleGroupBox.Padding = new System.Windows.Forms.Padding(4);
            this.ScheduleGroupBox.Size = new System.Drawing.Size(1115, 356);
            this.ScheduleGroupBox.TabIndex = 5;
            this.ScheduleGroupBox.TabStop = false;
            this.ScheduleGroupBox.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(20708);
            // 
            // ExtraButton
            // 
            this.ExtraButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ExtraButton.Enabled = false;
            this.ExtraButton.Location = new System.Drawing.Point(923, 274);
            this.ExtraButton.Margin = new System.Windows.Forms.Padding(4);
            this.ExtraButton.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(20732);
            this.ExtraButton.Size = new System.Drawing.Size(105, 28);
            this.ExtraButton.TabIndex = 19;
            this.ExtraButton.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(20770);
            this.HelpToolTip.SetToolTip(this.ExtraButton, StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(20794));
            this.ExtraButton.UseVisualStyleBackColor = true;
            this.ExtraButton.Visible = false;
            this.ExtraButton.Click += new System.EventHandler(this.AddBim360FilesToSelectedNode);
            // 
            // MoveDownButton
            // 
            this.MoveDownButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.MoveDownButton.Enabled = false;
            this.MoveDownButton.Location = new System.Drawing.Point(824, 274);
            this.MoveDownButton.Margin = new System.Windows.Forms.Padding(4);
            this.MoveDownButton.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(20906);
            this.MoveDownButton.Size = new System.Drawing.Size(96, 28);
            this.MoveDownButton.TabIndex = 13;
            this.MoveDownButton.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(20932);
            this.HelpToolTip.SetToolTip(this.MoveDownButton, StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(20794));
            this.MoveDownButton.UseVisualStyleBackColor = true;
            this.MoveDownButton.Click += new System.EventHandler(this.AddFilesToSelectedNode);
            // 
            // MoveUpButton
            // 
            this.MoveUpButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.MoveUpButton.Enabled = false;
            this.MoveUpButton.Location = new System.Drawing.Point(667, 274);
            this.MoveUpButton.Margin = new System.Windows.Forms.Padding(4);
            this.MoveUpButton.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(20958);
            this.MoveUpButton.Size = new System.Drawing.Size(155, 28);
            this.MoveUpButton.TabIndex = 12;
            this.MoveUpButton.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(21000);
            this.HelpToolTip.SetToolTip(this.MoveUpButton, StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(21044));
            this.MoveUpButton.UseVisualStyleBackColor = true;
            this.MoveUpButton.Click += new System.EventHandler(this.ResolveFirstSelectedNode);
            // 
            // BrowseButton2
            // 
            this.BrowseButton2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BrowseButton2.Location = new System.Drawing.Point(1008, 321);
            this.BrowseButton2.Margin = new System.Windows.Forms.Padding(4);
            this.BrowseButton2.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(21140);
            this.BrowseButton2.Size = new System.Drawing.Size(100, 28);
            this.BrowseButton2.TabIndex = 18;
            this.BrowseButton2.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2704);
            this.BrowseButton2.UseVisualStyleBackColor = true;
            this.BrowseButton2.Click += new System.EventHandler(this.BrowseTargetFile);
            // 
            // EditButton
            // 
            this.EditButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.EditButton.Location = new System.Drawing.Point(1008, 20);
            this.EditButton.Margin = new System.Windows.Forms.Padding(4);
            this.EditButton.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(21190);
            this.EditButton.Size = new System.Drawing.Size(100, 28);
            this.EditButton.TabIndex = 2;
            this.EditButton.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2704);
            this.EditButton.UseVisualStyleBackColor = true;
            this.EditButton.Click += new System.EventHandler(this.BrowseSourceFile);
            // 
            // DataFileTextBox
            // 
            this.DataFileTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DataFileTextBox.Location = new System.Drawing.Point(237, 324);
            this.DataFileTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.DataFileTextBox.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(21236);
            this.DataFileTextBox.Size = new System.Drawing.Size(761, 22);
            this.DataFileTextBox.TabIndex = 17;
            // 
            // ConfigFileLabel
            // 
            this.ConfigFileLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ConfigFileLabel.Location = new System.Drawing.Point(12, 327);
            this.ConfigFileLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.ConfigFileLabel.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(21274);
            this.ConfigFileLabel.Size = new System.Drawing.Size(217, 18);
            this.ConfigFileLabel.TabIndex = 16;
            this.ConfigFileLabel.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(21312);
            // 
            // CommandTextBox
            // 
            this.CommandTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.CommandTextBox.Location = new System.Drawing.Point(237, 21);
            this.CommandTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.CommandTextBox.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(21380);
            this.CommandTextBox.Size = new System.Drawing.Size(761, 22);
            this.CommandTextBox.TabIndex = 1;
            // 
            // CommandLabel
            // 
            this.CommandLabel.AutoSize = true;
            this.CommandLabel.Location = new System.Drawing.Point(12, 25);
            this.CommandLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.CommandLabel.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(21420);
            this.CommandLabel.Size = new System.Drawing.Size(203, 17);
            this.CommandLabel.TabIndex = 0;
            this.CommandLabel.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(21460);
            // 
            // TaskTree
            // 
            this.TaskTree.AllowDrop = true;
            this.TaskTree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TaskTree.HideSelection = false;
            this.TaskTree.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.TaskTree.Location = new System.Drawing.Point(8, 110);
            this.TaskTree.Margin = new System.Windows.Forms.Padding(4);
            this.TaskTree.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(21530);
            this.TaskTree.NodeConnectorColor = System.Drawing.SystemColors.ControlDark;
            treeNode2.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(21554);
            treeNode1.Nodes.AddRange(new Infragistics.Win.UltraWinTree.UltraTreeNode[] {
            treeNode2});
            treeNode1.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(21616);
            treeNode4.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(21668);
            treeNode3.Nodes.AddRange(new Infragistics.Win.UltraWinTree.UltraTreeNode[] {
            treeNode4});
            treeNode3.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(21744);
            this.TaskTree.Nodes.AddRange(new Infragistics.Win.UltraWinTree.UltraTreeNode[] {
            treeNode1,
            treeNode3});
            override1.NodeDoubleClickAction = Infragistics.Win.UltraWinTree.NodeDoubleClickAction.ToggleExpansion;
            override1.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.Standard;
            this.TaskTree.Override = override1;
            this.TaskTree.SelectionBehavior = Infragistics.Win.UltraWinTree.SelectionBehavior.RowSelect;
            this.TaskTree.Size = new System.Drawing.Size(1100, 159);
            this.TaskTree.TabIndex = 4;
            this.TaskTree.AfterCheck += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.OnFileTreeAfterCheck);
            this.TaskTree.AfterSelect += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(this.OnTreeSelectionChanged);
            this.TaskTree.BeforeCheck += new Infragistics.Win.UltraWinTree.BeforeCheckEventHandler(this.OnTreeBeforeCheck);
            this.TaskTree.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnTreeDragDrop);
            this.TaskTree.DragOver += new System.Windows.Forms.DragEventHandler(this.OnTreeDragOver);
            this.TaskTree.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnTreeKeyDown);
            this.TaskTree.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.OnTreeMouseDoubleClick);
            this.TaskTree.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnTreeMouseUp);
            // 
            // AddFileButton
            // 
            this.AddFileButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.AddFileButton.Enabled = false;
            this.AddFileButton.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(21808))));
            this.AddFileButton.Location = new System.Drawing.Point(8, 274);
            this.AddFileButton.Margin = new System.Windows.Forms.Padding(4);
            this.AddFileButton.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(21848);
            this.AddFileButton.Size = new System.Drawing.Size(47, 30);
            this.AddFileButton.TabIndex = 5;
            this.HelpToolTip.SetToolTip(this.AddFileButton, StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(21876));
            this.AddFileButton.UseVisualStyleBackColor = true;
            this.AddFileButton.Click += new System.EventHandler(this.GroupSelectedNodesToTop);
            // 
            // RemoveFileButton
            // 
            this.RemoveFileButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.RemoveFileButton.Enabled = false;
            this.RemoveFileButton.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(21940))));
            this.RemoveFileButton.Location = new System.Drawing.Point(57, 274);
            this.RemoveFileButton.Margin = new System.Windows.Forms.Padding(4);
            this.RemoveFileButton.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(21974);
            this.RemoveFileButton.Size = new System.Drawing.Size(47, 30);
            this.RemoveFileButton.TabIndex = 6;
            this.HelpToolTip.SetToolTip(this.RemoveFileButton, StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(21996));
            this.RemoveFileButton.UseVisualStyleBackColor = true;
            this.RemoveFileButton.Click += new System.EventHandler(this.MoveSelectedNodesUp);
            // 
            // AddDataButton
            // 
            this.AddDataButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.AddDataButton.Enabled = false;
            this.AddDataButton.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22052))));
            this.AddDataButton.Location = new System.Drawing.Point(156, 274);
            this.AddDataButton.Margin = new System.Windows.Forms.Padding(4);
            this.AddDataButton.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22098);
            this.AddDataButton.Size = new System.Drawing.Size(47, 30);
            this.AddDataButton.TabIndex = 8;
            this.HelpToolTip.SetToolTip(this.AddDataButton, StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22132));
            this.AddDataButton.UseVisualStyleBackColor = true;
            this.AddDataButton.Click += new System.EventHandler(this.MoveSelectedNodesToBottom);
            // 
            // BrowseButton
            // 
            this.BrowseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.BrowseButton.Enabled = false;
            this.BrowseButton.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22202))));
            this.BrowseButton.Location = new System.Drawing.Point(107, 274);
            this.BrowseButton.Margin = new System.Windows.Forms.Padding(4);
            this.BrowseButton.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22240);
            this.BrowseButton.Size = new System.Drawing.Size(47, 30);
            this.BrowseButton.TabIndex = 7;
            this.HelpToolTip.SetToolTip(this.BrowseButton, StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22266));
            this.BrowseButton.UseVisualStyleBackColor = true;
            this.BrowseButton.Click += new System.EventHandler(this.MoveSelectedNodesDown);
            // 
            // DeleteButton
            // 
            this.DeleteButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.DeleteButton.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22328))));
            this.DeleteButton.Location = new System.Drawing.Point(1077, 274);
            this.DeleteButton.Margin = new System.Windows.Forms.Padding(4);
            this.DeleteButton.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22380);
            this.DeleteButton.Size = new System.Drawing.Size(31, 30);
            this.DeleteButton.TabIndex = 15;
            this.HelpToolTip.SetToolTip(this.DeleteButton, StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22420));
            this.DeleteButton.UseVisualStyleBackColor = true;
            this.DeleteButton.Click += new System.EventHandler(this.OnCollapseAllClicked);
            // 
            // NewNodeButton
            // 
            this.NewNodeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.NewNodeButton.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22448))));
            this.NewNodeButton.Location = new System.Drawing.Point(1044, 274);
            this.NewNodeButton.Margin = new System.Windows.Forms.Padding(4);
            this.NewNodeButton.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22496);
            this.NewNodeButton.Size = new System.Drawing.Size(31, 30);
            this.NewNodeButton.TabIndex = 14;
            this.HelpToolTip.SetToolTip(this.NewNodeButton, StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22532));
            this.NewNodeButton.UseVisualStyleBackColor = true;
            this.NewNodeButton.Click += new System.EventHandler(this.OnExpandAllClicked);
            // 
            // SaveButton
            // 
            this.SaveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.SaveButton.Location = new System.Drawing.Point(205, 274);
            this.SaveButton.Margin = new System.Windows.Forms.Padding(4);
            this.SaveButton.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22556);
            this.SaveButton.Size = new System.Drawing.Size(129, 28);
            this.SaveButton.TabIndex = 9;
            this.SaveButton.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22594);
            this.HelpToolTip.SetToolTip(this.SaveButton, StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22634));
            this.SaveButton.UseVisualStyleBackColor = true;
            this.SaveButton.Click += new System.EventHandler(this.RefreshSelection);
            // 
            // BrowseDataButton
            // 
            this.BrowseDataButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.BrowseDataButton.Enabled = false;
            this.BrowseDataButton.Location = new System.Drawing.Point(337, 274);
            this.BrowseDataButton.Margin = new System.Windows.Forms.Padding(4);
            this.BrowseDataButton.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22712);
            this.BrowseDataButton.Size = new System.Drawing.Size(169, 28);
            this.BrowseDataButton.TabIndex = 10;
            this.BrowseDataButton.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22766);
            this.HelpToolTip.SetToolTip(this.BrowseDataButton, StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22820));
            this.BrowseDataButton.UseVisualStyleBackColor = true;
            this.BrowseDataButton.Click += new System.EventHandler(this.EditConfigFileSettings);
            // 
            // CancelButton
            // 
            this.CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.CancelButton.Enabled = false;
            this.CancelButton.Location = new System.Drawing.Point(509, 274);
            this.CancelButton.Margin = new System.Windows.Forms.Padding(4);
            this.CancelButton.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(23004);
            this.CancelButton.Size = new System.Drawing.Size(155, 28);
            this.CancelButton.TabIndex = 11;
            this.CancelButton.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(23044);
            this.HelpToolTip.SetToolTip(this.CancelButton, StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(23086));
            this.CancelButton.UseVisualStyleBackColor = true;
            this.CancelButton.Click += new System.EventHandler(this.ApplyFirstSelectedNode);
            // 
            // ExtensionsLabel
            // 
            this.ExtensionsLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ExtensionsLabel.Location = new System.Drawing.Point(8, 70);
            this.ExtensionsLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.ExtensionsLabel.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(23208);
            this.ExtensionsLabel.Size = new System.Drawing.Size(1092, 36);
            this.ExtensionsLabel.TabIndex = 3;
            this.ExtensionsLabel.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(23258);
            // 
            // EnabledCheckBox
            // 
            this.EnabledCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.EnabledCheckBox.AutoSize = true;
            this.EnabledCheckBox.Checked = true;
            this.EnabledCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.EnabledCheckBox.Location = new System.Drawing.Point(898, 9);
            this.EnabledCheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.EnabledCheckBox.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(23604);
            this.EnabledCheckBox.Size = new System.Drawing.Size(199, 21);
            this.EnabledCheckBox.TabIndex = 3;
            this.EnabledCheckBox.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(23640);
            this.EnabledCheckBox.UseVisualStyleBackColor = true;
            // 
            // fileDialog
            // 
            this.fileDialog.FileName = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(11030);
            // 
            // TaskContextMenu
            // 
            this.TaskContextMenu.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.TaskContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AddTriggerMenuItem,
            this.DeleteTriggerMenuItem,
            this.SortMenuItem});
            this.TaskContextMenu.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(23696);
            this.TaskContextMenu.Size = new System.Drawing.Size(296, 76);
            // 
            // AddTriggerMenuItem
            // 
            this.AddTriggerMenuItem.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(23760);
            this.AddTriggerMenuItem.Size = new System.Drawing.Size(295, 24);
            this.AddTriggerMenuItem.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15312);
            this.AddTriggerMenuItem.Click += new System.EventHandler(this.OnDeleteClick);
            // 
            // DeleteTriggerMenuItem
            // 
            this.DeleteTriggerMenuItem.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(23800);
            this.DeleteTriggerMenuItem.Size = new System.Drawing.Size(295, 24);
            this.DeleteTriggerMenuItem.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(21000);
            this.DeleteTriggerMenuItem.Click += new System.EventHandler(this.OnEditNodeClick);
            // 
            // SortMenuItem
            // 
            this.SortMenuItem.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(23852);
            this.SortMenuItem.Size = new System.Drawing.Size(295, 24);
            this.SortMenuItem.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(23932);
            this.SortMenuItem.Click += new System.EventHandler(this.OnRunNodeClick);
            // 
            // FolderContextMenu
            // 
            this.FolderContextMenu.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.FolderContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AddFolderMenuItem,
            this.RenameFolderMenuItem,
            this.DeleteFolderMenuItem,
            this.AddFileMenuItem,
            this.RenameFileMenuItem,
            this.DeleteFileMenuItem,
            this.CheckAllMenuItem,
            this.UncheckAllMenuItem,
            this.ExpandNodeMenuItem,
            this.SelectAllMenuItem,
            this.CollapseNodeMenuItem,
            this.ExpandAllMenuItem,
            this.CollapseAllMenuItem});
            this.FolderContextMenu.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(24002);
            this.FolderContextMenu.Size = new System.Drawing.Size(296, 316);
            // 
            // AddFolderMenuItem
            // 
            this.AddFolderMenuItem.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(24070);
            this.AddFolderMenuItem.Size = new System.Drawing.Size(295, 24);
            this.AddFolderMenuItem.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22766);
            this.AddFolderMenuItem.Click += new System.EventHandler(this.EditNodeSettings);
            // 
            // RenameFolderMenuItem
            // 
            this.RenameFolderMenuItem.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(24146);
            this.RenameFolderMenuItem.Size = new System.Drawing.Size(295, 24);
            this.RenameFolderMenuItem.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(23044);
            this.RenameFolderMenuItem.Click += new System.EventHandler(this.RefreshCurrentNode);
            // 
            // DeleteFolderMenuItem
            // 
            this.DeleteFolderMenuItem.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(24200);
            this.DeleteFolderMenuItem.Size = new System.Drawing.Size(295, 24);
            this.DeleteFolderMenuItem.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(23932);
            this.DeleteFolderMenuItem.Click += new System.EventHandler(this.LoadCurrentNode);
            // 
            // AddFileMenuItem
            // 
            this.AddFileMenuItem.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(24260);
            this.AddFileMenuItem.Size = new System.Drawing.Size(295, 24);
            this.AddFileMenuItem.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(24310);
            this.AddFileMenuItem.Click += new System.EventHandler(this.SelectChildNodes);
            // 
            // RenameFileMenuItem
            // 
            this.RenameFileMenuItem.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(24334);
            this.RenameFileMenuItem.Size = new System.Drawing.Size(295, 24);
            this.RenameFileMenuItem.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(24388);
            this.RenameFileMenuItem.Click += new System.EventHandler(this.DeselectChildNodes);
            // 
            // DeleteFileMenuItem
            // 
            this.DeleteFileMenuItem.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(24416);
            this.DeleteFileMenuItem.Size = new System.Drawing.Size(295, 24);
            this.DeleteFileMenuItem.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(24464);
            this.DeleteFileMenuItem.Click += new System.EventHandler(this.CheckChildNodes);
            // 
            // CheckAllMenuItem
            // 
            this.CheckAllMenuItem.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(24486);
            this.CheckAllMenuItem.Size = new System.Drawing.Size(295, 24);
            this.CheckAllMenuItem.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(24538);
            this.CheckAllMenuItem.Click += new System.EventHandler(this.UncheckChildNodes);
            // 
            // UncheckAllMenuItem
            // 
            this.UncheckAllMenuItem.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(24564);
            this.UncheckAllMenuItem.Size = new System.Drawing.Size(295, 24);
            this.UncheckAllMenuItem.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(24622);
            this.UncheckAllMenuItem.Click += new System.EventHandler(this.CheckNodeBranch);
            // 
            // ExpandNodeMenuItem
            // 
            this.ExpandNodeMenuItem.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(24654);
            this.ExpandNodeMenuItem.Size = new System.Drawing.Size(295, 24);
            this.ExpandNodeMenuItem.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(24716);
            this.ExpandNodeMenuItem.Click += new System.EventHandler(this.UncheckNodeBranch);
            // 
            // SelectAllMenuItem
            // 
            this.SelectAllMenuItem.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(24752);
            this.SelectAllMenuItem.Size = new System.Drawing.Size(295, 24);
            this.SelectAllMenuItem.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(24812);
            this.SelectAllMenuItem.Click += new System.EventHandler(this.DeleteNodeBranch);
            // 
            // CollapseNodeMenuItem
            // 
            this.CollapseNodeMenuItem.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(24870);
            this.CollapseNodeMenuItem.Size = new System.Drawing.Size(295, 24);
            this.CollapseNodeMenuItem.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(24920);
            this.CollapseNodeMenuItem.Click += new System.EventHandler(this.DeleteChildNodes);
            // 
            // ExpandAllMenuItem
            // 
            this.ExpandAllMenuItem.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(24968);
            this.ExpandAllMenuItem.Size = new System.Drawing.Size(295, 24);
            this.ExpandAllMenuItem.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(25042);
            this.ExpandAllMenuItem.Click += new System.EventHandler(this.DeleteTopLevelNodes);
            // 
            // CollapseAllMenuItem
            // 
            this.CollapseAllMenuItem.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(25102);
            this.CollapseAllMenuItem.Size = new System.Drawing.Size(295, 24);
            this.CollapseAllMenuItem.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(25166);
            this.CollapseAllMenuItem.Click += new System.EventHandler(this.DeleteSelectedNodes);
            // 
            // FileContextMenu
            // 
            this.FileContextMenu.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.FileContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ViewFileMenuItem,
            this.OpenFileLocationMenuItem,
            this.CopyPathMenuItem,
            this.PropertiesMenuItem,
            this.ValidateMenuItem,
            this.RefreshMenuItem,
            this.MoveItemUpMenuItem,
            this.MoveItemDownMenuItem,
            this.RemoveItemMenuItem,
            this.ClearSelectionMenuItem,
            this.ReloadMenuItem});
            this.FileContextMenu.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(25216);
            this.FileContextMenu.Size = new System.Drawing.Size(217, 268);
            // 
            // ViewFileMenuItem
            // 
            this.ViewFileMenuItem.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(25276);
            this.ViewFileMenuItem.Size = new System.Drawing.Size(216, 24);
            this.ViewFileMenuItem.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22594);
            this.ViewFileMenuItem.Click += new System.EventHandler(this.ReloadTree);
            // 
            // OpenFileLocationMenuItem
            // 
            this.OpenFileLocationMenuItem.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(25332);
            this.OpenFileLocationMenuItem.Size = new System.Drawing.Size(216, 24);
            this.OpenFileLocationMenuItem.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(24310);
            this.OpenFileLocationMenuItem.Click += new System.EventHandler(this.SelectAllNodes);
            // 
            // CopyPathMenuItem
            // 
            this.CopyPathMenuItem.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(25378);
            this.CopyPathMenuItem.Size = new System.Drawing.Size(216, 24);
            this.CopyPathMenuItem.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(24388);
            this.CopyPathMenuItem.Click += new System.EventHandler(this.ClearSelection);
            // 
            // PropertiesMenuItem
            // 
            this.PropertiesMenuItem.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(25428);
            this.PropertiesMenuItem.Size = new System.Drawing.Size(216, 24);
            this.PropertiesMenuItem.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(24464);
            this.PropertiesMenuItem.Click += new System.EventHandler(this.CheckAllNodes);
            // 
            // ValidateMenuItem
            // 
            this.ValidateMenuItem.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(25472);
            this.ValidateMenuItem.Size = new System.Drawing.Size(216, 24);
            this.ValidateMenuItem.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(24538);
            this.ValidateMenuItem.Click += new System.EventHandler(this.UncheckAllNodes);
            // 
            // RefreshMenuItem
            // 
            this.RefreshMenuItem.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(25520);
            this.RefreshMenuItem.Size = new System.Drawing.Size(216, 24);
            this.RefreshMenuItem.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(25580);
            this.RefreshMenuItem.Click += new System.EventHandler(this.CheckSelectedNodes);
            // 
            // MoveItemUpMenuItem
            // 
            this.MoveItemUpMenuItem.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(25620);
            this.MoveItemUpMenuItem.Size = new System.Drawing.Size(216, 24);
            this.MoveItemUpMenuItem.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(25684);
            this.MoveItemUpMenuItem.Click += new System.EventHandler(this.UncheckSelectedNodes);
            // 
            // MoveItemDownMenuItem
            // 
            this.MoveItemDownMenuItem.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(25728);
            this.MoveItemDownMenuItem.Size = new System.Drawing.Size(216, 24);
            this.MoveItemDownMenuItem.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(25774);
            this.MoveItemDownMenuItem.Click += new System.EventHandler(this.DeleteAllNodes);
            // 
            // RemoveItemMenuItem
            // 
            this.RemoveItemMenuItem.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(25798);
            this.RemoveItemMenuItem.Size = new System.Drawing.Size(216, 24);
            this.RemoveItemMenuItem.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15270);
            this.RemoveItemMenuItem.Click += new System.EventHandler(this.DeleteCheckedNodes);
            // 
            // ClearSelectionMenuItem
            // 
            this.ClearSelectionMenuItem.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(25860);
            this.ClearSelectionMenuItem.Size = new System.Drawing.Size(216, 24);
            this.ClearSelectionMenuItem.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22532);
            this.ClearSelectionMenuItem.Click += new System.EventHandler(this.RunFirstToolbarCommand);
            // 
            // ReloadMenuItem
            // 
            this.ReloadMenuItem.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(25906);
            this.ReloadMenuItem.Size = new System.Drawing.Size(216, 24);
            this.ReloadMenuItem.Text = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22420);
            this.ReloadMenuItem.Click += new System.EventHandler(this.RunSecondToolbarCommand);
            // 
            // ctlEditScheduledTask
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.EnabledCheckBox);
            this.Controls.Add(this.ScheduleGroupBox);
            this.Controls.Add(this.TriggerGroup);
            this.Controls.Add(this.NameTextBox);
            this.Controls.Add(this.NameLabel);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MinimumSize = new System.Drawing.Size(1121, 663);
            this.Name = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(25956);
            this.Size = new System.Drawing.Size(1121, 663);
            this.Resize += new System.EventHandler(this.OnResize);
            this.TriggerGroup.ResumeLayout(false);
            this.TriggerGroup.PerformLayout();
            this.ScheduleGroupBox.ResumeLayout(false);
            this.ScheduleGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TaskTree)).EndInit();
            this.TaskContextMenu.ResumeLayout(false);
            this.FolderContextMenu.ResumeLayout(false);
            this.FileContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
