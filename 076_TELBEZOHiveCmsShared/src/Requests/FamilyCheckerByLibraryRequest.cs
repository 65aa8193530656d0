using System;
using System.Collections.Generic;

namespace TELBEZO.Hive.Cms.Shared.Requests
{
    /// <summary>Request class for FamilyCheckerByLibraryRequest.</summary>
    public class FamilyCheckerByLibraryRequest
    {
        /// <summary>Gets or sets the library ids.</summary>
        /// <value>The library ids.</value>
        public List<Guid> LibraryIds { get; set; }

        /// <summary>Initializes a new instance of the <see cref="FamilyCheckerByLibraryRequest"/> class.</summary>
        public FamilyCheckerByLibraryRequest()
        {
            // Starts empty so library ids can be appended directly; a request left empty names no
            // libraries.
            LibraryIds = new List<Guid>();
        }
    }
}
