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

    [Table("LogViewType", Schema = "pal")]
    public class LogViewType
    {
        //default constructor (entity framework requires this default).
        public LogViewType()
        {
            //Assign default values.
            this.ID = Guid.Empty;
            this.DocSessionID = Guid.Empty;
            this.ViewTypeName = "";
            // Today is local midnight converted to UTC, so the default carries no time of day and
            // may fall on the previous or next UTC date.
            this.ViewDateTime = DateTime.Today.ToUniversalTime();

            return;
        }

        [Key]
        [Column(Order = 0)]
        public Guid ID {get;set;}

        /// <summary>
        /// Points at the owning LogDocSession through the LogDocument navigation; Guid.Empty is not
        /// a valid session, so set it before saving.
        /// </summary>
        [Column(Order = 1)]
        [ForeignKey("LogDocument")]
        public Guid DocSessionID { get; set; }

        /// <summary>
        /// Required plus the empty default means a record saved without setting a name fails
        /// validation rather than storing a blank.
        /// </summary>
        [Required]
        [StringLength(25)]     //e.g. "ImportElements"
        public String ViewTypeName { get; set; }

        /// <summary>
        /// Count of views of this type; defaults to zero.
        /// </summary>
        public int ViewCt { get; set; }

        [Required]
        public DateTime ViewDateTime { get; set; }

        //----------------------------------------
        //
        // EF "Navigation properties"
        //
        //-----------------------------------------

        //For findById navigation.
        public virtual LogDocSession LogDocument { get; set; }
    }
}
