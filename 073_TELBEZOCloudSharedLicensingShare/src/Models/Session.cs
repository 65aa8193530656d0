/*
 * Holds one session's Guid, its checkout Guid, start and expiry times and an application version
 * string, with no logic.
 */
namespace TELBEZO.CloudSharedLicensing.Shared.Models
{
    using System;

    public class Session
    {
        public Guid Id { get; set; }

        public Guid CheckoutId { get; set; }

        public DateTime StartedAt { get; set; }

        public DateTime ExpiresAt { get; set; }

        public string ApplicationVersion { get; set; }
    }
}
