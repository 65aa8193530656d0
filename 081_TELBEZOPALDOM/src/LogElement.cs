/*
 * Maps one row of pal.LogElement, which records an action type for an element id within a document
 * session, linked to LogDocSession through DocSessionID.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace TELBEZO.PAL.DOM
{
   [Table("LogElement", Schema="pal")]
	public class LogElement
	{
      [Key, Column(Order = 0)]
      public Guid ID { get; set; }
      [ForeignKey("LogDocument"), Column(Order = 1)]
      public Guid DocSessionID { get; set; }
      public int ElementId { get; set; }
      public int ActionType { get; set; }
      [Required]
      public DateTime LogDateTime { get; set; }
      
      public virtual LogDocSession LogDocument { get; set; }

      public LogElement()
		{
         this.ID = Guid.NewGuid();
         // Starts as Guid.Empty, so the owning session's ID must be assigned before the row points
         // to a real session.
         this.DocSessionID = Guid.Empty;
         // This is the start of today converted to UTC, not the current moment.
         this.LogDateTime = DateTime.Today.ToUniversalTime();
		}
	}
}
