/*
 * Unmapped pair of an identifier and a session duration given as a fractional number of hours.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System;

namespace TELBEZO.PAL.DOM
{
    /// <summary>
    /// Represents session time.
    /// </summary>
    [NotMapped]
    public class SessionHour
    {
        public Guid Id { get; set; }

        public double SessionHours { get; set; }
    }
}
