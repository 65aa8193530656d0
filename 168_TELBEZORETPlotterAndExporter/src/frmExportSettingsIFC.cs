/*
 * A modal dialog that edits one IFC export setting row, picked by a Guid, inside a plot-and-export
 * configuration row. The constructor checks its arguments and fills the two drop-downs. The Shown
 * event copies the row's values into the controls. OK first saves the controls into a copy of the
 * whole DataSet and validates that copy, and only then writes the controls into the original row.
 * Copy-to-other-formats also saves into a copy, then pushes the IFC settings into the original row
 * once for each format the user picks.
 */
using System;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using System.Diagnostics.CodeAnalysis;
using TELBEZO.Util.LoggingTools;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.RET.PlotterAndExporterData;
using System.Collections.Generic;
using System.IO;
using System.Data;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using TELBEZO.RET.PlotterAndExporter.UserControls;

namespace TELBEZO.RET.PlotterAndExporter
{
	internal partial class frmExportSettingsIFC : System.Windows.Forms.Form
	{
		/// <summary>
		/// The configuration row the caller passed in. Only the OK button and copy-to-other-formats
		/// write to it; validation works on a DataSet copy of it.
		/// </summary>
		private PlotterAndExporterDS.PlotAndExportConfigRow OriginalPlotAndExportConfigRow;
		private RevitDocumentFunctions RevitDocumentFunctions;
		/// <summary>
		/// Date format used for file-name previews and date-stamped parameters; the constructor
		/// swaps a blank value for the default format.
		/// </summary>
		private string DateFormatString;
		private string RevitFilePath;
		/// <summary>
		/// Selects which IFC setting row under the configuration row is edited; every load, save
		/// and validation call looks the row up again by this Guid.
		/// </summary>
		private Guid ExportIFCSettingRowGuid;

		/// <summary>
		/// Container that owns toolTip1, so Dispose releases it with the form.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblExportToFolder;
		private System.Windows.Forms.TextBox txtExportToFolder;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnSelectFolder;
		private System.Windows.Forms.GroupBox grpFileNaming;
		private System.Windows.Forms.Button btnCopyToOtherFormats;
		private TELBEZO.RET.PlotterAndExporter.UserControls.ctlFileNameConfig ctlFileNameConfig1;
		private System.Windows.Forms.RadioButton rdoIFCViews;
		private System.Windows.Forms.RadioButton rdoDefaultDocument3DView;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Label lblExportToFolderNote;
		private System.Windows.Forms.Label lblFileVersion;
		private System.Windows.Forms.ComboBox cmbFileVersion;
		private System.Windows.Forms.CheckBox chkSplitWallsAndColumnsByStory;
		private System.Windows.Forms.CheckBox chkExportBaseQuantities;
		private System.Windows.Forms.Label lblIncludeSpaceBoundaries;
		private System.Windows.Forms.ComboBox cmbIncludeSpaceBoundaries;
		private System.Windows.Forms.Label lblRevitToIFCElementMappingFile;
		private System.Windows.Forms.TextBox txtRevitToIFCElementMappingFile;
		private System.Windows.Forms.Button btnSelectMappingFile;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.CheckBox chkDeleteIFCLogFiles;
		private System.Windows.Forms.Label lblCreateSubfolder;
		private System.Windows.Forms.CheckBox chkCreateTimeStampedSubfolder;
		private System.Windows.Forms.CheckBox chkCreateDateStampedSubfolder;

		/// <summary>
		/// Throws ArgumentNullException for a null configuration row or document helper; a null or
		/// blank date format falls back to the default. The other values are stored without checks.
		/// Loading the row's values waits for the Shown event.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public frmExportSettingsIFC
			(PlotterAndExporterDS.PlotAndExportConfigRow thePlotAndExportConfigRow,
			RevitDocumentFunctions theRevitDocumentFunctions,
			string dateFormatString,
			string revitFilePath,
			Guid exportIFCSettingRowGuid)
		{
			// Must run first, because every control used below is created there.
			InitializeComponent();

			// Any close that does not go through a successful OK reports Cancel to the caller.
			this.DialogResult = DialogResult.Cancel;

			if (thePlotAndExportConfigRow == null)
			{
				throw new ArgumentNullException("thePlotAndExportConfigRow");
			}
			if (theRevitDocumentFunctions == null)
			{
				throw new ArgumentNullException("theRevitDocumentFunctions");
			}

			this.ExportIFCSettingRowGuid = exportIFCSettingRowGuid;

			this.OriginalPlotAndExportConfigRow = thePlotAndExportConfigRow;
			this.RevitDocumentFunctions = theRevitDocumentFunctions;
			this.DateFormatString = dateFormatString;
			this.RevitFilePath = revitFilePath;

			if (string.IsNullOrWhiteSpace(dateFormatString))
			{
				this.DateFormatString = DateFormats.GetDefaultDateFormat();
			}

			// Removes the tab page at index 1 of the file-name control, so that control must have
			// at least two pages at this point.
			this.ctlFileNameConfig1.tabControlMain.TabPages.RemoveAt(1);

			// The drop-downs hold display strings. LoadIFCSettingsIntoCtrls picks an entry by
			// matching these exact strings, and SaveIFCSettingsFromCtrls maps the selected text
			// back to an enum.
			this.cmbFileVersion.Items.Clear();
			foreach (string item in ExportIFC.GetIFCVersions())
			{
				this.cmbFileVersion.Items.Add(item);
			}

			this.cmbIncludeSpaceBoundaries.Items.Clear();
			foreach (string item in ExportIFC.GetExportSpaceBoundaryLevels())
			{
				this.cmbIncludeSpaceBoundaries.Items.Add(item);
			}
		}

