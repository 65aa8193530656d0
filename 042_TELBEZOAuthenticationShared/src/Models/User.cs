using System;
using System.Collections.Generic;
using TELBEZO.Accounts.Shared.Models;
using Newtonsoft.Json;

namespace TELBEZO.Authentication.Shared.Models
{
    /// <summary>
    /// The signed-in user of an add-in, with the access token its sign-in gave.
    /// </summary>
    public class User : TelbezoUser
    {
        [JsonConstructor]
        public User(Guid id, string email, string displayName, Guid organizationId, string organizationName, OrganizationType organizationType, IEnumerable<string> organizationRoles, IEnumerable<Guid> groupIds, string accessToken)
            : base(id, email, displayName, organizationId, organizationName, organizationType, organizationRoles, groupIds)
        {
            AccessToken = accessToken;
        }

        public string AccessToken { get; }
    }
}
