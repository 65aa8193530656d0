using System;
using System.Collections.Generic;
using TELBEZO.Hive.Cms.Shared.Models;

namespace TELBEZO.Hive.Cms.Shared.Requests
{
    /// <summary>Request class for RemoveContentLibrariesRequest.</summary>
    public class RemoveContentLibrariesRequest
    {
        /// <summary>Gets or sets the library ids.</summary>
        /// <value>The library ids.</value>
        public List<Guid> LibraryIds { get; set; }

        /// <summary>Initializes a new instance of the <see cref="RemoveContentLibrariesRequest" /> class.</summary>
        public RemoveContentLibrariesRequest()
        {
            // An empty list is the default, so a request sent without ids lists no libraries
            // rather than a null collection.
            LibraryIds = new List<Guid>();
        }
    }
}
