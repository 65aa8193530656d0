/*
 * List wrapper for subscriptions; count is a separate field that nothing here ties to the length
 * of value.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace TELBEZO.PAL.Shared.Subscriptions
{
    public class RootEntity
    {
        public List<Subscription> value { get; set; }
        public int count { get; set; }
    }
}
