/*
 * Holds the log for a whole run: application-wide messages plus one DocumentLog per drawing, keyed
 * by the drawing's display name. HasErrors and HasWarnings combine both levels, so a problem in
 * any drawing marks the whole process.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Core.Logging
{
    internal sealed class ProcessLog
    {
        public ProcessLog()
        {
            _Documents = new Dictionary<string, DocumentLog>();

            _ApplicationMessages = new List<LogLine>();
            // The read-only wrapper shows the same list, so later LogInfo or LogError calls appear
            // in ApplicationMessages without copying.
            ApplicationMessages = new ReadOnlyCollection<LogLine>(_ApplicationMessages);
        }

        public ReadOnlyCollection<LogLine> ApplicationMessages { get; }

        public bool HasErrors => ApplicationMessages.Any(m => m.Severity.AtLeast(LogSeverity.Error)) ||
                                 DocumentLogs.Any(d => d.HasErrors);

        public bool HasWarnings => ApplicationMessages.Any(m => m.Severity.AtLeast(LogSeverity.Warning)) ||
                                   DocumentLogs.Any(d => d.HasWarnings);

        public DocumentLog GetOrCreateDocumentLog(DatabaseInfo dbInfo)
        {
            var path = dbInfo.DisplayName;

            // Drawings sharing a display name share one log; a new log is created and stored only
            // when none is found for that name.
            return _Documents.GetOrDefault(path) ?? (_Documents[path] = new DocumentLog(path));
        }

        public IEnumerable<DocumentLog> DocumentLogs
        {
            get
            {
                // A set current document is yielded ahead of the stored logs.
                var cur = _CurrentDocument;
                if (cur != null)
                    yield return cur;

                foreach (var doc in _Documents.Values)
                    yield return doc;
            }
        }

        public void LogSuccess(string message) => LogMessage(LogSeverity.Success, message);
        public void LogInfo(string message) => LogMessage(LogSeverity.Info, message);
        public void LogWarning(string message) => LogMessage(LogSeverity.Warning, message);
        public void LogError(string message) => LogMessage(LogSeverity.Error, message);

        private void LogMessage(LogSeverity severity, string message) => _ApplicationMessages.Add(new LogLine(severity, message));




        private DocumentLog _CurrentDocument;

        private readonly Dictionary<string, DocumentLog> _Documents;

        private readonly List<LogLine> _ApplicationMessages;
    }
}
