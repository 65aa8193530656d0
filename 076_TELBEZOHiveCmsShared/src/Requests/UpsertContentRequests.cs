namespace TELBEZO.Hive.Cms.Shared.Requests
{
    using System;
    using System.Collections.Generic;

    using TELBEZO.Hive.Cms.Shared.Models;

    /// <summary>
    /// Upsert Content Request Base
    /// </summary>
    public abstract class UpsertContentRequestBase
    {
        /// <summary>
        /// Gets or sets organization id
        /// </summary>
        public Guid OrganizationId { get; set; }

        /// <summary>
        /// Gets or sets library ids
        /// </summary>
        public IList<Guid> LibraryIds { get; set; }

        /// <summary>
        /// Gets or sets tag ids
        /// </summary>
        public IList<Guid> TagIds { get; set; }

        /// <summary>
        /// Gets or sets revision note
        /// </summary>
        public string RevisionNote { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether content is indexed and is available for searching
        /// </summary>
        public bool IsSearchable { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="UpsertContentRequestBase"/> class.
        /// </summary>
        public UpsertContentRequestBase()
        {
            // Start with empty lists so a request created through this constructor or by
            // deserialization can be enumerated without a null check when no ids are sent.
            this.LibraryIds = new List<Guid>();
            this.TagIds = new List<Guid>();
            // Content is searchable unless a caller says otherwise. A deserializer that uses this
            // constructor keeps true when the field is absent from the payload.
            this.IsSearchable = true;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UpsertContentRequestBase"/> class.
        /// </summary>
        /// <param name="organizationId">Organization id</param>
        /// <param name="libraryIds">Library ids</param>
        /// <param name="tagIds">Tag ids</param>
        /// <param name="revisionNote">Revision note</param>
        protected UpsertContentRequestBase(
            Guid organizationId,
            IList<Guid> libraryIds,
            IList<Guid> tagIds,
            string revisionNote)
        {
            this.LibraryIds = new List<Guid>();
            this.TagIds = new List<Guid>();

            this.OrganizationId = organizationId;
            // The caller's list is stored by reference rather than copied, so later changes the
            // caller makes to it show up in this request, and a null argument leaves LibraryIds
            // null despite the empty list set above.
            this.LibraryIds = libraryIds;
            // Like LibraryIds, TagIds ends up holding exactly the reference passed in, including
            // null.
            this.TagIds = tagIds;
            this.RevisionNote = revisionNote;
            // This overload has no isSearchable parameter, so content built through it is
            // searchable by default, matching the parameterless constructor.
            IsSearchable = true;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UpsertContentRequestBase"/> class.
        /// </summary>
        /// <param name="organizationId">Organization id</param>
        /// <param name="libraryIds">Library ids</param>
        /// <param name="tagIds">Tag ids</param>
        /// <param name="revisionNote">Revision note</param>
        /// <param name="isSearchable">Value indicating whether content is indexed and is available for searching</param>
        protected UpsertContentRequestBase(
            Guid organizationId,
            IList<Guid> libraryIds,
            IList<Guid> tagIds,
            string revisionNote,
            bool isSearchable)
        {
            this.LibraryIds = new List<Guid>();
            this.TagIds = new List<Guid>();

            // The argument replaces the empty list assigned just above, so a null libraryIds
            // leaves the property null and a caller's list is shared, not copied.
            this.LibraryIds = libraryIds;
            this.TagIds = tagIds;
            this.OrganizationId = organizationId;
            this.RevisionNote = revisionNote;
            // Only this overload lets a caller make content non-searchable. Every other path
            // through the base class leaves IsSearchable true.
            this.IsSearchable = isSearchable;
        }
    }

    /// <summary>
    /// Upsert Content Request
    /// </summary>
    public class UpsertContentRequest : UpsertContentRequestBase
    {
        /// <summary>
        /// Gets or sets name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets file path
        /// </summary>
        public string FilePath { get; set; }

        /// <summary>
        /// Gets or sets file size in bytes
        /// </summary>
        public long FileSizeInBytes { get; set; }

        /// <summary>
        /// Gets or sets file created at
        /// </summary>
        public DateTime FileCreatedAt { get; set; }

        /// <summary>
        /// Gets or sets file modified at
        /// </summary>
        public DateTime FileModifiedAt { get; set; }

        /// <summary>
        /// Gets or sets file properties
        /// </summary>
        public IList<ContentProperty> Properties { get; set; }

        /// <summary>
        /// Gets or sets file bytes
        /// </summary>
        public byte[] FileBytes { get; set; }

        /// <summary>
        /// Gets or sets image bytes
        /// </summary>
        public byte[] PreviewImageBytes { get; set; }

        /// <summary>
        /// Gets or sets the content type
        /// </summary>
        public ContentType ContentType { get; set; }

        /// <summary>
        /// Gets or sets the parent ids
        /// </summary>
        public IList<Guid> ParentIds { get; set; }

        /// <summary>
        /// Gets or sets the file path on the RequestResource folder
        /// </summary>
        public string AsResourceFilePath { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="UpsertContentRequest"/> class.
        /// </summary>
        public UpsertContentRequest()
        {
            // Empty collections let callers add properties or parent ids without checking for null
            // first.
            this.Properties = new List<ContentProperty>();
            // Every constructor starts ContentType at Other. No constructor takes a content type,
            // so a caller must set the property afterwards to send anything else.
            this.ContentType = ContentType.Other;
            this.ParentIds = new List<Guid>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UpsertContentRequest"/> class.
        /// </summary>
        /// <param name="organizationId">Organization id</param>
        /// <param name="libraryIds">Library ids</param>
        /// <param name="tagIds">Tag ids</param>
        /// <param name="revisionNote">Revision note</param>
        /// <param name="name">Name</param>
        /// <param name="filePath">File path</param>
        /// <param name="fileSizeInBytes">File size in bytes</param>
        /// <param name="fileCreatedAt">File create at</param>
        /// <param name="fileModifiedAt">File modified at</param>
        /// <param name="properties">Properties</param>
        /// <param name="fileBytes">File bytes</param>
        /// <param name="previewImageBytes">Image bytes</param>
        public UpsertContentRequest(
            Guid organizationId,
            IList<Guid> libraryIds,
            IList<Guid> tagIds,
            string revisionNote,

            string name,
            string filePath,
            long fileSizeInBytes,
            DateTime fileCreatedAt,
            DateTime fileModifiedAt,
            IList<ContentProperty> properties,
            byte[] fileBytes,
            byte[] previewImageBytes)
            : base(organizationId, libraryIds, tagIds, revisionNote)
        {
            this.Properties = new List<ContentProperty>();
            this.ContentType = ContentType.Other;
            // This overload takes no parent ids, so ParentIds stays an empty list rather than
            // null.
            this.ParentIds = new List<Guid>();

            this.Name = name;
            this.FilePath = filePath;
            this.FileSizeInBytes = fileSizeInBytes;
            this.FileCreatedAt = fileCreatedAt;
            this.FileModifiedAt = fileModifiedAt;
            // The caller's properties list is kept by reference, and a null argument replaces the
            // empty list set above with null.
            this.Properties = properties;
            // Both byte arrays are stored as given, not copied, so changing the array after
            // construction changes what this request carries.
            this.FileBytes = fileBytes;
            this.PreviewImageBytes = previewImageBytes;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UpsertContentRequest"/> class.
        /// </summary>
        /// <param name="organizationId">Organization id</param>
        /// <param name="libraryIds">Library ids</param>
        /// <param name="tagIds">Tag ids</param>
        /// <param name="revisionNote">Revision note</param>
        /// <param name="name">Name</param>
        /// <param name="filePath">File path</param>
        /// <param name="fileSizeInBytes">File size in bytes</param>
        /// <param name="fileCreatedAt">File create at</param>
        /// <param name="fileModifiedAt">File modified at</param>
        /// <param name="properties">Properties</param>
        /// <param name="fileBytes">File bytes</param>
        /// <param name="previewImageBytes">Image bytes</param>
        /// <param name="parentIds">Parent ids</param>
        /// <param name="isSearchable">Value indicating whether content is visible in content library gallery</param>
        public UpsertContentRequest(
            Guid organizationId,
            IList<Guid> libraryIds,
            IList<Guid> tagIds,
            string revisionNote,

            string name,
            string filePath,
            long fileSizeInBytes,
            DateTime fileCreatedAt,
            DateTime fileModifiedAt,
            IList<ContentProperty> properties,
            byte[] fileBytes,
            byte[] previewImageBytes,
            IList<Guid> parentIds,
            bool isSearchable)
            : base(organizationId, libraryIds, tagIds, revisionNote, isSearchable)
        {
            // ContentType is set to Other on every path. IsSearchable has already been set by the
            // base constructor from the isSearchable argument.
            this.Properties = new List<ContentProperty>();
            this.ContentType = ContentType.Other;
            this.ParentIds = new List<Guid>();

            this.Name = name;
            this.FilePath = filePath;
            this.FileSizeInBytes = fileSizeInBytes;
            this.FileCreatedAt = fileCreatedAt;
            this.FileModifiedAt = fileModifiedAt;
            // Properties and ParentIds below take the caller's references as they are. Passing
            // null for either leaves that property null, not empty.
            this.Properties = properties;
            this.FileBytes = fileBytes;
            this.PreviewImageBytes = previewImageBytes;
            // An empty parentIds list gives no parent links. A null argument leaves the property
            // null.
            this.ParentIds = parentIds;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UpsertContentRequest"/> class.
        /// </summary>
        /// <param name="organizationId">Organization id</param>
        /// <param name="libraryIds">Library ids</param>
        /// <param name="tagIds">Tag ids</param>
        /// <param name="revisionNote">Revision note</param>
        /// <param name="name">Name</param>
        /// <param name="filePath">File path</param>
        /// <param name="fileSizeInBytes">File size in bytes</param>
        /// <param name="fileCreatedAt">File create at</param>
        /// <param name="fileModifiedAt">File modified at</param>
        /// <param name="properties">Properties</param>
        /// <param name="fileBytes">File bytes</param>
        /// <param name="previewImageBytes">Image bytes</param>
        /// <param name="parentIds">Parent ids</param>
        /// <param name="isSearchable">Value indicating whether content is visible in content library gallery</param>
        /// <param name="asResourceFilePath">File path in the RequestResource folder</param>
        public UpsertContentRequest(
            Guid organizationId,
            IList<Guid> libraryIds,
            IList<Guid> tagIds,
            string revisionNote,

            string name,
            string filePath,
            long fileSizeInBytes,
            DateTime fileCreatedAt,
            DateTime fileModifiedAt,
            IList<ContentProperty> properties,
            byte[] fileBytes,
            byte[] previewImageBytes,
            IList<Guid> parentIds,
            bool isSearchable,
            string asResourceFilePath)
            : base(organizationId, libraryIds, tagIds, revisionNote, isSearchable)
        {
            // This is the only constructor that sets AsResourceFilePath. Through every other
            // constructor it stays null unless a caller assigns it.
            this.Properties = new List<ContentProperty>();
            this.ContentType = ContentType.Other;
            this.ParentIds = new List<Guid>();

            this.Name = name;
            this.FilePath = filePath;
            this.FileSizeInBytes = fileSizeInBytes;
            this.FileCreatedAt = fileCreatedAt;
            this.FileModifiedAt = fileModifiedAt;
            this.Properties = properties;
            this.FileBytes = fileBytes;
            this.PreviewImageBytes = previewImageBytes;
            this.ParentIds = parentIds;
            // The path is stored as given, with no check here that it points inside the
            // RequestResource folder or that it agrees with FilePath.
            this.AsResourceFilePath = asResourceFilePath;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UpsertContentRequest"/> class.
        /// </summary>
        /// <param name="organizationId">Organization id</param>
        /// <param name="libraryIds">Library ids</param>
        /// <param name="tagIds">Tag ids</param>
        /// <param name="revisionNote">Revision note</param>
        /// <param name="name">Name</param>
        /// <param name="filePath">File path</param>
        /// <param name="fileSizeInBytes">File size in bytes</param>
        /// <param name="fileCreatedAt">File create at</param>
        /// <param name="fileModifiedAt">File modified at</param>
        /// <param name="properties">Properties</param>
        /// <param name="fileBytes">File bytes</param>
        /// <param name="previewImageBytes">Image bytes</param>
        /// <param name="parentIds">Parent ids</param>
        public UpsertContentRequest(
            Guid organizationId,
            IList<Guid> libraryIds,
            IList<Guid> tagIds,
            string revisionNote,

            string name,
            string filePath,
            long fileSizeInBytes,
            DateTime fileCreatedAt,
            DateTime fileModifiedAt,
            IList<ContentProperty> properties,
            byte[] fileBytes,
            byte[] previewImageBytes,
            IList<Guid> parentIds)
            : base(organizationId, libraryIds, tagIds, revisionNote)
        {
            // This overload calls the base constructor without isSearchable, so content created
            // through it is always searchable.
            this.Properties = new List<ContentProperty>();
            this.ContentType = ContentType.Other;
            this.ParentIds = new List<Guid>();

            this.Name = name;
            this.FilePath = filePath;
            this.FileSizeInBytes = fileSizeInBytes;
            this.FileCreatedAt = fileCreatedAt;
            this.FileModifiedAt = fileModifiedAt;
            this.Properties = properties;
            this.FileBytes = fileBytes;
            this.PreviewImageBytes = previewImageBytes;
            // ParentIds takes the caller's list by reference. Null is kept as null.
            this.ParentIds = parentIds;
        }
    }

    /// <summary>
    /// Upsert Content Review Request
    /// </summary>
    public class UpsertContentReviewRequest
    {
        /// <summary>
        /// Gets or sets rating
        /// </summary>
        public int Rating { get; set; }

        /// <summary>
        /// Gets or sets comment
        /// </summary>
        public string Comment { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="UpsertContentReviewRequest"/> class.
        /// </summary>
        public UpsertContentReviewRequest()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UpsertContentReviewRequest"/> class.
        /// </summary>
        /// <param name="rating">Review rating</param>
        /// <param name="comment">Review comment</param>
        public UpsertContentReviewRequest(
            int rating,
            string comment)
        {
            // Rating is stored without range checking, so any int, including zero or negative
            // values, passes through to the service unchanged.
            this.Rating = rating;
            // A null or empty comment is kept as given, which allows a rating with no text.
            this.Comment = comment;
        }
    }

    /// <summary>
    /// Add content attachments request
    /// </summary>
    public class AddContentAttachmentsRequest
    {
        /// <summary>
        /// Gets or sets Files
        /// </summary>
        public IList<FileInfoData> Files { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="AddContentAttachmentsRequest"/> class.
        /// </summary>
        public AddContentAttachmentsRequest()
        {
            // Start with an empty list so attachments can be added one at a time, and so a payload
            // that has no files still gives an empty list after deserialization.
            this.Files = new List<FileInfoData>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AddContentAttachmentsRequest"/> class.
        /// </summary>
        /// <param name="files">Files</param>
        public AddContentAttachmentsRequest(
            IList<FileInfoData> files)
        {
            // Files is overwritten on the next line, so after construction it holds whatever the
            // caller supplied.
            this.Files = new List<FileInfoData>();

            // The files list passed in replaces the empty list, is shared rather than copied, and
            // stays null if null is passed.
            this.Files = files;
        }
    }
}
