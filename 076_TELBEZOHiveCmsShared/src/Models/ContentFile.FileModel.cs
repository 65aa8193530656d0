/*
 * Describes one stored file of a content item: its path, version and modification time, plus
 * Revit-related metadata whose nullable fields may have no value. Three constructors fill it: an
 * empty one, one that takes every metadata value, and one that also takes the embedded resource id
 * list. Each of them sets the external resource id list to a new empty list. None of them sets
 * UpdatedAt or AsResourceFilePath, so those keep their defaults until assigned.
 */
using TELBEZO.Revit.FileReader;
using System;
using System.Collections.Generic;

namespace TELBEZO.Hive.Cms.Shared.Models
{
    public class ContentFile
    {
        public Guid Id { get; set; }
        public ContentInfo Content { get; set; }
        public string FilePath { get; set; }
        public int FileVersion { get; set; }
        public DateTime FileModifiedAt { get; set; }
        public DateTime UpdatedAt { get; set; }

        public int RevitElementTypeCount { get; set; }
        public bool? HasRevitTypeCatalog { get; set; }
        public string RevitCentralProjectFilePath { get; set; }
        public string AsResourceFilePath { get; set; }
        public WorkSharingMode? RevitProjectWorkSharingMode { get; set; }
        public int? RevitSourceProjectElementId { get; set; }
        public int? RevitContainerProjectElementId { get; set; }

        /// <summary>
        /// Ids of other content resource files that this file refers to, split into embedded and
        /// external. The constructors give non-null lists unless a caller passes null for the
        /// embedded one.
        /// </summary>
        public ICollection<Guid> EmbeddedContentResourceFileIds { get; set; }
        public ICollection<Guid> ExternalContentResourceFileIds { get; set; }

        /// <summary>
        /// Keeps both id collections non-null so callers can add to them right after construction.
        /// Every other property stays at its type default.
        /// </summary>
        public ContentFile() : base()
        {
            EmbeddedContentResourceFileIds = new List<Guid>();
            ExternalContentResourceFileIds = new List<Guid>();
        }

        /// <summary>
        /// Copies every metadata argument as given, with no checks, and starts both resource id
        /// lists empty.
        /// </summary>
        public ContentFile(Guid id, ContentInfo content, string filePath, int fileVersion, DateTime fileModifiedAt,
                           int revitElementTypeCount, bool? hasRevitTypeCatalog, string revitCentralProjectFilePath,
                           WorkSharingMode? revitProjectWorkSharingMode, int? revitSourceProjectElementId,
                           int? revitContainerProjectElementId)
        {
            Id = id;
            Content = content;
            FilePath = filePath;
            FileVersion = fileVersion;
            FileModifiedAt = fileModifiedAt;
            RevitElementTypeCount = revitElementTypeCount;
            HasRevitTypeCatalog = hasRevitTypeCatalog;
            RevitCentralProjectFilePath = revitCentralProjectFilePath;
            RevitProjectWorkSharingMode = revitProjectWorkSharingMode;
            RevitSourceProjectElementId = revitSourceProjectElementId;
            RevitContainerProjectElementId = revitContainerProjectElementId;

            EmbeddedContentResourceFileIds = new List<Guid>();
            ExternalContentResourceFileIds = new List<Guid>();
        }

        public ContentFile(Guid id, ContentInfo content, string filePath, int fileVersion, DateTime fileModifiedAt,
                           int revitElementTypeCount, bool? hasRevitTypeCatalog, string revitCentralProjectFilePath,
                           WorkSharingMode? revitProjectWorkSharingMode, int? revitSourceProjectElementId,
                           int? revitContainerProjectElementId, List<Guid> embeddedContents)
        {
            Id = id;
            Content = content;
            FilePath = filePath;
            FileVersion = fileVersion;
            FileModifiedAt = fileModifiedAt;
            RevitElementTypeCount = revitElementTypeCount;
            HasRevitTypeCatalog = hasRevitTypeCatalog;
            RevitCentralProjectFilePath = revitCentralProjectFilePath;
            RevitProjectWorkSharingMode = revitProjectWorkSharingMode;
            RevitSourceProjectElementId = revitSourceProjectElementId;
            RevitContainerProjectElementId = revitContainerProjectElementId;
            // Stores the caller's list object itself, not a copy, so later changes through either
            // reference show up in both.
            EmbeddedContentResourceFileIds = embeddedContents;
            ExternalContentResourceFileIds = new List<Guid>();
        }
    }
}
