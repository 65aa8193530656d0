using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TELBEZO.Accounts.Shared.Models
{
    /// <summary>
    /// A signed-in user as the accounts service knows them; the sign-in results' User adds its token.
    /// </summary>
    public class TelbezoUser
    {
        [JsonConstructor]
        public TelbezoUser(Guid id, string email, string displayName, Guid organizationId, string organizationName, OrganizationType organizationType, IEnumerable<string> organizationRoles, IEnumerable<Guid> groupIds)
        {
            Id = id;
            Email = email;
            DisplayName = displayName;
            OrganizationId = organizationId;
            OrganizationName = organizationName;
            OrganizationType = organizationType;
            OrganizationRoles = organizationRoles;
            GroupIds = groupIds;
        }

        public Guid Id { get; }
        public string Email { get; }
        public string DisplayName { get; }
        public Guid OrganizationId { get; }
        public string OrganizationName { get; }
        public OrganizationType OrganizationType { get; }
        public IEnumerable<string> OrganizationRoles { get; }
        public IEnumerable<Guid> GroupIds { get; }
    }
}
