using System.Collections.Generic;
using TELBEZO.Hive.Cms.Shared.Models;

namespace TELBEZO.Hive.Cms.Shared.Requests
{
    /// <summary>Request class for CreateLibraryRequest.</summary>
    public class CreateLibraryRequest
    {
        /// <summary>Gets or sets the name.</summary>
        /// <value>The name.</value>
        public string Name { get; set; }
        /// <summary>Gets or sets the description.</summary>
        /// <value>The description.</value>
        public string Description { get; set; }
        /// <summary>Gets or sets the type.</summary>
        /// <value>The type.</value>
        public LibraryType Type { get; set; }
        /// <summary>Gets or sets the default role.</summary>
        /// <value>The default role.</value>
        public LibraryRole DefaultRole { get; set; }
        /// <summary>Gets or sets the upload content.</summary>
        /// <value>The upload content.</value>
        public bool UploadContent { get; set; }
        /// <summary>Gets or sets the permissions.</summary>
        /// <value>The permissions.</value>
        public List<LibraryPermission> Permissions { get; set; }
        /// <summary>Initializes a new instance of the <see cref="CreateLibraryRequest" /> class.</summary>
        public CreateLibraryRequest() 
        {
            // With no arguments the library defaults to the Consumer role and an empty permission
            // list, so callers can add permissions without a null check.
            DefaultRole = LibraryRole.Consumer;
            Permissions = new List<LibraryPermission>();
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="CreateLibraryRequest" /> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="description">The description.</param>
        /// <param name="type">The type.</param>
        /// <param name="uploadContent">if set to <c>true</c> [upload content].</param>
        /// <param name="defaultRole">The default role.</param>
        public CreateLibraryRequest(string name,
                                    string description,
                                    LibraryType type,
                                    bool uploadContent,
                                    LibraryRole defaultRole)
        {
            // Same defaults as the parameterless constructor; the role set here is overwritten
            // below by the argument, so only the permission list initialisation has lasting
            // effect.
            DefaultRole = LibraryRole.Consumer;
            Permissions = new List<LibraryPermission>();

            Name        = name;
            Description = description;
            Type        = type;
            // The caller's role replaces the Consumer default, so the default only survives when
            // the parameterless constructor is used.
            DefaultRole = defaultRole;
            UploadContent = uploadContent;
        }
    }
}
