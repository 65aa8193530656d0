/*
 * Plain settable data describing a license checkout, with a heartbeat interval in seconds and an
 * end date that may be null.
 */
using TELBEZO.CloudSharedLicensing.Shared.Enums;
using System;

namespace TELBEZO.CloudSharedLicensing.Shared.Responses
{
    public class CheckoutLicenseResponse
    {
        public Guid CheckoutId { get; set; }
        public int HeartbeatInSec { get; set; }
        public LicenseType LicenseType { get; set; }
        public DateTime? SubscriptionEndDate { get; set; }
    }
}
