/*
 * Holds one warning logged in a document session, with Guid ids, severity, description, element,
 * level, workset and time. LogWarningUpgrader builds these from LogWarningOldDTO.
 */
using System;

namespace TELBEZO.PAL.Models
{
    public class LogWarningDTO
    {
        public Guid ID { get; set; }
        public Guid DocSessionID { get; set; }
        public Guid WarningId { get; set; }
        public string Severity { get; set; }
        public string Description { get; set; }
        public int ElementId { get; set; }
        public string ElementName { get; set; }
        public string LevelName { get; set; }
        public string Workset { get; set; }
        public DateTime WarningDateTime { get; set; }
        /// <summary>
        /// The upgrader leaves this unset.
        /// </summary>
        public LogDocSessionDTO LogDocument { get; set; }
    }
}
