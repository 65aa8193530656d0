/*
 * Entity Framework entity recording one view placed on a sheet within a logged document session,
 * mapped through data annotations, with navigation properties to the session and the sheet.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace TELBEZO.PAL.DOM
{
    public class LogSheetView
    {
        [Key, Column(Order = 0)]
        public Guid ID { get; set; }
        [ForeignKey("LogDocument"), Column(Order = 1)]
        public Guid DocSessionID { get; set; }        //Foreign Key 
        public Int32? ProjectID { get; set; }
        [Column(Order = 2)]
        public Int32 SheetId { get; set; }    //UniqueId == DocSessionID + SheetID

        public Int32 ViewId { get; set; }     //Element ID of the View
        [Required] // Effective Analysis Date TIme
        public DateTime LogDateTime { get; set; }

        //Navigation
        public virtual LogDocSession LogDocument { get; set; }
        public virtual LogSheet LogSheet { get; set; }

        public LogSheetView()
        {
            ID = Guid.NewGuid();
            // Today is local midnight converted to UTC, so at UTC+2 the stored value is 22:00 UTC
            // of the previous day.
            LogDateTime = DateTime.Today.ToUniversalTime();
        }
    }

}
