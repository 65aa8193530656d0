/*
 * Holds one log summary in its older shape: counts of document contents such as groups, rooms,
 * spaces, views, families and warnings, taken at SummaryDateTime. It is tied to its session by an
 * integer DocSessionID and by LogDocument. LogSummaryUpgrader reads it to build the newer
 * LogSummaryDTO.
 */
using System;

namespace TELBEZO.PAL.Models
{
    public class LogSummaryOldDTO
    {
        public int ID { get; set; }

        /// <summary>
        /// Integer session key; the upgrader drops this value and gives the new record a Guid
        /// instead.
        /// </summary>
        public int DocSessionID { get; set; }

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

        public LogDocSessionDTO LogDocument { get; set; }
    }
}
