using System;
using System.Collections.Generic;

namespace TELBEZO.Util.LoggingTools
{
    /// <summary>
    /// Collects the events of one run of an application in an <see cref="EventLoggingDS"/>.
    /// </summary>
    public class EventLoggingDSFunctions
    {
        /// <param name="applicationName">Default source of events added without one.</param>
        /// <param name="allowExceptions">If false, a failure to record an event is swallowed.</param>
        /// <param name="recordCurrentUser">Each event also records the current user.</param>
        /// <param name="recordCurrentComputer">Each event also records the current computer.</param>
        public EventLoggingDSFunctions(string applicationName, bool allowExceptions = false, bool recordCurrentUser = false, bool recordCurrentComputer = false)
        {
            ApplicationName = applicationName;
            AllowExceptions = allowExceptions;
            RecordCurrentUser = recordCurrentUser;
            RecordCurrentComputer = recordCurrentComputer;
            EventLoggingDS = new EventLoggingDS();
        }

        public string ApplicationName { get; private set; }

        public bool AllowExceptions { get; set; }

        public bool RecordCurrentUser { get; set; }

        public bool RecordCurrentComputer { get; set; }

        public EventLoggingDS EventLoggingDS { get; set; }

        public void AddEvent(SeverityLevel? severityLevel, string eventDetails, string source = "", string logTextDetail = "")
        {
            Add(severityLevel, eventDetails, source, logTextDetail, RecordCurrentUser, RecordCurrentComputer);
        }

        public void AddEventForCurrentUserAndComputer(SeverityLevel? severityLevel, string eventDetails, string source = "", string logTextDetail = "")
        {
            Add(severityLevel, eventDetails, source, logTextDetail, true, true);
        }

        public List<EventLoggingDS.EventRow> FindEventRowsBySeverity(SeverityLevel severityLevel)
        {
            return EventLoggingDS.FindEventRowsBySeverity(severityLevel);
        }

        private void Add(SeverityLevel? severityLevel, string eventDetails, string source, string logTextDetail, bool user, bool computer)
        {
            try
            {
                EventLoggingDS.EventRow row = EventLoggingDS.AddEvent(severityLevel, eventDetails,
                    string.IsNullOrEmpty(source) ? ApplicationName : source, logTextDetail);
                if (user)
                {
                    row.UserName = Environment.UserName;
                }
                if (computer)
                {
                    row.ComputerName = Environment.MachineName;
                }
            }
            catch (Exception)
            {
                if (AllowExceptions)
                {
                    throw;
                }
            }
        }
    }
}
