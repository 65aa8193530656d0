/*
 * Holds one print job's log record under a Guid ID, linked to a document session by DocSessionID,
 * with Printed and Failed text beside PrintCt and FailCt counts.
 */
using System;

namespace TELBEZO.PAL.Models
{
    public class LogPrintDTO
    {
        public Guid ID { get; set; }
        /// <summary>
        /// LogPrintUpgrader.Upgrade fills this from its Guid argument, not from the old record's
        /// int.
        /// </summary>
        public Guid DocSessionID { get; set; }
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
