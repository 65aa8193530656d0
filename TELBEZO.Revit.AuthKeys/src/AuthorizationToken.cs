namespace TELBEZO.Revit.AuthKeys
{
    /// <summary>
    /// The authorization keys the Revit programs hand to the company's components. The keys are not
    /// in the tree; each gives a stand-in text made from its name alone.
    /// </summary>
    public static class AuthorizationToken
    {
        public static string GetRevitFileReaderAuthorizationKey() { return "RevitFileReaderAuthorizationKey"; }
        public static string GetRevitConfigurationAuthorizationKey() { return "RevitConfigurationAuthorizationKey"; }
        public static string GetRevitLinkUtilsAuthorizationKey() { return "RevitLinkUtilsAuthorizationKey"; }
        public static string GetApplicensingUtilsAuthorizationKey() { return "ApplicensingUtilsAuthorizationKey"; }
        public static string GetRevitLicensingAuthorizationKey() { return "RevitLicensingAuthorizationKey"; }
    }
}
