/*
 * Carries a new maximum number of days a license may be borrowed.
 */
using System.ComponentModel.DataAnnotations;

namespace TELBEZO.CloudSharedLicensing.Shared.Requests
{
    public class UpdateMaxBorrowDaysRequest
    {
        [Required]
        public int MaxBorrowDays { get; set; }
    }
}
