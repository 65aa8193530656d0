using System;
using TELBEZO.Hive.Cms.Shared.Models;
using TELBEZO.Hive.Cms.Shared.Revit.Models;

namespace TELBEZO.Hive.Cms.Shared.Requests
{
    /// <summary>Request class for ContentLoadedRequest.</summary>
    public class ContentLoadedRequest
    {
        /// <summary>Gets or sets the search page identifier.</summary>
        /// <value>The search page identifier.</value>
        public Guid SearchPageId { get; set; }
        /// <summary>Gets or sets the revit document file.</summary>
        /// <value>The revit document file.</value>
        public RevitDocumentFile RevitDocumentFile { get; set; }
        /// <summary>Initializes a new instance of the <see cref="ContentLoadedRequest" /> class.</summary>
        public ContentLoadedRequest() { }


        /// <summary>Initializes a new instance of the <see cref="ContentLoadedRequest"/> class.</summary>
        /// <param name="searchPageId">The search page identifier.</param>
        /// <param name="revitDocumentFile">The revit document file.</param>
        public ContentLoadedRequest(Guid searchPageId, RevitDocumentFile revitDocumentFile = null)
            {
            // SearchPageId is a value type, so an unset request carries Guid.Empty rather than
            // null.
            SearchPageId = searchPageId;
            // The document file is optional and defaults to null, so readers of this request must
            // handle a missing file.
            RevitDocumentFile = revitDocumentFile;
            }
    }
}
