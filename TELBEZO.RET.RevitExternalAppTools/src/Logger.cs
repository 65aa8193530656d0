using System;
using System.IO;

namespace TELBEZO.RET.RevitExternalAppTools
{
    /// <summary>
    /// Log of one start of an external application: Initialize starts the file anew, AddToLog appends
    /// a time-stamped line. Write errors are swallowed so logging never stops a start.
    /// </summary>
    public class Logger
    {
        private string logFileName;

        public void Initialize(string logFileName)
        {
            this.logFileName = logFileName;
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(logFileName));
                File.WriteAllText(logFileName, string.Empty);
            }
            catch { }
        }

        public void AddToLog(string message)
        {
            if (string.IsNullOrEmpty(logFileName)) return;
            try
            {
                File.AppendAllText(logFileName, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "  " + message + Environment.NewLine);
            }
            catch { }
        }
    }
}
