/*
 * Builds the toolbar, drop-down menu and tab pages, wiring their events to the form's handlers.
 */
using System;
using System.Windows.Forms;

namespace TELBEZO.RET.Renumbering
{
    internal partial class MainForm : Form
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.menuDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.renumberAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.renumberComponentMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.renumberColumnMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.renumberDimensionMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.renumberSheetMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.numberFillMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reverseNumberingMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wipeRenumbersMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.cleanNumbersMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.helpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.supportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.requirementsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.logMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkForUpdateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.howToRunMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.exitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.renumberAllButton = new System.Windows.Forms.ToolStripButton();
            this.renumberComponentButton = new System.Windows.Forms.ToolStripButton();
            this.renumberColumnButton = new System.Windows.Forms.ToolStripButton();
            this.renumberSheetButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.numberFillButton = new System.Windows.Forms.ToolStripButton();
            this.reverseNumberingButton = new System.Windows.Forms.ToolStripButton();
            this.wipeRenumbersButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.cleanNumbersButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.helpButton = new System.Windows.Forms.ToolStripButton();
            this.settingsButton = new System.Windows.Forms.ToolStripButton();
            this.updateButton = new System.Windows.Forms.ToolStripButton();
            this.checkForUpdateButton = new System.Windows.Forms.ToolStripButton();
            this.basicTabPage = new System.Windows.Forms.TabPage();
            this.basicExceptionsNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.basicExceptionsLabel = new System.Windows.Forms.Label();
            this.basicFormatTextBox = new System.Windows.Forms.TextBox();
            this.basicEmptyTextBox = new System.Windows.Forms.TextBox();
            this.basicComponentTextBox = new System.Windows.Forms.TextBox();
            this.basicAssignedTextBox = new System.Windows.Forms.TextBox();
            this.basicFormatLabel = new System.Windows.Forms.Label();
            this.basicTitleLabel = new System.Windows.Forms.Label();
            this.basicHighlightLabel = new System.Windows.Forms.Label();
            this.basicEmptyCheckBox = new System.Windows.Forms.CheckBox();
            this.basicReverseCheckBox = new System.Windows.Forms.CheckBox();
            this.basicEmptyLabel = new System.Windows.Forms.Label();
            this.basicComponentLabel = new System.Windows.Forms.Label();
            this.basicAssignedLabel = new System.Windows.Forms.Label();
            this.basicGoButton = new System.Windows.Forms.Button();
            this.continuedTabPage = new System.Windows.Forms.TabPage();
            this.continuedFormatTextBox = new System.Windows.Forms.TextBox();
            this.continuedEmptyTextBox = new System.Windows.Forms.TextBox();
            this.continuedComponentTextBox = new System.Windows.Forms.TextBox();
            this.continuedAssignedTextBox = new System.Windows.Forms.TextBox();
            this.continuedFormatLabel = new System.Windows.Forms.Label();
            this.continuedHighlightLabel = new System.Windows.Forms.Label();
            this.continuedEmptyCheckBox = new System.Windows.Forms.CheckBox();
            this.continuedReverseCheckBox = new System.Windows.Forms.CheckBox();
            this.continuedEmptyLabel = new System.Windows.Forms.Label();
            this.continuedComponentLabel = new System.Windows.Forms.Label();
            this.continuedAssignedLabel = new System.Windows.Forms.Label();
            this.continuedGoButton = new System.Windows.Forms.Button();
            this.levelTabPage = new System.Windows.Forms.TabPage();
            this.levelEmptyParentsCheckBox = new System.Windows.Forms.CheckBox();
            this.levelFormatTextBox = new System.Windows.Forms.TextBox();
            this.levelEmptyTextBox = new System.Windows.Forms.TextBox();
            this.levelComponentTextBox = new System.Windows.Forms.TextBox();
            this.levelAssignedTextBox = new System.Windows.Forms.TextBox();
            this.levelFormatLabel = new System.Windows.Forms.Label();
            this.levelHighlightLabel = new System.Windows.Forms.Label();
            this.levelEmptyCheckBox = new System.Windows.Forms.CheckBox();
            this.levelReverseCheckBox = new System.Windows.Forms.CheckBox();
            this.levelEmptyLabel = new System.Windows.Forms.Label();
            this.levelComponentLabel = new System.Windows.Forms.Label();
            this.levelAssignedLabel = new System.Windows.Forms.Label();
            this.levelGoButton = new System.Windows.Forms.Button();
            this.startTabPage = new System.Windows.Forms.TabPage();
            this.startFormatTextBox = new System.Windows.Forms.TextBox();
            this.startComponentTextBox = new System.Windows.Forms.TextBox();
            this.startEmptyTextBox = new System.Windows.Forms.TextBox();
            this.startFormatLabel = new System.Windows.Forms.Label();
            this.startNumberingGroupBox = new System.Windows.Forms.GroupBox();
            this.startExceptionsNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.startZerosTextBox = new System.Windows.Forms.TextBox();
            this.startExceptionsLabel = new System.Windows.Forms.Label();
            this.startZerosLabel = new System.Windows.Forms.Label();
            this.startDecimalCheckBox = new System.Windows.Forms.CheckBox();
            this.startCompletionGroupBox = new System.Windows.Forms.GroupBox();
            this.startCompletionComboBox = new System.Windows.Forms.ComboBox();
            this.startCompletionLabel = new System.Windows.Forms.Label();
            this.startHighlightRadioButton = new System.Windows.Forms.RadioButton();
            this.startSelectAllRadioButton = new System.Windows.Forms.RadioButton();
            this.startColoursLabel = new System.Windows.Forms.Label();
            this.startComponentLabel = new System.Windows.Forms.Label();
            this.startHighlightLabel = new System.Windows.Forms.Label();
            this.startGoButton = new System.Windows.Forms.Button();
            this.startEmptyLabel = new System.Windows.Forms.Label();
            this.startEmptyCheckBox = new System.Windows.Forms.CheckBox();
            this.startEmptyMarksRadioButton = new System.Windows.Forms.RadioButton();
            this.startResetRadioButton = new System.Windows.Forms.RadioButton();
            this.groupTabPage = new System.Windows.Forms.TabPage();
            this.groupExceptionsNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.groupExceptionsLabel = new System.Windows.Forms.Label();
            this.groupFormatTextBox = new System.Windows.Forms.TextBox();
            this.groupEmptyTextBox = new System.Windows.Forms.TextBox();
            this.groupComponentTextBox = new System.Windows.Forms.TextBox();
            this.groupAssignedTextBox = new System.Windows.Forms.TextBox();
            this.groupFormatLabel = new System.Windows.Forms.Label();
            this.groupHighlightLabel = new System.Windows.Forms.Label();
            this.groupEmptyCheckBox = new System.Windows.Forms.CheckBox();
            this.groupReverseCheckBox = new System.Windows.Forms.CheckBox();
            this.groupEmptyLabel = new System.Windows.Forms.Label();
            this.groupComponentLabel = new System.Windows.Forms.Label();
            this.groupAssignedLabel = new System.Windows.Forms.Label();
            this.groupGoButton = new System.Windows.Forms.Button();
            this.dimensionTabPage = new System.Windows.Forms.TabPage();
            this.dimensionExceptionsNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.dimensionExceptionsLabel = new System.Windows.Forms.Label();
            this.dimensionHighlightLabel = new System.Windows.Forms.Label();
            this.dimensionGoButton = new System.Windows.Forms.Button();
            this.dimensionFormatTextBox = new System.Windows.Forms.TextBox();
            this.dimensionEmptyTextBox = new System.Windows.Forms.TextBox();
            this.dimensionComponentTextBox = new System.Windows.Forms.TextBox();
            this.dimensionAssignedTextBox = new System.Windows.Forms.TextBox();
            this.dimensionFormatLabel = new System.Windows.Forms.Label();
            this.dimensionEmptyMarksCheckBox = new System.Windows.Forms.CheckBox();
            this.dimensionReverseCheckBox = new System.Windows.Forms.CheckBox();
            this.dimensionEmptyLabel = new System.Windows.Forms.Label();
            this.dimensionComponentLabel = new System.Windows.Forms.Label();
            this.dimensionAssignedLabel = new System.Windows.Forms.Label();
            this.subTabPage = new System.Windows.Forms.TabPage();
            this.subExceptionsNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.subExceptionsLabel = new System.Windows.Forms.Label();
            this.subFormatTextBox = new System.Windows.Forms.TextBox();
            this.subEmptyTextBox = new System.Windows.Forms.TextBox();
            this.subComponentTextBox = new System.Windows.Forms.TextBox();
            this.subAssignedTextBox = new System.Windows.Forms.TextBox();
            this.subFormatLabel = new System.Windows.Forms.Label();
            this.subHighlightLabel = new System.Windows.Forms.Label();
            this.subEmptyCheckBox = new System.Windows.Forms.CheckBox();
            this.subReverseCheckBox = new System.Windows.Forms.CheckBox();
            this.subEmptyLabel = new System.Windows.Forms.Label();
            this.subComponentLabel = new System.Windows.Forms.Label();
            this.subAssignedLabel = new System.Windows.Forms.Label();
            this.subGoButton = new System.Windows.Forms.Button();
            this.mainTabControl = new System.Windows.Forms.TabControl();
            this.toolStrip1.SuspendLayout();
            this.basicTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.basicExceptionsNumericUpDown)).BeginInit();
            this.continuedTabPage.SuspendLayout();
            this.levelTabPage.SuspendLayout();
            this.startTabPage.SuspendLayout();
            this.startNumberingGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.startExceptionsNumericUpDown)).BeginInit();
            this.startCompletionGroupBox.SuspendLayout();
            this.groupTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupExceptionsNumericUpDown)).BeginInit();
            this.dimensionTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dimensionExceptionsNumericUpDown)).BeginInit();
            this.subTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.subExceptionsNumericUpDown)).BeginInit();
            this.mainTabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.Color.White;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuDropDownButton,
            this.renumberAllButton,
            this.renumberComponentButton,
            this.renumberColumnButton,
            this.renumberSheetButton,
            this.toolStripSeparator1,
            this.numberFillButton,
            this.reverseNumberingButton,
            this.wipeRenumbersButton,
            this.toolStripSeparator2,
            this.cleanNumbersButton,
            this.toolStripSeparator3,
            this.helpButton,
            this.settingsButton,
            this.updateButton,
            this.checkForUpdateButton});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Padding = new System.Windows.Forms.Padding(0);
            this.toolStrip1.Size = new System.Drawing.Size(419, 43);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // menuDropDownButton
            // 
            this.menuDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.menuDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.renumberAllMenuItem,
            this.renumberComponentMenuItem,
            this.renumberColumnMenuItem,
            this.renumberDimensionMenuItem,
            this.renumberSheetMenuItem,
            this.menuSeparator1,
            this.numberFillMenuItem,
            this.reverseNumberingMenuItem,
            this.wipeRenumbersMenuItem,
            this.menuSeparator2,
            this.cleanNumbersMenuItem,
            this.menuSeparator3,
            this.helpMenuItem,
            this.settingsMenuItem,
            this.supportMenuItem,
            this.requirementsMenuItem,
            this.logMenuItem,
            this.checkForUpdateMenuItem,
            this.howToRunMenuItem,
            this.menuSeparator4,
            this.exitMenuItem});
            this.menuDropDownButton.Image = ((System.Drawing.Image)(resources.GetObject("menuDropDownButton.Image")));
            this.menuDropDownButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menuDropDownButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.menuDropDownButton.Name = "menuDropDownButton";
            this.menuDropDownButton.Padding = new System.Windows.Forms.Padding(2);
            this.menuDropDownButton.Size = new System.Drawing.Size(49, 40);
            // 
            // renumberAllMenuItem
            // 
            this.renumberAllMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("renumberAllMenuItem.Image")));
            this.renumberAllMenuItem.Name = "renumberAllMenuItem";
            this.renumberAllMenuItem.Size = new System.Drawing.Size(161, 22);
            this.renumberAllMenuItem.Text = "Renumber All";
            this.renumberAllMenuItem.ToolTipText = "Renumber All";
            this.renumberAllMenuItem.Visible = false;
            // 
            // renumberComponentMenuItem
            // 
            this.renumberComponentMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("renumberComponentMenuItem.Image")));
            this.renumberComponentMenuItem.Name = "renumberComponentMenuItem";
            this.renumberComponentMenuItem.Size = new System.Drawing.Size(161, 22);
            this.renumberComponentMenuItem.Text = "Renumber Component";
            this.renumberComponentMenuItem.ToolTipText = "Renumber Component";
            this.renumberComponentMenuItem.Visible = false;
            // 
            // renumberColumnMenuItem
            // 
            this.renumberColumnMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("renumberColumnMenuItem.Image")));
            this.renumberColumnMenuItem.Name = "renumberColumnMenuItem";
            this.renumberColumnMenuItem.Size = new System.Drawing.Size(161, 22);
            this.renumberColumnMenuItem.Text = "Renumber Column";
            this.renumberColumnMenuItem.ToolTipText = "Renumber Column";
            this.renumberColumnMenuItem.Visible = false;
            // 
            // renumberDimensionMenuItem
            // 
            this.renumberDimensionMenuItem.Name = "renumberDimensionMenuItem";
            this.renumberDimensionMenuItem.Size = new System.Drawing.Size(161, 22);
            this.renumberDimensionMenuItem.Text = "Renumber Dimension";
            this.renumberDimensionMenuItem.ToolTipText = "Renumber Dimension";
            this.renumberDimensionMenuItem.Visible = false;
            // 
            // renumberSheetMenuItem
            // 
            this.renumberSheetMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("renumberSheetMenuItem.Image")));
            this.renumberSheetMenuItem.Name = "renumberSheetMenuItem";
            this.renumberSheetMenuItem.Size = new System.Drawing.Size(161, 22);
            this.renumberSheetMenuItem.Text = "Renumber Sheet";
            this.renumberSheetMenuItem.ToolTipText = "Renumber Sheet";
            this.renumberSheetMenuItem.Visible = false;
            // 
            // menuSeparator1
            // 
            this.menuSeparator1.Name = "menuSeparator1";
            this.menuSeparator1.Size = new System.Drawing.Size(158, 6);
            this.menuSeparator1.Visible = false;
            // 
            // numberFillMenuItem
            // 
            this.numberFillMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("numberFillMenuItem.Image")));
            this.numberFillMenuItem.Name = "numberFillMenuItem";
            this.numberFillMenuItem.Size = new System.Drawing.Size(161, 22);
            this.numberFillMenuItem.Text = "Number Fill";
            this.numberFillMenuItem.ToolTipText = "Number Fill";
            this.numberFillMenuItem.Visible = false;
            // 
            // reverseNumberingMenuItem
            // 
            this.reverseNumberingMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("reverseNumberingMenuItem.Image")));
            this.reverseNumberingMenuItem.Name = "reverseNumberingMenuItem";
            this.reverseNumberingMenuItem.Size = new System.Drawing.Size(161, 22);
            this.reverseNumberingMenuItem.Text = "Reverse Numbering";
            this.reverseNumberingMenuItem.ToolTipText = "Reverse Numbering";
            this.reverseNumberingMenuItem.Visible = false;
            // 
            // wipeRenumbersMenuItem
            // 
            this.wipeRenumbersMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("wipeRenumbersMenuItem.Image")));
            this.wipeRenumbersMenuItem.Name = "wipeRenumbersMenuItem";
            this.wipeRenumbersMenuItem.Size = new System.Drawing.Size(161, 22);
            this.wipeRenumbersMenuItem.Text = "Wipe Renumbers";
            this.wipeRenumbersMenuItem.ToolTipText = "Wipe Renumbers";
            this.wipeRenumbersMenuItem.Visible = false;
            // 
            // menuSeparator2
            // 
            this.menuSeparator2.Name = "menuSeparator2";
            this.menuSeparator2.Size = new System.Drawing.Size(158, 6);
            this.menuSeparator2.Visible = false;
            // 
            // cleanNumbersMenuItem
            // 
            this.cleanNumbersMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("cleanNumbersMenuItem.Image")));
            this.cleanNumbersMenuItem.Name = "cleanNumbersMenuItem";
            this.cleanNumbersMenuItem.Size = new System.Drawing.Size(161, 22);
            this.cleanNumbersMenuItem.Text = "Clean Numbers";
            this.cleanNumbersMenuItem.ToolTipText = "Remove Extra Characters";
            this.cleanNumbersMenuItem.Click += new System.EventHandler(this.CleanNumbersMenuItem_Click);
            // 
            // menuSeparator3
            // 
            this.menuSeparator3.Name = "menuSeparator3";
            this.menuSeparator3.Size = new System.Drawing.Size(158, 6);
            // 
            // helpMenuItem
            // 
            this.helpMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("helpMenuItem.Image")));
            this.helpMenuItem.Name = "helpMenuItem";
            this.helpMenuItem.Size = new System.Drawing.Size(161, 22);
            this.helpMenuItem.Text = "Help";
            this.helpMenuItem.ToolTipText = "Help";
            this.helpMenuItem.Click += new System.EventHandler(this.HelpMenuItem_Click);
            // 
            // settingsMenuItem
            // 
            this.settingsMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("settingsMenuItem.Image")));
            this.settingsMenuItem.Name = "settingsMenuItem";
            this.settingsMenuItem.Size = new System.Drawing.Size(161, 22);
            this.settingsMenuItem.Text = "Settings";
            this.settingsMenuItem.Click += new System.EventHandler(this.SettingsMenuItem_Click);
            // 
            // supportMenuItem
            // 
            this.supportMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("supportMenuItem.Image")));
            this.supportMenuItem.Name = "supportMenuItem";
            this.supportMenuItem.Size = new System.Drawing.Size(161, 22);
            this.supportMenuItem.Text = "Support";
            this.supportMenuItem.Click += new System.EventHandler(this.SupportMenuItem_Click);
            // 
            // requirementsMenuItem
            // 
            this.requirementsMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("requirementsMenuItem.Image")));
            this.requirementsMenuItem.Name = "requirementsMenuItem";
            this.requirementsMenuItem.Size = new System.Drawing.Size(161, 22);
            this.requirementsMenuItem.Text = "Requirements";
            this.requirementsMenuItem.Click += new System.EventHandler(this.RequirementsMenuItem_Click);
            // 
            // logMenuItem
            // 
            this.logMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("logMenuItem.Image")));
            this.logMenuItem.Name = "logMenuItem";
            this.logMenuItem.Size = new System.Drawing.Size(161, 22);
            this.logMenuItem.Text = "Log";
            this.logMenuItem.Click += new System.EventHandler(this.LogMenuItem_Click);
            // 
            // checkForUpdateMenuItem
            // 
            this.checkForUpdateMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("checkForUpdateMenuItem.Image")));
            this.checkForUpdateMenuItem.Name = "checkForUpdateMenuItem";
            this.checkForUpdateMenuItem.Size = new System.Drawing.Size(161, 22);
            this.checkForUpdateMenuItem.Text = "Check For Update";
            this.checkForUpdateMenuItem.ToolTipText = "Check For Update";
            this.checkForUpdateMenuItem.Click += new System.EventHandler(this.CheckForUpdateMenuItem_Click);
            // 
            // howToRunMenuItem
            // 
            this.howToRunMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("howToRunMenuItem.Image")));
            this.howToRunMenuItem.Name = "howToRunMenuItem";
            this.howToRunMenuItem.Size = new System.Drawing.Size(161, 22);
            this.howToRunMenuItem.Text = "How To Run";
            this.howToRunMenuItem.ToolTipText = "How To Run";
            this.howToRunMenuItem.Click += new System.EventHandler(this.HowToRunMenuItem_Click);
            // 
            // menuSeparator4
            // 
            this.menuSeparator4.Name = "menuSeparator4";
            this.menuSeparator4.Size = new System.Drawing.Size(158, 6);
            // 
            // exitMenuItem
            // 
            this.exitMenuItem.Name = "exitMenuItem";
            this.exitMenuItem.Size = new System.Drawing.Size(161, 22);
            this.exitMenuItem.Text = "Exit";
            this.exitMenuItem.ToolTipText = "Exit";
            this.exitMenuItem.Click += new System.EventHandler(this.ExitMenuItem_Click);
            // 
            // renumberAllButton
            // 
            this.renumberAllButton.Image = ((System.Drawing.Image)(resources.GetObject("renumberAllButton.Image")));
            this.renumberAllButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.renumberAllButton.Name = "renumberAllButton";
            this.renumberAllButton.Size = new System.Drawing.Size(51, 40);
            this.renumberAllButton.Text = "Renumber All";
            this.renumberAllButton.Visible = false;
            // 
            // renumberComponentButton
            // 
            this.renumberComponentButton.Image = ((System.Drawing.Image)(resources.GetObject("renumberComponentButton.Image")));
            this.renumberComponentButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.renumberComponentButton.Name = "renumberComponentButton";
            this.renumberComponentButton.Size = new System.Drawing.Size(56, 40);
            this.renumberComponentButton.Text = "Renumber Component";
            this.renumberComponentButton.Visible = false;
            // 
            // renumberColumnButton
            // 
            this.renumberColumnButton.Image = ((System.Drawing.Image)(resources.GetObject("renumberColumnButton.Image")));
            this.renumberColumnButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.renumberColumnButton.Name = "renumberColumnButton";
            this.renumberColumnButton.Size = new System.Drawing.Size(51, 40);
            this.renumberColumnButton.Text = "Renumber Column";
            this.renumberColumnButton.Visible = false;
            // 
            // renumberSheetButton
            // 
            this.renumberSheetButton.Image = ((System.Drawing.Image)(resources.GetObject("renumberSheetButton.Image")));
            this.renumberSheetButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.renumberSheetButton.Name = "renumberSheetButton";
            this.renumberSheetButton.Size = new System.Drawing.Size(52, 40);
            this.renumberSheetButton.Text = "Renumber Sheet";
            this.renumberSheetButton.Visible = false;
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 43);
            this.toolStripSeparator1.Visible = false;
            // 
            // numberFillButton
            // 
            this.numberFillButton.Image = ((System.Drawing.Image)(resources.GetObject("numberFillButton.Image")));
            this.numberFillButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.numberFillButton.Name = "numberFillButton";
            this.numberFillButton.Size = new System.Drawing.Size(46, 40);
            this.numberFillButton.Text = "Number Fill";
            this.numberFillButton.Visible = false;
            // 
            // reverseNumberingButton
            // 
            this.reverseNumberingButton.Image = ((System.Drawing.Image)(resources.GetObject("reverseNumberingButton.Image")));
            this.reverseNumberingButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.reverseNumberingButton.Name = "reverseNumberingButton";
            this.reverseNumberingButton.Size = new System.Drawing.Size(55, 40);
            this.reverseNumberingButton.Text = "Reverse Numbering";
            this.reverseNumberingButton.Visible = false;
            // 
            // wipeRenumbersButton
            // 
            this.wipeRenumbersButton.Image = ((System.Drawing.Image)(resources.GetObject("wipeRenumbersButton.Image")));
            this.wipeRenumbersButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.wipeRenumbersButton.Name = "wipeRenumbersButton";
            this.wipeRenumbersButton.Size = new System.Drawing.Size(55, 40);
            this.wipeRenumbersButton.Text = "Wipe Renumbers";
            this.wipeRenumbersButton.Visible = false;
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 43);
            this.toolStripSeparator2.Visible = false;
            // 
            // cleanNumbersButton
            // 
            this.cleanNumbersButton.Image = ((System.Drawing.Image)(resources.GetObject("cleanNumbersButton.Image")));
            this.cleanNumbersButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cleanNumbersButton.Name = "cleanNumbersButton";
            this.cleanNumbersButton.Size = new System.Drawing.Size(69, 40);
            this.cleanNumbersButton.Text = "Clean Numbers";
            this.cleanNumbersButton.ToolTipText = "Remove Extra Characters";
            this.cleanNumbersButton.Click += new System.EventHandler(this.CleanNumbersButton_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 43);
            // 
            // helpButton
            // 
            this.helpButton.Image = ((System.Drawing.Image)(resources.GetObject("helpButton.Image")));
            this.helpButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.helpButton.Name = "helpButton";
            this.helpButton.Size = new System.Drawing.Size(52, 40);
            this.helpButton.Text = "Help";
            this.helpButton.ToolTipText = "Help";
            this.helpButton.Click += new System.EventHandler(this.HelpButton_Click);
            // 
            // settingsButton
            // 
            this.settingsButton.Image = ((System.Drawing.Image)(resources.GetObject("settingsButton.Image")));
            this.settingsButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.settingsButton.Name = "settingsButton";
            this.settingsButton.Size = new System.Drawing.Size(62, 40);
            this.settingsButton.Text = "Settings";
            this.settingsButton.Click += new System.EventHandler(this.SettingsButton_Click);
            // 
            // updateButton
            // 
            this.updateButton.Image = ((System.Drawing.Image)(resources.GetObject("updateButton.Image")));
            this.updateButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.updateButton.Name = "updateButton";
            this.updateButton.Size = new System.Drawing.Size(69, 40);
            this.updateButton.Text = "Check For Update";
            this.updateButton.ToolTipText = "Check For Update";
            this.updateButton.Click += new System.EventHandler(this.UpdateButton_Click);
            // 
            // checkForUpdateButton
            // 
            this.checkForUpdateButton.Image = ((System.Drawing.Image)(resources.GetObject("checkForUpdateButton.Image")));
            this.checkForUpdateButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.checkForUpdateButton.Name = "checkForUpdateButton";
            this.checkForUpdateButton.Size = new System.Drawing.Size(60, 40);
            this.checkForUpdateButton.Text = "Check For Update";
            this.checkForUpdateButton.ToolTipText = "Check For Update";
            this.checkForUpdateButton.Click += new System.EventHandler(this.CheckForUpdateButton_Click);
            // 
            // basicTabPage
            // 
            this.basicTabPage.Controls.Add(this.basicExceptionsNumericUpDown);
            this.basicTabPage.Controls.Add(this.basicExceptionsLabel);
            this.basicTabPage.Controls.Add(this.basicFormatTextBox);
            this.basicTabPage.Controls.Add(this.basicEmptyTextBox);
            this.basicTabPage.Controls.Add(this.basicComponentTextBox);
            this.basicTabPage.Controls.Add(this.basicAssignedTextBox);
            this.basicTabPage.Controls.Add(this.basicFormatLabel);
            this.basicTabPage.Controls.Add(this.basicTitleLabel);
            this.basicTabPage.Controls.Add(this.basicHighlightLabel);
            this.basicTabPage.Controls.Add(this.basicEmptyCheckBox);
            this.basicTabPage.Controls.Add(this.basicReverseCheckBox);
            this.basicTabPage.Controls.Add(this.basicEmptyLabel);
            this.basicTabPage.Controls.Add(this.basicComponentLabel);
            this.basicTabPage.Controls.Add(this.basicAssignedLabel);
            this.basicTabPage.Controls.Add(this.basicGoButton);
            this.basicTabPage.Location = new System.Drawing.Point(4, 22);
            this.basicTabPage.Name = "basicTabPage";
            this.basicTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.basicTabPage.Size = new System.Drawing.Size(411, 352);
            this.basicTabPage.TabIndex = 4;
            this.basicTabPage.Text = "Basic";
            this.basicTabPage.UseVisualStyleBackColor = true;
            // 
            // basicExceptionsNumericUpDown
            // 
            this.basicExceptionsNumericUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.basicExceptionsNumericUpDown.BackColor = System.Drawing.Color.White;
            this.basicExceptionsNumericUpDown.Location = new System.Drawing.Point(299, 67);
            this.basicExceptionsNumericUpDown.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.basicExceptionsNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.basicExceptionsNumericUpDown.Name = "basicExceptionsNumericUpDown";
            this.basicExceptionsNumericUpDown.Size = new System.Drawing.Size(47, 20);
            this.basicExceptionsNumericUpDown.TabIndex = 15;
            this.basicExceptionsNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.basicExceptionsNumericUpDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ExceptionsNumericUpDown_KeyPress);
            this.basicExceptionsNumericUpDown.Leave += new System.EventHandler(this.ExceptionsNumericUpDown_Leave);
            // 
            // basicExceptionsLabel
            // 
            this.basicExceptionsLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.basicExceptionsLabel.AutoSize = true;
            this.basicExceptionsLabel.Location = new System.Drawing.Point(233, 70);
            this.basicExceptionsLabel.Name = "basicExceptionsLabel";
            this.basicExceptionsLabel.Size = new System.Drawing.Size(60, 13);
            this.basicExceptionsLabel.TabIndex = 14;
            this.basicExceptionsLabel.Text = "Exceptions";
            // 
            // basicFormatTextBox
            // 
            this.basicFormatTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.basicFormatTextBox.Location = new System.Drawing.Point(121, 41);
            this.basicFormatTextBox.Name = "basicFormatTextBox";
            this.basicFormatTextBox.Size = new System.Drawing.Size(225, 20);
            this.basicFormatTextBox.TabIndex = 12;
            // 
            // basicEmptyTextBox
            // 
            this.basicEmptyTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.basicEmptyTextBox.Location = new System.Drawing.Point(121, 119);
            this.basicEmptyTextBox.Name = "basicEmptyTextBox";
            this.basicEmptyTextBox.Size = new System.Drawing.Size(225, 20);
            this.basicEmptyTextBox.TabIndex = 5;
            this.basicEmptyTextBox.TextChanged += new System.EventHandler(this.BasicEmptyTextBox_TextChanged);
            this.basicEmptyTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.BasicEmptyTextBox_KeyDown);
            // 
            // basicComponentTextBox
            // 
            this.basicComponentTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.basicComponentTextBox.Location = new System.Drawing.Point(121, 93);
            this.basicComponentTextBox.Name = "basicComponentTextBox";
            this.basicComponentTextBox.Size = new System.Drawing.Size(225, 20);
            this.basicComponentTextBox.TabIndex = 3;
            this.basicComponentTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.BasicComponentTextBox_KeyDown);
            // 
            // basicAssignedTextBox
            // 
            this.basicAssignedTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.basicAssignedTextBox.Location = new System.Drawing.Point(121, 67);
            this.basicAssignedTextBox.Name = "basicAssignedTextBox";
            this.basicAssignedTextBox.Size = new System.Drawing.Size(98, 20);
            this.basicAssignedTextBox.TabIndex = 1;
            this.basicAssignedTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.BasicAssignedTextBox_KeyDown);
            // 
            // basicFormatLabel
            // 
            this.basicFormatLabel.AutoSize = true;
            this.basicFormatLabel.Location = new System.Drawing.Point(79, 44);
            this.basicFormatLabel.Name = "basicFormatLabel";
            this.basicFormatLabel.Size = new System.Drawing.Size(36, 13);
            this.basicFormatLabel.TabIndex = 11;
            this.basicFormatLabel.Text = "Format";
            // 
            // basicTitleLabel
            // 
            this.basicTitleLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.basicTitleLabel.Location = new System.Drawing.Point(10, 8);
            this.basicTitleLabel.Name = "basicTitleLabel";
            this.basicTitleLabel.Size = new System.Drawing.Size(313, 28);
            this.basicTitleLabel.TabIndex = 10;
            this.basicTitleLabel.Text = "Basic Renumbering";
            // 
            // basicHighlightLabel
            // 
            this.basicHighlightLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.basicHighlightLabel.AutoSize = true;
            this.basicHighlightLabel.ForeColor = System.Drawing.SystemColors.WindowText;
            this.basicHighlightLabel.Location = new System.Drawing.Point(87, 328);
            this.basicHighlightLabel.Name = "basicHighlightLabel";
            this.basicHighlightLabel.Size = new System.Drawing.Size(165, 13);
            this.basicHighlightLabel.TabIndex = 9;
            this.basicHighlightLabel.Text = "Highlight Duplicates or Empty Cells";
            // 
            // basicEmptyCheckBox
            // 
            this.basicEmptyCheckBox.AutoSize = true;
            this.basicEmptyCheckBox.Location = new System.Drawing.Point(11, 168);
            this.basicEmptyCheckBox.Name = "basicEmptyCheckBox";
            this.basicEmptyCheckBox.Size = new System.Drawing.Size(132, 17);
            this.basicEmptyCheckBox.TabIndex = 7;
            this.basicEmptyCheckBox.Text = "Empty Part Codes";
            this.basicEmptyCheckBox.UseVisualStyleBackColor = true;
            this.basicEmptyCheckBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.BasicEmptyCheckBox_KeyDown);
            // 
            // basicReverseCheckBox
            // 
            this.basicReverseCheckBox.AutoSize = true;
            this.basicReverseCheckBox.Enabled = false;
            this.basicReverseCheckBox.Location = new System.Drawing.Point(10, 145);
            this.basicReverseCheckBox.Name = "basicReverseCheckBox";
            this.basicReverseCheckBox.Size = new System.Drawing.Size(254, 17);
            this.basicReverseCheckBox.TabIndex = 6;
            this.basicReverseCheckBox.Text = "Reverse Order (Accounting for Exceptions)";
            this.basicReverseCheckBox.UseVisualStyleBackColor = true;
            this.basicReverseCheckBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.BasicReverseCheckBox_KeyDown);
            // 
            // basicEmptyLabel
            // 
            this.basicEmptyLabel.AutoSize = true;
            this.basicEmptyLabel.Location = new System.Drawing.Point(79, 122);
            this.basicEmptyLabel.Name = "basicEmptyLabel";
            this.basicEmptyLabel.Size = new System.Drawing.Size(36, 13);
            this.basicEmptyLabel.TabIndex = 4;
            this.basicEmptyLabel.Text = "Empty";
            // 
            // basicComponentLabel
            // 
            this.basicComponentLabel.AutoSize = true;
            this.basicComponentLabel.Location = new System.Drawing.Point(59, 96);
            this.basicComponentLabel.Name = "basicComponentLabel";
            this.basicComponentLabel.Size = new System.Drawing.Size(56, 13);
            this.basicComponentLabel.TabIndex = 2;
            this.basicComponentLabel.Text = "Component";
            // 
            // basicAssignedLabel
            // 
            this.basicAssignedLabel.AutoSize = true;
            this.basicAssignedLabel.Location = new System.Drawing.Point(8, 70);
            this.basicAssignedLabel.Name = "basicAssignedLabel";
            this.basicAssignedLabel.Size = new System.Drawing.Size(107, 13);
            this.basicAssignedLabel.TabIndex = 0;
            this.basicAssignedLabel.Text = "Assigned Numbering";
            // 
            // basicGoButton
            // 
            this.basicGoButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.basicGoButton.Location = new System.Drawing.Point(107, 300);
            this.basicGoButton.Name = "basicGoButton";
            this.basicGoButton.Size = new System.Drawing.Size(112, 23);
            this.basicGoButton.TabIndex = 8;
            this.basicGoButton.Text = "Go";
            this.basicGoButton.UseVisualStyleBackColor = true;
            this.basicGoButton.Click += new System.EventHandler(this.BasicGoButton_Click);
            // 
            // continuedTabPage
            // 
            this.continuedTabPage.Controls.Add(this.continuedFormatTextBox);
            this.continuedTabPage.Controls.Add(this.continuedEmptyTextBox);
            this.continuedTabPage.Controls.Add(this.continuedComponentTextBox);
            this.continuedTabPage.Controls.Add(this.continuedAssignedTextBox);
            this.continuedTabPage.Controls.Add(this.continuedFormatLabel);
            this.continuedTabPage.Controls.Add(this.continuedHighlightLabel);
            this.continuedTabPage.Controls.Add(this.continuedEmptyCheckBox);
            this.continuedTabPage.Controls.Add(this.continuedReverseCheckBox);
            this.continuedTabPage.Controls.Add(this.continuedEmptyLabel);
            this.continuedTabPage.Controls.Add(this.continuedComponentLabel);
            this.continuedTabPage.Controls.Add(this.continuedAssignedLabel);
            this.continuedTabPage.Controls.Add(this.continuedGoButton);
            this.continuedTabPage.Location = new System.Drawing.Point(4, 22);
            this.continuedTabPage.Name = "continuedTabPage";
            this.continuedTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.continuedTabPage.Size = new System.Drawing.Size(411, 352);
            this.continuedTabPage.TabIndex = 2;
            this.continuedTabPage.Text = "Continued";
            this.continuedTabPage.UseVisualStyleBackColor = true;
            // 
            // continuedFormatTextBox
            // 
            this.continuedFormatTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.continuedFormatTextBox.Location = new System.Drawing.Point(121, 16);
            this.continuedFormatTextBox.Name = "continuedFormatTextBox";
            this.continuedFormatTextBox.Size = new System.Drawing.Size(202, 20);
            this.continuedFormatTextBox.TabIndex = 12;
            // 
            // continuedEmptyTextBox
            // 
            this.continuedEmptyTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.continuedEmptyTextBox.Location = new System.Drawing.Point(121, 94);
            this.continuedEmptyTextBox.Name = "continuedEmptyTextBox";
            this.continuedEmptyTextBox.Size = new System.Drawing.Size(202, 20);
            this.continuedEmptyTextBox.TabIndex = 5;
            this.continuedEmptyTextBox.TextChanged += new System.EventHandler(this.ContinuedEmptyTextBox_TextChanged);
            this.continuedEmptyTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ContinuedEmptyTextBox_KeyDown);
            // 
            // continuedComponentTextBox
            // 
            this.continuedComponentTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.continuedComponentTextBox.Location = new System.Drawing.Point(121, 68);
            this.continuedComponentTextBox.Name = "continuedComponentTextBox";
            this.continuedComponentTextBox.Size = new System.Drawing.Size(202, 20);
            this.continuedComponentTextBox.TabIndex = 3;
            this.continuedComponentTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ContinuedComponentTextBox_KeyDown);
            // 
            // continuedAssignedTextBox
            // 
            this.continuedAssignedTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.continuedAssignedTextBox.Location = new System.Drawing.Point(121, 42);
            this.continuedAssignedTextBox.Name = "continuedAssignedTextBox";
            this.continuedAssignedTextBox.Size = new System.Drawing.Size(202, 20);
            this.continuedAssignedTextBox.TabIndex = 1;
            this.continuedAssignedTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ContinuedAssignedTextBox_KeyDown);
            // 
            // continuedFormatLabel
            // 
            this.continuedFormatLabel.AutoSize = true;
            this.continuedFormatLabel.Location = new System.Drawing.Point(79, 19);
            this.continuedFormatLabel.Name = "continuedFormatLabel";
            this.continuedFormatLabel.Size = new System.Drawing.Size(36, 13);
            this.continuedFormatLabel.TabIndex = 11;
            this.continuedFormatLabel.Text = "Format";
            // 
            // continuedHighlightLabel
            // 
            this.continuedHighlightLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.continuedHighlightLabel.AutoSize = true;
            this.continuedHighlightLabel.ForeColor = System.Drawing.SystemColors.WindowText;
            this.continuedHighlightLabel.Location = new System.Drawing.Point(87, 328);
            this.continuedHighlightLabel.Name = "continuedHighlightLabel";
            this.continuedHighlightLabel.Size = new System.Drawing.Size(165, 13);
            this.continuedHighlightLabel.TabIndex = 9;
            this.continuedHighlightLabel.Text = "Highlight Duplicates or Empty Cells";
            // 
            // continuedEmptyCheckBox
            // 
            this.continuedEmptyCheckBox.AutoSize = true;
            this.continuedEmptyCheckBox.Location = new System.Drawing.Point(11, 143);
            this.continuedEmptyCheckBox.Name = "continuedEmptyCheckBox";
            this.continuedEmptyCheckBox.Size = new System.Drawing.Size(142, 17);
            this.continuedEmptyCheckBox.TabIndex = 7;
            this.continuedEmptyCheckBox.Text = "Empty Unit Numbers";
            this.continuedEmptyCheckBox.UseVisualStyleBackColor = true;
            this.continuedEmptyCheckBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ContinuedEmptyCheckBox_KeyDown);
            // 
            // continuedReverseCheckBox
            // 
            this.continuedReverseCheckBox.AutoSize = true;
            this.continuedReverseCheckBox.Enabled = false;
            this.continuedReverseCheckBox.Location = new System.Drawing.Point(11, 120);
            this.continuedReverseCheckBox.Name = "continuedReverseCheckBox";
            this.continuedReverseCheckBox.Size = new System.Drawing.Size(254, 17);
            this.continuedReverseCheckBox.TabIndex = 6;
            this.continuedReverseCheckBox.Text = "Reverse Order (Accounting for Exceptions)";
            this.continuedReverseCheckBox.UseVisualStyleBackColor = true;
            this.continuedReverseCheckBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ContinuedReverseCheckBox_KeyDown);
            // 
            // continuedEmptyLabel
            // 
            this.continuedEmptyLabel.AutoSize = true;
            this.continuedEmptyLabel.Location = new System.Drawing.Point(79, 97);
            this.continuedEmptyLabel.Name = "continuedEmptyLabel";
            this.continuedEmptyLabel.Size = new System.Drawing.Size(36, 13);
            this.continuedEmptyLabel.TabIndex = 4;
            this.continuedEmptyLabel.Text = "Empty";
            // 
            // continuedComponentLabel
            // 
            this.continuedComponentLabel.AutoSize = true;
            this.continuedComponentLabel.Location = new System.Drawing.Point(59, 71);
            this.continuedComponentLabel.Name = "continuedComponentLabel";
            this.continuedComponentLabel.Size = new System.Drawing.Size(56, 13);
            this.continuedComponentLabel.TabIndex = 2;
            this.continuedComponentLabel.Text = "Component";
            // 
            // continuedAssignedLabel
            // 
            this.continuedAssignedLabel.AutoSize = true;
            this.continuedAssignedLabel.Location = new System.Drawing.Point(8, 45);
            this.continuedAssignedLabel.Name = "continuedAssignedLabel";
            this.continuedAssignedLabel.Size = new System.Drawing.Size(107, 13);
            this.continuedAssignedLabel.TabIndex = 0;
            this.continuedAssignedLabel.Text = "Assigned Numbering";
            // 
            // continuedGoButton
            // 
            this.continuedGoButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.continuedGoButton.Location = new System.Drawing.Point(107, 300);
            this.continuedGoButton.Name = "continuedGoButton";
            this.continuedGoButton.Size = new System.Drawing.Size(112, 23);
            this.continuedGoButton.TabIndex = 8;
            this.continuedGoButton.Text = "Go";
            this.continuedGoButton.UseVisualStyleBackColor = true;
            this.continuedGoButton.Click += new System.EventHandler(this.ContinuedGoButton_Click);
            this.continuedGoButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ContinuedGoButton_KeyDown);
            // 
            // levelTabPage
            // 
            this.levelTabPage.Controls.Add(this.levelEmptyParentsCheckBox);
            this.levelTabPage.Controls.Add(this.levelFormatTextBox);
            this.levelTabPage.Controls.Add(this.levelEmptyTextBox);
            this.levelTabPage.Controls.Add(this.levelComponentTextBox);
            this.levelTabPage.Controls.Add(this.levelAssignedTextBox);
            this.levelTabPage.Controls.Add(this.levelFormatLabel);
            this.levelTabPage.Controls.Add(this.levelHighlightLabel);
            this.levelTabPage.Controls.Add(this.levelEmptyCheckBox);
            this.levelTabPage.Controls.Add(this.levelReverseCheckBox);
            this.levelTabPage.Controls.Add(this.levelEmptyLabel);
            this.levelTabPage.Controls.Add(this.levelComponentLabel);
            this.levelTabPage.Controls.Add(this.levelAssignedLabel);
            this.levelTabPage.Controls.Add(this.levelGoButton);
            this.levelTabPage.Location = new System.Drawing.Point(4, 22);
            this.levelTabPage.Name = "levelTabPage";
            this.levelTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.levelTabPage.Size = new System.Drawing.Size(411, 352);
            this.levelTabPage.TabIndex = 3;
            this.levelTabPage.Text = "Level";
            this.levelTabPage.UseVisualStyleBackColor = true;
            // 
            // levelEmptyParentsCheckBox
            // 
            this.levelEmptyParentsCheckBox.AutoSize = true;
            this.levelEmptyParentsCheckBox.Location = new System.Drawing.Point(11, 166);
            this.levelEmptyParentsCheckBox.Name = "levelEmptyParentsCheckBox";
            this.levelEmptyParentsCheckBox.Size = new System.Drawing.Size(343, 17);
            this.levelEmptyParentsCheckBox.TabIndex = 12;
            this.levelEmptyParentsCheckBox.Text = "Empty Both Unit Numbers and Identifying Marks In Parent Assemblies";
            this.levelEmptyParentsCheckBox.UseVisualStyleBackColor = true;
            this.levelEmptyParentsCheckBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LevelEmptyParentsCheckBox_KeyDown);
            // 
            // levelFormatTextBox
            // 
            this.levelFormatTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.levelFormatTextBox.Location = new System.Drawing.Point(121, 16);
            this.levelFormatTextBox.Name = "levelFormatTextBox";
            this.levelFormatTextBox.Size = new System.Drawing.Size(202, 20);
            this.levelFormatTextBox.TabIndex = 11;
            // 
            // levelEmptyTextBox
            // 
            this.levelEmptyTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.levelEmptyTextBox.Location = new System.Drawing.Point(121, 94);
            this.levelEmptyTextBox.Name = "levelEmptyTextBox";
            this.levelEmptyTextBox.Size = new System.Drawing.Size(202, 20);
            this.levelEmptyTextBox.TabIndex = 5;
            this.levelEmptyTextBox.TextChanged += new System.EventHandler(this.LevelEmptyTextBox_TextChanged);
            this.levelEmptyTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LevelEmptyTextBox_KeyDown);
            // 
            // levelComponentTextBox
            // 
            this.levelComponentTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.levelComponentTextBox.Location = new System.Drawing.Point(121, 68);
            this.levelComponentTextBox.Name = "levelComponentTextBox";
            this.levelComponentTextBox.Size = new System.Drawing.Size(202, 20);
            this.levelComponentTextBox.TabIndex = 3;
            this.levelComponentTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LevelComponentTextBox_KeyDown);
            // 
            // levelAssignedTextBox
            // 
            this.levelAssignedTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.levelAssignedTextBox.Location = new System.Drawing.Point(121, 42);
            this.levelAssignedTextBox.Name = "levelAssignedTextBox";
            this.levelAssignedTextBox.Size = new System.Drawing.Size(202, 20);
            this.levelAssignedTextBox.TabIndex = 1;
            this.levelAssignedTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LevelAssignedTextBox_KeyDown);
            // 
            // levelFormatLabel
            // 
            this.levelFormatLabel.AutoSize = true;
            this.levelFormatLabel.Location = new System.Drawing.Point(79, 19);
            this.levelFormatLabel.Name = "levelFormatLabel";
            this.levelFormatLabel.Size = new System.Drawing.Size(36, 13);
            this.levelFormatLabel.TabIndex = 10;
            this.levelFormatLabel.Text = "Format";
            // 
            // levelHighlightLabel
            // 
            this.levelHighlightLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.levelHighlightLabel.AutoSize = true;
            this.levelHighlightLabel.ForeColor = System.Drawing.SystemColors.WindowText;
            this.levelHighlightLabel.Location = new System.Drawing.Point(87, 328);
            this.levelHighlightLabel.Name = "levelHighlightLabel";
            this.levelHighlightLabel.Size = new System.Drawing.Size(165, 13);
            this.levelHighlightLabel.TabIndex = 9;
            this.levelHighlightLabel.Text = "Highlight Duplicates or Empty Cells";
            // 
            // levelEmptyCheckBox
            // 
            this.levelEmptyCheckBox.AutoSize = true;
            this.levelEmptyCheckBox.Location = new System.Drawing.Point(11, 143);
            this.levelEmptyCheckBox.Name = "levelEmptyCheckBox";
            this.levelEmptyCheckBox.Size = new System.Drawing.Size(134, 17);
            this.levelEmptyCheckBox.TabIndex = 7;
            this.levelEmptyCheckBox.Text = "Empty Code Numbers";
            this.levelEmptyCheckBox.UseVisualStyleBackColor = true;
            this.levelEmptyCheckBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LevelEmptyCheckBox_KeyDown);
            // 
            // levelReverseCheckBox
            // 
            this.levelReverseCheckBox.AutoSize = true;
            this.levelReverseCheckBox.Enabled = false;
            this.levelReverseCheckBox.Location = new System.Drawing.Point(11, 120);
            this.levelReverseCheckBox.Name = "levelReverseCheckBox";
            this.levelReverseCheckBox.Size = new System.Drawing.Size(254, 17);
            this.levelReverseCheckBox.TabIndex = 6;
            this.levelReverseCheckBox.Text = "Reverse Order (Accounting for Exceptions)";
            this.levelReverseCheckBox.UseVisualStyleBackColor = true;
            this.levelReverseCheckBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LevelReverseCheckBox_KeyDown);
            // 
            // levelEmptyLabel
            // 
            this.levelEmptyLabel.AutoSize = true;
            this.levelEmptyLabel.Location = new System.Drawing.Point(79, 97);
            this.levelEmptyLabel.Name = "levelEmptyLabel";
            this.levelEmptyLabel.Size = new System.Drawing.Size(36, 13);
            this.levelEmptyLabel.TabIndex = 4;
            this.levelEmptyLabel.Text = "Empty";
            // 
            // levelComponentLabel
            // 
            this.levelComponentLabel.AutoSize = true;
            this.levelComponentLabel.Location = new System.Drawing.Point(59, 71);
            this.levelComponentLabel.Name = "levelComponentLabel";
            this.levelComponentLabel.Size = new System.Drawing.Size(56, 13);
            this.levelComponentLabel.TabIndex = 2;
            this.levelComponentLabel.Text = "Component";
            // 
            // levelAssignedLabel
            // 
            this.levelAssignedLabel.AutoSize = true;
            this.levelAssignedLabel.Location = new System.Drawing.Point(8, 45);
            this.levelAssignedLabel.Name = "levelAssignedLabel";
            this.levelAssignedLabel.Size = new System.Drawing.Size(107, 13);
            this.levelAssignedLabel.TabIndex = 0;
            this.levelAssignedLabel.Text = "Assigned Numbering";
            // 
            // levelGoButton
            // 
            this.levelGoButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.levelGoButton.Location = new System.Drawing.Point(107, 300);
            this.levelGoButton.Name = "levelGoButton";
            this.levelGoButton.Size = new System.Drawing.Size(112, 23);
            this.levelGoButton.TabIndex = 8;
            this.levelGoButton.Text = "Go";
            this.levelGoButton.UseVisualStyleBackColor = true;
            this.levelGoButton.Click += new System.EventHandler(this.LevelGoButton_Click);
            this.levelGoButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LevelGoButton_KeyDown);
            // 
            // startTabPage
            // 
            this.startTabPage.Controls.Add(this.startFormatTextBox);
            this.startTabPage.Controls.Add(this.startComponentTextBox);
            this.startTabPage.Controls.Add(this.startEmptyTextBox);
            this.startTabPage.Controls.Add(this.startFormatLabel);
            this.startTabPage.Controls.Add(this.startNumberingGroupBox);
            this.startTabPage.Controls.Add(this.startCompletionGroupBox);
            this.startTabPage.Controls.Add(this.startComponentLabel);
            this.startTabPage.Controls.Add(this.startHighlightLabel);
            this.startTabPage.Controls.Add(this.startGoButton);
            this.startTabPage.Controls.Add(this.startEmptyLabel);
            this.startTabPage.Controls.Add(this.startEmptyCheckBox);
            this.startTabPage.Controls.Add(this.startEmptyMarksRadioButton);
            this.startTabPage.Controls.Add(this.startResetRadioButton);
            this.startTabPage.Location = new System.Drawing.Point(4, 22);
            this.startTabPage.Name = "startTabPage";
            this.startTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.startTabPage.Size = new System.Drawing.Size(411, 352);
            this.startTabPage.TabIndex = 1;
            this.startTabPage.Text = "Start";
            this.startTabPage.UseVisualStyleBackColor = true;
            // 
            // startFormatTextBox
            // 
            this.startFormatTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.startFormatTextBox.Location = new System.Drawing.Point(68, 12);
            this.startFormatTextBox.Name = "startFormatTextBox";
            this.startFormatTextBox.Size = new System.Drawing.Size(250, 20);
            this.startFormatTextBox.TabIndex = 20;
            // 
            // startComponentTextBox
            // 
            this.startComponentTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.startComponentTextBox.Location = new System.Drawing.Point(68, 217);
            this.startComponentTextBox.Name = "startComponentTextBox";
            this.startComponentTextBox.Size = new System.Drawing.Size(250, 20);
            this.startComponentTextBox.TabIndex = 13;
            this.startComponentTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.StartComponentTextBox_KeyDown);
            // 
            // startEmptyTextBox
            // 
            this.startEmptyTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.startEmptyTextBox.Location = new System.Drawing.Point(68, 244);
            this.startEmptyTextBox.Name = "startEmptyTextBox";
            this.startEmptyTextBox.Size = new System.Drawing.Size(250, 20);
            this.startEmptyTextBox.TabIndex = 15;
            this.startEmptyTextBox.TextChanged += new System.EventHandler(this.StartEmptyTextBox_TextChanged);
            this.startEmptyTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.StartEmptyTextBox_KeyDown);
            // 
            // startFormatLabel
            // 
            this.startFormatLabel.AutoSize = true;
            this.startFormatLabel.Location = new System.Drawing.Point(26, 15);
            this.startFormatLabel.Name = "startFormatLabel";
            this.startFormatLabel.Size = new System.Drawing.Size(36, 13);
            this.startFormatLabel.TabIndex = 19;
            this.startFormatLabel.Text = "Format";
            // 
            // startNumberingGroupBox
            // 
            this.startNumberingGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.startNumberingGroupBox.Controls.Add(this.startExceptionsNumericUpDown);
            this.startNumberingGroupBox.Controls.Add(this.startZerosTextBox);
            this.startNumberingGroupBox.Controls.Add(this.startExceptionsLabel);
            this.startNumberingGroupBox.Controls.Add(this.startZerosLabel);
            this.startNumberingGroupBox.Controls.Add(this.startDecimalCheckBox);
            this.startNumberingGroupBox.Location = new System.Drawing.Point(26, 54);
            this.startNumberingGroupBox.Name = "startNumberingGroupBox";
            this.startNumberingGroupBox.Size = new System.Drawing.Size(339, 64);
            this.startNumberingGroupBox.TabIndex = 1;
            this.startNumberingGroupBox.TabStop = false;
            // 
            // startExceptionsNumericUpDown
            // 
            this.startExceptionsNumericUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.startExceptionsNumericUpDown.BackColor = System.Drawing.Color.White;
            this.startExceptionsNumericUpDown.Location = new System.Drawing.Point(290, 38);
            this.startExceptionsNumericUpDown.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.startExceptionsNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.startExceptionsNumericUpDown.Name = "startExceptionsNumericUpDown";
            this.startExceptionsNumericUpDown.Size = new System.Drawing.Size(43, 20);
            this.startExceptionsNumericUpDown.TabIndex = 22;
            this.startExceptionsNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.startExceptionsNumericUpDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ExceptionsNumericUpDown_KeyPress);
            this.startExceptionsNumericUpDown.Leave += new System.EventHandler(this.ExceptionsNumericUpDown_Leave);
            // 
            // startZerosTextBox
            // 
            this.startZerosTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.startZerosTextBox.Location = new System.Drawing.Point(117, 13);
            this.startZerosTextBox.Name = "startZerosTextBox";
            this.startZerosTextBox.Size = new System.Drawing.Size(216, 20);
            this.startZerosTextBox.TabIndex = 3;
            this.startZerosTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.StartZerosTextBox_KeyDown);
            // 
            // startExceptionsLabel
            // 
            this.startExceptionsLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.startExceptionsLabel.AutoSize = true;
            this.startExceptionsLabel.Location = new System.Drawing.Point(232, 41);
            this.startExceptionsLabel.Name = "startExceptionsLabel";
            this.startExceptionsLabel.Size = new System.Drawing.Size(60, 13);
            this.startExceptionsLabel.TabIndex = 21;
            this.startExceptionsLabel.Text = "Exceptions";
            // 
            // startZerosLabel
            // 
            this.startZerosLabel.AutoSize = true;
            this.startZerosLabel.Location = new System.Drawing.Point(7, 16);
            this.startZerosLabel.Name = "startZerosLabel";
            this.startZerosLabel.Size = new System.Drawing.Size(104, 13);
            this.startZerosLabel.TabIndex = 2;
            this.startZerosLabel.Text = "Number of Zero\'s Needed";
            // 
            // startDecimalCheckBox
            // 
            this.startDecimalCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.startDecimalCheckBox.Enabled = false;
            this.startDecimalCheckBox.Location = new System.Drawing.Point(10, 39);
            this.startDecimalCheckBox.Name = "startDecimalCheckBox";
            this.startDecimalCheckBox.Size = new System.Drawing.Size(323, 19);
            this.startDecimalCheckBox.TabIndex = 4;
            this.startDecimalCheckBox.Text = "Show Number After Decimal (Three Part Numbers Only)";
            this.startDecimalCheckBox.UseVisualStyleBackColor = true;
            this.startDecimalCheckBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.StartDecimalCheckBox_KeyDown);
            // 
            // startCompletionGroupBox
            // 
            this.startCompletionGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.startCompletionGroupBox.Controls.Add(this.startCompletionComboBox);
            this.startCompletionGroupBox.Controls.Add(this.startCompletionLabel);
            this.startCompletionGroupBox.Controls.Add(this.startHighlightRadioButton);
            this.startCompletionGroupBox.Controls.Add(this.startSelectAllRadioButton);
            this.startCompletionGroupBox.Controls.Add(this.startColoursLabel);
            this.startCompletionGroupBox.Enabled = false;
            this.startCompletionGroupBox.Location = new System.Drawing.Point(26, 141);
            this.startCompletionGroupBox.Name = "startCompletionGroupBox";
            this.startCompletionGroupBox.Size = new System.Drawing.Size(339, 70);
            this.startCompletionGroupBox.TabIndex = 6;
            this.startCompletionGroupBox.TabStop = false;
            // 
            // startCompletionComboBox
            // 
            this.startCompletionComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.startCompletionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.startCompletionComboBox.FormattingEnabled = true;
            this.startCompletionComboBox.Location = new System.Drawing.Point(85, 37);
            this.startCompletionComboBox.Name = "startCompletionComboBox";
            this.startCompletionComboBox.Size = new System.Drawing.Size(248, 21);
            this.startCompletionComboBox.TabIndex = 11;
            this.startCompletionComboBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.StartCompletionComboBox_KeyDown);
            // 
            // startCompletionLabel
            // 
            this.startCompletionLabel.AutoSize = true;
            this.startCompletionLabel.Location = new System.Drawing.Point(8, 40);
            this.startCompletionLabel.Name = "startCompletionLabel";
            this.startCompletionLabel.Size = new System.Drawing.Size(71, 13);
            this.startCompletionLabel.TabIndex = 10;
            this.startCompletionLabel.Text = "On Completion";
            // 
            // startHighlightRadioButton
            // 
            this.startHighlightRadioButton.AutoSize = true;
            this.startHighlightRadioButton.Checked = true;
            this.startHighlightRadioButton.Location = new System.Drawing.Point(57, 14);
            this.startHighlightRadioButton.Name = "startHighlightRadioButton";
            this.startHighlightRadioButton.Size = new System.Drawing.Size(69, 17);
            this.startHighlightRadioButton.TabIndex = 8;
            this.startHighlightRadioButton.TabStop = true;
            this.startHighlightRadioButton.Text = "Highlight";
            this.startHighlightRadioButton.UseVisualStyleBackColor = true;
            this.startHighlightRadioButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.StartHighlightRadioButton_KeyDown);
            // 
            // startSelectAllRadioButton
            // 
            this.startSelectAllRadioButton.AutoSize = true;
            this.startSelectAllRadioButton.Location = new System.Drawing.Point(132, 14);
            this.startSelectAllRadioButton.Name = "startSelectAllRadioButton";
            this.startSelectAllRadioButton.Size = new System.Drawing.Size(79, 17);
            this.startSelectAllRadioButton.TabIndex = 9;
            this.startSelectAllRadioButton.Text = "Select All";
            this.startSelectAllRadioButton.UseVisualStyleBackColor = true;
            this.startSelectAllRadioButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.StartSelectAllRadioButton_KeyDown);
            // 
            // startColoursLabel
            // 
            this.startColoursLabel.AutoSize = true;
            this.startColoursLabel.Location = new System.Drawing.Point(8, 16);
            this.startColoursLabel.Name = "startColoursLabel";
            this.startColoursLabel.Size = new System.Drawing.Size(43, 13);
            this.startColoursLabel.TabIndex = 7;
            this.startColoursLabel.Text = "Colours";
            // 
            // startComponentLabel
            // 
            this.startComponentLabel.AutoSize = true;
            this.startComponentLabel.Location = new System.Drawing.Point(6, 220);
            this.startComponentLabel.Name = "startComponentLabel";
            this.startComponentLabel.Size = new System.Drawing.Size(56, 13);
            this.startComponentLabel.TabIndex = 12;
            this.startComponentLabel.Text = "Component";
            // 
            // startHighlightLabel
            // 
            this.startHighlightLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.startHighlightLabel.AutoSize = true;
            this.startHighlightLabel.ForeColor = System.Drawing.SystemColors.WindowText;
            this.startHighlightLabel.Location = new System.Drawing.Point(87, 328);
            this.startHighlightLabel.Name = "startHighlightLabel";
            this.startHighlightLabel.Size = new System.Drawing.Size(165, 13);
            this.startHighlightLabel.TabIndex = 18;
            this.startHighlightLabel.Text = "Highlight Duplicates or Empty Cells";
            // 
            // startGoButton
            // 
            this.startGoButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.startGoButton.Location = new System.Drawing.Point(107, 300);
            this.startGoButton.Name = "startGoButton";
            this.startGoButton.Size = new System.Drawing.Size(112, 23);
            this.startGoButton.TabIndex = 17;
            this.startGoButton.Text = "Go";
            this.startGoButton.UseVisualStyleBackColor = true;
            this.startGoButton.Click += new System.EventHandler(this.StartGoButton_Click);
            // 
            // startEmptyLabel
            // 
            this.startEmptyLabel.AutoSize = true;
            this.startEmptyLabel.Location = new System.Drawing.Point(26, 247);
            this.startEmptyLabel.Name = "startEmptyLabel";
            this.startEmptyLabel.Size = new System.Drawing.Size(36, 13);
            this.startEmptyLabel.TabIndex = 14;
            this.startEmptyLabel.Text = "Empty";
            // 
            // startEmptyCheckBox
            // 
            this.startEmptyCheckBox.AutoSize = true;
            this.startEmptyCheckBox.Location = new System.Drawing.Point(10, 274);
            this.startEmptyCheckBox.Name = "startEmptyCheckBox";
            this.startEmptyCheckBox.Size = new System.Drawing.Size(138, 17);
            this.startEmptyCheckBox.TabIndex = 16;
            this.startEmptyCheckBox.Text = "Empty Identifying Marks";
            this.startEmptyCheckBox.UseVisualStyleBackColor = true;
            this.startEmptyCheckBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.StartEmptyCheckBox_KeyDown);
            // 
            // startEmptyMarksRadioButton
            // 
            this.startEmptyMarksRadioButton.AutoSize = true;
            this.startEmptyMarksRadioButton.Location = new System.Drawing.Point(10, 124);
            this.startEmptyMarksRadioButton.Name = "startEmptyMarksRadioButton";
            this.startEmptyMarksRadioButton.Size = new System.Drawing.Size(139, 17);
            this.startEmptyMarksRadioButton.TabIndex = 5;
            this.startEmptyMarksRadioButton.Text = "Empty Identifying Marks";
            this.startEmptyMarksRadioButton.UseVisualStyleBackColor = true;
            this.startEmptyMarksRadioButton.CheckedChanged += new System.EventHandler(this.StartEmptyMarksRadioButton_CheckedChanged);
            this.startEmptyMarksRadioButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.StartEmptyMarksRadioButton_KeyDown);
            // 
            // startResetRadioButton
            // 
            this.startResetRadioButton.AutoSize = true;
            this.startResetRadioButton.Checked = true;
            this.startResetRadioButton.Location = new System.Drawing.Point(10, 38);
            this.startResetRadioButton.Name = "startResetRadioButton";
            this.startResetRadioButton.Size = new System.Drawing.Size(128, 17);
            this.startResetRadioButton.TabIndex = 0;
            this.startResetRadioButton.TabStop = true;
            this.startResetRadioButton.Text = "Reset Renumbering Struct";
            this.startResetRadioButton.UseVisualStyleBackColor = true;
            this.startResetRadioButton.CheckedChanged += new System.EventHandler(this.StartResetRadioButton_CheckedChanged);
            this.startResetRadioButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.StartResetRadioButton_KeyDown);
            // 
            // groupTabPage
            // 
            this.groupTabPage.Controls.Add(this.groupExceptionsNumericUpDown);
            this.groupTabPage.Controls.Add(this.groupExceptionsLabel);
            this.groupTabPage.Controls.Add(this.groupFormatTextBox);
            this.groupTabPage.Controls.Add(this.groupEmptyTextBox);
            this.groupTabPage.Controls.Add(this.groupComponentTextBox);
            this.groupTabPage.Controls.Add(this.groupAssignedTextBox);
            this.groupTabPage.Controls.Add(this.groupFormatLabel);
            this.groupTabPage.Controls.Add(this.groupHighlightLabel);
            this.groupTabPage.Controls.Add(this.groupEmptyCheckBox);
            this.groupTabPage.Controls.Add(this.groupReverseCheckBox);
            this.groupTabPage.Controls.Add(this.groupEmptyLabel);
            this.groupTabPage.Controls.Add(this.groupComponentLabel);
            this.groupTabPage.Controls.Add(this.groupAssignedLabel);
            this.groupTabPage.Controls.Add(this.groupGoButton);
            this.groupTabPage.Location = new System.Drawing.Point(4, 22);
            this.groupTabPage.Name = "groupTabPage";
            this.groupTabPage.Size = new System.Drawing.Size(411, 352);
            this.groupTabPage.TabIndex = 7;
            this.groupTabPage.Text = "Group";
            this.groupTabPage.UseVisualStyleBackColor = true;
            // 
            // groupExceptionsNumericUpDown
            // 
            this.groupExceptionsNumericUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupExceptionsNumericUpDown.Location = new System.Drawing.Point(356, 47);
            this.groupExceptionsNumericUpDown.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.groupExceptionsNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.groupExceptionsNumericUpDown.Name = "groupExceptionsNumericUpDown";
            this.groupExceptionsNumericUpDown.Size = new System.Drawing.Size(47, 20);
            this.groupExceptionsNumericUpDown.TabIndex = 26;
            this.groupExceptionsNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.groupExceptionsNumericUpDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ExceptionsNumericUpDown_KeyPress);
            this.groupExceptionsNumericUpDown.Leave += new System.EventHandler(this.ExceptionsNumericUpDown_Leave);
            // 
            // groupExceptionsLabel
            // 
            this.groupExceptionsLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupExceptionsLabel.AutoSize = true;
            this.groupExceptionsLabel.Location = new System.Drawing.Point(290, 50);
            this.groupExceptionsLabel.Name = "groupExceptionsLabel";
            this.groupExceptionsLabel.Size = new System.Drawing.Size(60, 13);
            this.groupExceptionsLabel.TabIndex = 24;
            this.groupExceptionsLabel.Text = "Exceptions";
            // 
            // groupFormatTextBox
            // 
            this.groupFormatTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupFormatTextBox.Location = new System.Drawing.Point(125, 21);
            this.groupFormatTextBox.Name = "groupFormatTextBox";
            this.groupFormatTextBox.Size = new System.Drawing.Size(278, 20);
            this.groupFormatTextBox.TabIndex = 23;
            // 
            // groupEmptyTextBox
            // 
            this.groupEmptyTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupEmptyTextBox.Location = new System.Drawing.Point(125, 99);
            this.groupEmptyTextBox.Name = "groupEmptyTextBox";
            this.groupEmptyTextBox.Size = new System.Drawing.Size(278, 20);
            this.groupEmptyTextBox.TabIndex = 17;
            this.groupEmptyTextBox.TextChanged += new System.EventHandler(this.GroupEmptyTextBox_TextChanged);
            // 
            // groupComponentTextBox
            // 
            this.groupComponentTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupComponentTextBox.Location = new System.Drawing.Point(125, 73);
            this.groupComponentTextBox.Name = "groupComponentTextBox";
            this.groupComponentTextBox.Size = new System.Drawing.Size(278, 20);
            this.groupComponentTextBox.TabIndex = 15;
            // 
            // groupAssignedTextBox
            // 
            this.groupAssignedTextBox.Location = new System.Drawing.Point(125, 47);
            this.groupAssignedTextBox.Name = "groupAssignedTextBox";
            this.groupAssignedTextBox.Size = new System.Drawing.Size(144, 20);
            this.groupAssignedTextBox.TabIndex = 13;
            // 
            // groupFormatLabel
            // 
            this.groupFormatLabel.AutoSize = true;
            this.groupFormatLabel.Location = new System.Drawing.Point(83, 24);
            this.groupFormatLabel.Name = "groupFormatLabel";
            this.groupFormatLabel.Size = new System.Drawing.Size(36, 13);
            this.groupFormatLabel.TabIndex = 22;
            this.groupFormatLabel.Text = "Format";
            // 
            // groupHighlightLabel
            // 
            this.groupHighlightLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.groupHighlightLabel.AutoSize = true;
            this.groupHighlightLabel.ForeColor = System.Drawing.SystemColors.WindowText;
            this.groupHighlightLabel.Location = new System.Drawing.Point(126, 332);
            this.groupHighlightLabel.Name = "groupHighlightLabel";
            this.groupHighlightLabel.Size = new System.Drawing.Size(165, 13);
            this.groupHighlightLabel.TabIndex = 21;
            this.groupHighlightLabel.Text = "Highlight Duplicates or Empty Cells";
            // 
            // groupEmptyCheckBox
            // 
            this.groupEmptyCheckBox.AutoSize = true;
            this.groupEmptyCheckBox.Location = new System.Drawing.Point(15, 148);
            this.groupEmptyCheckBox.Name = "groupEmptyCheckBox";
            this.groupEmptyCheckBox.Size = new System.Drawing.Size(146, 17);
            this.groupEmptyCheckBox.TabIndex = 19;
            this.groupEmptyCheckBox.Text = "Empty Group Numbers";
            this.groupEmptyCheckBox.UseVisualStyleBackColor = true;
            // 
            // groupReverseCheckBox
            // 
            this.groupReverseCheckBox.AutoSize = true;
            this.groupReverseCheckBox.Enabled = false;
            this.groupReverseCheckBox.Location = new System.Drawing.Point(15, 125);
            this.groupReverseCheckBox.Name = "groupReverseCheckBox";
            this.groupReverseCheckBox.Size = new System.Drawing.Size(254, 17);
            this.groupReverseCheckBox.TabIndex = 18;
            this.groupReverseCheckBox.Text = "Reverse Order (Accounting for Exceptions)";
            this.groupReverseCheckBox.UseVisualStyleBackColor = true;
            this.groupReverseCheckBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GroupReverseCheckBox_KeyDown);
            // 
            // groupEmptyLabel
            // 
            this.groupEmptyLabel.AutoSize = true;
            this.groupEmptyLabel.Location = new System.Drawing.Point(83, 102);
            this.groupEmptyLabel.Name = "groupEmptyLabel";
            this.groupEmptyLabel.Size = new System.Drawing.Size(36, 13);
            this.groupEmptyLabel.TabIndex = 16;
            this.groupEmptyLabel.Text = "Empty";
            // 
            // groupComponentLabel
            // 
            this.groupComponentLabel.AutoSize = true;
            this.groupComponentLabel.Location = new System.Drawing.Point(63, 76);
            this.groupComponentLabel.Name = "groupComponentLabel";
            this.groupComponentLabel.Size = new System.Drawing.Size(56, 13);
            this.groupComponentLabel.TabIndex = 14;
            this.groupComponentLabel.Text = "Component";
            // 
            // groupAssignedLabel
            // 
            this.groupAssignedLabel.AutoSize = true;
            this.groupAssignedLabel.Location = new System.Drawing.Point(12, 50);
            this.groupAssignedLabel.Name = "groupAssignedLabel";
            this.groupAssignedLabel.Size = new System.Drawing.Size(107, 13);
            this.groupAssignedLabel.TabIndex = 12;
            this.groupAssignedLabel.Text = "Assigned Numbering";
            // 
            // groupGoButton
            // 
            this.groupGoButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.groupGoButton.Location = new System.Drawing.Point(146, 304);
            this.groupGoButton.Name = "groupGoButton";
            this.groupGoButton.Size = new System.Drawing.Size(112, 23);
            this.groupGoButton.TabIndex = 20;
            this.groupGoButton.Text = "Go";
            this.groupGoButton.UseVisualStyleBackColor = true;
            this.groupGoButton.Click += new System.EventHandler(this.GroupGoButton_Click);
            // 
            // dimensionTabPage
            // 
            this.dimensionTabPage.Controls.Add(this.dimensionExceptionsNumericUpDown);
            this.dimensionTabPage.Controls.Add(this.dimensionExceptionsLabel);
            this.dimensionTabPage.Controls.Add(this.dimensionHighlightLabel);
            this.dimensionTabPage.Controls.Add(this.dimensionGoButton);
            this.dimensionTabPage.Controls.Add(this.dimensionFormatTextBox);
            this.dimensionTabPage.Controls.Add(this.dimensionEmptyTextBox);
            this.dimensionTabPage.Controls.Add(this.dimensionComponentTextBox);
            this.dimensionTabPage.Controls.Add(this.dimensionAssignedTextBox);
            this.dimensionTabPage.Controls.Add(this.dimensionFormatLabel);
            this.dimensionTabPage.Controls.Add(this.dimensionEmptyMarksCheckBox);
            this.dimensionTabPage.Controls.Add(this.dimensionReverseCheckBox);
            this.dimensionTabPage.Controls.Add(this.dimensionEmptyLabel);
            this.dimensionTabPage.Controls.Add(this.dimensionComponentLabel);
            this.dimensionTabPage.Controls.Add(this.dimensionAssignedLabel);
            this.dimensionTabPage.Location = new System.Drawing.Point(4, 22);
            this.dimensionTabPage.Name = "dimensionTabPage";
            this.dimensionTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.dimensionTabPage.Size = new System.Drawing.Size(411, 352);
            this.dimensionTabPage.TabIndex = 6;
            this.dimensionTabPage.Text = "Dimension";
            this.dimensionTabPage.UseVisualStyleBackColor = true;
            // 
            // dimensionExceptionsNumericUpDown
            // 
            this.dimensionExceptionsNumericUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dimensionExceptionsNumericUpDown.Location = new System.Drawing.Point(356, 47);
            this.dimensionExceptionsNumericUpDown.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.dimensionExceptionsNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.dimensionExceptionsNumericUpDown.Name = "dimensionExceptionsNumericUpDown";
            this.dimensionExceptionsNumericUpDown.Size = new System.Drawing.Size(47, 20);
            this.dimensionExceptionsNumericUpDown.TabIndex = 25;
            this.dimensionExceptionsNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.dimensionExceptionsNumericUpDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ExceptionsNumericUpDown_KeyPress);
            this.dimensionExceptionsNumericUpDown.Leave += new System.EventHandler(this.ExceptionsNumericUpDown_Leave);
            // 
            // dimensionExceptionsLabel
            // 
            this.dimensionExceptionsLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dimensionExceptionsLabel.AutoSize = true;
            this.dimensionExceptionsLabel.Location = new System.Drawing.Point(290, 50);
            this.dimensionExceptionsLabel.Name = "dimensionExceptionsLabel";
            this.dimensionExceptionsLabel.Size = new System.Drawing.Size(60, 13);
            this.dimensionExceptionsLabel.TabIndex = 24;
            this.dimensionExceptionsLabel.Text = "Exceptions";
            // 
            // dimensionHighlightLabel
            // 
            this.dimensionHighlightLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.dimensionHighlightLabel.AutoSize = true;
            this.dimensionHighlightLabel.ForeColor = System.Drawing.SystemColors.WindowText;
            this.dimensionHighlightLabel.Location = new System.Drawing.Point(127, 328);
            this.dimensionHighlightLabel.Name = "dimensionHighlightLabel";
            this.dimensionHighlightLabel.Size = new System.Drawing.Size(165, 13);
            this.dimensionHighlightLabel.TabIndex = 23;
            this.dimensionHighlightLabel.Text = "Highlight Duplicates or Empty Cells";
            // 
            // dimensionGoButton
            // 
            this.dimensionGoButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.dimensionGoButton.Location = new System.Drawing.Point(147, 300);
            this.dimensionGoButton.Name = "dimensionGoButton";
            this.dimensionGoButton.Size = new System.Drawing.Size(112, 23);
            this.dimensionGoButton.TabIndex = 22;
            this.dimensionGoButton.Text = "Go";
            this.dimensionGoButton.UseVisualStyleBackColor = true;
            this.dimensionGoButton.Click += new System.EventHandler(this.DimensionGoButton_Click);
            // 
            // dimensionFormatTextBox
            // 
            this.dimensionFormatTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dimensionFormatTextBox.Location = new System.Drawing.Point(125, 21);
            this.dimensionFormatTextBox.Name = "dimensionFormatTextBox";
            this.dimensionFormatTextBox.Size = new System.Drawing.Size(278, 20);
            this.dimensionFormatTextBox.TabIndex = 21;
            // 
            // dimensionEmptyTextBox
            // 
            this.dimensionEmptyTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dimensionEmptyTextBox.Location = new System.Drawing.Point(125, 99);
            this.dimensionEmptyTextBox.Name = "dimensionEmptyTextBox";
            this.dimensionEmptyTextBox.Size = new System.Drawing.Size(278, 20);
            this.dimensionEmptyTextBox.TabIndex = 17;
            this.dimensionEmptyTextBox.TextChanged += new System.EventHandler(this.DimensionEmptyTextBox_TextChanged);
            this.dimensionEmptyTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DimensionEmptyTextBox_KeyDown);
            // 
            // dimensionComponentTextBox
            // 
            this.dimensionComponentTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dimensionComponentTextBox.Location = new System.Drawing.Point(125, 73);
            this.dimensionComponentTextBox.Name = "dimensionComponentTextBox";
            this.dimensionComponentTextBox.Size = new System.Drawing.Size(278, 20);
            this.dimensionComponentTextBox.TabIndex = 15;
            this.dimensionComponentTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DimensionComponentTextBox_KeyDown);
            // 
            // dimensionAssignedTextBox
            // 
            this.dimensionAssignedTextBox.Location = new System.Drawing.Point(125, 47);
            this.dimensionAssignedTextBox.Name = "dimensionAssignedTextBox";
            this.dimensionAssignedTextBox.Size = new System.Drawing.Size(144, 20);
            this.dimensionAssignedTextBox.TabIndex = 13;
            this.dimensionAssignedTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DimensionAssignedTextBox_KeyDown);
            // 
            // dimensionFormatLabel
            // 
            this.dimensionFormatLabel.AutoSize = true;
            this.dimensionFormatLabel.Location = new System.Drawing.Point(83, 24);
            this.dimensionFormatLabel.Name = "dimensionFormatLabel";
            this.dimensionFormatLabel.Size = new System.Drawing.Size(36, 13);
            this.dimensionFormatLabel.TabIndex = 20;
            this.dimensionFormatLabel.Text = "Format";
            // 
            // dimensionEmptyMarksCheckBox
            // 
            this.dimensionEmptyMarksCheckBox.AutoSize = true;
            this.dimensionEmptyMarksCheckBox.Location = new System.Drawing.Point(15, 148);
            this.dimensionEmptyMarksCheckBox.Name = "dimensionEmptyMarksCheckBox";
            this.dimensionEmptyMarksCheckBox.Size = new System.Drawing.Size(138, 17);
            this.dimensionEmptyMarksCheckBox.TabIndex = 19;
            this.dimensionEmptyMarksCheckBox.Text = "Empty Identifying Marks";
            this.dimensionEmptyMarksCheckBox.UseVisualStyleBackColor = true;
            this.dimensionEmptyMarksCheckBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DimensionEmptyMarksCheckBox_KeyDown);
            // 
            // dimensionReverseCheckBox
            // 
            this.dimensionReverseCheckBox.AutoSize = true;
            this.dimensionReverseCheckBox.Enabled = false;
            this.dimensionReverseCheckBox.Location = new System.Drawing.Point(15, 125);
            this.dimensionReverseCheckBox.Name = "dimensionReverseCheckBox";
            this.dimensionReverseCheckBox.Size = new System.Drawing.Size(254, 17);
            this.dimensionReverseCheckBox.TabIndex = 18;
            this.dimensionReverseCheckBox.Text = "Reverse Order (Accounting for Exceptions)";
            this.dimensionReverseCheckBox.UseVisualStyleBackColor = true;
            this.dimensionReverseCheckBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DimensionReverseCheckBox_KeyDown);
            // 
            // dimensionEmptyLabel
            // 
            this.dimensionEmptyLabel.AutoSize = true;
            this.dimensionEmptyLabel.Location = new System.Drawing.Point(83, 102);
            this.dimensionEmptyLabel.Name = "dimensionEmptyLabel";
            this.dimensionEmptyLabel.Size = new System.Drawing.Size(36, 13);
            this.dimensionEmptyLabel.TabIndex = 16;
            this.dimensionEmptyLabel.Text = "Empty";
            // 
            // dimensionComponentLabel
            // 
            this.dimensionComponentLabel.AutoSize = true;
            this.dimensionComponentLabel.Location = new System.Drawing.Point(63, 76);
            this.dimensionComponentLabel.Name = "dimensionComponentLabel";
            this.dimensionComponentLabel.Size = new System.Drawing.Size(56, 13);
            this.dimensionComponentLabel.TabIndex = 14;
            this.dimensionComponentLabel.Text = "Component";
            // 
            // dimensionAssignedLabel
            // 
            this.dimensionAssignedLabel.AutoSize = true;
            this.dimensionAssignedLabel.Location = new System.Drawing.Point(12, 50);
            this.dimensionAssignedLabel.Name = "dimensionAssignedLabel";
            this.dimensionAssignedLabel.Size = new System.Drawing.Size(107, 13);
            this.dimensionAssignedLabel.TabIndex = 12;
            this.dimensionAssignedLabel.Text = "Assigned Numbering";
            // 
            // subTabPage
            // 
            this.subTabPage.Controls.Add(this.subExceptionsNumericUpDown);
            this.subTabPage.Controls.Add(this.subExceptionsLabel);
            this.subTabPage.Controls.Add(this.subFormatTextBox);
            this.subTabPage.Controls.Add(this.subEmptyTextBox);
            this.subTabPage.Controls.Add(this.subComponentTextBox);
            this.subTabPage.Controls.Add(this.subAssignedTextBox);
            this.subTabPage.Controls.Add(this.subFormatLabel);
            this.subTabPage.Controls.Add(this.subHighlightLabel);
            this.subTabPage.Controls.Add(this.subEmptyCheckBox);
            this.subTabPage.Controls.Add(this.subReverseCheckBox);
            this.subTabPage.Controls.Add(this.subEmptyLabel);
            this.subTabPage.Controls.Add(this.subComponentLabel);
            this.subTabPage.Controls.Add(this.subAssignedLabel);
            this.subTabPage.Controls.Add(this.subGoButton);
            this.subTabPage.Location = new System.Drawing.Point(4, 22);
            this.subTabPage.Name = "subTabPage";
            this.subTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.subTabPage.Size = new System.Drawing.Size(411, 352);
            this.subTabPage.TabIndex = 0;
            this.subTabPage.Text = "Sub";
            this.subTabPage.UseVisualStyleBackColor = true;
            // 
            // subExceptionsNumericUpDown
            // 
            this.subExceptionsNumericUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.subExceptionsNumericUpDown.BackColor = System.Drawing.Color.White;
            this.subExceptionsNumericUpDown.Location = new System.Drawing.Point(356, 47);
            this.subExceptionsNumericUpDown.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.subExceptionsNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.subExceptionsNumericUpDown.Name = "subExceptionsNumericUpDown";
            this.subExceptionsNumericUpDown.Size = new System.Drawing.Size(47, 20);
            this.subExceptionsNumericUpDown.TabIndex = 13;
            this.subExceptionsNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.subExceptionsNumericUpDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ExceptionsNumericUpDown_KeyPress);
            this.subExceptionsNumericUpDown.Leave += new System.EventHandler(this.ExceptionsNumericUpDown_Leave);
            // 
            // subExceptionsLabel
            // 
            this.subExceptionsLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.subExceptionsLabel.AutoSize = true;
            this.subExceptionsLabel.Location = new System.Drawing.Point(290, 50);
            this.subExceptionsLabel.Name = "subExceptionsLabel";
            this.subExceptionsLabel.Size = new System.Drawing.Size(60, 13);
            this.subExceptionsLabel.TabIndex = 12;
            this.subExceptionsLabel.Text = "Exceptions";
            // 
            // subFormatTextBox
            // 
            this.subFormatTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.subFormatTextBox.Location = new System.Drawing.Point(125, 21);
            this.subFormatTextBox.Name = "subFormatTextBox";
            this.subFormatTextBox.Size = new System.Drawing.Size(278, 20);
            this.subFormatTextBox.TabIndex = 11;
            // 
            // subEmptyTextBox
            // 
            this.subEmptyTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.subEmptyTextBox.Location = new System.Drawing.Point(125, 99);
            this.subEmptyTextBox.Name = "subEmptyTextBox";
            this.subEmptyTextBox.Size = new System.Drawing.Size(278, 20);
            this.subEmptyTextBox.TabIndex = 5;
            this.subEmptyTextBox.TextChanged += new System.EventHandler(this.SubEmptyTextBox_TextChanged);
            this.subEmptyTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SubEmptyTextBox_KeyDown);
            // 
            // subComponentTextBox
            // 
            this.subComponentTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.subComponentTextBox.Location = new System.Drawing.Point(125, 73);
            this.subComponentTextBox.Name = "subComponentTextBox";
            this.subComponentTextBox.Size = new System.Drawing.Size(278, 20);
            this.subComponentTextBox.TabIndex = 3;
            this.subComponentTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SubComponentTextBox_KeyDown);
            // 
            // subAssignedTextBox
            // 
            this.subAssignedTextBox.Location = new System.Drawing.Point(125, 47);
            this.subAssignedTextBox.Name = "subAssignedTextBox";
            this.subAssignedTextBox.Size = new System.Drawing.Size(144, 20);
            this.subAssignedTextBox.TabIndex = 1;
            this.subAssignedTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SubAssignedTextBox_KeyDown);
            // 
            // subFormatLabel
            // 
            this.subFormatLabel.AutoSize = true;
            this.subFormatLabel.Location = new System.Drawing.Point(83, 24);
            this.subFormatLabel.Name = "subFormatLabel";
            this.subFormatLabel.Size = new System.Drawing.Size(36, 13);
            this.subFormatLabel.TabIndex = 10;
            this.subFormatLabel.Text = "Format";
            // 
            // subHighlightLabel
            // 
            this.subHighlightLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.subHighlightLabel.AutoSize = true;
            this.subHighlightLabel.ForeColor = System.Drawing.SystemColors.WindowText;
            this.subHighlightLabel.Location = new System.Drawing.Point(127, 328);
            this.subHighlightLabel.Name = "subHighlightLabel";
            this.subHighlightLabel.Size = new System.Drawing.Size(165, 13);
            this.subHighlightLabel.TabIndex = 9;
            this.subHighlightLabel.Text = "Highlight Duplicates or Empty Cells";
            // 
            // subEmptyCheckBox
            // 
            this.subEmptyCheckBox.AutoSize = true;
            this.subEmptyCheckBox.Location = new System.Drawing.Point(15, 148);
            this.subEmptyCheckBox.Name = "subEmptyCheckBox";
            this.subEmptyCheckBox.Size = new System.Drawing.Size(140, 17);
            this.subEmptyCheckBox.TabIndex = 7;
            this.subEmptyCheckBox.Text = "Empty Sub Numbers";
            this.subEmptyCheckBox.UseVisualStyleBackColor = true;
            this.subEmptyCheckBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SubEmptyCheckBox_KeyDown);
            // 
            // subReverseCheckBox
            // 
            this.subReverseCheckBox.AutoSize = true;
            this.subReverseCheckBox.Enabled = false;
            this.subReverseCheckBox.Location = new System.Drawing.Point(15, 125);
            this.subReverseCheckBox.Name = "subReverseCheckBox";
            this.subReverseCheckBox.Size = new System.Drawing.Size(254, 17);
            this.subReverseCheckBox.TabIndex = 6;
            this.subReverseCheckBox.Text = "Reverse Order (Accounting for Exceptions)";
            this.subReverseCheckBox.UseVisualStyleBackColor = true;
            this.subReverseCheckBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SubReverseCheckBox_KeyDown);
            // 
            // subEmptyLabel
            // 
            this.subEmptyLabel.AutoSize = true;
            this.subEmptyLabel.Location = new System.Drawing.Point(83, 102);
            this.subEmptyLabel.Name = "subEmptyLabel";
            this.subEmptyLabel.Size = new System.Drawing.Size(36, 13);
            this.subEmptyLabel.TabIndex = 4;
            this.subEmptyLabel.Text = "Empty";
            // 
            // subComponentLabel
            // 
            this.subComponentLabel.AutoSize = true;
            this.subComponentLabel.Location = new System.Drawing.Point(63, 76);
            this.subComponentLabel.Name = "subComponentLabel";
            this.subComponentLabel.Size = new System.Drawing.Size(56, 13);
            this.subComponentLabel.TabIndex = 2;
            this.subComponentLabel.Text = "Component";
            // 
            // subAssignedLabel
            // 
            this.subAssignedLabel.AutoSize = true;
            this.subAssignedLabel.Location = new System.Drawing.Point(12, 50);
            this.subAssignedLabel.Name = "subAssignedLabel";
            this.subAssignedLabel.Size = new System.Drawing.Size(107, 13);
            this.subAssignedLabel.TabIndex = 0;
            this.subAssignedLabel.Text = "Assigned Numbering";
            // 
            // subGoButton
            // 
            this.subGoButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.subGoButton.Location = new System.Drawing.Point(147, 300);
            this.subGoButton.Name = "subGoButton";
            this.subGoButton.Size = new System.Drawing.Size(112, 23);
            this.subGoButton.TabIndex = 8;
            this.subGoButton.Text = "Go";
            this.subGoButton.UseVisualStyleBackColor = true;
            this.subGoButton.Click += new System.EventHandler(this.SubGoButton_Click);
            // 
            // mainTabControl
            // 
            this.mainTabControl.Controls.Add(this.subTabPage);
            this.mainTabControl.Controls.Add(this.dimensionTabPage);
            this.mainTabControl.Controls.Add(this.groupTabPage);
            this.mainTabControl.Controls.Add(this.startTabPage);
            this.mainTabControl.Controls.Add(this.levelTabPage);
            this.mainTabControl.Controls.Add(this.continuedTabPage);
            this.mainTabControl.Controls.Add(this.basicTabPage);
            this.mainTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainTabControl.Location = new System.Drawing.Point(0, 43);
            this.mainTabControl.Name = "mainTabControl";
            this.mainTabControl.SelectedIndex = 0;
            this.mainTabControl.Size = new System.Drawing.Size(419, 378);
            this.mainTabControl.TabIndex = 0;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(419, 421);
            this.Controls.Add(this.mainTabControl);
            this.Controls.Add(this.toolStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(435, 460);
            this.Name = "MainForm";
            this.Text = "Renumbering";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.basicTabPage.ResumeLayout(false);
            this.basicTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.basicExceptionsNumericUpDown)).EndInit();
            this.continuedTabPage.ResumeLayout(false);
            this.continuedTabPage.PerformLayout();
            this.levelTabPage.ResumeLayout(false);
            this.levelTabPage.PerformLayout();
            this.startTabPage.ResumeLayout(false);
            this.startTabPage.PerformLayout();
            this.startNumberingGroupBox.ResumeLayout(false);
            this.startNumberingGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.startExceptionsNumericUpDown)).EndInit();
            this.startCompletionGroupBox.ResumeLayout(false);
            this.startCompletionGroupBox.PerformLayout();
            this.groupTabPage.ResumeLayout(false);
            this.groupTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupExceptionsNumericUpDown)).EndInit();
            this.dimensionTabPage.ResumeLayout(false);
            this.dimensionTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dimensionExceptionsNumericUpDown)).EndInit();
            this.subTabPage.ResumeLayout(false);
            this.subTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.subExceptionsNumericUpDown)).EndInit();
            this.mainTabControl.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
