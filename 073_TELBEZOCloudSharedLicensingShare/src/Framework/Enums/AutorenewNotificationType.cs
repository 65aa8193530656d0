/*
 * Lists autorenew notification outcomes, each with an explicit numeric code spaced by hundreds.
 */
namespace TELBEZO.CloudSharedLicensing.Shared.Framework.Enums
{
    public enum AutorenewNotificationType
    {
        Success = 100,
        ProcessPaymentFailure = 200,
        UpdateLicenseFailure = 300
    }
}
