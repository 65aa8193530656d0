#nullable disable

using System;
using System.Linq;
using System.Windows.Forms;

using TELBEZO.Util.LoggingTools;

namespace TELBEZO.Util.ScheduledTaskTools
{
    /// <summary>
    /// Form used for editing the <see cref="SchedulerDefaultSettingsDS"/> DataSet.
    /// </summary>
    /// <remarks>
    ///   <para>The form's controls are prepopulated based on the contents of the main form's 
    ///     <see cref="SchedulerDefaultSettingsDS.Settings"/> settings record, and the values of the settings record 
    ///     are updated based on the selections made/changed in the form.</para>
    /// </remarks>
    internal class frmSchedulerSettings : System.Windows.Forms.Form
    {
        #region private Fields

        /// <summary>
        /// The <see cref="SchedulerDefaultSettingsDS"/> DataSet that the form edits and updates.
        /// </summary>
        private SchedulerDefaultSettingsDS TheSchedulerSettings;

        /// <summary>
        /// The settings in the <see cref="SchedulerDefaultSettingsDS"/> DataSet (there must be one, and only one, 
        /// settings record).
        /// </summary>
        /// <value>The values of this record are shown in, and updated from, the controls of
        ///   <see cref="ctlConfigFileProcessingSettings1"/>.</value>
        private SchedulerDefaultSettingsDS.SettingsRow LogFileSettings;

        #endregion  // private Fields

        #region Constructors / Destructors

        /// <summary>
        /// Constructor for <see cref="frmSchedulerSettings"/>.
        /// </summary>
        /// <param name="theSchedulerSettings">The <see cref="SchedulerDefaultSettingsDS"/> <see cref="System.Data.DataSet"/> 
        /// that this form edits - the form the controls are prepopulated based on the contents of the main form's 
        /// <see cref="SchedulerDefaultSettingsDS.Settings"/> settings record, and the values of the settings record are 
        /// updated based on the selections made/changed in the form.  There must be exactly one settings record in the
        /// DataSet.</param>
        /// <param name="callingAppSettings">The <see cref="CallingAppSettingsDS"/> <see cref="System.Data.DataSet"/> 
        /// containing the "settings" that are used to configure the operation of the calling process.  The settings
        /// record contained within it are used to populate some of the controls in the form, but the form does not 
        /// update the settings record.</param>
        /// <param name="callingAppPath">A <see cref="string"/> containing the path to the calling process executable 
        /// file name.</param>
        public frmSchedulerSettings(SchedulerDefaultSettingsDS theSchedulerSettings,  
                                      CallingAppSettingsDS callingAppSettings, string callingAppPath)
        {
            InitializeComponent();

            // The control is loaded from the calling app settings first, so the assignments from
            // the scheduler settings record below overwrite whatever LoadSettings put into those
            // same controls.
            ctlConfigFileProcessingSettings1.LoadSettings(callingAppSettings, callingAppPath);

            //  Set the DialogResult of the form in case the 'red X' is clicked by the user (canceling the form); this 
            //  is a failsafe, as the 'Cancel' button will explicitly set the DialogResult.
            DialogResult = DialogResult.Cancel;

            //  Bind the form to the DataSet object that the main form uses to manage the task scheduler settings, 
            //  which contains the settings to be managed with this form.  Since there can be only one settings
            //  record in the DataSet, get the DataRow with the settings the form will manage.
            
            if (theSchedulerSettings is null)
            {
                // Thrown before any field is assigned, so a failed construction leaves no partly
                // bound form.
                throw new ArgumentNullException(nameof(theSchedulerSettings));
            }

            // Checked before Single() so that zero or several records fail with a message giving
            // the actual count, rather than the generic error Single() would raise.
            if (theSchedulerSettings.Settings.Count != 1)
            {
                throw new Exception($"Settings DataSet is expected to have exactly one settings record, number of settings records is {theSchedulerSettings.Settings.Count}");
            }

            TheSchedulerSettings = theSchedulerSettings;
            // Single() cannot throw here because the count was just confirmed to be exactly one.
            // The row is edited in place later, so changes land directly in the caller's DataSet.
            LogFileSettings = TheSchedulerSettings.Settings.Single();
            //  Configure the form controls based on the contents of the settings record in the TheSchedulerSettings DataSet
            ctlConfigFileProcessingSettings1.FolderCheckBox.Checked = LogFileSettings.SaveLogFiles;
            ctlConfigFileProcessingSettings1.TimeLimitCheckBox.Checked = LogFileSettings.DeleteOldLogFiles;
            ctlConfigFileProcessingSettings1.TimeLimitTextBox.Text = LogFileSettings.DeleteOldLogFilesOlderThanDays.ToString();
            ctlConfigFileProcessingSettings1.FolderPathTextBox.Text = LogFileSettings.SaveLogFilesFolder;
            ctlConfigFileProcessingSettings1.EmailCheckBox.Checked = LogFileSettings.EmailLogFiles;
            ctlConfigFileProcessingSettings1.EmailTextBox.Text = LogFileSettings.EmailLogFilesRecipient;
            // Both radio buttons are in the same control, and checking one clears the other, so
            // exactly one of the two run modes is always selected when the form opens.
            if (LogFileSettings.AutoRunLowestRevitVersion) 

            {
                ctlConfigFileProcessingSettings1.LatestRevitRadioButton.Checked = true;
            }
            else
            {
                ctlConfigFileProcessingSettings1.SpecificRevitRadioButton.Checked = true;
            }

            ctlConfigFileProcessingSettings1.RevitPathTextBox.Text = LogFileSettings.SpecificRevitEXEToRun;
            ctlConfigFileProcessingSettings1.ShowSavedUNCPathsCheckBox.Checked = LogFileSettings.OpenRevitFilesWithAudit;
        }

