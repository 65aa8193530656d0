/*
 * Collects log lines for one run. Application-wide messages go into a list that is exposed
 * read-only, while per-document logs are created on demand and keyed by the database display name.
 * HasErrors and HasWarnings look across both the application messages and every document log.
 */
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Core.Logging
{
    internal sealed class ProcessLog
    {
        DocumentLog currentDocumentLog;
        readonly Dictionary<string, DocumentLog> documentLogs;
        /// <summary>
        /// The ReadOnlyCollection wraps the messages list rather than copying it, so lines added
        /// later through AddLine show up here.
        /// </summary>
        readonly ReadOnlyCollection<LogLine> applicationMessages;
        readonly List<LogLine> messages;

        public ProcessLog()
        {
            documentLogs = new Dictionary<string, DocumentLog>();
            messages = new List<LogLine>();
            applicationMessages = new ReadOnlyCollection<LogLine>(messages);
        }

        public ReadOnlyCollection<LogLine> ApplicationMessages => applicationMessages;

        public bool HasErrors => ApplicationMessages.Any(m => EnumHelper.CAADBJMLNOGKBPMFADIPLDFGHMAGJPKEDOCH(m.Severity, LogSeverity.Error)) || DocumentLogs.Any(d => d.HasErrors);
        public bool HasWarnings => ApplicationMessages.Any(m => EnumHelper.CAADBJMLNOGKBPMFADIPLDFGHMAGJPKEDOCH(m.Severity, LogSeverity.Warning)) || DocumentLogs.Any(d => d.IGMICGDMKGCHAAPFGCGJOFIEFENNFCMDHLNF());

        public DocumentLog GetDocumentLog(DatabaseInfo database)
        {
            var key = database.DisplayName;

            // When NGDLLCNNGFNBDOAPOBEDJJHDLMLKAIPHNGMG yields null, a new DocumentLog is stored
            // under the key and the assignment expression returns it; databases with the same
            // display name share one log.
            return documentLogs.NGDLLCNNGFNBDOAPOBEDJJHDLMLKAIPHNGMG(key) ??
                (documentLogs[key] = new DocumentLog(key));
        }

        public IEnumerable<DocumentLog> DocumentLogs
        {
            // This is an iterator, so it is re-evaluated on each enumeration: it yields
            // currentDocumentLog first when it is set, then every stored log.
            get
            {
                if (currentDocumentLog != null)
                {
                    yield return currentDocumentLog;
                }

                foreach (var document in documentLogs.Values)
                {
                    yield return document;
                }
            }
        }

        /// <summary>
        /// Each of these appends one line with its severity to the application messages, not to any
        /// document log.
        /// </summary>
        public void LogSuccess(string l) => AddLine(LogSeverity.Success, l);
        public void LogInfo(string l) => AddLine(LogSeverity.Info, l);
        public void LogWarning(string l) => AddLine(LogSeverity.Warning, l);
        public void LogError(string l) => AddLine(LogSeverity.Error, l);

        void AddLine(LogSeverity s, string l) => messages.Add(new LogLine(s, l));
    }
}
