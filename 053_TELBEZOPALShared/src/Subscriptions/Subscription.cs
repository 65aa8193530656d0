/*
 * Subscription entry listed in RootEntity.value, pairing id, type and name with its
 * SubscrProperties.
 */
using System.ComponentModel.DataAnnotations;

namespace TELBEZO.PAL.Shared.Subscriptions
{
    public class Subscription
    {
        public string id { get; set; }
        public string type { get; set; }
        public string name { get; set; }
        public SubscrProperties properties { get; set; }
    }
}
