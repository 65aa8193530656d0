/*
 * Carries one project's id, number, name, optional issue and added dates, and the adding user's
 * id; NotMapped keeps Entity Framework from giving it a table.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace TELBEZO.PAL.DOM.Projects
{
    [NotMapped]
    public class QryProject
    {
        public Guid Id { get; set; }
        public string ProjectNumber { get; set; }
        public string ProjectName { get; set; }
        public DateTimeOffset? ProjectIssueDate { get; set; }
        public DateTimeOffset? AddedDate { get; set; }
        public Guid AddedByUserId { get; set; }
    }
}
