using System;

namespace TELBEZO.Util.LoggingTools
{
    /// <summary>
    /// A log file an add-in writes to; the add-ins hand one to their view models, commands and
    /// exception handlers.
    /// </summary>
    public interface IFileLogger
    {
        void Log(string message, LogType logType);

        /// <summary>Logs an error with the place it happened.</summary>
        void Log(string message, string source);

        void LogInfo(string message);

        void LogWarning(string message);

        void LogError(string message);

        void LogException(Exception exception);
    }
}
