/*
 * Records one named add-in logged under a document session, stored in pal.LogAddIn and linked to
 * its LogDocSession through DocSessionID.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace TELBEZO.PAL.DOM
{
    [Table("LogAddIn", Schema = "pal")]
    public class LogAddIn
    {
        [Column(Order = 0)]
        [Key]
        public System.Guid ID { get; set; }

        [ForeignKey("LogDocument")]
        [Column(Order = 1)]
        public System.Guid DocSessionID { get; set; }

        [StringLength(255)]
        public string Name { get; set; }

        [Required]
        public DateTime LogDateTime { get; set; }

        public virtual LogDocSession LogDocument { get; set; }

        /// <summary>
        /// Keys start as Guid.Empty until assigned, and LogDateTime starts at today's local
        /// midnight converted to UTC, not the current time.
        /// </summary>
        public LogAddIn()
        {
            ID = Guid.Empty;
            DocSessionID = Guid.Empty;
            Name = String.Empty;
            this.LogDateTime = DateTime.Today.ToUniversalTime();
        }
    }
}
