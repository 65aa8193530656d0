/*
 * Converts a LogSummarySBDTO into a new LogSummaryDTO by copying across the event id, all eighteen
 * counts and the summary time. The session id comes from the caller's guid and not from the old
 * record. The old record has no warning count, so the new record's warning count is set to zero.
 */
using System;

namespace TELBEZO.PAL.Models
{
    public class LogSummarySBUpgrader
    {
        /// <summary>
        /// oldVersion's properties are read with no null check, so a null argument fails on the
        /// first read. For example, a record whose DocSessionId is A, upgraded with guid B, comes
        /// out with DocSessionID B.
        /// </summary>
        public static LogSummaryDTO Upgrade(
            LogSummarySBDTO oldVersion, Guid guid)
        {
            LogSummaryDTO logSummaryDTO = new LogSummaryDTO();

            logSummaryDTO.DocSessionID = guid;
            logSummaryDTO.EventId = oldVersion.EventId;

            logSummaryDTO.GroupCt = oldVersion.GroupCt;
            logSummaryDTO.InPlaceCt = oldVersion.InPlaceCt;
            logSummaryDTO.UnPlacedRoomCt = oldVersion.UnPlacedRoomCt;
            logSummaryDTO.UnenclosedRoomCt = oldVersion.UnenclosedRoomCt;
            logSummaryDTO.PlacedRoomCt = oldVersion.PlacedRoomCt;
            logSummaryDTO.UnPlacedSpaceCt = oldVersion.UnPlacedSpaceCt;
            logSummaryDTO.UnenclosedSpaceCt = oldVersion.UnenclosedSpaceCt;
            logSummaryDTO.PlacedSpaceCt = oldVersion.PlacedSpaceCt;
            logSummaryDTO.LevelCt = oldVersion.LevelCt;
            logSummaryDTO.ViewCt = oldVersion.ViewCt;
            logSummaryDTO.PhaseCt = oldVersion.PhaseCt;
            logSummaryDTO.DesOptCt = oldVersion.DesOptCt;
            logSummaryDTO.WorksetCt = oldVersion.WorksetCt;
            logSummaryDTO.FamilyCt = oldVersion.FamilyCt;
            logSummaryDTO.InstanceCt = oldVersion.InstanceCt;
            logSummaryDTO.UnplacedFamilyCt = oldVersion.UnplacedFamilyCt;
            logSummaryDTO.MaterialCt = oldVersion.MaterialCt;
            logSummaryDTO.ViewFilterCt = oldVersion.ViewFilterCt;
            // The old shape has no warning count to copy, so zero is written explicitly.
            logSummaryDTO.WarningCt = 0;
            logSummaryDTO.SummaryDateTime = oldVersion.SummaryDateTime;
            
            return logSummaryDTO;
        }
    }
}
