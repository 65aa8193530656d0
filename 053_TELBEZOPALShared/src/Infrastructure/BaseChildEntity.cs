using System;

namespace TELBEZO.PAL.Shared.Infrastructure
{
    /// <summary>
    /// A record that belongs to one document session.
    /// </summary>
    public class BaseChildEntity : BaseEntity
    {
        public Guid DocSessionId { get; set; }
    }
}
