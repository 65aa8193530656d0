namespace LorreVia
{
    /// <summary>
    /// Process-wide settings shared by Program and the logger; ProcessCommandLineArguments
    /// overwrites the defaults before the validator is built.
    /// </summary>
    internal class Common
    {
        /// <summary>
        /// Set once at startup to the folder of the running assembly; a rooted /log= argument can
        /// replace it.
        /// </summary>
        internal static string m_LogFileName = GetDefaultLogFileName(); // TELBEZO Addin Config Repair log file, including path
        internal static string m_Environment = string.Empty; // Autocad, Civil3D, or Revit
        /// <summary>
        /// Starts true, so nothing is echoed to the console unless /v is passed; the log file is
        /// written either way.
        /// </summary>
        internal static bool m_QuietMode = true;
        internal static bool m_PreviewOnly = false; // If true then identify missing files but don't fix
        internal static int m_MinAutodeskVersion = Constants.DEFAULT_MIN_AUTODESK_VERSION; // Will be overridden by command-line arguments
        internal static int m_MaxAutodeskVersion = Constants.DEFAULT_MAX_AUTODESK_VERSION; // Will be overridden by command-line arguments
        internal static string m_DefaultMSPlatformVersion = Constants.DEFAULT_MS_PLATFORM_VERSION; // Will be overridden by command-line arguments
        internal static string ProgramFilesFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles);

        internal static void ClearLog()
        {
            // Delete the existing TELBEZO Addin Config Repair log file
            if (!string.IsNullOrWhiteSpace(m_LogFileName))
            {
                // A missing file needs no handling, and a locked or read-only log must not stop
                // the repair run.
                try
                {
                    System.IO.File.Delete(m_LogFileName);
                }
                catch
                {
                    // Ignore any errors
                }
            }
        }

        internal static void AddToLog(string message)
        {
            if (message == null)
            {
                message = string.Empty;
            }

            // A lone dash is shorthand for a separator line framed by blank lines.
            if (message == "-")
            {
                message = System.Environment.NewLine + "-----------------------------------------------------------------------------------------------------------------------" + System.Environment.NewLine;
            }

            if (!m_QuietMode)
            {
                // Write the message to the console unless we're in quiet mode
                try
                {
                    System.Console.WriteLine(message);
                }
                catch
                {
                    // Ignore any errors
                }
            }

            // Every entry is stamped with the local time in the current culture format and ends
            // with a newline, so each call adds at least one line.
            string logMsg = System.DateTime.Now.ToString() + "\t" + message + System.Environment.NewLine;
            try
            {
                // Logging failures are swallowed because the log must never be the reason the
                // repair aborts.
                System.IO.File.AppendAllText(m_LogFileName, logMsg);
            }
            catch
            {
                // Ignore any errors
            }
        }

        private static string GetDefaultLogFileName()
        {
            // Get the default name of the TELBEZO Addin Config Repair log file
            return System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "TELBEZO_Addin_Config_Repair_Log.txt");
        }

        internal static bool IsRunningAsAdmin()
        {
            System.Security.Principal.WindowsIdentity identity = System.Security.Principal.WindowsIdentity.GetCurrent();
            System.Security.Principal.WindowsPrincipal principal = new System.Security.Principal.WindowsPrincipal(identity);
            // True only when the process token is elevated; under UAC an administrator in an
            // unelevated window still gets false.
            return principal.IsInRole(System.Security.Principal.WindowsBuiltInRole.Administrator);
        }
    }
}
