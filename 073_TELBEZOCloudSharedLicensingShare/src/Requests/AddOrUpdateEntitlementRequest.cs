/*
 * Holds the data to create or change one entitlement: organization, product, serial number,
 * subscription window, license count and license type.
 */
using TELBEZO.CloudSharedLicensing.Shared.Enums;
using System;
using System.ComponentModel.DataAnnotations;

namespace TELBEZO.CloudSharedLicensing.Shared.Requests
{
    public class AddOrUpdateEntitlementRequest
    {
        [Required]
        public Guid OrganizationId { get; set; }

        [Required]
        public Guid ProductId { get; set; }

        [Required]
        public string SerialNumber { get; set; }

        [Required]
        public DateTime SubscriptionStartDate { get; set; }

        [Required]
        public DateTime SubscriptionEndDate { get; set; }

        /// <summary>
        /// No range attribute is applied, so these annotations accept zero or negative counts.
        /// </summary>
        [Required]
        public int LicenseCount { get; set; }

        [Required]
        public LicenseType LicenseType { get; set; }

        /// <summary>
        /// PurchaseRequestEmail and UpdatedSerialNumber carry no Required attribute, so either may
        /// be left null.
        /// </summary>
        public string PurchaseRequestEmail { get; set; }

        public string UpdatedSerialNumber { get; set; }
    }
}
