/*
 * Edits one PDF export setting record, found by Guid inside a plot-and-export configuration row,
 * through a modal dialog. When the form is shown, the record's printer, print settings, folder,
 * subfolder stamps, file mode, hyperlink choice and file naming parameters are loaded into the
 * controls and the embedded file name control. Save writes the controls into a copy of the whole
 * data set, validates that copy, and writes the real row only if there are no errors and any
 * warnings are accepted. Other buttons browse for a folder, copy the values to other export
 * formats, or cancel; both drop-down lists fill on first opening.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using TELBEZO.Util.CommonDialogs;
using TELBEZO.RET.PlotterAndExporter.UserControls;
using TELBEZO.RET.PlotterAndExporterData;
using TELBEZO.Util.LoggingTools;

namespace TELBEZO.RET.PlotterAndExporter
{
    internal partial class frmExportSettingsPDF : Form
    {
        /// <summary>
        /// Row that owns the edited PDF setting record. It is written only by Save or by copying to
        /// other formats; validation works on a copy.
        /// </summary>
        private PlotterAndExporterDS.PlotAndExportConfigRow CurrentConfigRow;
        /// <summary>
        /// Gives access to the open Revit document, its display units and symbol, file naming
        /// parameters and printer lookups.
        /// </summary>
        private RevitDocumentFunctions CurrentRevitPDM;

        /// <summary>
        /// Date format passed to file naming parameters and previews. It is never left empty,
        /// because the constructor falls back to the default format.
        /// </summary>
        private string CurrentDateFormat;
        /// <summary>
        /// Time format passed to the naming control as given. Unlike the date format, it gets no
        /// default.
        /// </summary>
        private string CurrentTimeFormat;

        /// <summary>
        /// Identifies which PDF setting record under the configuration row this form edits. Every
        /// load, save and validation looks the record up again by this Guid.
        /// </summary>
        private Guid CurrentExportPDFSettingRecordGuid;

        /// <summary>
        /// Initializes a new instance of the frmExportSettingsPDF class.
        /// </summary>
        public frmExportSettingsPDF(PlotterAndExporterDS.PlotAndExportConfigRow ConfigRow, RevitDocumentFunctions RevitPDM,
            string CurrentDateFormat, string CurrentTimeFormat, Guid ExportPDFSettingRecordGuid)
        {
            // Controls must exist before anything else touches the form.
            InitializeComponent();

            // Cancel is the default result, so closing the window any way other than Save reports
            // Cancel to the caller.
            this.DialogResult = DialogResult.Cancel;

            // Both arguments are checked up front because every later load, save and lookup
            // dereferences them.
            if (ConfigRow == null)
            {
                throw new ArgumentNullException("ConfigRow");
            }
            if (RevitPDM == null)
            {
                throw new ArgumentNullException("RevitPDM");
            }

            this.CurrentExportPDFSettingRecordGuid = ExportPDFSettingRecordGuid;

            this.CurrentConfigRow = ConfigRow;
            this.CurrentRevitPDM = RevitPDM;
            this.CurrentDateFormat = CurrentDateFormat;
            this.CurrentTimeFormat = CurrentTimeFormat;
            // Only the date format is replaced when blank or whitespace. For example, passing ""
            // or " " stores the value returned by GetDefaultDateFormat.
            if (String.IsNullOrWhiteSpace(CurrentDateFormat))
            {
                this.CurrentDateFormat = PlotterAndExporterData.DateFormats.GetDefaultDateFormat();
            }
        }

        /// <summary>
        /// Copies the stored setting record into the form's controls. Runs from the Shown handler,
        /// so the controls show designer defaults until then.
        /// </summary>
        private void BuildInitialDisplayForNonEmbeddedSheetSettings(PlotterAndExporterDS.PlotAndExportConfigRow configRow)
        {
            if (configRow == null)
            {
                throw new ArgumentNullException("configRow");
            }

            // Looks the record up fresh from the row rather than caching it, so the form always
            // reflects the row's current state.
            PlotterAndExporterDS.ExportPDFSettingRow settingRow = configRow.GetSingleExportPDFSettingRowWithID(CurrentExportPDFSettingRecordGuid);

            // Used as the prefix of the preview captions passed to the naming control at the end
            // of this method.
            string exportFormatDisplayName = ExportFormatUtils.GetDisplayName(ExportFormat.PDF) + " Export Settings";

            this.cboPDFPrinterName.Text = settingRow.PrinterName;
            this.cboPDFRevitPrintSettings.Text = settingRow.RevitPrintSettingsName;
            this.txtPDFFolder.Text = settingRow.ExportToFolder;
            this.chkPDFDateStampedSuFolder.Checked = settingRow.CreateDateStampedSubfolder;
            this.chkPDFTimeStampedSuFolder.Checked = settingRow.CreateTimeStampedSubfolder;

            // The designer starts with the single-file and keep-hyperlinks buttons checked.
            // Re-checking an already checked radio button raises no CheckedChanged, so only stored
            // false values trigger the radio handlers during this load.
            if(settingRow.ExportToSingleFile)
            {
                this.rboPDFSaveExportToSingleFile.Checked = true;
            }
            else
            {
                this.rboPDFSaveExportToMultipleFiles.Checked = true;
            }

            if(settingRow.ExportToSingleFileKeepsHyperlinks)
            {
                this.rboPDFExportKeepHyperlinks.Checked = true;
            }
            else
            {
                this.rboPDFExportDeleteHyperlinks.Checked = true;
            }

            string fileExtension = ExportFormatUtils.GetFileExtension(ExportFormat.PDF);
            EventLoggingDS eventLog = null;

            // Full set of parameters the user may pick from for PDF file names. It depends on the
            // date format because date parameters are shown formatted.
            var availablePDFFileNamingParameters = CurrentRevitPDM.GetFileNamingParametersForPDF(CurrentDateFormat);

            // Each stored list gets the invalid parameters added next, so parameters the document
            // no longer offers still appear in the naming control rather than being silently
            // dropped.
            var viewFileNamingParameterList = settingRow.GetExportPDFViewFileNamingParameters(true);
            CurrentRevitPDM.AddInvalidFileNameParametersToListForCommonDisplay(viewFileNamingParameterList, CurrentDateFormat);

            var sheetFileNamingParameterList = settingRow.GetExportPDFSheetFileNamingParameters(true);
            CurrentRevitPDM.AddInvalidFileNameParametersToListForCommonDisplay(sheetFileNamingParameterList, CurrentDateFormat);

            var combinedFileNamingParameterList = settingRow.GetExportPDFCombinedFileNamingParameters(true);
            CurrentRevitPDM.AddInvalidFileNameParametersToListForCommonDisplay(combinedFileNamingParameterList, CurrentDateFormat);

            // Hands every naming list, separator, custom text and append-date flag for views,
            // sheets and combined files to the control, which builds its inputs and name previews
            // from them.
            ctlExportPDFSettings.InitializeAllUserInputsFromSettingsRow(CurrentRevitPDM.RevitDocDisplayUnits, CurrentRevitPDM.RevitDocSymbol, availablePDFFileNamingParameters, viewFileNamingParameterList, sheetFileNamingParameterList, combinedFileNamingParameterList, settingRow.ExportToSingleFile, settingRow.ViewFileNameSeparator, settingRow.ViewFileNameCustomText1, settingRow.ViewFileNameCustomText2, settingRow.ViewFileNameAppendDateTime, settingRow.SheetFileNameSeparator, settingRow.SheetFileNameCustomText1, settingRow.SheetFileNameCustomText2, settingRow.SheetFileNameAppendDateTime, settingRow.CombinedFileNameSeparator, settingRow.CombinedFileNameCustomText1, settingRow.CombinedFileNameCustomText2, settingRow.CombinedFileNameAppendDateTime, fileExtension, CurrentDateFormat, CurrentTimeFormat, exportFormatDisplayName + " View Name Preview", exportFormatDisplayName + " Sheet Name Preview", exportFormatDisplayName + " Sheet Name Preview", out eventLog);
        }

        /// <summary>
        /// Copies every control value into the PDF setting record under the given row. Validation
        /// calls it on a copy of the data set and Save calls it on the real row, so both see
        /// identical values.
        /// </summary>
        private void SaveSettingsFromFormComponents(PlotterAndExporterDS.PlotAndExportConfigRow ConfigRow)
        {
            if(ConfigRow == null)
            {
                throw new ArgumentNullException("ConfigRow");
            }

            // The given row may belong to a copied data set; lookup by Guid finds the matching
            // record in whichever set the row belongs to.
            PlotterAndExporterDS.ExportPDFSettingRow settingRow = ConfigRow.GetSingleExportPDFSettingRowWithID(CurrentExportPDFSettingRecordGuid);

            // Combo box text is stored as typed or chosen, so a name not in the lists is kept as
            // well.
            settingRow.PrinterName = cboPDFPrinterName.Text;
            settingRow.RevitPrintSettingsName = cboPDFRevitPrintSettings.Text;

            settingRow.ExportToFolder = txtPDFFolder.Text;
            settingRow.CreateDateStampedSubfolder = chkPDFDateStampedSuFolder.Checked;
            settingRow.CreateTimeStampedSubfolder = chkPDFTimeStampedSuFolder.Checked;

            settingRow.ExportToSingleFile = rboPDFSaveExportToSingleFile.Checked;
            // Saved even when multiple-file mode is chosen and the hyperlink panel is disabled;
            // the last radio selection is kept.
            settingRow.ExportToSingleFileKeepsHyperlinks = rboPDFExportKeepHyperlinks.Checked;

            settingRow.ViewFileNameSeparator = ctlExportPDFSettings.ViewFileNameSeparator;
            settingRow.ViewFileNameCustomText1 = ctlExportPDFSettings.ViewFileNameCustomText1;
            settingRow.ViewFileNameCustomText2 = ctlExportPDFSettings.ViewFileNameCustomText2;
            settingRow.ViewFileNameAppendDateTime = ctlExportPDFSettings.ViewAppendDateTime;

            settingRow.SheetFileNameSeparator = ctlExportPDFSettings.SheetFileNameSeparator;
            settingRow.SheetFileNameCustomText1 = ctlExportPDFSettings.SheetFileNameCustomText1;
            settingRow.SheetFileNameCustomText2 = ctlExportPDFSettings.SheetFileNameCustomText2;
            settingRow.SheetFileNameAppendDateTime = ctlExportPDFSettings.SheetAppendDateTime;

            settingRow.CombinedFileNameSeparator = ctlExportPDFSettings.CombinedFileNameSeparator;
            settingRow.CombinedFileNameCustomText1 = ctlExportPDFSettings.CombinedFileNameCustomText1;
            settingRow.CombinedFileNameCustomText2 = ctlExportPDFSettings.CombinedFileNameCustomText2;
            settingRow.CombinedFileNameAppendDateTime = ctlExportPDFSettings.CombinedAppendDateTime;

            // The three naming parameter lists are rebuilt from the control's current choices,
            // replacing what the record held before.
            settingRow.RebuildExportPDFViewFileNameParameters(ctlExportPDFSettings.GetViewFileNamingParameters(), true);
            settingRow.RebuildExportPDFSheetFileNameParameters(ctlExportPDFSettings.GetSheetFileNamingParameters(), true);
            settingRow.RebuildExportPDFCombinedFileNameParameters(ctlExportPDFSettings.GetCombinedFileNamingParameters(), true);
        }

        /// <summary>
        /// Reports through Successful whether Save may proceed. It is true only when validation
        /// finds no errors and the user does not cancel the warnings dialog.
        /// </summary>
        private void ValidatePlotSettingsWithMessages(out bool Successful)
        {
            Successful = false;

            // Copies the whole data set and finds the same configuration row by ID, so unvalidated
            // edits never reach the real row.
            PlotterAndExporterDS.PlotAndExportConfigRow tempCopyProjectRow = ((PlotterAndExporterDS)this.CurrentConfigRow.Table.DataSet.Copy()).PlotAndExportConfig.FindByID(this.CurrentConfigRow.ID);
            SaveSettingsFromFormComponents(tempCopyProjectRow);

            string viewSheetViewSetRangesError = null;
            // Validates the copied record against the open document, using the current time and
            // the document's path.
            EventLoggingDS eventLog = ExportPDF.ValidatePlotterAndExporterExportPDFSetting(tempCopyProjectRow.GetSingleExportPDFSettingRowWithID(CurrentExportPDFSettingRecordGuid), SettingsValidationMode.SavingExportFormatSettingsFromEditor, CurrentRevitPDM, DateTime.Now, CurrentRevitPDM.AccessDocument().PathName, this, false, out viewSheetViewSetRangesError);

            // Any error blocks saving; the list is shown and Successful stays false.
            if (eventLog.GetEventCount(SeverityLevel.Error) > 0)
            {
                frmErrorsOrWarnings newErrors = new frmErrorsOrWarnings(new ErrorsOrWarningsViewerSettings(eventLog, "Cannot Save Export to " + ExportFormatUtils.GetDisplayName(ExportFormat.PDF) + " Settings", "Unable to Save Export to " + ExportFormatUtils.GetDisplayName(ExportFormat.PDF) + " Settings due to the following errors:", false, true, false, true, false, null));
                newErrors.ShowDialog(this);
                return;
            }

            if (eventLog.GetEventCount(SeverityLevel.Warning) > 0)
            {
                //User can still save these settings but we should warn them
                frmErrorsOrWarnings newErrors = new frmErrorsOrWarnings(new ErrorsOrWarningsViewerSettings(eventLog, "Saving Export to " + ExportFormatUtils.GetDisplayName(ExportFormat.PDF) + " Settings with Warnings", "Warnings were discovered while validating these settings.  Please log into the Dashboard to validate these settings before trying to use them.", false, true, false, true, false, null));
                // Cancel on the warnings dialog abandons the save; any other result accepts the
                // warnings.
                if (newErrors.ShowDialog(this) == DialogResult.Cancel)
                {
                    return;
                }
            }
            Successful = true;
        }

        /// <summary>
        /// Loading runs on Shown, after the form is visible, so a failure is reported with the form
        /// as owner instead of stopping construction.
        /// </summary>
        private void frmExportSettingsPDF_Shown(object sender, EventArgs e)
        {
            try
            {
                BuildInitialDisplayForNonEmbeddedSheetSettings(this.CurrentConfigRow);
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "Unable to display the export settings due to an unexpected error.", this);
            }
        }

        /// <summary>
        /// Uses the shared folder browser in Common, so its description and selected path are set
        /// again on every click.
        /// </summary>
        private void btnPDFFolder_Click(object sender, EventArgs e)
        {
            try
            {
                Common.FolderBrowser.Description = "Select the folder you want to export your files to:";

                // Only an existing folder is preselected; blank or missing paths leave the
                // browser's previous selection.
                if (String.IsNullOrWhiteSpace(txtPDFFolder.Text) == false &&
                    Directory.Exists(txtPDFFolder.Text) == true)
                {
                    Common.FolderBrowser.SelectedPath = txtPDFFolder.Text;
                }

                if (Common.FolderBrowser.ShowDialog(this) == DialogResult.OK)
                {
                    // The text box changes only on OK; cancelling the browser keeps the typed
                    // folder.
                    txtPDFFolder.Text = Common.FolderBrowser.SelectedPath;
                }
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "Unable to select the export location due to an unexpected error.", this);
            }
        }

        private void btnSettingsCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "Unable to Cancel due to an unexpected error.", this);
            }
        }

        /// <summary>
        /// Validation must succeed before anything is written to the real row, and OK is set only
        /// after that write completes.
        /// </summary>
        private void btnSettingsSaveExit_Click(object sender, EventArgs e)
        {
            try
            {
                bool saveSettingsValid = false;
                ValidatePlotSettingsWithMessages(out saveSettingsValid);

                // A failed or declined validation keeps the form open with the user's edits
                // intact.
                if (saveSettingsValid == false)
                {
                    return;
                }

                SaveSettingsFromFormComponents(this.CurrentConfigRow);
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "Unable to Save and Exit due to an unexpected error.", this);
            }
        }

        /// <summary>
        /// The hyperlink options panel is enabled only while the single-file button is checked. The
        /// naming control is told about the new mode.
        /// </summary>
        private void rboPDFSaveExportToSingleFile_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.boxPDFMultipleFilesExportSettings.Enabled = rboPDFSaveExportToSingleFile.Checked;
                ctlExportPDFSettings.UpdateFormForNewSettings(true);
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "Unable to perform selected checked changed event due to unexpected error.", this);
            }
        }

        /// <summary>
        /// Switching modes raises both radio handlers, one for the button gaining the check and one
        /// for the button losing it. Both read the single-file button, so the panel's state matches
        /// it either way.
        /// </summary>
        private void rboPDFSaveExportToMultipleFiles_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                ctlExportPDFSettings.UpdateFormForNewSettings(false);
                this.boxPDFMultipleFilesExportSettings.Enabled = rboPDFSaveExportToSingleFile.Checked;
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "Unable to perform selected checked changed event due to unexpected error.", this);
            }
        }

        /// <summary>
        /// Copies the form's current values, without validation, into settings for other export
        /// formats the user selects. PDF is excluded from the choices.
        /// </summary>
        private void btnPDFAnotherType_Click(object sender, EventArgs e)
        {
            try
            {
                List<ExportFormat> displayableFormatList = ExportFormatUtils.GetAllExcept(ExportFormat.PDF);

                string descriptionText =
                    "Choose any other export format that you would like to save these settings for.  The settings saved for these export formats will have the same export operation setttings and file naming parameters as the settings on this form." +
                    Environment.NewLine + Environment.NewLine +
                    "For example, choosing 'Navisworks' will create Navisworks export settings that use these operational settings and file naming parameters.  Because settings for multiple export formats are independent of each other, you will still be able to customize all the settings the Navisworks settings after they are saved here.";

                var exportFormatSelector = new frmSelectExportFormats(displayableFormatList, descriptionText);

                // Cancelling the selector leaves everything unchanged.
                if (exportFormatSelector.ShowDialog(this) == DialogResult.Cancel)
                {
                    return;
                }

                // The form's values are written into a copy of the data set, which serves as the
                // source for copying; this method itself does not write the form into the real PDF
                // record.
                var tempCopyProjectRow = ((PlotterAndExporterDS)this.CurrentConfigRow.Table.DataSet.Copy()).PlotAndExportConfig.FindByID(this.CurrentConfigRow.ID);
                SaveSettingsFromFormComponents(tempCopyProjectRow);

                // The copied source settings are applied to each selected format in turn on the
                // real configuration row. An empty selection copies nothing but still shows the
                // success message.
                foreach (ExportFormat exportFormat in exportFormatSelector.SelectedExportFormats)
                {
                    ExportSettingsUtils.CopyExportFormatSettings(tempCopyProjectRow, this.CurrentConfigRow, ExportFormat.PDF, exportFormat);
                }

                MessageBox.Show(this, "Successfully copied the file naming settings for the export format(s).  Use the export settings editor for those export formats to further customize those settings if less control is needed.", "Selected Export Format Settings Have Been Saved", MessageBoxButtons.OK);
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "Unable to allow selection of multiple formats due to an unexpected error.", this);
            }
        }

        /// <summary>
        /// Fills the printer list from the Revit application on first opening. If that search
        /// returns no names, the list stays empty and the next opening searches again.
        /// </summary>
        private void cboPDFPrinterName_DropDown(object sender, EventArgs e)
        {
            try
            {
                if(cboPDFPrinterName.Items.Count == 0)
                {
                    foreach (string printerName in Common.GetNamesOfAvailableVectorPDFPrintersForRevitApplication(CurrentRevitPDM.AccessDocument(), true, true, this))
                    {
                        cboPDFPrinterName.Items.Add(printerName);
                    }
                }
            }
            catch(Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "Cannot search for printers due to an unexpected error.", this);
            }
        }

        /// <summary>
        /// Fills the print settings list on first opening, in the same way as the printer list.
        /// </summary>
        private void cboPDFRevitPrintSettings_DropDown(object sender, EventArgs e)
        {
            try
            {
                if(cboPDFRevitPrintSettings.Items.Count == 0)
                {
                    List<string> printSettingsList = Common.GetAllPrintSettingNamesForRevitApplication(CurrentRevitPDM.AccessDocument(), true, true, this);

                    cboPDFRevitPrintSettings.Items.Clear();
                    foreach(string printSettingsName in printSettingsList)
                    {
                        cboPDFRevitPrintSettings.Items.Add(printSettingsName);
                    }
                }
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "Cannot search for Print Settings due to an unexpected error.", this);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, which holds the tooltip component.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out all controls and wires their events. The single-file and
        /// keep-hyperlinks buttons start checked.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmExportSettingsPDF));
            this.lblPDFPrinterName = new System.Windows.Forms.Label();
            this.cboPDFPrinterName = new System.Windows.Forms.ComboBox();
            this.lblPDFRevitPrintSettings = new System.Windows.Forms.Label();
            this.cboPDFRevitPrintSettings = new System.Windows.Forms.ComboBox();
            this.lblPDFFolder = new System.Windows.Forms.Label();
            this.txtPDFFolder = new System.Windows.Forms.TextBox();
            this.btnSettingsSaveExit = new System.Windows.Forms.Button();
            this.btnSettingsCancel = new System.Windows.Forms.Button();
            this.btnPDFFolder = new System.Windows.Forms.Button();
            this.boxPDFFileSettings = new System.Windows.Forms.GroupBox();
            this.boxPDFMultipleFilesExportSettings = new System.Windows.Forms.Panel();
            this.rboPDFExportDeleteHyperlinks = new System.Windows.Forms.RadioButton();
            this.rboPDFExportKeepHyperlinks = new System.Windows.Forms.RadioButton();
            this.rboPDFSaveExportToMultipleFiles = new System.Windows.Forms.RadioButton();
            this.rboPDFSaveExportToSingleFile = new System.Windows.Forms.RadioButton();
            this.btnPDFAnotherType = new System.Windows.Forms.Button();
            this.ctlExportPDFSettings = new TELBEZO.RET.PlotterAndExporter.UserControls.ctlFileNameConfig();
            this.toolTipMain = new System.Windows.Forms.ToolTip(this.components);
            this.lblPDFFolderNote = new System.Windows.Forms.Label();
            this.lblPDFSubfolders = new System.Windows.Forms.Label();
            this.chkPDFTimeStampedSuFolder = new System.Windows.Forms.CheckBox();
            this.chkPDFDateStampedSuFolder = new System.Windows.Forms.CheckBox();
            this.boxPDFFileSettings.SuspendLayout();
            this.boxPDFMultipleFilesExportSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblPDFPrinterName
            // 
            this.lblPDFPrinterName.Location = new System.Drawing.Point(8, 11);
            this.lblPDFPrinterName.Name = "lblPDFPrinterName";
            this.lblPDFPrinterName.Size = new System.Drawing.Size(96, 16);
            this.lblPDFPrinterName.TabIndex = 0;
            this.lblPDFPrinterName.Text = "Printer Name:";
            // 
            // cboPDFPrinterName
            // 
            this.cboPDFPrinterName.FormattingEnabled = true;
            this.cboPDFPrinterName.Location = new System.Drawing.Point(107, 8);
            this.cboPDFPrinterName.Name = "cboPDFPrinterName";
            this.cboPDFPrinterName.Size = new System.Drawing.Size(233, 21);
            this.cboPDFPrinterName.TabIndex = 1;
            this.cboPDFPrinterName.DropDown += new System.EventHandler(this.cboPDFPrinterName_DropDown);
            // 
            // lblPDFRevitPrintSettings
            // 
            this.lblPDFRevitPrintSettings.Location = new System.Drawing.Point(357, 11);
            this.lblPDFRevitPrintSettings.Name = "lblPDFRevitPrintSettings";
            this.lblPDFRevitPrintSettings.Size = new System.Drawing.Size(74, 20);
            this.lblPDFRevitPrintSettings.TabIndex = 2;
            this.lblPDFRevitPrintSettings.Text = "Print Settings:";
            // 
            // cboPDFRevitPrintSettings
            // 
            this.cboPDFRevitPrintSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboPDFRevitPrintSettings.FormattingEnabled = true;
            this.cboPDFRevitPrintSettings.Location = new System.Drawing.Point(435, 8);
            this.cboPDFRevitPrintSettings.Name = "cboPDFRevitPrintSettings";
            this.cboPDFRevitPrintSettings.Size = new System.Drawing.Size(254, 21);
            this.cboPDFRevitPrintSettings.TabIndex = 3;
            this.cboPDFRevitPrintSettings.DropDown += new System.EventHandler(this.cboPDFRevitPrintSettings_DropDown);
            // 
            // lblPDFFolder
            // 
            this.lblPDFFolder.Location = new System.Drawing.Point(8, 44);
            this.lblPDFFolder.Name = "lblPDFFolder";
            this.lblPDFFolder.Size = new System.Drawing.Size(92, 18);
            this.lblPDFFolder.TabIndex = 4;
            this.lblPDFFolder.Text = "Export to Folder:";
            // 
            // txtPDFFolder
            // 
            this.txtPDFFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPDFFolder.Location = new System.Drawing.Point(107, 41);
            this.txtPDFFolder.Name = "txtPDFFolder";
            this.txtPDFFolder.Size = new System.Drawing.Size(501, 20);
            this.txtPDFFolder.TabIndex = 5;
            // 
            // btnSettingsSaveExit
            // 
            this.btnSettingsSaveExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSettingsSaveExit.Location = new System.Drawing.Point(533, 665);
            this.btnSettingsSaveExit.Name = "btnSettingsSaveExit";
            this.btnSettingsSaveExit.Size = new System.Drawing.Size(75, 23);
            this.btnSettingsSaveExit.TabIndex = 12;
            this.btnSettingsSaveExit.Text = "Save";
            this.btnSettingsSaveExit.UseVisualStyleBackColor = true;
            this.btnSettingsSaveExit.Click += new System.EventHandler(this.btnSettingsSaveExit_Click);
            // 
            // btnSettingsCancel
            // 
            this.btnSettingsCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSettingsCancel.Location = new System.Drawing.Point(614, 665);
            this.btnSettingsCancel.Name = "btnSettingsCancel";
            this.btnSettingsCancel.Size = new System.Drawing.Size(75, 23);
            this.btnSettingsCancel.TabIndex = 13;
            this.btnSettingsCancel.Text = "Cancel";
            this.btnSettingsCancel.UseVisualStyleBackColor = true;
            this.btnSettingsCancel.Click += new System.EventHandler(this.btnSettingsCancel_Click);
            // 
            // btnPDFFolder
            // 
            this.btnPDFFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPDFFolder.Location = new System.Drawing.Point(614, 39);
            this.btnPDFFolder.Name = "btnPDFFolder";
            this.btnPDFFolder.Size = new System.Drawing.Size(75, 23);
            this.btnPDFFolder.TabIndex = 6;
            this.btnPDFFolder.Text = "Browse...";
            this.toolTipMain.SetToolTip(this.btnPDFFolder, "Select the folder to export files to.");
            this.btnPDFFolder.UseVisualStyleBackColor = true;
            this.btnPDFFolder.Click += new System.EventHandler(this.btnPDFFolder_Click);
            // 
            // boxPDFFileSettings
            // 
            this.boxPDFFileSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.boxPDFFileSettings.Controls.Add(this.boxPDFMultipleFilesExportSettings);
            this.boxPDFFileSettings.Controls.Add(this.rboPDFSaveExportToMultipleFiles);
            this.boxPDFFileSettings.Controls.Add(this.rboPDFSaveExportToSingleFile);
            this.boxPDFFileSettings.Controls.Add(this.btnPDFAnotherType);
            this.boxPDFFileSettings.Controls.Add(this.ctlExportPDFSettings);
            this.boxPDFFileSettings.Location = new System.Drawing.Point(10, 114);
            this.boxPDFFileSettings.Name = "boxPDFFileSettings";
            this.boxPDFFileSettings.Size = new System.Drawing.Size(679, 545);
            this.boxPDFFileSettings.TabIndex = 11;
            this.boxPDFFileSettings.TabStop = false;
            this.boxPDFFileSettings.Text = "File Settings";
            // 
            // boxPDFMultipleFilesExportSettings
            // 
            this.boxPDFMultipleFilesExportSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.boxPDFMultipleFilesExportSettings.Controls.Add(this.rboPDFExportDeleteHyperlinks);
            this.boxPDFMultipleFilesExportSettings.Controls.Add(this.rboPDFExportKeepHyperlinks);
            this.boxPDFMultipleFilesExportSettings.Location = new System.Drawing.Point(29, 37);
            this.boxPDFMultipleFilesExportSettings.Name = "boxPDFMultipleFilesExportSettings";
            this.boxPDFMultipleFilesExportSettings.Size = new System.Drawing.Size(645, 42);
            this.boxPDFMultipleFilesExportSettings.TabIndex = 1;
            // 
            // rboPDFExportDeleteHyperlinks
            // 
            this.rboPDFExportDeleteHyperlinks.AutoSize = true;
            this.rboPDFExportDeleteHyperlinks.Location = new System.Drawing.Point(3, 22);
            this.rboPDFExportDeleteHyperlinks.Name = "rboPDFExportDeleteHyperlinks";
            this.rboPDFExportDeleteHyperlinks.Size = new System.Drawing.Size(181, 17);
            this.rboPDFExportDeleteHyperlinks.TabIndex = 1;
            this.rboPDFExportDeleteHyperlinks.Text = "Remove hyperlinks from the file";
            this.rboPDFExportDeleteHyperlinks.UseVisualStyleBackColor = true;
            // 
            // rboPDFExportKeepHyperlinks
            // 
            this.rboPDFExportKeepHyperlinks.AutoSize = true;
            this.rboPDFExportKeepHyperlinks.Checked = true;
            this.rboPDFExportKeepHyperlinks.Location = new System.Drawing.Point(3, 3);
            this.rboPDFExportKeepHyperlinks.Name = "rboPDFExportKeepHyperlinks";
            this.rboPDFExportKeepHyperlinks.Size = new System.Drawing.Size(100, 17);
            this.rboPDFExportKeepHyperlinks.TabIndex = 0;
            this.rboPDFExportKeepHyperlinks.TabStop = true;
            this.rboPDFExportKeepHyperlinks.Text = "Keep hyperlinks";
            this.rboPDFExportKeepHyperlinks.UseVisualStyleBackColor = true;
            // 
            // rboPDFSaveExportToMultipleFiles
            // 
            this.rboPDFSaveExportToMultipleFiles.AutoSize = true;
            this.rboPDFSaveExportToMultipleFiles.Location = new System.Drawing.Point(6, 86);
            this.rboPDFSaveExportToMultipleFiles.Name = "rboPDFSaveExportToMultipleFiles";
            this.rboPDFSaveExportToMultipleFiles.Size = new System.Drawing.Size(121, 17);
            this.rboPDFSaveExportToMultipleFiles.TabIndex = 2;
            this.rboPDFSaveExportToMultipleFiles.Text = "Export to multiple files";
            this.rboPDFSaveExportToMultipleFiles.UseVisualStyleBackColor = true;
            this.rboPDFSaveExportToMultipleFiles.CheckedChanged += new System.EventHandler(this.rboPDFSaveExportToMultipleFiles_CheckedChanged);
            // 
            // rboPDFSaveExportToSingleFile
            // 
            this.rboPDFSaveExportToSingleFile.AutoSize = true;
            this.rboPDFSaveExportToSingleFile.Checked = true;
            this.rboPDFSaveExportToSingleFile.Location = new System.Drawing.Point(6, 19);
            this.rboPDFSaveExportToSingleFile.Name = "rboPDFSaveExportToSingleFile";
            this.rboPDFSaveExportToSingleFile.Size = new System.Drawing.Size(288, 17);
            this.rboPDFSaveExportToSingleFile.TabIndex = 0;
            this.rboPDFSaveExportToSingleFile.TabStop = true;
            this.rboPDFSaveExportToSingleFile.Text = "Combine all views and sheets into a single file";
            this.rboPDFSaveExportToSingleFile.UseVisualStyleBackColor = true;
            this.rboPDFSaveExportToSingleFile.CheckedChanged += new System.EventHandler(this.rboPDFSaveExportToSingleFile_CheckedChanged);
            // 
            // btnPDFAnotherType
            // 
            this.btnPDFAnotherType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnPDFAnotherType.Location = new System.Drawing.Point(4, 516);
            this.btnPDFAnotherType.Name = "btnPDFAnotherType";
            this.btnPDFAnotherType.Size = new System.Drawing.Size(285, 23);
            this.btnPDFAnotherType.TabIndex = 4;
            this.btnPDFAnotherType.Text = "Save These Settings for Other Export Formats...";
            this.toolTipMain.SetToolTip(this.btnPDFAnotherType, "Copy these settings to the settings of other export formats.");
            this.btnPDFAnotherType.UseVisualStyleBackColor = true;
            this.btnPDFAnotherType.Click += new System.EventHandler(this.btnPDFAnotherType_Click);
            // 
            // ctlExportPDFSettings
            // 
            this.ctlExportPDFSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ctlExportPDFSettings.Location = new System.Drawing.Point(4, 109);
            this.ctlExportPDFSettings.MinimumSize = new System.Drawing.Size(620, 396);
            this.ctlExportPDFSettings.Name = "ctlExportPDFSettings";
            this.ctlExportPDFSettings.Size = new System.Drawing.Size(671, 403);
            this.ctlExportPDFSettings.TabIndex = 3;
            // 
            // lblPDFFolderNote
            // 
            this.lblPDFFolderNote.AutoSize = true;
            this.lblPDFFolderNote.Location = new System.Drawing.Point(108, 64);
            this.lblPDFFolderNote.Name = "lblPDFFolderNote";
            this.lblPDFFolderNote.Size = new System.Drawing.Size(470, 13);
            this.lblPDFFolderNote.TabIndex = 7;
            this.lblPDFFolderNote.Text = "The exported files will be saved to this folder.";
            // 
            // lblPDFSubfolders
            // 
            this.lblPDFSubfolders.Location = new System.Drawing.Point(108, 87);
            this.lblPDFSubfolders.Name = "lblPDFSubfolders";
            this.lblPDFSubfolders.Size = new System.Drawing.Size(146, 17);
            this.lblPDFSubfolders.TabIndex = 8;
            this.lblPDFSubfolders.Text = "Create subfolders stamped with:";
            // 
            // chkPDFTimeStampedSuFolder
            // 
            this.chkPDFTimeStampedSuFolder.AutoSize = true;
            this.chkPDFTimeStampedSuFolder.Location = new System.Drawing.Point(327, 86);
            this.chkPDFTimeStampedSuFolder.Name = "chkPDFTimeStampedSuFolder";
            this.chkPDFTimeStampedSuFolder.Size = new System.Drawing.Size(49, 17);
            this.chkPDFTimeStampedSuFolder.TabIndex = 10;
            this.chkPDFTimeStampedSuFolder.Text = "Time";
            this.chkPDFTimeStampedSuFolder.UseVisualStyleBackColor = true;
            // 
            // chkPDFDateStampedSuFolder
            // 
            this.chkPDFDateStampedSuFolder.AutoSize = true;
            this.chkPDFDateStampedSuFolder.Location = new System.Drawing.Point(263, 86);
            this.chkPDFDateStampedSuFolder.Name = "chkPDFDateStampedSuFolder";
            this.chkPDFDateStampedSuFolder.Size = new System.Drawing.Size(49, 17);
            this.chkPDFDateStampedSuFolder.TabIndex = 9;
            this.chkPDFDateStampedSuFolder.Text = "Date";
            this.chkPDFDateStampedSuFolder.UseVisualStyleBackColor = true;
            // 
            // frmExportSettingsPDF
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(694, 696);
            this.Controls.Add(this.lblPDFSubfolders);
            this.Controls.Add(this.chkPDFTimeStampedSuFolder);
            this.Controls.Add(this.chkPDFDateStampedSuFolder);
            this.Controls.Add(this.cboPDFRevitPrintSettings);
            this.Controls.Add(this.lblPDFFolderNote);
            this.Controls.Add(this.lblPDFPrinterName);
            this.Controls.Add(this.lblPDFRevitPrintSettings);
            this.Controls.Add(this.btnSettingsCancel);
            this.Controls.Add(this.cboPDFPrinterName);
            this.Controls.Add(this.btnSettingsSaveExit);
            this.Controls.Add(this.btnPDFFolder);
            this.Controls.Add(this.txtPDFFolder);
            this.Controls.Add(this.lblPDFFolder);
            this.Controls.Add(this.boxPDFFileSettings);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(710, 735);
            this.Name = "frmExportSettingsPDF";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PDF Export Settings";
            this.Shown += new System.EventHandler(this.frmExportSettingsPDF_Shown);
            this.boxPDFFileSettings.ResumeLayout(false);
            this.boxPDFFileSettings.PerformLayout();
            this.boxPDFMultipleFilesExportSettings.ResumeLayout(false);
            this.boxPDFMultipleFilesExportSettings.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Container for components such as the tooltip, disposed with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblPDFPrinterName;
        private System.Windows.Forms.ComboBox cboPDFPrinterName;
        private System.Windows.Forms.Label lblPDFRevitPrintSettings;
        private System.Windows.Forms.ComboBox cboPDFRevitPrintSettings;
        private System.Windows.Forms.Label lblPDFFolder;
        private System.Windows.Forms.TextBox txtPDFFolder;
        private System.Windows.Forms.Button btnSettingsSaveExit;
        private System.Windows.Forms.Button btnSettingsCancel;
        private System.Windows.Forms.Button btnPDFFolder;
        private System.Windows.Forms.GroupBox boxPDFFileSettings;
        private System.Windows.Forms.Button btnPDFAnotherType;
        /// <summary>
        /// Embedded naming control that holds the view, sheet and combined file naming parameters
        /// and previews.
        /// </summary>
        private TELBEZO.RET.PlotterAndExporter.UserControls.ctlFileNameConfig ctlExportPDFSettings;
        private System.Windows.Forms.RadioButton rboPDFSaveExportToMultipleFiles;
        private System.Windows.Forms.RadioButton rboPDFSaveExportToSingleFile;
        private System.Windows.Forms.ToolTip toolTipMain;
        private System.Windows.Forms.Label lblPDFFolderNote;
        private System.Windows.Forms.Label lblPDFSubfolders;
        private System.Windows.Forms.CheckBox chkPDFTimeStampedSuFolder;
        private System.Windows.Forms.CheckBox chkPDFDateStampedSuFolder;
        /// <summary>
        /// Holds only the keep and remove hyperlink buttons, which makes them a radio group
        /// separate from the file mode buttons.
        /// </summary>
        private System.Windows.Forms.Panel boxPDFMultipleFilesExportSettings;
        private System.Windows.Forms.RadioButton rboPDFExportDeleteHyperlinks;
        private System.Windows.Forms.RadioButton rboPDFExportKeepHyperlinks;
    }
}
