namespace TELBEZO.CloudSharedLicensing.Shared.Constants
{
    /// <summary>HTTP header names and values the cloud shared licensing clients send.</summary>
    public static class HeaderConstants
    {
        public const string ApplicationType = "application/json";
        public const string Authorization = "Authorization";
        public const string BearerTokenPrefix = "Bearer ";
        public const string AccessKeyValue = "AccessKey {0}";
    }
}
