/*
 * Batches many single entitlement requests together with the identifier of the user who started
 * the batch.
 */
using System;
using System.Collections.Generic;

namespace TELBEZO.CloudSharedLicensing.Shared.Requests
{
    public class BulkAddOrUpdateEntitlementRequest
    {
        public IEnumerable<AddOrUpdateEntitlementRequest> Requests { get; set; }
        public Guid UserInitiatedId { get; set; }
    }
}
