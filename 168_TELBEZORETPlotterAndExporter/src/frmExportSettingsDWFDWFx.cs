/*
 * Lets the user edit the DWF/DWFx export settings of one plot-and-export configuration row in a
 * modal dialog. The constructor stores the row, the document helper, the date format, the output
 * folder and the settings ID, and fills the paper size and raster quality lists. The Shown event
 * then loads the row's values into the controls and into the file naming user control. OK writes
 * the form into a copy of the whole data set and validates that copy. Only when there are no
 * errors, and any warnings are accepted, does it write the form again into the live row and close
 * with DialogResult.OK; apart from "Apply to other formats", the OK handler is the only place the
 * form is written into the live configuration.
 */
using TELBEZO.RET.PlotterAndExporter.UserControls;
using TELBEZO.RET.PlotterAndExporterData;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util.LoggingTools;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace TELBEZO.RET.PlotterAndExporter
{
    internal partial class frmExportSettingsDWFDWFx : Form
    {
        /// <summary>
        /// The live configuration row being edited. The form writes into it only from the OK
        /// handler, and its DataSet is copied for validation and for applying settings to other
        /// formats.
        /// </summary>
        PlotterAndExporterDS.PlotAndExportConfigRow SettingsConfig;
        /// <summary>
        /// Document helper that supplies the file naming defaults, the document title and path, and
        /// the document whose path is passed to validation.
        /// </summary>
        RevitDocumentFunctions RevitDocFunctions;
        /// <summary>
        /// Date format used for file naming. The constructor replaces a null, empty or whitespace
        /// value with DateFormats.GetDefaultDateFormat().
        /// </summary>
        string DateFormat;
        /// <summary>
        /// Output folder passed on to the file naming control when it is populated.
        /// </summary>
        string OutputFolder;
        /// <summary>
        /// Selects which DWF/DWFx setting row of the configuration this form reads and writes,
        /// through GetSingleExportDWFDWFxSettingRowWithID.
        /// </summary>
        Guid Config_DWFDWFx_XML_ID;
        System.ComponentModel.IContainer components;
        ComboBox cbPaperSize;
        Label lblPaperSize;
        TextBox txtExportToFolder;
        Button btnCancel;
        Button btnOK;
        Button btnBrowseFolder;
        GroupBox Format;
        Button btnApplyToOtherFormats;
        RadioButton rbMultipleFiles;
        /// <summary>
        /// User control holding the view, sheet and combined file naming parameters, separators and
        /// custom texts.
        /// </summary>
        ctlFileNameConfig FileName;
        RadioButton rbSingleFile;
        ToolTip ToolTip;
        Label lblExportToFolderInfo;
        GroupBox groupBox1;
        CheckBox chkExportRoomsSpacesAreasInSepBoundaryLayer;
        CheckBox chkExportTextureSettings;
        CheckBox chkExportObjectElementProperties;
        GroupBox groupBox2;
        ComboBox cbXRefRasterQuality;
        RadioButton rbGraphicsScaledAsDoneForPrint;
        RadioButton rbUseStandardWhiteSetting;
        CheckBox chkExportToDWF;
        CheckBox chkExportToDWFx;
        Label label4;
        CheckBox chkHideCropBounderies;
        RadioButton rbLandscape;
        RadioButton rbPortrait;
        Label lblXRefRasterQuality;
        Label lblCreateSubfolder;
        CheckBox chkCreateFolderWithTimeStamp;
        CheckBox chkCreateFolderWithDateStamp;

        /// <summary>
        /// Only sets up the form; control values are not loaded here but in the Shown handler,
        /// after the lists filled below already exist.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public frmExportSettingsDWFDWFx(PlotterAndExporterDS.PlotAndExportConfigRow infoRow, RevitDocumentFunctions revitDocFunctions, string dateFormat, string outputFolder, Guid config_DWFDWFx_XML_ID)
        {
            InitializeComponent();

            // Cancel is the default result, so closing the window any way other than OK reports
            // Cancel to the caller.
            this.DialogResult = DialogResult.Cancel;

            // Checked after InitializeComponent, so a null argument throws after the controls are
            // created but before any field is set.
            if (infoRow == null)
            {
                throw new ArgumentNullException("infoRow");
            }

            if (revitDocFunctions == null)
            {
                throw new ArgumentNullException("revitDocFunctions");
            }

            this.Config_DWFDWFx_XML_ID = config_DWFDWFx_XML_ID;
            SettingsConfig = infoRow;
            RevitDocFunctions = revitDocFunctions;
            DateFormat = dateFormat;
            OutputFolder = outputFolder;

            // The raw argument is stored first and replaced only when blank; for example "  "
            // becomes the default format.
            if (String.IsNullOrWhiteSpace(dateFormat))
            {
                DateFormat = DateFormats.GetDefaultDateFormat();
            }

            // These display names are what the load step matches against and what
            // GetPaperFormatByName parses back when saving.
            List<string> paperSizes = ExportDWForDWFx.GetPaperFormatDisplayNames();
            cbPaperSize.Items.Clear();
            foreach (string curPaperSize in paperSizes)
            {
                cbPaperSize.Items.Add(curPaperSize);
            }

            // Item text must equal DWFImageQuality.ToString() for the stored quality to be found
            // when the form loads.
            List<string> imageQualities = ExportDWForDWFx.GetImageQualityNames();
            cbXRefRasterQuality.Items.Clear();
            foreach (string curImageQuality in imageQualities)
            {
                cbXRefRasterQuality.Items.Add(curImageQuality);
            }
        }

        /// <summary>
        /// Copies the DWF/DWFx setting row into the controls; it is called from the Shown handler
        /// after the constructor has filled both combo boxes. Each combo box falls back to index 0
        /// when the stored value cannot be matched, which needs at least one item in the list.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void SetPropertiesValuesBasedOnCurrentConfiguration(PlotterAndExporterDS.PlotAndExportConfigRow infoRow)
        {
            if (infoRow == null)
            {
                throw new ArgumentNullException("infoRow");
            }

            // Every value read below comes from this single row; the parent row is only used to
            // find it.
            PlotterAndExporterDS.ExportDWFDWFxSettingRow exportSettingRow = infoRow.GetSingleExportDWFDWFxSettingRowWithID(Config_DWFDWFx_XML_ID);

            string extensionToUse = ExportFormatUtils.GetDisplayName(ExportFormat.DWF_or_DWFx) + " (.dwf/.dwfx)";

            int listItemNumber;
            int listItemNumberToSelect;

            //Paper Size
            listItemNumberToSelect = -1;
            // listItemNumber starts at -1 so the first item compared gets index 0, and
            // listItemNumberToSelect stays -1 when nothing matches.
            listItemNumber = -1;

            Autodesk.Revit.DB.ExportPaperFormat? papersizeEnumValue;
            // A stored value that maps to no paper format yields null, so the loop is skipped and
            // index 0 is chosen.
            papersizeEnumValue = ExportDWForDWFx.GetPaperFormat(exportSettingRow.PaperSizeEnumValue);

            if (papersizeEnumValue.HasValue == true)
            {
                foreach (String tmpStr in cbPaperSize.Items)
                {
                    listItemNumber = listItemNumber + 1;
                    // Matching is by display name, the same text the constructor put into the
                    // list; a match on the third item leaves listItemNumber at 2 and selects index
                    // 2.
                    if (tmpStr == ExportDWForDWFx.GetPaperFormatDisplayName(papersizeEnumValue.Value))
                    {
                        listItemNumberToSelect = listItemNumber;
                        break;
                    }
                }
            }

            if (listItemNumberToSelect != -1)
            {
                cbPaperSize.SelectedIndex = listItemNumberToSelect;
            }
            else
            {
                cbPaperSize.SelectedIndex = 0;
            }

            //Raster Image Quality / XRef Raster Quality
            listItemNumberToSelect = -1;
            listItemNumber = -1;

            Autodesk.Revit.DB.DWFImageQuality? imageQuality;
            // Unlike paper size, the quality is matched on the enum's ToString() text rather than
            // through a display-name helper.
            imageQuality = ExportDWForDWFx.GetImageQuality(exportSettingRow.GraphicsCompressedRasterQuality);

            if (imageQuality.HasValue == true)
            {
                foreach (String tmpStr in cbXRefRasterQuality.Items)
                {
                    listItemNumber = listItemNumber + 1;
                    if (tmpStr == imageQuality.Value.ToString())
                    {
                        listItemNumberToSelect = listItemNumber;
                        break;
                    }
                }
            }

            if (listItemNumberToSelect != -1)
            {
                cbXRefRasterQuality.SelectedIndex = listItemNumberToSelect;
            }
            else
            {
                cbXRefRasterQuality.SelectedIndex = 0;
            }

            //Export Settings
            txtExportToFolder.Text = exportSettingRow.ExportToFolder;
            chkCreateFolderWithDateStamp.Checked = exportSettingRow.CreateDateStampedSubfolder;
            chkCreateFolderWithTimeStamp.Checked = exportSettingRow.CreateTimeStampedSubfolder;
            chkExportToDWF.Checked = exportSettingRow.ExportToDWF;
            chkExportToDWFx.Checked = exportSettingRow.ExportToDWFx;

            //Layout Settings
            chkExportObjectElementProperties.Checked = exportSettingRow.ExportObjectElementProperties;

            if (exportSettingRow.UsePortraitLayout == true)
            {
                rbPortrait.Checked = true;
            }
            else
            {
                rbLandscape.Checked = true;
            }

            chkHideCropBounderies.Checked = exportSettingRow.HideCropBoundaries;

            // The rooms option is loaded only when element properties are exported, the same rule
            // enforced in chkExportObjectElementProperties_CheckedChanged. Changing
            // chkExportObjectElementProperties above fires that handler, which sets the rooms
            // box's Enabled state; if it stays unchecked, the designer's disabled state remains.
            if (exportSettingRow.ExportObjectElementProperties == true)
            {
                chkExportRoomsSpacesAreasInSepBoundaryLayer.Checked = exportSettingRow.ExportRoomsSpacesAreasInSepBoundaryLayer;
            }
            else
            {
                chkExportRoomsSpacesAreasInSepBoundaryLayer.Checked = false;
            }

            chkExportTextureSettings.Checked = exportSettingRow.ExportTextureSettings;

            //Graphics Settings
            if (exportSettingRow.GraphicsUseStandardFormat == true)
            {
                rbUseStandardWhiteSetting.Checked = true;
            }
            else
            {
                // Checking this button fires its handler, which enables the raster quality label
                // and list; the standard white option leaves them disabled.
                rbGraphicsScaledAsDoneForPrint.Checked = true;
            }

            //Other Settings

            if (exportSettingRow.ExportToSingleFile == true)
            {
                // Switching to single file fires the CheckedChanged handlers of both radio
                // buttons, which call FileName.SaveValuesAsDefaults before FileName is populated
                // further down. Keeping multiple files, the designer default, fires nothing.
                rbSingleFile.Checked = true;
            }
            else
            {
                rbMultipleFiles.Checked = true;
            }

            //FileNaming
            string fileExtension = ExportFormatUtils.GetFileExtension(ExportFormat.DWF_or_DWFx);

            TELBEZO.Util.LoggingTools.EventLoggingDS loggedEvents = null;

            // The default parameter configuration is built from the date format. The view, sheet
            // and combined lists each come from the row and are topped up with any parameters
            // missing from them, using that same date format.
            List<FileNamingParameter> exportDWFDWFxSettingsFileNamingParametersConfig = RevitDocFunctions.GetExportDWFDWFxSettingsFileNamingOptionsDefaultConfig(DateFormat);
            List<FileNamingParameter> exportDWFDWFxSettingsFileNamingParameters_View = exportSettingRow.GetExportDWFDWFxViewFileNamingParameters(true);
            RevitDocFunctions.AddMissingFileNamingParametersIfNeeded(exportDWFDWFxSettingsFileNamingParameters_View, DateFormat);
            List<FileNamingParameter> exportDWFDWFxSettingsFileNamingParameters_Sheet = exportSettingRow.GetExportDWFDWFxSheetFileNamingParameters(true);
            RevitDocFunctions.AddMissingFileNamingParametersIfNeeded(exportDWFDWFxSettingsFileNamingParameters_Sheet, DateFormat);
            List<FileNamingParameter> exportDWFDWFxSettingsFileNamingParameters_Combined = exportSettingRow.GetExportDWFDWFxCombinedFileNamingParameters(true);
            RevitDocFunctions.AddMissingFileNamingParametersIfNeeded(exportDWFDWFxSettingsFileNamingParameters_Combined, DateFormat);

            // Hands the control what it needs to show and build names: the document title and
            // path, the four parameter lists, single or multiple mode, and the separator, custom
            // texts and date-time flag for each kind. It also gets the extension, the date format,
            // the output folder and three group captions built from extensionToUse.
            FileName.PopulateUserControlForExportFormatFileNames(RevitDocFunctions.GetCurrentRevitDocumentTitle(), RevitDocFunctions.GetCurrentRevitDocumentPath(),
                exportDWFDWFxSettingsFileNamingParametersConfig,
                exportDWFDWFxSettingsFileNamingParameters_View, exportDWFDWFxSettingsFileNamingParameters_Sheet, exportDWFDWFxSettingsFileNamingParameters_Combined,
                exportSettingRow.ExportToSingleFile,
                exportSettingRow.ViewFileNameSeparator, exportSettingRow.ViewFileNameCustomText1, exportSettingRow.ViewFileNameCustomText2, exportSettingRow.ViewFileNameAppendDateTime,
                exportSettingRow.SheetFileNameSeparator, exportSettingRow.SheetFileNameCustomText1, exportSettingRow.SheetFileNameCustomText2, exportSettingRow.SheetFileNameAppendDateTime,
                exportSettingRow.CombinedFileNameSeparator, exportSettingRow.CombinedFileNameCustomText1, exportSettingRow.CombinedFileNameCustomText2, exportSettingRow.CombinedFileNameAppendDateTime,
                fileExtension, DateFormat, OutputFolder, extensionToUse + " View File Naming", extensionToUse + " Sheet File Naming", extensionToUse + " Combined File Naming", out loggedEvents);
        }

        /// <summary>
        /// Writes the controls back into the DWF/DWFx setting row of the given configuration row.
        /// It is called on a copy for validation and for applying to other formats, and on the live
        /// SettingsConfig only from the OK handler, so the same mapping serves all three uses.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void UpdateConfigBasedOnCurrentFormSetting(PlotterAndExporterDS.PlotAndExportConfigRow infoRow)
        {
            if (infoRow == null)
            {
                throw new ArgumentNullException("infoRow");
            }

            PlotterAndExporterDS.ExportDWFDWFxSettingRow exportSettingRow = infoRow.GetSingleExportDWFDWFxSettingRowWithID(Config_DWFDWFx_XML_ID);

            //Export Settings
            exportSettingRow.ExportToDWF = chkExportToDWF.Checked;
            exportSettingRow.ExportToDWFx = chkExportToDWFx.Checked;

            //Layout Settings
            Autodesk.Revit.DB.ExportPaperFormat? selectedPaperSize = ExportDWForDWFx.GetPaperFormatByName(cbPaperSize.Text);

            // The combo text is parsed back to the enum and stored as its integer value; text that
            // matches no paper format stores 0.
            if (selectedPaperSize.HasValue == true)
            {
                exportSettingRow.PaperSizeEnumValue = (int)selectedPaperSize.Value;
            }
            else
            {
                exportSettingRow.PaperSizeEnumValue = 0;
            }

            if (rbPortrait.Checked == true)
            {
                exportSettingRow.UsePortraitLayout = true;
            }
            else
            {
                exportSettingRow.UsePortraitLayout = false;
            }

            exportSettingRow.HideCropBoundaries = chkHideCropBounderies.Checked;
            exportSettingRow.ExportObjectElementProperties = chkExportObjectElementProperties.Checked;
            // Saved straight from the checkbox, which is cleared whenever element properties are
            // unchecked, so it is false in that case.
            exportSettingRow.ExportRoomsSpacesAreasInSepBoundaryLayer = chkExportRoomsSpacesAreasInSepBoundaryLayer.Checked;
            exportSettingRow.ExportTextureSettings = chkExportTextureSettings.Checked;

            //Graphics Settings
            exportSettingRow.GraphicsUseStandardFormat = rbUseStandardWhiteSetting.Checked;

            Autodesk.Revit.DB.DWFImageQuality? selectedXRefRasterQuality = ExportDWForDWFx.GetImageQualityByName(cbXRefRasterQuality.Text);

            // A text that matches no quality stores the fixed value 12 instead.
            if (selectedXRefRasterQuality.HasValue == true)
            {
                exportSettingRow.GraphicsCompressedRasterQuality = (int)selectedXRefRasterQuality.Value;
            }
            else
            {
                exportSettingRow.GraphicsCompressedRasterQuality = 12;
            }

            //Other Settings

            exportSettingRow.ExportToFolder = txtExportToFolder.Text;
            exportSettingRow.CreateDateStampedSubfolder = chkCreateFolderWithDateStamp.Checked;
            exportSettingRow.CreateTimeStampedSubfolder = chkCreateFolderWithTimeStamp.Checked;
            // Only rbSingleFile is read; rbMultipleFiles being checked is what makes this false.
            exportSettingRow.ExportToSingleFile = rbSingleFile.Checked;

            //FileNaming
            exportSettingRow.ViewFileNameSeparator = FileName.GetViewFileNameSeparatorValue();
            exportSettingRow.ViewFileNameCustomText1 = FileName.GetViewFileNameCustomText1Value();
            exportSettingRow.ViewFileNameCustomText2 = FileName.GetViewFileNameCustomText2Value();
            exportSettingRow.ViewFileNameAppendDateTime = FileName.GetViewFileNameAppendDateTimeValue();

            exportSettingRow.SheetFileNameSeparator = FileName.GetSheetFileNameSeparatorValue();
            exportSettingRow.SheetFileNameCustomText1 = FileName.GetSheetFileNameCustomText1Value();
            exportSettingRow.SheetFileNameCustomText2 = FileName.GetSheetFileNameCustomText2Value();
            exportSettingRow.SheetFileNameAppendDateTime = FileName.GetSheetFileNameAppendDateTimeValue();

            exportSettingRow.CombinedFileNameSeparator = FileName.GetCombinedFileNameSeparatorValue();
            exportSettingRow.CombinedFileNameCustomText1 = FileName.GetCombinedFileNameCustomText1Value();
            exportSettingRow.CombinedFileNameCustomText2 = FileName.GetCombinedFileNameCustomText2Value();
            exportSettingRow.CombinedFileNameAppendDateTime = FileName.GetCombinedFileNameAppendDateTimeValue();

            // Each of the three parameter lists in the row is rebuilt from the matching list
            // currently held by the control, after the naming fields above.
            exportSettingRow.RebuildExportDWFDWFxViewFileNameParameters(FileName.GetAllViewFileNameParameters(), true);
            exportSettingRow.RebuildExportDWFDWFxSheetFileNameParameters(FileName.GetAllSheetFileNameParameters(), true);
            exportSettingRow.RebuildExportDWFDWFxCombinedFileNameParameters(FileName.GetAllCombinedFileNameParameters(), true);
        }

        /// <summary>
        /// Checks the form's values without touching the live row. It copies the whole DataSet,
        /// finds the same configuration by ID, writes the form into that copy and validates the
        /// copy's DWF/DWFx row. The out flag is true only when there are no errors and either no
        /// warnings or warnings the user accepted; writing to the live row is left to
        /// btnOK_Click_1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void VerifySettingsAndSaveIfOkay(out bool settingsAreOKAndWereSaved)
        {
            // Set to false first so that every early return reports failure.
            settingsAreOKAndWereSaved = false;

            // Copy() duplicates the DataSet with its data, so the write below changes only the
            // copy; FindByID locates the row with the same ID there.
            PlotterAndExporterDS.PlotAndExportConfigRow copyOfSettingsConfig = ((PlotterAndExporterDS)SettingsConfig.Table.DataSet.Copy()).PlotAndExportConfig.FindByID(SettingsConfig.ID);

            UpdateConfigBasedOnCurrentFormSetting(copyOfSettingsConfig);

            string folderChangedToDefault = null;

            // Validation receives the mode for saving from the editor, the current time and the
            // open document's path.
            TELBEZO.Util.LoggingTools.EventLoggingDS loggedEvents = ExportDWForDWFx.ValidateSettings(copyOfSettingsConfig.GetSingleExportDWFDWFxSettingRowWithID(Config_DWFDWFx_XML_ID), SettingsValidationMode.SavingExportFormatSettingsFromEditor,
                RevitDocFunctions, DateTime.Now, RevitDocFunctions.AccessDocument().PathName, false, out folderChangedToDefault);

            // Errors take precedence: any error shows the viewer without an accept choice and
            // returns false. For example, one error plus three warnings gives only the error
            // dialog.
            if (loggedEvents.GetEventCount(SeverityLevel.Error) > 0)
            {
                (new frmErrorsOrWarnings(new ErrorsOrWarningsViewerSettings(loggedEvents, "Validation Errors", "The settings could not be saved. Please correct the errors below.", false, true, false, true, false, null))).ShowDialog(this);
                return;
            }
            else if (loggedEvents.GetEventCount(SeverityLevel.Warning) > 0)
            {
                // With only warnings, Cancel in the viewer returns false; any other result falls
                // through and marks the settings as accepted.
                if ((new frmErrorsOrWarnings(new ErrorsOrWarningsViewerSettings(loggedEvents, "Validation Warnings", "Click OK to save the settings anyway or Cancel to go back.", false, true, false, true, false, null))).ShowDialog(this) == DialogResult.Cancel)
                {
                    return;
                }
            }

            settingsAreOKAndWereSaved = true;
        }

        /// <summary>
        /// Writes the current form into a copy of the configuration, then copies its DWF/DWFx
        /// settings into each format the user picked, with the live SettingsConfig as the target.
        /// Those formats change at once even if this dialog is cancelled later, and the form values
        /// are not validated first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void btnApplyToOtherFormats_Click(object sender, EventArgs e)
        {
            try
            {
                List<ExportFormat> availableFormats = ExportFormatUtils.GetAllExcept(ExportFormat.DWF_or_DWFx);
                string title = "Apply to other formats";
                frmSelectExportFormats selectFormats = new frmSelectExportFormats(availableFormats, title);

                // Cancel in the format picker stops before any copy is made.
                if (selectFormats.ShowDialog(this) == DialogResult.Cancel)
                {
                    return;
                }

                // The form is written into a copy, so this step does not write the form into the
                // live row.
                PlotterAndExporterDS.PlotAndExportConfigRow copyOfSettingsConfig = ((PlotterAndExporterDS)SettingsConfig.Table.DataSet.Copy()).PlotAndExportConfig.FindByID(SettingsConfig.ID);

                UpdateConfigBasedOnCurrentFormSetting(copyOfSettingsConfig);

                foreach (ExportFormat curSelectedFormat in selectFormats.GetSelectedFormats())
                {
                    ExportSettingsUtils.CopySettingsFromOneFormatToAnotherFormat(copyOfSettingsConfig, SettingsConfig, ExportFormat.DWF_or_DWFx, curSelectedFormat);
                }

                MessageBox.Show(this, "Successfully copied settings to other selected formats.", "Copy Settings", MessageBoxButtons.OK);
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "Error in copying settings to other formats.", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // The form's values are not written back here, so setting the result and closing
                // is enough.
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "Error in btnCancel_Click.", this);
            }
        }

        /// <summary>
        /// Validates a copy first, then repeats the same write into the live row, and closes with
        /// OK only after both succeed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void btnOK_Click_1(object sender, EventArgs e)
        {
            try
            {
                bool saved = false;
                VerifySettingsAndSaveIfOkay(out saved);

                // On errors or rejected warnings the dialog stays open with the user's edits in
                // place.
                if (saved == false)
                {
                    return;
                }

                // Applies the same mapping that was validated on the copy, now to the live row; an
                // exception here is caught below and the dialog stays open.
                UpdateConfigBasedOnCurrentFormSetting(SettingsConfig);

                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "Error in btnOK_Click_1 (select export format).", this);
            }
        }

        /// <summary>
        /// Runs on every change of rbSingleFile's state, including the programmatic one during
        /// loading, and passes true. rbMultipleFiles' handler passes false, and both run when the
        /// selection switches because checking one button unchecks the other.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void rbSingleFile_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                FileName.SaveValuesAsDefaults(true);
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "Error in saving file naming options as defaults.", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void rbMultipleFiles_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                FileName.SaveValuesAsDefaults(false);
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "Error in restoring default file naming values.", this);
            }
        }

        /// <summary>
        /// Uses the shared dialog from Common, so the description is set again on every use.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnBrowseFolder_Click(object sender, EventArgs e)
        {
            try
            {
                Common.FolderBrowserDialogWithNewFolder.Description = "Select the export folder";

                // A blank or non-existent folder in the text box leaves whatever path the shared
                // dialog last held.
                if (String.IsNullOrWhiteSpace(txtExportToFolder.Text) == false &&
                    Directory.Exists(txtExportToFolder.Text) == true)
                {
                    Common.FolderBrowserDialogWithNewFolder.SelectedPath = txtExportToFolder.Text;
                }

                // The text box changes only on OK; cancelling keeps the typed path.
                if (Common.FolderBrowserDialogWithNewFolder.ShowDialog(this) == DialogResult.OK)
                {
                    txtExportToFolder.Text = Common.FolderBrowserDialogWithNewFolder.SelectedPath;
                }
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "Error in selecting the export folder.", this);
            }
        }

        /// <summary>
        /// Ties the rooms, spaces and areas option to element properties: it is enabled exactly
        /// when element properties are checked, and cleared when they are unchecked, so an unusable
        /// true value is not saved.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void chkExportObjectElementProperties_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                chkExportRoomsSpacesAreasInSepBoundaryLayer.Enabled = chkExportObjectElementProperties.Checked;

                if (chkExportObjectElementProperties.Checked == false)
                {
                    chkExportRoomsSpacesAreasInSepBoundaryLayer.Checked = false;
                }
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "Error in changing enable states of other controls.", this);
            }
        }

        /// <summary>
        /// The raster quality list applies only to scaled graphics; choosing standard white
        /// unchecks this button, which fires this handler again and disables both controls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void rbGraphicsScaledAsDoneForPrint_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                lblXRefRasterQuality.Enabled = rbGraphicsScaledAsDoneForPrint.Checked;
                cbXRefRasterQuality.Enabled = rbGraphicsScaledAsDoneForPrint.Checked;
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "Error in changing enable state of other controls.", this);
            }
        }

        /// <summary>
        /// Loading happens here rather than in the constructor. An exception while loading is
        /// reported, and the form stays open with designer defaults in any controls not yet set.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void frmExportSettingsDWFDWFx_Shown(object sender, EventArgs e)
        {
            try
            {
                SetPropertiesValuesBasedOnCurrentConfiguration(this.SettingsConfig);
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "Error in PCPlotter_or_PDFFormat_FormatOptions_FormatOptionsDialogBox_Shown.", this);
            }
        }

        /// <summary>
        /// Disposes the designer container, which holds the tooltip component, and then the form
        /// itself.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmExportSettingsDWFDWFx));
            this.cbPaperSize = new System.Windows.Forms.ComboBox();
            this.lblPaperSize = new System.Windows.Forms.Label();
            this.txtExportToFolder = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnBrowseFolder = new System.Windows.Forms.Button();
            this.Format = new System.Windows.Forms.GroupBox();
            this.rbMultipleFiles = new System.Windows.Forms.RadioButton();
            this.rbSingleFile = new System.Windows.Forms.RadioButton();
            this.btnApplyToOtherFormats = new System.Windows.Forms.Button();
            this.FileName = new TELBEZO.RET.PlotterAndExporter.UserControls.ctlFileNameConfig();
            this.ToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.lblExportToFolderInfo = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkExportRoomsSpacesAreasInSepBoundaryLayer = new System.Windows.Forms.CheckBox();
            this.chkExportTextureSettings = new System.Windows.Forms.CheckBox();
            this.chkExportObjectElementProperties = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lblXRefRasterQuality = new System.Windows.Forms.Label();
            this.cbXRefRasterQuality = new System.Windows.Forms.ComboBox();
            this.rbGraphicsScaledAsDoneForPrint = new System.Windows.Forms.RadioButton();
            this.rbUseStandardWhiteSetting = new System.Windows.Forms.RadioButton();
            this.chkExportToDWF = new System.Windows.Forms.CheckBox();
            this.chkExportToDWFx = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.chkHideCropBounderies = new System.Windows.Forms.CheckBox();
            this.rbPortrait = new System.Windows.Forms.RadioButton();
            this.rbLandscape = new System.Windows.Forms.RadioButton();
            this.lblCreateSubfolder = new System.Windows.Forms.Label();
            this.chkCreateFolderWithTimeStamp = new System.Windows.Forms.CheckBox();
            this.chkCreateFolderWithDateStamp = new System.Windows.Forms.CheckBox();
            this.Format.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbPaperSize
            // 
            this.cbPaperSize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbPaperSize.FormattingEnabled = true;
            this.cbPaperSize.Location = new System.Drawing.Point(424, 79);
            this.cbPaperSize.Name = "cbPaperSize";
            this.cbPaperSize.Size = new System.Drawing.Size(226, 21);
            this.cbPaperSize.TabIndex = 10;
            // 
            // lblPaperSize
            // 
            this.lblPaperSize.Location = new System.Drawing.Point(8, 12);
            this.lblPaperSize.Name = "lblPaperSize";
            this.lblPaperSize.Size = new System.Drawing.Size(92, 18);
            this.lblPaperSize.TabIndex = 0;
            this.lblPaperSize.Text = "Export To Folder:";
            // 
            // txtExportToFolder
            // 
            this.txtExportToFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtExportToFolder.Location = new System.Drawing.Point(107, 9);
            this.txtExportToFolder.Name = "txtExportToFolder";
            this.txtExportToFolder.Size = new System.Drawing.Size(546, 20);
            this.txtExportToFolder.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(578, 711);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 17;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click_1);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(659, 711);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 18;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnBrowseFolder
            // 
            this.btnBrowseFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowseFolder.Location = new System.Drawing.Point(659, 7);
            this.btnBrowseFolder.Name = "btnBrowseFolder";
            this.btnBrowseFolder.Size = new System.Drawing.Size(75, 23);
            this.btnBrowseFolder.TabIndex = 2;
            this.btnBrowseFolder.Text = "Browse...";
            this.ToolTip.SetToolTip(this.btnBrowseFolder, "Change folder where export files will be saved in a subfolder");
            this.btnBrowseFolder.UseVisualStyleBackColor = true;
            this.btnBrowseFolder.Click += new System.EventHandler(this.btnBrowseFolder_Click);
            // 
            // Format
            // 
            this.Format.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Format.Controls.Add(this.rbMultipleFiles);
            this.Format.Controls.Add(this.rbSingleFile);
            this.Format.Controls.Add(this.btnApplyToOtherFormats);
            this.Format.Controls.Add(this.FileName);
            this.Format.Location = new System.Drawing.Point(10, 210);
            this.Format.Name = "Format";
            this.Format.Size = new System.Drawing.Size(724, 495);
            this.Format.TabIndex = 16;
            this.Format.TabStop = false;
            this.Format.Text = "File Naming";
            // 
            // rbMultipleFiles
            // 
            this.rbMultipleFiles.AutoSize = true;
            this.rbMultipleFiles.Checked = true;
            this.rbMultipleFiles.Location = new System.Drawing.Point(6, 38);
            this.rbMultipleFiles.Name = "rbMultipleFiles";
            this.rbMultipleFiles.Size = new System.Drawing.Size(121, 17);
            this.rbMultipleFiles.TabIndex = 1;
            this.rbMultipleFiles.TabStop = true;
            this.rbMultipleFiles.Text = "Multiple document file";
            this.rbMultipleFiles.UseVisualStyleBackColor = true;
            this.rbMultipleFiles.CheckedChanged += new System.EventHandler(this.rbMultipleFiles_CheckedChanged);
            // 
            // rbSingleFile
            // 
            this.rbSingleFile.AutoSize = true;
            this.rbSingleFile.Location = new System.Drawing.Point(6, 19);
            this.rbSingleFile.Name = "rbSingleFile";
            this.rbSingleFile.Size = new System.Drawing.Size(288, 17);
            this.rbSingleFile.TabIndex = 0;
            this.rbSingleFile.Text = "Single file including all views and sheets considered for export";
            this.rbSingleFile.UseVisualStyleBackColor = true;
            this.rbSingleFile.CheckedChanged += new System.EventHandler(this.rbSingleFile_CheckedChanged);
            // 
            // btnApplyToOtherFormats
            // 
            this.btnApplyToOtherFormats.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnApplyToOtherFormats.Location = new System.Drawing.Point(4, 466);
            this.btnApplyToOtherFormats.Name = "btnApplyToOtherFormats";
            this.btnApplyToOtherFormats.Size = new System.Drawing.Size(285, 23);
            this.btnApplyToOtherFormats.TabIndex = 3;
            this.btnApplyToOtherFormats.Text = "Apply these settings to other formats...";
            this.ToolTip.SetToolTip(this.btnApplyToOtherFormats, "Copy these settings to the other selected export formats");
            this.btnApplyToOtherFormats.UseVisualStyleBackColor = true;
            this.btnApplyToOtherFormats.Click += new System.EventHandler(this.btnApplyToOtherFormats_Click);
            // 
            // FileName
            // 
            this.FileName.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.FileName.Location = new System.Drawing.Point(4, 66);
            this.FileName.MinimumSize = new System.Drawing.Size(620, 396);
            this.FileName.Name = "FileName";
            this.FileName.Size = new System.Drawing.Size(716, 396);
            this.FileName.TabIndex = 2;
            // 
            // lblExportToFolderInfo
            // 
            this.lblExportToFolderInfo.AutoSize = true;
            this.lblExportToFolderInfo.Location = new System.Drawing.Point(108, 32);
            this.lblExportToFolderInfo.Name = "lblExportToFolderInfo";
            this.lblExportToFolderInfo.Size = new System.Drawing.Size(474, 13);
            this.lblExportToFolderInfo.TabIndex = 3;
            this.lblExportToFolderInfo.Text = "This option will add another level of organization for your export. Select create" +
    " Date Stamp Folder, then a folder with today\'s date will be created and the files" +
    " will be placed inside.";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkExportRoomsSpacesAreasInSepBoundaryLayer);
            this.groupBox1.Controls.Add(this.chkExportTextureSettings);
            this.groupBox1.Controls.Add(this.chkExportObjectElementProperties);
            this.groupBox1.Location = new System.Drawing.Point(8, 111);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(345, 89);
            this.groupBox1.TabIndex = 13;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Object Styles";
            // 
            // chkExportRoomsSpacesAreasInSepBoundaryLayer
            // 
            this.chkExportRoomsSpacesAreasInSepBoundaryLayer.AutoSize = true;
            this.chkExportRoomsSpacesAreasInSepBoundaryLayer.Enabled = false;
            this.chkExportRoomsSpacesAreasInSepBoundaryLayer.Location = new System.Drawing.Point(37, 38);
            this.chkExportRoomsSpacesAreasInSepBoundaryLayer.Name = "chkExportRoomsSpacesAreasInSepBoundaryLayer";
            this.chkExportRoomsSpacesAreasInSepBoundaryLayer.Size = new System.Drawing.Size(285, 17);
            this.chkExportRoomsSpacesAreasInSepBoundaryLayer.TabIndex = 1;
            this.chkExportRoomsSpacesAreasInSepBoundaryLayer.Text = "Rooms, Spaces, Areas in Separate Layers with Boundary Lines";
            this.chkExportRoomsSpacesAreasInSepBoundaryLayer.UseVisualStyleBackColor = true;
            // 
            // chkExportTextureSettings
            // 
            this.chkExportTextureSettings.AutoSize = true;
            this.chkExportTextureSettings.Location = new System.Drawing.Point(18, 62);
            this.chkExportTextureSettings.Name = "chkExportTextureSettings";
            this.chkExportTextureSettings.Size = new System.Drawing.Size(310, 17);
            this.chkExportTextureSettings.TabIndex = 2;
            this.chkExportTextureSettings.Text = "Export Texture Settings";
            this.chkExportTextureSettings.UseVisualStyleBackColor = true;
            // 
            // chkExportObjectElementProperties
            // 
            this.chkExportObjectElementProperties.AutoSize = true;
            this.chkExportObjectElementProperties.Location = new System.Drawing.Point(18, 18);
            this.chkExportObjectElementProperties.Name = "chkExportObjectElementProperties";
            this.chkExportObjectElementProperties.Size = new System.Drawing.Size(113, 17);
            this.chkExportObjectElementProperties.TabIndex = 0;
            this.chkExportObjectElementProperties.Text = "Export Element IDs";
            this.chkExportObjectElementProperties.UseVisualStyleBackColor = true;
            this.chkExportObjectElementProperties.CheckedChanged += new System.EventHandler(this.chkExportObjectElementProperties_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.lblXRefRasterQuality);
            this.groupBox2.Controls.Add(this.cbXRefRasterQuality);
            this.groupBox2.Controls.Add(this.rbGraphicsScaledAsDoneForPrint);
            this.groupBox2.Controls.Add(this.rbUseStandardWhiteSetting);
            this.groupBox2.Location = new System.Drawing.Point(361, 112);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(373, 67);
            this.groupBox2.TabIndex = 14;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Graphics Settings";
            // 
            // lblXRefRasterQuality
            // 
            this.lblXRefRasterQuality.Enabled = false;
            this.lblXRefRasterQuality.Location = new System.Drawing.Point(162, 41);
            this.lblXRefRasterQuality.Name = "lblXRefRasterQuality";
            this.lblXRefRasterQuality.Size = new System.Drawing.Size(100, 23);
            this.lblXRefRasterQuality.TabIndex = 2;
            this.lblXRefRasterQuality.Text = "XRef Raster Quality:";
            this.lblXRefRasterQuality.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // cbXRefRasterQuality
            // 
            this.cbXRefRasterQuality.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbXRefRasterQuality.Enabled = false;
            this.cbXRefRasterQuality.FormattingEnabled = true;
            this.cbXRefRasterQuality.Location = new System.Drawing.Point(265, 38);
            this.cbXRefRasterQuality.Name = "cbXRefRasterQuality";
            this.cbXRefRasterQuality.Size = new System.Drawing.Size(78, 21);
            this.cbXRefRasterQuality.TabIndex = 3;
            // 
            // rbGraphicsScaledAsDoneForPrint
            // 
            this.rbGraphicsScaledAsDoneForPrint.AutoSize = true;
            this.rbGraphicsScaledAsDoneForPrint.Location = new System.Drawing.Point(171, 17);
            this.rbGraphicsScaledAsDoneForPrint.Name = "rbGraphicsScaledAsDoneForPrint";
            this.rbGraphicsScaledAsDoneForPrint.Size = new System.Drawing.Size(165, 17);
            this.rbGraphicsScaledAsDoneForPrint.TabIndex = 1;
            this.rbGraphicsScaledAsDoneForPrint.Text = "Scale graphics as done for printing";
            this.rbGraphicsScaledAsDoneForPrint.UseVisualStyleBackColor = true;
            this.rbGraphicsScaledAsDoneForPrint.CheckedChanged += new System.EventHandler(this.rbGraphicsScaledAsDoneForPrint_CheckedChanged);
            // 
            // rbUseStandardWhiteSetting
            // 
            this.rbUseStandardWhiteSetting.AutoSize = true;
            this.rbUseStandardWhiteSetting.Checked = true;
            this.rbUseStandardWhiteSetting.Location = new System.Drawing.Point(17, 18);
            this.rbUseStandardWhiteSetting.Name = "rbUseStandardWhiteSetting";
            this.rbUseStandardWhiteSetting.Size = new System.Drawing.Size(120, 17);
            this.rbUseStandardWhiteSetting.TabIndex = 0;
            this.rbUseStandardWhiteSetting.TabStop = true;
            this.rbUseStandardWhiteSetting.Text = "Use standard white";
            this.rbUseStandardWhiteSetting.UseVisualStyleBackColor = true;
            // 
            // chkExportToDWF
            // 
            this.chkExportToDWF.AutoSize = true;
            this.chkExportToDWF.Location = new System.Drawing.Point(13, 81);
            this.chkExportToDWF.Name = "chkExportToDWF";
            this.chkExportToDWF.Size = new System.Drawing.Size(96, 17);
            this.chkExportToDWF.TabIndex = 7;
            this.chkExportToDWF.Text = "Export to DWF";
            this.chkExportToDWF.UseVisualStyleBackColor = true;
            // 
            // chkExportToDWFx
            // 
            this.chkExportToDWFx.AutoSize = true;
            this.chkExportToDWFx.Location = new System.Drawing.Point(120, 81);
            this.chkExportToDWFx.Name = "chkExportToDWFx";
            this.chkExportToDWFx.Size = new System.Drawing.Size(101, 17);
            this.chkExportToDWFx.TabIndex = 8;
            this.chkExportToDWFx.Text = "Export to DWFx";
            this.chkExportToDWFx.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(358, 82);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(66, 20);
            this.label4.TabIndex = 9;
            this.label4.Text = "Paper Size:";
            // 
            // chkHideCropBounderies
            // 
            this.chkHideCropBounderies.AutoSize = true;
            this.chkHideCropBounderies.Location = new System.Drawing.Point(362, 185);
            this.chkHideCropBounderies.Name = "chkHideCropBounderies";
            this.chkHideCropBounderies.Size = new System.Drawing.Size(127, 17);
            this.chkHideCropBounderies.TabIndex = 15;
            this.chkHideCropBounderies.Text = "Hide Crop Bounderies";
            this.chkHideCropBounderies.UseVisualStyleBackColor = true;
            // 
            // rbPortrait
            // 
            this.rbPortrait.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rbPortrait.AutoSize = true;
            this.rbPortrait.Location = new System.Drawing.Point(656, 69);
            this.rbPortrait.Name = "rbPortrait";
            this.rbPortrait.Size = new System.Drawing.Size(58, 17);
            this.rbPortrait.TabIndex = 11;
            this.rbPortrait.TabStop = true;
            this.rbPortrait.Text = "Portrait";
            this.rbPortrait.UseVisualStyleBackColor = true;
            // 
            // rbLandscape
            // 
            this.rbLandscape.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rbLandscape.AutoSize = true;
            this.rbLandscape.Location = new System.Drawing.Point(656, 91);
            this.rbLandscape.Name = "rbLandscape";
            this.rbLandscape.Size = new System.Drawing.Size(78, 17);
            this.rbLandscape.TabIndex = 12;
            this.rbLandscape.TabStop = true;
            this.rbLandscape.Text = "Landscape";
            this.rbLandscape.UseVisualStyleBackColor = true;
            // 
            // lblCreateSubfolder
            // 
            this.lblCreateSubfolder.Location = new System.Drawing.Point(108, 54);
            this.lblCreateSubfolder.Name = "lblCreateSubfolder";
            this.lblCreateSubfolder.Size = new System.Drawing.Size(146, 17);
            this.lblCreateSubfolder.TabIndex = 4;
            this.lblCreateSubfolder.Text = "Create subfolder stamped with:";
            // 
            // chkCreateFolderWithTimeStamp
            // 
            this.chkCreateFolderWithTimeStamp.AutoSize = true;
            this.chkCreateFolderWithTimeStamp.Location = new System.Drawing.Point(327, 53);
            this.chkCreateFolderWithTimeStamp.Name = "chkCreateFolderWithTimeStamp";
            this.chkCreateFolderWithTimeStamp.Size = new System.Drawing.Size(49, 17);
            this.chkCreateFolderWithTimeStamp.TabIndex = 6;
            this.chkCreateFolderWithTimeStamp.Text = "Time";
            this.chkCreateFolderWithTimeStamp.UseVisualStyleBackColor = true;
            // 
            // chkCreateFolderWithDateStamp
            // 
            this.chkCreateFolderWithDateStamp.AutoSize = true;
            this.chkCreateFolderWithDateStamp.Location = new System.Drawing.Point(263, 53);
            this.chkCreateFolderWithDateStamp.Name = "chkCreateFolderWithDateStamp";
            this.chkCreateFolderWithDateStamp.Size = new System.Drawing.Size(49, 17);
            this.chkCreateFolderWithDateStamp.TabIndex = 5;
            this.chkCreateFolderWithDateStamp.Text = "Date";
            this.chkCreateFolderWithDateStamp.UseVisualStyleBackColor = true;
            // 
            // frmExportSettingsDWFDWFx
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(739, 742);
            this.Controls.Add(this.lblCreateSubfolder);
            this.Controls.Add(this.chkCreateFolderWithTimeStamp);
            this.Controls.Add(this.chkCreateFolderWithDateStamp);
            this.Controls.Add(this.cbPaperSize);
            this.Controls.Add(this.rbLandscape);
            this.Controls.Add(this.rbPortrait);
            this.Controls.Add(this.chkHideCropBounderies);
            this.Controls.Add(this.chkExportToDWFx);
            this.Controls.Add(this.chkExportToDWF);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lblExportToFolderInfo);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnBrowseFolder);
            this.Controls.Add(this.txtExportToFolder);
            this.Controls.Add(this.lblPaperSize);
            this.Controls.Add(this.Format);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(755, 781);
            this.Name = "frmExportSettingsDWFDWFx";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Export Settings (DWF or  DWFx)";
            this.Shown += new System.EventHandler(this.frmExportSettingsDWFDWFx_Shown);
            this.Format.ResumeLayout(false);
            this.Format.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
