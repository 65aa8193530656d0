/*
 * Holds the new name for an organization rename.
 */
namespace TELBEZO.Hive.Cms.Shared.Requests {
    public class UpdateOrganizationNameRequest {
        public string Name { get; set; }
    }
}
