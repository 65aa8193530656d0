/*
 * Carries a requesting user's identity and organization details as plain settable properties,
 * without validation.
 */
using TELBEZO.Accounts.Shared.Models;
using System;
using System.Web;

namespace TELBEZO.Hive.Cms.Shared.Models
{
    public class UserRequestInfo
    {
        /// <summary>
        /// Both Guid properties read as Guid.Empty until assigned.
        /// </summary>
        public Guid Id { get; set; }
        public Guid OrganizationId { get; set; }
        public string OrganizationName { get; set; }
        public string Email { get; set; }
        public string DisplayName { get; set; }
        public OrganizationType OrganizationType { get; set; }
    }
}
