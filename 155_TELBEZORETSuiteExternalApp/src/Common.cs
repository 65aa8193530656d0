/*
 * Holds static helpers for App: a fixed product key passed to both EnvironmentValidation and
 * Startup, and an optional log file kept beside the executing dll, which App deletes at each
 * startup.
 */
using TELBEZO.RET.ProductStartup;
using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace TELBEZO.RET.SuiteExternalApp {
    class Common {
        /// <summary>
        ///     Log file name
        /// </summary>
        internal static string logFileName = "BatchSuiteApp.log";

        /// <summary>
        ///     Log is enabled
        /// </summary>
        internal static bool loggingEnabled = false;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetProductKey() {
            return "Utilities\\Startup";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteLog(string strMessage) {
            try {
                // Nothing is written while loggingEnabled keeps its initial false value.
                if (loggingEnabled) {
                    // Each entry is appended as one line of local time, " - " and the message,
                    // creating the file on first write.
                    File.AppendAllText(GetLogFilePath(), DateTime.Now + " - " + strMessage + Environment.NewLine);
                }
            }
            catch { } //file in use by another procedure
        }

        /// <summary>
        ///     Get log file
        /// </summary>
        /// <returns>Log file path</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetLogFilePath() {
            // Joins the folder of the executing dll with logFileName.
            return Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), logFileName);
        }
    }
}
