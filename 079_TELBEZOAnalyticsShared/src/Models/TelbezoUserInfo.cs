using System;

namespace TELBEZO.Analytics.Shared.Models
{
    /// <summary>
    /// The signed-in user of an analytics session; null when nobody is signed in.
    /// </summary>
    public class TelbezoUserInfo
    {
        public TelbezoUserInfo(Guid id, string email, string displayName, TelbezoOrganizationInfo organization)
        {
            Id = id;
            Email = email;
            DisplayName = displayName;
            Organization = organization;
        }

        public Guid Id { get; }
        public string Email { get; }
        public string DisplayName { get; }
        public TelbezoOrganizationInfo Organization { get; }
    }
}
