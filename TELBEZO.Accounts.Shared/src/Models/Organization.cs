using System;

namespace TELBEZO.Accounts.Shared.Models
{
    public class Organization
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public int Type { get; set; }
    }

    public class OrganizationInfo
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
    }

    public class OrganizationDomain
    {
        public Guid OrganizationId { get; set; }
        public string Domain { get; set; }
    }

    public class Subscription
    {
        public Guid Id { get; set; }
        public Guid OrganizationId { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// One member of a service-side enumeration, as the service lists it.
    /// </summary>
    public class EnumValue
    {
        public int Value { get; set; }
        public string Name { get; set; }
    }
}
