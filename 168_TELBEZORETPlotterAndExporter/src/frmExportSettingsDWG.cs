/*
 * Lets a user edit one AutoCAD (DWG) export setting inside a plot-and-export configuration row:
 * the export folder, the Revit DWG/DXF setup name, subfolder and file-deletion flags, and the view
 * and sheet file-naming rules. The constructor fills the setup-name list from the open document,
 * and the Shown handler then copies the stored row into the controls. On Save, the control values
 * are first written into a copy of the whole dataset and validated there. Only after validation
 * passes are the same values written into the live row. The quick-config handler also builds a
 * copy from the unsaved control values and copies it to other export formats of the live row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TELBEZO.RET.PlotterAndExporterData;
using TELBEZO.RET.PlotterAndExporter.UserControls;
using TELBEZO.Util.DebugTools;
using TELBEZO.Util.LoggingTools;


namespace TELBEZO.RET.PlotterAndExporter
{
    /// <summary>
    /// Form that allows user to specify settings.
    /// </summary>
    internal partial class frmExportSettingsDWG : Form
    {
        //	Private variables.
        private PlotterAndExporterDS.PlotAndExportConfigRow m_PlotAndExportConfigRow;
        /// <summary>
        /// Supplies the document, its view and sheet names, and the file-naming parameter helpers
        /// that both the load and validation steps use.
        /// </summary>
        private RevitDocumentFunctions m_RevitAddInDLL;
        /// <summary>
        /// Either the caller's default export file name or, when that is blank, the default date
        /// format; the default file-naming parameters are built from it.
        /// </summary>
        private string m_sDefaultExportTextFileNameWithoutExtension;
        private string m_sSaveDrawingSettingsFileName;
        /// <summary>
        /// Identifies which DWG setting row of the configuration this form edits; every read and
        /// write looks the row up again by this ID rather than holding it.
        /// </summary>
        private Guid m_ExportDWGSettingGuid;

        /// <summary>
        /// Owns components such as the tooltip so that Dispose releases them together.
        /// </summary>
        private IContainer components;
        private Label label1;
        private Button btnOK;
        private Button btnCancel;
        private Button btnOpenFolder;
        private TextBox tbExportFolder;
        private Label label2;
        private GroupBox groupBox1;
        private Button btnUpdateBrowserIsolationFormat;
        private ctlFileNameConfig m_ctlFileNameConfig;
        private ComboBox cmbDWGExportSettings;
        private Label label12;
        private CheckBox chkExportViewsAndLinksAsXRefs;
        private ToolTip toolTip1;
        private CheckBox chkDeletePCPAndPAGFilesForThisExportSetting;
        private Button btnSelectDWGExportFormats;
        private Label label3;
        private CheckBox chkCreateTimeStampedSubfolder;
        private CheckBox chkCreateDateStampedSubfolder;


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="oPlotAndExportConfigRow"></param>
        /// <param name="oRevitAddInDLL"></param>
        /// <param name="sDefaultExportTextFileName"></param>
        /// <param name="sSaveDrawingSettingsFileName"></param>
        /// <param name="ExportDWGSettingGuid"></param>
        public frmExportSettingsDWG(PlotterAndExporterDS.PlotAndExportConfigRow oPlotAndExportConfigRow,
            RevitDocumentFunctions oRevitAddInDLL,
            string sDefaultExportTextFileName,
            string sSaveDrawingSettingsFileName,
            Guid ExportDWGSettingGuid)
        {
            // The controls must exist before the combo box can be filled further down.
            InitializeComponent();  //  Required by the designer to be first.

            // Starts as Cancel so closing the window any way other than a successful save reports
            // Cancel to the caller.
            this.DialogResult = DialogResult.Cancel;

            // The arguments are checked only after InitializeComponent, so a null argument still
            // throws before any data is loaded.
            if (oPlotAndExportConfigRow == null)
            {
                throw new ArgumentNullException("oPlotAndExportConfigRow");
            }
            if (oRevitAddInDLL == null)
            {
                throw new ArgumentNullException("oRevitAddInDLL");
            }

            m_ExportDWGSettingGuid = ExportDWGSettingGuid;
            m_PlotAndExportConfigRow = oPlotAndExportConfigRow;
            m_RevitAddInDLL = oRevitAddInDLL;
            m_sDefaultExportTextFileNameWithoutExtension = sDefaultExportTextFileName;
            m_sSaveDrawingSettingsFileName = sSaveDrawingSettingsFileName;
            // A null, empty or whitespace name is replaced, so later file-naming setup always has
            // a non-blank base name to parse.
            if (string.IsNullOrWhiteSpace(sDefaultExportTextFileName))
            {
                m_sDefaultExportTextFileNameWithoutExtension = DateFormats.GetDefaultDateFormat();
            }

            // Fills the combo with the setup names found in the current document; the stored name
            // is matched against this list when the form is shown.
            List<string> dwgExportSettingsNames = ExportDWG.GetDWGExportSettingsNames(oRevitAddInDLL.AccessDocument(), true);
            cmbDWGExportSettings.Items.Clear();
            foreach (string sName in dwgExportSettingsNames)
            {
                cmbDWGExportSettings.Items.Add(sName);
            }
        }



        

        /// <summary>
        /// Reads in data from oPlotAndExportConfigDS and puts it into the dialog's controls.
        /// </summary>
        /// <param name="oPlotAndExportConfigRow"></param>
        private void LoadDataGridFromPlotAndExportConfigDataSet(PlotterAndExporterDS.PlotAndExportConfigRow oPlotAndExportConfigRow)
        {
            if (oPlotAndExportConfigRow == null)
            {
                throw new ArgumentNullException("oPlotAndExportConfigRow");
            }

            // The same ID lookup is repeated in the save method, so load and save always address
            // the same setting row.
            PlotterAndExporterDS.ExportDWGSettingRow oExportDWGSettingRow = oPlotAndExportConfigRow.GetSingleExportDWGSettingRowWithID(m_ExportDWGSettingGuid);

            // Builds the prefix for the three tab captions below. For example, a display name of
            // "DWG" would give "DWG file View", "DWG file Sheet" and "DWG file Schedule".
            string sFileExtension = ExportFormatUtils.GetDisplayName(ExportFormat.AutoCAD) + " file";

            chkExportViewsAndLinksAsXRefs.Checked = oExportDWGSettingRow.ExportViewsAndLinksAsXRefs;
            
            // Linear search for the stored name. With items A, B and C and a stored name of B, the
            // current index goes 0 then 1, the match sets the selected index to 1, and the loop
            // stops.
            int idxSelectedIndex = -1;
            int idxCurrentIndex = -1;
            foreach (string sCurrentName in cmbDWGExportSettings.Items)
            {
                idxCurrentIndex++;
                if (sCurrentName == oExportDWGSettingRow.RevitExportDWGDXFSettingsName)
                {
                    idxSelectedIndex = idxCurrentIndex;
                    break;
                }
            }
            // If no item matches, the stored name is typed into the combo's text instead. A setup
            // missing from the document is therefore still shown and is written back unchanged on
            // save.
            if (idxSelectedIndex != -1) //  Did we find our DWG export settings name?
            {
                //  Yes, so select that value.
                cmbDWGExportSettings.SelectedIndex = idxSelectedIndex;
            }
            else
            {
                //  No, so use custom text.
                cmbDWGExportSettings.Text = oExportDWGSettingRow.RevitExportDWGDXFSettingsName;
            }


            // Same rule as the TextChanged handler: the Editor button is usable only when the text
            // equals the custom settings name. It is repeated here so the button state matches the
            // loaded value.
            if (cmbDWGExportSettings.Text == Constants.CUSTOM_EXPORTSETTINGS_NAME)
            {
                btnSelectDWGExportFormats.Enabled = true;
            }
            else
            {
                btnSelectDWGExportFormats.Enabled = false;
            }
            tbExportFolder.Text = oExportDWGSettingRow.ExportToFolder;

            chkCreateDateStampedSubfolder.Checked = oExportDWGSettingRow.CreateDateStampedSubfolder;
            chkCreateTimeStampedSubfolder.Checked = oExportDWGSettingRow.CreateTimeStampedSubfolder;
            chkDeletePCPAndPAGFilesForThisExportSetting.Checked = oExportDWGSettingRow.DeletePCPFiles;

            // Both the view and sheet parameter lists are passed through ReplaceFileNameParameters
            // with the same default base name before the control receives them, so the three lists
            // share one base.
            string sFileExtensionForControl = ExportFormatUtils.GetFileExtension(ExportFormat.AutoCAD);
            List<FileNamingParameter> defaultFileNameParameters = m_RevitAddInDLL.GetFileNamingParametersFromFileName(m_sDefaultExportTextFileNameWithoutExtension);
            List<FileNamingParameter> viewFileNameParameters = oExportDWGSettingRow.GetExportDWGViewFileNamingParameters(true);
            m_RevitAddInDLL.ReplaceFileNameParameters(viewFileNameParameters, m_sDefaultExportTextFileNameWithoutExtension);
            List<FileNamingParameter> sheetFileNameParameters = oExportDWGSettingRow.GetExportDWGSheetFileNamingParameters(true);
            m_RevitAddInDLL.ReplaceFileNameParameters(sheetFileNameParameters, m_sDefaultExportTextFileNameWithoutExtension);

            // The custom label list is passed empty, and the schedule arguments are null, empty or
            // false, because this form configures only view and sheet names.
            List<FileNamingParameter> customFileNameLabels = new List<FileNamingParameter>();
            EventLoggingDS oEventLog;
            // Hands the control everything it needs to rebuild the file-naming UI: document names,
            // parameter lists, and the separators, custom texts and date flags stored on the row.
            m_ctlFileNameConfig.InitForExportFormat(m_RevitAddInDLL.GetViewDocumentNames(), m_RevitAddInDLL.GetSheetDocumentNames(),
                defaultFileNameParameters, viewFileNameParameters, sheetFileNameParameters, customFileNameLabels, false,
                oExportDWGSettingRow.ViewFileNameSeparator,
                oExportDWGSettingRow.ViewFileNameCustomText1, oExportDWGSettingRow.ViewFileNameCustomText2,
                oExportDWGSettingRow.ViewFileNameAppendDateTime,
                oExportDWGSettingRow.SheetFileNameSeparator,
                oExportDWGSettingRow.SheetFileNameCustomText1, oExportDWGSettingRow.SheetFileNameCustomText2,
                oExportDWGSettingRow.SheetFileNameAppendDateTime, null, 
                string.Empty, string.Empty, false,
                sFileExtensionForControl, m_sDefaultExportTextFileNameWithoutExtension, m_sSaveDrawingSettingsFileName,
                sFileExtension + " View",
                sFileExtension + " Sheet",
                sFileExtension + " Schedule", out oEventLog);
            m_ctlFileNameConfig.SelectFileNameParametersOnFirstTabOnly(false);

        }


        /// <summary>
        ///     Saves data from controls in this dialog into the passed in dataset.
        /// </summary>
        /// <param name="oPlotAndExportConfigRow"></param>
        private void SavePlotAndExportConfigDataSetFromDataGrid(PlotterAndExporterDS.PlotAndExportConfigRow oPlotAndExportConfigRow)
        {
            if (oPlotAndExportConfigRow == null)
            {
                throw new ArgumentNullException("oPlotAndExportConfigRow");
            }

            // Writes back exactly the fields the load method reads. The target may be the live row
            // or a dataset copy, so the caller decides whether the edits become permanent.
            PlotterAndExporterDS.ExportDWGSettingRow oExportDWGSettingRow = oPlotAndExportConfigRow.GetSingleExportDWGSettingRowWithID(m_ExportDWGSettingGuid);

            oExportDWGSettingRow.ExportViewsAndLinksAsXRefs = chkExportViewsAndLinksAsXRefs.Checked;

            // The combo's Text is stored, not the selected item, so a typed or unmatched setup
            // name is saved as-is.
            oExportDWGSettingRow.RevitExportDWGDXFSettingsName = cmbDWGExportSettings.Text;

            oExportDWGSettingRow.ExportToFolder = tbExportFolder.Text;

            oExportDWGSettingRow.CreateDateStampedSubfolder = chkCreateDateStampedSubfolder.Checked;
            oExportDWGSettingRow.CreateTimeStampedSubfolder = chkCreateTimeStampedSubfolder.Checked;
            oExportDWGSettingRow.DeletePCPFiles = chkDeletePCPAndPAGFilesForThisExportSetting.Checked;

            oExportDWGSettingRow.ViewFileNameSeparator = m_ctlFileNameConfig.GetSelectedViewSeparator();
            oExportDWGSettingRow.ViewFileNameCustomText1 = m_ctlFileNameConfig.GetSelectedViewCustomText1();
            oExportDWGSettingRow.ViewFileNameCustomText2 = m_ctlFileNameConfig.GetSelectedViewCustomText2();
            oExportDWGSettingRow.ViewFileNameAppendDateTime = m_ctlFileNameConfig.GetAppendDateTimeToViewName();

            oExportDWGSettingRow.SheetFileNameSeparator = m_ctlFileNameConfig.GetSelectedSheetSeparator();
            oExportDWGSettingRow.SheetFileNameCustomText1 = m_ctlFileNameConfig.GetSelectedSheetCustomText1();
            oExportDWGSettingRow.SheetFileNameCustomText2 = m_ctlFileNameConfig.GetSelectedSheetCustomText2();
            oExportDWGSettingRow.SheetFileNameAppendDateTime = m_ctlFileNameConfig.GetAppendDateTimeToSheetName();

            // The parameter lists are rebuilt from the control's current selections after the
            // scalar fields are set, replacing the row's previous view and sheet naming
            // parameters.
            oExportDWGSettingRow.RebuildExportDWGViewFileNameParameters(m_ctlFileNameConfig.GetViewFileNameParameters(), true);
            oExportDWGSettingRow.RebuildExportDWGSheetFileNameParameters(m_ctlFileNameConfig.GetSheetFileNameParameters(), true);

        }


        /// <summary>
        ///     Validates the current settings on a copy of the configuration to ensure export is possible with them.
        ///     Shows a dialog if there are any errors or warnings.
        ///     Sets bOKToSave to true only if the settings may be saved.
        /// </summary>
        /// <param name="bOKToSave"></param>
        private void AssertExportFormatSettingsValidForExporting(out bool bOKToSave)
        {
            // Defaults to false so every early return below means the settings must not be saved.
            bOKToSave = false;
            //  Clone to get a private copy to modify so we can save current settings to validate things are OK.
            PlotterAndExporterDS oClonedDS = (PlotterAndExporterDS)m_PlotAndExportConfigRow.Table.DataSet.Copy();
            // The copy keeps the same primary keys, so the matching row is found by the live row's
            // ID.
            PlotterAndExporterDS.PlotAndExportConfigRow oClonedPlotAndExportConfigDR = oClonedDS.PlotAndExportConfig.FindByID(m_PlotAndExportConfigRow.ID);

            //  Save the current settings off into the cloned dataset.
            SavePlotAndExportConfigDataSetFromDataGrid(oClonedPlotAndExportConfigDR);

            //  See if we can export with these settings.
            string sFirstPDFFileToPlotFullPath;
            // Validates only the copied DWG setting row, using the current time and the open
            // document's path.
            EventLoggingDS oEvents = ExportDWG.ValidateExportDWGSettings(
                oClonedPlotAndExportConfigDR.GetSingleExportDWGSettingRowWithID(m_ExportDWGSettingGuid),
                SettingsValidationMode.SavingExportFormatSettingsFromEditor,
                m_RevitAddInDLL, DateTime.Now, m_RevitAddInDLL.AccessDocument().PathName, false, out sFirstPDFFileToPlotFullPath);
            // Any error of this severity blocks saving. The messages are shown and the method
            // returns with bOKToSave still false.
            if (oEvents.GetEventCount(SeverityLevel.ErrorAllowContinue) > 0)
            {
                using (frmErrorsOrWarnings oFrmErrorsOrWarnings = new frmErrorsOrWarnings(new Util.LoggingTools.ErrorsOrWarningsViewerSettings(oEvents, 
                    "Warnings or Messages", "The settings have the following problems:", false, true, false, true, false, null)))
                {
                    oFrmErrorsOrWarnings.ShowDialog(this);
                }
                return;
            }
            else if (oEvents.GetEventCount(SeverityLevel.Warning) > 0)
            {
                using (frmErrorsOrWarnings oFrmErrorsOrWarnings = new frmErrorsOrWarnings(new Util.LoggingTools.ErrorsOrWarningsViewerSettings(oEvents,
                    "Warnings", @"The settings have the following warnings:

Click OK to save these settings or Cancel to return to editing them.", false, true, false, true, false, null)))
                {
                    if (oFrmErrorsOrWarnings.ShowDialog(this) == DialogResult.Cancel)
                    {
                        return;
                    }
                }
            }

            // Reached when there are no blocking errors and either no warnings or the user
            // accepted them.
            bOKToSave = true;
        }



        /// <summary>
        /// Wired to the button captioned Edit Export Settings. It copies the current, possibly
        /// unsaved, DWG settings to formats the user picks.
        /// </summary>
        private void QuickConfigForManyFormats_Click(object sender, EventArgs e)
        {
            try
            {
                // Every format except AutoCAD is offered, since AutoCAD is the source of the copy.
                List<TELBEZO.RET.PlotterAndExporterData.ExportFormat> allExportFormats = TELBEZO.RET.PlotterAndExporterData.ExportFormatUtils.GetAllExcept(TELBEZO.RET.PlotterAndExporterData.ExportFormat.AutoCAD);
                string sMessage = "This tool will copy the current export settings to other formats.";
                using (frmSelectExportFormats oForm = new frmSelectExportFormats(allExportFormats, sMessage))
                {
                    // Cancelling the picker leaves both the copy and the live configuration
                    // untouched.
                    if (oForm.ShowDialog(this) == DialogResult.Cancel)
                    {
                        return; 
                    }

                    //  Create a clone so that current settings (not saved) get used as the settings to base this copy on.
                    //  Important when there are multiple formats set with the same settings to ensure current changes are all carried over.
                    PlotterAndExporterDS.PlotAndExportConfigRow oClonePlotAndExportConfigDR = ((PlotterAndExporterDS)m_PlotAndExportConfigRow.Table.DataSet.Copy()).PlotAndExportConfig.FindByID(m_PlotAndExportConfigRow.ID);
                    
                    //  Update the cloned dataset with current settings.
                    SavePlotAndExportConfigDataSetFromDataGrid(oClonePlotAndExportConfigDR);

                    //  Now copy settings from cloned datarow to other formats and synch the original datarow.
                    foreach (TELBEZO.RET.PlotterAndExporterData.ExportFormat eSelectedFormat in oForm.GetSelectedFormats())
                    {
                        // Each selected format receives settings copied from the clone into the
                        // live row. This handler does not itself write the form's values into the
                        // live row's own AutoCAD setting; only the Save path does that.
                        ExportSettingsUtils.CopySettingsFromFormat(oClonePlotAndExportConfigDR, m_PlotAndExportConfigRow, ExportFormat.AutoCAD, eSelectedFormat);
                    }
                    MessageBox.Show(this, "Settings applied to selected formats.", "Copying Settings", MessageBoxButtons.OK);
                }
            }
            catch (Exception generatedExceptionName)
            {
                //  Log the error.
                Common.HandleUnanticipatedException(generatedExceptionName, "configuring for selected export formats", this);
            }
        }        


        /// <summary>
        /// Runs for the button whose text is Save. A failed validation leaves the form open with
        /// DialogResult still Cancel.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                //  Check pages for valid settings.
                bool bOKToSave;
                AssertExportFormatSettingsValidForExporting(out bOKToSave);
                if (!bOKToSave)
                {
                    return;
                }

                // Repeats the write already made to the copy, now on the live row, so the live row
                // receives exactly the validated values.
                SavePlotAndExportConfigDataSetFromDataGrid(m_PlotAndExportConfigRow);

                //  Tell the world the user clicked the OK button and we are done here.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception generatedExceptionName)
            {
                //  Log the error.
                Common.HandleUnanticipatedException(generatedExceptionName, "exporting and printing setup", this);
            }
        }

        /// <summary>
        /// Runs for the button whose text is Cancel. Control edits are discarded because nothing
        /// was written to the live row.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                //  Tell the world the user clicked the Cancel button and we are done here.
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
            catch (Exception generatedExceptionName)
            {
                //  Log the error.
                Common.HandleUnanticipatedException(generatedExceptionName, "exporting and printing setup", this);
            }
        }

        /// <summary>
        /// Uses the shared folder dialog in Common, so its description and selected path are set
        /// each time before it is shown.
        /// </summary>
        private void btnOpenFolder_Click(object sender, EventArgs e)
        {
            try
            {
                Common.BrowseForFolder.Description = "Please choose a folder to export to";

                // The text is preselected only when it names an existing directory; otherwise the
                // dialog keeps its previous selected path.
                if (!string.IsNullOrWhiteSpace(tbExportFolder.Text) && Directory.Exists(tbExportFolder.Text))
                {
                    Common.BrowseForFolder.SelectedPath = tbExportFolder.Text;
                }

                // The text box changes only on OK, so cancelling the browser keeps the typed
                // folder.
                if (Common.BrowseForFolder.ShowDialog(this) == DialogResult.OK)
                {
                    tbExportFolder.Text = Common.BrowseForFolder.SelectedPath;
                }
            }
            catch (Exception generatedExceptionName)
            {
                //  Log the error.
                Common.HandleUnanticipatedException(generatedExceptionName, "exporting files", this);
            }
        }


        /// <summary>
        /// Forwards to the text handler so that picking from the list and typing both go through
        /// the same Editor-button rule.
        /// </summary>
        private void cmbDWGExportSettings_SelectedIndexChanged(object sender, EventArgs e)
        {        
            cmbBlueprintDrawingSettings_TextChanged(sender, e);
        }


        /// <summary>
        /// Also attached to the combo's TextChanged event, so it runs on every keystroke and
        /// whenever the load method sets the selection or text.
        /// </summary>
        private void cmbBlueprintDrawingSettings_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmbDWGExportSettings.Text == Constants.CUSTOM_EXPORTSETTINGS_NAME)
                {
                    btnSelectDWGExportFormats.Enabled = true;
                }
                else
                {
                    btnSelectDWGExportFormats.Enabled = false;
                }
            }
            catch (Exception generatedExceptionName)
            {
                //  Log the error.
                Common.HandleUnanticipatedException(generatedExceptionName, "exporting and printing setup", this);
            }
        }
        

        #region Disposal
        /// <summary>
        /// Disposes designer-owned components, such as the tooltip, only on explicit disposal, then
        /// lets the base form release its controls.
        /// </summary>
        protected override void Dispose(bool bDisposing)
        {
            if (bDisposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(bDisposing);
        }
        #endregion


        #region Windows Form Designer generated code
        /// <summary>
        /// Creates and lays out the controls and wires the events. The button captioned Save calls
        /// btnSave_Click, the one captioned Cancel calls btnCancel_Click, and the Editor button
        /// calls btnEditDWGSettings_Click, starting disabled. Shown triggers loading of the data.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmExportSettingsDWG));
            this.label1 = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOpenFolder = new System.Windows.Forms.Button();
            this.tbExportFolder = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnUpdateBrowserIsolationFormat = new System.Windows.Forms.Button();
            this.m_ctlFileNameConfig = new TELBEZO.RET.PlotterAndExporter.UserControls.ctlFileNameConfig();
            this.cmbDWGExportSettings = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.chkExportViewsAndLinksAsXRefs = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.chkDeletePCPAndPAGFilesForThisExportSetting = new System.Windows.Forms.CheckBox();
            this.btnSelectDWGExportFormats = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.chkCreateTimeStampedSubfolder = new System.Windows.Forms.CheckBox();
            this.chkCreateDateStampedSubfolder = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(107, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(476, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "If you wish to auto-create folders, use \\ in this name to subfolder the names you" +
    " specified above.";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(613, 590);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 14;
            this.btnOK.Text = "Cancel";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(532, 590);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Text = "Save";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnOpenFolder
            // 
            this.btnOpenFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOpenFolder.Location = new System.Drawing.Point(613, 6);
            this.btnOpenFolder.Name = "btnOpenFolder";
            this.btnOpenFolder.Size = new System.Drawing.Size(75, 23);
            this.btnOpenFolder.TabIndex = 2;
            this.btnOpenFolder.Text = "Browse";
            this.btnOpenFolder.UseVisualStyleBackColor = true;
            this.btnOpenFolder.Click += new System.EventHandler(this.btnOpenFolder_Click);
            // 
            // tbExportFolder
            // 
            this.tbExportFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbExportFolder.Location = new System.Drawing.Point(106, 8);
            this.tbExportFolder.Name = "tbExportFolder";
            this.tbExportFolder.Size = new System.Drawing.Size(501, 20);
            this.tbExportFolder.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(7, 11);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(92, 18);
            this.label2.TabIndex = 0;
            this.label2.Text = "Export Folder:";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.btnUpdateBrowserIsolationFormat);
            this.groupBox1.Controls.Add(this.m_ctlFileNameConfig);
            this.groupBox1.Location = new System.Drawing.Point(9, 137);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(679, 447);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "File Name Settings";
            // 
            // btnUpdateBrowserIsolationFormat
            // 
            this.btnUpdateBrowserIsolationFormat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnUpdateBrowserIsolationFormat.Location = new System.Drawing.Point(3, 418);
            this.btnUpdateBrowserIsolationFormat.Name = "btnUpdateBrowserIsolationFormat";
            this.btnUpdateBrowserIsolationFormat.Size = new System.Drawing.Size(285, 23);
            this.btnUpdateBrowserIsolationFormat.TabIndex = 3;
            this.btnUpdateBrowserIsolationFormat.Text = "Edit Export Settings";
            this.btnUpdateBrowserIsolationFormat.UseVisualStyleBackColor = true;
            this.btnUpdateBrowserIsolationFormat.Click += new System.EventHandler(this.QuickConfigForManyFormats_Click);
            // 
            // m_ctlFileNameConfig
            // 
            this.m_ctlFileNameConfig.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_ctlFileNameConfig.Location = new System.Drawing.Point(4, 19);
            this.m_ctlFileNameConfig.MinimumSize = new System.Drawing.Size(620, 396);
            this.m_ctlFileNameConfig.Name = "m_ctlFileNameConfig";
            this.m_ctlFileNameConfig.Size = new System.Drawing.Size(671, 396);
            this.m_ctlFileNameConfig.TabIndex = 0;
            // 
            // cmbDWGExportSettings
            // 
            this.cmbDWGExportSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbDWGExportSettings.FormattingEnabled = true;
            this.cmbDWGExportSettings.Location = new System.Drawing.Point(106, 81);
            this.cmbDWGExportSettings.Name = "cmbDWGExportSettings";
            this.cmbDWGExportSettings.Size = new System.Drawing.Size(503, 21);
            this.cmbDWGExportSettings.TabIndex = 8;
            this.cmbDWGExportSettings.SelectedIndexChanged += new System.EventHandler(this.cmbDWGExportSettings_SelectedIndexChanged);
            this.cmbDWGExportSettings.TextChanged += new System.EventHandler(this.cmbBlueprintDrawingSettings_TextChanged);
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(12, 84);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(81, 20);
            this.label12.TabIndex = 7;
            this.label12.Text = "DWG Setup:";
            // 
            // chkExportViewsAndLinksAsXRefs
            // 
            this.chkExportViewsAndLinksAsXRefs.Location = new System.Drawing.Point(106, 104);
            this.chkExportViewsAndLinksAsXRefs.Name = "chkExportViewsAndLinksAsXRefs";
            this.chkExportViewsAndLinksAsXRefs.Size = new System.Drawing.Size(306, 24);
            this.chkExportViewsAndLinksAsXRefs.TabIndex = 10;
            this.chkExportViewsAndLinksAsXRefs.Text = "Export Views and Links as External References (XRef) instead of Bound";
            this.chkExportViewsAndLinksAsXRefs.UseVisualStyleBackColor = true;
            // 
            // chkDeletePCPAndPAGFilesForThisExportSetting
            // 
            this.chkDeletePCPAndPAGFilesForThisExportSetting.AutoSize = true;
            this.chkDeletePCPAndPAGFilesForThisExportSetting.Location = new System.Drawing.Point(507, 108);
            this.chkDeletePCPAndPAGFilesForThisExportSetting.Name = "chkDeletePCPAndPAGFilesForThisExportSetting";
            this.chkDeletePCPAndPAGFilesForThisExportSetting.Size = new System.Drawing.Size(102, 17);
            this.chkDeletePCPAndPAGFilesForThisExportSetting.TabIndex = 11;
            this.chkDeletePCPAndPAGFilesForThisExportSetting.Text = "Delete PCP files";
            this.chkDeletePCPAndPAGFilesForThisExportSetting.UseVisualStyleBackColor = true;
            // 
            // btnSelectDWGExportFormats
            // 
            this.btnSelectDWGExportFormats.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectDWGExportFormats.Enabled = false;
            this.btnSelectDWGExportFormats.Location = new System.Drawing.Point(613, 79);
            this.btnSelectDWGExportFormats.Name = "btnSelectDWGExportFormats";
            this.btnSelectDWGExportFormats.Size = new System.Drawing.Size(75, 23);
            this.btnSelectDWGExportFormats.TabIndex = 9;
            this.btnSelectDWGExportFormats.Text = "Editor...";
            this.btnSelectDWGExportFormats.UseVisualStyleBackColor = true;
            this.btnSelectDWGExportFormats.Click += new System.EventHandler(this.btnEditDWGSettings_Click);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(107, 53);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(146, 17);
            this.label3.TabIndex = 4;
            this.label3.Text = "For files that will be created:";
            // 
            // chkCreateTimeStampedSubfolder
            // 
            this.chkCreateTimeStampedSubfolder.AutoSize = true;
            this.chkCreateTimeStampedSubfolder.Location = new System.Drawing.Point(326, 52);
            this.chkCreateTimeStampedSubfolder.Name = "chkCreateTimeStampedSubfolder";
            this.chkCreateTimeStampedSubfolder.Size = new System.Drawing.Size(49, 17);
            this.chkCreateTimeStampedSubfolder.TabIndex = 6;
            this.chkCreateTimeStampedSubfolder.Text = "Create Time-stamped Subfolder 9-4-12";
            this.chkCreateTimeStampedSubfolder.UseVisualStyleBackColor = true;
            // 
            // chkCreateDateStampedSubfolder
            // 
            this.chkCreateDateStampedSubfolder.AutoSize = true;
            this.chkCreateDateStampedSubfolder.Location = new System.Drawing.Point(262, 52);
            this.chkCreateDateStampedSubfolder.Name = "chkCreateDateStampedSubfolder";
            this.chkCreateDateStampedSubfolder.Size = new System.Drawing.Size(49, 17);
            this.chkCreateDateStampedSubfolder.TabIndex = 5;
            this.chkCreateDateStampedSubfolder.Text = "2012-9-4";
            this.chkCreateDateStampedSubfolder.UseVisualStyleBackColor = true;
            // 
            // frmExportSettingsDWG
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(694, 618);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.chkCreateTimeStampedSubfolder);
            this.Controls.Add(this.chkCreateDateStampedSubfolder);
            this.Controls.Add(this.cmbDWGExportSettings);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.btnSelectDWGExportFormats);
            this.Controls.Add(this.chkDeletePCPAndPAGFilesForThisExportSetting);
            this.Controls.Add(this.chkExportViewsAndLinksAsXRefs);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOpenFolder);
            this.Controls.Add(this.tbExportFolder);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(710, 657);
            this.Name = "frmExportSettingsDWG";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Export Settings - AutoCAD";
            this.Shown += new System.EventHandler(this.frmPlotterAndExporter2012_Shown);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion



        /// <summary>
        /// Loading runs on Shown rather than in the constructor, so any failure is reported through
        /// the common handler with this form as owner instead of escaping from construction.
        /// </summary>
        private void frmPlotterAndExporter2012_Shown(object sender, EventArgs e)
        {
            try
            {
                //  Load settings.
                LoadDataGridFromPlotAndExportConfigDataSet(m_PlotAndExportConfigRow);
            }
            catch (Exception generatedExceptionName)
            {
                //  Log the error.
                Common.HandleUnanticipatedException(generatedExceptionName, "exporting and printing setup", this);
            }
        }

        /// <summary>
        /// Opens the custom DWG/DXF editor on the live setting row, not a copy. Its dialog result
        /// is not examined here.
        /// </summary>
        private void btnEditDWGSettings_Click(object sender, EventArgs e)
        {
            try
            {
               frmExportSettingsDWGDXFCustom oFrmExportSettingsDWGDXF = new frmExportSettingsDWGDXFCustom(
                   m_PlotAndExportConfigRow.GetSingleExportDWGSettingRowWithID(m_ExportDWGSettingGuid),
                   m_RevitAddInDLL);
               oFrmExportSettingsDWGDXF.Text = "AutoCAD Export Settings - Custom";
               oFrmExportSettingsDWGDXF.ShowDialog(this);
            }
            catch (Exception generatedExceptionName)
            {
                //  Log the error.
                Common.HandleUnanticipatedException(generatedExceptionName, "configuring AutoCAD settings", this);
            }
        }

    }
}
