using System;

namespace TELBEZO.Analytics.Shared.Models
{
    public class TelbezoOrganizationInfo
    {
        public TelbezoOrganizationInfo(Guid organizationId, string organizationName)
        {
            Id = organizationId;
            Name = organizationName;
        }

        public Guid Id { get; }
        public string Name { get; }
    }
}
