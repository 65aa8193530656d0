/*
 * Three purchase-outcome codes: success, or failure at payment or license update.
 */
namespace TELBEZO.CloudSharedLicensing.Shared.Framework.Enums
{
    public enum PurchaseNotificationType
    {
        Success = 100,
        ProcessPaymentFailure = 200,
        UpdateLicenseFailure = 300
    }
}
