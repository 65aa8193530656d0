/*
 * Collects shared constants: executable and folder paths, user-facing message texts, file names,
 * and numeric timing and count settings. Of these, CompanySettings uses
 * COMPANY_SETTINGS_CLOUD_FILE as the cloud settings file name.
 */
namespace TELBEZO.PAL.CommonSettings
{
    public class PosterConstants
    {
        /// <summary>
        /// POSTER_EXE and MONITOR_EXE are relative paths and need a base folder before use.
        /// </summary>
        public const string POSTER_EXE = @"Poster\TELBEZO.HIVE.PAL.Poster.exe";
        public const string POSTER_NAME = "TELBEZO.HIVE.PAL.Poster";
        public const string ALTERNATE_LOG_FOLDER = @"TELBEZO Software\Logs";
        public const string PERMISSION_DENIED = "ALTERNATE FOLDER USED. You do not have write permission to the log folder in the settings file:";
        /// <summary>
        /// The %LOCALAPPDATA% token is literal text, so it must be expanded, for example with
        /// Environment.ExpandEnvironmentVariables, before the value works as a path.
        /// </summary>
        public const string PAL_QUEUE = @"%LOCALAPPDATA%\TELBEZO Software\PALQueue";
        public const string HIVE_FILE_ERROR = @"Check your configuration file (C:\ProgramData\TELBEZO\Licensing\Hive.config).";
        public const string POSTER_INSTALL_DIR = @"C:\Program Files (x86)\TELBEZO Software\HIVE PAL Poster";
        public const int POSTER_TIMEOUT_SETTING = 45;
        /// <summary>
        /// When this value is passed as maxAge to IsProjectListStale, it is read as minutes.
        /// </summary>
        public const double PROJECT_LIST_MAX_AGE = 60;
        public const int QUEUE_FILE_PREFIX_LENGTH = 56;
        public const int QUEUE_FILE_DAYS = 30;
        public const int FILES_TO_PROCESS = 50;
        public const int SLEEP_DURATION = 500;
        public const int TIMER_INTERVAL = 45000;
        public const int COMPANY_SETTINGS_REFRESH_INTERVAL = 150000;
        public const string COMPANY_SETTINGS_CLOUD_FILE = "Cloud_CompanySettings.json";
        public const string SESSION_GUID_FILE = "sessionguid";
        public const string INVALID_LICENSE_FILE = "Invalid license file.";
        public const string INVALID_FUNCTION_KEY = "Invalid function key.";
        public const string LICENSE_FILE_ERROR = "Unable to read license file.";

        // Crash Monitor
        public const string MONITOR_EXE = @"Monitor\TELBEZO.HIVE.PAL.CrashMonitor.exe";
    }
}
