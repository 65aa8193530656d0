/*
 * Describes one license checkout, with DataAnnotations attributes that validators apply when the
 * object is validated.
 */
namespace TELBEZO.CloudSharedLicensing.Shared.Models
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using Enums;

    public class Checkout
    {
        /// <summary>
        /// Required never fails on value types such as Guid, enums and DateTime, so an empty Guid
        /// still passes.
        /// </summary>
        [Required]
        public Guid EntitlementId { get; set; }

        [Required]
        public Guid ProductId { get; set; }

        [Required]
        public Guid UserId { get; set; }

        [Required]
        public string UserDisplayName { get; set; }

        [Required]
        public string UserEmail { get; set; }

        [StringLength(50)]
        [Required]
        public string MachineName { get; set; }

        [Required]
        public CheckoutLicenseType LicenseType { get; set; }

        [Required]
        public DateTime CheckedOutAt { get; set; }
    }
}
