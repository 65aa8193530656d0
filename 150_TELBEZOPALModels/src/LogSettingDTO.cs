/*
 * Holds one company's logging switches together with audit fields as plain settable properties,
 * with no validation or behaviour of its own.
 */
using System;

namespace TELBEZO.PAL.Models
{
    public class LogSettingDTO
    {
        /// <summary>
        /// Guid key that stays Guid.Empty until assigned, because nothing here generates it.
        /// </summary>
        public Guid ID { get; set; }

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
        /// Nullable, unlike AddedDate, so a setting that has never been updated can be left without
        /// a date.
        /// </summary>
        public DateTime? UpdatedDate { get; set; }

        public int AddedByUserID { get; set; }

        public int UpdatedByUserID { get; set; }

        /***************************************************
        FOR VIEW TO SHOW
        ***************************************************/
        public CompanyDTO Company { get; set; }
    }
}
