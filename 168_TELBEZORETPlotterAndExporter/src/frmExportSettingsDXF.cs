/*
 * A dialog that edits one DXF export setting row inside a plot-and-export configuration row. The
 * constructor checks its arguments, settles the date format and fills the setup combo with names
 * from ExportDWG.GetDWGExportSettingsNames. When the form is shown, WithdrawData copies that row
 * into the controls. OK first runs SaveData on a copy of the whole DataSet so
 * ExportDXF.ValidateSettings can check it, then runs SaveData on the real row only if validation
 * passes. ExportSettingsItemUniqueID picks the same DXF row in every load, save, validate and
 * custom-settings step.
 */
using System;
using System.Collections.Generic;
using TELBEZO.RET.PlotterAndExporterData;
using TELBEZO.Util.LoggingTools;
using System.Windows.Forms;
using DateFormats = TELBEZO.RET.PlotterAndExporterData.DateFormats;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.RET.PlotterAndExporter.UserControls;
using Constants = TELBEZO.RET.PlotterAndExporterData.Constants;
using System.IO;

namespace TELBEZO.RET.PlotterAndExporter
{
    partial class frmExportSettingsDXF : System.Windows.Forms.Form
    {

        /// <summary>
        /// Configuration row being edited. Only the OK path and the apply-to-other-formats button
        /// write into it; validation works on a copy of its DataSet.
        /// </summary>
        private PlotterAndExporterDS.PlotAndExportConfigRow m_PlotAndExportConfigRowSelected;
        private RevitDocumentFunctions m_RevitDocumentFunctions;
        /// <summary>
        /// Identifies which DXF setting row of the configuration this dialog edits. It stays
        /// Guid.Empty until the constructor assigns the caller's value.
        /// </summary>
        private Guid ExportSettingsItemUniqueID = Guid.Empty;
        /// <summary>
        /// Date format passed to the naming-parameter helpers. The constructor replaces a null or
        /// blank value with DateFormats.GetDefaultDateFormat().
        /// </summary>
        private string m_DateFormat;
        /// <summary>
        /// Handed unchanged to the file-name control. Unlike m_DateFormat, it gets no default when
        /// blank.
        /// </summary>
        private string m_EmbedDateFormat;

        public frmExportSettingsDXF(PlotterAndExporterDS.PlotAndExportConfigRow plotAndExportConfigRowSelected, RevitDocumentFunctions documentFunctions, string dateFormat, string embedDateFormat, Guid _itemUniqueID)
        {
            InitializeComponent();
            // Set before any checks, so closing the form by any route other than the OK handler
            // reports Cancel to the caller.
            DialogResult = DialogResult.Cancel;

            // InitializeComponent has already run, so these exceptions are thrown after the
            // controls exist but before any field is stored.
            if (plotAndExportConfigRowSelected == null)
            {
                throw new ArgumentNullException("plotAndExportConfigRowSelected");
            }

            if (documentFunctions == null)
            {
                throw new ArgumentNullException("documentFunctions");
            }

            ExportSettingsItemUniqueID = _itemUniqueID;

            m_PlotAndExportConfigRowSelected = plotAndExportConfigRowSelected;
            m_RevitDocumentFunctions = documentFunctions;
            m_DateFormat = dateFormat;
            m_EmbedDateFormat = embedDateFormat;
            
            // Null, empty and whitespace-only formats all fall back to the default; m_DateFormat
            // already holds the raw value from the line above.
            if (String.IsNullOrWhiteSpace(dateFormat))
            {
                m_DateFormat = DateFormats.GetDefaultDateFormat();
            }

            // The DXF dialog offers the names from the DWG settings list.
            List<string> exportSettingsNames =
                ExportDWG.GetDWGExportSettingsNames(documentFunctions.AccessDocument(), true);

            // Items are added only as strings, which WithdrawData relies on when it reads them
            // back in a foreach over string.
            m_ComboBoxExportSettingsName.Items.Clear();

            foreach(string str in exportSettingsNames)
            {
                m_ComboBoxExportSettingsName.Items.Add(str);
            }
        }

