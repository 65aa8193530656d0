/*
 * Gives a project's id and name with an issue date that may be null; Entity Framework leaves it
 * unmapped.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace TELBEZO.PAL.DOM.Projects
{
    [NotMapped]
    public class QryProjectSummary
    {
        public Guid Id { get; set; }
        public string ProjectName { get; set; }
        public DateTimeOffset? ProjectIssueDate { get; set; }
    }
}
