using System;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace TELBEZO.PAL.DOM
{
    /// <summary>
    /// One row per user session in pal.LogSession, tied to a Company through CompanyID.
    /// </summary>
    [Table("LogSession", Schema = "pal")]
    public class LogSession
    {
        /// <summary>
        /// Central Record ID
        /// </summary>
        [Key, Column(Order = 0)]
        public Guid ID { get; set; }

        /// <summary>
        /// Company to which a User belongs.
        /// </summary>
        [Column(Order = 1), ForeignKey("Company")]
        public int CompanyID { get; set; }


        public virtual Company Company { get; set; }

        /// <summary>
        /// Revit version log properties were written against
        /// </summary>
        public int? RevitVersion { get; set; }

        /// <summary>
        /// Network username from machine logged an event.
        /// </summary>
        [StringLength(maximumLength:100)] 
        public string UserName { get; set; }
   
        /// <summary>
        /// Network name for machine logging an event.
        /// Should correlate with *_journal.txt where the file is split 
        /// by *these* names, not the NetBios name.
        /// </summary>
        [StringLength(maximumLength:255)]
        public string MachineName { get; set; }

        /// <summary>
        /// PAL Session Start
        /// </summary>
        [Required]
        public DateTime StartDateTime { get; set; }

        /// <summary>
        /// PAL Session End - record insertions after startup occur backwards from the original session
        /// </summary>
        public DateTime? EndDateTime { get; set; }


        public LogSession()
        {
            ID = Guid.Empty;
            // Company 1 must exist in the database or the foreign key fails on insert.
            CompanyID = 1; // "No Company" is the Default Company
            // Zero rather than null marks an unknown version, so a null filter will not find these
            // rows.
            RevitVersion = 0;
            UserName = System.Security.Principal.WindowsIdentity.GetCurrent().Name; 
            // EndDateTime stays null until the session closes, so open sessions are those with a
            // null end.
            StartDateTime = DateTime.UtcNow;
        }
    }
}
