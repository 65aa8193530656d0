/*
 * Plain settable data describing a license, its subscription window and auto-renew settings.
 */
using TELBEZO.CloudSharedLicensing.Shared.Enums;
using System;

namespace TELBEZO.CloudSharedLicensing.Shared.Responses
{
    public class GetLicenseResponse
    {
        public Guid Id { get; set; }
        public string SerialNumber { get; set; }
        public LicenseType LicenseType { get; set; }
        public DateTime SubscriptionStartDate { get; set; }
        /// <summary>
        /// Not nullable, unlike the checkout response's end date, so an unset value reads as
        /// DateTime.MinValue.
        /// </summary>
        public DateTime SubscriptionEndDate { get; set; }
        public int LicenseCount { get; set; }
        public bool Autorenew { get; set; }
        public int AutorenewLicenseCount { get; set; }
    }
}
