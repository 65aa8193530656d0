/*
 * Earlier form of the short log event, keyed by int ID and int DocSessionID; LogEventShortUpgrader
 * turns it into LogEventShortDTO.
 */
using System;

namespace TELBEZO.PAL.Models
{
    public class LogEventShortOldDTO
    {
        public int ID { get; set; }
        public int DocSessionID { get; set; }
        public string EventName { get; set; }
        public string ViewName { get; set; }
        public int ActionCt { get; set; }
        public DateTime EventDateTime { get; set; }
        public double EventDuration { get; set; }
    }
}
