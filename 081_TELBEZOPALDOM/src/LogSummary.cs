/*
 * Entity Framework entity mapped to the pal.LogSummary table, holding one set of element counts
 * for a document session and event, with a foreign key to the session through the LogDocument
 * navigation. Unlike LogSheetView, its constructor does not generate identifiers, so ID and
 * DocSessionID stay Guid.Empty until a caller assigns them.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace TELBEZO.PAL.DOM
{
    [Table("LogSummary", Schema = "pal")]
    public class LogSummary
    {
        [Key, Column(Order = 0)]
        public Guid ID { get; set; }
        [ForeignKey("LogDocument"), Column(Order = 1)]
        public Guid DocSessionID { get; set; }        //Foreign Key 
        public Int32 EventId { get; set; } //Element Id of the Event / Replication  

        public int GroupCt { get; set; }
        public int InPlaceCt { get; set; }

        public int UnPlacedRoomCt { get; set; }
        public int UnenclosedRoomCt { get; set; }
        public int PlacedRoomCt { get; set; }
        public int UnPlacedSpaceCt { get; set; }
        public int UnenclosedSpaceCt { get; set; }
        public int PlacedSpaceCt { get; set; }

        public int LevelCt { get; set; }
        public int ViewCt { get; set; }

        public int PhaseCt { get; set; }
        public int DesOptCt { get; set; }
        public int WorksetCt { get; set; }

        public int FamilyCt { get; set; }
        public int InstanceCt { get; set; }
        public int UnplacedFamilyCt { get; set; }

        public int MaterialCt { get; set; }

        public int ViewFilterCt { get; set; }
        public int WarningCt { get; set; }

        [Required] // Creation DateTime & Effective Analysis Date TIme
        public DateTime SummaryDateTime { get; set; }

        //Navigation
        public virtual LogDocSession LogDocument { get; set; }

        public LogSummary()
        {
            // ID starts as Guid.Empty rather than a new Guid, so two summaries left unassigned
            // would carry the same key value.
            ID = Guid.Empty;
            DocSessionID = Guid.Empty;
            // Same local-midnight-to-UTC default as LogSheetView, so the Required date always has
            // a value even if never set.
            SummaryDateTime = DateTime.Today.ToUniversalTime();
        }
    }



}
