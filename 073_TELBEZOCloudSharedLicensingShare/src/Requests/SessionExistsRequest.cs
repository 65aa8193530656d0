/*
 * Carries the session identifier whose existence is being checked.
 */
using System;

namespace TELBEZO.CloudSharedLicensing.Shared.Requests
{
    public class SessionExistsRequest
    {
        public Guid SessionId { get; set; }
    }
}
