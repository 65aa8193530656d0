using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace TELBEZO.RET.ProjectFileUpgrader
{
    /// <summary>
    /// The main form's controls and layout (its designer piece is not in the tree): written with the controls that
    /// MainForm.cs and MainForm.Designer.cs use, each of MainForm.cs's handlers joined to its control.
    /// </summary>
    internal partial class MainForm
    {
        private IContainer components;
        private MenuStrip mainMenuStrip;
        private ToolStripMenuItem fileMenuItem;
        private ToolStripMenuItem optionsToolStripMenuItem;
        private ToolStripMenuItem changeLicensingToolStripMenuItem;
        private ToolStripMenuItem closeToolStripMenuItem;
        private ToolStripMenuItem topMenuSettingsToolStripMenuItem2;
        private ToolStripMenuItem helpMenuItem;
        private ToolStripMenuItem userGuideMenuItem;
        private ToolStripMenuItem howTOVideosToolStripMenuItem;
        private ToolStripMenuItem SupportRequestMenuItem;
        private ToolStripMenuItem PrioritySupportMenuItem;
        private ToolStripMenuItem m_visitOurWebsiteMenuItem;
        private ToolStripMenuItem m_checkForUpdatesMenuItem;
        private ToolStripMenuItem m_aboutMenuItem;
        private ToolStripButton howToVideosButton;
        private TabControl mainTabControl;
        private TabPage projectsTabPage;
        private TabPage familiesTabPage;
        private TextBox sourceFolderTextBox;
        private Button sourceFolderBrowseButton;
        private CheckBox includeSubfoldersCheckBox;
        private DataGridView projectFilesGridView;
        private DataTable projectFilesTable;
        private Button selectAllButton;
        private Button selectHighlightedButton;
        private Button clearAllButton;
        private Button clearHighlightedButton;
        private GroupBox upgradeGroupBox;
        private RadioButton upgradeInPlaceRadioButton;
        private CheckBox includeLinksCheckBox;
        private CheckBox includeCadLinksCheckBox;
        private RadioButton copyToNewLocationRadioButton;
        private TextBox targetFolderTextBox;
        private Button targetFolderBrowseButton;
        private CheckBox remakeCentralCheckBox;
        private CheckBox createSubdirectoriesCheckBox;
        private CheckBox copyLinksCheckBox;
        private CheckBox copyCadLinksCheckBox;
        private TextBox prefixTextBox;
        private TextBox suffixTextBox;
        private TextBox searchForTextBox;
        private TextBox replaceWithTextBox;
        private ComboBox worksetConfigurationComboBox;
        private CheckBox projectsOverridePreviewImageCheckBox;
        private TextBox projectsPreviewViewNameTextBox;
        private Button upgradeButton;
        private TextBox familyFolderTextBox;
        private Button familyFolderBrowseButton;
        private CheckBox includeFamilySubfoldersCheckBox;
        private DataGridView familyFilesGridView;
        private TextBox familyTargetFolderTextBox;
        private CheckBox createRelativeFamilySubfoldersCheckBox;
        private CheckBox familiesOverridePreviewImageCheckBox;
        private TextBox familiesPreviewViewNameTextBox;
        private StatusStrip mainStatusStrip;
        private ToolStripStatusLabel statusLabel;
        private ToolStripProgressBar m_progressBar;
        private ToolStripSplitButton upgradeContext;
        private ToolStripStatusLabel banner;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            SuspendLayout();

            // Menu: file, settings and help.
            closeToolStripMenuItem = new ToolStripMenuItem("Close", null, closeToolStripMenuItem_Click);
            optionsToolStripMenuItem = new ToolStripMenuItem("Options...", null, optionsToolStripMenuItem_Click);
            changeLicensingToolStripMenuItem = new ToolStripMenuItem("Change licensing...", null, changeLicensingToolStripMenuItem_Click);
            fileMenuItem = new ToolStripMenuItem("File", null, optionsToolStripMenuItem, changeLicensingToolStripMenuItem, closeToolStripMenuItem);
            topMenuSettingsToolStripMenuItem2 = new ToolStripMenuItem("Settings", null, topMenuSettingsToolStripMenuItem2_Click);
            userGuideMenuItem = new ToolStripMenuItem("User guide", null, (sender, e) => ShowUserGuide());
            howTOVideosToolStripMenuItem = new ToolStripMenuItem("How-to videos", null, howTOVideosToolStripMenuItem_Click);
            SupportRequestMenuItem = new ToolStripMenuItem("Request support", null, SupportRequestMenuItem_Click);
            PrioritySupportMenuItem = new ToolStripMenuItem("Request priority support", null, PrioritySupportMenuItem_Click);
            m_visitOurWebsiteMenuItem = new ToolStripMenuItem("Visit our website", null, m_visitOurWebsiteMenuItem_Click);
            m_checkForUpdatesMenuItem = new ToolStripMenuItem("Check for updates", null, m_checkForUpdatesMenuItem_Click);
            m_aboutMenuItem = new ToolStripMenuItem("About", null, m_aboutMenuItem_Click);
            helpMenuItem = new ToolStripMenuItem("Help", null, userGuideMenuItem, howTOVideosToolStripMenuItem, SupportRequestMenuItem,
                PrioritySupportMenuItem, m_visitOurWebsiteMenuItem, m_checkForUpdatesMenuItem, m_aboutMenuItem);
            howToVideosButton = new ToolStripButton("Videos", null, howToVideosButton_Click) { Alignment = ToolStripItemAlignment.Right };
            mainMenuStrip = new MenuStrip { Name = "mainMenuStrip" };
            mainMenuStrip.Items.AddRange(new ToolStripItem[] { fileMenuItem, topMenuSettingsToolStripMenuItem2, helpMenuItem, howToVideosButton });

            // Projects: the source folder, its model files and how they are upgraded.
            projectsTabPage = new TabPage("Projects");
            sourceFolderTextBox = new TextBox { Location = new Point(100, 10), Size = new Size(560, 20), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            sourceFolderBrowseButton = new Button { Text = "...", Location = new Point(666, 8), Size = new Size(30, 23), Anchor = AnchorStyles.Top | AnchorStyles.Right, Tag = sourceFolderTextBox };
            sourceFolderBrowseButton.Click += Button2_Click;
            includeSubfoldersCheckBox = new CheckBox { Text = "Include subfolders", Location = new Point(706, 11), AutoSize = true, Anchor = AnchorStyles.Top | AnchorStyles.Right };
            includeSubfoldersCheckBox.CheckedChanged += ThisSearchSubDirectoriesCheckedChanged;

            projectFilesTable = new DataTable("ProjectFiles");
            projectFilesTable.Columns.Add(EncodedStrings.Get(9702), typeof(bool));
            DataColumn fileColumn = projectFilesTable.Columns.Add(EncodedStrings.Get(9720), typeof(object));
            projectFilesTable.Columns.Add("Version", typeof(string));
            DataColumn folderColumn = projectFilesTable.Columns.Add("Folder", typeof(string));
            projectFilesTable.Columns.Add("Modified", typeof(DateTime));
            // Rows are found by file name and folder (ProjectFile's text is its file name).
            projectFilesTable.PrimaryKey = new[] { fileColumn, folderColumn };
            projectFilesGridView = new DataGridView
            {
                Location = new Point(10, 40), Size = new Size(850, 230), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                AllowUserToAddRows = false, AllowUserToDeleteRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            selectAllButton = new Button { Text = "Select all", Location = new Point(10, 276), Size = new Size(110, 23), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            selectAllButton.Click += OIA_SelectAllClick;
            selectHighlightedButton = new Button { Text = "Select highlighted", Location = new Point(125, 276), Size = new Size(110, 23), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            selectHighlightedButton.Click += OIA_SelectAllOnPageClick;
            clearAllButton = new Button { Text = "Clear all", Location = new Point(240, 276), Size = new Size(110, 23), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            clearAllButton.Click += OIA_SelectNoneClick;
            clearHighlightedButton = new Button { Text = "Clear highlighted", Location = new Point(355, 276), Size = new Size(110, 23), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            clearHighlightedButton.Click += OIA_SelectNoneOnPageClick;
            upgradeButton = new Button { Text = "Upgrade", Location = new Point(760, 276), Size = new Size(100, 23), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            upgradeButton.Click += Button1_Click;

            upgradeInPlaceRadioButton = new RadioButton { Text = "Upgrade in place", Location = new Point(10, 20), AutoSize = true };
            upgradeInPlaceRadioButton.CheckedChanged += OIA_RdbReplaceCheckedChanged;
            includeLinksCheckBox = new CheckBox { Text = "Include Revit links", Location = new Point(30, 45), AutoSize = true };
            includeCadLinksCheckBox = new CheckBox { Text = "Include CAD links", Location = new Point(190, 45), AutoSize = true };
            copyToNewLocationRadioButton = new RadioButton { Text = "Copy to a new location", Location = new Point(10, 75), AutoSize = true };
            copyToNewLocationRadioButton.CheckedChanged += OIA_BackupRdbCheckedChanged;
            targetFolderTextBox = new TextBox { Location = new Point(30, 100), Size = new Size(300, 20) };
            targetFolderBrowseButton = new Button { Text = "...", Location = new Point(335, 98), Size = new Size(30, 23), Tag = targetFolderTextBox };
            targetFolderBrowseButton.Click += Button2_Click;
            remakeCentralCheckBox = new CheckBox { Text = "Make new central files", Location = new Point(30, 128), AutoSize = true };
            createSubdirectoriesCheckBox = new CheckBox { Text = "Keep subfolders", Location = new Point(190, 128), AutoSize = true };
            copyLinksCheckBox = new CheckBox { Text = "Copy Revit links", Location = new Point(30, 153), AutoSize = true };
            copyCadLinksCheckBox = new CheckBox { Text = "Copy CAD links", Location = new Point(190, 153), AutoSize = true };
            prefixTextBox = new TextBox { Location = new Point(500, 18), Size = new Size(150, 20) };
            suffixTextBox = new TextBox { Location = new Point(500, 43), Size = new Size(150, 20) };
            searchForTextBox = new TextBox { Location = new Point(500, 68), Size = new Size(150, 20) };
            replaceWithTextBox = new TextBox { Location = new Point(500, 93), Size = new Size(150, 20) };
            worksetConfigurationComboBox = new ComboBox { Location = new Point(500, 118), Size = new Size(150, 21), DropDownStyle = ComboBoxStyle.DropDownList };
            // In the order of Autodesk.Revit.DB.SimpleWorksetConfiguration, which the index is read as.
            worksetConfigurationComboBox.Items.AddRange(new object[] { "All editable", "All worksets", "Last viewed", "Ask user to specify" });
            worksetConfigurationComboBox.SelectedIndexChanged += LoadProducts;
            projectsOverridePreviewImageCheckBox = new CheckBox { Text = "Preview from view", Location = new Point(400, 150), AutoSize = true };
            projectsPreviewViewNameTextBox = new TextBox { Location = new Point(530, 148), Size = new Size(120, 20) };
            upgradeGroupBox = new GroupBox { Text = "Upgrade", Location = new Point(10, 305), Size = new Size(850, 185), Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right };
            upgradeGroupBox.Controls.AddRange(new Control[] { upgradeInPlaceRadioButton, includeLinksCheckBox, includeCadLinksCheckBox, copyToNewLocationRadioButton,
                targetFolderTextBox, targetFolderBrowseButton, remakeCentralCheckBox, createSubdirectoriesCheckBox, copyLinksCheckBox, copyCadLinksCheckBox,
                NewLabel("Prefix", 400, 21), prefixTextBox, NewLabel("Suffix", 400, 46), suffixTextBox, NewLabel("Search for", 400, 71), searchForTextBox,
                NewLabel("Replace with", 400, 96), replaceWithTextBox, NewLabel("Worksets", 400, 121), worksetConfigurationComboBox,
                projectsOverridePreviewImageCheckBox, projectsPreviewViewNameTextBox });
            projectsTabPage.Controls.AddRange(new Control[] { NewLabel("Source folder", 10, 13), sourceFolderTextBox, sourceFolderBrowseButton, includeSubfoldersCheckBox,
                projectFilesGridView, selectAllButton, selectHighlightedButton, clearAllButton, clearHighlightedButton, upgradeButton, upgradeGroupBox });

            // Families: the family folder and its files.
            familiesTabPage = new TabPage("Families");
            familyFolderTextBox = new TextBox { Location = new Point(100, 10), Size = new Size(560, 20), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            familyFolderBrowseButton = new Button { Text = "...", Location = new Point(666, 8), Size = new Size(30, 23), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            familyFolderBrowseButton.Click += oiaDirectoryBrowse_Click;
            includeFamilySubfoldersCheckBox = new CheckBox { Text = "Include subfolders", Location = new Point(706, 11), AutoSize = true, Anchor = AnchorStyles.Top | AnchorStyles.Right };
            familyFilesGridView = new DataGridView
            {
                Location = new Point(10, 40), Size = new Size(850, 380), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                AllowUserToAddRows = false, AllowUserToDeleteRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect
            };
            familyTargetFolderTextBox = new TextBox { Location = new Point(100, 430), Size = new Size(400, 20), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            createRelativeFamilySubfoldersCheckBox = new CheckBox { Text = "Keep subfolders", Location = new Point(510, 432), AutoSize = true, Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            familiesOverridePreviewImageCheckBox = new CheckBox { Text = "Preview from view", Location = new Point(10, 462), AutoSize = true, Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            familiesPreviewViewNameTextBox = new TextBox { Location = new Point(140, 460), Size = new Size(150, 20), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            familiesTabPage.Controls.AddRange(new Control[] { NewLabel("Family folder", 10, 13), familyFolderTextBox, familyFolderBrowseButton, includeFamilySubfoldersCheckBox,
                familyFilesGridView, NewLabel("Copy to", 10, 433), familyTargetFolderTextBox, createRelativeFamilySubfoldersCheckBox,
                familiesOverridePreviewImageCheckBox, familiesPreviewViewNameTextBox });

            mainTabControl = new TabControl { Dock = DockStyle.Fill };
            mainTabControl.TabPages.AddRange(new[] { projectsTabPage, familiesTabPage });

            // Status: the state, the progress of a run, the button that stops it, the website.
            statusLabel = new ToolStripStatusLabel { Spring = true, TextAlign = ContentAlignment.MiddleLeft };
            m_progressBar = new ToolStripProgressBar { Maximum = 100, Visible = false };
            upgradeContext = new ToolStripSplitButton("Stop") { Visible = false };
            upgradeContext.ButtonClick += (sender, e) => ProjectFileUpgrader.Cancel = true;
            banner = new ToolStripStatusLabel { IsLink = true, Text = "Website" };
            banner.Click += banner_BrowseToUrl;
            mainStatusStrip = new StatusStrip();
            mainStatusStrip.Items.AddRange(new ToolStripItem[] { statusLabel, m_progressBar, upgradeContext, banner });

            ClientSize = new Size(884, 600);
            MinimumSize = new Size(700, 560);
            Controls.Add(mainTabControl);
            Controls.Add(mainStatusStrip);
            Controls.Add(mainMenuStrip);
            MainMenuStrip = mainMenuStrip;
            // Bound once the grid is on the form, whose binding context makes its columns.
            projectFilesGridView.DataSource = projectFilesTable;
            Name = "MainForm";
            StartPosition = FormStartPosition.Manual;
            Load += MainForm_Load;
            FormClosing += MainForm_FormClosing;
            FormClosed += MainForm_FormClosed;
            ResumeLayout(false);
            PerformLayout();
        }

        private static Label NewLabel(string text, int x, int y) => new Label { Text = text, Location = new Point(x, y), AutoSize = true };
    }
}
