// Written from its callers (ctlEditScheduledTask): the log, e-mail and Revit settings of one configuration file of a
// task, edited in the scheduler settings form and written back to the file's record on OK.
namespace TELBEZO.Util.ScheduledTaskTools
{
    using System.Windows.Forms;

    internal class frmEditConfigFileSettings : frmSchedulerSettings
    {
        private readonly TaskProcessingOrderDS.ConfigFileRow configFileRow;
        private readonly SchedulerDefaultSettingsDS.SettingsRow settings;

        public frmEditConfigFileSettings(TaskProcessingOrderDS.ConfigFileRow configFileRow, CallingAppSettingsDS callingAppSettings, string callingAppPath)
            : this(configFileRow, callingAppSettings, callingAppPath, ToSettings(configFileRow))
        {
        }

        private frmEditConfigFileSettings(TaskProcessingOrderDS.ConfigFileRow configFileRow, CallingAppSettingsDS callingAppSettings, string callingAppPath, SchedulerDefaultSettingsDS settingsDS)
            : base(settingsDS, callingAppSettings, callingAppPath)
        {
            this.configFileRow = configFileRow;
            settings = settingsDS.Settings[0];
            Text = configFileRow.FullFileName;
        }

        private static SchedulerDefaultSettingsDS ToSettings(TaskProcessingOrderDS.ConfigFileRow row)
        {
            var ds = new SchedulerDefaultSettingsDS();
            var s = ds.Settings.NewSettingsRow();
            s.SaveLogFiles = row.SaveLogFiles;
            s.SaveLogFilesFolder = row.SaveLogFilesFolder;
            s.DeleteOldLogFiles = row.DeleteOldLogFiles;
            s.DeleteOldLogFilesOlderThanDays = row.DeleteOldLogFilesOlderThanDays;
            s.EmailLogFiles = row.EmailLogFiles;
            s.EmailLogFilesRecipient = row.EmailLogFilesRecipient;
            s.AutoRunLowestRevitVersion = row.AutoRunLowestRevitVersion;
            s.SpecificRevitEXEToRun = row.SpecificRevitEXEToRun;
            s.OpenRevitFilesWithAudit = row.OpenRevitFilesWithAudit;
            ds.Settings.AddSettingsRow(s);
            return ds;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                configFileRow.SaveLogFiles = settings.SaveLogFiles;
                configFileRow.SaveLogFilesFolder = settings.SaveLogFilesFolder;
                configFileRow.DeleteOldLogFiles = settings.DeleteOldLogFiles;
                configFileRow.DeleteOldLogFilesOlderThanDays = settings.DeleteOldLogFilesOlderThanDays;
                configFileRow.EmailLogFiles = settings.EmailLogFiles;
                configFileRow.EmailLogFilesRecipient = settings.EmailLogFilesRecipient;
                configFileRow.AutoRunLowestRevitVersion = settings.AutoRunLowestRevitVersion;
                configFileRow.SpecificRevitEXEToRun = settings.SpecificRevitEXEToRun;
                configFileRow.OpenRevitFilesWithAudit = settings.OpenRevitFilesWithAudit;
            }
            base.OnFormClosed(e);
        }
    }
}
