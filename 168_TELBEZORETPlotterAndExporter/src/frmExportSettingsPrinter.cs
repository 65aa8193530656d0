/*
 * A modal dialog that edits one printer export setting, picked out by a Guid, inside a
 * plot-and-export configuration row. When the form is shown it loads that setting into its
 * controls and the embedded file-name control. On OK it writes the controls into a copy of the
 * whole dataset and validates that copy, showing any errors or warnings. Only when validation lets
 * it go on does it write the same controls into the real row and close with OK. SetControlStates
 * ties which controls are enabled to the print mode. A separate button copies the current, unsaved
 * settings into other export formats.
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
using TELBEZO.Util.LoggingTools;




namespace TELBEZO.RET.PlotterAndExporter
{
    /// <summary>
    /// A dialog for creating a new Printer or editing an existing one
    /// </summary>
    internal partial class frmExportSettingsPrinter : System.Windows.Forms.Form
    {


        /// <summary>
        /// The configuration row being edited. Only AcceptBCKData writes the controls into it, and
        /// btnMultipleExportFormats_Click passes it to the format conversion routine.
        /// </summary>
        PlotterAndExporterDS.PlotAndExportConfigRow m_existingConfigToEdit;
        /// <summary>
        /// Supplies the Revit document, the example view and sheet data, and the file-naming
        /// parameter lists used both to load the controls and to validate them.
        /// </summary>
        RevitDocumentFunctions m_docFunctions;
        /// <summary>
        /// The date format used to build example file names and parameter lists. The constructor
        /// replaces a blank value with the default format.
        /// </summary>
        string m_exampleDateFormat;
        /// <summary>
        /// Sheet name passed to the file-name control so that its example names have something to
        /// show.
        /// </summary>
        string m_sampleSheetName;
        /// <summary>
        /// Picks out which printer setting row inside the configuration this dialog edits. Every
        /// read and write looks the row up again through GetSingleExportPrinterSettingRowWithID
        /// with this value.
        /// </summary>
        Guid m_exportGuid;

        /// <summary>
        /// Designer container that owns the tooltip; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblPrinterCopies;
        private ctlFileNameConfig ctlFileName;
        private System.Windows.Forms.ComboBox cbPrinterSetups;
        /// <summary>
        /// rbPrinterIndividually and rbPrinterTogether both sit in gbPrinterFileNameOptions, so
        /// they form one radio group. Only rbPrinterTogether is saved, as ExportToSingleFile.
        /// </summary>
        private System.Windows.Forms.RadioButton rbPrinterIndividually;
        private System.Windows.Forms.RadioButton rbPrinterTogether;
        private System.Windows.Forms.Button btnMultipleExportFormats;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Button btnPrinterPrintToFileFolderBrowse;
        private System.Windows.Forms.Label lblPrinter;
        private System.Windows.Forms.Label lblPrinterSetup;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ComboBox cbPrinters;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.TextBox txtPrinterPrintToFileFolder;
        private System.Windows.Forms.Label lblPrinterPrintToFileFolder;
        private System.Windows.Forms.GroupBox gbPrinterFileNameOptions;
        private System.Windows.Forms.Label lblCreateSubfolders;
        private System.Windows.Forms.CheckBox ckPrinterCreateTimeStampedSubfolder;
        private System.Windows.Forms.CheckBox ckPrinterCreateDateSubfolder;
        /// <summary>
        /// rbSendToPrinter and rbPrintToFile are both placed directly on the form, so they form a
        /// separate radio group. Only rbPrintToFile is stored; when it is false, send-to-printer
        /// mode is implied.
        /// </summary>
        private System.Windows.Forms.RadioButton rbSendToPrinter;
        private System.Windows.Forms.RadioButton rbPrintToFile;
        private System.Windows.Forms.Panel pnlPrinterCopies;
        private System.Windows.Forms.CheckBox chkPrinterReverseOrderOfPrintJobs;
        /// <summary>
        /// The designer limits the copy count to between 1 and 1,000,000, with a starting value of
        /// 1.
        /// </summary>
        private System.Windows.Forms.NumericUpDown nudPrinterCopies;
        private System.Windows.Forms.Label lblNumberOfCopies;

        #region Class Constructors and Methods



        /// <summary>
        /// Initializes a new instance of the frmExportSettingsPrinter class.
        /// </summary>
        public frmExportSettingsPrinter(PlotterAndExporterDS.PlotAndExportConfigRow editConfig, RevitDocumentFunctions documentFunctions, string dateFormat, string sampleSheetName, Guid exportGuid)
        {
            // Controls must exist before anything else runs. The result starts as Cancel, and only
            // AcceptBCKData sets OK.
            InitializeComponent();
            this.DialogResult = DialogResult.Cancel;


            // Both dependencies are required: PopulateControls, validation and the dropdown
            // handlers use them without further checks.
            if (editConfig == null)                                                                                                // Error
            {
                throw new ArgumentNullException("editConfig");
            }

            if (documentFunctions == null)                                                                                        // Error
            {
                throw new ArgumentNullException("documentFunctions");
            }


            // Values are only stored here. The controls are filled later, in the Shown handler.
            m_exportGuid = exportGuid;
            m_existingConfigToEdit = editConfig;
            m_docFunctions = documentFunctions;
            m_exampleDateFormat = dateFormat;
            m_sampleSheetName = sampleSheetName;

            // A null, empty or whitespace format, for example "  ", is replaced by the default, so
            // every later call gets a usable date format.
            if (String.IsNullOrWhiteSpace(dateFormat))                                                                          // Make sure we get a date format
            {
                m_exampleDateFormat = DateFormats.GetDefaultDateFormat();
            }

        }


        /// <summary>
        /// Populate the form controls with the printer settings data.
        /// </summary>
        private void PopulateControls(PlotterAndExporterDS.PlotAndExportConfigRow e)                                                        
        {
            // Called from the Shown handler with m_existingConfigToEdit. An exception here goes to
            // that handler's catch, and the form stays open.
            if (e == null)                                                                                                                              // Error check
            {
                throw new ArgumentNullException("e");
            }

            // Every value below comes from the one printer setting row that matches m_exportGuid.
            PlotterAndExporterDS.ExportPrinterSettingRow r = e.GetSingleExportPrinterSettingRowWithID(m_exportGuid);                                    // Get relevant data from the selected config row

            // The format's display name plus " File Name" becomes the start of the three example
            // captions passed to the file-name control, such as "<name> File Name Example
            // (Individual Files)".
            string fileHeader = ExportFormatUtils.GetDisplayName(ExportFormat.FormatForPrinter);                                                        // Get the file header associated with this export
            string FileNameHeading = fileHeader + " File Name";                                                                                         // Get our file name header

            // Text is assigned directly because the combo lists are only filled when dropped down.
            // A saved name therefore shows even though it is not yet an item.
            cbPrinters.Text = r.PrinterName;                                                                                                                    // Populate the controls with the printer data    
            cbPrinterSetups.Text = r.RevitPrintSettingsName;
            // Checking rbPrintToFile unchecks rbSendToPrinter, since they share a container. When
            // the value is false, rbSendToPrinter keeps its designer default of checked.
            rbPrintToFile.Checked = r.PrintToFile;
            // NumericUpDown throws if the stored count is outside 1 to 1,000,000. The exception
            // goes to the Shown handler's catch, and the rest of the loading is skipped.
            nudPrinterCopies.Value = r.SendToPrinterNumberOfCopies;
            chkPrinterReverseOrderOfPrintJobs.Checked = r.SendToPrinterReversePrintOrder;
            txtPrinterPrintToFileFolder.Text = r.ExportToFolder;
            ckPrinterCreateDateSubfolder.Checked = r.CreateDateStampedSubfolder;
            ckPrinterCreateTimeStampedSubfolder.Checked = r.CreateTimeStampedSubfolder;

            // Checking rbPrinterTogether raises its CheckedChanged and calls ShowHelp(true).
            // rbPrinterIndividually is already checked by the designer, so checking it again
            // raises no event.
            if (r.ExportToSingleFile)
            {
                rbPrinterTogether.Checked = true;
            }
            else
            {
                rbPrinterIndividually.Checked = true;
            }

            string ext;                                                                                                                                 // File extension

            // The extension for the printer format is passed to the file-name control for its
            // example file names.
            ext = ExportFormatUtils.GetFileExtension(ExportFormat.FormatForPrinter);                                                                    // Get the file extension that we want


            #region Check For Issues With the File Name

            EventLoggingDS elogs = null;                                                                                                        // Check for problems with the filenames


            // Run the checks for the view file name
            List<FileNamingParameter> allViewParams = m_docFunctions.GetViewFileNameParameters(m_exampleDateFormat);
            // allViewParams holds every view parameter the document offers for this date format.
            // The three relevant lists hold what this setting has stored for views, sheets and
            // combined files.
            List<FileNamingParameter> relevantViewParams = r.GetExportPrinterViewFileNamingParameters(true);
            // The same removal call, with the same date format, is applied to each of the three
            // stored lists before they are handed to the control. Its return value is not used.
            m_docFunctions.RemoveAllParametersWhoColUsedInExportOverride(relevantViewParams, m_exampleDateFormat);

            // Run the checks for the sheet file name
            List<FileNamingParameter> relevantSheetParams = r.GetExportPrinterSheetFileNamingParameters(true);
            // Sheet list, handled the same way as the view list above.
            m_docFunctions.RemoveAllParametersWhoColUsedInExportOverride(relevantSheetParams, m_exampleDateFormat);

            // Run the checks for the together file name
            List<FileNamingParameter> relevantCombinedParams = r.GetExportPrinterCombinedFileNamingParameters(true);
            // Combined-file list, handled the same way.
            m_docFunctions.RemoveAllParametersWhoColUsedInExportOverride(relevantCombinedParams, m_exampleDateFormat);

            
            // The arguments are positional and must follow the control's parameter order: the
            // view, sheet and combined groups, each with its separator, two custom texts and
            // append-date flag. These are followed by the extension, date format, sample sheet
            // name and the three captions.
            ctlFileName.PopulateControl(m_docFunctions.GetExampleViewData(), m_docFunctions.GetExampleSheetData(), allViewParams, relevantViewParams, relevantSheetParams, relevantCombinedParams, r.ExportToSingleFile, r.ViewFileNameSeparator, r.ViewFileNameCustomText1, r.ViewFileNameCustomText2, r.ViewFileNameAppendDateTime, r.SheetFileNameSeparator, r.SheetFileNameCustomText1, r.SheetFileNameCustomText2, r.SheetFileNameAppendDateTime, r.CombinedFileNameSeparator, r.CombinedFileNameCustomText1, r.CombinedFileNameCustomText2, r.CombinedFileNameAppendDateTime, ext, m_exampleDateFormat, m_sampleSheetName, FileNameHeading + " Example (Individual Files)", FileNameHeading + " Example (Individual Sheet Files)", FileNameHeading + " Example (Together In One File)", out elogs);

            #endregion

            // Called here so the enabled states match the loaded mode whichever radio events did
            // or did not fire above.
            SetControlStates();
        }





        /// <summary>
        /// Save the form settings to the property as valid data or save the error messages to their own data structure.
        /// </summary>
        private void PopulateDataStructure(PlotterAndExporterDS.PlotAndExportConfigRow e)
        {
            // Writes into whatever configuration row it is given. Validation and conversion pass a
            // dataset copy; only a successful OK passes the real row.
            if (e == null)                                                                                              // Error check
            {
                throw new ArgumentNullException("e");
            }

            // The target is the printer setting row with the same m_exportGuid in the given
            // configuration, which may belong to a dataset copy.
            PlotterAndExporterDS.ExportPrinterSettingRow c = e.GetSingleExportPrinterSettingRowWithID(m_exportGuid);           // Get relevant data from the selected config row

            #region Populate Printer Stuff                               

            c.PrinterName = cbPrinters.Text;                                                                                            // The our printer data    
            c.RevitPrintSettingsName = cbPrinterSetups.Text;                                                                            // The our printer data   
            c.PrintToFile = rbPrintToFile.Checked;                                                                                      // Print to a file
            // The cast cannot overflow because the control caps the value at 1,000,000.
            c.SendToPrinterNumberOfCopies = (int)nudPrinterCopies.Value;                                                                // The number of copies when sending to the printer
            c.SendToPrinterReversePrintOrder = chkPrinterReverseOrderOfPrintJobs.Checked;                                               // The print order when sending to the printer

            // Folder and subfolder choices are saved even in send-to-printer mode, where their
            // controls are disabled.
            c.ExportToFolder = txtPrinterPrintToFileFolder.Text;
            c.CreateDateStampedSubfolder = ckPrinterCreateDateSubfolder.Checked;
            c.CreateTimeStampedSubfolder = ckPrinterCreateTimeStampedSubfolder.Checked;

            // Only the Together button is stored. False means individual files.
            c.ExportToSingleFile = rbPrinterTogether.Checked;

            #region Save off File Name Settings                     
            
            // Each of the three name groups (view, sheet, combined) saves a separator, two custom
            // texts and an append-date flag, read back from the file-name control.
            c.ViewFileNameSeparator = ctlFileName.GetViewFileNameSeparator();                                                                                                 // The 3 separators
            c.ViewFileNameCustomText1 = ctlFileName.GetViewFileNameCustomText1();
            c.ViewFileNameCustomText2 = ctlFileName.GetViewFileNameCustomText2();
            c.ViewFileNameAppendDateTime = ctlFileName.GetViewFileNameAppendDateTime();


            c.SheetFileNameSeparator = ctlFileName.GetSheetFileNameSeparator();                                                                                               // The 3 separators
            c.SheetFileNameCustomText1 = ctlFileName.GetSheetFileNameCustomText1();
            c.SheetFileNameCustomText2 = ctlFileName.GetSheetFileNameCustomText2();
            c.SheetFileNameAppendDateTime = ctlFileName.GetSheetFileNameAppendDateTime();


            c.CombinedFileNameSeparator = ctlFileName.GetCombinedFileNameSeparator();                                                                                         // The 3 separators
            c.CombinedFileNameCustomText1 = ctlFileName.GetCombinedFileNameCustomText1();
            c.CombinedFileNameCustomText2 = ctlFileName.GetCombinedFileNameCustomText2();
            c.CombinedFileNameAppendDateTime = ctlFileName.GetCombinedFileNameAppendDateTime();

            // The parameter lists are rebuilt last, from the data the file-name control currently
            // holds, one rebuild per group.
            c.RebuildExportPrinterViewFileNameParameters(ctlFileName.GetViewFileNameParameterData(), true);                                                              // The view and sheet information
            c.RebuildExportPrinterSheetFileNameParameters(ctlFileName.GetSheetFileNameParameterData(), true);
            c.RebuildExportPrinterCombinedFileNameParameters(ctlFileName.GetCombinedFileNameParameterData(), true);
            #endregion

            #endregion
        }

        /// <summary>
        /// Set the control states of the form controls
        /// </summary>
        private void SetControlStates()
        {
            // Every file-output control follows rbPrintToFile. gbPrinterFileNameOptions also holds
            // btnMultipleExportFormats, so format conversion can only be used in print-to-file
            // mode.
            lblPrinterPrintToFileFolder.Enabled = rbPrintToFile.Checked;
            txtPrinterPrintToFileFolder.Enabled = rbPrintToFile.Checked;
            btnPrinterPrintToFileFolderBrowse.Enabled = rbPrintToFile.Checked;
            lblPrinterCopies.Enabled = rbPrintToFile.Checked;
            gbPrinterFileNameOptions.Enabled = rbPrintToFile.Checked;
            
            ckPrinterCreateDateSubfolder.Enabled = rbPrintToFile.Checked;
            ckPrinterCreateTimeStampedSubfolder.Enabled = rbPrintToFile.Checked;            
            // The copies panel follows the other radio button. Because the two form a group, the
            // copies panel and the file controls are never enabled together.
            pnlPrinterCopies.Enabled = rbSendToPrinter.Checked;            
        }


        /// <summary>
        /// Perform soome quick validation, prepopulate data structure and then run the full validation logic
        /// If this validation passes then the data is valid to be saved, if it fails the user canceled saving.
        /// </summary>
        /// <param name="foundValidationErrors"></param>
        private void IsThisExportConfigDataValid(out bool foundValidationErrors)
        {
            // Set to no validation found by default
            foundValidationErrors = false;


            // Get a copy of the config so it can be manipulated.  The form controls have been saved to memory
            PlotterAndExporterDS.PlotAndExportConfigRow tempCopy = ((PlotterAndExporterDS)m_existingConfigToEdit.Table.DataSet.Copy()).PlotAndExportConfig.FindByID(m_existingConfigToEdit.ID);
            // Validation works on a copy of the whole dataset, found again by the same ID, so the
            // user's edits can be checked without changing the real row. The controls' current
            // values are written into that copy first.
            PopulateDataStructure(tempCopy);


            // Evaluate the file name elements that are critical for the export format
            string exampleFilePath;
            
            // Validates the edited printer setting in editor-saving mode, using the current time
            // and the document's path. The returned log is then checked for errors first and
            // warnings second.
            EventLoggingDS elogs = ExportPrinter.ValidateExportPrinterSetting(tempCopy.GetSingleExportPrinterSettingRowWithID(m_exportGuid), SettingsValidationMode.SavingExportFormatSettingsFromEditor, m_docFunctions, DateTime.Now, m_docFunctions.AccessDocument().PathName, this, false, out exampleFilePath);

            // Any error blocks saving: the list is shown and the method returns with the out value
            // still false.
            if (elogs.GetEventCount(SeverityLevel.Error) > 0)
            {                                                                    // If there are error messages to show show them and kick out            
                frmErrorsOrWarnings warningsForm = new frmErrorsOrWarnings(new ErrorsOrWarningsViewerSettings(elogs,
                        "Validation Issues With Export Settings",
                        "There are issues with your export settings that must be fixed.  Please correct the following issues before attempting to save these settings again.",
                        false, true, false, true, false, null));

                warningsForm.ShowDialog(this);
                return;
            }
           
            else if (elogs.GetEventCount(SeverityLevel.Warning) > 0)
            {

                frmErrorsOrWarnings warningsForm = new frmErrorsOrWarnings(new ErrorsOrWarningsViewerSettings(elogs,
                        "Validation Issues With Export Settings",
                         "There are issues with your export settings that should be fixed.  The issues below will be seen as warnings depneding on the type of export you are going to perform.  These warnings cause adverse files names to be generated during export.  We recommend you take a look at all of the warnings and consider fixing all of them to avoid export issues.  You can continue to save these settings, but it is not advised.  Click Cancel to edit the settings, or click Continue Anayway to save them.",
                        false, true, false, true, false, null));

                // With warnings but no errors, Cancel returns with false. Any other result from
                // the warnings dialog falls through.
                if (warningsForm.ShowDialog(this) == DialogResult.Cancel)
                {
                    return;
                }
            }


            // The out value ends true only when there were no errors and either no warnings or a
            // warnings dialog not cancelled. For example, 0 errors and 2 warnings followed by
            // Continue gives true, while 1 error gives false whatever the warnings. The caller
            // reads true as permission to save.
            foundValidationErrors = true;
        }




        #endregion

        #region Users Clicked on UI


        /// <summary>
        /// Populate the controls once the form is shown
        /// </summary>
        private void frmExportSettingsPrinter_Shown(object sender, EventArgs e)
        {
            // Loading happens on Shown rather than in the constructor, and any failure is reported
            // with this form as owner.
            try
            {
                PopulateControls(m_existingConfigToEdit);
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "populating the printer settings dialog", this);
            }
        }
      

        private void btnPrinterPrintToFileFolderBrowse_Click(object sender, EventArgs e)
        {

            try
            {
                // The folder dialog is shared through Common, so its description is set on each
                // use.
                Common.m_folderBrowserDialog.Description = "Select a folder to export to.  You can create a new folder during the selection step if you would like.";

                // A starting folder is set only when the text box names an existing directory.
                // Otherwise the shared dialog keeps whatever path it held from an earlier use.
                if (!String.IsNullOrWhiteSpace(txtPrinterPrintToFileFolder.Text) && Directory.Exists(txtPrinterPrintToFileFolder.Text))
                {
                    Common.m_folderBrowserDialog.SelectedPath = txtPrinterPrintToFileFolder.Text;
                }

                // Only OK replaces the folder text; cancelling leaves it unchanged.
                if (Common.m_folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
                {
                    txtPrinterPrintToFileFolder.Text = Common.m_folderBrowserDialog.SelectedPath;
                }

            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "click on the Browse Button to browse to a folder to export to when printing to a PDF", this);
            }
        }

        // If the user changes the print mode (print to file on not) adjust the controls accordingly
        private void Widget_CheckChanged(object sender, EventArgs e)
        {            
            // Wired to rbSendToPrinter. Switching mode raises CheckedChanged on both radio
            // buttons, so SetControlStates runs twice; it only copies Checked states, so running
            // it twice gives the same result.
            SetControlStates();
        }

        // If the user changes the print mode (print to file on not) adjust the controls accordingly
        private void rbPrintToFile_CheckedChanged(object sender, EventArgs e)
        {
            // Wired to rbPrintToFile, with the same effect as the handler above.
            SetControlStates();
        }
                   
        /// <summary>
        /// Populate a combo with a list of printers
        /// </summary>
        private void cboTitleBlocks_DropDown(object sender, EventArgs e)
        {
            // Wired to the DropDown of cbPrinters. The item list is rebuilt from the Revit
            // application each time it opens.
            try
            {
                // Populate the printers combo
                List<string> printers = Common.GetNamesOfPhysicalAndVirtualPrintersForRevitApplication(m_docFunctions.AccessDocument(), true, true, this);

                // Clearing first keeps repeated drop-downs from piling up duplicate printer names.
                cbPrinters.Items.Clear();
                foreach (var printerName in printers)
                {
                    cbPrinters.Items.Add(printerName);
                }
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "retrieving the list of printers that are available to print to", this);
                return;
            }

        }

        /// <summary>
        /// Populate a combo with a list of printer setups
        /// </summary>
        private void cboTitleBlockGroupings_DropDown(object sender, EventArgs e)
        {
            // Wired to the DropDown of cbPrinterSetups. The print setting names are fetched fresh
            // from the document each time it opens.
            try
            {
                // Populate the printers settings combo
                List<string> printerSettings = Common.GetAllPrintSettingNamesForRevitApplication(m_docFunctions.AccessDocument(), true, true, this);

                // Cleared before refilling, for the same reason as the printer list.
                cbPrinterSetups.Items.Clear();
                foreach (var printerSettingName in printerSettings)
                {
                    cbPrinterSetups.Items.Add(printerSettingName);
                }
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "retrieving the list of printers settings that are available to use during export", this);
                return;
            }
        }

        




        /// <summary>
        /// Cancel Saving The Printer Settings and Close the Form
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Leaves m_existingConfigToEdit unwritten; nothing from the controls is saved.
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "clicking the cancel button to close the printer settings dialog", this);
            }
        }

        /// <summary>
        /// Accept and save the printer settings :)
        /// </summary>
        private void AcceptBCKData(object sender, EventArgs e)
        {

            // Wired to btnOK's Click.
            try
            {
                // Run any needed validation and see if we are good to go
                bool foundValidationErrors = false;
                IsThisExportConfigDataValid(out foundValidationErrors);
                // When validation stops the save, the method returns and the form stays open with
                // its edits so the user can correct them.
                if (!foundValidationErrors)
                {
                    return;
                }

                // Save the data
                PopulateDataStructure(m_existingConfigToEdit);

                // Close the form
                this.DialogResult = DialogResult.OK;
                // The real row is written from the same controls that were just validated; the
                // result is set to OK and the form closes.
                this.Close();
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "clicking the ok button to close the printer settings dialog", this);
            }
        }




        /// <summary>
        /// The user switched to printing together in one file
        /// </summary>
        private void rbPrinterTogether_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Both radio buttons raise CheckedChanged when the selection changes. Each handler
                // passes a fixed value, whatever its own Checked state.
                ctlFileName.ShowHelp(true);
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "showing help with sheet identifiers", this);
            }
        }





        /// <summary>
        /// The user switched to printing individual files
        /// </summary>
        private void rbPrinterIndividually_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Counterpart of the handler above, for individual files.
                ctlFileName.ShowHelp(false);
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "showing help with combined file names", this);
            }
        }

        /// <summary>
        /// Multiple Formats
        /// </summary>
        private void btnMultipleExportFormats_Click(object sender, EventArgs e)
        {
            try
            {
                // Define a prompt for the user to give the dialog access to configurable properties
                List<ExportFormat> availableExportFormats = ExportFormatUtils.GetAllExcept(ExportFormat.FormatForPrinter);
                // The printer format itself is excluded from the choices offered to the user.
                string promptToUser = "When multiple export submodules are installed you will have the ability to export to multiple formats at the same time.  Select the other types of files to export to below and any settings you have configured already will be saved over to the other export formats.  Simply edit the settings and export to generate files in multiple formats at the same time.";

                frmSelectExportFormats selectFormat = new frmSelectExportFormats(availableExportFormats, promptToUser);
                // Cancelling the selection dialog converts nothing.
                if (selectFormat.ShowDialog(this) == DialogResult.Cancel)
                {                    
                    return;
                }

                // The unsaved controls are written into a fresh dataset copy. Each selected format
                // is then converted with that copy as the first argument and the real
                // configuration as the second; no validation runs first.
                PlotterAndExporterDS.PlotAndExportConfigRow tempCopy = ((PlotterAndExporterDS)((PlotterAndExporterDS)m_existingConfigToEdit.Table.DataSet).Copy()).PlotAndExportConfig.FindByID(m_existingConfigToEdit.ID);
                PopulateDataStructure(tempCopy);
                foreach (ExportFormat format in selectFormat.GetSelectedFormats())
                {
                    ExportSettingsUtils.ConvertExportSettingToOtherFormat(tempCopy, m_existingConfigToEdit, ExportFormat.FormatForPrinter, format);
                }                
                // Shown only after every selected format has converted. If one conversion throws,
                // the ones before it have already run and the message is skipped.
                MessageBox.Show(this, "The printer settings have been saved as the selected export formats.", "Saved", MessageBoxButtons.OK);


                  
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "generation a conversion from the Printer Settings to the other export formats", this);
            }

        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the container that owns the tooltip, then lets the base form dispose the
            // controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout and event wiring: cbPrinters and cbPrinterSetups fill their lists on
        /// drop-down, btnOK runs AcceptBCKData, the radio buttons call SetControlStates or
        /// ShowHelp, and Shown loads the data. The file-output controls start disabled, matching
        /// the default of rbSendToPrinter checked.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmExportSettingsPrinter));
            this.lblPrinterCopies = new System.Windows.Forms.Label();
            this.cbPrinterSetups = new System.Windows.Forms.ComboBox();
            this.rbPrinterIndividually = new System.Windows.Forms.RadioButton();
            this.rbPrinterTogether = new System.Windows.Forms.RadioButton();
            this.btnMultipleExportFormats = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btnPrinterPrintToFileFolderBrowse = new System.Windows.Forms.Button();
            this.lblPrinter = new System.Windows.Forms.Label();
            this.lblPrinterSetup = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.cbPrinters = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.txtPrinterPrintToFileFolder = new System.Windows.Forms.TextBox();
            this.lblPrinterPrintToFileFolder = new System.Windows.Forms.Label();
            this.gbPrinterFileNameOptions = new System.Windows.Forms.GroupBox();
            this.ctlFileName = new TELBEZO.RET.PlotterAndExporter.UserControls.ctlFileNameConfig();
            this.lblCreateSubfolders = new System.Windows.Forms.Label();
            this.ckPrinterCreateTimeStampedSubfolder = new System.Windows.Forms.CheckBox();
            this.ckPrinterCreateDateSubfolder = new System.Windows.Forms.CheckBox();
            this.rbSendToPrinter = new System.Windows.Forms.RadioButton();
            this.rbPrintToFile = new System.Windows.Forms.RadioButton();
            this.pnlPrinterCopies = new System.Windows.Forms.Panel();
            this.chkPrinterReverseOrderOfPrintJobs = new System.Windows.Forms.CheckBox();
            this.nudPrinterCopies = new System.Windows.Forms.NumericUpDown();
            this.lblNumberOfCopies = new System.Windows.Forms.Label();
            this.gbPrinterFileNameOptions.SuspendLayout();
            this.pnlPrinterCopies.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPrinterCopies)).BeginInit();
            this.SuspendLayout();
            // 
            // lblPrinterCopies
            // 
            this.lblPrinterCopies.AutoSize = true;
            this.lblPrinterCopies.Enabled = false;
            this.lblPrinterCopies.Location = new System.Drawing.Point(120, 138);
            this.lblPrinterCopies.Name = "lblPrinterCopies";
            this.lblPrinterCopies.Size = new System.Drawing.Size(469, 13);
            this.lblPrinterCopies.TabIndex = 10;
            this.lblPrinterCopies.Text = "";
            // 
            // cbPrinterSetups
            // 
            this.cbPrinterSetups.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cbPrinterSetups.FormattingEnabled = true;
            this.cbPrinterSetups.Location = new System.Drawing.Point(435, 9);
            this.cbPrinterSetups.Name = "cbPrinterSetups";
            this.cbPrinterSetups.Size = new System.Drawing.Size(254, 21);
            this.cbPrinterSetups.TabIndex = 3;
            this.cbPrinterSetups.DropDown += new System.EventHandler(this.cboTitleBlockGroupings_DropDown);
            // 
            // rbPrinterIndividually
            // 
            this.rbPrinterIndividually.AutoSize = true;
            this.rbPrinterIndividually.Checked = true;
            this.rbPrinterIndividually.Location = new System.Drawing.Point(7, 39);
            this.rbPrinterIndividually.Name = "rbPrinterIndividually";
            this.rbPrinterIndividually.Size = new System.Drawing.Size(121, 17);
            this.rbPrinterIndividually.TabIndex = 1;
            this.rbPrinterIndividually.TabStop = true;
            this.rbPrinterIndividually.Text = "";
            this.rbPrinterIndividually.UseVisualStyleBackColor = true;
            this.rbPrinterIndividually.CheckedChanged += new System.EventHandler(this.rbPrinterIndividually_CheckedChanged);
            // 
            // rbPrinterTogether
            // 
            this.rbPrinterTogether.AutoSize = true;
            this.rbPrinterTogether.Location = new System.Drawing.Point(7, 20);
            this.rbPrinterTogether.Name = "rbPrinterTogether";
            this.rbPrinterTogether.Size = new System.Drawing.Size(377, 17);
            this.rbPrinterTogether.TabIndex = 0;
            this.rbPrinterTogether.Text = "";
            this.rbPrinterTogether.UseVisualStyleBackColor = true;
            this.rbPrinterTogether.CheckedChanged += new System.EventHandler(this.rbPrinterTogether_CheckedChanged);
            // 
            // btnMultipleExportFormats
            // 
            this.btnMultipleExportFormats.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnMultipleExportFormats.Location = new System.Drawing.Point(5, 467);
            this.btnMultipleExportFormats.Name = "btnMultipleExportFormats";
            this.btnMultipleExportFormats.Size = new System.Drawing.Size(285, 23);
            this.btnMultipleExportFormats.TabIndex = 3;
            this.btnMultipleExportFormats.Text = "";
            this.toolTip.SetToolTip(this.btnMultipleExportFormats, "");
            this.btnMultipleExportFormats.UseVisualStyleBackColor = true;
            this.btnMultipleExportFormats.Click += new System.EventHandler(this.btnMultipleExportFormats_Click);
            // 
            // btnPrinterPrintToFileFolderBrowse
            // 
            this.btnPrinterPrintToFileFolderBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrinterPrintToFileFolderBrowse.Enabled = false;
            this.btnPrinterPrintToFileFolderBrowse.Location = new System.Drawing.Point(614, 113);
            this.btnPrinterPrintToFileFolderBrowse.Name = "btnPrinterPrintToFileFolderBrowse";
            this.btnPrinterPrintToFileFolderBrowse.Size = new System.Drawing.Size(75, 23);
            this.btnPrinterPrintToFileFolderBrowse.TabIndex = 9;
            this.btnPrinterPrintToFileFolderBrowse.Text = "";
            this.toolTip.SetToolTip(this.btnPrinterPrintToFileFolderBrowse, "");
            this.btnPrinterPrintToFileFolderBrowse.UseVisualStyleBackColor = true;
            this.btnPrinterPrintToFileFolderBrowse.Click += new System.EventHandler(this.btnPrinterPrintToFileFolderBrowse_Click);
            // 
            // lblPrinter
            // 
            this.lblPrinter.Location = new System.Drawing.Point(8, 12);
            this.lblPrinter.Name = "lblPrinter";
            this.lblPrinter.Size = new System.Drawing.Size(96, 16);
            this.lblPrinter.TabIndex = 0;
            this.lblPrinter.Text = "";
            // 
            // lblPrinterSetup
            // 
            this.lblPrinterSetup.Location = new System.Drawing.Point(357, 12);
            this.lblPrinterSetup.Name = "lblPrinterSetup";
            this.lblPrinterSetup.Size = new System.Drawing.Size(74, 20);
            this.lblPrinterSetup.TabIndex = 2;
            this.lblPrinterSetup.Text = "";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(614, 688);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 16;
            this.btnCancel.Text = "";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // cbPrinters
            // 
            this.cbPrinters.FormattingEnabled = true;
            this.cbPrinters.Location = new System.Drawing.Point(107, 9);
            this.cbPrinters.Name = "cbPrinters";
            this.cbPrinters.Size = new System.Drawing.Size(233, 21);
            this.cbPrinters.TabIndex = 1;
            this.cbPrinters.DropDown += new System.EventHandler(this.cboTitleBlocks_DropDown);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(533, 688);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 15;
            this.btnOK.Text = "";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.AcceptBCKData);
            // 
            // txtPrinterPrintToFileFolder
            // 
            this.txtPrinterPrintToFileFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPrinterPrintToFileFolder.Enabled = false;
            this.txtPrinterPrintToFileFolder.Location = new System.Drawing.Point(122, 115);
            this.txtPrinterPrintToFileFolder.Name = "txtPrinterPrintToFileFolder";
            this.txtPrinterPrintToFileFolder.Size = new System.Drawing.Size(486, 20);
            this.txtPrinterPrintToFileFolder.TabIndex = 8;
            // 
            // lblPrinterPrintToFileFolder
            // 
            this.lblPrinterPrintToFileFolder.Enabled = false;
            this.lblPrinterPrintToFileFolder.Location = new System.Drawing.Point(28, 118);
            this.lblPrinterPrintToFileFolder.Name = "lblPrinterPrintToFileFolder";
            this.lblPrinterPrintToFileFolder.Size = new System.Drawing.Size(92, 18);
            this.lblPrinterPrintToFileFolder.TabIndex = 7;
            this.lblPrinterPrintToFileFolder.Text = "";
            // 
            // gbPrinterFileNameOptions
            // 
            this.gbPrinterFileNameOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.gbPrinterFileNameOptions.Controls.Add(this.rbPrinterIndividually);
            this.gbPrinterFileNameOptions.Controls.Add(this.rbPrinterTogether);
            this.gbPrinterFileNameOptions.Controls.Add(this.btnMultipleExportFormats);
            this.gbPrinterFileNameOptions.Controls.Add(this.ctlFileName);
            this.gbPrinterFileNameOptions.Enabled = false;
            this.gbPrinterFileNameOptions.Location = new System.Drawing.Point(31, 187);
            this.gbPrinterFileNameOptions.Name = "gbPrinterFileNameOptions";
            this.gbPrinterFileNameOptions.Size = new System.Drawing.Size(658, 495);
            this.gbPrinterFileNameOptions.TabIndex = 14;
            this.gbPrinterFileNameOptions.TabStop = false;
            this.gbPrinterFileNameOptions.Text = "";
            // 
            // ctlFileName
            // 
            this.ctlFileName.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ctlFileName.Location = new System.Drawing.Point(5, 67);
            this.ctlFileName.MinimumSize = new System.Drawing.Size(620, 396);
            this.ctlFileName.Name = "ctlFileName";
            this.ctlFileName.Size = new System.Drawing.Size(650, 396);
            this.ctlFileName.TabIndex = 2;
            // 
            // lblCreateSubfolders
            // 
            this.lblCreateSubfolders.Location = new System.Drawing.Point(120, 162);
            this.lblCreateSubfolders.Name = "lblCreateSubfolders";
            this.lblCreateSubfolders.Size = new System.Drawing.Size(146, 17);
            this.lblCreateSubfolders.TabIndex = 11;
            this.lblCreateSubfolders.Text = "";
            // 
            // ckPrinterCreateTimeStampedSubfolder
            // 
            this.ckPrinterCreateTimeStampedSubfolder.AutoSize = true;
            this.ckPrinterCreateTimeStampedSubfolder.Location = new System.Drawing.Point(339, 161);
            this.ckPrinterCreateTimeStampedSubfolder.Name = "ckPrinterCreateTimeStampedSubfolder";
            this.ckPrinterCreateTimeStampedSubfolder.Size = new System.Drawing.Size(49, 17);
            this.ckPrinterCreateTimeStampedSubfolder.TabIndex = 13;
            this.ckPrinterCreateTimeStampedSubfolder.Text = "";
            this.ckPrinterCreateTimeStampedSubfolder.UseVisualStyleBackColor = true;
            // 
            // ckPrinterCreateDateSubfolder
            // 
            this.ckPrinterCreateDateSubfolder.AutoSize = true;
            this.ckPrinterCreateDateSubfolder.Location = new System.Drawing.Point(275, 161);
            this.ckPrinterCreateDateSubfolder.Name = "ckPrinterCreateDateSubfolder";
            this.ckPrinterCreateDateSubfolder.Size = new System.Drawing.Size(49, 17);
            this.ckPrinterCreateDateSubfolder.TabIndex = 12;
            this.ckPrinterCreateDateSubfolder.Text = "";
            this.ckPrinterCreateDateSubfolder.UseVisualStyleBackColor = true;
            // 
            // rbSendToPrinter
            // 
            this.rbSendToPrinter.AutoSize = true;
            this.rbSendToPrinter.Checked = true;
            this.rbSendToPrinter.Location = new System.Drawing.Point(12, 38);
            this.rbSendToPrinter.Name = "rbSendToPrinter";
            this.rbSendToPrinter.Size = new System.Drawing.Size(95, 17);
            this.rbSendToPrinter.TabIndex = 4;
            this.rbSendToPrinter.TabStop = true;
            this.rbSendToPrinter.Text = "";
            this.rbSendToPrinter.UseVisualStyleBackColor = true;
            this.rbSendToPrinter.CheckedChanged += new System.EventHandler(this.Widget_CheckChanged);
            // 
            // rbPrintToFile
            // 
            this.rbPrintToFile.AutoSize = true;
            this.rbPrintToFile.Location = new System.Drawing.Point(12, 89);
            this.rbPrintToFile.Name = "rbPrintToFile";
            this.rbPrintToFile.Size = new System.Drawing.Size(77, 17);
            this.rbPrintToFile.TabIndex = 6;
            this.rbPrintToFile.Text = "";
            this.rbPrintToFile.UseVisualStyleBackColor = true;
            this.rbPrintToFile.CheckedChanged += new System.EventHandler(this.rbPrintToFile_CheckedChanged);
            // 
            // pnlPrinterCopies
            // 
            this.pnlPrinterCopies.Controls.Add(this.chkPrinterReverseOrderOfPrintJobs);
            this.pnlPrinterCopies.Controls.Add(this.nudPrinterCopies);
            this.pnlPrinterCopies.Controls.Add(this.lblNumberOfCopies);
            this.pnlPrinterCopies.Location = new System.Drawing.Point(25, 57);
            this.pnlPrinterCopies.Name = "pnlPrinterCopies";
            this.pnlPrinterCopies.Size = new System.Drawing.Size(406, 27);
            this.pnlPrinterCopies.TabIndex = 5;
            // 
            // chkPrinterReverseOrderOfPrintJobs
            // 
            this.chkPrinterReverseOrderOfPrintJobs.AutoSize = true;
            this.chkPrinterReverseOrderOfPrintJobs.Location = new System.Drawing.Point(210, 4);
            this.chkPrinterReverseOrderOfPrintJobs.Name = "chkPrinterReverseOrderOfPrintJobs";
            this.chkPrinterReverseOrderOfPrintJobs.Size = new System.Drawing.Size(116, 17);
            this.chkPrinterReverseOrderOfPrintJobs.TabIndex = 2;
            this.chkPrinterReverseOrderOfPrintJobs.Text = "";
            this.chkPrinterReverseOrderOfPrintJobs.UseVisualStyleBackColor = true;
            // 
            // nudPrinterCopies
            // 
            this.nudPrinterCopies.Location = new System.Drawing.Point(105, 3);
            this.nudPrinterCopies.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.nudPrinterCopies.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudPrinterCopies.Name = "nudPrinterCopies";
            this.nudPrinterCopies.Size = new System.Drawing.Size(56, 20);
            this.nudPrinterCopies.TabIndex = 1;
            this.nudPrinterCopies.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // lblNumberOfCopies
            // 
            this.lblNumberOfCopies.AutoSize = true;
            this.lblNumberOfCopies.Location = new System.Drawing.Point(3, 5);
            this.lblNumberOfCopies.Name = "lblNumberOfCopies";
            this.lblNumberOfCopies.Size = new System.Drawing.Size(93, 13);
            this.lblNumberOfCopies.TabIndex = 0;
            this.lblNumberOfCopies.Text = "";
            // 
            // frmExportSettingsPrinter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(694, 720);
            this.Controls.Add(this.pnlPrinterCopies);
            this.Controls.Add(this.rbPrintToFile);
            this.Controls.Add(this.rbSendToPrinter);
            this.Controls.Add(this.lblCreateSubfolders);
            this.Controls.Add(this.ckPrinterCreateTimeStampedSubfolder);
            this.Controls.Add(this.ckPrinterCreateDateSubfolder);
            this.Controls.Add(this.lblPrinterCopies);
            this.Controls.Add(this.cbPrinterSetups);
            this.Controls.Add(this.lblPrinter);
            this.Controls.Add(this.lblPrinterSetup);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.cbPrinters);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnPrinterPrintToFileFolderBrowse);
            this.Controls.Add(this.txtPrinterPrintToFileFolder);
            this.Controls.Add(this.lblPrinterPrintToFileFolder);
            this.Controls.Add(this.gbPrinterFileNameOptions);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(710, 759);
            this.Name = "frmExportSettingsPrinter";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "";
            this.Shown += new System.EventHandler(this.frmExportSettingsPrinter_Shown);
            this.gbPrinterFileNameOptions.ResumeLayout(false);
            this.gbPrinterFileNameOptions.PerformLayout();
            this.pnlPrinterCopies.ResumeLayout(false);
            this.pnlPrinterCopies.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPrinterCopies)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }
}
