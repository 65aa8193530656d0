/*
 * Holds one recorded activity event as plain settable properties with no logic or validation,
 * carrying both Guid identifiers and name strings for the organization, product and user.
 */
namespace TELBEZO.CloudSharedLicensing.Shared.Models
{
    using Shared.Enums;
    using System;

    public class Activity
    {
        public Guid Id { get; set; }

        public Guid OrganizationId { get; set; }

        public string EventId { get; set; }

        public string EventName { get; set; }

        public Guid ProductId { get; set; }

        public string ProductName { get; set; }

        public string OrganizationName { get; set; }

        public Guid UserId { get; set; }

        public string UserName { get; set; }

        public string MachineName { get; set; }

        public string Description { get; set; }

        public ActivityStatus Status { get; set; }

        /// <summary>
        /// Three untyped string slots with no fixed meaning in this class.
        /// </summary>
        public string Property1 { get; set; }
        public string Property2 { get; set; }
        public string Property3 { get; set; }
    }
}
