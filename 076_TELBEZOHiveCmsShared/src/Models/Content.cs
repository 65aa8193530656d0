/*
 * Holds one content item's data: identity, files, owning organization, libraries, tags, ratings
 * and usage counters, plus optional Revit fields. Equals and GetHashCode both use Id alone, so two
 * instances with the same Id match in sets and dictionaries even when every other field differs.
 * The parameterless constructor sets every collection to an empty list; the full constructor does
 * so only for Files and AvailableVersions.
 */
using System;
using System.Collections.Generic;

using TELBEZO.Hive.Cms.Shared.Revit.Enums;
using TELBEZO.Hive.Cms.Shared.Revit.Models;

namespace TELBEZO.Hive.Cms.Shared.Models
{
    public class Content
    {
        #region Properties
        public Guid Id { get; set; }
        public string Name { get; set; }
        public IEnumerable<ContentFile> Files { get; set; }
        public IdName Organization { get; set; }
        public IEnumerable<IdName> Libraries { get; set; }
        public IEnumerable<IdName> Tags { get; set; }
        public string PreviewImageUri { get; set; }
        public bool HasCustomPreviewImage { get; set; }
        public bool IsFavorite { get; set; }
        public ContentType Type { get; set; }
        public ContentLocation Location { get; set; }
        public ContentSource Source { get; set; }
        public double AverageRating { get; set; }
        public int ReviewCount { get; set; }
        public int DownloadCount { get; set; }
        public int LoadCount { get; set; }
        public int AttachmentCount { get; set; }

        public DisplayUnit? DisplayUnit { get; set; }
        public int? RevitCategoryId { get; set; }
        public RevitCategory RevitCategory { get; set; }
        public RevitFamilyHostType? RevitFamilyHostType { get; set; }
        public IEnumerable<int> AvailableVersions { get; set; }
        /// <summary>
        /// The initializer runs before either constructor body, so both constructors leave this
        /// true.
        /// </summary>
        public bool IsSearchable { get; set; } = true;
        #endregion

        #region Constructor(s)
        /// <summary>
        /// Public constructor
        /// </summary>
        public Content()
        {
            Files = new List<ContentFile>();
            Libraries = new List<IdName>();
            Tags = new List<IdName>();
            AvailableVersions = new List<int>();
        }

        /// <summary>
        /// Full constructor.
        /// </summary>
        public Content(Guid id, string name, IdName organization, IList<IdName> libraries, IList<IdName> tags,
            ContentType contentType, ContentLocation location, ContentSource source, double averageRating,
            int downloadCount, int loadCount, int attachmentCount, int reviewCount,
            RevitCategory revitCategory, RevitFamilyHostType? revitFamilyHost, List<int> availableVersions)
        {
            // The full constructor never sets PreviewImageUri, HasCustomPreviewImage, IsFavorite,
            // DisplayUnit or RevitCategoryId, so they keep their type defaults.
            Files = new List<ContentFile>();
            Id = id;
            Name = name;
            Organization = organization;
            // Libraries and tags are stored as passed, so a null argument stays null, unlike
            // availableVersions; the caller's list objects are kept, not copied.
            Libraries = libraries;
            Tags = tags;
            Location = location;
            Source = source;
            Type = contentType;
            AverageRating = averageRating;
            DownloadCount = downloadCount;
            LoadCount = loadCount;
            AttachmentCount = attachmentCount;
            ReviewCount = reviewCount;
            RevitCategory = revitCategory;
            RevitFamilyHostType = revitFamilyHost;
            AvailableVersions = availableVersions ?? new List<int>();
        }
        #endregion

        public override string ToString()
        {
            // Name may be null, so ToString can return null.
            return Name;
        }

        /// <summary>
        /// Kept consistent with Equals; changing Id while the object sits in a hash-based
        /// collection makes it unfindable there.
        /// </summary>
        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            return obj is Content content && content.Id == Id;
        }

        public Content DeepCopy()
        {
            // MemberwiseClone copies field values only, so the copy shares the Files, Libraries,
            // Tags and AvailableVersions collections and the Organization and RevitCategory
            // objects with the original; changes made through them show in both.
            return (Content)this.MemberwiseClone();
        }
    }
}
