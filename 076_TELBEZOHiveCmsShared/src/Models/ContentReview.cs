/*
 * Records one user's rating and comment on a content item, linked by ContentId; the id, timestamps
 * and users go to the TrackableEntity base constructor.
 */
using System;

namespace TELBEZO.Hive.Cms.Shared.Models
{
    public class ContentReview : TrackableEntity
    {
        public Guid ContentId { get; set; }
        public int Rating { get; set; }
        public string Comment { get; set; }

        public ContentReview() { }

        public ContentReview(Guid id, Guid contentId, int rating, string comment,
            DateTime addedAt, UserInfo addedBy, DateTime updatedAt, UserInfo updatedBy) : base(id, addedAt, addedBy, updatedAt, updatedBy)
        {
            ContentId = contentId;
            Rating = rating;
            Comment = comment;
        }
    }
}
