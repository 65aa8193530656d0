/*
 * Holds the minimum required version and the latest version's download locations as plain strings;
 * each stays null until set.
 */
namespace TELBEZO.Products.Data
{
    public class TELBEZOAccessVersionRequiredData
    {
        public string MinimumVersionRequired { get; set; }
        public string LatestVersionDownloadURL { get; set; }
        public string LatestVersionMultiUserInstaller { get; set; }

        public string LatestVersionSingleUserInstaller { get; set; }
    }
}
