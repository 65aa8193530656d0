/*
 * Holds the older warning entry, whose own id and session id are integers. LogWarningUpgrader maps
 * it to LogWarningDTO.
 */
using System;

namespace TELBEZO.PAL.Models
{
    public class LogWarningOldDTO
    {
        /// <summary>
        /// Not copied by the upgrader, because LogWarningDTO.ID is a Guid.
        /// </summary>
        public int ID { get; set; }
        public int DocSessionID { get; set; }
        public Guid WarningId { get; set; }
        public string Severity { get; set; }
        public string Description { get; set; }
        public int ElementId { get; set; }
        public string ElementName { get; set; }
        public string LevelName { get; set; }
        public string Workset { get; set; }
        public DateTime WarningDateTime { get; set; }
        public LogDocSessionDTO LogDocument { get; set; }
    }
}
