/*
 * Base for entities that record when and by whom they were added and last updated. It passes the
 * id on to Entity.
 */
using System;

namespace TELBEZO.Hive.Cms.Shared.Models
{
    public abstract class TrackableEntity : Entity
    {
        public DateTime AddedAt { get; set; }
        public UserInfo AddedBy { get; set; }
        public DateTime UpdatedAt { get; set; }
        public UserInfo UpdatedBy { get; set; }

        /// <summary>
        /// The parameterless constructor leaves both times at DateTime.MinValue and both users
        /// null.
        /// </summary>
        protected TrackableEntity() { }

        protected TrackableEntity(System.Guid id, DateTime addedAt, UserInfo addedBy, DateTime updatedAt, UserInfo updatedBy)
            : base(id)
        {
            AddedAt = addedAt;
            AddedBy = addedBy;
            UpdatedAt = updatedAt;
            UpdatedBy = updatedBy;
        }
    }
}
