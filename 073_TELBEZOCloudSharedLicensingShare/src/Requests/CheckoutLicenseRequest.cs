/*
 * Describes a license checkout: session, product, checkout type, requesting machine, and an
 * optional borrow period and app version.
 */
using TELBEZO.CloudSharedLicensing.Shared.Enums;
using System;
using System.ComponentModel.DataAnnotations;

namespace TELBEZO.CloudSharedLicensing.Shared.Requests
{
    public class CheckoutLicenseRequest
    {
        [Required]
        public Guid SessionId { get; set; }

        [Required]
        public Guid ProductId { get; set; }

        [Required]
        public CheckoutLicenseType LicenseType { get; set; }

        [Required]
        public string MachineName { get; set; }

        /// <summary>
        /// Nullable, so a request may leave the number of borrowed days unset.
        /// </summary>
        public int? BorrowedDays { get; set; }

        public string AppVersion { get; set; }
    }
}
