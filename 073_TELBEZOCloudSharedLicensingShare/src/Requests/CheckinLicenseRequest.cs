/*
 * Names the session whose license is being checked in.
 */
using System;

namespace TELBEZO.CloudSharedLicensing.Shared.Requests
{
    public class CheckinLicenseRequest
    {
        public Guid SessionId { get; set; }
    }
}
