using System;
using System.Diagnostics;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using TELBEZO.Revit.FileReader;
using TELBEZO.Util.DebugTools;

namespace TELBEZO.RET.FamilyLoader
{
    /// <summary>
    /// The loader's session (the running Revit) and the settings it hands to the company's components.
    /// The authorization keys are not in the tree; each getter gives a stand-in text made from its name.
    /// </summary>
    internal static class Common
    {
        internal const string ApplicationName = "RET Family Loader";

        /// <summary>The command data of the running Revit session.</summary>
        internal static ExternalCommandData CommandData { get; set; }

        internal static RevitFileReadingFunctions FileReadingFunctions { get; set; }

        internal static ExternalCommandData GetLiveSync() => CommandData;

        internal static string GetFileLockingData() => "FileLockingData";

        internal static string GetDiagnosticsData() => "DiagnosticsData";

        internal static string GetFileReadingData() => "FileReadingData";

        internal static string GetDashboardData() => "DashboardData";

        internal static string GetEventLoggingData() => ApplicationName;

        /// <summary>The running Revit's version: files saved by it or an older Revit can be opened.</summary>
        internal static string GetOldestSupportedVersionNumberAsString() => GetLiveSync().Application.Application.VersionNumber;

        internal static int GetRevitVersion() => int.Parse(GetOldestSupportedVersionNumberAsString());

        internal static void ShowErrorAndLogForDebugging(Exception ex, string message, IWin32Window owner)
        {
            Trace.WriteLine(message + ex.TELBEZOGetDetailedMessageWithStackTrace());
            MessageBox.Show(owner, message + ex.Message, ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
