/*
 * Saved-search owner scope; values start at 1, so default 0 is unnamed.
 */
namespace TELBEZO.Hive.Cms.Shared.Models
{
    public enum SavedSearchScope
    {
        User = 1,
        Organization = 2
    }
}
