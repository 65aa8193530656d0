namespace TELBEZO.CloudSharedLicensing.Shared.Constants
{
    /// <summary>Relative paths of the cloud shared licensing service.</summary>
    public static class CommonPaths
    {
        public const string ValidatedAccessKeyUrl = "api/accesskeys/validate";
    }
}
