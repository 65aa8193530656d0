/*
 * Plain data carrier with no logic: a row of integer tallies stamped with SummaryDateTime, keyed
 * by ID, and tied to a document session twice, by the DocSessionID value and by the LogDocument
 * reference.
 */
using System;

namespace TELBEZO.PAL.Models
{
    public class LogSummaryDTO
    {
        public Guid ID { get; set; }
        /// <summary>
        /// Neither this key nor LogDocument is set from the other, so callers must fill both.
        /// </summary>
        public Guid DocSessionID { get; set; }
        public int EventId { get; set; }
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
        public DateTime SummaryDateTime { get; set; }
        /// <summary>
        /// Starts out null until a caller assigns it.
        /// </summary>
        public LogDocSessionDTO LogDocument { get; set; }
    }
}
