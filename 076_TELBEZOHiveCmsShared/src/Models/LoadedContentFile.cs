/*
 * Data holder for one file, linked by Guid to a document and a content item, with name, path, size
 * and version.
 */
using System;

namespace TELBEZO.Hive.Cms.Shared.Models
{
    public class LoadedContentFile
    {
        public Guid Id { get; set; }
        public Guid DocumentId { get; set; }
        public Guid ContentId { get; set; }
        public string FileName { get; set; }
        public string FilePath { get; set; }
        public decimal FileSizeInMB { get; set; }
        public int FileVersion { get; set; }
    }
}
