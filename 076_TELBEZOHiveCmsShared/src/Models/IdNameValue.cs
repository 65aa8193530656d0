/*
 * Plain data models: a Guid-keyed record with a name and spare string, double and int values, a
 * tag and a public library that each hold an organization reference and a description, and a
 * pairing of a resource Guid with its permission resource type. IdNameValue compares and hashes by
 * Id alone, and it and PublicLibrary display as their Name. The types share no state, and no call
 * order is needed beyond construction.
 */
using System;

namespace TELBEZO.Hive.Cms.Shared.Models
{
    public class IdNameValue
    {
        public Guid Id { get; set; }
        public Guid FkId { get; set; }
        public string Name { get; set; }
        public string StringValue1 { get; set; }
        public string StringValue2 { get; set; }
        public double DoubleValue { get; set; }
        public int IntValue { get; set; }

        /// <summary>
        /// Generates a fresh Id, so two default-built instances never compare equal; the string
        /// values start empty rather than null, while Name stays null.
        /// </summary>
        public IdNameValue()
        {
            Id = Guid.NewGuid();
            StringValue1 = string.Empty;
            StringValue2 = string.Empty;
        }

        /// <summary>
        /// Uses the given Id unchanged, so any two instances built with the same Guid are equal
        /// whatever their names; FkId stays Guid.Empty.
        /// </summary>
        public IdNameValue( Guid id, string name )
        {
            StringValue1 = string.Empty;
            StringValue2 = string.Empty;
            Id = id;
            Name = name;
        }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Only Id is compared, so same-Id instances with different Name or values are equal; null
        /// or a non-IdNameValue argument gives false.
        /// </summary>
        public override bool Equals( object obj )
        {
            var objValue = obj as IdNameValue;

            return ( objValue != null ) && ( objValue.Id.Equals(Id) );
        }

        /// <summary>
        /// Hashes Id alone, matching Equals, so sets and dictionaries treat same-Id instances as
        /// one key.
        /// </summary>
        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
    }
}

namespace TELBEZO.Hive.Cms.Shared.Models
{
    public class MyTag : IdName
    {
        public IdName Organization { get; set; }
        public string Description { get; set; }

        public MyTag()
        {

        }

        public MyTag(Guid id, string name, IdName organization, string description)
            : base(id, name)
        {
            Organization = organization;
            Description = description;
        }
    }
}

namespace TELBEZO.Hive.Cms.Shared.Models
{
    public class PermissionResource
    {
        public Guid ResourceId { get; set; }
        public PermissionResourceType ResourceType { get; set; }

        public PermissionResource()
        {

        }

        public PermissionResource(Guid resourceId, PermissionResourceType resourceType)
        {
            ResourceId = resourceId;
            ResourceType = resourceType;
        }
    }
}

namespace TELBEZO.Hive.Cms.Shared.Models
{
    public class PublicLibrary : TrackableEntity
    {
        public string Name { get; set; }
        public IdName Organization { get; set; }
        public string ImageUri { get; set; }
        public string Description { get; set; }
        public bool IsSubscribed { get; set; }
        public int SubscriberCount { get; set; }
        public bool RequirePurchase { get; set; }
        public DateTime? ExpirationDate { get; set; }
        public decimal SubscriptionPrice { get; set; }
        public string AddedBy { get; set; }
        public string UpdatedBy { get; set; }

        public PublicLibrary()
        {

        }

        /// <summary>
        /// Fields not passed here keep their defaults: IsSubscribed and RequirePurchase false,
        /// SubscriptionPrice 0, and ExpirationDate null.
        /// </summary>
        public PublicLibrary(string name, IdName organization, string imageUri, int subscriberCount, string description = null )
        {
            Name = name;
            Organization = organization;
            ImageUri = imageUri;
            SubscriberCount = subscriberCount;
            Description = description;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
