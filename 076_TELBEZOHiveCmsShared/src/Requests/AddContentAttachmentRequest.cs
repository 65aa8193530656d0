/*
 * Holds the data for adding an attachment to content, built either from a link or from a local
 * file path. The file-path constructor checks that the file exists, fills the name, extension and
 * size through FileUtils, and loads the bytes unless the attachment is a link.
 */
using TELBEZO.Hive.Cms.Shared.Utils;
using System;
using System.IO;

namespace TELBEZO.Hive.Cms.Shared.Requests
{
    public class AddContentAttachmentRequest
    {
        public string Name { get; set; }

        public string Path { get; set; }

        public bool IsLink { get; set; }

        public string Description { get; set; }

        public string FileExtension { get; set; }

        public long FileSizeInBytes { get; set; }

        public byte[] FileBytes { get; set; }

        public AddContentAttachmentRequest()
        {
        }

        /// <summary>
        /// For a link, only path, name and description are set, so FileExtension, FileSizeInBytes
        /// and FileBytes keep their defaults of null, 0 and null.
        /// </summary>
        public AddContentAttachmentRequest(string link, string name, string description)
        {
            if (string.IsNullOrWhiteSpace(link))
            {
                throw new ArgumentNullException("filePath");
            }

            this.IsLink = true;
            this.Path = link;
            this.Name = name;
            this.Description = description;
        }

        public AddContentAttachmentRequest(string filePath, bool isLink)
        {
            if (string.IsNullOrWhiteSpace(filePath))
            {
                throw new ArgumentNullException("filePath");
            }

            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException("File not found on the specified path");
            }

            this.IsLink = isLink;
            this.Path = filePath;
            this.Name = System.IO.Path.GetFileName(filePath);
            this.FileExtension = FileUtils.GetExtension(filePath);
            this.FileSizeInBytes = FileUtils.GetFileSizeInBytes(filePath);

            // A link keeps only its path, so the file's content is read into memory only when
            // isLink is false.
            if (!isLink)
            {
                this.FileBytes = File.ReadAllBytes(filePath);
            }
        }
    }
}
