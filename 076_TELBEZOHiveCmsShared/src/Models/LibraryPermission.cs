/*
 * Grants one library role to a single resource, which is named by its Guid, its resource type and
 * the source where it was created; Library keeps a list of these.
 */
using System;

namespace TELBEZO.Hive.Cms.Shared.Models
{
    /// <summary>
    /// Represents permissions given to a library
    /// </summary>
    public class LibraryPermission
    {
        #region Properties

        public Guid ResourceId { get; set; }
        public PermissionResourceType ResourceType { get; set; }
        /// <summary>
        /// Where the resource was created
        /// </summary>
        public LibraryPermissionResourceSource ResourceSource { get; set; }
        public LibraryRole Role { get; set; }

        #endregion Properties

        #region Constructors

        public LibraryPermission() { }

        /// <summary>
        /// Sets all four properties. With the parameterless constructor, ResourceId stays
        /// Guid.Empty and each enum property keeps its default value.
        /// </summary>
        public LibraryPermission(Guid resourceId, PermissionResourceType resourceType, LibraryPermissionResourceSource resourceSource, LibraryRole role)
        {
            ResourceId = resourceId;
            ResourceType = resourceType;
            ResourceSource = resourceSource;
            Role = role;
        }

        #endregion Constructors
    }
}