		/// <summary>
		/// Copies the IFC setting row's values into the controls and sets up the file-name control.
		/// It is called only from the Shown handler, after the constructor has filled the
		/// drop-downs.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void LoadIFCSettingsIntoCtrls
			(PlotterAndExporterDS.PlotAndExportConfigRow thePlotAndExportConfigRow)
		{
			if (thePlotAndExportConfigRow == null)
			{
				throw new ArgumentNullException("thePlotAndExportConfigRow");
			}

			PlotterAndExporterDS.ExportIFCSettingRow theExportIFCSettingRow =
				thePlotAndExportConfigRow.GetSingleExportIFCSettingRowWithID
				(this.ExportIFCSettingRowGuid);

			// Plural display name, such as the IFC display name plus "s", used in the help texts
			// passed to LoadConfig.
			string displayFormatName = ExportFormatUtils.GetDisplayName(ExportFormat.IFC) + "s";
			int i = -1;
			int idx = -1;

			// Set up File Version
			i = -1;
			idx = -1;
			// The stored integer becomes a nullable version. If it doesn't map, or its string
			// isn't in the list, the first entry is chosen. For example, a version whose string is
			// the third item gives idx 2.
			IFCVersion? version = ExportIFC.
				MapIntToFileVersion(theExportIFCSettingRow.FileVersionEnumValue);
			if (version != null)
			{
				string versionStr = ExportIFC.
					GetIFCVersionAsString(version.Value);
				foreach (string versionStrInDropDown in this.cmbFileVersion.Items)
				{
					i++;

					if (versionStrInDropDown == versionStr)
					{
						idx = i;
						break;
					}
				}
			}
			if (idx != -1)
			{
				this.cmbFileVersion.SelectedIndex = idx;
			}
			else
			{
				this.cmbFileVersion.SelectedIndex = 0;
			}

			// Set up Include Space Boundaries
			i = -1;
			// Unlike the file version, there is no fallback here: if the stored level's string is
			// not found, the combo keeps no selection after the Clear in the constructor.
			idx = -1;
			string includeSpaceBoundariesStr = ExportIFC
				.GetExportSpaceBoundaryLevelAsString
				(theExportIFCSettingRow.IncludeSpaceBoundaries);
			foreach (string configStr in this.cmbIncludeSpaceBoundaries.Items)
			{
				i++;

				if (configStr == includeSpaceBoundariesStr)
				{
					idx = i;
					break;
				}
			}
			if (idx != -1)
			{
				this.cmbIncludeSpaceBoundaries.SelectedIndex = idx;
			}

			// A row with no IFC view rows means the default 3D view; that case is also passed to
			// LoadConfig as the at-least-one-checked flag. The radio buttons' CheckedChanged
			// events run the select-all and select-none handlers before LoadConfig has filled the
			// control.
			bool makeSureAtLeastOneVisibleViewsOrSheetsIsChecked = false;
			if (theExportIFCSettingRow.GetExportIFCViewRows().Length == 0)
			{
				makeSureAtLeastOneVisibleViewsOrSheetsIsChecked = true;
				this.rdoDefaultDocument3DView.Checked = true;
			}
			else
			{
				// rdoIFCViews starts out checked in the designer, so this assignment changes
				// nothing and raises no CheckedChanged event.
				this.rdoIFCViews.Checked = true;
			}

			this.txtExportToFolder.Text =
				theExportIFCSettingRow.ExportToFolder;
			this.chkCreateDateStampedSubfolder.Checked =
				theExportIFCSettingRow.CreateDateStampedSubfolder;
			this.chkCreateTimeStampedSubfolder.Checked =
				theExportIFCSettingRow.CreateTimeStampedSubfolder;
			this.chkDeleteIFCLogFiles.Checked =
				theExportIFCSettingRow.DeleteIFCLogFiles;
			this.chkSplitWallsAndColumnsByStory.Checked =
				theExportIFCSettingRow.SplitWallsAndColumnsByStory;
			this.chkExportBaseQuantities.Checked =
				theExportIFCSettingRow.ExportBaseQuantities;
			this.txtRevitToIFCElementMappingFile.Text =
				theExportIFCSettingRow.RevitToIFCElementMappingFile;

			string ifcExtensionWithDot = ExportFormatUtils.GetFileExtension(ExportFormat.IFC);

			// setting up file config
			EventLoggingDS theEventLogging = null;
			// View defaults come from the open document, and the saved view choices come from the
			// row. Both sets of saved parameters are refreshed with the date format before they
			// are shown.
			List<FileNamingParameter> viewFileNamingParameters = RevitDocumentFunctions.GetIFCViewDefaultFileNameParameters(this.DateFormatString);
			List<FileNamingParameter> viewTipFileNamingParameters =
				theExportIFCSettingRow.GetExportIFCViewFileNamingParameters(true);
			RevitDocumentFunctions.TDSUpdateListOfIndividualSourceFileNames
				(viewTipFileNamingParameters,
				this.DateFormatString);
			// The combined defaults are passed as an empty list; only the saved combined
			// parameters come from the row.
			List<FileNamingParameter> combinedFileNamingParameters = new List<FileNamingParameter>();
			List<FileNamingParameter> combinedTipFileNamingParameters =
				theExportIFCSettingRow.GetExportIFCCombinedFileNamingParameters(true);
			RevitDocumentFunctions.TDSUpdateListOfIndividualSourceFileNames
				(combinedTipFileNamingParameters,
				this.DateFormatString);
			// The event log returned by LoadConfig is not read afterwards.
			this.ctlFileNameConfig1.LoadConfig
				(RevitDocumentFunctions.GetDocumentName(),
				RevitDocumentFunctions.GetFilePath(),
				viewFileNamingParameters,
				viewTipFileNamingParameters,
				combinedFileNamingParameters,
				combinedTipFileNamingParameters,
				makeSureAtLeastOneVisibleViewsOrSheetsIsChecked,
				theExportIFCSettingRow.ViewFileNameSeparator,
				theExportIFCSettingRow.ViewFileNameCustomText1,
				theExportIFCSettingRow.ViewFileNameCustomText2,
				theExportIFCSettingRow.ViewFileNameAppendDateTime,
				PlotterAndExporterDS.PlotAndExportConfigDataTable.NAMING_CONVENTION_EXAMPLE_TEXT_STR_CUSTOM_TEXT1,
				string.Empty,
				string.Empty,
				false,
				theExportIFCSettingRow.CombinedFileNameSeparator,
				theExportIFCSettingRow.CombinedFileNameCustomText1,
				theExportIFCSettingRow.CombinedFileNameCustomText2,
				theExportIFCSettingRow.CombinedFileNameAppendDateTime,
				ifcExtensionWithDot,
				this.DateFormatString,
				this.RevitFilePath,
				displayFormatName + " to include on " + displayFormatName.ToLower() + " sheet list, " + displayFormatName.ToLower() + " plot list, and combined file name.",
				"Only Sheets that are checked above, below, or both will be included on the " + displayFormatName.ToLower() + " sheet list, " + displayFormatName.ToLower() + " plot list, and combined file name." + Environment.NewLine + Environment.NewLine + "Use the '" + ExportFormatUtils.GetDisplayName(ExportFormat.Sheets) + "' tab to assign " + ExportFormatUtils.GetDisplayName(ExportFormat.Sheets).ToLower() + " filtering and sorting schemes to the plot set.",
				"Only Views that are checked above, below, or both will be included in the " + displayFormatName.ToLower() + " file name.",
				out theEventLogging);
		}

