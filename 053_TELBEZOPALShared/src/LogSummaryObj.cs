/*
 * Holds one summary row of element counts for a logged event, tied through its inherited base
 * entity to a document session; LogSummaryUpgrader builds it from the older LogSummaryDTO shape.
 */
using TELBEZO.PAL.Shared.Infrastructure;

namespace TELBEZO.PAL.Shared
{
    public class LogSummaryObj : BaseChildEntity
    {
        public int EventId { get; set; }
        public int GroupCt { get; set; }
        public int InPlaceCt { get; set; }
        /// <summary>
        /// Rooms are counted in three separate buckets: unplaced, unenclosed and placed; spaces
        /// below follow the same split.
        /// </summary>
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
        public int MaterialCt { get; set; }
        public int ViewFilterCt { get; set; }
        public int UnplacedFamilyCt { get; set; }
        public int WarningCt { get; set; }
        public int WarningTypeCt { get; set; }
    }
}
