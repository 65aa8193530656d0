/*
 * Smaller project projection holding only the id, name and optional issue date.
 */
using System;

namespace TELBEZO.PAL.Shared.Projects
{
    public class QryProjectSummaryObj
    {
        public Guid Id { get; set; }

        public string ProjectName { get; set; }
        public DateTimeOffset? ProjectIssueDate { get; set; }
    }
}