		/// <summary>
		/// Reverse of LoadIFCSettingsIntoCtrls: writes the control values into the IFC setting row
		/// found by Guid under the given configuration row. That row may be a DataSet copy
		/// (validation, copy-to-formats) or the original (OK).
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SaveIFCSettingsFromCtrls
			(PlotterAndExporterDS.PlotAndExportConfigRow thePlotAndExportConfigRow)
		{
			if (thePlotAndExportConfigRow == null)
			{
				throw new ArgumentNullException("thePlotAndExportConfigRow");
			}

			PlotterAndExporterDS.ExportIFCSettingRow theExportIFCSettingRow =
				thePlotAndExportConfigRow.GetSingleExportIFCSettingRowWithID
				(this.ExportIFCSettingRowGuid);

			// If the selected text doesn't map to a version, FileVersionEnumValue keeps its
			// previous value.
			IFCVersion? version = ExportIFC
				.MapIFCVersionStringToIFCVersion
				(this.cmbFileVersion.Text);
			if (version != null)
			{
				theExportIFCSettingRow.FileVersionEnumValue = (int)version.Value;
			}

			theExportIFCSettingRow.IncludeSpaceBoundaries = ExportIFC
				.MapExportSpaceBoundaryLevelStringToExportSpaceBoundaryLevel
				(this.cmbIncludeSpaceBoundaries.Text);

			theExportIFCSettingRow.DeleteIFCLogFiles =
				this.chkDeleteIFCLogFiles.Checked;
			theExportIFCSettingRow.SplitWallsAndColumnsByStory =
				this.chkSplitWallsAndColumnsByStory.Checked;
			theExportIFCSettingRow.ExportBaseQuantities =
				this.chkExportBaseQuantities.Checked;
			theExportIFCSettingRow.RevitToIFCElementMappingFile =
				this.txtRevitToIFCElementMappingFile.Text;
			theExportIFCSettingRow.ExportToFolder =
				this.txtExportToFolder.Text;
			theExportIFCSettingRow.CreateDateStampedSubfolder =
				this.chkCreateDateStampedSubfolder.Checked;
			theExportIFCSettingRow.CreateTimeStampedSubfolder =
				this.chkCreateTimeStampedSubfolder.Checked;
			theExportIFCSettingRow.ViewFileNameSeparator =
				this.ctlFileNameConfig1.GetSelectedSeparator();
			theExportIFCSettingRow.ViewFileNameCustomText1 =
				this.ctlFileNameConfig1.GetEnteredCustomText1();
			theExportIFCSettingRow.ViewFileNameCustomText2 =
				this.ctlFileNameConfig1.GetEnteredCustomText2();
			theExportIFCSettingRow.ViewFileNameAppendDateTime =
				this.ctlFileNameConfig1.GetSelectedSubFolderNameDateTimeAppendPosition();
			theExportIFCSettingRow.CombinedFileNameSeparator =
				this.ctlFileNameConfig1.GetSelectedSeparatorForCombined();
			theExportIFCSettingRow.CombinedFileNameCustomText1 =
				this.ctlFileNameConfig1.GetEnteredCustomText1ForCombined();
			theExportIFCSettingRow.CombinedFileNameCustomText2 =
				this.ctlFileNameConfig1.GetEnteredCustomText2ForCombined();
			theExportIFCSettingRow.CombinedFileNameAppendDateTime =
				this.ctlFileNameConfig1.GetSelectedSubFolderNameDateTimeAppendPositionForCombined();

			// Replaces the row's stored view and combined file-naming parameters with the lists
			// currently entered in the file-name control.
			theExportIFCSettingRow.RebuildExportIFCViewFileNameParameters
				(this.ctlFileNameConfig1.GetEnteredViewsParameters(),
				true);
			theExportIFCSettingRow.RebuildExportIFCCombinedFileNameParameters
				(this.ctlFileNameConfig1.GetEnteredCombinedParameters(),
				true);
		}

