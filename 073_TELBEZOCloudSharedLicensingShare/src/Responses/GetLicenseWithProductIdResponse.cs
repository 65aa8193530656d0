/*
 * Adds a product identifier to the fields inherited from GetLicenseResponse.
 */
using System;

namespace TELBEZO.CloudSharedLicensing.Shared.Responses
{
    public class GetLicenseWithProductIdResponse : GetLicenseResponse
    {
        public Guid ProductId { get; set; }
    }
}
