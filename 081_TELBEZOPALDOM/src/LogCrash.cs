/*
 * Entity Framework data annotations map this class to the LogCrash table in the pal schema, one
 * row per recorded crash. Each row belongs to a document session through DocSessionID and the
 * LogDocument navigation. The constructor fills every string with an empty value and sets both
 * timestamps to a default.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace TELBEZO.PAL.DOM
{
    [Table("LogCrash", Schema = "pal")]
    public class LogCrash
    {
        [Column(Order = 0), Key]
        public Guid ID { get; set; }

        /// <summary>
        /// ForeignKey("LogDocument") names the navigation property at the end of the class, so
        /// renaming either one breaks the mapping.
        /// </summary>
        [Column(Order = 1), ForeignKey("LogDocument")]
        public Guid DocSessionID { get; set; }

        [StringLength(100)]
        public string UserName { get; set; }

        [StringLength(255)]
        public string CentralFileName { get; set; }

        [StringLength(255)]
        public string LocalFileName { get; set; }

        [StringLength(100)]
        public string RevitVersion { get; set; }

        public int LocalFileSize { get; set; }

        [StringLength(255)]
        public string Description { get; set; }

        [Required]
        public DateTime ExceptionDateTime { get; set; }

        [Required]
        public DateTime LogDateTime { get; set; }

        public LogCrash()
        {
            // Neither key is generated here, so both stay empty until assigned.
            this.ID = Guid.Empty;
            this.DocSessionID = Guid.Empty;
            this.UserName = string.Empty;
            this.CentralFileName = string.Empty;
            this.LocalFileName = string.Empty;
            this.RevitVersion = string.Empty;
            this.Description = string.Empty;
            // DateTime.Today is local midnight, and ToUniversalTime shifts it. For example, in
            // UTC+2 the default becomes 22:00 UTC on the previous day.
            this.ExceptionDateTime = DateTime.Today.ToUniversalTime();
            this.LogDateTime = DateTime.Today.ToUniversalTime();
        }

        /// <summary>
        /// The property is virtual so Entity Framework can override it for lazy loading when
        /// proxies are enabled.
        /// </summary>
        public virtual LogDocSession LogDocument { get; set; }
    }
}
