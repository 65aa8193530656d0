using System.Windows.Forms;

namespace TELBEZO.CIM.SheetGenerator
{
    internal partial class GridViewShapesForm : Form, ISheetGeneratorForm
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GridViewShapesForm));
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.buttonSelectStyles = new System.Windows.Forms.Button();
            this.buttonGenerateSheets = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripMenuItemMultigrid = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemGridViewShapes = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemMultiGridExitAndOpenHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemMultiGridAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemExpandandReloadMultiGrid = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemLaunchOtherUtility = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemCurveTable = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemHatching = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemTextModifier = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemExpandandReloadGridViewShapes = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemMatchLines = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemAutocadTools = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDeleteAlignmentSheetsByLayoutName = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDeleteAlignmentSheetsWithOutLayout = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDeleteAllAlignmentSheets = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemCanceltheCalculationProgess = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripButtonMultigrid = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonGridViewShapes = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonHelp = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonReload = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeperatorRoadwayDesignData = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripRoadwayDesignData = new System.Windows.Forms.ToolStripButton();
            this.toolStripCurveTable = new System.Windows.Forms.ToolStripButton();
            this.toolStripHatching = new System.Windows.Forms.ToolStripButton();
            this.toolStripTextSeperator = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripTextModifier = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeperatorMatchLines = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolStripMatchLines = new System.Windows.Forms.ToolStripButton();
            this.toolStripProfileViewDefinitions = new System.Windows.Forms.ToolStripButton();
            this.toolStripAutocadTools = new System.Windows.Forms.ToolStripButton();
            this.buttonPickSheet = new System.Windows.Forms.Button();
            this.wizardControl = new WizardControl();
            this.tabPageCriteria = new System.Windows.Forms.TabPage();
            this.groupBoxLayouts = new System.Windows.Forms.GroupBox();
            this.buttonLayoutSectionFindSheet = new System.Windows.Forms.Button();
            this.labelLayoutSection = new System.Windows.Forms.Label();
            this.buttonLayoutProfileFindSheet = new System.Windows.Forms.Button();
            this.labelLayoutProfile = new System.Windows.Forms.Label();
            this.buttonLayoutSectionName = new System.Windows.Forms.Button();
            this.comboLayoutProfile = new System.Windows.Forms.ComboBox();
            this.buttonLayoutProfileName = new System.Windows.Forms.Button();
            this.comboLayoutSection = new System.Windows.Forms.ComboBox();
            this.groupBoxSheetFrame = new System.Windows.Forms.GroupBox();
            this.buttonSheetFrameLoad = new System.Windows.Forms.Button();
            this.comboSheetFrame = new System.Windows.Forms.ComboBox();
            this.groupBoxSetStyle = new System.Windows.Forms.GroupBox();
            this.comboSetStyle = new System.Windows.Forms.ComboBox();
            this.buttonSetStyleFind = new System.Windows.Forms.Button();
            this.labelSetStyle = new System.Windows.Forms.Label();
            this.buttonSetStyleSave = new System.Windows.Forms.Button();
            this.radioSetStyleProfile = new System.Windows.Forms.RadioButton();
            this.radioSetStyleSection = new System.Windows.Forms.RadioButton();
            this.labelSetStyleType = new System.Windows.Forms.Label();
            this.tabPageStart = new System.Windows.Forms.TabPage();
            this.groupBoxSettings = new System.Windows.Forms.GroupBox();
            this.comboCriteria = new System.Windows.Forms.ComboBox();
            this.buttonCriteriaEdit = new System.Windows.Forms.Button();
            this.buttonSetStyleTemplateLoad = new System.Windows.Forms.Button();
            this.textBoxSetStyleTemplate = new System.Windows.Forms.TextBox();
            this.labelSetStyleTemplate = new System.Windows.Forms.Label();
            this.textBoxFilterNames = new System.Windows.Forms.TextBox();
            this.labelFilterNames = new System.Windows.Forms.Label();
            this.labelCriteria = new System.Windows.Forms.Label();
            this.labelProfileSheetFrame = new System.Windows.Forms.Label();
            this.textBoxProfileSheetFrame = new System.Windows.Forms.TextBox();
            this.labelSectionSheetFrame = new System.Windows.Forms.Label();
            this.textBoxSectionSheetFrame = new System.Windows.Forms.TextBox();
            this.buttonTemplateEdit = new System.Windows.Forms.Button();
            this.comboTemplate = new System.Windows.Forms.ComboBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.toolStrip.SuspendLayout();
            this.wizardControl.SuspendLayout();
            this.tabPageCriteria.SuspendLayout();
            this.groupBoxLayouts.SuspendLayout();
            this.groupBoxSheetFrame.SuspendLayout();
            this.groupBoxSetStyle.SuspendLayout();
            this.tabPageStart.SuspendLayout();
            this.groupBoxSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip
            // 
            this.statusStrip.Location = new System.Drawing.Point(0, 459);
            this.statusStrip.Name = "statusStrip1";
            this.statusStrip.Size = new System.Drawing.Size(444, 22);
            this.statusStrip.TabIndex = 10;
            this.statusStrip.Text = "statusStrip1";
            // 
            // buttonSelectStyles
            // 
            this.buttonSelectStyles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSelectStyles.Location = new System.Drawing.Point(56, 427);
            this.buttonSelectStyles.Name = "buttonSelectStyles";
            this.buttonSelectStyles.Size = new System.Drawing.Size(70, 29);
            this.buttonSelectStyles.TabIndex = 1;
            this.buttonSelectStyles.Text = "Select Styles";
            this.buttonSelectStyles.UseVisualStyleBackColor = true;
            this.buttonSelectStyles.Click += new System.EventHandler(this.buttonSelectStyles_Click);
            // 
            // buttonGenerateSheets
            // 
            this.buttonGenerateSheets.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonGenerateSheets.Location = new System.Drawing.Point(255, 427);
            this.buttonGenerateSheets.Name = "buttonGenerateSheets";
            this.buttonGenerateSheets.Size = new System.Drawing.Size(109, 29);
            this.buttonGenerateSheets.TabIndex = 2;
            this.buttonGenerateSheets.Text = "Generate Sheets";
            this.buttonGenerateSheets.UseVisualStyleBackColor = true;
            this.buttonGenerateSheets.Click += new System.EventHandler(this.buttonGenerateSheets_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(370, 427);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(70, 29);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // toolStrip
            // 
            this.toolStrip.BackColor = System.Drawing.Color.White;
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripDropDownButton1,
            this.toolStripButtonMultigrid,
            this.toolStripButtonGridViewShapes,
            this.toolStripButtonHelp,
            this.toolStripButtonReload,
            this.toolStripSeperatorRoadwayDesignData,
            this.toolStripRoadwayDesignData,
            this.toolStripCurveTable,
            this.toolStripHatching,
            this.toolStripTextSeperator,
            this.toolStripTextModifier,
            this.toolStripSeperatorMatchLines,
            this.toolStripRefresh,
            this.toolStripMatchLines,
            this.toolStripProfileViewDefinitions,
            this.toolStripAutocadTools});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip1";
            this.toolStrip.Padding = new System.Windows.Forms.Padding(0);
            this.toolStrip.Size = new System.Drawing.Size(444, 43);
            this.toolStrip.TabIndex = 12;
            this.toolStrip.Text = "toolStrip1";
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemMultigrid,
            this.toolStripMenuItemGridViewShapes,
            this.toolStripMenuItemMultiGridExitAndOpenHelp,
            this.toolStripMenuItemMultiGridAbout,
            this.toolStripMenuItemExpandandReloadMultiGrid,
            this.toolStripSeparator6,
            this.toolStripMenuItemLaunchOtherUtility,
            this.toolStripMenuItemCurveTable,
            this.toolStripMenuItemHatching,
            this.toolStripSeparator7,
            this.toolStripMenuItemTextModifier,
            this.toolStripSeparator8,
            this.toolStripMenuItemExpandandReloadGridViewShapes,
            this.toolStripMenuItemMatchLines,
            this.toolStripMenuItemAutocadTools,
            this.toolStripMenuItemDeleteAlignmentSheetsByLayoutName,
            this.toolStripMenuItemDeleteAlignmentSheetsWithOutLayout,
            this.toolStripMenuItemDeleteAllAlignmentSheets,
            this.toolStripSeparator9,
            this.toolStripMenuItemCanceltheCalculationProgess});
            this.toolStripDropDownButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton1.Image")));
            this.toolStripDropDownButton1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.Padding = new System.Windows.Forms.Padding(2);
            this.toolStripDropDownButton1.Size = new System.Drawing.Size(49, 40);
            // 
            // toolStripMenuItemMultigrid
            // 
            this.toolStripMenuItemMultigrid.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemMultigrid.Image")));
            this.toolStripMenuItemMultigrid.Name = "toolStripMenuItemMultigrid";
            this.toolStripMenuItemMultigrid.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItemMultigrid.Text = "Sheets";
            this.toolStripMenuItemMultigrid.ToolTipText = "Sheets";
            this.toolStripMenuItemMultigrid.Visible = false;
            // 
            // toolStripMenuItemGridViewShapes
            // 
            this.toolStripMenuItemGridViewShapes.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemGridViewShapes.Image")));
            this.toolStripMenuItemGridViewShapes.Name = "toolStripMenuItemGridViewShapes";
            this.toolStripMenuItemGridViewShapes.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItemGridViewShapes.Text = "Sheet Generation";
            this.toolStripMenuItemGridViewShapes.ToolTipText = "Sheet Generation";
            this.toolStripMenuItemGridViewShapes.Visible = false;
            // 
            // toolStripMenuItemMultiGridExitAndOpenHelp
            // 
            this.toolStripMenuItemMultiGridExitAndOpenHelp.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemMultiGridExitAndOpenHelp.Image")));
            this.toolStripMenuItemMultiGridExitAndOpenHelp.Name = "toolStripMenuItemMultiGridExitAndOpenHelp";
            this.toolStripMenuItemMultiGridExitAndOpenHelp.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItemMultiGridExitAndOpenHelp.Text = "Help Topics";
            this.toolStripMenuItemMultiGridExitAndOpenHelp.ToolTipText = "Help Topics";
            this.toolStripMenuItemMultiGridExitAndOpenHelp.Visible = false;
            // 
            // toolStripMenuItemMultiGridAbout
            // 
            this.toolStripMenuItemMultiGridAbout.Name = "toolStripMenuItemMultiGridAbout";
            this.toolStripMenuItemMultiGridAbout.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItemMultiGridAbout.Text = "About";
            this.toolStripMenuItemMultiGridAbout.ToolTipText = "About";
            this.toolStripMenuItemMultiGridAbout.Visible = false;
            // 
            // toolStripMenuItemExpandandReloadMultiGrid
            // 
            this.toolStripMenuItemExpandandReloadMultiGrid.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemExpandandReloadMultiGrid.Image")));
            this.toolStripMenuItemExpandandReloadMultiGrid.Name = "toolStripMenuItemExpandandReloadMultiGrid";
            this.toolStripMenuItemExpandandReloadMultiGrid.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItemExpandandReloadMultiGrid.Text = "Reload";
            this.toolStripMenuItemExpandandReloadMultiGrid.ToolTipText = "Reload";
            this.toolStripMenuItemExpandandReloadMultiGrid.Visible = false;
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(177, 6);
            this.toolStripSeparator6.Visible = false;
            // 
            // toolStripMenuItemLaunchOtherUtility
            // 
            this.toolStripMenuItemLaunchOtherUtility.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemLaunchOtherUtility.Image")));
            this.toolStripMenuItemLaunchOtherUtility.Name = "toolStripMenuItemLaunchOtherUtility";
            this.toolStripMenuItemLaunchOtherUtility.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItemLaunchOtherUtility.Text = "Roadway Design Data";
            this.toolStripMenuItemLaunchOtherUtility.ToolTipText = "Roadway Design Data";
            this.toolStripMenuItemLaunchOtherUtility.Visible = false;
            // 
            // toolStripMenuItemCurveTable
            // 
            this.toolStripMenuItemCurveTable.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemCurveTable.Image")));
            this.toolStripMenuItemCurveTable.Name = "toolStripMenuItemCurveTable";
            this.toolStripMenuItemCurveTable.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItemCurveTable.Text = "Curves";
            this.toolStripMenuItemCurveTable.ToolTipText = "Curves";
            this.toolStripMenuItemCurveTable.Visible = false;
            // 
            // toolStripMenuItemHatching
            // 
            this.toolStripMenuItemHatching.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemHatching.Image")));
            this.toolStripMenuItemHatching.Name = "toolStripMenuItemHatching";
            this.toolStripMenuItemHatching.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItemHatching.Text = "Pavement";
            this.toolStripMenuItemHatching.ToolTipText = "Pavement";
            this.toolStripMenuItemHatching.Visible = false;
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(177, 6);
            this.toolStripSeparator7.Visible = false;
            // 
            // toolStripMenuItemTextModifier
            // 
            this.toolStripMenuItemTextModifier.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemTextModifier.Image")));
            this.toolStripMenuItemTextModifier.Name = "toolStripMenuItemTextModifier";
            this.toolStripMenuItemTextModifier.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItemTextModifier.Text = "Text Modifiers";
            this.toolStripMenuItemTextModifier.ToolTipText = "Modify the texts of the sheets";
            this.toolStripMenuItemTextModifier.Click += new System.EventHandler(this.OnMenuClicked_TextModifier);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(177, 6);
            // 
            // toolStripMenuItemExpandandReloadGridViewShapes
            // 
            this.toolStripMenuItemExpandandReloadGridViewShapes.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemExpandandReloadGridViewShapes.Image")));
            this.toolStripMenuItemExpandandReloadGridViewShapes.Name = "toolStripMenuItemExpandandReloadGridViewShapes";
            this.toolStripMenuItemExpandandReloadGridViewShapes.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItemExpandandReloadGridViewShapes.Text = "Refresh";
            this.toolStripMenuItemExpandandReloadGridViewShapes.ToolTipText = "Refresh";
            this.toolStripMenuItemExpandandReloadGridViewShapes.Click += new System.EventHandler(this.OnMenuClicked_Refresh);
            // 
            // toolStripMenuItemMatchLines
            // 
            this.toolStripMenuItemMatchLines.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemMatchLines.Image")));
            this.toolStripMenuItemMatchLines.Name = "toolStripMenuItemMatchLines";
            this.toolStripMenuItemMatchLines.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItemMatchLines.Text = "Match Lines";
            this.toolStripMenuItemMatchLines.Click += new System.EventHandler(this.OnMatchLines_Clicked);
            // 
            // toolStripMenuItemAutocadTools
            // 
            this.toolStripMenuItemAutocadTools.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemAutocadTools.Image")));
            this.toolStripMenuItemAutocadTools.Name = "toolStripMenuItemAutocadTools";
            this.toolStripMenuItemAutocadTools.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItemAutocadTools.Text = "AutoCAD Tools";
            this.toolStripMenuItemAutocadTools.ToolTipText = "AutoCAD Tools";
            this.toolStripMenuItemAutocadTools.Click += new System.EventHandler(this.OnMenuClicked_AutocadTools);
            // 
            // toolStripMenuItemDeleteAlignmentSheetsByLayoutName
            // 
            this.toolStripMenuItemDeleteAlignmentSheetsByLayoutName.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemDeleteAlignmentSheetsByLayoutName.Image")));
            this.toolStripMenuItemDeleteAlignmentSheetsByLayoutName.Name = "toolStripMenuItemDeleteAlignmentSheetsByLayoutName";
            this.toolStripMenuItemDeleteAlignmentSheetsByLayoutName.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItemDeleteAlignmentSheetsByLayoutName.Text = "Delete Sheet";
            this.toolStripMenuItemDeleteAlignmentSheetsByLayoutName.Click += new System.EventHandler(this.OnMenuClicked_DeleteSectionSheetsFromLayout);
            // 
            // toolStripMenuItemDeleteAlignmentSheetsWithOutLayout
            // 
            this.toolStripMenuItemDeleteAlignmentSheetsWithOutLayout.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemDeleteAlignmentSheetsWithOutLayout.Image")));
            this.toolStripMenuItemDeleteAlignmentSheetsWithOutLayout.Name = "toolStripMenuItemDeleteAlignmentSheetsWithOutLayout";
            this.toolStripMenuItemDeleteAlignmentSheetsWithOutLayout.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItemDeleteAlignmentSheetsWithOutLayout.Text = "Delete Orphaned Sheets";
            this.toolStripMenuItemDeleteAlignmentSheetsWithOutLayout.Click += new System.EventHandler(this.OnMenuClicked_DeleteOrphanedSectionSheets);
            // 
            // toolStripMenuItemDeleteAllAlignmentSheets
            // 
            this.toolStripMenuItemDeleteAllAlignmentSheets.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemDeleteAllAlignmentSheets.Image")));
            this.toolStripMenuItemDeleteAllAlignmentSheets.Name = "toolStripMenuItemDeleteAllAlignmentSheets";
            this.toolStripMenuItemDeleteAllAlignmentSheets.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItemDeleteAllAlignmentSheets.Text = "Delete All Sheets";
            this.toolStripMenuItemDeleteAllAlignmentSheets.ToolTipText = "Delete All Sheets";
            this.toolStripMenuItemDeleteAllAlignmentSheets.Click += new System.EventHandler(this.OnMenuClicked_DeleteAllSectionSheets);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(177, 6);
            // 
            // toolStripMenuItemCanceltheCalculationProgess
            // 
            this.toolStripMenuItemCanceltheCalculationProgess.Name = "toolStripMenuItemCanceltheCalculationProgess";
            this.toolStripMenuItemCanceltheCalculationProgess.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItemCanceltheCalculationProgess.Text = "Stop";
            this.toolStripMenuItemCanceltheCalculationProgess.ToolTipText = "Stop";
            // 
            // toolStripButtonMultigrid
            // 
            this.toolStripButtonMultigrid.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonMultigrid.Image")));
            this.toolStripButtonMultigrid.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonMultigrid.Name = "toolStripButtonMultigrid";
            this.toolStripButtonMultigrid.Size = new System.Drawing.Size(51, 40);
            this.toolStripButtonMultigrid.Text = "Sheets";
            this.toolStripButtonMultigrid.Visible = false;
            // 
            // toolStripButtonGridViewShapes
            // 
            this.toolStripButtonGridViewShapes.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonGridViewShapes.Image")));
            this.toolStripButtonGridViewShapes.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonGridViewShapes.Name = "toolStripButtonGridViewShapes";
            this.toolStripButtonGridViewShapes.Size = new System.Drawing.Size(56, 40);
            this.toolStripButtonGridViewShapes.Text = "Sheet Generation";
            this.toolStripButtonGridViewShapes.Visible = false;
            // 
            // toolStripButtonHelp
            // 
            this.toolStripButtonHelp.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonHelp.Image")));
            this.toolStripButtonHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonHelp.Name = "toolStripButtonHelp";
            this.toolStripButtonHelp.Size = new System.Drawing.Size(51, 40);
            this.toolStripButtonHelp.Text = "Help Topics";
            this.toolStripButtonHelp.Visible = false;
            // 
            // toolStripButtonReload
            // 
            this.toolStripButtonReload.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonReload.Image")));
            this.toolStripButtonReload.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonReload.Name = "toolStripButtonReload";
            this.toolStripButtonReload.Size = new System.Drawing.Size(52, 40);
            this.toolStripButtonReload.Text = "Reload";
            this.toolStripButtonReload.Visible = false;
            // 
            // toolStripSeperatorRoadwayDesignData
            // 
            this.toolStripSeperatorRoadwayDesignData.Name = "toolStripSeperatorRoadwayDesignData";
            this.toolStripSeperatorRoadwayDesignData.Size = new System.Drawing.Size(6, 43);
            this.toolStripSeperatorRoadwayDesignData.Visible = false;
            // 
            // toolStripRoadwayDesignData
            // 
            this.toolStripRoadwayDesignData.Image = ((System.Drawing.Image)(resources.GetObject("toolStripRoadwayDesignData.Image")));
            this.toolStripRoadwayDesignData.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripRoadwayDesignData.Name = "toolStripRoadwayDesignData";
            this.toolStripRoadwayDesignData.Size = new System.Drawing.Size(46, 40);
            this.toolStripRoadwayDesignData.Text = "Roadway Design Data";
            this.toolStripRoadwayDesignData.Visible = false;
            // 
            // toolStripCurveTable
            // 
            this.toolStripCurveTable.Image = ((System.Drawing.Image)(resources.GetObject("toolStripCurveTable.Image")));
            this.toolStripCurveTable.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripCurveTable.Name = "toolStripCurveTable";
            this.toolStripCurveTable.Size = new System.Drawing.Size(55, 40);
            this.toolStripCurveTable.Text = "Curves";
            this.toolStripCurveTable.Visible = false;
            // 
            // toolStripHatching
            // 
            this.toolStripHatching.Image = ((System.Drawing.Image)(resources.GetObject("toolStripHatching.Image")));
            this.toolStripHatching.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripHatching.Name = "toolStripHatching";
            this.toolStripHatching.Size = new System.Drawing.Size(55, 40);
            this.toolStripHatching.Text = "Pavement";
            this.toolStripHatching.Visible = false;
            // 
            // toolStripTextSeperator
            // 
            this.toolStripTextSeperator.Name = "toolStripTextSeperator";
            this.toolStripTextSeperator.Size = new System.Drawing.Size(6, 43);
            this.toolStripTextSeperator.Visible = false;
            // 
            // toolStripTextModifier
            // 
            this.toolStripTextModifier.Image = ((System.Drawing.Image)(resources.GetObject("toolStripTextModifier.Image")));
            this.toolStripTextModifier.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripTextModifier.Name = "toolStripTextModifier";
            this.toolStripTextModifier.Size = new System.Drawing.Size(69, 20);
            this.toolStripTextModifier.Text = "Text Modifiers";
            this.toolStripTextModifier.ToolTipText = "Modify the texts of the sheets";
            this.toolStripTextModifier.Click += new System.EventHandler(this.OnToolStripClicked_TextModifier);
            // 
            // toolStripSeperatorMatchLines
            // 
            this.toolStripSeperatorMatchLines.Name = "toolStripSeperatorMatchLines";
            this.toolStripSeperatorMatchLines.Size = new System.Drawing.Size(6, 43);
            // 
            // toolStripRefresh
            // 
            this.toolStripRefresh.Image = ((System.Drawing.Image)(resources.GetObject("toolStripRefresh.Image")));
            this.toolStripRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripRefresh.Name = "toolStripRefresh";
            this.toolStripRefresh.Size = new System.Drawing.Size(52, 20);
            this.toolStripRefresh.Text = "Refresh";
            this.toolStripRefresh.ToolTipText = "Refresh";
            this.toolStripRefresh.Click += new System.EventHandler(this.OnToolStripClicked_Refresh);
            // 
            // toolStripMatchLines
            // 
            this.toolStripMatchLines.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMatchLines.Image")));
            this.toolStripMatchLines.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripMatchLines.Name = "toolStripMatchLines";
            this.toolStripMatchLines.Size = new System.Drawing.Size(62, 20);
            this.toolStripMatchLines.Text = "Match Lines";
            this.toolStripMatchLines.Click += new System.EventHandler(this.OnMatchLines_Clicked);
            // 
            // toolStripProfileViewDefinitions
            // 
            this.toolStripProfileViewDefinitions.Image = ((System.Drawing.Image)(resources.GetObject("toolStripProfileViewDefinitions.Image")));
            this.toolStripProfileViewDefinitions.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripProfileViewDefinitions.Name = "toolStripProfileViewDefinitions";
            this.toolStripProfileViewDefinitions.Size = new System.Drawing.Size(69, 20);
            this.toolStripProfileViewDefinitions.Text = "Profile View Definitions";
            this.toolStripProfileViewDefinitions.Click += new System.EventHandler(this.OnProfileViewDefinitions_Clicked);
            // 
            // toolStripAutocadTools
            // 
            this.toolStripAutocadTools.Image = ((System.Drawing.Image)(resources.GetObject("toolStripAutocadTools.Image")));
            this.toolStripAutocadTools.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripAutocadTools.Name = "toolStripAutocadTools";
            this.toolStripAutocadTools.Size = new System.Drawing.Size(60, 20);
            this.toolStripAutocadTools.Text = "AutoCAD Tools";
            this.toolStripAutocadTools.ToolTipText = "AutoCAD Tools";
            this.toolStripAutocadTools.Click += new System.EventHandler(this.OnToolStripClicked_AutocadTools);
            // 
            // buttonPickSheet
            // 
            this.buttonPickSheet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonPickSheet.Location = new System.Drawing.Point(132, 427);
            this.buttonPickSheet.Name = "buttonPickSheet";
            this.buttonPickSheet.Size = new System.Drawing.Size(119, 29);
            this.buttonPickSheet.TabIndex = 13;
            this.buttonPickSheet.Text = "Pick sheet";
            this.buttonPickSheet.UseVisualStyleBackColor = true;
            this.buttonPickSheet.Visible = false;
            this.buttonPickSheet.Click += new System.EventHandler(this.OnPickSheet_Clicked);
            // 
            // wizardControl
            // 
            this.wizardControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.wizardControl.CancelButton = this.buttonSelectStyles;
            this.wizardControl.Controls.Add(this.tabPageCriteria);
            this.wizardControl.Controls.Add(this.tabPageStart);
            this.wizardControl.ForwardButton = null;
            this.wizardControl.Location = new System.Drawing.Point(0, 46);
            this.wizardControl.MinimumSize = new System.Drawing.Size(420, 380);
            this.wizardControl.Name = "tabControl1";
            this.wizardControl.SelectedIndex = 0;
            this.wizardControl.Size = new System.Drawing.Size(444, 380);
            this.wizardControl.TabIndex = 0;
            // 
            // tabPageCriteria
            // 
            this.tabPageCriteria.Controls.Add(this.groupBoxLayouts);
            this.tabPageCriteria.Controls.Add(this.groupBoxSheetFrame);
            this.tabPageCriteria.Controls.Add(this.groupBoxSetStyle);
            this.tabPageCriteria.Location = new System.Drawing.Point(4, 22);
            this.tabPageCriteria.Name = "tabPage1";
            this.tabPageCriteria.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCriteria.Size = new System.Drawing.Size(436, 354);
            this.tabPageCriteria.TabIndex = 1;
            this.tabPageCriteria.Text = "tabPage1";
            this.tabPageCriteria.UseVisualStyleBackColor = true;
            // 
            // groupBoxLayouts
            // 
            this.groupBoxLayouts.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxLayouts.Controls.Add(this.buttonLayoutSectionFindSheet);
            this.groupBoxLayouts.Controls.Add(this.labelLayoutSection);
            this.groupBoxLayouts.Controls.Add(this.buttonLayoutProfileFindSheet);
            this.groupBoxLayouts.Controls.Add(this.labelLayoutProfile);
            this.groupBoxLayouts.Controls.Add(this.buttonLayoutSectionName);
            this.groupBoxLayouts.Controls.Add(this.comboLayoutProfile);
            this.groupBoxLayouts.Controls.Add(this.buttonLayoutProfileName);
            this.groupBoxLayouts.Controls.Add(this.comboLayoutSection);
            this.groupBoxLayouts.Location = new System.Drawing.Point(6, 79);
            this.groupBoxLayouts.Name = "groupBoxLayouts";
            this.groupBoxLayouts.Size = new System.Drawing.Size(425, 158);
            this.groupBoxLayouts.TabIndex = 9;
            this.groupBoxLayouts.TabStop = false;
            this.groupBoxLayouts.Text = "Sheet Layouts";
            // 
            // buttonLayoutSectionFindSheet
            // 
            this.buttonLayoutSectionFindSheet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonLayoutSectionFindSheet.Location = new System.Drawing.Point(294, 48);
            this.buttonLayoutSectionFindSheet.Name = "buttonLayoutSectionFindSheet";
            this.buttonLayoutSectionFindSheet.Size = new System.Drawing.Size(109, 23);
            this.buttonLayoutSectionFindSheet.TabIndex = 8;
            this.buttonLayoutSectionFindSheet.Text = "Save Sheet";
            this.toolTip.SetToolTip(this.buttonLayoutSectionFindSheet, "Saves the selected sheet as the alignment sheet layout.");
            this.buttonLayoutSectionFindSheet.UseVisualStyleBackColor = true;
            this.buttonLayoutSectionFindSheet.Click += new System.EventHandler(this.OnSetSectionLayoutAsSelectedSheet_Click);
            // 
            // labelLayoutSection
            // 
            this.labelLayoutSection.AutoSize = true;
            this.labelLayoutSection.Location = new System.Drawing.Point(11, 31);
            this.labelLayoutSection.Name = "labelLayoutSection";
            this.labelLayoutSection.Size = new System.Drawing.Size(86, 13);
            this.labelLayoutSection.TabIndex = 2;
            this.labelLayoutSection.Text = "Pick alignment sheet:";
            // 
            // buttonLayoutProfileFindSheet
            // 
            this.buttonLayoutProfileFindSheet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonLayoutProfileFindSheet.Location = new System.Drawing.Point(294, 106);
            this.buttonLayoutProfileFindSheet.Name = "buttonLayoutProfileFindSheet";
            this.buttonLayoutProfileFindSheet.Size = new System.Drawing.Size(109, 23);
            this.buttonLayoutProfileFindSheet.TabIndex = 7;
            this.buttonLayoutProfileFindSheet.Text = "Save Sheet";
            this.toolTip.SetToolTip(this.buttonLayoutProfileFindSheet, "Saves the selected sheet as the profile sheet layout.");
            this.buttonLayoutProfileFindSheet.UseVisualStyleBackColor = true;
            this.buttonLayoutProfileFindSheet.Click += new System.EventHandler(this.OnSetProfileLayoutAsSelectedSheet_Click);
            // 
            // labelLayoutProfile
            // 
            this.labelLayoutProfile.AutoSize = true;
            this.labelLayoutProfile.Location = new System.Drawing.Point(11, 89);
            this.labelLayoutProfile.Name = "labelLayoutProfile";
            this.labelLayoutProfile.Size = new System.Drawing.Size(115, 13);
            this.labelLayoutProfile.TabIndex = 2;
            this.labelLayoutProfile.Text = "Pick profile sheet:";
            // 
            // buttonLayoutSectionName
            // 
            this.buttonLayoutSectionName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonLayoutSectionName.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.buttonLayoutSectionName.Image = Properties.Resources.FindSheet;
            this.buttonLayoutSectionName.Location = new System.Drawing.Point(260, 48);
            this.buttonLayoutSectionName.Name = "buttonLayoutSectionName";
            this.buttonLayoutSectionName.Size = new System.Drawing.Size(28, 23);
            this.buttonLayoutSectionName.TabIndex = 4;
            this.toolTip.SetToolTip(this.buttonLayoutSectionName, "Finds the alignment sheets layout file on the file system and saves it.");
            this.buttonLayoutSectionName.UseVisualStyleBackColor = true;
            this.buttonLayoutSectionName.Click += new System.EventHandler(this.OnSelectSectionSheetLayout_Click);
            // 
            // comboLayoutProfile
            // 
            this.comboLayoutProfile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboLayoutProfile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboLayoutProfile.FormattingEnabled = true;
            this.comboLayoutProfile.Location = new System.Drawing.Point(11, 107);
            this.comboLayoutProfile.Name = "comboLayoutProfile";
            this.comboLayoutProfile.Size = new System.Drawing.Size(243, 21);
            this.comboLayoutProfile.Sorted = true;
            this.comboLayoutProfile.TabIndex = 5;
            // 
            // buttonLayoutProfileName
            // 
            this.buttonLayoutProfileName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonLayoutProfileName.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.buttonLayoutProfileName.Image = Properties.Resources.FindSheet;
            this.buttonLayoutProfileName.Location = new System.Drawing.Point(260, 106);
            this.buttonLayoutProfileName.Name = "buttonLayoutProfileName";
            this.buttonLayoutProfileName.Size = new System.Drawing.Size(28, 23);
            this.buttonLayoutProfileName.TabIndex = 6;
            this.toolTip.SetToolTip(this.buttonLayoutProfileName, "Finds the profile sheets layout file on the file system and saves it.");
            this.buttonLayoutProfileName.UseVisualStyleBackColor = true;
            this.buttonLayoutProfileName.Click += new System.EventHandler(this.OnSelectProfileSheetLayout_Click);
            // 
            // comboLayoutSection
            // 
            this.comboLayoutSection.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboLayoutSection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboLayoutSection.FormattingEnabled = true;
            this.comboLayoutSection.Location = new System.Drawing.Point(11, 49);
            this.comboLayoutSection.Name = "comboLayoutSection";
            this.comboLayoutSection.Size = new System.Drawing.Size(243, 21);
            this.comboLayoutSection.Sorted = true;
            this.comboLayoutSection.TabIndex = 3;
            // 
            // groupBoxSheetFrame
            // 
            this.groupBoxSheetFrame.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxSheetFrame.Controls.Add(this.buttonSheetFrameLoad);
            this.groupBoxSheetFrame.Controls.Add(this.comboSheetFrame);
            this.groupBoxSheetFrame.Location = new System.Drawing.Point(6, 6);
            this.groupBoxSheetFrame.Name = "groupBoxSheetFrame";
            this.groupBoxSheetFrame.Size = new System.Drawing.Size(425, 67);
            this.groupBoxSheetFrame.TabIndex = 0;
            this.groupBoxSheetFrame.TabStop = false;
            this.groupBoxSheetFrame.Text = "Sheets Frame";
            // 
            // buttonSheetFrameLoad
            // 
            this.buttonSheetFrameLoad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSheetFrameLoad.Enabled = false;
            this.buttonSheetFrameLoad.Location = new System.Drawing.Point(260, 28);
            this.buttonSheetFrameLoad.Name = "buttonSheetFrameLoad";
            this.buttonSheetFrameLoad.Size = new System.Drawing.Size(109, 23);
            this.buttonSheetFrameLoad.TabIndex = 11;
            this.buttonSheetFrameLoad.Text = "Load...";
            this.toolTip.SetToolTip(this.buttonSheetFrameLoad, "Click here to load the selected sheets frame.");
            this.buttonSheetFrameLoad.UseVisualStyleBackColor = true;
            this.buttonSheetFrameLoad.Click += new System.EventHandler(this.OnLoadSheetFrame_Click);
            // 
            // comboSheetFrame
            // 
            this.comboSheetFrame.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboSheetFrame.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSheetFrame.FormattingEnabled = true;
            this.comboSheetFrame.Location = new System.Drawing.Point(11, 29);
            this.comboSheetFrame.Name = "comboSheetFrame";
            this.comboSheetFrame.Size = new System.Drawing.Size(243, 21);
            this.comboSheetFrame.Sorted = true;
            this.comboSheetFrame.TabIndex = 5;
            // 
            // groupBoxSetStyle
            // 
            this.groupBoxSetStyle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxSetStyle.Controls.Add(this.comboSetStyle);
            this.groupBoxSetStyle.Controls.Add(this.buttonSetStyleFind);
            this.groupBoxSetStyle.Controls.Add(this.labelSetStyle);
            this.groupBoxSetStyle.Controls.Add(this.buttonSetStyleSave);
            this.groupBoxSetStyle.Controls.Add(this.radioSetStyleProfile);
            this.groupBoxSetStyle.Controls.Add(this.radioSetStyleSection);
            this.groupBoxSetStyle.Controls.Add(this.labelSetStyleType);
            this.groupBoxSetStyle.Location = new System.Drawing.Point(6, 243);
            this.groupBoxSetStyle.Name = "groupBoxSetStyle";
            this.groupBoxSetStyle.Size = new System.Drawing.Size(427, 111);
            this.groupBoxSetStyle.TabIndex = 1;
            this.groupBoxSetStyle.TabStop = false;
            this.groupBoxSetStyle.Text = "Style";
            // 
            // comboSetStyle
            // 
            this.comboSetStyle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboSetStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSetStyle.FormattingEnabled = true;
            this.comboSetStyle.Location = new System.Drawing.Point(14, 38);
            this.comboSetStyle.Name = "comboSetStyle";
            this.comboSetStyle.Size = new System.Drawing.Size(240, 21);
            this.comboSetStyle.Sorted = true;
            this.comboSetStyle.TabIndex = 8;
            // 
            // buttonSetStyleFind
            // 
            this.buttonSetStyleFind.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSetStyleFind.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.buttonSetStyleFind.Image = Properties.Resources.FindSheet;
            this.buttonSetStyleFind.Location = new System.Drawing.Point(260, 37);
            this.buttonSetStyleFind.Name = "buttonSetStyleFind";
            this.buttonSetStyleFind.Size = new System.Drawing.Size(28, 23);
            this.buttonSetStyleFind.TabIndex = 9;
            this.toolTip.SetToolTip(this.buttonSetStyleFind, "Finds the profile sheets layout file on the file system and saves it.");
            this.buttonSetStyleFind.UseVisualStyleBackColor = true;
            this.buttonSetStyleFind.Click += new System.EventHandler(this.OnSelectSetStyle_Click);
            // 
            // labelSetStyle
            // 
            this.labelSetStyle.AutoSize = true;
            this.labelSetStyle.Location = new System.Drawing.Point(11, 20);
            this.labelSetStyle.Name = "labelSetStyle";
            this.labelSetStyle.Size = new System.Drawing.Size(91, 13);
            this.labelSetStyle.TabIndex = 7;
            this.labelSetStyle.Text = "Style:";
            // 
            // buttonSetStyleSave
            // 
            this.buttonSetStyleSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSetStyleSave.Location = new System.Drawing.Point(294, 37);
            this.buttonSetStyleSave.Name = "buttonSetStyleSave";
            this.buttonSetStyleSave.Size = new System.Drawing.Size(109, 23);
            this.buttonSetStyleSave.TabIndex = 10;
            this.buttonSetStyleSave.Text = "Save Sheet";
            this.toolTip.SetToolTip(this.buttonSetStyleSave, "Saves the selected style.");
            this.buttonSetStyleSave.UseVisualStyleBackColor = true;
            this.buttonSetStyleSave.Click += new System.EventHandler(this.OnSaveSetStyle_Click);
            // 
            // radioSetStyleProfile
            // 
            this.radioSetStyleProfile.AutoSize = true;
            this.radioSetStyleProfile.Location = new System.Drawing.Point(137, 75);
            this.radioSetStyleProfile.Name = "radioSetStyleProfile";
            this.radioSetStyleProfile.Size = new System.Drawing.Size(90, 17);
            this.radioSetStyleProfile.TabIndex = 1;
            this.radioSetStyleProfile.TabStop = true;
            this.radioSetStyleProfile.Text = "Profile";
            this.radioSetStyleProfile.UseVisualStyleBackColor = true;
            // 
            // radioSetStyleSection
            // 
            this.radioSetStyleSection.AutoSize = true;
            this.radioSetStyleSection.Location = new System.Drawing.Point(56, 75);
            this.radioSetStyleSection.Name = "radioSetStyleSection";
            this.radioSetStyleSection.Size = new System.Drawing.Size(75, 17);
            this.radioSetStyleSection.TabIndex = 0;
            this.radioSetStyleSection.TabStop = true;
            this.radioSetStyleSection.Text = "Alignment";
            this.radioSetStyleSection.UseVisualStyleBackColor = true;
            this.radioSetStyleSection.CheckedChanged += new System.EventHandler(this.OnSetStyleType_CheckedChanged);
            // 
            // labelSetStyleType
            // 
            this.labelSetStyleType.AutoSize = true;
            this.labelSetStyleType.Location = new System.Drawing.Point(11, 76);
            this.labelSetStyleType.Name = "labelSetStyleType";
            this.labelSetStyleType.Size = new System.Drawing.Size(39, 13);
            this.labelSetStyleType.TabIndex = 2;
            this.labelSetStyleType.Text = "Type:";
            // 
            // tabPageStart
            // 
            this.tabPageStart.Controls.Add(this.groupBoxSettings);
            this.tabPageStart.Location = new System.Drawing.Point(4, 22);
            this.tabPageStart.Name = "tabPage2";
            this.tabPageStart.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageStart.Size = new System.Drawing.Size(436, 354);
            this.tabPageStart.TabIndex = 0;
            this.tabPageStart.Text = "tabPage2";
            this.tabPageStart.UseVisualStyleBackColor = true;
            // 
            // groupBoxSettings
            // 
            this.groupBoxSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxSettings.Controls.Add(this.comboCriteria);
            this.groupBoxSettings.Controls.Add(this.buttonCriteriaEdit);
            this.groupBoxSettings.Controls.Add(this.buttonSetStyleTemplateLoad);
            this.groupBoxSettings.Controls.Add(this.textBoxSetStyleTemplate);
            this.groupBoxSettings.Controls.Add(this.labelSetStyleTemplate);
            this.groupBoxSettings.Controls.Add(this.textBoxFilterNames);
            this.groupBoxSettings.Controls.Add(this.labelFilterNames);
            this.groupBoxSettings.Controls.Add(this.labelCriteria);
            this.groupBoxSettings.Controls.Add(this.labelProfileSheetFrame);
            this.groupBoxSettings.Controls.Add(this.textBoxProfileSheetFrame);
            this.groupBoxSettings.Controls.Add(this.labelSectionSheetFrame);
            this.groupBoxSettings.Controls.Add(this.textBoxSectionSheetFrame);
            this.groupBoxSettings.Controls.Add(this.buttonTemplateEdit);
            this.groupBoxSettings.Controls.Add(this.comboTemplate);
            this.groupBoxSettings.Location = new System.Drawing.Point(5, 6);
            this.groupBoxSettings.Name = "groupBoxSettings";
            this.groupBoxSettings.Size = new System.Drawing.Size(425, 218);
            this.groupBoxSettings.TabIndex = 7;
            this.groupBoxSettings.TabStop = false;
            this.groupBoxSettings.Text = "Settings";
            // 
            // comboCriteria
            // 
            this.comboCriteria.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboCriteria.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboCriteria.FormattingEnabled = true;
            this.comboCriteria.Location = new System.Drawing.Point(108, 118);
            this.comboCriteria.Name = "comboCriteria";
            this.comboCriteria.Size = new System.Drawing.Size(286, 21);
            this.comboCriteria.TabIndex = 33;
            // 
            // buttonCriteriaEdit
            // 
            this.buttonCriteriaEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCriteriaEdit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.buttonCriteriaEdit.Image = Properties.Resources.FindSheet;
            this.buttonCriteriaEdit.Location = new System.Drawing.Point(366, 86);
            this.buttonCriteriaEdit.Name = "buttonCriteriaEdit";
            this.buttonCriteriaEdit.Size = new System.Drawing.Size(28, 23);
            this.buttonCriteriaEdit.TabIndex = 32;
            this.toolTip.SetToolTip(this.buttonCriteriaEdit, "Loads the criteria file chosen in the previous dropdown...");
            this.buttonCriteriaEdit.UseVisualStyleBackColor = true;
            this.buttonCriteriaEdit.Click += new System.EventHandler(this.OnSelectCriteria_Click);
            // 
            // buttonSetStyleTemplateLoad
            // 
            this.buttonSetStyleTemplateLoad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSetStyleTemplateLoad.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.buttonSetStyleTemplateLoad.Location = new System.Drawing.Point(366, 148);
            this.buttonSetStyleTemplateLoad.Name = "buttonSetStyleTemplateLoad";
            this.buttonSetStyleTemplateLoad.Size = new System.Drawing.Size(28, 23);
            this.buttonSetStyleTemplateLoad.TabIndex = 31;
            this.buttonSetStyleTemplateLoad.Text = "...";
            this.buttonSetStyleTemplateLoad.UseVisualStyleBackColor = true;
            this.buttonSetStyleTemplateLoad.Click += new System.EventHandler(this.OnLoadSetStyleTemplate_Click);
            // 
            // textBoxSetStyleTemplate
            // 
            this.textBoxSetStyleTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxSetStyleTemplate.Location = new System.Drawing.Point(203, 149);
            this.textBoxSetStyleTemplate.Name = "textBoxSetStyleTemplate";
            this.textBoxSetStyleTemplate.ReadOnly = true;
            this.textBoxSetStyleTemplate.Size = new System.Drawing.Size(157, 20);
            this.textBoxSetStyleTemplate.TabIndex = 30;
            // 
            // labelSetStyleTemplate
            // 
            this.labelSetStyleTemplate.AutoSize = true;
            this.labelSetStyleTemplate.Location = new System.Drawing.Point(9, 152);
            this.labelSetStyleTemplate.Name = "labelSetStyleTemplate";
            this.labelSetStyleTemplate.Size = new System.Drawing.Size(145, 13);
            this.labelSetStyleTemplate.TabIndex = 29;
            this.labelSetStyleTemplate.Text = "Sheet Styles From Template File";
            // 
            // textBoxFilterNames
            // 
            this.textBoxFilterNames.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxFilterNames.Location = new System.Drawing.Point(108, 87);
            this.textBoxFilterNames.Name = "textBoxFilterNames";
            this.textBoxFilterNames.Size = new System.Drawing.Size(252, 20);
            this.textBoxFilterNames.TabIndex = 28;
            // 
            // labelFilterNames
            // 
            this.labelFilterNames.AutoSize = true;
            this.labelFilterNames.Location = new System.Drawing.Point(9, 90);
            this.labelFilterNames.Name = "labelFilterNames";
            this.labelFilterNames.Size = new System.Drawing.Size(58, 13);
            this.labelFilterNames.TabIndex = 27;
            this.labelFilterNames.Text = "Limit selected names to file containing (leave blank to select all):";
            // 
            // labelCriteria
            // 
            this.labelCriteria.AutoSize = true;
            this.labelCriteria.Location = new System.Drawing.Point(9, 121);
            this.labelCriteria.Name = "labelCriteria";
            this.labelCriteria.Size = new System.Drawing.Size(81, 13);
            this.labelCriteria.TabIndex = 26;
            this.labelCriteria.Text = "Criteria:";
            // 
            // labelProfileSheetFrame
            // 
            this.labelProfileSheetFrame.AutoSize = true;
            this.labelProfileSheetFrame.Location = new System.Drawing.Point(9, 59);
            this.labelProfileSheetFrame.Name = "labelProfileSheetFrame";
            this.labelProfileSheetFrame.Size = new System.Drawing.Size(164, 13);
            this.labelProfileSheetFrame.TabIndex = 25;
            this.labelProfileSheetFrame.Text = "Profile Sheets Frames Templates";
            // 
            // textBoxProfileSheetFrame
            // 
            this.textBoxProfileSheetFrame.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxProfileSheetFrame.Location = new System.Drawing.Point(203, 56);
            this.textBoxProfileSheetFrame.Name = "textBoxProfileSheetFrame";
            this.textBoxProfileSheetFrame.Size = new System.Drawing.Size(191, 20);
            this.textBoxProfileSheetFrame.TabIndex = 24;
            // 
            // labelSectionSheetFrame
            // 
            this.labelSectionSheetFrame.AutoSize = true;
            this.labelSectionSheetFrame.Location = new System.Drawing.Point(9, 28);
            this.labelSectionSheetFrame.Name = "labelSectionSheetFrame";
            this.labelSectionSheetFrame.Size = new System.Drawing.Size(176, 13);
            this.labelSectionSheetFrame.TabIndex = 23;
            this.labelSectionSheetFrame.Text = "Alignment Sheets Frames Templates";
            // 
            // textBoxSectionSheetFrame
            // 
            this.textBoxSectionSheetFrame.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxSectionSheetFrame.Location = new System.Drawing.Point(203, 25);
            this.textBoxSectionSheetFrame.Name = "textBoxSectionSheetFrame";
            this.textBoxSectionSheetFrame.Size = new System.Drawing.Size(191, 20);
            this.textBoxSectionSheetFrame.TabIndex = 22;
            // 
            // buttonTemplateEdit
            // 
            this.buttonTemplateEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonTemplateEdit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.buttonTemplateEdit.Image = Properties.Resources.FindSheet;
            this.buttonTemplateEdit.Location = new System.Drawing.Point(366, 179);
            this.buttonTemplateEdit.Name = "buttonTemplateEdit";
            this.buttonTemplateEdit.Size = new System.Drawing.Size(28, 23);
            this.buttonTemplateEdit.TabIndex = 14;
            this.toolTip.SetToolTip(this.buttonTemplateEdit, "Loads the template file chosen in the previous dropdown...");
            this.buttonTemplateEdit.UseVisualStyleBackColor = true;
            this.buttonTemplateEdit.Click += new System.EventHandler(this.OnSelectTemplate_Click);
            // 
            // comboTemplate
            // 
            this.comboTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboTemplate.FormattingEnabled = true;
            this.comboTemplate.Location = new System.Drawing.Point(12, 180);
            this.comboTemplate.Name = "comboTemplate";
            this.comboTemplate.Size = new System.Drawing.Size(348, 21);
            this.comboTemplate.Sorted = true;
            this.comboTemplate.TabIndex = 13;
            // 
            // toolTip
            // 
            this.toolTip.AutoPopDelay = 5000;
            this.toolTip.InitialDelay = 500;
            this.toolTip.ReshowDelay = 100;
            // 
            // GridViewShapesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(444, 481);
            this.Controls.Add(this.buttonPickSheet);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.wizardControl);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonGenerateSheets);
            this.Controls.Add(this.buttonSelectStyles);
            this.Controls.Add(this.statusStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(5000, 520);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(460, 520);
            this.Name = "GridViewShapesForm";
            this.Text = "Create sheets from Alignments";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing_Performed);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnFormClosed_Performed);
            this.Shown += new System.EventHandler(this.OnFormLoad_Performed);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.wizardControl.ResumeLayout(false);
            this.tabPageCriteria.ResumeLayout(false);
            this.groupBoxLayouts.ResumeLayout(false);
            this.groupBoxLayouts.PerformLayout();
            this.groupBoxSheetFrame.ResumeLayout(false);
            this.groupBoxSetStyle.ResumeLayout(false);
            this.groupBoxSetStyle.PerformLayout();
            this.tabPageStart.ResumeLayout(false);
            this.groupBoxSettings.ResumeLayout(false);
            this.groupBoxSettings.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
