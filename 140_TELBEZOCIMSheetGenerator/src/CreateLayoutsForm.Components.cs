/*
 * Builds the four-page wizard's controls, toolbar menu and navigation buttons, and wires their
 * events to the form's handlers.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;


namespace TELBEZO.CIM.SheetGenerator
{
    /// <summary>
    /// The form for creating sheet and viewport layouts from selected plan profile views
    /// </summary>
    internal partial class CreateLayoutsForm : Form, ISheetGeneratorForm
    {
        /// <summary>
        /// Layout stays suspended while properties are set and resumes at the end, so controls lay
        /// out once.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CreateLayoutsForm));
            this.toolStrip = new ToolStrip();
            this.menuDropDownButton = new ToolStripDropDownButton();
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
            this.menuSeparator4 = new ToolStripSeparator();
            this.menuItem16 = new ToolStripMenuItem();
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
            this.backButton = new Button();
            this.nextButton = new Button();
            this.cancelButton = new Button();
            this.wizardControl = new WizardControl();
            this.wizardPage1 = new TabPage();
            this.optionsGroupBox = new GroupBox();
            this.optionLabel1 = new Label();
            this.optionComboBox1 = new ComboBox();
            this.optionButton4 = new Button();
            this.optionButton2 = new Button();
            this.optionComboBox5 = new ComboBox();
            this.optionComboBox3 = new ComboBox();
            this.optionLabel3 = new Label();
            this.optionButton5 = new Button();
            this.optionButton3 = new Button();
            this.optionComboBox4 = new ComboBox();
            this.optionComboBox2 = new ComboBox();
            this.optionLabel5 = new Label();
            this.optionButton1 = new Button();
            this.optionLabel4 = new Label();
            this.optionLabel2 = new Label();
            this.typeGroupBox = new GroupBox();
            this.typeRadioButton5 = new RadioButton();
            this.typeRadioButton4 = new RadioButton();
            this.typeRadioButton3 = new RadioButton();
            this.typeRadioButton2 = new RadioButton();
            this.typeRadioButton1 = new RadioButton();
            this.wizardPage2 = new TabPage();
            this.viewsGroupBox = new GroupBox();
            this.viewsDataGridView = new DataGridView();
            this.keyColumn = new DataGridViewTextBoxColumn();
            this.checkColumn = new DataGridViewCheckBoxColumn();
            this.textColumn = new DataGridViewTextBoxColumn();
            this.extraColumn = new DataGridViewTextBoxColumn();
            this.gridButton1 = new Button();
            this.gridButton2 = new Button();
            this.wizardPage3 = new TabPage();
            this.layoutCheckBox1 = new CheckBox();
            this.layoutPanel = new Panel();
            this.panelButton3 = new Button();
            this.panelComboBox6 = new ComboBox();
            this.panelButton2 = new Button();
            this.panelLabel5 = new Label();
            this.panelCheckBox2 = new CheckBox();
            this.panelCheckBox1 = new CheckBox();
            this.panelCheckBox3 = new CheckBox();
            this.innerPanel = new Panel();
            this.innerLabel1 = new Label();
            this.splitContainer = new SplitContainer();
            this.leftLabel = new Label();
            this.leftCheckedListBox = new CheckedListBox();
            this.leftButton1 = new Button();
            this.leftButton2 = new Button();
            this.rightLabel = new Label();
            this.rightCheckedListBox = new CheckedListBox();
            this.rightButton1 = new Button();
            this.rightButton2 = new Button();
            this.innerTextBox = new TextBox();
            this.innerLabel2 = new Label();
            this.innerLabel3 = new Label();
            this.panelComboBox1 = new ComboBox();
            this.panelLabel1 = new Label();
            this.panelComboBox5 = new ComboBox();
            this.panelComboBox4 = new ComboBox();
            this.panelLabel2 = new Label();
            this.panelLabel4 = new Label();
            this.panelComboBox3 = new ComboBox();
            this.panelLabel3 = new Label();
            this.panelComboBox2 = new ComboBox();
            this.panelButton1 = new Button();
            this.layoutComboBox1 = new ComboBox();
            this.layoutButton1 = new Button();
            this.layoutLabel1 = new Label();
            this.wizardPage4 = new TabPage();
            this.outputGroupBox2 = new GroupBox();
            this.outputTextBox2 = new TextBox();
            this.outputGroupBox3 = new GroupBox();
            this.outputTextBox3 = new TextBox();
            this.outputButton2 = new Button();
            this.outputButton3 = new Button();
            this.outputLabel4 = new Label();
            this.outputLabel5 = new Label();
            this.outputLabel6 = new Label();
            this.outputLabel7 = new Label();
            this.outputGroupBox1 = new GroupBox();
            this.outputTextBox1 = new TextBox();
            this.outputButton1 = new Button();
            this.outputNumericUpDown = new NumericUpDown();
            this.outputComboBox = new ComboBox();
            this.outputLabel1 = new Label();
            this.outputLabel2 = new Label();
            this.outputLabel3 = new Label();
            this.toolStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.wizardControl.SuspendLayout();
            this.wizardPage1.SuspendLayout();
            this.optionsGroupBox.SuspendLayout();
            this.typeGroupBox.SuspendLayout();
            this.wizardPage2.SuspendLayout();
            this.viewsGroupBox.SuspendLayout();
            ((ISupportInitialize)this.viewsDataGridView).BeginInit();
            this.wizardPage3.SuspendLayout();
            this.layoutPanel.SuspendLayout();
            this.innerPanel.SuspendLayout();
            ((ISupportInitialize)this.splitContainer).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.wizardPage4.SuspendLayout();
            this.outputGroupBox2.SuspendLayout();
            this.outputGroupBox3.SuspendLayout();
            this.outputGroupBox1.SuspendLayout();
            ((ISupportInitialize)this.outputNumericUpDown).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            this.toolStrip.BackColor = Color.White;
            this.toolStrip.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new ToolStripItem[] {
            this.menuDropDownButton,
            this.toolButton1,
            this.toolButton2,
            this.toolButton3,
            this.toolButton4,
            this.toolSeparator1,
            this.toolButton5,
            this.toolButton6,
            this.toolButton7,
            this.toolSeparator2,
            this.toolButton8,
            this.toolSeparator3,
            this.toolButton9,
            this.toolButton10,
            this.toolButton11,
            this.toolButton12});
            this.toolStrip.Location = new Point(0, 0);
            this.toolStrip.Name = "";
            this.toolStrip.Padding = new Padding(0);
            this.toolStrip.Size = new Size(504, 43);
            this.toolStrip.TabIndex = 11;
            this.toolStrip.Text = "";
            // 
            // menuDropDownButton
            // 
            this.menuDropDownButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.menuDropDownButton.DropDownItems.AddRange(new ToolStripItem[] {
            this.menuItem1,
            this.menuItem2,
            this.menuItem3,
            this.menuItem4,
            this.menuItem5,
            this.menuSeparator1,
            this.menuItem6,
            this.menuItem7,
            this.menuItem8,
            this.menuSeparator2,
            this.menuItem9,
            this.menuSeparator3,
            this.menuItem10,
            this.menuItem11,
            this.menuItem12,
            this.menuItem13,
            this.menuItem14,
            this.menuItem15,
            this.menuSeparator4,
            this.menuItem16});
            this.menuDropDownButton.Image = (Image)resources.GetObject("");
            this.menuDropDownButton.ImageScaling = ToolStripItemImageScaling.None;
            this.menuDropDownButton.ImageTransparentColor = Color.Transparent;
            this.menuDropDownButton.Name = "";
            this.menuDropDownButton.Padding = new Padding(2);
            this.menuDropDownButton.Size = new Size(49, 40);
            // 
            // menuItem1
            // 
            this.menuItem1.Image = (Image)resources.GetObject("");
            this.menuItem1.Name = "";
            this.menuItem1.Size = new Size(158, 22);
            this.menuItem1.Text = "";
            this.menuItem1.ToolTipText = "";
            this.menuItem1.Visible = false;
            // 
            // menuItem2
            // 
            this.menuItem2.Image = (Image)resources.GetObject("");
            this.menuItem2.Name = "";
            this.menuItem2.Size = new Size(158, 22);
            this.menuItem2.Text = "";
            this.menuItem2.ToolTipText = "";
            this.menuItem2.Visible = false;
            // 
            // menuItem3
            // 
            this.menuItem3.Image = (Image)resources.GetObject("");
            this.menuItem3.Name = "";
            this.menuItem3.Size = new Size(158, 22);
            this.menuItem3.Text = "";
            this.menuItem3.ToolTipText = "";
            this.menuItem3.Visible = false;
            // 
            // menuItem4
            // 
            this.menuItem4.Name = "";
            this.menuItem4.Size = new Size(158, 22);
            this.menuItem4.Text = "";
            this.menuItem4.ToolTipText = "";
            this.menuItem4.Visible = false;
            // 
            // menuItem5
            // 
            this.menuItem5.Image = (Image)resources.GetObject("");
            this.menuItem5.Name = "";
            this.menuItem5.Size = new Size(158, 22);
            this.menuItem5.Text = "";
            this.menuItem5.ToolTipText = "";
            this.menuItem5.Visible = false;
            // 
            // menuSeparator1
            // 
            this.menuSeparator1.Name = "";
            this.menuSeparator1.Size = new Size(155, 6);
            this.menuSeparator1.Visible = false;
            // 
            // menuItem6
            // 
            this.menuItem6.Image = (Image)resources.GetObject("");
            this.menuItem6.Name = "";
            this.menuItem6.Size = new Size(158, 22);
            this.menuItem6.Text = "";
            this.menuItem6.ToolTipText = "";
            this.menuItem6.Visible = false;
            // 
            // menuItem7
            // 
            this.menuItem7.Image = (Image)resources.GetObject("");
            this.menuItem7.Name = "";
            this.menuItem7.Size = new Size(158, 22);
            this.menuItem7.Text = "";
            this.menuItem7.ToolTipText = "";
            this.menuItem7.Visible = false;
            // 
            // menuItem8
            // 
            this.menuItem8.Image = (Image)resources.GetObject("");
            this.menuItem8.Name = "";
            this.menuItem8.Size = new Size(158, 22);
            this.menuItem8.Text = "";
            this.menuItem8.ToolTipText = "";
            this.menuItem8.Visible = false;
            // 
            // menuSeparator2
            // 
            this.menuSeparator2.Name = "";
            this.menuSeparator2.Size = new Size(155, 6);
            this.menuSeparator2.Visible = false;
            // 
            // menuItem9
            // 
            this.menuItem9.Image = (Image)resources.GetObject("");
            this.menuItem9.Name = "";
            this.menuItem9.Size = new Size(158, 22);
            this.menuItem9.Text = "";
            this.menuItem9.ToolTipText = "";
            this.menuItem9.Click += new EventHandler(this.menuItem9_Click);
            // 
            // menuSeparator3
            // 
            this.menuSeparator3.Name = "";
            this.menuSeparator3.Size = new Size(155, 6);
            // 
            // menuItem10
            // 
            this.menuItem10.Image = (Image)resources.GetObject("");
            this.menuItem10.Name = "";
            this.menuItem10.Size = new Size(158, 22);
            this.menuItem10.Text = "";
            this.menuItem10.ToolTipText = "";
            this.menuItem10.Click += new EventHandler(this.menuItem10_Click);
            // 
            // menuItem11
            // 
            this.menuItem11.Image = (Image)resources.GetObject("");
            this.menuItem11.Name = "";
            this.menuItem11.Size = new Size(158, 22);
            this.menuItem11.Text = "";
            this.menuItem11.Click += new EventHandler(this.menuItem11_Click);
            // 
            // menuItem12
            // 
            this.menuItem12.Image = (Image)resources.GetObject("");
            this.menuItem12.Name = "";
            this.menuItem12.Size = new Size(158, 22);
            this.menuItem12.Text = "";
            this.menuItem12.ToolTipText = "";
            this.menuItem12.Click += new EventHandler(this.menuItem12_Click);
            // 
            // menuItem13
            // 
            this.menuItem13.Image = (Image)resources.GetObject("");
            this.menuItem13.Name = "";
            this.menuItem13.Size = new Size(158, 22);
            this.menuItem13.Text = "";
            this.menuItem13.Click += new EventHandler(this.menuItem13_Click);
            // 
            // menuItem14
            // 
            this.menuItem14.Image = (Image)resources.GetObject("");
            this.menuItem14.Name = "";
            this.menuItem14.Size = new Size(158, 22);
            this.menuItem14.Text = "";
            this.menuItem14.Click += new EventHandler(this.menuItem14_Click);
            // 
            // menuItem15
            // 
            this.menuItem15.Image = (Image)resources.GetObject("");
            this.menuItem15.Name = "";
            this.menuItem15.Size = new Size(158, 22);
            this.menuItem15.Text = "";
            this.menuItem15.ToolTipText = "";
            this.menuItem15.Click += new EventHandler(this.menuItem15_Click);
            // 
            // menuSeparator4
            // 
            this.menuSeparator4.Name = "";
            this.menuSeparator4.Size = new Size(155, 6);
            // 
            // menuItem16
            // 
            this.menuItem16.Name = "";
            this.menuItem16.Size = new Size(158, 22);
            this.menuItem16.Text = "";
            this.menuItem16.ToolTipText = "";
            this.menuItem16.Click += new EventHandler(this.menuItem16_Click);
            // 
            // toolButton1
            // 
            this.toolButton1.Image = (Image)resources.GetObject("");
            this.toolButton1.ImageTransparentColor = Color.Magenta;
            this.toolButton1.Name = "";
            this.toolButton1.Size = new Size(51, 40);
            this.toolButton1.Text = "";
            this.toolButton1.Visible = false;
            // 
            // toolButton2
            // 
            this.toolButton2.Image = (Image)resources.GetObject("");
            this.toolButton2.ImageTransparentColor = Color.Magenta;
            this.toolButton2.Name = "";
            this.toolButton2.Size = new Size(56, 40);
            this.toolButton2.Text = "";
            this.toolButton2.Visible = false;
            // 
            // toolButton3
            // 
            this.toolButton3.Image = (Image)resources.GetObject("");
            this.toolButton3.ImageTransparentColor = Color.Magenta;
            this.toolButton3.Name = "";
            this.toolButton3.Size = new Size(51, 40);
            this.toolButton3.Text = "";
            this.toolButton3.Visible = false;
            // 
            // toolButton4
            // 
            this.toolButton4.Image = (Image)resources.GetObject("");
            this.toolButton4.ImageTransparentColor = Color.Magenta;
            this.toolButton4.Name = "";
            this.toolButton4.Size = new Size(52, 40);
            this.toolButton4.Text = "";
            this.toolButton4.Visible = false;
            // 
            // toolSeparator1
            // 
            this.toolSeparator1.Name = "";
            this.toolSeparator1.Size = new Size(6, 43);
            this.toolSeparator1.Visible = false;
            // 
            // toolButton5
            // 
            this.toolButton5.Image = (Image)resources.GetObject("");
            this.toolButton5.ImageTransparentColor = Color.Magenta;
            this.toolButton5.Name = "";
            this.toolButton5.Size = new Size(46, 40);
            this.toolButton5.Text = "";
            this.toolButton5.Visible = false;
            // 
            // toolButton6
            // 
            this.toolButton6.Image = (Image)resources.GetObject("");
            this.toolButton6.ImageTransparentColor = Color.Magenta;
            this.toolButton6.Name = "";
            this.toolButton6.Size = new Size(55, 40);
            this.toolButton6.Text = "";
            this.toolButton6.Visible = false;
            // 
            // toolButton7
            // 
            this.toolButton7.Image = (Image)resources.GetObject("");
            this.toolButton7.ImageTransparentColor = Color.Magenta;
            this.toolButton7.Name = "";
            this.toolButton7.Size = new Size(55, 40);
            this.toolButton7.Text = "";
            this.toolButton7.Visible = false;
            // 
            // toolSeparator2
            // 
            this.toolSeparator2.Name = "";
            this.toolSeparator2.Size = new Size(6, 43);
            this.toolSeparator2.Visible = false;
            // 
            // toolButton8
            // 
            this.toolButton8.Image = (Image)resources.GetObject("");
            this.toolButton8.ImageTransparentColor = Color.Magenta;
            this.toolButton8.Name = "";
            this.toolButton8.Size = new Size(69, 40);
            this.toolButton8.Text = "";
            this.toolButton8.ToolTipText = "";
            this.toolButton8.Click += new EventHandler(this.toolButton8_Click);
            // 
            // toolSeparator3
            // 
            this.toolSeparator3.Name = "";
            this.toolSeparator3.Size = new Size(6, 43);
            // 
            // toolButton9
            // 
            this.toolButton9.Image = (Image)resources.GetObject("");
            this.toolButton9.ImageTransparentColor = Color.Magenta;
            this.toolButton9.Name = "";
            this.toolButton9.Size = new Size(52, 40);
            this.toolButton9.Text = "";
            this.toolButton9.ToolTipText = "";
            this.toolButton9.Click += new EventHandler(this.toolButton9_Click);
            // 
            // toolButton10
            // 
            this.toolButton10.Image = (Image)resources.GetObject("");
            this.toolButton10.ImageTransparentColor = Color.Magenta;
            this.toolButton10.Name = "";
            this.toolButton10.Size = new Size(62, 40);
            this.toolButton10.Text = "";
            this.toolButton10.Click += new EventHandler(this.menuItem11_Click);
            // 
            // toolButton11
            // 
            this.toolButton11.Image = (Image)resources.GetObject("");
            this.toolButton11.ImageTransparentColor = Color.Magenta;
            this.toolButton11.Name = "";
            this.toolButton11.Size = new Size(69, 40);
            this.toolButton11.Text = "";
            this.toolButton11.Click += new EventHandler(this.toolButton11_Click);
            // 
            // toolButton12
            // 
            this.toolButton12.Image = (Image)resources.GetObject("");
            this.toolButton12.ImageTransparentColor = Color.Magenta;
            this.toolButton12.Name = "";
            this.toolButton12.Size = new Size(60, 40);
            this.toolButton12.Text = "";
            this.toolButton12.ToolTipText = "";
            this.toolButton12.Click += new EventHandler(this.toolButton12_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new ToolStripItem[] {
            this.progressBar});
            this.statusStrip.Location = new Point(0, 539);
            this.statusStrip.Name = "";
            this.statusStrip.Size = new Size(504, 22);
            this.statusStrip.TabIndex = 10;
            this.statusStrip.Text = "";
            // 
            // progressBar
            // 
            this.progressBar.Name = "";
            this.progressBar.Size = new Size(200, 16);
            this.progressBar.Visible = false;
            // 
            // backButton
            // 
            this.backButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.backButton.Location = new Point(266, 507);
            this.backButton.Name = "";
            this.backButton.Size = new Size(70, 29);
            this.backButton.TabIndex = 1;
            this.backButton.Text = "";
            this.backButton.UseVisualStyleBackColor = true;
            // 
            // nextButton
            // 
            this.nextButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.nextButton.Location = new Point(342, 507);
            this.nextButton.Name = "";
            this.nextButton.Size = new Size(70, 29);
            this.nextButton.TabIndex = 2;
            this.nextButton.Text = "";
            this.nextButton.UseVisualStyleBackColor = true;
            this.nextButton.Click += new EventHandler(this.nextButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(418, 507);
            this.cancelButton.Name = "";
            this.cancelButton.Size = new Size(70, 29);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
            // 
            // wizardControl
            // 
            this.wizardControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.wizardControl.BackButton = this.backButton;
            this.wizardControl.Controls.Add(this.wizardPage1);
            this.wizardControl.Controls.Add(this.wizardPage2);
            this.wizardControl.Controls.Add(this.wizardPage3);
            this.wizardControl.Controls.Add(this.wizardPage4);
            this.wizardControl.NextButton = this.nextButton;
            this.wizardControl.Location = new Point(12, 46);
            this.wizardControl.MinimumSize = new Size(420, 380);
            this.wizardControl.Name = "";
            this.wizardControl.SelectedIndex = 0;
            this.wizardControl.Size = new Size(480, 460);
            this.wizardControl.TabIndex = 0;
            this.wizardControl.Selecting += new TabControlCancelEventHandler(this.wizardControl_Selecting);
            // 
            // wizardPage1
            // 
            this.wizardPage1.Controls.Add(this.optionsGroupBox);
            this.wizardPage1.Controls.Add(this.typeGroupBox);
            this.wizardPage1.Location = new Point(4, 22);
            this.wizardPage1.Name = "";
            this.wizardPage1.Padding = new Padding(3);
            this.wizardPage1.Size = new Size(472, 434);
            this.wizardPage1.TabIndex = 0;
            this.wizardPage1.Text = "";
            this.wizardPage1.UseVisualStyleBackColor = true;
            // 
            // optionsGroupBox
            // 
            this.optionsGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.optionsGroupBox.Controls.Add(this.optionLabel1);
            this.optionsGroupBox.Controls.Add(this.optionComboBox1);
            this.optionsGroupBox.Controls.Add(this.optionButton4);
            this.optionsGroupBox.Controls.Add(this.optionButton2);
            this.optionsGroupBox.Controls.Add(this.optionComboBox5);
            this.optionsGroupBox.Controls.Add(this.optionComboBox3);
            this.optionsGroupBox.Controls.Add(this.optionLabel3);
            this.optionsGroupBox.Controls.Add(this.optionButton5);
            this.optionsGroupBox.Controls.Add(this.optionButton3);
            this.optionsGroupBox.Controls.Add(this.optionComboBox4);
            this.optionsGroupBox.Controls.Add(this.optionComboBox2);
            this.optionsGroupBox.Controls.Add(this.optionLabel5);
            this.optionsGroupBox.Controls.Add(this.optionButton1);
            this.optionsGroupBox.Controls.Add(this.optionLabel4);
            this.optionsGroupBox.Controls.Add(this.optionLabel2);
            this.optionsGroupBox.Location = new Point(11, 152);
            this.optionsGroupBox.Name = "";
            this.optionsGroupBox.Size = new Size(449, 262);
            this.optionsGroupBox.TabIndex = 1;
            this.optionsGroupBox.TabStop = false;
            this.optionsGroupBox.Text = "";
            // 
            // optionLabel1
            // 
            this.optionLabel1.AutoSize = true;
            this.optionLabel1.Location = new Point(17, 16);
            this.optionLabel1.Name = "";
            this.optionLabel1.Size = new Size(56, 13);
            this.optionLabel1.TabIndex = 17;
            this.optionLabel1.Text = "";
            // 
            // optionComboBox1
            // 
            this.optionComboBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.optionComboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.optionComboBox1.FormattingEnabled = true;
            this.optionComboBox1.Location = new Point(17, 35);
            this.optionComboBox1.Name = "";
            this.optionComboBox1.Size = new Size(382, 21);
            this.optionComboBox1.Sorted = true;
            this.optionComboBox1.TabIndex = 0;
            // 
            // optionButton4
            // 
            this.optionButton4.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.optionButton4.BackgroundImage = (Image)resources.GetObject("");
            this.optionButton4.BackgroundImageLayout = ImageLayout.Center;
            this.optionButton4.Location = new Point(405, 174);
            this.optionButton4.Name = "";
            this.optionButton4.Size = new Size(28, 23);
            this.optionButton4.TabIndex = 7;
            this.optionButton4.UseVisualStyleBackColor = true;
            this.optionButton4.Click += new EventHandler(this.sharedOptionButton_Click);
            // 
            // optionButton2
            // 
            this.optionButton2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.optionButton2.BackgroundImage = (Image)resources.GetObject("");
            this.optionButton2.BackgroundImageLayout = ImageLayout.Center;
            this.optionButton2.Location = new Point(405, 81);
            this.optionButton2.Name = "";
            this.optionButton2.Size = new Size(28, 23);
            this.optionButton2.TabIndex = 3;
            this.optionButton2.UseVisualStyleBackColor = true;
            this.optionButton2.Click += new EventHandler(this.sharedOptionButton_Click);
            // 
            // optionComboBox5
            // 
            this.optionComboBox5.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.optionComboBox5.DropDownStyle = ComboBoxStyle.DropDownList;
            this.optionComboBox5.FormattingEnabled = true;
            this.optionComboBox5.Location = new Point(17, 223);
            this.optionComboBox5.Name = "";
            this.optionComboBox5.Size = new Size(382, 21);
            this.optionComboBox5.Sorted = true;
            this.optionComboBox5.TabIndex = 8;
            // 
            // optionComboBox3
            // 
            this.optionComboBox3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.optionComboBox3.DropDownStyle = ComboBoxStyle.DropDownList;
            this.optionComboBox3.FormattingEnabled = true;
            this.optionComboBox3.Location = new Point(17, 129);
            this.optionComboBox3.Name = "";
            this.optionComboBox3.Size = new Size(382, 21);
            this.optionComboBox3.Sorted = true;
            this.optionComboBox3.TabIndex = 4;
            // 
            // optionLabel3
            // 
            this.optionLabel3.AutoSize = true;
            this.optionLabel3.Location = new Point(17, 111);
            this.optionLabel3.Name = "";
            this.optionLabel3.Size = new Size(110, 13);
            this.optionLabel3.TabIndex = 18;
            this.optionLabel3.Text = "";
            // 
            // optionButton5
            // 
            this.optionButton5.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.optionButton5.BackgroundImage = (Image)resources.GetObject("");
            this.optionButton5.BackgroundImageLayout = ImageLayout.Center;
            this.optionButton5.Location = new Point(405, 222);
            this.optionButton5.Name = "";
            this.optionButton5.Size = new Size(28, 23);
            this.optionButton5.TabIndex = 9;
            this.optionButton5.UseVisualStyleBackColor = true;
            this.optionButton5.Click += new EventHandler(this.optionButton5_Click);
            // 
            // optionButton3
            // 
            this.optionButton3.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.optionButton3.BackgroundImage = (Image)resources.GetObject("");
            this.optionButton3.BackgroundImageLayout = ImageLayout.Center;
            this.optionButton3.Location = new Point(405, 128);
            this.optionButton3.Name = "";
            this.optionButton3.Size = new Size(28, 23);
            this.optionButton3.TabIndex = 5;
            this.optionButton3.UseVisualStyleBackColor = true;
            this.optionButton3.Click += new EventHandler(this.optionButton3_Click);
            // 
            // optionComboBox4
            // 
            this.optionComboBox4.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.optionComboBox4.DropDownStyle = ComboBoxStyle.DropDownList;
            this.optionComboBox4.FormattingEnabled = true;
            this.optionComboBox4.Location = new Point(17, 175);
            this.optionComboBox4.Name = "";
            this.optionComboBox4.Size = new Size(382, 21);
            this.optionComboBox4.Sorted = true;
            this.optionComboBox4.TabIndex = 6;
            // 
            // optionComboBox2
            // 
            this.optionComboBox2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.optionComboBox2.DropDownStyle = ComboBoxStyle.DropDownList;
            this.optionComboBox2.FormattingEnabled = true;
            this.optionComboBox2.Location = new Point(17, 82);
            this.optionComboBox2.Name = "";
            this.optionComboBox2.Size = new Size(382, 21);
            this.optionComboBox2.Sorted = true;
            this.optionComboBox2.TabIndex = 2;
            // 
            // optionLabel5
            // 
            this.optionLabel5.AutoSize = true;
            this.optionLabel5.Location = new Point(17, 205);
            this.optionLabel5.Name = "";
            this.optionLabel5.Size = new Size(118, 13);
            this.optionLabel5.TabIndex = 18;
            this.optionLabel5.Text = "";
            // 
            // optionButton1
            // 
            this.optionButton1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.optionButton1.BackgroundImage = (Image)resources.GetObject("");
            this.optionButton1.BackgroundImageLayout = ImageLayout.Center;
            this.optionButton1.Location = new Point(405, 34);
            this.optionButton1.Name = "";
            this.optionButton1.Size = new Size(28, 23);
            this.optionButton1.TabIndex = 1;
            this.optionButton1.UseVisualStyleBackColor = true;
            this.optionButton1.Click += new EventHandler(this.optionButton1_Click);
            // 
            // optionLabel4
            // 
            this.optionLabel4.AutoSize = true;
            this.optionLabel4.Location = new Point(16, 158);
            this.optionLabel4.Name = "";
            this.optionLabel4.Size = new Size(123, 13);
            this.optionLabel4.TabIndex = 19;
            this.optionLabel4.Text = "";
            // 
            // optionLabel2
            // 
            this.optionLabel2.AutoSize = true;
            this.optionLabel2.Location = new Point(16, 65);
            this.optionLabel2.Name = "";
            this.optionLabel2.Size = new Size(115, 13);
            this.optionLabel2.TabIndex = 19;
            this.optionLabel2.Text = "";
            // 
            // typeGroupBox
            // 
            this.typeGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.typeGroupBox.Controls.Add(this.typeRadioButton5);
            this.typeGroupBox.Controls.Add(this.typeRadioButton4);
            this.typeGroupBox.Controls.Add(this.typeRadioButton3);
            this.typeGroupBox.Controls.Add(this.typeRadioButton2);
            this.typeGroupBox.Controls.Add(this.typeRadioButton1);
            this.typeGroupBox.Location = new Point(11, 10);
            this.typeGroupBox.Name = "";
            this.typeGroupBox.Size = new Size(449, 136);
            this.typeGroupBox.TabIndex = 0;
            this.typeGroupBox.TabStop = false;
            this.typeGroupBox.Text = "";
            // 
            // typeRadioButton5
            // 
            this.typeRadioButton5.AutoSize = true;
            this.typeRadioButton5.Location = new Point(20, 110);
            this.typeRadioButton5.Name = "";
            this.typeRadioButton5.Size = new Size(78, 17);
            this.typeRadioButton5.TabIndex = 4;
            this.typeRadioButton5.TabStop = true;
            this.typeRadioButton5.Text = "";
            this.typeRadioButton5.UseVisualStyleBackColor = true;
            this.typeRadioButton5.CheckedChanged += new EventHandler(this.option_CheckedChanged);
            // 
            // typeRadioButton4
            // 
            this.typeRadioButton4.AutoSize = true;
            this.typeRadioButton4.Location = new Point(20, 87);
            this.typeRadioButton4.Name = "";
            this.typeRadioButton4.Size = new Size(70, 17);
            this.typeRadioButton4.TabIndex = 3;
            this.typeRadioButton4.TabStop = true;
            this.typeRadioButton4.Text = "";
            this.typeRadioButton4.UseVisualStyleBackColor = true;
            this.typeRadioButton4.CheckedChanged += new EventHandler(this.option_CheckedChanged);
            // 
            // typeRadioButton3
            // 
            this.typeRadioButton3.AutoSize = true;
            this.typeRadioButton3.Location = new Point(20, 64);
            this.typeRadioButton3.Name = "";
            this.typeRadioButton3.Size = new Size(107, 17);
            this.typeRadioButton3.TabIndex = 2;
            this.typeRadioButton3.TabStop = true;
            this.typeRadioButton3.Text = "";
            this.typeRadioButton3.UseVisualStyleBackColor = true;
            this.typeRadioButton3.CheckedChanged += new EventHandler(this.option_CheckedChanged);
            // 
            // typeRadioButton2
            // 
            this.typeRadioButton2.AutoSize = true;
            this.typeRadioButton2.Location = new Point(20, 41);
            this.typeRadioButton2.Name = "";
            this.typeRadioButton2.Size = new Size(91, 17);
            this.typeRadioButton2.TabIndex = 1;
            this.typeRadioButton2.TabStop = true;
            this.typeRadioButton2.Text = "";
            this.typeRadioButton2.UseVisualStyleBackColor = true;
            this.typeRadioButton2.CheckedChanged += new EventHandler(this.option_CheckedChanged);
            // 
            // typeRadioButton1
            // 
            this.typeRadioButton1.AutoSize = true;
            this.typeRadioButton1.Location = new Point(20, 18);
            this.typeRadioButton1.Name = "";
            this.typeRadioButton1.Size = new Size(99, 17);
            this.typeRadioButton1.TabIndex = 0;
            this.typeRadioButton1.TabStop = true;
            this.typeRadioButton1.Text = "";
            this.typeRadioButton1.UseVisualStyleBackColor = true;
            this.typeRadioButton1.CheckedChanged += new EventHandler(this.option_CheckedChanged);
            // 
            // wizardPage2
            // 
            this.wizardPage2.Controls.Add(this.viewsGroupBox);
            this.wizardPage2.Location = new Point(4, 22);
            this.wizardPage2.Name = "";
            this.wizardPage2.Padding = new Padding(3);
            this.wizardPage2.Size = new Size(472, 434);
            this.wizardPage2.TabIndex = 1;
            this.wizardPage2.Text = "";
            this.wizardPage2.UseVisualStyleBackColor = true;
            // 
            // viewsGroupBox
            // 
            this.viewsGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.viewsGroupBox.Controls.Add(this.viewsDataGridView);
            this.viewsGroupBox.Controls.Add(this.gridButton1);
            this.viewsGroupBox.Controls.Add(this.gridButton2);
            this.viewsGroupBox.Location = new Point(6, 8);
            this.viewsGroupBox.Name = "";
            this.viewsGroupBox.Size = new Size(460, 420);
            this.viewsGroupBox.TabIndex = 0;
            this.viewsGroupBox.TabStop = false;
            this.viewsGroupBox.Text = "";
            // 
            // viewsDataGridView
            // 
            this.viewsDataGridView.AllowUserToAddRows = false;
            this.viewsDataGridView.AllowUserToDeleteRows = false;
            this.viewsDataGridView.AllowUserToResizeColumns = false;
            this.viewsDataGridView.AllowUserToResizeRows = false;
            this.viewsDataGridView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.viewsDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.viewsDataGridView.Columns.AddRange(new DataGridViewColumn[] {
            this.keyColumn,
            this.checkColumn,
            this.textColumn,
            this.extraColumn});
            this.viewsDataGridView.Location = new Point(6, 57);
            this.viewsDataGridView.Name = "";
            this.viewsDataGridView.RowHeadersVisible = false;
            this.viewsDataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.viewsDataGridView.Size = new Size(448, 357);
            this.viewsDataGridView.TabIndex = 2;
            // 
            // keyColumn
            // 
            this.keyColumn.HeaderText = "";
            this.keyColumn.Name = "";
            this.keyColumn.ReadOnly = true;
            this.keyColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.keyColumn.Visible = false;
            // 
            // checkColumn
            // 
            this.checkColumn.HeaderText = "";
            this.checkColumn.Name = "";
            this.checkColumn.Width = 50;
            // 
            // textColumn
            // 
            this.textColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.textColumn.HeaderText = "";
            this.textColumn.Name = "";
            this.textColumn.ReadOnly = true;
            this.textColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // extraColumn
            // 
            this.extraColumn.HeaderText = "";
            this.extraColumn.Name = "";
            this.extraColumn.ReadOnly = true;
            this.extraColumn.Visible = false;
            // 
            // gridButton1
            // 
            this.gridButton1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.gridButton1.BackgroundImage = (Image)resources.GetObject("");
            this.gridButton1.BackgroundImageLayout = ImageLayout.Center;
            this.gridButton1.Location = new Point(396, 19);
            this.gridButton1.Name = "";
            this.gridButton1.Size = new Size(28, 23);
            this.gridButton1.TabIndex = 0;
            this.gridButton1.UseVisualStyleBackColor = true;
            this.gridButton1.Click += new EventHandler(this.gridButton_Click);
            // 
            // gridButton2
            // 
            this.gridButton2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.gridButton2.BackgroundImage = (Image)resources.GetObject("");
            this.gridButton2.BackgroundImageLayout = ImageLayout.Center;
            this.gridButton2.Location = new Point(426, 19);
            this.gridButton2.Name = "";
            this.gridButton2.Size = new Size(28, 23);
            this.gridButton2.TabIndex = 1;
            this.gridButton2.UseVisualStyleBackColor = true;
            this.gridButton2.Click += new EventHandler(this.gridButton_Click);
            // 
            // wizardPage3
            // 
            this.wizardPage3.Controls.Add(this.layoutCheckBox1);
            this.wizardPage3.Controls.Add(this.layoutPanel);
            this.wizardPage3.Controls.Add(this.layoutComboBox1);
            this.wizardPage3.Controls.Add(this.layoutButton1);
            this.wizardPage3.Controls.Add(this.layoutLabel1);
            this.wizardPage3.Location = new Point(4, 22);
            this.wizardPage3.Name = "";
            this.wizardPage3.Padding = new Padding(3);
            this.wizardPage3.Size = new Size(472, 434);
            this.wizardPage3.TabIndex = 3;
            this.wizardPage3.Text = "";
            this.wizardPage3.UseVisualStyleBackColor = true;
            // 
            // layoutCheckBox1
            // 
            this.layoutCheckBox1.AutoSize = true;
            this.layoutCheckBox1.Checked = true;
            this.layoutCheckBox1.CheckState = CheckState.Checked;
            this.layoutCheckBox1.Location = new Point(22, 61);
            this.layoutCheckBox1.Name = "";
            this.layoutCheckBox1.Size = new Size(136, 17);
            this.layoutCheckBox1.TabIndex = 27;
            this.layoutCheckBox1.Text = "";
            this.layoutCheckBox1.UseVisualStyleBackColor = true;
            this.layoutCheckBox1.CheckedChanged += new EventHandler(this.option_CheckedChanged);
            // 
            // layoutPanel
            // 
            this.layoutPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.layoutPanel.Controls.Add(this.panelButton3);
            this.layoutPanel.Controls.Add(this.panelComboBox6);
            this.layoutPanel.Controls.Add(this.panelButton2);
            this.layoutPanel.Controls.Add(this.panelLabel5);
            this.layoutPanel.Controls.Add(this.panelCheckBox2);
            this.layoutPanel.Controls.Add(this.panelCheckBox1);
            this.layoutPanel.Controls.Add(this.panelCheckBox3);
            this.layoutPanel.Controls.Add(this.innerPanel);
            this.layoutPanel.Controls.Add(this.panelComboBox1);
            this.layoutPanel.Controls.Add(this.panelLabel1);
            this.layoutPanel.Controls.Add(this.panelComboBox5);
            this.layoutPanel.Controls.Add(this.panelComboBox4);
            this.layoutPanel.Controls.Add(this.panelLabel2);
            this.layoutPanel.Controls.Add(this.panelLabel4);
            this.layoutPanel.Controls.Add(this.panelComboBox3);
            this.layoutPanel.Controls.Add(this.panelLabel3);
            this.layoutPanel.Controls.Add(this.panelComboBox2);
            this.layoutPanel.Controls.Add(this.panelButton1);
            this.layoutPanel.Location = new Point(8, 84);
            this.layoutPanel.Name = "";
            this.layoutPanel.Size = new Size(453, 344);
            this.layoutPanel.TabIndex = 28;
            // 
            // panelButton3
            // 
            this.panelButton3.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.panelButton3.Location = new Point(359, 168);
            this.panelButton3.Name = "";
            this.panelButton3.Size = new Size(91, 23);
            this.panelButton3.TabIndex = 43;
            this.panelButton3.Text = "";
            this.panelButton3.UseVisualStyleBackColor = true;
            this.panelButton3.Click += new EventHandler(this.panelButton3_Click);
            // 
            // panelComboBox6
            // 
            this.panelComboBox6.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.panelComboBox6.DropDownStyle = ComboBoxStyle.DropDownList;
            this.panelComboBox6.FormattingEnabled = true;
            this.panelComboBox6.Location = new Point(57, 169);
            this.panelComboBox6.Name = "";
            this.panelComboBox6.Size = new Size(259, 21);
            this.panelComboBox6.Sorted = true;
            this.panelComboBox6.TabIndex = 41;
            // 
            // panelButton2
            // 
            this.panelButton2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.panelButton2.BackgroundImage = (Image)resources.GetObject("");
            this.panelButton2.BackgroundImageLayout = ImageLayout.Center;
            this.panelButton2.Location = new Point(324, 168);
            this.panelButton2.Name = "";
            this.panelButton2.Size = new Size(28, 23);
            this.panelButton2.TabIndex = 42;
            this.panelButton2.UseVisualStyleBackColor = true;
            this.panelButton2.Click += new EventHandler(this.panelButton2_Click);
            // 
            // panelLabel5
            // 
            this.panelLabel5.AutoSize = true;
            this.panelLabel5.Location = new Point(12, 172);
            this.panelLabel5.Name = "";
            this.panelLabel5.Size = new Size(36, 13);
            this.panelLabel5.TabIndex = 40;
            this.panelLabel5.Text = "";
            // 
            // panelCheckBox2
            // 
            this.panelCheckBox2.AutoSize = true;
            this.panelCheckBox2.Location = new Point(222, 145);
            this.panelCheckBox2.Name = "";
            this.panelCheckBox2.Size = new Size(144, 17);
            this.panelCheckBox2.TabIndex = 38;
            this.panelCheckBox2.Text = "";
            this.panelCheckBox2.UseVisualStyleBackColor = true;
            // 
            // panelCheckBox1
            // 
            this.panelCheckBox1.AutoSize = true;
            this.panelCheckBox1.Location = new Point(15, 145);
            this.panelCheckBox1.Name = "";
            this.panelCheckBox1.Size = new Size(158, 17);
            this.panelCheckBox1.TabIndex = 39;
            this.panelCheckBox1.Text = "";
            this.panelCheckBox1.UseVisualStyleBackColor = true;
            // 
            // panelCheckBox3
            // 
            this.panelCheckBox3.AutoSize = true;
            this.panelCheckBox3.Location = new Point(13, 198);
            this.panelCheckBox3.Name = "";
            this.panelCheckBox3.Size = new Size(168, 17);
            this.panelCheckBox3.TabIndex = 29;
            this.panelCheckBox3.Text = "";
            this.panelCheckBox3.UseVisualStyleBackColor = true;
            this.panelCheckBox3.CheckedChanged += new EventHandler(this.option_CheckedChanged);
            // 
            // innerPanel
            // 
            this.innerPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.innerPanel.Controls.Add(this.innerLabel1);
            this.innerPanel.Controls.Add(this.splitContainer);
            this.innerPanel.Controls.Add(this.innerTextBox);
            this.innerPanel.Controls.Add(this.innerLabel2);
            this.innerPanel.Controls.Add(this.innerLabel3);
            this.innerPanel.Location = new Point(3, 221);
            this.innerPanel.Name = "";
            this.innerPanel.Size = new Size(447, 121);
            this.innerPanel.TabIndex = 30;
            // 
            // innerLabel1
            // 
            this.innerLabel1.AutoSize = true;
            this.innerLabel1.Location = new Point(122, 30);
            this.innerLabel1.Name = "";
            this.innerLabel1.Size = new Size(197, 13);
            this.innerLabel1.TabIndex = 20;
            this.innerLabel1.Text = "";
            // 
            // splitContainer
            // 
            this.splitContainer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.splitContainer.Location = new Point(117, 46);
            this.splitContainer.Name = "";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.leftLabel);
            this.splitContainer.Panel1.Controls.Add(this.leftCheckedListBox);
            this.splitContainer.Panel1.Controls.Add(this.leftButton1);
            this.splitContainer.Panel1.Controls.Add(this.leftButton2);
            this.splitContainer.Panel1MinSize = 150;
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.rightLabel);
            this.splitContainer.Panel2.Controls.Add(this.rightCheckedListBox);
            this.splitContainer.Panel2.Controls.Add(this.rightButton1);
            this.splitContainer.Panel2.Controls.Add(this.rightButton2);
            this.splitContainer.Panel2MinSize = 150;
            this.splitContainer.Size = new Size(327, 75);
            this.splitContainer.SplitterDistance = 155;
            this.splitContainer.TabIndex = 19;
            // 
            // leftLabel
            // 
            this.leftLabel.AutoSize = true;
            this.leftLabel.Location = new Point(7, 4);
            this.leftLabel.Name = "";
            this.leftLabel.Size = new Size(44, 13);
            this.leftLabel.TabIndex = 17;
            this.leftLabel.Text = "";
            // 
            // leftCheckedListBox
            // 
            this.leftCheckedListBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.leftCheckedListBox.FormattingEnabled = true;
            this.leftCheckedListBox.Location = new Point(0, 24);
            this.leftCheckedListBox.Name = "";
            this.leftCheckedListBox.Size = new Size(152, 49);
            this.leftCheckedListBox.TabIndex = 3;
            // 
            // leftButton1
            // 
            this.leftButton1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.leftButton1.BackgroundImage = (Image)resources.GetObject("");
            this.leftButton1.BackgroundImageLayout = ImageLayout.Center;
            this.leftButton1.Location = new Point(124, 0);
            this.leftButton1.Name = "";
            this.leftButton1.Size = new Size(28, 23);
            this.leftButton1.TabIndex = 1;
            this.leftButton1.UseVisualStyleBackColor = true;
            this.leftButton1.Click += new EventHandler(this.leftButton1_Click);
            // 
            // leftButton2
            // 
            this.leftButton2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.leftButton2.BackgroundImage = (Image)resources.GetObject("");
            this.leftButton2.BackgroundImageLayout = ImageLayout.Center;
            this.leftButton2.Location = new Point(92, 0);
            this.leftButton2.Name = "";
            this.leftButton2.Size = new Size(28, 23);
            this.leftButton2.TabIndex = 0;
            this.leftButton2.UseVisualStyleBackColor = true;
            this.leftButton2.Click += new EventHandler(this.leftButton2_Click);
            // 
            // rightLabel
            // 
            this.rightLabel.AutoSize = true;
            this.rightLabel.Location = new Point(5, 5);
            this.rightLabel.Name = "";
            this.rightLabel.Size = new Size(55, 13);
            this.rightLabel.TabIndex = 17;
            this.rightLabel.Text = "";
            // 
            // rightCheckedListBox
            // 
            this.rightCheckedListBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.rightCheckedListBox.FormattingEnabled = true;
            this.rightCheckedListBox.Location = new Point(3, 24);
            this.rightCheckedListBox.Name = "";
            this.rightCheckedListBox.Size = new Size(162, 49);
            this.rightCheckedListBox.TabIndex = 5;
            // 
            // rightButton1
            // 
            this.rightButton1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.rightButton1.BackgroundImage = (Image)resources.GetObject("");
            this.rightButton1.BackgroundImageLayout = ImageLayout.Center;
            this.rightButton1.Location = new Point(137, 0);
            this.rightButton1.Name = "";
            this.rightButton1.Size = new Size(28, 23);
            this.rightButton1.TabIndex = 1;
            this.rightButton1.UseVisualStyleBackColor = true;
            this.rightButton1.Click += new EventHandler(this.rightButton1_Click);
            // 
            // rightButton2
            // 
            this.rightButton2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.rightButton2.BackgroundImage = (Image)resources.GetObject("");
            this.rightButton2.BackgroundImageLayout = ImageLayout.Center;
            this.rightButton2.Location = new Point(105, 0);
            this.rightButton2.Name = "";
            this.rightButton2.Size = new Size(28, 23);
            this.rightButton2.TabIndex = 0;
            this.rightButton2.UseVisualStyleBackColor = true;
            this.rightButton2.Click += new EventHandler(this.rightButton2_Click);
            // 
            // innerTextBox
            // 
            this.innerTextBox.Location = new Point(125, 7);
            this.innerTextBox.Name = "";
            this.innerTextBox.Size = new Size(75, 20);
            this.innerTextBox.TabIndex = 6;
            // 
            // innerLabel2
            // 
            this.innerLabel2.AutoSize = true;
            this.innerLabel2.Location = new Point(21, 10);
            this.innerLabel2.Name = "";
            this.innerLabel2.Size = new Size(88, 13);
            this.innerLabel2.TabIndex = 17;
            this.innerLabel2.Text = "";
            // 
            // innerLabel3
            // 
            this.innerLabel3.Location = new Point(25, 49);
            this.innerLabel3.Name = "";
            this.innerLabel3.Size = new Size(86, 74);
            this.innerLabel3.TabIndex = 17;
            this.innerLabel3.Text = "";
            // 
            // panelComboBox1
            // 
            this.panelComboBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.panelComboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.panelComboBox1.FormattingEnabled = true;
            this.panelComboBox1.Location = new Point(9, 5);
            this.panelComboBox1.Name = "";
            this.panelComboBox1.Size = new Size(407, 21);
            this.panelComboBox1.Sorted = true;
            this.panelComboBox1.TabIndex = 0;
            this.panelComboBox1.SelectedIndexChanged += new EventHandler(this.panelComboBox1_SelectedIndexChanged);
            // 
            // panelLabel1
            // 
            this.panelLabel1.AutoSize = true;
            this.panelLabel1.Location = new Point(31, 35);
            this.panelLabel1.Name = "";
            this.panelLabel1.Size = new Size(43, 13);
            this.panelLabel1.TabIndex = 28;
            this.panelLabel1.Text = "";
            // 
            // panelComboBox5
            // 
            this.panelComboBox5.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.panelComboBox5.DropDownStyle = ComboBoxStyle.DropDownList;
            this.panelComboBox5.FormattingEnabled = true;
            this.panelComboBox5.Location = new Point(211, 113);
            this.panelComboBox5.Name = "";
            this.panelComboBox5.Size = new Size(239, 21);
            this.panelComboBox5.Sorted = true;
            this.panelComboBox5.TabIndex = 5;
            // 
            // panelComboBox4
            // 
            this.panelComboBox4.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.panelComboBox4.DropDownStyle = ComboBoxStyle.DropDownList;
            this.panelComboBox4.FormattingEnabled = true;
            this.panelComboBox4.Location = new Point(211, 86);
            this.panelComboBox4.Name = "";
            this.panelComboBox4.Size = new Size(239, 21);
            this.panelComboBox4.Sorted = true;
            this.panelComboBox4.TabIndex = 4;
            // 
            // panelLabel2
            // 
            this.panelLabel2.AutoSize = true;
            this.panelLabel2.Location = new Point(31, 62);
            this.panelLabel2.Name = "";
            this.panelLabel2.Size = new Size(114, 13);
            this.panelLabel2.TabIndex = 28;
            this.panelLabel2.Text = "";
            // 
            // panelLabel4
            // 
            this.panelLabel4.AutoSize = true;
            this.panelLabel4.Location = new Point(30, 116);
            this.panelLabel4.Name = "";
            this.panelLabel4.Size = new Size(54, 13);
            this.panelLabel4.TabIndex = 28;
            this.panelLabel4.Text = "";
            // 
            // panelComboBox3
            // 
            this.panelComboBox3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.panelComboBox3.DropDownStyle = ComboBoxStyle.DropDownList;
            this.panelComboBox3.FormattingEnabled = true;
            this.panelComboBox3.Location = new Point(211, 59);
            this.panelComboBox3.Name = "";
            this.panelComboBox3.Size = new Size(239, 21);
            this.panelComboBox3.Sorted = true;
            this.panelComboBox3.TabIndex = 3;
            // 
            // panelLabel3
            // 
            this.panelLabel3.AutoSize = true;
            this.panelLabel3.Location = new Point(30, 89);
            this.panelLabel3.Name = "";
            this.panelLabel3.Size = new Size(123, 13);
            this.panelLabel3.TabIndex = 28;
            this.panelLabel3.Text = "";
            // 
            // panelComboBox2
            // 
            this.panelComboBox2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.panelComboBox2.DropDownStyle = ComboBoxStyle.DropDownList;
            this.panelComboBox2.FormattingEnabled = true;
            this.panelComboBox2.Location = new Point(211, 32);
            this.panelComboBox2.Name = "";
            this.panelComboBox2.Size = new Size(239, 21);
            this.panelComboBox2.Sorted = true;
            this.panelComboBox2.TabIndex = 2;
            // 
            // panelButton1
            // 
            this.panelButton1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.panelButton1.BackgroundImage = (Image)resources.GetObject("");
            this.panelButton1.BackgroundImageLayout = ImageLayout.Center;
            this.panelButton1.Location = new Point(422, 4);
            this.panelButton1.Name = "";
            this.panelButton1.Size = new Size(28, 23);
            this.panelButton1.TabIndex = 1;
            this.panelButton1.UseVisualStyleBackColor = true;
            this.panelButton1.Click += new EventHandler(this.panelButton1_Click);
            // 
            // layoutComboBox1
            // 
            this.layoutComboBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.layoutComboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.layoutComboBox1.FormattingEnabled = true;
            this.layoutComboBox1.Location = new Point(17, 28);
            this.layoutComboBox1.Name = "";
            this.layoutComboBox1.Size = new Size(407, 21);
            this.layoutComboBox1.Sorted = true;
            this.layoutComboBox1.TabIndex = 25;
            // 
            // layoutButton1
            // 
            this.layoutButton1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.layoutButton1.BackgroundImage = (Image)resources.GetObject("");
            this.layoutButton1.BackgroundImageLayout = ImageLayout.Center;
            this.layoutButton1.Location = new Point(430, 28);
            this.layoutButton1.Name = "";
            this.layoutButton1.Size = new Size(28, 23);
            this.layoutButton1.TabIndex = 26;
            this.layoutButton1.UseVisualStyleBackColor = true;
            this.layoutButton1.Click += new EventHandler(this.layoutButton1_Click);
            // 
            // layoutLabel1
            // 
            this.layoutLabel1.AutoSize = true;
            this.layoutLabel1.Location = new Point(23, 12);
            this.layoutLabel1.Name = "";
            this.layoutLabel1.Size = new Size(96, 13);
            this.layoutLabel1.TabIndex = 29;
            this.layoutLabel1.Text = "";
            // 
            // wizardPage4
            // 
            this.wizardPage4.Controls.Add(this.outputGroupBox2);
            this.wizardPage4.Controls.Add(this.outputGroupBox3);
            this.wizardPage4.Controls.Add(this.outputGroupBox1);
            this.wizardPage4.Location = new Point(4, 22);
            this.wizardPage4.Name = "";
            this.wizardPage4.Padding = new Padding(3);
            this.wizardPage4.Size = new Size(472, 434);
            this.wizardPage4.TabIndex = 2;
            this.wizardPage4.Text = "";
            this.wizardPage4.UseVisualStyleBackColor = true;
            // 
            // outputGroupBox2
            // 
            this.outputGroupBox2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.outputGroupBox2.Controls.Add(this.outputTextBox2);
            this.outputGroupBox2.Location = new Point(10, 170);
            this.outputGroupBox2.Name = "";
            this.outputGroupBox2.Size = new Size(456, 58);
            this.outputGroupBox2.TabIndex = 2;
            this.outputGroupBox2.TabStop = false;
            this.outputGroupBox2.Text = "";
            // 
            // outputTextBox2
            // 
            this.outputTextBox2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.outputTextBox2.Location = new Point(162, 23);
            this.outputTextBox2.Name = "";
            this.outputTextBox2.Size = new Size(244, 20);
            this.outputTextBox2.TabIndex = 2;
            // 
            // outputGroupBox3
            // 
            this.outputGroupBox3.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.outputGroupBox3.Controls.Add(this.outputTextBox3);
            this.outputGroupBox3.Controls.Add(this.outputButton2);
            this.outputGroupBox3.Controls.Add(this.outputButton3);
            this.outputGroupBox3.Controls.Add(this.outputLabel4);
            this.outputGroupBox3.Controls.Add(this.outputLabel5);
            this.outputGroupBox3.Controls.Add(this.outputLabel6);
            this.outputGroupBox3.Controls.Add(this.outputLabel7);
            this.outputGroupBox3.Location = new Point(10, 234);
            this.outputGroupBox3.Name = "";
            this.outputGroupBox3.Size = new Size(456, 169);
            this.outputGroupBox3.TabIndex = 1;
            this.outputGroupBox3.TabStop = false;
            this.outputGroupBox3.Text = "";
            // 
            // outputTextBox3
            // 
            this.outputTextBox3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.outputTextBox3.Location = new Point(21, 42);
            this.outputTextBox3.Name = "";
            this.outputTextBox3.Size = new Size(385, 20);
            this.outputTextBox3.TabIndex = 0;
            // 
            // outputButton2
            // 
            this.outputButton2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.outputButton2.BackgroundImageLayout = ImageLayout.Center;
            this.outputButton2.Location = new Point(412, 40);
            this.outputButton2.Name = "";
            this.outputButton2.Size = new Size(28, 23);
            this.outputButton2.TabIndex = 1;
            this.outputButton2.Text = "";
            this.outputButton2.UseVisualStyleBackColor = true;
            this.outputButton2.Click += new EventHandler(this.outputButton2_Click);
            // 
            // outputButton3
            // 
            this.outputButton3.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.outputButton3.BackgroundImageLayout = ImageLayout.Center;
            this.outputButton3.Location = new Point(412, 74);
            this.outputButton3.Name = "";
            this.outputButton3.Size = new Size(28, 23);
            this.outputButton3.TabIndex = 3;
            this.outputButton3.Text = "";
            this.outputButton3.UseVisualStyleBackColor = true;
            this.outputButton3.Click += new EventHandler(this.outputButton3_Click);
            // 
            // outputLabel4
            // 
            this.outputLabel4.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.outputLabel4.AutoEllipsis = true;
            this.outputLabel4.BorderStyle = BorderStyle.FixedSingle;
            this.outputLabel4.Location = new Point(21, 74);
            this.outputLabel4.Name = "";
            this.outputLabel4.Size = new Size(385, 23);
            this.outputLabel4.TabIndex = 2;
            this.outputLabel4.Text = "";
            this.outputLabel4.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // outputLabel5
            // 
            this.outputLabel5.AutoSize = true;
            this.outputLabel5.Location = new Point(18, 22);
            this.outputLabel5.Name = "";
            this.outputLabel5.Size = new Size(152, 13);
            this.outputLabel5.TabIndex = 24;
            this.outputLabel5.Text = "";
            // 
            // outputLabel6
            // 
            this.outputLabel6.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.outputLabel6.AutoEllipsis = true;
            this.outputLabel6.Location = new Point(50, 128);
            this.outputLabel6.Name = "";
            this.outputLabel6.Size = new Size(370, 27);
            this.outputLabel6.TabIndex = 24;
            this.outputLabel6.Text = "";
            // 
            // outputLabel7
            // 
            this.outputLabel7.AutoSize = true;
            this.outputLabel7.Location = new Point(36, 110);
            this.outputLabel7.Name = "";
            this.outputLabel7.Size = new Size(122, 13);
            this.outputLabel7.TabIndex = 24;
            this.outputLabel7.Text = "";
            // 
            // outputGroupBox1
            // 
            this.outputGroupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.outputGroupBox1.Controls.Add(this.outputTextBox1);
            this.outputGroupBox1.Controls.Add(this.outputButton1);
            this.outputGroupBox1.Controls.Add(this.outputNumericUpDown);
            this.outputGroupBox1.Controls.Add(this.outputComboBox);
            this.outputGroupBox1.Controls.Add(this.outputLabel1);
            this.outputGroupBox1.Controls.Add(this.outputLabel2);
            this.outputGroupBox1.Controls.Add(this.outputLabel3);
            this.outputGroupBox1.Location = new Point(10, 9);
            this.outputGroupBox1.Name = "";
            this.outputGroupBox1.Size = new Size(456, 154);
            this.outputGroupBox1.TabIndex = 0;
            this.outputGroupBox1.TabStop = false;
            this.outputGroupBox1.Text = "";
            // 
            // outputTextBox1
            // 
            this.outputTextBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.outputTextBox1.Location = new Point(162, 109);
            this.outputTextBox1.Name = "";
            this.outputTextBox1.Size = new Size(244, 20);
            this.outputTextBox1.TabIndex = 2;
            // 
            // outputButton1
            // 
            this.outputButton1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.outputButton1.BackgroundImageLayout = ImageLayout.Center;
            this.outputButton1.Location = new Point(412, 107);
            this.outputButton1.Name = "";
            this.outputButton1.Size = new Size(28, 23);
            this.outputButton1.TabIndex = 3;
            this.outputButton1.Text = "";
            this.outputButton1.UseVisualStyleBackColor = true;
            this.outputButton1.Click += new EventHandler(this.outputButton1_Click);
            // 
            // outputNumericUpDown
            // 
            this.outputNumericUpDown.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.outputNumericUpDown.Location = new Point(200, 79);
            this.outputNumericUpDown.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.outputNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.outputNumericUpDown.Name = "";
            this.outputNumericUpDown.Size = new Size(206, 20);
            this.outputNumericUpDown.TabIndex = 1;
            this.outputNumericUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // outputComboBox
            // 
            this.outputComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.outputComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.outputComboBox.FormattingEnabled = true;
            this.outputComboBox.Location = new Point(21, 46);
            this.outputComboBox.Name = "";
            this.outputComboBox.Size = new Size(385, 21);
            this.outputComboBox.Sorted = true;
            this.outputComboBox.TabIndex = 0;
            // 
            // outputLabel1
            // 
            this.outputLabel1.AutoSize = true;
            this.outputLabel1.Location = new Point(36, 112);
            this.outputLabel1.Name = "";
            this.outputLabel1.Size = new Size(120, 13);
            this.outputLabel1.TabIndex = 24;
            this.outputLabel1.Text = "";
            // 
            // outputLabel2
            // 
            this.outputLabel2.AutoSize = true;
            this.outputLabel2.Location = new Point(36, 81);
            this.outputLabel2.Name = "";
            this.outputLabel2.Size = new Size(107, 13);
            this.outputLabel2.TabIndex = 24;
            this.outputLabel2.Text = "";
            // 
            // outputLabel3
            // 
            this.outputLabel3.AutoSize = true;
            this.outputLabel3.Location = new Point(18, 24);
            this.outputLabel3.Name = "";
            this.outputLabel3.Size = new Size(99, 13);
            this.outputLabel3.TabIndex = 25;
            this.outputLabel3.Text = "";
            // 
            // CreateLayoutsForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(504, 561);
            this.Controls.Add(this.wizardControl);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.nextButton);
            this.Controls.Add(this.backButton);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.statusStrip);
            this.Icon = (Icon)resources.GetObject("");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(520, 600);
            this.Name = "";
            this.Text = "";
            this.FormClosing += new FormClosingEventHandler(this.CreateLayoutsForm_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.CreateLayoutsForm_FormClosed);
            this.Shown += new EventHandler(this.CreateLayoutsForm_Shown);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.wizardControl.ResumeLayout(false);
            this.wizardPage1.ResumeLayout(false);
            this.optionsGroupBox.ResumeLayout(false);
            this.optionsGroupBox.PerformLayout();
            this.typeGroupBox.ResumeLayout(false);
            this.typeGroupBox.PerformLayout();
            this.wizardPage2.ResumeLayout(false);
            this.viewsGroupBox.ResumeLayout(false);
            ((ISupportInitialize)this.viewsDataGridView).EndInit();
            this.wizardPage3.ResumeLayout(false);
            this.wizardPage3.PerformLayout();
            this.layoutPanel.ResumeLayout(false);
            this.layoutPanel.PerformLayout();
            this.innerPanel.ResumeLayout(false);
            this.innerPanel.PerformLayout();
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel1.PerformLayout();
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.Panel2.PerformLayout();
            ((ISupportInitialize)this.splitContainer).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.wizardPage4.ResumeLayout(false);
            this.outputGroupBox2.ResumeLayout(false);
            this.outputGroupBox2.PerformLayout();
            this.outputGroupBox3.ResumeLayout(false);
            this.outputGroupBox3.PerformLayout();
            this.outputGroupBox1.ResumeLayout(false);
            this.outputGroupBox1.PerformLayout();
            ((ISupportInitialize)this.outputNumericUpDown).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
