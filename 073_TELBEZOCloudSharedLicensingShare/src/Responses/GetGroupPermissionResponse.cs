/*
 * Plain settable data naming a group permission by Guid, display name and description.
 */
using System;

namespace TELBEZO.CloudSharedLicensing.Shared.Responses
{
    public class GetGroupPermissionResponse
    {
        public Guid Id { get; set; }
        public string DisplayName { get; set; }
        public string Description { get; set; }
    }
}
