using System;
using System.Collections.Generic;

namespace TELBEZO.Hive.Cms.Shared.Requests
{
    /// <summary>Request class for PublicLibrarySubscribeRequest.</summary>
    public class PublicLibrarySubscribeRequest
    {
        /// <summary>Gets or sets the user ids.</summary>
        /// <value>The user ids.</value>
        public List<Guid> UserIds { get; set; }

        /// <summary>Gets or sets the group ids.</summary>
        /// <value>The group ids.</value>
        public List<Guid> GroupIds { get; set; }

        /// <summary>Initializes a new instance of the <see cref="PublicLibrarySubscribeRequest" /> class.</summary>
        public PublicLibrarySubscribeRequest()
        {
            // Both lists start empty so a request can target only users or only groups, leaving
            // the other list empty rather than null.
            UserIds = new List<Guid>();
            GroupIds = new List<Guid>();
        }
    }
}
