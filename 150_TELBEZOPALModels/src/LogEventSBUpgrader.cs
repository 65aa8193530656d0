/*
 * Converts a LogEventSBDTO into a LogEventDTO by copying the shared event fields and setting the
 * session key from the caller's Guid. Every field the source lacks is filled with zero or an empty
 * string.
 */
using System;

namespace TELBEZO.PAL.Models
{
    public class LogEventSBUpgrader
    {
        public static LogEventDTO Upgrade(LogEventSBDTO oldVersion, Guid guid)
        {
            // Id, DocSessionId and LogDocument are not copied. DocSessionId is already a Guid, yet
            // the guid argument replaces it. A null oldVersion throws NullReferenceException.
            LogEventDTO newVersion = new LogEventDTO
            {
                DocSessionID = guid,
                EventId = oldVersion.EventId,
                EventType = oldVersion.EventType,
                EventName = oldVersion.EventName,
                ViewName = oldVersion.ViewName,
                OpenViewCt = oldVersion.OpenViewCt,
                ActionCt = 0,
                ActiveWorksetName = "",
                FamilyWorksetOpenCt = 0,
                FamilyWorksetEditCt = 0,
                StandardWorksetOpenCt = 0,
                StandardWorksetEditCt = 0,
                UserWorksetOpenCt = 0,
                UserWorksetEditCt = 0,
                ViewWorksetOpenCt = 0,
                ViewWorksetEditCt = 0,
                EventDateTime = oldVersion.EventDateTime,
                EventDuration = oldVersion.EventDuration
            };

            return newVersion;
        }
    }
}
