/*
 * Holds one project change record within a document session as plain settable Guid properties and
 * a timestamp, with no logic of its own.
 */
using System;

namespace TELBEZO.PAL.DOM
{
    public class LogDocumentProjChange
    {
        public LogDocumentProjChange()
        {
        }

        public Guid Id { get; set; }
        public Guid OrganizationId { get; set; }
        public Guid DocSessionId { get; set; }
        public Guid BatchId { get; set; }
        public Guid UserId { get; set; }
        /// <summary>
        /// Nullable, so a record may carry no deleted project, while InsertedProjectId cannot be
        /// null.
        /// </summary>
        public Guid? DeletedProjectId { get; set; }
        public Guid InsertedProjectId { get; set; }
        public DateTimeOffset AddedDate { get; set; }

        public virtual LogDocSession DocSession { get; set; }

    }
}
