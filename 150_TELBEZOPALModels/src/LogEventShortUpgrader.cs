/*
 * Converts one old short log event into the Guid-keyed form by copying its five data fields and
 * taking the session link from the caller's guid.
 */
using System;

namespace TELBEZO.PAL.Models
{
    public class LogEventShortUpgrader
    {
        public static LogEventShortDTO Upgrade(LogEventShortOldDTO oldVersion, Guid guid)
        {
            // ID is not assigned here, and the old int DocSessionID is replaced by the guid
            // argument.
            LogEventShortDTO newVersion = new LogEventShortDTO()
            {
                DocSessionID = guid,
                ViewName = oldVersion.ViewName,
                ActionCt = oldVersion.ActionCt,
                EventName = oldVersion.EventName,
                EventDateTime = oldVersion.EventDateTime,
                EventDuration = oldVersion.EventDuration,
            };
            return newVersion;
        }
    }
}
