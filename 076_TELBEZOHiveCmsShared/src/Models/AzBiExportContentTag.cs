/*
 * Plain data holders with no behaviour: one pairs a tag's id and text with a content item's id and
 * text; the other records a content review with its creator and last updater.
 */
using System;

namespace TELBEZO.Hive.Cms.Shared.Models
{
    public class AzBiExportContentTag
    {
        public Guid TagId { get; set; }
        public string Tag { get; set; }
        public Guid ContentId { get; set; }
        public string Content { get; set; }
    }

    public class AzBiExportContentReview
    {
        public Guid Id { get; set; }
        public DateTime AddedAt { get; set; }
        public Guid AddedById { get; set; }
        public string AddedBy { get; set; }
        public DateTime UpdatedAt { get; set; }
        public Guid UpdatedById { get; set; }
        public string UpdatedBy { get; set; }
        public Guid ContentId { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Nothing here limits the range, so any int is accepted.
        /// </summary>
        public int Rating { get; set; }
        public string Comment { get; set; }
    }
}
