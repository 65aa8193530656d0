/*
 * Converts a LogSummaryDTO into a LogSummaryObj by copying the count fields across one to one and
 * attaching a caller-supplied session Guid, so older summary records take the current shape.
 */
using System;

namespace TELBEZO.PAL.Shared
{
    public class LogSummaryUpgrader
    {
        /// <summary>
        /// Static and stateless: each call builds a fresh object and never writes to oldVersion; a
        /// null oldVersion throws NullReferenceException on the first property read.
        /// </summary>
        public static LogSummaryObj Upgrade(LogSummaryDTO oldVersion, Guid guid)
        {
            var newVersion = new LogSummaryObj()
            {
                DocSessionId = guid,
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
                LogDate = oldVersion.SummaryDateTime
            };

            return newVersion;
        }
    }
}
