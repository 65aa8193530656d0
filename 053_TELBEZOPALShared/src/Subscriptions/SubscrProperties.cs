/*
 * Full subscription property set, holding scope, name, state, lifecycle dates, two keys, a state
 * comment and a tracing flag.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace TELBEZO.PAL.Shared.Subscriptions
{
    public class SubscrProperties
    {
        public string scope { get; set; }
        public string displayName { get; set; }
        public string state { get; set; }
        /// <summary>
        /// Only createdDate is non-nullable; the other dates may be null.
        /// </summary>
        public DateTimeOffset createdDate { get; set; }
        public DateTimeOffset? startDate { get; set; }
        public DateTimeOffset? exprirationDate { get; set; }
        public DateTimeOffset? endDate { get; set; }
        public DateTimeOffset? notificationDate { get; set; }
        public string primaryKey { get; set; }
        public string secondaryKey { get; set; }
        public string stateComment { get; set; }
        public bool allowTracing { get; set; }

        /// <summary>
        /// Only stateComment is given a default of empty; the other strings stay null until
        /// assigned.
        /// </summary>
        public SubscrProperties()
        {
            stateComment = string.Empty;
        }
    }
}
