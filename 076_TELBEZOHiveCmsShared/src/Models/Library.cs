/*
 * Describes a library: its name, owning organization, type, upload flag, image, purchase settings
 * and a list of permission entries. Identity and audit fields come from TrackableEntity, which the
 * full constructor fills through its base call.
 */
using System;
using System.Collections.Generic;

namespace TELBEZO.Hive.Cms.Shared.Models
{
    public class Library : TrackableEntity
    {
        #region Properties

        public string Name { get; set; }
        public string Description { get; set; }
        public IdName Organization { get; set; }
        public LibraryType Type { get; set; }
        public bool UploadContent { get; set; }
        public string ImageUri { get; set; }
        public bool RequirePurchase { get; set; }
        public decimal SubscriptionPrice { get; set; }
        public List<LibraryPermission> Permissions { get; set; }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Starts with an empty list so callers can add permission entries right away without a
        /// null check.
        /// </summary>
        public Library()
        {
            Permissions = new List<LibraryPermission>();
        }

        /// <summary>
        /// ImageUri is not a parameter here, so after this constructor it stays null until it is
        /// set separately.
        /// </summary>
        public Library(Guid id, string name, string description, IdName organization, LibraryType type, bool uploadContent, List<LibraryPermission> permissions,
            DateTime addedAt, UserInfo addedBy, DateTime updatedAt, UserInfo updatedBy, bool requirePurchase, decimal subscriptionPrice) : base(id, addedAt, addedBy, updatedAt, updatedBy)
        {
            Permissions = new List<LibraryPermission>();

            Name = name;
            Description = description;
            Organization = organization;
            Type = type;
            UploadContent = uploadContent;
            // Stores the caller's list reference as it is, replacing the empty list made above.
            // Later changes to that list show through here, and a null argument leaves Permissions
            // null.
            Permissions = permissions;
            RequirePurchase = requirePurchase;
            SubscriptionPrice = subscriptionPrice;
        }

        #endregion Constructors
    }
}