		/// <summary>
		/// Loads the settings once the form is on screen. Any exception is reported with this form
		/// as owner, and the dialog stays open.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Try catch used appropriately to handle unknown errors")]
		private void frmExportSettingsIFC_Shown(object sender, EventArgs e)
		{
			try
			{
				LoadIFCSettingsIntoCtrls(this.OriginalPlotAndExportConfigRow);
			}
			catch (Exception err)
			{
				Common.HandleUnanticipatedException(err, "loading the IFC export settings.", this);
			}
		}

		/// <summary>
		/// Asks which other formats should receive these IFC settings. It captures the unsaved
		/// edits in a DataSet copy and copies them into the original row for each chosen format.
		/// The original row is changed even if this dialog is later cancelled.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Try catch used appropriately to handle unknown errors")]
		private void btnCopyToOtherFormats_Click(object sender, EventArgs e)
		{
			try
			{
				List<ExportFormat> allOtherExportFormats = ExportFormatUtils.GetAllExcept(ExportFormat.IFC);
				string subTitleStr = "Would you like this " + ExportFormatUtils.GetDisplayName(ExportFormat.IFC) + " export to print with all of the other export types, with a" + Environment.NewLine + "similar setup, or with no setup?";

				frmSelectExportFormats form = new frmSelectExportFormats(allOtherExportFormats, subTitleStr);
				if (form.ShowDialog(this) == DialogResult.Cancel)
				{
					return;
				}

				// Copy() duplicates the whole DataSet, and FindByID gets the matching
				// configuration row in it. Saving the controls there leaves the original's IFC row
				// untouched.
				PlotterAndExporterDS.PlotAndExportConfigRow aPlotAndExportConfigRow =
					((PlotterAndExporterDS)this.OriginalPlotAndExportConfigRow.Table.DataSet.Copy())
					.PlotAndExportConfig.FindByID(this.OriginalPlotAndExportConfigRow.ID);
				SaveIFCSettingsFromCtrls(aPlotAndExportConfigRow);

				foreach (ExportFormat exportFormat in form.GetSelectedFormats())
				{
					// The source is the copy holding the current edits, and the target is the
					// original row, once per selected format.
					ExportSettingsUtils.PRIVATE_CopyExportFormatSettings
						(aPlotAndExportConfigRow,
						this.OriginalPlotAndExportConfigRow,
						ExportFormat.IFC,
						exportFormat);
				}

				MessageBox.Show(this, "Exporting settings update complete.", "Exporting Settings Copied", MessageBoxButtons.OK);
			}
			catch (Exception err)
			{
				Common.HandleUnanticipatedException(err, "copying the " + ExportFormatUtils.GetDisplayName(ExportFormat.IFC) + " settings to the other formats.", this);
			}
		}

