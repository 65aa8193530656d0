/*
 * Extends the base entity with an optional organization and a required link to a logged document
 * session.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace TELBEZO.PAL.DOM
{
    public class BaseChildEntity : BaseEntity
    {
        public Guid? OrganizationId { get; set; }

        [Required]
        public Guid DocSessionId { get; set; }
        public LogDocSession DocSession { get; set; }
    }
}
