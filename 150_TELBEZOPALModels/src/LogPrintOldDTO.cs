/*
 * Holds the same print-job log fields as LogPrintDTO, but ID and DocSessionID are ints;
 * LogPrintUpgrader.Upgrade turns it into the Guid-keyed form.
 */
using System;

namespace TELBEZO.PAL.Models
{
    public class LogPrintOldDTO
    {
        /// <summary>
        /// Dropped on upgrade, so the new record's ID is not set from it.
        /// </summary>
        public int ID { get; set; }
        public int DocSessionID { get; set; }
        public int JobID { get; set; }
        public string UserName { get; set; }
        public string Printed { get; set; }
        public string Failed { get; set; }
        public int PrintCt { get; set; }
        public int FailCt { get; set; }
        public DateTime JobStart { get; set; }
        public DateTime JobEnd { get; set; }
        public LogDocSessionDTO LogDocument { get; set; }
    }
}
