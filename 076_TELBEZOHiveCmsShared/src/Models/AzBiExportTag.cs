/*
 * Mutable data holder for a tag, with a Guid key and fields for who added and last updated it; it
 * has no behavior.
 */
using System;

namespace TELBEZO.Hive.Cms.Shared.Models
{
    public class AzBiExportTag
    {
        public string Name { get; set; }
        public string Organization { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// AddedAt and UpdatedAt stay DateTime.MinValue until assigned.
        /// </summary>
        public DateTime AddedAt { get; set; }
        public string AddedBy { get; set; }
        public DateTime UpdatedAt { get; set; }
        public string UpdatedBy { get; set; }
        public Guid Id { get; set; }
    }
}
