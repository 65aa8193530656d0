/*
 * Entity Framework entity for one row of pal.LogSetting: a set of on/off logging switches tied to
 * a company, plus who added or updated it and when. The constructor gives each new instance its
 * own key and creation time, so callers need not set them.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace TELBEZO.PAL.DOM
{
    [Table("LogSetting", Schema = "pal")]
    public class LogSetting
    {
        [Column(Order = 0), Key]
        public Guid ID { get; set; }

        /// <summary>
        /// The attribute names the Company navigation property below, so both describe the same
        /// relationship.
        /// </summary>
        [Column(Order = 1), ForeignKey("Company")]
        public int CompanyID { get; set; }

        public virtual Company Company { get; set; }

        public bool LogWarningsForPre2018 { get; set; }

        public bool LogDetailedWarnings { get; set; }

        public bool LogSummarizedWarnings { get; set; }

        public bool LogDetailedElementChanges { get; set; }

        public bool LogAddIns { get; set; }

        public bool LogPrinting { get; set; }

        public bool LogViewChange { get; set; }

        public bool LogAuditFlag { get; set; }

        public bool LogNonWorkshared { get; set; }

        public bool InferProject { get; set; }

        public DateTime AddedDate { get; set; }

        public DateTime? UpdatedDate { get; set; }

        public int AddedByUserID { get; set; }

        public int UpdatedByUserID { get; set; }
        public LogSetting()
        {
            // The key is made on the client, so a new object has a non-empty ID before it is
            // saved.
            ID = Guid.NewGuid();
            // Kept in UTC; UpdatedDate stays null in a new instance.
            AddedDate = DateTime.UtcNow;

        }


        
    }
}
