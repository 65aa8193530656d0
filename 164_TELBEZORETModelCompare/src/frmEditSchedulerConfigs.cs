/*
 * A modal Windows Forms editor that builds, opens, validates and saves scheduler configuration
 * files for a non-family Revit document. On construction and on Reset, loadData fills the controls
 * with built-in defaults, and loadConfigsData merges the document's naming parameters into
 * whatever data is shown. saveConfigsData reads the controls back into a SchedulerConfigData.
 * After every load or save, savedSchedulerConfigs holds a snapshot of the controls.
 * getSchedulerConfigsData compares hash strings against that snapshot, so Reset, Open and closing
 * the form ask before discarding edits. The document's source parameters and project information
 * are fetched once per form instance and cached in fields.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using TELBEZO.Util.CommonDialogs;
using Autodesk.Revit.DB;
using TELBEZO.Revit.UserControls;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.DashboardDAL;
using TELBEZO.Util.LoggingTools;


namespace TELBEZO.RET.ModelCompare
{
	/// <summary>
	/// The form keeps the document and the caches it builds from it. It also keeps the current
	/// file's full path and name, and the last snapshot used for unsaved-change detection.
	/// </summary>
	internal class frmEditSchedulerConfigs : System.Windows.Forms.Form
	{
		/// <summary>
		/// The folder browser is static, so every instance of this form shares it. It keeps the
		/// last chosen folder between uses, and it is created only once, by whichever constructor
		/// runs first.
		/// </summary>
		internal static FolderBrowserDialogEx fbdEdit;

		// Parameterized Naming controls
		NamingParameterDS sourceParametersList = null;
		/// <summary>
		/// This cache is filled by getProjectInfoParameterValues on first use and reused
		/// afterwards, so the project data is queried at most once per form instance.
		/// </summary>
		DashboardDS projectInfoParams = null;
		/// <summary>
		/// This is a static list of built-in parameter ids. Only these built-in project information
		/// parameters are offered as naming sources; parameters that are not built in are always
		/// offered. It is filled once and shared across instances.
		/// </summary>
		private static List<int> builtInParamsIdList = null;

		/// <summary>
		/// This must be a non-family document. The constructor checks that before storing it, and
		/// the cached source parameter and project information lookups read from it.
		/// </summary>
		private Document Document;
		/// <summary>
		/// An empty string means no file has been opened or saved yet. tsbValidateSaveAs_Click then
		/// falls through to the Save As prompt instead of overwriting a file.
		/// </summary>
		private string fileNamePathName;
		private string fileNameNoPath;
		/// <summary>
		/// This is the snapshot of the control values as last loaded or saved.
		/// getSchedulerConfigsData compares the current control values against it to decide whether
		/// there are unsaved changes.
		/// </summary>
		private SchedulerConfigData savedSchedulerConfigs;

		#region Designer Fields
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label lblCreateSubfolder;
		private System.Windows.Forms.CheckBox cbCreateTimeSubfolder;
		private System.Windows.Forms.CheckBox cbCreateSubfolder;
		private System.Windows.Forms.Label lblSaveToFolderNote;
		private System.Windows.Forms.Button cmdFBDEdit;
		private System.Windows.Forms.TextBox txtSaveToFolder;
		private System.Windows.Forms.Label lblSaveToFolder;
		private System.Windows.Forms.Label lblFilterSettingsFile;
		private System.Windows.Forms.TextBox txtFilterSettingsFile;
		private System.Windows.Forms.Button cmdFiltersBrowse;
		private System.Windows.Forms.GroupBox grpFileNaming;
		private TELBEZO.Revit.UserControls.ctlParameterizedNaming ctlParameterizedNaming;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton tsbReset;
		private System.Windows.Forms.ToolStripButton tsbOpenFile;
		private System.Windows.Forms.ToolStripButton tsbSave;
		private System.Windows.Forms.ToolStripButton tsbSaveAs;
		private System.Windows.Forms.OpenFileDialog ofdOpenFilters;
		private System.Windows.Forms.OpenFileDialog ofdOpenFile;
		private System.Windows.Forms.SaveFileDialog sfdSaveFAsDialog;
		#endregion

		/// <exception cref="System.ArgumentNullException">If the specified <paramref name="doc"/> is null.</exception>
		/// <exception cref="System.ArgumentOutOfRangeException">If the specified <paramref name="doc"/> is a family document.</exception>
		/// <exception cref="TELBEZO.Util.CommonDialogs.FolderBrowserDialogCreationException">If failure is encountered creating a FolderBrowserDialogEx.</exception>
		public frmEditSchedulerConfigs ( Document doc )
		{
			this.fileNamePathName = string.Empty;
			this.fileNameNoPath = string.Empty;

			// The document is checked before InitializeComponent runs, so an invalid argument
			// never builds any controls.
			if ( doc == null ) {
				throw new ArgumentNullException( "doc" );
			}
			if ( doc.IsFamilyDocument ) {
				throw new ArgumentOutOfRangeException( "doc", "doc must not be a family document." );
			}

			this.InitializeComponent();
			
			this.Document = doc;
			
			// The list is filled only when it is still null. Later instances reuse the same eleven
			// ids.
			if ( builtInParamsIdList == null ) {
				builtInParamsIdList = new List<int>();
				builtInParamsIdList.Add( ( int ) BuiltInParameter.PROJECT_ADDRESS );
				builtInParamsIdList.Add( ( int ) BuiltInParameter.PROJECT_BUILDING_NAME );
				builtInParamsIdList.Add( ( int ) BuiltInParameter.PROJECT_IMAGE );
				builtInParamsIdList.Add( ( int ) BuiltInParameter.PROJECT_ISSUE_DATE );
				builtInParamsIdList.Add( ( int ) BuiltInParameter.PROJECT_NAME );
				builtInParamsIdList.Add( ( int ) BuiltInParameter.PROJECT_NUMBER );
				builtInParamsIdList.Add( ( int ) BuiltInParameter.PROJECT_ORGANIZATION_DESCRIPTION );
				builtInParamsIdList.Add( ( int ) BuiltInParameter.PROJECT_ORGANIZATION_NAME );
				builtInParamsIdList.Add( ( int ) BuiltInParameter.PROJECT_STATUS );
				builtInParamsIdList.Add( ( int ) BuiltInParameter.CLIENT_NAME );
				builtInParamsIdList.Add( ( int ) BuiltInParameter.PROJECT_AUTHOR );				
			}

			// The shared dialog starts in the folder of the current model.
			// GetCurrentDocModelLocation or GetDirectoryName may fail, for example for an unsaved
			// model, and any exception is swallowed so the dialog simply opens at its own default.
			if ( fbdEdit == null ) {
				fbdEdit = new FolderBrowserDialogEx();
				fbdEdit.ShowSavedUNCPaths = Common.GetExportDataSettings().FolderBrowserShowsSavedUNCPaths;
				try {
					fbdEdit.SelectedPath = Path.GetDirectoryName( Common.GetCurrentDocModelLocation( true ).PathName );
				} catch {
					; // Do nothing
				}
			}

			this.ofdOpenFilters.Title = "Choose Snapshot Filter Settings File";
			this.ofdOpenFilters.Multiselect = false;
			this.ofdOpenFilters.Filter = GetProjectDataFilters.GetFileDialogFilters( true );
			// The initial directory is set only when the library folder exists. Otherwise the
			// dialog keeps its default, and cmdFiltersBrowse_Click retries the library folder if
			// the directory is still blank.
			if ( Directory.Exists( Common.GetExportDataSettings().SnapshotFiltersLibraryFolder ) ) {
				this.ofdOpenFilters.InitialDirectory = Common.GetExportDataSettings().SnapshotFiltersLibraryFolder;
			}

			this.sfdSaveFAsDialog.InitialDirectory = Common.GetExportDataSettings().SchedulerConfigurationsLibraryFolder;
			// loadData must run last, because it needs both the Document and the initialized
			// controls to fill in the defaults and take the first snapshot.
			this.loadData();
		}

		#region Local Data
		/// <exception cref="System.ArgumentNullException">If the szSource or <paramref name="doc"/> parameter is null.</exception>
		/// <exception cref="System.ArgumentOutOfRangeException">If the specified <paramref name="doc"/> is a family document.</exception>
		private ParameterizedNamingData getDefaultParameterizedNamingData ()
		{
			// These defaults form the starting naming scheme for a new configuration. The name
			// gets a " - " plus the performance indicator extension as a suffix, uses no date or
			// time stamp, and shows the bracketed parameter name when a parameter has no value.
			ParameterizedNamingData pnd = new ParameterizedNamingData();
			pnd.AdditionalSuffix = " - " + Common.PerformanceIndicatorFileExtension;
			pnd.AppendDateAndTimeStamp = false;
			pnd.CustomText1 = string.Empty;
			pnd.CustomText2 = string.Empty;
			pnd.DateFormat = Common.GetExportDataSettings().DateFormat;
			pnd.DiscardParametersNotFoundInSourceList = false;
			pnd.EventLoggingSourceDescription = "Built-in Default Defaults";

			// This call builds or reuses the cached source parameter list, so the same row set
			// later merged by loadConfigsData also becomes the default first source list.
			NamingParameterDS namingParamDS = this.getSourceParamsAndValues( Common.GetExportDataSettings().DateFormat, this.Document );

			pnd.FirstSourceParametersList = namingParamDS;
			// Characters that Windows does not allow in file names are replaced with the
			// configured replacement character when a name is built.
			pnd.InvalidNameCharacters = Path.GetInvalidFileNameChars();
			pnd.NameComponentSeparator = Common.GetExportDataSettings().DefaultFileNameComponentSeparatorCharacter;
			pnd.ReplaceInvalidNameCharsWith = Common.GetExportDataSettings().FileNameIllegalCharacterReplacementCharacter;
			pnd.SelectedParametersDescription = "Selected Built-In Defaults";
			pnd.SourceParameters1Description = "Selected Source Parameters";
			pnd.UseParamNameInBracketsIfNoValueFound = true;

			return pnd;
		}

		/// <exception cref="System.ArgumentNullException">If the szSource or <paramref name="doc"/> parameter is null.</exception>
		/// <exception cref="System.ArgumentOutOfRangeException">If the specified <paramref name="doc"/> is a family document.</exception>
		private NamingParameterDS getSourceParamsAndValues ( string szSourceDateTimeFormat, Document doc )
		{
			// The list is built only on the first call. Later calls return the cached rows
			// unchanged, even with a different date format or document, and keep the Date and Time
			// values taken on that first call.
			if ( this.sourceParametersList == null ) {
				if ( doc == null ) {
					throw new ArgumentNullException( "doc" );
				}
				if ( doc.IsFamilyDocument ) {
					throw new ArgumentOutOfRangeException( "doc", "doc must not be a family document." );
				}

				this.sourceParametersList = new NamingParameterDS();

				// A document that has never been saved has an empty PathName, so "Untitled" stands
				// in for its title.
				string docTitle = "Untitled";
				string pathName = doc.PathName;
				if ( !string.IsNullOrWhiteSpace(pathName)) {
					docTitle = System.IO.Path.GetFileNameWithoutExtension( pathName );
				}

				int iSortOrder = 0;
				DateTime thisDateTime = DateTime.Now;

				// The three fixed rows take sort orders 0, 1 and 2. Date uses the caller's format,
				// while Time always uses the 24-hour "HH:mm:ss" pattern.
				this.sourceParametersList.NamingParameter.AddNamingParameterRow( "Document Title", docTitle, false, false, true, iSortOrder, null );
				iSortOrder++;
				this.sourceParametersList.NamingParameter.AddNamingParameterRow( "Date", thisDateTime.ToString( szSourceDateTimeFormat ), false, false, true, iSortOrder, null );
				iSortOrder++;
				this.sourceParametersList.NamingParameter.AddNamingParameterRow( "Time", thisDateTime.ToString( "HH:mm:ss" ), false, false, true, iSortOrder, null );

				DashboardDS projectInfoParameterValues = this.getProjectInfoParameterValues( doc );

				bool includeParameter = true;
				NamingParameterDS pSourceParam = new NamingParameterDS();
				SortedList<string, NamingParameterDS.NamingParameterRow> sourceParams = new SortedList<string, NamingParameterDS.NamingParameterRow>();
				NamingParameterDS.NamingParameterRow tempSourceRow = null;
				// Project information rows go into a SortedList keyed by name, which drops later
				// duplicates of a name already added and orders the rest by name. A built-in
				// parameter whose id is not in builtInParamsIdList is skipped and its name is not
				// recorded.
				foreach ( DashboardDS.ProjectInfoParameterRow pip in projectInfoParameterValues.ProjectInfoParameter ) {
					if ( !sourceParams.ContainsKey( pip.Name ) ) {
						includeParameter = true;
						if ( pip.IsBuiltIn && !builtInParamsIdList.Contains( pip.BuiltInParameterID ) ) {
							includeParameter = false;
						}
						if ( includeParameter ) {
							tempSourceRow = pSourceParam.NamingParameter.AddNamingParameterRow( pip.Name, pip.ValueAsString, false, false, true, 0, null );
							sourceParams.Add( pip.Name, tempSourceRow );
						}
					}
				}
					
				// Now tranfer to the real sourceParametersList
				foreach ( NamingParameterDS.NamingParameterRow npr in sourceParams.Values ) {
					iSortOrder++;
					npr.SortOrder = iSortOrder;
					this.sourceParametersList.NamingParameter.ImportRow( npr );
				}
			}
			return this.sourceParametersList;
		}

		/// <exception cref="System.ArgumentNullException">If the szSource or <paramref name="doc"/> parameter is null.</exception>
		/// <exception cref="System.ArgumentOutOfRangeException">If the specified <paramref name="doc"/> is a family document.</exception>
		private DashboardDS getProjectInfoParameterValues ( Document doc )
		{
			// The cache means the possibly slow project data query runs once per form instance.
			// The document checks only apply on that first call.
			if ( this.projectInfoParams == null ) {
				if ( doc == null ) {
					throw new ArgumentNullException( "doc" );
				}
				if ( doc.IsFamilyDocument ) {
					throw new ArgumentOutOfRangeException( "doc", "doc must not be a family document." );
				}
				GetProjectDataFilters getProjectDataFilters = new GetProjectDataFilters();
				// All value groups are turned off first, and then only project information
				// parameters are turned back on, so the query returns just that table.
				getProjectDataFilters.IncludeAllValues( false );
				getProjectDataFilters.IncludeProjectInfoParameters = true;
				ProjectDataAccessor pda = new ProjectDataAccessor( Common.GetProductDataDescriptor(), Common.GetCurrentDocModelLocation( false ) );
				this.projectInfoParams = pda.GetProjectData( doc, getProjectDataFilters, "Saving Project Info Parameters - Editing Scheduler Configurations", true, false, "TELBEZO-DB2A404B-8B46-415C-B628-10037CFF1CF5", Common.OwnerWindowForAnyForms );
			}
			return this.projectInfoParams;
		}
		#endregion

		/// <exception cref="System.ArgumentNullException">If the specified <paramref name="data"/> is null.</exception>
		private void loadConfigsData ( SchedulerConfigData data )
		{
			if ( data == null ) {
				throw new ArgumentNullException( "data" );
			}

			// The plain settings are copied straight into the controls. The naming data goes
			// through the merge below before it reaches the naming control.
			this.txtSaveToFolder.Text = data.SaveToFolder;
			this.cbCreateSubfolder.Checked = data.CreateSubfolderNamedByDate;
			this.cbCreateTimeSubfolder.Checked = data.CreateSubfolderNamedByTime;
			this.txtFilterSettingsFile.Text = data.FilterSettingsFile;
			
			
			// The document's current source parameters are merged into the loaded naming list. A
			// name missing from the file is imported. An existing row that is not custom text gets
			// its value refreshed from the model. Custom text rows keep whatever the file stored.
			foreach( NamingParameterDS.NamingParameterRow sourceParamRow in this.getSourceParamsAndValues( Common.GetExportDataSettings().DateFormat, this.Document ).NamingParameter ) {
				NamingParameterDS.NamingParameterRow namingRow = data.ParameterizedNamingData.FirstSourceParametersList.NamingParameter.FindByName( sourceParamRow.Name );
				if ( namingRow == null ) {
					data.ParameterizedNamingData.FirstSourceParametersList.NamingParameter.ImportRow( sourceParamRow );
				} else if ( ( !namingRow.IsCustomText1 ) && ( !namingRow.IsCustomText2 ) ) {
					namingRow.Value = sourceParamRow.Value;
				}
			}
			SeverityLevel immediateErrorLogLevel = Common.GetShowMessageBoxFromSeverityLevel();
			EventLoggingDS eventLogger;
			// The naming control reports its setup problems through an event log. A dialog is
			// shown only if the log has at least one Error or Critical entry; warnings alone are
			// not shown.
			this.ctlParameterizedNaming.Initialize( immediateErrorLogLevel, data.ParameterizedNamingData, out eventLogger );
			
			if ( eventLogger != null) {
				if ( ( eventLogger.GetEventCount( SeverityLevel.Error ) > 0 ) || 
				     ( eventLogger.GetEventCount( SeverityLevel.Critical ) > 0 ) ) {
					frmErrorsOrWarnings fe = new frmErrorsOrWarnings( new ErrorsOrWarningsViewerSettings( eventLogger, "Naming Parameter Initialization Issues", "Encountered one or more errors and/or warnings initializing a parameterized file naming control.", false, false, false, false, false, null ) );
					fe.ShowDialog( this );
				}
			}
		}

		/// <exception cref="System.ArgumentNullException">If the specified <paramref name="data"/> is null.</exception>
		private void saveConfigsData ( SchedulerConfigData data )
		{
			if ( data == null ) {
				throw new ArgumentNullException( "data" );
			}

			// This is the reverse of loadConfigsData. Every setting is read from the controls into
			// the caller's object, so the result reflects any edits not yet saved.
			data.SaveToFolder = this.txtSaveToFolder.Text;
			data.CreateSubfolderNamedByDate = this.cbCreateSubfolder.Checked;
			data.CreateSubfolderNamedByTime = this.cbCreateTimeSubfolder.Checked;
			data.FilterSettingsFile = this.txtFilterSettingsFile.Text;
			// The naming data is replaced with the control's updated copy rather than the object
			// that was passed in during load.
			data.ParameterizedNamingData = this.ctlParameterizedNaming.GetUpdatedParameterizedNamingData();
		}

		#region Form Event Handlers
		private void loadData ()
		{
			// The controls are reset to the built-in defaults, and the file name and title show
			// that no file is open.
			SchedulerConfigData data = new SchedulerConfigData();
			data.ParameterizedNamingData = this.getDefaultParameterizedNamingData();
			this.loadConfigsData( data );
			this.fileNamePathName = string.Empty;
			this.fileNameNoPath = string.Empty;
			this.Text = "Scheduler Config File Editor (Not Yet Configured)";
			// The snapshot is taken from the controls after loading, so the defaults count as
			// unchanged, and the unsaved-changes prompts appear only after the user edits
			// something.
			this.savedSchedulerConfigs = new SchedulerConfigData();
			this.saveConfigsData( this.savedSchedulerConfigs );
		}

		/// <summary>
		/// This validates the control data and, if it passes, asks for a target file, saves it, and
		/// makes that file current. Passing true skips validation, for callers that have already
		/// validated.
		/// </summary>
		private void validateAndOpen ( bool clearOpenFile )
		{
			try {
				SchedulerConfigData data = new SchedulerConfigData();
				this.saveConfigsData( data );

				if ( !clearOpenFile ) {
					EventLoggingDS eventLogger = data.ValidateSettings( false );
					// If there are Critical entries but no Error entries, the dialog is shown and
					// the save is always abandoned. If there are Error entries, the save goes
					// ahead unless the user cancels the dialog.
					if ( ( eventLogger.GetEventCount( SeverityLevel.Critical ) > 0 ) || 
					     ( eventLogger.GetEventCount( SeverityLevel.Error ) > 0 ) ) {
						frmErrorsOrWarnings fe = new frmErrorsOrWarnings( new ErrorsOrWarningsViewerSettings( eventLogger, "Configuration File Validation Issues", "Encountered one or more errors and/or warnings validating the specified scheduler configuration settings file.", false, false, false, true, false, null ) );
						if ( eventLogger.GetEventCount( SeverityLevel.Error ) == 0 ) {
							fe.ShowDialog( this );
							return;
						} else {
							if ( fe.ShowDialog( this ) == DialogResult.Cancel ) {
								return;
							}
						}
					}
				}

				// When a file is already open, the Save As dialog starts in that file's folder and
				// suggests its name. Otherwise the dialog keeps its last or configured directory.
				if ( !string.IsNullOrEmpty( this.fileNamePathName ) ) {
					this.sfdSaveFAsDialog.InitialDirectory = System.IO.Path.GetDirectoryName( this.fileNamePathName );
				}
				this.sfdSaveFAsDialog.FileName = this.fileNameNoPath;
				this.sfdSaveFAsDialog.Filter = Common.ConfigurationFilesDlgDescription;
				if ( this.sfdSaveFAsDialog.ShowDialog( this ) == DialogResult.Cancel ) {
					return;
				}
				data.SaveToFile( this.sfdSaveFAsDialog.FileName );
				// Only after a successful write do the snapshot, path, name and title move to the
				// new file. A failed write is reported by the catch and leaves them untouched.
				this.savedSchedulerConfigs = data;
				this.fileNamePathName = this.sfdSaveFAsDialog.FileName;
				this.fileNameNoPath = Path.GetFileName( this.fileNamePathName );
				this.Text = "Scheduler Config File Editor (" + this.fileNameNoPath;
				MessageBox.Show( this, "File Saved.", "File Saved", MessageBoxButtons.OK, MessageBoxIcon.Information );
			} catch ( Exception er ) {
				Common.ReportExceptionMessage( er, "Error encountered validating and saving the specified scheduler configuration file.", this );
			}
		}

		/// <summary>
		/// This is the dirty check. It returns null when the current control values hash the same
		/// as savedSchedulerConfigs, and otherwise returns the current values. Reset, Open and
		/// FormClosing use a non-null result to ask for confirmation.
		/// </summary>
		private SchedulerConfigData getSchedulerConfigsData ()
		{
			SchedulerConfigData currentData = new SchedulerConfigData();
			this.saveConfigsData( currentData );
			if ( this.savedSchedulerConfigs != null) {
				if ( currentData.GetHashString().Equals( this.savedSchedulerConfigs.GetHashString(), StringComparison.InvariantCulture ) ) {
					return null;
				} else {
					return currentData;
				}
			}
			SchedulerConfigData emptyConfigs = new SchedulerConfigData();
			if ( currentData.GetHashString().Equals( this.savedSchedulerConfigs.GetHashString(), StringComparison.InvariantCulture ) ) {
				return null;
			} else {
				return currentData;
			}
		}

		private void cmdFBDEdit_Click ( object sender, EventArgs e )
		{
			try {
				// The browser starts at the typed folder only if it exists. Otherwise it keeps the
				// path from its last use, which any instance of the form may have set.
				fbdEdit.Description = "Choose a default file save location";
				if ( !string.IsNullOrWhiteSpace( this.txtSaveToFolder.Text ) ) {
					if ( Directory.Exists( this.txtSaveToFolder.Text ) ) {
						fbdEdit.SelectedPath = this.txtSaveToFolder.Text;
					}
				}
				if ( DialogResult.OK == fbdEdit.ShowDialog( this ) ) {
					this.txtSaveToFolder.Text = fbdEdit.SelectedPath;
				}
			} catch ( Exception er ) {
				Common.ReportExceptionMessage( er, "Report s and schedules failure of Folder Browser.", this );
			}
		}

		private void cmdFiltersBrowse_Click ( object sender, EventArgs e )
		{
			try {
				// This falls back to the library folder when the constructor could not set an
				// initial directory.
				if ( string.IsNullOrWhiteSpace( this.ofdOpenFilters.InitialDirectory ) ) {
					this.ofdOpenFilters.InitialDirectory = Common.GetExportDataSettings().SnapshotFiltersLibraryFolder;
				}

				// An existing file is preselected. For a missing file, the dialog at least opens
				// in the file's folder if that folder exists. A path without a folder part leaves
				// the defaults unchanged.
				if ( !string.IsNullOrWhiteSpace( this.txtFilterSettingsFile.Text ) ) {
					if ( File.Exists( this.txtFilterSettingsFile.Text ) ) {
						this.ofdOpenFilters.FileName = this.txtFilterSettingsFile.Text;
					} else if ( Directory.Exists( System.IO.Path.GetDirectoryName( this.txtFilterSettingsFile.Text ) ) ) {
						this.ofdOpenFilters.InitialDirectory = System.IO.Path.GetDirectoryName( this.txtFilterSettingsFile.Text );
					}
				}

				if ( DialogResult.Cancel == this.ofdOpenFilters.ShowDialog( this ) ) {
					return;
				}
				this.txtFilterSettingsFile.Text = this.ofdOpenFilters.FileName;
			} catch ( Exception er ) {
				Common.ReportExceptionMessage( er, "Error loading project parameter data from active Autodesk Revit Model.", this );
			}
		}
		private void tsbReset_Click ( object sender, EventArgs e )
		{
			try {
				// The user is asked to confirm only when there are unsaved changes. Answering No
				// keeps the current edits, and otherwise everything is reset to the defaults.
				SchedulerConfigData newData = this.getSchedulerConfigsData();
				if ( ( newData != null ) && ( MessageBox.Show( this, "You have unsaved Scheduler Configuration changes that will be lost, do you want to continue?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Question ) == DialogResult.No )  ) {
					return;
				}
				this.loadData();
			} catch ( Exception er ) {
				Common.ReportExceptionMessage( er, "Error loading project parameter data from active Autodesk Revit Model.", this );
			}
		}


		private void tsbOpenFile_Click ( object sender, EventArgs e )
		{
			try {
				// The same dirty check as Reset is used here. If there are no unsaved changes, the
				// open dialog appears without a prompt.
				if ( ( this.getSchedulerConfigsData() != null ) && ( System.Windows.Forms.DialogResult.No == MessageBox.Show( this, "This action will clear any unsaved changes. Are you sure?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Question ) ) ) {
					return;
				}
				this.ofdOpenFile.Title = "Open Scheduler Configuration File to Edit";
				this.ofdOpenFile.Multiselect = false;
				this.ofdOpenFile.Filter = Common.ConfigurationFilesDlgDescription;
				this.ofdOpenFile.FileName = this.fileNameNoPath;

				if ( DialogResult.Cancel == this.ofdOpenFile.ShowDialog( this ) ) {
					return;
				}
				// Loading goes through loadConfigsData, so the model's current parameter values
				// are merged in before the controls are filled.
				SchedulerConfigData newData = SchedulerConfigData.LoadFromFile( this.ofdOpenFile.FileName );
				this.loadConfigsData( newData );
				this.fileNamePathName = this.ofdOpenFile.FileName;
				this.fileNameNoPath = Path.GetFileName( this.fileNamePathName );
				this.Text = "Scheduler Config File Editor (" + this.fileNameNoPath;
				// The snapshot is taken after the merge, so values refreshed from the model are
				// not reported as unsaved changes.
				this.savedSchedulerConfigs = new SchedulerConfigData();
				this.saveConfigsData( this.savedSchedulerConfigs );
			} catch ( Exception er ) {
				Common.ReportExceptionMessage( er, "Error loading project parameter data from active Autodesk Revit Model.", this );
			}
		}
		/// <summary>
		/// This is wired to the Save button. It validates the control data and overwrites the
		/// current file in place.
		/// </summary>
		private void tsbValidateSaveAs_Click ( object sender, EventArgs e )
		{
			try {
				SchedulerConfigData data = new SchedulerConfigData();
				this.saveConfigsData( data );
				EventLoggingDS eventLogger = data.ValidateSettings( false );
				if ( ( eventLogger.GetEventCount( SeverityLevel.Critical ) > 0 ) || 
				     ( eventLogger.GetEventCount( SeverityLevel.Error ) > 0 ) ) {
					frmErrorsOrWarnings fe = new frmErrorsOrWarnings( new ErrorsOrWarningsViewerSettings( eventLogger, "Configuration File Validation Issues", "Encountered one or more errors and/or warnings validating the specified scheduler configuration settings file.", false, false, false, true, false, null ) );
					if ( eventLogger.GetEventCount( SeverityLevel.Error ) == 0 ) {
						fe.ShowDialog( this );
						return;
					} else {
						if ( fe.ShowDialog( this ) == DialogResult.Cancel ) {
							return;
						}
					}
				}

				// With no current file, or a current file that no longer exists, the save becomes
				// a Save As. Validation is skipped there because it has already run above.
				if ( ( string.IsNullOrWhiteSpace( this.fileNamePathName ) ) || ( !File.Exists( this.fileNamePathName ) ) ) {
					this.validateAndOpen( true );
					return;
				}

				data.SaveToFile( this.fileNamePathName );
				this.savedSchedulerConfigs = data;
				MessageBox.Show( this, "File Saved.", "File Saved", MessageBoxButtons.OK, MessageBoxIcon.Information );
			} catch ( Exception er ) {
				Common.ReportExceptionMessage( er, "Error encountered validating and saving the specified scheduler configuration file.", this );
			}
		}
		/// <summary>
		/// Save As always validates before asking for the file name.
		/// </summary>
		private void tsbSaveAs_Click ( object sender, EventArgs e )
		{
			this.validateAndOpen( false );
		}
		#endregion

		#region Form Control Event Handlers
		private void frmEditSchedulerConfigs_FormClosing ( object sender, FormClosingEventArgs e )
		{
			// When the dirty check finds changes and the user answers No, the close is cancelled
			// and the form stays open with its edits.
			if ( this.getSchedulerConfigsData() != null ) {
				if ( MessageBox.Show( this, "You have unsaved Scheduler Configuration changes that will be lost, do you want to continue?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Question ) == DialogResult.No ) {
					e.Cancel = true;
					return;
				}
			}
		}
		#endregion

		#region Dispose Method
		protected override void Dispose ( bool disposing )
		{
			// components is disposed only when it was created and only during explicit disposal,
			// not from a finalizer.
			if ( disposing && ( components != null ) ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Designer Code
		private void InitializeComponent ()
		{
			// The resource manager supplies the toolbar images and the form icon that are read
			// from the form's resources below.
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( frmEditSchedulerConfigs ) );
			this.lblCreateSubfolder = new System.Windows.Forms.Label();
			this.cbCreateTimeSubfolder = new System.Windows.Forms.CheckBox();
			this.cbCreateSubfolder = new System.Windows.Forms.CheckBox();
			this.lblSaveToFolderNote = new System.Windows.Forms.Label();
			this.cmdFBDEdit = new System.Windows.Forms.Button();
			this.txtSaveToFolder = new System.Windows.Forms.TextBox();
			this.lblSaveToFolder = new System.Windows.Forms.Label();
			this.lblFilterSettingsFile = new System.Windows.Forms.Label();
			this.txtFilterSettingsFile = new System.Windows.Forms.TextBox();
			this.cmdFiltersBrowse = new System.Windows.Forms.Button();
			this.grpFileNaming = new System.Windows.Forms.GroupBox();
			this.ctlParameterizedNaming = new TELBEZO.Revit.UserControls.ctlParameterizedNaming();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.tsbReset = new System.Windows.Forms.ToolStripButton();
			this.tsbOpenFile = new System.Windows.Forms.ToolStripButton();
			this.tsbSave = new System.Windows.Forms.ToolStripButton();
			this.tsbSaveAs = new System.Windows.Forms.ToolStripButton();
			this.ofdOpenFilters = new System.Windows.Forms.OpenFileDialog();
			this.ofdOpenFile = new System.Windows.Forms.OpenFileDialog();
			this.sfdSaveFAsDialog = new System.Windows.Forms.SaveFileDialog();
			// Layout is suspended while the controls are configured and is resumed at the end, so
			// sizes and anchors are applied in one pass.
			this.grpFileNaming.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblCreateSubfolder
			// 
			this.lblCreateSubfolder.Location = new System.Drawing.Point( 143, 83 );
			this.lblCreateSubfolder.Name = "lblCreateSubfolder";
			this.lblCreateSubfolder.Size = new System.Drawing.Size( 146, 17 );
			this.lblCreateSubfolder.TabIndex = 5;
			this.lblCreateSubfolder.Text = "";
			// 
			// cbCreateTimeSubfolder
			// 
			this.cbCreateTimeSubfolder.AutoSize = true;
			this.cbCreateTimeSubfolder.Location = new System.Drawing.Point( 362, 82 );
			this.cbCreateTimeSubfolder.Name = "cbCreateTimeSubfolder";
			this.cbCreateTimeSubfolder.Size = new System.Drawing.Size( 49, 17 );
			this.cbCreateTimeSubfolder.TabIndex = 7;
			this.cbCreateTimeSubfolder.Text = "";
			this.cbCreateTimeSubfolder.UseVisualStyleBackColor = true;
			// 
			// cbCreateSubfolder
			// 
			this.cbCreateSubfolder.AutoSize = true;
			this.cbCreateSubfolder.Location = new System.Drawing.Point( 298, 82 );
			this.cbCreateSubfolder.Name = "cbCreateSubfolder";
			this.cbCreateSubfolder.Size = new System.Drawing.Size( 49, 17 );
			this.cbCreateSubfolder.TabIndex = 6;
			this.cbCreateSubfolder.Text = "";
			this.cbCreateSubfolder.UseVisualStyleBackColor = true;
			// 
			// lblSaveToFolderNote
			// 
			this.lblSaveToFolderNote.AutoSize = true;
			this.lblSaveToFolderNote.Location = new System.Drawing.Point( 142, 61 );
			this.lblSaveToFolderNote.Name = "lblSaveToFolderNote";
			this.lblSaveToFolderNote.Size = new System.Drawing.Size( 458, 13 );
			this.lblSaveToFolderNote.TabIndex = 4;
			this.lblSaveToFolderNote.Text = "";
			// 
			// cmdFBDEdit
			// 
			this.cmdFBDEdit.Anchor = ( ( System.Windows.Forms.AnchorStyles ) ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.cmdFBDEdit.Location = new System.Drawing.Point( 555, 36 );
			this.cmdFBDEdit.Name = "cmdFBDEdit";
			this.cmdFBDEdit.Size = new System.Drawing.Size( 75, 23 );
			this.cmdFBDEdit.TabIndex = 3;
			this.cmdFBDEdit.Text = "";
			this.cmdFBDEdit.UseVisualStyleBackColor = true;
			this.cmdFBDEdit.Click += new System.EventHandler( this.cmdFBDEdit_Click );
			// 
			// txtSaveToFolder
			// 
			this.txtSaveToFolder.Anchor = ( ( System.Windows.Forms.AnchorStyles ) ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.txtSaveToFolder.Location = new System.Drawing.Point( 143, 38 );
			this.txtSaveToFolder.Name = "txtSaveToFolder";
			this.txtSaveToFolder.Size = new System.Drawing.Size( 406, 20 );
			this.txtSaveToFolder.TabIndex = 2;
			// 
			// lblSaveToFolder
			// 
			this.lblSaveToFolder.Location = new System.Drawing.Point( 7, 41 );
			this.lblSaveToFolder.Name = "lblSaveToFolder";
			this.lblSaveToFolder.Size = new System.Drawing.Size( 130, 18 );
			this.lblSaveToFolder.TabIndex = 1;
			this.lblSaveToFolder.Text = "";
			// 
			// lblFilterSettingsFile
			// 
			this.lblFilterSettingsFile.Location = new System.Drawing.Point( 7, 118 );
			this.lblFilterSettingsFile.Name = "lblFilterSettingsFile";
			this.lblFilterSettingsFile.Size = new System.Drawing.Size( 92, 18 );
			this.lblFilterSettingsFile.TabIndex = 8;
			this.lblFilterSettingsFile.Text = "";
			// 
			// txtFilterSettingsFile
			// 
			this.txtFilterSettingsFile.Anchor = ( ( System.Windows.Forms.AnchorStyles ) ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.txtFilterSettingsFile.Location = new System.Drawing.Point( 143, 115 );
			this.txtFilterSettingsFile.Name = "txtFilterSettingsFile";
			this.txtFilterSettingsFile.Size = new System.Drawing.Size( 406, 20 );
			this.txtFilterSettingsFile.TabIndex = 9;
			// 
			// cmdFiltersBrowse
			// 
			this.cmdFiltersBrowse.Anchor = ( ( System.Windows.Forms.AnchorStyles ) ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.cmdFiltersBrowse.Location = new System.Drawing.Point( 555, 113 );
			this.cmdFiltersBrowse.Name = "cmdFiltersBrowse";
			this.cmdFiltersBrowse.Size = new System.Drawing.Size( 75, 23 );
			this.cmdFiltersBrowse.TabIndex = 10;
			this.cmdFiltersBrowse.Text = "";
			this.cmdFiltersBrowse.UseVisualStyleBackColor = true;
			this.cmdFiltersBrowse.Click += new System.EventHandler( this.cmdFiltersBrowse_Click );
			// 
			// grpFileNaming
			// 
			this.grpFileNaming.Anchor = ( ( System.Windows.Forms.AnchorStyles ) ( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom ) | System.Windows.Forms.AnchorStyles.Left ) | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.grpFileNaming.Controls.Add( this.ctlParameterizedNaming );
			this.grpFileNaming.Location = new System.Drawing.Point( 11, 152 );
			this.grpFileNaming.Name = "grpFileNaming";
			this.grpFileNaming.Size = new System.Drawing.Size( 618, 390 );
			this.grpFileNaming.TabIndex = 11;
			this.grpFileNaming.TabStop = false;
			this.grpFileNaming.Text = "";
			// 
			// ctlParameterizedNaming
			// 
			this.ctlParameterizedNaming.Anchor = ( ( System.Windows.Forms.AnchorStyles ) ( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom ) | System.Windows.Forms.AnchorStyles.Left ) | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.ctlParameterizedNaming.Location = new System.Drawing.Point( 6, 19 );
			this.ctlParameterizedNaming.MinimumSize = new System.Drawing.Size( 459, 322 );
			this.ctlParameterizedNaming.Name = "ctlParameterizedNaming";
			this.ctlParameterizedNaming.Size = new System.Drawing.Size( 606, 362 );
			this.ctlParameterizedNaming.TabIndex = 0;
			// 
			// toolStrip1
			// 
			this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			// The buttons appear left to right in this order: Reset, Open, Save, Save As.
			this.toolStrip1.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
				this.tsbReset,
				this.tsbOpenFile,
				this.tsbSave,
				this.tsbSaveAs} );
			this.toolStrip1.Location = new System.Drawing.Point( 0, 0 );
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size( 636, 25 );
			this.toolStrip1.TabIndex = 0;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// tsbReset
			// 
			this.tsbReset.Image = ( ( System.Drawing.Image ) ( resources.GetObject( "tsbReset.Image" ) ) );
			this.tsbReset.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbReset.Name = "tsbReset";
			this.tsbReset.Size = new System.Drawing.Size( 128, 22 );
			this.tsbReset.Text = "";
			this.tsbReset.Click += new System.EventHandler( this.tsbReset_Click );
			// 
			// tsbOpenFile
			// 
			this.tsbOpenFile.Image = ( ( System.Drawing.Image ) ( resources.GetObject( "tsbOpenFile.Image" ) ) );
			this.tsbOpenFile.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbOpenFile.Name = "tsbOpenFile";
			this.tsbOpenFile.Size = new System.Drawing.Size( 56, 22 );
			this.tsbOpenFile.Text = "";
			this.tsbOpenFile.Click += new System.EventHandler( this.tsbOpenFile_Click );
			// 
			// tsbSave
			// 
			this.tsbSave.Image = ( ( System.Drawing.Image ) ( resources.GetObject( "tsbSave.Image" ) ) );
			this.tsbSave.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbSave.Name = "tsbSave";
			this.tsbSave.Size = new System.Drawing.Size( 51, 22 );
			this.tsbSave.Text = "";
			// The Save button is handled by tsbValidateSaveAs_Click, which saves in place when a
			// current file exists.
			this.tsbSave.Click += new System.EventHandler( this.tsbValidateSaveAs_Click );
			// 
			// tsbSaveAs
			// 
			this.tsbSaveAs.Image = ( ( System.Drawing.Image ) ( resources.GetObject( "tsbSaveAs.Image" ) ) );
			this.tsbSaveAs.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbSaveAs.Name = "tsbSaveAs";
			this.tsbSaveAs.Size = new System.Drawing.Size( 67, 22 );
			this.tsbSaveAs.Text = "";
			this.tsbSaveAs.Click += new System.EventHandler( this.tsbSaveAs_Click );
			// 
			// ofdOpenFilters
			// 
			this.ofdOpenFilters.FileName = "";
			// 
			// ofdOpenFile
			// 
			this.ofdOpenFile.FileName = "";
			// 
			// frmEditSchedulerConfigs
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size( 636, 549 );
			this.Controls.Add( this.toolStrip1 );
			this.Controls.Add( this.grpFileNaming );
			this.Controls.Add( this.lblCreateSubfolder );
			this.Controls.Add( this.cbCreateTimeSubfolder );
			this.Controls.Add( this.cbCreateSubfolder );
			this.Controls.Add( this.lblSaveToFolderNote );
			this.Controls.Add( this.cmdFiltersBrowse );
			this.Controls.Add( this.cmdFBDEdit );
			this.Controls.Add( this.txtFilterSettingsFile );
			this.Controls.Add( this.lblFilterSettingsFile );
			this.Controls.Add( this.txtSaveToFolder );
			this.Controls.Add( this.lblSaveToFolder );
			this.Icon = ( ( System.Drawing.Icon ) ( resources.GetObject( "$this.Icon" ) ) );
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size( 652, 588 );
			this.Name = "frmEditSchedulerConfigs";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Scheduler Config File Editor (Not Yet Configured)";
			// The FormClosing handler lets the unsaved-changes prompt cancel the close.
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.frmEditSchedulerConfigs_FormClosing );
			this.grpFileNaming.ResumeLayout( false );
			this.toolStrip1.ResumeLayout( false );
			this.toolStrip1.PerformLayout();
			this.ResumeLayout( false );
			this.PerformLayout();
		}
		#endregion
	}
}