        /// <summary>
        /// Copies the DXF row chosen by ExportSettingsItemUniqueID into the controls, then
        /// configures the file-name control with the available and saved naming parameters. It is
        /// called from the Shown handler, after the combo has been filled.
        /// </summary>
        private void WithdrawData(PlotterAndExporterDS.PlotAndExportConfigRow plotAndExportConfigRowToWithdraw)
        {
            if (plotAndExportConfigRowToWithdraw == null)
            {
                throw new ArgumentNullException("plotAndExportConfigRowToWithdraw");
            }

            PlotterAndExporterDS.ExportDXFSettingRow exportDWGDXFTST_SettingRow =
                plotAndExportConfigRowToWithdraw.GetSingleExportDXFSettingRowWithID(ExportSettingsItemUniqueID);

            string exportFormatDescription = ExportFormatUtils.GetDisplayName(ExportFormat.DXF) + " ";

            // Linear search by exact, case-sensitive match. For example, with items A, B, Custom
            // and a saved name B, nThisIndex reaches 1, nIndex becomes 1 and the loop stops.
            int nIndex = -1;
            int nThisIndex = -1;

            foreach(string s in m_ComboBoxExportSettingsName.Items) 
            {
                nThisIndex++;

                if (s == exportDWGDXFTST_SettingRow.RevitExportDWGDXFSettingsName)
                {
                    nIndex = nThisIndex;
                    break;
                }
            }

            // A saved name missing from the current list is still shown as typed text, so SaveData
            // writes it back unchanged.
            if (nIndex != -1)
            {
                m_ComboBoxExportSettingsName.SelectedIndex = nIndex;
            }
            else
            {
                m_ComboBoxExportSettingsName.Text = exportDWGDXFTST_SettingRow.RevitExportDWGDXFSettingsName;
            }

            // Repeats the rule in the TextChanged handler, so the Custom button's state matches
            // the loaded name whatever events fired above.
            if (m_ComboBoxExportSettingsName.Text == Constants.CUSTOM_EXPORTSETTINGS_NAME)
            {
                m_ButtonCustomSettings.Enabled = true;
            }
            else
            {
                m_ButtonCustomSettings.Enabled = false;
            }

            m_TextSetExportFolder.Text = exportDWGDXFTST_SettingRow.ExportToFolder;
            m_CheckCreateDateStampedFolder.Checked = exportDWGDXFTST_SettingRow.CreateDateStampedSubfolder;
            m_CheckCreateTimeStampedFolder.Checked = exportDWGDXFTST_SettingRow.CreateTimeStampedSubfolder;
            m_CheckDeletePCPFilesAfterPrintOrExport.Checked = exportDWGDXFTST_SettingRow.DeletePCPFiles;

            string exportFileExtension = ExportFormatUtils.GetFileExtension(ExportFormat.DXF);

            // Load the list of naming parameters.
            List<FileNamingParameter> listOfAvailableExtraFileNamingParameters =
                m_RevitDocumentFunctions.GetAvailableExtraFileNamingParameters(m_DateFormat);

            // The saved view and sheet parameter lists are each passed to
            // RefreshFileNamingParameters with the current date format before they reach the
            // control.
            List<FileNamingParameter> viewFileNamingParameters =
                exportDWGDXFTST_SettingRow.GetExportDXFViewFileNamingParameters(true);

            m_RevitDocumentFunctions.RefreshFileNamingParameters(
                viewFileNamingParameters, m_DateFormat);

            List<FileNamingParameter> sheetFileNamingParameters =
                exportDWGDXFTST_SettingRow.GetExportDXFSheetFileNamingParameters(true);

            m_RevitDocumentFunctions.RefreshFileNamingParameters(
                sheetFileNamingParameters, m_DateFormat);

            // Passed to Initialize as an empty list.
            List<TELBEZO.RET.PlotterAndExporterData.FileNamingParameter> ListOfUnavailableExtraFileNamingParameters =
                new List<TELBEZO.RET.PlotterAndExporterData.FileNamingParameter>();

            // The view and sheet groups get the row's separators, custom texts and date flags; the
            // third group gets a null format, empty strings and false. The labels are the DXF
            // display name plus a space, so a display name X gives "X Views", "X Sheets" and "X
            // Views - Sheets". The returned event log is not examined.
            m_FileNameConfigurationControl.Initialize(
                m_RevitDocumentFunctions.GetAvailableViewFileNamingParameters(),
                m_RevitDocumentFunctions.GetAvailableSheetFileNamingParameters(),
                listOfAvailableExtraFileNamingParameters,
                viewFileNamingParameters,
                sheetFileNamingParameters,
                ListOfUnavailableExtraFileNamingParameters,
                false,
                exportDWGDXFTST_SettingRow.ViewFileNameSeparator,
                exportDWGDXFTST_SettingRow.ViewFileNameCustomText1,
                exportDWGDXFTST_SettingRow.ViewFileNameCustomText2,
                exportDWGDXFTST_SettingRow.ViewFileNameAppendDateTime,
                exportDWGDXFTST_SettingRow.SheetFileNameSeparator,
                exportDWGDXFTST_SettingRow.SheetFileNameCustomText1,
                exportDWGDXFTST_SettingRow.SheetFileNameCustomText2,
                exportDWGDXFTST_SettingRow.SheetFileNameAppendDateTime,
                (ExportFormat?)null,
                string.Empty,
                string.Empty,
                false,
                exportFileExtension,
                m_DateFormat,
                m_EmbedDateFormat,
                exportFormatDescription + "Views",
                exportFormatDescription + "Sheets",
                exportFormatDescription + "Views - Sheets",
                out EventLoggingDS ed);

            // Runs only after Initialize has received every list and value.
            m_FileNameConfigurationControl.UpdateControlsAfterInitialization(false);
        }

