/*
 * Holds plain file metadata (name, location, extension, byte size, and creation and modification
 * times) as settable properties, with no behavior of its own.
 */
using System;

namespace TELBEZO.Hive.Cms.Shared.Models
{
    public class FileInfo
    {
        #region Properties

        public string Name { get; set; }
        public string Path { get; set; }
        public string Extension { get; set; }
        public long SizeInBytes { get; set; }
        public DateTime CreatedAt { get; set; }
        public DateTime ModifiedAt { get; set; }

        #endregion Properties

        #region Constructors

        public FileInfo() { }

        /// <summary>
        /// Copies each argument straight into its property without checking it, so the caller
        /// decides things like a negative size or a modification time before creation.
        /// </summary>
        public FileInfo(string name, string path, string extension, long sizeInBytes, DateTime createdAt, DateTime modifiedAt)
        {
            Name = name;
            Path = path;
            Extension = extension;
            SizeInBytes = sizeInBytes;
            CreatedAt = createdAt;
            ModifiedAt = modifiedAt;
        }

        #endregion Constructors
    }
}
