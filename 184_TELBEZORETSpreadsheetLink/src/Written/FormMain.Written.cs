// FormMain's members the pieces call and no piece holds, written from their callers.
using System.Diagnostics;
using System.IO;

namespace TELBEZO.RET.SpreadsheetLink
{
    partial class FormMain
    {
        /// <summary>Opens the folder of the add-in's log file (every log button, menu item and link calls this).</summary>
        private void OpenLogFileLocation()
        {
            string folder = Path.GetDirectoryName(Common.GetAddInLogFilePath());
            if (!string.IsNullOrEmpty(folder) && Directory.Exists(folder))
                Process.Start(new ProcessStartInfo(folder) { UseShellExecute = true });
        }
    }
}
