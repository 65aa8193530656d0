/*
 * Windows Forms dialog that edits one FBX export settings row, picked by its ID, inside a
 * plot-and-export configuration row. The constructor stores the configuration, document helper,
 * formats and ID in fields that every handler shares. The Shown handler copies that settings row
 * into the controls. OK first applies the controls to a copy of the whole DataSet and validates it
 * there, and writes into the live row only if validation passes. The copy-to-other-formats button
 * also applies the edits to a copy, then hands the copy and the live configuration on for each
 * chosen format. The form reports Cancel unless OK succeeds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Runtime.CompilerServices;
using TELBEZO.Util.LoggingTools;
using TELBEZO.RET.PlotterAndExporterData;
using TELBEZO.Util.CommonDialogs;

namespace TELBEZO.RET.PlotterAndExporter
{
    internal partial class frmExportSettingsFBX : Form
    {
        #region Constructors

        /// <summary>
        /// Creates a new PlotterAndExporter.frmExportSettingsFBX and initializes it with the specified values.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        public frmExportSettingsFBX( PlotterAndExporterDS.PlotAndExportConfigRow plotConfig, RevitDocumentFunctions rdf, String dateFormat, String timeFormat, Guid id )
        {
            InitializeComponent();

            // Presetting Cancel means closing by the title bar or the Cancel button reports
            // Cancel; only a successful OK changes it.
            this.DialogResult = DialogResult.Cancel;

            // Both arguments are required, and a null throws before any field is set. dateFormat
            // and timeFormat may be null.
            if ( plotConfig == null )
            {
                throw new ArgumentNullException( "plotConfig" );
            }

            if ( rdf == null )
            {
                throw new ArgumentNullException( "rdf" );
            }

            this.m_id = id;
            this.m_plotConfig = plotConfig;
            this.m_rdf = rdf;
            this.m_dateFormat = dateFormat;
            this.m_timeFormat = timeFormat;

            // Only the date format falls back to a default when it is null, empty or whitespace.
            // timeFormat is stored as passed.
            if ( String.IsNullOrWhiteSpace( dateFormat ) )
            {
                m_dateFormat = DateFormats.GetDefaultDateFormat();
            }

            // Removes the page at index 1 of the embedded file-name control, and throws if it has
            // fewer than two pages. This form later passes an empty set-parameter list and blank
            // set texts to that control.
            ctlFileNameConfig1.tabControl1.TabPages.RemoveAt( 1 );
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Live configuration row. It is changed only by UpdateConfig in the OK handler; validation
        /// and copying work on DataSet copies.
        /// </summary>
        PlotterAndExporterDS.PlotAndExportConfigRow m_plotConfig;
        RevitDocumentFunctions m_rdf;
        String m_dateFormat;
        String m_timeFormat;
        /// <summary>
        /// Selects which FBX settings row within the configuration this dialog reads and writes.
        /// </summary>
        Guid m_id;

        #endregion

        #region Methods

        #region Private Methods

        /// <summary>
        /// Fills the controls from the FBX settings row with m_id in the given configuration. The
        /// file-name control is loaded last, with the document's views, view sets and parameter
        /// lists.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        private void UpdateControls( PlotterAndExporterDS.PlotAndExportConfigRow e )
        {
            if ( e == null )
            {
                throw new ArgumentNullException( "e" );
            }

            // If no row matches m_id, the reads below fail and the Shown handler reports the
            // exception.
            PlotterAndExporterDS.ExportFBXSettingRow settings = e.GetSingleExportFBXSettingRowWithID( this.m_id );

            String exportFormatDisplayName = ExportFormatUtils.GetDisplayName( ExportFormat.ExportFBX ) + " Settings:";
            bool separateJobFiles = false;

            // Exactly one radio button is set. The designer checks CheckboxSeparate by default, so
            // only the combined case raises CheckedChanged events here, and their ResetControls
            // calls run before LoadFilenameControls below.
            if ( settings.ExportToSingleFile )
            {
                CheckboxCombined.Checked = true;
            }
            else
            {
                CheckboxSeparate.Checked = true;
            }

            TextExportToFolder.Text = settings.ExportToFolder;

            CheckboxUseDateTimeSubFolders.Checked = settings.CreateDateStampedSubfolder;
            CheckboxUseTimeSubFolders.Checked = settings.CreateTimeStampedSubfolder;
            CheckboxUseLevelsOfDetail.Checked = settings.UseLevelsOfDetail;
            CheckboxWithoutBoundaryEdges.Checked = settings.WithoutBoundaryEdges ;
            String extension = ExportFormatUtils.GetFileExtension( ExportFormat.ExportFBX );
            EventLoggingDS ehContainer = null;

            // The document's full parameter list is loaded with the date format. The saved view
            // and combined lists come from the row and have current unsaved values merged in; the
            // set list stays empty.
            List<FileNamingParameter> unsavedFilenameParameters = m_rdf.GetAllFileNameParameters( m_dateFormat );
            List<FileNamingParameter> viewFilenameParameters = settings.GetExportFBXViewFileNamingParameters( true );
            m_rdf.MergeUnsavedParameterValues( viewFilenameParameters, m_dateFormat );
            List<FileNamingParameter> setFilenameParameters = new List<FileNamingParameter>();
            List<FileNamingParameter> combinedFilenameParameters = settings.GetExportFBXCombinedFileNamingParameters( true );
            m_rdf.MergeUnsavedParameterValues( combinedFilenameParameters, m_dateFormat );

            // separateJobFiles is always false, and the set-level separator and texts are blank.
            // The returned event container is not inspected here.
            ctlFileNameConfig1.LoadFilenameControls( m_rdf.GetAllViews(), m_rdf.GetAllViewSets()
                                                    , unsavedFilenameParameters, viewFilenameParameters, setFilenameParameters, combinedFilenameParameters
                                                    , separateJobFiles
                                                    , settings.ViewFileNameSeparator, settings.ViewFileNameCustomText1, settings.ViewFileNameCustomText2, settings.ViewFileNameAppendDateTime
                                                    , "", "", ""
                                                    , false, settings.CombinedFileNameSeparator, settings.CombinedFileNameCustomText1, settings.CombinedFileNameCustomText2, settings.CombinedFileNameAppendDateTime
                                                    , extension
                                                    , m_dateFormat
                                                    , m_timeFormat
                                                    , exportFormatDisplayName + " View Filename Settings:", exportFormatDisplayName + " Set Filename Settings:", exportFormatDisplayName + " Combined Filename Settings:"
                                                    , out ehContainer );
        }

        /// <summary>
        /// Writes every control value into the FBX settings row with m_id in the given
        /// configuration, without validating. Callers choose whether that is the live row or a
        /// copy.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        private void UpdateConfig( PlotterAndExporterDS.PlotAndExportConfigRow e )
        {
            if ( e == null )
            {
                throw new ArgumentNullException( "e" );
            }

            PlotterAndExporterDS.ExportFBXSettingRow settings = e.GetSingleExportFBXSettingRowWithID( this.m_id );

            settings.ExportToSingleFile = CheckboxCombined.Checked;
            settings.UseLevelsOfDetail = CheckboxUseLevelsOfDetail.Checked;
            settings.WithoutBoundaryEdges = CheckboxWithoutBoundaryEdges.Checked;
            settings.ExportToFolder = TextExportToFolder.Text;
            settings.CreateDateStampedSubfolder = CheckboxUseDateTimeSubFolders.Checked;
            settings.CreateTimeStampedSubfolder = CheckboxUseTimeSubFolders.Checked;
            settings.ViewFileNameSeparator = ctlFileNameConfig1.GetViewFileNameSeparatorSelection();
            settings.ViewFileNameCustomText1 = ctlFileNameConfig1.GetViewFileNameUserDefinedText1();
            settings.ViewFileNameCustomText2 = ctlFileNameConfig1.GetViewFileNameUserDefinedText2();
            settings.ViewFileNameAppendDateTime = ctlFileNameConfig1.GetViewFileNameAppendDateTime();
            settings.CombinedFileNameSeparator = ctlFileNameConfig1.GetCombinedFileNameSeparatorSelection();
            settings.CombinedFileNameCustomText1 = ctlFileNameConfig1.GetCombinedFileNameUserDefinedText1();
            settings.CombinedFileNameCustomText2 = ctlFileNameConfig1.GetCombinedFileNameUserDefinedText2();
            settings.CombinedFileNameAppendDateTime = ctlFileNameConfig1.GetCombinedFileNameAppendDateTime();

            // The view and combined parameter lists are rebuilt from the file-name control after
            // the scalar fields are written.
            settings.RebuildExportFBXViewFileNameParameters( ctlFileNameConfig1.GetViewFilenameParameters(), true );
            settings.RebuildExportFBXCombinedFileNameParameters( ctlFileNameConfig1.GetCombinedFilenameParameters(), true );
        }

        /// <summary>
        /// Works on a DataSet copy found again by the same config ID, so a failed or cancelled
        /// check leaves m_plotConfig unchanged. Any error blocks saving. Warnings block saving only
        /// if the viewer returns Cancel; goodSettings is true only when neither case returns early.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        private void ValidateUpdatedSettings( out bool goodSettings )
        {
            goodSettings = false;
            PlotterAndExporterDS.PlotAndExportConfigRow plotConfig = ((PlotterAndExporterDS) ( (DataRow) m_plotConfig ).Table.DataSet.Copy() ).PlotAndExportConfig.FindByID( m_plotConfig.ID );
            UpdateConfig( plotConfig );

            String nullLayName = null;
            // Validation uses the current time and the open document's path. The nullLayName
            // output is not used.
            EventLoggingDS ehContainer = ExportFBX.ValidateSettings( plotConfig.GetSingleExportFBXSettingRowWithID( m_id ), SettingsValidationMode.SavingExportFormatSettingsFromEditor, m_rdf, DateTime.Now, m_rdf.AccessDocument().PathName, false, out nullLayName );
            if ( ehContainer.GetEventCount( SeverityLevel.Error ) > 0 )
            {
                new frmErrorsOrWarnings( new ErrorsOrWarningsViewerSettings( ehContainer, "Export Settings contains Errors.", "The Revit Exporter will not be able to use these Export Settings.", false, true, false, true ) ).ShowDialog( this );
                return;
            }

            if ( ehContainer.GetEventCount( SeverityLevel.Warning ) > 0 )
            {
                // Any result other than Cancel from the warnings viewer counts as accepting the
                // warnings.
                if ( new frmErrorsOrWarnings( new ErrorsOrWarningsViewerSettings( ehContainer, "Export Settings contains Warnings.", "The Revit Exporter may not be able to use these Export Settings.", false, true, false, true ) ).ShowDialog( this ) == DialogResult.Cancel )
                {
                    return;
                }
            }

            goodSettings = true;
        }

        #endregion Private Methods

        #region Event Handlers

        /// <summary>
        /// Controls are filled when the form is first shown. An exception is reported through the
        /// common handler and the form stays open.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        private void frmExportSettingsFBX_Shown( object sender, EventArgs e )
        {
            try
            {
                this.UpdateControls( m_plotConfig );
            }
            catch ( Exception exception )
            {
                Common.HandleUnanticipatedException( exception, "Error Displaying " + this.Text, this );
            }
        }

        /// <summary>
        /// Lets the user choose target formats from every format except FBX; cancelling that dialog
        /// changes nothing. The edited values go into a DataSet copy, which is then passed with the
        /// live configuration for each selected format. This handler never calls UpdateConfig on
        /// m_plotConfig itself.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        private void btnSaveSettingToOtherFormats_Click( object sender, EventArgs e )
        {
            try
            {
                List<ExportFormat> allExceptFBX = ExportFormatUtils.GetAllExcept( ExportFormat.ExportFBX );

                String listOfSelectedFormatsText = "Select the Job Format type to which these settings should be applied";
                frmSelectExportFormats dlg = new frmSelectExportFormats( allExceptFBX, listOfSelectedFormatsText );

                if ( dlg.ShowDialog( this ) == DialogResult.Cancel )
                {
                    return;
                }

                // Same copy-and-find-by-ID step as in ValidateUpdatedSettings, so the current
                // edits reach the other formats without being written to the live FBX row.
                PlotterAndExporterDS.PlotAndExportConfigRow newPlotConfig = ((PlotterAndExporterDS) ( (PlotterAndExporterDS) ( (DataRow) m_plotConfig ).Table.DataSet ).Copy() ).PlotAndExportConfig.FindByID( m_plotConfig.ID );

                UpdateConfig( newPlotConfig );

                // Loop setting n FBX to multiple export formats
                foreach ( ExportFormat exportFormat in dlg.GetSelectedJobFormats() )
                {
                    // Called once per selected format, each time with FBX as the source format and
                    // the chosen format as the target.
                    ExportSettingsUtils.RebuildBranchNEmptyBydEnum( newPlotConfig, this.m_plotConfig, ExportFormat.ExportFBX, exportFormat );
                }

                System.Windows.Forms.MessageBox.Show( this, "Successfully saved settings to the selected export format(s).", "Save your new settings.", MessageBoxButtons.OK );
            }
            catch ( Exception exception )
            {
                Common.HandleUnanticipatedException( exception, "Error while saving settings to other formats.", this );
            }
        }

        /// <summary>
        /// Closes with Cancel, leaving the live row as it was before the dialog opened.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        private void btnCancel_Click( object sender, EventArgs e )
        {
            try
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
            catch ( Exception exception )
            {
                Common.HandleUnanticipatedException( exception, "Cancel Changes", this );
            }
        }

        /// <summary>
        /// Validation runs on a copy first. The live row is written, and the form closed with OK,
        /// only when validation succeeds; otherwise the form stays open with the user's edits.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        private void btnOk_Click( object sender, EventArgs e )
        {
            try
            {
                bool goodSettings = false;
                ValidateUpdatedSettings( out goodSettings );

                if ( !goodSettings )
                {
                    return;
                }

                UpdateConfig( m_plotConfig );
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch ( Exception exception )
            {
                Common.HandleUnanticipatedException( exception, "Accept Changes", this );
            }
        }

        /// <summary>
        /// Switching the radio selection unchecks one button and checks the other, so both handlers
        /// run on each switch. Each one resets the file-name control with its own flag.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        private void rbtnSingleFile_CheckedChanged( object sender, EventArgs e )
        {
            try
            {
                ctlFileNameConfig1.ResetControls( true );
            }
            catch ( Exception exception )
            {
                Common.HandleUnanticipatedException( exception, "Reset To Defaults", this );
            }
        }

        /// <summary>
        /// Counterpart of the single-file handler, passing false to ResetControls.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        private void rbtnMultipleFile_CheckedChanged( object sender, EventArgs e )
        {
            try
            {
                ctlFileNameConfig1.ResetControls( false );
            }
            catch ( Exception exception )
            {
                Common.HandleUnanticipatedException( exception, "Reset To Defaults", this );
            }
        }

        /// <summary>
        /// The shared Common.FolderSelector is reused, so its description and last path carry over
        /// between uses. A typed path is preselected only if that folder exists, and the text box
        /// changes only when the user confirms.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        private void BrowseExportTo_Click( object sender, EventArgs e )
        {
            try
            {
                Common.FolderSelector.Description = "Select the folder for export:";

                if ( !String.IsNullOrWhiteSpace( TextExportToFolder.Text ) && Directory.Exists( TextExportToFolder.Text ) )
                {
                    Common.FolderSelector.SelectedPath = TextExportToFolder.Text;
                }

                if ( Common.FolderSelector.ShowDialog( this ) == DialogResult.OK )
                {
                    TextExportToFolder.Text = Common.FolderSelector.SelectedPath;
                }
            }
            catch ( Exception exception )
            {
                Common.HandleUnanticipatedException( exception, "Error with browsing for export to folder.", this );
            }
        }

        /// <summary>
        /// Does nothing; the controls are filled in the Shown handler instead.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        private void frmExportSettingsFBX_Load( object sender, EventArgs e )
        {
        }

        /// <summary>
        /// Disposes the components container, including the tooltip it owns, before the base Form
        /// cleanup.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #endregion Event Handlers
        #endregion Methods

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout code. It wires CheckboxSeparate to rbtnMultipleFile_CheckedChanged and
        /// CheckboxCombined to rbtnSingleFile_CheckedChanged, and checks CheckboxSeparate by
        /// default.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( frmExportSettingsFBX ) );
            this.label1 = new System.Windows.Forms.Label();
            this.TextExportToFolder = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.BrowseExportTo = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.CheckboxSeparate = new System.Windows.Forms.RadioButton();
            this.CheckboxCombined = new System.Windows.Forms.RadioButton();
            this.btnSaveSettingToOtherFormats = new System.Windows.Forms.Button();
            this.ctlFileNameConfig1 = new TELBEZO.RET.PlotterAndExporter.UserControls.ctlFileNameConfig();
            this.toolTip2 = new System.Windows.Forms.ToolTip( this.components );
            this.label2 = new System.Windows.Forms.Label();
            this.CheckboxUseLevelsOfDetail = new System.Windows.Forms.CheckBox();
            this.CheckboxWithoutBoundaryEdges = new System.Windows.Forms.CheckBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.label8 = new System.Windows.Forms.Label();
            this.CheckboxUseTimeSubFolders = new System.Windows.Forms.CheckBox();
            this.CheckboxUseDateTimeSubFolders = new System.Windows.Forms.CheckBox();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point( 11, 14 );
            this.label1.Margin = new System.Windows.Forms.Padding( 4, 0, 4, 0 );
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size( 123, 22 );
            this.label1.TabIndex = 0;
            this.label1.Text = "Export To Folder:";
            // 
            // TextExportToFolder
            // 
            this.TextExportToFolder.Anchor = ( (System.Windows.Forms.AnchorStyles) ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.TextExportToFolder.Location = new System.Drawing.Point( 143, 10 );
            this.TextExportToFolder.Margin = new System.Windows.Forms.Padding( 4, 4, 4, 4 );
            this.TextExportToFolder.Name = "TextExportToFolder";
            this.TextExportToFolder.Size = new System.Drawing.Size( 667, 22 );
            this.TextExportToFolder.TabIndex = 1;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ( (System.Windows.Forms.AnchorStyles) ( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.btnOk.Location = new System.Drawing.Point( 711, 777 );
            this.btnOk.Margin = new System.Windows.Forms.Padding( 4, 4, 4, 4 );
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size( 100, 28 );
            this.btnOk.TabIndex = 18;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler( this.btnOk_Click );
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ( (System.Windows.Forms.AnchorStyles) ( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.btnCancel.Location = new System.Drawing.Point( 819, 777 );
            this.btnCancel.Margin = new System.Windows.Forms.Padding( 4, 4, 4, 4 );
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size( 100, 28 );
            this.btnCancel.TabIndex = 19;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler( this.btnCancel_Click );
            // 
            // BrowseExportTo
            // 
            this.BrowseExportTo.Anchor = ( (System.Windows.Forms.AnchorStyles) ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.BrowseExportTo.Location = new System.Drawing.Point( 819, 7 );
            this.BrowseExportTo.Margin = new System.Windows.Forms.Padding( 4, 4, 4, 4 );
            this.BrowseExportTo.Name = "BrowseExportTo";
            this.BrowseExportTo.Size = new System.Drawing.Size( 100, 28 );
            this.BrowseExportTo.TabIndex = 2;
            this.BrowseExportTo.Text = "Browse";
            this.toolTip2.SetToolTip( this.BrowseExportTo, "SELECT AN EXISTING PLOT FOLDER\r\n" +
                    "»»» Browse to select an existing folder to which the Text Files will be exported" +
                    ". If the specified folder does not exist then you cannot save your Export Settin" +
                    "gs" );
            this.BrowseExportTo.UseVisualStyleBackColor = true;
            this.BrowseExportTo.Click += new System.EventHandler( this.BrowseExportTo_Click );
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ( (System.Windows.Forms.AnchorStyles) ( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
                        | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.groupBox2.Controls.Add( this.CheckboxSeparate );
            this.groupBox2.Controls.Add( this.CheckboxCombined );
            this.groupBox2.Controls.Add( this.btnSaveSettingToOtherFormats );
            this.groupBox2.Controls.Add( this.ctlFileNameConfig1 );
            this.groupBox2.Location = new System.Drawing.Point( 13, 161 );
            this.groupBox2.Margin = new System.Windows.Forms.Padding( 4, 4, 4, 4 );
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding( 4, 4, 4, 4 );
            this.groupBox2.Size = new System.Drawing.Size( 905, 608 );
            this.groupBox2.TabIndex = 17;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "File Naming";
            // 
            // CheckboxSeparate
            // 
            this.CheckboxSeparate.AutoSize = true;
            this.CheckboxSeparate.Checked = true;
            this.CheckboxSeparate.Location = new System.Drawing.Point( 8, 47 );
            this.CheckboxSeparate.Margin = new System.Windows.Forms.Padding( 4, 4, 4, 4 );
            this.CheckboxSeparate.Name = "CheckboxSeparate";
            this.CheckboxSeparate.Size = new System.Drawing.Size( 252, 21 );
            this.CheckboxSeparate.TabIndex = 1;
            this.CheckboxSeparate.TabStop = true;
            this.CheckboxSeparate.Text = "Create separate file for each Alley, View or Set";
            this.CheckboxSeparate.UseVisualStyleBackColor = true;
            this.CheckboxSeparate.CheckedChanged += new System.EventHandler( this.rbtnMultipleFile_CheckedChanged );
            // 
            // CheckboxCombined
            // 
            this.CheckboxCombined.AutoSize = true;
            this.CheckboxCombined.Location = new System.Drawing.Point( 8, 23 );
            this.CheckboxCombined.Margin = new System.Windows.Forms.Padding( 4, 4, 4, 4 );
            this.CheckboxCombined.Name = "CheckboxCombined";
            this.CheckboxCombined.Size = new System.Drawing.Size( 333, 21 );
            this.CheckboxCombined.TabIndex = 0;
            this.CheckboxCombined.Text = "Combine all Alleys, Views and Sets into a single file";
            this.CheckboxCombined.UseVisualStyleBackColor = true;
            this.CheckboxCombined.CheckedChanged += new System.EventHandler( this.rbtnSingleFile_CheckedChanged );
            // 
            // btnSaveSettingToOtherFormats
            // 
            this.btnSaveSettingToOtherFormats.Anchor = ( (System.Windows.Forms.AnchorStyles) ( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left ) ) );
            this.btnSaveSettingToOtherFormats.Location = new System.Drawing.Point( 5, 572 );
            this.btnSaveSettingToOtherFormats.Margin = new System.Windows.Forms.Padding( 4, 4, 4, 4 );
            this.btnSaveSettingToOtherFormats.Name = "btnSaveSettingToOtherFormats";
            this.btnSaveSettingToOtherFormats.Size = new System.Drawing.Size( 380, 28 );
            this.btnSaveSettingToOtherFormats.TabIndex = 3;
            this.btnSaveSettingToOtherFormats.Text = "Copy Settings to Other Formats...";
            this.toolTip2.SetToolTip( this.btnSaveSettingToOtherFormats, "COPY SETTINGS TO OTHER EXPORT FORMATS\r\n" +
                    "»»» Copy this setting your other export formats. This will overwrite any existin" +
                    "g File Naming settings for those formats." );
            this.btnSaveSettingToOtherFormats.UseVisualStyleBackColor = true;
            this.btnSaveSettingToOtherFormats.Click += new System.EventHandler( this.btnSaveSettingToOtherFormats_Click );
            // 
            // ctlFileNameConfig1
            // 
            this.ctlFileNameConfig1.Anchor = ( (System.Windows.Forms.AnchorStyles) ( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
                        | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.ctlFileNameConfig1.Location = new System.Drawing.Point( 5, 81 );
            this.ctlFileNameConfig1.Margin = new System.Windows.Forms.Padding( 5, 5, 5, 5 );
            this.ctlFileNameConfig1.MinimumSize = new System.Drawing.Size( 827, 487 );
            this.ctlFileNameConfig1.Name = "ctlFileNameConfig1";
            this.ctlFileNameConfig1.Size = new System.Drawing.Size( 895, 487 );
            this.ctlFileNameConfig1.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point( 144, 38 );
            this.label2.Margin = new System.Windows.Forms.Padding( 4, 0, 4, 0 );
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size( 621, 17 );
            this.label2.TabIndex = 3;
            this.label2.Text = "Enter the path to an existing folder to which FBX files will be exported";
            // 
            // CheckboxUseLevelsOfDetail
            // 
            this.CheckboxUseLevelsOfDetail.AutoSize = true;
            this.CheckboxUseLevelsOfDetail.Location = new System.Drawing.Point( 21, 95 );
            this.CheckboxUseLevelsOfDetail.Margin = new System.Windows.Forms.Padding( 4, 4, 4, 4 );
            this.CheckboxUseLevelsOfDetail.Name = "CheckboxUseLevelsOfDetail";
            this.CheckboxUseLevelsOfDetail.Size = new System.Drawing.Size( 88, 21 );
            this.CheckboxUseLevelsOfDetail.TabIndex = 13;
            this.CheckboxUseLevelsOfDetail.Text = "Use LOD\'s";
            this.CheckboxUseLevelsOfDetail.UseVisualStyleBackColor = true;
            // 
            // CheckboxWithoutBoundaryEdges
            // 
            this.CheckboxWithoutBoundaryEdges.AutoSize = true;
            this.CheckboxWithoutBoundaryEdges.Location = new System.Drawing.Point( 21, 123 );
            this.CheckboxWithoutBoundaryEdges.Margin = new System.Windows.Forms.Padding( 4, 4, 4, 4 );
            this.CheckboxWithoutBoundaryEdges.Name = "CheckboxWithoutBoundaryEdges";
            this.CheckboxWithoutBoundaryEdges.Size = new System.Drawing.Size( 178, 21 );
            this.CheckboxWithoutBoundaryEdges.TabIndex = 14;
            this.CheckboxWithoutBoundaryEdges.Text = "Without Boundary Edges";
            this.CheckboxWithoutBoundaryEdges.UseVisualStyleBackColor = true;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point( 144, 66 );
            this.label8.Margin = new System.Windows.Forms.Padding( 4, 0, 4, 0 );
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size( 195, 21 );
            this.label8.TabIndex = 4;
            this.label8.Text = "Create sub-folders using...";
            // 
            // CheckboxUseTimeSubFolders
            // 
            this.CheckboxUseTimeSubFolders.AutoSize = true;
            this.CheckboxUseTimeSubFolders.Location = new System.Drawing.Point( 436, 65 );
            this.CheckboxUseTimeSubFolders.Margin = new System.Windows.Forms.Padding( 4, 4, 4, 4 );
            this.CheckboxUseTimeSubFolders.Name = "CheckboxUseTimeSubFolders";
            this.CheckboxUseTimeSubFolders.Size = new System.Drawing.Size( 61, 21 );
            this.CheckboxUseTimeSubFolders.TabIndex = 6;
            this.CheckboxUseTimeSubFolders.Text = "Time";
            this.CheckboxUseTimeSubFolders.UseVisualStyleBackColor = true;
            // 
            // CheckboxUseDateTimeSubFolders
            // 
            this.CheckboxUseDateTimeSubFolders.AutoSize = true;
            this.CheckboxUseDateTimeSubFolders.Location = new System.Drawing.Point( 351, 65 );
            this.CheckboxUseDateTimeSubFolders.Margin = new System.Windows.Forms.Padding( 4, 4, 4, 4 );
            this.CheckboxUseDateTimeSubFolders.Name = "CheckboxUseDateTimeSubFolders";
            this.CheckboxUseDateTimeSubFolders.Size = new System.Drawing.Size( 60, 21 );
            this.CheckboxUseDateTimeSubFolders.TabIndex = 5;
            this.CheckboxUseDateTimeSubFolders.Text = "Date";
            this.CheckboxUseDateTimeSubFolders.UseVisualStyleBackColor = true;
            // 
            // frmExportSettingsFBX
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 8F, 16F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 925, 815 );
            this.Controls.Add( this.label8 );
            this.Controls.Add( this.CheckboxUseTimeSubFolders );
            this.Controls.Add( this.CheckboxUseDateTimeSubFolders );
            this.Controls.Add( this.CheckboxWithoutBoundaryEdges );
            this.Controls.Add( this.CheckboxUseLevelsOfDetail );
            this.Controls.Add( this.label2 );
            this.Controls.Add( this.btnCancel );
            this.Controls.Add( this.btnOk );
            this.Controls.Add( this.BrowseExportTo );
            this.Controls.Add( this.TextExportToFolder );
            this.Controls.Add( this.label1 );
            this.Controls.Add( this.groupBox2 );
            this.Icon = ( (System.Drawing.Icon) ( resources.GetObject( "$this.Icon" ) ) );
            this.Margin = new System.Windows.Forms.Padding( 4, 4, 4, 4 );
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size( 941, 852 );
            this.Name = "frmExportSettingsFBX";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FBX Export Settings";
            this.Load += new System.EventHandler( this.frmExportSettingsFBX_Load );
            this.Shown += new System.EventHandler( this.frmExportSettingsFBX_Shown );
            this.groupBox2.ResumeLayout( false );
            this.groupBox2.PerformLayout();
            this.ResumeLayout( false );
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Owns components created with it, such as toolTip2, so Dispose can release them together.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox TextExportToFolder;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button BrowseExportTo;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnSaveSettingToOtherFormats;
        private TELBEZO.RET.PlotterAndExporter.UserControls.ctlFileNameConfig ctlFileNameConfig1;
        private System.Windows.Forms.RadioButton CheckboxSeparate;
        private System.Windows.Forms.RadioButton CheckboxCombined;
        private System.Windows.Forms.ToolTip toolTip2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox CheckboxUseLevelsOfDetail;
        private System.Windows.Forms.CheckBox CheckboxWithoutBoundaryEdges;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox CheckboxUseTimeSubFolders;
        private System.Windows.Forms.CheckBox CheckboxUseDateTimeSubFolders;
    }
}
