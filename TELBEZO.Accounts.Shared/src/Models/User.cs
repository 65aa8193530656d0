using System;

namespace TELBEZO.Accounts.Shared.Models
{
    public class User
    {
        public Guid Id { get; set; }
        public string Email { get; set; }
        public string DisplayName { get; set; }
        public Guid OrganizationId { get; set; }
        public UserStatus Status { get; set; }
    }

    public enum UserStatus
    {
        Active,
        Invited,
        Disabled
    }

    public class UserClaims
    {
        public Guid UserId { get; set; }
        public string Email { get; set; }
        public string[] Roles { get; set; }
        public Guid[] GroupIds { get; set; }
    }
}
