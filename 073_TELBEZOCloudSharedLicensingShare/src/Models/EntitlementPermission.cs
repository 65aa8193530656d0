/*
 * Pairs a resource Guid with its ResourceType enum, both marked Required for DataAnnotations
 * validation.
 */
namespace TELBEZO.CloudSharedLicensing.Shared.Models
{
    using Enums;
    using System;
    using System.ComponentModel.DataAnnotations;

    public class EntitlementPermission
    {
        [Required]
        public Guid ResourceId { get; set; }

        [Required]
        public ResourceType ResourceType { get; set; }
    }
}
