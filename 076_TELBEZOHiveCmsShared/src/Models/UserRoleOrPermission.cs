/*
 * Links a user Guid to one role or permission name, with its own Guid key.
 */
using System;

namespace TELBEZO.Hive.Cms.Shared.Models
{
    public class UserRoleOrPermission
    {
        public Guid Id { get; set; }
        public Guid UserId { get; set; }
        public string RoleOrPermissionName { get; set; }
    }
}
