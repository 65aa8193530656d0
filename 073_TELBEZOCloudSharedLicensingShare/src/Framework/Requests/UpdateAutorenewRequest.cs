namespace TELBEZO.CloudSharedLicensing.Shared.Framework.Requests
{
    /// <summary>
    /// Request model for updating an organisation's licensing auto renew option
    /// </summary>
    public class UpdateAutorenewRequest
    {
        /// <summary>
        /// Whether or not auto on/off
        /// </summary>
        public bool ShouldAutorenew { get; set; }

        /// <summary>
        /// Count of how many auto renew the organisation should have
        /// </summary>
        public int AutorenewLicenseCount { get; set; }
    }
}
