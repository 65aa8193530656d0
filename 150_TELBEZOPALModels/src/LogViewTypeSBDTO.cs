/*
 * Holds a view-type log entry whose session id is already a Guid; LogViewTypeSBUpgrader copies
 * only its name, count and time, not Id, DocSessionId or CheckVal.
 */
using System;

namespace TELBEZO.PAL.Models
{
    public class LogViewTypeSBDTO
    {
        public Guid Id { get; set; }

        public Guid DocSessionId { get; set; }
        public string ViewTypeName { get; set; }
        public int ViewCt { get; set; }
        public DateTime ViewDateTime { get; set; }
        public string CheckVal { get; set; }
        public LogDocSessionDTO LogDocument { get; set; }
    }
}
