/*
 * Adds and removes entitlement permissions in one request, with both collections marked required.
 */
using TELBEZO.CloudSharedLicensing.Shared.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace TELBEZO.CloudSharedLicensing.Shared.Requests
{
    public class UpdateEntitlementPermissionsRequest
    {
        [Required]
        public IReadOnlyCollection<EntitlementPermission> ResourcesToAdd { get; set; }

        /// <summary>
        /// Removals are given by identifier alone, while additions carry whole
        /// EntitlementPermission objects.
        /// </summary>
        [Required]
        public IReadOnlyCollection<Guid> ResourceIdsToRemove { get; set; }
    }
}
