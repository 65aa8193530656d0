/*
 * Builds the quick-select main form in code: it creates every control, sets its position, size,
 * anchoring and tab order, and places the controls in three side-by-side group boxes below a top
 * tool strip. It also hooks each control's events to the form's handler methods. All objects are
 * created first, and then each container suspends layout and the tree and list view enter
 * BeginInit, so individual property changes don't each trigger layout. Most images are loaded from
 * the form's resource file under the key "<field name>.Image", while two drop-down images come
 * from Properties.Resources.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.AppStyling.Runtime;


namespace TELBEZO.RET.QuickSelect
{
    internal partial class MainForm : Form
    {
        #region Designer fields
        /// <summary>
        /// Owns the context menu and the app stylist runtime, because both are constructed with it,
        /// so disposing this container disposes them as well.
        /// </summary>
        private IContainer components;
        private StatusStrip statusStrip;
        /// <summary>
        /// Shows its nodes as checkboxes through the Override assigned in InitializeComponent.
        /// Checking a node raises AfterCheck, and the tree uses CategoriesContextMenuStrip as its
        /// context menu.
        /// </summary>
        private UltraTree CategoryTreeView;
        private ContextMenuStrip CategoriesContextMenuStrip;
        private ToolStripMenuItem categoryMenuItem1;
        private ToolStripMenuItem categoryMenuItem2;
        private ToolStripSeparator categoryMenuSeparator1;
        private ToolStripMenuItem categoryMenuItem3;
        private ToolStripSeparator categoryMenuSeparator2;
        private ToolStripMenuItem categoryMenuItem4;
        private ToolStripMenuItem categoryMenuItem5;
        private ToolStripMenuItem categoryMenuItem6;
        private ToolStripSeparator categoryMenuSeparator3;
        private ToolStripMenuItem categoryMenuItem7;
        private ToolStripMenuItem categoryMenuItem8;
        private ToolStripMenuItem categoryMenuItem9;
        private ToolStripMenuItem categoryMenuItem10;
        private GroupBox categoriesGroupBox;
        private ToolStrip categoryOptionsToolStrip;
        private ToolStripDropDownButton categoryDropDownButton1;
        private ToolStripMenuItem categoryDropDownItem1;
        private ToolStripMenuItem categoryDropDownItem2;
        private ToolStripMenuItem categoryDropDownItem3;
        private ToolStripDropDownButton categoryDropDownButton2;
        private ToolStripMenuItem categoryDropDownItem4;
        private ToolStripMenuItem categoryDropDownItem5;
        private ToolStripMenuItem categoryDropDownItem6;
        private ToolStripMenuItem categoryDropDownItem7;
        private ToolStripSeparator categoryDropDownSeparator;
        private ToolStripMenuItem categoryDropDownItem8;
        private ToolStripButton categoryToolStripButton;
        private ToolStrip categoryTreeToolStrip;
        private ToolStripButton treeToolStripButton1;
        private ToolStripButton treeToolStripButton2;
        private TextBox CategoryFilterTextbox;
        private Label categoryFilterLabel;
        private Button optionsButton;
        private Label infoLabel;
        private Button cancelButton;
        private Button okButton;
        private GroupBox listGroupBox;
        /// <summary>
        /// Runs in List view with a list column width of 308, the same as the control's own width.
        /// </summary>
        private UltraListView ParameterListView;
        private GroupBox filterGroupBox;
        private RadioButton secondaryFilterRadioButton;
        /// <summary>
        /// Starts checked, which makes the primary filter the default choice. Its partner
        /// secondaryFilterComboBox starts disabled.
        /// </summary>
        private RadioButton primaryFilterRadioButton;
        private ComboBox primaryFilterComboBox;
        /// <summary>
        /// Inside this box, the parameter, operator and value combo boxes and valueCheckBox all
        /// start disabled. The image button is the only control in it that starts enabled.
        /// </summary>
        private GroupBox conditionGroupBox;
        private Button conditionImageButton;
        private Label operatorLabel;
        private ComboBox parameterComboBox;
        private CheckBox valueCheckBox;
        private ComboBox operatorComboBox;
        private Label valueLabel;
        private ComboBox valueComboBox;
        private Label parameterLabel;
        private GroupBox selectionGroupBox;
        private RadioButton selectionRadioButton3;
        /// <summary>
        /// Starts checked, so it is the default of the three options in selectionGroupBox.
        /// </summary>
        private RadioButton selectionRadioButton1;
        private RadioButton selectionRadioButton2;
        private ComboBox secondaryFilterComboBox;
        private ComboBox RegularCategoryComboBox;
        private Label regularCategoryLabel;
        private ToolStripDropDownButton commandsDropDownButton;
        private ToolStripMenuItem commandMenuItem1;
        private ToolStripMenuItem commandMenuItem2;
        private ToolStripMenuItem commandMenuItem3;
        private ToolStripMenuItem commandMenuItem4;
        private ToolStripMenuItem commandMenuItem5;
        private ToolStripSeparator commandMenuSeparator1;
        private ToolStripMenuItem commandMenuItem6;
        private ToolStripMenuItem commandMenuItem7;
        private ToolStripMenuItem commandMenuItem8;
        private ToolStripSeparator commandMenuSeparator2;
        private ToolStripMenuItem commandMenuItem9;
        private ToolStripSeparator commandMenuSeparator3;
        private ToolStripMenuItem commandMenuItem10;
        private ToolStripMenuItem commandMenuItem11;
        private ToolStripMenuItem commandMenuItem12;
        private ToolStripMenuItem commandMenuItem13;
        private ToolStripMenuItem commandMenuItem14;
        private ToolStripMenuItem commandMenuItem15;
        private ToolStripMenuItem commandMenuItem16;
        private ToolStripSeparator commandMenuSeparator4;
        private ToolStripMenuItem commandMenuItem17;
        private ToolStripButton commandButton1;
        /// <summary>
        /// Its Click handler is also attached to commandSubItem2, so both items run the same code.
        /// </summary>
        private ToolStripButton commandButton3;
        private ToolStripDropDownButton commandDropDownButton;
        private ToolStripMenuItem commandSubItem1;
        private ToolStripMenuItem commandSubItem2;
        private ToolStripDropDownButton extraDropDownButton;
        private ToolStripMenuItem extraMenuItem1;
        private ToolStripMenuItem extraMenuItem2;
        private ToolStripMenuItem extraMenuItem3;
        /// <summary>
        /// Starts hidden and uses extraMenuItem1's Click handler.
        /// </summary>
        private ToolStripButton extraButton;
        private ToolStripButton commandButton5;
        private ToolStripSeparator commandSeparator1;
        private ToolStripButton commandButton6;
        private ToolStripButton commandButton7;
        private ToolStripButton commandButton8;
        private ToolStripSeparator commandSeparator2;
        private ToolStripButton commandButton9;
        private ToolStripSeparator commandSeparator3;
        private ToolStripButton commandButton10;
        private ToolStripButton commandButton11;
        private ToolStripButton commandButton18;
        private ToolStripButton commandButton15;
        private ToolStrip mainToolStrip;
        private AppStylistRuntime appStylistRuntime;
        #endregion

        /// <summary>
        /// Order matters here. Every SuspendLayout and BeginInit call comes before any property is
        /// set. The matching EndInit, ResumeLayout(false) and PerformLayout calls come last, so
        /// each container lays out once, after all its children are added. Many command menu items,
        /// toolbar buttons and separators start with Visible = false. The form's MinimumSize of
        /// 992×533 is larger than its initial client size of 976×494 because it includes the window
        /// frame.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            Override treeOverride = new Override();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MainForm));
            statusStrip = new StatusStrip();
            CategoryTreeView = new UltraTree();
            CategoriesContextMenuStrip = new ContextMenuStrip(components);
            categoryMenuItem1 = new ToolStripMenuItem();
            categoryMenuItem2 = new ToolStripMenuItem();
            categoryMenuSeparator1 = new ToolStripSeparator();
            categoryMenuItem3 = new ToolStripMenuItem();
            categoryMenuSeparator2 = new ToolStripSeparator();
            categoryMenuItem4 = new ToolStripMenuItem();
            categoryMenuItem5 = new ToolStripMenuItem();
            categoryMenuItem6 = new ToolStripMenuItem();
            categoryMenuSeparator3 = new ToolStripSeparator();
            categoryMenuItem7 = new ToolStripMenuItem();
            categoryMenuItem8 = new ToolStripMenuItem();
            categoryMenuItem9 = new ToolStripMenuItem();
            categoryMenuItem10 = new ToolStripMenuItem();
            categoriesGroupBox = new GroupBox();
            categoryOptionsToolStrip = new ToolStrip();
            categoryDropDownButton1 = new ToolStripDropDownButton();
            categoryDropDownItem1 = new ToolStripMenuItem();
            categoryDropDownItem2 = new ToolStripMenuItem();
            categoryDropDownItem3 = new ToolStripMenuItem();
            categoryDropDownButton2 = new ToolStripDropDownButton();
            categoryDropDownItem4 = new ToolStripMenuItem();
            categoryDropDownItem5 = new ToolStripMenuItem();
            categoryDropDownItem6 = new ToolStripMenuItem();
            categoryDropDownItem7 = new ToolStripMenuItem();
            categoryDropDownSeparator = new ToolStripSeparator();
            categoryDropDownItem8 = new ToolStripMenuItem();
            categoryToolStripButton = new ToolStripButton();
            categoryTreeToolStrip = new ToolStrip();
            treeToolStripButton1 = new ToolStripButton();
            treeToolStripButton2 = new ToolStripButton();
            CategoryFilterTextbox = new TextBox();
            categoryFilterLabel = new Label();
            optionsButton = new Button();
            infoLabel = new Label();
            cancelButton = new Button();
            okButton = new Button();
            listGroupBox = new GroupBox();
            ParameterListView = new UltraListView();
            filterGroupBox = new GroupBox();
            secondaryFilterRadioButton = new RadioButton();
            primaryFilterRadioButton = new RadioButton();
            primaryFilterComboBox = new ComboBox();
            conditionGroupBox = new GroupBox();
            conditionImageButton = new Button();
            operatorLabel = new Label();
            parameterComboBox = new ComboBox();
            valueCheckBox = new CheckBox();
            operatorComboBox = new ComboBox();
            valueLabel = new Label();
            valueComboBox = new ComboBox();
            parameterLabel = new Label();
            selectionGroupBox = new GroupBox();
            selectionRadioButton3 = new RadioButton();
            selectionRadioButton1 = new RadioButton();
            selectionRadioButton2 = new RadioButton();
            secondaryFilterComboBox = new ComboBox();
            RegularCategoryComboBox = new ComboBox();
            regularCategoryLabel = new Label();
            commandsDropDownButton = new ToolStripDropDownButton();
            commandMenuItem1 = new ToolStripMenuItem();
            commandMenuItem2 = new ToolStripMenuItem();
            commandMenuItem3 = new ToolStripMenuItem();
            commandMenuItem4 = new ToolStripMenuItem();
            commandMenuItem5 = new ToolStripMenuItem();
            commandMenuSeparator1 = new ToolStripSeparator();
            commandMenuItem6 = new ToolStripMenuItem();
            commandMenuItem7 = new ToolStripMenuItem();
            commandMenuItem8 = new ToolStripMenuItem();
            commandMenuSeparator2 = new ToolStripSeparator();
            commandMenuItem9 = new ToolStripMenuItem();
            commandMenuSeparator3 = new ToolStripSeparator();
            commandMenuItem10 = new ToolStripMenuItem();
            commandMenuItem11 = new ToolStripMenuItem();
            commandMenuItem12 = new ToolStripMenuItem();
            commandMenuItem13 = new ToolStripMenuItem();
            commandMenuItem14 = new ToolStripMenuItem();
            commandMenuItem15 = new ToolStripMenuItem();
            commandMenuItem16 = new ToolStripMenuItem();
            commandMenuSeparator4 = new ToolStripSeparator();
            commandMenuItem17 = new ToolStripMenuItem();
            commandButton1 = new ToolStripButton();
            commandButton3 = new ToolStripButton();
            commandDropDownButton = new ToolStripDropDownButton();
            commandSubItem1 = new ToolStripMenuItem();
            commandSubItem2 = new ToolStripMenuItem();
            extraDropDownButton = new ToolStripDropDownButton();
            extraMenuItem1 = new ToolStripMenuItem();
            extraMenuItem2 = new ToolStripMenuItem();
            extraMenuItem3 = new ToolStripMenuItem();
            extraButton = new ToolStripButton();
            commandButton5 = new ToolStripButton();
            commandSeparator1 = new ToolStripSeparator();
            commandButton6 = new ToolStripButton();
            commandButton7 = new ToolStripButton();
            commandButton8 = new ToolStripButton();
            commandSeparator2 = new ToolStripSeparator();
            commandButton9 = new ToolStripButton();
            commandSeparator3 = new ToolStripSeparator();
            commandButton10 = new ToolStripButton();
            commandButton11 = new ToolStripButton();
            commandButton18 = new ToolStripButton();
            commandButton15 = new ToolStripButton();
            mainToolStrip = new ToolStrip();
            appStylistRuntime = new AppStylistRuntime(components);
            ((ISupportInitialize)CategoryTreeView).BeginInit();
            CategoriesContextMenuStrip.SuspendLayout();
            categoriesGroupBox.SuspendLayout();
            categoryOptionsToolStrip.SuspendLayout();
            categoryTreeToolStrip.SuspendLayout();
            listGroupBox.SuspendLayout();
            ((ISupportInitialize)ParameterListView).BeginInit();
            filterGroupBox.SuspendLayout();
            conditionGroupBox.SuspendLayout();
            selectionGroupBox.SuspendLayout();
            mainToolStrip.SuspendLayout();
            this.SuspendLayout();
            // statusStrip
            statusStrip.Location = new Point(3, 469);
            statusStrip.Name = "statusStrip";
            statusStrip.Size = new Size(970, 22);
            statusStrip.TabIndex = 7;
            statusStrip.Text = "statusStrip";
            // CategoryTreeView
            CategoryTreeView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            CategoryTreeView.ContextMenuStrip = CategoriesContextMenuStrip;
            CategoryTreeView.Location = new Point(5, 76);
            CategoryTreeView.Name = "CategoryTreeView";
            treeOverride.NodeStyle = NodeStyle.CheckBox;
            CategoryTreeView.Override = treeOverride;
            CategoryTreeView.SelectionBehavior = SelectionBehavior.ExplorerStyle;
            CategoryTreeView.Size = new Size(254, 277);
            CategoryTreeView.TabIndex = 4;
            CategoryTreeView.AfterCheck += new AfterNodeChangedEventHandler(CategoryTreeView_AfterCheck);
            // CategoriesContextMenuStrip
            CategoriesContextMenuStrip.Items.AddRange(new ToolStripItem[] { categoryMenuItem1, categoryMenuItem2, categoryMenuSeparator1, categoryMenuItem3, categoryMenuSeparator2, categoryMenuItem4, categoryMenuItem5, categoryMenuItem6, categoryMenuSeparator3, categoryMenuItem7, categoryMenuItem8, categoryMenuItem9, categoryMenuItem10 });
            CategoriesContextMenuStrip.Name = "CategoriesContextMenuStrip";
            CategoriesContextMenuStrip.Size = new Size(173, 242);
            CategoriesContextMenuStrip.Opening += new CancelEventHandler(CategoriesContextMenuStrip_Opening);
            // categoryMenuItem1
            categoryMenuItem1.Image = (Image)resources.GetObject("categoryMenuItem1.Image");
            categoryMenuItem1.Name = "categoryMenuItem1";
            categoryMenuItem1.Size = new Size(172, 22);
            categoryMenuItem1.Text = "";
            categoryMenuItem1.Click += new EventHandler(categoryMenuItem1_Click);
            // categoryMenuItem2
            categoryMenuItem2.Image = (Image)resources.GetObject("categoryMenuItem2.Image");
            categoryMenuItem2.Name = "categoryMenuItem2";
            categoryMenuItem2.Size = new Size(172, 22);
            categoryMenuItem2.Text = "";
            categoryMenuItem2.Click += new EventHandler(categoryMenuItem2_Click);
            // categoryMenuSeparator1
            categoryMenuSeparator1.Name = "categoryMenuSeparator1";
            categoryMenuSeparator1.Size = new Size(169, 6);
            // categoryMenuItem3
            categoryMenuItem3.Image = (Image)resources.GetObject("categoryMenuItem3.Image");
            categoryMenuItem3.Name = "categoryMenuItem3";
            categoryMenuItem3.Size = new Size(172, 22);
            categoryMenuItem3.Text = "";
            categoryMenuItem3.Click += new EventHandler(categoryMenuItem3_Click);
            // categoryMenuSeparator2
            categoryMenuSeparator2.Name = "categoryMenuSeparator2";
            categoryMenuSeparator2.Size = new Size(169, 6);
            // categoryMenuItem4
            categoryMenuItem4.Image = (Image)resources.GetObject("categoryMenuItem4.Image");
            categoryMenuItem4.Name = "categoryMenuItem4";
            categoryMenuItem4.Size = new Size(172, 22);
            categoryMenuItem4.Text = "";
            categoryMenuItem4.Click += new EventHandler(categoryMenuItem4_Click);
            // categoryMenuItem5
            categoryMenuItem5.Image = (Image)resources.GetObject("categoryMenuItem5.Image");
            categoryMenuItem5.Name = "categoryMenuItem5";
            categoryMenuItem5.Size = new Size(172, 22);
            categoryMenuItem5.Text = "";
            categoryMenuItem5.Click += new EventHandler(categoryMenuItem5_Click);
            // categoryMenuItem6
            categoryMenuItem6.Image = (Image)resources.GetObject("categoryMenuItem6.Image");
            categoryMenuItem6.Name = "categoryMenuItem6";
            categoryMenuItem6.Size = new Size(172, 22);
            categoryMenuItem6.Text = "";
            categoryMenuItem6.Click += new EventHandler(categoryMenuItem6_Click);
            // categoryMenuSeparator3
            categoryMenuSeparator3.Name = "categoryMenuSeparator3";
            categoryMenuSeparator3.Size = new Size(169, 6);
            // categoryMenuItem7
            categoryMenuItem7.Name = "categoryMenuItem7";
            categoryMenuItem7.Size = new Size(172, 22);
            categoryMenuItem7.Text = "";
            categoryMenuItem7.Click += new EventHandler(categoryMenuItem7_Click);
            // categoryMenuItem8
            categoryMenuItem8.Name = "categoryMenuItem8";
            categoryMenuItem8.Size = new Size(172, 22);
            categoryMenuItem8.Text = "";
            categoryMenuItem8.Click += new EventHandler(categoryMenuItem8_Click);
            // categoryMenuItem9
            categoryMenuItem9.Name = "categoryMenuItem9";
            categoryMenuItem9.Size = new Size(172, 22);
            categoryMenuItem9.Text = "";
            categoryMenuItem9.Click += new EventHandler(categoryMenuItem9_Click);
            // categoryMenuItem10
            categoryMenuItem10.Name = "categoryMenuItem10";
            categoryMenuItem10.Size = new Size(172, 22);
            categoryMenuItem10.Text = "";
            categoryMenuItem10.Click += new EventHandler(categoryMenuItem10_Click);
            // categoriesGroupBox
            categoriesGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            categoriesGroupBox.Controls.Add(categoryOptionsToolStrip);
            categoriesGroupBox.Controls.Add(categoryTreeToolStrip);
            categoriesGroupBox.Controls.Add(CategoryFilterTextbox);
            categoriesGroupBox.Controls.Add(categoryFilterLabel);
            categoriesGroupBox.Controls.Add(CategoryTreeView);
            categoriesGroupBox.Location = new Point(689, 55);
            categoriesGroupBox.Name = "categoriesGroupBox";
            categoriesGroupBox.RightToLeft = RightToLeft.No;
            categoriesGroupBox.Size = new Size(265, 359);
            categoriesGroupBox.TabIndex = 10;
            categoriesGroupBox.TabStop = false;
            categoriesGroupBox.Text = "";
            // categoryOptionsToolStrip
            categoryOptionsToolStrip.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            categoryOptionsToolStrip.Dock = DockStyle.None;
            categoryOptionsToolStrip.GripStyle = ToolStripGripStyle.Hidden;
            categoryOptionsToolStrip.Items.AddRange(new ToolStripItem[] { categoryDropDownButton1, categoryDropDownButton2, categoryToolStripButton });
            categoryOptionsToolStrip.Location = new Point(175, 50);
            categoryOptionsToolStrip.Name = "categoryOptionsToolStrip";
            categoryOptionsToolStrip.Size = new Size(84, 25);
            categoryOptionsToolStrip.TabIndex = 6;
            categoryOptionsToolStrip.Text = "categoryOptionsToolStrip";
            // categoryDropDownButton1
            categoryDropDownButton1.DisplayStyle = ToolStripItemDisplayStyle.Image;
            categoryDropDownButton1.DropDownItems.AddRange(new ToolStripItem[] { categoryDropDownItem1, categoryDropDownItem2, categoryDropDownItem3 });
            categoryDropDownButton1.Image = (Image)resources.GetObject("categoryDropDownButton1.Image");
            categoryDropDownButton1.ImageTransparentColor = Color.Transparent;
            categoryDropDownButton1.Name = "categoryDropDownButton1";
            categoryDropDownButton1.Size = new Size(29, 22);
            categoryDropDownButton1.Text = "";
            // categoryDropDownItem1
            categoryDropDownItem1.Image = (Image)resources.GetObject("categoryDropDownItem1.Image");
            categoryDropDownItem1.Name = "categoryDropDownItem1";
            categoryDropDownItem1.Size = new Size(136, 22);
            categoryDropDownItem1.Text = "";
            categoryDropDownItem1.Click += new EventHandler(categoryDropDownItem1_Click);
            // categoryDropDownItem2
            categoryDropDownItem2.Image = (Image)resources.GetObject("categoryDropDownItem2.Image");
            categoryDropDownItem2.Name = "categoryDropDownItem2";
            categoryDropDownItem2.Size = new Size(136, 22);
            categoryDropDownItem2.Text = "";
            categoryDropDownItem2.Click += new EventHandler(categoryDropDownItem2_Click);
            // categoryDropDownItem3
            categoryDropDownItem3.Image = (Image)resources.GetObject("categoryDropDownItem3.Image");
            categoryDropDownItem3.Name = "categoryDropDownItem3";
            categoryDropDownItem3.Size = new Size(136, 22);
            categoryDropDownItem3.Text = "";
            categoryDropDownItem3.Click += new EventHandler(categoryDropDownItem3_Click);
            // categoryDropDownButton2
            categoryDropDownButton2.DisplayStyle = ToolStripItemDisplayStyle.Image;
            categoryDropDownButton2.DropDownItems.AddRange(new ToolStripItem[] { categoryDropDownItem4, categoryDropDownItem5, categoryDropDownItem6, categoryDropDownItem7, categoryDropDownSeparator, categoryDropDownItem8 });
            categoryDropDownButton2.Image = (Image)resources.GetObject("categoryDropDownButton2.Image");
            categoryDropDownButton2.ImageTransparentColor = Color.Transparent;
            categoryDropDownButton2.Name = "categoryDropDownButton2";
            categoryDropDownButton2.Size = new Size(29, 22);
            categoryDropDownButton2.Text = "";
            categoryDropDownButton2.ToolTipText = "";
            // categoryDropDownItem4
            categoryDropDownItem4.Name = "categoryDropDownItem4";
            categoryDropDownItem4.Size = new Size(228, 22);
            categoryDropDownItem4.Text = "";
            categoryDropDownItem4.Click += new EventHandler(categoryDropDownItem4_Click);
            // categoryDropDownItem5
            categoryDropDownItem5.Name = "categoryDropDownItem5";
            categoryDropDownItem5.Size = new Size(228, 22);
            categoryDropDownItem5.Text = "";
            categoryDropDownItem5.Click += new EventHandler(categoryDropDownItem5_Click);
            // categoryDropDownItem6
            categoryDropDownItem6.Name = "categoryDropDownItem6";
            categoryDropDownItem6.Size = new Size(228, 22);
            categoryDropDownItem6.Text = "";
            categoryDropDownItem6.Click += new EventHandler(categoryDropDownItem6_Click);
            // categoryDropDownItem7
            categoryDropDownItem7.Name = "categoryDropDownItem7";
            categoryDropDownItem7.Size = new Size(228, 22);
            categoryDropDownItem7.Text = "";
            categoryDropDownItem7.Click += new EventHandler(categoryDropDownItem7_Click);
            // categoryDropDownSeparator
            categoryDropDownSeparator.Name = "categoryDropDownSeparator";
            categoryDropDownSeparator.Size = new Size(225, 6);
            // categoryDropDownItem8
            categoryDropDownItem8.Name = "categoryDropDownItem8";
            categoryDropDownItem8.Size = new Size(228, 22);
            categoryDropDownItem8.Text = "";
            categoryDropDownItem8.Click += new EventHandler(categoryDropDownItem8_Click);
            // categoryToolStripButton
            categoryToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            categoryToolStripButton.Image = (Image)resources.GetObject("categoryToolStripButton.Image");
            categoryToolStripButton.ImageTransparentColor = Color.Transparent;
            categoryToolStripButton.Name = "categoryToolStripButton";
            categoryToolStripButton.Size = new Size(23, 22);
            categoryToolStripButton.Text = "";
            categoryToolStripButton.ToolTipText = "";
            categoryToolStripButton.Click += new EventHandler(categoryToolStripButton_Click);
            // categoryTreeToolStrip
            categoryTreeToolStrip.Dock = DockStyle.None;
            categoryTreeToolStrip.GripStyle = ToolStripGripStyle.Hidden;
            categoryTreeToolStrip.Items.AddRange(new ToolStripItem[] { treeToolStripButton1, treeToolStripButton2 });
            categoryTreeToolStrip.Location = new Point(5, 50);
            categoryTreeToolStrip.Name = "categoryTreeToolStrip";
            categoryTreeToolStrip.Size = new Size(49, 25);
            categoryTreeToolStrip.TabIndex = 2;
            categoryTreeToolStrip.Text = "categoryTreeToolStrip";
            // treeToolStripButton1
            treeToolStripButton1.DisplayStyle = ToolStripItemDisplayStyle.Image;
            treeToolStripButton1.Image = (Image)resources.GetObject("treeToolStripButton1.Image");
            treeToolStripButton1.ImageTransparentColor = Color.Transparent;
            treeToolStripButton1.Name = "treeToolStripButton1";
            treeToolStripButton1.Size = new Size(23, 22);
            treeToolStripButton1.Text = "";
            treeToolStripButton1.Click += new EventHandler(treeToolStripButton1_Click);
            // treeToolStripButton2
            treeToolStripButton2.DisplayStyle = ToolStripItemDisplayStyle.Image;
            treeToolStripButton2.Image = (Image)resources.GetObject("treeToolStripButton2.Image");
            treeToolStripButton2.ImageTransparentColor = Color.Transparent;
            treeToolStripButton2.Name = "treeToolStripButton2";
            treeToolStripButton2.Size = new Size(23, 22);
            treeToolStripButton2.Text = "";
            treeToolStripButton2.Click += new EventHandler(treeToolStripButton2_Click);
            // CategoryFilterTextbox
            CategoryFilterTextbox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            CategoryFilterTextbox.Location = new Point(56, 19);
            CategoryFilterTextbox.Name = "CategoryFilterTextbox";
            CategoryFilterTextbox.Size = new Size(203, 20);
            CategoryFilterTextbox.TabIndex = 1;
            CategoryFilterTextbox.TextChanged += new EventHandler(CategoryFilterTextbox_TextChanged);
            // categoryFilterLabel
            categoryFilterLabel.AutoSize = true;
            categoryFilterLabel.Location = new Point(6, 22);
            categoryFilterLabel.Name = "categoryFilterLabel";
            categoryFilterLabel.Size = new Size(44, 13);
            categoryFilterLabel.TabIndex = 0;
            categoryFilterLabel.Text = "";
            // optionsButton
            optionsButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            optionsButton.Location = new Point(435, 418);
            optionsButton.Name = "optionsButton";
            optionsButton.Size = new Size(127, 23);
            optionsButton.TabIndex = 9;
            optionsButton.Text = "";
            optionsButton.UseVisualStyleBackColor = true;
            optionsButton.Click += new EventHandler(optionsButton_Click);
            // infoLabel
            infoLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            infoLabel.AutoSize = true;
            infoLabel.Location = new Point(703, 423);
            infoLabel.Name = "infoLabel";
            infoLabel.Size = new Size(58, 13);
            infoLabel.TabIndex = 11;
            infoLabel.Text = "";
            // cancelButton
            cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cancelButton.Location = new Point(873, 418);
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new Size(75, 23);
            cancelButton.TabIndex = 13;
            cancelButton.Text = "";
            cancelButton.UseVisualStyleBackColor = true;
            cancelButton.Click += new EventHandler(cancelButton_Click);
            // okButton
            okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            okButton.Location = new Point(792, 418);
            okButton.Name = "okButton";
            okButton.Size = new Size(75, 23);
            okButton.TabIndex = 12;
            okButton.Text = "";
            okButton.UseVisualStyleBackColor = true;
            okButton.Click += new EventHandler(okButton_Click);
            // listGroupBox
            listGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            listGroupBox.Controls.Add(ParameterListView);
            listGroupBox.Location = new Point(15, 55);
            listGroupBox.Name = "listGroupBox";
            listGroupBox.RightToLeft = RightToLeft.No;
            listGroupBox.Size = new Size(320, 359);
            listGroupBox.TabIndex = 14;
            listGroupBox.TabStop = false;
            listGroupBox.Text = "";
            // ParameterListView
            ParameterListView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            ParameterListView.ItemSettings.HideSelection = false;
            ParameterListView.Location = new Point(6, 22);
            ParameterListView.MainColumn.AllowSizing = DefaultableBoolean.True;
            ParameterListView.MainColumn.AutoSizeMode = ColumnAutoSizeMode.AllItems;
            ParameterListView.MainColumn.Width = 50;
            ParameterListView.Name = "ParameterListView";
            ParameterListView.Size = new Size(308, 331);
            ParameterListView.TabIndex = 8;
            ParameterListView.Text = "";
            ParameterListView.View = UltraListViewStyle.List;
            ParameterListView.ViewSettingsDetails.AutoFitColumns = AutoFitColumns.ResizeAllColumns;
            ParameterListView.ViewSettingsList.ColumnWidth = 308;
            ParameterListView.MouseClick += new MouseEventHandler(ParameterListView_MouseClick);
            ParameterListView.MouseMove += new MouseEventHandler(ParameterListView_MouseMove);
            // filterGroupBox
            filterGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            filterGroupBox.Controls.Add(secondaryFilterRadioButton);
            filterGroupBox.Controls.Add(primaryFilterRadioButton);
            filterGroupBox.Controls.Add(primaryFilterComboBox);
            filterGroupBox.Controls.Add(conditionGroupBox);
            filterGroupBox.Controls.Add(selectionGroupBox);
            filterGroupBox.Controls.Add(secondaryFilterComboBox);
            filterGroupBox.Controls.Add(RegularCategoryComboBox);
            filterGroupBox.Controls.Add(regularCategoryLabel);
            filterGroupBox.Location = new Point(341, 55);
            filterGroupBox.Name = "filterGroupBox";
            filterGroupBox.RightToLeft = RightToLeft.No;
            filterGroupBox.Size = new Size(342, 359);
            filterGroupBox.TabIndex = 17;
            filterGroupBox.TabStop = false;
            filterGroupBox.Text = "";
            // secondaryFilterRadioButton
            secondaryFilterRadioButton.AutoSize = true;
            secondaryFilterRadioButton.Location = new Point(15, 77);
            secondaryFilterRadioButton.Name = "secondaryFilterRadioButton";
            secondaryFilterRadioButton.Size = new Size(67, 17);
            secondaryFilterRadioButton.TabIndex = 13;
            secondaryFilterRadioButton.Text = "";
            secondaryFilterRadioButton.UseVisualStyleBackColor = true;
            secondaryFilterRadioButton.CheckedChanged += new EventHandler(secondaryFilterRadioButton_CheckedChanged);
            // primaryFilterRadioButton
            primaryFilterRadioButton.AutoSize = true;
            primaryFilterRadioButton.Checked = true;
            primaryFilterRadioButton.Location = new Point(15, 50);
            primaryFilterRadioButton.Name = "primaryFilterRadioButton";
            primaryFilterRadioButton.Size = new Size(47, 17);
            primaryFilterRadioButton.TabIndex = 11;
            primaryFilterRadioButton.TabStop = true;
            primaryFilterRadioButton.Text = "";
            primaryFilterRadioButton.UseVisualStyleBackColor = true;
            primaryFilterRadioButton.CheckedChanged += new EventHandler(primaryFilterRadioButton_CheckedChanged);
            // primaryFilterComboBox
            primaryFilterComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            primaryFilterComboBox.FormattingEnabled = true;
            primaryFilterComboBox.Location = new Point(88, 49);
            primaryFilterComboBox.Name = "primaryFilterComboBox";
            primaryFilterComboBox.Size = new Size(242, 21);
            primaryFilterComboBox.TabIndex = 12;
            // conditionGroupBox
            conditionGroupBox.Controls.Add(conditionImageButton);
            conditionGroupBox.Controls.Add(operatorLabel);
            conditionGroupBox.Controls.Add(parameterComboBox);
            conditionGroupBox.Controls.Add(valueCheckBox);
            conditionGroupBox.Controls.Add(operatorComboBox);
            conditionGroupBox.Controls.Add(valueLabel);
            conditionGroupBox.Controls.Add(valueComboBox);
            conditionGroupBox.Controls.Add(parameterLabel);
            conditionGroupBox.Location = new Point(6, 103);
            conditionGroupBox.Name = "conditionGroupBox";
            conditionGroupBox.Size = new Size(330, 132);
            conditionGroupBox.TabIndex = 15;
            conditionGroupBox.TabStop = false;
            conditionGroupBox.Text = "";
            // conditionImageButton
            conditionImageButton.FlatAppearance.BorderSize = 0;
            conditionImageButton.FlatStyle = FlatStyle.Flat;
            conditionImageButton.Image = (Image)resources.GetObject("conditionImageButton.Image");
            conditionImageButton.Location = new Point(271, 100);
            conditionImageButton.Name = "conditionImageButton";
            conditionImageButton.Size = new Size(27, 23);
            conditionImageButton.TabIndex = 7;
            conditionImageButton.UseVisualStyleBackColor = true;
            // operatorLabel
            operatorLabel.AutoSize = true;
            operatorLabel.Location = new Point(23, 53);
            operatorLabel.Name = "operatorLabel";
            operatorLabel.Size = new Size(51, 13);
            operatorLabel.TabIndex = 2;
            operatorLabel.Text = "";
            // parameterComboBox
            parameterComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            parameterComboBox.AutoCompleteMode = AutoCompleteMode.Append;
            parameterComboBox.AutoCompleteSource = AutoCompleteSource.ListItems;
            parameterComboBox.Enabled = false;
            parameterComboBox.FormattingEnabled = true;
            parameterComboBox.Location = new Point(80, 23);
            parameterComboBox.Name = "parameterComboBox";
            parameterComboBox.Size = new Size(244, 21);
            parameterComboBox.Sorted = true;
            parameterComboBox.TabIndex = 1;
            parameterComboBox.SelectedIndexChanged += new EventHandler(parameterComboBox_SelectedIndexChanged);
            // valueCheckBox
            valueCheckBox.AutoSize = true;
            valueCheckBox.Enabled = false;
            valueCheckBox.Location = new Point(80, 104);
            valueCheckBox.Name = "valueCheckBox";
            valueCheckBox.Size = new Size(82, 17);
            valueCheckBox.TabIndex = 6;
            valueCheckBox.Text = "";
            valueCheckBox.UseVisualStyleBackColor = true;
            // operatorComboBox
            operatorComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            operatorComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            operatorComboBox.Enabled = false;
            operatorComboBox.FormattingEnabled = true;
            operatorComboBox.Location = new Point(80, 50);
            operatorComboBox.Name = "operatorComboBox";
            operatorComboBox.Size = new Size(244, 21);
            operatorComboBox.TabIndex = 3;
            operatorComboBox.SelectedIndexChanged += new EventHandler(operatorComboBox_SelectedIndexChanged);
            // valueLabel
            valueLabel.AutoSize = true;
            valueLabel.Location = new Point(37, 80);
            valueLabel.Name = "valueLabel";
            valueLabel.Size = new Size(37, 13);
            valueLabel.TabIndex = 4;
            valueLabel.Text = "";
            // valueComboBox
            valueComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            valueComboBox.AutoCompleteMode = AutoCompleteMode.Append;
            valueComboBox.AutoCompleteSource = AutoCompleteSource.ListItems;
            valueComboBox.Enabled = false;
            valueComboBox.FormattingEnabled = true;
            valueComboBox.Location = new Point(80, 77);
            valueComboBox.Name = "valueComboBox";
            valueComboBox.Size = new Size(244, 21);
            valueComboBox.Sorted = true;
            valueComboBox.TabIndex = 5;
            // parameterLabel
            parameterLabel.AutoSize = true;
            parameterLabel.Location = new Point(16, 26);
            parameterLabel.Name = "parameterLabel";
            parameterLabel.Size = new Size(58, 13);
            parameterLabel.TabIndex = 0;
            parameterLabel.Text = "";
            // selectionGroupBox
            selectionGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            selectionGroupBox.Controls.Add(selectionRadioButton3);
            selectionGroupBox.Controls.Add(selectionRadioButton1);
            selectionGroupBox.Controls.Add(selectionRadioButton2);
            selectionGroupBox.Location = new Point(6, 241);
            selectionGroupBox.Name = "selectionGroupBox";
            selectionGroupBox.Size = new Size(330, 112);
            selectionGroupBox.TabIndex = 16;
            selectionGroupBox.TabStop = false;
            selectionGroupBox.Text = "";
            // selectionRadioButton3
            selectionRadioButton3.AutoSize = true;
            selectionRadioButton3.Location = new Point(10, 65);
            selectionRadioButton3.Name = "selectionRadioButton3";
            selectionRadioButton3.Size = new Size(127, 17);
            selectionRadioButton3.TabIndex = 2;
            selectionRadioButton3.Text = "";
            selectionRadioButton3.UseVisualStyleBackColor = true;
            // selectionRadioButton1
            selectionRadioButton1.AutoSize = true;
            selectionRadioButton1.Checked = true;
            selectionRadioButton1.Location = new Point(10, 19);
            selectionRadioButton1.Name = "selectionRadioButton1";
            selectionRadioButton1.Size = new Size(118, 17);
            selectionRadioButton1.TabIndex = 0;
            selectionRadioButton1.TabStop = true;
            selectionRadioButton1.Text = "";
            selectionRadioButton1.UseVisualStyleBackColor = true;
            // selectionRadioButton2
            selectionRadioButton2.AutoSize = true;
            selectionRadioButton2.Location = new Point(10, 42);
            selectionRadioButton2.Name = "selectionRadioButton2";
            selectionRadioButton2.Size = new Size(150, 17);
            selectionRadioButton2.TabIndex = 1;
            selectionRadioButton2.Text = "";
            selectionRadioButton2.UseVisualStyleBackColor = true;
            // secondaryFilterComboBox
            secondaryFilterComboBox.AutoCompleteMode = AutoCompleteMode.Append;
            secondaryFilterComboBox.AutoCompleteSource = AutoCompleteSource.ListItems;
            secondaryFilterComboBox.Enabled = false;
            secondaryFilterComboBox.FormattingEnabled = true;
            secondaryFilterComboBox.Location = new Point(88, 76);
            secondaryFilterComboBox.Name = "secondaryFilterComboBox";
            secondaryFilterComboBox.Size = new Size(242, 21);
            secondaryFilterComboBox.Sorted = true;
            secondaryFilterComboBox.TabIndex = 14;
            secondaryFilterComboBox.SelectedIndexChanged += new EventHandler(secondaryFilterComboBox_SelectedIndexChanged);
            // RegularCategoryComboBox
            RegularCategoryComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            RegularCategoryComboBox.FormattingEnabled = true;
            RegularCategoryComboBox.Location = new Point(88, 22);
            RegularCategoryComboBox.Name = "RegularCategoryComboBox";
            RegularCategoryComboBox.Size = new Size(242, 21);
            RegularCategoryComboBox.TabIndex = 10;
            RegularCategoryComboBox.SelectedIndexChanged += new EventHandler(RegularCategoryComboBox_SelectedIndexChanged);
            // regularCategoryLabel
            regularCategoryLabel.AutoSize = true;
            regularCategoryLabel.Location = new Point(12, 25);
            regularCategoryLabel.Name = "regularCategoryLabel";
            regularCategoryLabel.Size = new Size(77, 13);
            regularCategoryLabel.TabIndex = 9;
            regularCategoryLabel.Text = "";
            // commandsDropDownButton
            commandsDropDownButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            commandsDropDownButton.DropDownItems.AddRange(new ToolStripItem[] { commandMenuItem1, commandMenuItem2, commandMenuItem3, commandMenuItem4, commandMenuItem5, commandMenuSeparator1, commandMenuItem6, commandMenuItem7, commandMenuItem8, commandMenuSeparator2, commandMenuItem9, commandMenuSeparator3, commandMenuItem10, commandMenuItem11, commandMenuItem12, commandMenuItem13, commandMenuItem14, commandMenuItem15, commandMenuItem16, commandMenuSeparator4, commandMenuItem17 });
            commandsDropDownButton.Image = (Image)resources.GetObject("commandsDropDownButton.Image");
            commandsDropDownButton.ImageScaling = ToolStripItemImageScaling.None;
            commandsDropDownButton.ImageTransparentColor = Color.Transparent;
            commandsDropDownButton.Name = "commandsDropDownButton";
            commandsDropDownButton.Padding = new Padding(2);
            commandsDropDownButton.Size = new Size(49, 36);
            // commandMenuItem1
            commandMenuItem1.Image = (Image)resources.GetObject("commandMenuItem1.Image");
            commandMenuItem1.Name = "commandMenuItem1";
            commandMenuItem1.Size = new Size(161, 22);
            commandMenuItem1.Text = "";
            commandMenuItem1.ToolTipText = "";
            commandMenuItem1.Visible = false;
            // commandMenuItem2
            commandMenuItem2.Image = (Image)resources.GetObject("commandMenuItem2.Image");
            commandMenuItem2.Name = "commandMenuItem2";
            commandMenuItem2.Size = new Size(161, 22);
            commandMenuItem2.Text = "";
            commandMenuItem2.ToolTipText = "";
            commandMenuItem2.Visible = false;
            // commandMenuItem3
            commandMenuItem3.Image = (Image)resources.GetObject("commandMenuItem3.Image");
            commandMenuItem3.Name = "commandMenuItem3";
            commandMenuItem3.Size = new Size(161, 22);
            commandMenuItem3.Text = "";
            commandMenuItem3.ToolTipText = "";
            commandMenuItem3.Visible = false;
            // commandMenuItem4
            commandMenuItem4.Name = "commandMenuItem4";
            commandMenuItem4.Size = new Size(161, 22);
            commandMenuItem4.Text = "";
            commandMenuItem4.ToolTipText = "";
            commandMenuItem4.Visible = false;
            // commandMenuItem5
            commandMenuItem5.Image = (Image)resources.GetObject("commandMenuItem5.Image");
            commandMenuItem5.Name = "commandMenuItem5";
            commandMenuItem5.Size = new Size(161, 22);
            commandMenuItem5.Text = "";
            commandMenuItem5.ToolTipText = "";
            commandMenuItem5.Visible = false;
            // commandMenuSeparator1
            commandMenuSeparator1.Name = "commandMenuSeparator1";
            commandMenuSeparator1.Size = new Size(158, 6);
            commandMenuSeparator1.Visible = false;
            // commandMenuItem6
            commandMenuItem6.Image = (Image)resources.GetObject("commandMenuItem6.Image");
            commandMenuItem6.Name = "commandMenuItem6";
            commandMenuItem6.Size = new Size(161, 22);
            commandMenuItem6.Text = "";
            commandMenuItem6.ToolTipText = "";
            commandMenuItem6.Visible = false;
            // commandMenuItem7
            commandMenuItem7.Image = (Image)resources.GetObject("commandMenuItem7.Image");
            commandMenuItem7.Name = "commandMenuItem7";
            commandMenuItem7.Size = new Size(161, 22);
            commandMenuItem7.Text = "";
            commandMenuItem7.ToolTipText = "";
            commandMenuItem7.Visible = false;
            // commandMenuItem8
            commandMenuItem8.Image = (Image)resources.GetObject("commandMenuItem8.Image");
            commandMenuItem8.Name = "commandMenuItem8";
            commandMenuItem8.Size = new Size(161, 22);
            commandMenuItem8.Text = "";
            commandMenuItem8.ToolTipText = "";
            commandMenuItem8.Visible = false;
            // commandMenuSeparator2
            commandMenuSeparator2.Name = "commandMenuSeparator2";
            commandMenuSeparator2.Size = new Size(158, 6);
            commandMenuSeparator2.Visible = false;
            // commandMenuItem9
            commandMenuItem9.Image = (Image)resources.GetObject("commandMenuItem9.Image");
            commandMenuItem9.Name = "commandMenuItem9";
            commandMenuItem9.Size = new Size(161, 22);
            commandMenuItem9.Text = "";
            commandMenuItem9.ToolTipText = "";
            commandMenuItem9.Click += new EventHandler(commandMenuItem9_Click);
            // commandMenuSeparator3
            commandMenuSeparator3.Name = "commandMenuSeparator3";
            commandMenuSeparator3.Size = new Size(158, 6);
            // commandMenuItem10
            commandMenuItem10.Image = (Image)resources.GetObject("commandMenuItem10.Image");
            commandMenuItem10.Name = "commandMenuItem10";
            commandMenuItem10.Size = new Size(161, 22);
            commandMenuItem10.Text = "";
            commandMenuItem10.ToolTipText = "";
            commandMenuItem10.Click += new EventHandler(commandMenuItem10_Click);
            // commandMenuItem11
            commandMenuItem11.Image = (Image)resources.GetObject("commandMenuItem11.Image");
            commandMenuItem11.Name = "commandMenuItem11";
            commandMenuItem11.Size = new Size(161, 22);
            commandMenuItem11.Text = "";
            commandMenuItem11.Click += new EventHandler(commandMenuItem11_Click);
            // commandMenuItem12
            commandMenuItem12.Image = (Image)resources.GetObject("commandMenuItem12.Image");
            commandMenuItem12.Name = "commandMenuItem12";
            commandMenuItem12.Size = new Size(161, 22);
            commandMenuItem12.Text = "";
            commandMenuItem12.Click += new EventHandler(commandMenuItem12_Click);
            // commandMenuItem13
            commandMenuItem13.Image = (Image)resources.GetObject("commandMenuItem13.Image");
            commandMenuItem13.Name = "commandMenuItem13";
            commandMenuItem13.Size = new Size(161, 22);
            commandMenuItem13.Text = "";
            commandMenuItem13.Click += new EventHandler(commandMenuItem13_Click);
            // commandMenuItem14
            commandMenuItem14.Image = (Image)resources.GetObject("commandMenuItem14.Image");
            commandMenuItem14.Name = "commandMenuItem14";
            commandMenuItem14.Size = new Size(161, 22);
            commandMenuItem14.Text = "";
            commandMenuItem14.Click += new EventHandler(commandMenuItem14_Click);
            // commandMenuItem15
            commandMenuItem15.Image = (Image)resources.GetObject("commandMenuItem15.Image");
            commandMenuItem15.Name = "commandMenuItem15";
            commandMenuItem15.Size = new Size(161, 22);
            commandMenuItem15.Text = "";
            commandMenuItem15.ToolTipText = "";
            commandMenuItem15.Click += new EventHandler(commandMenuItem15_Click);
            // commandMenuItem16
            commandMenuItem16.Image = (Image)resources.GetObject("commandMenuItem16.Image");
            commandMenuItem16.Name = "commandMenuItem16";
            commandMenuItem16.Size = new Size(161, 22);
            commandMenuItem16.Text = "";
            commandMenuItem16.ToolTipText = "";
            commandMenuItem16.Click += new EventHandler(commandMenuItem16_Click);
            // commandMenuSeparator4
            commandMenuSeparator4.Name = "commandMenuSeparator4";
            commandMenuSeparator4.Size = new Size(158, 6);
            // commandMenuItem17
            commandMenuItem17.Name = "commandMenuItem17";
            commandMenuItem17.Size = new Size(161, 22);
            commandMenuItem17.Text = "";
            commandMenuItem17.ToolTipText = "";
            commandMenuItem17.Click += new EventHandler(commandMenuItem17_Click);
            // commandButton1
            commandButton1.Image = (Image)resources.GetObject("commandButton1.Image");
            commandButton1.ImageTransparentColor = Color.Magenta;
            commandButton1.Name = "commandButton1";
            commandButton1.Size = new Size(51, 36);
            commandButton1.Text = "";
            commandButton1.Click += new EventHandler(commandButton1_Click);
            // commandButton3
            commandButton3.Image = (Image)resources.GetObject("commandButton3.Image");
            commandButton3.ImageTransparentColor = Color.Magenta;
            commandButton3.Name = "commandButton3";
            commandButton3.Size = new Size(51, 36);
            commandButton3.Text = "";
            commandButton3.Click += new EventHandler(commandButton3_Click);
            // commandDropDownButton
            commandDropDownButton.DropDownItems.AddRange(new ToolStripItem[] { commandSubItem1, commandSubItem2 });
            commandDropDownButton.Image = Properties.Resources.CommandDropDownImage;
            commandDropDownButton.ImageTransparentColor = Color.Magenta;
            commandDropDownButton.Name = "commandDropDownButton";
            commandDropDownButton.Size = new Size(60, 36);
            commandDropDownButton.Text = "";
            commandDropDownButton.Visible = false;
            // commandSubItem1
            commandSubItem1.Name = "commandSubItem1";
            commandSubItem1.Size = new Size(216, 22);
            commandSubItem1.Text = "";
            // commandSubItem2
            commandSubItem2.Name = "commandSubItem2";
            commandSubItem2.Size = new Size(216, 22);
            commandSubItem2.Text = "";
            commandSubItem2.Click += new EventHandler(commandButton3_Click);
            // extraDropDownButton
            extraDropDownButton.DropDownItems.AddRange(new ToolStripItem[] { extraMenuItem1, extraMenuItem2, extraMenuItem3 });
            extraDropDownButton.Image = Properties.Resources.ExtraDropDownImage;
            extraDropDownButton.ImageTransparentColor = Color.Magenta;
            extraDropDownButton.Name = "extraDropDownButton";
            extraDropDownButton.Size = new Size(62, 36);
            extraDropDownButton.Text = "";
            extraDropDownButton.ToolTipText = "";
            // extraMenuItem1
            extraMenuItem1.Name = "extraMenuItem1";
            extraMenuItem1.Size = new Size(218, 22);
            extraMenuItem1.Text = "";
            extraMenuItem1.Click += new EventHandler(extraMenuItem1_Click);
            // extraMenuItem2
            extraMenuItem2.Name = "extraMenuItem2";
            extraMenuItem2.Size = new Size(218, 22);
            extraMenuItem2.Text = "";
            extraMenuItem2.Click += new EventHandler(extraMenuItem2_Click);
            // extraMenuItem3
            extraMenuItem3.Name = "extraMenuItem3";
            extraMenuItem3.Size = new Size(218, 22);
            extraMenuItem3.Text = "";
            extraMenuItem3.ToolTipText = "";
            // extraButton
            extraButton.Image = (Image)resources.GetObject("extraButton.Image");
            extraButton.ImageTransparentColor = Color.Magenta;
            extraButton.Name = "extraButton";
            extraButton.Size = new Size(53, 36);
            extraButton.Text = "";
            extraButton.Visible = false;
            extraButton.Click += new EventHandler(extraMenuItem1_Click);
            // commandButton5
            commandButton5.Image = (Image)resources.GetObject("commandButton5.Image");
            commandButton5.ImageTransparentColor = Color.Magenta;
            commandButton5.Name = "commandButton5";
            commandButton5.Size = new Size(52, 36);
            commandButton5.Text = "";
            commandButton5.Visible = false;
            // commandSeparator1
            commandSeparator1.Name = "commandSeparator1";
            commandSeparator1.Size = new Size(6, 39);
            commandSeparator1.Visible = false;
            // commandButton6
            commandButton6.Image = (Image)resources.GetObject("commandButton6.Image");
            commandButton6.ImageTransparentColor = Color.Magenta;
            commandButton6.Name = "commandButton6";
            commandButton6.Size = new Size(46, 36);
            commandButton6.Text = "";
            commandButton6.Visible = false;
            // commandButton7
            commandButton7.Image = (Image)resources.GetObject("commandButton7.Image");
            commandButton7.ImageTransparentColor = Color.Magenta;
            commandButton7.Name = "commandButton7";
            commandButton7.Size = new Size(55, 36);
            commandButton7.Text = "";
            commandButton7.Visible = false;
            // commandButton8
            commandButton8.Image = (Image)resources.GetObject("commandButton8.Image");
            commandButton8.ImageTransparentColor = Color.Magenta;
            commandButton8.Name = "commandButton8";
            commandButton8.Size = new Size(55, 36);
            commandButton8.Text = "";
            commandButton8.Visible = false;
            // commandSeparator2
            commandSeparator2.Name = "commandSeparator2";
            commandSeparator2.Size = new Size(6, 39);
            // commandButton9
            commandButton9.Image = (Image)resources.GetObject("commandButton9.Image");
            commandButton9.ImageTransparentColor = Color.Magenta;
            commandButton9.Name = "commandButton9";
            commandButton9.Size = new Size(69, 36);
            commandButton9.Text = "";
            commandButton9.ToolTipText = "";
            commandButton9.Click += new EventHandler(commandButton9_Click);
            // commandSeparator3
            commandSeparator3.Name = "commandSeparator3";
            commandSeparator3.Size = new Size(6, 39);
            // commandButton10
            commandButton10.Image = (Image)resources.GetObject("commandButton10.Image");
            commandButton10.ImageTransparentColor = Color.Magenta;
            commandButton10.Name = "commandButton10";
            commandButton10.Size = new Size(52, 36);
            commandButton10.Text = "";
            commandButton10.ToolTipText = "";
            commandButton10.Click += new EventHandler(commandButton10_Click);
            // commandButton11
            commandButton11.Image = (Image)resources.GetObject("commandButton11.Image");
            commandButton11.ImageTransparentColor = Color.Magenta;
            commandButton11.Name = "commandButton11";
            commandButton11.Size = new Size(62, 36);
            commandButton11.Text = "";
            commandButton11.Click += new EventHandler(commandButton11_Click);
            // commandButton18
            commandButton18.Image = (Image)resources.GetObject("commandButton18.Image");
            commandButton18.ImageTransparentColor = Color.Magenta;
            commandButton18.Name = "commandButton18";
            commandButton18.Size = new Size(69, 36);
            commandButton18.Text = "";
            commandButton18.ToolTipText = "";
            commandButton18.Click += new EventHandler(commandButton18_Click);
            // commandButton15
            commandButton15.Image = (Image)resources.GetObject("commandButton15.Image");
            commandButton15.ImageTransparentColor = Color.Magenta;
            commandButton15.Name = "commandButton15";
            commandButton15.Size = new Size(60, 36);
            commandButton15.Text = "";
            commandButton15.ToolTipText = "";
            commandButton15.Click += new EventHandler(commandButton15_Click);
            // mainToolStrip
            mainToolStrip.AutoSize = false;
            mainToolStrip.BackColor = Color.White;
            mainToolStrip.Dock = DockStyle.None;
            mainToolStrip.GripStyle = ToolStripGripStyle.Hidden;
            mainToolStrip.Items.AddRange(new ToolStripItem[] { commandsDropDownButton, commandButton1, commandButton3, commandDropDownButton, extraDropDownButton, extraButton, commandButton5, commandSeparator1, commandButton6, commandButton7, commandButton8, commandSeparator2, commandButton9, commandSeparator3, commandButton10, commandButton11, commandButton18, commandButton15 });
            mainToolStrip.Location = new Point(0, 0);
            mainToolStrip.Name = "mainToolStrip";
            mainToolStrip.Padding = new Padding(0);
            mainToolStrip.Size = new Size(1076, 39);
            mainToolStrip.TabIndex = 0;
            mainToolStrip.Text = "mainToolStrip";
            // MainForm
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(976, 494);
            this.Controls.Add(filterGroupBox);
            this.Controls.Add(listGroupBox);
            this.Controls.Add(okButton);
            this.Controls.Add(cancelButton);
            this.Controls.Add(infoLabel);
            this.Controls.Add(optionsButton);
            this.Controls.Add(categoriesGroupBox);
            this.Controls.Add(mainToolStrip);
            this.Controls.Add(statusStrip);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MinimizeBox = false;
            this.MinimumSize = new Size(992, 533);
            this.Name = "MainForm";
            this.Padding = new Padding(3);
            this.Text = "";
            this.FormClosing += new FormClosingEventHandler(QuickSelectForm_FormClosing);
            this.FormClosed += new FormClosedEventHandler(MainForm_FormClosed);
            this.Shown += new EventHandler(MainForm_Shown);
            ((ISupportInitialize)CategoryTreeView).EndInit();
            CategoriesContextMenuStrip.ResumeLayout(false);
            categoriesGroupBox.ResumeLayout(false);
            categoriesGroupBox.PerformLayout();
            categoryOptionsToolStrip.ResumeLayout(false);
            categoryOptionsToolStrip.PerformLayout();
            categoryTreeToolStrip.ResumeLayout(false);
            categoryTreeToolStrip.PerformLayout();
            listGroupBox.ResumeLayout(false);
            ((ISupportInitialize)ParameterListView).EndInit();
            filterGroupBox.ResumeLayout(false);
            filterGroupBox.PerformLayout();
            conditionGroupBox.ResumeLayout(false);
            conditionGroupBox.PerformLayout();
            selectionGroupBox.ResumeLayout(false);
            selectionGroupBox.PerformLayout();
            mainToolStrip.ResumeLayout(false);
            mainToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
