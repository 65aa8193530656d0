/*
 * Provides a modal dialog that edits one DGN export setting, chosen by a GUID, inside a
 * plot-and-export configuration row. The constructor checks and stores its inputs and fills the
 * DGN settings combo box from the Revit document. The Shown handler then copies the setting row's
 * values into the controls and the file-naming control. OK writes the controls into a copied
 * dataset, validates that copy, and writes into the live row only when validation passes. The
 * multiple-formats button also works from a copied dataset and passes both the copy and the live
 * row to ExportSettingsUtils.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using TELBEZO.RET.PlotterAndExporterData;
using TELBEZO.Util.LoggingTools;

namespace TELBEZO.RET.PlotterAndExporter
{
   internal partial class frmExportSettingsDGN : System.Windows.Forms.Form
   {
      #region Variables and properties

      /// <summary>
      /// Configuration row being edited. OK writes into this live row. ValidateSettings and
      /// btnExportMultipleFormats_Click copy its dataset and find the row again by its ID.
      /// </summary>
      private TELBEZO.RET.PlotterAndExporterData.PlotterAndExporterDS.PlotAndExportConfigRow m_plotAndExportConfigRow = null;
      /// <summary>
      /// Supplies the Revit document, the file-naming parameter lists and the validation context
      /// used throughout the dialog.
      /// </summary>
      private RevitDocumentFunctions m_revitDocumentFunctions = null;
      /// <summary>
      /// Passed unchanged to the file-naming control. Unlike m_dateTimeFormat, it gets no fallback
      /// when blank.
      /// </summary>
      private string m_defaultDateFormat = null;
      /// <summary>
      /// Date/time format used to build and filter the naming parameter lists. The constructor
      /// replaces a blank value with the default format.
      /// </summary>
      private string m_dateTimeFormat = null;
      /// <summary>
      /// Selects which DGN setting row of m_plotAndExportConfigRow is read and written. Every
      /// lookup goes through GetSingleExportDGNSettingRowWithID with this value.
      /// </summary>
      private Guid m_dGNSettingsUniqueID;
      #endregion

      #region Form controls

      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;
      private System.Windows.Forms.Label lblInstructions;
      private System.Windows.Forms.Button btnCancel;
      private System.Windows.Forms.Button btnOK;
      private System.Windows.Forms.Button btnBrowse2;
      private System.Windows.Forms.TextBox txtOutputDirectory;
      private System.Windows.Forms.Label label7;
      private System.Windows.Forms.GroupBox gbFileNameOptions;
      private System.Windows.Forms.Button btnExportMultipleFormats;
      /// <summary>
      /// File-naming control that holds the view and sheet name sequences, separators, custom texts
      /// and date-time flags. It is filled in LoadUIFromDataRow and read back in LoadDataRowFromUI.
      /// </summary>
      private TELBEZO.RET.PlotterAndExporter.UserControls.ctlFileNameConfig ctlFileNameConfig1;
      /// <summary>
      /// Holds the DGN export setting names found in the document. Its Text may also hold a stored
      /// name that is not in the list.
      /// </summary>
      private System.Windows.Forms.ComboBox comboBoxExportSettings;
      private System.Windows.Forms.Label label3;
      private System.Windows.Forms.CheckBox cbExportViewsOnSheetsAndLinksAsDGNReferences;
      private System.Windows.Forms.ToolTip m_ToolTip;
      private System.Windows.Forms.CheckBox checkBoxCreateDateStampedSubfolder;
      /// <summary>
      /// Enabled only while the combo box text equals the custom export settings name.
      /// </summary>
      private System.Windows.Forms.Button btnEditDGNExportSettings;
      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.CheckBox checkBoxCreateTimeStampedSubfolder;

      #endregion Form controls
      #region Class creation, initialization, and disposal

      /// <summary>
      /// Stores the inputs and fills the settings list, but leaves the controls empty.
      /// LoadUIFromDataRow runs later from the Shown handler and relies on the combo box items
      /// added here. Throws ArgumentNullException when the configuration row or the document
      /// functions are null.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public frmExportSettingsDGN(PlotterAndExporterData.PlotterAndExporterDS.PlotAndExportConfigRow plotAndExportConfigRow, RevitDocumentFunctions revitDocumentFunctions, string dateTimeFormat, string defaultDateFormat, Guid dGNSettingsUniqueID)
      {
         //
         // Required for Windows Form Designer support
         //
         InitializeComponent();

         // Set before the argument checks, so any close other than through btnOK_Click reports
         // Cancel to the caller.
         DialogResult = DialogResult.Cancel;

         if (plotAndExportConfigRow == null)
         {
            throw new ArgumentNullException(StringLocalizer.Instance.GetLocalizedString("CinemaSuite_Localizable_Messages_PassedParameterWasNull"));
         }
         if (revitDocumentFunctions == null)
         {
            throw new ArgumentNullException(StringLocalizer.Instance.GetLocalizedString("CinemaSuite_Localizable_Messages_PassedParameterWasNull"));
         }

         m_dGNSettingsUniqueID = dGNSettingsUniqueID;
         m_plotAndExportConfigRow = plotAndExportConfigRow;
         m_revitDocumentFunctions = revitDocumentFunctions;
         m_dateTimeFormat = dateTimeFormat;
         m_defaultDateFormat = defaultDateFormat;

         // Only the date-time format falls back to the default. For example, "" or "   " becomes
         // GetDefaultDateFormat(), while a blank defaultDateFormat is kept as given.
         if (string.IsNullOrWhiteSpace(dateTimeFormat))
         {
            m_dateTimeFormat = PlotterAndExporterData.DateFormats.GetDefaultDateFormat();
         }

         var dgnExportSettingsNames = ExportDGN.GetAllDGNExportSettingNames(revitDocumentFunctions.AccessDocument(), true);
         // Cleared first so the list holds only the names returned for the current document.
         comboBoxExportSettings.Items.Clear();
         foreach (string name in dgnExportSettingsNames)
         {
            comboBoxExportSettings.Items.Add(name);
         }
      }
      #endregion Class creation, initialization, and disposal

      #region UI loading and validation/saving

      /// <summary>
      /// Copies the DGN setting row chosen by m_dGNSettingsUniqueID into the controls. It then
      /// loads the file-naming control and refreshes its preview. It expects the constructor to
      /// have filled the combo box already, because the saved name is matched against those items.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      private void LoadUIFromDataRow(PlotterAndExporterData.PlotterAndExporterDS.PlotAndExportConfigRow plotAndExportConfigRow)
      {
         if (plotAndExportConfigRow == null)
         {
            throw new ArgumentNullException(StringLocalizer.Instance.GetLocalizedString("CinemaSuite_Localizable_Messages_PassedParameterWasNull"));
         }

         PlotterAndExporterData.PlotterAndExporterDS.ExportDGNSettingRow exportDGNSettingRow = plotAndExportConfigRow.GetSingleExportDGNSettingRowWithID(m_dGNSettingsUniqueID); ;
         // Display name used to build the three group titles passed to the file-naming control.
         string exportTypeDisplayName = ExportFormatUtils.GetDisplayName(PlotterAndExporterData.ExportFormat.DGN) + "(.dgn) ";

         cbExportViewsOnSheetsAndLinksAsDGNReferences.Checked = exportDGNSettingRow.ExportViewsOnSheetsAndLinksAsDGNReferences;

         // tempInt ends as the index of the first matching item, or stays -1. tempInt2 counts the
         // items visited. For example, with items "A","B","C" and saved name "B", tempInt2 goes 0
         // then 1, the match sets tempInt to 1, and SelectedIndex becomes 1.
         int tempInt = -1;
         int tempInt2 = -1;

         foreach (string s in comboBoxExportSettings.Items)
         {
            tempInt2++;
            if (s == exportDGNSettingRow.RevitExportDGNSettingsName)
            {
               tempInt = tempInt2;
               break;
            }
         }
         // Setting SelectedIndex or Text raises the combo box change handlers, which also update
         // the Edit button.
         if (tempInt != -1)
         {
            comboBoxExportSettings.SelectedIndex = tempInt;
         }
         else
         {
            // A saved name that is not in the list is still shown as text. LoadDataRowFromUI reads
            // Text, so the name is written back unchanged instead of being lost.
            comboBoxExportSettings.Text = exportDGNSettingRow.RevitExportDGNSettingsName;
         }

         // Repeats the rule of comboBoxExportSettings_TextChanged, so the Edit button matches the
         // loaded name.
         if (comboBoxExportSettings.Text == PlotterAndExporterData.Constants.CUSTOM_EXPORTSETTINGS_NAME) { btnEditDGNExportSettings.Enabled = true; }
         else { btnEditDGNExportSettings.Enabled = false; }

         // The folder is shown as stored. It is not checked here; ValidateSettings runs only on
         // OK.
         txtOutputDirectory.Text = exportDGNSettingRow.ExportToFolder;

         checkBoxCreateDateStampedSubfolder.Checked = exportDGNSettingRow.CreateDateStampedSubfolder;
         checkBoxCreateTimeStampedSubfolder.Checked = exportDGNSettingRow.CreateTimeStampedSubfolder;

         string fileExtension = ExportFormatUtils.GetFileExtension(PlotterAndExporterData.ExportFormat.DGN);
         EventLoggingDS dataSetForLogging = null;


         // The full parameter list is built with the same date-time format used to filter the
         // saved view and sheet sequences. Filtering the saved sequences through
         // RemoveDisallowedFileNamingParametersFromList keeps them to entries the document
         // functions allow.
         List<FileNamingParameter> parameterListForAllPossibleFileParameters = m_revitDocumentFunctions.GetListOfFileNamingParameters(m_dateTimeFormat);
         List<FileNamingParameter> viewParameterSequenceInFileName = exportDGNSettingRow.GetExportDGNViewFileNamingParameters(true);
         m_revitDocumentFunctions.RemoveDisallowedFileNamingParametersFromList(viewParameterSequenceInFileName, m_dateTimeFormat);
         List<FileNamingParameter> sheetNameParameterSequenceInFileName = exportDGNSettingRow.GetExportDGNSheetFileNamingParameters(true);
         m_revitDocumentFunctions.RemoveDisallowedFileNamingParametersFromList(sheetNameParameterSequenceInFileName, m_dateTimeFormat);
         // DGN uses only view and sheet naming. The varied group gets an empty list, and null,
         // empty strings and false for its separator, texts and flag.
         List<FileNamingParameter> variedNameParameterSequenceInFileName = new List<FileNamingParameter>();

         // The view and sheet groups each receive their separator, two custom texts and
         // append-date-time flag from the row. The file extension and both date formats apply to
         // every group.
         ctlFileNameConfig1.LoadSettings(m_revitDocumentFunctions.AccessDocument(),
                                         m_revitDocumentFunctions.ActiveViewOrLeftmostViewOnActiveSheetOfActiveDocument(),
                                         parameterListForAllPossibleFileParameters,
                                         viewParameterSequenceInFileName,
                                         sheetNameParameterSequenceInFileName,
                                         variedNameParameterSequenceInFileName,
                                         false,
                                         exportDGNSettingRow.ViewFileNameSeparator,
                                         exportDGNSettingRow.ViewFileNameCustomText1,
                                         exportDGNSettingRow.ViewFileNameCustomText2,
                                         exportDGNSettingRow.ViewFileNameAppendDateTime,
                                         exportDGNSettingRow.SheetFileNameSeparator,
                                         exportDGNSettingRow.SheetFileNameCustomText1,
                                         exportDGNSettingRow.SheetFileNameCustomText2,
                                         exportDGNSettingRow.SheetFileNameAppendDateTime,
                                         null, string.Empty, string.Empty, false, fileExtension, m_dateTimeFormat, m_defaultDateFormat, exportTypeDisplayName + "(.dgn) view Settings", exportTypeDisplayName + "(.dgn) sheet settings", exportTypeDisplayName + "(.dgn) varied settings",
                                         out dataSetForLogging);

         // Refreshed after loading so the preview reflects the loaded sequences and options.
         ctlFileNameConfig1.RefreshPreview(false);
      }

      /// <summary>
      /// Writes every control value into the DGN setting row of the given configuration row.
      /// Callers pass either the live row (OK) or a row in a copied dataset (validation and
      /// multiple formats). The fields mirror those read in LoadUIFromDataRow.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      private void LoadDataRowFromUI(PlotterAndExporterData.PlotterAndExporterDS.PlotAndExportConfigRow plotAndExportConfigRow)
      {
         if (plotAndExportConfigRow == null)
         {
            throw new ArgumentNullException(StringLocalizer.Instance.GetLocalizedString("CinemaSuite_Localizable_Messages_PassedParameterWasNull"));
         }

         PlotterAndExporterData.PlotterAndExporterDS.ExportDGNSettingRow exportDGNSettingRow = plotAndExportConfigRow.GetSingleExportDGNSettingRowWithID(m_dGNSettingsUniqueID); ;

         exportDGNSettingRow.ExportViewsOnSheetsAndLinksAsDGNReferences = cbExportViewsOnSheetsAndLinksAsDGNReferences.Checked;
         // Text is used rather than SelectedItem, so a typed name or a preserved name that is not
         // in the list is saved as it appears.
         exportDGNSettingRow.RevitExportDGNSettingsName = comboBoxExportSettings.Text;
         exportDGNSettingRow.ExportToFolder = txtOutputDirectory.Text;
         exportDGNSettingRow.CreateDateStampedSubfolder = checkBoxCreateDateStampedSubfolder.Checked;
         exportDGNSettingRow.CreateTimeStampedSubfolder = checkBoxCreateTimeStampedSubfolder.Checked;
         exportDGNSettingRow.ViewFileNameSeparator = ctlFileNameConfig1.GetViewFileNameSeparator();
         exportDGNSettingRow.ViewFileNameCustomText1 = ctlFileNameConfig1.GetViewFileNameCustomText1();
         exportDGNSettingRow.ViewFileNameCustomText2 = ctlFileNameConfig1.GetViewFileNameCustomText2();
         exportDGNSettingRow.ViewFileNameAppendDateTime = ctlFileNameConfig1.GetViewFileNameAppendDateTime();
         exportDGNSettingRow.SheetFileNameSeparator = ctlFileNameConfig1.GetSheetFileNameSeparator();
         exportDGNSettingRow.SheetFileNameCustomText1 = ctlFileNameConfig1.GetSheetFileNameCustomText1();
         exportDGNSettingRow.SheetFileNameCustomText2 = ctlFileNameConfig1.GetSheetFileNameCustomText2();
         exportDGNSettingRow.SheetFileNameAppendDateTime = ctlFileNameConfig1.GetSheetFileNameAppendDateTime();

         // The view and sheet parameter sequences are rebuilt from the control's current order,
         // replacing what the row held.
         exportDGNSettingRow.RebuildExportDGNViewFileNameParameters(ctlFileNameConfig1.GetViewFileNameNamingParameterSequence(), true);
         exportDGNSettingRow.RebuildExportDGNSheetFileNameParameters(ctlFileNameConfig1.GetSheetFileNameNamingParameterSequence(), true);
      }

      /// <summary>
      /// Sets allSettingsAreValid to true only when validation finds no critical events and either
      /// no errors or errors the user accepts. A critical event always leaves it false after
      /// showing the list. Error events show a dialog, and Cancel there leaves it false.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      private void ValidateSettings(out bool allSettingsAreValid)
      {
         allSettingsAreValid = false;

         //work on a copy of the data set so that validation does not change the stored settings
         var copyOfPlotAndExportConfigRow = ((PlotterAndExporterDS)m_plotAndExportConfigRow.Table.DataSet.Copy()).PlotAndExportConfig.FindByID(m_plotAndExportConfigRow.ID);
         LoadDataRowFromUI(copyOfPlotAndExportConfigRow);

         string pdfCurrentSheetFileName = null;

         // Validates in editor-saving mode against the current time and the document's path, using
         // the copied DGN setting row.
         EventLoggingDS events = ExportDGN.ValidateRowSettingsForGivenFormat(copyOfPlotAndExportConfigRow.GetSingleExportDGNSettingRowWithID(m_dGNSettingsUniqueID), SettingsValidationMode.SavingExportFormatSettingsFromEditor, m_revitDocumentFunctions, DateTime.Now, m_revitDocumentFunctions.AccessDocument().PathName, false, out pdfCurrentSheetFileName);

         // Critical events cannot be overridden: the dialog only lists them and the method returns
         // with the flag still false.
         if (events.GetEventCount(SeverityLevel.Critical) > 0)
         {
            new TELBEZO.Util.LoggingTools.frmErrorsOrWarnings(new Util.LoggingTools.ErrorsOrWarningsViewerSettings(events, StringLocalizer.Instance.GetLocalizedString("CinemaSuite_Localizable_Messages_TheseErrorsMustBeFixed"), StringLocalizer.Instance.GetLocalizedString("CinemaSuite_Localizable_Messages_TheseErrorsMustBeFixed_BriefSummary"), false, true, false, true, false, null)).ShowDialog(this);
            return;
         }
         // Error-level events can be accepted. Closing this dialog with Cancel keeps the flag
         // false, and any other result falls through to success.
         if (events.GetEventCount(SeverityLevel.Error) > 0)
         {
            if (new TELBEZO.Util.LoggingTools.frmErrorsOrWarnings(new Util.LoggingTools.ErrorsOrWarningsViewerSettings(events, StringLocalizer.Instance.GetLocalizedString("CinemaSuite_Localizable_Messages_TheseErrorsWillBeMadeSilent"), StringLocalizer.Instance.GetLocalizedString("CinemaSuite_Localizable_Messages_TheseErrorsWillBeMadeSilent_BriefSummary"), false, true, false, true, false, null)).ShowDialog(this) == DialogResult.Cancel)
            {
               return;
            }
         }

         allSettingsAreValid = true;
      }
      #endregion UI loading and validation/saving
      #region UI event handlers

      /// <summary>
      /// Loads the controls once the form is visible. A failure is reported through
      /// HandleUnanticipatedException and the form stays open.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      private void frmExportDGNSettings_Shown(object sender, EventArgs e)
      {
         try
         {
            LoadUIFromDataRow(m_plotAndExportConfigRow);
         }
         catch (Exception ex)
         {
            Common.HandleUnanticipatedException(ex,
               StringLocalizer.Instance.GetLocalizedString("CinemaSuite_Localizable_Messages_UnExpectedErrorOnFormOpen"),
               this);
         }
      } //end frmExportDGNSettings_Shown()

      /// <summary>
      /// Lets the user pick further export formats and applies the current UI values to each one.
      /// The UI is written into a copied dataset first. Each selected format then goes to
      /// RepeatExportFormatInAnotherExportFormat with that copy and the live configuration row.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      private void btnExportMultipleFormats_Click(object sender, System.EventArgs e)
      {
         try
         {
            List<PlotterAndExporterData.ExportFormat> formatsToExcludeFromExtraFormatsList = PlotterAndExporterData.ExportFormatUtils.GetAllExcept(PlotterAndExporterData.ExportFormat.DGN);
            string instructions = StringLocalizer.Instance.GetLocalizedString("CinemaSuite_Localizable_Messages_ExportDGNSettings_SelectAdditionalExportDGNSettings");
            frmSelectExportFormats frm = new frmSelectExportFormats(formatsToExcludeFromExtraFormatsList, instructions);

            // Cancelling the format picker returns before any copy is made.
            if (frm.ShowDialog(this) == DialogResult.Cancel) { return; }

            PlotterAndExporterDS.PlotAndExportConfigRow updatedData = ((PlotterAndExporterDS)m_plotAndExportConfigRow.Table.DataSet.Copy()).PlotAndExportConfig.FindByID(m_plotAndExportConfigRow.ID);
            LoadDataRowFromUI(updatedData);

            // Formats are processed in the order the picker returns them. An exception partway
            // through skips the remaining formats and the confirmation message.
            foreach (PlotterAndExporterData.ExportFormat exportFormat in frm.GetSelectedExportFormatsList())
            {
               ExportSettingsUtils.RepeatExportFormatInAnotherExportFormat(updatedData, m_plotAndExportConfigRow, PlotterAndExporterData.ExportFormat.DGN, exportFormat);
            }

            MessageBox.Show(this, StringLocalizer.Instance.GetLocalizedString("CinemaSuite_Localizable_Messages_AdditionalExportSettingsSaved"), StringLocalizer.Instance.GetLocalizedString("CinemaSuite_Localizable_Messages_AdditionalExportSettingsSaved_Title"), MessageBoxButtons.OK);
         }
         catch (Exception ex)
         {
            Common.HandleUnanticipatedException(ex, StringLocalizer.Instance.GetLocalizedString("CinemaSuite_Localizable_Messages_ExportDGNSettings_FailedToRepeatConfigurationInAnotherExportSetting"), this);
         }
      } //end btnExportMultipleFormats_Click()

      /// <summary>
      /// Validation runs on a copy before anything is written. The live row is updated only after
      /// it passes, so a rejected validation leaves m_plotAndExportConfigRow as it was.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      private void btnOK_Click(object sender, System.EventArgs e)
      {
         try
         {
            bool allSettingsAreValid = false;
            ValidateSettings(out allSettingsAreValid);
            if (!allSettingsAreValid)
            {
               return;
            }

            // This is the only step in this form that writes the controls into the live
            // configuration row.
            LoadDataRowFromUI(m_plotAndExportConfigRow);

            // Set before Close so the caller sees OK. Every other exit keeps the Cancel result set
            // in the constructor.
            DialogResult = DialogResult.OK;
            Close();
         }
         catch (Exception ex)
         {
            Common.HandleUnanticipatedException(ex, StringLocalizer.Instance.GetLocalizedString("CinemaSuite_Localizable_Messages_ExportDGNSettings_FailedToChangeExportTypeToDGN"), this);
         }
      } //end btnOK_Click()

      [MethodImpl(MethodImplOptions.NoInlining)]
      private void btnCancel_Click(object sender, System.EventArgs e)
      {
         try
         {
            // Closes without calling LoadDataRowFromUI, so edits in the controls are not written
            // to the configuration row.
            DialogResult = DialogResult.Cancel;
            Close();
         }
         catch (Exception ex)
         {
            Common.HandleUnanticipatedException(ex,
               StringLocalizer.Instance.GetLocalizedString("CinemaSuite_Localizable_Messages_UnExpectedErrorWhenCancelClicked"),
               this);
         }
      } //end btnCancel_Click()

      /// <summary>
      /// Uses the shared Common.FolderBrowserDialog. It starts at the current text only when that
      /// text is non-blank and names an existing directory. The text box changes only when the
      /// dialog returns OK.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      private void btnBrowse2_Click(object sender, System.EventArgs e)
      {
         try
         {
            Common.FolderBrowserDialog.Description = StringLocalizer.Instance.GetLocalizedString("CinemaSuite_Localizable_Messages_SelectATargetFolder");
            if (!string.IsNullOrWhiteSpace(txtOutputDirectory.Text)) { if (Directory.Exists(txtOutputDirectory.Text)) { Common.FolderBrowserDialog.SelectedPath = txtOutputDirectory.Text; } }
            if (Common.FolderBrowserDialog.ShowDialog(this) == DialogResult.OK)
            {
               txtOutputDirectory.Text = Common.FolderBrowserDialog.SelectedPath;
            }
         }
         catch (Exception ex)
         {
            Common.HandleUnanticipatedException(ex,
               StringLocalizer.Instance.GetLocalizedString("CinemaSuite_Localizable_Messages_UnExpectedErrorWhenBrowseForTailerFolderButtonClicked"),
                   this);
         }
      } //end btnBrowse2_Click()

      [MethodImpl(MethodImplOptions.NoInlining)]
      private void btnEditDGNExportSettings_Click(object sender, System.EventArgs e)
      {
         try
         {
            // Passes the live DGN setting row, not a copy, to the custom settings form. The result
            // of that dialog is ignored.
            frmExportSettingsDGNCustom frm = new frmExportSettingsDGNCustom(m_plotAndExportConfigRow.GetSingleExportDGNSettingRowWithID(m_dGNSettingsUniqueID), m_revitDocumentFunctions);
            frm.ShowDialog(this);
         }
         catch (Exception ex)
         {
            Common.HandleUnanticipatedException(ex, StringLocalizer.Instance.GetLocalizedString("CinemaSuite_Localizable_Messages_ExportDGNSettings_FailedToShowCustomExportDGNSettingsForm"), this);
         }
      }

      /// <summary>
      /// Sends list selections through the same rule as typed text, so both routes set the Edit
      /// button the same way.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      private void comboBoxExportSettings_SelectedIndexChanged(object sender, EventArgs e)
      {
         comboBoxExportSettings_TextChanged(sender, e);
      } //END comboBoxExportSettings_SelectedIndexChanged()

      [MethodImpl(MethodImplOptions.NoInlining)]
      private void comboBoxExportSettings_TextChanged(object sender, EventArgs e)
      {
         try
         {
            // The comparison uses ==, so it is exact and case-sensitive. A name differing only in
            // case leaves the button disabled.
            if (comboBoxExportSettings.Text == PlotterAndExporterData.Constants.CUSTOM_EXPORTSETTINGS_NAME) { btnEditDGNExportSettings.Enabled = true; }
            else { btnEditDGNExportSettings.Enabled = false; }
         }
         catch (Exception ex)
         {
            Common.HandleUnanticipatedException(ex, StringLocalizer.Instance.GetLocalizedString("CinemaSuite_Localizable_Messages_ExportDGNSettings_FailedToGetExportSettingsName"), this); return;
         }
      } //END comboBoxExportSettings_TextChanged()
      #endregion UI event handlers
      #region Windows Form Designer generated code

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         // Disposes the designer container, which owns the tooltip created with this.components.
         if (disposing)
         {
            if (components != null)
            {
               components.Dispose();
            }
         }
         base.Dispose(disposing);
      } //end Dispose()

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmExportSettingsDGN));
         this.lblInstructions = new System.Windows.Forms.Label();
         this.btnCancel = new System.Windows.Forms.Button();
         this.btnOK = new System.Windows.Forms.Button();
         this.btnBrowse2 = new System.Windows.Forms.Button();
         this.txtOutputDirectory = new System.Windows.Forms.TextBox();
         this.label7 = new System.Windows.Forms.Label();
         this.gbFileNameOptions = new System.Windows.Forms.GroupBox();
         this.btnExportMultipleFormats = new System.Windows.Forms.Button();
         this.ctlFileNameConfig1 = new TELBEZO.RET.PlotterAndExporter.UserControls.ctlFileNameConfig();
         this.comboBoxExportSettings = new System.Windows.Forms.ComboBox();
         this.label3 = new System.Windows.Forms.Label();
         this.cbExportViewsOnSheetsAndLinksAsDGNReferences = new System.Windows.Forms.CheckBox();
         this.m_ToolTip = new System.Windows.Forms.ToolTip(this.components);
         this.checkBoxCreateDateStampedSubfolder = new System.Windows.Forms.CheckBox();
         this.btnEditDGNExportSettings = new System.Windows.Forms.Button();
         this.label1 = new System.Windows.Forms.Label();
         this.checkBoxCreateTimeStampedSubfolder = new System.Windows.Forms.CheckBox();
         this.gbFileNameOptions.SuspendLayout();
         this.SuspendLayout();
         // 
         // lblInstructions
         // 
         this.lblInstructions.AutoSize = true;
         this.lblInstructions.Location = new System.Drawing.Point(107, 31);
         this.lblInstructions.Name = "lblInstructions";
         this.lblInstructions.Size = new System.Drawing.Size(473, 13);
         this.lblInstructions.TabIndex = 3;
         this.lblInstructions.Text = "Select the subfolder where the DGN files should be saved, and specify the file na" +
    "ming settings";
         // 
         // btnCancel
         // 
         this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
         this.btnCancel.Location = new System.Drawing.Point(613, 569);
         this.btnCancel.Name = "btnCancel";
         this.btnCancel.Size = new System.Drawing.Size(75, 23);
         this.btnCancel.TabIndex = 13;
         this.btnCancel.Text = "Cancel";
         this.btnCancel.UseVisualStyleBackColor = true;
         this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
         // 
         // btnOK
         // 
         this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
         this.btnOK.Location = new System.Drawing.Point(532, 569);
         this.btnOK.Name = "btnOK";
         this.btnOK.Size = new System.Drawing.Size(75, 23);
         this.btnOK.TabIndex = 12;
         this.btnOK.Text = "OK";
         this.btnOK.UseVisualStyleBackColor = true;
         this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
         // 
         // btnBrowse2
         // 
         this.btnBrowse2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.btnBrowse2.Location = new System.Drawing.Point(613, 6);
         this.btnBrowse2.Name = "btnBrowse2";
         this.btnBrowse2.Size = new System.Drawing.Size(75, 23);
         this.btnBrowse2.TabIndex = 2;
         this.btnBrowse2.Text = "Browse";
         this.btnBrowse2.UseVisualStyleBackColor = true;
         this.btnBrowse2.Click += new System.EventHandler(this.btnBrowse2_Click);
         // 
         // txtOutputDirectory
         // 
         this.txtOutputDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
         this.txtOutputDirectory.Location = new System.Drawing.Point(106, 8);
         this.txtOutputDirectory.Name = "txtOutputDirectory";
         this.txtOutputDirectory.Size = new System.Drawing.Size(501, 20);
         this.txtOutputDirectory.TabIndex = 1;
         // 
         // label7
         // 
         this.label7.Location = new System.Drawing.Point(7, 11);
         this.label7.Name = "label7";
         this.label7.Size = new System.Drawing.Size(92, 18);
         this.label7.TabIndex = 0;
         this.label7.Text = "Export to Folder:";
         // 
         // gbFileNameOptions
         // 
         this.gbFileNameOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
         this.gbFileNameOptions.Controls.Add(this.btnExportMultipleFormats);
         this.gbFileNameOptions.Controls.Add(this.ctlFileNameConfig1);
         this.gbFileNameOptions.Location = new System.Drawing.Point(9, 116);
         this.gbFileNameOptions.Name = "gbFileNameOptions";
         this.gbFileNameOptions.Size = new System.Drawing.Size(679, 447);
         this.gbFileNameOptions.TabIndex = 11;
         this.gbFileNameOptions.TabStop = false;
         this.gbFileNameOptions.Text = "File Name Options";
         // 
         // btnExportMultipleFormats
         // 
         this.btnExportMultipleFormats.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
         this.btnExportMultipleFormats.Location = new System.Drawing.Point(3, 418);
         this.btnExportMultipleFormats.Name = "btnExportMultipleFormats";
         this.btnExportMultipleFormats.Size = new System.Drawing.Size(285, 23);
         this.btnExportMultipleFormats.TabIndex = 3;
         this.btnExportMultipleFormats.Text = "Export Multiple Formats using This DGN Export Setting...";
         this.btnExportMultipleFormats.UseVisualStyleBackColor = true;
         this.btnExportMultipleFormats.Click += new System.EventHandler(this.btnExportMultipleFormats_Click);
         // 
         // ctlFileNameConfig1
         // 
         this.ctlFileNameConfig1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
         this.ctlFileNameConfig1.Location = new System.Drawing.Point(4, 19);
         this.ctlFileNameConfig1.MinimumSize = new System.Drawing.Size(620, 396);
         this.ctlFileNameConfig1.Name = "ctlFileNameConfig1";
         this.ctlFileNameConfig1.Size = new System.Drawing.Size(671, 396);
         this.ctlFileNameConfig1.TabIndex = 2;
         // 
         // comboBoxExportSettings
         // 
         this.comboBoxExportSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left 
            | System.Windows.Forms.AnchorStyles.Right)));
         this.comboBoxExportSettings.FormattingEnabled = true;
         this.comboBoxExportSettings.Location = new System.Drawing.Point(411, 83);
         this.comboBoxExportSettings.Name = "comboBoxExportSettings";
         this.comboBoxExportSettings.Size = new System.Drawing.Size(196, 21);
         this.comboBoxExportSettings.TabIndex = 9;
         this.comboBoxExportSettings.SelectedIndexChanged += new System.EventHandler(this.comboBoxExportSettings_SelectedIndexChanged);
         this.comboBoxExportSettings.TextChanged += new System.EventHandler(this.comboBoxExportSettings_TextChanged);
         // 
         // label3
         // 
         this.label3.Location = new System.Drawing.Point(323, 86);
         this.label3.Name = "label3";
         this.label3.Size = new System.Drawing.Size(85, 20);
         this.label3.TabIndex = 8;
         this.label3.Text = "DGN Settings:";
         // 
         // cbExportViewsOnSheetsAndLinksAsDGNReferences
         // 
         this.cbExportViewsOnSheetsAndLinksAsDGNReferences.Location = new System.Drawing.Point(15, 81);
         this.cbExportViewsOnSheetsAndLinksAsDGNReferences.Name = "cbExportViewsOnSheetsAndLinksAsDGNReferences";
         this.cbExportViewsOnSheetsAndLinksAsDGNReferences.Size = new System.Drawing.Size(306, 24);
         this.cbExportViewsOnSheetsAndLinksAsDGNReferences.TabIndex = 7;
         this.cbExportViewsOnSheetsAndLinksAsDGNReferences.Text = "Treat views and model links on sheets as references";
         this.cbExportViewsOnSheetsAndLinksAsDGNReferences.UseVisualStyleBackColor = true;
         // 
         // checkBoxCreateDateStampedSubfolder
         // 
         this.checkBoxCreateDateStampedSubfolder.AutoSize = true;
         this.checkBoxCreateDateStampedSubfolder.Location = new System.Drawing.Point(262, 52);
         this.checkBoxCreateDateStampedSubfolder.Name = "checkBoxCreateDateStampedSubfolder";
         this.checkBoxCreateDateStampedSubfolder.Size = new System.Drawing.Size(49, 17);
         this.checkBoxCreateDateStampedSubfolder.TabIndex = 5;
         this.checkBoxCreateDateStampedSubfolder.Text = "Days";
         this.checkBoxCreateDateStampedSubfolder.UseVisualStyleBackColor = true;
         // 
         // btnEditDGNExportSettings
         // 
         this.btnEditDGNExportSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.btnEditDGNExportSettings.Enabled = false;
         this.btnEditDGNExportSettings.Location = new System.Drawing.Point(613, 81);
         this.btnEditDGNExportSettings.Name = "btnEditDGNExportSettings";
         this.btnEditDGNExportSettings.Size = new System.Drawing.Size(75, 23);
         this.btnEditDGNExportSettings.TabIndex = 10;
         this.btnEditDGNExportSettings.Text = "Edit...";
         this.btnEditDGNExportSettings.UseVisualStyleBackColor = true;
         this.btnEditDGNExportSettings.Click += new System.EventHandler(this.btnEditDGNExportSettings_Click);
         // 
         // label1
         // 
         this.label1.Location = new System.Drawing.Point(107, 53);
         this.label1.Name = "label1";
         this.label1.Size = new System.Drawing.Size(146, 17);
         this.label1.TabIndex = 4;
         this.label1.Text = "Add datestamped subfolder";
         // 
         // checkBoxCreateTimeStampedSubfolder
         // 
         this.checkBoxCreateTimeStampedSubfolder.AutoSize = true;
         this.checkBoxCreateTimeStampedSubfolder.Location = new System.Drawing.Point(326, 52);
         this.checkBoxCreateTimeStampedSubfolder.Name = "checkBoxCreateTimeStampedSubfolder";
         this.checkBoxCreateTimeStampedSubfolder.Size = new System.Drawing.Size(49, 17);
         this.checkBoxCreateTimeStampedSubfolder.TabIndex = 6;
         this.checkBoxCreateTimeStampedSubfolder.Text = "Hours";
         this.checkBoxCreateTimeStampedSubfolder.UseVisualStyleBackColor = true;
         // 
         // frmExportSettingsDGN
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.ClientSize = new System.Drawing.Size(694, 597);
         this.Controls.Add(this.label1);
         this.Controls.Add(this.btnEditDGNExportSettings);
         this.Controls.Add(this.checkBoxCreateTimeStampedSubfolder);
         this.Controls.Add(this.checkBoxCreateDateStampedSubfolder);
         this.Controls.Add(this.cbExportViewsOnSheetsAndLinksAsDGNReferences);
         this.Controls.Add(this.comboBoxExportSettings);
         this.Controls.Add(this.label3);
         this.Controls.Add(this.lblInstructions);
         this.Controls.Add(this.btnCancel);
         this.Controls.Add(this.btnOK);
         this.Controls.Add(this.btnBrowse2);
         this.Controls.Add(this.txtOutputDirectory);
         this.Controls.Add(this.label7);
         this.Controls.Add(this.gbFileNameOptions);
         this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.MinimumSize = new System.Drawing.Size(710, 636);
         this.Name = "frmExportSettingsDGN";
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
         this.Text = "Specify DGN Export Settings";
         this.Shown += new System.EventHandler(this.frmExportDGNSettings_Shown);
         this.gbFileNameOptions.ResumeLayout(false);
         this.ResumeLayout(false);
         this.PerformLayout();

      } //end InitializeComponent()

      #endregion Windows Form Designer generated code

   } //end class frmExportSettingsDGN

} //end namespace TELBEZO.RET.PlotterAndExporter
