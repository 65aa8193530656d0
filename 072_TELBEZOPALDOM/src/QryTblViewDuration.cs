/*
 * Holds one result row of per-user view usage in a project: total duration, action count and a row
 * total. [NotMapped] keeps Entity Framework from mapping it to a table.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace TELBEZO.PAL.DOM
{
    [NotMapped]
    public class QryTblViewDuration
    {
        public Guid Id { get; set; }
        public Guid ProjectId { get; set; }
        /// <summary>
        /// ViewId is nullable, so a row can hold a duration and view name with no view number set.
        /// </summary>
        public Int32? ViewId { get; set; }
        public String ViewName { get; set; }
        public String Name { get; set; }
        public String ShortName { get; set; }
        public String UserName { get; set; }
        public Double TotalDuration { get; set; }
        public Int32 ActionCt { get; set; }
        public Int32 TotalRows { get; set; }

    }
}
