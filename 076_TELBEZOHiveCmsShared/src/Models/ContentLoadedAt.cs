/*
 * Holds a content item's ID with two timestamps: when it was loaded and when it was updated.
 */
using System;

namespace TELBEZO.Hive.Cms.Shared.Models
{
    public class ContentLoadedAt
    {
        public System.Guid ContentId { get; set; }
        public System.DateTime LoadedAt { get; set; }
        public System.DateTime UpdatedAt { get; set; }
    }
}
