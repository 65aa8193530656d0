using System;
using System.Windows.Forms;

using TELBEZO;
using TELBEZO.CIM.SheetGenerator.Properties;

namespace TELBEZO.CIM.SheetGenerator
{
   internal partial class ViewShapesForm : Form, ISheetGeneratorForm
   {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewShapesForm));
         this.mainToolStrip = new System.Windows.Forms.ToolStrip();
         this.newToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
         this.openStandardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.openAlignmentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.openSurfaceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.openPipeNetworkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.openPressurePipeNetworkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.newStandardToolStripMenuItemSeparator = new System.Windows.Forms.ToolStripSeparator();
         this.openFolderOfStandardsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.openFolderOfAlignmentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.openFolderOfSurfacesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.newPipeNetworkToolStripMenuItemSeparator = new System.Windows.Forms.ToolStripSeparator();
         this.saveDefaultToFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.saveDefaultToolStripMenuItemSeparator = new System.Windows.Forms.ToolStripSeparator();
         this.saveSelectedToFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.saveCurrentToFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.fileCommand1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.fileCommand2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.fileCommand3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.fileCommand4ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.allNewToolStripMenuItemSeparator = new System.Windows.Forms.ToolStripSeparator();
         this.loadFromFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.openStandardToolStripButton = new System.Windows.Forms.ToolStripButton();
         this.openAlignmentToolStripButton = new System.Windows.Forms.ToolStripButton();
         this.openSurfaceToolStripButton = new System.Windows.Forms.ToolStripButton();
         this.openPressurePipeNetworkToolStripButton = new System.Windows.Forms.ToolStripButton();
         this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
         this.openFolderOfStandardsToolStripButton = new System.Windows.Forms.ToolStripButton();
         this.openFolderOfAlignmentsToolStripButton = new System.Windows.Forms.ToolStripButton();
         this.openFolderOfSurfacesToolStripButton = new System.Windows.Forms.ToolStripButton();
         this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
         this.saveDefaultToFileToolStripButton = new System.Windows.Forms.ToolStripButton();
         this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
         this.saveSelectedToFileToolStripButton = new System.Windows.Forms.ToolStripButton();
         this.saveCurrentToFilesToolStripButton = new System.Windows.Forms.ToolStripButton();
         this.extraCommandToolStripButton = new System.Windows.Forms.ToolStripButton();
         this.fileCommand1ToolStripButton = new System.Windows.Forms.ToolStripButton();
         this.statusStrip = new System.Windows.Forms.StatusStrip();
         this.viewShapesWizard = new WizardControl();
         this.backButton = new System.Windows.Forms.Button();
         this.projectInformationTabPage = new System.Windows.Forms.TabPage();
         this.choosePlansheetGroupBox = new System.Windows.Forms.GroupBox();
         this.viewBorderNameComboBox = new System.Windows.Forms.ComboBox();
         this.viewBorderNameButton = new System.Windows.Forms.Button();
         this.viewBorderDeviceFileTextBox = new System.Windows.Forms.TextBox();
         this.viewPlansheetPathButton = new System.Windows.Forms.Button();
         this.viewPlansheetPathTextBox = new System.Windows.Forms.TextBox();
         this.browseViewBorderDeviceFileButton = new System.Windows.Forms.Button();
         this.drawingNumberTextBox = new System.Windows.Forms.TextBox();
         this.drawingNumberLabel = new System.Windows.Forms.Label();
         this.viewBorderDeviceFileLabel = new System.Windows.Forms.Label();
         this.viewPlansheetPathLabel = new System.Windows.Forms.Label();
         this.chooseShapeGroupBox = new System.Windows.Forms.GroupBox();
         this.shapeNameTextBox = new System.Windows.Forms.TextBox();
         this.useShapeRadioButton = new System.Windows.Forms.RadioButton();
         this.noShapeRadioButton = new System.Windows.Forms.RadioButton();
         this.shapeComboBox = new System.Windows.Forms.ComboBox();
         this.shapeBrowseButton = new System.Windows.Forms.Button();
         this.shapeCommandButton = new System.Windows.Forms.Button();
         this.shapeLabel = new System.Windows.Forms.Label();
         this.shapeCodeComboBox = new System.Windows.Forms.ComboBox();
         this.shapeCodeButton = new System.Windows.Forms.Button();
         this.shapeCodeLabel = new System.Windows.Forms.Label();
         this.projectDetailsTabPage = new System.Windows.Forms.TabPage();
         this.projectParameterItemsGroupBox = new System.Windows.Forms.GroupBox();
         this.parameterEnableCheckBox4 = new System.Windows.Forms.CheckBox();
         this.parameterEnableCheckBox6 = new System.Windows.Forms.CheckBox();
         this.parameterEnableCheckBox5 = new System.Windows.Forms.CheckBox();
         this.parameterEnableCheckBox3 = new System.Windows.Forms.CheckBox();
         this.parameterEnableCheckBox2 = new System.Windows.Forms.CheckBox();
         this.parameterShowCheckBox4 = new System.Windows.Forms.CheckBox();
         this.parameterLabel1 = new System.Windows.Forms.Label();
         this.editButton4 = new System.Windows.Forms.Button();
         this.parameterTextBox1 = new System.Windows.Forms.TextBox();
         this.parameterTextBox4 = new System.Windows.Forms.TextBox();
         this.parameterEnableCheckBox1 = new System.Windows.Forms.CheckBox();
         this.parameterLabel4 = new System.Windows.Forms.Label();
         this.valueHeaderLabel = new System.Windows.Forms.Label();
         this.parameterLabel2 = new System.Windows.Forms.Label();
         this.parameterShowCheckBox6 = new System.Windows.Forms.CheckBox();
         this.parameterTextBox2 = new System.Windows.Forms.TextBox();
         this.parameterShowCheckBox5 = new System.Windows.Forms.CheckBox();
         this.parameterLabel3 = new System.Windows.Forms.Label();
         this.parameterShowCheckBox3 = new System.Windows.Forms.CheckBox();
         this.parameterTextBox3 = new System.Windows.Forms.TextBox();
         this.parameterShowCheckBox2 = new System.Windows.Forms.CheckBox();
         this.parameterLabel5 = new System.Windows.Forms.Label();
         this.parameterShowCheckBox1 = new System.Windows.Forms.CheckBox();
         this.parameterTextBox5 = new System.Windows.Forms.TextBox();
         this.showHeaderLabel = new System.Windows.Forms.Label();
         this.parameterLabel6 = new System.Windows.Forms.Label();
         this.editButton6 = new System.Windows.Forms.Button();
         this.parameterTextBox6 = new System.Windows.Forms.TextBox();
         this.editButton5 = new System.Windows.Forms.Button();
         this.editButton2 = new System.Windows.Forms.Button();
         this.editButton3 = new System.Windows.Forms.Button();
         this.labelDetailsGroupBox = new System.Windows.Forms.GroupBox();
         this.labelDetailsLabel = new System.Windows.Forms.Label();
         this.detailsSecondLabel = new System.Windows.Forms.Label();
         this.detailsThirdLabel = new System.Windows.Forms.Label();
         this.customCodePanel = new System.Windows.Forms.Panel();
         this.customCodeButton = new System.Windows.Forms.Button();
         this.customCodeLabel = new System.Windows.Forms.Label();
         this.customCodeTextBox = new System.Windows.Forms.TextBox();
         this.detailsCheckBox = new System.Windows.Forms.CheckBox();
         this.detailsTextBox = new System.Windows.Forms.TextBox();
         this.exportDataGroupBox = new System.Windows.Forms.GroupBox();
         this.exportPanel = new System.Windows.Forms.Panel();
         this.exportLabel = new System.Windows.Forms.Label();
         this.exportCommandButton = new System.Windows.Forms.Button();
         this.exportComboBox = new System.Windows.Forms.ComboBox();
         this.exportBrowseButton = new System.Windows.Forms.Button();
         this.exportCheckBox = new System.Windows.Forms.CheckBox();
         this.sortingGroupBox = new System.Windows.Forms.GroupBox();
         this.junctureCheckBox = new System.Windows.Forms.CheckBox();
         this.descendingRadioButton = new System.Windows.Forms.RadioButton();
         this.clearNodesCheckBox = new System.Windows.Forms.CheckBox();
         this.ascendingRadioButton = new System.Windows.Forms.RadioButton();
         this.styleComboBox = new System.Windows.Forms.ComboBox();
         this.styleBrowseButton = new System.Windows.Forms.Button();
         this.sortLabel = new System.Windows.Forms.Label();
         this.styleLabel = new System.Windows.Forms.Label();
         this.styleCommandButton = new System.Windows.Forms.Button();
         this.nextButton = new System.Windows.Forms.Button();
         this.cancelButton = new System.Windows.Forms.Button();
         this.mainToolStrip.SuspendLayout();
         this.viewShapesWizard.SuspendLayout();
         this.projectInformationTabPage.SuspendLayout();
         this.choosePlansheetGroupBox.SuspendLayout();
         this.chooseShapeGroupBox.SuspendLayout();
         this.projectDetailsTabPage.SuspendLayout();
         this.projectParameterItemsGroupBox.SuspendLayout();
         this.labelDetailsGroupBox.SuspendLayout();
         this.customCodePanel.SuspendLayout();
         this.exportDataGroupBox.SuspendLayout();
         this.exportPanel.SuspendLayout();
         this.sortingGroupBox.SuspendLayout();
         this.SuspendLayout();
         // 
         // mainToolStrip
         // 
         this.mainToolStrip.BackColor = System.Drawing.Color.White;
         this.mainToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
         this.mainToolStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
         this.mainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripDropDownButton,
            this.openStandardToolStripButton,
            this.openAlignmentToolStripButton,
            this.openSurfaceToolStripButton,
            this.openPressurePipeNetworkToolStripButton,
            this.toolStripSeparator4,
            this.openFolderOfStandardsToolStripButton,
            this.openFolderOfAlignmentsToolStripButton,
            this.openFolderOfSurfacesToolStripButton,
            this.toolStripSeparator5,
            this.saveDefaultToFileToolStripButton,
            this.toolStripSeparator6,
            this.saveSelectedToFileToolStripButton,
            this.saveCurrentToFilesToolStripButton,
            this.extraCommandToolStripButton,
            this.fileCommand1ToolStripButton});
         this.mainToolStrip.Location = new System.Drawing.Point(0, 0);
         this.mainToolStrip.Name = "mainToolStrip";
         this.mainToolStrip.Padding = new System.Windows.Forms.Padding(0);
         this.mainToolStrip.Size = new System.Drawing.Size(449, 43);
         this.mainToolStrip.TabIndex = 11;
         this.mainToolStrip.Text = "mainToolStrip";
         // 
         // newToolStripDropDownButton
         // 
         this.newToolStripDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
         this.newToolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openStandardToolStripMenuItem,
            this.openAlignmentToolStripMenuItem,
            this.openSurfaceToolStripMenuItem,
            this.openPipeNetworkToolStripMenuItem,
            this.openPressurePipeNetworkToolStripMenuItem,
            this.newStandardToolStripMenuItemSeparator,
            this.openFolderOfStandardsToolStripMenuItem,
            this.openFolderOfAlignmentsToolStripMenuItem,
            this.openFolderOfSurfacesToolStripMenuItem,
            this.newPipeNetworkToolStripMenuItemSeparator,
            this.saveDefaultToFileToolStripMenuItem,
            this.saveDefaultToolStripMenuItemSeparator,
            this.saveSelectedToFileToolStripMenuItem,
            this.saveCurrentToFilesToolStripMenuItem,
            this.fileCommand1ToolStripMenuItem,
            this.fileCommand2ToolStripMenuItem,
            this.fileCommand3ToolStripMenuItem,
            this.fileCommand4ToolStripMenuItem,
            this.allNewToolStripMenuItemSeparator,
            this.loadFromFileToolStripMenuItem});
         this.newToolStripDropDownButton.Image = ((System.Drawing.Image)(resources.GetObject("newToolStripDropDownButton.Image")));
         this.newToolStripDropDownButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
         this.newToolStripDropDownButton.ImageTransparentColor = System.Drawing.Color.Transparent;
         this.newToolStripDropDownButton.Name = "newToolStripDropDownButton";
         this.newToolStripDropDownButton.Padding = new System.Windows.Forms.Padding(2);
         this.newToolStripDropDownButton.Size = new System.Drawing.Size(49, 40);
         // 
         // openStandardToolStripMenuItem
         // 
         this.openStandardToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("openStandardToolStripMenuItem.Image")));
         this.openStandardToolStripMenuItem.Name = "openStandardToolStripMenuItem";
         this.openStandardToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
         this.openStandardToolStripMenuItem.Text = "";
         this.openStandardToolStripMenuItem.ToolTipText = "";
         this.openStandardToolStripMenuItem.Visible = false;
         // 
         // openAlignmentToolStripMenuItem
         // 
         this.openAlignmentToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("openAlignmentToolStripMenuItem.Image")));
         this.openAlignmentToolStripMenuItem.Name = "openAlignmentToolStripMenuItem";
         this.openAlignmentToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
         this.openAlignmentToolStripMenuItem.Text = "";
         this.openAlignmentToolStripMenuItem.ToolTipText = "";
         this.openAlignmentToolStripMenuItem.Visible = false;
         // 
         // openSurfaceToolStripMenuItem
         // 
         this.openSurfaceToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("openSurfaceToolStripMenuItem.Image")));
         this.openSurfaceToolStripMenuItem.Name = "openSurfaceToolStripMenuItem";
         this.openSurfaceToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
         this.openSurfaceToolStripMenuItem.Text = "";
         this.openSurfaceToolStripMenuItem.ToolTipText = "";
         this.openSurfaceToolStripMenuItem.Visible = false;
         // 
         // openPipeNetworkToolStripMenuItem
         // 
         this.openPipeNetworkToolStripMenuItem.Name = "openPipeNetworkToolStripMenuItem";
         this.openPipeNetworkToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
         this.openPipeNetworkToolStripMenuItem.Text = "";
         this.openPipeNetworkToolStripMenuItem.ToolTipText = "";
         this.openPipeNetworkToolStripMenuItem.Visible = false;
         // 
         // openPressurePipeNetworkToolStripMenuItem
         // 
         this.openPressurePipeNetworkToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("openPressurePipeNetworkToolStripMenuItem.Image")));
         this.openPressurePipeNetworkToolStripMenuItem.Name = "openPressurePipeNetworkToolStripMenuItem";
         this.openPressurePipeNetworkToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
         this.openPressurePipeNetworkToolStripMenuItem.Text = "";
         this.openPressurePipeNetworkToolStripMenuItem.ToolTipText = "";
         this.openPressurePipeNetworkToolStripMenuItem.Visible = false;
         // 
         // newStandardToolStripMenuItemSeparator
         // 
         this.newStandardToolStripMenuItemSeparator.Name = "newStandardToolStripMenuItemSeparator";
         this.newStandardToolStripMenuItemSeparator.Size = new System.Drawing.Size(155, 6);
         this.newStandardToolStripMenuItemSeparator.Visible = false;
         // 
         // openFolderOfStandardsToolStripMenuItem
         // 
         this.openFolderOfStandardsToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("openFolderOfStandardsToolStripMenuItem.Image")));
         this.openFolderOfStandardsToolStripMenuItem.Name = "openFolderOfStandardsToolStripMenuItem";
         this.openFolderOfStandardsToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
         this.openFolderOfStandardsToolStripMenuItem.Text = "";
         this.openFolderOfStandardsToolStripMenuItem.ToolTipText = "";
         this.openFolderOfStandardsToolStripMenuItem.Visible = false;
         // 
         // openFolderOfAlignmentsToolStripMenuItem
         // 
         this.openFolderOfAlignmentsToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("openFolderOfAlignmentsToolStripMenuItem.Image")));
         this.openFolderOfAlignmentsToolStripMenuItem.Name = "openFolderOfAlignmentsToolStripMenuItem";
         this.openFolderOfAlignmentsToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
         this.openFolderOfAlignmentsToolStripMenuItem.Text = "";
         this.openFolderOfAlignmentsToolStripMenuItem.ToolTipText = "";
         this.openFolderOfAlignmentsToolStripMenuItem.Visible = false;
         // 
         // openFolderOfSurfacesToolStripMenuItem
         // 
         this.openFolderOfSurfacesToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("openFolderOfSurfacesToolStripMenuItem.Image")));
         this.openFolderOfSurfacesToolStripMenuItem.Name = "openFolderOfSurfacesToolStripMenuItem";
         this.openFolderOfSurfacesToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
         this.openFolderOfSurfacesToolStripMenuItem.Text = "";
         this.openFolderOfSurfacesToolStripMenuItem.ToolTipText = "";
         this.openFolderOfSurfacesToolStripMenuItem.Visible = false;
         // 
         // newPipeNetworkToolStripMenuItemSeparator
         // 
         this.newPipeNetworkToolStripMenuItemSeparator.Name = "newPipeNetworkToolStripMenuItemSeparator";
         this.newPipeNetworkToolStripMenuItemSeparator.Size = new System.Drawing.Size(155, 6);
         this.newPipeNetworkToolStripMenuItemSeparator.Visible = false;
         // 
         // saveDefaultToFileToolStripMenuItem
         // 
         this.saveDefaultToFileToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("saveDefaultToFileToolStripMenuItem.Image")));
         this.saveDefaultToFileToolStripMenuItem.Name = "saveDefaultToFileToolStripMenuItem";
         this.saveDefaultToFileToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
         this.saveDefaultToFileToolStripMenuItem.Text = "";
         this.saveDefaultToFileToolStripMenuItem.ToolTipText = "";
         this.saveDefaultToFileToolStripMenuItem.Click += new System.EventHandler(this.saveDefaultToFileToolStripMenuItem_Click);
         // 
         // saveDefaultToolStripMenuItemSeparator
         // 
         this.saveDefaultToolStripMenuItemSeparator.Name = "saveDefaultToolStripMenuItemSeparator";
         this.saveDefaultToolStripMenuItemSeparator.Size = new System.Drawing.Size(155, 6);
         // 
         // saveSelectedToFileToolStripMenuItem
         // 
         this.saveSelectedToFileToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("saveSelectedToFileToolStripMenuItem.Image")));
         this.saveSelectedToFileToolStripMenuItem.Name = "saveSelectedToFileToolStripMenuItem";
         this.saveSelectedToFileToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
         this.saveSelectedToFileToolStripMenuItem.Text = "";
         this.saveSelectedToFileToolStripMenuItem.ToolTipText = "";
         this.saveSelectedToFileToolStripMenuItem.Click += new System.EventHandler(this.saveSelectedToFileToolStripMenuItem_Click);
         // 
         // saveCurrentToFilesToolStripMenuItem
         // 
         this.saveCurrentToFilesToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("saveCurrentToFilesToolStripMenuItem.Image")));
         this.saveCurrentToFilesToolStripMenuItem.Name = "saveCurrentToFilesToolStripMenuItem";
         this.saveCurrentToFilesToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
         this.saveCurrentToFilesToolStripMenuItem.Text = "";
         this.saveCurrentToFilesToolStripMenuItem.Click += new System.EventHandler(this.saveCurrentToFiles_Click);
         // 
         // fileCommand1ToolStripMenuItem
         // 
         this.fileCommand1ToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("fileCommand1ToolStripMenuItem.Image")));
         this.fileCommand1ToolStripMenuItem.Name = "fileCommand1ToolStripMenuItem";
         this.fileCommand1ToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
         this.fileCommand1ToolStripMenuItem.Text = "";
         this.fileCommand1ToolStripMenuItem.ToolTipText = "";
         this.fileCommand1ToolStripMenuItem.Click += new System.EventHandler(this.fileCommand1ToolStripMenuItem_Click);
         // 
         // fileCommand2ToolStripMenuItem
         // 
         this.fileCommand2ToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("fileCommand2ToolStripMenuItem.Image")));
         this.fileCommand2ToolStripMenuItem.Name = "fileCommand2ToolStripMenuItem";
         this.fileCommand2ToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
         this.fileCommand2ToolStripMenuItem.Text = "";
         this.fileCommand2ToolStripMenuItem.Click += new System.EventHandler(this.fileCommand2ToolStripMenuItem_Click);
         // 
         // fileCommand3ToolStripMenuItem
         // 
         this.fileCommand3ToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("fileCommand3ToolStripMenuItem.Image")));
         this.fileCommand3ToolStripMenuItem.Name = "fileCommand3ToolStripMenuItem";
         this.fileCommand3ToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
         this.fileCommand3ToolStripMenuItem.Text = "";
         this.fileCommand3ToolStripMenuItem.Click += new System.EventHandler(this.fileCommand3ToolStripMenuItem_Click);
         // 
         // fileCommand4ToolStripMenuItem
         // 
         this.fileCommand4ToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("fileCommand4ToolStripMenuItem.Image")));
         this.fileCommand4ToolStripMenuItem.Name = "fileCommand4ToolStripMenuItem";
         this.fileCommand4ToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
         this.fileCommand4ToolStripMenuItem.Text = "";
         this.fileCommand4ToolStripMenuItem.ToolTipText = "";
         this.fileCommand4ToolStripMenuItem.Click += new System.EventHandler(this.fileCommand4ToolStripMenuItem_Click);
         // 
         // allNewToolStripMenuItemSeparator
         // 
         this.allNewToolStripMenuItemSeparator.Name = "allNewToolStripMenuItemSeparator";
         this.allNewToolStripMenuItemSeparator.Size = new System.Drawing.Size(155, 6);
         // 
         // loadFromFileToolStripMenuItem
         // 
         this.loadFromFileToolStripMenuItem.Name = "loadFromFileToolStripMenuItem";
         this.loadFromFileToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
         this.loadFromFileToolStripMenuItem.Text = "";
         this.loadFromFileToolStripMenuItem.ToolTipText = "";
         this.loadFromFileToolStripMenuItem.Click += new System.EventHandler(this.loadFromFileToolStripMenuItem_Click);
         // 
         // openStandardToolStripButton
         // 
         this.openStandardToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("openStandardToolStripButton.Image")));
         this.openStandardToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
         this.openStandardToolStripButton.Name = "openStandardToolStripButton";
         this.openStandardToolStripButton.Size = new System.Drawing.Size(55, 40);
         this.openStandardToolStripButton.Text = "";
         this.openStandardToolStripButton.Visible = false;
         // 
         // openAlignmentToolStripButton
         // 
         this.openAlignmentToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("openAlignmentToolStripButton.Image")));
         this.openAlignmentToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
         this.openAlignmentToolStripButton.Name = "openAlignmentToolStripButton";
         this.openAlignmentToolStripButton.Size = new System.Drawing.Size(60, 40);
         this.openAlignmentToolStripButton.Text = "";
         this.openAlignmentToolStripButton.Visible = false;
         // 
         // openSurfaceToolStripButton
         // 
         this.openSurfaceToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("openSurfaceToolStripButton.Image")));
         this.openSurfaceToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
         this.openSurfaceToolStripButton.Name = "openSurfaceToolStripButton";
         this.openSurfaceToolStripButton.Size = new System.Drawing.Size(55, 40);
         this.openSurfaceToolStripButton.Text = "";
         this.openSurfaceToolStripButton.Visible = false;
         // 
         // openPressurePipeNetworkToolStripButton
         // 
         this.openPressurePipeNetworkToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("openPressurePipeNetworkToolStripButton.Image")));
         this.openPressurePipeNetworkToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
         this.openPressurePipeNetworkToolStripButton.Name = "openPressurePipeNetworkToolStripButton";
         this.openPressurePipeNetworkToolStripButton.Size = new System.Drawing.Size(56, 40);
         this.openPressurePipeNetworkToolStripButton.Text = "";
         this.openPressurePipeNetworkToolStripButton.Visible = false;
         // 
         // toolStripSeparator4
         // 
         this.toolStripSeparator4.Name = "toolStripSeparator4";
         this.toolStripSeparator4.Size = new System.Drawing.Size(6, 43);
         this.toolStripSeparator4.Visible = false;
         // 
         // openFolderOfStandardsToolStripButton
         // 
         this.openFolderOfStandardsToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("openFolderOfStandardsToolStripButton.Image")));
         this.openFolderOfStandardsToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
         this.openFolderOfStandardsToolStripButton.Name = "openFolderOfStandardsToolStripButton";
         this.openFolderOfStandardsToolStripButton.Size = new System.Drawing.Size(50, 40);
         this.openFolderOfStandardsToolStripButton.Text = "";
         this.openFolderOfStandardsToolStripButton.Visible = false;
         // 
         // openFolderOfAlignmentsToolStripButton
         // 
         this.openFolderOfAlignmentsToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("openFolderOfAlignmentsToolStripButton.Image")));
         this.openFolderOfAlignmentsToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
         this.openFolderOfAlignmentsToolStripButton.Name = "openFolderOfAlignmentsToolStripButton";
         this.openFolderOfAlignmentsToolStripButton.Size = new System.Drawing.Size(59, 40);
         this.openFolderOfAlignmentsToolStripButton.Text = "";
         this.openFolderOfAlignmentsToolStripButton.Visible = false;
         // 
         // openFolderOfSurfacesToolStripButton
         // 
         this.openFolderOfSurfacesToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("openFolderOfSurfacesToolStripButton.Image")));
         this.openFolderOfSurfacesToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
         this.openFolderOfSurfacesToolStripButton.Name = "openFolderOfSurfacesToolStripButton";
         this.openFolderOfSurfacesToolStripButton.Size = new System.Drawing.Size(59, 40);
         this.openFolderOfSurfacesToolStripButton.Text = "";
         this.openFolderOfSurfacesToolStripButton.Visible = false;
         // 
         // toolStripSeparator5
         // 
         this.toolStripSeparator5.Name = "toolStripSeparator5";
         this.toolStripSeparator5.Size = new System.Drawing.Size(6, 43);
         this.toolStripSeparator5.Visible = false;
         // 
         // saveDefaultToFileToolStripButton
         // 
         this.saveDefaultToFileToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("saveDefaultToFileToolStripButton.Image")));
         this.saveDefaultToFileToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
         this.saveDefaultToFileToolStripButton.Name = "saveDefaultToFileToolStripButton";
         this.saveDefaultToFileToolStripButton.Size = new System.Drawing.Size(73, 40);
         this.saveDefaultToFileToolStripButton.Text = "";
         this.saveDefaultToFileToolStripButton.ToolTipText = "";
         this.saveDefaultToFileToolStripButton.Click += new System.EventHandler(this.saveDefaultToFileToolStripButton_Click);
         // 
         // toolStripSeparator6
         // 
         this.toolStripSeparator6.Name = "toolStripSeparator6";
         this.toolStripSeparator6.Size = new System.Drawing.Size(6, 43);
         // 
         // saveSelectedToFileToolStripButton
         // 
         this.saveSelectedToFileToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("saveSelectedToFileToolStripButton.Image")));
         this.saveSelectedToFileToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
         this.saveSelectedToFileToolStripButton.Name = "saveSelectedToFileToolStripButton";
         this.saveSelectedToFileToolStripButton.Size = new System.Drawing.Size(56, 40);
         this.saveSelectedToFileToolStripButton.Text = "";
         this.saveSelectedToFileToolStripButton.ToolTipText = "";
         this.saveSelectedToFileToolStripButton.Click += new System.EventHandler(this.saveSelectedToFileToolStripButton_Click);
         // 
         // saveCurrentToFilesToolStripButton
         // 
         this.saveCurrentToFilesToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("saveCurrentToFilesToolStripButton.Image")));
         this.saveCurrentToFilesToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
         this.saveCurrentToFilesToolStripButton.Name = "saveCurrentToFilesToolStripButton";
         this.saveCurrentToFilesToolStripButton.Size = new System.Drawing.Size(66, 40);
         this.saveCurrentToFilesToolStripButton.Text = "";
         this.saveCurrentToFilesToolStripButton.Click += new System.EventHandler(this.saveCurrentToFiles_Click);
         // 
         // extraCommandToolStripButton
         // 
         this.extraCommandToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("extraCommandToolStripButton.Image")));
         this.extraCommandToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
         this.extraCommandToolStripButton.Name = "extraCommandToolStripButton";
         this.extraCommandToolStripButton.Size = new System.Drawing.Size(73, 40);
         this.extraCommandToolStripButton.Text = "";
         this.extraCommandToolStripButton.Click += new System.EventHandler(this.extraCommandToolStripButton_Click);
         // 
         // fileCommand1ToolStripButton
         // 
         this.fileCommand1ToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("fileCommand1ToolStripButton.Image")));
         this.fileCommand1ToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
         this.fileCommand1ToolStripButton.Name = "fileCommand1ToolStripButton";
         this.fileCommand1ToolStripButton.Size = new System.Drawing.Size(64, 40);
         this.fileCommand1ToolStripButton.Text = "";
         this.fileCommand1ToolStripButton.ToolTipText = "";
         this.fileCommand1ToolStripButton.Click += new System.EventHandler(this.fileCommand1ToolStripButton_Click);
         // 
         // statusStrip
         // 
         this.statusStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
         this.statusStrip.Location = new System.Drawing.Point(0, 665);
         this.statusStrip.Name = "statusStrip";
         this.statusStrip.Size = new System.Drawing.Size(449, 22);
         this.statusStrip.TabIndex = 10;
         this.statusStrip.Text = "statusStrip";
         // 
         // viewShapesWizard
         // 
         this.viewShapesWizard.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
         this.viewShapesWizard.BackButton = this.backButton;
         this.viewShapesWizard.Controls.Add(this.projectInformationTabPage);
         this.viewShapesWizard.Controls.Add(this.projectDetailsTabPage);
         this.viewShapesWizard.ForwardButton = this.nextButton;
         this.viewShapesWizard.Location = new System.Drawing.Point(0, 46);
         this.viewShapesWizard.MinimumSize = new System.Drawing.Size(420, 380);
         this.viewShapesWizard.Name = "viewShapesWizard";
         this.viewShapesWizard.SelectedIndex = 0;
         this.viewShapesWizard.Size = new System.Drawing.Size(449, 588);
         this.viewShapesWizard.TabIndex = 0;
         // 
         // backButton
         // 
         this.backButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
         this.backButton.Location = new System.Drawing.Point(223, 635);
         this.backButton.Name = "backButton";
         this.backButton.Size = new System.Drawing.Size(70, 29);
         this.backButton.TabIndex = 1;
         this.backButton.Text = "";
         this.backButton.UseVisualStyleBackColor = true;
         // 
         // projectInformationTabPage
         // 
         this.projectInformationTabPage.Controls.Add(this.choosePlansheetGroupBox);
         this.projectInformationTabPage.Controls.Add(this.chooseShapeGroupBox);
         this.projectInformationTabPage.Location = new System.Drawing.Point(4, 22);
         this.projectInformationTabPage.Name = "projectInformationTabPage";
         this.projectInformationTabPage.Padding = new System.Windows.Forms.Padding(3);
         this.projectInformationTabPage.Size = new System.Drawing.Size(441, 562);
         this.projectInformationTabPage.TabIndex = 0;
         this.projectInformationTabPage.Text = "projectInformationTabPage";
         this.projectInformationTabPage.UseVisualStyleBackColor = true;
         // 
         // choosePlansheetGroupBox
         // 
         this.choosePlansheetGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
         this.choosePlansheetGroupBox.Controls.Add(this.viewBorderNameComboBox);
         this.choosePlansheetGroupBox.Controls.Add(this.viewBorderNameButton);
         this.choosePlansheetGroupBox.Controls.Add(this.viewBorderDeviceFileTextBox);
         this.choosePlansheetGroupBox.Controls.Add(this.viewPlansheetPathButton);
         this.choosePlansheetGroupBox.Controls.Add(this.viewPlansheetPathTextBox);
         this.choosePlansheetGroupBox.Controls.Add(this.browseViewBorderDeviceFileButton);
         this.choosePlansheetGroupBox.Controls.Add(this.drawingNumberTextBox);
         this.choosePlansheetGroupBox.Controls.Add(this.drawingNumberLabel);
         this.choosePlansheetGroupBox.Controls.Add(this.viewBorderDeviceFileLabel);
         this.choosePlansheetGroupBox.Controls.Add(this.viewPlansheetPathLabel);
         this.choosePlansheetGroupBox.Location = new System.Drawing.Point(5, 6);
         this.choosePlansheetGroupBox.Name = "choosePlansheetGroupBox";
         this.choosePlansheetGroupBox.Size = new System.Drawing.Size(430, 158);
         this.choosePlansheetGroupBox.TabIndex = 8;
         this.choosePlansheetGroupBox.TabStop = false;
         this.choosePlansheetGroupBox.Text = "";
         // 
         // viewBorderNameComboBox
         // 
         this.viewBorderNameComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
         this.viewBorderNameComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.viewBorderNameComboBox.FormattingEnabled = true;
         this.viewBorderNameComboBox.Location = new System.Drawing.Point(18, 19);
         this.viewBorderNameComboBox.Name = "viewBorderNameComboBox";
         this.viewBorderNameComboBox.Size = new System.Drawing.Size(335, 21);
         this.viewBorderNameComboBox.Sorted = true;
         this.viewBorderNameComboBox.TabIndex = 0;
         this.viewBorderNameComboBox.SelectedIndexChanged += new System.EventHandler(this.viewBorderNameComboBox_SelectedIndexChanged);
         // 
         // viewBorderNameButton
         // 
         this.viewBorderNameButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.viewBorderNameButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
         this.viewBorderNameButton.Image = Properties.Resources.Browse;
         this.viewBorderNameButton.Location = new System.Drawing.Point(369, 18);
         this.viewBorderNameButton.Name = "viewBorderNameButton";
         this.viewBorderNameButton.Size = new System.Drawing.Size(28, 23);
         this.viewBorderNameButton.TabIndex = 1;
         this.viewBorderNameButton.UseVisualStyleBackColor = true;
         this.viewBorderNameButton.Click += new System.EventHandler(this.viewBorderNameButton_Click);
         // 
         // viewBorderDeviceFileTextBox
         // 
         this.viewBorderDeviceFileTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
         this.viewBorderDeviceFileTextBox.Location = new System.Drawing.Point(124, 88);
         this.viewBorderDeviceFileTextBox.Name = "viewBorderDeviceFileTextBox";
         this.viewBorderDeviceFileTextBox.Size = new System.Drawing.Size(229, 20);
         this.viewBorderDeviceFileTextBox.TabIndex = 4;
         this.viewBorderDeviceFileTextBox.Leave += new System.EventHandler(this.viewBorderDeviceFileTextBox_Leave);
         // 
         // viewPlansheetPathButton
         // 
         this.viewPlansheetPathButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.viewPlansheetPathButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
         this.viewPlansheetPathButton.Enabled = false;
         this.viewPlansheetPathButton.Image = Properties.Resources.Browse;
         this.viewPlansheetPathButton.Location = new System.Drawing.Point(369, 51);
         this.viewPlansheetPathButton.Name = "viewPlansheetPathButton";
         this.viewPlansheetPathButton.Size = new System.Drawing.Size(28, 23);
         this.viewPlansheetPathButton.TabIndex = 3;
         this.viewPlansheetPathButton.UseVisualStyleBackColor = true;
         this.viewPlansheetPathButton.Click += new System.EventHandler(this.viewPlansheetPathButton_Click);
         // 
         // viewPlansheetPathTextBox
         // 
         this.viewPlansheetPathTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
         this.viewPlansheetPathTextBox.Location = new System.Drawing.Point(124, 53);
         this.viewPlansheetPathTextBox.Name = "viewPlansheetPathTextBox";
         this.viewPlansheetPathTextBox.Size = new System.Drawing.Size(229, 20);
         this.viewPlansheetPathTextBox.TabIndex = 2;
         this.viewPlansheetPathTextBox.Leave += new System.EventHandler(this.viewPlansheetPathTextBox_Leave);
         // 
         // browseViewBorderDeviceFileButton
         // 
         this.browseViewBorderDeviceFileButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.browseViewBorderDeviceFileButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
         this.browseViewBorderDeviceFileButton.Enabled = false;
         this.browseViewBorderDeviceFileButton.Image = Properties.Resources.Browse;
         this.browseViewBorderDeviceFileButton.Location = new System.Drawing.Point(369, 86);
         this.browseViewBorderDeviceFileButton.Name = "browseViewBorderDeviceFileButton";
         this.browseViewBorderDeviceFileButton.Size = new System.Drawing.Size(28, 23);
         this.browseViewBorderDeviceFileButton.TabIndex = 5;
         this.browseViewBorderDeviceFileButton.UseVisualStyleBackColor = true;
         this.browseViewBorderDeviceFileButton.Click += new System.EventHandler(this.browseViewBorderDeviceFileButton_Click);
         // 
         // drawingNumberTextBox
         // 
         this.drawingNumberTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
         this.drawingNumberTextBox.Location = new System.Drawing.Point(124, 124);
         this.drawingNumberTextBox.Name = "drawingNumberTextBox";
         this.drawingNumberTextBox.Size = new System.Drawing.Size(229, 20);
         this.drawingNumberTextBox.TabIndex = 6;
         // 
         // drawingNumberLabel
         // 
         this.drawingNumberLabel.AutoSize = true;
         this.drawingNumberLabel.Location = new System.Drawing.Point(18, 127);
         this.drawingNumberLabel.Name = "drawingNumberLabel";
         this.drawingNumberLabel.Size = new System.Drawing.Size(81, 13);
         this.drawingNumberLabel.TabIndex = 2;
         this.drawingNumberLabel.Text = "";
         // 
         // viewBorderDeviceFileLabel
         // 
         this.viewBorderDeviceFileLabel.AutoSize = true;
         this.viewBorderDeviceFileLabel.Location = new System.Drawing.Point(18, 91);
         this.viewBorderDeviceFileLabel.Name = "viewBorderDeviceFileLabel";
         this.viewBorderDeviceFileLabel.Size = new System.Drawing.Size(65, 13);
         this.viewBorderDeviceFileLabel.TabIndex = 2;
         this.viewBorderDeviceFileLabel.Text = "";
         // 
         // viewPlansheetPathLabel
         // 
         this.viewPlansheetPathLabel.AutoSize = true;
         this.viewPlansheetPathLabel.Location = new System.Drawing.Point(18, 56);
         this.viewPlansheetPathLabel.Name = "viewPlansheetPathLabel";
         this.viewPlansheetPathLabel.Size = new System.Drawing.Size(68, 13);
         this.viewPlansheetPathLabel.TabIndex = 2;
         this.viewPlansheetPathLabel.Text = "";
         // 
         // chooseShapeGroupBox
         // 
         this.chooseShapeGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
         this.chooseShapeGroupBox.Controls.Add(this.shapeNameTextBox);
         this.chooseShapeGroupBox.Controls.Add(this.useShapeRadioButton);
         this.chooseShapeGroupBox.Controls.Add(this.noShapeRadioButton);
         this.chooseShapeGroupBox.Controls.Add(this.shapeComboBox);
         this.chooseShapeGroupBox.Controls.Add(this.shapeBrowseButton);
         this.chooseShapeGroupBox.Controls.Add(this.shapeCommandButton);
         this.chooseShapeGroupBox.Controls.Add(this.shapeLabel);
         this.chooseShapeGroupBox.Controls.Add(this.shapeCodeComboBox);
         this.chooseShapeGroupBox.Controls.Add(this.shapeCodeButton);
         this.chooseShapeGroupBox.Controls.Add(this.shapeCodeLabel);
         this.chooseShapeGroupBox.Location = new System.Drawing.Point(5, 170);
         this.chooseShapeGroupBox.Name = "chooseShapeGroupBox";
         this.chooseShapeGroupBox.Size = new System.Drawing.Size(430, 218);
         this.chooseShapeGroupBox.TabIndex = 7;
         this.chooseShapeGroupBox.TabStop = false;
         this.chooseShapeGroupBox.Text = "";
         // 
         // shapeNameTextBox
         // 
         this.shapeNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
         this.shapeNameTextBox.Location = new System.Drawing.Point(174, 55);
         this.shapeNameTextBox.Name = "shapeNameTextBox";
         this.shapeNameTextBox.Size = new System.Drawing.Size(186, 20);
         this.shapeNameTextBox.TabIndex = 2;
         // 
         // useShapeRadioButton
         // 
         this.useShapeRadioButton.AutoSize = true;
         this.useShapeRadioButton.Location = new System.Drawing.Point(17, 55);
         this.useShapeRadioButton.Name = "useShapeRadioButton";
         this.useShapeRadioButton.Size = new System.Drawing.Size(103, 17);
         this.useShapeRadioButton.TabIndex = 1;
         this.useShapeRadioButton.TabStop = true;
         this.useShapeRadioButton.Text = "";
         this.useShapeRadioButton.UseVisualStyleBackColor = true;
         this.useShapeRadioButton.CheckedChanged += new System.EventHandler(this.optionControl_CheckedChanged);
         // 
         // noShapeRadioButton
         // 
         this.noShapeRadioButton.AutoSize = true;
         this.noShapeRadioButton.Location = new System.Drawing.Point(17, 30);
         this.noShapeRadioButton.Name = "noShapeRadioButton";
         this.noShapeRadioButton.Size = new System.Drawing.Size(68, 17);
         this.noShapeRadioButton.TabIndex = 0;
         this.noShapeRadioButton.TabStop = true;
         this.noShapeRadioButton.Text = "";
         this.noShapeRadioButton.UseVisualStyleBackColor = true;
         // 
         // shapeComboBox
         // 
         this.shapeComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
         this.shapeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.shapeComboBox.FormattingEnabled = true;
         this.shapeComboBox.Location = new System.Drawing.Point(17, 116);
         this.shapeComboBox.Name = "shapeComboBox";
         this.shapeComboBox.Size = new System.Drawing.Size(343, 21);
         this.shapeComboBox.Sorted = true;
         this.shapeComboBox.TabIndex = 3;
         // 
         // shapeBrowseButton
         // 
         this.shapeBrowseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.shapeBrowseButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
         this.shapeBrowseButton.Image = Properties.Resources.Browse;
         this.shapeBrowseButton.Location = new System.Drawing.Point(371, 115);
         this.shapeBrowseButton.Name = "shapeBrowseButton";
         this.shapeBrowseButton.Size = new System.Drawing.Size(28, 23);
         this.shapeBrowseButton.TabIndex = 4;
         this.shapeBrowseButton.UseVisualStyleBackColor = true;
         this.shapeBrowseButton.Click += new System.EventHandler(this.shapeBrowseButton_Click);
         // 
         // shapeCommandButton
         // 
         this.shapeCommandButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.shapeCommandButton.Location = new System.Drawing.Point(313, 173);
         this.shapeCommandButton.Name = "shapeCommandButton";
         this.shapeCommandButton.Size = new System.Drawing.Size(91, 23);
         this.shapeCommandButton.TabIndex = 7;
         this.shapeCommandButton.Text = "";
         this.shapeCommandButton.UseVisualStyleBackColor = true;
         this.shapeCommandButton.Click += new System.EventHandler(this.shapeCommandButton_Click);
         // 
         // shapeLabel
         // 
         this.shapeLabel.AutoSize = true;
         this.shapeLabel.Location = new System.Drawing.Point(17, 98);
         this.shapeLabel.Name = "shapeLabel";
         this.shapeLabel.Size = new System.Drawing.Size(86, 13);
         this.shapeLabel.TabIndex = 2;
         this.shapeLabel.Text = "";
         // 
         // shapeCodeComboBox
         // 
         this.shapeCodeComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
         this.shapeCodeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.shapeCodeComboBox.FormattingEnabled = true;
         this.shapeCodeComboBox.Location = new System.Drawing.Point(17, 174);
         this.shapeCodeComboBox.Name = "shapeCodeComboBox";
         this.shapeCodeComboBox.Size = new System.Drawing.Size(253, 21);
         this.shapeCodeComboBox.Sorted = true;
         this.shapeCodeComboBox.TabIndex = 5;
         // 
         // shapeCodeButton
         // 
         this.shapeCodeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.shapeCodeButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
         this.shapeCodeButton.Image = Properties.Resources.Browse;
         this.shapeCodeButton.Location = new System.Drawing.Point(273, 173);
         this.shapeCodeButton.Name = "shapeCodeButton";
         this.shapeCodeButton.Size = new System.Drawing.Size(28, 23);
         this.shapeCodeButton.TabIndex = 6;
         this.shapeCodeButton.UseVisualStyleBackColor = true;
         this.shapeCodeButton.Click += new System.EventHandler(this.shapeCodeButton_Click);
         // 
         // shapeCodeLabel
         // 
         this.shapeCodeLabel.AutoSize = true;
         this.shapeCodeLabel.Location = new System.Drawing.Point(17, 156);
         this.shapeCodeLabel.Name = "shapeCodeLabel";
         this.shapeCodeLabel.Size = new System.Drawing.Size(115, 13);
         this.shapeCodeLabel.TabIndex = 2;
         this.shapeCodeLabel.Text = "";
         // 
         // projectDetailsTabPage
         // 
         this.projectDetailsTabPage.Controls.Add(this.projectParameterItemsGroupBox);
         this.projectDetailsTabPage.Controls.Add(this.labelDetailsGroupBox);
         this.projectDetailsTabPage.Controls.Add(this.exportDataGroupBox);
         this.projectDetailsTabPage.Controls.Add(this.sortingGroupBox);
         this.projectDetailsTabPage.Location = new System.Drawing.Point(4, 22);
         this.projectDetailsTabPage.Name = "projectDetailsTabPage";
         this.projectDetailsTabPage.Padding = new System.Windows.Forms.Padding(3);
         this.projectDetailsTabPage.Size = new System.Drawing.Size(441, 562);
         this.projectDetailsTabPage.TabIndex = 1;
         this.projectDetailsTabPage.Text = "projectDetailsTabPage";
         this.projectDetailsTabPage.UseVisualStyleBackColor = true;
         // 
         // projectParameterItemsGroupBox
         // 
         this.projectParameterItemsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
         this.projectParameterItemsGroupBox.Controls.Add(this.parameterEnableCheckBox4);
         this.projectParameterItemsGroupBox.Controls.Add(this.parameterEnableCheckBox6);
         this.projectParameterItemsGroupBox.Controls.Add(this.parameterEnableCheckBox5);
         this.projectParameterItemsGroupBox.Controls.Add(this.parameterEnableCheckBox3);
         this.projectParameterItemsGroupBox.Controls.Add(this.parameterEnableCheckBox2);
         this.projectParameterItemsGroupBox.Controls.Add(this.parameterShowCheckBox4);
         this.projectParameterItemsGroupBox.Controls.Add(this.parameterLabel1);
         this.projectParameterItemsGroupBox.Controls.Add(this.editButton4);
         this.projectParameterItemsGroupBox.Controls.Add(this.parameterTextBox1);
         this.projectParameterItemsGroupBox.Controls.Add(this.parameterTextBox4);
         this.projectParameterItemsGroupBox.Controls.Add(this.parameterEnableCheckBox1);
         this.projectParameterItemsGroupBox.Controls.Add(this.parameterLabel4);
         this.projectParameterItemsGroupBox.Controls.Add(this.valueHeaderLabel);
         this.projectParameterItemsGroupBox.Controls.Add(this.parameterLabel2);
         this.projectParameterItemsGroupBox.Controls.Add(this.parameterShowCheckBox6);
         this.projectParameterItemsGroupBox.Controls.Add(this.parameterTextBox2);
         this.projectParameterItemsGroupBox.Controls.Add(this.parameterShowCheckBox5);
         this.projectParameterItemsGroupBox.Controls.Add(this.parameterLabel3);
         this.projectParameterItemsGroupBox.Controls.Add(this.parameterShowCheckBox3);
         this.projectParameterItemsGroupBox.Controls.Add(this.parameterTextBox3);
         this.projectParameterItemsGroupBox.Controls.Add(this.parameterShowCheckBox2);
         this.projectParameterItemsGroupBox.Controls.Add(this.parameterLabel5);
         this.projectParameterItemsGroupBox.Controls.Add(this.parameterShowCheckBox1);
         this.projectParameterItemsGroupBox.Controls.Add(this.parameterTextBox5);
         this.projectParameterItemsGroupBox.Controls.Add(this.showHeaderLabel);
         this.projectParameterItemsGroupBox.Controls.Add(this.parameterLabel6);
         this.projectParameterItemsGroupBox.Controls.Add(this.editButton6);
         this.projectParameterItemsGroupBox.Controls.Add(this.parameterTextBox6);
         this.projectParameterItemsGroupBox.Controls.Add(this.editButton5);
         this.projectParameterItemsGroupBox.Controls.Add(this.editButton2);
         this.projectParameterItemsGroupBox.Controls.Add(this.editButton3);
         this.projectParameterItemsGroupBox.Location = new System.Drawing.Point(5, 137);
         this.projectParameterItemsGroupBox.Name = "projectParameterItemsGroupBox";
         this.projectParameterItemsGroupBox.Size = new System.Drawing.Size(430, 193);
         this.projectParameterItemsGroupBox.TabIndex = 3;
         this.projectParameterItemsGroupBox.TabStop = false;
         this.projectParameterItemsGroupBox.Text = "";
         // 
         // parameterEnableCheckBox4
         // 
         this.parameterEnableCheckBox4.AutoSize = true;
         this.parameterEnableCheckBox4.Location = new System.Drawing.Point(183, 114);
         this.parameterEnableCheckBox4.Name = "parameterEnableCheckBox4";
         this.parameterEnableCheckBox4.Size = new System.Drawing.Size(15, 14);
         this.parameterEnableCheckBox4.TabIndex = 33;
         this.parameterEnableCheckBox4.UseVisualStyleBackColor = true;
         this.parameterEnableCheckBox4.CheckedChanged += new System.EventHandler(this.parameterEnableCheckBox4_CheckedChanged);
         // 
         // parameterEnableCheckBox6
         // 
         this.parameterEnableCheckBox6.AutoSize = true;
         this.parameterEnableCheckBox6.Location = new System.Drawing.Point(183, 165);
         this.parameterEnableCheckBox6.Name = "parameterEnableCheckBox6";
         this.parameterEnableCheckBox6.Size = new System.Drawing.Size(15, 14);
         this.parameterEnableCheckBox6.TabIndex = 32;
         this.parameterEnableCheckBox6.UseVisualStyleBackColor = true;
         this.parameterEnableCheckBox6.CheckedChanged += new System.EventHandler(this.parameterEnableCheckBox6_CheckedChanged);
         // 
         // parameterEnableCheckBox5
         // 
         this.parameterEnableCheckBox5.AutoSize = true;
         this.parameterEnableCheckBox5.Location = new System.Drawing.Point(183, 140);
         this.parameterEnableCheckBox5.Name = "parameterEnableCheckBox5";
         this.parameterEnableCheckBox5.Size = new System.Drawing.Size(15, 14);
         this.parameterEnableCheckBox5.TabIndex = 31;
         this.parameterEnableCheckBox5.UseVisualStyleBackColor = true;
         this.parameterEnableCheckBox5.CheckedChanged += new System.EventHandler(this.parameterEnableCheckBox5_CheckedChanged);
         // 
         // parameterEnableCheckBox3
         // 
         this.parameterEnableCheckBox3.AutoSize = true;
         this.parameterEnableCheckBox3.Location = new System.Drawing.Point(183, 88);
         this.parameterEnableCheckBox3.Name = "parameterEnableCheckBox3";
         this.parameterEnableCheckBox3.Size = new System.Drawing.Size(15, 14);
         this.parameterEnableCheckBox3.TabIndex = 30;
         this.parameterEnableCheckBox3.UseVisualStyleBackColor = true;
         this.parameterEnableCheckBox3.CheckedChanged += new System.EventHandler(this.parameterEnableCheckBox3_CheckedChanged);
         // 
         // parameterEnableCheckBox2
         // 
         this.parameterEnableCheckBox2.AutoSize = true;
         this.parameterEnableCheckBox2.Location = new System.Drawing.Point(183, 62);
         this.parameterEnableCheckBox2.Name = "parameterEnableCheckBox2";
         this.parameterEnableCheckBox2.Size = new System.Drawing.Size(15, 14);
         this.parameterEnableCheckBox2.TabIndex = 29;
         this.parameterEnableCheckBox2.UseVisualStyleBackColor = true;
         this.parameterEnableCheckBox2.CheckedChanged += new System.EventHandler(this.parameterEnableCheckBox2_CheckedChanged);
         // 
         // parameterShowCheckBox4
         // 
         this.parameterShowCheckBox4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.parameterShowCheckBox4.AutoSize = true;
         this.parameterShowCheckBox4.Enabled = false;
         this.parameterShowCheckBox4.Location = new System.Drawing.Point(376, 114);
         this.parameterShowCheckBox4.Name = "parameterShowCheckBox4";
         this.parameterShowCheckBox4.Size = new System.Drawing.Size(15, 14);
         this.parameterShowCheckBox4.TabIndex = 28;
         this.parameterShowCheckBox4.UseVisualStyleBackColor = true;
         // 
         // parameterLabel1
         // 
         this.parameterLabel1.AutoSize = true;
         this.parameterLabel1.Location = new System.Drawing.Point(12, 36);
         this.parameterLabel1.Name = "parameterLabel1";
         this.parameterLabel1.Size = new System.Drawing.Size(97, 13);
         this.parameterLabel1.TabIndex = 24;
         this.parameterLabel1.Text = "";
         // 
         // editButton4
         // 
         this.editButton4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.editButton4.Enabled = false;
         this.editButton4.Location = new System.Drawing.Point(319, 109);
         this.editButton4.Name = "editButton4";
         this.editButton4.Size = new System.Drawing.Size(28, 23);
         this.editButton4.TabIndex = 27;
         this.editButton4.Text = "";
         this.editButton4.UseVisualStyleBackColor = true;
         this.editButton4.Click += new System.EventHandler(this.editButton4_Click);
         // 
         // parameterTextBox1
         // 
         this.parameterTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
         this.parameterTextBox1.Enabled = false;
         this.parameterTextBox1.Location = new System.Drawing.Point(222, 33);
         this.parameterTextBox1.Name = "parameterTextBox1";
         this.parameterTextBox1.Size = new System.Drawing.Size(68, 20);
         this.parameterTextBox1.TabIndex = 4;
         // 
         // parameterTextBox4
         // 
         this.parameterTextBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
         this.parameterTextBox4.Enabled = false;
         this.parameterTextBox4.Location = new System.Drawing.Point(222, 111);
         this.parameterTextBox4.Name = "parameterTextBox4";
         this.parameterTextBox4.Size = new System.Drawing.Size(68, 20);
         this.parameterTextBox4.TabIndex = 26;
         // 
         // parameterEnableCheckBox1
         // 
         this.parameterEnableCheckBox1.AutoSize = true;
         this.parameterEnableCheckBox1.Location = new System.Drawing.Point(183, 36);
         this.parameterEnableCheckBox1.Name = "parameterEnableCheckBox1";
         this.parameterEnableCheckBox1.Size = new System.Drawing.Size(15, 14);
         this.parameterEnableCheckBox1.TabIndex = 3;
         this.parameterEnableCheckBox1.UseVisualStyleBackColor = true;
         this.parameterEnableCheckBox1.CheckedChanged += new System.EventHandler(this.optionControl_CheckedChanged);
         // 
         // parameterLabel4
         // 
         this.parameterLabel4.AutoSize = true;
         this.parameterLabel4.Location = new System.Drawing.Point(12, 114);
         this.parameterLabel4.Name = "parameterLabel4";
         this.parameterLabel4.Size = new System.Drawing.Size(136, 13);
         this.parameterLabel4.TabIndex = 25;
         this.parameterLabel4.Text = "";
         // 
         // valueHeaderLabel
         // 
         this.valueHeaderLabel.AutoSize = true;
         this.valueHeaderLabel.Location = new System.Drawing.Point(221, 14);
         this.valueHeaderLabel.Name = "valueHeaderLabel";
         this.valueHeaderLabel.Size = new System.Drawing.Size(38, 13);
         this.valueHeaderLabel.TabIndex = 1;
         this.valueHeaderLabel.Text = "";
         // 
         // parameterLabel2
         // 
         this.parameterLabel2.AutoSize = true;
         this.parameterLabel2.Location = new System.Drawing.Point(12, 62);
         this.parameterLabel2.Name = "parameterLabel2";
         this.parameterLabel2.Size = new System.Drawing.Size(104, 13);
         this.parameterLabel2.TabIndex = 6;
         this.parameterLabel2.Text = "";
         // 
         // parameterShowCheckBox6
         // 
         this.parameterShowCheckBox6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.parameterShowCheckBox6.AutoSize = true;
         this.parameterShowCheckBox6.Enabled = false;
         this.parameterShowCheckBox6.Location = new System.Drawing.Point(376, 165);
         this.parameterShowCheckBox6.Name = "parameterShowCheckBox6";
         this.parameterShowCheckBox6.Size = new System.Drawing.Size(15, 14);
         this.parameterShowCheckBox6.TabIndex = 23;
         this.parameterShowCheckBox6.UseVisualStyleBackColor = true;
         // 
         // parameterTextBox2
         // 
         this.parameterTextBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
         this.parameterTextBox2.Enabled = false;
         this.parameterTextBox2.Location = new System.Drawing.Point(222, 59);
         this.parameterTextBox2.Name = "parameterTextBox2";
         this.parameterTextBox2.Size = new System.Drawing.Size(68, 20);
         this.parameterTextBox2.TabIndex = 7;
         // 
         // parameterShowCheckBox5
         // 
         this.parameterShowCheckBox5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.parameterShowCheckBox5.AutoSize = true;
         this.parameterShowCheckBox5.Enabled = false;
         this.parameterShowCheckBox5.Location = new System.Drawing.Point(376, 140);
         this.parameterShowCheckBox5.Name = "parameterShowCheckBox5";
         this.parameterShowCheckBox5.Size = new System.Drawing.Size(15, 14);
         this.parameterShowCheckBox5.TabIndex = 22;
         this.parameterShowCheckBox5.UseVisualStyleBackColor = true;
         // 
         // parameterLabel3
         // 
         this.parameterLabel3.AutoSize = true;
         this.parameterLabel3.Location = new System.Drawing.Point(12, 88);
         this.parameterLabel3.Name = "parameterLabel3";
         this.parameterLabel3.Size = new System.Drawing.Size(125, 13);
         this.parameterLabel3.TabIndex = 8;
         this.parameterLabel3.Text = "";
         // 
         // parameterShowCheckBox3
         // 
         this.parameterShowCheckBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.parameterShowCheckBox3.AutoSize = true;
         this.parameterShowCheckBox3.Enabled = false;
         this.parameterShowCheckBox3.Location = new System.Drawing.Point(376, 88);
         this.parameterShowCheckBox3.Name = "parameterShowCheckBox3";
         this.parameterShowCheckBox3.Size = new System.Drawing.Size(15, 14);
         this.parameterShowCheckBox3.TabIndex = 21;
         this.parameterShowCheckBox3.UseVisualStyleBackColor = true;
         // 
         // parameterTextBox3
         // 
         this.parameterTextBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
         this.parameterTextBox3.Enabled = false;
         this.parameterTextBox3.Location = new System.Drawing.Point(222, 85);
         this.parameterTextBox3.Name = "parameterTextBox3";
         this.parameterTextBox3.Size = new System.Drawing.Size(68, 20);
         this.parameterTextBox3.TabIndex = 9;
         // 
         // parameterShowCheckBox2
         // 
         this.parameterShowCheckBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.parameterShowCheckBox2.AutoSize = true;
         this.parameterShowCheckBox2.Enabled = false;
         this.parameterShowCheckBox2.Location = new System.Drawing.Point(376, 62);
         this.parameterShowCheckBox2.Name = "parameterShowCheckBox2";
         this.parameterShowCheckBox2.Size = new System.Drawing.Size(15, 14);
         this.parameterShowCheckBox2.TabIndex = 20;
         this.parameterShowCheckBox2.UseVisualStyleBackColor = true;
         // 
         // parameterLabel5
         // 
         this.parameterLabel5.AutoSize = true;
         this.parameterLabel5.Location = new System.Drawing.Point(12, 140);
         this.parameterLabel5.Name = "parameterLabel5";
         this.parameterLabel5.Size = new System.Drawing.Size(42, 13);
         this.parameterLabel5.TabIndex = 10;
         this.parameterLabel5.Text = "";
         // 
         // parameterShowCheckBox1
         // 
         this.parameterShowCheckBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.parameterShowCheckBox1.AutoSize = true;
         this.parameterShowCheckBox1.Enabled = false;
         this.parameterShowCheckBox1.Location = new System.Drawing.Point(376, 36);
         this.parameterShowCheckBox1.Name = "parameterShowCheckBox1";
         this.parameterShowCheckBox1.Size = new System.Drawing.Size(15, 14);
         this.parameterShowCheckBox1.TabIndex = 19;
         this.parameterShowCheckBox1.UseVisualStyleBackColor = true;
         // 
         // parameterTextBox5
         // 
         this.parameterTextBox5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
         this.parameterTextBox5.Enabled = false;
         this.parameterTextBox5.Location = new System.Drawing.Point(222, 137);
         this.parameterTextBox5.Name = "parameterTextBox5";
         this.parameterTextBox5.Size = new System.Drawing.Size(68, 20);
         this.parameterTextBox5.TabIndex = 11;
         // 
         // showHeaderLabel
         // 
         this.showHeaderLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.showHeaderLabel.AutoSize = true;
         this.showHeaderLabel.Location = new System.Drawing.Point(349, 14);
         this.showHeaderLabel.Name = "showHeaderLabel";
         this.showHeaderLabel.Size = new System.Drawing.Size(71, 13);
         this.showHeaderLabel.TabIndex = 18;
         this.showHeaderLabel.Text = "";
         // 
         // parameterLabel6
         // 
         this.parameterLabel6.AutoSize = true;
         this.parameterLabel6.Location = new System.Drawing.Point(12, 165);
         this.parameterLabel6.Name = "parameterLabel6";
         this.parameterLabel6.Size = new System.Drawing.Size(105, 13);
         this.parameterLabel6.TabIndex = 12;
         this.parameterLabel6.Text = "";
         // 
         // editButton6
         // 
         this.editButton6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.editButton6.Enabled = false;
         this.editButton6.Location = new System.Drawing.Point(319, 161);
         this.editButton6.Name = "editButton6";
         this.editButton6.Size = new System.Drawing.Size(28, 23);
         this.editButton6.TabIndex = 17;
         this.editButton6.Text = "";
         this.editButton6.UseVisualStyleBackColor = true;
         this.editButton6.Click += new System.EventHandler(this.editButton6_Click);
         // 
         // parameterTextBox6
         // 
         this.parameterTextBox6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
         this.parameterTextBox6.Enabled = false;
         this.parameterTextBox6.Location = new System.Drawing.Point(222, 162);
         this.parameterTextBox6.Name = "parameterTextBox6";
         this.parameterTextBox6.Size = new System.Drawing.Size(68, 20);
         this.parameterTextBox6.TabIndex = 13;
         // 
         // editButton5
         // 
         this.editButton5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.editButton5.Enabled = false;
         this.editButton5.Location = new System.Drawing.Point(319, 135);
         this.editButton5.Name = "editButton5";
         this.editButton5.Size = new System.Drawing.Size(28, 23);
         this.editButton5.TabIndex = 16;
         this.editButton5.Text = "";
         this.editButton5.UseVisualStyleBackColor = true;
         this.editButton5.Click += new System.EventHandler(this.editButton5_Click);
         // 
         // editButton2
         // 
         this.editButton2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.editButton2.Enabled = false;
         this.editButton2.Location = new System.Drawing.Point(319, 58);
         this.editButton2.Name = "editButton2";
         this.editButton2.Size = new System.Drawing.Size(28, 23);
         this.editButton2.TabIndex = 14;
         this.editButton2.Text = "";
         this.editButton2.UseVisualStyleBackColor = true;
         this.editButton2.Click += new System.EventHandler(this.editButton2_Click);
         // 
         // editButton3
         // 
         this.editButton3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.editButton3.Enabled = false;
         this.editButton3.Location = new System.Drawing.Point(319, 83);
         this.editButton3.Name = "editButton3";
         this.editButton3.Size = new System.Drawing.Size(28, 23);
         this.editButton3.TabIndex = 15;
         this.editButton3.Text = "";
         this.editButton3.UseVisualStyleBackColor = true;
         this.editButton3.Click += new System.EventHandler(this.editButton3_Click);
         // 
         // labelDetailsGroupBox
         // 
         this.labelDetailsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
         this.labelDetailsGroupBox.Controls.Add(this.labelDetailsLabel);
         this.labelDetailsGroupBox.Controls.Add(this.detailsSecondLabel);
         this.labelDetailsGroupBox.Controls.Add(this.detailsThirdLabel);
         this.labelDetailsGroupBox.Controls.Add(this.customCodePanel);
         this.labelDetailsGroupBox.Controls.Add(this.detailsCheckBox);
         this.labelDetailsGroupBox.Controls.Add(this.detailsTextBox);
         this.labelDetailsGroupBox.Location = new System.Drawing.Point(5, 6);
         this.labelDetailsGroupBox.Name = "labelDetailsGroupBox";
         this.labelDetailsGroupBox.Size = new System.Drawing.Size(430, 125);
         this.labelDetailsGroupBox.TabIndex = 0;
         this.labelDetailsGroupBox.TabStop = false;
         this.labelDetailsGroupBox.Text = "";
         // 
         // labelDetailsLabel
         // 
         this.labelDetailsLabel.AutoSize = true;
         this.labelDetailsLabel.Location = new System.Drawing.Point(14, 16);
         this.labelDetailsLabel.Name = "labelDetailsLabel";
         this.labelDetailsLabel.Size = new System.Drawing.Size(174, 13);
         this.labelDetailsLabel.TabIndex = 1;
         this.labelDetailsLabel.Text = "";
         // 
         // detailsSecondLabel
         // 
         this.detailsSecondLabel.AutoSize = true;
         this.detailsSecondLabel.Location = new System.Drawing.Point(14, 92);
         this.detailsSecondLabel.Name = "detailsSecondLabel";
         this.detailsSecondLabel.Size = new System.Drawing.Size(130, 13);
         this.detailsSecondLabel.TabIndex = 1;
         this.detailsSecondLabel.Text = "";
         // 
         // detailsThirdLabel
         // 
         this.detailsThirdLabel.AutoSize = true;
         this.detailsThirdLabel.Location = new System.Drawing.Point(207, 16);
         this.detailsThirdLabel.Name = "detailsThirdLabel";
         this.detailsThirdLabel.Size = new System.Drawing.Size(27, 13);
         this.detailsThirdLabel.TabIndex = 1;
         this.detailsThirdLabel.Text = "";
         // 
         // customCodePanel
         // 
         this.customCodePanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
         this.customCodePanel.Controls.Add(this.customCodeButton);
         this.customCodePanel.Controls.Add(this.customCodeLabel);
         this.customCodePanel.Controls.Add(this.customCodeTextBox);
         this.customCodePanel.Location = new System.Drawing.Point(4, 37);
         this.customCodePanel.Name = "customCodePanel";
         this.customCodePanel.Size = new System.Drawing.Size(420, 37);
         this.customCodePanel.TabIndex = 1;
         // 
         // customCodeButton
         // 
         this.customCodeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.customCodeButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
         this.customCodeButton.Image = Properties.Resources.Browse;
         this.customCodeButton.Location = new System.Drawing.Point(380, 8);
         this.customCodeButton.Name = "customCodeButton";
         this.customCodeButton.Size = new System.Drawing.Size(28, 23);
         this.customCodeButton.TabIndex = 1;
         this.customCodeButton.UseVisualStyleBackColor = true;
         this.customCodeButton.Click += new System.EventHandler(this.customCodeButton_Click);
         // 
         // customCodeLabel
         // 
         this.customCodeLabel.AutoSize = true;
         this.customCodeLabel.Location = new System.Drawing.Point(10, 13);
         this.customCodeLabel.Name = "customCodeLabel";
         this.customCodeLabel.Size = new System.Drawing.Size(151, 13);
         this.customCodeLabel.TabIndex = 1;
         this.customCodeLabel.Text = "";
         // 
         // customCodeTextBox
         // 
         this.customCodeTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
         this.customCodeTextBox.Location = new System.Drawing.Point(180, 9);
         this.customCodeTextBox.Name = "customCodeTextBox";
         this.customCodeTextBox.Size = new System.Drawing.Size(185, 20);
         this.customCodeTextBox.TabIndex = 0;
         // 
         // detailsCheckBox
         // 
         this.detailsCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.detailsCheckBox.AutoSize = true;
         this.detailsCheckBox.Location = new System.Drawing.Point(356, 15);
         this.detailsCheckBox.Name = "detailsCheckBox";
         this.detailsCheckBox.Size = new System.Drawing.Size(68, 17);
         this.detailsCheckBox.TabIndex = 0;
         this.detailsCheckBox.Text = "";
         this.detailsCheckBox.UseVisualStyleBackColor = true;
         this.detailsCheckBox.CheckedChanged += new System.EventHandler(this.optionControl_CheckedChanged);
         // 
         // detailsTextBox
         // 
         this.detailsTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
         this.detailsTextBox.Location = new System.Drawing.Point(184, 89);
         this.detailsTextBox.Name = "detailsTextBox";
         this.detailsTextBox.Size = new System.Drawing.Size(185, 20);
         this.detailsTextBox.TabIndex = 2;
         // 
         // exportDataGroupBox
         // 
         this.exportDataGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
         this.exportDataGroupBox.Controls.Add(this.exportPanel);
         this.exportDataGroupBox.Controls.Add(this.exportCheckBox);
         this.exportDataGroupBox.Location = new System.Drawing.Point(5, 457);
         this.exportDataGroupBox.Name = "exportDataGroupBox";
         this.exportDataGroupBox.Size = new System.Drawing.Size(432, 96);
         this.exportDataGroupBox.TabIndex = 2;
         this.exportDataGroupBox.TabStop = false;
         this.exportDataGroupBox.Text = "";
         // 
         // exportPanel
         // 
         this.exportPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
         this.exportPanel.Controls.Add(this.exportLabel);
         this.exportPanel.Controls.Add(this.exportCommandButton);
         this.exportPanel.Controls.Add(this.exportComboBox);
         this.exportPanel.Controls.Add(this.exportBrowseButton);
         this.exportPanel.Location = new System.Drawing.Point(3, 41);
         this.exportPanel.Name = "exportPanel";
         this.exportPanel.Size = new System.Drawing.Size(426, 53);
         this.exportPanel.TabIndex = 1;
         // 
         // exportLabel
         // 
         this.exportLabel.AutoSize = true;
         this.exportLabel.Location = new System.Drawing.Point(9, 7);
         this.exportLabel.Name = "exportLabel";
         this.exportLabel.Size = new System.Drawing.Size(112, 13);
         this.exportLabel.TabIndex = 2;
         this.exportLabel.Text = "";
         // 
         // exportCommandButton
         // 
         this.exportCommandButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.exportCommandButton.Location = new System.Drawing.Point(323, 24);
         this.exportCommandButton.Name = "exportCommandButton";
         this.exportCommandButton.Size = new System.Drawing.Size(91, 23);
         this.exportCommandButton.TabIndex = 2;
         this.exportCommandButton.Text = "";
         this.exportCommandButton.UseVisualStyleBackColor = true;
         this.exportCommandButton.Click += new System.EventHandler(this.exportCommandButton_Click);
         // 
         // exportComboBox
         // 
         this.exportComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
         this.exportComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.exportComboBox.FormattingEnabled = true;
         this.exportComboBox.Location = new System.Drawing.Point(9, 25);
         this.exportComboBox.Name = "exportComboBox";
         this.exportComboBox.Size = new System.Drawing.Size(273, 21);
         this.exportComboBox.Sorted = true;
         this.exportComboBox.TabIndex = 0;
         // 
         // exportBrowseButton
         // 
         this.exportBrowseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.exportBrowseButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
         this.exportBrowseButton.Image = Properties.Resources.Browse;
         this.exportBrowseButton.Location = new System.Drawing.Point(283, 24);
         this.exportBrowseButton.Name = "exportBrowseButton";
         this.exportBrowseButton.Size = new System.Drawing.Size(28, 23);
         this.exportBrowseButton.TabIndex = 1;
         this.exportBrowseButton.UseVisualStyleBackColor = true;
         this.exportBrowseButton.Click += new System.EventHandler(this.exportBrowseButton_Click);
         // 
         // exportCheckBox
         // 
         this.exportCheckBox.AutoSize = true;
         this.exportCheckBox.Location = new System.Drawing.Point(14, 21);
         this.exportCheckBox.Name = "exportCheckBox";
         this.exportCheckBox.Size = new System.Drawing.Size(128, 17);
         this.exportCheckBox.TabIndex = 0;
         this.exportCheckBox.Text = "";
         this.exportCheckBox.UseVisualStyleBackColor = true;
         this.exportCheckBox.CheckedChanged += new System.EventHandler(this.optionControl_CheckedChanged);
         // 
         // sortingGroupBox
         // 
         this.sortingGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
         this.sortingGroupBox.Controls.Add(this.junctureCheckBox);
         this.sortingGroupBox.Controls.Add(this.descendingRadioButton);
         this.sortingGroupBox.Controls.Add(this.clearNodesCheckBox);
         this.sortingGroupBox.Controls.Add(this.ascendingRadioButton);
         this.sortingGroupBox.Controls.Add(this.styleComboBox);
         this.sortingGroupBox.Controls.Add(this.styleBrowseButton);
         this.sortingGroupBox.Controls.Add(this.sortLabel);
         this.sortingGroupBox.Controls.Add(this.styleLabel);
         this.sortingGroupBox.Controls.Add(this.styleCommandButton);
         this.sortingGroupBox.Location = new System.Drawing.Point(5, 336);
         this.sortingGroupBox.Name = "sortingGroupBox";
         this.sortingGroupBox.Size = new System.Drawing.Size(432, 115);
         this.sortingGroupBox.TabIndex = 1;
         this.sortingGroupBox.TabStop = false;
         this.sortingGroupBox.Text = "";
         // 
         // junctureCheckBox
         // 
         this.junctureCheckBox.AutoSize = true;
         this.junctureCheckBox.Location = new System.Drawing.Point(233, 43);
         this.junctureCheckBox.Name = "junctureCheckBox";
         this.junctureCheckBox.Size = new System.Drawing.Size(81, 17);
         this.junctureCheckBox.TabIndex = 3;
         this.junctureCheckBox.Text = "";
         this.junctureCheckBox.UseVisualStyleBackColor = true;
         this.junctureCheckBox.CheckedChanged += new System.EventHandler(this.optionControl_CheckedChanged);
         // 
         // descendingRadioButton
         // 
         this.descendingRadioButton.AutoSize = true;
         this.descendingRadioButton.Location = new System.Drawing.Point(87, 42);
         this.descendingRadioButton.Name = "descendingRadioButton";
         this.descendingRadioButton.Size = new System.Drawing.Size(114, 17);
         this.descendingRadioButton.TabIndex = 1;
         this.descendingRadioButton.TabStop = true;
         this.descendingRadioButton.Text = "";
         this.descendingRadioButton.UseVisualStyleBackColor = true;
         // 
         // clearNodesCheckBox
         // 
         this.clearNodesCheckBox.AutoSize = true;
         this.clearNodesCheckBox.Location = new System.Drawing.Point(233, 19);
         this.clearNodesCheckBox.Name = "clearNodesCheckBox";
         this.clearNodesCheckBox.Size = new System.Drawing.Size(89, 17);
         this.clearNodesCheckBox.TabIndex = 2;
         this.clearNodesCheckBox.Text = "";
         this.clearNodesCheckBox.UseVisualStyleBackColor = true;
         this.clearNodesCheckBox.CheckedChanged += new System.EventHandler(this.optionControl_CheckedChanged);
         // 
         // ascendingRadioButton
         // 
         this.ascendingRadioButton.AutoSize = true;
         this.ascendingRadioButton.Location = new System.Drawing.Point(87, 19);
         this.ascendingRadioButton.Name = "ascendingRadioButton";
         this.ascendingRadioButton.Size = new System.Drawing.Size(84, 17);
         this.ascendingRadioButton.TabIndex = 0;
         this.ascendingRadioButton.TabStop = true;
         this.ascendingRadioButton.Text = "";
         this.ascendingRadioButton.UseVisualStyleBackColor = true;
         this.ascendingRadioButton.CheckedChanged += new System.EventHandler(this.optionControl_CheckedChanged);
         // 
         // styleComboBox
         // 
         this.styleComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
         this.styleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.styleComboBox.FormattingEnabled = true;
         this.styleComboBox.Location = new System.Drawing.Point(12, 82);
         this.styleComboBox.Name = "styleComboBox";
         this.styleComboBox.Size = new System.Drawing.Size(273, 21);
         this.styleComboBox.Sorted = true;
         this.styleComboBox.TabIndex = 4;
         // 
         // styleBrowseButton
         // 
         this.styleBrowseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.styleBrowseButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
         this.styleBrowseButton.Image = Properties.Resources.Browse;
         this.styleBrowseButton.Location = new System.Drawing.Point(286, 81);
         this.styleBrowseButton.Name = "styleBrowseButton";
         this.styleBrowseButton.Size = new System.Drawing.Size(28, 23);
         this.styleBrowseButton.TabIndex = 5;
         this.styleBrowseButton.UseVisualStyleBackColor = true;
         this.styleBrowseButton.Click += new System.EventHandler(this.styleBrowseButton_Click);
         // 
         // sortLabel
         // 
         this.sortLabel.AutoSize = true;
         this.sortLabel.Location = new System.Drawing.Point(13, 32);
         this.sortLabel.Name = "sortLabel";
         this.sortLabel.Size = new System.Drawing.Size(39, 13);
         this.sortLabel.TabIndex = 2;
         this.sortLabel.Text = "";
         // 
         // styleLabel
         // 
         this.styleLabel.AutoSize = true;
         this.styleLabel.Location = new System.Drawing.Point(12, 64);
         this.styleLabel.Name = "styleLabel";
         this.styleLabel.Size = new System.Drawing.Size(91, 13);
         this.styleLabel.TabIndex = 2;
         this.styleLabel.Text = "";
         // 
         // styleCommandButton
         // 
         this.styleCommandButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.styleCommandButton.Location = new System.Drawing.Point(326, 81);
         this.styleCommandButton.Name = "styleCommandButton";
         this.styleCommandButton.Size = new System.Drawing.Size(91, 23);
         this.styleCommandButton.TabIndex = 6;
         this.styleCommandButton.Text = "";
         this.styleCommandButton.UseVisualStyleBackColor = true;
         this.styleCommandButton.Click += new System.EventHandler(this.styleCommandButton_Click);
         // 
         // nextButton
         // 
         this.nextButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
         this.nextButton.Location = new System.Drawing.Point(299, 635);
         this.nextButton.Name = "nextButton";
         this.nextButton.Size = new System.Drawing.Size(70, 29);
         this.nextButton.TabIndex = 2;
         this.nextButton.Text = "";
         this.nextButton.UseVisualStyleBackColor = true;
         this.nextButton.Click += new System.EventHandler(this.nextButton_Click);
         // 
         // cancelButton
         // 
         this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
         this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.cancelButton.Location = new System.Drawing.Point(375, 635);
         this.cancelButton.Name = "cancelButton";
         this.cancelButton.Size = new System.Drawing.Size(70, 29);
         this.cancelButton.TabIndex = 3;
         this.cancelButton.Text = "";
         this.cancelButton.UseVisualStyleBackColor = true;
         this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
         // 
         // ViewShapesForm
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.CancelButton = this.cancelButton;
         this.ClientSize = new System.Drawing.Size(449, 687);
         this.Controls.Add(this.viewShapesWizard);
         this.Controls.Add(this.cancelButton);
         this.Controls.Add(this.nextButton);
         this.Controls.Add(this.backButton);
         this.Controls.Add(this.mainToolStrip);
         this.Controls.Add(this.statusStrip);
         this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
         this.MaximizeBox = false;
         this.MaximumSize = new System.Drawing.Size(5000, 788);
         this.MinimizeBox = false;
         this.MinimumSize = new System.Drawing.Size(459, 688);
         this.Name = "ViewShapesForm";
         this.Text = "";
         this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ViewShapesForm_FormClosing);
         this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ViewShapesForm_FormClosed);
         this.Shown += new System.EventHandler(this.ViewShapesForm_Shown);
         this.mainToolStrip.ResumeLayout(false);
         this.mainToolStrip.PerformLayout();
         this.viewShapesWizard.ResumeLayout(false);
         this.projectInformationTabPage.ResumeLayout(false);
         this.choosePlansheetGroupBox.ResumeLayout(false);
         this.choosePlansheetGroupBox.PerformLayout();
         this.chooseShapeGroupBox.ResumeLayout(false);
         this.chooseShapeGroupBox.PerformLayout();
         this.projectDetailsTabPage.ResumeLayout(false);
         this.projectParameterItemsGroupBox.ResumeLayout(false);
         this.projectParameterItemsGroupBox.PerformLayout();
         this.labelDetailsGroupBox.ResumeLayout(false);
         this.labelDetailsGroupBox.PerformLayout();
         this.customCodePanel.ResumeLayout(false);
         this.customCodePanel.PerformLayout();
         this.exportDataGroupBox.ResumeLayout(false);
         this.exportDataGroupBox.PerformLayout();
         this.exportPanel.ResumeLayout(false);
         this.exportPanel.PerformLayout();
         this.sortingGroupBox.ResumeLayout(false);
         this.sortingGroupBox.PerformLayout();
         this.ResumeLayout(false);
         this.PerformLayout();
      }
   }

}
