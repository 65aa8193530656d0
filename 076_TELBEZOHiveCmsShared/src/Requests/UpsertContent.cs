/*
 * Holds a file's name, path, size, creation and modification times, raw bytes, preview image bytes
 * and a list of ContentProperty entries. Both constructors start Properties as an empty list, so
 * callers can add to it without a null check. The parameterized constructor fills every other
 * property but leaves Properties empty.
 */
using TELBEZO.Hive.Cms.Shared.Models;
using System;
using System.Collections.Generic;

namespace TELBEZO.Hive.Cms.Shared.Requests
{
    public class UpsertContent
    {
        public string Name { get; set; }

        public string FilePath { get; set; }

        public long FileSizeInBytes { get; set; }

        public DateTime FileCreatedAt { get; set; }

        public DateTime FileModifiedAt { get; set; }

        public List<ContentProperty> Properties { get; set; }

        public byte[] FileBytes { get; set; }

        public byte[] PreviewImageBytes { get; set; }

        public UpsertContent()
        {
            Properties = new List<ContentProperty>();
        }

        public UpsertContent(string name, string filePath, long fileSizeInBytes, DateTime fileCreatedAt, DateTime fileModifiedAt, byte[] fileBytes, byte[] previewImageBytes)
        {
            Properties = new List<ContentProperty>();

            Name = name;
            FilePath = filePath;
            FileSizeInBytes = fileSizeInBytes;
            FileCreatedAt = fileCreatedAt;
            FileModifiedAt = fileModifiedAt;
            FileBytes = fileBytes;
            PreviewImageBytes = previewImageBytes;
        }
    }
}
