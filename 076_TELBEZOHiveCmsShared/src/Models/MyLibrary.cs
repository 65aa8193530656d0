/*
 * Extends IdName into a summary of a library: its description, organization, type, upload flag,
 * image, a role and whether it is shared. Both full constructors add the organization's name to
 * the display name for shared or public libraries. ToString therefore shows the longer name, while
 * Equals still compares by Id alone.
 */
using System;

namespace TELBEZO.Hive.Cms.Shared.Models
{
    public class MyLibrary : IdName
    {
        #region Properties

        public string Description { get; set; }
        public IdName Organization { get; set; }
        public LibraryType Type { get; set; }
        public bool UploadContent { get; set; }
        public LibraryRole Role { get; set; }
        public bool IsShared { get; set; }
        public string ImageUri { get; set; }

        #endregion Properties

        #region Constructors

        public MyLibrary() { }

        public MyLibrary(Guid id, string name, string description, IdName organization, LibraryType type, bool uploadContent, LibraryRole role, bool isShared) : base(id, name)
        {
            Description = description;
            Organization = organization;
            Type = type;
            UploadContent = uploadContent;
            Role = role;
            IsShared = isShared;

            // For example, name "Reports" with an organization named "Sales" becomes "Reports
            // (Sales)". In this branch the organization must be non-null or the access throws
            // NullReferenceException; unshared non-public libraries never read it.
            if (isShared || (type == LibraryType.Public))
            {
                Name = name + " (" + organization.Name + ")";
            }
        }

        /// <summary>
        /// Works the same as the constructor above, and also stores the image URI; the same
        /// display-name rule applies.
        /// </summary>
        public MyLibrary(Guid id, string name, string description, IdName organization, LibraryType type, bool uploadContent, LibraryRole role, bool isShared, string imageUri) : base(id, name)
        {
            Description = description;
            Organization = organization;
            Type = type;
            UploadContent = uploadContent;
            Role = role;
            IsShared = isShared;
            ImageUri = imageUri;

            if (isShared || (type == LibraryType.Public))
            {
                Name = name + " (" + organization.Name + ")";
            }
        }

        #endregion Constructors
    }
}
