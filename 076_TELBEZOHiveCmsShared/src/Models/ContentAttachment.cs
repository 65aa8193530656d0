/*
 * Describes one content attachment on top of TrackableEntity: a name, path, link flag, type,
 * description, extension and optional size. Each accessor reads or writes its backing field
 * directly, so the class enforces no relation between the values, for example between IsLink and
 * FileSizeInBytes.
 */
using System;

namespace TELBEZO.Hive.Cms.Shared.Models
{
    public class ContentAttachment : TrackableEntity
    {
        private String name;
        private String path;
        /// <summary>
        /// Defaults to false, and setting it changes neither Path nor any other field.
        /// </summary>
        private Boolean isLink;
        /// <summary>
        /// Defaults to the zero value of ContentAttachmentType until it is assigned.
        /// </summary>
        private ContentAttachmentType type;
        private String description;
        private String fileExtension;
        /// <summary>
        /// Nullable, so an unset size stays null instead of reading as zero bytes.
        /// </summary>
        private Int64? fileSizeInBytes;

        public String Name
        {
            get
            {
                return name;
            }

            set
            {
                name = value;
            }

        }

        public String Path
        {
            get
            {
                return path;
            }

            set
            {
                path = value;
            }

        }

        public Boolean IsLink
        {
            get
            {
                return isLink;
            }

            set
            {
                isLink = value;
            }

        }

        public ContentAttachmentType Type
        {
            get
            {
                return type;
            }

            set
            {
                type = value;
            }

        }

        public String Description
        {
            get
            {
                return description;
            }

            set
            {
                description = value;
            }

        }

        public String FileExtension
        {
            get
            {
                return fileExtension;
            }

            set
            {
                fileExtension = value;
            }

        }

        public Int64? FileSizeInBytes
        {
            get
            {
                return fileSizeInBytes;
            }

            set
            {
                fileSizeInBytes = value;
            }

        }
    }
}
