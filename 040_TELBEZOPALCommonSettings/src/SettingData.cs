/*
 * Holds a flat set of client settings whose constructor fills in fixed defaults, several matching
 * those PALClientSettings assigns, such as 14-day log retention and Local post mode.
 */
namespace TELBEZO.PAL.CommonSettings
{
    public class SettingData
    {
        /// <summary>
        /// The constructor never sets QueuePath, so it stays null until a caller assigns it.
        /// </summary>
        public string QueuePath { get; set; }
        public string LoggingPath { get; set; }
        public int DeleteLogFilesOlderThanDays { get; set; }
        public string HostName { get; set; }
        public string PostMode { get; set; }
        public int SettingsVersion { get; set; }
        public string LocalServiceVer { get; set; }
        public string CloudServiceURL { get; set; }

        public SettingData()
        {
            LoggingPath = SettingsConstants.GetSharedDataFolder();
            DeleteLogFilesOlderThanDays = 14;
            HostName = "PCFLEET-INSPWK1";
            PostMode = "Local";
            SettingsVersion = 1;
            LocalServiceVer = "v2018.5";
            CloudServiceURL = "/api/v3/creator/submitjob";
        }
    }
}
