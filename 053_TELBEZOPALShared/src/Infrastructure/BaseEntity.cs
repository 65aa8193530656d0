using System;

namespace TELBEZO.PAL.Shared.Infrastructure
{
    /// <summary>
    /// Key and log time of every logged record; LogDate is stamped in UTC when the record is made.
    /// </summary>
    public abstract class BaseEntity
    {
        protected BaseEntity()
        {
            LogDate = DateTimeOffset.UtcNow;
        }

        public Guid Id { get; set; }

        public DateTimeOffset LogDate { get; set; }
    }
}
