/*
 * A query row for a snapshot or log item, keyed by a Guid and tied to one project.
 */
using System;

namespace TELBEZO.PAL.DOM
{
    public class QrySnapshotOrLogDocSession
    {
        public Guid ItemID { get; set; }
        public int ProjectID { get; set; }
        public string ProjectNumber { get; set; }
        public string ItemName { get; set; }
        public DateTime ItemDateTime { get; set; }
    }
}
