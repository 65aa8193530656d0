/*
 * Converts a LogEventOldDTO into a LogEventDTO field by field, so an integer-keyed event can sit
 * under a Guid-keyed document session. Unlike LogEventSBUpgrader, it carries over the action
 * count, the active workset name and all eight workset counters unchanged.
 */
using System;

namespace TELBEZO.PAL.Models
{
    public class LogEventUpgrader
    {
        public static LogEventDTO Upgrade(LogEventOldDTO oldVersion, Guid guid)
        {
            // The int ID and DocSessionID are dropped rather than converted, and the guid argument
            // becomes the session key. LogDocument is not copied, and a null oldVersion throws
            // NullReferenceException.
            LogEventDTO newVersion = new LogEventDTO
            {
                DocSessionID = guid,
                EventId = oldVersion.EventId,
                EventType = oldVersion.EventType,
                EventName = oldVersion.EventName,
                ViewName = oldVersion.ViewName,
                OpenViewCt = oldVersion.OpenViewCt,
                ActionCt = oldVersion.ActionCt,
                ActiveWorksetName = oldVersion.ActiveWorksetName,
                FamilyWorksetOpenCt = oldVersion.FamilyWorksetOpenCt,
                FamilyWorksetEditCt = oldVersion.FamilyWorksetEditCt,
                StandardWorksetOpenCt = oldVersion.StandardWorksetOpenCt,
                StandardWorksetEditCt = oldVersion.StandardWorksetEditCt,
                UserWorksetOpenCt = oldVersion.UserWorksetOpenCt,
                UserWorksetEditCt = oldVersion.UserWorksetEditCt,
                ViewWorksetOpenCt = oldVersion.ViewWorksetOpenCt,
                ViewWorksetEditCt = oldVersion.ViewWorksetEditCt,
                EventDateTime = oldVersion.EventDateTime,
                EventDuration = oldVersion.EventDuration
            };

            return newVersion;
        }
    }
}
