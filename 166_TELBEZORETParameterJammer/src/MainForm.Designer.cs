using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinDataSource;

namespace TELBEZO.RET.ParameterJammer {
    partial class MainForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.ToolBar = new System.Windows.Forms.ToolStrip();
            this.mnuFile = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmiExportExcel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiImportExcel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsExportTemplate = new System.Windows.Forms.ToolStripMenuItem();
            this.tsImportTemplate = new System.Windows.Forms.ToolStripMenuItem();
            this.newTemplateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tslSP = new System.Windows.Forms.ToolStripSeparator();
            this.addParameterToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteParameterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.updateParameterNameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.updatePArameterValueToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tslSharedParameter3 = new System.Windows.Forms.ToolStripSeparator();
            this.changeMultiValueParameterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tslApplyParameter = new System.Windows.Forms.ToolStripSeparator();
            this.updateExistingFamilyDefaultParametersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportSharedParameterFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiInit = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteExistingSelectedParametersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changeDefaultToThisValueToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteParametersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changeDefaultRFAParametersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tslActions = new System.Windows.Forms.ToolStripSeparator();
            this.btnCancel = new System.Windows.Forms.ToolStripMenuItem();
            this.btnRefreshGrid = new System.Windows.Forms.ToolStripButton();
            this.btnImport = new System.Windows.Forms.ToolStripButton();
            this.btnExport = new System.Windows.Forms.ToolStripButton();
            this.btnNewTemplate = new System.Windows.Forms.ToolStripButton();
            this.tslMain = new System.Windows.Forms.ToolStripSeparator();
            this.btnAddParameterMenu = new System.Windows.Forms.ToolStripButton();
            this.btnDelParameter = new System.Windows.Forms.ToolStripButton();
            this.btnUpdateParameterName = new System.Windows.Forms.ToolStripButton();
            this.btnUpdateParameterValue = new System.Windows.Forms.ToolStripButton();
            this.tslSharedParameter1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnChangeMultiValueParameter = new System.Windows.Forms.ToolStripButton();
            this.tslApplyParams = new System.Windows.Forms.ToolStripSeparator();
            this.btnUpdateExistingParameters = new System.Windows.Forms.ToolStripButton();
            this.btnExportSharedParameterFile = new System.Windows.Forms.ToolStripButton();
            this.btnChangeDefaultRFAParameters = new System.Windows.Forms.ToolStripButton();
            this.btnDeleteParameters = new System.Windows.Forms.ToolStripButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.sslStatus = new System.Windows.Forms.ToolStripSplitButton();
            this.tsStatus = new System.Windows.Forms.ToolStripProgressBar();
            this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.btnClose = new System.Windows.Forms.Button();
            this.pnlCommandButtons = new System.Windows.Forms.Panel();
            this.btnOK = new System.Windows.Forms.Button();
            this.uwWizard = new TELBEZO.RET.ParameterJammer.UserControls.WizardControl();
            this.tabPreProcessing = new System.Windows.Forms.TabPage();
            this.pnSelectionSet = new System.Windows.Forms.Panel();
            this.lblSelectSet = new System.Windows.Forms.Label();
            this.chkListSelection = new System.Windows.Forms.CheckedListBox();
            this.btnSelect = new System.Windows.Forms.Button();
            this.btnDeSelect = new System.Windows.Forms.Button();
            this.btnClearSelection = new System.Windows.Forms.Button();
            this.btnGetSelection = new System.Windows.Forms.Button();
            this.pnFilters = new System.Windows.Forms.Panel();
            this.lblFilters = new System.Windows.Forms.Label();
            this.chkListBoxFilter = new System.Windows.Forms.CheckedListBox();
            this.btnDeSelectAllFilter = new System.Windows.Forms.Button();
            this.btnSelectAllFilter = new System.Windows.Forms.Button();
            this.lblComboEditManufacturers = new System.Windows.Forms.Label();
            this.lblComboEditCategories = new System.Windows.Forms.Label();
            this.txtUserFilter = new System.Windows.Forms.TextBox();
            this.tabRevitParameters = new System.Windows.Forms.TabPage();
            this.gridParameterValues = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.parameterDataSet = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
            this.pnlGetParameterExcel = new System.Windows.Forms.Panel();
            this.cboManufacturers = new System.Windows.Forms.ComboBox();
            this.lblManufacturer = new System.Windows.Forms.Label();
            this.btnExcelGetParameters = new System.Windows.Forms.Button();
            this.btnOpenSourceTemplate = new System.Windows.Forms.Button();
            this.pnlInstructions = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.tabParameterStatusResults = new System.Windows.Forms.TabPage();
            this.lstProcessingResults = new System.Windows.Forms.ListBox();
            this.pnlResultsMessage = new System.Windows.Forms.Panel();
            this.lblInstr2 = new System.Windows.Forms.Label();
            this.lblStep4 = new System.Windows.Forms.Label();
            this.ToolBar.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.pnlCommandButtons.SuspendLayout();
            this.uwWizard.SuspendLayout();
            this.tabPreProcessing.SuspendLayout();
            this.pnSelectionSet.SuspendLayout();
            this.pnFilters.SuspendLayout();
            this.tabRevitParameters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridParameterValues)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.parameterDataSet)).BeginInit();
            this.pnlGetParameterExcel.SuspendLayout();
            this.pnlInstructions.SuspendLayout();
            this.tabParameterStatusResults.SuspendLayout();
            this.pnlResultsMessage.SuspendLayout();
            this.SuspendLayout();
            // 
            // ToolBar
            // 
            this.ToolBar.BackColor = System.Drawing.Color.White;
            this.ToolBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.ToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile,
            this.btnRefreshGrid,
            this.btnImport,
            this.btnExport,
            this.btnNewTemplate,
            this.tslMain,
            this.btnAddParameterMenu,
            this.btnDelParameter,
            this.btnUpdateParameterName,
            this.btnUpdateParameterValue,
            this.tslSharedParameter1,
            this.btnChangeMultiValueParameter,
            this.tslApplyParams,
            this.btnUpdateExistingParameters,
            this.btnExportSharedParameterFile,
            this.btnChangeDefaultRFAParameters,
            this.btnDeleteParameters});
            this.ToolBar.Location = new System.Drawing.Point(0, 0);
            this.ToolBar.Name = "ToolBar";
            this.ToolBar.Padding = new System.Windows.Forms.Padding(0);
            this.ToolBar.Size = new System.Drawing.Size(584, 43);
            this.ToolBar.TabIndex = 0;
            this.ToolBar.Text = "ToolBar";
            // 
            // mnuFile
            // 
            this.mnuFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiExportExcel,
            this.tsmiImportExcel,
            this.tsExportTemplate,
            this.tsImportTemplate,
            this.newTemplateToolStripMenuItem,
            this.tslSP,
            this.addParameterToolStripMenuItem2,
            this.deleteParameterToolStripMenuItem,
            this.updateParameterNameToolStripMenuItem,
            this.updatePArameterValueToolStripMenuItem,
            this.tslSharedParameter3,
            this.changeMultiValueParameterToolStripMenuItem,
            this.tslApplyParameter,
            this.updateExistingFamilyDefaultParametersToolStripMenuItem,
            this.exportSharedParameterFileToolStripMenuItem,
            this.tsmiInit,
            this.deleteExistingSelectedParametersToolStripMenuItem,
            this.changeDefaultToThisValueToolStripMenuItem,
            this.deleteParametersToolStripMenuItem,
            this.changeDefaultRFAParametersToolStripMenuItem,
            this.tslActions,
            this.btnCancel});
            this.mnuFile.Image = ((System.Drawing.Image)(resources.GetObject("mnuFile.Image")));
            this.mnuFile.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnuFile.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.mnuFile.Name = "mnuFile";
            this.mnuFile.Padding = new System.Windows.Forms.Padding(2);
            this.mnuFile.Size = new System.Drawing.Size(49, 40);
            // 
            // tsmiExportExcel
            // 
            this.tsmiExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("tsmiExportExcel.Image")));
            this.tsmiExportExcel.Name = "tsmiExportExcel";
            this.tsmiExportExcel.Size = new System.Drawing.Size(161, 22);
            this.tsmiExportExcel.Text = "Export Excel";
            this.tsmiExportExcel.ToolTipText = "Export Excel";
            this.tsmiExportExcel.Visible = false;
            // 
            // tsmiImportExcel
            // 
            this.tsmiImportExcel.Image = ((System.Drawing.Image)(resources.GetObject("tsmiImportExcel.Image")));
            this.tsmiImportExcel.Name = "tsmiImportExcel";
            this.tsmiImportExcel.Size = new System.Drawing.Size(161, 22);
            this.tsmiImportExcel.Text = "Import Excel";
            this.tsmiImportExcel.ToolTipText = "Import Excel";
            this.tsmiImportExcel.Visible = false;
            // 
            // tsExportTemplate
            // 
            this.tsExportTemplate.Image = ((System.Drawing.Image)(resources.GetObject("tsExportTemplate.Image")));
            this.tsExportTemplate.Name = "tsExportTemplate";
            this.tsExportTemplate.Size = new System.Drawing.Size(161, 22);
            this.tsExportTemplate.Text = "Export Template";
            this.tsExportTemplate.ToolTipText = "Export Template";
            this.tsExportTemplate.Visible = false;
            // 
            // tsImportTemplate
            // 
            this.tsImportTemplate.Name = "tsImportTemplate";
            this.tsImportTemplate.Size = new System.Drawing.Size(161, 22);
            this.tsImportTemplate.Text = "Import Template";
            this.tsImportTemplate.ToolTipText = "Import Template";
            this.tsImportTemplate.Visible = false;
            // 
            // newTemplateToolStripMenuItem
            // 
            this.newTemplateToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("newTemplateToolStripMenuItem.Image")));
            this.newTemplateToolStripMenuItem.Name = "newTemplateToolStripMenuItem";
            this.newTemplateToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
            this.newTemplateToolStripMenuItem.Text = "New Template";
            this.newTemplateToolStripMenuItem.ToolTipText = "New Template";
            this.newTemplateToolStripMenuItem.Visible = false;
            // 
            // tslSP
            // 
            this.tslSP.Name = "tslSP";
            this.tslSP.Size = new System.Drawing.Size(158, 6);
            this.tslSP.Visible = false;
            // 
            // addParameterToolStripMenuItem2
            // 
            this.addParameterToolStripMenuItem2.Image = ((System.Drawing.Image)(resources.GetObject("addParameterToolStripMenuItem2.Image")));
            this.addParameterToolStripMenuItem2.Name = "addParameterToolStripMenuItem2";
            this.addParameterToolStripMenuItem2.Size = new System.Drawing.Size(161, 22);
            this.addParameterToolStripMenuItem2.Text = "Add Parameter";
            this.addParameterToolStripMenuItem2.ToolTipText = "Add Parameter";
            this.addParameterToolStripMenuItem2.Visible = false;
            // 
            // deleteParameterToolStripMenuItem
            // 
            this.deleteParameterToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("deleteParameterToolStripMenuItem.Image")));
            this.deleteParameterToolStripMenuItem.Name = "deleteParameterToolStripMenuItem";
            this.deleteParameterToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
            this.deleteParameterToolStripMenuItem.Text = "Delete Parameter";
            this.deleteParameterToolStripMenuItem.ToolTipText = "Delete Parameter";
            this.deleteParameterToolStripMenuItem.Visible = false;
            // 
            // updateParameterNameToolStripMenuItem
            // 
            this.updateParameterNameToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("updateParameterNameToolStripMenuItem.Image")));
            this.updateParameterNameToolStripMenuItem.Name = "updateParameterNameToolStripMenuItem";
            this.updateParameterNameToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
            this.updateParameterNameToolStripMenuItem.Text = "Update Parameter Name";
            this.updateParameterNameToolStripMenuItem.ToolTipText = "Update Parameter Name";
            this.updateParameterNameToolStripMenuItem.Visible = false;
            // 
            // updatePArameterValueToolStripMenuItem
            // 
            this.updatePArameterValueToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("updatePArameterValueToolStripMenuItem.Image")));
            this.updatePArameterValueToolStripMenuItem.Name = "updatePArameterValueToolStripMenuItem";
            this.updatePArameterValueToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
            this.updatePArameterValueToolStripMenuItem.Text = "Update Parameter Value";
            this.updatePArameterValueToolStripMenuItem.Click += new System.EventHandler(this.updatePArameterValueToolStripMenuItem_Click);
            // 
            // tslSharedParameter3
            // 
            this.tslSharedParameter3.Name = "tslSharedParameter3";
            this.tslSharedParameter3.Size = new System.Drawing.Size(158, 6);
            // 
            // changeMultiValueParameterToolStripMenuItem
            // 
            this.changeMultiValueParameterToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("changeMultiValueParameterToolStripMenuItem.Image")));
            this.changeMultiValueParameterToolStripMenuItem.Name = "changeMultiValueParameterToolStripMenuItem";
            this.changeMultiValueParameterToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
            this.changeMultiValueParameterToolStripMenuItem.Text = "Change MultiValue Parameter";
            this.changeMultiValueParameterToolStripMenuItem.ToolTipText = "Change MultiValue Parameter";
            this.changeMultiValueParameterToolStripMenuItem.Click += new System.EventHandler(this.changeMultiValueParameterToolStripMenuItem_Click);
            // 
            // tslApplyParameter
            // 
            this.tslApplyParameter.Name = "tslApplyParameter";
            this.tslApplyParameter.Size = new System.Drawing.Size(158, 6);
            // 
            // updateExistingFamilyDefaultParametersToolStripMenuItem
            // 
            this.updateExistingFamilyDefaultParametersToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("updateExistingFamilyDefaultParametersToolStripMenuItem.Image")));
            this.updateExistingFamilyDefaultParametersToolStripMenuItem.Name = "updateExistingFamilyDefaultParametersToolStripMenuItem";
            this.updateExistingFamilyDefaultParametersToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
            this.updateExistingFamilyDefaultParametersToolStripMenuItem.Text = "Update";
            this.updateExistingFamilyDefaultParametersToolStripMenuItem.ToolTipText = "Update Selected Element(s)";
            this.updateExistingFamilyDefaultParametersToolStripMenuItem.Click += new System.EventHandler(this.updateExistingFamilyDefaultParametersToolStripMenuItem_Click);
            // 
            // exportSharedParameterFileToolStripMenuItem
            // 
            this.exportSharedParameterFileToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("exportSharedParameterFileToolStripMenuItem.Image")));
            this.exportSharedParameterFileToolStripMenuItem.Name = "exportSharedParameterFileToolStripMenuItem";
            this.exportSharedParameterFileToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
            this.exportSharedParameterFileToolStripMenuItem.Text = "Export Shared Parameters";
            this.exportSharedParameterFileToolStripMenuItem.Click += new System.EventHandler(this.exportSharedParameterFileToolStripMenuItem_Click);
            // 
            // tsmiInit
            // 
            this.tsmiInit.Image = ((System.Drawing.Image)(resources.GetObject("tsmiInit.Image")));
            this.tsmiInit.Name = "tsmiInit";
            this.tsmiInit.Size = new System.Drawing.Size(161, 22);
            this.tsmiInit.Text = "Reset";
            this.tsmiInit.Click += new System.EventHandler(this.tsmiInit_Click);
            // 
            // deleteExistingSelectedParametersToolStripMenuItem
            // 
            this.deleteExistingSelectedParametersToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("deleteExistingSelectedParametersToolStripMenuItem.Image")));
            this.deleteExistingSelectedParametersToolStripMenuItem.Name = "deleteExistingSelectedParametersToolStripMenuItem";
            this.deleteExistingSelectedParametersToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
            this.deleteExistingSelectedParametersToolStripMenuItem.Text = "Delete Selected Parameter";
            this.deleteExistingSelectedParametersToolStripMenuItem.Click += new System.EventHandler(this.deleteExistingSelectedParametersToolStripMenuItem_Click);
            // 
            // changeDefaultToThisValueToolStripMenuItem
            // 
            this.changeDefaultToThisValueToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("changeDefaultToThisValueToolStripMenuItem.Image")));
            this.changeDefaultToThisValueToolStripMenuItem.Name = "changeDefaultToThisValueToolStripMenuItem";
            this.changeDefaultToThisValueToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
            this.changeDefaultToThisValueToolStripMenuItem.Text = "Change Default to This Value";
            this.changeDefaultToThisValueToolStripMenuItem.Click += new System.EventHandler(this.changeDefaultToThisValueToolStripMenuItem_Click);
            // 
            // deleteParametersToolStripMenuItem
            // 
            this.deleteParametersToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("deleteParametersToolStripMenuItem.Image")));
            this.deleteParametersToolStripMenuItem.Name = "deleteParametersToolStripMenuItem";
            this.deleteParametersToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
            this.deleteParametersToolStripMenuItem.Text = "Delete";
            this.deleteParametersToolStripMenuItem.ToolTipText = "Delete";
            this.deleteParametersToolStripMenuItem.Click += new System.EventHandler(this.deleteParametersToolStripMenuItem_Click);
            // 
            // changeDefaultRFAParametersToolStripMenuItem
            // 
            this.changeDefaultRFAParametersToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("changeDefaultRFAParametersToolStripMenuItem.Image")));
            this.changeDefaultRFAParametersToolStripMenuItem.Name = "changeDefaultRFAParametersToolStripMenuItem";
            this.changeDefaultRFAParametersToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
            this.changeDefaultRFAParametersToolStripMenuItem.Text = "Change Default RFA Parameters";
            this.changeDefaultRFAParametersToolStripMenuItem.ToolTipText = "Change Default RFA Parameters";
            this.changeDefaultRFAParametersToolStripMenuItem.Click += new System.EventHandler(this.changeDefaultRFAParametersToolStripMenuItem_Click);
            // 
            // tslActions
            // 
            this.tslActions.Name = "tslActions";
            this.tslActions.Size = new System.Drawing.Size(158, 6);
            // 
            // btnCancel
            // 
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(161, 22);
            this.btnCancel.Text = "Close";
            this.btnCancel.ToolTipText = "Close";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnRefreshGrid
            // 
            this.btnRefreshGrid.Image = ((System.Drawing.Image)(resources.GetObject("btnRefreshGrid.Image")));
            this.btnRefreshGrid.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRefreshGrid.Name = "btnRefreshGrid";
            this.btnRefreshGrid.Size = new System.Drawing.Size(51, 40);
            this.btnRefreshGrid.Text = "Export Excel";
            this.btnRefreshGrid.Visible = false;
            // 
            // btnImport
            // 
            this.btnImport.Image = ((System.Drawing.Image)(resources.GetObject("btnImport.Image")));
            this.btnImport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(56, 40);
            this.btnImport.Text = "Import Excel";
            this.btnImport.Visible = false;
            // 
            // btnExport
            // 
            this.btnExport.Image = ((System.Drawing.Image)(resources.GetObject("btnExport.Image")));
            this.btnExport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(51, 40);
            this.btnExport.Text = "Export Template";
            this.btnExport.Visible = false;
            // 
            // btnNewTemplate
            // 
            this.btnNewTemplate.Image = ((System.Drawing.Image)(resources.GetObject("btnNewTemplate.Image")));
            this.btnNewTemplate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNewTemplate.Name = "btnNewTemplate";
            this.btnNewTemplate.Size = new System.Drawing.Size(52, 40);
            this.btnNewTemplate.Text = "New Template";
            this.btnNewTemplate.Visible = false;
            // 
            // tslMain
            // 
            this.tslMain.Name = "tslMain";
            this.tslMain.Size = new System.Drawing.Size(6, 43);
            this.tslMain.Visible = false;
            // 
            // btnAddParameterMenu
            // 
            this.btnAddParameterMenu.Image = ((System.Drawing.Image)(resources.GetObject("btnAddParameterMenu.Image")));
            this.btnAddParameterMenu.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAddParameterMenu.Name = "btnAddParameterMenu";
            this.btnAddParameterMenu.Size = new System.Drawing.Size(46, 40);
            this.btnAddParameterMenu.Text = "Add Parameter";
            this.btnAddParameterMenu.Visible = false;
            // 
            // btnDelParameter
            // 
            this.btnDelParameter.Image = ((System.Drawing.Image)(resources.GetObject("btnDelParameter.Image")));
            this.btnDelParameter.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDelParameter.Name = "btnDelParameter";
            this.btnDelParameter.Size = new System.Drawing.Size(55, 40);
            this.btnDelParameter.Text = "Delete Parameter";
            this.btnDelParameter.Visible = false;
            // 
            // btnUpdateParameterName
            // 
            this.btnUpdateParameterName.Image = ((System.Drawing.Image)(resources.GetObject("btnUpdateParameterName.Image")));
            this.btnUpdateParameterName.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnUpdateParameterName.Name = "btnUpdateParameterName";
            this.btnUpdateParameterName.Size = new System.Drawing.Size(55, 40);
            this.btnUpdateParameterName.Text = "Update Parameter Name";
            this.btnUpdateParameterName.Visible = false;
            // 
            // btnUpdateParameterValue
            // 
            this.btnUpdateParameterValue.Image = ((System.Drawing.Image)(resources.GetObject("btnUpdateParameterValue.Image")));
            this.btnUpdateParameterValue.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnUpdateParameterValue.Name = "btnUpdateParameterValue";
            this.btnUpdateParameterValue.Size = new System.Drawing.Size(66, 40);
            this.btnUpdateParameterValue.Text = "Update Parameter Value";
            this.btnUpdateParameterValue.Click += new System.EventHandler(this.updatePArameterValueToolStripMenuItem_Click);
            // 
            // tslSharedParameter1
            // 
            this.tslSharedParameter1.Name = "tslSharedParameter1";
            this.tslSharedParameter1.Size = new System.Drawing.Size(6, 43);
            // 
            // btnChangeMultiValueParameter
            // 
            this.btnChangeMultiValueParameter.Image = ((System.Drawing.Image)(resources.GetObject("btnChangeMultiValueParameter.Image")));
            this.btnChangeMultiValueParameter.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnChangeMultiValueParameter.Name = "btnChangeMultiValueParameter";
            this.btnChangeMultiValueParameter.Size = new System.Drawing.Size(69, 40);
            this.btnChangeMultiValueParameter.Text = "Change MultiValue Parameter";
            this.btnChangeMultiValueParameter.ToolTipText = "Change MultiValue Parameter";
            this.btnChangeMultiValueParameter.Click += new System.EventHandler(this.btnChangeMultiValueParameter_Click);
            // 
            // tslApplyParams
            // 
            this.tslApplyParams.Name = "tslApplyParams";
            this.tslApplyParams.Size = new System.Drawing.Size(6, 43);
            // 
            // btnUpdateExistingParameters
            // 
            this.btnUpdateExistingParameters.Image = ((System.Drawing.Image)(resources.GetObject("btnUpdateExistingParameters.Image")));
            this.btnUpdateExistingParameters.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnUpdateExistingParameters.Name = "btnUpdateExistingParameters";
            this.btnUpdateExistingParameters.Size = new System.Drawing.Size(52, 40);
            this.btnUpdateExistingParameters.Text = "Update";
            this.btnUpdateExistingParameters.ToolTipText = "Update Selected Element(s)";
            this.btnUpdateExistingParameters.Click += new System.EventHandler(this.btnUpdateExistingParameters_Click);
            // 
            // btnExportSharedParameterFile
            // 
            this.btnExportSharedParameterFile.Image = ((System.Drawing.Image)(resources.GetObject("btnExportSharedParameterFile.Image")));
            this.btnExportSharedParameterFile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnExportSharedParameterFile.Name = "btnExportSharedParameterFile";
            this.btnExportSharedParameterFile.Size = new System.Drawing.Size(62, 40);
            this.btnExportSharedParameterFile.Text = "Export Shared Parameters";
            this.btnExportSharedParameterFile.Click += new System.EventHandler(this.ExportSharedParameterClick);
            // 
            // btnChangeDefaultRFAParameters
            // 
            this.btnChangeDefaultRFAParameters.Image = ((System.Drawing.Image)(resources.GetObject("btnChangeDefaultRFAParameters.Image")));
            this.btnChangeDefaultRFAParameters.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnChangeDefaultRFAParameters.Name = "btnChangeDefaultRFAParameters";
            this.btnChangeDefaultRFAParameters.Size = new System.Drawing.Size(69, 40);
            this.btnChangeDefaultRFAParameters.Text = "Reset";
            this.btnChangeDefaultRFAParameters.ToolTipText = "Reset";
            this.btnChangeDefaultRFAParameters.Click += new System.EventHandler(this.resetTool_Click);
            // 
            // btnDeleteParameters
            // 
            this.btnDeleteParameters.Image = ((System.Drawing.Image)(resources.GetObject("btnDeleteParameters.Image")));
            this.btnDeleteParameters.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDeleteParameters.Name = "btnDeleteParameters";
            this.btnDeleteParameters.Size = new System.Drawing.Size(60, 40);
            this.btnDeleteParameters.Text = "Delete";
            this.btnDeleteParameters.ToolTipText = "Delete";
            this.btnDeleteParameters.Click += new System.EventHandler(this.btnDeleteParameters_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sslStatus,
            this.tsStatus,
            this.lblStatus});
            this.statusStrip1.Location = new System.Drawing.Point(0, 367);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(584, 22);
            this.statusStrip1.TabIndex = 3;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // sslStatus
            // 
            this.sslStatus.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.sslStatus.DropDownButtonWidth = 0;
            this.sslStatus.Image = ((System.Drawing.Image)(resources.GetObject("sslStatus.Image")));
            this.sslStatus.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sslStatus.Name = "sslStatus";
            this.sslStatus.Size = new System.Drawing.Size(48, 20);
            this.sslStatus.Text = "Ready";
            this.sslStatus.Visible = false;
            this.sslStatus.ButtonClick += new System.EventHandler(this.btnAction_Click);
            // 
            // tsStatus
            // 
            this.tsStatus.Name = "tsStatus";
            this.tsStatus.Size = new System.Drawing.Size(300, 16);
            this.tsStatus.Visible = false;
            // 
            // lblStatus
            // 
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(39, 17);
            this.lblStatus.Text = "Ready";
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(483, 9);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(93, 21);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // pnlCommandButtons
            // 
            this.pnlCommandButtons.Controls.Add(this.btnOK);
            this.pnlCommandButtons.Controls.Add(this.btnClose);
            this.pnlCommandButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlCommandButtons.Location = new System.Drawing.Point(0, 324);
            this.pnlCommandButtons.Name = "pnlCommandButtons";
            this.pnlCommandButtons.Size = new System.Drawing.Size(584, 43);
            this.pnlCommandButtons.TabIndex = 2;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(384, 9);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(93, 21);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "&Next >>";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Visible = false;
            this.btnOK.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // uwWizard
            // 
            this.uwWizard.Controls.Add(this.tabPreProcessing);
            this.uwWizard.Controls.Add(this.tabRevitParameters);
            this.uwWizard.Controls.Add(this.tabParameterStatusResults);
            this.uwWizard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uwWizard.Location = new System.Drawing.Point(0, 43);
            this.uwWizard.Name = "uwWizard";
            this.uwWizard.SelectedIndex = 0;
            this.uwWizard.Size = new System.Drawing.Size(584, 281);
            this.uwWizard.TabIndex = 1;
            this.uwWizard.SelectedIndexChanged += new System.EventHandler(this.uwWizard_SelectedIndexChanged);
            this.uwWizard.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.uwWizard_Selecting);
            // 
            // tabPreProcessing
            // 
            this.tabPreProcessing.BackColor = System.Drawing.SystemColors.Control;
            this.tabPreProcessing.Controls.Add(this.pnSelectionSet);
            this.tabPreProcessing.Controls.Add(this.btnGetSelection);
            this.tabPreProcessing.Controls.Add(this.pnFilters);
            this.tabPreProcessing.Controls.Add(this.lblComboEditManufacturers);
            this.tabPreProcessing.Controls.Add(this.lblComboEditCategories);
            this.tabPreProcessing.Controls.Add(this.txtUserFilter);
            this.tabPreProcessing.Location = new System.Drawing.Point(4, 22);
            this.tabPreProcessing.Name = "tabPreProcessing";
            this.tabPreProcessing.Padding = new System.Windows.Forms.Padding(3);
            this.tabPreProcessing.Size = new System.Drawing.Size(576, 255);
            this.tabPreProcessing.TabIndex = 0;
            this.tabPreProcessing.Text = "Preprocessing";
            // 
            // pnSelectionSet
            // 
            this.pnSelectionSet.Controls.Add(this.lblSelectSet);
            this.pnSelectionSet.Controls.Add(this.chkListSelection);
            this.pnSelectionSet.Controls.Add(this.btnSelect);
            this.pnSelectionSet.Controls.Add(this.btnDeSelect);
            this.pnSelectionSet.Controls.Add(this.btnClearSelection);
            this.pnSelectionSet.Location = new System.Drawing.Point(283, 57);
            this.pnSelectionSet.Name = "pnSelectionSet";
            this.pnSelectionSet.Size = new System.Drawing.Size(285, 194);
            this.pnSelectionSet.TabIndex = 5;
            // 
            // lblSelectSet
            // 
            this.lblSelectSet.AutoSize = true;
            this.lblSelectSet.Location = new System.Drawing.Point(10, 7);
            this.lblSelectSet.Name = "lblSelectSet";
            this.lblSelectSet.Size = new System.Drawing.Size(58, 13);
            this.lblSelectSet.TabIndex = 4;
            this.lblSelectSet.Text = "Selection:";
            // 
            // chkListSelection
            // 
            this.chkListSelection.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chkListSelection.CheckOnClick = true;
            this.chkListSelection.FormattingEnabled = true;
            this.chkListSelection.Location = new System.Drawing.Point(10, 33);
            this.chkListSelection.Name = "chkListSelection";
            this.chkListSelection.Size = new System.Drawing.Size(268, 139);
            this.chkListSelection.Sorted = true;
            this.chkListSelection.TabIndex = 11;
            // 
            // btnSelect
            // 
            this.btnSelect.Location = new System.Drawing.Point(80, 6);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(43, 21);
            this.btnSelect.TabIndex = 6;
            this.btnSelect.Text = "All";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // btnDeSelect
            // 
            this.btnDeSelect.Location = new System.Drawing.Point(129, 6);
            this.btnDeSelect.Name = "btnDeSelect";
            this.btnDeSelect.Size = new System.Drawing.Size(43, 21);
            this.btnDeSelect.TabIndex = 7;
            this.btnDeSelect.Text = "None";
            this.btnDeSelect.UseVisualStyleBackColor = true;
            this.btnDeSelect.Click += new System.EventHandler(this.btnDeselect_Click);
            // 
            // btnClearSelection
            // 
            this.btnClearSelection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClearSelection.Location = new System.Drawing.Point(185, 7);
            this.btnClearSelection.Name = "btnClearSelection";
            this.btnClearSelection.Size = new System.Drawing.Size(93, 21);
            this.btnClearSelection.TabIndex = 10;
            this.btnClearSelection.Text = "Clear Selection";
            this.btnClearSelection.UseVisualStyleBackColor = true;
            this.btnClearSelection.Click += new System.EventHandler(this.btnClearSelection_Click);
            // 
            // btnGetSelection
            // 
            this.btnGetSelection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGetSelection.Location = new System.Drawing.Point(475, 30);
            this.btnGetSelection.Name = "btnGetSelection";
            this.btnGetSelection.Size = new System.Drawing.Size(93, 21);
            this.btnGetSelection.TabIndex = 3;
            this.btnGetSelection.Text = "Get Selection";
            this.btnGetSelection.UseVisualStyleBackColor = true;
            this.btnGetSelection.Click += new System.EventHandler(this.btnGetSelection_Click);
            // 
            // pnFilters
            // 
            this.pnFilters.Controls.Add(this.lblFilters);
            this.pnFilters.Controls.Add(this.chkListBoxFilter);
            this.pnFilters.Controls.Add(this.btnDeSelectAllFilter);
            this.pnFilters.Controls.Add(this.btnSelectAllFilter);
            this.pnFilters.Location = new System.Drawing.Point(8, 57);
            this.pnFilters.Name = "pnFilters";
            this.pnFilters.Size = new System.Drawing.Size(269, 195);
            this.pnFilters.TabIndex = 4;
            // 
            // lblFilters
            // 
            this.lblFilters.AutoSize = true;
            this.lblFilters.Location = new System.Drawing.Point(12, 10);
            this.lblFilters.Name = "lblFilters";
            this.lblFilters.Size = new System.Drawing.Size(66, 13);
            this.lblFilters.TabIndex = 4;
            this.lblFilters.Text = "Categories:";
            // 
            // chkListBoxFilter
            // 
            this.chkListBoxFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chkListBoxFilter.CheckOnClick = true;
            this.chkListBoxFilter.FormattingEnabled = true;
            this.chkListBoxFilter.Location = new System.Drawing.Point(12, 33);
            this.chkListBoxFilter.Name = "chkListBoxFilter";
            this.chkListBoxFilter.Size = new System.Drawing.Size(249, 139);
            this.chkListBoxFilter.Sorted = true;
            this.chkListBoxFilter.TabIndex = 11;
            this.chkListBoxFilter.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.chkListBoxFilter_ItemCheck);
            // 
            // btnDeSelectAllFilter
            // 
            this.btnDeSelectAllFilter.Location = new System.Drawing.Point(133, 6);
            this.btnDeSelectAllFilter.Name = "btnDeSelectAllFilter";
            this.btnDeSelectAllFilter.Size = new System.Drawing.Size(43, 21);
            this.btnDeSelectAllFilter.TabIndex = 7;
            this.btnDeSelectAllFilter.Text = "None";
            this.btnDeSelectAllFilter.UseVisualStyleBackColor = true;
            this.btnDeSelectAllFilter.Click += new System.EventHandler(this.btnDeselectAllFilter_Click);
            // 
            // btnSelectAllFilter
            // 
            this.btnSelectAllFilter.Location = new System.Drawing.Point(84, 6);
            this.btnSelectAllFilter.Name = "btnSelectAllFilter";
            this.btnSelectAllFilter.Size = new System.Drawing.Size(43, 21);
            this.btnSelectAllFilter.TabIndex = 6;
            this.btnSelectAllFilter.Text = "All";
            this.btnSelectAllFilter.UseVisualStyleBackColor = true;
            this.btnSelectAllFilter.Click += new System.EventHandler(this.btnSelectAllFilter_Click);
            // 
            // lblComboEditManufacturers
            // 
            this.lblComboEditManufacturers.AutoSize = true;
            this.lblComboEditManufacturers.Location = new System.Drawing.Point(8, 12);
            this.lblComboEditManufacturers.Name = "lblComboEditManufacturers";
            this.lblComboEditManufacturers.Size = new System.Drawing.Size(119, 13);
            this.lblComboEditManufacturers.TabIndex = 0;
            this.lblComboEditManufacturers.Text = "Filters to find elements to update:";
            // 
            // lblComboEditCategories
            // 
            this.lblComboEditCategories.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblComboEditCategories.AutoSize = true;
            this.lblComboEditCategories.ForeColor = System.Drawing.Color.Red;
            this.lblComboEditCategories.Location = new System.Drawing.Point(207, 12);
            this.lblComboEditCategories.Name = "lblComboEditCategories";
            this.lblComboEditCategories.Size = new System.Drawing.Size(260, 13);
            this.lblComboEditCategories.TabIndex = 1;
            this.lblComboEditCategories.Text = "Shared parameters can not be applied to category iteself";
            this.lblComboEditCategories.Visible = false;
            // 
            // txtUserFilter
            // 
            this.txtUserFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtUserFilter.Location = new System.Drawing.Point(8, 31);
            this.txtUserFilter.Name = "txtUserFilter";
            this.txtUserFilter.Size = new System.Drawing.Size(461, 20);
            this.txtUserFilter.TabIndex = 2;
            // 
            // tabRevitParameters
            // 
            this.tabRevitParameters.BackColor = System.Drawing.SystemColors.Control;
            this.tabRevitParameters.Controls.Add(this.gridParameterValues);
            this.tabRevitParameters.Controls.Add(this.pnlGetParameterExcel);
            this.tabRevitParameters.Controls.Add(this.pnlInstructions);
            this.tabRevitParameters.Location = new System.Drawing.Point(4, 22);
            this.tabRevitParameters.Name = "tabRevitParameters";
            this.tabRevitParameters.Padding = new System.Windows.Forms.Padding(3);
            this.tabRevitParameters.Size = new System.Drawing.Size(576, 255);
            this.tabRevitParameters.TabIndex = 1;
            this.tabRevitParameters.Text = "Processing";
            // 
            // gridParameterValues
            // 
            this.gridParameterValues.DataSource = this.parameterDataSet;
            this.gridParameterValues.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.gridParameterValues.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.gridParameterValues.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.gridParameterValues.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.gridParameterValues.DisplayLayout.GroupByBox.Hidden = true;
            this.gridParameterValues.DisplayLayout.MaxColScrollRegions = 1;
            this.gridParameterValues.DisplayLayout.MaxRowScrollRegions = 1;
            this.gridParameterValues.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.gridParameterValues.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.gridParameterValues.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.gridParameterValues.DisplayLayout.Override.CellPadding = 0;
            this.gridParameterValues.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.gridParameterValues.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            this.gridParameterValues.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.gridParameterValues.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.gridParameterValues.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.gridParameterValues.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.gridParameterValues.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridParameterValues.Location = new System.Drawing.Point(3, 55);
            this.gridParameterValues.Name = "gridParameterValues";
            this.gridParameterValues.Size = new System.Drawing.Size(570, 159);
            this.gridParameterValues.TabIndex = 3;
            this.gridParameterValues.Text = "ultraGrid1";
            this.gridParameterValues.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.gridParameterValues_InitializeRow);
            // 
            // pnlGetParameterExcel
            // 
            this.pnlGetParameterExcel.Controls.Add(this.cboManufacturers);
            this.pnlGetParameterExcel.Controls.Add(this.lblManufacturer);
            this.pnlGetParameterExcel.Controls.Add(this.btnExcelGetParameters);
            this.pnlGetParameterExcel.Controls.Add(this.btnOpenSourceTemplate);
            this.pnlGetParameterExcel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlGetParameterExcel.Location = new System.Drawing.Point(3, 214);
            this.pnlGetParameterExcel.Name = "pnlGetParameterExcel";
            this.pnlGetParameterExcel.Size = new System.Drawing.Size(570, 38);
            this.pnlGetParameterExcel.TabIndex = 2;
            // 
            // cboManufacturers
            // 
            this.cboManufacturers.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cboManufacturers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboManufacturers.FormattingEnabled = true;
            this.cboManufacturers.Location = new System.Drawing.Point(299, 9);
            this.cboManufacturers.Name = "cboManufacturers";
            this.cboManufacturers.Size = new System.Drawing.Size(168, 21);
            this.cboManufacturers.TabIndex = 3;
            // 
            // lblManufacturer
            // 
            this.lblManufacturer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblManufacturer.AutoSize = true;
            this.lblManufacturer.Location = new System.Drawing.Point(213, 14);
            this.lblManufacturer.Name = "lblManufacturer";
            this.lblManufacturer.Size = new System.Drawing.Size(79, 13);
            this.lblManufacturer.TabIndex = 2;
            this.lblManufacturer.Text = "Manufacturer:";
            // 
            // btnExcelGetParameters
            // 
            this.btnExcelGetParameters.Location = new System.Drawing.Point(5, 9);
            this.btnExcelGetParameters.Name = "btnExcelGetParameters";
            this.btnExcelGetParameters.Size = new System.Drawing.Size(93, 22);
            this.btnExcelGetParameters.TabIndex = 1;
            this.btnExcelGetParameters.Text = "Get Parameters";
            this.btnExcelGetParameters.UseVisualStyleBackColor = true;
            this.btnExcelGetParameters.Click += new System.EventHandler(this.btnExcelGetParameters_Click);
            // 
            // btnOpenSourceTemplate
            // 
            this.btnOpenSourceTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOpenSourceTemplate.Location = new System.Drawing.Point(473, 9);
            this.btnOpenSourceTemplate.Name = "btnOpenSourceTemplate";
            this.btnOpenSourceTemplate.Size = new System.Drawing.Size(93, 22);
            this.btnOpenSourceTemplate.TabIndex = 1;
            this.btnOpenSourceTemplate.Text = "Load Template";
            this.btnOpenSourceTemplate.UseVisualStyleBackColor = true;
            this.btnOpenSourceTemplate.Click += new System.EventHandler(this.btnOpenSourceTemplate_Click);
            // 
            // pnlInstructions
            // 
            this.pnlInstructions.Controls.Add(this.label2);
            this.pnlInstructions.Controls.Add(this.label3);
            this.pnlInstructions.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlInstructions.Location = new System.Drawing.Point(3, 3);
            this.pnlInstructions.Name = "pnlInstructions";
            this.pnlInstructions.Size = new System.Drawing.Size(570, 52);
            this.pnlInstructions.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.Location = new System.Drawing.Point(7, 5);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(556, 42);
            this.label2.TabIndex = 2;
            this.label2.Text = resources.GetString("label2.Text");
            this.label2.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(20, 13);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(68, 13);
            this.label3.TabIndex = 1;
            this.label3.Text = "Instructions:";
            // 
            // tabParameterStatusResults
            // 
            this.tabParameterStatusResults.BackColor = System.Drawing.SystemColors.Control;
            this.tabParameterStatusResults.Controls.Add(this.lstProcessingResults);
            this.tabParameterStatusResults.Controls.Add(this.pnlResultsMessage);
            this.tabParameterStatusResults.Location = new System.Drawing.Point(4, 22);
            this.tabParameterStatusResults.Name = "tabParameterStatusResults";
            this.tabParameterStatusResults.Padding = new System.Windows.Forms.Padding(3);
            this.tabParameterStatusResults.Size = new System.Drawing.Size(576, 255);
            this.tabParameterStatusResults.TabIndex = 2;
            this.tabParameterStatusResults.Text = "Status";
            // 
            // lstProcessingResults
            // 
            this.lstProcessingResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstProcessingResults.FormattingEnabled = true;
            this.lstProcessingResults.Location = new System.Drawing.Point(3, 55);
            this.lstProcessingResults.Name = "lstProcessingResults";
            this.lstProcessingResults.Size = new System.Drawing.Size(570, 197);
            this.lstProcessingResults.Sorted = true;
            this.lstProcessingResults.TabIndex = 2;
            // 
            // pnlResultsMessage
            // 
            this.pnlResultsMessage.Controls.Add(this.lblInstr2);
            this.pnlResultsMessage.Controls.Add(this.lblStep4);
            this.pnlResultsMessage.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlResultsMessage.Location = new System.Drawing.Point(3, 3);
            this.pnlResultsMessage.Name = "pnlResultsMessage";
            this.pnlResultsMessage.Size = new System.Drawing.Size(570, 52);
            this.pnlResultsMessage.TabIndex = 1;
            // 
            // lblInstr2
            // 
            this.lblInstr2.AutoSize = true;
            this.lblInstr2.Location = new System.Drawing.Point(5, 35);
            this.lblInstr2.Name = "lblInstr2";
            this.lblInstr2.Size = new System.Drawing.Size(179, 13);
            this.lblInstr2.TabIndex = 1;
            this.lblInstr2.Text = "Processed all selected elements";
            // 
            // lblStep4
            // 
            this.lblStep4.AutoSize = true;
            this.lblStep4.Location = new System.Drawing.Point(20, 13);
            this.lblStep4.Name = "lblStep4";
            this.lblStep4.Size = new System.Drawing.Size(68, 13);
            this.lblStep4.TabIndex = 1;
            this.lblStep4.Text = "Instructions:";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 389);
            this.Controls.Add(this.uwWizard);
            this.Controls.Add(this.pnlCommandButtons);
            this.Controls.Add(this.ToolBar);
            this.Controls.Add(this.statusStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(600, 350);
            this.Name = "MainForm";
            this.Text = "TELBEZO Parameter Jammer";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.Resize += new System.EventHandler(this.MainForm_Resize);
            this.ToolBar.ResumeLayout(false);
            this.ToolBar.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.pnlCommandButtons.ResumeLayout(false);
            this.uwWizard.ResumeLayout(false);
            this.tabPreProcessing.ResumeLayout(false);
            this.tabPreProcessing.PerformLayout();
            this.pnSelectionSet.ResumeLayout(false);
            this.pnSelectionSet.PerformLayout();
            this.pnFilters.ResumeLayout(false);
            this.pnFilters.PerformLayout();
            this.tabRevitParameters.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridParameterValues)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.parameterDataSet)).EndInit();
            this.pnlGetParameterExcel.ResumeLayout(false);
            this.pnlGetParameterExcel.PerformLayout();
            this.pnlInstructions.ResumeLayout(false);
            this.pnlInstructions.PerformLayout();
            this.tabParameterStatusResults.ResumeLayout(false);
            this.pnlResultsMessage.ResumeLayout(false);
            this.pnlResultsMessage.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private ToolStrip ToolBar;
        private StatusStrip statusStrip1;
        private ToolStripSplitButton sslStatus;
        private ToolStripProgressBar tsStatus;
        private ToolStripStatusLabel lblStatus;
        private Button btnClose;
        private Panel pnlCommandButtons;
        private Button btnOK;
        private UserControls.WizardControl uwWizard;
        private TabPage tabPreProcessing;
        private Panel pnFilters;
        private CheckedListBox chkListBoxFilter;
        private Button btnDeSelectAllFilter;
        private Button btnSelectAllFilter;
        private Label lblComboEditManufacturers;
        private UltraGrid gridParameterValues;
        private UltraDataSource parameterDataSet;
        private TabPage tabRevitParameters;
        private Panel pnlGetParameterExcel;
        private ComboBox cboManufacturers;
        private Label lblManufacturer;
        private Button btnExcelGetParameters;
        private Button btnOpenSourceTemplate;
        private Panel pnlInstructions;
        private Label label2;
        private Label label3;
        private Label lblComboEditCategories;
        private TextBox txtUserFilter;
        private Label lblFilters;
        private TabPage tabParameterStatusResults;
        private ListBox lstProcessingResults;
        private Panel pnlResultsMessage;
        private Label lblInstr2;
        private Label lblStep4;
        private ToolStripDropDownButton mnuFile;
        private ToolStripMenuItem tsExportTemplate;
        private ToolStripSeparator tslSP;
        private ToolStripMenuItem tsImportTemplate;
        private ToolStripMenuItem tsmiExportExcel;
        private ToolStripMenuItem tsmiImportExcel;
        private ToolStripButton btnRefreshGrid;
        private ToolStripButton btnImport;
        private ToolStripButton btnExport;
        private ToolStripMenuItem btnCancel;
        private ToolStripMenuItem tsmiInit;
        private ToolStripMenuItem addParameterToolStripMenuItem2;
        private ToolStripMenuItem deleteParameterToolStripMenuItem;
        private ToolStripMenuItem updateParameterNameToolStripMenuItem;
        private ToolStripMenuItem updatePArameterValueToolStripMenuItem;
        private ToolStripMenuItem updateExistingFamilyDefaultParametersToolStripMenuItem;
        private ToolStripMenuItem exportSharedParameterFileToolStripMenuItem;
        private ToolStripMenuItem deleteExistingSelectedParametersToolStripMenuItem;
        private ToolStripMenuItem changeDefaultToThisValueToolStripMenuItem;
        private ToolStripMenuItem deleteParametersToolStripMenuItem;
        private ToolStripMenuItem changeDefaultRFAParametersToolStripMenuItem;
        private ToolStripButton btnNewTemplate;
        private ToolStripSeparator tslMain;
        private ToolStripButton btnAddParameterMenu;
        private ToolStripButton btnDelParameter;
        private ToolStripButton btnUpdateParameterName;
        private ToolStripButton btnUpdateParameterValue;
        private ToolStripSeparator tslSharedParameter1;
        private ToolStripButton btnChangeMultiValueParameter;
        private ToolStripMenuItem changeMultiValueParameterToolStripMenuItem;
        private ToolStripMenuItem newTemplateToolStripMenuItem;
        private ToolStripSeparator tslSharedParameter3;
        private ToolStripSeparator tslApplyParameter;
        private ToolStripSeparator tslActions;
        private ToolStripSeparator tslApplyParams;
        private ToolStripButton btnUpdateExistingParameters;
        private ToolStripButton btnExportSharedParameterFile;
        private ToolStripButton btnChangeDefaultRFAParameters;
        private ToolStripButton btnDeleteParameters;
        private Panel pnSelectionSet;
        private Label lblSelectSet;
        private CheckedListBox chkListSelection;
        private Button btnDeSelect;
        private Button btnSelect;
        private Button btnClearSelection;
        private Button btnGetSelection;
    }
}
