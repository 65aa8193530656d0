/*
 * Common base for persisted entities, holding an identifier, log, upload and added timestamps, and
 * a row version used as a concurrency token.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace TELBEZO.PAL.DOM
{
    public abstract class BaseEntity
    {
        protected BaseEntity()
        {
            // LogDate defaults to the moment of construction, in UTC.
            LogDate = DateTimeOffset.UtcNow;
        }

        public Guid Id { get; set; }

        public DateTimeOffset LogDate { get; set; }
        public DateTimeOffset? UploadDate { get; set; }
        public DateTimeOffset? AddedDate { get; set; }

        [Timestamp]
        public byte[] RowVersion { get; set; }
    }
}
