/*
 * Edits the settings of one model-compare snapshot export entry inside a plot-and-export
 * configuration row, shown as a modal dialog. The caller passes the config row, a Revit document
 * helper, a date format, a delimiter and the ID of the setting row, and each load, validate, save
 * and copy step looks up that one child row by the ID. The controls are filled when the form is
 * first shown, not in the constructor. Save writes the controls into a copy of the whole DataSet
 * and validates the copy. Only if validation passes are the same values written into the caller's
 * row and OK returned. Copy Settings, however, writes into the caller's row for other formats at
 * once, whatever button later closes the dialog.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Data;

using TELBEZO.Revit;

using TELBEZO.Util.LoggingTools;
using TELBEZO.RET.PlotterAndExporterData;
using System.Linq;

namespace TELBEZO.RET.PlotterAndExporter {
    partial class frmExportSettingsModelCompare : Form {
        /// <summary>
        /// The caller's configuration row; Save and Copy Settings write into it, while validation
        /// works on a DataSet copy so this row stays unchanged until the settings pass.
        /// </summary>
        private PlotterAndExporterDS.PlotAndExportConfigRow m_PlotAndExportConfigRow;
        /// <summary>
        /// Source of the Revit document, project, family tree items and file-naming value
        /// generators used to fill the naming control and to validate.
        /// </summary>
        private RevitDocumentFunctions m_RevitDocumentFunctions;
        /// <summary>
        /// Never left blank after construction: a null or whitespace argument is replaced by the
        /// default date format.
        /// </summary>
        private string m_DateFormat;
        private string m_MultipleValuesEachClaimNameDelimiter;
        /// <summary>
        /// Key of the model-compare setting row being edited; set once in the constructor and used
        /// to find the same row in both the original and the copied DataSet.
        /// </summary>
        private readonly Guid m_ThisData_ID;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Validates the two required arguments and stores the rest without touching the controls'
        /// values. DialogResult starts as Cancel so that closing the window any way other than a
        /// successful Save reports Cancel to the caller. The filter file dialog is set to single
        /// selection, and it starts in the filter library folder only when that folder exists.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1502:AvoidExcessiveComplexity")]
        public frmExportSettingsModelCompare(PlotterAndExporterDS.PlotAndExportConfigRow plotAndExportConfigRow, RevitDocumentFunctions revitDocumentFunctions, string dateFormat, string multipleValuesEachClaimNameDelimiter, Guid exportModelCompareID) {
            InitializeComponent();

            // Set before the argument checks so that the default result is Cancel from the start.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;

            if (plotAndExportConfigRow == null) {
                throw new ArgumentNullException("plotAndExportConfigRow");
            }
            if (revitDocumentFunctions == null) {
                throw new ArgumentNullException("revitDocumentFunctions");
            }

            m_ThisData_ID = exportModelCompareID;

            m_PlotAndExportConfigRow = plotAndExportConfigRow;
            m_RevitDocumentFunctions = revitDocumentFunctions;
            m_DateFormat = dateFormat;
            m_MultipleValuesEachClaimNameDelimiter = multipleValuesEachClaimNameDelimiter;
            // An empty date format would break the date-based naming parameters built later, so a
            // blank value falls back to the library default.
            if (String.IsNullOrWhiteSpace(dateFormat)) {
                m_DateFormat = DateFormats.GetDefaultDateFormat();
            }

            this.OpenFileDialog.Title = "Choose a filter...";
            this.OpenFileDialog.Multiselect = false;
            this.OpenFileDialog.Filter = Revit.DashboardDAL.GetProjectDataFilters.GetFileDialogFilters(true);
            // If the library folder is missing, InitialDirectory stays empty and is filled again
            // when the filter dialog is opened.
            if (System.IO.Directory.Exists(Common.GetPlotterAndExporterFilterLibraryFolder())) {
                this.OpenFileDialog.InitialDirectory = Common.GetPlotterAndExporterFilterLibraryFolder();
            }
        }

        /// <summary>
        /// Copies the stored setting row into the controls, then builds the file-naming user
        /// control from the stored combined naming parameters and the document's value generators.
        /// It runs from the Shown handler, so it may refill controls that are already on screen.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1502:AvoidExcessiveComplexity")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1506:AvoidExcessiveClassCoupling")]
        private void PopulateControlsFromConfig(PlotterAndExporterDS.PlotAndExportConfigRow plotAndExportConfigRow) {
            if (plotAndExportConfigRow == null) {
                throw new ArgumentNullException("plotAndExportConfigRow");
            }

            // The ID must match a model-compare setting row in this config; every other step in
            // this method reads from that row.
            PlotterAndExporterDS.ExportModelCompareSettingRow modelCompareSettingRow = plotAndExportConfigRow.GetSingleExportModelCompareSettingRowWithID(m_ThisData_ID);

            // Remember, the UI may already be visible.

            // File Name heading (at the top).
            string headingText = ExportFormatUtils.GetDisplayName(ExportFormat.ModelCompareCombinedSnapshotCsv) + " Settings";
            this.TextBox_ExportToFolder.Text = modelCompareSettingRow.ExportToFolder;
            this.CheckBox_CreateDateStampedSubfolder.Checked = modelCompareSettingRow.CreateDateStampedSubfolder;
            this.CheckBox_CreateTimeStampedSubfolder.Checked = modelCompareSettingRow.CreateTimeStampedSubfolder;
            string snapshotFilterSettings = modelCompareSettingRow.SnapshotFilterSettings;
            // A stored value that begins with this table name is not shown as a filter path; the
            // text box is left empty instead, so saving writes back an empty string.
            if (snapshotFilterSettings.TrimStart().StartsWith(PlotterAndExporterData.DataSetTableNames.GetTableNameRequiringChangeMessageForExportFormatFilter())) {
                snapshotFilterSettings = String.Empty;
            }
            this.TextBox_SnapshotFilterSettings.Text = snapshotFilterSettings;

            string combinedFileNameExtensionNoSeparator = ExportFormatUtils.GetFileExtension(ExportFormat.ModelCompareCombinedSnapshotCsv);
            EventLoggingDS eventLogging = null;

            // Got to get the combined parameter lists.
            List<FileNamingParameter> allFileParams = m_RevitDocumentFunctions.GetAllValueGenerators(m_DateFormat);
            List<FileNamingParameter> revitFileNameParamsCombined = new List<FileNamingParameter>();
            List<FileNamingParameter> siteVaultParamsCombined = new List<FileNamingParameter>();
            // The stored combined naming parameters are enriched in place with document
            // information before they are handed to the control, so the control receives them
            // already resolved.
            List<FileNamingParameter> generalParamsCombined = modelCompareSettingRow.GetExportModelCompareCombinedFileNamingParameters(true);
            m_RevitDocumentFunctions.DetermineCombinedParameterInformation(generalParamsCombined, m_DateFormat);

            // Ok, now that we have that, we can initialize the user control.
            _ctlFileNameConfigCombined.Initialize(/*dataSetToValidate:*/          m_RevitDocumentFunctions.DetermineFamilyTreeViewItems(),
                                      /*filterSettings:*/           m_RevitDocumentFunctions.GetProject(),
                                      /*revitFileNameParameters:*/  allFileParams,
                                      /*revitFileNameParamsCombined:*/ revitFileNameParamsCombined,
                                      /*siteVaultParamsComb...*/    siteVaultParamsCombined,
                                      /*generalParamsCombined:*/    generalParamsCombined,
                                      /*allowFileList:*/            true,
                /*groupBoxMainHeading:*/      "File Name",
                                      /*sheetIndividualFileParamsLabel:*/      "",
                                      /*sheetCombinedFileParamsLabel:*/      "",
                false,
                "File Name",
                "",
                "",
                false,
                /*fileSeparator:*/              modelCompareSettingRow.CombinedFileNameSeparator,
                /*customText1:*/                modelCompareSettingRow.CombinedFileNameCustomText1,
                /*customText2:*/                modelCompareSettingRow.CombinedFileNameCustomText2,
                /*appendDateTime:*/              modelCompareSettingRow.CombinedFileNameAppendDateTime,
                combinedFileNameExtensionNoSeparator,
                m_DateFormat,
                m_MultipleValuesEachClaimNameDelimiter,
                headingText + "&mdash;Combined",
                headingText + "&mdash;Combined]-(parameters for the contents of this file)",
                headingText + "The Filename",
                out eventLogging
                                      );
            // Called after Initialize, so the mode applies to the lists the control has just
            // built.
            _ctlFileNameConfigCombined.SetInDutListMode(true);
        }

        /// <summary>
        /// Writes the current control values into the model-compare setting row with the matching
        /// ID in the given config row. It is called with a copied config row to validate or copy,
        /// and with the caller's row only on Save, after validation has passed.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1502:AvoidExcessiveComplexity")]
        private void PopulateConfigFromControls(PlotterAndExporterDS.PlotAndExportConfigRow plotAndExportConfigRow) {
            if (plotAndExportConfigRow == null) {
                throw new ArgumentNullException("plotAndExportConfigRow");
            }

            PlotterAndExporterDS.ExportModelCompareSettingRow modelCompareSettingRow = plotAndExportConfigRow.GetSingleExportModelCompareSettingRowWithID(m_ThisData_ID);

            modelCompareSettingRow.ExportToFolder = this.TextBox_ExportToFolder.Text;
            modelCompareSettingRow.CreateDateStampedSubfolder = this.CheckBox_CreateDateStampedSubfolder.Checked;
            modelCompareSettingRow.CreateTimeStampedSubfolder = this.CheckBox_CreateTimeStampedSubfolder.Checked;

            // The naming separator, custom texts and date flag round-trip through the user
            // control, mirroring the values passed to Initialize in PopulateControlsFromConfig.
            modelCompareSettingRow.CombinedFileNameSeparator = _ctlFileNameConfigCombined.GetCombinedFileConfigSeparator();
            modelCompareSettingRow.CombinedFileNameCustomText1 = _ctlFileNameConfigCombined.GetCombinedFileConfigCustomText1();
            modelCompareSettingRow.CombinedFileNameCustomText2 = _ctlFileNameConfigCombined.GetCombinedFileConfigCustomText2();
            modelCompareSettingRow.CombinedFileNameAppendDateTime = _ctlFileNameConfigCombined.GetCombinedFileConfigAppendDateTime();

            // The filter path is stored exactly as typed, with no check that the file exists.
            modelCompareSettingRow.SnapshotFilterSettings = TextBox_SnapshotFilterSettings.Text;

            // Replaces the stored combined naming parameters with the control's current list, the
            // inverse of GetExportModelCompareCombinedFileNamingParameters used when loading.
            modelCompareSettingRow.RebuildExportModelCompareCombinedFileNameParameters(_ctlFileNameConfigCombined.GetCombinedFileConfigFileParameters(), true);
        }

        /// <summary>
        /// Validates the edited values without touching the caller's data. It copies the whole
        /// DataSet, writes the controls into the copy and validates the copied setting row.
        /// settingsOK ends true only when there are no errors and either there are no warnings or
        /// the user accepts the warnings dialog.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1502:AvoidExcessiveComplexity")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1506:AvoidExcessiveClassCoupling")]
        private void TestSettings(out bool settingsOK) {
            // Every early return below leaves this false, which makes Save stop.
            settingsOK = false;

            PlotterAndExporterDS.PlotAndExportConfigRow workingplotAndExportConfigRow;
            // DataSet.Copy duplicates both structure and data, so the controls can be written into
            // this copy and validated while the original stays unchanged. FindByID finds the same
            // config row in the copy.
            PlotterAndExporterDS dsPlotAndExportConfig = ((PlotterAndExporterDS)m_PlotAndExportConfigRow.Table.DataSet.Copy());
            workingplotAndExportConfigRow = dsPlotAndExportConfig.PlotAndExportConfig.FindByID(m_PlotAndExportConfigRow.ID);
            PopulateConfigFromControls(workingplotAndExportConfigRow);

            string documentNameWithOutXpath; // Not used.
            // Validates in the mode used for saving from the editor, using the current time and
            // the open document's path.
            EventLoggingDS eventLogging = ExportModelCompare.ValidateSettings(                                         workingplotAndExportConfigRow.GetSingleExportModelCompareSettingRowWithID(m_ThisData_ID),
                                                                                                                                          SettingsValidationMode.SavingExportFormatSettingsFromEditor,
                                                                                                                                          m_RevitDocumentFunctions,
                                                                                                                                         DateTime.Now,
                                                                                                                                         m_RevitDocumentFunctions.AccessDocument().PathName,
                                                                                                                                         false,
                                                                                                                                         out documentNameWithOutXpath);
            // Errors block saving outright. The viewer is shown for information only, and its
            // result is ignored.
            if (eventLogging.GetEventCount(SeverityLevel.Error) > 0) {
                frmErrorsOrWarnings frmErrorsOrWarnings = new frmErrorsOrWarnings(new ErrorsOrWarningsViewerSettings(myEventLoggingDS: eventLogging,
                                                                                                     heading: "Errors were found...",
                                                                                                     subHeading: "The following errors were found.  Please correct to proceed.",
                                                                                                     showListViewErrors: false,
                                                                                                     showListViewWarnings: true,
                                                                                                     showWarningsIfErrors: false,
                                                                                                     showTreeViewErrors: true,
                                                                                                     saveToFile: false,
                                                                                                     mySaveDialogFilter: null));
                frmErrorsOrWarnings.ShowDialog(this);
                return;
            }

            // This is reached only when there are no errors. Warnings let the user choose: Cancel
            // aborts the save, and any other result continues.
            if (eventLogging.GetEventCount(SeverityLevel.Warning) > 0) {
                frmErrorsOrWarnings frmErrorsOrWarnings = new frmErrorsOrWarnings(new ErrorsOrWarningsViewerSettings(myEventLoggingDS: eventLogging,
                                                                                                     heading: "Warnings were found...",
                                                                                                     subHeading: "The following warnings were found.  Please correct to proceed or ignore at your peril.",
                                                                                                     showListViewErrors: false,
                                                                                                     showListViewWarnings: true,
                                                                                                     showWarningsIfErrors: false,
                                                                                                     showTreeViewErrors: true,
                                                                                                     saveToFile: false,
                                                                                                     mySaveDialogFilter: null));

                if (frmErrorsOrWarnings.ShowDialog(this) == DialogResult.Cancel) {
                    return;
                }

            }

            settingsOK = true;
        }

        /// <summary>
        /// The controls are filled here rather than in the constructor. Any failure is reported
        /// through the shared handler instead of closing the form.
        /// </summary>
        private void frmExportSettingsModelCompare_Shown(object sender, EventArgs e) {
            try {
                PopulateControlsFromConfig(m_PlotAndExportConfigRow);
            } catch (Exception ex) {
                Common.HandleUnanticipatedException(ex, "Failed to reset configuration.", this);
            }
        }

        /// <summary>
        /// Copies this format's current, possibly unsaved, settings to formats the user picks. The
        /// edits go into a DataSet copy that acts as the source, and the caller's config row is the
        /// target, so the targets change even if the dialog is later cancelled.
        /// </summary>
        private void Button_CopyToFormat_Click(object sender, EventArgs e) {
            try {
                // The current format is excluded, so it can never be picked as its own target.
                List<ExportFormat> additionalExportFormatsList = ExportFormatUtils.GetAllExcept(ExportFormat.ModelCompareCombinedSnapshotCsv);
                string description = "Copy this export format's settings to additional export format(s).";

                frmSelectExportFormats frmSelectExportFormats = new frmSelectExportFormats(additionalExportFormatsList, description);

                if (frmSelectExportFormats.ShowDialog(this) == DialogResult.Cancel) {
                    return;
                }

                PlotterAndExporterDS.PlotAndExportConfigRow workingplotAndExportConfigRow;
                // The source is built from the controls in a copy, so this handler does not itself
                // write the model-compare row in the caller's config.
                PlotterAndExporterDS dsPlotAndExportConfig = ((PlotterAndExporterDS)m_PlotAndExportConfigRow.Table.DataSet.Copy());
                workingplotAndExportConfigRow = dsPlotAndExportConfig.PlotAndExportConfig.FindByID(m_PlotAndExportConfigRow.ID);
                PopulateConfigFromControls(workingplotAndExportConfigRow);
                // Each selected format is copied in turn; if the user selects nothing, nothing is
                // copied, but the confirmation message still appears.
                foreach (ExportFormat exportFormat in frmSelectExportFormats.GetSelectedFormats()) {
                    ExportSettingsUtils.CopyCurrentFormatExportSettingsFromSourceToTarget(sourcePlotAndExportConfigRow: workingplotAndExportConfigRow,
                                                                                 targetPlotAndExportConfigRow: m_PlotAndExportConfigRow,
                                                                                 currentExportFormat: ExportFormat.ModelCompareCombinedSnapshotCsv,
                                                                                 targetExportFormat: exportFormat);
                }
                MessageBox.Show(this, "Settings Copied.", "Copy Complete.", MessageBoxButtons.OK);
            } catch (Exception ex) {
                Common.HandleUnanticipatedException(ex, "Failed to copy settings.", this);
            }
        }

        /// <summary>
        /// This button is labelled Cancel; it closes with a Cancel result and saves nothing.
        /// </summary>
        private void Button_Help_Click(object sender, EventArgs e) {
            try {
                DialogResult = DialogResult.Cancel;
                Close();
            } catch (Exception ex) {
                Common.HandleUnanticipatedException(ex, "Failed to close dialog.", this);
            }
        }

        /// <summary>
        /// The order matters here: validation on a copy first, then writing into the caller's row,
        /// then setting OK. A failed or declined validation returns early, so the row is unchanged
        /// and the dialog stays open.
        /// </summary>
        private void Button_Save_Click(object sender, EventArgs e) {
            try {
                bool settingsOK;
                this.TestSettings(out settingsOK);
                if (!settingsOK) {
                    return;
                }
                PopulateConfigFromControls(m_PlotAndExportConfigRow);

                DialogResult = DialogResult.OK;
                Close();
            } catch (Exception ex) {
                Common.HandleUnanticipatedException(ex, "Failed to save settings.", this);
            }
        }

        /// <summary>
        /// The Browse button next to the export folder is wired to this handler.
        /// </summary>
        private void Button_Browse_Click(object sender, EventArgs e) {
            try {
                // The folder dialog is shared through Common, so its description is set again on
                // each use. The current path is preselected only when it names an existing folder.
                Common.SelectFolderDialog.Description = "Please select the folder you would like all exported information stored in.";
                if (!String.IsNullOrWhiteSpace(TextBox_ExportToFolder.Text) && System.IO.Directory.Exists(TextBox_ExportToFolder.Text)) {
                    Common.SelectFolderDialog.SelectedPath = TextBox_ExportToFolder.Text;
                }
                if (Common.SelectFolderDialog.ShowDialog(this) == DialogResult.OK) {
                    TextBox_ExportToFolder.Text = Common.SelectFolderDialog.SelectedPath;
                }
            } catch (Exception ex) {
                Common.HandleUnanticipatedException(ex, "Failed to show folder selection dialog.", this);
            }
        }

        /// <summary>
        /// Opens the filter library editor as a modal dialog. Its result is not read, and the
        /// filter path text box is left unchanged.
        /// </summary>
        private void Button_CreateFilter_Click(object sender, EventArgs e) {
            try {
                TELBEZO.Revit.DashboardDAL.frmEditFilterLibrary form = new TELBEZO.Revit.DashboardDAL.frmEditFilterLibrary(Common.GetEulaValue(), 
                                                                                                                   Common.GetPlotterAndExporterFilterLibraryFolder(), 
                    
                                                                                                                   Common.GetFilterLibraryInformation(showAllFiltersRegardlessOfForShortsBeingEnabled: true));

                form.ShowDialog(this);
            } catch (Exception ex) {
                Common.HandleUnanticipatedException(ex, "Failed to edit filter library.", this);
            }
        }

        /// <summary>
        /// Chooses a snapshot filter file. If the typed path is an existing file, it is
        /// preselected. Otherwise, when the path's directory exists, the dialog starts in that
        /// directory. If none of these apply, the dialog starts in the library folder or the last
        /// directory set.
        /// </summary>
        private void Button_EditSnapshotFilterSettings_Click(object sender, EventArgs e) {
            try {
                if (string.IsNullOrWhiteSpace(OpenFileDialog.InitialDirectory)) {
                    OpenFileDialog.InitialDirectory = Common.GetPlotterAndExporterFilterLibraryFolder();
                }

                if (!String.IsNullOrWhiteSpace(TextBox_SnapshotFilterSettings.Text)) {
                    if (System.IO.File.Exists(TextBox_SnapshotFilterSettings.Text)) {
                        OpenFileDialog.FileName = TextBox_SnapshotFilterSettings.Text;
                    } else if (System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(TextBox_SnapshotFilterSettings.Text))) {
                        OpenFileDialog.InitialDirectory = System.IO.Path.GetDirectoryName(TextBox_SnapshotFilterSettings.Text);
                    }
                }

                // A cancelled dialog leaves the text box as it was.
                if (OpenFileDialog.ShowDialog(this) == DialogResult.Cancel) {
                    return;
                }
                TextBox_SnapshotFilterSettings.Text = OpenFileDialog.FileName;
            } catch (Exception ex) {
                Common.HandleUnanticipatedException(ex, "Failed to show filter selection dialog.", this);
            }
        }

        /// <summary>
        /// Disposes the designer container, which owns the tooltip, before the base form disposal.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout. In it, Button_ResetToDefaults is labelled Browse and handled by
        /// Button_Browse_Click, and Button_Help is labelled Cancel. The file dialog's preset file
        /// name stays in place until the filter box holds a path to an existing file.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1502:AvoidExcessiveComplexity")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmExportSettingsModelCompare));
            this.Label_ExportToFolder = new System.Windows.Forms.Label();
            this.TextBox_ExportToFolder = new System.Windows.Forms.TextBox();
            this.Button_Save = new System.Windows.Forms.Button();
            this.Button_Help = new System.Windows.Forms.Button();
            this.Button_ResetToDefaults = new System.Windows.Forms.Button();
            this.GroupBox_FileName = new System.Windows.Forms.GroupBox();
            this.Button_CopyToFormat = new System.Windows.Forms.Button();
            this._ctlFileNameConfigCombined = new TELBEZO.RET.PlotterAndExporter.UserControls.ctlFileNameConfig();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.Label_ColumnNameSuffix = new System.Windows.Forms.Label();
            this.Label_ColumnNameColon = new System.Windows.Forms.Label();
            this.CheckBox_CreateTimeStampedSubfolder = new System.Windows.Forms.CheckBox();
            this.CheckBox_CreateDateStampedSubfolder = new System.Windows.Forms.CheckBox();
            this.Button_EditSnapshotFilterSettings = new System.Windows.Forms.Button();
            this.TextBox_SnapshotFilterSettings = new System.Windows.Forms.TextBox();
            this.Label_SnapshotFilterSettings = new System.Windows.Forms.Label();
            this.Button_CreateFilter = new System.Windows.Forms.Button();
            this.OpenFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.GroupBox_FileName.SuspendLayout();
            this.SuspendLayout();
            // 
            // Label_ExportToFolder
            // 
            this.Label_ExportToFolder.Location = new System.Drawing.Point(8, 8);
            this.Label_ExportToFolder.Name = "Label_ExportToFolder";
            this.Label_ExportToFolder.Size = new System.Drawing.Size(92, 18);
            this.Label_ExportToFolder.TabIndex = 0;
            this.Label_ExportToFolder.Text = "Export to folder:";
            // 
            // TextBox_ExportToFolder
            // 
            this.TextBox_ExportToFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TextBox_ExportToFolder.Location = new System.Drawing.Point(107, 5);
            this.TextBox_ExportToFolder.Name = "TextBox_ExportToFolder";
            this.TextBox_ExportToFolder.Size = new System.Drawing.Size(501, 20);
            this.TextBox_ExportToFolder.TabIndex = 1;
            // 
            // Button_Save
            // 
            this.Button_Save.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Button_Save.Location = new System.Drawing.Point(533, 589);
            this.Button_Save.Name = "Button_Save";
            this.Button_Save.Size = new System.Drawing.Size(75, 23);
            this.Button_Save.TabIndex = 12;
            this.Button_Save.Text = "&Save";
            this.Button_Save.UseVisualStyleBackColor = true;
            this.Button_Save.Click += new System.EventHandler(this.Button_Save_Click);
            // 
            // Button_Help
            // 
            this.Button_Help.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Button_Help.Location = new System.Drawing.Point(614, 589);
            this.Button_Help.Name = "Button_Help";
            this.Button_Help.Size = new System.Drawing.Size(75, 23);
            this.Button_Help.TabIndex = 13;
            this.Button_Help.Text = "&Cancel";
            this.Button_Help.UseVisualStyleBackColor = true;
            this.Button_Help.Click += new System.EventHandler(this.Button_Help_Click);
            // 
            // Button_ResetToDefaults
            // 
            this.Button_ResetToDefaults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Button_ResetToDefaults.Location = new System.Drawing.Point(614, 3);
            this.Button_ResetToDefaults.Name = "Button_ResetToDefaults";
            this.Button_ResetToDefaults.Size = new System.Drawing.Size(75, 23);
            this.Button_ResetToDefaults.TabIndex = 2;
            this.Button_ResetToDefaults.Text = "Browse...";
            this.toolTip.SetToolTip(this.Button_ResetToDefaults, "Reset controls on this page to default values.");
            this.Button_ResetToDefaults.UseVisualStyleBackColor = true;
            this.Button_ResetToDefaults.Click += new System.EventHandler(this.Button_Browse_Click);
            // 
            // GroupBox_FileName
            // 
            this.GroupBox_FileName.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.GroupBox_FileName.Controls.Add(this.Button_CopyToFormat);
            this.GroupBox_FileName.Controls.Add(this._ctlFileNameConfigCombined);
            this.GroupBox_FileName.Location = new System.Drawing.Point(10, 127);
            this.GroupBox_FileName.Name = "GroupBox_FileName";
            this.GroupBox_FileName.Size = new System.Drawing.Size(679, 456);
            this.GroupBox_FileName.TabIndex = 11;
            this.GroupBox_FileName.TabStop = false;
            this.GroupBox_FileName.Text = "Combined File Names";
            // 
            // Button_CopyToFormat
            // 
            this.Button_CopyToFormat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Button_CopyToFormat.Location = new System.Drawing.Point(4, 427);
            this.Button_CopyToFormat.Name = "Button_CopyToFormat";
            this.Button_CopyToFormat.Size = new System.Drawing.Size(285, 23);
            this.Button_CopyToFormat.TabIndex = 3;
            this.Button_CopyToFormat.Text = "Copy Settings to Another Export Format...";
            this.toolTip.SetToolTip(this.Button_CopyToFormat, "Copy settings from this format to other formats.");
            this.Button_CopyToFormat.UseVisualStyleBackColor = true;
            this.Button_CopyToFormat.Click += new System.EventHandler(this.Button_CopyToFormat_Click);
            // 
            // _ctlFileNameConfigCombined
            // 
            this._ctlFileNameConfigCombined.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._ctlFileNameConfigCombined.Location = new System.Drawing.Point(4, 18);
            this._ctlFileNameConfigCombined.MinimumSize = new System.Drawing.Size(620, 396);
            this._ctlFileNameConfigCombined.Name = "_ctlFileNameConfigCombined";
            this._ctlFileNameConfigCombined.Size = new System.Drawing.Size(671, 406);
            this._ctlFileNameConfigCombined.TabIndex = 2;
            // 
            // Label_ColumnNameSuffix
            // 
            this.Label_ColumnNameSuffix.AutoSize = true;
            this.Label_ColumnNameSuffix.Location = new System.Drawing.Point(108, 28);
            this.Label_ColumnNameSuffix.Name = "Label_ColumnNameSuffix";
            this.Label_ColumnNameSuffix.Size = new System.Drawing.Size(520, 13);
            this.Label_ColumnNameSuffix.TabIndex = 3;
            this.Label_ColumnNameSuffix.Text = "(Sub-folders will be also created automatically based on the configuration here.)";
            // 
            // Label_ColumnNameColon
            // 
            this.Label_ColumnNameColon.Location = new System.Drawing.Point(108, 51);
            this.Label_ColumnNameColon.Name = "Label_ColumnNameColon";
            this.Label_ColumnNameColon.Size = new System.Drawing.Size(146, 17);
            this.Label_ColumnNameColon.TabIndex = 4;
            this.Label_ColumnNameColon.Text = "File names include:";
            // 
            // CheckBox_CreateTimeStampedSubfolder
            // 
            this.CheckBox_CreateTimeStampedSubfolder.AutoSize = true;
            this.CheckBox_CreateTimeStampedSubfolder.Location = new System.Drawing.Point(327, 50);
            this.CheckBox_CreateTimeStampedSubfolder.Name = "CheckBox_CreateTimeStampedSubfolder";
            this.CheckBox_CreateTimeStampedSubfolder.Size = new System.Drawing.Size(49, 17);
            this.CheckBox_CreateTimeStampedSubfolder.TabIndex = 6;
            this.CheckBox_CreateTimeStampedSubfolder.Text = "Time";
            this.CheckBox_CreateTimeStampedSubfolder.UseVisualStyleBackColor = true;
            // 
            // CheckBox_CreateDateStampedSubfolder
            // 
            this.CheckBox_CreateDateStampedSubfolder.AutoSize = true;
            this.CheckBox_CreateDateStampedSubfolder.Location = new System.Drawing.Point(263, 50);
            this.CheckBox_CreateDateStampedSubfolder.Name = "CheckBox_CreateDateStampedSubfolder";
            this.CheckBox_CreateDateStampedSubfolder.Size = new System.Drawing.Size(49, 17);
            this.CheckBox_CreateDateStampedSubfolder.TabIndex = 5;
            this.CheckBox_CreateDateStampedSubfolder.Text = "Date";
            this.CheckBox_CreateDateStampedSubfolder.UseVisualStyleBackColor = true;
            // 
            // Button_EditSnapshotFilterSettings
            // 
            this.Button_EditSnapshotFilterSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Button_EditSnapshotFilterSettings.Location = new System.Drawing.Point(614, 71);
            this.Button_EditSnapshotFilterSettings.Name = "Button_EditSnapshotFilterSettings";
            this.Button_EditSnapshotFilterSettings.Size = new System.Drawing.Size(75, 23);
            this.Button_EditSnapshotFilterSettings.TabIndex = 9;
            this.Button_EditSnapshotFilterSettings.Text = "Browse...";
            this.Button_EditSnapshotFilterSettings.UseVisualStyleBackColor = true;
            this.Button_EditSnapshotFilterSettings.Click += new System.EventHandler(this.Button_EditSnapshotFilterSettings_Click);
            // 
            // TextBox_SnapshotFilterSettings
            // 
            this.TextBox_SnapshotFilterSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TextBox_SnapshotFilterSettings.Location = new System.Drawing.Point(107, 73);
            this.TextBox_SnapshotFilterSettings.Name = "TextBox_SnapshotFilterSettings";
            this.TextBox_SnapshotFilterSettings.Size = new System.Drawing.Size(501, 20);
            this.TextBox_SnapshotFilterSettings.TabIndex = 8;
            // 
            // Label_SnapshotFilterSettings
            // 
            this.Label_SnapshotFilterSettings.Location = new System.Drawing.Point(8, 76);
            this.Label_SnapshotFilterSettings.Name = "Label_SnapshotFilterSettings";
            this.Label_SnapshotFilterSettings.Size = new System.Drawing.Size(92, 18);
            this.Label_SnapshotFilterSettings.TabIndex = 7;
            this.Label_SnapshotFilterSettings.Text = "Filter Settings:";
            // 
            // Button_CreateFilter
            // 
            this.Button_CreateFilter.Location = new System.Drawing.Point(106, 98);
            this.Button_CreateFilter.Name = "Button_CreateFilter";
            this.Button_CreateFilter.Size = new System.Drawing.Size(123, 23);
            this.Button_CreateFilter.TabIndex = 10;
            this.Button_CreateFilter.Text = "Create a Filter...";
            this.Button_CreateFilter.UseVisualStyleBackColor = true;
            this.Button_CreateFilter.Click += new System.EventHandler(this.Button_CreateFilter_Click);
            // 
            // OpenFileDialog
            // 
            this.OpenFileDialog.FileName = "ProjectData.xml";
            // 
            // frmExportSettingsModelCompare
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(694, 620);
            this.Controls.Add(this.Button_CreateFilter);
            this.Controls.Add(this.Button_EditSnapshotFilterSettings);
            this.Controls.Add(this.TextBox_SnapshotFilterSettings);
            this.Controls.Add(this.Label_SnapshotFilterSettings);
            this.Controls.Add(this.Label_ColumnNameColon);
            this.Controls.Add(this.CheckBox_CreateTimeStampedSubfolder);
            this.Controls.Add(this.CheckBox_CreateDateStampedSubfolder);
            this.Controls.Add(this.Label_ColumnNameSuffix);
            this.Controls.Add(this.Button_Help);
            this.Controls.Add(this.Button_Save);
            this.Controls.Add(this.Button_ResetToDefaults);
            this.Controls.Add(this.TextBox_ExportToFolder);
            this.Controls.Add(this.Label_ExportToFolder);
            this.Controls.Add(this.GroupBox_FileName);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(710, 659);
            this.Name = "frmExportSettingsModelCompare";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Export Settings";
            this.Shown += new System.EventHandler(this.frmExportSettingsModelCompare_Shown);
            this.GroupBox_FileName.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label Label_ExportToFolder;
        private System.Windows.Forms.TextBox TextBox_ExportToFolder;
        private System.Windows.Forms.Button Button_Save;
        private System.Windows.Forms.Button Button_Help;
        private System.Windows.Forms.Button Button_ResetToDefaults;
        private System.Windows.Forms.GroupBox GroupBox_FileName;
        /// <summary>
        /// The file-naming user control; it is filled by Initialize in PopulateControlsFromConfig
        /// and read through its getters in PopulateConfigFromControls.
        /// </summary>
        private UserControls.ctlFileNameConfig _ctlFileNameConfigCombined;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Label Label_ColumnNameSuffix;
        private System.Windows.Forms.Label Label_ColumnNameColon;
        private System.Windows.Forms.CheckBox CheckBox_CreateTimeStampedSubfolder;
        private System.Windows.Forms.CheckBox CheckBox_CreateDateStampedSubfolder;
        private System.Windows.Forms.Button Button_CopyToFormat;
        private System.Windows.Forms.Button Button_EditSnapshotFilterSettings;
        private System.Windows.Forms.TextBox TextBox_SnapshotFilterSettings;
        private System.Windows.Forms.Label Label_SnapshotFilterSettings;
        private System.Windows.Forms.Button Button_CreateFilter;
        /// <summary>
        /// Kept for the life of the form, so its InitialDirectory and FileName carry over between
        /// uses of the filter Browse button.
        /// </summary>
        private System.Windows.Forms.OpenFileDialog OpenFileDialog;

        #endregion
    }
}
