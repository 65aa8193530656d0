/*
 * Links a row id and project number to an organization id.
 */
using System;

namespace TELBEZO.PAL.DOM.Projects
{
    public class QryProjectNumberAndOrg
    {
        public Guid Id { get; set; }
        public Guid OrganizationId { get; set; }
        public string ProjectNumber { get; set; }
    }
}
