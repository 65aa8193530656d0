/*
 * Names a content file, optionally with a name and path, and lists the ids of its parent content
 * files; the constructor overloads differ only in whether Name and Path are filled.
 */
using System;
using System.Collections.Generic;

namespace TELBEZO.Hive.Cms.Shared.Requests {
    public class UpsertContentParentChildRequest {
        public Guid ContentFileId { get; set; }
        public string Name { get; set; }
        public string Path { get; set; }
        public IList<Guid> ParentContentFileIds { get; set; }

        /// <summary>
        /// Starts with an empty list so ParentContentFileIds is non-null when no ids are supplied.
        /// </summary>
        public UpsertContentParentChildRequest() => ParentContentFileIds = new List<Guid>();

        /// <summary>
        /// Keeps the caller's list itself, so a null argument leaves ParentContentFileIds null.
        /// </summary>
        public UpsertContentParentChildRequest(Guid contentFileId, List<Guid> parentContentFileIds) {
            ContentFileId = contentFileId;
            ParentContentFileIds = parentContentFileIds;
        }

        public UpsertContentParentChildRequest(Guid contentFileId, string name, List<Guid> parentContentFileIds) {
            ContentFileId = contentFileId;
            Name = name;
            ParentContentFileIds = parentContentFileIds;
        }

        public UpsertContentParentChildRequest(Guid contentFileId, string name, string path, List<Guid> parentContentFileIds) {
            ContentFileId = contentFileId;
            Name = name;
            Path = path;
            ParentContentFileIds = parentContentFileIds;
        }
    }
}
