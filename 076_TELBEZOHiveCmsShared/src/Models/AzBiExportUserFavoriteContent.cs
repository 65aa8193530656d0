/*
 * Pairs a user with a content item, each carried as a Guid and a string, with no logic.
 */
using System;

namespace TELBEZO.Hive.Cms.Shared.Models
{
    public class AzBiExportUserFavoriteContent
    {
        public Guid UserId { get; set; }
        public string User { get; set; }
        public Guid ContentId { get; set; }
        public string Content { get; set; }
    }
}
