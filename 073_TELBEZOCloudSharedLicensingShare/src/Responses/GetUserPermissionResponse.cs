/*
 * Returns one permission's identifier, display name and description.
 */
using System;

namespace TELBEZO.CloudSharedLicensing.Shared.Responses
{
    public class GetUserPermissionResponse
    {
        public Guid Id { get; set; }
        public string DisplayName { get; set; }
        public string Description { get; set; }
    }
}
