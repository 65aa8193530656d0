/*
 * Maps one row of pal.LogDocumentProjChange, which records a document session moving between
 * projects: old and new project ids, central file name, user and creation time. Rows join
 * LogDocSession through DocSessionID.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace TELBEZO.PAL.DOM
{
   [Table("LogDocumentProjChange", Schema="pal")]
	public class LogDocumentProjChange 
	{
      [Key, Column(Order = 0)]
      public Guid ID { get; set; }
      /// <summary>
      /// Names the LogDocument navigation as this key's relation; the primary key is ID alone.
      /// </summary>
      [ForeignKey("LogDocument"), Column(Order = 1)]
      public Guid DocSessionID { get; set; }
      [Required]
      [StringLength(255)]
      public string CentralFileName { get; set; }
      /// <summary>
      /// Both ids are nullable, so a move from or to no project can be stored.
      /// </summary>
      public Nullable<int> OldProjID { get; set; }
      public Nullable<int> NewProjID { get; set; }
      [StringLength(100)]
      [Required]
      public string UserName { get; set; }
      [Required]
      public DateTime DateCreated { get; set; }
      public virtual LogDocSession LogDocument { get; set; }

      /// <summary>
      /// DateCreated is not set here and stays DateTime.MinValue until assigned.
      /// </summary>
      public LogDocumentProjChange()
      {
         this.ID = Guid.NewGuid();
      }
	}
}