        #endregion  // Constructors / Destructors

        #region Event Handlers

        /// <summary>
        /// <see cref="EventHandler"/> for Click events for <see cref="OkButton"/>.
        /// </summary>
        /// <param name="sender">Reference to <see cref="OkButton"/> which generated the event.</param>
        /// <param name="e">Generic event arguments (none used).</param>
        private void OnOkButtonClick(object sender, EventArgs e)
        {
            //  Verify that the settings are valid - display an error/warning message as necessary, and return,
            //  leaving the dialog open for the user to fix any issues.
            EventLoggingDS settingEvents = ctlConfigFileProcessingSettings1.BuildValidationLog();
            // An empty validation log means there is nothing to report, so the dialog skips
            // straight to saving the entries.
            if (settingEvents.Event.Count > 0)
            {
                frmErrorsOrWarnings frmEOW = new frmErrorsOrWarnings(settingEvents, "Revit Configuration File Settings",
                                                                     "The Revit Configuration File Settings are not valid, and cannot be used as entered:",
                                                                     false, true, false, true, null);

                // Cancelling the errors/warnings dialog returns without touching the settings
                // record. This dialog stays open with the user's entries intact so they can be
                // corrected.
                if (frmEOW.ShowDialog(this) == DialogResult.Cancel)
                {
                    return;
                }
                //  If there were only Warnings, we allow it and just keep going...

                if (settingEvents.GetEventCount(SeverityLevel.Error) > 0)
                {
                    // Errors block saving even if the user acknowledged the errors/warnings
                    // dialog; only a log holding warnings alone gets past this point.
                    return;
                }
            }

            // The record is written only after validation has passed. Each field is assigned
            // directly to the caller's settings row, so there is no separate copy to commit or
            // discard.
            LogFileSettings.SaveLogFiles = ctlConfigFileProcessingSettings1.FolderCheckBox.Checked;
            LogFileSettings.DeleteOldLogFiles = ctlConfigFileProcessingSettings1.TimeLimitCheckBox.Checked;
            int days = 30;
            int.TryParse(ctlConfigFileProcessingSettings1.TimeLimitTextBox.Text, out days);
            LogFileSettings.DeleteOldLogFilesOlderThanDays = days;
            LogFileSettings.SaveLogFilesFolder = ctlConfigFileProcessingSettings1.FolderPathTextBox.Text;
            LogFileSettings.EmailLogFiles = ctlConfigFileProcessingSettings1.EmailCheckBox.Checked;
            LogFileSettings.EmailLogFilesRecipient = ctlConfigFileProcessingSettings1.EmailTextBox.Text;
            // The record flag follows the first radio button, and the path on the next line is
            // stored whichever button is selected.
            LogFileSettings.AutoRunLowestRevitVersion = ctlConfigFileProcessingSettings1.LatestRevitRadioButton.Checked;
            LogFileSettings.SpecificRevitEXEToRun = ctlConfigFileProcessingSettings1.RevitPathTextBox.Text;
            LogFileSettings.OpenRevitFilesWithAudit = ctlConfigFileProcessingSettings1.ShowSavedUNCPathsCheckBox.Checked;

            // DialogResult must be OK before Close() so that the caller's ShowDialog returns OK
            // and knows the record was updated. Otherwise the Cancel set in the constructor would
            // be returned.
            DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// <see cref="EventHandler"/> for Click events for <see cref="CancelButton"/>.
        /// </summary>
        /// <param name="sender">Reference to <see cref="CancelButton"/> which generated the event.</param>
        /// <param name="e">Generic event arguments (none used).</param>
        private void OnCancelButtonClick(object sender, EventArgs e)
        {
            // Cancel leaves the settings record exactly as it was, because values are copied into
            // the row only in the Ok handler.
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        #endregion  // Event Handlers

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSchedulerSettings));
            label1 = new System.Windows.Forms.Label();
            CancelButton = new System.Windows.Forms.Button();
            OkButton = new System.Windows.Forms.Button();
            ctlConfigFileProcessingSettings1 = new ctlConfigFileProcessingSettings();
            SuspendLayout();
            // 
            // label1
            // 
            label1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            label1.Location = new System.Drawing.Point(10, 9);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(516, 33);
            label1.TabIndex = 12;
            label1.Text = resources.GetString("label1.Text");
            // 
            // CancelButton
            // 
            CancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            CancelButton.Location = new System.Drawing.Point(456, 270);
            CancelButton.Name = "CancelButton";
            CancelButton.Size = new System.Drawing.Size(75, 23);
            CancelButton.TabIndex = 14;
            CancelButton.Text = "Cancel";
            CancelButton.UseVisualStyleBackColor = true;
            CancelButton.Click += OnCancelButtonClick;
            // 
            // OkButton
            // 
            OkButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            OkButton.Location = new System.Drawing.Point(375, 270);
            OkButton.Name = "OkButton";
            OkButton.Size = new System.Drawing.Size(75, 23);
            OkButton.TabIndex = 14;
            OkButton.Text = "Ok";
            OkButton.UseVisualStyleBackColor = true;
            OkButton.Click += OnOkButtonClick;
            // 
            // ctlConfigFileProcessingSettings1
            // 
            ctlConfigFileProcessingSettings1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            ctlConfigFileProcessingSettings1.Location = new System.Drawing.Point(13, 45);
            ctlConfigFileProcessingSettings1.MinimumSize = new System.Drawing.Size(517, 222);
            ctlConfigFileProcessingSettings1.Name = "ctlConfigFileProcessingSettings1";
            ctlConfigFileProcessingSettings1.Size = new System.Drawing.Size(521, 222);
            ctlConfigFileProcessingSettings1.TabIndex = 13;
            // 
            // frmSchedulerSettings
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(538, 301);
            Controls.Add(OkButton);
            Controls.Add(CancelButton);
            Controls.Add(ctlConfigFileProcessingSettings1);
            Controls.Add(label1);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(554, 340);
            Name = "frmSchedulerSettings";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Configure Revit Session Controls";
            ResumeLayout(false);
        }





        #region Windows Form Designer generated fields

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label label1;
        private ctlConfigFileProcessingSettings ctlConfigFileProcessingSettings1;
        private System.Windows.Forms.Button OkButton;
        private System.Windows.Forms.Button CancelButton;

        #endregion  // Windows Form Designer generated fields

        #endregion  // Component Designer generated code
    }
}
