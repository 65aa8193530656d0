/*
 * Entity Framework entity for one sheet record, mapped to the pal.LogEvent table rather than a
 * table named after the class, and tied to a document session through DocSessionID and
 * LogDocument.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace TELBEZO.PAL.DOM
{
    [Table("LogEvent", Schema = "pal")]
    public class LogSheet
    {
        [Column(Order = 0), Key]
        public Guid ID { get; set; }

        [Column(Order = 1), ForeignKey("LogDocument")]
        public Guid DocSessionID { get; set; }

        public int? ProjectID { get; set; }

        public int SheetId { get; set; }

        [StringLength(255)]
        public string Titleblock { get; set; }

        [StringLength(255)]
        public string Name { get; set; }

        [StringLength(50)]
        public string Number { get; set; }

        /// <summary>
        /// Free text with no length limit, so no date format is enforced.
        /// </summary>
        public string IssueDate { get; set; }

        [StringLength(10)]
        public string DesignedBy { get; set; }

        [StringLength(10)]
        public string DrawnBy { get; set; }
        
        [StringLength(10)]
        public string CheckedBy { get; set; }

        [StringLength(10)]
        public string ApprovedBy { get; set; }

        [StringLength(25)]
        public string Scale { get; set; }

        [StringLength(255)]
        public string Workset { get; set; }

        [Required]
        public DateTime LogDateTime { get; set; }


        //navigation properties
        public virtual LogDocSession LogDocument { get; set; }

        

        public LogSheet()
        {
            ID = Guid.NewGuid();
            // Stores today's local midnight converted to UTC, so the time of day is dropped; in a
            // UTC+2 zone, local midnight becomes 22:00 of the previous day.
            LogDateTime = DateTime.Today.ToUniversalTime();
        }
    }
}