        /// <summary>
        /// Writes the control values into the DXF row with ExportSettingsItemUniqueID inside the
        /// given configuration row. It is called with a DataSet copy for validation or copying, and
        /// with the real row on OK.
        /// </summary>
        private void SaveData(
            PlotterAndExporterDS.PlotAndExportConfigRow mergedPlotAndExportConfigRow)
        {
            if (mergedPlotAndExportConfigRow == null)
            {
                throw new ArgumentNullException("mergedPlotAndExportConfigRow");
            }

            PlotterAndExporterDS.ExportDXFSettingRow exportDXFSettingRow =
                mergedPlotAndExportConfigRow.GetSingleExportDXFSettingRowWithID(ExportSettingsItemUniqueID);

            // Saves the combo's Text, not its selected item, so a typed name that is not in the
            // list is kept.
            exportDXFSettingRow.RevitExportDWGDXFSettingsName = m_ComboBoxExportSettingsName.Text;
            exportDXFSettingRow.ExportToFolder = m_TextSetExportFolder.Text;
            exportDXFSettingRow.CreateDateStampedSubfolder = m_CheckCreateDateStampedFolder.Checked;
            exportDXFSettingRow.CreateTimeStampedSubfolder = m_CheckCreateTimeStampedFolder.Checked;
            exportDXFSettingRow.DeletePCPFiles = m_CheckDeletePCPFilesAfterPrintOrExport.Checked;

            exportDXFSettingRow.ViewFileNameSeparator = m_FileNameConfigurationControl.GetViewFileNameSeparator();
            exportDXFSettingRow.ViewFileNameCustomText1 = m_FileNameConfigurationControl.GetViewFileNameCustomText1();            
            exportDXFSettingRow.ViewFileNameCustomText2 = m_FileNameConfigurationControl.GetViewFileNameCustomText2();
            exportDXFSettingRow.ViewFileNameAppendDateTime = m_FileNameConfigurationControl.GetViewFileNameAppendDateTime();

            exportDXFSettingRow.SheetFileNameSeparator = m_FileNameConfigurationControl.GetSheetFileNameSeparator();
            exportDXFSettingRow.SheetFileNameCustomText1 = m_FileNameConfigurationControl.GetSheetFileNameCustomText1();
            exportDXFSettingRow.SheetFileNameCustomText2 = m_FileNameConfigurationControl.GetSheetFileNameCustomText2();
            exportDXFSettingRow.SheetFileNameAppendDateTime = m_FileNameConfigurationControl.GetSheetFileNameAppendDateTime();

            // Both parameter lists are rebuilt from the control after the scalar naming fields are
            // set.
            exportDXFSettingRow.RebuildExportDXFViewFileNameParameters(
                m_FileNameConfigurationControl.GetViewFileNamingParameters(), true);
            exportDXFSettingRow.RebuildExportDXFSheetFileNameParameters(
                m_FileNameConfigurationControl.GetSheetFileNamingParameters(), true);
        }

