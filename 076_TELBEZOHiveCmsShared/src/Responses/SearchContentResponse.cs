/*
 * Extends the paged content list with a search page identifier and a separate total count.
 */
using TELBEZO.Client.Shared.Collections;
using TELBEZO.Hive.Cms.Shared.Models;
using System;

namespace TELBEZO.Hive.Cms.Shared.Responses
{
    public class SearchContentResponse : PagedList<Content>
    {
        public Guid SearchPageId { get; set; }

        public long SearchTotal { get; set; }
    }
}
