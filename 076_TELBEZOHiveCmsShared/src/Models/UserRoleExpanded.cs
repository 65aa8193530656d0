/*
 * Plain record pairing a user Guid with a numeric role id and its name.
 */
using System;

namespace TELBEZO.Hive.Cms.Shared.Models
{
    public class UserRoleExpanded
    {
        public Guid UserId { get; set; }
        public int RoleId { get; set; }
        public string RoleName { get; set; }
    }
}
