/*
 * Extends the product-level license response with an organization identifier.
 */
using System;

namespace TELBEZO.CloudSharedLicensing.Shared.Responses
{
    public class GetLicenseWithOrganizationIdResponse : GetLicenseWithProductIdResponse
    {
        public Guid OrganizationId { get; set; }
    }
}