        /// <summary>
        /// Returns true through bOkToContinue only if there are no errors and any warnings were
        /// accepted. Every early return leaves it false.
        /// </summary>
        private void ValidateSettings(out bool bOkToContinue)
        {
            bOkToContinue = false;

            // Copies the whole DataSet and finds the same configuration by ID, so the unsaved
            // edits can be validated without touching the row the caller owns. If validation
            // fails, the original stays as it was.
            PlotterAndExporterDS.PlotAndExportConfigRow mergedPlotAndExportConfigRow =
                ((PlotterAndExporterDS)m_PlotAndExportConfigRowSelected.Table.DataSet.Copy()).PlotAndExportConfig.FindByID(m_PlotAndExportConfigRowSelected.ID);

            SaveData(mergedPlotAndExportConfigRow);

            string fullFilename;

            // Validation uses the current time and the document's path. The fullFilename output is
            // not used afterwards.
            EventLoggingDS validationErrors =
                ExportDXF.ValidateSettings(
                    mergedPlotAndExportConfigRow.GetSingleExportDXFSettingRowWithID(ExportSettingsItemUniqueID),
                    SettingsValidationMode.SavingExportFormatSettingsFromEditor,
                    m_RevitDocumentFunctions,
                    DateTime.Now,
                    m_RevitDocumentFunctions.AccessDocument().PathName,
                    false,
                    out fullFilename);

            // Errors take precedence. The dialog shows them and returns false; warnings are
            // checked only when there are no errors.
            if (validationErrors.GetEventCount(SeverityLevel.Error) > 0)
            {
                ErrorsOrWarningsViewerSettings setting1 = new ErrorsOrWarningsViewerSettings(validationErrors,
                    "Export settings contain the following error(s). These errors must be fixed before the export settings can be saved.",
                    "The following error(s) must be fixed before continuing:",
                    false, true, false, true);

                frmErrorsOrWarnings frm2 = new frmErrorsOrWarnings(setting1);
                frm2.ShowDialog(this);
                return;
            }
            else if (validationErrors.GetEventCount(SeverityLevel.Warning) > 0)
            {
                // The two viewer settings differ only in the third flag, which is true only for
                // the warning case.
                ErrorsOrWarningsViewerSettings setting1 = new ErrorsOrWarningsViewerSettings(validationErrors,
                    "Export settings contain the following warning(s). It is recommended that these issues are fixed before continuing. Do you want to continue anyway?",
                    "Please note the following warning(s):",
                    false, true, true, true);

                frmErrorsOrWarnings frm2 = new frmErrorsOrWarnings(setting1);
                // Only a Cancel result stops the save; any other result from the warning viewer
                // lets it continue.
                if (frm2.ShowDialog(this) == DialogResult.Cancel) return;
            }

            // Tell the parent we're OK to continue.
            bOkToContinue = true;
        }


        /// <summary>
        /// Data is loaded here rather than in the constructor. A failure is reported through
        /// HandleUnanticipatedException and the form stays open with whatever values were already
        /// filled.
        /// </summary>
        private void frmExportSettingsDXF_Shown(object sender, EventArgs e)
        {
            try
            {
                WithdrawData(m_PlotAndExportConfigRowSelected);
            }
            catch (Exception t)
            {
                Common.HandleUnanticipatedException(t, "Unexpected problem while retrieving the export settings. Error message:", this);
            }
        }

        /// <summary>
        /// Lets the user pick other export formats and copies the current DXF values to them. The
        /// values come from a DataSet copy filled by SaveData without running ValidateSettings, and
        /// CopyExportSettings receives the selected configuration row as its destination.
        /// </summary>
        private void m_ButtonUseSavedExportFormatSettings_Click(object sender, EventArgs e)
        {
            try
            {
                List<ExportFormat> arrFormats = ExportFormatUtils.GetAllExcept(ExportFormat.DXF);
                string strWarningIfFilesAlreadyExistForOtherFormats = "WARNING: This export setting has been used on the current view/sheet for formats other than DWG/DXF. These export formats have their own export engine and will not benefit from DWG/DXF export optimizations.";

                frmSelectExportFormats oFrmSelectExportFormats = new frmSelectExportFormats(arrFormats, strWarningIfFilesAlreadyExistForOtherFormats);

                // Cancelling the format picker leaves everything unchanged.
                if (oFrmSelectExportFormats.ShowDialog(this) == DialogResult.Cancel)
                {
                    return;
                }

                PlotterAndExporterDS.PlotAndExportConfigRow mergedPlotAndExportConfigRow =
                    ((PlotterAndExporterDS)m_PlotAndExportConfigRowSelected.Table.DataSet.Copy()).PlotAndExportConfig.FindByID(
                        m_PlotAndExportConfigRowSelected.ID);

                SaveData(mergedPlotAndExportConfigRow);

                // One copy per selected format, each from the same merged copy. If no format is
                // selected, nothing is copied but the "saved" message still appears.
                foreach(ExportFormat format in oFrmSelectExportFormats.GetSelectedExportFormats())
                {
                    ExportSettingsUtils.CopyExportSettings(
                    mergedPlotAndExportConfigRow,
                    m_PlotAndExportConfigRowSelected,
                    ExportFormat.DXF,
                    format);
                }

                MessageBox.Show(
                    this,
                    "Export setting saved.",
                    "Export settings saved.",
                    MessageBoxButtons.OK
                    );
            }
            catch (Exception t)
            {
                Common.HandleUnanticipatedException(
                    t,
                    "Unable to save the current DWG/DXF export settings. Error message:",
                    this);
            }
        }

