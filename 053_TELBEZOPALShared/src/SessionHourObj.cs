/*
 * Pairs a Guid key with a double SessionHours, so fractional hours fit.
 */
using System;

namespace TELBEZO.PAL.Shared
{
    public class SessionHourObj
    {
      
        public Guid Id { get; set; }

        public double SessionHours { get; set; }
    }
}
