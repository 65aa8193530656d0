/*
 * A tag with a name, an owning organization and a description, plus the added and updated audit
 * values it inherits from TrackableEntity. ToString shows the tag by its name.
 */
using System;

namespace TELBEZO.Hive.Cms.Shared.Models
{
    public class Tag : TrackableEntity
    {
        public string Name { get; set; }
        public IdName Organization { get; set; }
        public string Description { get; set; }

        public Tag()
        {
        }

        /// <summary>
        /// The id and the four audit values go to the TrackableEntity constructor, and only the
        /// three tag fields are set here.
        /// </summary>
        public Tag(Guid id, string name, IdName organization, string description, DateTime addedAt, UserInfo addedBy, DateTime updatedAt, UserInfo updatedBy)
            : base(id, addedAt, addedBy, updatedAt, updatedBy)
        {
            Name = name;
            Organization = organization;
            Description = description;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
