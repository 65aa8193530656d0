/*
 * Carries a single version string with no default or validation.
 */
namespace TELBEZO.Hive.Cms.Shared.Models.FamilyChecker
{
    public class SchemaVersion
    {
        public string Version { get; set; }
    }
}
