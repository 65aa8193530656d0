using System.IO;

namespace TELBEZO.RET.RevitExternalAppTools
{
    /// <summary>
    /// Names and folders derived from the suite folder, the folder that holds the suite's assemblies.
    /// </summary>
    public static class PathTools
    {
        /// <summary>
        /// The product name is the name of the suite folder, e.g. "TELBEZO RET Suite" for
        /// "...\TELBEZO RET Suite\".
        /// </summary>
        public static string GetProductNameFromSuiteFolder(string suiteFolder)
        {
            if (string.IsNullOrWhiteSpace(suiteFolder)) return string.Empty;
            return Path.GetFileName(suiteFolder.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar));
        }

        /// <summary>
        /// The "Logs" folder inside the suite folder, created when missing.
        /// </summary>
        public static string GetSuiteLoggingFolder(string suiteFolder)
        {
            string loggingFolder = Path.Combine(suiteFolder, "Logs");
            try
            {
                Directory.CreateDirectory(loggingFolder);
            }
            catch { }
            return loggingFolder;
        }
    }
}
