/*
 * Stores a per-session warning summary as an EF Code First entity in the pal schema, tied to
 * LogDocSession by DocSessionID, alongside a small NamedItem holder that carries only a name
 * defaulting to an empty string.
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

    [Table("LogWarningSummary", Schema = "pal")]
    public class LogWarningSummary
    {
        //default constructor (entity framework requires this default).
        public LogWarningSummary()
        {
            //Assign default values.
            this.ID = Guid.Empty;
            this.DocSessionID = Guid.Empty;
            this.Description = "";
            this.ElementIds = "";
            // This is local midnight converted to UTC, as in the other log entities, so only the
            // date part reflects when the row was created.
            this.LogDateTime = DateTime.Today.ToUniversalTime();

            return;
        }

        [Key]
        [Column(Order = 0)]
        public Guid ID {get;set;}

        [Column(Order = 1)]
        [ForeignKey("LogDocument")]
        public Guid DocSessionID { get; set; }


        [StringLength(255)]    
        public String Description { get; set; }

        /// <summary>
        /// It has no StringLength, so Code First gives this column no length limit, unlike
        /// Description's 255.
        /// </summary>
        public String ElementIds {get; set; }

        /// <summary>
        /// It is not marked Required, but as a non-nullable DateTime it still maps to a non-null
        /// column.
        /// </summary>
        public DateTime LogDateTime { get; set; }

        //----------------------------------------
        //
        // EF "Navigation properties"
        //
        //-----------------------------------------

        //For findById navigation.
        public virtual LogDocSession LogDocument { get; set; }
    }

    public class NamedItem
    {
        // Default constructor
        public NamedItem()
        {
            this.Name = "";

            return;
        }

        public String Name { get; set; }
    }
}
