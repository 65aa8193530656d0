/*
 * Holds per-company logging switches and audit fields keyed by an integer ID, as a plain property
 * bag with no validation.
 */
using System;

namespace TELBEZO.PAL.Models
{
    public class LogSettingOldDTO
    {
        /// <summary>
        /// Integer key that reads 0 until it is assigned.
        /// </summary>
        public int ID { get; set; }

        public int CompanyID { get; set; }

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

        /// <summary>
        /// Non-nullable, so an unset value reads as DateTime.MinValue rather than null.
        /// </summary>
        public DateTime UpdatedDate { get; set; }

        public int AddedByUserID { get; set; }

        /// <summary>
        /// Both user ID fields are plain ints and read 0 when never set.
        /// </summary>
        public int UpdatedByUserID { get; set; }

        /***************************************************
        FOR VIEW TO SHOW
        ***************************************************/
        public CompanyDTO Company { get; set; }
    }
}
