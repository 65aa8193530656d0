/*
 * Implements an options dialog that loads per-user ModelCompare settings and shared deployment
 * settings into its controls, lets the user edit them, and writes them back on OK. The constructor
 * fills every control from Properties.Settings, UserSettings and the object returned by
 * Common.GetSettings. It enables the library-folder and scheduler controls only for the admin
 * database, and the default-filter panel only for administrators. The OK handler validates
 * admin-database input first; if any error is logged it shows an error viewer and returns without
 * saving anything. Otherwise it saves user settings, then admin and SMTP settings, then default
 * filters, and closes. The filter open/save and folder-browse handlers only change controls or
 * write a filter file, never the stored settings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using TELBEZO.Revit.DashboardDAL;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util.EmailTools;
using TELBEZO.Util.LoggingTools;
using TELBEZO.Revit.UserControls;

namespace TELBEZO.RET.ModelCompare
{
	internal class frmOptions : Form
	{	
		/// <summary>
		/// Static, so one open-file dialog is shared by every instance of this form. It is created
		/// on the first Open click and reused afterwards, keeping its filter, title and last chosen
		/// file name between openings of the dialog.
		/// </summary>
		private static System.Windows.Forms.OpenFileDialog m_dlgOpenFilters;
		/// <summary>
		/// Static save-file dialog, created lazily on the first Save click and shared across all
		/// instances of this form in the same way as the open dialog.
		/// </summary>
		private static System.Windows.Forms.SaveFileDialog m_dlgSaveFilters;

		#region " Windows Form Designer generated code "

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer m_Components = null;
		private System.Windows.Forms.CheckBox m_chkRememberLastWindowSizeAndPosition;
		private System.Windows.Forms.Button m_btnOK;
		private System.Windows.Forms.Button m_btnCancel;
		private System.Windows.Forms.CheckBox m_chkColoredSymbolsAndTextOnInterface;
		private System.Windows.Forms.CheckBox m_chkColoredSymbolsAndTextInReport;
		private System.Windows.Forms.GroupBox m_grpComparisonSymbolDisplayOnInterface;
		private System.Windows.Forms.GroupBox m_grpElementTrackingDefaultBehaviors;
		private System.Windows.Forms.CheckBox m_chkDisplayElementsAffectedBySelectedMaterials;
		private System.Windows.Forms.CheckBox m_chkDisplayElementsInSelectedLevels;
		private System.Windows.Forms.CheckBox m_chkNavigateToView;
		private System.Windows.Forms.CheckBox m_chkShowSymbolsInReport;
		private System.Windows.Forms.CheckBox m_chkShowSymbolsOnInterface;
		private System.Windows.Forms.GroupBox m_grpNavigationLevelHighlight;
		private System.Windows.Forms.RadioButton m_rbnComparisonBasedBGColorForNavigationLevels;
		private System.Windows.Forms.RadioButton m_rbnLevelBasedBGColorForNavigationLevels;
		private System.Windows.Forms.RadioButton m_rbnCustomBGColorForNavigationLevels;
		private System.Windows.Forms.Label m_lblNavigatorLevelBGColor;
		private System.Windows.Forms.GroupBox m_grpPropertyComparisonCellHighlight;
		private System.Windows.Forms.RadioButton m_rbnComparisonBasedParameterBGColorOnInterface;
		private System.Windows.Forms.RadioButton m_rbnLevelBasedParameterBGColorOnInterface;
		private System.Windows.Forms.RadioButton m_rbnCustomParameterBGColorOnInterface;
		private System.Windows.Forms.GroupBox m_grpComparisonSymbolDisplay;
		private System.Windows.Forms.TabControl m_tbcOptions;
		private System.Windows.Forms.TabPage TabPage1;
		private System.Windows.Forms.TabPage m_tbpCommonOptions;
		private System.Windows.Forms.Button m_btnSaveFilters;
		private System.Windows.Forms.Button m_btnOpenFilters;
		/// <summary>
		/// Editor for the default export filters. It is filled in the constructor from
		/// Common.GetDefaultFilters and read back on OK only when the user is an administrator.
		/// </summary>
		internal TELBEZO.Revit.DashboardDAL.ctlGetProjectDataFilters m_ctlDefaultExportFilters;
		private System.Windows.Forms.CheckBox m_chkTakeSnapshotShowFilterSettings;
		private System.Windows.Forms.Label m_lblDefaultFiltersInstructions;
		private System.Windows.Forms.CheckBox m_chkWarnRestrictiveFilter;
		private System.Windows.Forms.TabPage TabPage2;
		private System.Windows.Forms.GroupBox grpSchedulerConfigurationsLibraryFolder;
		private System.Windows.Forms.Button btnBrowse_SchedulerConfigurationsLibraryFolder;
		private System.Windows.Forms.TextBox txtSchedulerConfigurationsLibraryFolder;
		private System.Windows.Forms.GroupBox m_grpSnapshotLibraryFolder;
		private System.Windows.Forms.Button btnBrowse_SnapshotFiltersLibraryFolder;
		private System.Windows.Forms.TextBox m_txtSnapshotFiltersLibraryFolder;
		private System.Windows.Forms.Label m_lblSnapshotLibrariesDBNotShared;
		private System.Windows.Forms.Label m_lblDefaultFiltersNotAvailable;
		private System.Windows.Forms.Panel m_pnlDefaultFilters;
		private System.Windows.Forms.TabPage TabPage3;
		private System.Windows.Forms.Label m_lblSchedulerFoldersNotAvailable;
		private System.Windows.Forms.Panel m_pnlScheduledSnapshots;
		private System.Windows.Forms.Label lblScheduledSnapshotLogFilesFolder;
		private System.Windows.Forms.TextBox txtAutoDeleteLogFilesOlderThanDays;
		private System.Windows.Forms.Label lblAutoDeleteLogFilesOlderThanDays;
		private System.Windows.Forms.TextBox txtScheduledSnapshotLogFilesFolder;
		private System.Windows.Forms.CheckBox chkAutoDeleteOldLogFiles;
		private System.Windows.Forms.Button btnBrowseScheduledSnapshotLogFilesFolder;
		private System.Windows.Forms.Label m_lblDateFormat;
		private System.Windows.Forms.CheckBox m_chkCreateScheduledSnapshotLogFiles;
		private System.Windows.Forms.ComboBox m_cboDateFormat;
		private System.Windows.Forms.CheckBox m_chkShowSchedulerInstructions;
		private System.Windows.Forms.Label m_lblReplaceIllegalFileNameCharactersWith;
		private System.Windows.Forms.Label m_lblDefaultSeparator;
		private System.Windows.Forms.TextBox m_txtFileNameIllegalCharacterReplacementCharacter;
		private System.Windows.Forms.ComboBox m_cboFileNameComponentsSeparator;
		/// <summary>
		/// SMTP editor for scheduled snapshot email. It receives a read-only flag at load time, and
		/// its data is validated on OK only for the admin database.
		/// </summary>
		private ctlSMTPSettingsEditor m_ctlScheduledSnapshotEmailSettingsEditor;
		private System.Windows.Forms.GroupBox m_grpScheduledSnapshotEmailOptions;
		private System.Windows.Forms.CheckBox m_chkWarnIfUnreliableDueToSnapshotEngineChanges;
		#endregion
		
		#region "Common"
		
		#region "Construction and Destruction"

		/// <summary>
		/// Loads every control from the stored settings. A failure part-way disables OK, so the
		/// designer defaults left in the remaining controls cannot overwrite the stored settings;
		/// the dialog still opens and Cancel closes it.
		/// </summary>
		internal frmOptions()
		{
			InitializeComponent();

			try {
				// Each checkbox mirrors one stored setting. The OK handler writes the same
				// controls back to the same settings, so a value loaded here round-trips unchanged
				// unless the user edits it.
				this.m_chkRememberLastWindowSizeAndPosition.Checked = TELBEZO.RET.ModelCompare.Properties.Settings.Default.RememberLastWindowSizeAndPosition;
				this.m_chkTakeSnapshotShowFilterSettings.Checked = TELBEZO.RET.ModelCompare.Properties.Settings.Default.TakeSnapshotShowFilterSettings;
				this.m_chkWarnRestrictiveFilter.Checked = TELBEZO.RET.ModelCompare.Properties.Settings.Default.WarnRestrictiveFilter;
				// This one value comes from UserSettings rather than the project Settings class,
				// so both stores must be saved on OK.
				this.m_chkWarnIfUnreliableDueToSnapshotEngineChanges.Checked = UserSettings.Default.WarnIfUnreliableDueToSnapshotEngineChanges;
				this.m_chkShowSymbolsOnInterface.Checked = TELBEZO.RET.ModelCompare.Properties.Settings.Default.ShowComparisonSymbolsOnInterface;
				this.m_chkShowSymbolsInReport.Checked = TELBEZO.RET.ModelCompare.Properties.Settings.Default.ShowComparisonSymbolsInReport;
				this.m_chkColoredSymbolsAndTextOnInterface.Checked = TELBEZO.RET.ModelCompare.Properties.Settings.Default.ColoredComparisonSymbolsAndTextOnInterface;
				this.m_chkColoredSymbolsAndTextInReport.Checked = TELBEZO.RET.ModelCompare.Properties.Settings.Default.ColoredComparisonSymbolsAndTextInReport;

				// Two stored flags map onto three radio buttons. Level-based wins if both flags
				// are true, and the custom option is chosen when both are false. For example,
				// Level=false and Comparison=false checks Custom; on OK both flags are written
				// false again, so Custom round-trips.
				if (TELBEZO.RET.ModelCompare.Properties.Settings.Default.ColoredNodeBackgroundBasedOnLevel) {
					this.m_rbnLevelBasedBGColorForNavigationLevels.Checked = true;
				} else if (TELBEZO.RET.ModelCompare.Properties.Settings.Default.ColoredNodeBackgroundBasedOnComparison) {
					this.m_rbnComparisonBasedBGColorForNavigationLevels.Checked = true;
				} else {
					this.m_rbnCustomBGColorForNavigationLevels.Checked = true;
				}

				// Same three-way mapping as the navigation-level group, applied to the property
				// comparison cell highlight flags.
				if (TELBEZO.RET.ModelCompare.Properties.Settings.Default.ColoredCellBackgroundBasedOnLevel) {
					this.m_rbnLevelBasedParameterBGColorOnInterface.Checked = true;
				} else if (TELBEZO.RET.ModelCompare.Properties.Settings.Default.ColoredCellBackgroundBasedOnComparison) {
					this.m_rbnComparisonBasedParameterBGColorOnInterface.Checked = true;
				} else {
					this.m_rbnCustomParameterBGColorOnInterface.Checked = true;
				}

				this.m_chkDisplayElementsAffectedBySelectedMaterials.Checked = TELBEZO.RET.ModelCompare.Properties.Settings.Default.DisplayElementsAffectedBySelectedMaterials;
				this.m_chkDisplayElementsInSelectedLevels.Checked = TELBEZO.RET.ModelCompare.Properties.Settings.Default.DisplayElementsInSelectedLevels;
				this.m_chkNavigateToView.Checked = TELBEZO.RET.ModelCompare.Properties.Settings.Default.NavigateToView;

				// The library-folder groups are disabled outside the admin database, but their
				// text boxes are still filled below, so the stored paths remain visible.
				if (!Common.GetSettings().IsAdminDatabase()) {
					m_lblSnapshotLibrariesDBNotShared.Visible = true;
					m_grpSnapshotLibraryFolder.Enabled = false;
					grpSchedulerConfigurationsLibraryFolder.Enabled = false;
				} else {
					m_lblSnapshotLibrariesDBNotShared.Visible = false;
					m_grpSnapshotLibraryFolder.Enabled = true;
					grpSchedulerConfigurationsLibraryFolder.Enabled = true;
				}

				m_txtSnapshotFiltersLibraryFolder.Text = Common.GetSettings().SnapshotFiltersLibraryFolder;
				txtSchedulerConfigurationsLibraryFolder.Text = Common.GetSettings().SchedulerConfigurationsLibraryFolder;

				// Scheduler options follow the same admin-database rule. The whole panel is
				// disabled, so its child controls cannot be edited even if they are individually
				// enabled.
				if (!Common.GetSettings().IsAdminDatabase()) {
					m_lblSchedulerFoldersNotAvailable.Visible = true;
					m_pnlScheduledSnapshots.Enabled = false;
				} else {
					m_lblSchedulerFoldersNotAvailable.Visible = false;
					m_pnlScheduledSnapshots.Enabled = true;
				}

				var qs = Common.GetSettings();

				this.m_chkShowSchedulerInstructions.Checked = qs.ShowSchedulerInstructions;

				// The combo is editable (not DropDownList). Setting Text therefore shows the
				// stored format even when it is not among the valid formats listed, and OK saves
				// whatever text is present.
				this.m_cboDateFormat.Items.Clear();
				foreach (string s in DateFormats.GetValidDateFormats())
				{
					this.m_cboDateFormat.Items.Add(s);
				}
				this.m_cboDateFormat.Text = qs.DateFormat;

				// Item order here must match the index-to-character switch below and the reverse
				// switch in the OK handler. Index 0 means no separator.
				this.m_cboFileNameComponentsSeparator.Items.Clear();
				this.m_cboFileNameComponentsSeparator.Items.Add("none");
				this.m_cboFileNameComponentsSeparator.Items.Add("Underscore _");
				this.m_cboFileNameComponentsSeparator.Items.Add("Dash -");
				this.m_cboFileNameComponentsSeparator.Items.Add("Pound #");
				this.m_cboFileNameComponentsSeparator.Items.Add("Exclamation Point !");

				// Any stored value other than the four characters selects "none". For example, a
				// stored "." shows as "none", and saving then writes an empty string.
				switch (qs.DefaultFileNameComponentSeparatorCharacter) {
					case "_":
						this.m_cboFileNameComponentsSeparator.SelectedIndex = 1;
						break;
					case "-":
						this.m_cboFileNameComponentsSeparator.SelectedIndex = 2;
						break;
					case "#":
						this.m_cboFileNameComponentsSeparator.SelectedIndex = 3;
						break;
					case "!":
						this.m_cboFileNameComponentsSeparator.SelectedIndex = 4;
						break;
					default:
						this.m_cboFileNameComponentsSeparator.SelectedIndex = 0;
						break;
				}

				this.m_txtFileNameIllegalCharacterReplacementCharacter.Text = qs.FileNameIllegalCharacterReplacementCharacter;

				// Setting Checked fires CheckedChanged only when the value changes from the
				// designer default (unchecked). Loading true therefore enables the dependent
				// log-file controls; loading false leaves them disabled as the designer created
				// them.
				this.m_chkCreateScheduledSnapshotLogFiles.Checked = qs.CreateScheduledSnapshotLogFiles;
				this.chkAutoDeleteOldLogFiles.Checked = qs.AutoDeleteOldLogFiles;
				// Stored as an integer and shown as text. The OK handler parses it back and logs
				// an error if the text is not an integer.
				this.txtAutoDeleteLogFilesOlderThanDays.Text = qs.AutoDeleteLogFilesOlderThanDays.ToString();
				this.txtScheduledSnapshotLogFilesFolder.Text = qs.ScheduledSnapshotLogFilesFolder;

				// The read-only flag passed here is checked again on OK, which skips storing and
				// saving SMTP settings when it is set.
				this.m_ctlScheduledSnapshotEmailSettingsEditor.Initialize(Common.GetSmtpSettings(), Common.GetSmtpSettingsFileName(), Common.IsSmtpSettingsReadOnly());

				// The filter editor is still initialized below for non-administrators; only its
				// panel is disabled, and OK saves the filters only for administrators.
				if (Common.GetSettings().IsAdministrator()) {
					m_lblDefaultFiltersNotAvailable.Visible = false;
					m_pnlDefaultFilters.Enabled = true;
				} else {
					m_lblDefaultFiltersNotAvailable.Visible = true;
					m_pnlDefaultFilters.Enabled = false;
				}

				// Only elements, materials and project-element categories are offered in the
				// filter editor.
				var oFilters = Common.GetDefaultFilters();
				var oDocument = Common.GetActiveDocument(false);
				var oIncludes = new List<TELBEZO.Revit.DashboardDAL.SnapshotFilteringDataTypesToInclude>();
				oIncludes.Add(TELBEZO.Revit.DashboardDAL.SnapshotFilteringDataTypesToInclude.FilterElements);
				oIncludes.Add(TELBEZO.Revit.DashboardDAL.SnapshotFilteringDataTypesToInclude.FilterMaterials);
				oIncludes.Add(TELBEZO.Revit.DashboardDAL.SnapshotFilteringDataTypesToInclude.FilterCategoriesForProjectElements);
				// Two category rows, found by fixed IDs in the dashboard dataset, are passed to
				// the filter editor as excluded columns.
				var oExcludedColumns = new List<TELBEZO.Revit.DashboardData.DashboardDS.CategoryRow>();
				var oDS = Common.GetDashboardDS();
				oExcludedColumns.Add(oDS.Category.FindByID(-2000279));
				oExcludedColumns.Add(oDS.Category.FindByID(-2000240));
				this.m_ctlDefaultExportFilters.Initialize(Common.GetApplication(), oFilters, oDocument, false, oIncludes, oExcludedColumns);
			} catch {
				this.m_btnOK.Enabled = false;
			}
		}

		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			// m_Components holds designer-created components; the child controls are disposed by
			// the base Form.
			if (disposing && m_Components != null) {
				m_Components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		#endregion
		
		#region "Windows Form Designer generated code"
		
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOptions));
			this.m_chkRememberLastWindowSizeAndPosition = new System.Windows.Forms.CheckBox();
			this.m_btnOK = new System.Windows.Forms.Button();
			this.m_btnCancel = new System.Windows.Forms.Button();
			this.m_chkColoredSymbolsAndTextOnInterface = new System.Windows.Forms.CheckBox();
			this.m_chkColoredSymbolsAndTextInReport = new System.Windows.Forms.CheckBox();
			this.m_grpComparisonSymbolDisplayOnInterface = new System.Windows.Forms.GroupBox();
			this.m_chkShowSymbolsOnInterface = new System.Windows.Forms.CheckBox();
			this.m_chkShowSymbolsInReport = new System.Windows.Forms.CheckBox();
			this.m_grpElementTrackingDefaultBehaviors = new System.Windows.Forms.GroupBox();
			this.m_chkDisplayElementsAffectedBySelectedMaterials = new System.Windows.Forms.CheckBox();
			this.m_chkDisplayElementsInSelectedLevels = new System.Windows.Forms.CheckBox();
			this.m_chkNavigateToView = new System.Windows.Forms.CheckBox();
			this.m_grpNavigationLevelHighlight = new System.Windows.Forms.GroupBox();
			this.m_rbnComparisonBasedBGColorForNavigationLevels = new System.Windows.Forms.RadioButton();
			this.m_rbnLevelBasedBGColorForNavigationLevels = new System.Windows.Forms.RadioButton();
			this.m_rbnCustomBGColorForNavigationLevels = new System.Windows.Forms.RadioButton();
			this.m_lblNavigatorLevelBGColor = new System.Windows.Forms.Label();
			this.m_grpPropertyComparisonCellHighlight = new System.Windows.Forms.GroupBox();
			this.m_rbnComparisonBasedParameterBGColorOnInterface = new System.Windows.Forms.RadioButton();
			this.m_rbnLevelBasedParameterBGColorOnInterface = new System.Windows.Forms.RadioButton();
			this.m_rbnCustomParameterBGColorOnInterface = new System.Windows.Forms.RadioButton();
			this.m_grpComparisonSymbolDisplay = new System.Windows.Forms.GroupBox();
			this.m_tbcOptions = new System.Windows.Forms.TabControl();
			this.TabPage1 = new System.Windows.Forms.TabPage();
			this.m_chkTakeSnapshotShowFilterSettings = new System.Windows.Forms.CheckBox();
			this.TabPage2 = new System.Windows.Forms.TabPage();
			this.m_lblSnapshotLibrariesDBNotShared = new System.Windows.Forms.Label();
			this.grpSchedulerConfigurationsLibraryFolder = new System.Windows.Forms.GroupBox();
			this.btnBrowse_SchedulerConfigurationsLibraryFolder = new System.Windows.Forms.Button();
			this.txtSchedulerConfigurationsLibraryFolder = new System.Windows.Forms.TextBox();
			this.m_grpSnapshotLibraryFolder = new System.Windows.Forms.GroupBox();
			this.btnBrowse_SnapshotFiltersLibraryFolder = new System.Windows.Forms.Button();
			this.m_txtSnapshotFiltersLibraryFolder = new System.Windows.Forms.TextBox();
			this.TabPage3 = new System.Windows.Forms.TabPage();
			this.m_grpScheduledSnapshotEmailOptions = new System.Windows.Forms.GroupBox();
			this.m_ctlScheduledSnapshotEmailSettingsEditor = new ctlSMTPSettingsEditor();
			this.m_lblSchedulerFoldersNotAvailable = new System.Windows.Forms.Label();
			this.m_pnlScheduledSnapshots = new System.Windows.Forms.Panel();
			this.m_lblReplaceIllegalFileNameCharactersWith = new System.Windows.Forms.Label();
			this.m_lblDefaultSeparator = new System.Windows.Forms.Label();
			this.m_txtFileNameIllegalCharacterReplacementCharacter = new System.Windows.Forms.TextBox();
			this.lblScheduledSnapshotLogFilesFolder = new System.Windows.Forms.Label();
			this.txtAutoDeleteLogFilesOlderThanDays = new System.Windows.Forms.TextBox();
			this.lblAutoDeleteLogFilesOlderThanDays = new System.Windows.Forms.Label();
			this.txtScheduledSnapshotLogFilesFolder = new System.Windows.Forms.TextBox();
			this.chkAutoDeleteOldLogFiles = new System.Windows.Forms.CheckBox();
			this.btnBrowseScheduledSnapshotLogFilesFolder = new System.Windows.Forms.Button();
			this.m_lblDateFormat = new System.Windows.Forms.Label();
			this.m_chkCreateScheduledSnapshotLogFiles = new System.Windows.Forms.CheckBox();
			this.m_cboFileNameComponentsSeparator = new System.Windows.Forms.ComboBox();
			this.m_cboDateFormat = new System.Windows.Forms.ComboBox();
			this.m_chkShowSchedulerInstructions = new System.Windows.Forms.CheckBox();
			this.m_tbpCommonOptions = new System.Windows.Forms.TabPage();
			this.m_lblDefaultFiltersNotAvailable = new System.Windows.Forms.Label();
			this.m_pnlDefaultFilters = new System.Windows.Forms.Panel();
			this.m_chkWarnRestrictiveFilter = new System.Windows.Forms.CheckBox();
			this.m_lblDefaultFiltersInstructions = new System.Windows.Forms.Label();
			this.m_btnSaveFilters = new System.Windows.Forms.Button();
			this.m_btnOpenFilters = new System.Windows.Forms.Button();
			this.m_ctlDefaultExportFilters = new TELBEZO.Revit.DashboardDAL.ctlGetProjectDataFilters();
			this.m_chkWarnIfUnreliableDueToSnapshotEngineChanges = new System.Windows.Forms.CheckBox();
			this.m_grpComparisonSymbolDisplayOnInterface.SuspendLayout();
			this.m_grpElementTrackingDefaultBehaviors.SuspendLayout();
			this.m_grpNavigationLevelHighlight.SuspendLayout();
			this.m_grpPropertyComparisonCellHighlight.SuspendLayout();
			this.m_grpComparisonSymbolDisplay.SuspendLayout();
			this.m_tbcOptions.SuspendLayout();
			this.TabPage1.SuspendLayout();
			this.TabPage2.SuspendLayout();
			this.grpSchedulerConfigurationsLibraryFolder.SuspendLayout();
			this.m_grpSnapshotLibraryFolder.SuspendLayout();
			this.TabPage3.SuspendLayout();
			this.m_grpScheduledSnapshotEmailOptions.SuspendLayout();
			this.m_pnlScheduledSnapshots.SuspendLayout();
			this.m_tbpCommonOptions.SuspendLayout();
			this.m_pnlDefaultFilters.SuspendLayout();
			this.SuspendLayout();
			//
			//m_chkRememberLastWindowSizeAndPosition
			//
			this.m_chkRememberLastWindowSizeAndPosition.AutoSize = true;
			this.m_chkRememberLastWindowSizeAndPosition.Checked = true;
			this.m_chkRememberLastWindowSizeAndPosition.CheckState = System.Windows.Forms.CheckState.Checked;
			this.m_chkRememberLastWindowSizeAndPosition.Location = new System.Drawing.Point(11, 14);
			this.m_chkRememberLastWindowSizeAndPosition.Name = "m_chkRememberLastWindowSizeAndPosition";
			this.m_chkRememberLastWindowSizeAndPosition.Size = new System.Drawing.Size(270, 17);
			this.m_chkRememberLastWindowSizeAndPosition.TabIndex = 0;
			this.m_chkRememberLastWindowSizeAndPosition.Text = "Remember last window size and position between batches";
			this.m_chkRememberLastWindowSizeAndPosition.UseVisualStyleBackColor = true;
			//
			//m_btnOK
			//
			this.m_btnOK.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.m_btnOK.Location = new System.Drawing.Point(742, 565);
			this.m_btnOK.Name = "m_btnOK";
			this.m_btnOK.Size = new System.Drawing.Size(75, 23);
			this.m_btnOK.TabIndex = 1;
			this.m_btnOK.Text = "&OK";
			this.m_btnOK.UseVisualStyleBackColor = true;
			this.m_btnOK.Click += new System.EventHandler(this.m_btnOK_Click);
			//
			//m_btnCancel
			//
			this.m_btnCancel.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_btnCancel.Location = new System.Drawing.Point(823, 565);
			this.m_btnCancel.Name = "m_btnCancel";
			this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
			this.m_btnCancel.TabIndex = 2;
			this.m_btnCancel.Text = "&Close";
			this.m_btnCancel.UseVisualStyleBackColor = true;
			this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click);
			//
			//m_chkColoredSymbolsAndTextOnInterface
			//
			this.m_chkColoredSymbolsAndTextOnInterface.AutoSize = true;
			this.m_chkColoredSymbolsAndTextOnInterface.Checked = true;
			this.m_chkColoredSymbolsAndTextOnInterface.CheckState = System.Windows.Forms.CheckState.Checked;
			this.m_chkColoredSymbolsAndTextOnInterface.Location = new System.Drawing.Point(16, 42);
			this.m_chkColoredSymbolsAndTextOnInterface.Name = "m_chkColoredSymbolsAndText";
			this.m_chkColoredSymbolsAndTextOnInterface.Size = new System.Drawing.Size(138, 17);
			this.m_chkColoredSymbolsAndTextOnInterface.TabIndex = 1;
			this.m_chkColoredSymbolsAndTextOnInterface.Text = "It color symbols and text";
			this.m_chkColoredSymbolsAndTextOnInterface.UseVisualStyleBackColor = true;
			//
			//m_chkColoredSymbolsAndTextInReport
			//
			this.m_chkColoredSymbolsAndTextInReport.AutoSize = true;
			this.m_chkColoredSymbolsAndTextInReport.Checked = true;
			this.m_chkColoredSymbolsAndTextInReport.CheckState = System.Windows.Forms.CheckState.Checked;
			this.m_chkColoredSymbolsAndTextInReport.Location = new System.Drawing.Point(13, 42);
			this.m_chkColoredSymbolsAndTextInReport.Name = "m_chkColoredSymbolsAndTextInReports";
			this.m_chkColoredSymbolsAndTextInReport.Size = new System.Drawing.Size(138, 17);
			this.m_chkColoredSymbolsAndTextInReport.TabIndex = 1;
			this.m_chkColoredSymbolsAndTextInReport.Text = "It color symbols and text";
			this.m_chkColoredSymbolsAndTextInReport.UseVisualStyleBackColor = true;
			//
			//m_grpComparisonSymbolDisplayOnInterface
			//
			this.m_grpComparisonSymbolDisplayOnInterface.Controls.Add(this.m_chkShowSymbolsOnInterface);
			this.m_grpComparisonSymbolDisplayOnInterface.Controls.Add(this.m_chkColoredSymbolsAndTextOnInterface);
			this.m_grpComparisonSymbolDisplayOnInterface.Location = new System.Drawing.Point(6, 88);
			this.m_grpComparisonSymbolDisplayOnInterface.Name = "m_grpComparisonSymbolDisplayOnInterface";
			this.m_grpComparisonSymbolDisplayOnInterface.Size = new System.Drawing.Size(187, 70);
			this.m_grpComparisonSymbolDisplayOnInterface.TabIndex = 3;
			this.m_grpComparisonSymbolDisplayOnInterface.TabStop = false;
			this.m_grpComparisonSymbolDisplayOnInterface.Text = "On Interface";
			//
			//m_chkShowSymbolsOnInterface
			//
			this.m_chkShowSymbolsOnInterface.AutoSize = true;
			this.m_chkShowSymbolsOnInterface.Checked = true;
			this.m_chkShowSymbolsOnInterface.CheckState = System.Windows.Forms.CheckState.Checked;
			this.m_chkShowSymbolsOnInterface.Location = new System.Drawing.Point(16, 19);
			this.m_chkShowSymbolsOnInterface.Name = "m_chkShowSymbolsOnInterface";
			this.m_chkShowSymbolsOnInterface.Size = new System.Drawing.Size(93, 17);
			this.m_chkShowSymbolsOnInterface.TabIndex = 0;
			this.m_chkShowSymbolsOnInterface.Text = "Show symbols";
			this.m_chkShowSymbolsOnInterface.UseVisualStyleBackColor = true;
			//
			//m_chkShowSymbolsInReport
			//
			this.m_chkShowSymbolsInReport.AutoSize = true;
			this.m_chkShowSymbolsInReport.Checked = true;
			this.m_chkShowSymbolsInReport.CheckState = System.Windows.Forms.CheckState.Checked;
			this.m_chkShowSymbolsInReport.Location = new System.Drawing.Point(13, 19);
			this.m_chkShowSymbolsInReport.Name = "m_chkShowSymbolsInReport";
			this.m_chkShowSymbolsInReport.Size = new System.Drawing.Size(93, 17);
			this.m_chkShowSymbolsInReport.TabIndex = 0;
			this.m_chkShowSymbolsInReport.Text = "Show symbols";
			this.m_chkShowSymbolsInReport.UseVisualStyleBackColor = true;
			//
			//m_grpElementTrackingDefaultBehaviors
			//
			this.m_grpElementTrackingDefaultBehaviors.Controls.Add(this.m_chkDisplayElementsAffectedBySelectedMaterials);
			this.m_grpElementTrackingDefaultBehaviors.Controls.Add(this.m_chkDisplayElementsInSelectedLevels);
			this.m_grpElementTrackingDefaultBehaviors.Controls.Add(this.m_chkNavigateToView);
			this.m_grpElementTrackingDefaultBehaviors.Location = new System.Drawing.Point(6, 280);
			this.m_grpElementTrackingDefaultBehaviors.Name = "grpElementTrackingDefaultBehaviors";
			this.m_grpElementTrackingDefaultBehaviors.Size = new System.Drawing.Size(380, 110);
			this.m_grpElementTrackingDefaultBehaviors.TabIndex = 7;
			this.m_grpElementTrackingDefaultBehaviors.TabStop = false;
			this.m_grpElementTrackingDefaultBehaviors.Text = "Element tracking default behaviors";
			//
			//m_chkDisplayElementsAffectedBySelectedMaterials
			//
			this.m_chkDisplayElementsAffectedBySelectedMaterials.AutoSize = true;
			this.m_chkDisplayElementsAffectedBySelectedMaterials.Checked = true;
			this.m_chkDisplayElementsAffectedBySelectedMaterials.CheckState = System.Windows.Forms.CheckState.Checked;
			this.m_chkDisplayElementsAffectedBySelectedMaterials.Location = new System.Drawing.Point(16, 29);
			this.m_chkDisplayElementsAffectedBySelectedMaterials.Name = "m_chkDisplayElementsAffectedBySelectedMaterials";
			this.m_chkDisplayElementsAffectedBySelectedMaterials.Size = new System.Drawing.Size(271, 17);
			this.m_chkDisplayElementsAffectedBySelectedMaterials.TabIndex = 0;
			this.m_chkDisplayElementsAffectedBySelectedMaterials.Text = "Display elements affected by selected materials";
			this.m_chkDisplayElementsAffectedBySelectedMaterials.UseVisualStyleBackColor = true;
			//
			//m_chkDisplayElementsInSelectedLevels
			//
			this.m_chkDisplayElementsInSelectedLevels.AutoSize = true;
			this.m_chkDisplayElementsInSelectedLevels.Checked = true;
			this.m_chkDisplayElementsInSelectedLevels.CheckState = System.Windows.Forms.CheckState.Checked;
			this.m_chkDisplayElementsInSelectedLevels.Location = new System.Drawing.Point(16, 53);
			this.m_chkDisplayElementsInSelectedLevels.Name = "m_chkDisplayElementsInSelectedLevels";
			this.m_chkDisplayElementsInSelectedLevels.Size = new System.Drawing.Size(272, 17);
			this.m_chkDisplayElementsInSelectedLevels.TabIndex = 1;
			this.m_chkDisplayElementsInSelectedLevels.Text = "Display elements belonging to selected navigation levels";
			this.m_chkDisplayElementsInSelectedLevels.UseVisualStyleBackColor = true;
			//
			//m_chkNavigateToView
			//
			this.m_chkNavigateToView.Checked = true;
			this.m_chkNavigateToView.CheckState = System.Windows.Forms.CheckState.Checked;
			this.m_chkNavigateToView.Location = new System.Drawing.Point(16, 69);
			this.m_chkNavigateToView.Name = "m_chkNavigateToView";
			this.m_chkNavigateToView.Size = new System.Drawing.Size(340, 36);
			this.m_chkNavigateToView.TabIndex = 2;
			this.m_chkNavigateToView.Text = "Display all elements belonging to currently selected property comparison when sel" +
			"ecting a comparison result";
			this.m_chkNavigateToView.UseVisualStyleBackColor = true;
			//
			//m_grpNavigationLevelHighlight
			//
			this.m_grpNavigationLevelHighlight.Controls.Add(this.m_rbnComparisonBasedBGColorForNavigationLevels);
			this.m_grpNavigationLevelHighlight.Controls.Add(this.m_rbnLevelBasedBGColorForNavigationLevels);
			this.m_grpNavigationLevelHighlight.Controls.Add(this.m_rbnCustomBGColorForNavigationLevels);
			this.m_grpNavigationLevelHighlight.Location = new System.Drawing.Point(6, 164);
			this.m_grpNavigationLevelHighlight.Name = "m_grpNavigationLevelHighlight";
			this.m_grpNavigationLevelHighlight.Size = new System.Drawing.Size(187, 91);
			this.m_grpNavigationLevelHighlight.TabIndex = 5;
			this.m_grpNavigationLevelHighlight.TabStop = false;
			this.m_grpNavigationLevelHighlight.Text = "Navigation level highlighting";
			//
			//m_rbnComparisonBasedBGColorForNavigationLevels
			//
			this.m_rbnComparisonBasedBGColorForNavigationLevels.AutoSize = true;
			this.m_rbnComparisonBasedBGColorForNavigationLevels.Location = new System.Drawing.Point(16, 65);
			this.m_rbnComparisonBasedBGColorForNavigationLevels.Name = "m_rbnComparisonBasedBGColorForNavigationLevels";
			this.m_rbnComparisonBasedBGColorForNavigationLevels.Size = new System.Drawing.Size(160, 17);
			this.m_rbnComparisonBasedBGColorForNavigationLevels.TabIndex = 2;
			this.m_rbnComparisonBasedBGColorForNavigationLevels.Text = "Based on comparison result";
			this.m_rbnComparisonBasedBGColorForNavigationLevels.UseVisualStyleBackColor = true;
			//
			//m_rbnLevelBasedBGColorForNavigationLevels
			//
			this.m_rbnLevelBasedBGColorForNavigationLevels.AutoSize = true;
			this.m_rbnLevelBasedBGColorForNavigationLevels.Checked = true;
			this.m_rbnLevelBasedBGColorForNavigationLevels.Location = new System.Drawing.Point(16, 42);
			this.m_rbnLevelBasedBGColorForNavigationLevels.Name = "m_rbnLevelBasedBGColorForNavigationLevels";
			this.m_rbnLevelBasedBGColorForNavigationLevels.Size = new System.Drawing.Size(122, 17);
			this.m_rbnLevelBasedBGColorForNavigationLevels.TabIndex = 1;
			this.m_rbnLevelBasedBGColorForNavigationLevels.TabStop = true;
			this.m_rbnLevelBasedBGColorForNavigationLevels.Text = "Custom: Level-based";
			this.m_rbnLevelBasedBGColorForNavigationLevels.UseVisualStyleBackColor = true;
			//
			//m_rbnCustomBGColorForNavigationLevels
			//
			this.m_rbnCustomBGColorForNavigationLevels.AutoSize = true;
			this.m_rbnCustomBGColorForNavigationLevels.Location = new System.Drawing.Point(16, 19);
			this.m_rbnCustomBGColorForNavigationLevels.Name = "m_rbnCustomBGColorForNavigationLevels";
			this.m_rbnCustomBGColorForNavigationLevels.Size = new System.Drawing.Size(66, 17);
			this.m_rbnCustomBGColorForNavigationLevels.TabIndex = 0;
			this.m_rbnCustomBGColorForNavigationLevels.Text = "Custom...";
			this.m_rbnCustomBGColorForNavigationLevels.UseVisualStyleBackColor = true;
			//
			//m_lblNavigatorLevelBGColor
			//
			this.m_lblNavigatorLevelBGColor.Location = new System.Drawing.Point(3, 406);
			this.m_lblNavigatorLevelBGColor.Name = "m_lblNavigatorLevelBGColor";
			this.m_lblNavigatorLevelBGColor.Size = new System.Drawing.Size(360, 31);
			this.m_lblNavigatorLevelBGColor.TabIndex = 8;
			this.m_lblNavigatorLevelBGColor.Text = "Navigation level color for \"Custom: Level-based\"";
			//
			//m_grpPropertyComparisonCellHighlight
			//
			this.m_grpPropertyComparisonCellHighlight.Controls.Add(this.m_rbnComparisonBasedParameterBGColorOnInterface);
			this.m_grpPropertyComparisonCellHighlight.Controls.Add(this.m_rbnLevelBasedParameterBGColorOnInterface);
			this.m_grpPropertyComparisonCellHighlight.Controls.Add(this.m_rbnCustomParameterBGColorOnInterface);
			this.m_grpPropertyComparisonCellHighlight.Location = new System.Drawing.Point(199, 164);
			this.m_grpPropertyComparisonCellHighlight.Name = "grpLevelBasedParameterColorCodingOnInterface";
			this.m_grpPropertyComparisonCellHighlight.Size = new System.Drawing.Size(187, 91);
			this.m_grpPropertyComparisonCellHighlight.TabIndex = 6;
			this.m_grpPropertyComparisonCellHighlight.TabStop = false;
			this.m_grpPropertyComparisonCellHighlight.Text = "Property comparison cell highlighting";
			//
			//m_rbnComparisonBasedParameterBGColorOnInterface
			//
			this.m_rbnComparisonBasedParameterBGColorOnInterface.AutoSize = true;
			this.m_rbnComparisonBasedParameterBGColorOnInterface.Location = new System.Drawing.Point(16, 65);
			this.m_rbnComparisonBasedParameterBGColorOnInterface.Name = "m_rbnComparisonBasedParameterBGColorOnInterface";
			this.m_rbnComparisonBasedParameterBGColorOnInterface.Size = new System.Drawing.Size(160, 17);
			this.m_rbnComparisonBasedParameterBGColorOnInterface.TabIndex = 2;
			this.m_rbnComparisonBasedParameterBGColorOnInterface.Text = "Based on comparison result";
			this.m_rbnComparisonBasedParameterBGColorOnInterface.UseVisualStyleBackColor = true;
			//
			//m_rbnLevelBasedParameterBGColorOnInterface
			//
			this.m_rbnLevelBasedParameterBGColorOnInterface.AutoSize = true;
			this.m_rbnLevelBasedParameterBGColorOnInterface.Checked = true;
			this.m_rbnLevelBasedParameterBGColorOnInterface.Location = new System.Drawing.Point(16, 42);
			this.m_rbnLevelBasedParameterBGColorOnInterface.Name = "m_rbnLevelBasedParameterBGColorOnInterface";
			this.m_rbnLevelBasedParameterBGColorOnInterface.Size = new System.Drawing.Size(122, 17);
			this.m_rbnLevelBasedParameterBGColorOnInterface.TabIndex = 1;
			this.m_rbnLevelBasedParameterBGColorOnInterface.TabStop = true;
			this.m_rbnLevelBasedParameterBGColorOnInterface.Text = "Custom: Level-based";
			this.m_rbnLevelBasedParameterBGColorOnInterface.UseVisualStyleBackColor = true;
			//
			//m_rbnCustomParameterBGColorOnInterface
			//
			this.m_rbnCustomParameterBGColorOnInterface.AutoSize = true;
			this.m_rbnCustomParameterBGColorOnInterface.Location = new System.Drawing.Point(16, 19);
			this.m_rbnCustomParameterBGColorOnInterface.Name = "m_rbnCustomParameterBGColorOnInterface";
			this.m_rbnCustomParameterBGColorOnInterface.Size = new System.Drawing.Size(66, 17);
			this.m_rbnCustomParameterBGColorOnInterface.TabIndex = 0;
			this.m_rbnCustomParameterBGColorOnInterface.Text = "Custom...";
			this.m_rbnCustomParameterBGColorOnInterface.UseVisualStyleBackColor = true;
			//
			//m_grpComparisonSymbolDisplay
			//
			this.m_grpComparisonSymbolDisplay.Controls.Add(this.m_chkShowSymbolsInReport);
			this.m_grpComparisonSymbolDisplay.Controls.Add(this.m_chkColoredSymbolsAndTextInReport);
			this.m_grpComparisonSymbolDisplay.Location = new System.Drawing.Point(200, 88);
			this.m_grpComparisonSymbolDisplay.Name = "m_grpComparisonSymbolDisplay";
			this.m_grpComparisonSymbolDisplay.Size = new System.Drawing.Size(186, 70);
			this.m_grpComparisonSymbolDisplay.TabIndex = 4;
			this.m_grpComparisonSymbolDisplay.TabStop = false;
			this.m_grpComparisonSymbolDisplay.Text = "In Reports";
			//
			//m_tbcOptions
			//
			this.m_tbcOptions.Anchor = (System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.m_tbcOptions.Controls.Add(this.TabPage1);
			this.m_tbcOptions.Controls.Add(this.TabPage2);
			this.m_tbcOptions.Controls.Add(this.TabPage3);
			this.m_tbcOptions.Controls.Add(this.m_tbpCommonOptions);
			this.m_tbcOptions.Location = new System.Drawing.Point(5, 5);
			this.m_tbcOptions.Name = "m_tbcOptions";
			this.m_tbcOptions.SelectedIndex = 0;
			this.m_tbcOptions.Size = new System.Drawing.Size(899, 554);
			this.m_tbcOptions.TabIndex = 0;
			//
			//TabPage1
			//
			this.TabPage1.Controls.Add(this.m_chkWarnIfUnreliableDueToSnapshotEngineChanges);
			this.TabPage1.Controls.Add(this.m_chkTakeSnapshotShowFilterSettings);
			this.TabPage1.Controls.Add(this.m_chkRememberLastWindowSizeAndPosition);
			this.TabPage1.Controls.Add(this.m_grpComparisonSymbolDisplayOnInterface);
			this.TabPage1.Controls.Add(this.m_lblNavigatorLevelBGColor);
			this.TabPage1.Controls.Add(this.m_grpComparisonSymbolDisplay);
			this.TabPage1.Controls.Add(this.m_grpPropertyComparisonCellHighlight);
			this.TabPage1.Controls.Add(this.m_grpElementTrackingDefaultBehaviors);
			this.TabPage1.Controls.Add(this.m_grpNavigationLevelHighlight);
			this.TabPage1.Location = new System.Drawing.Point(4, 22);
			this.TabPage1.Name = "TabPage1";
			this.TabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.TabPage1.Size = new System.Drawing.Size(891, 528);
			this.TabPage1.TabIndex = 0;
			this.TabPage1.Text = "Model Compare Launcher";
			this.TabPage1.UseVisualStyleBackColor = true;
			//
			//m_chkTakeSnapshotShowFilterSettings
			//
			this.m_chkTakeSnapshotShowFilterSettings.AutoSize = true;
			this.m_chkTakeSnapshotShowFilterSettings.Checked = true;
			this.m_chkTakeSnapshotShowFilterSettings.CheckState = System.Windows.Forms.CheckState.Checked;
			this.m_chkTakeSnapshotShowFilterSettings.Location = new System.Drawing.Point(11, 37);
			this.m_chkTakeSnapshotShowFilterSettings.Name = "m_chkTakeSnapshotShowFilterSettings";
			this.m_chkTakeSnapshotShowFilterSettings.Size = new System.Drawing.Size(226, 17);
			this.m_chkTakeSnapshotShowFilterSettings.TabIndex = 1;
			this.m_chkTakeSnapshotShowFilterSettings.Text = "Show filter settings when creating a snapshot";
			this.m_chkTakeSnapshotShowFilterSettings.UseVisualStyleBackColor = true;
			//
			//TabPage2
			//
			this.TabPage2.Controls.Add(this.m_lblSnapshotLibrariesDBNotShared);
			this.TabPage2.Controls.Add(this.grpSchedulerConfigurationsLibraryFolder);
			this.TabPage2.Controls.Add(this.m_grpSnapshotLibraryFolder);
			this.TabPage2.Location = new System.Drawing.Point(4, 22);
			this.TabPage2.Name = "TabPage2";
			this.TabPage2.Size = new System.Drawing.Size(891, 528);
			this.TabPage2.TabIndex = 2;
			this.TabPage2.Text = "Library Folders";
			this.TabPage2.UseVisualStyleBackColor = true;
			//
			//m_lblSnapshotLibrariesDBNotShared
			//
			this.m_lblSnapshotLibrariesDBNotShared.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.m_lblSnapshotLibrariesDBNotShared.AutoSize = true;
			this.m_lblSnapshotLibrariesDBNotShared.BackColor = System.Drawing.Color.Transparent;
			this.m_lblSnapshotLibrariesDBNotShared.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.m_lblSnapshotLibrariesDBNotShared.ForeColor = System.Drawing.Color.Red;
			this.m_lblSnapshotLibrariesDBNotShared.Location = new System.Drawing.Point(260, 4);
			this.m_lblSnapshotLibrariesDBNotShared.Name = "m_lblSnapshotLibrariesDBNotShared";
			this.m_lblSnapshotLibrariesDBNotShared.Size = new System.Drawing.Size(300, 13);
			this.m_lblSnapshotLibrariesDBNotShared.TabIndex = 0;
			this.m_lblSnapshotLibrariesDBNotShared.Text = "Library folders only available in admin database.";
			this.m_lblSnapshotLibrariesDBNotShared.Visible = false;
			//
			//grpSchedulerConfigurationsLibraryFolder
			//
			this.grpSchedulerConfigurationsLibraryFolder.Controls.Add(this.btnBrowse_SchedulerConfigurationsLibraryFolder);
			this.grpSchedulerConfigurationsLibraryFolder.Controls.Add(this.txtSchedulerConfigurationsLibraryFolder);
			this.grpSchedulerConfigurationsLibraryFolder.Location = new System.Drawing.Point(9, 82);
			this.grpSchedulerConfigurationsLibraryFolder.Name = "grpSchedulerConfigurationsLibraryFolder";
			this.grpSchedulerConfigurationsLibraryFolder.Size = new System.Drawing.Size(868, 49);
			this.grpSchedulerConfigurationsLibraryFolder.TabIndex = 1;
			this.grpSchedulerConfigurationsLibraryFolder.TabStop = false;
			this.grpSchedulerConfigurationsLibraryFolder.Text = "Scheduler configurations library folder";
			//
			//btnBrowse_SchedulerConfigurationsLibraryFolder
			//
			this.btnBrowse_SchedulerConfigurationsLibraryFolder.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.btnBrowse_SchedulerConfigurationsLibraryFolder.Location = new System.Drawing.Point(787, 17);
			this.btnBrowse_SchedulerConfigurationsLibraryFolder.Name = "btnBrowse_SchedulerConfigurationsLibraryFolder";
			this.btnBrowse_SchedulerConfigurationsLibraryFolder.Size = new System.Drawing.Size(75, 23);
			this.btnBrowse_SchedulerConfigurationsLibraryFolder.TabIndex = 1;
			this.btnBrowse_SchedulerConfigurationsLibraryFolder.Text = "Browse";
			this.btnBrowse_SchedulerConfigurationsLibraryFolder.UseVisualStyleBackColor = true;
			this.btnBrowse_SchedulerConfigurationsLibraryFolder.Click += new System.EventHandler(this.btnBrowse_SchedulerConfigurationsLibraryFolder_Click);
			//
			//txtSchedulerConfigurationsLibraryFolder
			//
			this.txtSchedulerConfigurationsLibraryFolder.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.txtSchedulerConfigurationsLibraryFolder.Location = new System.Drawing.Point(6, 19);
			this.txtSchedulerConfigurationsLibraryFolder.Name = "txtSchedulerConfigurationsLibraryFolder";
			this.txtSchedulerConfigurationsLibraryFolder.Size = new System.Drawing.Size(775, 20);
			this.txtSchedulerConfigurationsLibraryFolder.TabIndex = 0;
			//
			//m_grpSnapshotLibraryFolder
			//
			this.m_grpSnapshotLibraryFolder.Controls.Add(this.btnBrowse_SnapshotFiltersLibraryFolder);
			this.m_grpSnapshotLibraryFolder.Controls.Add(this.m_txtSnapshotFiltersLibraryFolder);
			this.m_grpSnapshotLibraryFolder.Location = new System.Drawing.Point(9, 27);
			this.m_grpSnapshotLibraryFolder.Name = "m_grpSnapshotLibraryFolder";
			this.m_grpSnapshotLibraryFolder.Size = new System.Drawing.Size(868, 49);
			this.m_grpSnapshotLibraryFolder.TabIndex = 0;
			this.m_grpSnapshotLibraryFolder.TabStop = false;
			this.m_grpSnapshotLibraryFolder.Text = "Snapshot filter library folder";
			//
			//btnBrowse_SnapshotFiltersLibraryFolder
			//
			this.btnBrowse_SnapshotFiltersLibraryFolder.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.btnBrowse_SnapshotFiltersLibraryFolder.Location = new System.Drawing.Point(787, 17);
			this.btnBrowse_SnapshotFiltersLibraryFolder.Name = "btnBrowse_SnapshotFiltersLibraryFolder";
			this.btnBrowse_SnapshotFiltersLibraryFolder.Size = new System.Drawing.Size(75, 23);
			this.btnBrowse_SnapshotFiltersLibraryFolder.TabIndex = 1;
			this.btnBrowse_SnapshotFiltersLibraryFolder.Text = "Browse";
			this.btnBrowse_SnapshotFiltersLibraryFolder.UseVisualStyleBackColor = true;
			this.btnBrowse_SnapshotFiltersLibraryFolder.Click += new System.EventHandler(this.btnBrowse_SnapshotFiltersLibraryFolder_Click);
			//
			//m_txtSnapshotFiltersLibraryFolder
			//
			this.m_txtSnapshotFiltersLibraryFolder.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.m_txtSnapshotFiltersLibraryFolder.Location = new System.Drawing.Point(6, 19);
			this.m_txtSnapshotFiltersLibraryFolder.Name = "m_txtSnapshotFiltersLibraryFolder";
			this.m_txtSnapshotFiltersLibraryFolder.Size = new System.Drawing.Size(775, 20);
			this.m_txtSnapshotFiltersLibraryFolder.TabIndex = 0;
			//
			//TabPage3
			//
			this.TabPage3.Controls.Add(this.m_grpScheduledSnapshotEmailOptions);
			this.TabPage3.Controls.Add(this.m_lblSchedulerFoldersNotAvailable);
			this.TabPage3.Controls.Add(this.m_pnlScheduledSnapshots);
			this.TabPage3.Location = new System.Drawing.Point(4, 22);
			this.TabPage3.Name = "TabPage3";
			this.TabPage3.Size = new System.Drawing.Size(891, 528);
			this.TabPage3.TabIndex = 3;
			this.TabPage3.Text = "Scheduled Snapshots";
			this.TabPage3.UseVisualStyleBackColor = true;
			//
			//m_grpScheduledSnapshotEmailOptions
			//
			this.m_grpScheduledSnapshotEmailOptions.Anchor = (System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.m_grpScheduledSnapshotEmailOptions.Controls.Add(this.m_ctlScheduledSnapshotEmailSettingsEditor);
			this.m_grpScheduledSnapshotEmailOptions.Location = new System.Drawing.Point(14, 209);
			this.m_grpScheduledSnapshotEmailOptions.Name = "m_grpScheduledSnapshotEmailOptions";
			this.m_grpScheduledSnapshotEmailOptions.Size = new System.Drawing.Size(418, 269);
			this.m_grpScheduledSnapshotEmailOptions.TabIndex = 3;
			this.m_grpScheduledSnapshotEmailOptions.TabStop = false;
			this.m_grpScheduledSnapshotEmailOptions.Text = "Email options";
			//
			//m_ctlScheduledSnapshotEmailSettingsEditor
			//
			this.m_ctlScheduledSnapshotEmailSettingsEditor.Location = new System.Drawing.Point(-7, 18);
			this.m_ctlScheduledSnapshotEmailSettingsEditor.Name = "m_ctlScheduledSnapshotEmailSettingsEditor";
			this.m_ctlScheduledSnapshotEmailSettingsEditor.Size = new System.Drawing.Size(426, 235);
			this.m_ctlScheduledSnapshotEmailSettingsEditor.TabIndex = 2;
			//
			//m_lblSchedulerFoldersNotAvailable
			//
			this.m_lblSchedulerFoldersNotAvailable.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.m_lblSchedulerFoldersNotAvailable.AutoSize = true;
			this.m_lblSchedulerFoldersNotAvailable.BackColor = System.Drawing.Color.Transparent;
			this.m_lblSchedulerFoldersNotAvailable.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.m_lblSchedulerFoldersNotAvailable.ForeColor = System.Drawing.Color.Red;
			this.m_lblSchedulerFoldersNotAvailable.Location = new System.Drawing.Point(263, 9);
			this.m_lblSchedulerFoldersNotAvailable.Name = "m_lblSchedulerFoldersNotAvailable";
			this.m_lblSchedulerFoldersNotAvailable.Size = new System.Drawing.Size(300, 13);
			this.m_lblSchedulerFoldersNotAvailable.TabIndex = 0;
			this.m_lblSchedulerFoldersNotAvailable.Text = "Library folders only available in admin database.";
			this.m_lblSchedulerFoldersNotAvailable.Visible = false;
			//
			//m_pnlScheduledSnapshots
			//
			this.m_pnlScheduledSnapshots.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.m_pnlScheduledSnapshots.Controls.Add(this.m_lblReplaceIllegalFileNameCharactersWith);
			this.m_pnlScheduledSnapshots.Controls.Add(this.m_lblDefaultSeparator);
			this.m_pnlScheduledSnapshots.Controls.Add(this.m_txtFileNameIllegalCharacterReplacementCharacter);
			this.m_pnlScheduledSnapshots.Controls.Add(this.lblScheduledSnapshotLogFilesFolder);
			this.m_pnlScheduledSnapshots.Controls.Add(this.txtAutoDeleteLogFilesOlderThanDays);
			this.m_pnlScheduledSnapshots.Controls.Add(this.lblAutoDeleteLogFilesOlderThanDays);
			this.m_pnlScheduledSnapshots.Controls.Add(this.txtScheduledSnapshotLogFilesFolder);
			this.m_pnlScheduledSnapshots.Controls.Add(this.chkAutoDeleteOldLogFiles);
			this.m_pnlScheduledSnapshots.Controls.Add(this.btnBrowseScheduledSnapshotLogFilesFolder);
			this.m_pnlScheduledSnapshots.Controls.Add(this.m_lblDateFormat);
			this.m_pnlScheduledSnapshots.Controls.Add(this.m_chkCreateScheduledSnapshotLogFiles);
			this.m_pnlScheduledSnapshots.Controls.Add(this.m_cboFileNameComponentsSeparator);
			this.m_pnlScheduledSnapshots.Controls.Add(this.m_cboDateFormat);
			this.m_pnlScheduledSnapshots.Controls.Add(this.m_chkShowSchedulerInstructions);
			this.m_pnlScheduledSnapshots.Location = new System.Drawing.Point(14, 28);
			this.m_pnlScheduledSnapshots.Name = "m_pnlScheduledSnapshots";
			this.m_pnlScheduledSnapshots.Size = new System.Drawing.Size(871, 170);
			this.m_pnlScheduledSnapshots.TabIndex = 1;
			//
			//m_lblReplaceIllegalFileNameCharactersWith
			//
			this.m_lblReplaceIllegalFileNameCharactersWith.AutoSize = true;
			this.m_lblReplaceIllegalFileNameCharactersWith.Location = new System.Drawing.Point(4, 85);
			this.m_lblReplaceIllegalFileNameCharactersWith.Name = "m_lblReplaceIllegalFileNameCharactersWith";
			this.m_lblReplaceIllegalFileNameCharactersWith.Size = new System.Drawing.Size(211, 13);
			this.m_lblReplaceIllegalFileNameCharactersWith.TabIndex = 5;
			this.m_lblReplaceIllegalFileNameCharactersWith.Text = "When should the log files be deleted rather than:";
			//
			//m_lblDefaultSeparator
			//
			this.m_lblDefaultSeparator.AutoSize = true;
			this.m_lblDefaultSeparator.Location = new System.Drawing.Point(3, 54);
			this.m_lblDefaultSeparator.Name = "m_lblDefaultSeparator";
			this.m_lblDefaultSeparator.Size = new System.Drawing.Size(144, 13);
			this.m_lblDefaultSeparator.TabIndex = 3;
			this.m_lblDefaultSeparator.Text = "Default filename separator:";
			//
			//m_txtFileNameIllegalCharacterReplacementCharacter
			//
			this.m_txtFileNameIllegalCharacterReplacementCharacter.Location = new System.Drawing.Point(273, 82);
			this.m_txtFileNameIllegalCharacterReplacementCharacter.Name = "m_txtFileNameIllegalCharacterReplacementCharacter";
			this.m_txtFileNameIllegalCharacterReplacementCharacter.Size = new System.Drawing.Size(50, 20);
			this.m_txtFileNameIllegalCharacterReplacementCharacter.TabIndex = 6;
			//
			//lblScheduledSnapshotLogFilesFolder
			//
			this.lblScheduledSnapshotLogFilesFolder.AutoSize = true;
			this.lblScheduledSnapshotLogFilesFolder.Enabled = false;
			this.lblScheduledSnapshotLogFilesFolder.Location = new System.Drawing.Point(43, 146);
			this.lblScheduledSnapshotLogFilesFolder.Name = "lblScheduledSnapshotLogFilesFolder";
			this.lblScheduledSnapshotLogFilesFolder.Size = new System.Drawing.Size(78, 13);
			this.lblScheduledSnapshotLogFilesFolder.TabIndex = 11;
			this.lblScheduledSnapshotLogFilesFolder.Text = "Log files folder:";
			//
			//txtAutoDeleteLogFilesOlderThanDays
			//
			this.txtAutoDeleteLogFilesOlderThanDays.Enabled = false;
			this.txtAutoDeleteLogFilesOlderThanDays.Location = new System.Drawing.Point(294, 118);
			this.txtAutoDeleteLogFilesOlderThanDays.Name = "txtAutoDeleteLogFilesOlderThanDays";
			this.txtAutoDeleteLogFilesOlderThanDays.Size = new System.Drawing.Size(29, 20);
			this.txtAutoDeleteLogFilesOlderThanDays.TabIndex = 9;
			this.txtAutoDeleteLogFilesOlderThanDays.Text = "30";
			//
			//lblAutoDeleteLogFilesOlderThanDays
			//
			this.lblAutoDeleteLogFilesOlderThanDays.AutoSize = true;
			this.lblAutoDeleteLogFilesOlderThanDays.Enabled = false;
			this.lblAutoDeleteLogFilesOlderThanDays.Location = new System.Drawing.Point(331, 121);
			this.lblAutoDeleteLogFilesOlderThanDays.Name = "lblAutoDeleteLogFilesOlderThanDays";
			this.lblAutoDeleteLogFilesOlderThanDays.Size = new System.Drawing.Size(29, 13);
			this.lblAutoDeleteLogFilesOlderThanDays.TabIndex = 10;
			this.lblAutoDeleteLogFilesOlderThanDays.Text = "days.";
			//
			//txtScheduledSnapshotLogFilesFolder
			//
			this.txtScheduledSnapshotLogFilesFolder.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.txtScheduledSnapshotLogFilesFolder.Enabled = false;
			this.txtScheduledSnapshotLogFilesFolder.Location = new System.Drawing.Point(137, 143);
			this.txtScheduledSnapshotLogFilesFolder.Name = "txtScheduledSnapshotLogFilesFolder";
			this.txtScheduledSnapshotLogFilesFolder.Size = new System.Drawing.Size(650, 20);
			this.txtScheduledSnapshotLogFilesFolder.TabIndex = 12;
			//
			//chkAutoDeleteOldLogFiles
			//
			this.chkAutoDeleteOldLogFiles.AutoSize = true;
			this.chkAutoDeleteOldLogFiles.Enabled = false;
			this.chkAutoDeleteOldLogFiles.Location = new System.Drawing.Point(137, 120);
			this.chkAutoDeleteOldLogFiles.Name = "chkAutoDeleteOldLogFiles";
			this.chkAutoDeleteOldLogFiles.Size = new System.Drawing.Size(145, 17);
			this.chkAutoDeleteOldLogFiles.TabIndex = 8;
			this.chkAutoDeleteOldLogFiles.Text = "Now, delete all older log files";
			this.chkAutoDeleteOldLogFiles.UseVisualStyleBackColor = true;
			//
			//btnBrowseScheduledSnapshotLogFilesFolder
			//
			this.btnBrowseScheduledSnapshotLogFilesFolder.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.btnBrowseScheduledSnapshotLogFilesFolder.Enabled = false;
			this.btnBrowseScheduledSnapshotLogFilesFolder.Location = new System.Drawing.Point(793, 141);
			this.btnBrowseScheduledSnapshotLogFilesFolder.Name = "btnBrowseScheduledSnapshotLogFilesFolder";
			this.btnBrowseScheduledSnapshotLogFilesFolder.Size = new System.Drawing.Size(75, 23);
			this.btnBrowseScheduledSnapshotLogFilesFolder.TabIndex = 13;
			this.btnBrowseScheduledSnapshotLogFilesFolder.Text = "Browse";
			this.btnBrowseScheduledSnapshotLogFilesFolder.UseVisualStyleBackColor = true;
			//
			//m_lblDateFormat
			//
			this.m_lblDateFormat.AutoSize = true;
			this.m_lblDateFormat.Location = new System.Drawing.Point(3, 27);
			this.m_lblDateFormat.Name = "m_lblDateFormat";
			this.m_lblDateFormat.Size = new System.Drawing.Size(100, 13);
			this.m_lblDateFormat.TabIndex = 1;
			this.m_lblDateFormat.Text = "Normal Date Format:";
			//
			//m_chkCreateScheduledSnapshotLogFiles
			//
			this.m_chkCreateScheduledSnapshotLogFiles.AutoSize = true;
			this.m_chkCreateScheduledSnapshotLogFiles.Location = new System.Drawing.Point(7, 120);
			this.m_chkCreateScheduledSnapshotLogFiles.Name = "m_chkCreateScheduledSnapshotLogFiles";
			this.m_chkCreateScheduledSnapshotLogFiles.Size = new System.Drawing.Size(89, 17);
			this.m_chkCreateScheduledSnapshotLogFiles.TabIndex = 7;
			this.m_chkCreateScheduledSnapshotLogFiles.Text = "Log all events";
			this.m_chkCreateScheduledSnapshotLogFiles.UseVisualStyleBackColor = true;
			this.m_chkCreateScheduledSnapshotLogFiles.CheckedChanged += new System.EventHandler(this.m_chkCreateScheduledSnapshotLogFiles_CheckedChanged);
			//
			//m_cboFileNameComponentsSeparator
			//
			this.m_cboFileNameComponentsSeparator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cboFileNameComponentsSeparator.FormattingEnabled = true;
			this.m_cboFileNameComponentsSeparator.Location = new System.Drawing.Point(158, 51);
			this.m_cboFileNameComponentsSeparator.Name = "m_cboFileNameComponentsSeparator";
			this.m_cboFileNameComponentsSeparator.Size = new System.Drawing.Size(165, 21);
			this.m_cboFileNameComponentsSeparator.TabIndex = 4;
			//
			//m_cboDateFormat
			//
			this.m_cboDateFormat.FormattingEnabled = true;
			this.m_cboDateFormat.Location = new System.Drawing.Point(158, 24);
			this.m_cboDateFormat.Name = "m_cboDateFormat";
			this.m_cboDateFormat.Size = new System.Drawing.Size(165, 21);
			this.m_cboDateFormat.TabIndex = 2;
			//
			//m_chkShowSchedulerInstructions
			//
			this.m_chkShowSchedulerInstructions.AutoSize = true;
			this.m_chkShowSchedulerInstructions.Checked = true;
			this.m_chkShowSchedulerInstructions.CheckState = System.Windows.Forms.CheckState.Checked;
			this.m_chkShowSchedulerInstructions.Location = new System.Drawing.Point(5, 3);
			this.m_chkShowSchedulerInstructions.Name = "m_chkShowSchedulerInstructions";
			this.m_chkShowSchedulerInstructions.Size = new System.Drawing.Size(158, 17);
			this.m_chkShowSchedulerInstructions.TabIndex = 0;
			this.m_chkShowSchedulerInstructions.Text = "Show Scheduler Instructions";
			this.m_chkShowSchedulerInstructions.UseVisualStyleBackColor = true;
			//
			//m_tbpCommonOptions
			//
			this.m_tbpCommonOptions.Controls.Add(this.m_lblDefaultFiltersNotAvailable);
			this.m_tbpCommonOptions.Controls.Add(this.m_pnlDefaultFilters);
			this.m_tbpCommonOptions.Location = new System.Drawing.Point(4, 22);
			this.m_tbpCommonOptions.Name = "m_tbpCommonOptions";
			this.m_tbpCommonOptions.Padding = new System.Windows.Forms.Padding(3);
			this.m_tbpCommonOptions.Size = new System.Drawing.Size(891, 528);
			this.m_tbpCommonOptions.TabIndex = 1;
			this.m_tbpCommonOptions.Text = "Common Options";
			this.m_tbpCommonOptions.UseVisualStyleBackColor = true;
			//
			//m_lblDefaultFiltersNotAvailable
			//
			this.m_lblDefaultFiltersNotAvailable.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.m_lblDefaultFiltersNotAvailable.AutoSize = true;
			this.m_lblDefaultFiltersNotAvailable.BackColor = System.Drawing.Color.Transparent;
			this.m_lblDefaultFiltersNotAvailable.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.m_lblDefaultFiltersNotAvailable.ForeColor = System.Drawing.Color.Red;
			this.m_lblDefaultFiltersNotAvailable.Location = new System.Drawing.Point(239, 5);
			this.m_lblDefaultFiltersNotAvailable.Name = "m_lblDefaultFiltersNotAvailable";
			this.m_lblDefaultFiltersNotAvailable.Size = new System.Drawing.Size(300, 13);
			this.m_lblDefaultFiltersNotAvailable.TabIndex = 0;
			this.m_lblDefaultFiltersNotAvailable.Text = "Library folders only available in admin database.";
			this.m_lblDefaultFiltersNotAvailable.Visible = false;
			//
			//m_pnlDefaultFilters
			//
			this.m_pnlDefaultFilters.Anchor = (System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.m_pnlDefaultFilters.Controls.Add(this.m_chkWarnRestrictiveFilter);
			this.m_pnlDefaultFilters.Controls.Add(this.m_lblDefaultFiltersInstructions);
			this.m_pnlDefaultFilters.Controls.Add(this.m_btnSaveFilters);
			this.m_pnlDefaultFilters.Controls.Add(this.m_btnOpenFilters);
			this.m_pnlDefaultFilters.Controls.Add(this.m_ctlDefaultExportFilters);
			this.m_pnlDefaultFilters.Location = new System.Drawing.Point(2, 22);
			this.m_pnlDefaultFilters.Name = "m_pnlDefaultFilters";
			this.m_pnlDefaultFilters.Size = new System.Drawing.Size(886, 503);
			this.m_pnlDefaultFilters.TabIndex = 5;
			//
			//m_chkWarnRestrictiveFilter
			//
			this.m_chkWarnRestrictiveFilter.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this.m_chkWarnRestrictiveFilter.AutoSize = true;
			this.m_chkWarnRestrictiveFilter.Checked = true;
			this.m_chkWarnRestrictiveFilter.CheckState = System.Windows.Forms.CheckState.Checked;
			this.m_chkWarnRestrictiveFilter.Location = new System.Drawing.Point(233, 482);
			this.m_chkWarnRestrictiveFilter.Name = "m_chkWarnRestrictiveFilter";
			this.m_chkWarnRestrictiveFilter.Size = new System.Drawing.Size(382, 17);
			this.m_chkWarnRestrictiveFilter.TabIndex = 4;
			this.m_chkWarnRestrictiveFilter.Text = "Warn that filter may cause property comparison results to be incomplete during sn" +
			"apshot";
			this.m_chkWarnRestrictiveFilter.UseVisualStyleBackColor = true;
			//
			//m_lblDefaultFiltersInstructions
			//
			this.m_lblDefaultFiltersInstructions.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.m_lblDefaultFiltersInstructions.Location = new System.Drawing.Point(4, 3);
			this.m_lblDefaultFiltersInstructions.Name = "m_lblDefaultFiltersInstructions";
			this.m_lblDefaultFiltersInstructions.Size = new System.Drawing.Size(876, 29);
			this.m_lblDefaultFiltersInstructions.TabIndex = 0;
			this.m_lblDefaultFiltersInstructions.Text = resources.GetString("lblAutoDeleteLogFilesInstructions.Text");
			//
			//m_btnSaveFilters
			//
			this.m_btnSaveFilters.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this.m_btnSaveFilters.Location = new System.Drawing.Point(99, 478);
			this.m_btnSaveFilters.Name = "m_btnSaveFilters";
			this.m_btnSaveFilters.Size = new System.Drawing.Size(89, 23);
			this.m_btnSaveFilters.TabIndex = 3;
			this.m_btnSaveFilters.Text = "Show LogFiles";
			this.m_btnSaveFilters.UseVisualStyleBackColor = true;
			this.m_btnSaveFilters.Click += new System.EventHandler(this.m_btnSaveFilters_Click);
			//
			//m_btnOpenFilters
			//
			this.m_btnOpenFilters.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this.m_btnOpenFilters.Location = new System.Drawing.Point(4, 478);
			this.m_btnOpenFilters.Name = "m_btnOpenFilters";
			this.m_btnOpenFilters.Size = new System.Drawing.Size(89, 23);
			this.m_btnOpenFilters.TabIndex = 2;
			this.m_btnOpenFilters.Text = "Show Scheduler";
			this.m_btnOpenFilters.UseVisualStyleBackColor = true;
			this.m_btnOpenFilters.Click += new System.EventHandler(this.m_btnOpenFilters_Click);
			//
			//m_ctlDefaultExportFilters
			//
			this.m_ctlDefaultExportFilters.Anchor = (System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.m_ctlDefaultExportFilters.Location = new System.Drawing.Point(2, 43);
			this.m_ctlDefaultExportFilters.MinimumSize = new System.Drawing.Size(880, 300);
			this.m_ctlDefaultExportFilters.Name = "m_ctlDefaultExportFilters";
			this.m_ctlDefaultExportFilters.Size = new System.Drawing.Size(880, 431);
			this.m_ctlDefaultExportFilters.TabIndex = 1;
			//
			//m_chkWarnIfUnreliableDueToSnapshotEngineChanges
			//
			this.m_chkWarnIfUnreliableDueToSnapshotEngineChanges.AutoSize = true;
			this.m_chkWarnIfUnreliableDueToSnapshotEngineChanges.Checked = true;
			this.m_chkWarnIfUnreliableDueToSnapshotEngineChanges.CheckState = System.Windows.Forms.CheckState.Checked;
			this.m_chkWarnIfUnreliableDueToSnapshotEngineChanges.Location = new System.Drawing.Point(11, 61);
			this.m_chkWarnIfUnreliableDueToSnapshotEngineChanges.Name = "m_chkWarnIfUnreliableDueToSnapshotEngineChanges";
			this.m_chkWarnIfUnreliableDueToSnapshotEngineChanges.Size = new System.Drawing.Size(436, 17);
			this.m_chkWarnIfUnreliableDueToSnapshotEngineChanges.TabIndex = 2;
			this.m_chkWarnIfUnreliableDueToSnapshotEngineChanges.Text = "Warn that comparison results may be inaccurate due to deployment update";
			this.m_chkWarnIfUnreliableDueToSnapshotEngineChanges.UseVisualStyleBackColor = true;
			//
			//frmOptions
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.m_btnCancel;
			this.ClientSize = new System.Drawing.Size(906, 594);
			this.Controls.Add(this.m_tbcOptions);
			this.Controls.Add(this.m_btnCancel);
			this.Controls.Add(this.m_btnOK);
			this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(922, 633);
			this.Name = "frmOptions";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "ModelCompare Options";
			this.m_grpComparisonSymbolDisplayOnInterface.ResumeLayout(false);
			this.m_grpComparisonSymbolDisplayOnInterface.PerformLayout();
			this.m_grpElementTrackingDefaultBehaviors.ResumeLayout(false);
			this.m_grpElementTrackingDefaultBehaviors.PerformLayout();
			this.m_grpNavigationLevelHighlight.ResumeLayout(false);
			this.m_grpNavigationLevelHighlight.PerformLayout();
			this.m_grpPropertyComparisonCellHighlight.ResumeLayout(false);
			this.m_grpPropertyComparisonCellHighlight.PerformLayout();
			this.m_grpComparisonSymbolDisplay.ResumeLayout(false);
			this.m_grpComparisonSymbolDisplay.PerformLayout();
			this.m_tbcOptions.ResumeLayout(false);
			this.TabPage1.ResumeLayout(false);
			this.TabPage1.PerformLayout();
			this.TabPage2.ResumeLayout(false);
			this.TabPage2.PerformLayout();
			this.grpSchedulerConfigurationsLibraryFolder.ResumeLayout(false);
			this.grpSchedulerConfigurationsLibraryFolder.PerformLayout();
			this.m_grpSnapshotLibraryFolder.ResumeLayout(false);
			this.m_grpSnapshotLibraryFolder.PerformLayout();
			this.TabPage3.ResumeLayout(false);
			this.TabPage3.PerformLayout();
			this.m_grpScheduledSnapshotEmailOptions.ResumeLayout(false);
			this.m_pnlScheduledSnapshots.ResumeLayout(false);
			this.m_pnlScheduledSnapshots.PerformLayout();
			this.m_tbpCommonOptions.ResumeLayout(false);
			this.m_tbpCommonOptions.PerformLayout();
			this.m_pnlDefaultFilters.ResumeLayout(false);
			this.m_pnlDefaultFilters.PerformLayout();
			this.ResumeLayout(false);
		}
		
		#endregion
		
		#region "Event Handlers"

		/// <summary>
		/// DebuggerStepThrough makes the debugger step over this handler rather than into it.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		private void m_btnCancel_Click(object sender, System.EventArgs e)
		{
			try {
				// The designer also sets this button as CancelButton, so pressing Escape runs the
				// same close path. Nothing edited in the dialog is saved.
				this.Close();
			} catch (Exception ex) {
				Common.ShowError(ex, "Error", this);
			}
		}
		
		[System.Diagnostics.DebuggerStepThrough()]
		private void m_btnOK_Click(object sender, System.EventArgs e)
		{
			try {
				// The same settings object is used for validation and for saving, so the
				// admin-database check gives the same answer at both points unless the object
				// changes in between.
				DeployableModelCompareSettings m_Settings = Common.GetSettings();

				if (m_Settings.IsAdminDatabase()) {
					// All validation messages accumulate in this one log instead of stopping at
					// the first error, so the user sees every problem at once.
					TELBEZO.Util.LoggingTools.EventLoggingDSFunctions oConfigurationErrorLog = new TELBEZO.Util.LoggingTools.EventLoggingDSFunctions(Common.GetApplicationName(), true, false, false);
					string oSourceDesc = "ModelCompare Options Window";
					string errString = string.Empty;

					// An empty or whitespace path and a path that does not exist are reported
					// separately; only one of the two messages is logged per folder.
					if (string.IsNullOrWhiteSpace(m_txtSnapshotFiltersLibraryFolder.Text)) {
						errString = "No library folder text has been entered.";
						oConfigurationErrorLog.AddEvent(SeverityLevel.Error, errString, oSourceDesc);
					} else if (!Directory.Exists(m_txtSnapshotFiltersLibraryFolder.Text)) {
						errString = string.Format("The library folder \"{0}\" is not available.", m_txtSnapshotFiltersLibraryFolder.Text);
						oConfigurationErrorLog.AddEvent(SeverityLevel.Error, errString, oSourceDesc);
					}

					if (string.IsNullOrWhiteSpace(txtSchedulerConfigurationsLibraryFolder.Text)) {
						errString = "No library folder text has been entered.";
						oConfigurationErrorLog.AddEvent(SeverityLevel.Error, errString, oSourceDesc);
					} else if (!Directory.Exists(txtSchedulerConfigurationsLibraryFolder.Text)) {
						errString = string.Format("The library folder \"{0}\" is not available.", txtSchedulerConfigurationsLibraryFolder.Text);
						oConfigurationErrorLog.AddEvent(SeverityLevel.Error, errString, oSourceDesc);
					}

					int iConvertResult;
					// This check guarantees that the int.Parse call in the save section cannot
					// fail, because saving only happens after this same admin branch has found no
					// errors.
					if (!int.TryParse(txtAutoDeleteLogFilesOlderThanDays.Text, out iConvertResult)) {
						errString = "The wait time before starting a scheduled snapshot is not valid.";
						oConfigurationErrorLog.AddEvent(SeverityLevel.Error, errString, oSourceDesc);
					}

					// The log folder is only required when logging is enabled. With logging off,
					// an empty or missing folder is accepted and saved as typed.
					if (m_chkCreateScheduledSnapshotLogFiles.Checked) {
						if (string.IsNullOrWhiteSpace(txtScheduledSnapshotLogFilesFolder.Text)) {
							errString = "No log file folder has been entered.";
							oConfigurationErrorLog.AddEvent(SeverityLevel.Error, errString, oSourceDesc);
						} else if (!Directory.Exists(txtScheduledSnapshotLogFilesFolder.Text)) {
							errString = string.Format("The log file folder \"{0}\" is not available.", txtScheduledSnapshotLogFilesFolder.Text);
							oConfigurationErrorLog.AddEvent(SeverityLevel.Error, errString, oSourceDesc);
						}
					}

					// Errors from the email editor are merged into the same log, so an invalid
					// SMTP setting also blocks saving.
					TELBEZO.Util.LoggingTools.EventLoggingDS ctlcheck = m_ctlScheduledSnapshotEmailSettingsEditor.ValidateData(true);
					oConfigurationErrorLog.EventLoggingDS.Merge(ctlcheck);

					// Validation runs before any Save call, so when errors exist none of the
					// settings, user or admin, are written and the dialog stays open for
					// correction.
					if (oConfigurationErrorLog.EventLoggingDS.GetEventCount(SeverityLevel.Error) > 0) {
						TELBEZO.Util.LoggingTools.frmErrorsOrWarnings oForm = new TELBEZO.Util.LoggingTools.frmErrorsOrWarnings(new TELBEZO.Util.LoggingTools.ErrorsOrWarningsViewerSettings(oConfigurationErrorLog.EventLoggingDS, "Error Log for Scheduler Configuration", "The following error or errors were encountered.", false, true, false, false, false, null));
						oForm.ShowDialog(this);
						return;
					}
				}

				// User-level settings are written for every user, whether or not the admin
				// database is in use.
				TELBEZO.RET.ModelCompare.Properties.Settings.Default.RememberLastWindowSizeAndPosition = m_chkRememberLastWindowSizeAndPosition.Checked;
				TELBEZO.RET.ModelCompare.Properties.Settings.Default.TakeSnapshotShowFilterSettings = m_chkTakeSnapshotShowFilterSettings.Checked;
				TELBEZO.RET.ModelCompare.Properties.Settings.Default.WarnRestrictiveFilter = m_chkWarnRestrictiveFilter.Checked;
				UserSettings.Default.WarnIfUnreliableDueToSnapshotEngineChanges = m_chkWarnIfUnreliableDueToSnapshotEngineChanges.Checked;
				TELBEZO.RET.ModelCompare.Properties.Settings.Default.ShowComparisonSymbolsOnInterface = m_chkShowSymbolsOnInterface.Checked;
				TELBEZO.RET.ModelCompare.Properties.Settings.Default.ShowComparisonSymbolsInReport = m_chkShowSymbolsInReport.Checked;
				TELBEZO.RET.ModelCompare.Properties.Settings.Default.ColoredComparisonSymbolsAndTextOnInterface = m_chkColoredSymbolsAndTextOnInterface.Checked;
				TELBEZO.RET.ModelCompare.Properties.Settings.Default.ColoredComparisonSymbolsAndTextInReport = m_chkColoredSymbolsAndTextInReport.Checked;
				// Only the level and comparison flags are stored; choosing a Custom radio button
				// leaves both false, which the constructor reads back as Custom.
				TELBEZO.RET.ModelCompare.Properties.Settings.Default.ColoredNodeBackgroundBasedOnLevel = m_rbnLevelBasedBGColorForNavigationLevels.Checked;
				TELBEZO.RET.ModelCompare.Properties.Settings.Default.ColoredNodeBackgroundBasedOnComparison = m_rbnComparisonBasedBGColorForNavigationLevels.Checked;
				TELBEZO.RET.ModelCompare.Properties.Settings.Default.ColoredCellBackgroundBasedOnLevel = m_rbnLevelBasedParameterBGColorOnInterface.Checked;
				TELBEZO.RET.ModelCompare.Properties.Settings.Default.ColoredCellBackgroundBasedOnComparison = m_rbnComparisonBasedParameterBGColorOnInterface.Checked;
				TELBEZO.RET.ModelCompare.Properties.Settings.Default.DisplayElementsAffectedBySelectedMaterials = m_chkDisplayElementsAffectedBySelectedMaterials.Checked;
				TELBEZO.RET.ModelCompare.Properties.Settings.Default.DisplayElementsInSelectedLevels = m_chkDisplayElementsInSelectedLevels.Checked;
				TELBEZO.RET.ModelCompare.Properties.Settings.Default.NavigateToView = m_chkNavigateToView.Checked;
				// Both stores are saved before the admin settings. If a later step throws, these
				// values stay saved, the error is shown, and the form remains open.
				TELBEZO.RET.ModelCompare.Properties.Settings.Default.Save();
				UserSettings.Default.Save();

				if (m_Settings.IsAdminDatabase()) {
					m_Settings.SnapshotFiltersLibraryFolder = m_txtSnapshotFiltersLibraryFolder.Text;
					m_Settings.SchedulerConfigurationsLibraryFolder = txtSchedulerConfigurationsLibraryFolder.Text;

					m_Settings.ShowSchedulerInstructions = m_chkShowSchedulerInstructions.Checked;
					m_Settings.DateFormat = m_cboDateFormat.Text;

					// Reverse of the constructor's mapping. Index 0 or any unexpected index stores
					// an empty string, meaning no separator.
					switch (m_cboFileNameComponentsSeparator.SelectedIndex) {
						case 1:
							m_Settings.DefaultFileNameComponentSeparatorCharacter = "_";
							break;
						case 2:
							m_Settings.DefaultFileNameComponentSeparatorCharacter = "-";
							break;
						case 3:
							m_Settings.DefaultFileNameComponentSeparatorCharacter = "#";
							break;
						case 4:
							m_Settings.DefaultFileNameComponentSeparatorCharacter = "!";
							break;
						default:
							m_Settings.DefaultFileNameComponentSeparatorCharacter = "";
							break;
					}

					m_Settings.FileNameIllegalCharacterReplacementCharacter = m_txtFileNameIllegalCharacterReplacementCharacter.Text;

					m_Settings.CreateScheduledSnapshotLogFiles = m_chkCreateScheduledSnapshotLogFiles.Checked;
					m_Settings.AutoDeleteOldLogFiles = chkAutoDeleteOldLogFiles.Checked;
					// Safe to parse here because the same admin branch returned early if TryParse
					// failed on this text.
					m_Settings.AutoDeleteLogFilesOlderThanDays = int.Parse(txtAutoDeleteLogFilesOlderThanDays.Text);
					m_Settings.ScheduledSnapshotLogFilesFolder = txtScheduledSnapshotLogFilesFolder.Text;
					m_Settings.Save();

					// The editor's values are copied into the shared SMTP settings before they are
					// saved; reversing these two calls would save the old values.
					if (!Common.IsSmtpSettingsReadOnly()) {
						m_ctlScheduledSnapshotEmailSettingsEditor.StoreCurrentSettings(true);

						Common.SaveSmtpSettings();
					}
				}

				// Default filters are replaced only for administrators; for other users any edits
				// in the disabled panel are discarded.
				if (Common.GetSettings().IsAdministrator()) {
					Common.SetDefaultFilters(this.m_ctlDefaultExportFilters.GetProjectDataFilters());
				}

				this.Close();
			} catch (Exception ex) {
				Common.ShowError(ex, "Error", this);
			}
		}

		[System.Diagnostics.DebuggerStepThrough()]
		private void m_btnOpenFilters_Click(object sender, System.EventArgs e)
		{
			try {
				// Created once per process and configured at creation, so later clicks reuse the
				// same filter, title and last file name.
				if (m_dlgOpenFilters == null) {
					m_dlgOpenFilters = new OpenFileDialog();
					m_dlgOpenFilters.Filter = TELBEZO.Revit.DashboardDAL.GetProjectDataFilters.GetFileDialogFilters(true);
					m_dlgOpenFilters.Multiselect = false;
					m_dlgOpenFilters.CheckFileExists = true;
					m_dlgOpenFilters.Title = "Open filters";
				}

				// Cancel leaves the filter editor unchanged. A file that fails to load raises an
				// exception, which is reported with its own caption.
				if (m_dlgOpenFilters.ShowDialog(this) == DialogResult.Cancel) {
					return;
				}

				// Loading only replaces what the editor shows; nothing is stored until OK saves
				// the filters for an administrator.
				TELBEZO.Revit.DashboardDAL.GetProjectDataFilters oFilters = TELBEZO.Revit.DashboardDAL.GetProjectDataFilters.Load(m_dlgOpenFilters.FileName);
				this.m_ctlDefaultExportFilters.SetProjectDataFilters(oFilters);
			} catch (Exception ex) {
				Common.ShowError(ex, "Error opening filters", this);
			}
		}

		[System.Diagnostics.DebuggerStepThrough()]
		private void m_btnSaveFilters_Click(object sender, System.EventArgs e)
		{
			try {
				// Lazily created and shared like the open dialog; CheckFileExists is not set, so a
				// new file name is accepted.
				if (m_dlgSaveFilters == null) {
					m_dlgSaveFilters = new SaveFileDialog();
					m_dlgSaveFilters.Filter = TELBEZO.Revit.DashboardDAL.GetProjectDataFilters.GetFileDialogFilters(true);
					m_dlgSaveFilters.Title = "Save Filters";
				}

				if (m_dlgSaveFilters.ShowDialog(this) == DialogResult.Cancel) {
					return;
				}

				// Writes the editor's current filters straight to the chosen file, independent of
				// OK or Cancel.
				this.m_ctlDefaultExportFilters.GetProjectDataFilters().Save(m_dlgSaveFilters.FileName);
			} catch (Exception ex) {
				Common.ShowError(ex, "Error saving filters", this);
			}
		}

		[System.Diagnostics.DebuggerStepThrough()]
		private void btnBrowse_SnapshotFiltersLibraryFolder_Click(object sender, System.EventArgs e)
		{
			try {
				// A new browser is created on each click. It is seeded with the current text, so
				// it opens at the typed path.
				TELBEZO.Util.CommonDialogs.FolderBrowserDialogEx oFolderBrowserDialog = new FolderBrowserDialogEx();

				oFolderBrowserDialog.ShowSavedUNCPaths = Common.GetSettings().FolderBrowserShowsSavedUNCPaths;
				oFolderBrowserDialog.Description = "Snapshot filter library folder";
				oFolderBrowserDialog.SelectedPath = m_txtSnapshotFiltersLibraryFolder.Text;

				// Cancel keeps the existing text; any folder picked here is checked for existence
				// only when OK is pressed.
				if (oFolderBrowserDialog.ShowDialog(this) == DialogResult.Cancel) {
					return;
				}

				m_txtSnapshotFiltersLibraryFolder.Text = oFolderBrowserDialog.SelectedPath;
			} catch (Exception ex) {
				Common.ShowError(ex, "Error", this);
			}
		}

		[System.Diagnostics.DebuggerStepThrough()]
		private void btnBrowse_SchedulerConfigurationsLibraryFolder_Click(object sender, System.EventArgs e)
		{
			try {
				// Same pattern as the snapshot folder browser, applied to the scheduler
				// configurations folder text box.
				TELBEZO.Util.CommonDialogs.FolderBrowserDialogEx oFolderBrowserDialog = new FolderBrowserDialogEx();

				oFolderBrowserDialog.ShowSavedUNCPaths = Common.GetSettings().FolderBrowserShowsSavedUNCPaths;
				oFolderBrowserDialog.Description = "Scheduler configurations library folder";
				oFolderBrowserDialog.SelectedPath = txtSchedulerConfigurationsLibraryFolder.Text;

				if (oFolderBrowserDialog.ShowDialog(this) == DialogResult.Cancel) {
					return;
				}

				txtSchedulerConfigurationsLibraryFolder.Text = oFolderBrowserDialog.SelectedPath;
			} catch (Exception ex) {
				Common.ShowError(ex, "Error", this);
			}
		}

		[System.Diagnostics.DebuggerStepThrough()]
		private void m_chkCreateScheduledSnapshotLogFiles_CheckedChanged(object sender, System.EventArgs e)
		{
			try {
				// Every control that depends on logging takes the checkbox state, so unchecking
				// disables the auto-delete and folder controls together. These controls still sit
				// inside the scheduler panel, which stays disabled outside the admin database.
				chkAutoDeleteOldLogFiles.Enabled = m_chkCreateScheduledSnapshotLogFiles.Checked;
				txtAutoDeleteLogFilesOlderThanDays.Enabled = m_chkCreateScheduledSnapshotLogFiles.Checked;
				lblAutoDeleteLogFilesOlderThanDays.Enabled = m_chkCreateScheduledSnapshotLogFiles.Checked;
				lblScheduledSnapshotLogFilesFolder.Enabled = m_chkCreateScheduledSnapshotLogFiles.Checked;
				txtScheduledSnapshotLogFilesFolder.Enabled = m_chkCreateScheduledSnapshotLogFiles.Checked;
				btnBrowseScheduledSnapshotLogFilesFolder.Enabled = m_chkCreateScheduledSnapshotLogFiles.Checked;
			} catch (Exception ex) {
				Common.ShowError(ex, "Error", this);
			}
		}
		#endregion

		#endregion
		
	}
}
