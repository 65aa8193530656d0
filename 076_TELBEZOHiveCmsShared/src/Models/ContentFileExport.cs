/*
 * Plain data holder for one content file's record: identifiers tying the file to its content item,
 * descriptive fields, file details and audit stamps. It has no behaviour, and every property is a
 * settable auto-property.
 */
using System;

namespace TELBEZO.Hive.Cms.Shared.Models
{
    public class ContentFileExport
    {
        public System.Guid ContentId { get; set; }
        public System.Guid ContentFileId { get; set; }
        /// <summary>
        /// Defaults to "Active" when an instance is created without setting it.
        /// </summary>
        public string Status { get; set; } = "Active";
        public string Name { get; set; }
        public string RevitCategory { get; set; }
        public int RevitVersion { get; set; }
        public string Units { get; set; }
        public string Libraries { get; set; }
        public string Tags { get; set; }
        public string FileExtension { get; set; }
        public string FilePath { get; set; }

        public long FileSize { get; set; }
        public double AverageRating { get; set; }
        public System.DateTime FileModifiedDate { get; set; }
        public System.DateTime AddedDate { get; set; }
        public System.DateTime UpdatedDate { get; set; }
        public string AddedBy { get; set; }
        public string UpdatedBy { get; set; }
        public string LoadedAt { get; set; }
    }
}
