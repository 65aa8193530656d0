using System.IO;
using System.Reflection;

namespace TELBEZO.Licensing.Utilities
{
    public static class LatestBuildInformation
    {
        /// <summary>
        /// The installation folder of the suite: the folder the running program was started from.
        /// </summary>
        public static string GetLatestInstalledBIMManagerSuiteInstallationDir()
        {
            Assembly entry = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
            return Path.GetDirectoryName(entry.Location);
        }
    }
}
