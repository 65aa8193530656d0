namespace TELBEZO.Analytics.Shared.Models
{
    /// <summary>
    /// The host application an add-in runs in, as its add-in reads it.
    /// </summary>
    public class AutodeskAppInfo
    {
        public AutodeskAppInfo(string versionNumber, string subVersionNumber, string versionBuild, string language)
        {
            VersionNumber = versionNumber;
            SubVersionNumber = subVersionNumber;
            VersionBuild = versionBuild;
            Language = language;
        }

        public string VersionNumber { get; }
        public string SubVersionNumber { get; }
        public string VersionBuild { get; }
        public string Language { get; }
    }
}
