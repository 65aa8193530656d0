/*
 * Plain settable data describing one borrowed license: who holds it, for how many days, and when
 * it was checked out and expires.
 */
using System;

namespace TELBEZO.CloudSharedLicensing.Shared.Responses
{
    public class GetBorrowedLicenseDetailsResponse
    {
        public Guid Id { get; set; }
        public Guid UserId { get; set; }
        public string UserDisplayName { get; set; }
        public string UserEmail { get; set; }
        public int BorrowedInDays { get; set; }
        public DateTime CheckedOutAt { get; set; }
        public DateTime ExpiresAt { get; set; }
    }
}
