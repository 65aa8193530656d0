/*
 * Plain settable data pairing a product, by Guid and name, with a borrow-day limit and a license
 * count.
 */
using System;

namespace TELBEZO.CloudSharedLicensing.Shared.Responses
{
    public class EntitlementResponse
    {
        public Guid Id { get; set; }
        public Guid ProductId { get; set; }
        public string ProductName { get; set; }
        public int MaxBorrowDays { get; set; }
        public int LicenseCount { get; set; }
    }
}
