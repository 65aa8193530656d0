/*
 * Collects one document's log lines in the order they are added, and separately counts how often
 * each repeated warning text was reported. Enumerating Messages yields the stored lines first,
 * then one summary warning per counted text, built from a resource format string with the count
 * and the text. HasErrors and HasWarnings both enumerate Messages, so a counted warning on its own
 * makes HasWarnings true.
 */
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Resources;
using System.Collections.Generic;
using System.Linq;
using TELBEZO.CIM.LabelGenie.Extensions;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Core.Logging
{
    internal sealed class DocumentLog
    {
        private readonly string _path;
        private readonly List<LogLine> _messages;
        /// <summary>
        /// Maps each warning text to the number of times AddWarningMessageInstance received it;
        /// texts must match exactly to share a key.
        /// </summary>
        private readonly Dictionary<string, int> _warningMessageCounter;

        public DocumentLog(string file)
        {
            _path = file;
            _messages = new List<LogLine>();
            _warningMessageCounter = new Dictionary<string, int>();
        }

        public string Path
        {
            get { return _path; }
        }

        /// <summary>
        /// Summary lines are built on every enumeration and never stored, so they reflect the
        /// counters at read time. For example, three calls with the same text give one line
        /// carrying the count 3.
        /// </summary>
        public IEnumerable<LogLine> Messages
        {
            get
            {
                foreach (var line in _messages)
                {
                    yield return line;
                }

                // Add the count for warnings
                if (_warningMessageCounter.Any())
                {
                    foreach (var item in _warningMessageCounter)
                    {
                        yield return new LogLine(LogSeverity.Warning,
                            string.Format(Strings.LOG_FILE_MULTIPLE_INSTANCES_OF_WARNING, item.Value, item.Key));
                    }
                }
            }
        }

        private void AddLogMessage(LogSeverity severity, string message)
        {
            _messages.Add(new LogLine(severity, message));
        }

        public void AddSuccessMessage(string message)
        {
            AddLogMessage(LogSeverity.Success, message);
        }

        public void AddInfoMessage(string message)
        {
            AddLogMessage(LogSeverity.Info, message);
        }

        public void AddWarningMessage(string message)
        {
            AddLogMessage(LogSeverity.Warning, message);
        }

        public void AddErrorMessage(string message)
        {
            AddLogMessage(LogSeverity.Error, message);
        }


        /// <summary>
        /// Each read re-enumerates Messages, including the generated summary lines.
        /// </summary>
        public bool HasErrors => Messages.Any(m => m.Severity.Is(LogSeverity.Error));

        public bool HasWarnings => Messages.Any(m => m.Severity.Is(LogSeverity.Warning));

        private Dictionary<string, int> WarningMessageCounter => _warningMessageCounter;

        /// <summary>
        /// Adds nothing to _messages. The first call for a text sets its count to 1, and a second
        /// call raises it to 2.
        /// </summary>
        internal void AddWarningMessageInstance(string message)
        {
            // If the key exists, increase the counter
            if (WarningMessageCounter.ContainsKey(message))
            {
                WarningMessageCounter[message]++;
            }
            // If the key dose not exist, add the key and set the value to 1
            else
            {
                WarningMessageCounter[message] = 1;
            }
        }
    }

    /// <summary>
    /// Pairs a severity with a message text. As a struct, a default instance has a null message.
    /// </summary>
    internal struct LogLine
    {
        private readonly LogSeverity _severity;
        private readonly string _message;

        public LogLine(LogSeverity severity, string message)
        {
            _severity = severity;
            _message = message;
        }

        public LogSeverity Severity => _severity;

        public string Message => _message;
    }
}
