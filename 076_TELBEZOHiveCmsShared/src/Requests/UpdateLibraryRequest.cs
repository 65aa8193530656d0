/*
 * Carries the new settings for a library: its name, description, upload flag, type, default role
 * and permission list.
 */
using TELBEZO.Hive.Cms.Shared.Models;
using System.Collections.Generic;

namespace TELBEZO.Hive.Cms.Shared.Requests
{
    public class UpdateLibraryRequest
    {
        public string Name { get; set; }

        public string Description { get; set; }

        public bool UploadContent { get; set; }

        public LibraryType Type { get; set; }

        public LibraryRole DefaultRole { get; set; }

        public List<LibraryPermission> Permissions { get; set; }

        /// <summary>
        /// DefaultRole starts as Consumer and Permissions as an empty list, while Type keeps its
        /// enum default.
        /// </summary>
        public UpdateLibraryRequest()
        {
            this.DefaultRole = LibraryRole.Consumer;
            this.Permissions = new List<LibraryPermission>();
        }

        public UpdateLibraryRequest(string name, string description, bool uploadContent, LibraryRole defaultRole)
        {
            this.DefaultRole = LibraryRole.Consumer;
            this.Permissions = new List<LibraryPermission>();

            this.Name = name;
            this.Description = description;
            this.UploadContent = uploadContent;
            // This overwrites the Consumer default set above, so the caller's defaultRole wins,
            // and the other values come straight from the arguments.
            this.DefaultRole = defaultRole;
        }
    }
}
