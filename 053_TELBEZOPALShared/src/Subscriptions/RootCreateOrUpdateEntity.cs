/*
 * Wraps the SubscrCreateProperties sent for a create or update under a single properties member.
 */
using System.ComponentModel.DataAnnotations;

namespace TELBEZO.PAL.Shared.Subscriptions
{
    public class RootCreateOrUpdateEntity
    {
        public SubscrCreateProperties properties { get; set; }
    }
}
