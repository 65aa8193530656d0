/*
 * Holds one older view-type log entry whose session id is an integer; LogViewTypeUpgrader turns it
 * into a LogViewTypeDTO.
 */
using System;

namespace TELBEZO.PAL.Models
{
    public class LogViewTypeOldDTO
    {
        public Guid Id { get; set; }
        public int DocSessionId { get; set; }
        public string ViewTypeName { get; set; }
        public int ViewCt { get; set; }
        public DateTime ViewDateTime { get; set; }
        public LogDocSessionDTO LogDocument { get; set; }
    }
}
