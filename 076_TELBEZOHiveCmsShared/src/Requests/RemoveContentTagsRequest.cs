using System;
using System.Collections.Generic;
using TELBEZO.Hive.Cms.Shared.Models;

namespace TELBEZO.Hive.Cms.Shared.Requests
{
    /// <summary>Request class for RemoveContentTagsRequest.</summary>
    public class RemoveContentTagsRequest
    {
        /// <summary>Gets or sets the tag ids.</summary>
        /// <value>The tag ids.</value>
        public List<Guid> TagIds { get; set; }

        /// <summary>Initializes a new instance of the <see cref="RemoveContentTagsRequest" /> class.</summary>
        public RemoveContentTagsRequest()
        {
            // Defaults to an empty list so callers can add tag ids directly without creating the
            // collection first.
            TagIds = new List<Guid>();
        }
    }
}
