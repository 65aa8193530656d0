using System;
using System.IO;

namespace TELBEZO.Util.LoggingTools
{
    /// <summary>
    /// Writes plain text log entries to <see cref="LogFileName"/>, shaped by its properties.
    /// </summary>
    public class LoggingFunctions
    {
        private bool _firstEntryWritten;

        public LoggingFunctions(string applicationName, string logFileName, bool allowExceptions)
        {
            ApplicationName = applicationName;
            LogFileName = logFileName;
            AllowExceptions = allowExceptions;
            LoggingType = LoggingType.File;
        }

        /// <summary>
        /// The file defaults to "&lt;applicationName&gt;.log" in the user's temp folder until
        /// <see cref="LogFileName"/> is set.
        /// </summary>
        public LoggingFunctions(string applicationName, LoggingType loggingType, bool allowExceptions)
            : this(applicationName, Path.Combine(Path.GetTempPath(), applicationName + ".log"), allowExceptions)
        {
            LoggingType = loggingType;
        }

        public string ApplicationName { get; private set; }

        public LoggingType LoggingType { get; set; }

        public string LogFileName { get; set; }

        /// <summary>If false, a failure to write is swallowed and the entry is lost.</summary>
        public bool AllowExceptions { get; set; }

        public bool PrependLogEntriesWithDateTimeStamp { get; set; }

        public bool AppendNewlineToLogEntries { get; set; }

        /// <summary>An existing file is replaced by the first entry this instance writes.</summary>
        public bool DeleteExistingLogFileOnFirstLogEntry { get; set; }

        /// <summary>
        /// When the log file is refused for lack of rights, the log moves to a file of the same
        /// name in the user's temp folder, and stays there for later entries.
        /// </summary>
        public bool OnPermissionsErrorWriteLogFileToUserTempFolder { get; set; }

        public void AddToLog(string logEntry)
        {
            AddToLog(logEntry, AllowExceptions);
        }

        public void AddToLog(string logEntry, bool allowExceptions)
        {
            string text = logEntry ?? string.Empty;
            if (PrependLogEntriesWithDateTimeStamp)
            {
                text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + text;
            }
            if (AppendNewlineToLogEntries)
            {
                text += Environment.NewLine;
            }
            try
            {
                try
                {
                    Write(text);
                }
                catch (UnauthorizedAccessException) when (OnPermissionsErrorWriteLogFileToUserTempFolder)
                {
                    LogFileName = Path.Combine(Path.GetTempPath(), Path.GetFileName(LogFileName));
                    Write(text);
                }
            }
            catch (Exception)
            {
                if (allowExceptions)
                {
                    throw;
                }
            }
        }

        private void Write(string text)
        {
            bool replace = DeleteExistingLogFileOnFirstLogEntry && !_firstEntryWritten;
            using (StreamWriter writer = new StreamWriter(LogFileName, !replace))
            {
                writer.Write(text);
            }
            _firstEntryWritten = true;
        }
    }
}