        /// <summary>
        /// OK handler. It validates on a copy first and writes into
        /// m_PlotAndExportConfigRowSelected only when ValidateSettings allows it, then closes with
        /// DialogResult.OK. An exception keeps the form open and the result stays Cancel.
        /// </summary>
        private void m_ButtonSaveChangesToSelectedSettings_Click(object sender, EventArgs e)
        {
            try
            {
                bool bOKToContinue;
                ValidateSettings(out bOKToContinue);

                if (!bOKToContinue)
                {
                    return;
                }

                // Writes the same control values that passed validation, now into the caller's row
                // instead of the copy.
                SaveData(m_PlotAndExportConfigRowSelected);

                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception t)
            {
                Common.HandleUnanticipatedException(
                    t,
                    "Unable to save the current DWG/DXF export settings. Error message:",
                    this);
            }
        }

        private void m_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
            catch (Exception t)
            {
                Common.HandleUnanticipatedException(
                    t,
                    "Unexpected problem while canceling the export settings. Error message:",
                    this);
            }

        }

        /// <summary>
        /// Uses the shared browse dialog from Common, so its description is reset on every use.
        /// </summary>
        private void m_BrowseForExportFolder_Click(object sender, EventArgs e)
        {
            try
            {
                PlotterAndExporter.Common.commonBrowseFolderDialog.Description =
                    "Select the folder where exported/converted files should be saved. File/folder locations can be "+
                    @"specified either using standard file/folder paths (e.g. H:\Folder1\Folder2) or using a UNC path (e.g. \\server\folder). "+
                    @"File/folder locations cannot be specified using a Windows mapped drive (e.g. W:\Folder1\Folder2).";

                // Preselects the typed folder only if it exists. Otherwise the shared dialog keeps
                // whatever SelectedPath it last had.
                if (!string.IsNullOrWhiteSpace(m_TextSetExportFolder.Text))
                {
                    if (Directory.Exists(m_TextSetExportFolder.Text))
                    {
                        PlotterAndExporter.Common.commonBrowseFolderDialog.SelectedPath =
                        m_TextSetExportFolder.Text;
                    }
                }

                // The text box changes only when the user confirms with OK.
                if (PlotterAndExporter.Common.commonBrowseFolderDialog.ShowDialog(this) == DialogResult.OK)
                {
                    m_TextSetExportFolder.Text = PlotterAndExporter.Common.commonBrowseFolderDialog.SelectedPath;
                }
            }
            catch (Exception t)
            {
                Common.HandleUnanticipatedException(
                    t,
                    "Unable to create the export folder. Error message:",
                    this);
            }
        }

