/*
 * A Windows Forms user control that collects processing settings: a folder path with an optional
 * minutes limit, an e-mail address, and a choice between an automatic executable and one at a
 * specific path. A host calls LoadSettings with a dataset holding exactly one AppSetting row
 * before BuildValidationLog, because the deepest validation check reads that row's supported
 * versions and display name. LoadSettings also stores a cached executable path, which the
 * specific-path radio button copies into a blank text box. The checkbox and radio button handlers
 * enable or disable the inputs that depend on them, and the browse buttons fill text boxes from
 * dialogs. Location_y_OnResize lays the controls out in rows after construction, after loading and
 * on every resize, while BuildValidationLog reports problems as Error or Warning events instead of
 * throwing.
 */
namespace TELBEZO.Util.ScheduledTaskTools
{   
    internal partial class ctlConfigFileProcessingSettings : System.Windows.Forms.UserControl
    {
        #region Class variables
        /// <summary>
        /// Executable path passed to LoadSettings, or empty when none was given; copied into
        /// RevitPathTextBox when the specific-path option is chosen while that box is blank.
        /// </summary>
        System.String CachedRevitPath;
        /// <summary>
        /// Dataset given to LoadSettings, kept so its single AppSetting row can be read later.
        /// </summary>
        CallingAppSettingsDS callingAppSettingsDS;
        /// <summary>
        /// The only AppSetting row of that dataset; BuildValidationLog reads its supported versions
        /// and AppDisplayName, so LoadSettings must have set it before validation reaches that
        /// check.
        /// </summary>
        CallingAppSettingsDS.AppSettingRow appSettingRow;
        /// <summary>
        /// Folder chooser created once in the constructor and reused by every FolderBrowseButton
        /// click; LoadSettings sets its ShowSavedUNCPaths flag from the settings row.
        /// </summary>
        TELBEZO.Util.CommonDialogs.FolderBrowserDialogEx dialog;
        /// <summary>
        /// Container that Dispose releases when it is not null.
        /// </summary>
        System.ComponentModel.IContainer components;
        /// <summary>
        /// Checked by BuildValidationLog only while FolderCheckBox is checked, and enabled only in
        /// that state.
        /// </summary>
        public System.Windows.Forms.TextBox FolderPathTextBox;
        /// <summary>
        /// Checked by BuildValidationLog only while EmailCheckBox is checked.
        /// </summary>
        public System.Windows.Forms.TextBox EmailTextBox;
        /// <summary>
        /// Controls several things: it enables the folder path, its browse button, both labels and
        /// TimeLimitCheckBox, and it decides whether a bad minutes value counts as an Error or a
        /// Warning.
        /// </summary>
        public System.Windows.Forms.CheckBox FolderCheckBox;
        public System.Windows.Forms.CheckBox EmailCheckBox;
        public System.Windows.Forms.Button FolderBrowseButton;
        public System.Windows.Forms.GroupBox RevitGroupBox;
        /// <summary>
        /// This and LatestRevitRadioButton share RevitGroupBox, so checking one unchecks the other,
        /// and both CheckedChanged handlers run on each switch.
        /// </summary>
        public System.Windows.Forms.RadioButton SpecificRevitRadioButton;
        public System.Windows.Forms.RadioButton LatestRevitRadioButton;
        public System.Windows.Forms.Button RevitBrowseButton;
        public System.Windows.Forms.TextBox RevitPathTextBox;
        public System.Windows.Forms.CheckBox TimeLimitCheckBox;
        /// <summary>
        /// Minutes text that validation parses as an int whatever the checkbox states are.
        /// </summary>
        public System.Windows.Forms.TextBox TimeLimitTextBox;
        public System.Windows.Forms.Label MinutesLabel;
        public System.Windows.Forms.Label FolderLabel;
        /// <summary>
        /// File picker for the executable; the constructor makes it require one existing file, and
        /// its FileName is seeded from RevitPathTextBox on each browse.
        /// </summary>
        System.Windows.Forms.OpenFileDialog dlgGETLOCATION_EXEREVIT;
        public System.Windows.Forms.CheckBox ShowSavedUNCPathsCheckBox;
        #endregion

        #region Class constructor

        /// <summary>
        /// Creates a new instance of this class.
        /// </summary>
        /// 
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ctlConfigFileProcessingSettings()
        {
            // Set before anything else so the field holds an empty string, not null, until
            // LoadSettings replaces it.
            CachedRevitPath = System.String.Empty;

            // Creates the child controls; it must run before the dialog setup below, which
            // configures dlgGETLOCATION_EXEREVIT created here.
            InitializeComponent();

            dialog
                = new TELBEZO.Util.CommonDialogs.FolderBrowserDialogEx();
            dialog.Description = FolderSelectTitle;

            dlgGETLOCATION_EXEREVIT.Title = ComboBoxSelectFileTitle;
            // An existing file and a single selection are required, so RevitBrowseButton_Click
            // always reads exactly one path from FileName.
            dlgGETLOCATION_EXEREVIT.CheckFileExists = true;
            dlgGETLOCATION_EXEREVIT.Multiselect = false;
            dlgGETLOCATION_EXEREVIT.Filter = ComboBoxSelectFileFilter;

            // First layout pass, so positions follow the current client size instead of the
            // designer coordinates.
            this.Location_y_OnResize();
        }

