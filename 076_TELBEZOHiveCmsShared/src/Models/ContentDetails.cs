/*
 * Detail model for a content item: it extends Content with a library role, the item's files and
 * their components, a custom-preview flag, and who added or last updated it and when.
 */
using System;
using System.Collections.Generic;

namespace TELBEZO.Hive.Cms.Shared.Models
{
    public class ContentDetails : Content
    {
        public LibraryRole Role { get; set; }
        public IEnumerable<ContentFileDetails> Files { get; set; }
        public bool HasCustomPreviewImage { get; set; }

        public DateTime AddedAt { get; set; }
        public UserInfo AddedBy { get; set; }
        public DateTime UpdatedAt { get; set; }
        public UserInfo UpdatedBy { get; set; }
        
        public ContentDetails() : base()
        {
            Files = new List<ContentFileDetails>();
        }
    }
}
