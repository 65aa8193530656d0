/*
 * Carries summary figures for one search run, keyed by SearchId: result count, page count and
 * elapsed milliseconds.
 */
using System;

namespace TELBEZO.Hive.Cms.Shared.Models
{
    public class SearchTotals
    {
        public Guid SearchId { get; set; }
        public int TotalResultCount { get; set; }
        public int TotalPageCount { get; set; }
        public long TotalExecutionTimeInMs { get; set; }
    }
}
