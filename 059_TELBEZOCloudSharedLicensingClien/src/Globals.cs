namespace TELBEZO.CloudSharedLicensing.Client
{
    /// <summary>Relative end points of the cloud shared licensing service that the client calls.</summary>
    internal static class Globals
    {
        internal const string CSL_ENDPOINT_GET_MAX_BORROW_DAYS = "api/licensing/maxborrowdays";
        internal const string CSL_ENDPOINT_VALIDATE_LICENSE_TYPES = "api/licensing/validatelicensetypes";
        internal const string CSL_ENDPOINT_GET_LICENSE = "api/licensing/license";
    }
}
