/*
 * Plain settable data describing one checked-out license: the user by id, name and email, the
 * machine name and the checkout time.
 */
using System;

namespace TELBEZO.CloudSharedLicensing.Shared.Responses
{
    public class GetCheckoutLicenseDetailsResponse
    {
        public Guid Id { get; set; }
        public Guid UserId { get; set; }
        public string UserDisplayName { get; set; }
        public string UserEmail { get; set; }
        public string MachineName { get; set; }
        public DateTime CheckedOutAt { get; set; }
    }
}