        #endregion
        
        #region Public functions

        /// <summary>
        /// This method sets the current value of the data controls to
        /// the values in the data set that is provided.
        /// </summary>
        ///
        /// <param name="callingAppSettingsDS">
        /// Dataset to set.
        /// </param>
        ///
        /// <param name="cachedRevitPath">
        /// Cached location of the Revit executable.
        /// </param>
        /// 
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void LoadSettings(
            CallingAppSettingsDS callingAppSettingsDS,
            System.String cachedRevitPath)
        {
            if (callingAppSettingsDS == null)
            {
                // A null dataset is rejected before any field is changed.
                throw new System.ArgumentNullException(
                    "Specified callingAppSettingsDS is null.");
            }

            this.callingAppSettingsDS = callingAppSettingsDS;
            // Exactly one row is required: zero rows or two or more rows throw here. The field was
            // already replaced above, so a failing call leaves the new dataset stored while
            // appSettingRow keeps its earlier value.
            if (this.callingAppSettingsDS.AppSetting.Rows.Count != 1)
            {
                throw new System.Exception(
                    "The number of AppSettingsRow instances in the current value is " +
                    "NOT one.");
            }

            // Single cannot throw here, because the row count was just checked to be one.
            this.appSettingRow
                = System.Linq.Enumerable.Single(this.callingAppSettingsDS.AppSetting);

            // Null, empty and whitespace-only paths such as "   " are stored as an empty string,
            // so the specific-path handler copies an empty string and never stray spaces.
            if (System.String.IsNullOrWhiteSpace(cachedRevitPath))
            {
                this.CachedRevitPath = System.String.Empty;
            }
            else
            {
                this.CachedRevitPath = cachedRevitPath;
            }

            // Reading index 0 gives the same row as appSettingRow, since the table holds exactly
            // one row.
            this.dialog.ShowSavedUNCPaths = callingAppSettingsDS.AppSetting[0].FolderBrowserShowsSavedUNCPaths;

            // Lays out again once the settings are applied.
            Location_y_OnResize();
        }

