using System;
using System.IO;
using TELBEZO.Util.LoggingTools;

namespace TELBEZO.Wpf.Shared.Logging
{
    /// <summary>
    /// The add-in's file log (written from its callers): one line a message, appended to
    /// "{ApplicationName}.log" in the add-in's user settings folder.
    /// </summary>
    public class AddInFileLogger : IFileLogger
    {
        private readonly object _sync = new object();

        public AddInFileLogger(AddInEnvironment addInEnvironment)
        {
            if (addInEnvironment == null)
            {
                throw new ArgumentNullException(nameof(addInEnvironment));
            }

            LogFilePath = Path.Combine(addInEnvironment.UserSettingsFolder, addInEnvironment.ApplicationName + ".log");
        }

        public string LogFilePath { get; }

        public void Log(string message, LogType logType)
        {
            Write(logType.ToString().ToUpperInvariant(), message);
        }

        public void Log(string message, string source)
        {
            Write("ERROR", source + ": " + message);
        }

        public void LogInfo(string message) => Log(message, LogType.Info);

        public void LogWarning(string message) => Log(message, LogType.Warning);

        public void LogError(string message) => Log(message, LogType.Error);

        public void LogException(Exception exception)
        {
            if (exception != null)
            {
                Write("ERROR", exception.ToString());
            }
        }

        private void Write(string level, string message)
        {
            lock (_sync)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(LogFilePath));
                File.AppendAllText(LogFilePath, $"{DateTime.Now:yyyy-MM-dd HH:mm:ss} {level} {message}{Environment.NewLine}");
            }
        }
    }
}
