using TELBEZO.RET.RevitExternalAppTools;
using System;
using System.IO;
using System.Reflection;

namespace TELBEZO.RET.SuiteExternalApp
{
    /// <summary>
    /// Common data used to start this product.
    /// </summary>
    internal class Common
    {
        /// <summary>
        /// Get the suite authentication key.
        /// 
        /// The key should never change once it's in production.  It's used as part of validating
        /// the license data files.
        /// </summary>
        /// <returns></returns>
        internal static string GetSuiteStartupAuthorizationKey()
        {
            // Passed to both EnvironmentValidation and Startup; it must match what the license
            // data files were validated against.
            return "7D4F42D3-3BD1-470E-9605-4A7E9E86AAF4";
        }

        /// <summary>
        /// File name used for logging.
        /// </summary>
        internal static string LOG_FILE_SHORT_NAME_SUFFIX = "ExternalAppLastStartupLog.txt";

        /// <summary>
        /// Build the log file name including the full path.
        /// </summary>
        /// <returns></returns>
        internal static string GetLogFileName()
        {
            // Get the folder containing this external app.
            string suiteExternalAppDLLPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            // Get the suite logging folder.
            string suiteLoggingFolder = PathTools.GetSuiteLoggingFolder(suiteExternalAppDLLPath);

            // Get the name of the suite.
            string suiteName = PathTools.GetProductNameFromSuiteFolder(suiteExternalAppDLLPath);

            // Get the version of Revit that this suite was built for.
            int builtForRevitVersion = GetBuiltForRevitVersion();

            // Build the short file name.
            string shortLogFileName = suiteName + " " + builtForRevitVersion.ToString() + " " + LOG_FILE_SHORT_NAME_SUFFIX;

            // Build the long file name.
            return Path.Combine(suiteLoggingFolder, shortLogFileName);
        }

        /// <summary>
        /// Logger for this external app.
        /// </summary>
        internal static TELBEZO.RET.RevitExternalAppTools.Logger _logger = null;

        /// <summary>
        /// Log function for this external app.
        /// </summary>
        /// <param name="message"></param>
        internal static void AddToLog(string message)
        {
            // If the logger is null, create it.
            if (_logger is null)
            {
                // The name depends on the assembly folder, the product name and the built-for
                // version, e.g. "<product> 2026 ExternalAppLastStartupLog.txt" in the suite
                // logging folder.
                string logFileName = GetLogFileName();

                _logger = new Logger();
                // The check-then-create has no locking, so it assumes calls come from one thread.
                _logger.Initialize(logFileName);
            }

            // Add the message to the log.
            _logger.AddToLog(message);
        }

        /// <summary>
        /// Get the version of Revit that the suites were built for.
        /// </summary>
        /// <returns></returns>
        internal static int GetBuiltForRevitVersion()
        {
            // Used both to load matching Revit DLLs and to name the log file, so changing it moves
            // the log file.
            return 2026;
        }

        /// <summary>
        /// Convert an exception errMsg, including any inner exception errMsg, into a single string.
        /// </summary>
        /// <param name="ex"></param>
        /// <returns></returns>
        internal static string GetAllInnerExceptionMessages(Exception ex, int indentCount)
        {
            // Initialize the return value.
            string allInnerExceptionMessages = string.Empty;

            // Handle null input.
            if (ex == null)
            {
                return allInnerExceptionMessages;
            }

            // Initialize the string of messages for any inner exceptions.
            string innerExceptionMessages = string.Empty;

            // Save any inner exception messages.
            if (ex.InnerException != null)
            {
                // Recursion goes one level deeper per inner exception, with each level indented
                // three more spaces.
                innerExceptionMessages = GetAllInnerExceptionMessages(ex.InnerException, indentCount + 1);
            }

            // Initialize the indent string.
            string indentString = string.Empty;
            for (int count = 0; count < indentCount; count++)
            {
                // With indentCount 2 the prefix is six spaces.
                indentString += "   ";
            }

            // Combine the messages.
            allInnerExceptionMessages = indentString + ex.Message + System.Environment.NewLine + innerExceptionMessages;

            // Return the value.
            return allInnerExceptionMessages;
        }
    }
}
