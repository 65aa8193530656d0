/*
 * Converts an old-format log summary into a LogSummaryDTO by copying each count and the timestamp
 * field by field. The integer session key is replaced with a Guid that the caller supplies.
 */
using System;

namespace TELBEZO.PAL.Models
{
    public class LogSummaryUpgrader
    {
        /// <summary>
        /// The old ID, the integer DocSessionID and the LogDocument reference are not copied, so
        /// the new record's session link comes only from guid. A null oldVersion throws
        /// NullReferenceException on the first property read.
        /// </summary>
        public static LogSummaryDTO Upgrade(LogSummaryOldDTO oldVersion, Guid guid)
        {
            return new LogSummaryDTO
            {
                DocSessionID = guid,
                EventId = oldVersion.EventId,
                GroupCt = oldVersion.GroupCt,
                InPlaceCt = oldVersion.InPlaceCt,
                UnPlacedRoomCt = oldVersion.UnPlacedRoomCt,
                UnenclosedRoomCt = oldVersion.UnenclosedRoomCt,
                PlacedRoomCt = oldVersion.PlacedRoomCt,
                UnPlacedSpaceCt = oldVersion.UnPlacedSpaceCt,
                UnenclosedSpaceCt = oldVersion.UnenclosedSpaceCt,
                PlacedSpaceCt = oldVersion.PlacedSpaceCt,
                LevelCt = oldVersion.LevelCt,
                ViewCt = oldVersion.ViewCt,
                PhaseCt = oldVersion.PhaseCt,
                DesOptCt = oldVersion.DesOptCt,
                WorksetCt = oldVersion.WorksetCt,
                FamilyCt = oldVersion.FamilyCt,
                InstanceCt = oldVersion.InstanceCt,
                UnplacedFamilyCt = oldVersion.UnplacedFamilyCt,
                MaterialCt = oldVersion.MaterialCt,
                ViewFilterCt = oldVersion.ViewFilterCt,
                WarningCt = oldVersion.WarningCt,
                SummaryDateTime = oldVersion.SummaryDateTime
            };
        }
    }
}
