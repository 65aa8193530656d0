/*
 * Holds one result row of per-user project activity: session hours, edited item count, log time
 * and a row total. [NotMapped] keeps Entity Framework from mapping it to a table.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace TELBEZO.PAL.DOM
{
    [NotMapped]
    public class QryTblUserActivity
    {
        public Guid ProjectId { get; set; }
        public String ProjectNumber { get; set; }
        public String Name { get; set; }
        public String ShortName { get; set; }
        public String UserName { get; set; }
        public Double SessionHours { get; set; }
        public Int32 EditedItems { get; set; }
        /// <summary>
        /// DateTimeOffset stores the UTC offset with the time, so log times from different zones
        /// still compare correctly.
        /// </summary>
        public DateTimeOffset LogDate { get; set; }
        public Int32 TotalRows { get; set; }

    }
}
