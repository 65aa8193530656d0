/*
 * Scope, display name and state strings carried inside RootCreateOrUpdateEntity.
 */
using System.ComponentModel.DataAnnotations;

namespace TELBEZO.PAL.Shared.Subscriptions
{
    public class SubscrCreateProperties
    {
        public string scope { get; set; }
        public string displayName { get; set; }
        public string state { get; set; }
    }
}
