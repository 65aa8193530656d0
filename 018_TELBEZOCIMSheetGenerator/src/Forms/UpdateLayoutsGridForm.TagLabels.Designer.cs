using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TELBEZO.CIM.SheetGenerator.Properties;

namespace TELBEZO.CIM.SheetGenerator.Forms
{
    partial class UpdateLayoutsGridForm
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UpdateLayoutsGridForm));
            toolStrip1 = new ToolStrip();
            toolStripDropDownButtonMenu = new ToolStripDropDownButton();
            menuItemHidden1 = new ToolStripMenuItem();
            menuItemHidden2 = new ToolStripMenuItem();
            menuItemHidden3 = new ToolStripMenuItem();
            menuItemHidden4 = new ToolStripMenuItem();
            menuItemHidden5 = new ToolStripMenuItem();
            toolStripSeparator1 = new ToolStripSeparator();
            menuItemHidden6 = new ToolStripMenuItem();
            menuItemHidden7 = new ToolStripMenuItem();
            menuItemHidden8 = new ToolStripMenuItem();
            toolStripSeparator2 = new ToolStripSeparator();
            addLayoutMenuItem = new ToolStripMenuItem();
            toolStripSeparator3 = new ToolStripSeparator();
            addModelLayoutMenuItem = new ToolStripMenuItem();
            addPaperSpaceLayoutMenuItem = new ToolStripMenuItem();
            layoutMenuItem = new ToolStripMenuItem();
            sheetsetMenuItem = new ToolStripMenuItem();
            duplicateSheetsetMenuItem = new ToolStripMenuItem();
            deleteSheetsetMenuItem = new ToolStripMenuItem();
            toolStripSeparator4 = new ToolStripSeparator();
            reportIssueMenuItem = new ToolStripMenuItem();
            toolStripButtonHidden1 = new ToolStripButton();
            toolStripButtonHidden2 = new ToolStripButton();
            toolStripButtonHidden3 = new ToolStripButton();
            toolStripButtonHidden4 = new ToolStripButton();
            toolStripSeparator5 = new ToolStripSeparator();
            toolStripButtonHidden5 = new ToolStripButton();
            toolStripButtonHidden6 = new ToolStripButton();
            toolStripButtonHidden7 = new ToolStripButton();
            toolStripSeparator6 = new ToolStripSeparator();
            addLayoutButton = new ToolStripButton();
            toolStripSeparator7 = new ToolStripSeparator();
            tagsButton = new ToolStripButton();
            addPaperSpaceLayoutButton = new ToolStripButton();
            titleBlockButton = new ToolStripButton();
            layoutButton = new ToolStripButton();
            statusStrip1 = new StatusStrip();
            toolStripProgressBar1 = new ToolStripProgressBar();
            myWizardControl1 = new WizardControl();
            paddingButton = new Button();
            tabPageLayouts = new TabPage();
            groupBoxLabelLayouts = new GroupBox();
            panelLabelLayout = new Panel();
            labelNameLabel = new Label();
            labelLayoutSpace = new Label();
            deComboLabel = new ComboBox();
            buttonUpdateDecal = new Button();
            buttonManageLabels = new Button();
            labelTitleblockWithTags = new Label();
            labelPdfStampLayout = new Label();
            deComboTagNameOnPdfStamp = new ComboBox();
            deComboTagNameOnTitleblock = new ComboBox();
            deComboLocationLabels = new ComboBox();
            buttonShowLayoutPoint = new Button();
            matchandUpdateLayoutSpaceButton = new Button();
            debCheckboxLabelLayouts = new CheckBox();
            groupBoxTagLabels = new GroupBox();
            labelDropDownLabels = new Label();
            labelSweepingPattern = new Label();
            deComboRelativeX = new ComboBox();
            buttonSyncDropdown = new Button();
            buttonManageTagLabels = new Button();
            deComboLabelBlocks = new ComboBox();
            buttonBlockUpdate = new Button();
            buttonMatchAndUpdate = new Button();
            groupBoxMatchTags = new GroupBox();
            label4 = new Label();
            deComboDefaultSweep = new ComboBox();
            buttonLabelSync = new Button();
            label11 = new Label();
            deComboLabelSync = new ComboBox();
            buttonSyncLabelBlocks = new Button();
            groupBox3 = new GroupBox();
            label3 = new Label();
            deComboAuthenticationAutodesk = new ComboBox();
            buttonTestUrl = new Button();
            tbCustomUrl = new TextBox();
            radioButtonCustomUrl = new RadioButton();
            radioButtonDefaultUrl = new RadioButton();
            tabPageTitleBlocks = new TabPage();
            groupBoxTagLocations = new GroupBox();
            buttonAssignTitle = new Button();
            cbActiveTitleblock = new Label();
            cbApplicationSweep = new Label();
            lblPatteneComboLabel = new Label();
            radioButton2 = new RadioButton();
            radioButton1 = new RadioButton();
            groupBoxLayoutSelect = new GroupBox();
            deComboNewLayout = new ComboBox();
            groupBox4 = new GroupBox();
            tbAssignTitle = new TextBox();
            buttonAssign = new Button();
            tabPageSettings = new TabPage();
            groupBox2 = new GroupBox();
            dataGridViewTagMap = new DataGridView();
            colDelete = new DataGridViewTextBoxColumn();
            colEnabled = new DataGridViewCheckBoxColumn();
            colCompact = new DataGridViewComboBoxColumn();
            colDdLabelName = new DataGridViewComboBoxColumn();
            colTbLabelName = new DataGridViewTextBoxColumn();
            colTitle = new DataGridViewTextBoxColumn();
            buttonLoadDefault = new Button();
            buttonLoadCustom = new Button();
            buttonFinish = new Button();
            buttonCancel = new Button();
            toolTip1 = new ToolTip(components);
            toolStrip1.SuspendLayout();
            statusStrip1.SuspendLayout();
            myWizardControl1.SuspendLayout();
            tabPageLayouts.SuspendLayout();
            groupBoxLabelLayouts.SuspendLayout();
            panelLabelLayout.SuspendLayout();
            groupBoxTagLabels.SuspendLayout();
            groupBoxMatchTags.SuspendLayout();
            groupBox3.SuspendLayout();
            tabPageTitleBlocks.SuspendLayout();
            groupBoxTagLocations.SuspendLayout();
            groupBoxLayoutSelect.SuspendLayout();
            groupBox4.SuspendLayout();
            tabPageSettings.SuspendLayout();
            groupBox2.SuspendLayout();
            ((ISupportInitialize)dataGridViewTagMap).BeginInit();
            SuspendLayout();
            //
            // toolStrip1
            //
            toolStrip1.BackColor = Color.White;
            toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            toolStrip1.Items.AddRange(new ToolStripItem[]
            {
                toolStripDropDownButtonMenu, toolStripButtonHidden1,
                toolStripButtonHidden2, toolStripButtonHidden3,
                toolStripButtonHidden4, toolStripSeparator5, toolStripButtonHidden5,
                toolStripButtonHidden6, toolStripButtonHidden7,
                toolStripSeparator6, addLayoutButton, toolStripSeparator7,
                tagsButton, addPaperSpaceLayoutButton, titleBlockButton,
                layoutButton
            });
            toolStrip1.Location = new Point(0, 0);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Padding = new Padding(0);
            toolStrip1.Size = new Size(479, 43);
            toolStrip1.TabIndex = 12;
            toolStrip1.Text = "toolStrip1";
            //
            // toolStripDropDownButtonMenu
            //
            toolStripDropDownButtonMenu.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripDropDownButtonMenu.DropDownItems.AddRange(new ToolStripItem[]
            {
                menuItemHidden1, menuItemHidden2,
                menuItemHidden3, menuItemHidden4,
                menuItemHidden5, toolStripSeparator1,
                menuItemHidden6, menuItemHidden7,
                menuItemHidden8, toolStripSeparator2,
                addLayoutMenuItem, toolStripSeparator3,
                addModelLayoutMenuItem, addPaperSpaceLayoutMenuItem,
                layoutMenuItem, sheetsetMenuItem,
                duplicateSheetsetMenuItem, deleteSheetsetMenuItem,
                toolStripSeparator4, reportIssueMenuItem
            });
            toolStripDropDownButtonMenu.Image = (Image)resources.GetObject("toolStripDropDownButtonMenu.Image");
            toolStripDropDownButtonMenu.ImageScaling = ToolStripItemImageScaling.None;
            toolStripDropDownButtonMenu.ImageTransparentColor = Color.Transparent;
            toolStripDropDownButtonMenu.Name = "toolStripDropDownButtonMenu";
            toolStripDropDownButtonMenu.Padding = new Padding(2);
            toolStripDropDownButtonMenu.Size = new Size(49, 40);
            //
            // menuItemHidden1
            //
            menuItemHidden1.Image = (Image)resources.GetObject("menuItemHidden1.Image");
            menuItemHidden1.Name = "menuItemHidden1";
            menuItemHidden1.Size = new Size(158, 22);
            menuItemHidden1.Text = "Text";
            menuItemHidden1.ToolTipText = "Text";
            menuItemHidden1.Visible = false;
            //
            // menuItemHidden2
            //
            menuItemHidden2.Image = (Image)resources.GetObject("menuItemHidden2.Image");
            menuItemHidden2.Name = "menuItemHidden2";
            menuItemHidden2.Size = new Size(158, 22);
            menuItemHidden2.Text = "Layout";
            menuItemHidden2.ToolTipText = "Layout";
            menuItemHidden2.Visible = false;
            //
            // menuItemHidden3
            //
            menuItemHidden3.Image = (Image)resources.GetObject("menuItemHidden3.Image");
            menuItemHidden3.Name = "menuItemHidden3";
            menuItemHidden3.Size = new Size(158, 22);
            menuItemHidden3.Text = "Pager";
            menuItemHidden3.ToolTipText = "Pager";
            menuItemHidden3.Visible = false;
            //
            // menuItemHidden4
            //
            menuItemHidden4.Name = "menuItemHidden4";
            menuItemHidden4.Size = new Size(158, 22);
            menuItemHidden4.Text = "Text";
            menuItemHidden4.ToolTipText = "Text";
            menuItemHidden4.Visible = false;
            //
            // menuItemHidden5
            //
            menuItemHidden5.Image = (Image)resources.GetObject("menuItemHidden5.Image");
            menuItemHidden5.Name = "menuItemHidden5";
            menuItemHidden5.Size = new Size(158, 22);
            menuItemHidden5.Text = "Layout";
            menuItemHidden5.ToolTipText = "Layout";
            menuItemHidden5.Visible = false;
            //
            // toolStripSeparator1
            //
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(155, 6);
            toolStripSeparator1.Visible = false;
            //
            // menuItemHidden6
            //
            menuItemHidden6.Image = (Image)resources.GetObject("menuItemHidden6.Image");
            menuItemHidden6.Name = "menuItemHidden6";
            menuItemHidden6.Size = new Size(158, 22);
            menuItemHidden6.Text = "Tags";
            menuItemHidden6.ToolTipText = "Tags";
            menuItemHidden6.Visible = false;
            //
            // menuItemHidden7
            //
            menuItemHidden7.Image = (Image)resources.GetObject("menuItemHidden7.Image");
            menuItemHidden7.Name = "menuItemHidden7";
            menuItemHidden7.Size = new Size(158, 22);
            menuItemHidden7.Text = "Notes";
            menuItemHidden7.ToolTipText = "Notes";
            menuItemHidden7.Visible = false;
            //
            // menuItemHidden8
            //
            menuItemHidden8.Image = (Image)resources.GetObject("menuItemHidden8.Image");
            menuItemHidden8.Name = "menuItemHidden8";
            menuItemHidden8.Size = new Size(158, 22);
            menuItemHidden8.Text = "Title";
            menuItemHidden8.ToolTipText = "Title";
            menuItemHidden8.Visible = false;
            //
            // toolStripSeparator2
            //
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new Size(155, 6);
            toolStripSeparator2.Visible = false;
            //
            // addLayoutMenuItem
            //
            addLayoutMenuItem.Image = (Image)resources.GetObject("addLayoutMenuItem.Image");
            addLayoutMenuItem.Name = "addLayoutMenuItem";
            addLayoutMenuItem.Size = new Size(158, 22);
            addLayoutMenuItem.Text = "Add Layout";
            addLayoutMenuItem.ToolTipText = "Add Layout";
            addLayoutMenuItem.Click += new System.EventHandler(addLayoutMenuItem_Click);
            //
            // toolStripSeparator3
            //
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new Size(155, 6);
            //
            // addModelLayoutMenuItem
            //
            addModelLayoutMenuItem.Image = (Image)resources.GetObject("addModelLayoutMenuItem.Image");
            addModelLayoutMenuItem.Name = "addModelLayoutMenuItem";
            addModelLayoutMenuItem.Size = new Size(158, 22);
            addModelLayoutMenuItem.Text = "Tags";
            addModelLayoutMenuItem.ToolTipText = "Add Title";
            addModelLayoutMenuItem.Click += new System.EventHandler(addModelLayoutMenuItem_Click);
            //
            // addPaperSpaceLayoutMenuItem
            //
            addPaperSpaceLayoutMenuItem.Image = (Image)resources.GetObject("addPaperSpaceLayoutMenuItem.Image");
            addPaperSpaceLayoutMenuItem.Name = "addPaperSpaceLayoutMenuItem";
            addPaperSpaceLayoutMenuItem.Size = new Size(158, 22);
            addPaperSpaceLayoutMenuItem.Text = "Add Paper Space Layout";
            addPaperSpaceLayoutMenuItem.Click += new System.EventHandler(addPaperSpaceLayout_Click);
            //
            // layoutMenuItem
            //
            layoutMenuItem.Image = (Image)resources.GetObject("layoutMenuItem.Image");
            layoutMenuItem.Name = "layoutMenuItem";
            layoutMenuItem.Size = new Size(158, 22);
            layoutMenuItem.Text = "Layout";
            layoutMenuItem.ToolTipText = "Layout";
            layoutMenuItem.Click += new System.EventHandler(layoutMenuItem_Click);
            //
            // sheetsetMenuItem
            //
            sheetsetMenuItem.Image = (Image)resources.GetObject("sheetsetMenuItem.Image");
            sheetsetMenuItem.Name = "sheetsetMenuItem";
            sheetsetMenuItem.Size = new Size(158, 22);
            sheetsetMenuItem.Text = "Sheetset";
            sheetsetMenuItem.Click += new System.EventHandler(sheetsetMenuItem_Click);
            //
            // duplicateSheetsetMenuItem
            //
            duplicateSheetsetMenuItem.Image = (Image)resources.GetObject("duplicateSheetsetMenuItem.Image");
            duplicateSheetsetMenuItem.Name = "duplicateSheetsetMenuItem";
            duplicateSheetsetMenuItem.Size = new Size(158, 22);
            duplicateSheetsetMenuItem.Text = "Duplicate Sheetset";
            duplicateSheetsetMenuItem.Click += new System.EventHandler(duplicateSheetsetMenuItem_Click);
            //
            // deleteSheetsetMenuItem
            //
            deleteSheetsetMenuItem.Image = (Image)resources.GetObject("deleteSheetsetMenuItem.Image");
            deleteSheetsetMenuItem.Name = "deleteSheetsetMenuItem";
            deleteSheetsetMenuItem.Size = new Size(158, 22);
            deleteSheetsetMenuItem.Text = "Delete Sheetset";
            deleteSheetsetMenuItem.ToolTipText = "Add Paper Space Layout";
            deleteSheetsetMenuItem.Click += new System.EventHandler(deleteSheetsetMenuItem_Click);
            //
            // toolStripSeparator4
            //
            toolStripSeparator4.Name = "toolStripSeparator4";
            toolStripSeparator4.Size = new Size(155, 6);
            //
            // reportIssueMenuItem
            //
            reportIssueMenuItem.Name = "reportIssueMenuItem";
            reportIssueMenuItem.Size = new Size(158, 22);
            reportIssueMenuItem.Text = "Report Issue";
            reportIssueMenuItem.ToolTipText = "Report Issue";
            reportIssueMenuItem.Click += new System.EventHandler(reportIssueMenuItem_Click);
            //
            // toolStripButtonHidden1
            //
            toolStripButtonHidden1.Image = (Image)resources.GetObject("toolStripButtonHidden1.Image");
            toolStripButtonHidden1.ImageTransparentColor = Color.Magenta;
            toolStripButtonHidden1.Name = "toolStripButtonHidden1";
            toolStripButtonHidden1.Size = new Size(51, 40);
            toolStripButtonHidden1.Text = "Text";
            toolStripButtonHidden1.Visible = false;
            //
            // toolStripButtonHidden2
            //
            toolStripButtonHidden2.Image = (Image)resources.GetObject("toolStripButtonHidden2.Image");
            toolStripButtonHidden2.ImageTransparentColor = Color.Magenta;
            toolStripButtonHidden2.Name = "toolStripButtonHidden2";
            toolStripButtonHidden2.Size = new Size(56, 40);
            toolStripButtonHidden2.Text = "Layout";
            toolStripButtonHidden2.Visible = false;
            //
            // toolStripButtonHidden3
            //
            toolStripButtonHidden3.Image = (Image)resources.GetObject("toolStripButtonHidden3.Image");
            toolStripButtonHidden3.ImageTransparentColor = Color.Magenta;
            toolStripButtonHidden3.Name = "toolStripButtonHidden3";
            toolStripButtonHidden3.Size = new Size(51, 40);
            toolStripButtonHidden3.Text = "Pager";
            toolStripButtonHidden3.Visible = false;
            //
            // toolStripButtonHidden4
            //
            toolStripButtonHidden4.Image = (Image)resources.GetObject("toolStripButtonHidden4.Image");
            toolStripButtonHidden4.ImageTransparentColor = Color.Magenta;
            toolStripButtonHidden4.Name = "toolStripButtonHidden4";
            toolStripButtonHidden4.Size = new Size(52, 40);
            toolStripButtonHidden4.Text = "Layout";
            toolStripButtonHidden4.Visible = false;
            //
            // toolStripSeparator5
            //
            toolStripSeparator5.Name = "toolStripSeparator5";
            toolStripSeparator5.Size = new Size(6, 43);
            toolStripSeparator5.Visible = false;
            //
            // toolStripButtonHidden5
            //
            toolStripButtonHidden5.Image = (Image)resources.GetObject("toolStripButtonHidden5.Image");
            toolStripButtonHidden5.ImageTransparentColor = Color.Magenta;
            toolStripButtonHidden5.Name = "toolStripButtonHidden5";
            toolStripButtonHidden5.Size = new Size(46, 40);
            toolStripButtonHidden5.Text = "Tags";
            toolStripButtonHidden5.Visible = false;
            //
            // toolStripButtonHidden6
            //
            toolStripButtonHidden6.Image = (Image)resources.GetObject("toolStripButtonHidden6.Image");
            toolStripButtonHidden6.ImageTransparentColor = Color.Magenta;
            toolStripButtonHidden6.Name = "toolStripButtonHidden6";
            toolStripButtonHidden6.Size = new Size(55, 40);
            toolStripButtonHidden6.Text = "Notes";
            toolStripButtonHidden6.Visible = false;
            //
            // toolStripButtonHidden7
            //
            toolStripButtonHidden7.Image = (Image)resources.GetObject("toolStripButtonHidden7.Image");
            toolStripButtonHidden7.ImageTransparentColor = Color.Magenta;
            toolStripButtonHidden7.Name = "toolStripButtonHidden7";
            toolStripButtonHidden7.Size = new Size(55, 40);
            toolStripButtonHidden7.Text = "Title";
            toolStripButtonHidden7.Visible = false;
            //
            // toolStripSeparator6
            //
            toolStripSeparator6.Name = "toolStripSeparator6";
            toolStripSeparator6.Size = new Size(6, 43);
            toolStripSeparator6.Visible = false;
            //
            // addLayoutButton
            //
            addLayoutButton.Image = (Image)resources.GetObject("addLayoutButton.Image");
            addLayoutButton.ImageTransparentColor = Color.Magenta;
            addLayoutButton.Name = "addLayoutButton";
            addLayoutButton.Size = new Size(69, 40);
            addLayoutButton.Text = "Add Layout";
            addLayoutButton.ToolTipText = "Add Layout";
            addLayoutButton.Click += new System.EventHandler(addLayoutButton_Click);
            //
            // toolStripSeparator7
            //
            toolStripSeparator7.Name = "toolStripSeparator7";
            toolStripSeparator7.Size = new Size(6, 43);
            //
            // tagsButton
            //
            tagsButton.Image = (Image)resources.GetObject("tagsButton.Image");
            tagsButton.ImageTransparentColor = Color.Magenta;
            tagsButton.Name = "tagsButton";
            tagsButton.Size = new Size(52, 40);
            tagsButton.Text = "Tags";
            tagsButton.ToolTipText = "Add Title";
            tagsButton.Click += new System.EventHandler(tagsButton_Click);
            //
            // addPaperSpaceLayoutButton
            //
            addPaperSpaceLayoutButton.Image = (Image)resources.GetObject("addPaperSpaceLayoutButton.Image");
            addPaperSpaceLayoutButton.ImageTransparentColor = Color.Magenta;
            addPaperSpaceLayoutButton.Name = "addPaperSpaceLayoutButton";
            addPaperSpaceLayoutButton.Size = new Size(62, 40);
            addPaperSpaceLayoutButton.Text = "Add Paper Space Layout";
            addPaperSpaceLayoutButton.Click += new System.EventHandler(addPaperSpaceLayout_Click);
            //
            // titleBlockButton
            //
            titleBlockButton.Image = (Image)resources.GetObject("titleBlockButton.Image");
            titleBlockButton.ImageTransparentColor = Color.Magenta;
            titleBlockButton.Name = "titleBlockButton";
            titleBlockButton.Size = new Size(69, 40);
            titleBlockButton.Text = "Title Block";
            titleBlockButton.Click += new System.EventHandler(titleBlockButton_Click);
            //
            // layoutButton
            //
            layoutButton.Image = (Image)resources.GetObject("layoutButton.Image");
            layoutButton.ImageTransparentColor = Color.Magenta;
            layoutButton.Name = "layoutButton";
            layoutButton.Size = new Size(60, 40);
            layoutButton.Text = "Layout";
            layoutButton.ToolTipText = "Layout";
            layoutButton.Click += new System.EventHandler(layoutButton_Click);
            //
            // statusStrip1
            //
            statusStrip1.Items.AddRange(new ToolStripItem[]
            {
                toolStripProgressBar1
            });
            statusStrip1.Location = new Point(0, 670);
            statusStrip1.Name = "statusStrip1";
            statusStrip1.Size = new Size(479, 22);
            statusStrip1.TabIndex = 13;
            statusStrip1.Text = "statusStrip1";
            //
            // toolStripProgressBar1
            //
            toolStripProgressBar1.Name = "toolStripProgressBar1";
            toolStripProgressBar1.Size = new Size(200, 16);
            toolStripProgressBar1.Visible = false;
            //
            // myWizardControl1
            //
            myWizardControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            myWizardControl1.PaddingButton = paddingButton;
            myWizardControl1.Controls.Add(tabPageLayouts);
            myWizardControl1.Controls.Add(tabPageTitleBlocks);
            myWizardControl1.Controls.Add(tabPageSettings);
            myWizardControl1.FinishButton = buttonFinish;
            myWizardControl1.Location = new Point(3, 46);
            myWizardControl1.MinimumSize = new Size(420, 380);
            myWizardControl1.Name = "myWizardControl1";
            myWizardControl1.SelectedIndex = 0;
            myWizardControl1.Size = new Size(476, 591);
            myWizardControl1.TabIndex = 14;
            myWizardControl1.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(myWizardControl1_Selecting);
            //
            // paddingButton
            //
            paddingButton.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Right));
            paddingButton.Location = new Point(248, 640);
            paddingButton.Name = "paddingButton";
            paddingButton.Size = new Size(70, 29);
            paddingButton.TabIndex = 17;
            paddingButton.Text = "paddingButton";
            paddingButton.UseVisualStyleBackColor = true;
            //
            // tabPageLayouts
            //
            tabPageLayouts.Controls.Add(groupBoxLabelLayouts);
            tabPageLayouts.Controls.Add(groupBoxTagLabels);
            tabPageLayouts.Controls.Add(groupBoxMatchTags);
            tabPageLayouts.Controls.Add(groupBox3);
            tabPageLayouts.Location = new Point(4, 22);
            tabPageLayouts.Name = "Layouts";
            tabPageLayouts.Padding = new Padding(3);
            tabPageLayouts.Size = new Size(468, 565);
            tabPageLayouts.TabIndex = 0;
            tabPageLayouts.Text = "Layouts";
            tabPageLayouts.UseVisualStyleBackColor = true;
            //
            // groupBoxLabelLayouts
            //
            groupBoxLabelLayouts.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBoxLabelLayouts.Controls.Add(panelLabelLayout);
            groupBoxLabelLayouts.Controls.Add(debCheckboxLabelLayouts);
            groupBoxLabelLayouts.Location = new Point(11, 318);
            groupBoxLabelLayouts.Name = "groupBoxLabelLayouts";
            groupBoxLabelLayouts.Size = new Size(446, 208);
            groupBoxLabelLayouts.TabIndex = 15;
            groupBoxLabelLayouts.TabStop = false;
            groupBoxLabelLayouts.Text = "Label Layouts";
            //
            // panelLabelLayout
            //
            panelLabelLayout.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            panelLabelLayout.Controls.Add(labelNameLabel);
            panelLabelLayout.Controls.Add(labelLayoutSpace);
            panelLabelLayout.Controls.Add(deComboLabel);
            panelLabelLayout.Controls.Add(buttonUpdateDecal);
            panelLabelLayout.Controls.Add(buttonManageLabels);
            panelLabelLayout.Controls.Add(labelTitleblockWithTags);
            panelLabelLayout.Controls.Add(labelPdfStampLayout);
            panelLabelLayout.Controls.Add(deComboTagNameOnPdfStamp);
            panelLabelLayout.Controls.Add(deComboTagNameOnTitleblock);
            panelLabelLayout.Controls.Add(deComboLocationLabels);
            panelLabelLayout.Controls.Add(buttonShowLayoutPoint);
            panelLabelLayout.Controls.Add(matchandUpdateLayoutSpaceButton);
            panelLabelLayout.Location = new Point(6, 45);
            panelLabelLayout.Name = "panelLabelLayout";
            panelLabelLayout.Size = new Size(436, 163);
            panelLabelLayout.TabIndex = 30;
            //
            // labelNameLabel
            //
            labelNameLabel.AutoSize = true;
            labelNameLabel.Location = new Point(11, 5);
            labelNameLabel.Name = "labelNameLabel";
            labelNameLabel.Size = new Size(83, 13);
            labelNameLabel.TabIndex = 44;
            labelNameLabel.Text = "Name of label:";
            //
            // labelLayoutSpace
            //
            labelLayoutSpace.AutoSize = true;
            labelLayoutSpace.Location = new Point(11, 118);
            labelLayoutSpace.Name = "labelLayoutSpace";
            labelLayoutSpace.Size = new Size(82, 13);
            labelLayoutSpace.TabIndex = 43;
            labelLayoutSpace.Text = "Layout space:";
            //
            // deComboLabel
            //
            deComboLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            deComboLabel.DropDownStyle = ComboBoxStyle.DropDownList;
            deComboLabel.FormattingEnabled = true;
            deComboLabel.Location = new Point(11, 23);
            deComboLabel.Name = "deComboLabel";
            deComboLabel.Size = new Size(264, 21);
            deComboLabel.Sorted = true;
            deComboLabel.TabIndex = 30;
            deComboLabel.SelectedIndexChanged += new System.EventHandler(deComboLabel_SelectedIndexChanged);
            //
            // buttonUpdateDecal
            //
            buttonUpdateDecal.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonUpdateDecal.BackgroundImage = (Image)resources.GetObject("buttonUpdateDecal.BackgroundImage");
            buttonUpdateDecal.BackgroundImageLayout = ImageLayout.Center;
            buttonUpdateDecal.Image = Properties.Resources.SelectIcon();
            buttonUpdateDecal.Location = new Point(281, 22);
            buttonUpdateDecal.Name = "buttonUpdateDecal";
            buttonUpdateDecal.Size = new Size(28, 23);
            buttonUpdateDecal.TabIndex = 31;
            toolTip1.SetToolTip(buttonUpdateDecal, "Select the label you want for the selected layout");
            buttonUpdateDecal.UseVisualStyleBackColor = true;
            buttonUpdateDecal.Click += new System.EventHandler(buttonUpdateDecal_Click);
            //
            // buttonManageLabels
            //
            buttonManageLabels.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonManageLabels.Location = new Point(314, 23);
            buttonManageLabels.Name = "buttonManageLabels";
            buttonManageLabels.Size = new Size(110, 23);
            buttonManageLabels.TabIndex = 32;
            buttonManageLabels.Text = "Manage Labels";
            toolTip1.SetToolTip(buttonManageLabels, "Click to open Sheet Label Manager");
            buttonManageLabels.UseVisualStyleBackColor = true;
            buttonManageLabels.Click += new System.EventHandler(buttonManageLabels_Click);
            //
            // labelTitleblockWithTags
            //
            labelTitleblockWithTags.AutoSize = true;
            labelTitleblockWithTags.Location = new Point(11, 90);
            labelTitleblockWithTags.Name = "labelTitleblockWithTags";
            labelTitleblockWithTags.Size = new Size(54, 13);
            labelTitleblockWithTags.TabIndex = 37;
            labelTitleblockWithTags.Text = "Titleblock:";
            //
            // labelPdfStampLayout
            //
            labelPdfStampLayout.AutoSize = true;
            labelPdfStampLayout.Location = new Point(12, 58);
            labelPdfStampLayout.Name = "labelPdfStampLayout";
            labelPdfStampLayout.Size = new Size(123, 13);
            labelPdfStampLayout.TabIndex = 35;
            labelPdfStampLayout.Text = "Label text on PDF stamp: ";
            //
            // deComboTagNameOnPdfStamp
            //
            deComboTagNameOnPdfStamp.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            deComboTagNameOnPdfStamp.DropDownStyle = ComboBoxStyle.DropDownList;
            deComboTagNameOnPdfStamp.FormattingEnabled = true;
            deComboTagNameOnPdfStamp.Location = new Point(188, 55);
            deComboTagNameOnPdfStamp.Name = "deComboTagNameOnPdfStamp";
            deComboTagNameOnPdfStamp.Size = new Size(236, 21);
            deComboTagNameOnPdfStamp.Sorted = true;
            deComboTagNameOnPdfStamp.TabIndex = 36;
            //
            // deComboTagNameOnTitleblock
            //
            deComboTagNameOnTitleblock.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            deComboTagNameOnTitleblock.DropDownStyle = ComboBoxStyle.DropDownList;
            deComboTagNameOnTitleblock.FormattingEnabled = true;
            deComboTagNameOnTitleblock.Location = new Point(188, 87);
            deComboTagNameOnTitleblock.Name = "deComboTagNameOnTitleblock";
            deComboTagNameOnTitleblock.Size = new Size(236, 21);
            deComboTagNameOnTitleblock.Sorted = true;
            deComboTagNameOnTitleblock.TabIndex = 38;
            //
            // deComboLocationLabels
            //
            deComboLocationLabels.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            deComboLocationLabels.DropDownStyle = ComboBoxStyle.DropDownList;
            deComboLocationLabels.FormattingEnabled = true;
            deComboLocationLabels.Location = new Point(12, 136);
            deComboLocationLabels.Name = "deComboLocationLabels";
            deComboLocationLabels.Size = new Size(281, 21);
            deComboLocationLabels.Sorted = true;
            deComboLocationLabels.TabIndex = 39;
            //
            // buttonShowLayoutPoint
            //
            buttonShowLayoutPoint.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonShowLayoutPoint.BackgroundImage = (Image)resources.GetObject("buttonShowLayoutPoint.BackgroundImage");
            buttonShowLayoutPoint.BackgroundImageLayout = ImageLayout.Center;
            buttonShowLayoutPoint.Image = Properties.Resources.SelectIcon();
            buttonShowLayoutPoint.Location = new Point(299, 134);
            buttonShowLayoutPoint.Name = "buttonShowLayoutPoint";
            buttonShowLayoutPoint.Size = new Size(28, 23);
            buttonShowLayoutPoint.TabIndex = 40;
            toolTip1.SetToolTip(buttonShowLayoutPoint, "Select the label you want for the selected layout");
            buttonShowLayoutPoint.UseVisualStyleBackColor = true;
            buttonShowLayoutPoint.Click += new System.EventHandler(buttonShowLayoutPoint_Click);
            //
            // matchandUpdateLayoutSpaceButton
            //
            matchandUpdateLayoutSpaceButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            matchandUpdateLayoutSpaceButton.Location = new Point(333, 134);
            matchandUpdateLayoutSpaceButton.Name = "matchandUpdateLayoutSpaceButton";
            matchandUpdateLayoutSpaceButton.Size = new Size(91, 23);
            matchandUpdateLayoutSpaceButton.TabIndex = 41;
            matchandUpdateLayoutSpaceButton.Text = "Match && Update";
            toolTip1.SetToolTip(matchandUpdateLayoutSpaceButton, "Attempts to match label points to points on all sheets in sheetset");
            matchandUpdateLayoutSpaceButton.UseVisualStyleBackColor = true;
            matchandUpdateLayoutSpaceButton.Click += new System.EventHandler(matchandUpdateLayoutSpaceButton_Click);
            //
            // debCheckboxLabelLayouts
            //
            debCheckboxLabelLayouts.AutoSize = true;
            debCheckboxLabelLayouts.Checked = true;
            debCheckboxLabelLayouts.CheckState = CheckState.Checked;
            debCheckboxLabelLayouts.Location = new Point(18, 22);
            debCheckboxLabelLayouts.Name = "debCheckboxLabelLayouts";
            debCheckboxLabelLayouts.Size = new Size(136, 17);
            debCheckboxLabelLayouts.TabIndex = 16;
            debCheckboxLabelLayouts.Text = "Enable Label Layout";
            debCheckboxLabelLayouts.UseVisualStyleBackColor = true;
            //
            // groupBoxTagLabels
            //
            groupBoxTagLabels.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBoxTagLabels.Controls.Add(labelDropDownLabels);
            groupBoxTagLabels.Controls.Add(labelSweepingPattern);
            groupBoxTagLabels.Controls.Add(deComboRelativeX);
            groupBoxTagLabels.Controls.Add(buttonSyncDropdown);
            groupBoxTagLabels.Controls.Add(buttonManageTagLabels);
            groupBoxTagLabels.Controls.Add(deComboLabelBlocks);
            groupBoxTagLabels.Controls.Add(buttonBlockUpdate);
            groupBoxTagLabels.Controls.Add(buttonMatchAndUpdate);
            groupBoxTagLabels.Location = new Point(11, 192);
            groupBoxTagLabels.Name = "groupBoxTagLabels";
            groupBoxTagLabels.Size = new Size(446, 120);
            groupBoxTagLabels.TabIndex = 9;
            groupBoxTagLabels.TabStop = false;
            groupBoxTagLabels.Text = "Tag Labels - Place multiple labels when 1 label doesn\'t contain all tags";
            //
            // labelDropDownLabels
            //
            labelDropDownLabels.AutoSize = true;
            labelDropDownLabels.Location = new Point(17, 22);
            labelDropDownLabels.Name = "labelDropDownLabels";
            labelDropDownLabels.Size = new Size(93, 13);
            labelDropDownLabels.TabIndex = 16;
            labelDropDownLabels.Text = "Name of 2D labels";
            //
            // labelSweepingPattern
            //
            labelSweepingPattern.AutoSize = true;
            labelSweepingPattern.Location = new Point(17, 74);
            labelSweepingPattern.Name = "labelSweepingPattern";
            labelSweepingPattern.Size = new Size(92, 13);
            labelSweepingPattern.TabIndex = 15;
            labelSweepingPattern.Text = "Sweeping pattern:";
            //
            // deComboRelativeX
            //
            deComboRelativeX.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            deComboRelativeX.DropDownStyle = ComboBoxStyle.DropDownList;
            deComboRelativeX.FormattingEnabled = true;
            deComboRelativeX.Location = new Point(17, 40);
            deComboRelativeX.Name = "deComboRelativeX";
            deComboRelativeX.Size = new Size(264, 21);
            deComboRelativeX.Sorted = true;
            deComboRelativeX.TabIndex = 8;
            //
            // buttonSyncDropdown
            //
            buttonSyncDropdown.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonSyncDropdown.BackgroundImage = (Image)resources.GetObject("buttonSyncDropdown.BackgroundImage");
            buttonSyncDropdown.BackgroundImageLayout = ImageLayout.Center;
            buttonSyncDropdown.Image = Properties.Resources.SelectIcon();
            buttonSyncDropdown.Location = new Point(287, 38);
            buttonSyncDropdown.Name = "buttonSyncDropdown";
            buttonSyncDropdown.Size = new Size(28, 23);
            buttonSyncDropdown.TabIndex = 9;
            toolTip1.SetToolTip(buttonSyncDropdown, "Select the label you want for the selected layout");
            buttonSyncDropdown.UseVisualStyleBackColor = true;
            buttonSyncDropdown.Click += new System.EventHandler(buttonSyncDropdown_Click);
            //
            // buttonManageTagLabels
            //
            buttonManageTagLabels.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonManageTagLabels.Location = new Point(321, 38);
            buttonManageTagLabels.Name = "buttonManageTagLabels";
            buttonManageTagLabels.Size = new Size(110, 23);
            buttonManageTagLabels.TabIndex = 10;
            buttonManageTagLabels.Text = "Manage Labels";
            toolTip1.SetToolTip(buttonManageTagLabels, "Click to open Tag Label Manager");
            buttonManageTagLabels.UseVisualStyleBackColor = true;
            buttonManageTagLabels.Click += new System.EventHandler(buttonManageTagLabels_Click);
            //
            // deComboLabelBlocks
            //
            deComboLabelBlocks.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            deComboLabelBlocks.DropDownStyle = ComboBoxStyle.DropDownList;
            deComboLabelBlocks.FormattingEnabled = true;
            deComboLabelBlocks.Location = new Point(17, 92);
            deComboLabelBlocks.Name = "deComboLabelBlocks";
            deComboLabelBlocks.Size = new Size(264, 21);
            deComboLabelBlocks.Sorted = true;
            deComboLabelBlocks.TabIndex = 11;
            //
            // buttonBlockUpdate
            //
            buttonBlockUpdate.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonBlockUpdate.BackgroundImage = (Image)resources.GetObject("buttonBlockUpdate.BackgroundImage");
            buttonBlockUpdate.BackgroundImageLayout = ImageLayout.Center;
            buttonBlockUpdate.Image = Properties.Resources.SelectIcon();
            buttonBlockUpdate.Location = new Point(287, 91);
            buttonBlockUpdate.Name = "buttonBlockUpdate";
            buttonBlockUpdate.Size = new Size(28, 23);
            buttonBlockUpdate.TabIndex = 12;
            toolTip1.SetToolTip(buttonBlockUpdate, "Select the label you want for the selected layout");
            buttonBlockUpdate.UseVisualStyleBackColor = true;
            buttonBlockUpdate.Click += new System.EventHandler(buttonBlockUpdate_Click);
            //
            // buttonMatchAndUpdate
            //
            buttonMatchAndUpdate.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonMatchAndUpdate.Location = new Point(320, 91);
            buttonMatchAndUpdate.Name = "buttonMatchAndUpdate";
            buttonMatchAndUpdate.Size = new Size(110, 23);
            buttonMatchAndUpdate.TabIndex = 13;
            buttonMatchAndUpdate.Text = "Match && Update";
            toolTip1.SetToolTip(buttonMatchAndUpdate, "Attempts to match label blocks to titleblocks across sheetset and updates labe" + "l");
            buttonMatchAndUpdate.UseVisualStyleBackColor = true;
            buttonMatchAndUpdate.Click += new System.EventHandler(buttonMatchAndUpdate_Click);
            //
            // groupBoxMatchTags
            //
            groupBoxMatchTags.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBoxMatchTags.Controls.Add(label4);
            groupBoxMatchTags.Controls.Add(deComboDefaultSweep);
            groupBoxMatchTags.Controls.Add(buttonLabelSync);
            groupBoxMatchTags.Controls.Add(label11);
            groupBoxMatchTags.Controls.Add(deComboLabelSync);
            groupBoxMatchTags.Controls.Add(buttonSyncLabelBlocks);
            groupBoxMatchTags.Location = new Point(11, 72);
            groupBoxMatchTags.Name = "groupBoxMatchTags";
            groupBoxMatchTags.Size = new Size(446, 118);
            groupBoxMatchTags.TabIndex = 8;
            groupBoxMatchTags.TabStop = false;
            groupBoxMatchTags.Text = "Matched Tags and Sweeping Settings";
            //
            // label4
            //
            label4.AutoSize = true;
            label4.Location = new Point(17, 22);
            label4.Name = "label4";
            label4.Size = new Size(83, 13);
            label4.TabIndex = 1;
            label4.Text = "Default Sweeps:";
            //
            // deComboDefaultSweep
            //
            deComboDefaultSweep.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            deComboDefaultSweep.DropDownStyle = ComboBoxStyle.DropDownList;
            deComboDefaultSweep.FormattingEnabled = true;
            deComboDefaultSweep.Location = new Point(17, 40);
            deComboDefaultSweep.Name = "deComboDefaultSweep";
            deComboDefaultSweep.Size = new Size(379, 21);
            deComboDefaultSweep.Sorted = true;
            deComboDefaultSweep.TabIndex = 2;
            //
            // buttonLabelSync
            //
            buttonLabelSync.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonLabelSync.BackgroundImage = (Image)resources.GetObject("buttonLabelSync.BackgroundImage");
            buttonLabelSync.BackgroundImageLayout = ImageLayout.Center;
            buttonLabelSync.Image = Properties.Resources.SelectIcon();
            buttonLabelSync.Location = new Point(402, 39);
            buttonLabelSync.Name = "buttonLabelSync";
            buttonLabelSync.Size = new Size(28, 23);
            buttonLabelSync.TabIndex = 3;
            toolTip1.SetToolTip(buttonLabelSync, "Click and select a label to select and update all layouts using the selected la" + "bel");
            buttonLabelSync.UseVisualStyleBackColor = true;
            buttonLabelSync.Click += new System.EventHandler(buttonLabelSync_Click);
            //
            // label11
            //
            label11.AutoSize = true;
            label11.Location = new Point(17, 70);
            label11.Name = "label11";
            label11.Size = new Size(88, 13);
            label11.TabIndex = 4;
            label11.Text = "2D Label Blocks:";
            //
            // deComboLabelSync
            //
            deComboLabelSync.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            deComboLabelSync.DropDownStyle = ComboBoxStyle.DropDownList;
            deComboLabelSync.FormattingEnabled = true;
            deComboLabelSync.Location = new Point(18, 87);
            deComboLabelSync.Name = "deComboLabelSync";
            deComboLabelSync.Size = new Size(379, 21);
            deComboLabelSync.Sorted = true;
            deComboLabelSync.TabIndex = 5;
            //
            // buttonSyncLabelBlocks
            //
            buttonSyncLabelBlocks.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonSyncLabelBlocks.BackgroundImage = (Image)resources.GetObject("buttonSyncLabelBlocks.BackgroundImage");
            buttonSyncLabelBlocks.BackgroundImageLayout = ImageLayout.Center;
            buttonSyncLabelBlocks.Image = Properties.Resources.SelectIcon();
            buttonSyncLabelBlocks.Location = new Point(403, 86);
            buttonSyncLabelBlocks.Name = "buttonSyncLabelBlocks";
            buttonSyncLabelBlocks.Size = new Size(28, 23);
            buttonSyncLabelBlocks.TabIndex = 6;
            toolTip1.SetToolTip(buttonSyncLabelBlocks, "Select the label you want for the selected layout");
            buttonSyncLabelBlocks.UseVisualStyleBackColor = true;
            buttonSyncLabelBlocks.Click += new System.EventHandler(buttonSyncLabelBlocks_Click);
            //
            // groupBox3
            //
            groupBox3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBox3.Controls.Add(label3);
            groupBox3.Controls.Add(deComboAuthenticationAutodesk);
            groupBox3.Controls.Add(buttonTestUrl);
            groupBox3.Controls.Add(tbCustomUrl);
            groupBox3.Controls.Add(radioButtonCustomUrl);
            groupBox3.Controls.Add(radioButtonDefaultUrl);
            groupBox3.Location = new Point(11, 6);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new Size(446, 63);
            groupBox3.TabIndex = 5;
            groupBox3.TabStop = false;
            groupBox3.Text = "Custom URL";
            //
            // label3
            //
            label3.AutoSize = true;
            label3.Location = new Point(14, 25);
            label3.Name = "label3";
            label3.Size = new Size(88, 13);
            label3.TabIndex = 7;
            label3.Text = "Authentication:";
            //
            // deComboAuthenticationAutodesk
            //
            deComboAuthenticationAutodesk.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            deComboAuthenticationAutodesk.DropDownStyle = ComboBoxStyle.DropDownList;
            deComboAuthenticationAutodesk.FormattingEnabled = true;
            deComboAuthenticationAutodesk.Location = new Point(119, 22);
            deComboAuthenticationAutodesk.Name = "deComboAuthenticationAutodesk";
            deComboAuthenticationAutodesk.Size = new Size(207, 21);
            deComboAuthenticationAutodesk.Sorted = true;
            deComboAuthenticationAutodesk.TabIndex = 6;
            //
            // buttonTestUrl
            //
            buttonTestUrl.Location = new Point(323, 100);
            buttonTestUrl.Name = "buttonTestUrl";
            buttonTestUrl.Size = new Size(25, 23);
            buttonTestUrl.TabIndex = 3;
            buttonTestUrl.Text = "...";
            buttonTestUrl.UseVisualStyleBackColor = true;
            buttonTestUrl.Visible = false;
            //
            // tbCustomUrl
            //
            tbCustomUrl.Location = new Point(35, 102);
            tbCustomUrl.Name = "tbCustomUrl";
            tbCustomUrl.Size = new Size(283, 20);
            tbCustomUrl.TabIndex = 2;
            tbCustomUrl.Visible = false;
            //
            // radioButtonCustomUrl
            //
            radioButtonCustomUrl.AutoSize = true;
            radioButtonCustomUrl.Location = new Point(17, 77);
            radioButtonCustomUrl.Name = "radioButtonCustomUrl";
            radioButtonCustomUrl.Size = new Size(105, 17);
            radioButtonCustomUrl.TabIndex = 1;
            radioButtonCustomUrl.Text = "Use Custom URL:";
            radioButtonCustomUrl.UseVisualStyleBackColor = true;
            radioButtonCustomUrl.Visible = false;
            //
            // radioButtonDefaultUrl
            //
            radioButtonDefaultUrl.AutoSize = true;
            radioButtonDefaultUrl.Location = new Point(17, 53);
            radioButtonDefaultUrl.Name = "radioButtonDefaultUrl";
            radioButtonDefaultUrl.Size = new Size(101, 17);
            radioButtonDefaultUrl.TabIndex = 0;
            radioButtonDefaultUrl.Text = "Use Default URL";
            radioButtonDefaultUrl.UseVisualStyleBackColor = true;
            radioButtonDefaultUrl.Visible = false;
            radioButtonDefaultUrl.CheckedChanged += new System.EventHandler(radioButtonDefaultUrl_CheckedChanged);
            //
            // tabPageTitleBlocks
            //
            tabPageTitleBlocks.Controls.Add(groupBoxTagLocations);
            tabPageTitleBlocks.Controls.Add(groupBoxLayoutSelect);
            tabPageTitleBlocks.Controls.Add(groupBox4);
            tabPageTitleBlocks.Location = new Point(4, 22);
            tabPageTitleBlocks.Name = "Titleblocks";
            tabPageTitleBlocks.Size = new Size(468, 565);
            tabPageTitleBlocks.TabIndex = 2;
            tabPageTitleBlocks.Text = "Titleblocks";
            tabPageTitleBlocks.UseVisualStyleBackColor = true;
            //
            // groupBoxTagLocations
            //
            groupBoxTagLocations.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBoxTagLocations.Controls.Add(buttonAssignTitle);
            groupBoxTagLocations.Controls.Add(cbActiveTitleblock);
            groupBoxTagLocations.Controls.Add(cbApplicationSweep);
            groupBoxTagLocations.Controls.Add(lblPatteneComboLabel);
            groupBoxTagLocations.Controls.Add(radioButton2);
            groupBoxTagLocations.Controls.Add(radioButton1);
            groupBoxTagLocations.Location = new Point(11, 140);
            groupBoxTagLocations.Name = "groupBoxTagLocations";
            groupBoxTagLocations.Size = new Size(446, 254);
            groupBoxTagLocations.TabIndex = 5;
            groupBoxTagLocations.TabStop = false;
            groupBoxTagLocations.Text = "Application Sweeping Pattern";
            //
            // buttonAssignTitle
            //
            buttonAssignTitle.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonAssignTitle.BackgroundImageLayout = ImageLayout.Center;
            buttonAssignTitle.Location = new Point(397, 78);
            buttonAssignTitle.Name = "buttonAssignTitle";
            buttonAssignTitle.Size = new Size(28, 23);
            buttonAssignTitle.TabIndex = 5;
            buttonAssignTitle.Text = "...";
            buttonAssignTitle.UseVisualStyleBackColor = true;
            buttonAssignTitle.Click += new System.EventHandler(buttonAssignTitle_Click);
            //
            // cbActiveTitleblock
            //
            cbActiveTitleblock.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cbActiveTitleblock.AutoEllipsis = true;
            cbActiveTitleblock.BorderStyle = BorderStyle.FixedSingle;
            cbActiveTitleblock.Location = new Point(18, 78);
            cbActiveTitleblock.Name = "cbActiveTitleblock";
            cbActiveTitleblock.Size = new Size(373, 23);
            cbActiveTitleblock.TabIndex = 4;
            cbActiveTitleblock.Text = "None";
            cbActiveTitleblock.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // cbApplicationSweep
            //
            cbApplicationSweep.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right));
            cbApplicationSweep.AutoEllipsis = true;
            cbApplicationSweep.Location = new Point(15, 143);
            cbApplicationSweep.Name = "cbApplicationSweep";
            cbApplicationSweep.Size = new Size(410, 32);
            cbApplicationSweep.TabIndex = 8;
            cbApplicationSweep.Text = "Default";
            //
            // lblPatteneComboLabel
            //
            lblPatteneComboLabel.AutoSize = true;
            lblPatteneComboLabel.Location = new Point(15, 119);
            lblPatteneComboLabel.Name = "lblPatteneComboLabel";
            lblPatteneComboLabel.Size = new Size(122, 13);
            lblPatteneComboLabel.TabIndex = 6;
            lblPatteneComboLabel.Text = "Application sweep pattern";
            //
            // radioButton2
            //
            radioButton2.AutoSize = true;
            radioButton2.Location = new Point(17, 51);
            radioButton2.Name = "radioButton2";
            radioButton2.Size = new Size(114, 17);
            radioButton2.TabIndex = 1;
            radioButton2.Text = "Apply per sheet";
            radioButton2.UseVisualStyleBackColor = true;
            radioButton2.CheckedChanged += new System.EventHandler(radioButton2_CheckedChanged);
            //
            // radioButton1
            //
            radioButton1.AutoSize = true;
            radioButton1.Checked = true;
            radioButton1.Location = new Point(17, 28);
            radioButton1.Name = "radioButton1";
            radioButton1.Size = new Size(101, 17);
            radioButton1.TabIndex = 0;
            radioButton1.TabStop = true;
            radioButton1.Text = "Use Default URL";
            radioButton1.UseVisualStyleBackColor = true;
            //
            // groupBoxLayoutSelect
            //
            groupBoxLayoutSelect.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBoxLayoutSelect.Controls.Add(deComboNewLayout);
            groupBoxLayoutSelect.Location = new Point(11, 73);
            groupBoxLayoutSelect.Name = "groupBoxLayoutSelect";
            groupBoxLayoutSelect.Size = new Size(446, 63);
            groupBoxLayoutSelect.TabIndex = 4;
            groupBoxLayoutSelect.TabStop = false;
            groupBoxLayoutSelect.Text = "New Layout";
            //
            // deComboNewLayout
            //
            deComboNewLayout.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            deComboNewLayout.DropDownStyle = ComboBoxStyle.DropDownList;
            deComboNewLayout.FormattingEnabled = true;
            deComboNewLayout.Location = new Point(17, 28);
            deComboNewLayout.Name = "deComboNewLayout";
            deComboNewLayout.Size = new Size(232, 21);
            deComboNewLayout.TabIndex = 22;
            //
            // groupBox4
            //
            groupBox4.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBox4.Controls.Add(tbAssignTitle);
            groupBox4.Controls.Add(buttonAssign);
            groupBox4.Location = new Point(11, 6);
            groupBox4.Name = "groupBox4";
            groupBox4.Size = new Size(446, 63);
            groupBox4.TabIndex = 3;
            groupBox4.TabStop = false;
            groupBox4.Text = "New Titleblock";
            //
            // tbAssignTitle
            //
            tbAssignTitle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tbAssignTitle.Location = new Point(17, 28);
            tbAssignTitle.Name = "tbAssignTitle";
            tbAssignTitle.Size = new Size(230, 20);
            tbAssignTitle.TabIndex = 6;
            //
            // buttonAssign
            //
            buttonAssign.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonAssign.BackgroundImageLayout = ImageLayout.Center;
            buttonAssign.Location = new Point(254, 26);
            buttonAssign.Name = "buttonAssign";
            buttonAssign.Size = new Size(28, 23);
            buttonAssign.TabIndex = 7;
            buttonAssign.Text = "...";
            buttonAssign.UseVisualStyleBackColor = true;
            buttonAssign.Click += new System.EventHandler(buttonAssign_Click);
            //
            // tabPageSettings
            //
            tabPageSettings.Controls.Add(groupBox2);
            tabPageSettings.Location = new Point(4, 22);
            tabPageSettings.Name = "Settings";
            tabPageSettings.Padding = new Padding(3);
            tabPageSettings.Size = new Size(468, 565);
            tabPageSettings.TabIndex = 1;
            tabPageSettings.Text = "Settings";
            tabPageSettings.UseVisualStyleBackColor = true;
            //
            // groupBox2
            //
            groupBox2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBox2.Controls.Add(dataGridViewTagMap);
            groupBox2.Controls.Add(buttonLoadDefault);
            groupBox2.Controls.Add(buttonLoadCustom);
            groupBox2.Location = new Point(11, 6);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new Size(446, 458);
            groupBox2.TabIndex = 1;
            groupBox2.TabStop = false;
            groupBox2.Text = "Custom Tags to Metadata Mapping";
            //
            // dataGridViewTagMap
            //
            dataGridViewTagMap.AllowUserToAddRows = false;
            dataGridViewTagMap.AllowUserToDeleteRows = false;
            dataGridViewTagMap.AllowUserToResizeRows = false;
            dataGridViewTagMap.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dataGridViewTagMap.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewTagMap.Columns.AddRange(new DataGridViewColumn[]
            {
                colDelete, colEnabled,
                colCompact, colDdLabelName, colTbLabelName,
                colTitle
            });
            dataGridViewTagMap.Location = new Point(6, 48);
            dataGridViewTagMap.Name = "dataGridViewTagMap";
            dataGridViewTagMap.RowHeadersVisible = false;
            dataGridViewTagMap.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridViewTagMap.Size = new Size(434, 400);
            dataGridViewTagMap.TabIndex = 5;
            dataGridViewTagMap.CellValueChanged += new DataGridViewCellEventHandler(dataGridViewTagMap_CellValueChanged);
            //
            // colDelete
            //
            colDelete.HeaderText = "";
            colDelete.Name = "delete";
            colDelete.ReadOnly = true;
            colDelete.Width = 20;
            //
            // colEnabled
            //
            colEnabled.HeaderText = "Enabled";
            colEnabled.Name = "enabled";
            colEnabled.Width = 50;
            //
            // colCompact
            //
            colCompact.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colCompact.HeaderText = "Metadata";
            colCompact.Name = "compact";
            //
            // colDdLabelName
            //
            colDdLabelName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colDdLabelName.HeaderText = "FM Name";
            colDdLabelName.Name = "ddLabelName";
            //
            // colTbLabelName
            //
            colTbLabelName.HeaderText = "FM Name";
            colTbLabelName.Name = "tbLabelName";
            colTbLabelName.ReadOnly = true;
            //
            // colTitle
            //
            colTitle.HeaderText = "Metadata";
            colTitle.Name = "title";
            colTitle.ReadOnly = true;
            colTitle.Visible = false;
            //
            // buttonLoadDefault
            //
            buttonLoadDefault.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonLoadDefault.BackgroundImage = (Image)resources.GetObject("buttonLoadDefault.BackgroundImage");
            buttonLoadDefault.BackgroundImageLayout = ImageLayout.Center;
            buttonLoadDefault.Location = new Point(382, 15);
            buttonLoadDefault.Name = "buttonLoadDefault";
            buttonLoadDefault.Size = new Size(28, 23);
            buttonLoadDefault.TabIndex = 3;
            toolTip1.SetToolTip(buttonLoadDefault, "Set mapping values to last used user values");
            buttonLoadDefault.UseVisualStyleBackColor = true;
            buttonLoadDefault.Click += new System.EventHandler(buttonLoad_Click);
            //
            // buttonLoadCustom
            //
            buttonLoadCustom.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonLoadCustom.BackgroundImage = (Image)resources.GetObject("buttonLoadCustom.BackgroundImage");
            buttonLoadCustom.BackgroundImageLayout = ImageLayout.Center;
            buttonLoadCustom.Location = new Point(412, 15);
            buttonLoadCustom.Name = "buttonLoadCustom";
            buttonLoadCustom.Size = new Size(28, 23);
            buttonLoadCustom.TabIndex = 4;
            toolTip1.SetToolTip(buttonLoadCustom, "Set mapping values to most recently loaded custom metadata");
            buttonLoadCustom.UseVisualStyleBackColor = true;
            buttonLoadCustom.Click += new System.EventHandler(buttonLoad_Click);
            //
            // buttonFinish
            //
            buttonFinish.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Right));
            buttonFinish.Location = new Point(324, 640);
            buttonFinish.Name = "buttonFinish";
            buttonFinish.Size = new Size(70, 29);
            buttonFinish.TabIndex = 15;
            buttonFinish.Text = "Finish";
            buttonFinish.UseVisualStyleBackColor = true;
            buttonFinish.Click += new System.EventHandler(buttonFinish_Click);
            //
            // buttonCancel
            //
            buttonCancel.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Right));
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new Point(400, 640);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new Size(70, 29);
            buttonCancel.TabIndex = 16;
            buttonCancel.Text = "Cancel";
            buttonCancel.UseVisualStyleBackColor = true;
            buttonCancel.Click += new System.EventHandler(buttonCancel_Click);
            //
            // UpdateLayoutsGridForm
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(479, 692);
            Controls.Add(paddingButton);
            Controls.Add(buttonCancel);
            Controls.Add(buttonFinish);
            Controls.Add(myWizardControl1);
            Controls.Add(statusStrip1);
            Controls.Add(toolStrip1);
            Icon = (Icon)resources.GetObject("$this.Icon");
            MinimumSize = new Size(495, 680);
            Name = "UpdateLayoutsGridForm";
            Text = "Sheet Generator";
            FormClosing += new FormClosingEventHandler(UpdateLayoutsGridForm_FormClosing);
            Shown += new System.EventHandler(UpdateLayoutsGridForm_Shown);
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            myWizardControl1.ResumeLayout(false);
            tabPageLayouts.ResumeLayout(false);
            groupBoxLabelLayouts.ResumeLayout(false);
            groupBoxLabelLayouts.PerformLayout();
            panelLabelLayout.ResumeLayout(false);
            panelLabelLayout.PerformLayout();
            groupBoxTagLabels.ResumeLayout(false);
            groupBoxTagLabels.PerformLayout();
            groupBoxMatchTags.ResumeLayout(false);
            groupBoxMatchTags.PerformLayout();
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            tabPageTitleBlocks.ResumeLayout(false);
            groupBoxTagLocations.ResumeLayout(false);
            groupBoxTagLocations.PerformLayout();
            groupBoxLayoutSelect.ResumeLayout(false);
            groupBox4.ResumeLayout(false);
            groupBox4.PerformLayout();
            tabPageSettings.ResumeLayout(false);
            groupBox2.ResumeLayout(false);
            ((ISupportInitialize)dataGridViewTagMap).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
