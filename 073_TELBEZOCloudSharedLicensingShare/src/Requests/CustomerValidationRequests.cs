/*
 * Request classes holding only data: an access key to validate, and batch settings for producing
 * licenses for one product across several organizations.
 */
using System;
using System.Collections.Generic;
using TELBEZO.CloudSharedLicensing.Shared.Enums;


namespace TELBEZO.CloudSharedLicensing.Shared.Requests
{
    public class AccessKeyValidationRequest
    {
        public Guid AccessKey { get; set; }
    }

    public class BatchGenerateLicensesRequest
    {
        public List<Guid> OrganizationIds { get; set; }

        public Guid ProductId { get; set; }

        /// <summary>
        /// Defaults to one when the caller leaves it unset.
        /// </summary>
        public int QuantityForEach { get; set; } = 1;

        /// <summary>
        /// Defaults to a trial license unless set.
        /// </summary>
        public LicenseType Type { get; set; } = LicenseType.Trial;

        public int SeatCount { get; set; }

        public int DurationInDays { get; set; }

        /// <summary>
        /// A public field rather than a property, false unless set.
        /// </summary>
        public bool GenerateIfFoundExisting;
    }
}
