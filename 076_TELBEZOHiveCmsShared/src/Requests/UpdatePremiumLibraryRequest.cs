/*
 * Sets one library's premium terms, identified by Id: its type, whether purchase is required, and
 * its subscription price.
 */
using System;
using TELBEZO.Hive.Cms.Shared.Models;

namespace TELBEZO.Hive.Cms.Shared.Requests {
    public class UpdatePremiumLibraryRequest {
        public Guid Id { get; set; }
        public LibraryType Type { get; set; }
        public bool RequirePurchase { get; set; }
        public decimal SubscriptionPrice { get; set; }
    }
}