        /// <summary>
        /// Check the values provided by the user in the data entry controls.
        /// </summary>
        ///
        /// <returns>
        /// An EventLoggingDS instance containing events. Each event is an error found
        /// in the data entry controls.
        /// </returns>
        /// 
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal TELBEZO.Util.LoggingTools.EventLoggingDS BuildValidationLog()
        {
            // Each of the four checks below (folder, minutes, e-mail, executable) adds at most one
            // event, so the returned log holds zero to four events; input problems never throw.
            TELBEZO.Util.LoggingTools.EventLoggingDSFunctions eventLoggingDSFunctions = null;

            eventLoggingDSFunctions = new TELBEZO.Util.LoggingTools.EventLoggingDSFunctions(
                Common.GetCaptionText(),
                true,
                false,
                false);

            // Reused to build the text of each event.
            System.String eventDescription = System.String.Empty;

            System.String source
                = OrganizationTools.AppTitle;

            // Folder check only when enabled: a blank path is an Error, a path that names no
            // existing directory is a Warning that quotes the path, and an existing directory adds
            // nothing.
            if (FolderCheckBox.Checked)
            {
                if (System.String.IsNullOrWhiteSpace(FolderPathTextBox.Text))
                {
                    eventDescription = OrganizationTools.ConfigFileTextBoxROOTDIREmptyErrorDescription;
                    eventLoggingDSFunctions.AddEvent(
                        LoggingTools.SeverityLevel.Error,
                        eventDescription,
                        source);
                }
                else if (!System.IO.Directory.Exists(FolderPathTextBox.Text))
                {
                    eventDescription = System.String.Format(
                        OrganizationTools.ConfigFileTextBoxROOTDIRDoesNotExistErrorDescription,
                        FolderPathTextBox.Text);
                    eventLoggingDSFunctions.AddEvent(
                        LoggingTools.SeverityLevel.Warning,
                        eventDescription,
                        source);
                }
            }
            // int.TryParse replaces this value whether it succeeds or fails.
            int MAXMODELPROCESSINGTIMEMINUTES_THRESHOLD_DEFAULT = 30;
            int MAXMODELPROCESSINGTIMEMINUTES_THRESHOLD = MAXMODELPROCESSINGTIMEMINUTES_THRESHOLD_DEFAULT;
            
            // Runs even when both checkboxes are unchecked; any text int.TryParse accepts passes,
            // including "0" or "-5", while "" or "abc" fail.
            if (!int.TryParse(TimeLimitTextBox.Text, out MAXMODELPROCESSINGTIMEMINUTES_THRESHOLD))
            {
                eventDescription = OrganizationTools.ConfigFileTextBoxMAXMODELPROCESSINGTIMEMINUTES_THRESHOLDInvalidErrorDescription;

                // A parse failure is an Error only when FolderCheckBox and TimeLimitCheckBox are
                // both checked; otherwise it is a Warning, for example "abc" with the time limit
                // unchecked.
                if (FolderCheckBox.Checked && TimeLimitCheckBox.Checked)
                {
                    eventLoggingDSFunctions.AddEvent(
                        LoggingTools.SeverityLevel.Error,
                        eventDescription,
                        source);
                }
                else
                {
                    eventLoggingDSFunctions.AddEvent(
                        LoggingTools.SeverityLevel.Warning,
                        eventDescription,
                        source);
                }
            }

            // E-mail check only when enabled: a blank address is an Error, otherwise the address
            // format is tested.
            if (EmailCheckBox.Checked)
            {
                if (System.String.IsNullOrWhiteSpace(EmailTextBox.Text))
                {
                    eventDescription = OrganizationTools.ConfigFileTextBoxEMAILNOTIFYTOEmptyErrorDescription;
                    eventLoggingDSFunctions.AddEvent(
                        LoggingTools.SeverityLevel.Error,
                        eventDescription,
                        source);
                }
                else
                {
                    // Created only when there is an address to test.
                    TELBEZO.Util.EmailTools.EmailFunctions emailFunctions
                        = new EmailTools.EmailFunctions(Common.GetHelpText());

                    // An address in a bad format is an Error that quotes the text typed.
                    if (!emailFunctions.IsEmailAddressOfValidFormat(EmailTextBox.Text))
                    {
                        eventDescription = System.String.Format(
                            OrganizationTools.ConfigFileTextBoxEMAILNOTIFYTOInvalidFormatErrorDescription1,
                            EmailTextBox.Text);
                        eventLoggingDSFunctions.AddEvent(
                            LoggingTools.SeverityLevel.Error,
                            eventDescription,
                            source);
                    }
                }
            }

            // Specific-path checks run in order and stop at the first failure: blank (Error),
            // wrong ending (Error), missing file (Warning), not an installed copy (Warning),
            // unsupported version (Warning).
            if (SpecificRevitRadioButton.Checked)
            {
                if (System.String.IsNullOrWhiteSpace(RevitPathTextBox.Text))
                {
                    eventDescription = OrganizationTools.ConfigFileTextBoxEXEREVITEmptyErrorDescription;
                    eventLoggingDSFunctions.AddEvent(
                        LoggingTools.SeverityLevel.Error,
                        eventDescription,
                        source);
                }
                else
                {
                    // Only the typed path is lower-cased, so its case does not matter; the
                    // configured ending is compared as given and so matches only if it is itself
                    // lower case.
                    if (!RevitPathTextBox.Text.ToLowerInvariant().EndsWith(
                        OrganizationTools.REVITEXELowerCaseConfigSettingValueEnding))
                    {
                        eventDescription = System.String.Format(
                            OrganizationTools.ConfigFileTextBoxEXEREVITEndsWithErrorDescription,
                            RevitPathTextBox.Text);
                        eventLoggingDSFunctions.AddEvent(
                            LoggingTools.SeverityLevel.Error,
                            eventDescription,
                            source);
                    }
                    else
                    {
                        // A missing file is only a Warning, so the path can still be kept.
                        if (!System.IO.File.Exists(RevitPathTextBox.Text))
                        {
                            eventDescription = System.String.Format(
                                OrganizationTools.ConfigFileTextBoxEXEREVITBadPathErrorDescription,
                                RevitPathTextBox.Text);
                            eventLoggingDSFunctions.AddEvent(
                                LoggingTools.SeverityLevel.Warning,
                                eventDescription,
                                source);
                        }
                        else
                        {
                            // The installed copies are listed only after the file is known to
                            // exist; the argument 2012 is passed as it stands.
                            Revit.Configuration.RevitConfigurationFunctions configurationFunctions
                                = new Revit.Configuration.RevitConfigurationFunctions(Common.GetTitleText());

                            Revit.Configuration.InstalledRevit installedRevit = null;

                            foreach (Revit.Configuration.InstalledRevit _installedRevit in
                                configurationFunctions.GetAllInstalledRevits(2012))
                            {
                                // Case-insensitive exact string comparison with each installed
                                // location; the path is not normalized, so a relative or
                                // differently formatted path to the same file does not match.
                                if(_installedRevit.RevitEXELocation.Equals(
                                    RevitPathTextBox.Text,
                                    System.StringComparison.InvariantCultureIgnoreCase))
                                {
                                    installedRevit = _installedRevit;
                                    // The first matching installation is used.
                                    break;
                                }
                            }

                            // A path that matches no installed copy is a Warning that quotes the
                            // path.
                            if(installedRevit == null)
                            {
                                eventDescription = System.String.Format(
                                    OrganizationTools.ConfigFileTextBoxEXEREVITNotFoundInstalledRevitsErrorDescription,
                                    RevitPathTextBox.Text);

                                eventLoggingDSFunctions.AddEvent(
                                    LoggingTools.SeverityLevel.Warning,
                                    eventDescription,
                                    source);
                            }
                            else
                            {
                                bool installedRevitVersionFoundInSupportedRevitversions = false;

                                // The installed version, turned into text, is compared
                                // case-insensitively with each supported version string; the loop
                                // stops at the first match.
                                foreach (System.String supportedRevitVersion in
                                    this.appSettingRow.GetSupportedRevitVersions())
                                {
                                    if(installedRevit.RevitVersion.ToString().Equals(
                                        supportedRevitVersion,
                                        System.StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        installedRevitVersionFoundInSupportedRevitversions = true;
                                        break;
                                    }
                                }

                                // An empty list of supported versions also leads here, so every
                                // version is then reported as unsupported.
                                if (!installedRevitVersionFoundInSupportedRevitversions)
                                {
                                    // The message names the installed version and the row's
                                    // AppDisplayName.
                                    eventDescription = System.String.Format(
                                        OrganizationTools.ConfigFileTextBoxEXEReturnsUnsupportedVersionErrorDescription,
                                        installedRevit.RevitVersion.ToString(),
                                        this.appSettingRow.AppDisplayName);

                                    eventLoggingDSFunctions.AddEvent(
                                        LoggingTools.SeverityLevel.Warning,
                                        eventDescription,
                                        source);
                                }
                            }
                        }
                    }
                }
            }
            
            // Returns the log itself; the caller decides what to do with Errors and Warnings.
            return eventLoggingDSFunctions.EventLoggingDS;
        }

        #endregion

        #region Class event handling

        /// <summary>
        /// This method runs when the SpecificRevitRadioButton
        /// radio button changes its checked state.
        /// </summary>
        ///
        /// <param name="sender">
        /// Contains a reference to the control/object that raised the event.
        /// </param>
        /// 
        /// <param name="e">
        /// Contains the event data.
        /// </param>
        ///
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SpecificRevitRadioButton_CheckedChanged(
            System.Object sender,
            System.EventArgs e)
        {
            try
            {
                // The path box and its browse button follow this radio button, and this runs both
                // when it is checked and when it is unchecked.
                this.RevitPathTextBox.Enabled = SpecificRevitRadioButton.Checked;

                this.RevitBrowseButton.Enabled = SpecificRevitRadioButton.Checked;

                // Fills only a blank box, so a path the user typed earlier is kept when switching
                // back to this option.
                if (SpecificRevitRadioButton.Checked
                    && System.String.IsNullOrWhiteSpace(this.RevitPathTextBox.Text))
                {
                    this.RevitPathTextBox.Text = this.CachedRevitPath;
                }
            }
            catch (System.Exception eee)
            {
                // Exceptions are shown in a dialog with this method's name and are not rethrown,
                // so the event does not crash the form.
                Common.ShowExceptionDialog(
                    eee,
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    this);
            }
        }

        /// <summary>
        /// This method runs when the LatestRevitRadioButton
        /// radio button changes its checked state.
        /// </summary>
        ///
        /// <param name="sender">
        /// Contains a reference to the control/object that raised the event.
        /// </param>
        /// 
        /// <param name="e">
        /// Contains the event data.
        /// </param>
        ///
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LatestRevitRadioButton_CheckedChanged(
            System.Object sender,
            System.EventArgs e)
        {
            try
            {
                // Mirrors SpecificRevitRadioButton_CheckedChanged: when the selection moves, both
                // handlers set the same Enabled values, so the order they run in does not matter.
                this.RevitPathTextBox.Enabled = !LatestRevitRadioButton.Checked;

                this.RevitBrowseButton.Enabled = !LatestRevitRadioButton.Checked;
            }
            catch (System.Exception eee)
            {
                Common.ShowExceptionDialog(
                    eee,
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    this);
            }
        }

        /// <summary>
        /// This method runs when the FolderCheckBox check box is clicked.
        /// </summary>
        ///
        /// <param name="sender">
        /// Contains a reference to the control/object that raised the event.
        /// </param>
        /// 
        /// <param name="e">
        /// Contains the event data.
        /// </param>
        ///
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void FolderCheckBox_CheckedChanged(
            System.Object sender,
            System.EventArgs e)
        {
            try
            {
                // Everything tied to the folder option follows FolderCheckBox.
                this.FolderPathTextBox.Enabled = this.FolderCheckBox.Checked;
                this.FolderBrowseButton.Enabled = this.FolderCheckBox.Checked;

                this.TimeLimitCheckBox.Enabled = this.FolderCheckBox.Checked;
                this.FolderLabel.Enabled = this.FolderCheckBox.Checked;
                this.MinutesLabel.Enabled = this.FolderCheckBox.Checked;

                // The minutes box needs both checks; for example, unchecking FolderCheckBox
                // disables it even though TimeLimitCheckBox stays checked.
                this.TimeLimitTextBox.Enabled
                    = this.FolderCheckBox.Checked && this.TimeLimitCheckBox.Checked;
            }
            catch (System.Exception eee)
            {
                Common.ShowExceptionDialog(
                    eee,
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    this);
            }
        }

        /// <summary>
        /// This method runs when the EmailCheckBox check box is clicked.
        /// </summary>
        ///
        /// <param name="sender">
        /// Contains a reference to the control/object that raised the event.
        /// </param>
        /// 
        /// <param name="e">
        /// Contains the event data.
        /// </param>
        ///
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void EmailCheckBox_CheckedChanged(
            System.Object sender,
            System.EventArgs e)
        {
            try
            {
                // The address box is usable only while EmailCheckBox is checked; its text is kept
                // when disabled.
                this.EmailTextBox.Enabled = this.EmailCheckBox.Checked;
            }
            catch (System.Exception eee)
            {
                Common.ShowExceptionDialog(
                    eee,
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    this);
            }
        }

        /// <summary>
        /// This method runs when the TimeLimitCheckBox check box is clicked.
        /// </summary>
        ///
        /// <param name="sender">
        /// Contains a reference to the control/object that raised the event.
        /// </param>
        /// 
        /// <param name="e">
        /// Contains the event data.
        /// </param>
        ///
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void TimeLimitCheckBox_CheckedChanged(
            System.Object sender,
            System.EventArgs e)
        {
            try
            {
                // Only this checkbox is read; the user can click it only while FolderCheckBox
                // enables it, and then the result matches the combined rule in
                // FolderCheckBox_CheckedChanged.
                this.TimeLimitTextBox.Enabled = this.TimeLimitCheckBox.Checked;
            }
            catch (System.Exception eee)
            {
                Common.ShowExceptionDialog(
                    eee,
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    this);
            }
        }

        /// <summary>
        /// This method runs when the FolderBrowseButton button is clicked.
        /// </summary>
        ///
        /// <param name="sender">
        /// Contains a reference to the control/object that raised the event.
        /// </param>
        /// 
        /// <param name="e">
        /// Contains the event data.
        /// </param>
        ///
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void FolderBrowseButton_Click(
            System.Object sender,
            System.EventArgs e)
        {
            try
            {
                // Seeds the dialog with the current text so it opens at that folder.
                dialog.SelectedPath = this.FolderPathTextBox.Text;

                // Cancel returns early and leaves the text box unchanged.
                if (dialog.ShowDialog(this) == System.Windows.Forms.DialogResult.Cancel)
                {
                    return;
                }

                this.FolderPathTextBox.Text = dialog.SelectedPath;
            }
            catch (System.Exception eee)
            {
                Common.ShowExceptionDialog(
                    eee,
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    this);
            }
        }

        /// <summary>
        /// This method runs when the RevitBrowseButton button is clicked.
        /// </summary>
        ///
        /// <param name="sender">
        /// Contains a reference to the control/object that raised the event.
        /// </param>
        /// 
        /// <param name="e">
        /// Contains the event data.
        /// </param>
        ///
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RevitBrowseButton_Click(
            System.Object sender,
            System.EventArgs e)
        {
            try
            {
                // Seeds the file dialog with the current path; on Cancel the text box keeps its
                // old value.
                dlgGETLOCATION_EXEREVIT.FileName
                    = this.RevitPathTextBox.Text;

                if (dlgGETLOCATION_EXEREVIT.ShowDialog(this) == System.Windows.Forms.DialogResult.Cancel)
                {
                    return;
                }

                this.RevitPathTextBox.Text = dlgGETLOCATION_EXEREVIT.FileName;
            }
            catch (System.Exception eee)
            {
                Common.ShowExceptionDialog(
                    eee,
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    this);
            }
        }

        /// <summary>
        /// This method runs when this control resizes.
        /// </summary>
        ///
        /// <param name="sender">
        /// Contains a reference to the control/object that raised the event.
        /// </param>
        /// 
        /// <param name="e">
        /// Contains the event data.
        /// </param>
        ///
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void this_Resize(
            System.Object sender,
            System.EventArgs e)
        {
            // Every resize rebuilds the layout from the new client size.
            Location_y_OnResize();
        }
        
        #endregion
                
        #region Class method

        /// <summary>
        /// This method arranges the child controls within this control.
        /// </summary>
        /// 
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Location_y_OnResize()
        {
            // Any exception during layout is caught and ignored, so a resize never shows an error.
            try
            {
                // Spacing in pixels between controls and from the edges.
                int gap = 5;  // a "gap" between the location of some control/instance

                FolderCheckBox.Location
                   = new System.Drawing.Point(gap, gap);

                // The x position is one and a half times the folder checkbox width, truncated; for
                // example, a width of 89 gives (int)133.5 = 133.
                TimeLimitCheckBox.Location
                   = new System.Drawing.Point(
                       (int)(1.5 * FolderCheckBox.Width),
                       gap);

                // The time limit controls follow one another on the first row, each placed gap
                // pixels after the previous one ends.
                TimeLimitTextBox.Location
                    = new System.Drawing.Point(
                       TimeLimitCheckBox.Left + TimeLimitCheckBox.Width + gap,
                       gap);

                MinutesLabel.Location
                    = new System.Drawing.Point(
                        TimeLimitTextBox.Left + TimeLimitTextBox.Width + gap,
                        gap);

                // Second row starts below the minutes box, with the label indented 3 × 5 = 15
                // pixels.
                FolderLabel.Location
                   = new System.Drawing.Point(
                       3 * gap,
                       TimeLimitTextBox.Top + TimeLimitTextBox.Height + gap);

                // The path box lines up with TimeLimitCheckBox, so the text boxes form one column.
                FolderPathTextBox.Location = new System.Drawing.Point(
                    TimeLimitCheckBox.Left,
                    FolderLabel.Top);

                // The button is pinned to the right edge: with a client width of 517 and a button
                // width of 75, Left = 517 - 75 - 5 = 437, and it sits 2 pixels above the text box.
                FolderBrowseButton.Location
                    = new System.Drawing.Point(
                        this.ClientSize.Width - FolderBrowseButton.Width - gap,
                        this.FolderPathTextBox.Top - 2);

                // The box stretches up to the button; with Left 133 and button Left 437, the width
                // is 437 - 133 - 5 = 299.
                this.FolderPathTextBox.Width
                    = this.FolderBrowseButton.Left - this.FolderPathTextBox.Left - gap;

                // Four pixels taller than the text box, so the button extends 2 pixels above and
                // below it.
                this.FolderBrowseButton.Height
                    = this.FolderPathTextBox.Height + 4;

                // Third row: the e-mail checkbox under the folder path.
                EmailCheckBox.Location
                    = new System.Drawing.Point(
                        gap,
                        FolderPathTextBox.Top + this.FolderPathTextBox.Height + gap);

                EmailTextBox.Location = new System.Drawing.Point(
                    this.FolderPathTextBox.Left,
                    this.EmailCheckBox.Top);
                // Keeps the e-mail box as wide as the folder box, so both end at the same x.
                EmailTextBox.Width = this.FolderPathTextBox.Width;

                ShowSavedUNCPathsCheckBox.Location
                    = new System.Drawing.Point(
                        gap,
                        EmailTextBox.Top + this.EmailTextBox.Height + gap);

                // The group box goes below the last checkbox and spans the width; at a client
                // width of 517 its width is 517 - 5 - 5 = 507.
                RevitGroupBox.Location
                    = new System.Drawing.Point(
                        gap,
                        ShowSavedUNCPathsCheckBox.Top + ShowSavedUNCPathsCheckBox.Height + gap);

                RevitGroupBox.Width = this.ClientSize.Width - RevitGroupBox.Left - gap;


                // These two controls are inside RevitGroupBox, so their coordinates are relative
                // to the group box, while FolderBrowseButton.Left is relative to this control;
                // subtracting gap offsets the group box's own Left of 5.
                this.RevitBrowseButton.Top = RevitPathTextBox.Top - 2;
                this.RevitBrowseButton.Left = this.FolderBrowseButton.Left - gap;
                this.RevitBrowseButton.Height = this.FolderBrowseButton.Height;

                // For example, with FolderBrowseButton.Left 437 and a text box Left of 26, the
                // width is 437 - 10 - 26 = 401.
                this.RevitPathTextBox.Width = this.FolderBrowseButton.Left - gap * 2 - this.RevitPathTextBox.Left;
            }
            catch
            {
            }
        }
        
        /// <summary>
        /// This method runs when the Dispose method is called.
        /// </summary>
        ///
        /// <param name="disposing">
        /// Gets/sets whether to dispose of the components in this control.
        /// </param>
        /// 
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only when called with disposing true and the
            // container exists.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        
        #region Initializers

        /// <summary>
        /// This method initializes this class.
        /// </summary>
        /// 
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            FolderPathTextBox = new System.Windows.Forms.TextBox();
            EmailTextBox = new System.Windows.Forms.TextBox();
            FolderCheckBox = new System.Windows.Forms.CheckBox();
            EmailCheckBox = new System.Windows.Forms.CheckBox();
            FolderBrowseButton = new System.Windows.Forms.Button();
            RevitGroupBox = new System.Windows.Forms.GroupBox();
            RevitPathTextBox = new System.Windows.Forms.TextBox();
            SpecificRevitRadioButton = new System.Windows.Forms.RadioButton();
            LatestRevitRadioButton = new System.Windows.Forms.RadioButton();
            RevitBrowseButton = new System.Windows.Forms.Button();
            TimeLimitCheckBox = new System.Windows.Forms.CheckBox();
            TimeLimitTextBox = new System.Windows.Forms.TextBox();
            MinutesLabel = new System.Windows.Forms.Label();
            FolderLabel = new System.Windows.Forms.Label();
            dlgGETLOCATION_EXEREVIT = new System.Windows.Forms.OpenFileDialog();
            ShowSavedUNCPathsCheckBox = new System.Windows.Forms.CheckBox();
            RevitGroupBox.SuspendLayout();
            SuspendLayout();
            // 
            // FolderPathTextBox
            // 
            FolderPathTextBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            FolderPathTextBox.Enabled = false;
            FolderPathTextBox.Location = new System.Drawing.Point(130, 32);
            FolderPathTextBox.Name = "txtROOTDIR";
            FolderPathTextBox.Size = new System.Drawing.Size(300, 20);
            FolderPathTextBox.TabIndex = 5;
            // 
            // EmailTextBox
            // 
            EmailTextBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            EmailTextBox.Enabled = false;
            EmailTextBox.Location = new System.Drawing.Point(130, 64);
            EmailTextBox.Name = "txtEMAILNOTIFYTO";
            EmailTextBox.Size = new System.Drawing.Size(300, 20);
            EmailTextBox.TabIndex = 8;
            // 
            // FolderCheckBox
            // 
            FolderCheckBox.AutoSize = true;
            FolderCheckBox.Location = new System.Drawing.Point(5, 9);
            FolderCheckBox.Name = "cxEMAILONERROR";
            FolderCheckBox.Size = new System.Drawing.Size(89, 17);
            FolderCheckBox.TabIndex = 0;
            FolderCheckBox.Text = "Email on error";
            FolderCheckBox.UseVisualStyleBackColor = true;
            FolderCheckBox.CheckedChanged += FolderCheckBox_CheckedChanged;
            // 
            // EmailCheckBox
            // 
            EmailCheckBox.AutoSize = true;
            EmailCheckBox.Location = new System.Drawing.Point(5, 63);
            EmailCheckBox.Name = "cxEMAILONSUCCESS";
            EmailCheckBox.Size = new System.Drawing.Size(101, 17);
            EmailCheckBox.TabIndex = 7;
            EmailCheckBox.Text = "Email on success";
            EmailCheckBox.UseVisualStyleBackColor = true;
            EmailCheckBox.CheckedChanged += EmailCheckBox_CheckedChanged;
            // 
            // FolderBrowseButton
            // 
            FolderBrowseButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            FolderBrowseButton.Enabled = false;
            FolderBrowseButton.Location = new System.Drawing.Point(437, 30);
            FolderBrowseButton.Name = "btnBROWSEROOTDIR";
            FolderBrowseButton.Size = new System.Drawing.Size(75, 23);
            FolderBrowseButton.TabIndex = 6;
            FolderBrowseButton.Text = "&Browse...";
            FolderBrowseButton.UseVisualStyleBackColor = true;
            FolderBrowseButton.Click += FolderBrowseButton_Click;
            // 
            // RevitGroupBox
            // 
            RevitGroupBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            RevitGroupBox.Controls.Add(this.RevitPathTextBox);
            RevitGroupBox.Controls.Add(this.SpecificRevitRadioButton);
            RevitGroupBox.Controls.Add(this.LatestRevitRadioButton);
            RevitGroupBox.Controls.Add(this.RevitBrowseButton);
            RevitGroupBox.Location = new System.Drawing.Point(5, 121);
            RevitGroupBox.Name = "groupBoxWorksharingReplicaProcessing";
            RevitGroupBox.Size = new System.Drawing.Size(512, 98);
            RevitGroupBox.TabIndex = 10;
            RevitGroupBox.TabStop = false;
            RevitGroupBox.Text = "Worksharing Replica Processing";
            // 
            // RevitPathTextBox
            // 
            RevitPathTextBox.Enabled = false;
            RevitPathTextBox.Location = new System.Drawing.Point(26, 67);
            RevitPathTextBox.Name = "txtEXEREVIT";
            RevitPathTextBox.Size = new System.Drawing.Size(399, 20);
            RevitPathTextBox.TabIndex = 2;
            // 
            // SpecificRevitRadioButton
            // 
            SpecificRevitRadioButton.AutoSize = true;
            SpecificRevitRadioButton.Location = new System.Drawing.Point(7, 43);
            SpecificRevitRadioButton.Name = "radCLOUDMODEL";
            SpecificRevitRadioButton.Size = new System.Drawing.Size(275, 17);
            SpecificRevitRadioButton.TabIndex = 1;
            SpecificRevitRadioButton.TabStop = true;
            SpecificRevitRadioButton.Text = "CLOUDMODEL (does not detach from the central model)";
            SpecificRevitRadioButton.UseVisualStyleBackColor = true;
            SpecificRevitRadioButton.CheckedChanged += SpecificRevitRadioButton_CheckedChanged;
            // 
            // LatestRevitRadioButton
            // 
            LatestRevitRadioButton.AutoSize = true;
            LatestRevitRadioButton.Checked = true;
            LatestRevitRadioButton.Location = new System.Drawing.Point(7, 20);
            LatestRevitRadioButton.Name = "radPROJECTCENTRALMODEL";
            LatestRevitRadioButton.Size = new System.Drawing.Size(427, 17);
            LatestRevitRadioButton.TabIndex = 0;
            LatestRevitRadioButton.TabStop = true;
            LatestRevitRadioButton.Text = "PROJECTCENTRALMODEL (only on open, does not detach -- Revit.exe in Batch Mode)";
            LatestRevitRadioButton.UseVisualStyleBackColor = true;
            LatestRevitRadioButton.CheckedChanged += LatestRevitRadioButton_CheckedChanged;
            // 
            // RevitBrowseButton
            // 
            RevitBrowseButton.AutoSize = true;
            RevitBrowseButton.Enabled = false;
            RevitBrowseButton.Location = new System.Drawing.Point(432, 64);
            RevitBrowseButton.Name = "btnEXEREVIT";
            RevitBrowseButton.Size = new System.Drawing.Size(75, 23);
            RevitBrowseButton.TabIndex = 3;
            RevitBrowseButton.Text = "&Browse...";
            RevitBrowseButton.UseVisualStyleBackColor = true;
            RevitBrowseButton.Click += RevitBrowseButton_Click;
            // 
            // TimeLimitCheckBox
            // 
            TimeLimitCheckBox.AutoSize = true;
            TimeLimitCheckBox.Location = new System.Drawing.Point(130, 9);
            TimeLimitCheckBox.Name = "cxUSEPROJECTCENTRALMODEL";
            TimeLimitCheckBox.Size = new System.Drawing.Size(145, 17);
            TimeLimitCheckBox.TabIndex = 1;
            TimeLimitCheckBox.Text = "Use the Worksharing model";
            TimeLimitCheckBox.UseVisualStyleBackColor = true;
            TimeLimitCheckBox.CheckedChanged += TimeLimitCheckBox_CheckedChanged;
            // 
            // TimeLimitTextBox
            // 
            TimeLimitTextBox.Enabled = false;
            TimeLimitTextBox.Location = new System.Drawing.Point(291, 7);
            TimeLimitTextBox.Name = "txtMAXMODELPROCESSINGTIMEMINUTES_THRESHOLD";
            TimeLimitTextBox.Size = new System.Drawing.Size(28, 20);
            TimeLimitTextBox.TabIndex = 2;
            // 
            // MinutesLabel
            // 
            MinutesLabel.AutoSize = true;
            MinutesLabel.Location = new System.Drawing.Point(324, 10);
            MinutesLabel.Name = "lblMAXMODELPROCESSINGTIMEMINUTES_THRESHOLD";
            MinutesLabel.Size = new System.Drawing.Size(29, 13);
            MinutesLabel.TabIndex = 3;
            MinutesLabel.Text = "(min)";
            // 
            // FolderLabel
            // 
            FolderLabel.AutoSize = true;
            FolderLabel.Location = new System.Drawing.Point(33, 35);
            FolderLabel.Name = "lblROOTDIR";
            FolderLabel.Size = new System.Drawing.Size(78, 13);
            FolderLabel.TabIndex = 4;
            FolderLabel.Text = "ROOTDIR";
            // 
            // dlgGETLOCATION_EXEREVIT
            // 
            dlgGETLOCATION_EXEREVIT.FileName = "REVIT.EXE";
            // 
            // ShowSavedUNCPathsCheckBox
            // 
            ShowSavedUNCPathsCheckBox.AutoSize = true;
            ShowSavedUNCPathsCheckBox.Location = new System.Drawing.Point(5, 91);
            ShowSavedUNCPathsCheckBox.Name = "chkENABLE_DIAGNOSTIC_TEMP_CLOUD_PATH";
            ShowSavedUNCPathsCheckBox.Size = new System.Drawing.Size(211, 17);
            ShowSavedUNCPathsCheckBox.TabIndex = 9;
            ShowSavedUNCPathsCheckBox.Text = "NOT USED YET";
            ShowSavedUNCPathsCheckBox.UseVisualStyleBackColor = true;
            //
            // ctlConfigFileProcessingSettings
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(ShowSavedUNCPathsCheckBox);
            Controls.Add(this.FolderLabel);
            Controls.Add(this.MinutesLabel);
            Controls.Add(this.TimeLimitTextBox);
            Controls.Add(FolderPathTextBox);
            Controls.Add(EmailTextBox);
            Controls.Add(this.TimeLimitCheckBox);
            Controls.Add(this.FolderCheckBox);
            Controls.Add(EmailCheckBox);
            Controls.Add(FolderBrowseButton);
            Controls.Add(RevitGroupBox);
            MinimumSize = new System.Drawing.Size(517, 222);
            Name = "ctlConfigFileProcessingSettings";
            Size = new System.Drawing.Size(517, 222);
            Resize += this_Resize;
            RevitGroupBox.ResumeLayout(false);
            RevitGroupBox.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
        
        #endregion
        #endregion
    }
}
