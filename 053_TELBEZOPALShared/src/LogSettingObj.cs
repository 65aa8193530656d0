/*
 * Holds one record of logging flags, an identifier, an optional organization link, and who added
 * or last changed it and when, as plain settable properties with no logic of their own.
 */
using System;

namespace TELBEZO.PAL.Shared
{
    public class LogSettingObj
    {
        public System.Guid Id { get; set; }
        public System.Nullable<System.Guid> OrganizationId { get; set; }
        public bool LogWarningsForPre2018 { get; set; }
        public bool LogDetailedWarnings { get; set; }
        public bool LogAddIns { get; set; }
        public bool LogPrinting { get; set; }
        public bool LogViewChange { get; set; }
        public bool LogAuditFlag { get; set; }
        public bool LogNonWorkshared { get; set; }
        public bool InferProject { get; set; }
        public System.DateTimeOffset AddedDate { get; set; }
        public System.Nullable<System.Guid> AddedByUserId { get; set; }
        /// <summary>
        /// Unlike AddedDate, which is a non-nullable DateTimeOffset, the update date and user are
        /// nullable, so both can stay null.
        /// </summary>
        public Nullable<System.DateTimeOffset> UpdatedDate { get; set; }
        public Nullable<System.Guid> UpdatedByUserId { get; set; }
    }
}
