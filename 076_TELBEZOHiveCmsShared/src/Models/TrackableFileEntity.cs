/*
 * Extends TrackableEntity with a file's name, path, extension, size in bytes and its own created
 * and modified times.
 */
using System;

namespace TELBEZO.Hive.Cms.Shared.Models
{
    public class TrackableFileEntity : TrackableEntity
    {
        public string FileName { get; set; }
        public string FilePath { get; set; }
        public string FileExtension { get; set; }
        public long FileSizeInBytes { get; set; }
        public DateTime FileCreatedAt { get; set; }
        public DateTime FileModifiedAt { get; set; }

        /// <summary>
        /// Leaves every file field at its default: null strings, zero size and DateTime.MinValue.
        /// </summary>
        public TrackableFileEntity()
        {
        }
        /// <summary>
        /// Passes the five tracking values to the base constructor, then copies the six file values
        /// unchanged, with no checks.
        /// </summary>
        public TrackableFileEntity(Guid id, DateTime addedAt, UserInfo addedBy, DateTime updatedAt, UserInfo updatedBy,
                                   string fileName, string filePath, string fileExtension, long fileSizeInBytes, DateTime fileCreatedAt, DateTime fileModifiedAt)
                                   : base(id, addedAt, addedBy, updatedAt, updatedBy)
        {
            FileName = fileName;
            FilePath = filePath;
            FileExtension = fileExtension;
            FileSizeInBytes = fileSizeInBytes;
            FileCreatedAt = fileCreatedAt;
            FileModifiedAt = fileModifiedAt;
        }
    }
}
