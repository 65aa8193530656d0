/*
 * Plain data object describing a license purchase notification: which license, product and
 * organization, its price, seats bought, notification type and the requester's email.
 */
using TELBEZO.CloudSharedLicensing.Shared.Framework.Enums;
using System;

namespace TELBEZO.CloudSharedLicensing.Shared.Framework.Requests
{
    public class PurchaseNotificationRequest
    {
        public Guid LicenseId { get; set; }

        public bool IsNewLicense { get; set; }

        public decimal Price { get; set; }

        public PurchaseNotificationType Type { get; set; }

        public string Message { get; set; }

        public int SeatsPurchased { get; set; }

        public Guid ProductId { get; set; }

        public Guid OrganizationId { get; set; }

        public string PurchaseRequestEmail { get; set; }

        public PurchaseNotificationRequest()
        {
            // Message starts empty rather than null, while PurchaseRequestEmail, the other string,
            // stays null until set.
            Message = "";
        }

    }
}
