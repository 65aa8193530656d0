/*
 * Data holder keyed by two Guids plus a category number.
 */
using System;

namespace TELBEZO.Hive.Cms.Shared.Models
{
    public class LoadedContent
    {
        public Guid Id { get; set; }
        public Guid DocumentId { get; set; }
        public int RevitCategoryId { get; set; }

        public LoadedContent()
        {
            // Defaults to -1 rather than 0, so an unassigned value differs from a set 0.
            RevitCategoryId = -1;
        }
    }
}
