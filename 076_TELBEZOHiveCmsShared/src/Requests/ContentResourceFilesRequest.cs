using System;
using System.Collections.Generic;
using TELBEZO.Hive.Cms.Shared.Models;

namespace TELBEZO.Hive.Cms.Shared.Requests
{
    /// <summary>Request class for ContentResourceFilesRequest.</summary>
    public class ContentResourceFilesRequest
    {
        /// <summary>Gets or sets the file ids.</summary>
        /// <value>The file ids.</value>
        public List<Guid> FileIds { get; set; }

        /// <summary>Initializes a new instance of the <see cref="ContentResourceFilesRequest" /> class.</summary>
        public ContentResourceFilesRequest()
        {
            // Starts with an empty list so a deserialised or freshly built request never exposes a
            // null collection before ids are added.
            FileIds = new List<Guid>();
        }

        /// <summary>Initializes a new instance of the <see cref="ContentResourceFilesRequest" /> class.</summary>
        /// <param name="fileIds">The file ids.</param>
        public ContentResourceFilesRequest(List<Guid> fileIds)
        {
            FileIds = new List<Guid>();
            // The caller's list replaces the empty one and is held by reference, so later changes
            // to that list show up here, and passing null leaves FileIds null.
            FileIds = fileIds;
        }
    }
}
