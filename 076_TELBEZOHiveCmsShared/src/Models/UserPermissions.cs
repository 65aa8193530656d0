/*
 * Holds a set of independent yes/no permission flags, one per action, with no logic linking them.
 * Each flag is an auto-property, so a newly constructed instance has every flag false and grants
 * nothing until a caller sets it.
 */
using Newtonsoft.Json;

namespace TELBEZO.Hive.Cms.Shared.Models
{
    public class UserPermissions
    {
        public bool CanUpdateOrganizationSettings { get; set; }
        public bool CanConfigureHomeView { get; set; }
        public bool CanUpdateContentProcessorSettings { get; set; }
        public bool CanUseAdministrativeTools { get; set; }
        public bool CanManageLibraries { get; set; }
        /// <summary>
        /// Creating, managing and sharing a private library are separate flags, and nothing here
        /// makes one imply another.
        /// </summary>
        public bool CanCreatePrivateLibrary { get; set; }
        public bool CanManagePrivateLibrary { get; set; }
        public bool CanSharePrivateLibrary { get; set; }
        public bool CanCreatePublicLibrary { get; set; }
        public bool CanManagePublicLibrary { get; set; }
        public bool CanSearchPublicLibraries { get; set; }
        public bool CanSubscribeToPublicLibraries { get; set; }
        public bool CanUnSubscribeToPublicLibraries { get; set; }
        public bool CanAddContent { get; set; }
        public bool CanFilterContentByNotTagged { get; set; }
        /// <summary>
        /// The tag flags are also independent, so setting CanManageTags does not set CanCreateTag,
        /// CanUpdateTag or CanDeleteTag.
        /// </summary>
        public bool CanManageTags { get; set; }
        public bool CanCreateTag { get; set; }
        public bool CanUpdateTag { get; set; }
        public bool CanDeleteTag { get; set; }
        public bool CanSubmitRequest { get; set; }
        public bool CanShareSavedSearch { get; set; }
        public bool CanManageCmsRoles { get; set; }
    }
}
