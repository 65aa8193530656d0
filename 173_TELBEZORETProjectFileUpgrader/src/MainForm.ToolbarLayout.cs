/*
 * Builds the main window's toolbar, two file-processing tabs and status strip, and wires their
 * events.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace TELBEZO.RET.ProjectFileUpgrader
{
    internal partial class MainForm : Form
    {
        /// <summary>
        /// Layout stays suspended until every property is set, so each container lays out once.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MainForm));
            this.mainToolStrip = new ToolStrip();
            this.mainDropDownButton = new ToolStripDropDownButton();
            this.menuItem1 = new ToolStripMenuItem();
            this.menuItem2 = new ToolStripMenuItem();
            this.menuItem3 = new ToolStripMenuItem();
            this.menuItem4 = new ToolStripMenuItem();
            this.menuItem5 = new ToolStripMenuItem();
            this.menuSeparator1 = new ToolStripSeparator();
            this.menuItem6 = new ToolStripMenuItem();
            this.menuItem7 = new ToolStripMenuItem();
            this.menuItem8 = new ToolStripMenuItem();
            this.menuSeparator2 = new ToolStripSeparator();
            this.menuItem9 = new ToolStripMenuItem();
            this.menuSeparator3 = new ToolStripSeparator();
            this.menuItem10 = new ToolStripMenuItem();
            this.menuItem11 = new ToolStripMenuItem();
            this.menuItem12 = new ToolStripMenuItem();
            this.menuItem13 = new ToolStripMenuItem();
            this.menuItem14 = new ToolStripMenuItem();
            this.menuItem15 = new ToolStripMenuItem();
            this.menuItem16 = new ToolStripMenuItem();
            this.menuSeparator4 = new ToolStripSeparator();
            this.menuItem17 = new ToolStripMenuItem();
            this.toolButton1 = new ToolStripButton();
            this.toolButton2 = new ToolStripButton();
            this.toolButton3 = new ToolStripButton();
            this.toolButton4 = new ToolStripButton();
            this.toolSeparator1 = new ToolStripSeparator();
            this.toolButton5 = new ToolStripButton();
            this.toolButton6 = new ToolStripButton();
            this.toolButton7 = new ToolStripButton();
            this.toolSeparator2 = new ToolStripSeparator();
            this.toolButton8 = new ToolStripButton();
            this.toolSeparator3 = new ToolStripSeparator();
            this.toolButton9 = new ToolStripButton();
            this.toolButton10 = new ToolStripButton();
            this.toolButton11 = new ToolStripButton();
            this.toolButton12 = new ToolStripButton();
            this.statusStrip = new StatusStrip();
            this.progressBar = new ToolStripProgressBar();
            this.statusSplitButton = new ToolStripSplitButton();
            this.statusLabel = new ToolStripStatusLabel();
            this.projectFilesGroupBox = new GroupBox();
            this.projectFilterPanel = new Panel();
            this.projectSelectToolStrip = new ToolStrip();
            this.projectDropDownButton1 = new ToolStripDropDownButton();
            this.projectDropDown1FirstItem = new ToolStripMenuItem();
            this.projectDropDown1SecondItem = new ToolStripMenuItem();
            this.projectDropDownButton2 = new ToolStripDropDownButton();
            this.projectDropDown2FirstItem = new ToolStripMenuItem();
            this.projectDropDown2SecondItem = new ToolStripMenuItem();
            this.projectImageButton = new Button();
            this.projectBrowseButton = new Button();
            this.projectFolderCheckBox = new CheckBox();
            this.projectFolderLabel = new Label();
            this.projectFolderTextBox = new TextBox();
            this.projectFilesDataGridView = new DataGridView();
            this.projectOutputOption1RadioButton = new RadioButton();
            this.projectOutputOption2RadioButton = new RadioButton();
            this.projectOption5CheckBox = new CheckBox();
            this.projectOutputFolderTextBox = new TextBox();
            this.projectOutputBrowseButton = new Button();
            this.projectOption1CheckBox = new CheckBox();
            this.projectOption2CheckBox = new CheckBox();
            this.projectOption3CheckBox = new CheckBox();
            this.projectCancelButton = new Button();
            this.projectRunButton = new Button();
            this.projectOutputPanel = new Panel();
            this.projectOption4CheckBox = new CheckBox();
            this.toolTip = new ToolTip(this.components);
            this.familyActionButton = new Button();
            this.familyImageButton = new Button();
            this.tabControl = new TabControl();
            this.projectsTabPage = new TabPage();
            this.projectOptionalTextBox = new TextBox();
            this.projectOptionalCheckBox = new CheckBox();
            this.projectModeComboBox = new ComboBox();
            this.projectValue4TextBox = new TextBox();
            this.projectValue3TextBox = new TextBox();
            this.projectModeLabel = new Label();
            this.projectValue4Label = new Label();
            this.projectValue3Label = new Label();
            this.projectValue2TextBox = new TextBox();
            this.projectValue2Label = new Label();
            this.projectValue1TextBox = new TextBox();
            this.projectValue1Label = new Label();
            this.projectOption6CheckBox = new CheckBox();
            this.familiesTabPage = new TabPage();
            this.familyOptionalTextBox = new TextBox();
            this.familyOptionalCheckBox = new CheckBox();
            this.familyValue4TextBox = new TextBox();
            this.familyValue3TextBox = new TextBox();
            this.familyValue4Label = new Label();
            this.familyValue3Label = new Label();
            this.familyValue2TextBox = new TextBox();
            this.familyValue2Label = new Label();
            this.familyValue1TextBox = new TextBox();
            this.familyValue1Label = new Label();
            this.familyCancelButton = new Button();
            this.familyRunButton = new Button();
            this.familyOutputOption2RadioButton = new RadioButton();
            this.familyOutputPanel = new Panel();
            this.familyOption2CheckBox = new CheckBox();
            this.familyOutputFolderTextBox = new TextBox();
            this.familyOutputBrowseButton = new Button();
            this.familyOutputOption1RadioButton = new RadioButton();
            this.familyFilesGroupBox = new GroupBox();
            this.familyFilterPanel = new Panel();
            this.familySelectToolStrip = new ToolStrip();
            this.familyDropDownButton1 = new ToolStripDropDownButton();
            this.familyDropDown1FirstItem = new ToolStripMenuItem();
            this.familyDropDown1SecondItem = new ToolStripMenuItem();
            this.familyDropDownButton2 = new ToolStripDropDownButton();
            this.familyDropDown2FirstItem = new ToolStripMenuItem();
            this.familyDropDown2SecondItem = new ToolStripMenuItem();
            this.familyFilesDataGridView = new DataGridView();
            this.familyCheckColumn1 = new DataGridViewCheckBoxColumn();
            this.familyTextColumn1 = new DataGridViewTextBoxColumn();
            this.familyTextColumn2 = new DataGridViewTextBoxColumn();
            this.familyTextColumn3 = new DataGridViewTextBoxColumn();
            this.familyCheckColumn2 = new DataGridViewCheckBoxColumn();
            this.familyFilesBindingSource = new BindingSource(this.components);
            this.familyFilesDS = new FamilyFilesDS();
            this.familyFolderCheckBox = new CheckBox();
            this.familyBrowseButton = new Button();
            this.familyFolderTextBox = new TextBox();
            this.familyFolderLabel = new Label();
            this.mainToolStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.projectFilesGroupBox.SuspendLayout();
            this.projectFilterPanel.SuspendLayout();
            this.projectSelectToolStrip.SuspendLayout();
            ((ISupportInitialize)this.projectFilesDataGridView).BeginInit();
            this.projectOutputPanel.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.projectsTabPage.SuspendLayout();
            this.familiesTabPage.SuspendLayout();
            this.familyOutputPanel.SuspendLayout();
            this.familyFilesGroupBox.SuspendLayout();
            this.familyFilterPanel.SuspendLayout();
            this.familySelectToolStrip.SuspendLayout();
            ((ISupportInitialize)this.familyFilesDataGridView).BeginInit();
            ((ISupportInitialize)this.familyFilesBindingSource).BeginInit();
            ((ISupportInitialize)this.familyFilesDS).BeginInit();
            this.SuspendLayout();
            // mainToolStrip
            this.mainToolStrip.BackColor = Color.White;
            this.mainToolStrip.GripStyle = ToolStripGripStyle.Hidden;
            this.mainToolStrip.Items.AddRange(new ToolStripItem[] { this.mainDropDownButton, this.toolButton1, this.toolButton2, this.toolButton3, this.toolButton4, this.toolSeparator1, this.toolButton5, this.toolButton6, this.toolButton7, this.toolSeparator2, this.toolButton8, this.toolSeparator3, this.toolButton9, this.toolButton10, this.toolButton11, this.toolButton12 });
            this.mainToolStrip.Location = new Point(0, 0);
            this.mainToolStrip.Name = ProtectedStrings.Get(15628);
            this.mainToolStrip.Padding = new Padding(0);
            this.mainToolStrip.Size = new Size(764, 43);
            this.mainToolStrip.TabIndex = 1;
            this.mainToolStrip.Text = ProtectedStrings.Get(15628);
            // mainDropDownButton
            this.mainDropDownButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.mainDropDownButton.DropDownItems.AddRange(new ToolStripItem[] { this.menuItem1, this.menuItem2, this.menuItem3, this.menuItem4, this.menuItem5, this.menuSeparator1, this.menuItem6, this.menuItem7, this.menuItem8, this.menuSeparator2, this.menuItem9, this.menuSeparator3, this.menuItem10, this.menuItem11, this.menuItem12, this.menuItem13, this.menuItem14, this.menuItem15, this.menuItem16, this.menuSeparator4, this.menuItem17 });
            this.mainDropDownButton.Image = (Image)resources.GetObject(ProtectedStrings.Get(15652));
            this.mainDropDownButton.ImageScaling = ToolStripItemImageScaling.None;
            this.mainDropDownButton.ImageTransparentColor = Color.Transparent;
            this.mainDropDownButton.Name = ProtectedStrings.Get(15686);
            this.mainDropDownButton.Padding = new Padding(2);
            this.mainDropDownButton.Size = new Size(49, 40);
            // menuItem1
            this.menuItem1.Image = (Image)resources.GetObject(ProtectedStrings.Get(15708));
            this.menuItem1.Name = ProtectedStrings.Get(15738);
            this.menuItem1.Size = new Size(180, 22);
            this.menuItem1.Text = ProtectedStrings.Get(15756);
            this.menuItem1.ToolTipText = ProtectedStrings.Get(15756);
            this.menuItem1.Visible = false;
            // menuItem2
            this.menuItem2.Image = (Image)resources.GetObject(ProtectedStrings.Get(15766));
            this.menuItem2.Name = ProtectedStrings.Get(15798);
            this.menuItem2.Size = new Size(180, 22);
            this.menuItem2.Text = ProtectedStrings.Get(15818);
            this.menuItem2.ToolTipText = ProtectedStrings.Get(15818);
            this.menuItem2.Visible = false;
            // menuItem3
            this.menuItem3.Image = (Image)resources.GetObject(ProtectedStrings.Get(15830));
            this.menuItem3.Name = ProtectedStrings.Get(15862);
            this.menuItem3.Size = new Size(180, 22);
            this.menuItem3.Text = ProtectedStrings.Get(15882);
            this.menuItem3.ToolTipText = ProtectedStrings.Get(15882);
            this.menuItem3.Visible = false;
            // menuItem4
            this.menuItem4.Name = ProtectedStrings.Get(15894);
            this.menuItem4.Size = new Size(180, 22);
            this.menuItem4.Text = ProtectedStrings.Get(15918);
            this.menuItem4.ToolTipText = ProtectedStrings.Get(15918);
            this.menuItem4.Visible = false;
            // menuItem5
            this.menuItem5.Image = (Image)resources.GetObject(ProtectedStrings.Get(15936));
            this.menuItem5.Name = ProtectedStrings.Get(15970);
            this.menuItem5.Size = new Size(180, 22);
            this.menuItem5.Text = ProtectedStrings.Get(15992);
            this.menuItem5.ToolTipText = ProtectedStrings.Get(15992);
            this.menuItem5.Visible = false;
            // menuSeparator1
            this.menuSeparator1.Name = ProtectedStrings.Get(16006);
            this.menuSeparator1.Size = new Size(177, 6);
            this.menuSeparator1.Visible = false;
            // menuItem6
            this.menuItem6.Image = (Image)resources.GetObject(ProtectedStrings.Get(16048));
            this.menuItem6.Name = ProtectedStrings.Get(16078);
            this.menuItem6.Size = new Size(180, 22);
            this.menuItem6.Text = ProtectedStrings.Get(16096);
            this.menuItem6.ToolTipText = ProtectedStrings.Get(16096);
            this.menuItem6.Visible = false;
            // menuItem7
            this.menuItem7.Image = (Image)resources.GetObject(ProtectedStrings.Get(16106));
            this.menuItem7.Name = ProtectedStrings.Get(16138);
            this.menuItem7.Size = new Size(180, 22);
            this.menuItem7.Text = ProtectedStrings.Get(16158);
            this.menuItem7.ToolTipText = ProtectedStrings.Get(16158);
            this.menuItem7.Visible = false;
            // menuItem8
            this.menuItem8.Image = (Image)resources.GetObject(ProtectedStrings.Get(16170));
            this.menuItem8.Name = ProtectedStrings.Get(16204);
            this.menuItem8.Size = new Size(180, 22);
            this.menuItem8.Text = ProtectedStrings.Get(16226);
            this.menuItem8.ToolTipText = ProtectedStrings.Get(16226);
            this.menuItem8.Visible = false;
            // menuSeparator2
            this.menuSeparator2.Name = ProtectedStrings.Get(16240);
            this.menuSeparator2.Size = new Size(177, 6);
            this.menuSeparator2.Visible = false;
            // menuItem9
            this.menuItem9.Image = (Image)resources.GetObject(ProtectedStrings.Get(16282));
            this.menuItem9.Name = ProtectedStrings.Get(16320);
            this.menuItem9.Size = new Size(180, 22);
            this.menuItem9.Text = ProtectedStrings.Get(16346);
            this.menuItem9.ToolTipText = ProtectedStrings.Get(16364);
            this.menuItem9.Click += new EventHandler(this.menuItem9_Click);
            // menuSeparator3
            this.menuSeparator3.Name = ProtectedStrings.Get(16472);
            this.menuSeparator3.Size = new Size(177, 6);
            // menuItem10
            this.menuItem10.Image = (Image)resources.GetObject(ProtectedStrings.Get(16512));
            this.menuItem10.Name = ProtectedStrings.Get(16544);
            this.menuItem10.Size = new Size(180, 22);
            this.menuItem10.Text = ProtectedStrings.Get(16564);
            this.menuItem10.ToolTipText = ProtectedStrings.Get(16576);
            this.menuItem10.Click += new EventHandler(this.menuItem10_Click);
            // menuItem11
            this.menuItem11.Image = (Image)resources.GetObject(ProtectedStrings.Get(16660));
            this.menuItem11.Name = ProtectedStrings.Get(16696);
            this.menuItem11.Size = new Size(180, 22);
            this.menuItem11.Text = ProtectedStrings.Get(16720);
            this.menuItem11.Click += new EventHandler(this.menuItem11_Click);
            // menuItem12
            this.menuItem12.Image = (Image)resources.GetObject(ProtectedStrings.Get(16736));
            this.menuItem12.Name = ProtectedStrings.Get(16814);
            this.menuItem12.Size = new Size(180, 22);
            this.menuItem12.Text = ProtectedStrings.Get(16880);
            this.menuItem12.Click += new EventHandler(this.menuItem12_Click);
            // menuItem13
            this.menuItem13.Image = (Image)resources.GetObject(ProtectedStrings.Get(16914));
            this.menuItem13.Name = ProtectedStrings.Get(16982);
            this.menuItem13.Size = new Size(180, 22);
            this.menuItem13.Text = ProtectedStrings.Get(17038);
            this.menuItem13.Click += new EventHandler(this.menuItem13_Click);
            // menuItem14
            this.menuItem14.Image = (Image)resources.GetObject(ProtectedStrings.Get(17062));
            this.menuItem14.Name = ProtectedStrings.Get(17114);
            this.menuItem14.Size = new Size(180, 22);
            this.menuItem14.Text = ProtectedStrings.Get(17154);
            this.menuItem14.Click += new EventHandler(this.menuItem14_Click);
            // menuItem15
            this.menuItem15.Image = (Image)resources.GetObject(ProtectedStrings.Get(17188));
            this.menuItem15.Name = ProtectedStrings.Get(17222);
            this.menuItem15.Size = new Size(180, 22);
            this.menuItem15.Text = ProtectedStrings.Get(17244);
            this.menuItem15.ToolTipText = ProtectedStrings.Get(17258);
            this.menuItem15.Click += new EventHandler(this.menuItem15_Click);
            // menuItem16
            this.menuItem16.Image = (Image)resources.GetObject(ProtectedStrings.Get(17298));
            this.menuItem16.Name = ProtectedStrings.Get(17350);
            this.menuItem16.Size = new Size(180, 22);
            this.menuItem16.Text = ProtectedStrings.Get(17390);
            this.menuItem16.ToolTipText = ProtectedStrings.Get(17424);
            this.menuItem16.Click += new EventHandler(this.menuItem16_Click);
            // menuSeparator4
            this.menuSeparator4.Name = ProtectedStrings.Get(17594);
            this.menuSeparator4.Size = new Size(177, 6);
            // menuItem17
            this.menuItem17.Name = ProtectedStrings.Get(17636);
            this.menuItem17.Size = new Size(180, 22);
            this.menuItem17.Text = ProtectedStrings.Get(17656);
            this.menuItem17.ToolTipText = ProtectedStrings.Get(17668);
            this.menuItem17.Click += new EventHandler(this.menuItem17_Click);
            // toolButton1
            this.toolButton1.Image = (Image)resources.GetObject(ProtectedStrings.Get(17710));
            this.toolButton1.ImageTransparentColor = Color.Magenta;
            this.toolButton1.Name = ProtectedStrings.Get(17738);
            this.toolButton1.Size = new Size(51, 40);
            this.toolButton1.Text = ProtectedStrings.Get(15756);
            this.toolButton1.Visible = false;
            // toolButton2
            this.toolButton2.Image = (Image)resources.GetObject(ProtectedStrings.Get(17754));
            this.toolButton2.ImageTransparentColor = Color.Magenta;
            this.toolButton2.Name = ProtectedStrings.Get(17784);
            this.toolButton2.Size = new Size(56, 40);
            this.toolButton2.Text = ProtectedStrings.Get(15818);
            this.toolButton2.Visible = false;
            // toolButton3
            this.toolButton3.Image = (Image)resources.GetObject(ProtectedStrings.Get(17802));
            this.toolButton3.ImageTransparentColor = Color.Magenta;
            this.toolButton3.Name = ProtectedStrings.Get(17832);
            this.toolButton3.Size = new Size(51, 40);
            this.toolButton3.Text = ProtectedStrings.Get(15882);
            this.toolButton3.Visible = false;
            // toolButton4
            this.toolButton4.Image = (Image)resources.GetObject(ProtectedStrings.Get(17850));
            this.toolButton4.ImageTransparentColor = Color.Magenta;
            this.toolButton4.Name = ProtectedStrings.Get(17882);
            this.toolButton4.Size = new Size(52, 40);
            this.toolButton4.Text = ProtectedStrings.Get(15992);
            this.toolButton4.Visible = false;
            // toolSeparator1
            this.toolSeparator1.Name = ProtectedStrings.Get(17902);
            this.toolSeparator1.Size = new Size(6, 43);
            this.toolSeparator1.Visible = false;
            // toolButton5
            this.toolButton5.Image = (Image)resources.GetObject(ProtectedStrings.Get(17942));
            this.toolButton5.ImageTransparentColor = Color.Magenta;
            this.toolButton5.Name = ProtectedStrings.Get(17970);
            this.toolButton5.Size = new Size(46, 40);
            this.toolButton5.Text = ProtectedStrings.Get(16096);
            this.toolButton5.Visible = false;
            // toolButton6
            this.toolButton6.Image = (Image)resources.GetObject(ProtectedStrings.Get(17986));
            this.toolButton6.ImageTransparentColor = Color.Magenta;
            this.toolButton6.Name = ProtectedStrings.Get(18016);
            this.toolButton6.Size = new Size(55, 40);
            this.toolButton6.Text = ProtectedStrings.Get(16158);
            this.toolButton6.Visible = false;
            // toolButton7
            this.toolButton7.Image = (Image)resources.GetObject(ProtectedStrings.Get(18034));
            this.toolButton7.ImageTransparentColor = Color.Magenta;
            this.toolButton7.Name = ProtectedStrings.Get(18066);
            this.toolButton7.Size = new Size(55, 40);
            this.toolButton7.Text = ProtectedStrings.Get(16226);
            this.toolButton7.Visible = false;
            // toolSeparator2
            this.toolSeparator2.Name = ProtectedStrings.Get(18086);
            this.toolSeparator2.Size = new Size(6, 43);
            this.toolSeparator2.Visible = false;
            // toolButton8
            this.toolButton8.Image = (Image)resources.GetObject(ProtectedStrings.Get(18128));
            this.toolButton8.ImageTransparentColor = Color.Magenta;
            this.toolButton8.Name = ProtectedStrings.Get(18164);
            this.toolButton8.Size = new Size(69, 40);
            this.toolButton8.Text = ProtectedStrings.Get(16346);
            this.toolButton8.ToolTipText = ProtectedStrings.Get(16364);
            this.toolButton8.Click += new EventHandler(this.toolButton8_Click);
            // toolSeparator3
            this.toolSeparator3.Name = ProtectedStrings.Get(18188);
            this.toolSeparator3.Size = new Size(6, 43);
            // toolButton9
            this.toolButton9.Image = (Image)resources.GetObject(ProtectedStrings.Get(18230));
            this.toolButton9.ImageTransparentColor = Color.Magenta;
            this.toolButton9.Name = ProtectedStrings.Get(18260);
            this.toolButton9.Size = new Size(52, 40);
            this.toolButton9.Text = ProtectedStrings.Get(16564);
            this.toolButton9.ToolTipText = ProtectedStrings.Get(16576);
            this.toolButton9.Click += new EventHandler(this.toolButton9_Click);
            // toolButton10
            this.toolButton10.Image = (Image)resources.GetObject(ProtectedStrings.Get(18278));
            this.toolButton10.ImageTransparentColor = Color.Magenta;
            this.toolButton10.Name = ProtectedStrings.Get(18312);
            this.toolButton10.Size = new Size(62, 40);
            this.toolButton10.Text = ProtectedStrings.Get(16720);
            this.toolButton10.Click += new EventHandler(this.toolButton10_Click);
            // toolButton11
            this.toolButton11.Image = (Image)resources.GetObject(ProtectedStrings.Get(18334));
            this.toolButton11.ImageTransparentColor = Color.Magenta;
            this.toolButton11.Name = ProtectedStrings.Get(18384);
            this.toolButton11.Size = new Size(69, 40);
            this.toolButton11.Text = ProtectedStrings.Get(18422);
            this.toolButton11.ToolTipText = ProtectedStrings.Get(18440);
            this.toolButton11.Click += new EventHandler(this.toolButton11_Click);
            // toolButton12
            this.toolButton12.Image = (Image)resources.GetObject(ProtectedStrings.Get(18474));
            this.toolButton12.ImageTransparentColor = Color.Magenta;
            this.toolButton12.Name = ProtectedStrings.Get(18506);
            this.toolButton12.Size = new Size(60, 40);
            this.toolButton12.Text = ProtectedStrings.Get(17244);
            this.toolButton12.ToolTipText = ProtectedStrings.Get(17258);
            this.toolButton12.Click += new EventHandler(this.toolButton12_Click);
            // statusStrip
            this.statusStrip.Items.AddRange(new ToolStripItem[] { this.progressBar, this.statusSplitButton, this.statusLabel });
            this.statusStrip.Location = new Point(0, 565);
            this.statusStrip.Name = ProtectedStrings.Get(18526);
            this.statusStrip.Size = new Size(764, 22);
            this.statusStrip.TabIndex = 2;
            this.statusStrip.Text = ProtectedStrings.Get(18526);
            // progressBar
            this.progressBar.Name = ProtectedStrings.Get(18554);
            this.progressBar.Size = new Size(300, 16);
            this.progressBar.Visible = false;
            // statusSplitButton
            this.statusSplitButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.statusSplitButton.Image = (Image)resources.GetObject(ProtectedStrings.Get(18584));
            this.statusSplitButton.ImageTransparentColor = Color.Magenta;
            this.statusSplitButton.Name = ProtectedStrings.Get(18638);
            this.statusSplitButton.Size = new Size(59, 20);
            this.statusSplitButton.Text = ProtectedStrings.Get(8920);
            this.statusSplitButton.Visible = false;
            this.statusSplitButton.ButtonClick += new EventHandler(this.statusSplitButton_ButtonClick);
            // statusLabel
            this.statusLabel.Name = ProtectedStrings.Get(18680);
            this.statusLabel.Size = new Size(39, 17);
            this.statusLabel.Text = ProtectedStrings.Get(3788);
            // projectFilesGroupBox
            this.projectFilesGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.projectFilesGroupBox.Controls.Add(this.projectFilterPanel);
            this.projectFilesGroupBox.Controls.Add(this.projectImageButton);
            this.projectFilesGroupBox.Controls.Add(this.projectBrowseButton);
            this.projectFilesGroupBox.Controls.Add(this.projectFolderCheckBox);
            this.projectFilesGroupBox.Controls.Add(this.projectFolderLabel);
            this.projectFilesGroupBox.Controls.Add(this.projectFolderTextBox);
            this.projectFilesGroupBox.Controls.Add(this.projectFilesDataGridView);
            this.projectFilesGroupBox.Location = new Point(3, 6);
            this.projectFilesGroupBox.Name = ProtectedStrings.Get(18704);
            this.projectFilesGroupBox.Size = new Size(753, 222);
            this.projectFilesGroupBox.TabIndex = 0;
            this.projectFilesGroupBox.TabStop = false;
            this.projectFilesGroupBox.Text = ProtectedStrings.Get(18726);
            // projectFilterPanel
            this.projectFilterPanel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.projectFilterPanel.Controls.Add(this.projectSelectToolStrip);
            this.projectFilterPanel.Location = new Point(5, 45);
            this.projectFilterPanel.Name = ProtectedStrings.Get(18768);
            this.projectFilterPanel.Size = new Size(706, 27);
            this.projectFilterPanel.TabIndex = 9;
            // projectSelectToolStrip
            this.projectSelectToolStrip.BackColor = SystemColors.Window;
            this.projectSelectToolStrip.Items.AddRange(new ToolStripItem[] { this.projectDropDownButton1, this.projectDropDownButton2 });
            this.projectSelectToolStrip.Location = new Point(0, 0);
            this.projectSelectToolStrip.Name = ProtectedStrings.Get(18802);
            this.projectSelectToolStrip.Size = new Size(706, 25);
            this.projectSelectToolStrip.TabIndex = 0;
            this.projectSelectToolStrip.Text = ProtectedStrings.Get(18832);
            // projectDropDownButton1
            this.projectDropDownButton1.DropDownItems.AddRange(new ToolStripItem[] { this.projectDropDown1FirstItem, this.projectDropDown1SecondItem });
            this.projectDropDownButton1.Image = (Image)resources.GetObject(ProtectedStrings.Get(18856));
            this.projectDropDownButton1.ImageTransparentColor = Color.Magenta;
            this.projectDropDownButton1.Name = ProtectedStrings.Get(18912);
            this.projectDropDownButton1.Size = new Size(69, 22);
            this.projectDropDownButton1.Text = ProtectedStrings.Get(18956);
            // projectDropDown1FirstItem
            this.projectDropDown1FirstItem.Name = ProtectedStrings.Get(18970);
            this.projectDropDown1FirstItem.Size = new Size(118, 22);
            this.projectDropDown1FirstItem.Text = ProtectedStrings.Get(19018);
            this.projectDropDown1FirstItem.Click += new EventHandler(this.projectDropDown1FirstItem_Click);
            // projectDropDown1SecondItem
            this.projectDropDown1SecondItem.Name = ProtectedStrings.Get(19028);
            this.projectDropDown1SecondItem.Size = new Size(118, 22);
            this.projectDropDown1SecondItem.Text = ProtectedStrings.Get(19078);
            this.projectDropDown1SecondItem.Click += new EventHandler(this.projectDropDown1SecondItem_Click);
            // projectDropDownButton2
            this.projectDropDownButton2.DropDownItems.AddRange(new ToolStripItem[] { this.projectDropDown2FirstItem, this.projectDropDown2SecondItem });
            this.projectDropDownButton2.Image = (Image)resources.GetObject(ProtectedStrings.Get(19098));
            this.projectDropDownButton2.ImageTransparentColor = Color.Magenta;
            this.projectDropDownButton2.Name = ProtectedStrings.Get(19158);
            this.projectDropDownButton2.Size = new Size(82, 22);
            this.projectDropDownButton2.Text = ProtectedStrings.Get(19206);
            // projectDropDown2FirstItem
            this.projectDropDown2FirstItem.Name = ProtectedStrings.Get(19224);
            this.projectDropDown2FirstItem.Size = new Size(118, 22);
            this.projectDropDown2FirstItem.Text = ProtectedStrings.Get(19018);
            this.projectDropDown2FirstItem.Click += new EventHandler(this.projectDropDown2FirstItem_Click);
            // projectDropDown2SecondItem
            this.projectDropDown2SecondItem.Name = ProtectedStrings.Get(19276);
            this.projectDropDown2SecondItem.Size = new Size(118, 22);
            this.projectDropDown2SecondItem.Text = ProtectedStrings.Get(19078);
            this.projectDropDown2SecondItem.Click += new EventHandler(this.projectDropDown2SecondItem_Click);
            // projectImageButton
            this.projectImageButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.projectImageButton.Image = (Image)resources.GetObject(ProtectedStrings.Get(19336));
            this.projectImageButton.Location = new Point(717, 46);
            this.projectImageButton.Name = ProtectedStrings.Get(19372);
            this.projectImageButton.Size = new Size(26, 26);
            this.projectImageButton.TabIndex = 4;
            this.toolTip.SetToolTip(this.projectImageButton, ProtectedStrings.Get(19396));
            this.projectImageButton.UseVisualStyleBackColor = true;
            this.projectImageButton.Click += new EventHandler(this.projectImageButton_Click);
            // projectBrowseButton
            this.projectBrowseButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.projectBrowseButton.Location = new Point(512, 16);
            this.projectBrowseButton.Name = ProtectedStrings.Get(19432);
            this.projectBrowseButton.Size = new Size(105, 26);
            this.projectBrowseButton.TabIndex = 2;
            this.projectBrowseButton.Text = ProtectedStrings.Get(19478);
            this.projectBrowseButton.UseVisualStyleBackColor = true;
            this.projectBrowseButton.Click += new EventHandler(this.browseFolderButton_Click);
            // projectFolderCheckBox
            this.projectFolderCheckBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.projectFolderCheckBox.AutoSize = true;
            this.projectFolderCheckBox.Location = new Point(629, 22);
            this.projectFolderCheckBox.Name = ProtectedStrings.Get(19500);
            this.projectFolderCheckBox.Size = new Size(114, 17);
            this.projectFolderCheckBox.TabIndex = 3;
            this.projectFolderCheckBox.Text = ProtectedStrings.Get(19544);
            this.projectFolderCheckBox.UseVisualStyleBackColor = true;
            this.projectFolderCheckBox.CheckedChanged += new EventHandler(this.projectFolder_Changed);
            // projectFolderLabel
            this.projectFolderLabel.AutoSize = true;
            this.projectFolderLabel.Location = new Point(26, 23);
            this.projectFolderLabel.Name = ProtectedStrings.Get(9080);
            this.projectFolderLabel.Size = new Size(77, 13);
            this.projectFolderLabel.TabIndex = 0;
            this.projectFolderLabel.Text = ProtectedStrings.Get(19584);
            // projectFolderTextBox
            this.projectFolderTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.projectFolderTextBox.Location = new Point(109, 20);
            this.projectFolderTextBox.Name = ProtectedStrings.Get(19618);
            this.projectFolderTextBox.Size = new Size(391, 20);
            this.projectFolderTextBox.TabIndex = 1;
            this.projectFolderTextBox.TextChanged += new EventHandler(this.projectFolder_Changed);
            // projectFilesDataGridView
            this.projectFilesDataGridView.AllowUserToAddRows = false;
            this.projectFilesDataGridView.AllowUserToDeleteRows = false;
            this.projectFilesDataGridView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.projectFilesDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.projectFilesDataGridView.Location = new Point(6, 77);
            this.projectFilesDataGridView.Name = ProtectedStrings.Get(19652);
            this.projectFilesDataGridView.RowHeadersWidth = 10;
            this.projectFilesDataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.projectFilesDataGridView.Size = new Size(741, 139);
            this.projectFilesDataGridView.TabIndex = 5;
            // projectOutputOption1RadioButton
            this.projectOutputOption1RadioButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.projectOutputOption1RadioButton.AutoSize = true;
            this.projectOutputOption1RadioButton.Location = new Point(175, 246);
            this.projectOutputOption1RadioButton.Name = ProtectedStrings.Get(19680);
            this.projectOutputOption1RadioButton.Size = new Size(133, 17);
            this.projectOutputOption1RadioButton.TabIndex = 9;
            this.projectOutputOption1RadioButton.TabStop = true;
            this.projectOutputOption1RadioButton.Text = ProtectedStrings.Get(19724);
            this.projectOutputOption1RadioButton.UseVisualStyleBackColor = true;
            this.projectOutputOption1RadioButton.CheckedChanged += new EventHandler(this.projectOutputOption_CheckedChanged);
            // projectOutputOption2RadioButton
            this.projectOutputOption2RadioButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.projectOutputOption2RadioButton.AutoSize = true;
            this.projectOutputOption2RadioButton.Location = new Point(175, 347);
            this.projectOutputOption2RadioButton.Name = ProtectedStrings.Get(19770);
            this.projectOutputOption2RadioButton.Size = new Size(158, 17);
            this.projectOutputOption2RadioButton.TabIndex = 11;
            this.projectOutputOption2RadioButton.TabStop = true;
            this.projectOutputOption2RadioButton.Text = ProtectedStrings.Get(19808);
            this.projectOutputOption2RadioButton.UseVisualStyleBackColor = true;
            this.projectOutputOption2RadioButton.CheckedChanged += new EventHandler(this.projectOutputOption_CheckedChanged);
            // projectOption5CheckBox
            this.projectOption5CheckBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.projectOption5CheckBox.AutoSize = true;
            this.projectOption5CheckBox.Location = new Point(193, 369);
            this.projectOption5CheckBox.Name = ProtectedStrings.Get(19866);
            this.projectOption5CheckBox.Size = new Size(117, 17);
            this.projectOption5CheckBox.TabIndex = 12;
            this.projectOption5CheckBox.Text = ProtectedStrings.Get(19908);
            this.projectOption5CheckBox.UseVisualStyleBackColor = true;
            // projectOutputFolderTextBox
            this.projectOutputFolderTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.projectOutputFolderTextBox.Location = new Point(15, 10);
            this.projectOutputFolderTextBox.Name = ProtectedStrings.Get(19950);
            this.projectOutputFolderTextBox.Size = new Size(304, 20);
            this.projectOutputFolderTextBox.TabIndex = 0;
            // projectOutputBrowseButton
            this.projectOutputBrowseButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.projectOutputBrowseButton.Location = new Point(333, 6);
            this.projectOutputBrowseButton.Name = ProtectedStrings.Get(19984);
            this.projectOutputBrowseButton.Size = new Size(105, 26);
            this.projectOutputBrowseButton.TabIndex = 1;
            this.projectOutputBrowseButton.Text = ProtectedStrings.Get(19478);
            this.projectOutputBrowseButton.UseVisualStyleBackColor = true;
            this.projectOutputBrowseButton.Click += new EventHandler(this.browseFolderButton_Click);
            // projectOption1CheckBox
            this.projectOption1CheckBox.AutoSize = true;
            this.projectOption1CheckBox.Location = new Point(15, 36);
            this.projectOption1CheckBox.Name = ProtectedStrings.Get(20030);
            this.projectOption1CheckBox.Size = new Size(126, 17);
            this.projectOption1CheckBox.TabIndex = 2;
            this.projectOption1CheckBox.Text = ProtectedStrings.Get(20066);
            this.projectOption1CheckBox.UseVisualStyleBackColor = true;
            // projectOption2CheckBox
            this.projectOption2CheckBox.AutoSize = true;
            this.projectOption2CheckBox.Location = new Point(190, 36);
            this.projectOption2CheckBox.Name = ProtectedStrings.Get(20110);
            this.projectOption2CheckBox.Size = new Size(152, 17);
            this.projectOption2CheckBox.TabIndex = 3;
            this.projectOption2CheckBox.Text = ProtectedStrings.Get(20168);
            this.projectOption2CheckBox.UseVisualStyleBackColor = true;
            // projectOption3CheckBox
            this.projectOption3CheckBox.AutoSize = true;
            this.projectOption3CheckBox.Location = new Point(15, 59);
            this.projectOption3CheckBox.Name = ProtectedStrings.Get(20224);
            this.projectOption3CheckBox.Size = new Size(369, 17);
            this.projectOption3CheckBox.TabIndex = 4;
            this.projectOption3CheckBox.Text = ProtectedStrings.Get(20262);
            this.projectOption3CheckBox.UseVisualStyleBackColor = true;
            // projectCancelButton
            this.projectCancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.projectCancelButton.DialogResult = DialogResult.Cancel;
            this.projectCancelButton.Location = new Point(645, 450);
            this.projectCancelButton.Name = ProtectedStrings.Get(20408);
            this.projectCancelButton.Size = new Size(105, 26);
            this.projectCancelButton.TabIndex = 19;
            this.projectCancelButton.Text = ProtectedStrings.Get(20428);
            this.projectCancelButton.UseVisualStyleBackColor = true;
            // projectRunButton
            this.projectRunButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.projectRunButton.Location = new Point(532, 450);
            this.projectRunButton.Name = ProtectedStrings.Get(8876);
            this.projectRunButton.Size = new Size(105, 26);
            this.projectRunButton.TabIndex = 18;
            this.projectRunButton.Text = ProtectedStrings.Get(8890);
            this.projectRunButton.UseVisualStyleBackColor = true;
            this.projectRunButton.Click += new EventHandler(this.projectRunButton_Click);
            // projectOutputPanel
            this.projectOutputPanel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.projectOutputPanel.Controls.Add(this.projectOption4CheckBox);
            this.projectOutputPanel.Controls.Add(this.projectOutputFolderTextBox);
            this.projectOutputPanel.Controls.Add(this.projectOption1CheckBox);
            this.projectOutputPanel.Controls.Add(this.projectOption2CheckBox);
            this.projectOutputPanel.Controls.Add(this.projectOutputBrowseButton);
            this.projectOutputPanel.Controls.Add(this.projectOption3CheckBox);
            this.projectOutputPanel.Location = new Point(312, 235);
            this.projectOutputPanel.Name = ProtectedStrings.Get(20442);
            this.projectOutputPanel.Size = new Size(438, 109);
            this.projectOutputPanel.TabIndex = 10;
            // projectOption4CheckBox
            this.projectOption4CheckBox.AutoSize = true;
            this.projectOption4CheckBox.Location = new Point(15, 82);
            this.projectOption4CheckBox.Name = ProtectedStrings.Get(20490);
            this.projectOption4CheckBox.Size = new Size(254, 17);
            this.projectOption4CheckBox.TabIndex = 5;
            this.projectOption4CheckBox.Text = ProtectedStrings.Get(20524);
            this.projectOption4CheckBox.UseVisualStyleBackColor = true;
            // familyActionButton
            this.familyActionButton.Location = new Point(6, 43);
            this.familyActionButton.Name = ProtectedStrings.Get(20618);
            this.familyActionButton.Size = new Size(83, 26);
            this.familyActionButton.TabIndex = 6;
            this.familyActionButton.Text = ProtectedStrings.Get(20662);
            this.toolTip.SetToolTip(this.familyActionButton, ProtectedStrings.Get(20684));
            this.familyActionButton.UseVisualStyleBackColor = true;
            this.familyActionButton.Click += new EventHandler(this.familyActionButton_Click);
            // familyImageButton
            this.familyImageButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.familyImageButton.Image = (Image)resources.GetObject(ProtectedStrings.Get(20716));
            this.familyImageButton.Location = new Point(712, 43);
            this.familyImageButton.Name = ProtectedStrings.Get(20764);
            this.familyImageButton.Size = new Size(26, 26);
            this.familyImageButton.TabIndex = 4;
            this.toolTip.SetToolTip(this.familyImageButton, ProtectedStrings.Get(19396));
            this.familyImageButton.UseVisualStyleBackColor = true;
            this.familyImageButton.Click += new EventHandler(this.familyImageButton_Click);
            // tabControl
            this.tabControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tabControl.Controls.Add(this.projectsTabPage);
            this.tabControl.Controls.Add(this.familiesTabPage);
            this.tabControl.Location = new Point(0, 46);
            this.tabControl.Name = ProtectedStrings.Get(20800);
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new Size(764, 516);
            this.tabControl.TabIndex = 1;
            // projectsTabPage
            this.projectsTabPage.Controls.Add(this.projectOptionalTextBox);
            this.projectsTabPage.Controls.Add(this.projectOptionalCheckBox);
            this.projectsTabPage.Controls.Add(this.projectModeComboBox);
            this.projectsTabPage.Controls.Add(this.projectValue4TextBox);
            this.projectsTabPage.Controls.Add(this.projectValue3TextBox);
            this.projectsTabPage.Controls.Add(this.projectModeLabel);
            this.projectsTabPage.Controls.Add(this.projectValue4Label);
            this.projectsTabPage.Controls.Add(this.projectValue3Label);
            this.projectsTabPage.Controls.Add(this.projectValue2TextBox);
            this.projectsTabPage.Controls.Add(this.projectValue2Label);
            this.projectsTabPage.Controls.Add(this.projectValue1TextBox);
            this.projectsTabPage.Controls.Add(this.projectValue1Label);
            this.projectsTabPage.Controls.Add(this.projectFilesGroupBox);
            this.projectsTabPage.Controls.Add(this.projectCancelButton);
            this.projectsTabPage.Controls.Add(this.projectRunButton);
            this.projectsTabPage.Controls.Add(this.projectOutputPanel);
            this.projectsTabPage.Controls.Add(this.projectOutputOption1RadioButton);
            this.projectsTabPage.Controls.Add(this.projectOption6CheckBox);
            this.projectsTabPage.Controls.Add(this.projectOption5CheckBox);
            this.projectsTabPage.Controls.Add(this.projectOutputOption2RadioButton);
            this.projectsTabPage.Location = new Point(4, 22);
            this.projectsTabPage.Name = ProtectedStrings.Get(20860);
            this.projectsTabPage.Padding = new Padding(3);
            this.projectsTabPage.Size = new Size(756, 490);
            this.projectsTabPage.TabIndex = 0;
            this.projectsTabPage.Text = ProtectedStrings.Get(20884);
            this.projectsTabPage.UseVisualStyleBackColor = true;
            // projectOptionalTextBox
            this.projectOptionalTextBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.projectOptionalTextBox.Enabled = false;
            this.projectOptionalTextBox.Location = new Point(505, 415);
            this.projectOptionalTextBox.Name = ProtectedStrings.Get(20904);
            this.projectOptionalTextBox.Size = new Size(245, 20);
            this.projectOptionalTextBox.TabIndex = 17;
            // projectOptionalCheckBox
            this.projectOptionalCheckBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.projectOptionalCheckBox.AutoSize = true;
            this.projectOptionalCheckBox.Location = new Point(12, 417);
            this.projectOptionalCheckBox.Name = ProtectedStrings.Get(20966);
            this.projectOptionalCheckBox.Size = new Size(474, 17);
            this.projectOptionalCheckBox.TabIndex = 16;
            this.projectOptionalCheckBox.Text = ProtectedStrings.Get(21028);
            this.projectOptionalCheckBox.UseVisualStyleBackColor = true;
            this.projectOptionalCheckBox.CheckedChanged += new EventHandler(this.projectOptionalCheckBox_CheckedChanged);
            // projectModeComboBox
            this.projectModeComboBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.projectModeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.projectModeComboBox.FormattingEnabled = true;
            this.projectModeComboBox.Items.AddRange(new object[] { ProtectedStrings.Get(19018), ProtectedStrings.Get(21220), ProtectedStrings.Get(21240), ProtectedStrings.Get(21266) });
            this.projectModeComboBox.Location = new Point(12, 385);
            this.projectModeComboBox.Name = ProtectedStrings.Get(21284);
            this.projectModeComboBox.Size = new Size(147, 21);
            this.projectModeComboBox.TabIndex = 15;
            // projectValue4TextBox
            this.projectValue4TextBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.projectValue4TextBox.Location = new Point(80, 323);
            this.projectValue4TextBox.Name = ProtectedStrings.Get(21328);
            this.projectValue4TextBox.Size = new Size(79, 20);
            this.projectValue4TextBox.TabIndex = 8;
            // projectValue3TextBox
            this.projectValue3TextBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.projectValue3TextBox.Location = new Point(80, 297);
            this.projectValue3TextBox.Name = ProtectedStrings.Get(21374);
            this.projectValue3TextBox.Size = new Size(79, 20);
            this.projectValue3TextBox.TabIndex = 6;
            // projectModeLabel
            this.projectModeLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.projectModeLabel.AutoSize = true;
            this.projectModeLabel.Location = new Point(9, 369);
            this.projectModeLabel.Name = ProtectedStrings.Get(21416);
            this.projectModeLabel.Size = new Size(111, 13);
            this.projectModeLabel.TabIndex = 14;
            this.projectModeLabel.Text = ProtectedStrings.Get(21434);
            // projectValue4Label
            this.projectValue4Label.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.projectValue4Label.AutoSize = true;
            this.projectValue4Label.Location = new Point(9, 326);
            this.projectValue4Label.Name = ProtectedStrings.Get(21480);
            this.projectValue4Label.Size = new Size(72, 13);
            this.projectValue4Label.TabIndex = 7;
            this.projectValue4Label.Text = ProtectedStrings.Get(21496);
            // projectValue3Label
            this.projectValue3Label.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.projectValue3Label.AutoSize = true;
            this.projectValue3Label.Location = new Point(9, 300);
            this.projectValue3Label.Name = ProtectedStrings.Get(21526);
            this.projectValue3Label.Size = new Size(59, 13);
            this.projectValue3Label.TabIndex = 5;
            this.projectValue3Label.Text = ProtectedStrings.Get(21542);
            // projectValue2TextBox
            this.projectValue2TextBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.projectValue2TextBox.Location = new Point(80, 271);
            this.projectValue2TextBox.Name = ProtectedStrings.Get(21568);
            this.projectValue2TextBox.Size = new Size(79, 20);
            this.projectValue2TextBox.TabIndex = 4;
            // projectValue2Label
            this.projectValue2Label.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.projectValue2Label.AutoSize = true;
            this.projectValue2Label.Location = new Point(9, 272);
            this.projectValue2Label.Name = ProtectedStrings.Get(21604);
            this.projectValue2Label.Size = new Size(36, 13);
            this.projectValue2Label.TabIndex = 3;
            this.projectValue2Label.Text = ProtectedStrings.Get(21620);
            // projectValue1TextBox
            this.projectValue1TextBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.projectValue1TextBox.Location = new Point(80, 245);
            this.projectValue1TextBox.Name = ProtectedStrings.Get(21638);
            this.projectValue1TextBox.Size = new Size(79, 20);
            this.projectValue1TextBox.TabIndex = 2;
            // projectValue1Label
            this.projectValue1Label.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.projectValue1Label.AutoSize = true;
            this.projectValue1Label.Location = new Point(9, 248);
            this.projectValue1Label.Name = ProtectedStrings.Get(21674);
            this.projectValue1Label.Size = new Size(36, 13);
            this.projectValue1Label.TabIndex = 1;
            this.projectValue1Label.Text = ProtectedStrings.Get(21690);
            // projectOption6CheckBox
            this.projectOption6CheckBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.projectOption6CheckBox.AutoSize = true;
            this.projectOption6CheckBox.Location = new Point(193, 388);
            this.projectOption6CheckBox.Name = ProtectedStrings.Get(21708);
            this.projectOption6CheckBox.Size = new Size(114, 17);
            this.projectOption6CheckBox.TabIndex = 13;
            this.projectOption6CheckBox.Text = ProtectedStrings.Get(21762);
            this.projectOption6CheckBox.UseVisualStyleBackColor = true;
            // familiesTabPage
            this.familiesTabPage.Controls.Add(this.familyOptionalTextBox);
            this.familiesTabPage.Controls.Add(this.familyOptionalCheckBox);
            this.familiesTabPage.Controls.Add(this.familyValue4TextBox);
            this.familiesTabPage.Controls.Add(this.familyValue3TextBox);
            this.familiesTabPage.Controls.Add(this.familyValue4Label);
            this.familiesTabPage.Controls.Add(this.familyValue3Label);
            this.familiesTabPage.Controls.Add(this.familyValue2TextBox);
            this.familiesTabPage.Controls.Add(this.familyValue2Label);
            this.familiesTabPage.Controls.Add(this.familyValue1TextBox);
            this.familiesTabPage.Controls.Add(this.familyValue1Label);
            this.familiesTabPage.Controls.Add(this.familyCancelButton);
            this.familiesTabPage.Controls.Add(this.familyRunButton);
            this.familiesTabPage.Controls.Add(this.familyOutputOption2RadioButton);
            this.familiesTabPage.Controls.Add(this.familyOutputPanel);
            this.familiesTabPage.Controls.Add(this.familyOutputOption1RadioButton);
            this.familiesTabPage.Controls.Add(this.familyFilesGroupBox);
            this.familiesTabPage.Location = new Point(4, 22);
            this.familiesTabPage.Name = ProtectedStrings.Get(21800);
            this.familiesTabPage.Padding = new Padding(3);
            this.familiesTabPage.Size = new Size(756, 490);
            this.familiesTabPage.TabIndex = 1;
            this.familiesTabPage.Text = ProtectedStrings.Get(21824);
            this.familiesTabPage.UseVisualStyleBackColor = true;
            // familyOptionalTextBox
            this.familyOptionalTextBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.familyOptionalTextBox.Enabled = false;
            this.familyOptionalTextBox.Location = new Point(508, 415);
            this.familyOptionalTextBox.Name = ProtectedStrings.Get(21844);
            this.familyOptionalTextBox.Size = new Size(241, 20);
            this.familyOptionalTextBox.TabIndex = 14;
            // familyOptionalCheckBox
            this.familyOptionalCheckBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.familyOptionalCheckBox.AutoSize = true;
            this.familyOptionalCheckBox.Location = new Point(12, 417);
            this.familyOptionalCheckBox.Name = ProtectedStrings.Get(21904);
            this.familyOptionalCheckBox.Size = new Size(474, 17);
            this.familyOptionalCheckBox.TabIndex = 13;
            this.familyOptionalCheckBox.Text = ProtectedStrings.Get(21028);
            this.familyOptionalCheckBox.UseVisualStyleBackColor = true;
            this.familyOptionalCheckBox.CheckedChanged += new EventHandler(this.familyOptionalCheckBox_CheckedChanged);
            // familyValue4TextBox
            this.familyValue4TextBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.familyValue4TextBox.Location = new Point(83, 385);
            this.familyValue4TextBox.Name = ProtectedStrings.Get(21964);
            this.familyValue4TextBox.Size = new Size(79, 20);
            this.familyValue4TextBox.TabIndex = 8;
            // familyValue3TextBox
            this.familyValue3TextBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.familyValue3TextBox.Location = new Point(83, 359);
            this.familyValue3TextBox.Name = ProtectedStrings.Get(22008);
            this.familyValue3TextBox.Size = new Size(79, 20);
            this.familyValue3TextBox.TabIndex = 6;
            // familyValue4Label
            this.familyValue4Label.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.familyValue4Label.AutoSize = true;
            this.familyValue4Label.Location = new Point(11, 388);
            this.familyValue4Label.Name = ProtectedStrings.Get(22048);
            this.familyValue4Label.Size = new Size(72, 13);
            this.familyValue4Label.TabIndex = 7;
            this.familyValue4Label.Text = ProtectedStrings.Get(21496);
            // familyValue3Label
            this.familyValue3Label.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.familyValue3Label.AutoSize = true;
            this.familyValue3Label.Location = new Point(11, 367);
            this.familyValue3Label.Name = ProtectedStrings.Get(22064);
            this.familyValue3Label.Size = new Size(59, 13);
            this.familyValue3Label.TabIndex = 5;
            this.familyValue3Label.Text = ProtectedStrings.Get(21542);
            // familyValue2TextBox
            this.familyValue2TextBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.familyValue2TextBox.Location = new Point(83, 333);
            this.familyValue2TextBox.Name = ProtectedStrings.Get(22082);
            this.familyValue2TextBox.Size = new Size(79, 20);
            this.familyValue2TextBox.TabIndex = 4;
            // familyValue2Label
            this.familyValue2Label.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.familyValue2Label.AutoSize = true;
            this.familyValue2Label.Location = new Point(12, 342);
            this.familyValue2Label.Name = ProtectedStrings.Get(22116);
            this.familyValue2Label.Size = new Size(36, 13);
            this.familyValue2Label.TabIndex = 3;
            this.familyValue2Label.Text = ProtectedStrings.Get(21620);
            // familyValue1TextBox
            this.familyValue1TextBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.familyValue1TextBox.Location = new Point(83, 307);
            this.familyValue1TextBox.Name = ProtectedStrings.Get(22132);
            this.familyValue1TextBox.Size = new Size(79, 20);
            this.familyValue1TextBox.TabIndex = 2;
            // familyValue1Label
            this.familyValue1Label.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.familyValue1Label.AutoSize = true;
            this.familyValue1Label.Location = new Point(12, 310);
            this.familyValue1Label.Name = ProtectedStrings.Get(22166);
            this.familyValue1Label.Size = new Size(36, 13);
            this.familyValue1Label.TabIndex = 1;
            this.familyValue1Label.Text = ProtectedStrings.Get(21690);
            // familyCancelButton
            this.familyCancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.familyCancelButton.DialogResult = DialogResult.Cancel;
            this.familyCancelButton.Location = new Point(645, 449);
            this.familyCancelButton.Name = ProtectedStrings.Get(22182);
            this.familyCancelButton.Size = new Size(105, 26);
            this.familyCancelButton.TabIndex = 0;
            this.familyCancelButton.Text = ProtectedStrings.Get(20428);
            this.familyCancelButton.UseVisualStyleBackColor = true;
            // familyRunButton
            this.familyRunButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.familyRunButton.Location = new Point(532, 449);
            this.familyRunButton.Name = ProtectedStrings.Get(22214);
            this.familyRunButton.Size = new Size(105, 26);
            this.familyRunButton.TabIndex = 15;
            this.familyRunButton.Text = ProtectedStrings.Get(8890);
            this.familyRunButton.UseVisualStyleBackColor = true;
            this.familyRunButton.Click += new EventHandler(this.familyRunButton_Click);
            // familyOutputOption2RadioButton
            this.familyOutputOption2RadioButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.familyOutputOption2RadioButton.AutoSize = true;
            this.familyOutputOption2RadioButton.Location = new Point(190, 384);
            this.familyOutputOption2RadioButton.Name = ProtectedStrings.Get(22240);
            this.familyOutputOption2RadioButton.Size = new Size(158, 17);
            this.familyOutputOption2RadioButton.TabIndex = 12;
            this.familyOutputOption2RadioButton.Text = ProtectedStrings.Get(19808);
            this.familyOutputOption2RadioButton.UseVisualStyleBackColor = true;
            this.familyOutputOption2RadioButton.CheckedChanged += new EventHandler(this.familyOutputOption2RadioButton_CheckedChanged);
            // familyOutputPanel
            this.familyOutputPanel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.familyOutputPanel.Controls.Add(this.familyOption2CheckBox);
            this.familyOutputPanel.Controls.Add(this.familyOutputFolderTextBox);
            this.familyOutputPanel.Controls.Add(this.familyOutputBrowseButton);
            this.familyOutputPanel.Location = new Point(349, 301);
            this.familyOutputPanel.Name = ProtectedStrings.Get(22290);
            this.familyOutputPanel.Size = new Size(403, 78);
            this.familyOutputPanel.TabIndex = 11;
            // familyOption2CheckBox
            this.familyOption2CheckBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.familyOption2CheckBox.AutoSize = true;
            this.familyOption2CheckBox.Location = new Point(5, 35);
            this.familyOption2CheckBox.Name = ProtectedStrings.Get(22350);
            this.familyOption2CheckBox.Size = new Size(152, 17);
            this.familyOption2CheckBox.TabIndex = 2;
            this.familyOption2CheckBox.Text = ProtectedStrings.Get(20168);
            this.familyOption2CheckBox.TextAlign = ContentAlignment.TopRight;
            this.familyOption2CheckBox.UseVisualStyleBackColor = true;
            this.familyOption2CheckBox.CheckedChanged += new EventHandler(this.familyOption2CheckBox_CheckedChanged);
            // familyOutputFolderTextBox
            this.familyOutputFolderTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.familyOutputFolderTextBox.Location = new Point(5, 9);
            this.familyOutputFolderTextBox.Name = ProtectedStrings.Get(22420);
            this.familyOutputFolderTextBox.Size = new Size(275, 20);
            this.familyOutputFolderTextBox.TabIndex = 0;
            // familyOutputBrowseButton
            this.familyOutputBrowseButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.familyOutputBrowseButton.Location = new Point(295, 5);
            this.familyOutputBrowseButton.Name = ProtectedStrings.Get(22466);
            this.familyOutputBrowseButton.Size = new Size(105, 26);
            this.familyOutputBrowseButton.TabIndex = 1;
            this.familyOutputBrowseButton.Text = ProtectedStrings.Get(19478);
            this.familyOutputBrowseButton.UseVisualStyleBackColor = true;
            this.familyOutputBrowseButton.Click += new EventHandler(this.familyOutputBrowseButton_Click);
            // familyOutputOption1RadioButton
            this.familyOutputOption1RadioButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.familyOutputOption1RadioButton.AutoSize = true;
            this.familyOutputOption1RadioButton.Checked = true;
            this.familyOutputOption1RadioButton.Location = new Point(190, 311);
            this.familyOutputOption1RadioButton.Name = ProtectedStrings.Get(22524);
            this.familyOutputOption1RadioButton.Size = new Size(133, 17);
            this.familyOutputOption1RadioButton.TabIndex = 9;
            this.familyOutputOption1RadioButton.TabStop = true;
            this.familyOutputOption1RadioButton.Text = ProtectedStrings.Get(19724);
            this.familyOutputOption1RadioButton.UseVisualStyleBackColor = true;
            this.familyOutputOption1RadioButton.CheckedChanged += new EventHandler(this.familyOutputOption1RadioButton_CheckedChanged);
            // familyFilesGroupBox
            this.familyFilesGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.familyFilesGroupBox.Controls.Add(this.familyFilterPanel);
            this.familyFilesGroupBox.Controls.Add(this.familyFilesDataGridView);
            this.familyFilesGroupBox.Controls.Add(this.familyImageButton);
            this.familyFilesGroupBox.Controls.Add(this.familyFolderCheckBox);
            this.familyFilesGroupBox.Controls.Add(this.familyBrowseButton);
            this.familyFilesGroupBox.Controls.Add(this.familyFolderTextBox);
            this.familyFilesGroupBox.Controls.Add(this.familyActionButton);
            this.familyFilesGroupBox.Controls.Add(this.familyFolderLabel);
            this.familyFilesGroupBox.Location = new Point(8, 6);
            this.familyFilesGroupBox.Name = ProtectedStrings.Get(22580);
            this.familyFilesGroupBox.Size = new Size(744, 289);
            this.familyFilesGroupBox.TabIndex = 0;
            this.familyFilesGroupBox.TabStop = false;
            this.familyFilesGroupBox.Text = ProtectedStrings.Get(22602);
            // familyFilterPanel
            this.familyFilterPanel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.familyFilterPanel.Controls.Add(this.familySelectToolStrip);
            this.familyFilterPanel.Location = new Point(7, 43);
            this.familyFilterPanel.Name = ProtectedStrings.Get(22642);
            this.familyFilterPanel.Size = new Size(699, 26);
            this.familyFilterPanel.TabIndex = 14;
            // familySelectToolStrip
            this.familySelectToolStrip.BackColor = SystemColors.Window;
            this.familySelectToolStrip.GripStyle = ToolStripGripStyle.Hidden;
            this.familySelectToolStrip.Items.AddRange(new ToolStripItem[] { this.familyDropDownButton1, this.familyDropDownButton2 });
            this.familySelectToolStrip.Location = new Point(0, 0);
            this.familySelectToolStrip.Name = ProtectedStrings.Get(22660);
            this.familySelectToolStrip.Size = new Size(699, 25);
            this.familySelectToolStrip.TabIndex = 0;
            this.familySelectToolStrip.Text = ProtectedStrings.Get(18832);
            // familyDropDownButton1
            this.familyDropDownButton1.DropDownItems.AddRange(new ToolStripItem[] { this.familyDropDown1FirstItem, this.familyDropDown1SecondItem });
            this.familyDropDownButton1.Image = (Image)resources.GetObject(ProtectedStrings.Get(22676));
            this.familyDropDownButton1.ImageTransparentColor = Color.Magenta;
            this.familyDropDownButton1.Name = ProtectedStrings.Get(22716);
            this.familyDropDownButton1.Size = new Size(69, 22);
            this.familyDropDownButton1.Text = ProtectedStrings.Get(18956);
            // familyDropDown1FirstItem
            this.familyDropDown1FirstItem.Name = ProtectedStrings.Get(22744);
            this.familyDropDown1FirstItem.Size = new Size(118, 22);
            this.familyDropDown1FirstItem.Text = ProtectedStrings.Get(19018);
            this.familyDropDown1FirstItem.Click += new EventHandler(this.familyDropDown1FirstItem_Click);
            // familyDropDown1SecondItem
            this.familyDropDown1SecondItem.Name = ProtectedStrings.Get(22776);
            this.familyDropDown1SecondItem.Size = new Size(118, 22);
            this.familyDropDown1SecondItem.Text = ProtectedStrings.Get(19078);
            this.familyDropDown1SecondItem.Click += new EventHandler(this.familyDropDown1SecondItem_Click);
            // familyDropDownButton2
            this.familyDropDownButton2.DropDownItems.AddRange(new ToolStripItem[] { this.familyDropDown2FirstItem, this.familyDropDown2SecondItem });
            this.familyDropDownButton2.Image = (Image)resources.GetObject(ProtectedStrings.Get(22818));
            this.familyDropDownButton2.ImageTransparentColor = Color.Magenta;
            this.familyDropDownButton2.Name = ProtectedStrings.Get(22862);
            this.familyDropDownButton2.Size = new Size(82, 22);
            this.familyDropDownButton2.Text = ProtectedStrings.Get(19206);
            // familyDropDown2FirstItem
            this.familyDropDown2FirstItem.Name = ProtectedStrings.Get(22894);
            this.familyDropDown2FirstItem.Size = new Size(118, 22);
            this.familyDropDown2FirstItem.Text = ProtectedStrings.Get(19018);
            this.familyDropDown2FirstItem.Click += new EventHandler(this.familyDropDown2FirstItem_Click);
            // familyDropDown2SecondItem
            this.familyDropDown2SecondItem.Name = ProtectedStrings.Get(22930);
            this.familyDropDown2SecondItem.Size = new Size(118, 22);
            this.familyDropDown2SecondItem.Text = ProtectedStrings.Get(19078);
            this.familyDropDown2SecondItem.Click += new EventHandler(this.familyDropDown2SecondItem_Click);
            // familyFilesDataGridView
            this.familyFilesDataGridView.AllowUserToAddRows = false;
            this.familyFilesDataGridView.AllowUserToDeleteRows = false;
            this.familyFilesDataGridView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.familyFilesDataGridView.AutoGenerateColumns = false;
            this.familyFilesDataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.familyFilesDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.familyFilesDataGridView.Columns.AddRange(new DataGridViewColumn[] { this.familyCheckColumn1, this.familyTextColumn1, this.familyTextColumn2, this.familyTextColumn3, this.familyCheckColumn2 });
            this.familyFilesDataGridView.DataSource = this.familyFilesBindingSource;
            this.familyFilesDataGridView.Location = new Point(6, 75);
            this.familyFilesDataGridView.Name = ProtectedStrings.Get(22976);
            this.familyFilesDataGridView.RowHeadersWidth = 10;
            this.familyFilesDataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.familyFilesDataGridView.Size = new Size(734, 208);
            this.familyFilesDataGridView.TabIndex = 5;
            // familyCheckColumn1
            this.familyCheckColumn1.DataPropertyName = ProtectedStrings.Get(9702);
            this.familyCheckColumn1.HeaderText = ProtectedStrings.Get(9702);
            this.familyCheckColumn1.Name = ProtectedStrings.Get(23016);
            // familyTextColumn1
            this.familyTextColumn1.DataPropertyName = ProtectedStrings.Get(23086);
            this.familyTextColumn1.HeaderText = ProtectedStrings.Get(23086);
            this.familyTextColumn1.Name = ProtectedStrings.Get(23108);
            this.familyTextColumn1.ReadOnly = true;
            // familyTextColumn2
            this.familyTextColumn2.DataPropertyName = ProtectedStrings.Get(9742);
            this.familyTextColumn2.HeaderText = ProtectedStrings.Get(9742);
            this.familyTextColumn2.Name = ProtectedStrings.Get(23178);
            this.familyTextColumn2.ReadOnly = true;
            // familyTextColumn3
            this.familyTextColumn3.DataPropertyName = ProtectedStrings.Get(9760);
            this.familyTextColumn3.HeaderText = ProtectedStrings.Get(9760);
            this.familyTextColumn3.Name = ProtectedStrings.Get(23246);
            this.familyTextColumn3.ReadOnly = true;
            // familyCheckColumn2
            this.familyCheckColumn2.DataPropertyName = ProtectedStrings.Get(23316);
            this.familyCheckColumn2.HeaderText = ProtectedStrings.Get(23316);
            this.familyCheckColumn2.Name = ProtectedStrings.Get(23334);
            this.familyCheckColumn2.ReadOnly = true;
            // familyFilesBindingSource
            this.familyFilesBindingSource.DataMember = ProtectedStrings.Get(8746);
            this.familyFilesBindingSource.DataSource = this.familyFilesDS;
            // familyFilesDS
            this.familyFilesDS.DataSetName = ProtectedStrings.Get(8770);
            this.familyFilesDS.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;
            // familyFolderCheckBox
            this.familyFolderCheckBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.familyFolderCheckBox.AutoSize = true;
            this.familyFolderCheckBox.Location = new Point(624, 21);
            this.familyFolderCheckBox.Name = ProtectedStrings.Get(23404);
            this.familyFolderCheckBox.Size = new Size(114, 17);
            this.familyFolderCheckBox.TabIndex = 3;
            this.familyFolderCheckBox.Text = ProtectedStrings.Get(19544);
            this.familyFolderCheckBox.UseVisualStyleBackColor = true;
            // familyBrowseButton
            this.familyBrowseButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.familyBrowseButton.Location = new Point(513, 15);
            this.familyBrowseButton.Name = ProtectedStrings.Get(23460);
            this.familyBrowseButton.Size = new Size(105, 26);
            this.familyBrowseButton.TabIndex = 2;
            this.familyBrowseButton.Text = ProtectedStrings.Get(19478);
            this.familyBrowseButton.UseVisualStyleBackColor = true;
            this.familyBrowseButton.Click += new EventHandler(this.familyBrowseButton_Click);
            // familyFolderTextBox
            this.familyFolderTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.familyFolderTextBox.Location = new Point(95, 19);
            this.familyFolderTextBox.Name = ProtectedStrings.Get(23518);
            this.familyFolderTextBox.Size = new Size(412, 20);
            this.familyFolderTextBox.TabIndex = 1;
            // familyFolderLabel
            this.familyFolderLabel.AutoSize = true;
            this.familyFolderLabel.Location = new Point(12, 22);
            this.familyFolderLabel.Name = ProtectedStrings.Get(9284);
            this.familyFolderLabel.Size = new Size(77, 13);
            this.familyFolderLabel.TabIndex = 0;
            this.familyFolderLabel.Text = ProtectedStrings.Get(19584);
            // MainForm
            this.AcceptButton = this.projectRunButton;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.projectCancelButton;
            this.ClientSize = new Size(764, 587);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.mainToolStrip);
            this.Controls.Add(this.statusStrip);
            this.Icon = (Icon)resources.GetObject(ProtectedStrings.Get(9590));
            this.MinimumSize = new Size(780, 626);
            this.Name = ProtectedStrings.Get(23564);
            this.Text = ProtectedStrings.Get(1932);
            this.FormClosing += new FormClosingEventHandler(this.MainForm_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.MainForm_FormClosed);
            this.Shown += new EventHandler(this.MainForm_Shown);
            this.mainToolStrip.ResumeLayout(false);
            this.mainToolStrip.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.projectFilesGroupBox.ResumeLayout(false);
            this.projectFilesGroupBox.PerformLayout();
            this.projectFilterPanel.ResumeLayout(false);
            this.projectFilterPanel.PerformLayout();
            this.projectSelectToolStrip.ResumeLayout(false);
            this.projectSelectToolStrip.PerformLayout();
            ((ISupportInitialize)this.projectFilesDataGridView).EndInit();
            this.projectOutputPanel.ResumeLayout(false);
            this.projectOutputPanel.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.projectsTabPage.ResumeLayout(false);
            this.projectsTabPage.PerformLayout();
            this.familiesTabPage.ResumeLayout(false);
            this.familiesTabPage.PerformLayout();
            this.familyOutputPanel.ResumeLayout(false);
            this.familyOutputPanel.PerformLayout();
            this.familyFilesGroupBox.ResumeLayout(false);
            this.familyFilesGroupBox.PerformLayout();
            this.familyFilterPanel.ResumeLayout(false);
            this.familyFilterPanel.PerformLayout();
            this.familySelectToolStrip.ResumeLayout(false);
            this.familySelectToolStrip.PerformLayout();
            ((ISupportInitialize)this.familyFilesDataGridView).EndInit();
            ((ISupportInitialize)this.familyFilesBindingSource).EndInit();
            ((ISupportInitialize)this.familyFilesDS).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
