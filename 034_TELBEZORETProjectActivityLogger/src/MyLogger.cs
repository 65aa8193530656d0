/*
 * Gives the add-in one shared PALLogger, built lazily on the first Logger access from the loaded
 * client settings (log folder and purge age in days) with errors-only logging. Every later access
 * returns that same instance.
 */
using TELBEZO.PAL.Utils;
using PALLogger = TELBEZO.PAL.CommonSettings.PALLogger;


namespace TELBEZO.RET.ProjectActivityLogger
{
    internal static class MyLogger
    {
        private static PALLogger _Logger = null;
        private static bool _LogErrorsOnly = true;

        public static PALLogger Logger
        {
            get
            {
                if (_Logger == null)
                {
                    var pc = new PALClientSettings();
                    pc.LoadAppSettings();
                    string folder = pc.GetActualFolder(pc.LoggingPath);
                    int purge = pc.DeleteLogFilesOlderThanDays;

                    _Logger = new PALLogger(Common.GetLoggingFunctionAuthorizationKey(), folder, purge, _LogErrorsOnly);
                }

                return _Logger;
            }
        }
    }
}
