/*
 * An immutable pair of a severity and message text, one entry in a document or process log.
 */
using TELBEZO.CIM.LabelGenie.Enums;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Core.Logging
{
    internal struct LogLine
    {
        public LogLine(LogSeverity severity, string message)
        {
            Severity = severity;
            Message = message;
        }

        public LogSeverity Severity { get; }
        public string Message { get; }
    }
}
