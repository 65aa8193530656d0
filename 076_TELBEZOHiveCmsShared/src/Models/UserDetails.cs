/*
 * Gathers one user's id, email, display name, library-manager flag, roles, settings, organization
 * and permissions into one object filled through a single constructor. ToString shows the display
 * name.
 */
namespace TELBEZO.Hive.Cms.Shared.Models
{
    public class UserDetails
    {
        public System.Guid Id { get; set; }
        public string Email { get; set; }
        public string DisplayName { get; set; }
        public bool IsLibraryManager { get; set; }
        public System.Collections.Generic.IList<CmsRole> Roles { get; set; }
        public UserSettings Settings { get; set; }
        public OrganizationDetails Organization { get; set; }
        public UserPermissions Permissions { get; set; }

        /// <summary>
        /// Each property takes its argument as given, with no checks, so a null argument leaves
        /// that property null.
        /// </summary>
        public UserDetails(System.Guid id, string email, string displayName, bool isLibraryManager, System.Collections.Generic.IList<CmsRole> roles, UserSettings settings, OrganizationDetails organization, UserPermissions permissions)
        {
            Roles = new System.Collections.Generic.List<CmsRole>();
            Id = id;
            Email = email;
            DisplayName = displayName;
            IsLibraryManager = isLibraryManager;
            // Roles holds the caller's list reference itself, so later changes to that list show
            // through Roles.
            Roles = roles;
            Settings = settings;
            Organization = organization;
            Permissions = permissions;
        }

        public override string ToString()
        {
            return DisplayName;
        }
    }
}
