/*
 * Project record returned by a query, with identity, number, name, optional issue and added dates,
 * and adding user.
 */
using System;

namespace TELBEZO.PAL.Shared.Projects
{
    public class QryProjectObj
    {
        public Guid Id { get; set; }

        public string ProjectNumber { get; set; }

        public string ProjectName { get; set; }
        /// <summary>
        /// Either date may be null when the value is absent.
        /// </summary>
        public DateTimeOffset? ProjectIssueDate { get; set; }

        public DateTimeOffset? AddedDate { get; set; }

        public Guid AddedByUserId { get; set; }
    }
}
