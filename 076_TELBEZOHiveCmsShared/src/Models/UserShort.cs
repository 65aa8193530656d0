/*
 * Compact user record: a Guid id with display name, office, department and email strings, and no
 * behavior.
 */
using System;

namespace TELBEZO.Hive.Cms.Shared.Models
{
    public class UserShort
    {
        public Guid Id { get; set; }
        public string DisplayName { get; set; }
        public string Office { get; set; }
        public string Department { get; set; }
        public string Email { get; set; }
    }
}
