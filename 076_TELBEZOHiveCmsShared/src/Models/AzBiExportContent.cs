/*
 * Holds one flat row of content data, with scalar fields, identifiers, audit timestamps and user
 * references. Several related collections, such as attachments, libraries, tags, reviews and
 * revisions, are carried as plain strings rather than typed lists. The constructor gives nine of
 * the string members a starting value.
 */
using System;

namespace TELBEZO.Hive.Cms.Shared.Models
{
    public class AzBiExportContent
    {
        public double AverageRating { get; set; }

        public string ContentAttachments { get; set; }

        public string ContentLibraries { get; set; }

        public string ContentTags { get; set; }

        /// <summary>
        /// Nullable, so a row can carry no display unit; RevitCategoryId below works the same way.
        /// </summary>
        public DisplayUnit? DisplayUnit { get; set; }

        public string Downloads { get; set; }

        public string FileExtension { get; set; }

        public string FileName { get; set; }

        public string Files { get; set; }

        public bool HasCustomPreviewImage { get; set; }

        /// <summary>
        /// Int32 and other value-typed members default to zero or their type's default when never
        /// assigned.
        /// </summary>
        public Int32 Loads { get; set; }

        public ContentLocation Location { get; set; }

        public string Name { get; set; }

        public string Organization { get; set; }

        public Guid OrganizationId { get; set; }

        public string PreviewImageUri { get; set; }

        public string Reviews { get; set; }

        public string Revisions { get; set; }

        public Int32? RevitCategoryId { get; set; }

        public ContentSource Source { get; set; }

        public ContentType Type { get; set; }

        public string Instructions { get; set; }

        public DateTime AddedAt { get; set; }

        public Guid AddedById { get; set; }

        public string AddedBy { get; set; }

        public DateTime UpdatedAt { get; set; }

        public Guid UpdatedById { get; set; }

        public string UpdatedBy { get; set; }

        public Guid Id { get; set; }

        /// <summary>
        /// These nine strings start empty, while Name, FileName, FileExtension, PreviewImageUri,
        /// AddedBy and UpdatedBy stay null until set.
        /// </summary>
        public AzBiExportContent() 
        {
            this.ContentAttachments = string.Empty;
            this.ContentLibraries = string.Empty;
            this.ContentTags = string.Empty;
            this.Downloads = string.Empty;
            this.Files = string.Empty;
            this.Organization = string.Empty;
            this.Reviews = string.Empty;
            this.Revisions = string.Empty;
            this.Instructions = string.Empty;
        }
    }
}
