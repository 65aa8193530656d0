/*
 * Adds the file's raw bytes to FileInfo; the full constructor passes the metadata to the base and
 * stores the given array reference without copying it.
 */
using System;

namespace TELBEZO.Hive.Cms.Shared.Models
{
    public class FileInfoData : FileInfo
    {
        public byte[] FileBytes { get; set; }

        public FileInfoData() { }
        public FileInfoData(string name, string path, string extension,
            long sizeInBytes, DateTime createdAt, DateTime modifiedAt, byte[] fileBytes)
            : base(name, path, extension, sizeInBytes, createdAt, modifiedAt)
        {
            this.FileBytes = fileBytes;
        }
    }
}
