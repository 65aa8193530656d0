/*
 * Plain settings record with no behavior: an identifier, an optional organization link, a set of
 * independent on/off switches, creation and update audit stamps, and four free-text parameter
 * strings, all read and written through public auto-properties.
 */
using System;

namespace TELBEZO.PAL.DOM
{
    public class LogSetting
    {
        public Guid Id { get; set; }

        /// <summary>
        /// Nullable, so a setting can exist without any organization.
        /// </summary>
        public Guid? OrganizationId { get; set; }

        public bool LogWarningsForPre2018 { get; set; }

        public bool LogDetailedWarnings { get; set; }

        public bool LogSummarizedWarnings { get; set; }

        public bool LogAddIns { get; set; }

        public bool LogPrinting { get; set; }

        public bool LogViewChange { get; set; }

        public bool LogAuditFlag { get; set; }

        public bool LogNonWorkshared { get; set; }

        public bool InferProject { get; set; }


        public DateTimeOffset AddedDate { get; set; }

        public Guid? AddedByUserId { get; set; }

        /// <summary>
        /// Nullable, unlike AddedDate, so a record that has never been updated can leave it empty.
        /// </summary>
        public DateTimeOffset? UpdatedDate { get; set; }

        public Guid? UpdatedByUserId { get; set; }

        public string ProjectNumberParam { get; set; }

        public string ProjectNameParam { get; set; }

        public string ProjectFolderParam { get; set; }

        public string ModelManagerParam { get; set; }
    }
}