        /// <summary>
        /// Selecting an item and typing both go through the same enable logic for the Custom
        /// button.
        /// </summary>
        private void m_ComboBoxExportSettingsName_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_ComboBoxExportSettingsName_TextChanged(sender, e);
        }

        /// <summary>
        /// The custom-settings form receives the selected configuration's own DXF row, not the
        /// DataSet copy that validation uses, and is shown modally over this form.
        /// </summary>
        private void btnCustomExportSettings_Clicked(object sender, EventArgs e)
        {
            try
            {
                PlotterAndExporterDS.ExportDXFSettingRow exportDXFSettingRow =
                    m_PlotAndExportConfigRowSelected.GetSingleExportDXFSettingRowWithID(ExportSettingsItemUniqueID);

                frmExportSettingsDWGDXFCustom frmExportDWGDXFSettingsCustom =
                    new frmExportSettingsDWGDXFCustom(exportDXFSettingRow, m_RevitDocumentFunctions);

                frmExportDWGDXFSettingsCustom.Text = "Custom DXF Export Settings";

                frmExportDWGDXFSettingsCustom.ShowDialog(this);
            }
            catch (Exception t)
            {
                Common.HandleUnanticipatedException(
                    t,
                    "Unexpected problem while defining export settings. Error message:",
                    this);
            }
        }

        /// <summary>
        /// Enables the Custom button only on an exact match with
        /// Constants.CUSTOM_EXPORTSETTINGS_NAME. Any other text, including a different letter case,
        /// disables it.
        /// </summary>
        private void m_ComboBoxExportSettingsName_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (m_ComboBoxExportSettingsName.Text == Constants.CUSTOM_EXPORTSETTINGS_NAME)
                {
                    m_ButtonCustomSettings.Enabled = true;
                }
                else
                {
                    m_ButtonCustomSettings.Enabled = false;
                }
            }
            catch (Exception t)
            {
                Common.HandleUnanticipatedException(t, "Unexpected problem while using the export settings. Error message:", this);
            }
        }


        // Overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            // The components container holds the tooltip created in InitializeComponent.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label m_LabelExportFolderInfo;
        private System.Windows.Forms.Button m_ButtonCancel;
        private System.Windows.Forms.Button m_ButtonOK;
        private System.Windows.Forms.Button m_ButtonBrowseForExportFolder;
        private System.Windows.Forms.TextBox m_TextSetExportFolder;
        private System.Windows.Forms.Label m_LabelExportFolder;
        private System.Windows.Forms.GroupBox m_GroupFileNaming;
        private System.Windows.Forms.Button m_ButtonUseSavedExportFormatSettings;
        private ctlFileNameConfig m_FileNameConfigurationControl;
        private System.Windows.Forms.ComboBox m_ComboBoxExportSettingsName;
        private System.Windows.Forms.Label m_LabelExportSettingsName;
        private System.Windows.Forms.ToolTip m_ToolTip;
        private System.Windows.Forms.CheckBox m_CheckDeletePCPFilesAfterPrintOrExport;
        private System.Windows.Forms.Button m_ButtonCustomSettings;
        private System.Windows.Forms.Label m_LabelCreateStampedSubfolder;
        private System.Windows.Forms.CheckBox m_CheckCreateTimeStampedFolder;
        private System.Windows.Forms.CheckBox m_CheckCreateDateStampedFolder;

        /// <summary>
        /// Builds the layout and wires the events. OK goes to the save handler, the combo raises
        /// both SelectedIndexChanged and TextChanged, the Custom button starts disabled, and Shown
        /// triggers WithdrawData.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmExportSettingsDXF));
            this.m_LabelExportFolderInfo = new System.Windows.Forms.Label();
            this.m_ButtonCancel = new System.Windows.Forms.Button();
            this.m_ButtonOK = new System.Windows.Forms.Button();
            this.m_ButtonBrowseForExportFolder = new System.Windows.Forms.Button();
            this.m_TextSetExportFolder = new System.Windows.Forms.TextBox();
            this.m_LabelExportFolder = new System.Windows.Forms.Label();
            this.m_GroupFileNaming = new System.Windows.Forms.GroupBox();
            this.m_ButtonUseSavedExportFormatSettings = new System.Windows.Forms.Button();
            this.m_FileNameConfigurationControl = new ctlFileNameConfig();
            this.m_ComboBoxExportSettingsName = new System.Windows.Forms.ComboBox();
            this.m_LabelExportSettingsName = new System.Windows.Forms.Label();
            this.m_ToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.m_CheckDeletePCPFilesAfterPrintOrExport = new System.Windows.Forms.CheckBox();
            this.m_ButtonCustomSettings = new System.Windows.Forms.Button();
            this.m_LabelCreateStampedSubfolder = new System.Windows.Forms.Label();
            this.m_CheckCreateTimeStampedFolder = new System.Windows.Forms.CheckBox();
            this.m_CheckCreateDateStampedFolder = new System.Windows.Forms.CheckBox();
            this.m_GroupFileNaming.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_LabelExportFolderInfo
            // 
            this.m_LabelExportFolderInfo.AutoSize = true;
            this.m_LabelExportFolderInfo.Location = new System.Drawing.Point(107, 31);
            this.m_LabelExportFolderInfo.Name = "m_LabelExportFolderInfo";
            this.m_LabelExportFolderInfo.Size = new System.Drawing.Size(470, 13);
            this.m_LabelExportFolderInfo.TabIndex = 3;
            this.m_LabelExportFolderInfo.Text = "Use a standard folder path or a UNC path. Mapped drives cannot be used.";
            // 
            // m_ButtonCancel
            // 
            this.m_ButtonCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.m_ButtonCancel.Location = new System.Drawing.Point(613, 589);
            this.m_ButtonCancel.Name = "m_ButtonCancel";
            this.m_ButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.m_ButtonCancel.TabIndex = 13;
            this.m_ButtonCancel.Text = "Cancel";
            this.m_ButtonCancel.UseVisualStyleBackColor = true;
            this.m_ButtonCancel.Click += new System.EventHandler(this.m_ButtonCancel_Click);
            // 
            // m_ButtonOK
            // 
            this.m_ButtonOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.m_ButtonOK.Location = new System.Drawing.Point(532, 589);
            this.m_ButtonOK.Name = "m_ButtonOK";
            this.m_ButtonOK.Size = new System.Drawing.Size(75, 23);
            this.m_ButtonOK.TabIndex = 12;
            this.m_ButtonOK.Text = "OK";
            this.m_ButtonOK.UseVisualStyleBackColor = true;
            this.m_ButtonOK.Click += new System.EventHandler(this.m_ButtonSaveChangesToSelectedSettings_Click);
            // 
            // m_ButtonBrowseForExportFolder
            // 
            this.m_ButtonBrowseForExportFolder.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.m_ButtonBrowseForExportFolder.Location = new System.Drawing.Point(613, 6);
            this.m_ButtonBrowseForExportFolder.Name = "m_ButtonBrowseForExportFolder";
            this.m_ButtonBrowseForExportFolder.Size = new System.Drawing.Size(75, 23);
            this.m_ButtonBrowseForExportFolder.TabIndex = 2;
            this.m_ButtonBrowseForExportFolder.Text = "Browse...";
            this.m_ButtonBrowseForExportFolder.UseVisualStyleBackColor = true;
            this.m_ButtonBrowseForExportFolder.Click += new System.EventHandler(this.m_BrowseForExportFolder_Click);
            // 
            // m_TextSetExportFolder
            // 
            this.m_TextSetExportFolder.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.m_TextSetExportFolder.Location = new System.Drawing.Point(106, 8);
            this.m_TextSetExportFolder.Name = "m_TextSetExportFolder";
            this.m_TextSetExportFolder.Size = new System.Drawing.Size(501, 20);
            this.m_TextSetExportFolder.TabIndex = 1;
            // 
            // m_LabelExportFolder
            // 
            this.m_LabelExportFolder.Location = new System.Drawing.Point(10, 11);
            this.m_LabelExportFolder.Name = "m_LabelExportFolder";
            this.m_LabelExportFolder.Size = new System.Drawing.Size(92, 18);
            this.m_LabelExportFolder.TabIndex = 0;
            this.m_LabelExportFolder.Text = "Export folder:";
            // 
            // m_GroupFileNaming
            // 
            this.m_GroupFileNaming.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.m_GroupFileNaming.Controls.Add(this.m_ButtonUseSavedExportFormatSettings);
            this.m_GroupFileNaming.Controls.Add(this.m_FileNameConfigurationControl);
            this.m_GroupFileNaming.Location = new System.Drawing.Point(9, 132);
            this.m_GroupFileNaming.Name = "m_GroupFileNaming";
            this.m_GroupFileNaming.Size = new System.Drawing.Size(679, 451);
            this.m_GroupFileNaming.TabIndex = 11;
            this.m_GroupFileNaming.TabStop = false;
            this.m_GroupFileNaming.Text = "File naming";
            // 
            // m_ButtonUseSavedExportFormatSettings
            // 
            this.m_ButtonUseSavedExportFormatSettings.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.m_ButtonUseSavedExportFormatSettings.Location = new System.Drawing.Point(4, 422);
            this.m_ButtonUseSavedExportFormatSettings.Name = "m_ButtonUseSavedExportFormatSettings";
            this.m_ButtonUseSavedExportFormatSettings.Size = new System.Drawing.Size(285, 23);
            this.m_ButtonUseSavedExportFormatSettings.TabIndex = 3;
            this.m_ButtonUseSavedExportFormatSettings.Text = "Apply these settings to other export formats...";
            this.m_ButtonUseSavedExportFormatSettings.UseVisualStyleBackColor = true;
            this.m_ButtonUseSavedExportFormatSettings.Click += new System.EventHandler(this.m_ButtonUseSavedExportFormatSettings_Click);
            // 
            // m_FileNameConfigurationControl
            // 
            this.m_FileNameConfigurationControl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.m_FileNameConfigurationControl.Location = new System.Drawing.Point(4, 19);
            this.m_FileNameConfigurationControl.MinimumSize = new System.Drawing.Size(620, 396);
            this.m_FileNameConfigurationControl.Name = "m_FileNameConfigurationControl";
            this.m_FileNameConfigurationControl.Size = new System.Drawing.Size(671, 400);
            this.m_FileNameConfigurationControl.TabIndex = 2;
            // 
            // m_ComboBoxExportSettingsName
            // 
            this.m_ComboBoxExportSettingsName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.m_ComboBoxExportSettingsName.FormattingEnabled = true;
            this.m_ComboBoxExportSettingsName.Location = new System.Drawing.Point(106, 75);
            this.m_ComboBoxExportSettingsName.Name = "m_ComboBoxExportSettingsName";
            this.m_ComboBoxExportSettingsName.Size = new System.Drawing.Size(501, 21);
            this.m_ComboBoxExportSettingsName.TabIndex = 8;
            this.m_ComboBoxExportSettingsName.SelectedIndexChanged += new System.EventHandler(this.m_ComboBoxExportSettingsName_SelectedIndexChanged);
            this.m_ComboBoxExportSettingsName.TextChanged += new System.EventHandler(this.m_ComboBoxExportSettingsName_TextChanged);
            // 
            // m_LabelExportSettingsName
            // 
            this.m_LabelExportSettingsName.Location = new System.Drawing.Point(10, 78);
            this.m_LabelExportSettingsName.Name = "m_LabelExportSettingsName";
            this.m_LabelExportSettingsName.Size = new System.Drawing.Size(76, 20);
            this.m_LabelExportSettingsName.TabIndex = 7;
            this.m_LabelExportSettingsName.Text = "Export setup:";
            // 
            // m_CheckDeletePCPFilesAfterPrintOrExport
            // 
            this.m_CheckDeletePCPFilesAfterPrintOrExport.AutoSize = true;
            this.m_CheckDeletePCPFilesAfterPrintOrExport.Location = new System.Drawing.Point(106, 102);
            this.m_CheckDeletePCPFilesAfterPrintOrExport.Name = "m_CheckDeletePCPFilesAfterPrintOrExport";
            this.m_CheckDeletePCPFilesAfterPrintOrExport.Size = new System.Drawing.Size(102, 17);
            this.m_CheckDeletePCPFilesAfterPrintOrExport.TabIndex = 10;
            this.m_CheckDeletePCPFilesAfterPrintOrExport.Text = "Delete PCP files";
            this.m_CheckDeletePCPFilesAfterPrintOrExport.UseVisualStyleBackColor = true;
            // 
            // m_ButtonCustomSettings
            // 
            this.m_ButtonCustomSettings.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.m_ButtonCustomSettings.Enabled = false;
            this.m_ButtonCustomSettings.Location = new System.Drawing.Point(613, 73);
            this.m_ButtonCustomSettings.Name = "m_ButtonCustomSettings";
            this.m_ButtonCustomSettings.Size = new System.Drawing.Size(75, 23);
            this.m_ButtonCustomSettings.TabIndex = 9;
            this.m_ButtonCustomSettings.Text = "Custom...";
            this.m_ButtonCustomSettings.UseVisualStyleBackColor = true;
            this.m_ButtonCustomSettings.Click += new System.EventHandler(this.btnCustomExportSettings_Clicked);
            // 
            // m_LabelCreateStampedSubfolder
            // 
            this.m_LabelCreateStampedSubfolder.Location = new System.Drawing.Point(107, 51);
            this.m_LabelCreateStampedSubfolder.Name = "m_LabelCreateStampedSubfolder";
            this.m_LabelCreateStampedSubfolder.Size = new System.Drawing.Size(146, 17);
            this.m_LabelCreateStampedSubfolder.TabIndex = 4;
            this.m_LabelCreateStampedSubfolder.Text = "Create subfolder stamped:";
            // 
            // m_CheckCreateTimeStampedFolder
            // 
            this.m_CheckCreateTimeStampedFolder.AutoSize = true;
            this.m_CheckCreateTimeStampedFolder.Location = new System.Drawing.Point(326, 50);
            this.m_CheckCreateTimeStampedFolder.Name = "m_CheckCreateTimeStampedFolder";
            this.m_CheckCreateTimeStampedFolder.Size = new System.Drawing.Size(49, 17);
            this.m_CheckCreateTimeStampedFolder.TabIndex = 6;
            this.m_CheckCreateTimeStampedFolder.Text = "Time";
            this.m_CheckCreateTimeStampedFolder.UseVisualStyleBackColor = true;
            // 
            // m_CheckCreateDateStampedFolder
            // 
            this.m_CheckCreateDateStampedFolder.AutoSize = true;
            this.m_CheckCreateDateStampedFolder.Location = new System.Drawing.Point(262, 50);
            this.m_CheckCreateDateStampedFolder.Name = "m_CheckCreateDateStampedFolder";
            this.m_CheckCreateDateStampedFolder.Size = new System.Drawing.Size(49, 17);
            this.m_CheckCreateDateStampedFolder.TabIndex = 5;
            this.m_CheckCreateDateStampedFolder.Text = "Date";
            this.m_CheckCreateDateStampedFolder.UseVisualStyleBackColor = true;
            // 
            // frmExportSettingsDXF
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(694, 617);
            this.Controls.Add(this.m_LabelCreateStampedSubfolder);
            this.Controls.Add(this.m_CheckCreateTimeStampedFolder);
            this.Controls.Add(this.m_CheckCreateDateStampedFolder);
            this.Controls.Add(this.m_ButtonCustomSettings);
            this.Controls.Add(this.m_CheckDeletePCPFilesAfterPrintOrExport);
            this.Controls.Add(this.m_ComboBoxExportSettingsName);
            this.Controls.Add(this.m_LabelExportSettingsName);
            this.Controls.Add(this.m_LabelExportFolderInfo);
            this.Controls.Add(this.m_ButtonCancel);
            this.Controls.Add(this.m_ButtonOK);
            this.Controls.Add(this.m_ButtonBrowseForExportFolder);
            this.Controls.Add(this.m_TextSetExportFolder);
            this.Controls.Add(this.m_LabelExportFolder);
            this.Controls.Add(this.m_GroupFileNaming);
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(710, 656);
            this.Name = "frmExportSettingsDXF";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "DXF Export Settings";
            this.Shown += new System.EventHandler(this.frmExportSettingsDXF_Shown);
            this.m_GroupFileNaming.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
