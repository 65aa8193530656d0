/*
 * Describes one logging session: its company, machine and user, an optional version number, and a
 * start time with an optional end time.
 */
using System;

namespace TELBEZO.PAL.Models
{
    public class LogSessionDTO
    {
        public Guid ID { get; set; }
        public int CompanyID { get; set; }
        public int? RevitVersion { get; set; }
        public string MachineName { get; set; }
        public string UserName { get; set; }
        public DateTime StartDateTime { get; set; }
        /// <summary>
        /// Null when no end time is stored.
        /// </summary>
        public DateTime? EndDateTime { get; set; }
        public CompanyDTO Company { get; set; }
    }
}
