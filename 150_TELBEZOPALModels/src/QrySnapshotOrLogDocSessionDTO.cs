/*
 * Property-only record of an item keyed by a Guid, with its name, timestamp and project ID and
 * number.
 */
using System;

namespace TELBEZO.PAL.Models
{
    public class QrySnapshotOrLogDocSessionDTO
    {
        public Guid ItemID { get; set; }
        public int ProjectID { get; set; }
        public string ProjectNumber { get; set; }
        public string ItemName { get; set; }
        public DateTime ItemDateTime { get; set; }
    }
}
