/*
 * Collects the log lines for one drawing, identified by Path. Messages are stored in order, while
 * skipped labels are only counted per reason and turned into warning lines each time Messages is
 * enumerated, after the stored lines.
 */
using System.Collections.Generic;
using System.Linq;

using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Core.Logging
{
    internal sealed class DocumentLog
    {
        public DocumentLog(string path)
        {
            Path = path;

            _Messages = new List<LogLine>();
            Skipped = new Dictionary<string, int>();
        }

        public string Path { get; }
        public IEnumerable<LogLine> Messages
        {
            get
            {
                foreach (var message in _Messages)
                    yield return message;

                // E.g. two LogSkip("no text") calls yield one line, "Skipped 2 labels - no text".
                if (Skipped.Any())
                    foreach (var skip in Skipped)
                        yield return new LogLine(LogSeverity.Warning, $"Skipped {skip.Value} labels - {skip.Key}");
            }
        }

        public void LogSuccess(string message) => LogMessage(LogSeverity.Success, message);
        public void LogInfo(string message) => LogMessage(LogSeverity.Info, message);
        public void LogWarning(string message) => LogMessage(LogSeverity.Warning, message);
        public void LogError(string message) => LogMessage(LogSeverity.Error, message);

        public bool HasErrors => Messages.Any(m => m.Severity.AtLeast(LogSeverity.Error));
        /// <summary>
        /// Because these read Messages, skip summaries count as warnings.
        /// </summary>
        public bool HasWarnings => Messages.Any(m => m.Severity.AtLeast(LogSeverity.Warning));

        private void LogMessage(LogSeverity severity, string message) => _Messages.Add(new LogLine(severity, message));




        private readonly List<LogLine> _Messages;

        private Dictionary<string, int> Skipped { get; }

        internal void LogSkip(string skipType)
        {
            // The first skip of a reason starts its count at 1; later ones increment it.
            if (Skipped.ContainsKey(skipType))
                Skipped[skipType]++;
            else
                Skipped[skipType] = 1;
        }
    }
}
