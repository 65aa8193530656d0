/*
 * Holds a single flag for notifying organization users of updates.
 */
namespace TELBEZO.Products.Data
{
    public class VersionUpdateSettingData
    {
        public bool NotifyAllOrganizationUsersOfAvailableUpdate { get; set; }
    }
}
