/*
 * Holds one batch of content, Revit family and Revit project element upserts for a single
 * organization, along with library ids, tag ids and a comment. The constructors start the item
 * collections as empty lists, and the longest constructor chains to the five-argument one before
 * setting families.
 */
using System;
using System.Collections.Generic;
using TELBEZO.Hive.Cms.Shared.Revit.Requests;

namespace TELBEZO.Hive.Cms.Shared.Requests
{
    public class BatchUpsertContentRequest
    {
        public Guid OrganizationId { get; set; }
        public IReadOnlyCollection<Guid> LibraryIds { get; set; }
        public IReadOnlyCollection<Guid> TagIds { get; set; }
        public IReadOnlyCollection<UpsertContent> Contents { get; set; }
        public IReadOnlyCollection<UpsertRevitFamily> RevitFamilies { get; set; }
        public IReadOnlyCollection<UpsertRevitProjectElementRequest> RevitProjectElements { get; set; }
        public string Comment { get; set; }

        /// <summary>
        /// Only the three item collections start empty; LibraryIds, TagIds and Comment stay null.
        /// </summary>
        public BatchUpsertContentRequest()
        {
            Contents = new List<UpsertContent>();
            RevitFamilies = new List<UpsertRevitFamily>();
            RevitProjectElements = new List<UpsertRevitProjectElementRequest>();
        }

        public BatchUpsertContentRequest(
            Guid organizationId,
            IReadOnlyCollection<Guid> libraryIds,
            IReadOnlyCollection<Guid> tagIds,
            string comment,
            IReadOnlyCollection<UpsertContent> contents)
        {
            // Only the Revit collections get empty lists here; the passed collections are stored
            // as given, so a null argument stays null.
            RevitFamilies = new List<UpsertRevitFamily>();
            RevitProjectElements = new List<UpsertRevitProjectElementRequest>();
            OrganizationId = organizationId;
            LibraryIds = libraryIds;
            TagIds = tagIds;
            Contents = contents;
            Comment = comment;
        }

        public BatchUpsertContentRequest(
            Guid organizationId,
            IReadOnlyCollection<Guid> libraryIds,
            IReadOnlyCollection<Guid> tagIds,
            string comment,
            IReadOnlyCollection<UpsertContent> contents,
            IReadOnlyCollection<UpsertRevitFamily> revitFamilies) : this(organizationId, libraryIds, tagIds, comment, contents)
        {
            // Runs after the chained constructor and replaces its empty family list, while
            // RevitProjectElements stays empty.
            RevitFamilies = revitFamilies;
        }
    }
}
