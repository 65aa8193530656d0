/*
 * Carries only the session identifier sent with a heartbeat.
 */
using System;

namespace TELBEZO.CloudSharedLicensing.Shared.Requests
{
    public class HeartbeatRequest
    {
        public Guid SessionId { get; set; }
    }
}
