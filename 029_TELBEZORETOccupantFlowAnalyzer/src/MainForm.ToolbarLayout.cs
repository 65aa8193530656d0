/*
 * Builds the main window's controls, wiring handlers while layout is suspended, then resumes
 * layout once all nesting is done.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace TELBEZO.RET.OccupantFlowAnalyzer
{
    internal partial class MainForm : Form
    {
        /// <summary>
        /// Layout runs only after every child is added and sized.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.mainFormToolbar = new System.Windows.Forms.ToolStrip();
            this.fileButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.fileStartButton = new System.Windows.Forms.ToolStripMenuItem();
            this.fileAddSelectedButton = new System.Windows.Forms.ToolStripMenuItem();
            this.fileRemoveSelectedButton = new System.Windows.Forms.ToolStripMenuItem();
            this.joFlowSubMenuButton = new System.Windows.Forms.ToolStripMenuItem();
            this.fileSettingsButton = new System.Windows.Forms.ToolStripMenuItem();
            this.fileToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.fileAddResultButton = new System.Windows.Forms.ToolStripMenuItem();
            this.fileResetConfigButton = new System.Windows.Forms.ToolStripMenuItem();
            this.fileCancelButton = new System.Windows.Forms.ToolStripMenuItem();
            this.filePrintButton = new System.Windows.Forms.ToolStripMenuItem();
            this.filePrintPreviewButton = new System.Windows.Forms.ToolStripMenuItem();
            this.fileToolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.fileRefreshButton = new System.Windows.Forms.ToolStripMenuItem();
            this.fileToolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.fileMinimizeButton = new System.Windows.Forms.ToolStripMenuItem();
            this.fileMaximizeButton = new System.Windows.Forms.ToolStripMenuItem();
            this.fileMaximizeOutputButton = new System.Windows.Forms.ToolStripMenuItem();
            this.fileRestoreOutputButton = new System.Windows.Forms.ToolStripMenuItem();
            this.filePauseOutputButton = new System.Windows.Forms.ToolStripMenuItem();
            this.fileStopOutputButton = new System.Windows.Forms.ToolStripMenuItem();
            this.fileRestoreDefSettingsButton = new System.Windows.Forms.ToolStripMenuItem();
            this.fileToolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.fileHelpButton = new System.Windows.Forms.ToolStripMenuItem();
            this.startRunButton = new System.Windows.Forms.ToolStripButton();
            this.importAddSelectedButton = new System.Windows.Forms.ToolStripButton();
            this.importRemoveSelectedButton = new System.Windows.Forms.ToolStripButton();
            this.importSettingsButton = new System.Windows.Forms.ToolStripButton();
            this.importToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.exportTableButton = new System.Windows.Forms.ToolStripButton();
            this.exportResetConfigButton = new System.Windows.Forms.ToolStripButton();
            this.exportCancelButton = new System.Windows.Forms.ToolStripButton();
            this.exportPrintButton = new System.Windows.Forms.ToolStripButton();
            this.exportPrintPreviewButton = new System.Windows.Forms.ToolStripButton();
            this.exportToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.exportRefreshButton = new System.Windows.Forms.ToolStripButton();
            this.exportToolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.exportMinimizeButton = new System.Windows.Forms.ToolStripButton();
            this.exportMaximizeButton = new System.Windows.Forms.ToolStripButton();
            this.exportMaximizeOutputButton = new System.Windows.Forms.ToolStripButton();
            this.exportHelpButton = new System.Windows.Forms.ToolStripButton();
            this.appStatusStrip = new System.Windows.Forms.StatusStrip();
            this.mainFormProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.mainFormStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.doOf3DCheckBox = new System.Windows.Forms.CheckBox();
            this.runButton = new System.Windows.Forms.Button();
            this.exitButton = new System.Windows.Forms.Button();
            this.vectorSetGroup = new System.Windows.Forms.GroupBox();
            this.levelListComboBox = new System.Windows.Forms.ComboBox();
            this.roomRadioButton = new System.Windows.Forms.RadioButton();
            this.selectOcHaLeRadioButton = new System.Windows.Forms.RadioButton();
            this.selectLevelElevationsRadioButton = new System.Windows.Forms.RadioButton();
            this.roomListBox = new System.Windows.Forms.ListBox();
            this.roomListContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.unselectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.roomListRadioButton = new System.Windows.Forms.RadioButton();
            this.pickRoomsButton = new System.Windows.Forms.Button();
            this.parameterAttributesGroup = new System.Windows.Forms.GroupBox();
            this.deleteAttribButton = new System.Windows.Forms.Button();
            this.attribsGrid = new ElementCollectionInterface();
            this.loadAttribsButton = new System.Windows.Forms.Button();
            this.storeAttribButton = new System.Windows.Forms.Button();
            this.mainMenuTabControl = new System.Windows.Forms.TabControl();
            this.linearDensityDetectTabPage = new System.Windows.Forms.TabPage();
            this.lsaCenterPointsGroup = new System.Windows.Forms.GroupBox();
            this.lsaCenterPointGroup = new System.Windows.Forms.GroupBox();
            this.spriteOrientationPanel = new System.Windows.Forms.Panel();
            this.forwardOrientationRadioButton = new System.Windows.Forms.RadioButton();
            this.transformOrientationRadioButton = new System.Windows.Forms.RadioButton();
            this.spriteFamilyTypeComboBox = new System.Windows.Forms.ComboBox();
            this.notHasSpritesTextBox = new System.Windows.Forms.TextBox();
            this.editRotationTransformLabel = new System.Windows.Forms.Label();
            this.typeBaseRadioButton = new System.Windows.Forms.RadioButton();
            this.typeNoListRadioButton = new System.Windows.Forms.RadioButton();
            this.typeFamilyTypeRadioButton = new System.Windows.Forms.RadioButton();
            this.notHasSpritesLabel = new System.Windows.Forms.Label();
            this.mainSpriteFamilyTypeLabel = new System.Windows.Forms.Label();
            this.linealStateRequirementGroup = new System.Windows.Forms.GroupBox();
            this.exactLinealStateRadioButton = new System.Windows.Forms.RadioButton();
            this.noLinealStateRadioButton = new System.Windows.Forms.RadioButton();
            this.similarLinealStateRadioButton = new System.Windows.Forms.RadioButton();
            this.noteLabel = new System.Windows.Forms.Label();
            this.lsaSpriteSelectingGroup = new System.Windows.Forms.GroupBox();
            this.keyPanel = new System.Windows.Forms.Panel();
            this.lsaStringKeyGroup = new System.Windows.Forms.GroupBox();
            this.keyKeywordComboBox = new System.Windows.Forms.ComboBox();
            this.keyKeywordTextBox = new System.Windows.Forms.TextBox();
            this.keyKeywordRadioButton = new System.Windows.Forms.RadioButton();
            this.keyValueParameterRadioButton = new System.Windows.Forms.RadioButton();
            this.lsaNameGroup = new System.Windows.Forms.GroupBox();
            this.nameKeywordComboBox = new System.Windows.Forms.ComboBox();
            this.nameKeywordTextBox = new System.Windows.Forms.TextBox();
            this.nameKeywordRadioButton = new System.Windows.Forms.RadioButton();
            this.nameValueParameterRadioButton = new System.Windows.Forms.RadioButton();
            this.skipSpriteMatchCheckBox = new System.Windows.Forms.CheckBox();
            this.guidePointSpriteTypeComboBox = new System.Windows.Forms.ComboBox();
            this.guidePointLabel = new System.Windows.Forms.Label();
            this.peopleElementsGroup = new System.Windows.Forms.GroupBox();
            this.peopleElementsAttribsGrid = new ElementCollectionInterface();
            this.deletePeopleElementsAttribButton = new System.Windows.Forms.Button();
            this.loadPeopleElementsAttribsButton = new System.Windows.Forms.Button();
            this.reportTabPage = new System.Windows.Forms.TabPage();
            this.reportPageExitButton = new System.Windows.Forms.Button();
            this.reportTimeLabel = new System.Windows.Forms.Label();
            this.reportPageRefreshButton = new System.Windows.Forms.Button();
            this.reportPrintButton = new System.Windows.Forms.Button();
            this.reportPrintPreviewButton = new System.Windows.Forms.Button();
            this.reportLocationLabel = new System.Windows.Forms.Label();
            this.vectorTabPage = new System.Windows.Forms.TabPage();
            this.openTabPage = new System.Windows.Forms.TabPage();
            this.sketchGroup = new System.Windows.Forms.GroupBox();
            this.userSketchTypePanel = new System.Windows.Forms.Panel();
            this.occuSketchTypeUchInvCheckBox = new System.Windows.Forms.CheckBox();
            this.vectorPathPointListLabel = new System.Windows.Forms.Label();
            this.actRoomSketchTypeDataGridView = new System.Windows.Forms.DataGridView();
            this.vectPointNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.vectPointParamColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.vectPointUpdateColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.vectorPointActByDataContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.openUserSketchTypeFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openUserRoomTypeDwellingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addUserSketchTypeButton = new System.Windows.Forms.Button();
            this.vectorPathPtSketchTypeUchInvCheckBox = new System.Windows.Forms.CheckBox();
            this.poissonSketchTypeRadioButton = new System.Windows.Forms.RadioButton();
            this.appliedToActivitiesSketchTypeRadioButton = new System.Windows.Forms.RadioButton();
            this.vectorPathTypeLabel = new System.Windows.Forms.Label();
            this.sketchedOnSketchTypeRadioButton = new System.Windows.Forms.RadioButton();
            this.vectorPathTypeComboBox = new System.Windows.Forms.ComboBox();
            this.generateUserSketchTypeButton = new System.Windows.Forms.Button();
            this.segmOriginSketchTypeSspCheckBox = new System.Windows.Forms.CheckBox();
            this.clearUserSketchTypeButton = new System.Windows.Forms.Button();
            this.occuSketchTypeSspCheckBox = new System.Windows.Forms.CheckBox();
            this.actSketchTypeGroup = new System.Windows.Forms.GroupBox();
            this.actSketchTypeButton = new System.Windows.Forms.Button();
            this.actSketchTypeTextBox = new System.Windows.Forms.TextBox();
            this.actSketchTypeAllOnLevelOnlyRadioButton = new System.Windows.Forms.RadioButton();
            this.actSketchTypeLevelNameLabel = new System.Windows.Forms.Label();
            this.haulSketchTypeLevelNameLabel = new System.Windows.Forms.Label();
            this.actSketchTypeActTypeNameLabel = new System.Windows.Forms.Label();
            this.levelActivityListComboBox = new System.Windows.Forms.ComboBox();
            this.activityListComboBox = new System.Windows.Forms.ComboBox();
            this.allActSketchTypeRadioButton = new System.Windows.Forms.RadioButton();
            this.refreshTimer = new System.Windows.Forms.Timer(this.components);
            this.mainFormToolbar.SuspendLayout();
            this.appStatusStrip.SuspendLayout();
            this.vectorSetGroup.SuspendLayout();
            this.roomListContextMenuStrip.SuspendLayout();
            this.parameterAttributesGroup.SuspendLayout();
            this.mainMenuTabControl.SuspendLayout();
            this.linearDensityDetectTabPage.SuspendLayout();
            this.lsaCenterPointsGroup.SuspendLayout();
            this.lsaCenterPointGroup.SuspendLayout();
            this.spriteOrientationPanel.SuspendLayout();
            this.linealStateRequirementGroup.SuspendLayout();
            this.lsaSpriteSelectingGroup.SuspendLayout();
            this.keyPanel.SuspendLayout();
            this.lsaStringKeyGroup.SuspendLayout();
            this.lsaNameGroup.SuspendLayout();
            this.peopleElementsGroup.SuspendLayout();
            this.reportTabPage.SuspendLayout();
            this.vectorTabPage.SuspendLayout();
            this.openTabPage.SuspendLayout();
            this.sketchGroup.SuspendLayout();
            this.userSketchTypePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.actRoomSketchTypeDataGridView)).BeginInit();
            this.vectorPointActByDataContextMenuStrip.SuspendLayout();
            this.actSketchTypeGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainFormToolbar
            // 
            this.mainFormToolbar.BackColor = System.Drawing.Color.White;
            this.mainFormToolbar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.mainFormToolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileButton,
            this.startRunButton,
            this.importAddSelectedButton,
            this.importRemoveSelectedButton,
            this.importSettingsButton,
            this.importToolStripSeparator1,
            this.exportTableButton,
            this.exportResetConfigButton,
            this.exportCancelButton,
            this.exportPrintButton,
            this.exportPrintPreviewButton,
            this.exportToolStripSeparator1,
            this.exportRefreshButton,
            this.exportToolStripSeparator2,
            this.exportMinimizeButton,
            this.exportMaximizeButton,
            this.exportMaximizeOutputButton,
            this.exportHelpButton});
            this.mainFormToolbar.Location = new System.Drawing.Point(0, 0);
            this.mainFormToolbar.Name = "MainFormToolbar";
            this.mainFormToolbar.Padding = new System.Windows.Forms.Padding(0);
            this.mainFormToolbar.Size = new System.Drawing.Size(684, 43);
            this.mainFormToolbar.TabIndex = 11;
            this.mainFormToolbar.Text = "MainFormToolbar";
            // 
            // fileButton
            // 
            this.fileButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.fileButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileStartButton,
            this.fileAddSelectedButton,
            this.fileRemoveSelectedButton,
            this.joFlowSubMenuButton,
            this.fileSettingsButton,
            this.fileToolStripSeparator1,
            this.fileAddResultButton,
            this.fileResetConfigButton,
            this.fileCancelButton,
            this.filePrintButton,
            this.filePrintPreviewButton,
            this.fileToolStripSeparator2,
            this.fileRefreshButton,
            this.fileToolStripSeparator3,
            this.fileMinimizeButton,
            this.fileMaximizeButton,
            this.fileMaximizeOutputButton,
            this.fileRestoreOutputButton,
            this.filePauseOutputButton,
            this.fileStopOutputButton,
            this.fileRestoreDefSettingsButton,
            this.fileToolStripSeparator4,
            this.fileHelpButton});
            this.fileButton.Image = ((System.Drawing.Image)(resources.GetObject("IAIDIOACKOEIIHJFOIPAKAIDJNIMEJLALLNO.Image")));
            this.fileButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.fileButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.fileButton.Name = "FileButton";
            this.fileButton.Padding = new System.Windows.Forms.Padding(2);
            this.fileButton.Size = new System.Drawing.Size(49, 40);
            // 
            // fileStartButton
            // 
            this.fileStartButton.Image = ((System.Drawing.Image)(resources.GetObject("DDOGMJCACLIJEBHMOPOHONFDKGBFIGJHBACM.Image")));
            this.fileStartButton.Name = "FileStartButton";
            this.fileStartButton.Size = new System.Drawing.Size(161, 22);
            this.fileStartButton.Text = "Start";
            this.fileStartButton.ToolTipText = "Start";
            this.fileStartButton.Visible = false;
            // 
            // fileAddSelectedButton
            // 
            this.fileAddSelectedButton.Image = ((System.Drawing.Image)(resources.GetObject("AJJJLHLFDIAMGGEBKJLOENAKAKOLJIKPAGJB.Image")));
            this.fileAddSelectedButton.Name = "FileAddSelectedButton";
            this.fileAddSelectedButton.Size = new System.Drawing.Size(161, 22);
            this.fileAddSelectedButton.Text = "Add Selected";
            this.fileAddSelectedButton.ToolTipText = "Add Selected";
            this.fileAddSelectedButton.Visible = false;
            // 
            // fileRemoveSelectedButton
            // 
            this.fileRemoveSelectedButton.Image = ((System.Drawing.Image)(resources.GetObject("JBFKGMMFMPBBIFJKEJOGKLJDFMIHOMECKALO.Image")));
            this.fileRemoveSelectedButton.Name = "FileRemoveSelectedButton";
            this.fileRemoveSelectedButton.Size = new System.Drawing.Size(161, 22);
            this.fileRemoveSelectedButton.Text = "Remove Selected";
            this.fileRemoveSelectedButton.ToolTipText = "Remove Selected";
            this.fileRemoveSelectedButton.Visible = false;
            // 
            // joFlowSubMenuButton
            // 
            this.joFlowSubMenuButton.Name = "JOFlowSubMenuButton";
            this.joFlowSubMenuButton.Size = new System.Drawing.Size(161, 22);
            this.joFlowSubMenuButton.Text = "OccupantFlow";
            this.joFlowSubMenuButton.ToolTipText = "OccupantFlow";
            this.joFlowSubMenuButton.Visible = false;
            // 
            // fileSettingsButton
            // 
            this.fileSettingsButton.Image = ((System.Drawing.Image)(resources.GetObject("KCBIBAFKCFGFJFKDNFPPMBBPFOPCGGDOODMJ.Image")));
            this.fileSettingsButton.Name = "FileSettingsButton";
            this.fileSettingsButton.Size = new System.Drawing.Size(161, 22);
            this.fileSettingsButton.Text = "Settings";
            this.fileSettingsButton.ToolTipText = "Settings";
            this.fileSettingsButton.Visible = false;
            // 
            // fileToolStripSeparator1
            // 
            this.fileToolStripSeparator1.Name = "FileToolStripSeparator1";
            this.fileToolStripSeparator1.Size = new System.Drawing.Size(158, 6);
            this.fileToolStripSeparator1.Visible = false;
            // 
            // fileAddResultButton
            // 
            this.fileAddResultButton.Image = ((System.Drawing.Image)(resources.GetObject("DNBBKFINEFFOCNAPNIBKHCFBEGGLHJGIKHCM.Image")));
            this.fileAddResultButton.Name = "FileAddResultButton";
            this.fileAddResultButton.Size = new System.Drawing.Size(161, 22);
            this.fileAddResultButton.Text = "Export Table";
            this.fileAddResultButton.ToolTipText = "Export Table";
            this.fileAddResultButton.Visible = false;
            // 
            // fileResetConfigButton
            // 
            this.fileResetConfigButton.Image = ((System.Drawing.Image)(resources.GetObject("PJINPEKBLKDAACMCKHLGCLILAOEAAHDKDAGC.Image")));
            this.fileResetConfigButton.Name = "FileResetConfigButton";
            this.fileResetConfigButton.Size = new System.Drawing.Size(161, 22);
            this.fileResetConfigButton.Text = "Reset";
            this.fileResetConfigButton.ToolTipText = "Reset";
            this.fileResetConfigButton.Visible = false;
            // 
            // fileCancelButton
            // 
            this.fileCancelButton.Image = ((System.Drawing.Image)(resources.GetObject("FHEHIPNHGIAHFEHCPJMKIKDICIGACCALOKOD.Image")));
            this.fileCancelButton.Name = "FileCancelButton";
            this.fileCancelButton.Size = new System.Drawing.Size(161, 22);
            this.fileCancelButton.Text = "Cancel";
            this.fileCancelButton.ToolTipText = "Cancel";
            this.fileCancelButton.Visible = false;
            // 
            // filePrintButton
            // 
            this.filePrintButton.Image = ((System.Drawing.Image)(resources.GetObject("GKIOGLMMBBLOFGCPLKIPKALAOMECBDJAOJPL.Image")));
            this.filePrintButton.Name = "FilePrintButton";
            this.filePrintButton.Size = new System.Drawing.Size(161, 22);
            this.filePrintButton.Text = "Print Table";
            this.filePrintButton.Click += new System.EventHandler(this.PrintButton_Click);
            // 
            // filePrintPreviewButton
            // 
            this.filePrintPreviewButton.Image = ((System.Drawing.Image)(resources.GetObject("LAMFDNLCCNPIKDHHNFIPMFEAGPHEOJCNKDKH.Image")));
            this.filePrintPreviewButton.Name = "FilePrintPreviewButton";
            this.filePrintPreviewButton.Size = new System.Drawing.Size(161, 22);
            this.filePrintPreviewButton.Text = "Print Preview";
            this.filePrintPreviewButton.Click += new System.EventHandler(this.PrintPreviewButton_Click);
            // 
            // fileToolStripSeparator2
            // 
            this.fileToolStripSeparator2.Name = "FileToolStripSeparator2";
            this.fileToolStripSeparator2.Size = new System.Drawing.Size(158, 6);
            // 
            // fileRefreshButton
            // 
            this.fileRefreshButton.Image = ((System.Drawing.Image)(resources.GetObject("HMBPOHNJNGFEFNBNKOMNAEPMLIAKBEMNNDEG.Image")));
            this.fileRefreshButton.Name = "FileRefreshButton";
            this.fileRefreshButton.Size = new System.Drawing.Size(161, 22);
            this.fileRefreshButton.Text = "Refresh";
            this.fileRefreshButton.ToolTipText = "Refresh";
            this.fileRefreshButton.Click += new System.EventHandler(this.FileRefreshButton_Click);
            // 
            // fileToolStripSeparator3
            // 
            this.fileToolStripSeparator3.Name = "FileToolStripSeparator3";
            this.fileToolStripSeparator3.Size = new System.Drawing.Size(158, 6);
            // 
            // fileMinimizeButton
            // 
            this.fileMinimizeButton.Image = ((System.Drawing.Image)(resources.GetObject("HIOMFFCPCCJGKELGMJBGPEBOEIILIHNLJANM.Image")));
            this.fileMinimizeButton.Name = "FileMinimizeButton";
            this.fileMinimizeButton.Size = new System.Drawing.Size(161, 22);
            this.fileMinimizeButton.Text = "Minimize";
            this.fileMinimizeButton.ToolTipText = "Minimize";
            this.fileMinimizeButton.Click += new System.EventHandler(this.FileMinimizeButton_Click);
            // 
            // fileMaximizeButton
            // 
            this.fileMaximizeButton.Image = ((System.Drawing.Image)(resources.GetObject("KEDBKDBDLCFBNLHJHBFMANJLONKNKKBANJMI.Image")));
            this.fileMaximizeButton.Name = "FileMaximizeButton";
            this.fileMaximizeButton.Size = new System.Drawing.Size(161, 22);
            this.fileMaximizeButton.Text = "Maximize";
            this.fileMaximizeButton.Click += new System.EventHandler(this.FileMaximizeButton_Click);
            // 
            // fileMaximizeOutputButton
            // 
            this.fileMaximizeOutputButton.Image = ((System.Drawing.Image)(resources.GetObject("JNKAPNHCJOGIIMKGJKCPOHMEIELKKCNLPEOE.Image")));
            this.fileMaximizeOutputButton.Name = "FileMaximizeOutputButton";
            this.fileMaximizeOutputButton.Size = new System.Drawing.Size(161, 22);
            this.fileMaximizeOutputButton.Text = "MaximizeOutput";
            this.fileMaximizeOutputButton.Click += new System.EventHandler(this.FileMaximizeOutputButton_Click);
            // 
            // fileRestoreOutputButton
            // 
            this.fileRestoreOutputButton.Image = ((System.Drawing.Image)(resources.GetObject("HDKCHCCDBEFHMJGJNIJIIHJBDJCLFMGBAOEI.Image")));
            this.fileRestoreOutputButton.Name = "FileRestoreOutputButton";
            this.fileRestoreOutputButton.Size = new System.Drawing.Size(161, 22);
            this.fileRestoreOutputButton.Text = "RestoreSettingsOutput";
            this.fileRestoreOutputButton.Click += new System.EventHandler(this.FileRestoreOutputButton_Click);
            // 
            // filePauseOutputButton
            // 
            this.filePauseOutputButton.Image = ((System.Drawing.Image)(resources.GetObject("FALHFLGNDGEEDGNPBJIMMNBLAHGLGMGAFCND.Image")));
            this.filePauseOutputButton.Name = "FilePauseOutputButton";
            this.filePauseOutputButton.Size = new System.Drawing.Size(161, 22);
            this.filePauseOutputButton.Text = "Pause";
            this.filePauseOutputButton.Click += new System.EventHandler(this.FilePauseOutputButton_Click);
            // 
            // fileStopOutputButton
            // 
            this.fileStopOutputButton.Image = ((System.Drawing.Image)(resources.GetObject("PDJDJDDKBIDDEFGOMDDBCCKKFAJOEFEENNIH.Image")));
            this.fileStopOutputButton.Name = "FileStopOutputButton";
            this.fileStopOutputButton.Size = new System.Drawing.Size(161, 22);
            this.fileStopOutputButton.Text = "Stop";
            this.fileStopOutputButton.ToolTipText = "Stop";
            this.fileStopOutputButton.Click += new System.EventHandler(this.FileStopOutputButton_Click);
            // 
            // fileRestoreDefSettingsButton
            // 
            this.fileRestoreDefSettingsButton.Image = ((System.Drawing.Image)(resources.GetObject("DHKJADAOENJCPJCJAOGKFNDHBLFGOBIGLGJN.Image")));
            this.fileRestoreDefSettingsButton.Name = "FileRestoreDefSettingsButton";
            this.fileRestoreDefSettingsButton.Size = new System.Drawing.Size(161, 22);
            this.fileRestoreDefSettingsButton.Text = "Restore Default Settings";
            this.fileRestoreDefSettingsButton.ToolTipText = "Resets the Settings to initial Values";
            this.fileRestoreDefSettingsButton.Click += new System.EventHandler(this.FileRestoreDefSettingsButton_Click);
            // 
            // fileToolStripSeparator4
            // 
            this.fileToolStripSeparator4.Name = "FileToolStripSeparator4";
            this.fileToolStripSeparator4.Size = new System.Drawing.Size(158, 6);
            // 
            // fileHelpButton
            // 
            this.fileHelpButton.Name = "FileHelpButton";
            this.fileHelpButton.Size = new System.Drawing.Size(161, 22);
            this.fileHelpButton.Text = "Help";
            this.fileHelpButton.ToolTipText = "Help";
            this.fileHelpButton.Click += new System.EventHandler(this.FileHelpButton_Click);
            // 
            // startRunButton
            // 
            this.startRunButton.Image = ((System.Drawing.Image)(resources.GetObject("JJGLFGBHFINPJGKBJPPDOFGKIKOMICJCCHPP.Image")));
            this.startRunButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.startRunButton.Name = "StartRunButton";
            this.startRunButton.Size = new System.Drawing.Size(51, 40);
            this.startRunButton.Text = "Start";
            this.startRunButton.Visible = false;
            // 
            // importAddSelectedButton
            // 
            this.importAddSelectedButton.Image = ((System.Drawing.Image)(resources.GetObject("IFJPMGJAJPBOAOBFEOHNDJCPFDDGNKJCMGJH.Image")));
            this.importAddSelectedButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.importAddSelectedButton.Name = "ImportAddSelectedButton";
            this.importAddSelectedButton.Size = new System.Drawing.Size(56, 40);
            this.importAddSelectedButton.Text = "Add Selected";
            this.importAddSelectedButton.Visible = false;
            // 
            // importRemoveSelectedButton
            // 
            this.importRemoveSelectedButton.Image = ((System.Drawing.Image)(resources.GetObject("FAENODGNFINBEGNCCIOFEAMIONHLGLLBGALI.Image")));
            this.importRemoveSelectedButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.importRemoveSelectedButton.Name = "ImportRemoveSelectedButton";
            this.importRemoveSelectedButton.Size = new System.Drawing.Size(51, 40);
            this.importRemoveSelectedButton.Text = "Remove Selected";
            this.importRemoveSelectedButton.Visible = false;
            // 
            // importSettingsButton
            // 
            this.importSettingsButton.Image = ((System.Drawing.Image)(resources.GetObject("OFMHDKOGICHLDELDKOOBKEBNBLKCHIKLAJLK.Image")));
            this.importSettingsButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.importSettingsButton.Name = "ImportSettingsButton";
            this.importSettingsButton.Size = new System.Drawing.Size(52, 40);
            this.importSettingsButton.Text = "Settings";
            this.importSettingsButton.Visible = false;
            // 
            // importToolStripSeparator1
            // 
            this.importToolStripSeparator1.Name = "ImportToolStripSeparator1";
            this.importToolStripSeparator1.Size = new System.Drawing.Size(6, 43);
            this.importToolStripSeparator1.Visible = false;
            // 
            // exportTableButton
            // 
            this.exportTableButton.Image = ((System.Drawing.Image)(resources.GetObject("IBPNLANALCBGPACELAKEPDHFHFPIMFDIJAPP.Image")));
            this.exportTableButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.exportTableButton.Name = "ExportTableButton";
            this.exportTableButton.Size = new System.Drawing.Size(46, 40);
            this.exportTableButton.Text = "Export Table";
            this.exportTableButton.Visible = false;
            // 
            // exportResetConfigButton
            // 
            this.exportResetConfigButton.Image = ((System.Drawing.Image)(resources.GetObject("ICPMIONINDPNLOFNLBPPJDGOOCEOHFBKPAGE.Image")));
            this.exportResetConfigButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.exportResetConfigButton.Name = "ExportResetConfigButton";
            this.exportResetConfigButton.Size = new System.Drawing.Size(55, 40);
            this.exportResetConfigButton.Text = "Reset";
            this.exportResetConfigButton.Visible = false;
            // 
            // exportCancelButton
            // 
            this.exportCancelButton.Image = ((System.Drawing.Image)(resources.GetObject("BNDJAMAAFNJOGKLDFHIPNCNOEFOGPIGDAAJA.Image")));
            this.exportCancelButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.exportCancelButton.Name = "ExportCancelButton";
            this.exportCancelButton.Size = new System.Drawing.Size(55, 40);
            this.exportCancelButton.Text = "Cancel";
            this.exportCancelButton.Visible = false;
            // 
            // exportPrintButton
            // 
            this.exportPrintButton.Image = ((System.Drawing.Image)(resources.GetObject("EPJJOBOAOPDHKGKOAMAOFGPDEPGJFFEEEJEF.Image")));
            this.exportPrintButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.exportPrintButton.Name = "ExportPrintButton";
            this.exportPrintButton.Size = new System.Drawing.Size(107, 40);
            this.exportPrintButton.Text = "Print Table";
            this.exportPrintButton.Click += new System.EventHandler(this.PrintButton_Click);
            // 
            // exportPrintPreviewButton
            // 
            this.exportPrintPreviewButton.Image = ((System.Drawing.Image)(resources.GetObject("ECMKNABJABAGCJNJEBLDOAPBFJAEEOMFADBJ.Image")));
            this.exportPrintPreviewButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.exportPrintPreviewButton.Name = "ExportPrintPreviewButton";
            this.exportPrintPreviewButton.Size = new System.Drawing.Size(105, 40);
            this.exportPrintPreviewButton.Text = "Print Preview";
            this.exportPrintPreviewButton.Click += new System.EventHandler(this.PrintPreviewButton_Click);
            // 
            // exportToolStripSeparator1
            // 
            this.exportToolStripSeparator1.Name = "ExportToolStripSeparator1";
            this.exportToolStripSeparator1.Size = new System.Drawing.Size(6, 43);
            // 
            // exportRefreshButton
            // 
            this.exportRefreshButton.Image = ((System.Drawing.Image)(resources.GetObject("GCNAAGGDMKADLOALBMFGGMKGFEOABEACIKPI.Image")));
            this.exportRefreshButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.exportRefreshButton.Name = "ExportRefreshButton";
            this.exportRefreshButton.Size = new System.Drawing.Size(69, 40);
            this.exportRefreshButton.Text = "Refresh";
            this.exportRefreshButton.ToolTipText = "Refresh";
            this.exportRefreshButton.Click += new System.EventHandler(this.ExportRefreshButton_Click);
            // 
            // exportToolStripSeparator2
            // 
            this.exportToolStripSeparator2.Name = "ExportToolStripSeparator2";
            this.exportToolStripSeparator2.Size = new System.Drawing.Size(6, 43);
            // 
            // exportMinimizeButton
            // 
            this.exportMinimizeButton.Image = ((System.Drawing.Image)(resources.GetObject("DHMPKPEEHNCLKGLPCJJAPNDKPKDGLNHKFANK.Image")));
            this.exportMinimizeButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.exportMinimizeButton.Name = "ExportMinimizeButton";
            this.exportMinimizeButton.Size = new System.Drawing.Size(52, 40);
            this.exportMinimizeButton.Text = "Minimize";
            this.exportMinimizeButton.ToolTipText = "Minimize";
            this.exportMinimizeButton.Click += new System.EventHandler(this.ExportMinimizeButton_Click);
            // 
            // exportMaximizeButton
            // 
            this.exportMaximizeButton.Image = ((System.Drawing.Image)(resources.GetObject("GLKDCCIKDJKOOIJPBALFCMPFCLEMNDHELHMJ.Image")));
            this.exportMaximizeButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.exportMaximizeButton.Name = "ExportMaximizeButton";
            this.exportMaximizeButton.Size = new System.Drawing.Size(62, 40);
            this.exportMaximizeButton.Text = "Maximize";
            this.exportMaximizeButton.Click += new System.EventHandler(this.ExportMaximizeButton_Click);
            // 
            // exportMaximizeOutputButton
            // 
            this.exportMaximizeOutputButton.Image = ((System.Drawing.Image)(resources.GetObject("MFPOJDOODILPHEIALPPNOFPDGEKFEKMDEFDN.Image")));
            this.exportMaximizeOutputButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.exportMaximizeOutputButton.Name = "ExportMaximizeOutputButton";
            this.exportMaximizeOutputButton.Size = new System.Drawing.Size(69, 40);
            this.exportMaximizeOutputButton.Text = "MaximizeOutput";
            this.exportMaximizeOutputButton.ToolTipText = "Maximize Output";
            this.exportMaximizeOutputButton.Click += new System.EventHandler(this.ExportMaximizeOutputButton_Click);
            // 
            // exportHelpButton
            // 
            this.exportHelpButton.Image = ((System.Drawing.Image)(resources.GetObject("LGEJGBNBFFFGOECCCHPFDBAODLDEFMINDHPE.Image")));
            this.exportHelpButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.exportHelpButton.Name = "ExportHelpButton";
            this.exportHelpButton.Size = new System.Drawing.Size(60, 40);
            this.exportHelpButton.Text = "Stop";
            this.exportHelpButton.ToolTipText = "Stop";
            this.exportHelpButton.Click += new System.EventHandler(this.ExportHelpButton_Click);
            // 
            // appStatusStrip
            // 
            this.appStatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mainFormProgressBar,
            this.mainFormStatusLabel});
            this.appStatusStrip.Location = new System.Drawing.Point(0, 689);
            this.appStatusStrip.Name = "AppStatusStrip";
            this.appStatusStrip.Size = new System.Drawing.Size(684, 22);
            this.appStatusStrip.TabIndex = 10;
            this.appStatusStrip.Text = "AppStatusStrip";
            // 
            // mainFormProgressBar
            // 
            this.mainFormProgressBar.Name = "MainFromMainProgressBar";
            this.mainFormProgressBar.Size = new System.Drawing.Size(300, 16);
            this.mainFormProgressBar.Visible = false;
            // 
            // mainFormStatusLabel
            // 
            this.mainFormStatusLabel.Name = "MainFormStatusLabel";
            this.mainFormStatusLabel.Size = new System.Drawing.Size(39, 17);
            this.mainFormStatusLabel.Text = "Ready";
            // 
            // doOf3DCheckBox
            // 
            this.doOf3DCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.doOf3DCheckBox.AutoSize = true;
            this.doOf3DCheckBox.Location = new System.Drawing.Point(14, 539);
            this.doOf3DCheckBox.Name = "MainFormDoOf3DCheckbox";
            this.doOf3DCheckBox.Size = new System.Drawing.Size(123, 17);
            this.doOf3DCheckBox.TabIndex = 18;
            this.doOf3DCheckBox.Text = "Run Trajectory Lines";
            this.doOf3DCheckBox.UseVisualStyleBackColor = true;
            // 
            // runButton
            // 
            this.runButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.runButton.Location = new System.Drawing.Point(432, 528);
            this.runButton.Name = "MainFormRunButton";
            this.runButton.Size = new System.Drawing.Size(112, 36);
            this.runButton.TabIndex = 15;
            this.runButton.Text = "Run";
            this.runButton.UseVisualStyleBackColor = true;
            this.runButton.Click += new System.EventHandler(this.RunButton_Click);
            // 
            // exitButton
            // 
            this.exitButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.exitButton.Location = new System.Drawing.Point(550, 528);
            this.exitButton.Name = "MainFormExitButton";
            this.exitButton.Size = new System.Drawing.Size(112, 36);
            this.exitButton.TabIndex = 15;
            this.exitButton.Text = "Exit";
            this.exitButton.UseVisualStyleBackColor = true;
            this.exitButton.Click += new System.EventHandler(this.ExitButton_Click);
            // 
            // vectorSetGroup
            // 
            this.vectorSetGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vectorSetGroup.Controls.Add(this.levelListComboBox);
            this.vectorSetGroup.Controls.Add(this.roomRadioButton);
            this.vectorSetGroup.Controls.Add(this.selectOcHaLeRadioButton);
            this.vectorSetGroup.Controls.Add(this.selectLevelElevationsRadioButton);
            this.vectorSetGroup.Controls.Add(this.roomListBox);
            this.vectorSetGroup.Controls.Add(this.roomListRadioButton);
            this.vectorSetGroup.Controls.Add(this.pickRoomsButton);
            this.vectorSetGroup.Location = new System.Drawing.Point(8, 9);
            this.vectorSetGroup.Name = "VectorSetGroup";
            this.vectorSetGroup.Size = new System.Drawing.Size(660, 240);
            this.vectorSetGroup.TabIndex = 0;
            this.vectorSetGroup.TabStop = false;
            this.vectorSetGroup.Text = "Direction Vectors Publish Point";
            // 
            // levelListComboBox
            // 
            this.levelListComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.levelListComboBox.DisplayMember = "Name";
            this.levelListComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.levelListComboBox.Enabled = false;
            this.levelListComboBox.FormattingEnabled = true;
            this.levelListComboBox.Location = new System.Drawing.Point(241, 81);
            this.levelListComboBox.Name = "LevelListComboBox";
            this.levelListComboBox.Size = new System.Drawing.Size(413, 21);
            this.levelListComboBox.TabIndex = 1;
            // 
            // roomRadioButton
            // 
            this.roomRadioButton.AutoSize = true;
            this.roomRadioButton.Location = new System.Drawing.Point(6, 111);
            this.roomRadioButton.Name = "RoomRadioButton";
            this.roomRadioButton.Size = new System.Drawing.Size(101, 17);
            this.roomRadioButton.TabIndex = 0;
            this.roomRadioButton.Text = "Select a Level";
            this.roomRadioButton.UseVisualStyleBackColor = true;
            this.roomRadioButton.CheckedChanged += new System.EventHandler(this.Option_CheckedChanged);
            // 
            // selectOcHaLeRadioButton
            // 
            this.selectOcHaLeRadioButton.AutoSize = true;
            this.selectOcHaLeRadioButton.Location = new System.Drawing.Point(6, 54);
            this.selectOcHaLeRadioButton.Name = "SelectOcHaLeRadioButton";
            this.selectOcHaLeRadioButton.Size = new System.Drawing.Size(191, 17);
            this.selectOcHaLeRadioButton.TabIndex = 0;
            this.selectOcHaLeRadioButton.Text = "Select Occupied or Haul or Leave";
            this.selectOcHaLeRadioButton.UseVisualStyleBackColor = true;
            // 
            // selectLevelElevationsRadioButton
            // 
            this.selectLevelElevationsRadioButton.AutoSize = true;
            this.selectLevelElevationsRadioButton.Location = new System.Drawing.Point(6, 82);
            this.selectLevelElevationsRadioButton.Name = "SelectLevelElevationsRadioButton";
            this.selectLevelElevationsRadioButton.Size = new System.Drawing.Size(161, 17);
            this.selectLevelElevationsRadioButton.TabIndex = 0;
            this.selectLevelElevationsRadioButton.Text = "Select Level Elevations";
            this.selectLevelElevationsRadioButton.UseVisualStyleBackColor = true;
            this.selectLevelElevationsRadioButton.CheckedChanged += new System.EventHandler(this.Option_CheckedChanged);
            // 
            // roomListBox
            // 
            this.roomListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.roomListBox.ContextMenuStrip = this.roomListContextMenuStrip;
            this.roomListBox.DisplayMember = "Name";
            this.roomListBox.Enabled = false;
            this.roomListBox.FormattingEnabled = true;
            this.roomListBox.Location = new System.Drawing.Point(6, 145);
            this.roomListBox.Name = "RoomListBox";
            this.roomListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.roomListBox.Size = new System.Drawing.Size(648, 82);
            this.roomListBox.TabIndex = 0;
            this.roomListBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.RoomListBox_KeyUp);
            // 
            // roomListContextMenuStrip
            // 
            this.roomListContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.unselectAllToolStripMenuItem,
            this.selectAllToolStripMenuItem});
            this.roomListContextMenuStrip.Name = "RoomListContextMenuStrip";
            this.roomListContextMenuStrip.Size = new System.Drawing.Size(108, 48);
            this.roomListContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.RoomListContextMenuStrip_Opening);
            // 
            // unselectAllToolStripMenuItem
            // 
            this.unselectAllToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("DEKFJOJOALANNHGFDMKEIECEKHPKGBMLPLNK.Image")));
            this.unselectAllToolStripMenuItem.Name = "UnselectAllToolStripMenuItem";
            this.unselectAllToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
            this.unselectAllToolStripMenuItem.Text = "Unselect";
            this.unselectAllToolStripMenuItem.Click += new System.EventHandler(this.UnselectAllToolStripMenuItem_Click);
            // 
            // selectAllToolStripMenuItem
            // 
            this.selectAllToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("JMECMJJLDGMGKOJNADIHCCMJNDNGDBIJMHBK.Image")));
            this.selectAllToolStripMenuItem.Name = "SelectAllToolStripMenuItem";
            this.selectAllToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
            this.selectAllToolStripMenuItem.Text = "Select";
            this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.SelectAllToolStripMenuItem_Click);
            // 
            // roomListRadioButton
            // 
            this.roomListRadioButton.AutoSize = true;
            this.roomListRadioButton.Checked = true;
            this.roomListRadioButton.Location = new System.Drawing.Point(6, 25);
            this.roomListRadioButton.Name = "RoomListRadioButton";
            this.roomListRadioButton.Size = new System.Drawing.Size(117, 17);
            this.roomListRadioButton.TabIndex = 0;
            this.roomListRadioButton.TabStop = true;
            this.roomListRadioButton.Text = "Select Room(s)";
            this.roomListRadioButton.UseVisualStyleBackColor = true;
            // 
            // pickRoomsButton
            // 
            this.pickRoomsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pickRoomsButton.Enabled = false;
            this.pickRoomsButton.Location = new System.Drawing.Point(626, 111);
            this.pickRoomsButton.Name = "PickRoomsButton";
            this.pickRoomsButton.Size = new System.Drawing.Size(28, 28);
            this.pickRoomsButton.TabIndex = 12;
            this.pickRoomsButton.Text = "...";
            this.pickRoomsButton.UseVisualStyleBackColor = true;
            this.pickRoomsButton.Click += new System.EventHandler(this.PickRoomsButton_Click);
            // 
            // parameterAttributesGroup
            // 
            this.parameterAttributesGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.parameterAttributesGroup.Controls.Add(this.deleteAttribButton);
            this.parameterAttributesGroup.Controls.Add(this.attribsGrid);
            this.parameterAttributesGroup.Controls.Add(this.loadAttribsButton);
            this.parameterAttributesGroup.Controls.Add(this.storeAttribButton);
            this.parameterAttributesGroup.Location = new System.Drawing.Point(8, 255);
            this.parameterAttributesGroup.Name = "ParameterAttributesGroup";
            this.parameterAttributesGroup.Size = new System.Drawing.Size(660, 267);
            this.parameterAttributesGroup.TabIndex = 1;
            this.parameterAttributesGroup.TabStop = false;
            this.parameterAttributesGroup.Text = "Occupants Parameters";
            // 
            // deleteAttribButton
            // 
            this.deleteAttribButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.deleteAttribButton.Image = ((System.Drawing.Image)(resources.GetObject("OPGCHCCDCINLPGAJDGCAJFCJJCCLGCGOJDDK.Image")));
            this.deleteAttribButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.deleteAttribButton.Location = new System.Drawing.Point(542, 225);
            this.deleteAttribButton.Name = "DeleteAttribButton";
            this.deleteAttribButton.Size = new System.Drawing.Size(112, 36);
            this.deleteAttribButton.TabIndex = 16;
            this.deleteAttribButton.Text = "Delete";
            this.deleteAttribButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.deleteAttribButton.UseVisualStyleBackColor = true;
            this.deleteAttribButton.Click += new System.EventHandler(this.DeleteAttribButton_Click);
            // 
            // attribsGrid
            // 
            this.attribsGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.attribsGrid.Location = new System.Drawing.Point(6, 19);
            this.attribsGrid.MinimumSize = new System.Drawing.Size(400, 150);
            this.attribsGrid.Name = "ArrtibsGrid";
            this.attribsGrid.Size = new System.Drawing.Size(648, 205);
            this.attribsGrid.TabIndex = 0;
            this.attribsGrid.SelectionChanged += new System.EventHandler(this.AttribsGrid_SelectionChanged);
            // 
            // loadAttribsButton
            // 
            this.loadAttribsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.loadAttribsButton.Location = new System.Drawing.Point(6, 227);
            this.loadAttribsButton.Name = "LoadAttribsButton";
            this.loadAttribsButton.Size = new System.Drawing.Size(112, 36);
            this.loadAttribsButton.TabIndex = 15;
            this.loadAttribsButton.Text = "Load Attribs";
            this.loadAttribsButton.UseVisualStyleBackColor = true;
            this.loadAttribsButton.Click += new System.EventHandler(this.LoadAttribsButton_Click);
            // 
            // storeAttribButton
            // 
            this.storeAttribButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.storeAttribButton.Location = new System.Drawing.Point(424, 225);
            this.storeAttribButton.Name = "StoreAttribButton";
            this.storeAttribButton.Size = new System.Drawing.Size(112, 36);
            this.storeAttribButton.TabIndex = 15;
            this.storeAttribButton.Text = "Store Attribs";
            this.storeAttribButton.UseVisualStyleBackColor = true;
            this.storeAttribButton.Click += new System.EventHandler(this.StoreAttribButton_Click);
            // 
            // mainMenuTabControl
            // 
            this.mainMenuTabControl.Controls.Add(this.linearDensityDetectTabPage);
            this.mainMenuTabControl.Controls.Add(this.reportTabPage);
            this.mainMenuTabControl.Controls.Add(this.vectorTabPage);
            this.mainMenuTabControl.Controls.Add(this.openTabPage);
            this.mainMenuTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainMenuTabControl.Location = new System.Drawing.Point(0, 43);
            this.mainMenuTabControl.Name = "MainMenuTabControl";
            this.mainMenuTabControl.SelectedIndex = 0;
            this.mainMenuTabControl.Size = new System.Drawing.Size(684, 646);
            this.mainMenuTabControl.TabIndex = 18;
            // 
            // linearDensityDetectTabPage
            // 
            this.linearDensityDetectTabPage.Controls.Add(this.lsaCenterPointsGroup);
            this.linearDensityDetectTabPage.Controls.Add(this.guidePointSpriteTypeComboBox);
            this.linearDensityDetectTabPage.Controls.Add(this.guidePointLabel);
            this.linearDensityDetectTabPage.Controls.Add(this.peopleElementsGroup);
            this.linearDensityDetectTabPage.Location = new System.Drawing.Point(4, 22);
            this.linearDensityDetectTabPage.Name = "LinearDensityDetectTabPage";
            this.linearDensityDetectTabPage.Size = new System.Drawing.Size(676, 620);
            this.linearDensityDetectTabPage.TabIndex = 2;
            this.linearDensityDetectTabPage.Text = "Linear Density Detect";
            this.linearDensityDetectTabPage.UseVisualStyleBackColor = true;
            // 
            // lsaCenterPointsGroup
            // 
            this.lsaCenterPointsGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lsaCenterPointsGroup.Controls.Add(this.lsaCenterPointGroup);
            this.lsaCenterPointsGroup.Controls.Add(this.linealStateRequirementGroup);
            this.lsaCenterPointsGroup.Controls.Add(this.lsaSpriteSelectingGroup);
            this.lsaCenterPointsGroup.Location = new System.Drawing.Point(8, 258);
            this.lsaCenterPointsGroup.Name = "LSACenterPointsGroup";
            this.lsaCenterPointsGroup.Size = new System.Drawing.Size(660, 354);
            this.lsaCenterPointsGroup.TabIndex = 21;
            this.lsaCenterPointsGroup.TabStop = false;
            this.lsaCenterPointsGroup.Text = "Lineal Density State Attributes";
            // 
            // lsaCenterPointGroup
            // 
            this.lsaCenterPointGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lsaCenterPointGroup.Controls.Add(this.spriteOrientationPanel);
            this.lsaCenterPointGroup.Controls.Add(this.spriteFamilyTypeComboBox);
            this.lsaCenterPointGroup.Controls.Add(this.notHasSpritesTextBox);
            this.lsaCenterPointGroup.Controls.Add(this.editRotationTransformLabel);
            this.lsaCenterPointGroup.Controls.Add(this.typeBaseRadioButton);
            this.lsaCenterPointGroup.Controls.Add(this.typeNoListRadioButton);
            this.lsaCenterPointGroup.Controls.Add(this.typeFamilyTypeRadioButton);
            this.lsaCenterPointGroup.Controls.Add(this.notHasSpritesLabel);
            this.lsaCenterPointGroup.Controls.Add(this.mainSpriteFamilyTypeLabel);
            this.lsaCenterPointGroup.Location = new System.Drawing.Point(5, 19);
            this.lsaCenterPointGroup.Name = "LSACenterPointGroup";
            this.lsaCenterPointGroup.Size = new System.Drawing.Size(649, 145);
            this.lsaCenterPointGroup.TabIndex = 19;
            this.lsaCenterPointGroup.TabStop = false;
            this.lsaCenterPointGroup.Text = "Lineal State Sprite Center Points";
            // 
            // spriteOrientationPanel
            // 
            this.spriteOrientationPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.spriteOrientationPanel.Controls.Add(this.forwardOrientationRadioButton);
            this.spriteOrientationPanel.Controls.Add(this.transformOrientationRadioButton);
            this.spriteOrientationPanel.Location = new System.Drawing.Point(436, 47);
            this.spriteOrientationPanel.Name = "SpriteOrientationPanel";
            this.spriteOrientationPanel.Size = new System.Drawing.Size(207, 50);
            this.spriteOrientationPanel.TabIndex = 19;
            // 
            // forwardOrientationRadioButton
            // 
            this.forwardOrientationRadioButton.AutoSize = true;
            this.forwardOrientationRadioButton.Checked = true;
            this.forwardOrientationRadioButton.Location = new System.Drawing.Point(8, 26);
            this.forwardOrientationRadioButton.Name = "ForwardOrientationRadioButton";
            this.forwardOrientationRadioButton.Size = new System.Drawing.Size(154, 17);
            this.forwardOrientationRadioButton.TabIndex = 0;
            this.forwardOrientationRadioButton.TabStop = true;
            this.forwardOrientationRadioButton.Text = "Forward for all states";
            this.forwardOrientationRadioButton.UseVisualStyleBackColor = true;
            this.forwardOrientationRadioButton.CheckedChanged += new System.EventHandler(this.Option_CheckedChanged);
            // 
            // transformOrientationRadioButton
            // 
            this.transformOrientationRadioButton.AutoSize = true;
            this.transformOrientationRadioButton.Checked = true;
            this.transformOrientationRadioButton.Location = new System.Drawing.Point(8, 3);
            this.transformOrientationRadioButton.Name = "TransformOrientationRadioButton";
            this.transformOrientationRadioButton.Size = new System.Drawing.Size(95, 17);
            this.transformOrientationRadioButton.TabIndex = 0;
            this.transformOrientationRadioButton.TabStop = true;
            this.transformOrientationRadioButton.Text = "Room Rotation";
            this.transformOrientationRadioButton.UseVisualStyleBackColor = true;
            this.transformOrientationRadioButton.CheckedChanged += new System.EventHandler(this.Option_CheckedChanged);
            // 
            // spriteFamilyTypeComboBox
            // 
            this.spriteFamilyTypeComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.spriteFamilyTypeComboBox.DisplayMember = "Name";
            this.spriteFamilyTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.spriteFamilyTypeComboBox.FormattingEnabled = true;
            this.spriteFamilyTypeComboBox.Location = new System.Drawing.Point(286, 20);
            this.spriteFamilyTypeComboBox.Name = "PISpriteFamilyTypeComboBox";
            this.spriteFamilyTypeComboBox.Size = new System.Drawing.Size(357, 21);
            this.spriteFamilyTypeComboBox.Sorted = true;
            this.spriteFamilyTypeComboBox.TabIndex = 17;
            // 
            // notHasSpritesTextBox
            // 
            this.notHasSpritesTextBox.Location = new System.Drawing.Point(286, 113);
            this.notHasSpritesTextBox.Name = "PINotHasSpritesTextBox";
            this.notHasSpritesTextBox.Size = new System.Drawing.Size(357, 20);
            this.notHasSpritesTextBox.TabIndex = 18;
            // 
            // editRotationTransformLabel
            // 
            this.editRotationTransformLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.editRotationTransformLabel.Location = new System.Drawing.Point(286, 47);
            this.editRotationTransformLabel.Name = "PIEditRotationTransformLabel";
            this.editRotationTransformLabel.Size = new System.Drawing.Size(149, 50);
            this.editRotationTransformLabel.TabIndex = 18;
            this.editRotationTransformLabel.Text = "To apply rotation transform to Persons you must specify Z as axis.";
            // 
            // typeBaseRadioButton
            // 
            this.typeBaseRadioButton.AutoSize = true;
            this.typeBaseRadioButton.Location = new System.Drawing.Point(14, 68);
            this.typeBaseRadioButton.Name = "TypeBaseRadioButton";
            this.typeBaseRadioButton.Size = new System.Drawing.Size(52, 17);
            this.typeBaseRadioButton.TabIndex = 0;
            this.typeBaseRadioButton.Text = "Parts";
            this.typeBaseRadioButton.UseVisualStyleBackColor = true;
            this.typeBaseRadioButton.CheckedChanged += new System.EventHandler(this.Option_CheckedChanged);
            // 
            // typeNoListRadioButton
            // 
            this.typeNoListRadioButton.AutoSize = true;
            this.typeNoListRadioButton.Location = new System.Drawing.Point(14, 91);
            this.typeNoListRadioButton.Name = "TypeNoListRadioButton";
            this.typeNoListRadioButton.Size = new System.Drawing.Size(61, 17);
            this.typeNoListRadioButton.TabIndex = 0;
            this.typeNoListRadioButton.Text = "Points";
            this.typeNoListRadioButton.UseVisualStyleBackColor = true;
            this.typeNoListRadioButton.CheckedChanged += new System.EventHandler(this.Option_CheckedChanged);
            // 
            // typeFamilyTypeRadioButton
            // 
            this.typeFamilyTypeRadioButton.AutoSize = true;
            this.typeFamilyTypeRadioButton.Checked = true;
            this.typeFamilyTypeRadioButton.Location = new System.Drawing.Point(14, 45);
            this.typeFamilyTypeRadioButton.Name = "TypeFamilyTypeRadioButton";
            this.typeFamilyTypeRadioButton.Size = new System.Drawing.Size(58, 17);
            this.typeFamilyTypeRadioButton.TabIndex = 0;
            this.typeFamilyTypeRadioButton.TabStop = true;
            this.typeFamilyTypeRadioButton.Text = "Sprite";
            this.typeFamilyTypeRadioButton.UseVisualStyleBackColor = true;
            this.typeFamilyTypeRadioButton.CheckedChanged += new System.EventHandler(this.Option_CheckedChanged);
            // 
            // notHasSpritesLabel
            // 
            this.notHasSpritesLabel.AutoSize = true;
            this.notHasSpritesLabel.Location = new System.Drawing.Point(11, 116);
            this.notHasSpritesLabel.Name = "PINotHasSpritesLabel";
            this.notHasSpritesLabel.Size = new System.Drawing.Size(199, 13);
            this.notHasSpritesLabel.TabIndex = 18;
            this.notHasSpritesLabel.Text = "Selected sprite does not provide any states";
            // 
            // mainSpriteFamilyTypeLabel
            // 
            this.mainSpriteFamilyTypeLabel.AutoSize = true;
            this.mainSpriteFamilyTypeLabel.Location = new System.Drawing.Point(11, 23);
            this.mainSpriteFamilyTypeLabel.Name = "PIMainSpriteFamilyTypeLabel";
            this.mainSpriteFamilyTypeLabel.Size = new System.Drawing.Size(252, 13);
            this.mainSpriteFamilyTypeLabel.TabIndex = 18;
            this.mainSpriteFamilyTypeLabel.Text = "Select Sprite Family to assign default rotation transform";
            // 
            // linealStateRequirementGroup
            // 
            this.linealStateRequirementGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.linealStateRequirementGroup.Controls.Add(this.exactLinealStateRadioButton);
            this.linealStateRequirementGroup.Controls.Add(this.noLinealStateRadioButton);
            this.linealStateRequirementGroup.Controls.Add(this.similarLinealStateRadioButton);
            this.linealStateRequirementGroup.Controls.Add(this.noteLabel);
            this.linealStateRequirementGroup.Location = new System.Drawing.Point(425, 170);
            this.linealStateRequirementGroup.Name = "LinealStateRequirmentGroup";
            this.linealStateRequirementGroup.Size = new System.Drawing.Size(229, 178);
            this.linealStateRequirementGroup.TabIndex = 20;
            this.linealStateRequirementGroup.TabStop = false;
            this.linealStateRequirementGroup.Text = "Room(s) Linneal State Requirment (Styles)";
            // 
            // exactLinealStateRadioButton
            // 
            this.exactLinealStateRadioButton.AutoSize = true;
            this.exactLinealStateRadioButton.Checked = true;
            this.exactLinealStateRadioButton.Location = new System.Drawing.Point(16, 31);
            this.exactLinealStateRadioButton.Name = "ExactLinealStateRadioButton";
            this.exactLinealStateRadioButton.Size = new System.Drawing.Size(172, 17);
            this.exactLinealStateRadioButton.TabIndex = 19;
            this.exactLinealStateRadioButton.TabStop = true;
            this.exactLinealStateRadioButton.Text = "Exactly with Lineal State Name";
            this.exactLinealStateRadioButton.UseVisualStyleBackColor = true;
            // 
            // noLinealStateRadioButton
            // 
            this.noLinealStateRadioButton.AutoSize = true;
            this.noLinealStateRadioButton.Location = new System.Drawing.Point(16, 86);
            this.noLinealStateRadioButton.Name = "NoLinealStateRadioButton";
            this.noLinealStateRadioButton.Size = new System.Drawing.Size(65, 17);
            this.noLinealStateRadioButton.TabIndex = 20;
            this.noLinealStateRadioButton.Text = "No State";
            this.noLinealStateRadioButton.UseVisualStyleBackColor = true;
            // 
            // similarLinealStateRadioButton
            // 
            this.similarLinealStateRadioButton.AutoSize = true;
            this.similarLinealStateRadioButton.Location = new System.Drawing.Point(16, 58);
            this.similarLinealStateRadioButton.Name = "SimilarLinealStateRadioButton";
            this.similarLinealStateRadioButton.Size = new System.Drawing.Size(198, 17);
            this.similarLinealStateRadioButton.TabIndex = 21;
            this.similarLinealStateRadioButton.Text = "Partial with Room(s) Level in Its Name";
            this.similarLinealStateRadioButton.UseVisualStyleBackColor = true;
            // 
            // noteLabel
            // 
            this.noteLabel.Location = new System.Drawing.Point(36, 106);
            this.noteLabel.Name = "NoteLabel";
            this.noteLabel.Size = new System.Drawing.Size(183, 58);
            this.noteLabel.TabIndex = 18;
            this.noteLabel.Text = "Note:\r\nYou can specify State for some(one) room(s) only.";
            // 
            // lsaSpriteSelectingGroup
            // 
            this.lsaSpriteSelectingGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lsaSpriteSelectingGroup.Controls.Add(this.keyPanel);
            this.lsaSpriteSelectingGroup.Controls.Add(this.skipSpriteMatchCheckBox);
            this.lsaSpriteSelectingGroup.Location = new System.Drawing.Point(5, 170);
            this.lsaSpriteSelectingGroup.Name = "LSASpriteSelectingGroup";
            this.lsaSpriteSelectingGroup.Size = new System.Drawing.Size(414, 178);
            this.lsaSpriteSelectingGroup.TabIndex = 18;
            this.lsaSpriteSelectingGroup.TabStop = false;
            this.lsaSpriteSelectingGroup.Text = "Lineal State Sprite Selecting/Matching";
            // 
            // keyPanel
            // 
            this.keyPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.keyPanel.Controls.Add(this.lsaStringKeyGroup);
            this.keyPanel.Controls.Add(this.lsaNameGroup);
            this.keyPanel.Enabled = false;
            this.keyPanel.Location = new System.Drawing.Point(4, 37);
            this.keyPanel.Name = "KeyPanel";
            this.keyPanel.Size = new System.Drawing.Size(406, 135);
            this.keyPanel.TabIndex = 19;
            // 
            // lsaStringKeyGroup
            // 
            this.lsaStringKeyGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lsaStringKeyGroup.Controls.Add(this.keyKeywordComboBox);
            this.lsaStringKeyGroup.Controls.Add(this.keyKeywordTextBox);
            this.lsaStringKeyGroup.Controls.Add(this.keyKeywordRadioButton);
            this.lsaStringKeyGroup.Controls.Add(this.keyValueParameterRadioButton);
            this.lsaStringKeyGroup.Location = new System.Drawing.Point(5, 69);
            this.lsaStringKeyGroup.Name = "LSAStringKeyGroup";
            this.lsaStringKeyGroup.Size = new System.Drawing.Size(395, 58);
            this.lsaStringKeyGroup.TabIndex = 19;
            this.lsaStringKeyGroup.TabStop = false;
            this.lsaStringKeyGroup.Text = "Lineal State Name Matching";
            // 
            // keyKeywordComboBox
            // 
            this.keyKeywordComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.keyKeywordComboBox.DisplayMember = "Name";
            this.keyKeywordComboBox.Enabled = false;
            this.keyKeywordComboBox.FormattingEnabled = true;
            this.keyKeywordComboBox.Location = new System.Drawing.Point(252, 27);
            this.keyKeywordComboBox.Name = "PIKeyKeywordComboBox";
            this.keyKeywordComboBox.Size = new System.Drawing.Size(137, 21);
            this.keyKeywordComboBox.Sorted = true;
            this.keyKeywordComboBox.TabIndex = 1;
            // 
            // keyKeywordTextBox
            // 
            this.keyKeywordTextBox.Location = new System.Drawing.Point(83, 28);
            this.keyKeywordTextBox.Name = "PIKeyKeywordTextBox";
            this.keyKeywordTextBox.Size = new System.Drawing.Size(56, 20);
            this.keyKeywordTextBox.TabIndex = 18;
            // 
            // keyKeywordRadioButton
            // 
            this.keyKeywordRadioButton.AutoSize = true;
            this.keyKeywordRadioButton.Location = new System.Drawing.Point(154, 28);
            this.keyKeywordRadioButton.Name = "PIKeyKeywordRadioButton";
            this.keyKeywordRadioButton.Size = new System.Drawing.Size(76, 17);
            this.keyKeywordRadioButton.TabIndex = 0;
            this.keyKeywordRadioButton.Text = "Keywords:";
            this.keyKeywordRadioButton.UseVisualStyleBackColor = true;
            this.keyKeywordRadioButton.CheckedChanged += new System.EventHandler(this.Option_CheckedChanged);
            // 
            // keyValueParameterRadioButton
            // 
            this.keyValueParameterRadioButton.AutoSize = true;
            this.keyValueParameterRadioButton.Checked = true;
            this.keyValueParameterRadioButton.Location = new System.Drawing.Point(5, 29);
            this.keyValueParameterRadioButton.Name = "PIKeyValueParameterRadioButton";
            this.keyValueParameterRadioButton.Size = new System.Drawing.Size(63, 17);
            this.keyValueParameterRadioButton.TabIndex = 0;
            this.keyValueParameterRadioButton.TabStop = true;
            this.keyValueParameterRadioButton.Text = "Value of:";
            this.keyValueParameterRadioButton.UseVisualStyleBackColor = true;
            // 
            // lsaNameGroup
            // 
            this.lsaNameGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lsaNameGroup.Controls.Add(this.nameKeywordComboBox);
            this.lsaNameGroup.Controls.Add(this.nameKeywordTextBox);
            this.lsaNameGroup.Controls.Add(this.nameKeywordRadioButton);
            this.lsaNameGroup.Controls.Add(this.nameValueParameterRadioButton);
            this.lsaNameGroup.Location = new System.Drawing.Point(5, 5);
            this.lsaNameGroup.Name = "LSANameGroup";
            this.lsaNameGroup.Size = new System.Drawing.Size(395, 58);
            this.lsaNameGroup.TabIndex = 19;
            this.lsaNameGroup.TabStop = false;
            this.lsaNameGroup.Text = "Lineal State Name(s) Value";
            // 
            // nameKeywordComboBox
            // 
            this.nameKeywordComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nameKeywordComboBox.DisplayMember = "Name";
            this.nameKeywordComboBox.Enabled = false;
            this.nameKeywordComboBox.FormattingEnabled = true;
            this.nameKeywordComboBox.Location = new System.Drawing.Point(252, 27);
            this.nameKeywordComboBox.Name = "PINameKeywordComboBox";
            this.nameKeywordComboBox.Size = new System.Drawing.Size(137, 21);
            this.nameKeywordComboBox.Sorted = true;
            this.nameKeywordComboBox.TabIndex = 1;
            // 
            // nameKeywordTextBox
            // 
            this.nameKeywordTextBox.Location = new System.Drawing.Point(83, 28);
            this.nameKeywordTextBox.Name = "PINameKeywordTextBox";
            this.nameKeywordTextBox.Size = new System.Drawing.Size(56, 20);
            this.nameKeywordTextBox.TabIndex = 18;
            // 
            // nameKeywordRadioButton
            // 
            this.nameKeywordRadioButton.AutoSize = true;
            this.nameKeywordRadioButton.Location = new System.Drawing.Point(154, 29);
            this.nameKeywordRadioButton.Name = "PINameKeywordRadioButton";
            this.nameKeywordRadioButton.Size = new System.Drawing.Size(76, 17);
            this.nameKeywordRadioButton.TabIndex = 0;
            this.nameKeywordRadioButton.Text = "Keywords:";
            this.nameKeywordRadioButton.UseVisualStyleBackColor = true;
            this.nameKeywordRadioButton.CheckedChanged += new System.EventHandler(this.Option_CheckedChanged);
            // 
            // nameValueParameterRadioButton
            // 
            this.nameValueParameterRadioButton.AutoSize = true;
            this.nameValueParameterRadioButton.Checked = true;
            this.nameValueParameterRadioButton.Location = new System.Drawing.Point(5, 29);
            this.nameValueParameterRadioButton.Name = "PINameValueParameterRadioButton";
            this.nameValueParameterRadioButton.Size = new System.Drawing.Size(63, 17);
            this.nameValueParameterRadioButton.TabIndex = 0;
            this.nameValueParameterRadioButton.TabStop = true;
            this.nameValueParameterRadioButton.Text = "Value of:";
            this.nameValueParameterRadioButton.UseVisualStyleBackColor = true;
            // 
            // skipSpriteMatchCheckBox
            // 
            this.skipSpriteMatchCheckBox.AutoSize = true;
            this.skipSpriteMatchCheckBox.Location = new System.Drawing.Point(10, 17);
            this.skipSpriteMatchCheckBox.Name = "PISkipSpriteMatchCheckBox";
            this.skipSpriteMatchCheckBox.Size = new System.Drawing.Size(284, 17);
            this.skipSpriteMatchCheckBox.TabIndex = 17;
            this.skipSpriteMatchCheckBox.Text = "Skip Lineal State Sprite Matching and Use Specified One";
            this.skipSpriteMatchCheckBox.UseVisualStyleBackColor = true;
            this.skipSpriteMatchCheckBox.CheckedChanged += new System.EventHandler(this.Option_CheckedChanged);
            // 
            // guidePointSpriteTypeComboBox
            // 
            this.guidePointSpriteTypeComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.guidePointSpriteTypeComboBox.DisplayMember = "Name";
            this.guidePointSpriteTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.guidePointSpriteTypeComboBox.FormattingEnabled = true;
            this.guidePointSpriteTypeComboBox.Location = new System.Drawing.Point(299, 19);
            this.guidePointSpriteTypeComboBox.Name = "PIGuidePointSpriteTypeComboBox";
            this.guidePointSpriteTypeComboBox.Size = new System.Drawing.Size(357, 21);
            this.guidePointSpriteTypeComboBox.Sorted = true;
            this.guidePointSpriteTypeComboBox.TabIndex = 17;
            // 
            // guidePointLabel
            // 
            this.guidePointLabel.Location = new System.Drawing.Point(8, 13);
            this.guidePointLabel.Name = "PIGuidePointLabel";
            this.guidePointLabel.Size = new System.Drawing.Size(268, 30);
            this.guidePointLabel.TabIndex = 18;
            this.guidePointLabel.Text = "The sprite of which type used to guide the point for each occupant";
            this.guidePointLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // peopleElementsGroup
            // 
            this.peopleElementsGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.peopleElementsGroup.Controls.Add(this.peopleElementsAttribsGrid);
            this.peopleElementsGroup.Controls.Add(this.deletePeopleElementsAttribButton);
            this.peopleElementsGroup.Controls.Add(this.loadPeopleElementsAttribsButton);
            this.peopleElementsGroup.Location = new System.Drawing.Point(8, 50);
            this.peopleElementsGroup.Name = "PeopleElementsGroup";
            this.peopleElementsGroup.Size = new System.Drawing.Size(660, 202);
            this.peopleElementsGroup.TabIndex = 1;
            this.peopleElementsGroup.TabStop = false;
            this.peopleElementsGroup.Text = "Occupant Elements Parameter";
            // 
            // peopleElementsAttribsGrid
            // 
            this.peopleElementsAttribsGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.peopleElementsAttribsGrid.Location = new System.Drawing.Point(6, 19);
            this.peopleElementsAttribsGrid.MinimumSize = new System.Drawing.Size(400, 120);
            this.peopleElementsAttribsGrid.Name = "PeopleElementsArrtibsGrid";
            this.peopleElementsAttribsGrid.Size = new System.Drawing.Size(648, 135);
            this.peopleElementsAttribsGrid.TabIndex = 0;
            // 
            // deletePeopleElementsAttribButton
            // 
            this.deletePeopleElementsAttribButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.deletePeopleElementsAttribButton.Image = ((System.Drawing.Image)(resources.GetObject("LLPFLNCLINAAKFJEMNHCMFMIFIHKLDEICLKC.Image")));
            this.deletePeopleElementsAttribButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.deletePeopleElementsAttribButton.Location = new System.Drawing.Point(542, 160);
            this.deletePeopleElementsAttribButton.Name = "DeletePeopleElementsAttribButton";
            this.deletePeopleElementsAttribButton.Size = new System.Drawing.Size(112, 36);
            this.deletePeopleElementsAttribButton.TabIndex = 15;
            this.deletePeopleElementsAttribButton.Text = "Delete";
            this.deletePeopleElementsAttribButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.deletePeopleElementsAttribButton.UseVisualStyleBackColor = true;
            this.deletePeopleElementsAttribButton.Click += new System.EventHandler(this.DeletePeopleElementsAttribButton_Click);
            // 
            // loadPeopleElementsAttribsButton
            // 
            this.loadPeopleElementsAttribsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.loadPeopleElementsAttribsButton.Location = new System.Drawing.Point(6, 160);
            this.loadPeopleElementsAttribsButton.Name = "LoadPeopleElementsAttribsButton";
            this.loadPeopleElementsAttribsButton.Size = new System.Drawing.Size(112, 36);
            this.loadPeopleElementsAttribsButton.TabIndex = 15;
            this.loadPeopleElementsAttribsButton.Text = "Load Attribs";
            this.loadPeopleElementsAttribsButton.UseVisualStyleBackColor = true;
            this.loadPeopleElementsAttribsButton.Click += new System.EventHandler(this.LoadPeopleElementsAttribsButton_Click);
            // 
            // reportTabPage
            // 
            this.reportTabPage.Controls.Add(this.reportPageExitButton);
            this.reportTabPage.Controls.Add(this.reportTimeLabel);
            this.reportTabPage.Controls.Add(this.reportPageRefreshButton);
            this.reportTabPage.Controls.Add(this.reportPrintButton);
            this.reportTabPage.Controls.Add(this.reportPrintPreviewButton);
            this.reportTabPage.Controls.Add(this.reportLocationLabel);
            this.reportTabPage.Location = new System.Drawing.Point(4, 22);
            this.reportTabPage.Name = "ReportTabPage";
            this.reportTabPage.Size = new System.Drawing.Size(676, 620);
            this.reportTabPage.TabIndex = 3;
            this.reportTabPage.Text = "Dwelling Selection";
            this.reportTabPage.UseVisualStyleBackColor = true;
            // 
            // reportPageExitButton
            // 
            this.reportPageExitButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.reportPageExitButton.Location = new System.Drawing.Point(550, 528);
            this.reportPageExitButton.Name = "ReportPageExitButton";
            this.reportPageExitButton.Size = new System.Drawing.Size(112, 36);
            this.reportPageExitButton.TabIndex = 22;
            this.reportPageExitButton.Text = "Exit";
            this.reportPageExitButton.UseVisualStyleBackColor = true;
            this.reportPageExitButton.Click += new System.EventHandler(this.ExitButton_Click);
            // 
            // reportTimeLabel
            // 
            this.reportTimeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.reportTimeLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.reportTimeLabel.Location = new System.Drawing.Point(170, 36);
            this.reportTimeLabel.Name = "ReportTimeLabel";
            this.reportTimeLabel.Size = new System.Drawing.Size(492, 35);
            this.reportTimeLabel.TabIndex = 20;
            this.reportTimeLabel.Text = "(ln:0    tm:0ms/ln)";
            this.reportTimeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // reportPageRefreshButton
            // 
            this.reportPageRefreshButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.reportPageRefreshButton.Location = new System.Drawing.Point(432, 528);
            this.reportPageRefreshButton.Name = "ReportPageRefreshButton";
            this.reportPageRefreshButton.Size = new System.Drawing.Size(112, 36);
            this.reportPageRefreshButton.TabIndex = 17;
            this.reportPageRefreshButton.Text = "Refresh";
            this.reportPageRefreshButton.UseVisualStyleBackColor = true;
            this.reportPageRefreshButton.Click += new System.EventHandler(this.ReportPageRefreshButton_Click);
            // 
            // reportPrintButton
            // 
            this.reportPrintButton.Location = new System.Drawing.Point(27, 103);
            this.reportPrintButton.Name = "ReportPrintButton";
            this.reportPrintButton.Size = new System.Drawing.Size(112, 36);
            this.reportPrintButton.TabIndex = 18;
            this.reportPrintButton.Text = "Refresh";
            this.reportPrintButton.UseVisualStyleBackColor = true;
            this.reportPrintButton.Click += new System.EventHandler(this.ReportPrintButton_Click);
            // 
            // reportPrintPreviewButton
            // 
            this.reportPrintPreviewButton.Location = new System.Drawing.Point(27, 36);
            this.reportPrintPreviewButton.Name = "ReportPrintPreviewButton";
            this.reportPrintPreviewButton.Size = new System.Drawing.Size(112, 36);
            this.reportPrintPreviewButton.TabIndex = 19;
            this.reportPrintPreviewButton.Text = "Print";
            this.reportPrintPreviewButton.UseVisualStyleBackColor = true;
            this.reportPrintPreviewButton.Click += new System.EventHandler(this.ReportPrintPreviewButton_Click);
            // 
            // reportLocationLabel
            // 
            this.reportLocationLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.reportLocationLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.reportLocationLabel.Location = new System.Drawing.Point(170, 103);
            this.reportLocationLabel.Name = "ReportLocationLabel";
            this.reportLocationLabel.Size = new System.Drawing.Size(492, 35);
            this.reportLocationLabel.TabIndex = 21;
            this.reportLocationLabel.Text = "(ln:0    tm:0ms/ln)";
            this.reportLocationLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // vectorTabPage
            // 
            this.vectorTabPage.Controls.Add(this.doOf3DCheckBox);
            this.vectorTabPage.Controls.Add(this.parameterAttributesGroup);
            this.vectorTabPage.Controls.Add(this.runButton);
            this.vectorTabPage.Controls.Add(this.exitButton);
            this.vectorTabPage.Controls.Add(this.vectorSetGroup);
            this.vectorTabPage.Location = new System.Drawing.Point(4, 22);
            this.vectorTabPage.Name = "VectorTabPage";
            this.vectorTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.vectorTabPage.Size = new System.Drawing.Size(676, 620);
            this.vectorTabPage.TabIndex = 0;
            this.vectorTabPage.Text = "Occupant Flow Direction Vectors";
            this.vectorTabPage.UseVisualStyleBackColor = true;
            // 
            // openTabPage
            // 
            this.openTabPage.Controls.Add(this.sketchGroup);
            this.openTabPage.Controls.Add(this.actSketchTypeGroup);
            this.openTabPage.Location = new System.Drawing.Point(4, 22);
            this.openTabPage.Name = "OpenTabPage";
            this.openTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.openTabPage.Size = new System.Drawing.Size(676, 620);
            this.openTabPage.TabIndex = 1;
            this.openTabPage.Text = "Setup";
            this.openTabPage.UseVisualStyleBackColor = true;
            // 
            // sketchGroup
            // 
            this.sketchGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sketchGroup.Controls.Add(this.userSketchTypePanel);
            this.sketchGroup.Controls.Add(this.vectorPathPtSketchTypeUchInvCheckBox);
            this.sketchGroup.Controls.Add(this.poissonSketchTypeRadioButton);
            this.sketchGroup.Controls.Add(this.appliedToActivitiesSketchTypeRadioButton);
            this.sketchGroup.Controls.Add(this.vectorPathTypeLabel);
            this.sketchGroup.Controls.Add(this.sketchedOnSketchTypeRadioButton);
            this.sketchGroup.Controls.Add(this.vectorPathTypeComboBox);
            this.sketchGroup.Controls.Add(this.generateUserSketchTypeButton);
            this.sketchGroup.Controls.Add(this.segmOriginSketchTypeSspCheckBox);
            this.sketchGroup.Controls.Add(this.clearUserSketchTypeButton);
            this.sketchGroup.Controls.Add(this.occuSketchTypeSspCheckBox);
            this.sketchGroup.Location = new System.Drawing.Point(7, 159);
            this.sketchGroup.Name = "SketchGourp";
            this.sketchGroup.Size = new System.Drawing.Size(661, 405);
            this.sketchGroup.TabIndex = 12;
            this.sketchGroup.TabStop = false;
            this.sketchGroup.Text = "Occupants";
            // 
            // userSketchTypePanel
            // 
            this.userSketchTypePanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.userSketchTypePanel.Controls.Add(this.occuSketchTypeUchInvCheckBox);
            this.userSketchTypePanel.Controls.Add(this.vectorPathPointListLabel);
            this.userSketchTypePanel.Controls.Add(this.actRoomSketchTypeDataGridView);
            this.userSketchTypePanel.Controls.Add(this.addUserSketchTypeButton);
            this.userSketchTypePanel.Enabled = false;
            this.userSketchTypePanel.Location = new System.Drawing.Point(0, 96);
            this.userSketchTypePanel.Name = "UserSketchTypeGroup";
            this.userSketchTypePanel.Size = new System.Drawing.Size(661, 196);
            this.userSketchTypePanel.TabIndex = 5;
            // 
            // occuSketchTypeUchInvCheckBox
            // 
            this.occuSketchTypeUchInvCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.occuSketchTypeUchInvCheckBox.AutoSize = true;
            this.occuSketchTypeUchInvCheckBox.Checked = true;
            this.occuSketchTypeUchInvCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.occuSketchTypeUchInvCheckBox.Location = new System.Drawing.Point(13, 159);
            this.occuSketchTypeUchInvCheckBox.Name = "OccuSketchTypeUchInvCheckBox";
            this.occuSketchTypeUchInvCheckBox.Size = new System.Drawing.Size(192, 17);
            this.occuSketchTypeUchInvCheckBox.TabIndex = 2;
            this.occuSketchTypeUchInvCheckBox.Text = "Add Occupants to All Dwellings";
            this.occuSketchTypeUchInvCheckBox.UseVisualStyleBackColor = true;
            this.occuSketchTypeUchInvCheckBox.CheckedChanged += new System.EventHandler(this.OccuSketchTypeUchInvCheckBox_CheckedChanged);
            // 
            // vectorPathPointListLabel
            // 
            this.vectorPathPointListLabel.AutoSize = true;
            this.vectorPathPointListLabel.Location = new System.Drawing.Point(18, 10);
            this.vectorPathPointListLabel.Name = "VectorPathPointListLabel";
            this.vectorPathPointListLabel.Size = new System.Drawing.Size(169, 13);
            this.vectorPathPointListLabel.TabIndex = 3;
            this.vectorPathPointListLabel.Text = "Dwellings Where Add Occupants:";
            // 
            // actRoomSketchTypeDataGridView
            // 
            this.actRoomSketchTypeDataGridView.AllowDrop = true;
            this.actRoomSketchTypeDataGridView.AllowUserToAddRows = false;
            this.actRoomSketchTypeDataGridView.AllowUserToDeleteRows = false;
            this.actRoomSketchTypeDataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.actRoomSketchTypeDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.actRoomSketchTypeDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.vectPointNameColumn,
            this.vectPointParamColumn,
            this.vectPointUpdateColumn});
            this.actRoomSketchTypeDataGridView.ContextMenuStrip = this.vectorPointActByDataContextMenuStrip;
            this.actRoomSketchTypeDataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.actRoomSketchTypeDataGridView.Location = new System.Drawing.Point(13, 32);
            this.actRoomSketchTypeDataGridView.Name = "ActRoomSketchTypeDataGridView";
            this.actRoomSketchTypeDataGridView.RowHeadersWidth = 20;
            this.actRoomSketchTypeDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.actRoomSketchTypeDataGridView.Size = new System.Drawing.Size(634, 121);
            this.actRoomSketchTypeDataGridView.TabIndex = 0;
            this.actRoomSketchTypeDataGridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.ActRoomSketchTypeDataGridView_CellValueChanged);
            this.actRoomSketchTypeDataGridView.CurrentCellDirtyStateChanged += new System.EventHandler(this.ActRoomSketchTypeDataGridView_CurrentCellDirtyStateChanged);
            this.actRoomSketchTypeDataGridView.DragDrop += new System.Windows.Forms.DragEventHandler(this.ActRoomSketchTypeDataGridView_DragDrop);
            this.actRoomSketchTypeDataGridView.DragOver += new System.Windows.Forms.DragEventHandler(this.ActRoomSketchTypeDataGridView_DragOver);
            this.actRoomSketchTypeDataGridView.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ActRoomSketchTypeDataGridView_KeyUp);
            this.actRoomSketchTypeDataGridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ActRoomSketchTypeDataGridView_MouseDown);
            this.actRoomSketchTypeDataGridView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ActRoomSketchTypeDataGridView_MouseMove);
            // 
            // vectPointNameColumn
            // 
            this.vectPointNameColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.vectPointNameColumn.HeaderText = "Name";
            this.vectPointNameColumn.Name = "VectPointNameGridViewColumn";
            // 
            // vectPointParamColumn
            // 
            this.vectPointParamColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.vectPointParamColumn.HeaderText = "Data Item";
            this.vectPointParamColumn.Name = "VectPointParamGridViewColumn";
            this.vectPointParamColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.vectPointParamColumn.Sorted = true;
            this.vectPointParamColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // vectPointUpdateColumn
            // 
            this.vectPointUpdateColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.vectPointUpdateColumn.HeaderText = "Update Value";
            this.vectPointUpdateColumn.Name = "VectPointUpdateGridViewCheckBoxColumn";
            this.vectPointUpdateColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.vectPointUpdateColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.vectPointUpdateColumn.Width = 80;
            // 
            // vectorPointActByDataContextMenuStrip
            // 
            this.vectorPointActByDataContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openUserSketchTypeFileToolStripMenuItem,
            this.openUserRoomTypeDwellingToolStripMenuItem});
            this.vectorPointActByDataContextMenuStrip.Name = "VectorPointActByDataContextMenuStrip";
            this.vectorPointActByDataContextMenuStrip.Size = new System.Drawing.Size(144, 48);
            this.vectorPointActByDataContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.VectorPointActByDataContextMenuStrip_Opening);
            // 
            // openUserSketchTypeFileToolStripMenuItem
            // 
            this.openUserSketchTypeFileToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("PFBMHEDFBFIJOLNIGGGGDENANMPOBAAJAPLB.Image")));
            this.openUserSketchTypeFileToolStripMenuItem.Name = "OpenUserSketchTypeFileToolStripMenuItem";
            this.openUserSketchTypeFileToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
            this.openUserSketchTypeFileToolStripMenuItem.Text = "Open File";
            this.openUserSketchTypeFileToolStripMenuItem.Click += new System.EventHandler(this.OpenUserSketchTypeFileToolStripMenuItem_Click);
            // 
            // openUserRoomTypeDwellingToolStripMenuItem
            // 
            this.openUserRoomTypeDwellingToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("MKDOOOGOOKBIAAOMEIADDCIJFGLFJGJBCNFF.Image")));
            this.openUserRoomTypeDwellingToolStripMenuItem.Name = "OpenUserRoomTypeDwellingToolStripMenuItem";
            this.openUserRoomTypeDwellingToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
            this.openUserRoomTypeDwellingToolStripMenuItem.Text = "Open Dwelling";
            this.openUserRoomTypeDwellingToolStripMenuItem.Click += new System.EventHandler(this.OpenUserRoomTypeDwellingToolStripMenuItem_Click);
            // 
            // addUserSketchTypeButton
            // 
            this.addUserSketchTypeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.addUserSketchTypeButton.Location = new System.Drawing.Point(544, 159);
            this.addUserSketchTypeButton.Name = "AddUserSketchTypeButton";
            this.addUserSketchTypeButton.Size = new System.Drawing.Size(103, 34);
            this.addUserSketchTypeButton.TabIndex = 1;
            this.addUserSketchTypeButton.Text = "Open File";
            this.addUserSketchTypeButton.UseVisualStyleBackColor = true;
            this.addUserSketchTypeButton.Click += new System.EventHandler(this.AddUserSketchTypeButton_Click);
            // 
            // vectorPathPtSketchTypeUchInvCheckBox
            // 
            this.vectorPathPtSketchTypeUchInvCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vectorPathPtSketchTypeUchInvCheckBox.AutoSize = true;
            this.vectorPathPtSketchTypeUchInvCheckBox.Checked = true;
            this.vectorPathPtSketchTypeUchInvCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.vectorPathPtSketchTypeUchInvCheckBox.Location = new System.Drawing.Point(27, 360);
            this.vectorPathPtSketchTypeUchInvCheckBox.Name = "VectorPathPtSketchTypeUchInvCheckBox";
            this.vectorPathPtSketchTypeUchInvCheckBox.Size = new System.Drawing.Size(53, 17);
            this.vectorPathPtSketchTypeUchInvCheckBox.TabIndex = 2;
            this.vectorPathPtSketchTypeUchInvCheckBox.Text = "Parts";
            this.vectorPathPtSketchTypeUchInvCheckBox.UseVisualStyleBackColor = true;
            this.vectorPathPtSketchTypeUchInvCheckBox.CheckedChanged += new System.EventHandler(this.Option_CheckedChanged);
            // 
            // poissonSketchTypeRadioButton
            // 
            this.poissonSketchTypeRadioButton.AutoSize = true;
            this.poissonSketchTypeRadioButton.Location = new System.Drawing.Point(13, 73);
            this.poissonSketchTypeRadioButton.Name = "PhoisonSketchTypeRadioButton";
            this.poissonSketchTypeRadioButton.Size = new System.Drawing.Size(264, 17);
            this.poissonSketchTypeRadioButton.TabIndex = 1;
            this.poissonSketchTypeRadioButton.Text = "Test Specified \"Custom\" Persons from Provided File";
            this.poissonSketchTypeRadioButton.UseVisualStyleBackColor = true;
            // 
            // appliedToActivitiesSketchTypeRadioButton
            // 
            this.appliedToActivitiesSketchTypeRadioButton.AutoSize = true;
            this.appliedToActivitiesSketchTypeRadioButton.Checked = true;
            this.appliedToActivitiesSketchTypeRadioButton.Location = new System.Drawing.Point(13, 19);
            this.appliedToActivitiesSketchTypeRadioButton.Name = "AppliedToActivitiesSketchTypeRadioButton";
            this.appliedToActivitiesSketchTypeRadioButton.Size = new System.Drawing.Size(118, 17);
            this.appliedToActivitiesSketchTypeRadioButton.TabIndex = 2;
            this.appliedToActivitiesSketchTypeRadioButton.TabStop = true;
            this.appliedToActivitiesSketchTypeRadioButton.Text = "\"Applied To\" Activities";
            this.appliedToActivitiesSketchTypeRadioButton.UseVisualStyleBackColor = true;
            this.appliedToActivitiesSketchTypeRadioButton.CheckedChanged += new System.EventHandler(this.Option_CheckedChanged);
            // 
            // vectorPathTypeLabel
            // 
            this.vectorPathTypeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vectorPathTypeLabel.AutoSize = true;
            this.vectorPathTypeLabel.Location = new System.Drawing.Point(13, 301);
            this.vectorPathTypeLabel.Name = "VectorPathTypeLabel";
            this.vectorPathTypeLabel.Size = new System.Drawing.Size(239, 13);
            this.vectorPathTypeLabel.TabIndex = 3;
            this.vectorPathTypeLabel.Text = "Cursor Flow Path Type Specified in Occupant Sketch";
            // 
            // sketchedOnSketchTypeRadioButton
            // 
            this.sketchedOnSketchTypeRadioButton.AutoSize = true;
            this.sketchedOnSketchTypeRadioButton.Location = new System.Drawing.Point(13, 50);
            this.sketchedOnSketchTypeRadioButton.Name = "SketchSketchTypeRadioButton";
            this.sketchedOnSketchTypeRadioButton.Size = new System.Drawing.Size(127, 17);
            this.sketchedOnSketchTypeRadioButton.TabIndex = 2;
            this.sketchedOnSketchTypeRadioButton.Text = "\"Sketched On\" Rooms";
            this.sketchedOnSketchTypeRadioButton.UseVisualStyleBackColor = true;
            // 
            // vectorPathTypeComboBox
            // 
            this.vectorPathTypeComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vectorPathTypeComboBox.DisplayMember = "Name";
            this.vectorPathTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.vectorPathTypeComboBox.FormattingEnabled = true;
            this.vectorPathTypeComboBox.Location = new System.Drawing.Point(289, 298);
            this.vectorPathTypeComboBox.Name = "VectorPathTypeComboBox";
            this.vectorPathTypeComboBox.Size = new System.Drawing.Size(358, 21);
            this.vectorPathTypeComboBox.Sorted = true;
            this.vectorPathTypeComboBox.TabIndex = 4;
            // 
            // generateUserSketchTypeButton
            // 
            this.generateUserSketchTypeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.generateUserSketchTypeButton.Location = new System.Drawing.Point(544, 365);
            this.generateUserSketchTypeButton.Name = "GenerateUserSketchTypeButton";
            this.generateUserSketchTypeButton.Size = new System.Drawing.Size(103, 34);
            this.generateUserSketchTypeButton.TabIndex = 1;
            this.generateUserSketchTypeButton.Text = "Generate";
            this.generateUserSketchTypeButton.UseVisualStyleBackColor = true;
            this.generateUserSketchTypeButton.Click += new System.EventHandler(this.GenerateUserSketchTypeButton_Click);
            // 
            // segmOriginSketchTypeSspCheckBox
            // 
            this.segmOriginSketchTypeSspCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.segmOriginSketchTypeSspCheckBox.AutoSize = true;
            this.segmOriginSketchTypeSspCheckBox.Location = new System.Drawing.Point(27, 380);
            this.segmOriginSketchTypeSspCheckBox.Name = "SegmOriginSketchTypeSspCheckBox";
            this.segmOriginSketchTypeSspCheckBox.Size = new System.Drawing.Size(62, 17);
            this.segmOriginSketchTypeSspCheckBox.TabIndex = 2;
            this.segmOriginSketchTypeSspCheckBox.Text = "Points";
            this.segmOriginSketchTypeSspCheckBox.UseVisualStyleBackColor = true;
            this.segmOriginSketchTypeSspCheckBox.CheckedChanged += new System.EventHandler(this.Option_CheckedChanged);
            // 
            // clearUserSketchTypeButton
            // 
            this.clearUserSketchTypeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.clearUserSketchTypeButton.Location = new System.Drawing.Point(544, 325);
            this.clearUserSketchTypeButton.Name = "ClearUserSketchTypeButton";
            this.clearUserSketchTypeButton.Size = new System.Drawing.Size(103, 34);
            this.clearUserSketchTypeButton.TabIndex = 1;
            this.clearUserSketchTypeButton.Text = "Clear";
            this.clearUserSketchTypeButton.UseVisualStyleBackColor = true;
            this.clearUserSketchTypeButton.Click += new System.EventHandler(this.ClearUserSketchTypeButton_Click);
            // 
            // occuSketchTypeSspCheckBox
            // 
            this.occuSketchTypeSspCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.occuSketchTypeSspCheckBox.AutoSize = true;
            this.occuSketchTypeSspCheckBox.Checked = true;
            this.occuSketchTypeSspCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.occuSketchTypeSspCheckBox.Location = new System.Drawing.Point(27, 340);
            this.occuSketchTypeSspCheckBox.Name = "OccuSketchTypeSspCheckBox";
            this.occuSketchTypeSspCheckBox.Size = new System.Drawing.Size(59, 17);
            this.occuSketchTypeSspCheckBox.TabIndex = 2;
            this.occuSketchTypeSspCheckBox.Text = "Sprite";
            this.occuSketchTypeSspCheckBox.UseVisualStyleBackColor = true;
            this.occuSketchTypeSspCheckBox.CheckedChanged += new System.EventHandler(this.Option_CheckedChanged);
            // 
            // actSketchTypeGroup
            // 
            this.actSketchTypeGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.actSketchTypeGroup.Controls.Add(this.actSketchTypeButton);
            this.actSketchTypeGroup.Controls.Add(this.actSketchTypeTextBox);
            this.actSketchTypeGroup.Controls.Add(this.actSketchTypeAllOnLevelOnlyRadioButton);
            this.actSketchTypeGroup.Controls.Add(this.actSketchTypeLevelNameLabel);
            this.actSketchTypeGroup.Controls.Add(this.haulSketchTypeLevelNameLabel);
            this.actSketchTypeGroup.Controls.Add(this.actSketchTypeActTypeNameLabel);
            this.actSketchTypeGroup.Controls.Add(this.levelActivityListComboBox);
            this.actSketchTypeGroup.Controls.Add(this.activityListComboBox);
            this.actSketchTypeGroup.Controls.Add(this.allActSketchTypeRadioButton);
            this.actSketchTypeGroup.Location = new System.Drawing.Point(7, 6);
            this.actSketchTypeGroup.Name = "ActSketchTypeGourp";
            this.actSketchTypeGroup.Size = new System.Drawing.Size(661, 147);
            this.actSketchTypeGroup.TabIndex = 11;
            this.actSketchTypeGroup.TabStop = false;
            this.actSketchTypeGroup.Text = "Type";
            // 
            // actSketchTypeButton
            // 
            this.actSketchTypeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.actSketchTypeButton.Enabled = false;
            this.actSketchTypeButton.Location = new System.Drawing.Point(615, 87);
            this.actSketchTypeButton.Name = "ActSketchTypeButton";
            this.actSketchTypeButton.Size = new System.Drawing.Size(30, 22);
            this.actSketchTypeButton.TabIndex = 13;
            this.actSketchTypeButton.Text = "...";
            this.actSketchTypeButton.UseVisualStyleBackColor = true;
            this.actSketchTypeButton.Click += new System.EventHandler(this.ActSketchTypeButton_Click);
            // 
            // actSketchTypeTextBox
            // 
            this.actSketchTypeTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.actSketchTypeTextBox.Enabled = false;
            this.actSketchTypeTextBox.Location = new System.Drawing.Point(277, 88);
            this.actSketchTypeTextBox.Name = "ActSketchTypeTextBox";
            this.actSketchTypeTextBox.ReadOnly = true;
            this.actSketchTypeTextBox.Size = new System.Drawing.Size(329, 20);
            this.actSketchTypeTextBox.TabIndex = 5;
            // 
            // actSketchTypeAllOnLevelOnlyRadioButton
            // 
            this.actSketchTypeAllOnLevelOnlyRadioButton.AutoSize = true;
            this.actSketchTypeAllOnLevelOnlyRadioButton.Location = new System.Drawing.Point(15, 71);
            this.actSketchTypeAllOnLevelOnlyRadioButton.Name = "ActSketchTypeAllOnLevelOnlyRadioButton";
            this.actSketchTypeAllOnLevelOnlyRadioButton.Size = new System.Drawing.Size(140, 17);
            this.actSketchTypeAllOnLevelOnlyRadioButton.TabIndex = 1;
            this.actSketchTypeAllOnLevelOnlyRadioButton.Text = "All on Level Specified by";
            this.actSketchTypeAllOnLevelOnlyRadioButton.UseVisualStyleBackColor = true;
            this.actSketchTypeAllOnLevelOnlyRadioButton.CheckedChanged += new System.EventHandler(this.Option_CheckedChanged);
            // 
            // actSketchTypeLevelNameLabel
            // 
            this.actSketchTypeLevelNameLabel.AutoSize = true;
            this.actSketchTypeLevelNameLabel.Location = new System.Drawing.Point(132, 91);
            this.actSketchTypeLevelNameLabel.Name = "ActSketchTypeLevelNameLabel";
            this.actSketchTypeLevelNameLabel.Size = new System.Drawing.Size(114, 13);
            this.actSketchTypeLevelNameLabel.TabIndex = 3;
            this.actSketchTypeLevelNameLabel.Text = "Level (Exact) Name:";
            // 
            // haulSketchTypeLevelNameLabel
            // 
            this.haulSketchTypeLevelNameLabel.AutoSize = true;
            this.haulSketchTypeLevelNameLabel.Location = new System.Drawing.Point(51, 118);
            this.haulSketchTypeLevelNameLabel.Name = "HaulSketchTypeLevelNameLabel";
            this.haulSketchTypeLevelNameLabel.Size = new System.Drawing.Size(195, 13);
            this.haulSketchTypeLevelNameLabel.TabIndex = 3;
            this.haulSketchTypeLevelNameLabel.Text = "Level (Exact) Name for Haul and Leave:";
            // 
            // actSketchTypeActTypeNameLabel
            // 
            this.actSketchTypeActTypeNameLabel.AutoSize = true;
            this.actSketchTypeActTypeNameLabel.Location = new System.Drawing.Point(70, 47);
            this.actSketchTypeActTypeNameLabel.Name = "ActSketchTypeActTypeNameLabel";
            this.actSketchTypeActTypeNameLabel.Size = new System.Drawing.Size(176, 13);
            this.actSketchTypeActTypeNameLabel.TabIndex = 3;
            this.actSketchTypeActTypeNameLabel.Text = "Activity Type (Exact) Name:";
            // 
            // levelActivityListComboBox
            // 
            this.levelActivityListComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.levelActivityListComboBox.DisplayMember = "Name";
            this.levelActivityListComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.levelActivityListComboBox.Enabled = false;
            this.levelActivityListComboBox.FormattingEnabled = true;
            this.levelActivityListComboBox.Location = new System.Drawing.Point(277, 115);
            this.levelActivityListComboBox.Name = "LevelActivityListComboBox";
            this.levelActivityListComboBox.Size = new System.Drawing.Size(368, 21);
            this.levelActivityListComboBox.Sorted = true;
            this.levelActivityListComboBox.TabIndex = 4;
            // 
            // activityListComboBox
            // 
            this.activityListComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.activityListComboBox.DisplayMember = "Name";
            this.activityListComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.activityListComboBox.FormattingEnabled = true;
            this.activityListComboBox.Location = new System.Drawing.Point(277, 44);
            this.activityListComboBox.Name = "ActivityListComboBox";
            this.activityListComboBox.Size = new System.Drawing.Size(368, 21);
            this.activityListComboBox.Sorted = true;
            this.activityListComboBox.TabIndex = 4;
            // 
            // allActSketchTypeRadioButton
            // 
            this.allActSketchTypeRadioButton.AutoSize = true;
            this.allActSketchTypeRadioButton.Checked = true;
            this.allActSketchTypeRadioButton.Location = new System.Drawing.Point(15, 22);
            this.allActSketchTypeRadioButton.Name = "AllActSketchTypeRadioButton";
            this.allActSketchTypeRadioButton.Size = new System.Drawing.Size(108, 17);
            this.allActSketchTypeRadioButton.TabIndex = 2;
            this.allActSketchTypeRadioButton.TabStop = true;
            this.allActSketchTypeRadioButton.Text = "All Activities only";
            this.allActSketchTypeRadioButton.UseVisualStyleBackColor = true;
            this.allActSketchTypeRadioButton.CheckedChanged += new System.EventHandler(this.Option_CheckedChanged);
            // 
            // refreshTimer
            // 
            this.refreshTimer.Interval = 1000;
            this.refreshTimer.Tick += new System.EventHandler(this.RefreshTimer_Tick);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(684, 711);
            this.Controls.Add(this.mainMenuTabControl);
            this.Controls.Add(this.mainFormToolbar);
            this.Controls.Add(this.appStatusStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(700, 750);
            this.Name = "MainForm";
            this.Text = "Occupant Flow Analyzer";
            this.Activated += new System.EventHandler(this.MainForm_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.mainFormToolbar.ResumeLayout(false);
            this.mainFormToolbar.PerformLayout();
            this.appStatusStrip.ResumeLayout(false);
            this.appStatusStrip.PerformLayout();
            this.vectorSetGroup.ResumeLayout(false);
            this.vectorSetGroup.PerformLayout();
            this.roomListContextMenuStrip.ResumeLayout(false);
            this.parameterAttributesGroup.ResumeLayout(false);
            this.mainMenuTabControl.ResumeLayout(false);
            this.linearDensityDetectTabPage.ResumeLayout(false);
            this.lsaCenterPointsGroup.ResumeLayout(false);
            this.lsaCenterPointGroup.ResumeLayout(false);
            this.lsaCenterPointGroup.PerformLayout();
            this.spriteOrientationPanel.ResumeLayout(false);
            this.spriteOrientationPanel.PerformLayout();
            this.linealStateRequirementGroup.ResumeLayout(false);
            this.linealStateRequirementGroup.PerformLayout();
            this.lsaSpriteSelectingGroup.ResumeLayout(false);
            this.lsaSpriteSelectingGroup.PerformLayout();
            this.keyPanel.ResumeLayout(false);
            this.lsaStringKeyGroup.ResumeLayout(false);
            this.lsaStringKeyGroup.PerformLayout();
            this.lsaNameGroup.ResumeLayout(false);
            this.lsaNameGroup.PerformLayout();
            this.peopleElementsGroup.ResumeLayout(false);
            this.reportTabPage.ResumeLayout(false);
            this.vectorTabPage.ResumeLayout(false);
            this.vectorTabPage.PerformLayout();
            this.openTabPage.ResumeLayout(false);
            this.sketchGroup.ResumeLayout(false);
            this.sketchGroup.PerformLayout();
            this.userSketchTypePanel.ResumeLayout(false);
            this.userSketchTypePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.actRoomSketchTypeDataGridView)).EndInit();
            this.vectorPointActByDataContextMenuStrip.ResumeLayout(false);
            this.actSketchTypeGroup.ResumeLayout(false);
            this.actSketchTypeGroup.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