		/// <summary>
		/// Sets Cancel explicitly and closes; the constructor already set the same default.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes",
			Justification = "Try catch used appropriately to handle unknown errors")]
		private void btnCancel_Click(object sender, EventArgs e)
		{
			try
			{
				this.DialogResult = DialogResult.Cancel;
				this.Close();

				return;
			}
			catch (Exception err)
			{
				Common.HandleUnanticipatedException(err, "cancelling exporting settings changes to " + ExportFormatUtils.GetDisplayName(ExportFormat.IFC) + ".", this);
			}
		}

		/// <summary>
		/// Validates the current control values without touching the original row. It returns false
		/// when there are errors, or when there are warnings and the user cancels the warnings
		/// dialog, and true otherwise.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void VerifySettings(out bool settingsAreValid)
		{
			// Starts false so that every early return reports the settings as invalid.
			settingsAreValid = false;

			// Create a copy of the current settings
			PlotterAndExporterDS.PlotAndExportConfigRow aPlotAndExportConfigRow =
				((PlotterAndExporterDS)this.OriginalPlotAndExportConfigRow.Table.DataSet.Copy())
				.PlotAndExportConfig.FindByID(this.OriginalPlotAndExportConfigRow.ID);
			// The copy gets the control values, so validation sees exactly what OK would save.
			SaveIFCSettingsFromCtrls(aPlotAndExportConfigRow);

			// Then call the validation function
			string theOutputFilePath = null;
			// Validates in the mode used when saving from the editor, with the current time and
			// the open document's path. The output path it returns is not used.
			EventLoggingDS theEventLogging = ExportIFC.ValidateSettings
				(aPlotAndExportConfigRow.GetSingleExportIFCSettingRowWithID(
					this.ExportIFCSettingRowGuid),
					SettingsValidationMode.SavingExportFormatSettingsFromEditor,
					this.RevitDocumentFunctions,
					DateTime.Now,
					this.RevitDocumentFunctions.AccessDocument().PathName,
					false,
					out theOutputFilePath);

			// Show messages
			if (theEventLogging.GetEventCount(SeverityLevel.Error) > 0)
			{
				// Errors always block saving. The viewer is shown only for information, and its
				// result is ignored.
				new frmErrorsOrWarnings(
					new ErrorsOrWarningsViewerSettings(
						theEventLogging,
						"\"" + ExportFormatUtils.GetDisplayName(ExportFormat.IFC) + "\" Export Settings Have Problems",
						"The following problems must be corrected before saving the export settings.",
						false,
						true,
						false,
						true,
						false,
						null)).ShowDialog(this);
				return;
			}
			else if ((theEventLogging.GetEventCount(SeverityLevel.Warning) > 0) &&
				(new frmErrorsOrWarnings(
					new ErrorsOrWarningsViewerSettings(
						theEventLogging,
						"Optional: " + ExportFormatUtils.GetDisplayName(ExportFormat.IFC) +
							" Settings Could Be better",
						"The following potential problems can be corrected or ignored before saving the export settings.",
						false,
						true,
						false,
						true,
						false,
						null)).ShowDialog(this) == DialogResult.Cancel))
			{
				// The warnings dialog appears only when there are warnings and no errors;
				// cancelling it blocks the save, and any other result continues.
				return;
			}

			settingsAreValid = true;
		}

		/// <summary>
		/// Validation runs on a copy before anything is written. A failed check leaves the original
		/// row and the dialog unchanged, and the dialog stays open for corrections.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Try catch used appropriately to handle unknown errors")]
		private void btnOK_Click(object sender, EventArgs e)
		{
			try
			{
				bool success;
				VerifySettings(out success);
				if (!success)
				{
					return;
				}

				// Only after validation passes are the control values written into the caller's
				// original row.
				SaveIFCSettingsFromCtrls(this.OriginalPlotAndExportConfigRow);

				this.DialogResult = DialogResult.OK;
				this.Close();

				return;
			}
			catch (Exception err)
			{
				Common.HandleUnanticipatedException(err, "saving " + ExportFormatUtils.GetDisplayName(ExportFormat.IFC) + " export settings changes.", this);
			}
		}

		/// <summary>
		/// Despite its name, this handler is wired in InitializeComponent to
		/// rdoDefaultDocument3DView.CheckedChanged. It runs on every change of that radio button,
		/// both checking and unchecking.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Try catch used appropriately to handle unknown errors")]
		private void btnSelectAll_Click(object sender, EventArgs e)
		{
			try
			{
				this.ctlFileNameConfig1.CheckAllCheckBoxes(true);
			}
			catch (Exception err)
			{
				Common.HandleUnanticipatedException(err, "selecting all checkboxes.", this);
			}
		}
		/// <summary>
		/// Wired to rdoIFCViews.CheckedChanged, so every change of that radio button clears all
		/// checkboxes in the file-name control.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Try catch used appropriately to handle unknown errors")]
		private void btnSelectNone_Click(object sender, EventArgs e)
		{
			try
			{
				this.ctlFileNameConfig1.CheckAllCheckBoxes(false);
			}
			catch (Exception err)
			{
				Common.HandleUnanticipatedException(err, "deselecting all checkboxes.", this);
			}
		}

		/// <summary>
		/// Uses the shared folder browser in Common. It preselects the typed folder only when it
		/// exists; otherwise the browser keeps whatever SelectedPath it already had.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Try catch used appropriately to handle unknown errors")]
		private void btnSelectFolder_Click(object sender, EventArgs e)
		{
			try
			{
				Common.fbd.Description =
					"Please browse or create a folder where you would like to have the exported " + ExportFormatUtils.GetDisplayName(ExportFormat.IFC) + "s saved.";

				if (!string.IsNullOrWhiteSpace(this.txtExportToFolder.Text))
				{
					if (Directory.Exists(
						this.txtExportToFolder.Text))
					{
						Common.fbd.SelectedPath = this.txtExportToFolder.Text;
					}
				}

				if (Common.fbd.ShowDialog(this) == DialogResult.OK)
				{
					this.txtExportToFolder.Text = Common.fbd.SelectedPath;
				}
			}
			catch (Exception err)
			{
				Common.HandleUnanticipatedException(err, "selecting a export folder.", this);
			}
		}
		/// <summary>
		/// Wired to btnSelectMappingFile. It opens a single-file picker for .txt mapping files,
		/// starting from the current text box value.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Try catch used appropriately to handle unknown errors")]
		private void Button2_Click(object sender, EventArgs e)
		{
			try
			{
				this.openFileDialog1.Multiselect = false;
				this.openFileDialog1.FileName = this.txtRevitToIFCElementMappingFile.Text;
				this.openFileDialog1.Filter = "IFC Export Files (*.txt)|*.txt";
				this.openFileDialog1.Title = "Select an IFC Element Mapping File";
				// An initial directory is chosen only when no mapping file is entered yet. The
				// base is the common application data folder plus the product name and IFC. A
				// versioned subfolder of it is used when it exists, and an empty directory is used
				// when the base folder is missing.
				if (string.IsNullOrWhiteSpace(this.txtRevitToIFCElementMappingFile.Text))
				{
					string dir = Path.Combine(
						Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
						CTCPRODUCTNAMES.REVIT_INTEROPERABILITY_TOOLS + @"\IFC\");
					if (Directory.Exists(dir))
					{
						string dirWithVersion = TELBEZO.RET.PlotterAndExporterData.CTCPRODUCTNAMES.REVIT_INTEROPERABILITY_TOOLS + @" " + Common.PRIVATE_GetTheVersionNumberYouShouldUse();
						if (Directory.Exists(
							Path.Combine(
								dir,
								dirWithVersion)))
						{
							dir = Path.Combine(
								dir,
								dirWithVersion);
						}
					}
					else
					{
						dir = string.Empty;
					}
					this.openFileDialog1.InitialDirectory = dir;
				}

				// Cancelling leaves the text box unchanged.
				if (this.openFileDialog1.ShowDialog(this) == DialogResult.Cancel)
				{
					return;
				}

				this.txtRevitToIFCElementMappingFile.Text =
					this.openFileDialog1.FileName;
			}
			catch (Exception err)
			{
				Common.HandleUnanticipatedException(
					err, "showing the Open File Dialog box or setting the File Name to open.", this);
			}
		}

		/// <summary>
		/// Disposes the components container, which owns the tooltip, before the base form disposes
		/// its controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the designer layout and wires events. Shown loads the settings. The OK, Cancel,
		/// folder, mapping-file and copy buttons go to their handlers. The two radio buttons'
		/// CheckedChanged events go to the select-all and select-none handlers.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmExportSettingsIFC));
			this.lblExportToFolder = new System.Windows.Forms.Label();
			this.txtExportToFolder = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnSelectFolder = new System.Windows.Forms.Button();
			this.grpFileNaming = new System.Windows.Forms.GroupBox();
			this.rdoIFCViews = new System.Windows.Forms.RadioButton();
			this.rdoDefaultDocument3DView = new System.Windows.Forms.RadioButton();
			this.btnCopyToOtherFormats = new System.Windows.Forms.Button();
			this.ctlFileNameConfig1 = new TELBEZO.RET.PlotterAndExporter.UserControls.ctlFileNameConfig();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.lblExportToFolderNote = new System.Windows.Forms.Label();
			this.lblFileVersion = new System.Windows.Forms.Label();
			this.cmbFileVersion = new System.Windows.Forms.ComboBox();
			this.chkSplitWallsAndColumnsByStory = new System.Windows.Forms.CheckBox();
			this.chkExportBaseQuantities = new System.Windows.Forms.CheckBox();
			this.lblIncludeSpaceBoundaries = new System.Windows.Forms.Label();
			this.cmbIncludeSpaceBoundaries = new System.Windows.Forms.ComboBox();
			this.lblRevitToIFCElementMappingFile = new System.Windows.Forms.Label();
			this.txtRevitToIFCElementMappingFile = new System.Windows.Forms.TextBox();
			this.btnSelectMappingFile = new System.Windows.Forms.Button();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.chkDeleteIFCLogFiles = new System.Windows.Forms.CheckBox();
			this.lblCreateSubfolder = new System.Windows.Forms.Label();
			this.chkCreateTimeStampedSubfolder = new System.Windows.Forms.CheckBox();
			this.chkCreateDateStampedSubfolder = new System.Windows.Forms.CheckBox();
			this.grpFileNaming.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblExportToFolder
			// 
			this.lblExportToFolder.Location = new System.Drawing.Point(8, 11);
			this.lblExportToFolder.Name = "lblExportToFolder";
			this.lblExportToFolder.Size = new System.Drawing.Size(92, 18);
			this.lblExportToFolder.TabIndex = 0;
			this.lblExportToFolder.Text = "";
			// 
			// txtExportToFolder
			// 
			this.txtExportToFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtExportToFolder.Location = new System.Drawing.Point(107, 8);
			this.txtExportToFolder.Name = "txtExportToFolder";
			this.txtExportToFolder.Size = new System.Drawing.Size(501, 20);
			this.txtExportToFolder.TabIndex = 1;
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.Location = new System.Drawing.Point(533, 679);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 18;
			this.btnOK.Text = "";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.Location = new System.Drawing.Point(614, 679);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 19;
			this.btnCancel.Text = "";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnSelectFolder
			// 
			this.btnSelectFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSelectFolder.Location = new System.Drawing.Point(614, 6);
			this.btnSelectFolder.Name = "btnSelectFolder";
			this.btnSelectFolder.Size = new System.Drawing.Size(75, 23);
			this.btnSelectFolder.TabIndex = 2;
			this.btnSelectFolder.Text = "";
			this.toolTip1.SetToolTip(this.btnSelectFolder, "");
			this.btnSelectFolder.UseVisualStyleBackColor = true;
			this.btnSelectFolder.Click += new System.EventHandler(this.btnSelectFolder_Click);
			// 
			// grpFileNaming
			// 
			this.grpFileNaming.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.grpFileNaming.Controls.Add(this.rdoIFCViews);
			this.grpFileNaming.Controls.Add(this.rdoDefaultDocument3DView);
			this.grpFileNaming.Controls.Add(this.btnCopyToOtherFormats);
			this.grpFileNaming.Controls.Add(this.ctlFileNameConfig1);
			this.grpFileNaming.Location = new System.Drawing.Point(10, 178);
			this.grpFileNaming.Name = "grpFileNaming";
			this.grpFileNaming.Size = new System.Drawing.Size(679, 495);
			this.grpFileNaming.TabIndex = 17;
			this.grpFileNaming.TabStop = false;
			this.grpFileNaming.Text = "";
			// 
			// rdoIFCViews
			// 
			this.rdoIFCViews.AutoSize = true;
			this.rdoIFCViews.Checked = true;
			this.rdoIFCViews.Location = new System.Drawing.Point(6, 38);
			this.rdoIFCViews.Name = "rdoIFCViews";
			this.rdoIFCViews.Size = new System.Drawing.Size(288, 17);
			this.rdoIFCViews.TabIndex = 1;
			this.rdoIFCViews.TabStop = true;
			this.rdoIFCViews.Text = "";
			this.rdoIFCViews.UseVisualStyleBackColor = true;
			this.rdoIFCViews.CheckedChanged += new System.EventHandler(this.btnSelectNone_Click);
			// 
			// rdoDefaultDocument3DView
			// 
			this.rdoDefaultDocument3DView.AutoSize = true;
			this.rdoDefaultDocument3DView.Location = new System.Drawing.Point(6, 19);
			this.rdoDefaultDocument3DView.Name = "rdoDefaultDocument3DView";
			this.rdoDefaultDocument3DView.Size = new System.Drawing.Size(310, 17);
			this.rdoDefaultDocument3DView.TabIndex = 0;
			this.rdoDefaultDocument3DView.Text = "";
			this.rdoDefaultDocument3DView.UseVisualStyleBackColor = true;
			this.rdoDefaultDocument3DView.CheckedChanged += new System.EventHandler(this.btnSelectAll_Click);
			// 
			// btnCopyToOtherFormats
			// 
			this.btnCopyToOtherFormats.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnCopyToOtherFormats.Location = new System.Drawing.Point(4, 466);
			this.btnCopyToOtherFormats.Name = "btnCopyToOtherFormats";
			this.btnCopyToOtherFormats.Size = new System.Drawing.Size(285, 23);
			this.btnCopyToOtherFormats.TabIndex = 3;
			this.btnCopyToOtherFormats.Text = "";
			this.toolTip1.SetToolTip(this.btnCopyToOtherFormats, "");
			this.btnCopyToOtherFormats.UseVisualStyleBackColor = true;
			this.btnCopyToOtherFormats.Click += new System.EventHandler(this.btnCopyToOtherFormats_Click);
			// 
			// ctlFileNameConfig1
			// 
			this.ctlFileNameConfig1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.ctlFileNameConfig1.Location = new System.Drawing.Point(4, 66);
			this.ctlFileNameConfig1.MinimumSize = new System.Drawing.Size(620, 396);
			this.ctlFileNameConfig1.Name = "ctlFileNameConfig1";
			this.ctlFileNameConfig1.Size = new System.Drawing.Size(671, 396);
			this.ctlFileNameConfig1.TabIndex = 2;
			// 
			// lblExportToFolderNote
			// 
			this.lblExportToFolderNote.AutoSize = true;
			this.lblExportToFolderNote.Location = new System.Drawing.Point(108, 31);
			this.lblExportToFolderNote.Name = "lblExportToFolderNote";
			this.lblExportToFolderNote.Size = new System.Drawing.Size(465, 13);
			this.lblExportToFolderNote.TabIndex = 3;
			this.lblExportToFolderNote.Text = "";
			// 
			// lblFileVersion
			// 
			this.lblFileVersion.Location = new System.Drawing.Point(7, 115);
			this.lblFileVersion.Name = "lblFileVersion";
			this.lblFileVersion.Size = new System.Drawing.Size(91, 23);
			this.lblFileVersion.TabIndex = 10;
			this.lblFileVersion.Text = "";
			// 
			// cmbFileVersion
			// 
			this.cmbFileVersion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbFileVersion.FormattingEnabled = true;
			this.cmbFileVersion.Location = new System.Drawing.Point(107, 112);
			this.cmbFileVersion.Name = "cmbFileVersion";
			this.cmbFileVersion.Size = new System.Drawing.Size(254, 21);
			this.cmbFileVersion.TabIndex = 11;
			// 
			// chkSplitWallsAndColumnsByStory
			// 
			this.chkSplitWallsAndColumnsByStory.AutoSize = true;
			this.chkSplitWallsAndColumnsByStory.Location = new System.Drawing.Point(10, 139);
			this.chkSplitWallsAndColumnsByStory.Name = "chkSplitWallsAndColumnsByStory";
			this.chkSplitWallsAndColumnsByStory.Size = new System.Drawing.Size(174, 17);
			this.chkSplitWallsAndColumnsByStory.TabIndex = 13;
			this.chkSplitWallsAndColumnsByStory.Text = "";
			this.chkSplitWallsAndColumnsByStory.UseVisualStyleBackColor = true;
			// 
			// chkExportBaseQuantities
			// 
			this.chkExportBaseQuantities.AutoSize = true;
			this.chkExportBaseQuantities.Location = new System.Drawing.Point(238, 139);
			this.chkExportBaseQuantities.Name = "chkExportBaseQuantities";
			this.chkExportBaseQuantities.Size = new System.Drawing.Size(130, 17);
			this.chkExportBaseQuantities.TabIndex = 14;
			this.chkExportBaseQuantities.Text = "";
			this.chkExportBaseQuantities.UseVisualStyleBackColor = true;
			// 
			// lblIncludeSpaceBoundaries
			// 
			this.lblIncludeSpaceBoundaries.Location = new System.Drawing.Point(403, 140);
			this.lblIncludeSpaceBoundaries.Name = "lblIncludeSpaceBoundaries";
			this.lblIncludeSpaceBoundaries.Size = new System.Drawing.Size(151, 23);
			this.lblIncludeSpaceBoundaries.TabIndex = 15;
			this.lblIncludeSpaceBoundaries.Text = "";
			// 
			// cmbIncludeSpaceBoundaries
			// 
			this.cmbIncludeSpaceBoundaries.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbIncludeSpaceBoundaries.FormattingEnabled = true;
			this.cmbIncludeSpaceBoundaries.Location = new System.Drawing.Point(560, 137);
			this.cmbIncludeSpaceBoundaries.Name = "cmbIncludeSpaceBoundaries";
			this.cmbIncludeSpaceBoundaries.Size = new System.Drawing.Size(129, 21);
			this.cmbIncludeSpaceBoundaries.TabIndex = 16;
			// 
			// lblRevitToIFCElementMappingFile
			// 
			this.lblRevitToIFCElementMappingFile.Location = new System.Drawing.Point(8, 89);
			this.lblRevitToIFCElementMappingFile.Name = "lblRevitToIFCElementMappingFile";
			this.lblRevitToIFCElementMappingFile.Size = new System.Drawing.Size(91, 23);
			this.lblRevitToIFCElementMappingFile.TabIndex = 7;
			this.lblRevitToIFCElementMappingFile.Text = "";
			// 
			// txtRevitToIFCElementMappingFile
			// 
			this.txtRevitToIFCElementMappingFile.Location = new System.Drawing.Point(107, 86);
			this.txtRevitToIFCElementMappingFile.Name = "txtRevitToIFCElementMappingFile";
			this.txtRevitToIFCElementMappingFile.Size = new System.Drawing.Size(501, 20);
			this.txtRevitToIFCElementMappingFile.TabIndex = 8;
			// 
			// btnSelectMappingFile
			// 
			this.btnSelectMappingFile.Location = new System.Drawing.Point(614, 84);
			this.btnSelectMappingFile.Name = "btnSelectMappingFile";
			this.btnSelectMappingFile.Size = new System.Drawing.Size(75, 23);
			this.btnSelectMappingFile.TabIndex = 9;
			this.btnSelectMappingFile.Text = "";
			this.btnSelectMappingFile.UseVisualStyleBackColor = true;
			this.btnSelectMappingFile.Click += new System.EventHandler(this.Button2_Click);
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.FileName = "";
			// 
			// chkDeleteIFCLogFiles
			// 
			this.chkDeleteIFCLogFiles.AutoSize = true;
			this.chkDeleteIFCLogFiles.Location = new System.Drawing.Point(406, 114);
			this.chkDeleteIFCLogFiles.Name = "chkDeleteIFCLogFiles";
			this.chkDeleteIFCLogFiles.Size = new System.Drawing.Size(114, 17);
			this.chkDeleteIFCLogFiles.TabIndex = 12;
			this.chkDeleteIFCLogFiles.Text = "";
			this.chkDeleteIFCLogFiles.UseVisualStyleBackColor = true;
			// 
			// lblCreateSubfolder
			// 
			this.lblCreateSubfolder.Location = new System.Drawing.Point(108, 54);
			this.lblCreateSubfolder.Name = "lblCreateSubfolder";
			this.lblCreateSubfolder.Size = new System.Drawing.Size(146, 17);
			this.lblCreateSubfolder.TabIndex = 4;
			this.lblCreateSubfolder.Text = "";
			// 
			// chkCreateTimeStampedSubfolder
			// 
			this.chkCreateTimeStampedSubfolder.AutoSize = true;
			this.chkCreateTimeStampedSubfolder.Location = new System.Drawing.Point(327, 53);
			this.chkCreateTimeStampedSubfolder.Name = "chkCreateTimeStampedSubfolder";
			this.chkCreateTimeStampedSubfolder.Size = new System.Drawing.Size(49, 17);
			this.chkCreateTimeStampedSubfolder.TabIndex = 6;
			this.chkCreateTimeStampedSubfolder.Text = "";
			this.chkCreateTimeStampedSubfolder.UseVisualStyleBackColor = true;
			// 
			// chkCreateDateStampedSubfolder
			// 
			this.chkCreateDateStampedSubfolder.AutoSize = true;
			this.chkCreateDateStampedSubfolder.Location = new System.Drawing.Point(263, 53);
			this.chkCreateDateStampedSubfolder.Name = "chkCreateDateStampedSubfolder";
			this.chkCreateDateStampedSubfolder.Size = new System.Drawing.Size(49, 17);
			this.chkCreateDateStampedSubfolder.TabIndex = 5;
			this.chkCreateDateStampedSubfolder.Text = "";
			this.chkCreateDateStampedSubfolder.UseVisualStyleBackColor = true;
			// 
			// frmExportSettingsIFC
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(694, 710);
			this.Controls.Add(this.lblCreateSubfolder);
			this.Controls.Add(this.chkCreateTimeStampedSubfolder);
			this.Controls.Add(this.chkCreateDateStampedSubfolder);
			this.Controls.Add(this.chkDeleteIFCLogFiles);
			this.Controls.Add(this.btnSelectMappingFile);
			this.Controls.Add(this.txtRevitToIFCElementMappingFile);
			this.Controls.Add(this.lblIncludeSpaceBoundaries);
			this.Controls.Add(this.chkExportBaseQuantities);
			this.Controls.Add(this.chkSplitWallsAndColumnsByStory);
			this.Controls.Add(this.cmbIncludeSpaceBoundaries);
			this.Controls.Add(this.cmbFileVersion);
			this.Controls.Add(this.lblRevitToIFCElementMappingFile);
			this.Controls.Add(this.lblFileVersion);
			this.Controls.Add(this.lblExportToFolderNote);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnSelectFolder);
			this.Controls.Add(this.txtExportToFolder);
			this.Controls.Add(this.lblExportToFolder);
			this.Controls.Add(this.grpFileNaming);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(710, 749);
			this.Name = "frmExportSettingsIFC";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "";
			this.Shown += new System.EventHandler(this.frmExportSettingsIFC_Shown);
			this.grpFileNaming.ResumeLayout(false);
			this.grpFileNaming.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
