/*
 * Stores one warning logged during a document session as an EF Code First entity in the pal
 * schema, linked to its LogDocSession through DocSessionID and the LogDocument navigation
 * property; the constructor fills every string property with an empty string, so a new instance
 * holds no null text.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace TELBEZO.PAL.DOM
{
    //----------------------------------------------------------------------------------
    //
    // This DOM class is for creating tables using EF Code First.
    //
    //
    //
    //----------------------------------------------------------------------------------

    [Table("LogWarning", Schema = "pal")]
    public class LogWarning
    {
        //default constructor (entity framework requires this default).
        public LogWarning()
        {
            //Assign default values.
            this.ID = Guid.Empty;
            this.DocSessionID = Guid.Empty;
            this.WarningId = Guid.Empty;
            this.Severity = "";
            this.Description = "";
            this.ElementName = "";
            this.LevelName = "";
            this.Workset = "";
            // This is today's local midnight converted to UTC, not the current time; in a UTC+2
            // zone it gives 22:00 UTC of the previous day.
            this.WarningDateTime = DateTime.Today.ToUniversalTime();

            return;
        }

        [Key]
        [Column(Order = 0)]
        public Guid ID {get;set;}

        [Column(Order = 1)]
        [ForeignKey("LogDocument")]
        public Guid DocSessionID { get; set; }

        /// <summary>
        /// This is separate from the key ID, and the constructor leaves both as Guid.Empty.
        /// </summary>
        public Guid WarningId { get; set; }

        /// <summary>
        /// It is not Required, so the column allows null despite the empty-string default.
        /// </summary>
        [StringLength(25)]     //e.g. "Error"
        public String Severity { get; set; }

        [StringLength(255)]    
        public String Description { get; set; }

        /// <summary>
        /// The constructor does not set it, so it starts at 0.
        /// </summary>
        public int ElementId { get; set; }

        [StringLength(255)]    
        public String ElementName { get; set; }

        [StringLength(255)]    
        public String LevelName { get; set; }

        [StringLength(255)]     
        public String Workset { get; set; }

        [Required]
        public DateTime WarningDateTime { get; set; }

        //----------------------------------------
        //
        // EF "Navigation properties"
        //
        //-----------------------------------------

        //For findById navigation.
        public virtual LogDocSession LogDocument { get; set; }
    }
}
