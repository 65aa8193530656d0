/*
 * Entity Framework entity for one row of the pal.LogLink table, recording a file link's path,
 * type, status, user and time under a parent LogDocSession. The constructor fills each string from
 * PalGlobal.GetRandomString(12) and leaves both keys as Guid.Empty.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace TELBEZO.PAL.DOM
{
    [Table("LogLink", Schema = "pal")]
    public class LogLink
    {
        /// <summary>
        /// Only ID carries [Key], so it alone is the primary key; the Column orders place it first
        /// and DocSessionID second.
        /// </summary>
        [Column(Order = 0)]
        [Key]
        public Guid ID { get; set; }

        /// <summary>
        /// ForeignKey names the LogDocument navigation property, so this value holds the parent
        /// LogDocSession's key.
        /// </summary>
        [Column(Order = 1)]
        [ForeignKey("LogDocument")]
        public Guid DocSessionID { get; set; }

        [Required]
        [StringLength(255)]
        public string LinkPath { get; set; }

        [StringLength(255)]
        public string LinkShortFileName { get; set; }

        /// <summary>
        /// file drive local or remote(UNC-named)
        /// </summary>
        [Required]
        [StringLength(25)]
        public string LinkType { get; set; }

        /// <summary>
        /// "ready", "broken" or "deleted"...
        /// </summary>
        [Required]
        [StringLength(25)]
        public string LinkStatus { get; set; }

        /// <summary>
        /// workstation user name if avialable
        /// </summary>
        [StringLength(50)]
        public string UserName { get; set; }

        [Required]
        public DateTime LinksDateTime { get; set; }

        // Navigation Properties
        public virtual LogDocSession LogDocument { get; set; }

        /// <summary>
        /// constructor
        /// </summary>
        public LogLink()
        {
            ID = Guid.Empty;
            DocSessionID = Guid.Empty;
            LinkPath = PalGlobal.GetRandomString(12);
            LinkShortFileName = PalGlobal.GetRandomString(12);
            LinkType = PalGlobal.GetRandomString(12);
            LinkStatus = PalGlobal.GetRandomString(12);
            UserName = PalGlobal.GetRandomString(12);
            // DateTime.Today is local midnight, and converting it to UTC shifts it: in a UTC+2
            // zone it becomes 22:00 UTC of the previous day.
            LinksDateTime = DateTime.Today.ToUniversalTime();
        }
    }
}
