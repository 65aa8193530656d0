/*
 * Links one library's ID and name to one content item's ID and name.
 */
using System;

namespace TELBEZO.Hive.Cms.Shared.Models
{
    public class ContentLibrary
    {
        public System.Guid LibraryId { get; set; }
        public string Library { get; set; }
        public System.Guid ContentId { get; set; }
        public string Content { get; set; }
    }
}
